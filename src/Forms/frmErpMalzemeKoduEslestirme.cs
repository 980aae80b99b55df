/*
 * Builds a grid in which the user matches each distinct invoice product that has no saved mapping
 * to an ERP product and an ERP invoice type, then hands the finished table back through the public
 * gridData field. The constructor loads the firm's invoice types and fills one DataTable row per
 * distinct XML product code, preselecting a default type. The grid edits that table directly. OK
 * checks every row and fills in the derived columns before closing. The caller should read
 * gridData only after a DialogResult of OK.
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
    /// Lets the user match the invoice lines that have no saved product mapping to an ERP product:
    /// for each line the ERP invoice type and the ERP product code (and name) are entered. After
    /// OK, gridData holds one row per line with the columns the ERP transfer reads: FaturaTuruId
    /// (int, the eF_Erp_Fatura_Turleri Id), FaturaTuru (int, its Sira_Numarasi), ErpUrunKodu,
    /// ErpUrunAdi, XmlUrunKodu, XmlUrunAdi, ErpStokSeriTakibiAktifMi and ErpUrunMuhasebeKodu.
    /// </summary>
    public class frmErpMalzemeKoduEslestirme : RadForm
    {
        private RadLabel lblCari;
        private RadGridView gvListe;
        private RadGroupBox gbButonlar;
        private RadButton btnOk;
        private RadButton btnCancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Entity context owned by this form; it is disposed together with the form in Dispose.
        /// </summary>
        Tools.Entities lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString("", false));
        object connection;
        object transaction;
        string erpCariKodu = "";
        /// <summary>
        /// The firm's invoice types ordered by Sira_Numarasi, loaded once; they are both the combo
        /// column's source and the lookup that OK uses to turn the chosen Sira_Numarasi back into
        /// an Id.
        /// </summary>
        List<Tools.eF_Erp_Fatura_Turleri> faturaTurleri;

        /// <summary>
        /// Stays null until FormuHazirla runs in the constructor; it is the table bound to the
        /// grid, so the user's edits land here.
        /// </summary>
        public DataTable gridData = null;

        /// <summary>
        /// The connection and transaction are kept for the caller's ongoing work, like the unit
        /// matching form does.
        /// </summary>
        public frmErpMalzemeKoduEslestirme(List<InvoiceLine> eslesmeyenSatirlar, object Connection, object Tran, string Erp_Cari_Kodu)
        {
            InitializeComponent();
            this.connection = Connection;
            this.transaction = Tran;
            this.erpCariKodu = Erp_Cari_Kodu;
            lblCari.Text = "Erp Cari Kodu: " + erpCariKodu;

            // Must run after InitializeComponent, because it binds and configures gvListe.
            FormuHazirla(eslesmeyenSatirlar);

            this.ThemeName = Ayarlar.SilverTheme;
            gvListe.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        /// <summary>
        /// The XML product code of a line is the first filled one of the manufacturer, seller and
        /// buyer ids, else the name: the same order in which the transfer looks the code up again.
        /// </summary>
        private static string XmlUrunKodu(InvoiceLine line)
        {
            // Every line without an Item yields "", so all such lines share one grid row.
            if (line.Item == null)
                return "";
            if (line.Item.ManufacturersItemIdentification != null && line.Item.ManufacturersItemIdentification.ID != null && !string.IsNullOrEmpty(line.Item.ManufacturersItemIdentification.ID.Id))
                return line.Item.ManufacturersItemIdentification.ID.Id;
            if (line.Item.SellersItemIdentification != null && line.Item.SellersItemIdentification.ID != null && !string.IsNullOrEmpty(line.Item.SellersItemIdentification.ID.Id))
                return line.Item.SellersItemIdentification.ID.Id;
            if (line.Item.BuyersItemIdentification != null && line.Item.BuyersItemIdentification.ID != null && !string.IsNullOrEmpty(line.Item.BuyersItemIdentification.ID.Id))
                return line.Item.BuyersItemIdentification.ID.Id;
            return line.Item.Name ?? "";
        }

        private void FormuHazirla(List<InvoiceLine> eslesmeyenSatirlar)
        {
            // ToList runs the query at once, so later lookups read this list and do not go back to
            // the database.
            faturaTurleri = lanraVoEnt.eF_Erp_Fatura_Turleri.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).OrderBy(x => x.Sira_Numarasi).ToList();

            gridData = new DataTable();
            gridData.Columns.Add("FaturaTuruId", typeof(int));
            gridData.Columns.Add("FaturaTuru", typeof(int));
            gridData.Columns.Add("ErpUrunKodu", typeof(string));
            gridData.Columns.Add("ErpUrunAdi", typeof(string));
            gridData.Columns.Add("XmlUrunKodu", typeof(string));
            gridData.Columns.Add("XmlUrunAdi", typeof(string));
            // The unit code and quantity are taken from the first line of each product; quantities
            // of repeated lines are not added together.
            gridData.Columns.Add("XmlBirimKod", typeof(string));
            gridData.Columns.Add("XmlUrunMiktari", typeof(decimal));
            gridData.Columns.Add("ErpStokSeriTakibiAktifMi", typeof(int));
            gridData.Columns.Add("ErpUrunMuhasebeKodu", typeof(string));

            // A product repeated on several lines is matched once.
            Tools.eF_Erp_Fatura_Turleri stoklar = faturaTurleri.FirstOrDefault(x => x.Sira_Numarasi == (int)ErpFaturaTurleri.Stoklar) ?? faturaTurleri.FirstOrDefault();
            foreach (InvoiceLine line in eslesmeyenSatirlar)
            {
                string xmlUrunKodu = XmlUrunKodu(line);
                // Example: lines with codes A, B, A give two rows, A and B, and the second A line
                // is skipped.
                if (gridData.AsEnumerable().Any(x => (string)x["XmlUrunKodu"] == xmlUrunKodu))
                    continue;
                gridData.Rows.Add(
                    stoklar != null ? stoklar.Id : DBNull.Value,
                    stoklar != null ? stoklar.Sira_Numarasi : DBNull.Value,
                    "", "",
                    xmlUrunKodu,
                    line.Item != null && line.Item.Name != null ? line.Item.Name : "",
                    line.InvoicedQuantity != null ? line.InvoicedQuantity.UnitCode : "",
                    line.InvoicedQuantity != null ? line.InvoicedQuantity.Value : 0m,
                    0, "");
            }

            // Shows Aciklama but stores Sira_Numarasi, so the picked value fits the int FaturaTuru
            // column of gridData; FaturaTuruId is derived from it only on OK.
            GridViewComboBoxColumn faturaTuru = new GridViewComboBoxColumn("FaturaTuru");
            faturaTuru.Name = "FaturaTuru";
            faturaTuru.DisplayMember = "Aciklama";
            faturaTuru.ValueMember = "Sira_Numarasi";
            faturaTuru.DataSource = faturaTurleri;
            gvListe.Columns.Add(faturaTuru);
            gvListe.DataSource = gridData;

            // Only the invoice type and the ERP product code and name are entered by the user.
            foreach (GridViewDataColumn column in gvListe.Columns)
                column.ReadOnly = !(column.Name == "FaturaTuru" || column.Name == "ErpUrunKodu" || column.Name == "ErpUrunAdi");
            // Hidden columns stay in gridData and still travel to the caller.
            gvListe.Columns["FaturaTuruId"].IsVisible = false;
            gvListe.Columns["ErpStokSeriTakibiAktifMi"].IsVisible = false;
            gvListe.Columns["ErpUrunMuhasebeKodu"].IsVisible = false;

            gvListe.Columns["FaturaTuru"].HeaderText = "Fatura Türü";
            gvListe.Columns["ErpUrunKodu"].HeaderText = "Erp Ürün Kodu";
            gvListe.Columns["ErpUrunAdi"].HeaderText = "Erp Ürün Adı";
            gvListe.Columns["XmlUrunKodu"].HeaderText = "Xml Ürün Kodu";
            gvListe.Columns["XmlUrunAdi"].HeaderText = "Xml Ürün Adı";
            gvListe.Columns["XmlBirimKod"].HeaderText = "Xml Birim Kodu";
            gvListe.Columns["XmlUrunMiktari"].HeaderText = "Xml Ürün Miktarı";
            // Best fit runs first so that the two fixed widths below replace its result for the
            // edited columns.
            gvListe.MasterTemplate.BestFitColumns();
            gvListe.Columns["FaturaTuru"].Width = 140;
            gvListe.Columns["ErpUrunKodu"].Width = 140;
        }

        /// <summary>
        /// Every line needs an invoice type and an ERP product code. FaturaTuruId is set from the
        /// chosen type; a missing product name is kept as an empty string.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a cell still in edit mode, so that a value typed but not yet left is checked
            // as well.
            gvListe.EndEdit();
            foreach (DataRow row in gridData.Rows)
            {
                // The Id is looked up again from the chosen Sira_Numarasi, so FaturaTuruId follows
                // whatever type the user picked in the combo.
                Tools.eF_Erp_Fatura_Turleri tur = row["FaturaTuru"] == DBNull.Value ? null : faturaTurleri.FirstOrDefault(x => x.Sira_Numarasi == Convert.ToInt32(row["FaturaTuru"]));
                string erpUrunKodu = row["ErpUrunKodu"] as string;
                if (tur == null || string.IsNullOrWhiteSpace(erpUrunKodu))
                {
                    MessageBox.Show("Xml ürün kodu " + row["XmlUrunKodu"] + " olan satır için fatura türü ve Erp ürün kodu giriniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The dialog stays open; rows checked before the failing one keep their
                    // trimmed values, which does no harm because repeating the work gives the same
                    // result.
                    return;
                }
                row["FaturaTuruId"] = tur.Id;
                row["FaturaTuru"] = tur.Sira_Numarasi;
                row["ErpUrunKodu"] = erpUrunKodu.Trim();
                if (row["ErpUrunAdi"] == DBNull.Value)
                    row["ErpUrunAdi"] = "";
            }
            // Setting DialogResult closes the modal form and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                // Disposes the entity context created with this form.
                lanraVoEnt.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Fill grid is added before the top label and the bottom button box, so WinForms docks
        /// those two first and the grid takes the space that remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCari = new RadLabel();
            this.gvListe = new RadGridView();
            this.gbButonlar = new RadGroupBox();
            this.btnOk = new RadButton();
            this.btnCancel = new RadButton();
            this.gbButonlar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCari
            // 
            this.lblCari.AutoSize = false;
            this.lblCari.Dock = DockStyle.Top;
            this.lblCari.Name = "lblCari";
            this.lblCari.Size = new System.Drawing.Size(900, 26);
            // 
            // gvListe
            // 
            this.gvListe.Dock = DockStyle.Fill;
            this.gvListe.MasterTemplate.AllowAddNewRow = false;
            this.gvListe.MasterTemplate.AllowDeleteRow = false;
            this.gvListe.MasterTemplate.AutoGenerateColumns = true;
            this.gvListe.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvListe.Name = "gvListe";
            this.gvListe.TabIndex = 0;
            // 
            // gbButonlar
            // 
            this.gbButonlar.Controls.Add(this.btnOk);
            this.gbButonlar.Controls.Add(this.btnCancel);
            this.gbButonlar.Dock = DockStyle.Bottom;
            this.gbButonlar.HeaderText = "";
            this.gbButonlar.Name = "gbButonlar";
            this.gbButonlar.Size = new System.Drawing.Size(900, 43);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(670, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 24);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Tamam";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(786, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "İptal";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmErpMalzemeKoduEslestirme
            // 
            this.ClientSize = new System.Drawing.Size(900, 480);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.lblCari);
            this.Controls.Add(this.gbButonlar);
            this.Name = "frmErpMalzemeKoduEslestirme";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Erp Malzeme Kodu Eşleştirme";
            this.gbButonlar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
