/*
 * Hosts the shared grid control set up for archived incoming e-waybills and adds this form's
 * handlers to it. The constructor sets the list type, lets the grid wire and prepare itself, then
 * attaches handlers here that find the grid's child controls by name. Double-clicking a row or
 * choosing the context menu's open item runs the same steps: read cells from the first selected
 * row, find the XML path (looked up by file id when the row has none), show the viewer modally,
 * and reload the grid if the viewer reports an accept/reject result.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Tools;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.ServiceModel;
using System.Net.Mail;

namespace selveLin.eIrsaliye
{
    public partial class frmEirsaliyeGelenListeArsiv : Telerik.WinControls.UI.RadForm
    {
        #region Degiskenler

        NetOpenX50.Sirket sirket;
        NetOpenX50.Kernel kernel;
        UnityObjects.UnityApplication unityApp = null;
        /// <summary>
        /// Built when the form is created and handed both to the viewer form and to the XML lookup,
        /// so every document opened from this form shares one context.
        /// </summary>
        selveLin.Tools.Entities lanraVoEnt = new selveLin.Tools.Entities(selveLin.Classes.Ayarlar.EntityConnectionString("", false));

        #endregion

        public frmEirsaliyeGelenListeArsiv()
        {
            // The wait dialog covers all setup and closes when the using block ends, even if setup
            // throws.
            using (var lbl = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                InitializeComponent();

                ucEirsaliyeGelenListeArsiv.BelgeListesiTipi = Classes.ListeTipleri.EirsaliyeGelenListeArsiv;
                // The grid's own handlers and preparation run before this form adds its handlers.
                ucEirsaliyeGelenListeArsiv.EventleriOlustur();
                ucEirsaliyeGelenListeArsiv.FormuHazirla();
                EventleriOlustur();

                // Applied last, so it overrides the designer's ControlDefault theme.
                this.ThemeName = Classes.Ayarlar.SilverTheme;
            }
        }

        #region Buttonlari Hazirla

        private void EventleriOlustur()
        {
            #region Pdf Indirge - Yazdır - ERP'ye gönder

            // Child controls are found by name. If a name inside the grid changes, the lookup
            // returns null and the first member access on it throws.
            RadGridView gvDocumentList = (RadGridView)ucEirsaliyeGelenListeArsiv.Controls["gvListe"];
            RadSplitButton rsbtnIslemler = (RadSplitButton)ucEirsaliyeGelenListeArsiv.Controls["pnlProcessMain"].Controls["btnIslemler"];

            rsbtnIslemler.Items["rmiSendToErp"].Click += (s, e) => 
                MessageBox.Show("Erp gönderim fonksiyonu henüz tamamlanmamıştır.", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The designer sets KeyPreview, so the form sees these keys before the grid does.
            this.KeyDown += (s, e) =>
            {
                if (e.Control == true)
                    switch (e.KeyCode)
                    {
                        case Keys.F:
                            // Resetting the row index to -1 makes the double-click handler ignore
                            // clicks until the grid sets a row again, so clicking into the filter
                            // cell does not open a document.
                            ucEirsaliyeGelenListeArsiv.satirIndex = -1;
                            gvDocumentList.MasterView.TableFilteringRow.Cells["IrsaliyeNumarasi"].IsSelected = true;
                            gvDocumentList.MasterView.TableFilteringRow.Cells["IrsaliyeNumarasi"].BeginEdit();
                            break;
                    }
            };
            #endregion

            ProgressBar pbBilgilendirme = (ProgressBar)ucEirsaliyeGelenListeArsiv.Controls["pbBilgilendirme"];
            // The progress bar and label are forced visible here, whatever the grid's own setting
            // is.
            pbBilgilendirme.Visible = true;
            Telerik.WinControls.UI.RadLabel lblBilgilendirme = (Telerik.WinControls.UI.RadLabel)ucEirsaliyeGelenListeArsiv.Controls["lblBilgilendirme"];
            lblBilgilendirme.Visible = true;

            #region Keyboard Isaretleme  1

            // Shortcuts are cleared before each add, so each item keeps exactly one binding:
            // Ctrl+N, Ctrl+P and Ctrl+S.
            rsbtnIslemler.Items["rmiDownloadPdf"].Shortcuts.Clear();
            rsbtnIslemler.Items["rmiDownloadPdf"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.N));

            rsbtnIslemler.Items["rmiPrint"].Shortcuts.Clear();
            rsbtnIslemler.Items["rmiPrint"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.P));

            rsbtnIslemler.Items["rmiSendToErp"].Shortcuts.Clear();
            rsbtnIslemler.Items["rmiSendToErp"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.S));

            #endregion

            //--Cift Tiklama
            gvDocumentList.MouseDoubleClick += new MouseEventHandler(gvDocumentList_MouseDoubleClick);

            #region Context Menu

                // The context menu's open item runs the same flow as a double-click.
                ucEirsaliyeGelenListeArsiv.rcmBelgeIslemleri.Items["miBelgeyiAc"].Click += new EventHandler(rmiBelgeyiAc_Click);

            #endregion
        }

        #endregion

        #region Belgeyi Ac

        private void rmiBelgeyiAc_Click(object sender, EventArgs e)

        {
            RadGridView gvListe = (RadGridView)ucEirsaliyeGelenListeArsiv.Controls["gvListe"];
            // SelectedRows[0] throws if no row is selected. A null cell value makes the ToString
            // calls below throw, while DBNull gives an empty string.
            Telerik.WinControls.UI.GridViewRowInfo grdRow = gvListe.SelectedRows[0];
            
            string xIrsaliyeProfili = grdRow.Cells["IrsaliyeProfili"].Value.ToString();
            string xCevapNotu = grdRow.Cells["CevapNotu"].Value.ToString();

            selveLin.Forms.frmBelgeyiGoster frm = new selveLin.Forms.frmBelgeyiGoster(ucEirsaliyeGelenListeArsiv.BelgeListesiTipi, xIrsaliyeProfili, xCevapNotu, false, null, "", null);
            frm.lanraVoEnt = lanraVoEnt;
            frm.belgeId = Convert.ToInt32(grdRow.Cells["Id"].Value);
            string xXmlDosyaYolu = grdRow.Cells["XmlDosyaYolu"].Value.ToString();
            // Fallback when only a file id is stored. For example, an empty path with id 42 sends
            // a one-element list (42, ETTN) to the lookup, and the first result's string becomes
            // the path. An empty result list throws at [0].
            if (String.IsNullOrEmpty(xXmlDosyaYolu) && !String.IsNullOrEmpty(grdRow.Cells["XmlDosyaId"].Value.ToString()))
            {
                List<Tuple<int, string>> dosyaListesi = new List<Tuple<int, string>>();
                dosyaListesi.Add(new Tuple<int, string>(Convert.ToInt32(grdRow.Cells["XmlDosyaId"].Value), grdRow.Cells["EttnNumarasi"].Value.ToString()));
                List<Tuple<int, string>> xmlDosyalar = selveLin.Classes.GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, dosyaListesi);
                xXmlDosyaYolu = xmlDosyalar[0].Item2;
            }
            frm.xmlDosyaYolu = xXmlDosyaYolu;
            frm.ShowDialog();

            // The grid is reloaded only when the viewer returns a non-empty accept/reject status.
            if (frm.kabulRedDurumu.Length > 0)
            {
                ucEirsaliyeGelenListeArsiv.GridiDoldur();
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            frm.Dispose();
        }

        /// <summary>
        /// Repeats the body of rmiBelgeyiAc_Click, so any change must be made in both places.
        /// </summary>
        private void gvDocumentList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A value of -1 means no row is current; Ctrl+F sets this value.
            if (ucEirsaliyeGelenListeArsiv.satirIndex > -1)
            {
                RadGridView gvListe = (RadGridView)ucEirsaliyeGelenListeArsiv.Controls["gvListe"];
                Telerik.WinControls.UI.GridViewRowInfo grdRow = gvListe.SelectedRows[0];

                string xIrsaliyeProfili = grdRow.Cells["IrsaliyeProfili"].Value.ToString();
                string xCevapNotu = grdRow.Cells["CevapNotu"].Value.ToString();

                selveLin.Forms.frmBelgeyiGoster frm = new selveLin.Forms.frmBelgeyiGoster(ucEirsaliyeGelenListeArsiv.BelgeListesiTipi, xIrsaliyeProfili, xCevapNotu, false, null, "", null);
                frm.lanraVoEnt = lanraVoEnt;
                frm.belgeId = Convert.ToInt32(grdRow.Cells["Id"].Value);
                string xXmlDosyaYolu = grdRow.Cells["XmlDosyaYolu"].Value.ToString();
                if (String.IsNullOrEmpty(xXmlDosyaYolu) && !String.IsNullOrEmpty(grdRow.Cells["XmlDosyaId"].Value.ToString()))
                {
                    List<Tuple<int, string>> dosyaListesi = new List<Tuple<int, string>>();
                    dosyaListesi.Add(new Tuple<int, string>(Convert.ToInt32(grdRow.Cells["XmlDosyaId"].Value), grdRow.Cells["EttnNumarasi"].Value.ToString()));
                    List<Tuple<int, string>> xmlDosyalar = selveLin.Classes.GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, dosyaListesi);
                    xXmlDosyaYolu = xmlDosyalar[0].Item2;
                }
                frm.xmlDosyaYolu = xXmlDosyaYolu;
                frm.ShowDialog();

                if (frm.kabulRedDurumu.Length > 0)
                {
                    ucEirsaliyeGelenListeArsiv.GridiDoldur();
                }
                frm.Dispose();
            }
        }

        #endregion
    }
}
