using System;
using System.Data;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    /// <summary>
    /// Picks the accounting reference code named muhRefKoduAdi, from a table with the columns Kod
    /// and MuhRefAdi. After OK, erpMuhRefKod holds the chosen Kod.
    /// </summary>
    public class frmMuhRefKodSec : RadForm
    {
        private RadGridView gvListe;
        private RadGroupBox gbButonlar;
        private RadButton btnOk;
        private RadButton btnCancel;
        private System.ComponentModel.IContainer components = null;

        public string erpMuhRefKod = "";

        /// <summary>
        /// muhRefKoduAdi names the reference code being asked for; it is shown in the title.
        /// </summary>
        public frmMuhRefKodSec(DataTable muhRefKodlari, string muhRefKoduAdi)
        {
            InitializeComponent();
            this.Text = "Muhasebe Referans Kodu Seç" + (string.IsNullOrEmpty(muhRefKoduAdi) ? "" : " (" + muhRefKoduAdi + ")");
            gvListe.DataSource = muhRefKodlari;
            foreach (GridViewDataColumn column in gvListe.Columns)
                column.ReadOnly = true;
            if (gvListe.Columns.Contains("Kod"))
                gvListe.Columns["Kod"].HeaderText = "Referans Kodu";
            if (gvListe.Columns.Contains("MuhRefAdi"))
                gvListe.Columns["MuhRefAdi"].HeaderText = "Referans Adı";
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
            erpMuhRefKod = Convert.ToString(gvListe.CurrentRow.Cells["Kod"].Value);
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
            // frmMuhRefKodSec
            // 
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.gbButonlar);
            this.KeyPreview = true;
            this.Name = "frmMuhRefKodSec";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Muhasebe Referans Kodu Seç";
            this.gbButonlar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
