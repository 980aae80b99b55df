/*
 * Shows the rows of a passed-in DataTable in a read-only grid so the user can pick one, then
 * returns the pick through the public fields and DialogResult. The constructor binds the table,
 * relabels the columns and applies the theme. A pick is committed by the OK button, a double-click
 * or the Enter key. OK and double-click need an earlier cell click, which is recorded in RowIndex,
 * while Enter only needs a selected row. Each path copies the code and name from the first
 * selected row, and copies the logical reference only when the configured ERP is Logo.
 */
using System;
using System.Data;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using selveLin.Classes;

namespace selveLin
{

    public partial class frmErpCariSec : RadForm
    {

        /// <summary>
        /// Row of the last cell click. -1 means no data row has been clicked, and then OK and
        /// double-click do nothing.
        /// </summary>
        int RowIndex = -1;
        public string erpCariKodu = "";
        public string erpCariAdi = "";
        /// <summary>
        /// Stays 0 unless the configured ERP is Logo.
        /// </summary>
        public int erpLogicalRef = 0;

        public frmErpCariSec(DataTable Data)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because gvListe has to exist before it can be
            // bound.
            FormuHazirla(Data);
            EventleriOlustur();
            this.ThemeName = Ayarlar.SilverTheme;
            gvListe.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }
        private void EventleriOlustur()
        {
            btnOk.MouseMove += (s, e) =>
            {
                btnOk.Cursor = Cursors.Hand;
            };

            btnCancel.MouseMove += (s, e) =>
            {
                btnCancel.Cursor = Cursors.Hand;
            };
        }
        private void FormuHazirla(DataTable Data)
        {
            PopulateGridView(Data);

            foreach (GridViewDataColumn item in gvListe.Columns)
            {
                item.ReadOnly = true;
            }

            // These three columns are expected in the bound table, and the header lookups assume
            // they are present.
            gvListe.Columns["RegisterNumber"].HeaderText = "Vkn/Tckn";
            gvListe.Columns["ErpCariKodu"].HeaderText = "Cari Kodu";
            gvListe.Columns["ErpCariAdi"].HeaderText = "Cari Adı";

            // ErpLogicalRef is relabelled, and later read, only when the ERP setting names Logo.
            if (Ayarlar.EfaturaErpAdi == ErpTipleri.Logo.ToString())
            {
                gvListe.Columns["ErpLogicalRef"].HeaderText = "LogicalRef";
            }

            // Runs a second time, after the relabelling, so the widths fit the new header text.
            gvListe.MasterTemplate.BestFitColumns();
        }
        private void PopulateGridView(DataTable Data)
        {
            // ve biz data'yı grıdviewsource'a gönderdik
            gvListe.DataSource = Data;

            gvListe.MasterTemplate.BestFitColumns();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void gvErpCariSec_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (RowIndex >= 0)
            {
                this.erpCariKodu = gvListe.SelectedRows[0].Cells["ErpCariKodu"].Value as string;
                this.erpCariAdi = gvListe.SelectedRows[0].Cells["ErpCariAdi"].Value as string;
                if (Ayarlar.EfaturaErpAdi == ErpTipleri.Logo.ToString())
                {
                    this.erpLogicalRef = Convert.ToInt32(gvListe.SelectedRows[0].Cells["ErpLogicalRef"].Value);
                }


                // Setting DialogResult on a modal form closes it, and the caller then reads the
                // public fields.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void gvErpCariSec_KeyDown(object sender, KeyEventArgs e)
        {
            // Because KeyData is compared whole, Enter pressed with a modifier such as Shift is
            // ignored.
            if (e.KeyData == Keys.Enter)
            {
                // Unlike OK and double-click, Enter does not need an earlier cell click.
                if (gvListe.SelectedRows != null && gvListe.SelectedRows.Count > 0)
                {
                    this.erpCariKodu = gvListe.SelectedRows[0].Cells["ErpCariKodu"].Value as string;
                    this.erpCariAdi = gvListe.SelectedRows[0].Cells["ErpCariAdi"].Value as string;
                    if (Ayarlar.EfaturaErpAdi == ErpTipleri.Logo.ToString())
                    {
                        this.erpLogicalRef = Convert.ToInt32(gvListe.SelectedRows[0].Cells["ErpLogicalRef"].Value);
                    }

                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void gvErpCariSec_CellClick(object sender, GridViewCellEventArgs e)
        {
            // Header cells report a negative index, so clicking a header clears the remembered
            // row.
            if (e.RowIndex >= 0)
            {
                RowIndex = e.RowIndex;
            }
            else
            {
                RowIndex = -1;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (RowIndex >= 0)
            {
                // Reads the grid's selected row rather than RowIndex, and the two normally agree
                // after a click.
                this.erpCariKodu = gvListe.SelectedRows[0].Cells["ErpCariKodu"].Value as string;
                this.erpCariAdi = gvListe.SelectedRows[0].Cells["ErpCariAdi"].Value as string;

                if (Ayarlar.EfaturaErpAdi == ErpTipleri.Logo.ToString())
                {
                    this.erpLogicalRef = Convert.ToInt32(gvListe.SelectedRows[0].Cells["ErpLogicalRef"].Value);
                }

                this.DialogResult = DialogResult.OK;
            }
        }
    }

}
