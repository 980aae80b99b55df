/*
 * Shows the outgoing e-invoice application responses in a shared Telerik grid control and lets the
 * user send, edit or delete them. The constructor prepares that control as the outgoing-response
 * list, adds Edit and Delete command columns to its inner grid, then hooks the menu items and grid
 * events. Menu actions work on every row whose "Secili" column is true, while the command columns
 * act on the first selected row. Each action opens its own Entities context, hands the matching
 * eF_Gelen_Faturalar records to a GenelMethodlar helper, and then reloads the list.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using selveLin.Classes;
using selveLin.eFaturaService;
using selveLin.Forms;
using selveLin.Tools;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

#endregion

namespace selveLin.eFatura

{
    public class frmEfaturaUygulamaYanitlari : RadForm
    {
        /// <summary>
        /// Inner grid of the shared control, assigned in EventleriOlustur and used by the
        /// right-click and command-cell handlers; the constructor and UygulamaYanitlariniGonder
        /// look the same grid up again by the name "gvListe" into locals of the same name.
        /// </summary>
        private RadGridView gvDocumentList;

        #region Constructor    

        public frmEfaturaUygulamaYanitlari()
        {
            // The wait window stays up until the using block ends, so it covers designer setup,
            // grid preparation and event wiring.
            using (new Classes.LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz..."))
            {
                InitializeComponent();

                // The list type is set before EventleriOlustur and FormuHazirla run on the
                // control.
                ucEfaturaUygulamaYanitlariGiden.BelgeListesiTipi = ListeTipleri.EfaturaUygulamaYanitlariGidenListe;
                ucEfaturaUygulamaYanitlariGiden.EventleriOlustur();
                ucEfaturaUygulamaYanitlariGiden.FormuHazirla();

                // Found by control name; if the control has no "gvListe" child, the as-cast yields
                // null and the Columns.Add below throws.
                RadGridView gvDocumentList = this.ucEfaturaUygulamaYanitlariGiden.Controls["gvListe"] as RadGridView;
                GridViewCommandColumn EditCommandColumn = new GridViewCommandColumn();
                // The column Name is the key that both the cell-formatting lambda and
                // GvDocumentList_CommandCellClick compare against, so renaming it here means
                // changing those checks too.
                EditCommandColumn.Name = "EditColumn";
                EditCommandColumn.HeaderText = "Düzenle";
                EditCommandColumn.ImageAlignment = ContentAlignment.MiddleCenter;
                gvDocumentList.Columns.Add(EditCommandColumn);

                GridViewCommandColumn DeleteCommandColumn = new GridViewCommandColumn();
                DeleteCommandColumn.Name = "DeleteColumn";
                DeleteCommandColumn.HeaderText = "Sil";
                DeleteCommandColumn.ImageAlignment = ContentAlignment.MiddleCenter;
                gvDocumentList.Columns.Add(DeleteCommandColumn);

                EventleriOlustur();
                ThemeName = Ayarlar.SilverTheme;
            }
        }

        #endregion

        #region Methods

        private void EventleriOlustur()
        {
            // Nested lookup by name through "pnlProcessMain" to "btnIslemler"; any missing name
            // gives null and a NullReferenceException on the next member access.
            RadSplitButton btnIslemler = this.ucEfaturaUygulamaYanitlariGiden.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;

            gvDocumentList = this.ucEfaturaUygulamaYanitlariGiden.Controls["gvListe"] as RadGridView;
            RadMenuItem rmiApplicationResponse = btnIslemler.Items["rmiApplicationResponse"] as RadMenuItem;

            btnIslemler.Items["rmiSendDocumentResponse"].Click += (s, e) =>
            {
                UygulamaYanitlariniGonder();
            };
            rmiApplicationResponse.Items["rmiDuzenle"].Click += rmiDuzenle_Click;
            rmiApplicationResponse.Items["rmiSil"].Click += rmiSil_Click;

            // Runs for each cell as it is formatted, so the image has to be set every time rather
            // than once; command cells in columns other than the two named here switch to
            // image-only display but get no image.
            gvDocumentList.ViewCellFormatting += new CellFormattingEventHandler((s, e) =>
            {
                if (e.CellElement is GridCommandCellElement)
                {
                    if ((e.CellElement as GridCommandCellElement).CommandButton is RadButtonItem commandButton)
                    {
                        commandButton.DisplayStyle = DisplayStyle.Image;
                        if (e.CellElement.ColumnInfo.Name == "EditColumn") (e.CellElement as GridCommandCellElement).CommandButton.Image = Properties.Resources.Edit;
                        if (e.CellElement.ColumnInfo.Name == "DeleteColumn") (e.CellElement as GridCommandCellElement).CommandButton.Image = Properties.Resources.Delete;
                    }
                }

            });
            gvDocumentList.CommandCellClick += new CommandCellClickEventHandler(GvDocumentList_CommandCellClick);
        }

        private void UygulamaYanitlariniGonder()
        {
            RadGridView gvDocumentList = this.ucEfaturaUygulamaYanitlariGiden.Controls["gvListe"] as RadGridView;
            // Reads the DataTable behind the grid instead of the grid rows, so grid sorting or
            // filtering does not change which rows are sent; Field<bool> throws if a "Secili"
            // value is DBNull.
            List<DataRow> marked = (from c in (gvDocumentList.DataSource as DataTable).AsEnumerable() where c.Field<bool>("Secili") == true select c).ToList();

            // ToList never returns null, so only the zero-count branch can actually stop the send.
            if (marked == null || marked.Count == 0)
            {
                MessageBox.Show("Gönderilecek fatura cevabı bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (DialogResult.Yes == MessageBox.Show("Fatura cevapları gönderilecek emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // The form is disabled while the progress window is shown and sending runs
                // synchronously on the UI thread.
                Enabled = false;
                frmIslemBilgisi frm = new frmIslemBilgisi();
                frm.SetValues("İşlem başlıyor", 0, true);

                Gonder(frm, marked);

                frm.SetValues("İşlem tamamlandı", 100, false);
                frm.Dispose();

                MessageBox.Show("Cevap gönderme tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Enabled = true;

                using (new Classes.LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                {
                    // This path reloads with GridiDoldur, whereas edit and delete call
                    // FormuHazirla.
                    ucEfaturaUygulamaYanitlariGiden.GridiDoldur();
                }
            }
        }

        private void Gonder(frmIslemBilgisi frm, List<DataRow> Rows)
        {
            // If no service is returned, the loop still runs and advances the progress, but no
            // response is sent.
            connectorService eFaturaService = GenelMethodlar.eFaturaServisGetir();
            int count = 0;
            // A single context is shared by every row sent in this batch.
            Entities db = new Entities(Ayarlar.EntityConnectionString());
            foreach (DataRow row in Rows)
            {

                count++;
                // Multiplying before the integer division keeps the percentage from truncating to
                // zero; with 3 rows the bar shows 33, 66 and then 100.
                frm.SetValues("Cevaplar gönderiliyor " + row["FaturaNumarasi"] + "  " + count + "/" + Rows.Count(), count * 100 / Rows.Count, true);
                try
                {
                    if (eFaturaService != null) GenelMethodlar.CevabiGonder(row.Field<int>("Id"), db, eFaturaService);
                }
                catch (Exception exc)
                {
                    // A failure on one row is logged and the loop moves on to the next, so one bad
                    // response does not stop the batch.
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), exc);
                }
            }
        }
        #endregion

        #region Events

        #region Form Events

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region RightClick Events

        private void rmiDuzenle_Click(object s, EventArgs e)
        {
            // Iterates the grid rows rather than the DataTable; the (bool) cast throws if a
            // "Secili" cell holds null.
            var SeciliKayitlar = this.gvDocumentList.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();
            if (SeciliKayitlar == null || SeciliKayitlar.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            List<int> idListesi = SeciliKayitlar.Select(x => (int)x.Cells["Id"].Value).ToList();
            Entities db = new Entities(Ayarlar.EntityConnectionString());
            // The id list is matched against the database in one query, so rows without a record
            // are simply absent from list.
            var list = db.eF_Gelen_Faturalar.Where(f => idListesi.Contains(f.Id)).ToList();

            // Empty note and code make the dialog start blank for a bulk edit.
            frmUygulamaYanitiVer frm = new frmUygulamaYanitiVer("", "");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                foreach (eF_Gelen_Faturalar fatura in list)
                {
                    fatura.Cevap_Notu = frm.uygulamaYanitiNotu;
                    // Any code other than KabulEdildi is stored as 4; KabulEdildi is stored as 2.
                    // The values are set on entities tracked by db, and the same context and list
                    // are then passed to FaturaCevabiniDüzenle.
                    fatura.Cevap_Kodu = (frm.uygulamaYanitiKodu == eFaturaCevapKodlari.KabulEdildi.ToString()) ? 2 : 4;
                }
                // Converts the dialog's code string back to the enum by name; if no name matches,
                // FirstOrDefault returns the enum's default value.
                eFaturaCevapKodlari soruKodu = Enum.GetValues(typeof(eFaturaCevapKodlari)).Cast<eFaturaCevapKodlari>().FirstOrDefault(x => x.ToString() == frm.uygulamaYanitiKodu);
                try
                {
                    GenelMethodlar.FaturaCevabiniDüzenle(db, list, soruKodu, frm.uygulamaYanitiNotu);

                    MessageBox.Show("Uygulama yanıtları başarıyla düzenlenmiştir.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    using (new Classes.LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                    {
                        ucEfaturaUygulamaYanitlariGiden.FormuHazirla();
                    }
                }
                catch (Exception exc)
                {
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), exc);
                }
            }
            // The dialog is disposed whether it was confirmed or cancelled.
            frm.Dispose();
        }

        private void rmiSil_Click(object s, EventArgs e)
        {
            var SeciliKayitlar = this.gvDocumentList.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();
            if (SeciliKayitlar == null || SeciliKayitlar.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            List<int> idListesi = SeciliKayitlar.Select(x => (int)x.Cells["Id"].Value).ToList();
            Entities db = new Entities(Ayarlar.EntityConnectionString());
            var list = db.eF_Gelen_Faturalar.Where(f => idListesi.Contains(f.Id)).ToList();

            // The records are loaded before the question is asked; answering No leaves them
            // untouched.
            if (DialogResult.Yes == MessageBox.Show("Uygulama yanıtları silinecektir. Emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // Unlike the edit paths, this call is not wrapped in try/catch, so an exception
                // from it reaches the caller.
                GenelMethodlar.FaturaCevabiniSil(db, list);

                MessageBox.Show("Uygulama yanıtları başarıyla silinmiştir.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Information);

                using (new Classes.LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                {
                    ucEfaturaUygulamaYanitlariGiden.FormuHazirla();
                }
            }
        }

        private void GvDocumentList_CommandCellClick(object s, GridViewCellEventArgs e)
        {
            // The sender is the command cell element, and its column name decides which branch
            // below runs.
            GridCommandCellElement cell = (GridCommandCellElement)s;
            // The record id comes from the first selected row, not from the event arguments, so
            // this depends on the click having made that row the selection.
            int Id = (int)this.gvDocumentList.SelectedRows[0].Cells["Id"].Value;

            #region e-Fatura Uygulama Yanıtları

            if (cell.ColumnInfo.Name == "EditColumn")
            {
                // The current note and code description prefill the dialog.
                var CevapNotu = this.gvDocumentList.SelectedRows[0].Cells["CevapNotu"].Value.ToString();
                var CevapKodu = this.gvDocumentList.SelectedRows[0].Cells["CevapKoduAciklama"].Value.ToString();

                frmUygulamaYanitiVer frm = new frmUygulamaYanitiVer(CevapNotu, CevapKodu);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The grid cells are updated in place first, so the row shows the new values
                    // even before the reload below.
                    var row = this.gvDocumentList.Rows.FirstOrDefault(x => (int)x.Cells["Id"].Value == Id);
                    row.Cells["CevapNotu"].Value = frm.uygulamaYanitiNotu;
                    row.Cells["CevapKoduAciklama"].Value = frm.uygulamaYanitiKodu;
                    // Same name-based mapping from the code string to the enum as in the bulk
                    // edit.
                    eFaturaCevapKodlari soruKodu = Enum.GetValues(typeof(eFaturaCevapKodlari)).Cast<eFaturaCevapKodlari>().FirstOrDefault(x => x.ToString() == frm.uygulamaYanitiKodu);
                    Entities db = new Entities(Ayarlar.EntityConnectionString());
                    var list = db.eF_Gelen_Faturalar.Where(x => x.Id == Id).ToList();
                    try
                    {
                        GenelMethodlar.FaturaCevabiniDüzenle(db, list, soruKodu, frm.uygulamaYanitiNotu);

                        MessageBox.Show("Uygulama yanıtları başarıyla güncellenmiştir.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        using (new Classes.LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                        {
                            ucEfaturaUygulamaYanitlariGiden.FormuHazirla();
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), exc);
                    }
                }
                frm.Dispose();
            }

            #endregion

            #region e-Fatura Uygulama Yanıtı Sil

            // A separate if rather than else, which is only harmless because a cell belongs to one
            // column.
            if (cell.ColumnInfo.Name == "DeleteColumn")
            {
                DialogResult dialogResult = MessageBox.Show("Uygulama yanıtı silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    var row = this.gvDocumentList.Rows.FirstOrDefault(x => (int)x.Cells["Id"].Value == Id);
                    Entities db = new Entities(Ayarlar.EntityConnectionString());
                    var list = db.eF_Gelen_Faturalar.Where(x => x.Id == Id).ToList();
                    // The row is removed from the grid before the database delete, and
                    // FormuHazirla rebuilds the list afterwards.
                    gvDocumentList.Rows.Remove(row);
                    GenelMethodlar.FaturaCevabiniSil(db, list);

                    MessageBox.Show("Uygulama yanıtları başarıyla silinmiştir.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    using (new Classes.LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                    {
                        ucEfaturaUygulamaYanitlariGiden.FormuHazirla();
                    }
                }

            }
            #endregion
        }

        #endregion

        #endregion

        #region Designer

        /// <summary>
        /// Container for designer components; Dispose releases it when the form is disposed.
        /// </summary>
        private IContainer components = null;

        // fields: 
        private ucCommonGrid ucEfaturaUygulamaYanitlariGiden;
        private RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;

        // methods:
        private void InitializeComponent()
        {
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
            this.ucEfaturaUygulamaYanitlariGiden = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // object_8794e52e_00cf_408c_a8f8_bb4adeee2a04
            // 
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.Name = "object_8794e52e_00cf_408c_a8f8_bb4adeee2a04";
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.StretchHorizontally = true;
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.StretchVertically = true;
            // 
            // object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1
            // 
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.Name = "object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1";
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.StretchHorizontally = true;
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.StretchVertically = true;
            // 
            // ucEfaturaUygulamaYanitlariGiden
            // 
            this.ucEfaturaUygulamaYanitlariGiden.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EfaturaUygulamaYanitlariGidenListe;
            this.ucEfaturaUygulamaYanitlariGiden.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEfaturaUygulamaYanitlariGiden.Location = new System.Drawing.Point(0, 0);
            this.ucEfaturaUygulamaYanitlariGiden.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ucEfaturaUygulamaYanitlariGiden.Name = "ucEfaturaUygulamaYanitlariGiden";
            this.ucEfaturaUygulamaYanitlariGiden.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaUygulamaYanitlariGiden.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaUygulamaYanitlariGiden.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaUygulamaYanitlariGiden.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaUygulamaYanitlariGiden.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaUygulamaYanitlariGiden.ShowErpDurumGuncelleButton = false;
            this.ucEfaturaUygulamaYanitlariGiden.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaUygulamaYanitlariGiden.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaUygulamaYanitlariGiden.ShowKayitlariGuncelleButton = false;
            this.ucEfaturaUygulamaYanitlariGiden.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaUygulamaYanitlariGiden.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaUygulamaYanitlariGiden.ShowOkunmamislariGosterCheckBox = false;
            this.ucEfaturaUygulamaYanitlariGiden.ShowProcessButton = true;
            this.ucEfaturaUygulamaYanitlariGiden.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaUygulamaYanitlariGiden.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaUygulamaYanitlariGiden.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaUygulamaYanitlariGiden.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaUygulamaYanitlariGiden.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaUygulamaYanitlariGiden.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaUygulamaYanitlariGiden.ShowYenidenGonderButton = false;
            this.ucEfaturaUygulamaYanitlariGiden.Size = new System.Drawing.Size(1274, 732);
            this.ucEfaturaUygulamaYanitlariGiden.TabIndex = 0;
            // 
            // frmEfaturaUygulamaYanitlari
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1274, 732);
            this.Controls.Add(this.ucEfaturaUygulamaYanitlariGiden);
            this.KeyPreview = true;
            this.Name = "frmEfaturaUygulamaYanitlari";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "e-Fatura Uygulama Yanıtları";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
