/*
 * Shows the signed-in user's firm ERP connections in a Telerik grid and lets the user refresh,
 * add, edit or delete them. The constructor wires the event handlers, then FormuHazirla loads the
 * rows and shapes the columns. PopulateGridView queries the form-wide Entity Framework context,
 * filters to the session firm and two status codes, and flattens the result into a DataTable whose
 * property names become the grid's column names. The edit and new actions open frmUrunErpBaglanti
 * modally and then reload the grid. Delete removes the entity through the same context that the
 * query uses.
 */
#region Using Directives

using selveLin.Classes;
using selveLin.Forms;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

#endregion

namespace selveLin
{
    public partial class frmUrunErpBaglantilariniYonet :RadForm
    {
        public frmUrunErpBaglantilariniYonet(int yoneticiTipiId)
        {
            InitializeComponent();

            // Kept for the edit dialog, which receives it on every edit click; the value 2 also
            // hides the new-connection button below.
            this.yoneticiTipiId = yoneticiTipiId;

            EventleriOlustur();

            // Must follow InitializeComponent, because it fills gvListe and then addresses columns
            // that exist only after the data is bound.
            FormuHazirla();

            this.ThemeName = Ayarlar.SilverTheme;
            pnlNewErp.ThemeName = Ayarlar.SilverTheme;
            gvListe.ThemeName = Ayarlar.SilverTheme;

            // Only direct children of pnlNewErp that are RadButtons get the theme; other controls
            // in the panel keep their own theme.
            foreach (var item in pnlNewErp.Controls)
            {
                var btn = item as RadButton;
                if (btn != null)
                {
                    btn.ThemeName = Ayarlar.SilverTheme;
                }
            }

            // For manager type 2 the new-connection button is hidden and the refresh button moves
            // into its place, so the panel shows no gap.
            if (yoneticiTipiId == 2)
            {
                btnYeniBaglanti.Visible = false;
                btnYenile.Location = btnYeniBaglanti.Location;
            }
        }

        /// <summary>
        /// One context serves the form's whole life; reloads and deletes share it, so entities it
        /// has tracked stay attached between grid refreshes.
        /// </summary>
        private selveLin.Tools.Entities lanraVoEnt = new selveLin.Tools.Entities(Classes.Ayarlar.EntityConnectionString());
        private int yoneticiTipiId = 0;

        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private Telerik.WinControls.RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
        private Telerik.WinControls.RootRadElement object_a3b1cf7c_d11c_43ab_b1a7_c4d838bb4549;
        private GenisletilebilirRadGridView gvListe;
        private RadPanel pnlNewErp;
        private RadButton btnYeniBaglanti;
        private RadButton btnYenile;

        private void EventleriOlustur()
        { 

            btnYeniBaglanti.ButtonElement.ShowBorder = false;
            btnYenile.ButtonElement.ShowBorder = false;

            // Hover colours: MouseMove switches to the move colour and a hand cursor, and
            // MouseLeave restores the leave colour.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnYeniBaglanti.MouseMove += (s, e) =>
            {
                btnYeniBaglanti.BackColor = move;
                btnYeniBaglanti.Cursor = Cursors.Hand;
            };
            btnYenile.MouseMove += (s, e) =>
            {
                btnYenile.BackColor = move;
                btnYenile.Cursor = Cursors.Hand;
            };
            btnYeniBaglanti.MouseLeave += (s, e) => btnYeniBaglanti.BackColor = leave;
            btnYenile.MouseLeave += (s, e) => btnYenile.BackColor = leave;

            btnYenile.Click += (s, e) =>
            {
                // The wait dialog stays up while the grid reloads and is disposed when the using
                // block ends.
                using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...")) PopulateGridView();
            };

            // Command cells show only an image; the column names checked here must match the names
            // given to the columns in FormuHazirla.
            gvListe.ViewCellFormatting += (s, e) =>
            {
                if (e.CellElement is GridCommandCellElement)
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.DisplayStyle = DisplayStyle.Image;
                    if (e.CellElement.ColumnInfo.Name == "EditColumn")
                    {
                        ((GridCommandCellElement)e.CellElement).CommandButton.Image = selveLin.Properties.Resources.Edit;
                    }
                    if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                    {
                        ((GridCommandCellElement)e.CellElement).CommandButton.Image = selveLin.Properties.Resources.Delete;
                    }
                }
            };

            gvListe.CommandCellClick += (s, e) =>
            {
                // Takes the id from the first cell of the first selected row, which is the hidden
                // Id column because Id is the first property of the projected row. This relies on
                // the clicked row being the selected one.
                int baglantiId = Convert.ToInt32(gvListe.SelectedRows[0].Cells[0].Value);

                // The sender is the clicked command cell, and its column name decides between edit
                // and delete.
                GridCommandCellElement cell = (GridCommandCellElement)s;
                if (cell.ColumnInfo.Name == "EditColumn")
                {
                    // Opens the edit dialog modally with the row id and this form's manager type,
                    // disposes it after it closes, and reloads the grid whether or not anything
                    // changed.
                    frmUrunErpBaglanti frmBaglanti = new frmUrunErpBaglanti(baglantiId, this.yoneticiTipiId);
                    frmBaglanti.ShowDialog();
                    frmBaglanti.Dispose();
                    PopulateGridView();
                }
                else if (cell.ColumnInfo.Name == "DeleteColumn")
                {
                    if (MessageBox.Show(gvListe.SelectedRows[0].Cells["ErpConnectionName"].Value + " bağlantısı silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // If the row is no longer in the database, nothing is removed, but the
                        // grid is still reloaded below so the stale row disappears.
                        eF_Erp_Baglantilari DeletingBaglanti = lanraVoEnt.eF_Erp_Baglantilari.FirstOrDefault(x => x.Id == baglantiId);
                        if (DeletingBaglanti != null)
                        {
                            try
                            {
                                lanraVoEnt.eF_Erp_Baglantilari.Remove(DeletingBaglanti);
                                lanraVoEnt.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                // A failed delete is logged and undone in the context, and the grid
                                // is reloaded anyway.
                                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                                lanraVoEnt.Entry(DeletingBaglanti).State = System.Data.Entity.EntityState.Unchanged;
                            }
                        }
                        PopulateGridView();
                    }
                }
                // Runs after every command click, including a cancelled delete, so widths follow
                // the reloaded data.
                ArrangeColumnWidth();
            };
        }

        private void FormuHazirla()
        {
            PopulateGridView();

            gvListe.Columns["Id"].IsVisible = false;
            gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
            gvListe.Columns["Unvan"].HeaderText = "Firma Ünvanı";
            gvListe.Columns["SubeUnvani"].HeaderText = "Şube Ünvanı";
            gvListe.Columns["KasaKodu"].HeaderText = "Kasa Kodu";
            gvListe.Columns["ErpName"].HeaderText = "Erp Adı";
            gvListe.Columns["ErpConnectionName"].HeaderText = "Bağlantı Adı";
            gvListe.Columns["ApplicationName"].HeaderText = "Ürün Adı";
            gvListe.Columns["ErpStatus"].HeaderText = "Durumu";

            // Every column becomes read-only, and then only Secili is made editable again, so the
            // check boxes are the only thing a user can change.
            foreach (var item in gvListe.Columns)
            {
                item.ReadOnly = true;
            }

            gvListe.Columns["Secili"].ReadOnly = false;

            // Secili is a bool field, so the grid generates a check-box column for it; the header
            // check box then toggles every row.
            GridViewCheckBoxColumn headerColumn = gvListe.Columns["Secili"] as GridViewCheckBoxColumn;
            headerColumn.EnableHeaderCheckBox = true;

            // Add Edit Column
            GridViewCommandColumn gvEditCommanColumn = new GridViewCommandColumn();
            // This name is the key that the formatting and click handlers test, and
            // ArrangeColumnWidth uses it too.
            gvEditCommanColumn.Name = "EditColumn";
            gvEditCommanColumn.HeaderText = "Düzenle";
            gvEditCommanColumn.ImageAlignment = ContentAlignment.MiddleCenter;
            gvListe.Columns.Add(gvEditCommanColumn);

            // Add Delete Column
            GridViewCommandColumn gvDeleteCommanColumn = new GridViewCommandColumn();
            gvDeleteCommanColumn.Name = "DeleteColumn";
            gvDeleteCommanColumn.HeaderText = "Sil";
            gvDeleteCommanColumn.ImageAlignment = ContentAlignment.MiddleCenter;
            gvListe.Columns.Add(gvDeleteCommanColumn);

            ArrangeColumnWidth();
        }

        private void ArrangeColumnWidth()
        {
            // Best-fits all columns, then pins both command columns to 80 pixels, since each holds
            // only an icon.
            gvListe.MasterTemplate.BestFitColumns();
            gvListe.Columns["EditColumn"].Width = 80;
            gvListe.Columns["DeleteColumn"].Width = 80;
        }

        private void PopulateGridView()
        {
            // Keeps rows of the session user's firm whose status is Aktif or 2. The status text is
            // "Aktif" for Aktif and "Pasif" otherwise, so status 2 shows as "Pasif".
            var kayitlar = from x in lanraVoEnt.eF_Erp_Baglantilari
                           where x.Firma_Id == Ayarlar.SessionUser.Firma_Id && (x.Durum_Kodu == (int)DurumKodu.Aktif || x.Durum_Kodu == 2)
                           select new
                           {
                               x.Id,
                               x.eF_Firmalar.Unvan,
                               SubeUnvani = x.eF_Firmalar.Sube_Unvani,
                               KasaKodu = x.eF_Firmalar.Kasa_Kodu,
                               x.Erp_Id,
                               x.Baglanti_Adi,
                               x.Urun_Id,
                               ErpStatus = x.Durum_Kodu == (int)DurumKodu.Aktif ? "Aktif" : "Pasif",
                           };

            // The query is materialised first and then projected in memory, because GetErpName and
            // GetApplicationName are ordinary methods that LINQ to Entities cannot translate. The
            // casts to int expect Erp_Id and Urun_Id to be non-null. Secili starts false on every
            // reload.
            var dtKayitlar = kayitlar.CopyToDataTable().
                AsEnumerable().Select(y => new
                {
                    Id = (int)y["Id"],
                    Secili = false,
                    Unvan = y["Unvan"] as string,
                    SubeUnvani = y["SubeUnvani"] as string,
                    KasaKodu = y["KasaKodu"] as string,
                    ErpName = GetErpName((int)y["Erp_Id"]),
                    ErpConnectionName = y["Baglanti_Adi"] as string,
                    ApplicationName = GetApplicationName((int)y["Urun_Id"]),
                    ErpStatus = y["ErpStatus"] as string
                }).CopyToDataTable();

            gvListe.DataSource = dtKayitlar;
        }

        private string GetErpName(int ErpId)
        {
            // Finds the enum member whose numeric value equals the id. With no match,
            // FirstOrDefault returns default(ErpTipleri), the value 0, so an id of 99 shows the
            // name of the zero member, or "0" if there is none.
            var erpName = Enum.GetValues(typeof(ErpTipleri))
                                   .Cast<ErpTipleri>()
                                   .Where(y => (int)y == ErpId)
                                   .FirstOrDefault();

            return erpName.ToString();
        }

        private string GetApplicationName(int EdocumentTypeId)
        {
            // Same lookup against UrunTipleri: an unmatched id falls back to the value 0 and its
            // ToString text.
            var applicationName = Enum.GetValues(typeof(UrunTipleri))
                .Cast<UrunTipleri>()
                .Where(y => (int)y == EdocumentTypeId)
                .FirstOrDefault();

            return applicationName.ToString();
        }

        private void btnYeniBaglanti_Click(object sender, EventArgs e)
        {
            // A new connection is opened with id 0 and manager type 0, whatever this form's
            // yoneticiTipiId is, and the grid reloads after the dialog closes.
            frmUrunErpBaglanti frmBaglanti = new frmUrunErpBaglanti(0, 0);
            frmBaglanti.ShowDialog();
            frmBaglanti.Dispose();

            PopulateGridView();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here; base.Dispose releases the
            // form's controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
