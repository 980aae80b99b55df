/*
 * Shows a read-only, filterable grid bound to a DataTable and returns the Kod of the row the user
 * picks. The public constructor builds the title from the service line number and passes fixed
 * captions to the protected one, which binds the table and renames its columns. OK, a double-click
 * on a data row and Enter in the grid all go through Sec, which sets erpKdvKod and closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    /// <summary>
    /// Picks the ledger account a service line's deductible VAT is booked to, from a table with
    /// the columns Kod and KdvAdi. After OK, erpKdvKod holds the chosen Kod.
    /// </summary>
    public class frmErpKdvSec : RadForm
    {
        private RadGridView gvListe;
        private RadGroupBox gbButonlar;
        private RadButton btnOk;
        private RadButton btnCancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stays empty unless Sec runs. It is also empty when the chosen row's Kod is null, since
        /// Convert.ToString turns null into an empty string.
        /// </summary>
        public string erpKdvKod = "";

        /// <summary>
        /// indirilecekKdvSirasi is the running number of the service line being asked about; it is
        /// shown in the title so the user can tell the questions of one invoice apart.
        /// </summary>
        public frmErpKdvSec(DataTable kdvHesaplari, int indirilecekKdvSirasi)
            : this(kdvHesaplari, "İndirilecek KDV Hesabı Seç (" + indirilecekKdvSirasi + ". hizmet satırı)", "Hesap Kodu", "KdvAdi", "Hesap Adı")
        {
        }

        /// <summary>
        /// Shows the Kod column and one name column of the table under the given captions.
        /// </summary>
        protected frmErpKdvSec(DataTable tablo, string baslik, string kodBasligi, string adKolonu, string adBasligi)
        {
            InitializeComponent();
            this.Text = baslik;
            gvListe.DataSource = tablo;
            // The grid generates its columns when the table is bound, so this loop must come after
            // the DataSource assignment to make each of them read-only.
            foreach (GridViewDataColumn column in gvListe.Columns)
                column.ReadOnly = true;
            // Captions change only for columns the table has, so any other table still opens under
            // its own column names.
            if (gvListe.Columns.Contains("Kod"))
                gvListe.Columns["Kod"].HeaderText = kodBasligi;
            if (gvListe.Columns.Contains(adKolonu))
                gvListe.Columns[adKolonu].HeaderText = adBasligi;
            gvListe.MasterTemplate.BestFitColumns();

            this.ThemeName = Ayarlar.SilverTheme;
            gvListe.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        /// <summary>
        /// Takes the current row; with no row chosen the dialog stays open.
        /// </summary>
        private void Sec()
        {
            if (gvListe.CurrentRow == null || gvListe.CurrentRow.Index < 0)
                return;
            erpKdvKod = Convert.ToString(gvListe.CurrentRow.Cells["Kod"].Value);
            this.DialogResult = DialogResult.OK;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Sec();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void gvListe_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Double-clicks outside data rows, such as on the header, give a negative RowIndex and
            // are ignored.
            if (e.RowIndex >= 0)
                Sec();
        }

        private void gvListe_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
                Sec();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gvListe = new RadGridView();
            this.gbButonlar = new RadGroupBox();
            this.btnOk = new RadButton();
            this.btnCancel = new RadButton();
            this.gbButonlar.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvListe
            // 
            this.gvListe.Dock = DockStyle.Fill;
            this.gvListe.MasterTemplate.AllowAddNewRow = false;
            this.gvListe.MasterTemplate.AllowDeleteRow = false;
            this.gvListe.MasterTemplate.EnableFiltering = true;
            this.gvListe.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvListe.Name = "gvListe";
            this.gvListe.TabIndex = 0;
            this.gvListe.CellDoubleClick += new GridViewCellEventHandler(this.gvListe_CellDoubleClick);
            this.gvListe.KeyDown += new KeyEventHandler(this.gvListe_KeyDown);
            // 
            // gbButonlar
            // 
            this.gbButonlar.Controls.Add(this.btnOk);
            this.gbButonlar.Controls.Add(this.btnCancel);
            this.gbButonlar.Dock = DockStyle.Bottom;
            this.gbButonlar.HeaderText = "";
            this.gbButonlar.Name = "gbButonlar";
            this.gbButonlar.Size = new System.Drawing.Size(600, 43);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(370, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 24);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Tamam";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(486, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "İptal";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmErpKdvSec
            // 
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.gbButonlar);
            this.KeyPreview = true;
            this.Name = "frmErpKdvSec";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "İndirilecek KDV Hesabı Seç";
            this.gbButonlar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
