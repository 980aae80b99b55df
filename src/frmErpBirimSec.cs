/*
 * Binds the caller's table to a grid where rows cannot be added or edited and only one can be
 * selected. OK or a double click copies the selected row's ErpBirimKod into the public field and
 * closes with OK, while Cancel closes with Cancel. The field keeps its empty default unless OK
 * succeeds, so the dialog result tells the caller whether the field holds a choice.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin
{
    /// <summary>
    /// Picks one ERP unit code from the given table (column ErpBirimKod). After OK, erpBirimKod
    /// holds the chosen code. A double click on a row accepts it too.
    /// </summary>
    public partial class frmErpBirimSec : RadForm
    {
        public string erpBirimKod = "";

        public frmErpBirimSec(DataTable birimler)
        {
            InitializeComponent();
            gvBirimler.MasterTemplate.AllowAddNewRow = false;
            gvBirimler.MasterTemplate.AllowEditRow = false;
            gvBirimler.MasterTemplate.MultiSelect = false;
            gvBirimler.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gvBirimler.DataSource = birimler;
            // The header is renamed only when the bound table has that column, so a table without
            // it still binds here.
            if (gvBirimler.Columns.Contains("ErpBirimKod"))
                gvBirimler.Columns["ErpBirimKod"].HeaderText = "Erp Birim Kodu";
            // A double click reuses the OK handler, so it passes through the same empty-selection
            // check and sets the same result.
            gvBirimler.CellDoubleClick += (s, e) => btnOk_Click(s, e);
            btnOk.MouseMove += (s, e) => { btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.Cursor = Cursors.Hand; };
            ThemeName = Ayarlar.SilverTheme;
            gvBirimler.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (gvBirimler.SelectedRows.Count == 0)
            {
                MessageBox.Show("Birim seçmelisiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Convert.ToString turns a DBNull or null cell into an empty string instead of
            // throwing.
            erpBirimKod = Convert.ToString(gvBirimler.SelectedRows[0].Cells["ErpBirimKod"].Value);
            // Setting DialogResult on a form shown modally closes it and ends the caller's
            // ShowDialog with this value.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
