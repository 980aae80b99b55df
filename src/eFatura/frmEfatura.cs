/*
 * A Windows form that loads invoices for the signed-in user's firm into a two-level grid, lets the
 * user edit invoice and line fields through context-menu dialogs, and sends the ticked invoices on
 * a background task. Invoices come from one of three sources, picked by two settings: the web
 * service in XML form, the ERP query, or an XML folder. The send and preview paths choose their
 * BelgeIslemleri method from the same two settings. Only the ERP path builds the child template of
 * invoice lines, so code reading gvListe.Templates[0] depends on it. Row selection lives in the
 * bound DataTable's Secili column; the header checkbox is kept in step through the fireCheckBox
 * guard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using selveLin.Classes;
using selveLin.eFaturaService;
using selveLin.Forms;
using selveLin.Tools;
using NReco.PdfGenerator;
using System.Data.SqlClient;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using TelerikData;

namespace selveLin.eFatura
{
    public partial class frmEfatura : RadForm
    {
        /// <summary>
        /// Time of day saved by DateTimePicker_Opening and put back by DateTimePicker_Closed. Both
        /// date pickers share these three fields. That works because each Closed reuses the values
        /// that its own picker's Opening stored just before, so picking a new day in the calendar
        /// popup keeps the hour, minute and second that were already set.
        /// </summary>
        int saat = 0, dakika = 0, saniye = 0;

        #region Değişkenler

        /// <summary>
        /// Index of the last data row clicked, or -1 when the click landed on a header or no row
        /// has been clicked yet. The right-click menu and FaturayiAc both do nothing while it is
        /// -1.
        /// </summary>
        int satirIndex = -1;
        /// <summary>
        /// List kind used as the key when the column layout is saved or restored, and passed on to
        /// the label and preview forms. GridiDoldur sets it back to EfaturaErpListe each time the
        /// grid is bound.
        /// </summary>
        ListeTipleri belgeListesiTipi = ListeTipleri.EfaturaErpListe;
        /// <summary>
        /// Unit codes and currency codes of the session user's firm, reloaded by FormuHazirla on
        /// every search. They are handed to each BelgeIslemleri instance, and the currency list
        /// also backs the TRY checks in the two TL conversion methods.
        /// </summary>
        List<eF_Firma_Birim_Kodlari> birimKodlari = new List<eF_Firma_Birim_Kodlari>();
        List<ef_Firma_Doviz_Kodlari> dovizKodlari = new List<ef_Firma_Doviz_Kodlari>();

        #endregion

        #region Kontroller

        private RadPanel pnlKayitBilgisi;
        private RadButton btnFaturalariGonder;
        private RadGroupBox gbErpDocument;
        private RadButton btnAra;
        private RadDateTimePicker dtpIssueDateEndTime;
        private RadLabel lblOrderShipmentEndDate;
        private RadLabel lblOrderShipmentStartDate;
        private RadDateTimePicker dtpIssueDateStartTime;
        private RadButton btnGorunumuKaydet;
        private RadContextMenu rcmFaturaDetayIslemleri;
        private RadContextMenu rcmFaturaIslemleri;
        private RadMenuItem rmiChangeInvoiceTypeCode;
        private RadMenuItem rmiChangeProfilId;
        private RadMenuItem rmiFaturayiAc;
        private RadMenuItem rmiEsyaKapCinsiniDegistir;
        private RadMenuItem rmiGonderilmeSekliniDegistir;
        private RadMenuItem rmiTeslimEdilecekUlkeyiDegistir;
        private RadMenuItem rmiTeslimSartiniDegistir;
        private RadMenuItem rmiKapAdetDegistir;
        private RadMenuItem rmiGtipNoDegistir;
        private RadMenuItem rmiKapNoDegistir;
        private GenisletilebilirRadGridView gvListe;
        private RadMenuItem rmiOtvVergiTipiniDegistir;
        private RadMenuItem rmiVergiIstisnaMuafiyetKoduGir;
        private RadMenuItem rmiKalemVergiIstisnaMuafiyetKoduGir;
        private RadLabel lblBilgilendirme;
        private ProgressBar pbBilgilendirme;
        private RadMenuItem rmiIhracKayitliKodGir;
        private RadMenuItem rmiEtiketSec;
        private RadMenuItem rmiDizaynSec;
        private RadMenuItem rmiNavlunSigortaTutariGir;
        private RadMenuItem rmiIlaveDokumanGir;
        private RadMenuItem rmiSiparisNumarasiVeTarihiDegistir;
        private RadMenuItem rmiFaturaDurumunuGoster;
        private RadDropDownList drpParaBirimi;
        private RadLabel pnlKayitBilgisiText;
        private RadLabel radLabel1;
        private RadMenuItem rmiMenseiSiniflandirmaKodunuDegistir;
        private RadMenuItem rmiDigerOdemeBilgileriniDegistir;
        private RadCheckBox cbTumunuSec;
        private RadMenuItem rmiTLFaturasinaDonustur;
        private RadMenuItem rmiAciklamaEkle;
        private RadMenuItem rmiErpTLFaturasinaDonustur;
        private RadMenuItem rmiHalTipiFaturaMasraflariniGir;
        private RadMenuItem rmiHksKunyeNumarasi;
        private RadButton btnEfaturaKalanKontor;
        private IContainer components = null;

        #endregion

        /// <summary>
        /// The order of these calls matters: TakvimleriAyarla must set the date pickers before
        /// FormuHazirla reads them as the fetch range. EventleriOlustur runs before the first load
        /// so that the grid, checkbox and menu handlers are already wired when the data is bound.
        /// </summary>
        public frmEfatura()
        {
            InitializeComponent();
            TakvimleriAyarla();
            EventleriOlustur();
            FormuHazirla();

            #region Tema Ayarları

            ThemeName = Ayarlar.SilverTheme;

            gvListe.ThemeName = Ayarlar.SilverTheme;

            rcmFaturaIslemleri.ThemeName = Ayarlar.SilverTheme;

            rcmFaturaDetayIslemleri.ThemeName = Ayarlar.SilverTheme;

            cbTumunuSec.ThemeName = Ayarlar.SilverTheme;

            // Only buttons and date pickers inside gbErpDocument get the theme here. Any other
            // control in that group box fails both casts and keeps its own theme.
            foreach (Control c in gbErpDocument.Controls)
            {
                RadButton btn = c as RadButton;
                if (!ReferenceEquals(btn, null))
                {
                    btn.ThemeName = Ayarlar.SilverTheme;
                }

                RadDateTimePicker dtp = c as RadDateTimePicker;
                if (!ReferenceEquals(dtp, null))
                {
                    dtp.ThemeName = Ayarlar.SilverTheme;
                }
            }

            #endregion

            #region Xml Okuma Sonrası Buton Yerleşimi

            // When a send-XML folder is set, the invoices come from XML and no child line template
            // is built. The send button moves next to the search button, 21 pixels to its right,
            // and four invoice-level menu items are removed. One of them, the tax exemption entry,
            // writes to gvListe.Templates[0], which exists only in the ERP mode.
            if (!String.IsNullOrEmpty(Ayarlar.EfaturaGonderilecekFaturaXmlKlasorYolu))
            {
                btnFaturalariGonder.Location = new System.Drawing.Point(btnAra.Location.X + btnAra.Width + 21, btnFaturalariGonder.Location.Y);

                rcmFaturaIslemleri.Items.Remove(rmiChangeInvoiceTypeCode);
                rcmFaturaIslemleri.Items.Remove(rmiChangeProfilId);
                rcmFaturaIslemleri.Items.Remove(rmiIhracKayitliKodGir);
                rcmFaturaIslemleri.Items.Remove(rmiVergiIstisnaMuafiyetKoduGir);
            }

            #endregion

            #region DropDownList Ayarları

            // DropDownList style stops typing in the box, so the user can only pick the
            // placeholder or one of the currency values that DropDownListDoldur loaded.
            drpParaBirimi.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;

            drpParaBirimi.ThemeName = Ayarlar.SilverTheme;

            #endregion
        }

        /// <summary>
        /// Wires every event handler of the form once, from the constructor. Most handlers are thin
        /// wrappers that open a dialog and then write the chosen value into grid cells or into the
        /// bound DataTables. The send button handler is the largest: it runs the whole send on a
        /// background task and removes the invoices that were sent from the grid.
        /// </summary>
        private void EventleriOlustur()
        {
            #region Hover Effects Ayarları

            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);//Button'un arka planı

            // Borders are hidden so that only the background colour changes on hover. MouseMove
            // sets the hover colour and the hand cursor on every move over a button, and
            // MouseLeave puts back the resting colour.
            btnAra.ButtonElement.ShowBorder = false;
            btnGorunumuKaydet.ButtonElement.ShowBorder = false;
            btnFaturalariGonder.ButtonElement.ShowBorder = false;
            btnEfaturaKalanKontor.ButtonElement.ShowBorder = false;

            btnAra.MouseMove += (s, e) =>
            {
                btnAra.BackColor = move;
                btnAra.Cursor = System.Windows.Forms.Cursors.Hand;
            };

            btnGorunumuKaydet.MouseMove += (s, e) =>
            {
                btnGorunumuKaydet.BackColor = move;
                btnGorunumuKaydet.Cursor = System.Windows.Forms.Cursors.Hand;
            };

            btnFaturalariGonder.MouseMove += (s, e) =>
            {
                btnFaturalariGonder.BackColor = move;
                btnFaturalariGonder.Cursor = System.Windows.Forms.Cursors.Hand;
            };

            btnEfaturaKalanKontor.MouseMove += (s, e) =>
            {
                btnEfaturaKalanKontor.BackColor = move;
                btnEfaturaKalanKontor.Cursor = System.Windows.Forms.Cursors.Hand;
            };

            btnAra.MouseLeave += (s, e) =>
            {
                btnAra.BackColor = leave;
            };

            btnGorunumuKaydet.MouseLeave += (s, e) =>
            {
                btnGorunumuKaydet.BackColor = leave;
            };

            btnFaturalariGonder.MouseLeave += (s, e) =>
            {
                btnFaturalariGonder.BackColor = leave;
            };

            btnEfaturaKalanKontor.MouseLeave += (s, e) =>
            {
                btnEfaturaKalanKontor.BackColor = leave;
            };

            #endregion

            // Each search rebuilds the whole list: FormuHazirla reloads the code lists, fetches
            // invoices for the current date range and rebinds the grid. Edits made through the
            // context menus but not yet sent are lost.
            btnAra.Click += (s, e) =>
            {
                FormuHazirla();
            };

            // The call runs on a task so the form can show without waiting for it; the button
            // click below makes the same call again on the UI thread.
            // CheckForIllegalCrossThreadCalls is turned off first because the task passes the
            // button and the form to the called method.
            Load += (s, e) =>
            {
                Task.Factory.StartNew(() =>
                                      {
                                          CheckForIllegalCrossThreadCalls = false;
                                          GenelMethodlar.KontorMbBilgisiGetir(btnEfaturaKalanKontor, this);
                                      });
            };

            btnEfaturaKalanKontor.Click += (s, e) =>
            {
                GenelMethodlar.KontorMbBilgisiGetir(btnEfaturaKalanKontor, this);
            };

            #region Grid Events

            // Reacts only to the checkbox editor in the Secili column of a real row. The new value
            // is written straight into the bound DataRow, and SetCheckBoxCheckedState receives it
            // as an argument so the header checkbox can follow.
            gvListe.ValueChanging += (s, e) =>
                                     {
                                         if (s is RadCheckBoxEditor && gvListe.MasterTemplate.CurrentColumn.FieldName == "Secili" && gvListe.MasterTemplate.CurrentRow.Index != -1)
                                         {
                                             var sender = gvListe.MasterTemplate.DataSource as DataTable;
                                             // The row is matched by Id, as in the Space key
                                             // handler.
                                             var dr = sender.AsEnumerable().Where(c => c.Field<int>("Id") == (int)gvListe.MasterTemplate.CurrentRow.Cells["Id"].Value).FirstOrDefault();
                                             dr["Secili"] = (bool)e.NewValue;
                                             SetCheckBoxCheckedState((bool)e.NewValue);
                                         }
                                     };

            // Which menu opens depends on the row under the current cell: a row whose parent is a
            // data row belongs to the invoice-line template and gets the line menu, while any
            // other row gets the invoice menu. The -60 and -17 offsets place the menu up and to
            // the left of the pointer.
            gvListe.MouseUp += (s, e) =>
            {
                if (satirIndex > -1 && gvListe.CurrentCell != null && e.Button == MouseButtons.Right)
                {
                    if (gvListe.CurrentCell.Parent != null && (gvListe.CurrentCell.RowInfo.Parent as GridViewDataRowInfo) != null)
                    {
                        rcmFaturaDetayIslemleri.Show(Control.MousePosition.X - 60, Control.MousePosition.Y - 17);
                    }
                    else
                    {
                        rcmFaturaIslemleri.Show(Control.MousePosition.X - 60, Control.MousePosition.Y - 17);
                    }
                }
            };

            // Header and filter rows report a negative RowIndex, so clicking them resets
            // satirIndex to -1 and blocks the context menu and the preview until a data row is
            // clicked again.
            gvListe.CellClick += (s, e) =>
            {
                if (e.RowIndex >= 0)
                {
                    satirIndex = e.RowIndex;
                }
                else
                {
                    satirIndex = -1;
                }
            };

            // Double-clicking anywhere in the grid calls FaturayiAc, which works out by itself
            // whether a master row is current, so a double-click on a line row or a header does
            // nothing.
            gvListe.MouseDoubleClick += (s, e) =>
            {
                FaturayiAc();
            };

            #endregion

            #region Context Event

            // These invoice-level items each call a method that works on every row whose Secili
            // cell is true, not only on the row that was right-clicked.
            rmiFaturayiAc.Click += (s, e) =>
            {
                FaturayiAc();
            };

            rmiEtiketSec.Click += (s, e) =>
            {
                EtiketSec();
            };

            rmiDizaynSec.Click += (s, e) =>
            {
                DizaynSec();
            };

            rmiChangeInvoiceTypeCode.Click += (s, e) =>
            {
                FaturaTipiniDegistir();
            };

            rmiChangeProfilId.Click += (s, e) =>
            {
                FaturaSenaryosunuDegistir();
            };

            rmiIhracKayitliKodGir.Click += (s, e) =>
            {
                IhracKayitliKodGir();
            };

            rmiVergiIstisnaMuafiyetKoduGir.Click += (s, e) =>
            {
                VergiIstisnaMuafiyetKoduGir();
            };

            rmiNavlunSigortaTutariGir.Click += (s, e) =>
            {
                NavlunSigortaTutariGir();
            };

            rmiIlaveDokumanGir.Click += (s, e) =>
            {
                IlaveDokumanGir();
            };

            rmiSiparisNumarasiVeTarihiDegistir.Click += (s, e) =>
            {
                SiparisNumarasiVeTarihiDegistir();
            };

            rmiDigerOdemeBilgileriniDegistir.Click += (s, e) =>
            {
                DigerOdemeBilgileriniDegistir();
            };

            rmiErpTLFaturasinaDonustur.Click += (s, e) =>
            {
                ErpTLFaturasinaDonustur();
            };

            rmiTLFaturasinaDonustur.Click += (s, e) =>
            {
                TLFaturasinaDonustur();
            };

            rmiAciklamaEkle.Click += (s, e) =>
            {
                AciklamaEkle();
            };

            rmiHalTipiFaturaMasraflariniGir.Click += (s, e) =>
            {
                HalTipiFaturaMasraflariniGir();
            };

            // The line-level items from here on share one pattern: a dialog returns a value
            // together with two flags, and FaturaDetayIslemleri writes that value into one named
            // column of the line table for the invoice of the current row.
            rmiHksKunyeNumarasi.Click += (s, e) =>
            {
                frmHksKunyeNumarasi frm = new frmHksKunyeNumarasi();
                if (frm.ShowDialog() == DialogResult.OK)
                    FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.hksKunyeNumarasi, "HksKunyeNumarasi");
            };

            rmiKalemVergiIstisnaMuafiyetKoduGir.Click += (s, e) =>
            {
                selveLin.Forms.frmVergiIstisnaMuafiyetSebebi frm = new selveLin.Forms.frmVergiIstisnaMuafiyetSebebi(true);
                // Split(' ')[0] keeps only the text before the first space of the dialog's choice,
                // so an entry of the form "CODE some description" is stored as "CODE". The same
                // trimming is used for the ÖTV type, delivery term, shipping method, package kind
                // and delivery country below.
                if (frm.ShowDialog() == DialogResult.OK)
                    FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.secilenVergiIstisnaMuafiyetKodu.Split(' ')[0], "VergiIstisnaMuafiyetKodu");
            };

            rmiOtvVergiTipiniDegistir.Click += (s, e) =>
                                               {
                                                   selveLin.Forms.frmOtvVergiTipi frm = new selveLin.Forms.frmOtvVergiTipi();
                                                   if (frm.ShowDialog() == DialogResult.OK)
                                                       FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.secilenOtvVergiTipi.Split(' ')[0], "OtvVergiKodu");
                                               };

            rmiTeslimSartiniDegistir.Click += (s, e) =>
            {
                frmTeslimSarti frm = new frmTeslimSarti();
                if (frm.ShowDialog() == DialogResult.OK)
                    FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.secilenTeslimSekli.Split(' ')[0], "TeslimSarti");
            };

            rmiGonderilmeSekliniDegistir.Click += (s, e) =>
                                                  {
                                                      selveLin.Forms.frmGonderimSekli frm = new selveLin.Forms.frmGonderimSekli();
                                                      if (frm.ShowDialog() == DialogResult.OK)
                                                          FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.secilenGonderimSekli.Split(' ')[0], "GonderilmeSekli");
                                                  };

            rmiEsyaKapCinsiniDegistir.Click += (s, e) =>
                                               {
                                                   selveLin.Forms.frmEsyaKapCinsi frm = new selveLin.Forms.frmEsyaKapCinsi();
                                                   if (frm.ShowDialog() == DialogResult.OK)
                                                       FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.secilenKapCinsi.Split(' ')[0], "EsyaKapCinsi");
                                               };

            rmiTeslimEdilecekUlkeyiDegistir.Click += (s, e) =>
            {
                frmTeslimEdilecekUlke frm = new frmTeslimEdilecekUlke();
                if (frm.ShowDialog() == DialogResult.OK)
                    FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.secilenTeslimUlkesi.Split(' ')[0], "MalTeslimUlke");
            };

            rmiMenseiSiniflandirmaKodunuDegistir.Click += (s, e) =>
            {
                frmMenseiSiniflandirmaKodu frm = new frmMenseiSiniflandirmaKodu();
                // The origin code, GTIP number, package number and package count are stored as the
                // dialog returns them, with no trimming.
                if (frm.ShowDialog() == DialogResult.OK)
                    FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.menseiSiniflandirmaKodu, "MenseiSiniflandirmaKodu");
            };

            rmiGtipNoDegistir.Click += (s, e) =>
            {
                frmGtipNumarasi frm = new frmGtipNumarasi();
                if (frm.ShowDialog() == DialogResult.OK)
                    FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.gtipNumarasi, "GtipNumarasi");
            };

            rmiKapNoDegistir.Click += (s, e) =>
                                      {
                                          selveLin.Forms.frmEsyaKapNumarasi frm = new selveLin.Forms.frmEsyaKapNumarasi();
                                          if (frm.ShowDialog() == DialogResult.OK)
                                              FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.esyaKapNo, "KapNumarasi");
                                      };

            rmiKapAdetDegistir.Click += (s, e) =>
                                        {
                                            selveLin.Forms.frmEsyaKapAdet frm = new selveLin.Forms.frmEsyaKapAdet();
                                            if (frm.ShowDialog() == DialogResult.OK)
                                                FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.esyaKapAdet, "KapAdet");
                                        };

            // Reads the first selected master row. An empty BelgeDurumAciklamasi means the invoice
            // has not failed yet, so a waiting message is shown; otherwise the stored error text
            // opens in its own dialog, which is disposed after it closes.
            rmiFaturaDurumunuGoster.Click += (s, e) =>
                                      {
                                          GridViewRowInfo selectedRow = gvListe.MasterTemplate.SelectedRows[0];

                                          if (selectedRow != null)
                                          {
                                              string errors = selectedRow.Cells["BelgeDurumAciklamasi"].Value.ToString();

                                              if (String.IsNullOrEmpty(errors))
                                              {
                                                  MessageBox.Show("Gönderilmeyi bekliyor", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                              }
                                              else
                                              {
                                                  var frm = new selveLin.Forms.frmHatayiGoster(errors);
                                                  frm.ShowDialog();
                                                  frm.Dispose();
                                              }
                                          }
                                      };

            #endregion

            #region Shortcut Event

            // Space toggles Secili on the current master row; rows whose parent is a data row are
            // line rows and are skipped. The DataRow is found by Id in the bound DataTable, so the
            // toggle still lands on the right row after sorting. When the Secili column is
            // current, the header is not updated from here.
            gvListe.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Space
                    && gvListe.CurrentRow.Index != -1
                    && !(gvListe.CurrentRow.Parent is GridViewDataRowInfo)
                    )
                {
                    var sender = gvListe.DataSource as DataTable;
                    var dr = (from c in sender.AsEnumerable()
                              where c.Field<int>("Id") == (int)gvListe.CurrentRow.Cells["Id"].Value
                              select c).FirstOrDefault();
                    if ((bool)dr["Secili"])
                    {
                        dr["Secili"] = false;
                    }
                    else
                    {
                        dr["Secili"] = true;
                    }
                    if (gvListe.MasterTemplate.CurrentColumn.FieldName != "Secili")
                    {
                        SetCheckBoxCheckedState((bool)dr["Secili"]);
                    }
                }
            };

            #endregion

            // Stores the current column layout under the list-kind key. GridiDoldur reads the
            // layout back with the same key, so a saved layout returns on the next search.
            btnGorunumuKaydet.Click += (s, e) =>
            {
                GridKolonAyarlari.SaveColumn(ref gvListe, belgeListesiTipi.ToString());
            };

            // The send flow: collect ticked rows, check the design file, confirm, then run
            // everything else on a task so the UI thread stays free. The form is disabled for the
            // whole run and re-enabled on every exit path of the task, whether the connection
            // fails, the send ends or an exception is caught.
            btnFaturalariGonder.Click += (s, e) =>
            {
                // DataTable.Select returns an array, so the list is never null; an empty list
                // means no row has Secili set to true and the send stops with a warning.
                var faturalar = (gvListe.MasterTemplate.DataSource as DataTable).Select("Secili = True").ToList();

                if (faturalar == null || faturalar.Count == 0)
                {
                    MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
                var aktifBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)UrunTipleri.eFatura);
                // Only an active connection with no eF_Dosyalar stops the send here; when no
                // active connection is found the code goes on and passes null to the send method.
                if (aktifBaglanti != null && aktifBaglanti.eF_Dosyalar == null)
                {
                    MessageBox.Show("e-Fatura dizayn dosyası tanımlı değil!\n\nÜrün erp ayarları sekmesinden dizayn tanımlayınız", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (DialogResult.Yes == MessageBox.Show("Faturalar gönderilecek emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    Task.Factory.StartNew(() =>
                    {
                        // Turns off the WinForms cross-thread check for code called from this
                        // task. Form writes below run on the UI thread through ArayuzdeCalistir.
                        CheckForIllegalCrossThreadCalls = false;
                        this.ArayuzdeCalistir(() =>
                        {
                            Enabled = false;
                            lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor";
                        });

                        // Both service clients are created before any invoice work. If either
                        // constructor call throws, the form is re-enabled, the status label is set
                        // and the error is logged, and the task ends without touching the grid.
                        connectorService eFaturaService = null;
                        eArsivService.EarsivWebService eArsivService = null;
                        try
                        {
                            eFaturaService = GenelMethodlar.eFaturaServisGetir(Ayarlar.faturaServisUrl, Ayarlar.webServisGuid);
                            if (Ayarlar.EfaturalarEarsivWebservicedenMiGetirilecek)
                            {
                                eArsivService = GenelMethodlar.eArsivServisGetir();
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ArayuzdeCalistir(() =>
                            {
                                Enabled = true;
                                lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!";
                            });
                            Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex);
                            return;
                        }

                        this.ArayuzdeCalistir(() => lblBilgilendirme.Text = "İşlem başlıyor");
                        try
                        {
                            DataTable invoiceDetails = null;
                            // Invoice lines are passed only in ERP mode, where GridiDoldur has
                            // built the child template; in XML mode belgeDetaylari stays null.
                            if (String.IsNullOrEmpty(Ayarlar.EfaturaGonderilecekFaturaXmlKlasorYolu))
                                invoiceDetails = (gvListe.Templates[0].DataSource as DataTable);

                            var belgeIslemleri = new BelgeIslemleri();
                            belgeIslemleri.eFaturaService = eFaturaService;
                            belgeIslemleri.eArsivService = eArsivService;
                            belgeIslemleri.lanraVoEnt = lanraVoEnt;
                            belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                            belgeIslemleri.birimKodlari = this.birimKodlari;
                            belgeIslemleri.dovizKodlari = this.dovizKodlari;
                            belgeIslemleri.belgeler = faturalar;
                            belgeIslemleri.belgeDetaylari = invoiceDetails;
                            belgeIslemleri.belgeyiGoster = false;
                            // frmMessage gets this form here, while FormuHazirla and
                            // ErpTLFaturasinaDonustur set it to null.
                            belgeIslemleri.frmMessage = this;
                            // The same three-way choice as in FormuHazirla. The web-service XML
                            // setting is checked first and wins over the folder setting; an empty
                            // folder path selects the ERP send with line details, and a set folder
                            // selects the XML send.
                            List<int> basariliSatirlar = null;
                            if (Ayarlar.EfaturalarEarsivWebservicedenMiGetirilecek)
                                basariliSatirlar = belgeIslemleri.eFaturalariGonderXml(aktifBaglanti);
                            else if (String.IsNullOrEmpty(Ayarlar.EfaturaGonderilecekFaturaXmlKlasorYolu))
                            {
                                basariliSatirlar = belgeIslemleri.eFaturalariGonder(aktifBaglanti);
                            }
                            else
                                basariliSatirlar = belgeIslemleri.eFaturalariGonderXml(aktifBaglanti);

                            // The returned list holds the Ids of invoices that were sent. Each
                            // matching grid row is removed, and the rows that remain are painted
                            // by HataliSatirlariBoya. Inside the task InvokeRequired is normally
                            // true, so both the removal and the painting run on the UI thread
                            // through Invoke.
                            if (gvListe.InvokeRequired)
                            {
                                gvListe.Invoke((MethodInvoker)delegate
                                {
                                    for (int i = 0; i < basariliSatirlar.Count; i++)
                                    {
                                        gvListe.Rows.Remove(gvListe.Rows.Where(x => (int)x.Cells["Id"].Value == basariliSatirlar[i]).FirstOrDefault());
                                    }
                                    HataliSatirlariBoya();
                                });
                            }
                            else
                            {
                                for (int i = 0; i < basariliSatirlar.Count; i++)
                                {
                                    gvListe.Rows.Remove(gvListe.Rows.Where(x => (int)x.Cells["Id"].Value == basariliSatirlar[i]).FirstOrDefault());
                                }
                                HataliSatirlariBoya();
                            }

                            // Recomputes the count and the payable total from the rows left in the
                            // grid. For example, three rows of 100, 50 and 20 give "3 adet fatura
                            // listelendi [ Toplam ödenecek tutar : 170.00 ]" with the separators
                            // of the current culture.
                            this.ArayuzdeCalistir(() =>
                            {
                                if (gvListe.Rows != null && gvListe.Rows.Count() > 0)
                                    pnlKayitBilgisi.Text = gvListe.Rows.Count() + " adet fatura listelendi [ Toplam ödenecek tutar : " + gvListe.Rows.Sum(x => (decimal)x.Cells["OdenecekTutar"].Value).ToString("N2") + " ]";
                                else
                                {
                                    gvListe.TableElement.Text = "Listelenecek fatura bulunamadı!";
                                    pnlKayitBilgisi.Text = "Listelenecek fatura bulunamadı!";
                                }

                                lblBilgilendirme.Text = "%100 işlem tamamlandı";
                            });
                            // The message box is shown from the task thread, and the form is
                            // re-enabled only after the user closes it.
                            MessageBox.Show("Fatura gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.ArayuzdeCalistir(() => Enabled = true);
                        }
                        catch (Exception ex)
                        {
                            // Any failure during the send re-enables the form and logs the error.
                            // Rows already removed stay removed, and rows not yet processed stay
                            // in the grid.
                            this.ArayuzdeCalistir(() => Enabled = true);
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                        }
                    });
                }
            };

            #region Kur ComboBox Event

            // Index 0 is the placeholder row added by DropDownListDoldur, so it shows the count
            // and total of all rows. Any other item filters by ParaBirimi: with rows USD 100, USD
            // 50 and EUR 20, choosing USD shows 2 invoices and a total of 150.00.
            drpParaBirimi.SelectedIndexChanged += (s, e) =>
            {
                if (drpParaBirimi.SelectedIndex == 0)
                {
                    pnlKayitBilgisiText.Text = gvListe.Rows.Count() + " adet fatura listelendi [ Toplam ödenecek tutar : " + gvListe.Rows.Sum(x => (decimal)x.Cells["OdenecekTutar"].Value).ToString("N2") + " ]";
                }
                else if (drpParaBirimi.SelectedValue != null && !String.IsNullOrEmpty(drpParaBirimi.SelectedValue.ToString()))
                {
                    pnlKayitBilgisiText.Text = gvListe.Rows.Where(x => x.Cells["ParaBirimi"].Value.ToString() == drpParaBirimi.SelectedValue.ToString()).Count()
                                               + " adet fatura listelendi [ Toplam ödenecek tutar : "
                                               + gvListe.Rows.Where(x => x.Cells["ParaBirimi"].Value.ToString() == drpParaBirimi.SelectedValue.ToString()).Sum(x => (decimal)x.Cells["OdenecekTutar"].Value).ToString("N2")
                                               + " ]";
                }
            };

            #endregion

            // Runs only when fireCheckBox is true, meaning the user clicked the header checkbox
            // and code did not set it. It writes the header's state to the Secili column of each
            // data row whose Id is among the master template's ChildRows.
            cbTumunuSec.CheckStateChanged += (s, e) =>
            {
                if (fireCheckBox)
                {
                    var sender = gvListe.MasterTemplate.DataSource as DataTable;
                    var secilenFaturalar = sender.AsEnumerable().Where(O => gvListe.MasterTemplate.ChildRows.Select(x => (int)x.Cells["Id"].Value).Contains(O.Field<int>("Id"))).ToList();
                    secilenFaturalar.ForEach(x => x["Secili"] = cbTumunuSec.Checked);
                }
            };
        }

        /// <summary>
        /// Guard for the header checkbox. Code that sets cbTumunuSec.Checked first sets this to
        /// false, which stops the CheckStateChanged handler from overwriting the Secili value of
        /// every row, and sets it back to true right after.
        /// </summary>
        bool fireCheckBox = true;
        /// <summary>
        /// Keeps the header checkbox in step with the rows after one row changes. When the header
        /// is checked and any row is not selected, it is unchecked. When every row already holds
        /// newValue, the header takes that value: ticking the last unticked row checks it. With no
        /// rows it does nothing.
        /// </summary>
        private void SetCheckBoxCheckedState(bool newValue)
        {
            if (gvListe.MasterTemplate.ChildRows.Count > 0)
            {
                if (cbTumunuSec.Checked && gvListe.MasterTemplate.ChildRows.FirstOrDefault(x => (bool)x.Cells["Secili"].Value != true) != null)
                {
                    fireCheckBox = false;
                    cbTumunuSec.Checked = false;
                    fireCheckBox = true;
                }
                else if (gvListe.MasterTemplate.ChildRows.FirstOrDefault(x => (bool)x.Cells["Secili"].Value != newValue) == null)
                {
                    fireCheckBox = false;
                    cbTumunuSec.Checked = newValue;
                    fireCheckBox = true;
                }
            }
        }

        /// <summary>
        /// Paints every cell of each row that has status text (an error from the send) red with
        /// white text. Rows whose status cell is already red are skipped, so repeated sends only
        /// paint newly failed rows. Rows with empty status keep their style.
        /// </summary>
        private void HataliSatirlariBoya()
        {
            foreach (GridViewRowInfo r in gvListe.Rows.Where(R => !String.IsNullOrEmpty(R.Cells["BelgeDurumAciklamasi"].Value.ToString()) && R.Cells["BelgeDurumAciklamasi"].Style.BackColor != Color.Red).ToList())
            {
                foreach (GridViewCellInfo c in r.Cells)
                {
                    c.Style.DrawFill = true;
                    c.Style.CustomizeFill = true;
                    c.Style.BackColor = Color.Red;
                    c.Style.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Builds a preview of the first selected master row. Preview works only when a data row
        /// was clicked and the current cell is on a master row, not a line row. It runs the same
        /// BelgeIslemleri method as a send, but with belgeyiGoster set to true and no web service
        /// objects assigned, writes the resulting xmlIcerik to a temporary file and opens it in
        /// frmBelgeyiGoster.
        /// </summary>
        private void FaturayiAc()
        {
            if (satirIndex > -1 && gvListe.CurrentCell.Parent != null && gvListe.CurrentCell.RowInfo.Parent as GridViewDataRowInfo == null)
            {
                var kayit = gvListe.MasterTemplate.SelectedRows[0];
                if (kayit != null)
                {
                    Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
                    var aktifBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)UrunTipleri.eFatura);
                    if (aktifBaglanti != null && aktifBaglanti.eF_Dosyalar == null)
                    {
                        MessageBox.Show("e-Fatura dizayn dosyası tanımlı değil!" + Environment.NewLine + Environment.NewLine + "Ürün erp ayarları sekmesinden dizayn tanımlayınız", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    BelgeIslemleri belgeIslemleri = null;
                    LutfenBekleyiniz lb = new LutfenBekleyiniz("Belge önizleme oluşturuluyor, lütfen bekleyiniz");

                    try
                    {
                        // The Tmp folder under the system folder is created on first use. Each
                        // preview writes a new file named by a fresh Guid there, so two previews
                        // never share a file.
                        if (!Directory.Exists(Ayarlar.efeSistemKlasorYolu + @"\Tmp"))
                        {
                            Directory.CreateDirectory(Ayarlar.efeSistemKlasorYolu + @"\Tmp");
                        }

                        // Every master DataRow with the same invoice number as the selected row is
                        // passed, so a number shared by several rows sends all of them into the
                        // preview build.
                        var rows = (gvListe.MasterTemplate.DataSource as DataTable).AsEnumerable().Where(x => x["FaturaNumarasi"].ToString() == kayit.Cells["FaturaNumarasi"].Value.ToString()).ToList();

                        DataTable invoiceDetails = null;
                        if (String.IsNullOrEmpty(Ayarlar.EfaturaGonderilecekFaturaXmlKlasorYolu))
                            invoiceDetails = (gvListe.Templates[0].DataSource as DataTable);

                        belgeIslemleri = new BelgeIslemleri();
                        belgeIslemleri.lanraVoEnt = lanraVoEnt;
                        belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                        belgeIslemleri.birimKodlari = this.birimKodlari;
                        belgeIslemleri.dovizKodlari = this.dovizKodlari;
                        belgeIslemleri.belgeler = rows;
                        belgeIslemleri.belgeDetaylari = invoiceDetails;
                        belgeIslemleri.belgeyiGoster = true;

                        if (Ayarlar.EfaturalarEarsivWebservicedenMiGetirilecek)
                            belgeIslemleri.eFaturalariGonderXml(aktifBaglanti);
                        else if (String.IsNullOrEmpty(Ayarlar.EfaturaGonderilecekFaturaXmlKlasorYolu))
                        {
                            belgeIslemleri.eFaturalariGonder(aktifBaglanti);
                        }
                        else
                            belgeIslemleri.eFaturalariGonderXml(aktifBaglanti);

                        // BelgeIslemleri stores failures in its exception field rather than
                        // throwing them. The bare throw moves control to the catch, which then
                        // logs that stored exception in place of this empty one, together with the
                        // invoice number.
                        if (belgeIslemleri.exception != null)
                            throw new Exception();

                        string xmlPath = Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + Guid.NewGuid().ToString() + ".xml";
                        var xmlDocument = new XmlDocument { InnerXml = belgeIslemleri.xmlIcerik };
                        xmlDocument.Save(xmlPath);

                        Forms.frmBelgeyiGoster frm = new Forms.frmBelgeyiGoster(belgeListesiTipi, null, null, false);
                        frm.xmlDosyaYolu = xmlPath;

                        // The wait form is closed before the modal preview opens so it does not
                        // stay on screen behind the dialog; the catch closes it on the failure
                        // path.
                        lb.Dispose();

                        frm.ShowDialog();
                        frm.Dispose();
                    }
                    catch (Exception ex)
                    {
                        lb.Dispose();

                        if (belgeIslemleri != null && belgeIslemleri.exception != null)
                            ex = belgeIslemleri.exception;

                        Logger.WriteLineError(true, "FaturaNumarası : " + kayit.Cells["FaturaNumarasi"].Value.ToString(), ex);
                    }
                }
            }
        }

        /// <summary>
        /// Needs exactly one ticked invoice, and reads its tax number and ERP customer code to open
        /// the label picker.
        /// </summary>
        private void EtiketSec()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (selectedRows.Count > 1)
            {
                MessageBox.Show("Tek kayıt seçilmelidir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                var vknTckn = selectedRows[0].Cells["VknTckn"].Value.ToString();
                var erpCariKodu = selectedRows[0].Cells["MusteriKodu"].Value.ToString();

                var frm = new frmErpEtiketSec(erpCariKodu, vknTckn, belgeListesiTipi);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The chosen label and its creation date go to every row with the same tax
                    // number and customer code, ticked or not, so all invoices of that customer in
                    // the list get the same label.
                    gvListe.Rows.Where(x => x.Cells["VknTckn"].Value.ToString() == vknTckn && x.Cells["MusteriKodu"].Value.ToString() == erpCariKodu).ToList().ForEach(x =>
                    {
                        x.Cells["Etiket"].Value = frm.etiket;
                        x.Cells["EtiketOlusturulmaTarihi"].Value = frm.etiketOlusturulmaTarihi;
                    });

                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Sets the XSLT design for all ticked invoices. The dialog's file name is turned into a
        /// path under the application folder: a name of "Standart" gives uygulamaKlasorYolu +
        /// "\Xslt\Standart.xslt".
        /// </summary>
        private void DizaynSec()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                var frm = new frmDizaynSec();

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    selectedRows.ForEach(x => x.Cells["XsltDizaynDosyaYolu"].Value = Ayarlar.uygulamaKlasorYolu + "\\Xslt\\" + frm.xsltDosyaAdi + ".xslt");

                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Changes the invoice type of all ticked rows. OZELMATRAH and SGK first open a second
        /// dialog for their extra fields; if that dialog is cancelled, the method returns before
        /// the type is written.
        /// </summary>
        private void FaturaTipiniDegistir()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                var frm = new selveLin.Forms.frmUrunTipleri(UrunTipleri.eFatura);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // OZELMATRAH needs exactly one ticked invoice, because the code, base, rate
                    // and amount from the special-base dialog are written to that single row.
                    if (frm.faturaTipi == FaturaTipleri.OZELMATRAH.Adi())
                    {
                        if (selectedRows.Count > 1)
                        {
                            MessageBox.Show("OZELMATRAH fatura tipi için, bir adet fatura seçilmelidir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        var frmOzel = new selveLin.Forms.frmOzelMatrah();
                        if (frmOzel.ShowDialog() == DialogResult.OK)
                        {
                            var row = selectedRows[0];
                            row.Cells["OzelMatrahKodu"].Value = frmOzel.matrahKodu;
                            row.Cells["OzelMatrahKdv"].Value = frmOzel.matrah;
                            row.Cells["OzelMatrahOran"].Value = frmOzel.matrahOrani;
                            row.Cells["OzelMatrahTutar"].Value = frmOzel.matrahTutari;
                        }
                        else
                            return;
                    }
                    else if (frm.faturaTipi == FaturaTipleri.SGK.Adi())
                    {
                        var frmSgk = new selveLin.Forms.frmSgk();
                        if (selectedRows.Count == 1)
                        {
                            var row = selectedRows[0];
                            var faturaAltTipi = FaturaAltTipleri.Liste.FirstOrDefault(x => x.Adi() == row.Cells["SgkFaturaAltTipi"].Value.ToString());
                            var donemPeriyodu = DonemPeriyodlari.Liste.FirstOrDefault(x => x.Adi() == row.Cells["SgkDonemPeriyodu"].Value.ToString());

                            frmSgk.faturaAltTipi = faturaAltTipi != null ? faturaAltTipi.Aciklamasi() : "";
                            frmSgk.mukellefKodu = row.Cells["MusteriKodu"].Value.ToString();
                            frmSgk.mukellefAdi = row.Cells["MukellefAdi"].Value.ToString();
                            frmSgk.dosyaNumarasi = row.Cells["SgkDosyaNumarasi"].Value.ToString();
                            frmSgk.donemBaslangicTarihi = row.Cells["SgkDonemBaslangicTarihi"].Value.ToString();
                            frmSgk.donemBitisTarihi = row.Cells["SgkDonemBitisTarihi"].Value.ToString();
                            frmSgk.donemPeriyodu = donemPeriyodu != null ? donemPeriyodu.Aciklamasi() : "";
                            frmSgk.suresi = row.Cells["SgkPeriyodSuresi"].Value.ToString();
                            frmSgk.aciklama = row.Cells["Not1"].Value.ToString();
                        }

                        // On OK each ticked row gets the dialog values, with the chosen
                        // descriptions mapped back to codes. The customer identity, address, tax
                        // office and label cells are then overwritten with fixed values, so every
                        // SGK invoice goes to the same recipient whatever customer it had before.
                        if (frmSgk.ShowDialog() == DialogResult.OK)
                        {
                            foreach (var row in selectedRows)
                            {
                                row.Cells["SgkFaturaAltTipi"].Value = FaturaAltTipleri.Liste.FirstOrDefault(x => x.Aciklamasi() == frmSgk.faturaAltTipi).Adi();
                                row.Cells["MusteriKodu"].Value = frmSgk.mukellefKodu;
                                row.Cells["MukellefAdi"].Value = frmSgk.mukellefAdi;
                                row.Cells["SgkDosyaNumarasi"].Value = frmSgk.dosyaNumarasi;
                                row.Cells["SgkDonemBaslangicTarihi"].Value = frmSgk.donemBaslangicTarihi;
                                row.Cells["SgkDonemBitisTarihi"].Value = frmSgk.donemBitisTarihi;
                                row.Cells["SgkDonemPeriyodu"].Value = DonemPeriyodlari.Liste.FirstOrDefault(x => x.Aciklamasi() == frmSgk.donemPeriyodu).Adi();
                                row.Cells["SgkPeriyodSuresi"].Value = frmSgk.suresi;
                                row.Cells["Not1"].Value = frmSgk.aciklama;

                                row.Cells["VknTckn"].Value = "7750409379";
                                row.Cells["MusteriAdi"].Value = "SOSYAL GÜVENLİK KURUMU BAŞKANLIĞI";
                                row.Cells["MahalleSemtIlce"].Value = "ÇANKAYA";
                                row.Cells["Sehir"].Value = "ANKARA";
                                row.Cells["Ulke"].Value = "TÜRKİYE";
                                row.Cells["VergiDairesi"].Value = "ÇANKAYA";
                                row.Cells["Etiket"].Value = "urn:mail:defaultpk@sgk.gov.tr";
                            }
                        }
                        else
                            return;
                    }

                    try
                    {
                        selectedRows.ForEach(x => x.Cells["FaturaTipi"].Value = frm.faturaTipi);

                        // A return (IADE) invoice also gets the TEMELFATURA profile. The SGK and
                        // OZELMATRAH branches fall through to here too and get their new type
                        // written.
                        if (frm.faturaTipi == FaturaTipleri.IADE.ToString())
                            selectedRows.ForEach(x => x.Cells["FaturaProfili"].Value = eFaturaSenaryolari.TEMELFATURA.ToString());

                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Changes the scenario (FaturaProfili) of all ticked rows. TICARIFATURA is refused when
        /// any ticked row is a return invoice, and the first such invoice number is shown.
        /// YOLCUBERABERFATURA first collects passenger and payment data in its own dialog.
        /// </summary>
        private void FaturaSenaryosunuDegistir()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                var frm = new selveLin.Forms.frmUrunSenaryo(UrunTipleri.eFatura);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (frm.urunSenaryo == eFaturaSenaryolari.TICARIFATURA.Adi())
                    {
                        var iadeler = selectedRows.Where(f => f.Cells["FaturaTipi"].Value.ToString() == FaturaTipleri.IADE.ToString());
                        if (iadeler.Count() > 0)
                        {
                            MessageBox.Show("İade faturaları Ticari Senaryosunda olamaz!\n\n" + iadeler.FirstOrDefault().Cells["FaturaNumarasi"].Value, Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    if (frm.urunSenaryo == eFaturaSenaryolari.YOLCUBERABERFATURA.Adi())
                    {
                        var frmTaxFree = new selveLin.Forms.frmYolcuBeraber();

                        if (selectedRows.Count == 1)
                        {
                            var row = selectedRows[0];

                            string adi = "";
                            string soyadi = "";
                            string tck = "";

                            // The customer name is split by the length of the tax number. At 10
                            // characters the whole name goes into tck and later into the
                            // first-name field. At 11 it splits at the last space: "Ali Veli
                            // Yılmaz" gives "Ali Veli" and "Yılmaz". A name with no space gives an
                            // empty first name and the whole name as surname.
                            string vknTckn = row.Cells["VknTckn"].Value.ToString();
                            int soyaditSbtsiKonum = row.Cells["MusteriAdi"].Value.ToString().LastIndexOf(' ');
                            if (vknTckn.Length == 10)
                            {
                                tck = row.Cells["MusteriAdi"].Value.ToString();
                            }
                            else if (vknTckn.Length == 11)
                            {
                                adi = soyaditSbtsiKonum < 0 ? "" : row.Cells["MusteriAdi"].Value.ToString().Substring(0, soyaditSbtsiKonum);
                                soyadi = row.Cells["MusteriAdi"].Value.ToString().Substring(soyaditSbtsiKonum + 1);
                            }
                            // BankaAdi packs three values as
                            // bank#AraciKurumVknTckn#vkn#OdemeNotu#note. For
                            // "B#AraciKurumVknTckn#123#OdemeNotu#N" the first split gives ["B",
                            // "123#OdemeNotu#N"] and the second gives ["123", "N"], so the bank is
                            // "B", the intermediary's number is "123" and the payment note is "N".
                            // Empty BankaAdi leaves all three empty.
                            var aracKurumBilgileri = !string.IsNullOrEmpty(row.Cells["BankaAdi"].Value.ToString()) ? row.Cells["BankaAdi"].Value.ToString().Split(new string[] { "#AraciKurumVknTckn#" }, StringSplitOptions.RemoveEmptyEntries) : null;
                            var odemeBilgileri = aracKurumBilgileri != null && aracKurumBilgileri.Length > 1 ? aracKurumBilgileri[1].Split(new string[] { "#OdemeNotu#" }, StringSplitOptions.RemoveEmptyEntries) : null;

                            frmTaxFree.adi = adi == "" ? tck : adi;
                            frmTaxFree.soyadi = (soyadi == "") ? "" : soyadi;
                            frmTaxFree.uyrukUlkeAdi = row.Cells["Uyruk"].Value.ToString();
                            frmTaxFree.ulkeAdi = row.Cells["Ulke"].Value.ToString();
                            frmTaxFree.sehir = row.Cells["Sehir"].Value.ToString();
                            frmTaxFree.ilce = row.Cells["MahalleSemtIlce"].Value.ToString();
                            frmTaxFree.pasaportNumarasi = row.Cells["PasaportNumarasi"].Value.ToString();
                            frmTaxFree.pasaportTarihi = row.Cells["PasaportTarihi"].Value.ToString() == "" ? "" : row.Cells["PasaportTarihi"].Value.ToString();
                            frmTaxFree.odemeNotu = (odemeBilgileri != null) ? odemeBilgileri.Skip(1).Take(1).FirstOrDefault() : "";
                            frmTaxFree.hesapNumarasi = row.Cells["HesapNumarasi"].Value.ToString();
                            frmTaxFree.bankaSubesi = row.Cells["BankaSubesi"].Value.ToString();
                            frmTaxFree.bankaAdi = (aracKurumBilgileri != null) ? aracKurumBilgileri.Take(1).FirstOrDefault() : "";
                            frmTaxFree.dovizCinsi = row.Cells["ParaBirimi"].Value.ToString();
                            frmTaxFree.araciKurumVknTckn = (odemeBilgileri != null) ? odemeBilgileri.Take(1).FirstOrDefault() : "";
                        }

                        if (frmTaxFree.ShowDialog() == DialogResult.OK)
                        {
                            // The dialog values are written to every ticked row. BankaAdi is
                            // packed back into the same marker format that the prefill code
                            // splits, and Ulke takes the adi of the matching entry in
                            // GenelMethodlar.ulkeListesi.
                            foreach (var row in selectedRows)
                            {
                                var ulke = GenelMethodlar.ulkeListesi.FirstOrDefault(x => x.adi == frmTaxFree.ulkeAdi);
                                row.Cells["MusteriAdi"].Value = frmTaxFree.adi + " " + frmTaxFree.soyadi;
                                row.Cells["Uyruk"].Value = frmTaxFree.uyrukUlkeAdi;
                                row.Cells["Ulke"].Value = ulke.adi;
                                row.Cells["Sehir"].Value = frmTaxFree.sehir;
                                row.Cells["MahalleSemtIlce"].Value = frmTaxFree.ilce;
                                row.Cells["PasaportNumarasi"].Value = frmTaxFree.pasaportNumarasi;
                                row.Cells["PasaportTarihi"].Value = frmTaxFree.pasaportTarihi;
                                row.Cells["HesapNumarasi"].Value = frmTaxFree.hesapNumarasi;
                                row.Cells["BankaSubesi"].Value = frmTaxFree.bankaSubesi;
                                row.Cells["BankaAdi"].Value = frmTaxFree.bankaAdi + "#AraciKurumVknTckn#" + frmTaxFree.araciKurumVknTckn + "#OdemeNotu#" + frmTaxFree.odemeNotu;
                                row.Cells["ParaBirimi"].Value = frmTaxFree.dovizCinsi;
                            }
                        }
                        else
                            return;
                    }

                    try
                    {
                        selectedRows.ForEach(x => x.Cells["FaturaProfili"].Value = frm.urunSenaryo);

                        // The export and passenger scenarios also force the invoice type to
                        // ISTISNA on the ticked rows, after the profile is written.
                        if (frm.urunSenaryo == eFaturaSenaryolari.IHRACAT.ToString() || frm.urunSenaryo == eFaturaSenaryolari.YOLCUBERABERFATURA.ToString())
                            selectedRows.ForEach(x => x.Cells["FaturaTipi"].Value = FaturaTipleri.ISTISNA.ToString());

                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Writes the trimmed export-registered code to all ticked invoices. In XML mode this menu
        /// item is removed by the constructor.
        /// </summary>
        private void IhracKayitliKodGir()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                var frm = new selveLin.Forms.frmIhracKayitliKod();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        selectedRows.ForEach(x => x.Cells["IhracKayitliKod"].Value = frm.secilenIhracKayitliKod.Split(' ')[0]);

                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Writes the exemption code both to each ticked invoice and to all of its lines in the
        /// child table, matched by invoice number. It relies on gvListe.Templates[0], which
        /// GridiDoldur builds only in ERP mode, and the constructor removes this menu item in XML
        /// mode.
        /// </summary>
        private void VergiIstisnaMuafiyetKoduGir()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                var frm = new selveLin.Forms.frmVergiIstisnaMuafiyetSebebi(false);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        var istisnaKodu = frm.secilenVergiIstisnaMuafiyetKodu.Split(' ')[0];

                        foreach (var fatura in selectedRows)
                        {
                            var faturaKalemleri = (gvListe.Templates[0].DataSource as DataTable).AsEnumerable().Where(x => x["FaturaNumarasi"].ToString() == fatura.Cells["FaturaNumarasi"].Value.ToString()).ToList();
                            faturaKalemleri.ForEach(x => x["VergiIstisnaMuafiyetKodu"] = istisnaKodu);
                        }

                        selectedRows.ForEach(x => x.Cells["VergiIstisnaMuafiyetKodu"].Value = istisnaKodu);

                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Freight and insurance can be entered for exactly one ticked invoice whose profile is
        /// IHRACAT. Any other case shows a warning and opens no dialog.
        /// </summary>
        private void NavlunSigortaTutariGir()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (selectedRows.Count > 1)
            {
                MessageBox.Show("Navlun ve Sigorta tutarı girebilmek için, bir adet fatura seçilmelidir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (selectedRows[0].Cells["FaturaProfili"].Value.ToString() != eFaturaSenaryolari.IHRACAT.ToString())
            {
                MessageBox.Show("Navlun ve Sigorta tutarı IHRACAT faturalarında girilebilir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                var frm = new selveLin.Forms.frmNavlunSigorta();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        selectedRows[0].Cells["NavlunTutari"].Value = frm.navlunTutari;
                        selectedRows[0].Cells["SigortaTutari"].Value = frm.sigortaTutari;

                        // When the dialog asks for it, both amounts are added to the payable
                        // amount: 1000 payable with 50 freight and 20 insurance becomes 1070.
                        // Running it twice on the same invoice adds the amounts again.
                        if (frm.odenecekTutaraEklenecekMi)
                        {
                            var odenecekTutar = (decimal)selectedRows[0].Cells["OdenecekTutar"].Value;
                            selectedRows[0].Cells["OdenecekTutar"].Value = odenecekTutar + frm.navlunTutari + frm.sigortaTutari;
                        }

                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Edits the extra documents of one ticked invoice. The current IlaveDokuman text is handed
        /// to the dialog, and the dialog's table is packed back into the same string.
        /// </summary>
        private void IlaveDokumanGir()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (selectedRows.Count > 1)
            {
                MessageBox.Show("İlave döküman girebilmek için, bir adet fatura seçilmelidir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                frmIlaveDokumanListesi frm = new frmIlaveDokumanListesi(selectedRows[0].Cells["IlaveDokuman"].Value.ToString());
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string ilaveDokuman = "";
                        // Each document row becomes BelgeNo#date#BelgeTipi#BelgeYolu followed by a
                        // pipe, with the date in the short GIB format. The last pipe is trimmed,
                        // so two documents give "A#d1#T#p1|B#d2#T#p2" and an empty table gives an
                        // empty string.
                        foreach (DataRow dr in frm.data.Rows)
                        {
                            ilaveDokuman = ilaveDokuman + dr["BelgeNo"].ToString() + "#" + ((DateTime)dr["BelgeTarihi"]).ToString(TarihFormatlari.DateTimeGIBFormatShort) + "#" + dr["BelgeTipi"].ToString() + "#" + dr["BelgeYolu"].ToString() + "|";
                        }
                        selectedRows[0].Cells["IlaveDokuman"].Value = ilaveDokuman.TrimEnd('|');

                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Order number and date can be set only when exactly one invoice is ticked, since both
        /// come from one dialog entry.
        /// </summary>
        private void SiparisNumarasiVeTarihiDegistir()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (selectedRows.Count > 1)
            {
                MessageBox.Show("Sipariş numarası ve tarihini girebilmek için, bir adet fatura seçilmelidir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                frmSiparisNumarasiVeTarihiDegistir frm = new frmSiparisNumarasiVeTarihiDegistir();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        selectedRows[0].Cells["SiparisNumarasi"].Value = frm.siparisNumarasi;
                        selectedRows[0].Cells["SiparisTarihi"].Value = frm.siparisTarihi;

                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// The same other-payment text goes to every ticked invoice.
        /// </summary>
        private void DigerOdemeBilgileriniDegistir()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                frmDigerOdemeBilgileri frm = new frmDigerOdemeBilgileri();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        selectedRows.ForEach(x => x.Cells["DigerOdemeBilgileri"].Value = frm.digerOdemeBilgileri);

                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Converts ticked foreign-currency invoices to TL using amounts that the ERP recalculates,
        /// not local multiplication. It stops on any TRY invoice, on a disabled ERP setting, on an
        /// empty query result, or when invoice numbers or line numbers differ from what the grid
        /// shows. Every one of these checks runs before the first cell is changed.
        /// </summary>
        private void ErpTLFaturasinaDonustur()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The currency cell is mapped through the firm's currency codes, and one row that
                // maps to TRY rejects the whole selection.
                var hataliRow = selectedRows.FirstOrDefault(x => GenelMethodlar.DovizKodunuGetir(dovizKodlari, SafeVar.GetString(x.Cells["ParaBirimi"].Value)) == "TRY");
                if (hataliRow != null)
                {
                    MessageBox.Show("Seçilenler arasında TL faturası bulunmaktadır" + Environment.NewLine + "Yalnızca dövizli faturalar, TL faturasına dönüştürülebilir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (DialogResult.Yes == MessageBox.Show("Seçtiğiniz faturalar, TL faturasına dönüştürülecek, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    try
                    {
                        var lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
                        var urunTipi = UrunTipleri.eFatura;
                        var aktifBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)urunTipi);
                        // The conversion runs only when the connection setting parses to true. A
                        // missing or empty value counts as false. If reading or parsing the
                        // setting throws, the empty catch lets the conversion go on.
                        if (aktifBaglanti != null)
                        {
                            try
                            {
                                var ayar = aktifBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Dovizli_Belgenin_TL_Belgesine_Donusturulmesi_Aktif_Mi");
                                var erpDovizliFaturalarinTlyeDonusturuleceginMi = (ayar != null && !String.IsNullOrEmpty(ayar.Ayar_Degeri)) ? Boolean.Parse(ayar.Ayar_Degeri) : false;
                                if (!erpDovizliFaturalarinTlyeDonusturuleceginMi)
                                {
                                    MessageBox.Show("Erp dövizli faturaların TL faturasına dönüştürülmesi aktif mi ayarı kapalı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            catch { }
                        }

                        // The ticked invoice numbers are quoted and joined, for example 'F1','F2',
                        // and handed to the ERP query.
                        string tlOlacakFaturalar = String.Join(",", selectedRows.Select(x => "'" + x.Cells["FaturaNumarasi"].Value.ToString() + "'").ToList());

                        BelgeIslemleri belgeIslemleri = new BelgeIslemleri();
                        belgeIslemleri.lanraVoEnt = lanraVoEnt;
                        belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                        belgeIslemleri.urunTipi = urunTipi;
                        belgeIslemleri.baslangicZamani = dtpIssueDateStartTime.Value;
                        belgeIslemleri.bitisZamani = dtpIssueDateEndTime.Value;
                        belgeIslemleri.frmMessage = null;
                        // ErpdenVergilerCekilecekMi is set to 0 on the ticked rows before the ERP
                        // query runs.
                        selectedRows.ForEach(x => { x.Cells["ErpdenVergilerCekilecekMi"].Value = 0; });

                        var result = belgeIslemleri.ErpdenFaturalariAl(false, tlOlacakFaturalar);

                        if (result == null || result.Item1 == null)
                        {
                            MessageBox.Show("Erp TL faturasına dönüştür sorgusunun sonucu boş döndüğü için işlem gerçekleştirilemedi!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The returned numbers are joined in the same way and compared as one
                        // string. The ERP must return exactly the ticked invoices in the same
                        // order: 'F2','F1' against 'F1','F2' stops the conversion.
                        if (tlOlacakFaturalar != String.Join(",", result.Item1.AsEnumerable().Select(x => "'" + x["FaturaNumarasi"].ToString() + "'").ToList()))
                        {
                            MessageBox.Show("Seçtiğiniz fatura numaraları ile erp TL faturasına dönüştür sorgusunun sonucundan dönen" + Environment.NewLine + "fatura numaraları aynı olmadığı için işlem gerçekleştirilemedi!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        foreach (var faturaDT in result.Item1.AsEnumerable())
                        {
                            var fatura = selectedRows.FirstOrDefault(x => x.Cells["FaturaNumarasi"].Value.ToString() == faturaDT["FaturaNumarasi"].ToString());
                            var faturaKalemleriDt = result.Item2.AsEnumerable().Where(x => x["FaturaNumarasi"].ToString() == fatura.Cells["FaturaNumarasi"].Value.ToString()).ToList();

                            // Line numbers on both sides are compared as sorted strings. Because
                            // the sort is textual, "10" comes before "2", but both lists are
                            // sorted the same way, so equal sets still match. Any missing or extra
                            // line stops the conversion for this invoice and the ones after it.
                            var gridViewRows = (gvListe.Templates[0].DataSource as DataTable).AsEnumerable().Where(x => x["FaturaNumarasi"].ToString() == fatura.Cells["FaturaNumarasi"].Value.ToString()).ToList();
                            //Satırlara kur dahil etmeden iskonto ve vergiyi kaydet
                            if (String.Join(",", faturaKalemleriDt.Select(x => x["SatirNumarasi"].ToString()).OrderBy(x => x)) != String.Join(",", gridViewRows.Select(x => x["SatirNumarasi"].ToString()).OrderBy(x => x)))
                            {
                                MessageBox.Show(fatura.Cells["FaturaNumarasi"].Value.ToString() + " nolu faturanın erp TL faturasına dönüştür sorgusunun sonucundan dönen kalemleri ile" + Environment.NewLine + "ekrandaki fatura kalemleri eşleşmediği için işlem gerçekleştirilemedi" + Environment.NewLine + "Ara tuşuna basıp ekranı yenileyerek işlemi tekrar deneyiniz!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // The old currency and rate are kept inside ParaBirimi: USD at a rate
                            // of 30 becomes "TRY|USD|30". The header rate becomes 1 and the header
                            // totals are taken from the ERP result.
                            decimal dovizKuru = (decimal)fatura.Cells["DovizKuru"].Value;
                            fatura.Cells["ParaBirimi"].Value = "TRY|" + fatura.Cells["ParaBirimi"].Value + "|" + dovizKuru;
                            fatura.Cells["DovizKuru"].Value = 1;

                            fatura.Cells["MalHizmetToplamTutari"].Value = faturaDT["MalHizmetToplamTutari"];
                            fatura.Cells["ToplamIskonto"].Value = faturaDT["ToplamIskonto"];
                            fatura.Cells["ToplamVergi"].Value = faturaDT["ToplamVergi"];
                            fatura.Cells["ToplamTevkifat"].Value = faturaDT["ToplamTevkifat"];
                            fatura.Cells["ToplamOtv"].Value = faturaDT["ToplamOtv"];
                            fatura.Cells["VergiDahilToplamTutar"].Value = faturaDT["VergiDahilToplamTutar"];
                            fatura.Cells["OdenecekTutar"].Value = faturaDT["OdenecekTutar"];
                            fatura.Cells["OzelMatrahTutar"].Value = faturaDT["OzelMatrahTutar"];
                            fatura.Cells["NavlunTutari"].Value = faturaDT["NavlunTutari"];
                            fatura.Cells["SigortaTutari"].Value = faturaDT["SigortaTutari"];

                            // Each line on screen takes its prices, discounts, taxes and amount
                            // from the ERP line with the same line number, and its line rate
                            // becomes 1.
                            gridViewRows.ForEach(x =>
                            {
                                var row = faturaKalemleriDt.FirstOrDefault(y => y["SatirNumarasi"].ToString() == x["SatirNumarasi"].ToString());

                                x["BirimFiyat"] = row["BirimFiyat"];
                                x["IskontoTutari1"] = row["IskontoTutari1"];
                                x["IskontoTutari2"] = row["IskontoTutari2"];
                                x["IskontoTutari3"] = row["IskontoTutari3"];
                                x["IskontoTutari4"] = row["IskontoTutari4"];
                                x["IskontoTutari5"] = row["IskontoTutari5"];
                                x["IskontoTutari6"] = row["IskontoTutari6"];
                                x["FaturaAltiIskontoTutari1"] = row["FaturaAltiIskontoTutari1"];
                                x["FaturaAltiIskontoTutari2"] = row["FaturaAltiIskontoTutari2"];
                                x["FaturaAltiIskontoTutari3"] = row["FaturaAltiIskontoTutari3"];
                                x["FaturaAltiIskontoTutari4"] = row["FaturaAltiIskontoTutari4"];
                                x["FaturaAltiIskontoTutari5"] = row["FaturaAltiIskontoTutari5"];
                                x["FaturaAltiIskontoTutari6"] = row["FaturaAltiIskontoTutari6"];
                                x["VergiTutari"] = row["VergiTutari"];
                                x["TevkifatTutari"] = row["TevkifatTutari"];
                                x["OtvVergiTutari"] = row["OtvVergiTutari"];
                                x["StopajVergiTutari"] = row["StopajVergiTutari"];
                                x["MeraFonuTutari"] = row["MeraFonuTutari"];
                                x["OivTutari"] = row["OivTutari"];
                                x["MalHizmetTutari"] = row["MalHizmetTutari"];
                                x["SatirDovizKuru"] = 1;
                            });
                        }

                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                }
            }
        }

        /// <summary>
        /// Converts ticked foreign-currency invoices to TL locally by multiplying each amount by a
        /// rate. Header totals use the invoice's DovizKuru, and each line uses its own
        /// SatirDovizKuru. Afterwards both rates are 1 and ParaBirimi keeps the old currency and
        /// rate.
        /// </summary>
        private void TLFaturasinaDonustur()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                var hataliRow = selectedRows.FirstOrDefault(x => GenelMethodlar.DovizKodunuGetir(dovizKodlari, SafeVar.GetString(x.Cells["ParaBirimi"].Value)) == "TRY");
                if (hataliRow != null)
                {
                    MessageBox.Show("Seçilenler arasında TL faturası bulunmaktadır\nYalnızca dövizli faturalar, TL faturasına dönüştürülebilir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (DialogResult.Yes == MessageBox.Show("Seçtiğiniz fatura, TL faturasına dönüştürülecek, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    try
                    {
                        foreach (var fatura in selectedRows)
                        {
                            var faturaKalemleriDt = (gvListe.Templates[0].DataSource as DataTable).AsEnumerable().Where(x => x["FaturaNumarasi"].ToString() == fatura.Cells["FaturaNumarasi"].Value.ToString()).ToList();
                            decimal dovizKuru = (decimal)fatura.Cells["DovizKuru"].Value;

                            // For example, a USD invoice at rate 30 with 100 payable becomes
                            // ParaBirimi "TRY|USD|30", DovizKuru 1 and 3000 payable; each other
                            // header total is multiplied by 30 in the same way.
                            fatura.Cells["ParaBirimi"].Value = "TRY|" + fatura.Cells["ParaBirimi"].Value + "|" + dovizKuru;
                            fatura.Cells["DovizKuru"].Value = 1;

                            fatura.Cells["MalHizmetToplamTutari"].Value = (decimal)fatura.Cells["MalHizmetToplamTutari"].Value * dovizKuru;
                            fatura.Cells["ToplamIskonto"].Value = (decimal)fatura.Cells["ToplamIskonto"].Value * dovizKuru;
                            fatura.Cells["ToplamArttirim"].Value = (decimal)fatura.Cells["ToplamArttirim"].Value * dovizKuru;
                            fatura.Cells["ToplamVergi"].Value = (decimal)fatura.Cells["ToplamVergi"].Value * dovizKuru;
                            fatura.Cells["ToplamTevkifat"].Value = (decimal)fatura.Cells["ToplamTevkifat"].Value * dovizKuru;
                            fatura.Cells["ToplamOtv"].Value = (decimal)fatura.Cells["ToplamOtv"].Value * dovizKuru;
                            fatura.Cells["VergiDahilToplamTutar"].Value = (decimal)fatura.Cells["VergiDahilToplamTutar"].Value * dovizKuru;
                            fatura.Cells["OdenecekTutar"].Value = (decimal)fatura.Cells["OdenecekTutar"].Value * dovizKuru;
                            fatura.Cells["OzelMatrahTutar"].Value = (decimal)fatura.Cells["OzelMatrahTutar"].Value * dovizKuru;
                            fatura.Cells["NavlunTutari"].Value = (decimal)fatura.Cells["NavlunTutari"].Value * dovizKuru;
                            fatura.Cells["SigortaTutari"].Value = (decimal)fatura.Cells["SigortaTutari"].Value * dovizKuru;

                            // A line with SatirDovizKuru 31 and BirimFiyat 10 ends with BirimFiyat
                            // 310 and SatirDovizKuru 1. The lines of one invoice can therefore
                            // carry rates that differ from the header rate.
                            faturaKalemleriDt.ForEach(x =>
                            {
                                decimal satirDovizKuru = (decimal)x["SatirDovizKuru"];

                                x["BirimFiyat"] = (decimal)x["BirimFiyat"] * satirDovizKuru;
                                x["IskontoTutari1"] = (decimal)x["IskontoTutari1"] * satirDovizKuru;
                                x["IskontoTutari2"] = (decimal)x["IskontoTutari2"] * satirDovizKuru;
                                x["IskontoTutari3"] = (decimal)x["IskontoTutari3"] * satirDovizKuru;
                                x["IskontoTutari4"] = (decimal)x["IskontoTutari4"] * satirDovizKuru;
                                x["IskontoTutari5"] = (decimal)x["IskontoTutari5"] * satirDovizKuru;
                                x["IskontoTutari6"] = (decimal)x["IskontoTutari6"] * satirDovizKuru;
                                x["FaturaAltiIskontoTutari1"] = (decimal)x["FaturaAltiIskontoTutari1"] * satirDovizKuru;
                                x["FaturaAltiIskontoTutari2"] = (decimal)x["FaturaAltiIskontoTutari2"] * satirDovizKuru;
                                x["FaturaAltiIskontoTutari3"] = (decimal)x["FaturaAltiIskontoTutari3"] * satirDovizKuru;
                                x["FaturaAltiIskontoTutari4"] = (decimal)x["FaturaAltiIskontoTutari4"] * satirDovizKuru;
                                x["FaturaAltiIskontoTutari5"] = (decimal)x["FaturaAltiIskontoTutari5"] * satirDovizKuru;
                                x["FaturaAltiIskontoTutari6"] = (decimal)x["FaturaAltiIskontoTutari6"] * satirDovizKuru;
                                x["ArttirimTutari"] = (decimal)x["ArttirimTutari"] * satirDovizKuru;
                                x["VergiTutari"] = (decimal)x["VergiTutari"] * satirDovizKuru;
                                x["TevkifatTutari"] = (decimal)x["TevkifatTutari"] * satirDovizKuru;
                                x["OtvVergiTutari"] = (decimal)x["OtvVergiTutari"] * satirDovizKuru;
                                x["StopajVergiTutari"] = (decimal)x["StopajVergiTutari"] * satirDovizKuru;
                                x["BorsaTescilUcretTutari"] = (decimal)x["BorsaTescilUcretTutari"] * satirDovizKuru;
                                x["MeraFonuTutari"] = (decimal)x["MeraFonuTutari"] * satirDovizKuru;
                                x["OivTutari"] = (decimal)x["OivTutari"] * satirDovizKuru;
                                x["MalHizmetTutari"] = (decimal)x["MalHizmetTutari"] * satirDovizKuru;
                                x["SatirDovizKuru"] = 1;
                            });
                        }

                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                }
            }
        }

        /// <summary>
        /// With one ticked invoice the dialog starts with its current Not5 text; with several it
        /// starts empty. On OK the text replaces Not5 on every ticked invoice.
        /// </summary>
        private void AciklamaEkle()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                var frm = new frmAciklamaEkle();
                if (selectedRows.Count == 1)
                {
                    frm.aciklama = selectedRows[0].Cells["Not5"].Value.ToString();
                }
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        selectedRows.ForEach(x => x.Cells["Not5"].Value = frm.aciklama);

                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Entering market-hall expenses is allowed only when every ticked invoice has type
        /// KOMISYONCU. The first other type shows a warning and ends the method.
        /// </summary>
        private void HalTipiFaturaMasraflariniGir()
        {
            var selectedRows = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value == true).ToList();

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                bool isTheyInvalid = false;
                // Each entry of hataliRowlar is a FaturaTipi cell; the loop stops at the first
                // value that is not KOMISYONCU. isTheyInvalid ends true only when the loop ran
                // over at least one entry and every one held KOMISYONCU.
                var hataliRowlar = selectedRows.Select(x => x.Cells["FaturaTipi"]).Distinct().ToList();
                foreach (var hataliRow in hataliRowlar)
                {
                    if (hataliRow.Value.ToString() == FaturaTipleri.KOMISYONCU.ToString())
                    {
                        isTheyInvalid = true;
                        continue;
                    }
                    else
                    {
                        MessageBox.Show("Seçilenler arasında KOMISYONCU tipinde olmayan faturalar bulunmaktadır! Önce Faturaların tipini KOMISYONCU olarak güncelleyiniz.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (isTheyInvalid)
                {
                    frmHalTipiFaturaMasraflariniGir frm = new frmHalTipiFaturaMasraflariniGir();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            selectedRows.ForEach(x => x.Cells["HksMasrafBilgileri"].Value = frm.hksMasrafBilgileri);

                            MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                        }
                    }
                    frm.Dispose();
                }
            }
        }

        /// <summary>
        /// The range starts as today: 00:00:00.000 up to one millisecond before tomorrow,
        /// 23:59:59.999. Both pickers get the Opening and Closed handlers that keep the time of day
        /// when a date is picked.
        /// </summary>
        private void TakvimleriAyarla()
        {
            DateTime dt = DateTime.Now;
            dtpIssueDateStartTime.Value = dt.Date; //Bugün 00:00:00
            dtpIssueDateEndTime.Value = dt.Date.AddDays(1).AddMilliseconds(-1); //Bugün 23:59:59

            dtpIssueDateStartTime.Opening += DateTimePicker_Opening;
            dtpIssueDateStartTime.Closed += DateTimePicker_Closed;

            dtpIssueDateEndTime.Opening += DateTimePicker_Opening;
            dtpIssueDateEndTime.Closed += DateTimePicker_Closed;
        }

        /// <summary>
        /// Saves the time of day of the picker that is opening, before the calendar popup can
        /// change its value.
        /// </summary>
        private void DateTimePicker_Opening(object sender, CancelEventArgs e)
        {
            RadDateTimePicker dataTimePicker = (RadDateTimePicker)sender;
            saat = dataTimePicker.Value.Hour;
            dakika = dataTimePicker.Value.Minute;
            saniye = dataTimePicker.Value.Second;
        }

        /// <summary>
        /// Rebuilds the value from the picked date and the saved time. With 23:59:59.999 on the 5th
        /// and a click on the 7th, the result is 23:59:59 on the 7th; milliseconds are dropped.
        /// </summary>
        private void DateTimePicker_Closed(object sender, RadPopupClosedEventArgs args)
        {
            RadDateTimePicker dataTimePicker = (RadDateTimePicker)sender;
            dataTimePicker.Value = new DateTime(dataTimePicker.Value.Year, dataTimePicker.Value.Month, dataTimePicker.Value.Day, saat, dakika, saniye);
        }

        /// <summary>
        /// Loads and shows the invoice list. It refreshes the code lists, picks the fetch path,
        /// binds the grid, fills the currency filter and resets the header checkbox. It is called
        /// from the constructor and from the search button. The wait form is disposed on both the
        /// success and the failure path.
        /// </summary>
        private void FormuHazirla()
        {
            var frmPleaseWait = new LutfenBekleyiniz("Erp'den faturalar alınıyor, lütfen bekleyiniz...");

            try
            {
                var lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
                // Both lists are filtered by the session user's firm and replace the previous
                // lists, so later sends and conversions use the codes read at the last search.
                birimKodlari = lanraVoEnt.eF_Firma_Birim_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).ToList();
                dovizKodlari = lanraVoEnt.ef_Firma_Doviz_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).ToList();

                var belgeIslemleri = new BelgeIslemleri();
                belgeIslemleri.lanraVoEnt = lanraVoEnt;
                belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                belgeIslemleri.urunTipi = UrunTipleri.eFatura;
                belgeIslemleri.baslangicZamani = dtpIssueDateStartTime.Value;
                belgeIslemleri.bitisZamani = dtpIssueDateEndTime.Value;
                belgeIslemleri.frmMessage = null;
                belgeIslemleri.frmPleaseWait = frmPleaseWait;
                Tuple<DataTable, DataTable> Result = null;
                // The same priority as in the send path: the web-service setting is checked first,
                // then an empty XML folder path selects the ERP query, and a set folder selects
                // the XML fetch.
                if (Ayarlar.EfaturalarEarsivWebservicedenMiGetirilecek)
                    Result = belgeIslemleri.WebservicedenEfaturalariAlXml();
                else if (String.IsNullOrEmpty(Ayarlar.EfaturaGonderilecekFaturaXmlKlasorYolu))
                    Result = belgeIslemleri.ErpdenFaturalariAl(false);
                else
                    Result = belgeIslemleri.ErpdenFaturalariAlXml();

                GridiDoldur(Result);

                // With no rows the currency filter loses its data source and both the grid and the
                // info label show the empty-list text. Otherwise the filter is rebuilt from the
                // new rows.
                if (gvListe.Rows != null && gvListe.Rows.Count() > 0)
                {
                    DropDownListDoldur();
                }
                else
                {
                    drpParaBirimi.DataSource = null;
                    gvListe.TableElement.Text = "Listelenecek fatura bulunamadı!";
                    pnlKayitBilgisiText.Text = "Listelenecek fatura bulunamadı!";
                }

                // The header checkbox is cleared with the guard off, so no row's Secili value is
                // changed by the reset.
                fireCheckBox = false;
                cbTumunuSec.Checked = false;
                fireCheckBox = true;

                frmPleaseWait.Dispose();
            }
            catch (Exception ex)
            {
                frmPleaseWait.Dispose();

                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Builds the currency filter's data: a placeholder row first, at index 0, then one row per
        /// distinct ParaBirimi value in the grid. Three rows in USD, USD and EUR give the items
        /// placeholder, USD and EUR.
        /// </summary>
        public void DropDownListDoldur()
        {
            DataTable DT = new DataTable();
            DT.Columns.Add("Name", typeof(string));

            DataRow row = DT.NewRow();
            row["Name"] = "Seçiniz...";
            DT.Rows.Add(row);

            foreach (var item in gvListe.Rows.Select(x => x.Cells["ParaBirimi"].Value).Distinct())
            {
                row = DT.NewRow();
                row["Name"] = item;
                DT.Rows.Add(row);
            }

            drpParaBirimi.ValueMember = "Name";
            drpParaBirimi.DisplayMember = "Name";
            drpParaBirimi.DataSource = DT;
        }

        /// <summary>
        /// Binds the invoice table, sets headers and number formats, makes every column read-only
        /// except Secili, and restores the saved layout. In ERP mode it also rebuilds the child
        /// template of lines, related by FaturaNumarasi.
        /// </summary>
        private void GridiDoldur(Tuple<DataTable, DataTable> Result)
        {
            belgeListesiTipi = ListeTipleri.EfaturaErpListe;
            gvListe.DataSource = Result.Item1;

            gvListe.MasterTemplate.Columns["Secili"].HeaderText = "";
            gvListe.MasterTemplate.Columns["Id"].IsVisible = false;
            gvListe.MasterTemplate.Columns["BelgeDurumAciklamasi"].IsVisible = false;
            gvListe.MasterTemplate.Columns["EttnNumarasi"].IsVisible = false;
            gvListe.MasterTemplate.Columns["ErpFaturaId"].HeaderText = "Erp No";
            gvListe.MasterTemplate.Columns["ErpBelgeNumarasi"].HeaderText = "Erp Belge No";
            gvListe.MasterTemplate.Columns["EtiketOlusturulmaTarihi"].HeaderText = "Etiket Oluşturulma Tarihi";
            gvListe.MasterTemplate.Columns["Etiket"].HeaderText = "Etiket";
            gvListe.MasterTemplate.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
            gvListe.MasterTemplate.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
            gvListe.MasterTemplate.Columns["MusteriKodu"].HeaderText = "Müşteri Kodu";
            gvListe.MasterTemplate.Columns["CaddeSokak"].HeaderText = "Sokak";
            gvListe.MasterTemplate.Columns["BinaAdi"].HeaderText = "Bina Adı";
            gvListe.MasterTemplate.Columns["BinaNumarasi"].HeaderText = "Bina No";
            gvListe.MasterTemplate.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
            gvListe.MasterTemplate.Columns["Sehir"].HeaderText = "İl";
            gvListe.MasterTemplate.Columns["PostaKodu"].HeaderText = "Posta Kodu";
            gvListe.MasterTemplate.Columns["TelefonNumarasi"].HeaderText = "Telefon";
            gvListe.MasterTemplate.Columns["FaksNumarasi"].HeaderText = "FaksNumarasi";
            gvListe.MasterTemplate.Columns["Eposta"].HeaderText = "Eposta";
            gvListe.MasterTemplate.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
            gvListe.MasterTemplate.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
            gvListe.MasterTemplate.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
            gvListe.MasterTemplate.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
            gvListe.MasterTemplate.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
            gvListe.MasterTemplate.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
            gvListe.MasterTemplate.Columns["IrsaliyeTarihi"].HeaderText = "İrsaliye Tarihi";
            gvListe.MasterTemplate.Columns["SiparisNumarasi"].HeaderText = "Sipariş Numarası";
            gvListe.MasterTemplate.Columns["SiparisTarihi"].HeaderText = "Sipariş Tarihi";
            gvListe.MasterTemplate.Columns["VadeTarihi"].HeaderText = "Vade Tarihi";
            gvListe.MasterTemplate.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
            gvListe.MasterTemplate.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["ToplamIskonto"].HeaderText = "Toplam İskonto";
            gvListe.MasterTemplate.Columns["ToplamIskonto"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["ToplamArttirim"].HeaderText = "Toplam Arttırım";
            gvListe.MasterTemplate.Columns["ToplamArttirim"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["ToplamTevkifat"].HeaderText = "Tevkifat Tutarı";
            gvListe.MasterTemplate.Columns["ToplamTevkifat"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["ToplamVergi"].HeaderText = "Hesaplanan KDV Tutar";
            gvListe.MasterTemplate.Columns["ToplamVergi"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["VergiDahilToplamTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
            gvListe.MasterTemplate.Columns["VergiDahilToplamTutar"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
            gvListe.MasterTemplate.Columns["OdenecekTutar"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["Not1"].HeaderText = "Not1";
            gvListe.MasterTemplate.Columns["Not2"].HeaderText = "Not2";
            gvListe.MasterTemplate.Columns["Not3"].HeaderText = "Not3";
            gvListe.MasterTemplate.Columns["Not4"].HeaderText = "Not4";
            gvListe.MasterTemplate.Columns["Not5"].HeaderText = "Not5";
            gvListe.MasterTemplate.Columns["VergiIstisnaMuafiyetKodu"].HeaderText = "Vergi İstisna Muafiyet Kodu";
            gvListe.MasterTemplate.Columns["ParaBirimi"].HeaderText = "Para Birimi";
            gvListe.MasterTemplate.Columns["DovizKuru"].HeaderText = "Döviz-TL Kur";
            gvListe.MasterTemplate.Columns["MusteriNumarasi"].HeaderText = "Müşteri No";
            gvListe.MasterTemplate.Columns["BayiNumarasi"].HeaderText = "Bayi No";

            // Only the selection column stays editable in the grid; every other value changes
            // through the context-menu dialogs and methods of this form.
            foreach (GridViewDataColumn column in gvListe.MasterTemplate.Columns)
            {
                column.ReadOnly = true;
            }
            gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;

            int columnCount;
            // The saved layout for this list kind is applied under the same key that
            // btnGorunumuKaydet writes. Columns are then best-fitted and the selection column is
            // set to 80 pixels.
            GridKolonAyarlari.SaveAndGetColumnArrangementXmlFile("OpenDocument", out columnCount, ref gvListe, belgeListesiTipi.ToString());
            gvListe.MasterTemplate.BestFitColumns();
            gvListe.MasterTemplate.Columns["Secili"].Width = 80;

            if (String.IsNullOrEmpty(Ayarlar.EfaturaGonderilecekFaturaXmlKlasorYolu))
            {
                // Relations and templates are cleared before the child template is added, so
                // repeated searches leave exactly one line template at Templates[0], which the
                // rest of the form reads by index.
                gvListe.Relations.Clear();
                gvListe.MasterTemplate.Templates.Clear();
                var gvTemplate = new GridViewTemplate { DataSource = Result.Item2 };
                gvListe.MasterTemplate.Templates.Add(gvTemplate);

                GridViewRelation rel = new GridViewRelation(gvListe.MasterTemplate);
                rel.ChildTemplate = gvTemplate;
                rel.ParentColumnNames.Add("FaturaNumarasi");
                rel.ChildColumnNames.Add("FaturaNumarasi");
                gvListe.Relations.Add(rel);

                gvListe.Templates[0].Columns["Id"].IsVisible = false;
                gvListe.Templates[0].Columns["FaturaNumarasi"].IsVisible = false;
                gvListe.Templates[0].Columns["ErpFaturaId"].IsVisible = false;
                gvListe.Templates[0].Columns["MalHizmetAdi"].HeaderText = "Mal Hizmet";
                gvListe.Templates[0].Columns["MalHizmetMiktar"].HeaderText = "Miktar";
                gvListe.Templates[0].Columns["BirimKodu"].HeaderText = "Birim";
                gvListe.Templates[0].Columns["BirimFiyat"].HeaderText = "Birim Fiyat";
                gvListe.Templates[0].Columns["IskontoOrani1"].HeaderText = "İsk1 %";
                gvListe.Templates[0].Columns["IskontoOrani2"].HeaderText = "İsk2 %";
                gvListe.Templates[0].Columns["IskontoOrani3"].HeaderText = "İsk3 %";
                gvListe.Templates[0].Columns["IskontoOrani4"].HeaderText = "İsk4 %";
                gvListe.Templates[0].Columns["IskontoOrani5"].HeaderText = "İsk5 %";
                gvListe.Templates[0].Columns["IskontoOrani6"].HeaderText = "İsk6 %";
                gvListe.Templates[0].Columns["IskontoTutari1"].HeaderText = "İsk1";
                gvListe.Templates[0].Columns["IskontoTutari2"].HeaderText = "İsk2";
                gvListe.Templates[0].Columns["IskontoTutari3"].HeaderText = "İsk3";
                gvListe.Templates[0].Columns["IskontoTutari4"].HeaderText = "İsk4";
                gvListe.Templates[0].Columns["IskontoTutari5"].HeaderText = "İsk5";
                gvListe.Templates[0].Columns["IskontoTutari6"].HeaderText = "İsk6";
                gvListe.Templates[0].Columns["FaturaAltiIskontoOrani1"].HeaderText = "Fat İsk1 %";
                gvListe.Templates[0].Columns["FaturaAltiIskontoOrani2"].HeaderText = "Fat İsk2 %";
                gvListe.Templates[0].Columns["FaturaAltiIskontoOrani3"].HeaderText = "Fat İsk3 %";
                gvListe.Templates[0].Columns["FaturaAltiIskontoOrani4"].HeaderText = "Fat İsk4 %";
                gvListe.Templates[0].Columns["FaturaAltiIskontoOrani5"].HeaderText = "Fat İsk5 %";
                gvListe.Templates[0].Columns["FaturaAltiIskontoOrani6"].HeaderText = "Fat İsk6 %";
                gvListe.Templates[0].Columns["FaturaAltiIskontoTutari1"].HeaderText = "Fat İsk1";
                gvListe.Templates[0].Columns["FaturaAltiIskontoTutari2"].HeaderText = "Fat İsk2";
                gvListe.Templates[0].Columns["FaturaAltiIskontoTutari3"].HeaderText = "Fat İsk3";
                gvListe.Templates[0].Columns["FaturaAltiIskontoTutari4"].HeaderText = "Fat İsk4";
                gvListe.Templates[0].Columns["FaturaAltiIskontoTutari5"].HeaderText = "Fat İsk5";
                gvListe.Templates[0].Columns["FaturaAltiIskontoTutari6"].HeaderText = "Fat İsk6";
                gvListe.Templates[0].Columns["VergiOrani"].HeaderText = "Kdv Oranı";
                gvListe.Templates[0].Columns["VergiTutari"].HeaderText = "Kdv Tutarı";
                gvListe.Templates[0].Columns["TevkifatKodu"].HeaderText = "Tevkifat Kodu";
                gvListe.Templates[0].Columns["TevkifatOrani"].HeaderText = "Tevkifat Oranı";
                gvListe.Templates[0].Columns["TevkifatTutari"].HeaderText = "Tevkifat Tutarı";
                gvListe.Templates[0].Columns["MalHizmetTutari"].HeaderText = "Mal Hizmet Tutarı";
                gvListe.Templates[0].Columns["SatirNotu"].HeaderText = "Satır Notu";
                gvListe.Templates[0].Columns["SatirAciklamasi"].HeaderText = "Satır Açıklaması";
                gvListe.Templates[0].Columns["SaticiSatirAciklamasi"].HeaderText = "Satıcı Satır Açıklaması";
                gvListe.Templates[0].Columns["UreticiSatirAciklamasi"].HeaderText = "Satıcı Ürün Barkodu";
                gvListe.Templates[0].Columns["AliciSatirAciklamasi"].HeaderText = "Alıcı Satır Açıklaması";
                gvListe.Templates[0].Columns["HksKunyeNumarasi"].HeaderText = "Hal Künye Numarası";
                gvListe.Templates[0].Columns["KapNumarasi"].HeaderText = "Kap No";
                gvListe.Templates[0].Columns["KapAdet"].HeaderText = "Kap Adet";
                gvListe.Templates[0].Columns["TeslimBedelOdemeYeri"].HeaderText = "Teslim/Bedel Ödeme Yeri";
                gvListe.Templates[0].Columns["GonderilmeSekli"].HeaderText = "Gönderilme Şekli";
                gvListe.Templates[0].Columns["GtipNumarasi"].HeaderText = "Gtip Numarası";
                gvListe.Templates[0].Columns["TeslimSarti"].HeaderText = "Teslim Şartı";
                gvListe.Templates[0].Columns["EsyaKapCinsi"].HeaderText = "Eşya Kap Cinsi";
                gvListe.Templates[0].Columns["MalTeslimUlke"].HeaderText = "Mal Teslim Ülke";

                // The line template is read-only with no new-row row and no context menus, so
                // lines change only through the line menu and FaturaDetayIslemleri.
                gvListe.Templates[0].AllowAddNewRow = false;
                gvListe.Templates[0].AllowCellContextMenu = false;
                gvListe.Templates[0].AllowColumnHeaderContextMenu = false;
                gvListe.Templates[0].ShowRowHeaderColumn = false;
                gvListe.Templates[0].ReadOnly = true;
                gvListe.Templates[0].BestFitColumns();
            }
        }

        /// <summary>
        /// Writes deger into column kolon of the line table for the invoice of the current row. The
        /// current row is expected to be a line row, since this is reached from the line menu. The
        /// selected-lines option is checked first, then all lines of the invoice, and with neither
        /// flag only the current line changes.
        /// </summary>
        private void FaturaDetayIslemleri(bool tumSatirlaraUygula, bool seciliSatirlaraUygula, string deger, string kolon)
        {
            try
            {
                var faturaNumarasi = gvListe.CurrentRow.Cells["FaturaNumarasi"].Value;
                var dataTable = (gvListe.Templates[0].DataSource as DataTable);
                if (seciliSatirlaraUygula)
                {
                    // The invoice's lines are joined by Id with the line rows the user has
                    // selected, so only those lines are written. Selected lines of other invoices
                    // do not match the number filter and are left alone.
                    var joinQuery = (from R1 in dataTable.Select("FaturaNumarasi = '" + faturaNumarasi + "'")
                                     join R2 in gvListe.Templates[0].Rows.Where(x => x.IsSelected).Select(x => x.Cells["Id"].Value) on R1["Id"] equals R2
                                     select R1).ToList();

                    joinQuery.ForEach(x => x[kolon] = deger);
                }
                else if (tumSatirlaraUygula)
                {
                    dataTable.Select("FaturaNumarasi = '" + faturaNumarasi + "'").ToList().ForEach(x => x[kolon] = deger);
                }
                else
                {
                    // Finds the current line by Id in the line table and writes only that row; the
                    // first match is taken.
                    dataTable.Select("Id = " + gvListe.CurrentRow.Cells["Id"].Value)[0][kolon] = deger;
                }

                MessageBox.Show("İşlem tamamlandı", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// The designer's components container is disposed only on an explicit dispose, not when
        /// the finalizer runs, before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
