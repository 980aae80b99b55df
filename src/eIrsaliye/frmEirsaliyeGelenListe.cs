/*
 * Shows the list of incoming e-waybills by hosting the shared grid control ucCommonGrid, set up
 * for that list type, and wiring extra handlers onto its controls. Opening a row, from the context
 * menu or by double-click, shows it in a modal frmBelgeyiGoster. If an accept/reject status came
 * back, the grid is refilled, and the record is then marked as read in the database. One entity
 * context is shared by the viewer dialogs and the read-flag update. Cell formatting shows one of
 * two cached bitmaps in the image column, based on the row's read flag.
 */
#region

using System;
using System.Windows.Forms;
using selveLin.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using selveLin.Tools;
using selveLin.Classes;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using KeyPressEventArgs = System.Windows.Forms.KeyPressEventArgs;
using Keys = System.Windows.Forms.Keys;
using NetOpenX50;

#endregion

namespace selveLin.eIrsaliye
{
    public class frmEirsaliyeGelenListe : RadForm
    {
        private NetOpenX50.Sirket sirket;
        private UnityObjects.UnityApplication unityApp = null;
        private NetOpenX50.Kernel kernel;
        /// <summary>
        /// Created once per form from the configured connection string; handed to each viewer
        /// dialog and used to save the read flag, so its pending changes persist on the next
        /// SaveChanges.
        /// </summary>
        private selveLin.Tools.Entities lanraVoEnt = new selveLin.Tools.Entities(Ayarlar.EntityConnectionString());

        /// <summary>
        /// Kept as fields so CellFormatting can tell by reference whether an image it assigned
        /// earlier is in a cell.
        /// </summary>
        private Bitmap newMail = new Bitmap(Properties.Resources.NewMail);
        private Bitmap readMail = new Bitmap(Properties.Resources.ReadMail);

        private System.ComponentModel.IContainer components = null;
        private RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
        private ucCommonGrid ucEirsaliyeGelenListe;

        public frmEirsaliyeGelenListe()
        {
            // The wait dialog stays up until the using block ends, covering designer setup, grid
            // preparation and event wiring.
            using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz..."))
            {
                // Must run first: it creates ucEirsaliyeGelenListe, which every following line
                // uses.
                InitializeComponent();
            ucEirsaliyeGelenListe.BelgeListesiTipi = ListeTipleri.EirsaliyeGelenListe;
            ucEirsaliyeGelenListe.EventleriOlustur();
            ucEirsaliyeGelenListe.FormuHazirla();
            EventleriOlustur();
            ThemeName = Ayarlar.SilverTheme;
            }
        }

        #region Olaylar

        /// <summary>
        /// Looks up child controls by name; "as" yields null if a name is missing or the type
        /// differs, and the next member access then throws.
        /// </summary>
        private void EventleriOlustur()
        {
            RadGridView gvDocumentList = ucEirsaliyeGelenListe.Controls["gvListe"] as RadGridView;
            RadSplitButton btnIslemler = ucEirsaliyeGelenListe.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            btnIslemler.Items["rmiSendToErp"].Click += (s, e) =>
            {
                MessageBox.Show("Erp gönderim fonksiyonu henüz tamamlanmamıştır.", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            };
            // Fires while a child control has focus because InitializeComponent sets KeyPreview to
            // true; only Ctrl combinations get past the first check.
            KeyDown += (s, e) => 
            {
                if(e.Control == false) 
                    return;
                Keys kod = e.KeyCode;

                switch(kod)
                {
                    case (Keys.F):
                        // Resetting satirIndex to -1 makes the double-click handler ignore clicks
                        // until satirIndex is set to a row again.
                        ucEirsaliyeGelenListe.satirIndex = -1;
                        var filterRow = gvDocumentList.MasterView.TableFilteringRow;
                        filterRow.Cells["IrsaliyeNumarasi"].IsSelected = true;
                        filterRow.Cells["IrsaliyeNumarasi"].BeginEdit();
                        break;
                }
            };

            // Clearing first leaves each item with exactly one shortcut: Ctrl+N for PDF download,
            // Ctrl+P for print, Ctrl+S for ERP send.
            btnIslemler.Items["rmiDownloadPdf"].Shortcuts.Clear();
            btnIslemler.Items["rmiDownloadPdf"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.N));
            btnIslemler.Items["rmiPrint"].Shortcuts.Clear();
            btnIslemler.Items["rmiPrint"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.P));
            btnIslemler.Items["rmiSendToErp"].Shortcuts.Clear();
            btnIslemler.Items["rmiSendToErp"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.S));

            gvDocumentList.CellFormatting += gvDocumentList_CellFormatting;
            gvDocumentList.MouseDoubleClick += gvDocumentList_MouseDoubleClick;
            ucEirsaliyeGelenListe.rcmBelgeIslemleri.Items["miBelgeyiAc"].Click += rmiBelgeyiAc_Click;

            var pbBilgilendirme = ucEirsaliyeGelenListe.Controls["pbBilgilendirme"] as ProgressBar;
            pbBilgilendirme.Visible = true;
            var lblBilgilendirme = ucEirsaliyeGelenListe.Controls["lblBilgilendirme"] as RadLabel;
            lblBilgilendirme.Visible = true;
        }

        /// <summary>
        /// Works on the first selected row. ToString on a cell value throws if that cell is null.
        /// </summary>
        private void rmiBelgeyiAc_Click(object sender, EventArgs e)
        {
            RadGridView gvListe = ucEirsaliyeGelenListe.Controls["gvListe"] as RadGridView;
            var selectedRow = gvListe.SelectedRows[0];
            string irsaliyeProfili = selectedRow.Cells["IrsaliyeProfili"].Value.ToString();
            string cevapNotu = selectedRow.Cells["CevapNotu"].Value.ToString();
            var irsaliyeId = (int)selectedRow.Cells["Id"].Value;
            var frmBelgeyiGoster = new frmBelgeyiGoster(ucEirsaliyeGelenListe.BelgeListesiTipi, irsaliyeProfili, cevapNotu);
            frmBelgeyiGoster.lanraVoEnt = lanraVoEnt;

            frmBelgeyiGoster.belgeId = irsaliyeId;

            var xmlDosyaYolu = selectedRow.Cells["XmlDosyaYolu"].Value.ToString();
            // When no stored path exists but an XML file id does, the path is fetched with one
            // (id, ETTN) pair and taken from Item2 of the first result.
            if(string.IsNullOrEmpty(xmlDosyaYolu) && !string.IsNullOrEmpty(selectedRow.Cells["XmlDosyaId"].Value.ToString()))
            {
                var fileInfo = selveLin.Classes.GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> 
                {
                    new Tuple<int, string>((int)selectedRow.Cells["XmlDosyaId"].Value, selectedRow.Cells["EttnNumarasi"].Value.ToString())
                });
                xmlDosyaYolu = fileInfo[0].Item2;
            }
            frmBelgeyiGoster.xmlDosyaYolu = xmlDosyaYolu;
            // Blocks until the viewer closes; the steps below use what the dialog left behind.
            frmBelgeyiGoster.ShowDialog();
            // A non-empty kabulRedDurumu means an accept/reject status came back, so the grid is
            // reloaded to show it.
            if(frmBelgeyiGoster.kabulRedDurumu.Length > 0)
            {
                using (new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                {
                    ucEirsaliyeGelenListe.GridiDoldur();
                }
            }
            frmBelgeyiGoster.Dispose();
            // Sets the read flag whether or not a status was returned, and saves it through the
            // shared context.
            lanraVoEnt.eF_Gelen_Irsaliyeler.Where(x => x.Id == irsaliyeId).FirstOrDefault().Okundu_Mu = true;
            lanraVoEnt.SaveChanges();
        }

        /// <summary>
        /// Same open-and-mark-read steps as the context-menu handler, run only when satirIndex
        /// points at a row.
        /// </summary>
        private void gvDocumentList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (ucEirsaliyeGelenListe.satirIndex > -1)
            {
                RadGridView gvListe = ucEirsaliyeGelenListe.Controls["gvListe"] as RadGridView;
                var selectedRow = gvListe.SelectedRows[0];
                string irsaliyeProfili = selectedRow.Cells["IrsaliyeProfili"].Value.ToString();
                string cevapNotu = selectedRow.Cells["CevapNotu"].Value.ToString();
                var irsaliyeId = (int)selectedRow.Cells["Id"].Value;
                var frmBelgeyiGoster = new frmBelgeyiGoster(ucEirsaliyeGelenListe.BelgeListesiTipi, irsaliyeProfili, cevapNotu);
                frmBelgeyiGoster.lanraVoEnt = lanraVoEnt;
                frmBelgeyiGoster.belgeId = irsaliyeId;
                var xmlDosyaYolu = selectedRow.Cells["XmlDosyaYolu"].Value.ToString();
                if(string.IsNullOrEmpty(xmlDosyaYolu) && !string.IsNullOrEmpty(selectedRow.Cells["XmlDosyaId"].Value.ToString()))
                {
                    var fileInfo = selveLin.Classes.GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> 
                    {
                        new Tuple<int, string>((int)selectedRow.Cells["XmlDosyaId"].Value, selectedRow.Cells["EttnNumarasi"].Value.ToString())
                    });
                    xmlDosyaYolu = fileInfo[0].Item2;
                }
                frmBelgeyiGoster.xmlDosyaYolu = xmlDosyaYolu;
                frmBelgeyiGoster.ShowDialog();                
                if(frmBelgeyiGoster.kabulRedDurumu.Length > 0)
                {
                    using (new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                    {
                        ucEirsaliyeGelenListe.GridiDoldur();
                    }
                }
                frmBelgeyiGoster.Dispose();
                lanraVoEnt.eF_Gelen_Irsaliyeler.Where(x => x.Id == irsaliyeId).FirstOrDefault().Okundu_Mu = true;
                lanraVoEnt.SaveChanges();
            }
        }


        /// <summary>
        /// Only image cells are changed. An image other than null or the two cached bitmaps is left
        /// as it is, so images set elsewhere are kept.
        /// </summary>
        private void gvDocumentList_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            RadGridView gvListe = ucEirsaliyeGelenListe.Controls["gvListe"] as RadGridView;
            if (e.CellElement.ColumnInfo is GridViewImageColumn)
            {
                if(e.CellElement.Image == null || e.CellElement.Image == readMail || e.CellElement.Image == newMail)
                {
                    // RowIndex > -1 skips rows with negative indices such as the header and filter
                    // rows. Example: OkunduMu true gives readMail, false gives newMail.
                    if((e.CellElement.ColumnInfo as GridViewImageColumn).FieldName == "Photo" && e.RowIndex > -1)
                    {
                        // The cast throws if OkunduMu holds null rather than a bool.
                        if((bool)gvListe.Rows[e.RowIndex].Cells["OkunduMu"].Value)
                            e.CellElement.Image = readMail;
                        else
                            e.CellElement.Image = newMail;
                        e.CellElement.ImageLayout = ImageLayout.Zoom;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Disposes designer-tracked components before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup of the grid's button and menu visibility. ThemeName set here is
        /// overwritten by the constructor with Ayarlar.SilverTheme.
        /// </summary>
        private void InitializeComponent()
        {
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new RootRadElement();
            this.ucEirsaliyeGelenListe = new ucCommonGrid();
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
            // ucEirsaliyeGelenListe
            // 
            this.ucEirsaliyeGelenListe.BelgeListesiTipi = ListeTipleri.EirsaliyeGelenListe;
            this.ucEirsaliyeGelenListe.Dock = DockStyle.Fill;
            this.ucEirsaliyeGelenListe.Location = new Point(0, 0);
            this.ucEirsaliyeGelenListe.Margin = new Padding(2);
            this.ucEirsaliyeGelenListe.Name = "ucEirsaliyeGelenListe";
            this.ucEirsaliyeGelenListe.ShowApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListe.ShowCancelDocumentContextMenuItem = ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListe.ShowCancelDocumentSplitButtonItem = ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListe.ShowDigerIslemlerSplitButtonItem = ElementVisibility.Visible;
            this.ucEirsaliyeGelenListe.ShowDuzenleApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListe.ShowErpDurumGuncelleButton = false;
            this.ucEirsaliyeGelenListe.ShowIrsaliyedenErpyeAktarSplitButtonItem = ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListe.ShowKabulApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListe.ShowKayitlariGuncelleButton = true;
            this.ucEirsaliyeGelenListe.ShowOkunduSplitButtonItem = ElementVisibility.Visible;
            this.ucEirsaliyeGelenListe.ShowOkunmadiSplitButtonItem = ElementVisibility.Visible;
            this.ucEirsaliyeGelenListe.ShowOkunmamislariGosterCheckBox = true;
            this.ucEirsaliyeGelenListe.ShowProcessButton = true;
            this.ucEirsaliyeGelenListe.ShowRedApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListe.ShowRemoveFromArchiveSplitButtonItem = ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListe.ShowSendDocumentResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListe.ShowSendToArchiveSplitButtonItem = ElementVisibility.Visible;
            this.ucEirsaliyeGelenListe.ShowSendToErpSplitButtonItem = ElementVisibility.Visible;
            this.ucEirsaliyeGelenListe.ShowSilApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListe.ShowYenidenGonderButton = false;
            this.ucEirsaliyeGelenListe.Size = new Size(1358, 570);
            this.ucEirsaliyeGelenListe.TabIndex = 0;
            // 
            // frmEirsaliyeGelenListe
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1358, 570);
            this.Controls.Add(this.ucEirsaliyeGelenListe);
            this.KeyPreview = true;
            this.Name = "frmEirsaliyeGelenListe";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Gelen e-İrsaliyeler";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
