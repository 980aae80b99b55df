/*
 * Shows a picker with up to three single-choice grids (invoice type, depot and accounting
 * reference code), filled from the DataTables passed to the constructor, and returns the chosen
 * keys through three public string fields. The constructor builds the grids in FormuHazirla, which
 * hides any section whose table is null or empty and sizes the form to the panels that remain.
 * EventleriOlustur then attaches handlers that keep at most one Secili checkbox ticked in each
 * grid. btnOk_Click checks that every shown grid has a ticked row, copies the keys and sets
 * DialogResult to OK, while btnCancel_Click sets Cancel and leaves the fields unchanged.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin
{
    public partial class frmErpFaturaTipiDepoMuhasebeReferansKoduSec : RadForm
    {
        /// <summary>
        /// Result keys, written only by btnOk_Click and only for grids that were shown; a section
        /// hidden for lack of data leaves its field at its initial empty string.
        /// </summary>
        public string erpFaturaTipiNo = "";
        public string erpDepoKodu = "";
        public string erpMuhasebeReferansKodu = "";

        /// <summary>
        /// Each table must contain the key and name columns read in FormuHazirla, for example
        /// ErpFaturaTipiNo and ErpFaturaTipiAdi; a null or row-less table hides that section
        /// instead. InitializeComponent has to run first because both following calls use the
        /// controls it creates.
        /// </summary>
        public frmErpFaturaTipiDepoMuhasebeReferansKoduSec(DataTable dtFaturaTipi, DataTable dtDepo, DataTable dtMuhasebeReferansKodu)
        {
            InitializeComponent();
            FormuHazirla(dtFaturaTipi, dtDepo, dtMuhasebeReferansKodu);
            EventleriOlustur();

            // The theme from Ayarlar is set on the form and on each grid, button and label one by
            // one; the panels are not in this list and keep the designer theme.
            this.ThemeName = Ayarlar.SilverTheme;
            gvFaturaTipi.ThemeName = Ayarlar.SilverTheme;
            gvDepo.ThemeName = Ayarlar.SilverTheme;
            gvMuhasebeReferansKodu.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
            lblFaturaTipi.ThemeName = Ayarlar.SilverTheme;
            lblDepo.ThemeName = Ayarlar.SilverTheme;
            lblMuhasebeReferansKodu.ThemeName = Ayarlar.SilverTheme;
        }

        private void EventleriOlustur()
        {
            // Shows a hand cursor while the pointer moves over either button.
            btnOk.MouseMove += (s, e) =>
            {
                btnOk.Cursor = Cursors.Hand;
            };

            btnCancel.MouseMove += (s, e) =>
            {
                btnCancel.Cursor = Cursors.Hand;
            };

            // Grid Fatura Tipi Event'i
            gvFaturaTipi.ValueChanging += (s, e) =>
            {
                // Runs only for edits in the Secili checkbox column on a real data row. Every row
                // is cleared first, then the row whose ErpFaturaTipiNo text matches the current
                // row receives the new value, so ticking one row unticks the rest and unticking
                // leaves none. Rows are matched by key text, so with duplicate keys the first row
                // carrying that key is the one changed.
                if (gvFaturaTipi.CurrentColumn.FieldName == "Secili" && gvFaturaTipi.CurrentRow.Index != -1)
                {
                    var dt = gvFaturaTipi.DataSource as DataTable;

                    // Tüm seçimleri kaldırıyoruz.
                    dt.AsEnumerable().ToList().ForEach(x => x["Secili"] = false);

                    // Basılan satırı seçiyoruz.
                    dt.AsEnumerable().Where(c => c["ErpFaturaTipiNo"].ToString() == gvFaturaTipi.CurrentRow.Cells["ErpFaturaTipiNo"].Value.ToString()).FirstOrDefault()["Secili"] = (bool)e.NewValue;
                }
            };

            gvFaturaTipi.KeyDown += (s, e) =>
            {
                // Space toggles the current row's Secili value and then clears every row with a
                // different key, keeping at most one tick. Toggling off is allowed; that leaves no
                // selection and makes btnOk_Click show its warning.
                if (e.KeyCode == Keys.Space && gvFaturaTipi.CurrentRow.Index != -1)
                {
                    var row = (gvFaturaTipi.DataSource as DataTable).AsEnumerable().Where(c => c["ErpFaturaTipiNo"].ToString() == gvFaturaTipi.CurrentRow.Cells["ErpFaturaTipiNo"].Value.ToString()).FirstOrDefault();
                    
                    // Basılan satırı seçiyoruz.
                    if ((bool)row["Secili"] == true)
                    {
                        row["Secili"] = false;
                    }
                    else
                    {
                        row["Secili"] = true;
                    }

                    // Diğer seçimleri kaldırıyoruz.
                    (gvFaturaTipi.DataSource as DataTable).AsEnumerable().Where(x => x["ErpFaturaTipiNo"].ToString() != row["ErpFaturaTipiNo"].ToString()).ToList().ForEach(x => x["Secili"] = false);
                }
            };

            // Grid Depo Event'i
            gvDepo.ValueChanging += (s, e) =>
            {
                // Same single-choice rule as the invoice type grid, keyed on ErpDepoKod.
                if (gvDepo.CurrentColumn.FieldName == "Secili" && gvDepo.CurrentRow.Index != -1)
                {
                    var dt = gvDepo.DataSource as DataTable;

                    // Tüm seçimleri kaldırıyoruz.
                    dt.AsEnumerable().ToList().ForEach(x => x["Secili"] = false);

                    // Basılan satırı seçiyoruz.
                    dt.AsEnumerable().Where(c => c["ErpDepoKod"].ToString() == gvDepo.CurrentRow.Cells["ErpDepoKod"].Value.ToString()).FirstOrDefault()["Secili"] = (bool)e.NewValue;
                }
            };

            gvDepo.KeyDown += (s, e) =>
            {
                // Space toggle for the depot grid, keyed on ErpDepoKod; it follows the same
                // toggle-then-clear-others order as the invoice type grid.
                if (e.KeyCode == Keys.Space && gvDepo.CurrentRow.Index != -1)
                {
                    var row = (gvDepo.DataSource as DataTable).AsEnumerable().Where(c => c["ErpDepoKod"].ToString() == gvDepo.CurrentRow.Cells["ErpDepoKod"].Value.ToString()).FirstOrDefault();

                    // Basılan satırı seçiyoruz.
                    if ((bool)row["Secili"] == true)
                    {
                        row["Secili"] = false;
                    }
                    else
                    {
                        row["Secili"] = true;
                    }

                    // Diğer seçimleri kaldırıyoruz.
                    (gvDepo.DataSource as DataTable).AsEnumerable().Where(x => x["ErpDepoKod"].ToString() != row["ErpDepoKod"].ToString()).ToList().ForEach(x => x["Secili"] = false);
                }
            };

            // Grid Muhasebe Referans Kodu Event'i
            gvMuhasebeReferansKodu.ValueChanging += (s, e) =>
            {
                // Same single-choice rule as the other grids, keyed on ErpMuhasebeReferansKodu.
                if (gvMuhasebeReferansKodu.CurrentColumn.FieldName == "Secili" && gvMuhasebeReferansKodu.CurrentRow.Index != -1)
                {
                    var dt = gvMuhasebeReferansKodu.DataSource as DataTable;

                    // Tüm seçimleri kaldırıyoruz.
                    dt.AsEnumerable().ToList().ForEach(x => x["Secili"] = false);

                    // Basılan satırı seçiyoruz.
                    dt.AsEnumerable().Where(c => c["ErpMuhasebeReferansKodu"].ToString() == gvMuhasebeReferansKodu.CurrentRow.Cells["ErpMuhasebeReferansKodu"].Value.ToString()).FirstOrDefault()["Secili"] = (bool)e.NewValue;
                }
            };

            gvMuhasebeReferansKodu.KeyDown += (s, e) =>
            {
                // Space toggle for the reference code grid, keyed on ErpMuhasebeReferansKodu, with
                // the same toggle-then-clear-others order.
                if (e.KeyCode == Keys.Space && gvMuhasebeReferansKodu.CurrentRow.Index != -1)
                {
                    var row = (gvMuhasebeReferansKodu.DataSource as DataTable).AsEnumerable().Where(c => c["ErpMuhasebeReferansKodu"].ToString() == gvMuhasebeReferansKodu.CurrentRow.Cells["ErpMuhasebeReferansKodu"].Value.ToString()).FirstOrDefault();

                    // Basılan satırı seçiyoruz.
                    if ((bool)row["Secili"] == true)
                    {
                        row["Secili"] = false;
                    }
                    else
                    {
                        row["Secili"] = true;
                    }

                    // Diğer seçimleri kaldırıyoruz.
                    (gvMuhasebeReferansKodu.DataSource as DataTable).AsEnumerable().Where(x => x["ErpMuhasebeReferansKodu"].ToString() != row["ErpMuhasebeReferansKodu"].ToString()).ToList().ForEach(x => x["Secili"] = false);
                }
            };
        }

        private void FormuHazirla(DataTable dtFaturaTipi, DataTable dtDepo, DataTable dtMuhasebeReferansKodu)
        {
            // Shrinks the form to its frame plus the button panel, and each shown section then
            // adds back its own panel height. At designer size the panels sum to 39 + 140 + 140 +
            // 140 = 459, matching the client height, so Height minus 459 is the frame and adding
            // 39 leaves room for the buttons only; with all three tables filled the form grows
            // back by 3 × 140. Cast<RadPanel> requires every direct child of the form to be a
            // RadPanel, otherwise it throws.
            this.Height = pnlOkCancel.Height + (this.Height - this.Controls.Cast<RadPanel>().Sum(x => x.Height));

            #region Aktarılacak Fatura Tipi

            // A null or empty table hides the panel and adds no height; the grid then keeps a null
            // DataSource, which btnOk_Click treats as a section that was not shown.
            if (dtFaturaTipi != null && dtFaturaTipi.Rows.Count > 0)
            {
                // Projects the caller's rows into a new table with a Secili column starting false,
                // the key converted to text, and the name. A name value that is not a string
                // becomes null through the as cast. The handlers and btnOk_Click work on this grid
                // source, not on the caller's table.
                gvFaturaTipi.DataSource = dtFaturaTipi.AsEnumerable().Select(x => new
                {
                    Secili = false,
                    ErpFaturaTipiNo = x["ErpFaturaTipiNo"].ToString(),
                    ErpFaturaTipiAdi = x["ErpFaturaTipiAdi"] as string

                }).CopyToDataTable();

                // Gridde Kolon Başlıkları Hazırlanıyor.
                foreach (GridViewDataColumn item in gvFaturaTipi.Columns)
                {
                    // Every column is made read-only first, then Secili alone is reopened below,
                    // so only the checkbox can be edited.
                    item.ReadOnly = true;
                }

                gvFaturaTipi.Columns["Secili"].HeaderText = "";
                gvFaturaTipi.Columns["Secili"].ReadOnly = false;
                gvFaturaTipi.Columns["Secili"].AllowFiltering = false;
                gvFaturaTipi.Columns["ErpFaturaTipiNo"].HeaderText = "Fatura Tipi No";
                gvFaturaTipi.Columns["ErpFaturaTipiAdi"].HeaderText = "Fatura Tipi Ad";

                gvFaturaTipi.Columns["Secili"].Width = 50;
                // BestFit sizes the key and name columns to their content, while the checkbox
                // column gets a fixed width of 50.
                gvFaturaTipi.Columns["ErpFaturaTipiNo"].BestFit();
                gvFaturaTipi.Columns["ErpFaturaTipiAdi"].BestFit();

                gvFaturaTipi.TableElement.TableHeaderHeight = 20;

                // Focus Günceli
                gvFaturaTipi.Focus();

                // Form Height'ına ekleme yapılmalı. Manuel olacak

                this.Height = this.Height + pnlFaturaTipi.Height;
            }
            else
                pnlFaturaTipi.Visible = false;

            #endregion

            #region Depo Kodu

            // Same build as the invoice type section, using ErpDepoKod and ErpDepoName; the depot
            // grid does not receive focus.
            if (dtDepo != null && dtDepo.Rows.Count > 0)
            {
                gvDepo.DataSource = dtDepo.AsEnumerable().Select(x => new
                {
                    Secili = false,
                    ErpDepoKod = x["ErpDepoKod"].ToString(),
                    ErpDepoName = x["ErpDepoName"] as string

                }).CopyToDataTable();

                // Gridde Kolon Başlıkları Hazırlanıyor.
                foreach (GridViewDataColumn item in gvDepo.Columns)
                {
                    item.ReadOnly = true;
                }

                gvDepo.Columns["Secili"].HeaderText = "";
                gvDepo.Columns["Secili"].ReadOnly = false;
                gvDepo.Columns["Secili"].AllowFiltering = false;
                gvDepo.Columns["ErpDepoKod"].HeaderText = "Depo Kod";
                gvDepo.Columns["ErpDepoName"].HeaderText = "Depo Ad";

                gvDepo.Columns["Secili"].Width = 50;
                gvDepo.Columns["ErpDepoKod"].BestFit();
                gvDepo.Columns["ErpDepoName"].BestFit();

                gvDepo.TableElement.TableHeaderHeight = 20;

                // Form Height'ına ekleme yapılmalı. Manuel olacak

                this.Height = this.Height + pnlDepo.Height;
            }
            else
                pnlDepo.Visible = false;

            #endregion

            #region Muhasebe Referans Kodu

            // Same build again, using ErpMuhasebeReferansKodu and ErpMuhasebeReferansAdi.
            if (dtMuhasebeReferansKodu != null && dtMuhasebeReferansKodu.Rows.Count > 0)
            {
                gvMuhasebeReferansKodu.DataSource = dtMuhasebeReferansKodu.AsEnumerable().Select(x => new
                {
                    Secili = false,
                    ErpMuhasebeReferansKodu = x["ErpMuhasebeReferansKodu"].ToString(),
                    ErpMuhasebeReferansAdi = x["ErpMuhasebeReferansAdi"] as string

                }).CopyToDataTable();

                // Gridde Kolon Başlıkları Hazırlanıyor.
                foreach (GridViewDataColumn item in gvMuhasebeReferansKodu.Columns)
                {
                    item.ReadOnly = true;
                }

                gvMuhasebeReferansKodu.Columns["Secili"].HeaderText = "";
                gvMuhasebeReferansKodu.Columns["Secili"].ReadOnly = false;
                gvMuhasebeReferansKodu.Columns["Secili"].AllowFiltering = false;
                gvMuhasebeReferansKodu.Columns["ErpMuhasebeReferansKodu"].HeaderText = "Muhasebe Referans Kodu";
                gvMuhasebeReferansKodu.Columns["ErpMuhasebeReferansAdi"].HeaderText = "Muhasebe Referans Adı";

                gvMuhasebeReferansKodu.Columns["Secili"].Width = 50;
                gvMuhasebeReferansKodu.Columns["ErpMuhasebeReferansKodu"].BestFit();
                gvMuhasebeReferansKodu.Columns["ErpMuhasebeReferansAdi"].BestFit();

                gvMuhasebeReferansKodu.TableElement.TableHeaderHeight = 20;

                // Form Height'ına ekleme yapılmalı. Manuel olacak

                this.Height = this.Height + pnlMuhasebeReferansKodu.Height;
            }
            else
                pnlMuhasebeReferansKodu.Visible = false;

            #endregion

            // Aktarılacak Fatura Tipi
            if (dtFaturaTipi != null && dtFaturaTipi.Rows.Count > 0)
                (gvFaturaTipi.DataSource as DataTable).AsEnumerable().FirstOrDefault()["Secili"] = true;

            // Depo Farklı İse
            if (dtDepo != null && dtDepo.Rows.Count > 0 && !string.IsNullOrEmpty(Ayarlar.EfaturaErpVarsayilanDepoAdi))
            {
                // The default depot is found by comparing its name with
                // Ayarlar.EfaturaErpVarsayilanDepoAdi, and only when that setting is non-empty. If
                // no name matches, no depot starts ticked and the user must pick one. The invoice
                // type and reference code grids instead start with their first row ticked.
                var varsayilanDepo = (gvDepo.DataSource as DataTable).AsEnumerable().Where(c => c["ErpDepoName"].ToString() == Ayarlar.EfaturaErpVarsayilanDepoAdi).FirstOrDefault();
                if (varsayilanDepo != null)
                    varsayilanDepo["Secili"] = true;
            }

            // Muhasebe Referans Kodu
            if (dtMuhasebeReferansKodu != null && dtMuhasebeReferansKodu.Rows.Count > 0)
                (gvMuhasebeReferansKodu.DataSource as DataTable).AsEnumerable().FirstOrDefault()["Secili"] = true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hataMesaji = "";

            // Checks run in the order invoice type, depot, reference code, and only the first
            // failing check is reported. A null DataSource means that section was hidden, so it is
            // skipped rather than treated as an error.
            if (gvFaturaTipi.DataSource != null && (gvFaturaTipi.Rows.Count == 0 || gvFaturaTipi.Rows.Where(x => (bool)x.Cells["Secili"].Value).Count() == 0))
                hataMesaji = "Fatura Tipi Seçmelisiniz!";
            else if (gvDepo.DataSource != null && (gvDepo.Rows.Count == 0 || gvDepo.Rows.Where(x => (bool)x.Cells["Secili"].Value).Count() == 0))
                hataMesaji = "Depo Seçmelisiniz!";
            else if (gvMuhasebeReferansKodu.DataSource != null && (gvMuhasebeReferansKodu.Rows.Count == 0 || gvMuhasebeReferansKodu.Rows.Where(x => (bool)x.Cells["Secili"].Value).Count() == 0))
                hataMesaji = "Muhasebe Referans Kodu Seçmelisiniz!";

            if (hataMesaji.Length > 0)
            {
                MessageBox.Show(hataMesaji, "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Validation above has ensured that each shown grid has a ticked row, so
                // FirstOrDefault finds one here. The key cell is read as text.
                if (gvDepo.DataSource != null)
                    erpDepoKodu = gvDepo.Rows.Where(x => (bool)x.Cells["Secili"].Value).FirstOrDefault().Cells["ErpDepoKod"].Value.ToString();

                if (gvFaturaTipi.DataSource != null)
                    erpFaturaTipiNo = gvFaturaTipi.Rows.Where(x => (bool)x.Cells["Secili"].Value).FirstOrDefault().Cells["ErpFaturaTipiNo"].Value.ToString();

                if (gvMuhasebeReferansKodu.DataSource != null)
                    erpMuhasebeReferansKodu = gvMuhasebeReferansKodu.Rows.Where(x => (bool)x.Cells["Secili"].Value).FirstOrDefault().Cells["ErpMuhasebeReferansKodu"].Value.ToString();

                // For a form shown with ShowDialog, setting DialogResult closes it and hands OK to
                // the caller, who then reads the public fields.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes with Cancel without touching the result fields.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
