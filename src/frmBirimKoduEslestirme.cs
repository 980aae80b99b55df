/*
 * Shows a dialog that lists invoice lines whose unit codes did not match and lets the user type an
 * ERP unit code for each line. The constructor stores the caller's mismatch rows, connection,
 * transaction and ERP account code. It then fills the grid, with the invoice-type combo limited to
 * the current company and to the type numbers allowed for the configured ERP, and locks every
 * column except the ERP unit code. Pressing OK copies all grid rows into the public gridData
 * table, which stays null until then.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Web.Services.Protocols;
using System.IO.Compression;
using Ionic.Zip;

using System.ServiceModel;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.RadMessageBoxLocalizationStrings;
using Telerik.WinControls.Data;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Data;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Claims;
using Telerik.WinControls.Localization;
using Telerik.WinControls.UI.Localization;
using selveLin.Tools;
using Telerik.WinControls.UI.FileDialog;
using Telerik.WinControls.Enumerations;
using selveLin.Properties;
using selveLin.Classes;

#endregion

namespace selveLin
{
    public partial class frmBirimKoduEslestirme : Telerik.WinControls.UI.RadForm
    {

        #region Controls
        private Telerik.WinControls.UI.RadGridView gvListe;
        private Telerik.WinControls.RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private Telerik.WinControls.RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
        private Telerik.WinControls.UI.RadGroupBox gbSelectedDocument;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOk;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Properties
        /// <summary>
        /// The context is built at field initialisation, before the constructor body runs, so it is
        /// ready when PopulateGridView queries it.
        /// </summary>
        Tools.Entities lanraVoEnt = new Tools.Entities(Classes.Ayarlar.EntityConnectionString("", false));
        /// <summary>
        /// Holds -1 when no data row is selected; the cell click handler keeps it current.
        /// </summary>
        private int rowIndex = -1;

        object connection;
        object transaction;

        /// <summary>
        /// Each row must carry the columns FaturaTuruId, FaturaTuru, ErpUrunKodu, ErpUrunAdi,
        /// XmlUrunKodu, XmlBirimKod, XmlUrunAdi, XmlUrunAciklama and XmlUrunMiktari, or the DataRow
        /// indexer in PopulateGridView throws.
        /// </summary>
        List<DataRow> misMatchLines = null;
        string erpCariKodu = "";

        /// <summary>
        /// Null until OK is clicked, so a caller that reads it after a cancelled dialog gets null.
        /// </summary>
        public DataTable gridData = null;

        #endregion

        #region Constructors

        public frmBirimKoduEslestirme(List<DataRow> misMatchLines, object Connection, object Tran, string Erp_Cari_Kodu)
        {
            // Must run first, because FormuHazirla looks up the grid's designer-created columns by
            // name.
            this.InitializeComponent();
            this.misMatchLines = misMatchLines;
            this.connection = Connection;
            this.transaction = Tran;
            this.erpCariKodu = Erp_Cari_Kodu;

            FormuHazirla();
            EventleriOlustur();

            this.ThemeName = Classes.Ayarlar.SilverTheme;
            this.gvListe.ThemeName = Classes.Ayarlar.SilverTheme;
            this.btnOk.ThemeName = Classes.Ayarlar.SilverTheme;
            this.btnCancel.ThemeName = Classes.Ayarlar.SilverTheme;
        }

        #endregion
        private void EventleriOlustur()
        {
            btnOk.MouseMove += (s, e) =>
            {
                btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            };
            btnCancel.MouseMove += (s, e) =>
            {
                btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            };
            // OK hands the matched rows to the transfer, which reads them from gridData and stores them as unit mappings.
            btnOk.Click += (s, e) =>
            {
                // Commits any open cell editor so the unit code still being typed is in the cell
                // before the rows are copied.
                gvListe.EndEdit();
                // A fresh table on each click means a second OK replaces the earlier result
                // instead of appending to it.
                gridData = new DataTable();
                gridData.Columns.Add("FaturaTuruId", typeof(int));
                foreach (string kolon in new[] { "ErpUrunKodu", "ErpBirimKod", "ErpUrunAdi", "XmlUrunKodu", "XmlBirimKod", "XmlUrunAdi" })
                    gridData.Columns.Add(kolon, typeof(string));
                // One DataRow per grid row, so two grid rows give two rows; FaturaTuru,
                // XmlUrunAciklama and XmlUrunMiktari are not copied, and a null cell becomes an
                // empty string through Convert.ToString.
                foreach (GridViewRowInfo row in gvListe.Rows)
                    gridData.Rows.Add(Convert.ToInt32(row.Cells["FaturaTuruId"].Value), Convert.ToString(row.Cells["ErpUrunKodu"].Value), Convert.ToString(row.Cells["ErpBirimKod"].Value),
                        Convert.ToString(row.Cells["ErpUrunAdi"].Value), Convert.ToString(row.Cells["XmlUrunKodu"].Value), Convert.ToString(row.Cells["XmlBirimKod"].Value), Convert.ToString(row.Cells["XmlUrunAdi"].Value));
            };
        }

        private void FormuHazirla()
        {
            PopulateGridView();

            // Locks every column first so that only the one column reopened below can be edited.
            foreach (GridViewDataColumn column in gvListe.Columns)
            {
                column.ReadOnly = true;
            }

            gvListe.MasterTemplate.Columns["ErpBirimKod"].ReadOnly = false;

            gvListe.Columns["FaturaTuru"].HeaderText = "Fatura Türü";

            gvListe.Columns["ErpUrunKodu"].HeaderText = "Erp Ürün Kodu";
            gvListe.Columns["ErpBirimKod"].HeaderText = "Erp Ürün Birim Kodu";
            gvListe.Columns["ErpUrunAdi"].HeaderText = "Erp Ürün Adı";

            gvListe.Columns["XmlUrunKodu"].HeaderText = "Xml Ürün Kodu";
            gvListe.Columns["XmlBirimKod"].HeaderText = "Xml Ürün Birim Kodu";
            gvListe.Columns["XmlUrunAdi"].HeaderText = "Xml Ürün Adı";
            gvListe.Columns["XmlUrunAciklama"].HeaderText = "Xml Ürün Açıklaması";
            gvListe.Columns["XmlUrunMiktari"].HeaderText = "Xml Ürün Miktarı";

            // Best fit runs before the fixed widths, because running it afterwards would overwrite
            // the three widths set below.
            gvListe.MasterTemplate.BestFitColumns();

            gvListe.MasterTemplate.Columns["FaturaTuru"].Width = 100;
            gvListe.MasterTemplate.Columns["ErpUrunKodu"].Width = 120;
            gvListe.MasterTemplate.Columns["XmlUrunKodu"].Width = 120;


        }

        private void PopulateGridView()
        {
            // The query is deferred and only reaches the database at the ToList call further down.
            var query = lanraVoEnt.eF_Erp_Fatura_Turleri.Where(x => x.Firma_Id == Classes.Ayarlar.SessionUser.Firma_Id ).AsQueryable();

            GridViewComboBoxColumn faturaTurComboBox = (GridViewComboBoxColumn)gvListe.Columns["FaturaTuru"];
            faturaTurComboBox.DisplayMember = "Aciklama";
            // The combo stores Sira_Numarasi as its value, so the FaturaTuru values copied from
            // the mismatch rows display as a description only when they equal one of these
            // numbers.
            faturaTurComboBox.ValueMember = "Sira_Numarasi";

            List<int> turListe = new List<int>();

            // The configured ERP name is compared with the enum member's name; for example, Netsis
            // allows types 1 and 5 only. If no branch matches, turListe stays empty and the combo
            // gets no items.
            if (Classes.Ayarlar.EfaturaErpAdi == Classes.ErpTipleri.Logo.ToString())
            {
                turListe.Add(1);
                turListe.Add(2);
                turListe.Add(3);
                turListe.Add(4);
                turListe.Add(5);
            }
            else if (Classes.Ayarlar.EfaturaErpAdi == Classes.ErpTipleri.Mikro.ToString())
            {
                turListe.Add(1);
                turListe.Add(2);
                turListe.Add(3);
                turListe.Add(4);
                turListe.Add(5);

            }
            else if (Classes.Ayarlar.EfaturaErpAdi == Classes.ErpTipleri.Netsis.ToString())
            {
                turListe.Add(1);
                turListe.Add(5);
            }
            else if (Classes.Ayarlar.EfaturaErpAdi == Classes.ErpTipleri.Zirve.ToString())
            {
                turListe.Add(1);
                turListe.Add(2);
                turListe.Add(3);
            }
            else if (Classes.Ayarlar.EfaturaErpAdi == Classes.ErpTipleri.Eta.ToString()) 
            {
                turListe.Add(1);
                turListe.Add(2);
                turListe.Add(3);

            }
            else if (Classes.Ayarlar.EfaturaErpAdi == Classes.ErpTipleri.Akinsoft.ToString())
            {
                turListe.Add(1);
                
            }
            else if (Classes.Ayarlar.EfaturaErpAdi == Classes.ErpTipleri.Atiker.ToString())
            {
                turListe.Add(1);

            }
            else if (Classes.Ayarlar.EfaturaErpAdi == Classes.ErpTipleri.Link.ToString())
            {
                turListe.Add(1);

            }

            // Contains on the local list becomes an IN filter, so the rows returned match both the
            // company and the allowed type numbers.
            faturaTurComboBox.DataSource = query.Where(x => turListe.Contains(x.Sira_Numarasi)).ToList();
            foreach (DataRow misMatchLine in misMatchLines)
            {
                // The row is bound to the master view so its cells can be addressed by column name
                // before it is added.
                GridViewDataRowInfo row = new GridViewDataRowInfo(gvListe.MasterView);
                row.Cells["FaturaTuruId"].Value = misMatchLine["FaturaTuruId"];
                row.Cells["FaturaTuru"].Value = misMatchLine["FaturaTuru"];

                row.Cells["ErpUrunKodu"].Value = misMatchLine["ErpUrunKodu"];
                // Starts empty because this is the only editable column, and the user fills it in
                // for each line.
                row.Cells["ErpBirimKod"].Value = "";
                row.Cells["ErpUrunAdi"].Value = misMatchLine["ErpUrunAdi"];

                row.Cells["XmlUrunKodu"].Value = misMatchLine["XmlUrunKodu"];
                row.Cells["XmlBirimKod"].Value = misMatchLine["XmlBirimKod"];
                row.Cells["XmlUrunAdi"].Value = misMatchLine["XmlUrunAdi"];
                row.Cells["XmlUrunAciklama"].Value = misMatchLine["XmlUrunAciklama"];
                row.Cells["XmlUrunMiktari"].Value = misMatchLine["XmlUrunMiktari"];
                
                gvListe.Rows.Add(row);
            }

            // Refits the column widths now that the rows and their contents are in place.
            gvListe.MasterTemplate.BestFitColumns();
        }

        private void gvErpBirimKodTanimlari_CellClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            // Header and other non-data cells report a negative RowIndex, which resets the
            // selection to -1.
            if(e.RowIndex >= 0)
            {
                rowIndex = e.RowIndex;

            }
            else
            {
                rowIndex = -1;
            }
        }

        private void btn_Click(object sender, EventArgs e)
        {
            // new TimeSpan(0, 0, 0, 0, 5) is a span of 5 milliseconds.
            int delay = 5;
            BlockInput(new TimeSpan(0, 0, 0, 0, delay));

            ShowBirimForm();
        }

    }
}
