/*
 * Shows the session company's mapping rows in a grid and deletes them, either one at a time
 * through a delete button in each row or in bulk through a check column. The constructor wires the
 * events, then PrepareForm loads the data once, renames the headers and appends the command
 * column. Each later reload goes through PopulateGridView, which builds a new DataTable and
 * rebinds it, so all check marks return to false. Deletions go through Sil, which commits every
 * removal with one SaveChanges and is followed by a reload and a column refit. A single Entities
 * context, created with the form, serves both the reads and the deletes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using selveLin.Tools;

namespace selveLin
{
    /// <summary>
    /// Lists the company's material code mappings (the XML product code of a supplier matched to
    /// an ERP product, saved while incoming invoices are transferred to the ERP) and deletes them.
    /// </summary>
    public partial class frmErpMalzemeKoduEslestirmeleriniYonet : RadForm
    {
        /// <summary>
        /// The context is kept for the form's lifetime and tracks what it loads, so after a failed
        /// save Sil has to reset the entries it marked Deleted.
        /// </summary>
        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());

        public frmErpMalzemeKoduEslestirmeleriniYonet()
        {
            InitializeComponent();
            EventleriOlustur();
            // PrepareForm needs the grid that InitializeComponent creates, and it adds the
            // DeleteColumn that ArrangeColumnWidth and the cell handlers look up by name.
            PrepareForm();
            this.ThemeName = Ayarlar.SilverTheme;
            pnlUst.ThemeName = Ayarlar.SilverTheme;
            gvMalzemeKoduEslestirmeleri.ThemeName = Ayarlar.SilverTheme;
            // The theme is applied to each RadButton in the top panel; the as cast skips any other
            // control.
            foreach (Control ctl in pnlUst.Controls)
            {
                RadButton btn = ctl as RadButton;
                if (btn != null)
                    btn.ThemeName = Ayarlar.SilverTheme;
            }
        }

        private void EventleriOlustur()
        {
            btnYenile.ButtonElement.ShowBorder = false;
            btnSeciliKayitlariSil.ButtonElement.ShowBorder = false;
            // The leave color matches the back color the designer gives both buttons, so moving
            // the mouse away restores their first look; move is the hover color.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnYenile.MouseMove += (s, e) => { btnYenile.BackColor = move; btnYenile.Cursor = Cursors.Hand; };
            btnSeciliKayitlariSil.MouseMove += (s, e) => { btnSeciliKayitlariSil.BackColor = move; btnSeciliKayitlariSil.Cursor = Cursors.Hand; };
            btnYenile.MouseLeave += (s, e) => { btnYenile.BackColor = leave; };
            btnSeciliKayitlariSil.MouseLeave += (s, e) => { btnSeciliKayitlariSil.BackColor = leave; };

            btnYenile.Click += (s, e) =>
            {
                // The reload and the refit both run inside a LutfenBekleyiniz scope, which is
                // disposed when they finish or throw.
                using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz..."))
                {
                    PopulateGridView();
                    ArrangeColumnWidth();
                }
            };

            // This event runs for each visible cell as it is drawn, so command cells are set to
            // show only an image, and only cells of DeleteColumn get the Delete image.
            gvMalzemeKoduEslestirmeleri.ViewCellFormatting += (s, e) =>
            {
                if (e.CellElement is GridCommandCellElement)
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
                    if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                        ((GridCommandCellElement)e.CellElement).CommandButton.Image = Properties.Resources.Delete;
                }
            };

            gvMalzemeKoduEslestirmeleri.CommandCellClick += (s, e) =>
            {
                // The sender is the clicked command cell, and its column name tells which command
                // was clicked; clicks in any other command column are ignored.
                GridCommandCellElement element = (GridCommandCellElement)s;
                if (element.ColumnInfo.Name != "DeleteColumn")
                    return;
                // The id and the product code shown in the prompt both come from the first
                // selected row of the grid.
                int id = Convert.ToInt32(gvMalzemeKoduEslestirmeleri.SelectedRows[0].Cells["Id"].Value);
                if (MessageBox.Show(gvMalzemeKoduEslestirmeleri.SelectedRows[0].Cells["Xml_Urun_Kodu"].Value + " eşleştirmesi silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Sil(new[] { id });
                    PopulateGridView();
                }
                // The refit runs whether or not the deletion was confirmed.
                ArrangeColumnWidth();
            };

            btnSeciliKayitlariSil.Click += (s, e) =>
            {
                // Only rows with a ticked Secili box are collected. The cast is safe from null
                // because PopulateGridView writes false into every row. For example, ticking the
                // rows with Id 4 and 9 gives [4, 9] and a prompt for 2 mappings.
                var idler = gvMalzemeKoduEslestirmeleri.Rows.Where(x => (bool)x.Cells["Secili"].Value).Select(x => Convert.ToInt32(x.Cells["Id"].Value)).ToList();
                if (idler.Count == 0)
                {
                    MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show(idler.Count + " eşleştirme silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Sil(idler);
                    PopulateGridView();
                    ArrangeColumnWidth();
                }
            };
        }

        private void PrepareForm()
        {
            // The grid creates its columns from the bound DataTable, so the data must be loaded
            // before the headers below can be renamed.
            PopulateGridView();
            gvMalzemeKoduEslestirmeleri.Columns["Id"].IsVisible = false;
            gvMalzemeKoduEslestirmeleri.Columns["Secili"].HeaderText = "Tümünü Seç";
            gvMalzemeKoduEslestirmeleri.Columns["Erp_Cari_Kodu"].HeaderText = "Erp Cari Kodu";
            gvMalzemeKoduEslestirmeleri.Columns["Erp_Cari_Adi"].HeaderText = "Erp Cari Adı";
            gvMalzemeKoduEslestirmeleri.Columns["Xml_Urun_Kodu"].HeaderText = "Fatura Ürün Kodu";
            gvMalzemeKoduEslestirmeleri.Columns["Xml_Urun_Adi"].HeaderText = "Fatura Ürün Adı";
            gvMalzemeKoduEslestirmeleri.Columns["Erp_Urun_Kodu"].HeaderText = "Erp Ürün Kodu";
            gvMalzemeKoduEslestirmeleri.Columns["Erp_Urun_Adi"].HeaderText = "Erp Ürün Adı";
            gvMalzemeKoduEslestirmeleri.Columns["Erp_Urun_Muhasebe_Kodu"].HeaderText = "Erp Ürün Muhasebe Kodu";
            gvMalzemeKoduEslestirmeleri.Columns["Fatura_Turu_Id"].HeaderText = "Fatura Türü";
            gvMalzemeKoduEslestirmeleri.Columns["Stok_Seri_Takibi"].HeaderText = "Stok Seri Takibi";

            // Every data column is locked first, then Secili alone is reopened, so the check boxes
            // are the only cells the user can edit.
            foreach (GridViewDataColumn col in gvMalzemeKoduEslestirmeleri.Columns)
                col.ReadOnly = true;
            gvMalzemeKoduEslestirmeleri.Columns["Secili"].ReadOnly = false;

            // The command column is not part of the DataTable; it is added after the data columns,
            // so it sits last.
            GridViewCommandColumn commandColumn = new GridViewCommandColumn();
            commandColumn.Name = "DeleteColumn";
            commandColumn.HeaderText = "Sil";
            commandColumn.ImageAlignment = ContentAlignment.MiddleCenter;
            gvMalzemeKoduEslestirmeleri.Columns.Add(commandColumn);

            ArrangeColumnWidth();
        }

        private void ArrangeColumnWidth()
        {
            // BestFitColumns sizes each column to its content, then the delete column is fixed at
            // a width of 80.
            gvMalzemeKoduEslestirmeleri.MasterTemplate.BestFitColumns();
            gvMalzemeKoduEslestirmeleri.Columns["DeleteColumn"].Width = 80;
        }

        private void PopulateGridView()
        {
            // A new table on each call means unsaved check marks are dropped and every row starts
            // unticked.
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Secili", typeof(bool));
            dt.Columns.Add("Erp_Cari_Kodu", typeof(string));
            dt.Columns.Add("Erp_Cari_Adi", typeof(string));
            dt.Columns.Add("Xml_Urun_Kodu", typeof(string));
            dt.Columns.Add("Xml_Urun_Adi", typeof(string));
            dt.Columns.Add("Erp_Urun_Kodu", typeof(string));
            dt.Columns.Add("Erp_Urun_Adi", typeof(string));
            dt.Columns.Add("Erp_Urun_Muhasebe_Kodu", typeof(string));
            dt.Columns.Add("Fatura_Turu_Id", typeof(int));
            dt.Columns.Add("Stok_Seri_Takibi", typeof(bool));
            // Only mappings whose Firma_Id matches the session user's are loaded, sorted by
            // Erp_Cari_Kodu; ToList runs the query before any row is added.
            foreach (var x in lanraVoEnt.eF_Erp_Malzeme_Kodu_Eslestirme.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).OrderBy(x => x.Erp_Cari_Kodu).ToList())
            {
                // The numeric flag becomes a bool: 1 gives true, and any other value, 0 included,
                // gives false.
                dt.Rows.Add(x.Id, false, x.Erp_Cari_Kodu, x.Erp_Cari_Adi, x.Xml_Urun_Kodu, x.Xml_Urun_Adi, x.Erp_Urun_Kodu, x.Erp_Urun_Adi, x.Erp_Urun_Muhasebe_Kodu, x.Fatura_Turu_Id, x.Erp_Stok_Seri_Takibi_Aktif_Mi == 1);
            }
            gvMalzemeKoduEslestirmeleri.DataSource = dt;
        }

        private void Sil(System.Collections.Generic.IEnumerable<int> idler)
        {
            try
            {
                // Each id is looked up on its own, and an id with no matching row is skipped
                // instead of stopping the batch.
                foreach (int id in idler)
                {
                    var eslestirme = lanraVoEnt.eF_Erp_Malzeme_Kodu_Eslestirme.FirstOrDefault(x => x.Id == id);
                    if (eslestirme != null)
                        lanraVoEnt.eF_Erp_Malzeme_Kodu_Eslestirme.Remove(eslestirme);
                }
                // One SaveChanges commits all removals in a single Entity Framework transaction,
                // so if it fails none of them is saved.
                lanraVoEnt.SaveChanges();
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                // After a failed save the removed entities are still tracked as Deleted; setting
                // them back to Unchanged keeps a later SaveChanges on this shared context from
                // deleting them.
                foreach (var kayit in lanraVoEnt.ChangeTracker.Entries<eF_Erp_Malzeme_Kodu_Eslestirme>().Where(x => x.State == System.Data.Entity.EntityState.Deleted).ToList())
                    kayit.State = System.Data.Entity.EntityState.Unchanged;
            }
        }
    }
}
