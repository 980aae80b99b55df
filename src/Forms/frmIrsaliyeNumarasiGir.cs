/*
 * Builds an editable grid from an invoice's despatch references, with the layout chosen by ERP
 * type, and on OK turns the filled rows into one delimited string. The constructor fills the
 * private DataTable irsaliyeler and binds it to the grid. From then on, edited, added and deleted
 * rows live in that table, which btnOk_Click reads after EndEdit. erpTipi is fixed in the
 * constructor and decides both the columns created and the output format, so the two branches must
 * use the same column names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    /// <summary>
    /// Lets the user enter the despatch notes an incoming invoice is billed from, starting from
    /// the despatch references the invoice carries. After OK, irsaliyeBilgileri holds them in the
    /// form the ERP transfer reads: for Mikro "series|sequence" entries separated by '#', for the
    /// other ERPs the numbers separated by ';'.
    /// </summary>
    public class frmIrsaliyeNumarasiGir : RadForm
    {
        private RadLabel lblFatura;
        private RadGridView gvIrsaliyeler;
        private RadGroupBox gbButonlar;
        private RadButton btnOk;
        private RadButton btnCancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Read again in btnOk_Click, where it picks the column names and separators that match the
        /// columns created in the constructor.
        /// </summary>
        private readonly ErpTipleri erpTipi;
        private readonly DataTable irsaliyeler = new DataTable();

        /// <summary>
        /// Stays empty unless OK succeeds with at least one filled row.
        /// </summary>
        public string irsaliyeBilgileri = "";

        public frmIrsaliyeNumarasiGir(List<string> irsaliyeNumaralari, ErpTipleri erpTipi, Invoice model, string erpCariKodu)
        {
            InitializeComponent();
            this.erpTipi = erpTipi;

            // model and erpCariKodu only feed this caption; a null model leaves the invoice number
            // blank.
            lblFatura.Text = "Fatura No: " + (model != null ? model.ID : "") + (string.IsNullOrEmpty(erpCariKodu) ? "" : "   Cari Kodu: " + erpCariKodu);

            // Mikro looks a despatch up by its series and sequence; a number from the invoice is
            // split where its leading letters end, so "ABC2024000000012" gives ABC and
            // 2024000000012.
            if (erpTipi == ErpTipleri.Mikro)
            {
                irsaliyeler.Columns.Add("Seri", typeof(string));
                irsaliyeler.Columns.Add("Sira", typeof(string));
                // A null list gives an empty grid, which the user fills through the grid's add-new
                // row.
                foreach (string numara in irsaliyeNumaralari ?? new List<string>())
                {
                    // TakeWhile stops at the first digit, so "123" gives an empty series and
                    // sequence "123", "ABC" gives series "ABC" and an empty sequence, and "AB1C2"
                    // gives "AB" and "1C2".
                    string seri = new string(numara.TakeWhile(c => !char.IsDigit(c)).ToArray());
                    irsaliyeler.Rows.Add(seri, numara.Substring(seri.Length));
                }
            }
            else
            {
                irsaliyeler.Columns.Add("IrsaliyeNumarasi", typeof(string));
                foreach (string numara in irsaliyeNumaralari ?? new List<string>())
                    irsaliyeler.Rows.Add(numara);
            }
            gvIrsaliyeler.DataSource = irsaliyeler;
            // Each header is renamed behind a Contains check because only one of the two column
            // sets exists for a given ERP type.
            if (gvIrsaliyeler.Columns.Contains("Seri"))
                gvIrsaliyeler.Columns["Seri"].HeaderText = "İrsaliye Seri";
            if (gvIrsaliyeler.Columns.Contains("Sira"))
                gvIrsaliyeler.Columns["Sira"].HeaderText = "İrsaliye Sıra";
            if (gvIrsaliyeler.Columns.Contains("IrsaliyeNumarasi"))
                gvIrsaliyeler.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
            gvIrsaliyeler.MasterTemplate.BestFitColumns();

            this.ThemeName = Ayarlar.SilverTheme;
            gvIrsaliyeler.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        /// <summary>
        /// Rows left empty are ignored; with no filled row the dialog stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited into the DataTable, so the last typed
            // value is included in the rows read below.
            gvIrsaliyeler.EndEdit();
            List<string> girilenler;
            if (erpTipi == ErpTipleri.Mikro)
                girilenler = irsaliyeler.AsEnumerable()
                    .Where(x => x.RowState != DataRowState.Deleted && (!string.IsNullOrWhiteSpace(x["Seri"] as string) || !string.IsNullOrWhiteSpace(x["Sira"] as string)))
                    .Select(x => ((x["Seri"] as string) ?? "").Trim() + "|" + ((x["Sira"] as string) ?? "").Trim()).ToList();
            else
                girilenler = irsaliyeler.AsEnumerable()
                    .Where(x => x.RowState != DataRowState.Deleted && !string.IsNullOrWhiteSpace(x["IrsaliyeNumarasi"] as string))
                    .Select(x => ((string)x["IrsaliyeNumarasi"]).Trim()).ToList();

            if (girilenler.Count == 0)
            {
                MessageBox.Show("En az bir irsaliye numarası giriniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Entries follow table row order. Rows (ABC, 12) and (DEF, 7) give "ABC|12#DEF|7"; for
            // other ERPs, "A1" and "B2" give "A1;B2".
            irsaliyeBilgileri = string.Join(erpTipi == ErpTipleri.Mikro ? "#" : ";", girilenler);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblFatura = new RadLabel();
            this.gvIrsaliyeler = new RadGridView();
            this.gbButonlar = new RadGroupBox();
            this.btnOk = new RadButton();
            this.btnCancel = new RadButton();
            this.gbButonlar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFatura
            // 
            this.lblFatura.AutoSize = false;
            this.lblFatura.Dock = DockStyle.Top;
            this.lblFatura.Name = "lblFatura";
            this.lblFatura.Size = new System.Drawing.Size(500, 26);
            // 
            // gvIrsaliyeler
            // 
            this.gvIrsaliyeler.Dock = DockStyle.Fill;
            this.gvIrsaliyeler.MasterTemplate.AllowAddNewRow = true;
            this.gvIrsaliyeler.MasterTemplate.AllowDeleteRow = true;
            this.gvIrsaliyeler.MasterTemplate.AllowEditRow = true;
            this.gvIrsaliyeler.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvIrsaliyeler.Name = "gvIrsaliyeler";
            this.gvIrsaliyeler.TabIndex = 0;
            // 
            // gbButonlar
            // 
            this.gbButonlar.Controls.Add(this.btnOk);
            this.gbButonlar.Controls.Add(this.btnCancel);
            this.gbButonlar.Dock = DockStyle.Bottom;
            this.gbButonlar.HeaderText = "";
            this.gbButonlar.Name = "gbButonlar";
            this.gbButonlar.Size = new System.Drawing.Size(500, 43);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(270, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 24);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Tamam";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(386, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "İptal";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmIrsaliyeNumarasiGir
            // 
            this.ClientSize = new System.Drawing.Size(500, 320);
            this.Controls.Add(this.gvIrsaliyeler);
            this.Controls.Add(this.lblFatura);
            this.Controls.Add(this.gbButonlar);
            this.Name = "frmIrsaliyeNumarasiGir";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "İrsaliye Numaralarını Gir";
            this.gbButonlar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
