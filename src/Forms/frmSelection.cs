using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Lets the user pick a row from a list the caller fills with AddItem. The caller reads the
    /// choice from gvSelection.SelectedRows after OK. With secimZorunlu, OK is refused while no row
    /// is selected.
    /// </summary>
    public partial class frmSelection : RadForm
    {
        private readonly bool secimZorunlu;

        public frmSelection(string baslik, bool secimZorunlu)
        {
            InitializeComponent();
            this.secimZorunlu = secimZorunlu;
            Text = baslik;
            gvSelection.MasterTemplate.AllowAddNewRow = false;
            gvSelection.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gvSelection.CellDoubleClick += (s, e) => btnOk_Click(s, e);
            btnOk.MouseMove += (s, e) => { btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.Cursor = Cursors.Hand; };
            ThemeName = Ayarlar.SilverTheme;
            gvSelection.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        /// <summary>
        /// Adds one row; the first call creates one text column per value.
        /// </summary>
        public void AddItem(object[] degerler)
        {
            while (gvSelection.Columns.Count < degerler.Length)
            {
                GridViewTextBoxColumn kolon = new GridViewTextBoxColumn();
                kolon.Name = "Kolon" + gvSelection.Columns.Count;
                kolon.HeaderText = gvSelection.Columns.Count == 0 ? Text : "";
                gvSelection.Columns.Add(kolon);
            }
            gvSelection.Rows.Add(degerler);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (secimZorunlu && gvSelection.SelectedRows.Count == 0)
            {
                MessageBox.Show("Seçim yapmalısınız!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
