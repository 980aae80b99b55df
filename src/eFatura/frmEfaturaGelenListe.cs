/*
 * Runs the window that lists received e-invoices. The constructor shows a wait dialog, prepares
 * the shared list control, wires this form's handlers and, when direct ERP transfer is on, opens
 * the Logo or Netsis connection once and keeps it in Ayarlar. EventleriOlustur finds the grid and
 * the actions menu inside the list control by name and attaches the handlers. Accept and reject
 * run FaturaCevabiniOlustur, the ERP items pick a transfer class from the settings strings, and
 * double-click or the context menu runs BelgeyiAc. The handlers, transfer classes and viewer all
 * receive the single lanraVoEnt context, so their changes meet in one place.
 */
using selveLin.Classes;
using selveLin.ErpClasses;
using selveLin.ErpClasses.Akinsoft;
using selveLin.Forms;
using selveLin.Tools;
using NetOpenX50;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.eFatura
{
    /// <summary>
    /// Incoming e-invoices: the list of received invoices with read flags, accept/reject
    /// (application response), transfer to the ERP and archive. frmEfaturaGelenListeArsiv builds
    /// an instance without showing it to create responses with FaturaCevabiniOlustur.
    /// </summary>
    public partial class frmEfaturaGelenListe : RadForm
    {
        /// <summary>
        /// One context serves the whole window: every transfer call, every response and every
        /// document viewer opened from here receives this same instance.
        /// </summary>
        private Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
        /// <summary>
        /// One bitmap of each kind is shared by every icon cell instead of being created per cell.
        /// </summary>
        private Bitmap newMail = new Bitmap(Properties.Resources.NewMail);
        /// <summary>
        /// gvDocumentList_CellFormatting compares a cell's image with these two fields by
        /// reference. The same two instances must stay in use for a cell to count as holding this
        /// form's own icon.
        /// </summary>
        private Bitmap readMail = new Bitmap(Properties.Resources.ReadMail);

        public frmEfaturaGelenListe()
        {
            // The wait dialog is disposed at the end of the using block, so it stays up through
            // control setup and any ERP login below.
            using (LutfenBekleyiniz waiting = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz..."))
            {
                InitializeComponent();
                // The list type is set before the control's own EventleriOlustur and FormuHazirla
                // calls run.
                ucEfaturaGelenListe.BelgeListesiTipi = ListeTipleri.EfaturaGelenListe;
                ucEfaturaGelenListe.EventleriOlustur();
                ucEfaturaGelenListe.FormuHazirla();
                // Must run after InitializeComponent and the control setup, because it looks up
                // controls inside ucEfaturaGelenListe by name.
                EventleriOlustur();
                ThemeName = Ayarlar.SilverTheme;

                // As in the archive list: Logo and Netsis need a live connection for direct
                // transfer, opened once and kept in Ayarlar.
                if (Ayarlar.EfaturaErpAdi == ErpTipleri.Logo.ToString() && Ayarlar.EfaturalarinErpyeAktarilmasiAktifMi && !Ayarlar.LogoFaturalariXmlOlarakAktar)
                {
                    // The null check means the login runs only while no Logo application object is
                    // stored; later windows reuse Ayarlar.unityApp. In XML transfer mode no login
                    // is made, because FaturalariAktarXml takes no connection.
                    if (Ayarlar.unityApp == null)
                    {
                        waiting.SetValues("LOBJECTS.dll'ine bağlanılıyor, lütfen bekleyiniz...");
                        Logo _logo = new Logo();
                        Ayarlar.unityApp = _logo.Login();
                    }
                }
                else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Netsis.ToString() && Ayarlar.EfaturalarinErpyeAktarilmasiAktifMi)
                {
                    // Only sirket is checked, but kernel and sirket are assigned together from the
                    // same login result.
                    if (Ayarlar.sirket == null)
                    {
                        waiting.SetValues("NetOpenX50.dll'ine bağlanılıyor, lütfen bekleyiniz...");
                        Netsis netsis = new Netsis();
                        // Item1 is the kernel and Item2 the company; both are later passed
                        // together to Netsis.FaturalariAktar.
                        Tuple<NetOpenX50.Kernel, NetOpenX50.Sirket> netOpenXClasses = netsis.Login();
                        Ayarlar.kernel = netOpenXClasses.Item1;
                        Ayarlar.sirket = netOpenXClasses.Item2;
                    }
                }
            }
        }

        /// <summary>
        /// Controls are looked up by name inside ucCommonGrid.
        /// </summary>
        private void EventleriOlustur()
        {
            // These as-casts give null if the control's names change, and the member accesses
            // below would then throw while the window is being built.
            RadGridView gvDocumentList = ucEfaturaGelenListe.Controls["gvListe"] as RadGridView;
            var btnIslemler = ucEfaturaGelenListe.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;

            // Accept and reject are sub-items of the application response item in the actions
            // split button.
            var rmiApplicationResponse = (btnIslemler.Items["rmiApplicationResponse"] as RadMenuItem);
            rmiApplicationResponse.Items["rmiKabul"].Click += delegate
            {
                // The grid is reloaded only when responses were created. A cancel, an empty
                // selection or an expired invoice leaves the list as it is.
                if (FaturaCevabiniOlustur(gvDocumentList, eFaturaCevapKodlari.KabulEdildi))
                    ucEfaturaGelenListe.GridiDoldur();
            };
            rmiApplicationResponse.Items["rmiRed"].Click += delegate
            {
                if (FaturaCevabiniOlustur(gvDocumentList, eFaturaCevapKodlari.Reddedildi))
                    ucEfaturaGelenListe.GridiDoldur();
            };

            var rmiSendToErp = btnIslemler.Items["rmiSendToErp"];
            rmiSendToErp.Click += delegate (object s, EventArgs e)
            {
                // With transfer switched off, only the warning is shown and no ERP class is
                // created.
                if (!Ayarlar.EfaturalarinErpyeAktarilmasiAktifMi)
                {
                    MessageBox.Show("Erpye aktarılma ayarı kapalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // ERP name and version settings are matched against enum member names as
                    // strings. A value matching no branch, or a Mikro version other than the two
                    // listed, makes the click do nothing.
                    if (Ayarlar.EfaturaErpAdi == ErpTipleri.Logo.ToString())
                    {
                        Logo _logo = new Logo();
                        // The same setting that skipped the login in the constructor chooses here
                        // between XML transfer and the live connection.
                        if (Ayarlar.LogoFaturalariXmlOlarakAktar)
                            _logo.FaturalariAktarXml(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList);
                        else
                            _logo.FaturalariAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList, Ayarlar.unityApp);
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Mikro.ToString())
                    {
                        // Only the two listed version strings are handled; other Mikro versions
                        // fall through with nothing done.
                        if (Ayarlar.EfaturaErpVersiyon == ErpVersions.MikroGenel.ToString())
                        {
                            Mikro _mikro = new Mikro();
                            _mikro.FaturalariAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList);
                        }
                        else if (Ayarlar.EfaturaErpVersiyon == ErpVersions.MikroV16.ToString())
                        {
                            MikroV16 _mikroV16 = new MikroV16();
                            _mikroV16.FaturalariAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList);
                        }
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Netsis.ToString())
                    {
                        Netsis _netsis = new Netsis();
                        // Uses the kernel and company opened in the constructor.
                        _netsis.FaturalariAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList, Ayarlar.kernel, Ayarlar.sirket);
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Zirve.ToString())
                    {
                        Zirve _zirve = new Zirve();
                        _zirve.FaturalariAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList);
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Eta.ToString())
                    {
                        Eta _eta = new Eta();
                        _eta.FaturalariAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList);
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Akinsoft.ToString())
                    {
                        // Only the exact FirebirdConnection value selects Firebird; any other
                        // connection type goes through Akinsoft.
                        if (Ayarlar.EfaturaErpBaglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                        {
                            // Both Akinsoft branches receive the same arguments; only the class
                            // differs.
                            Firebird _akinsoft = new Firebird();
                            _akinsoft.FaturalariAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList);
                        }
                        else
                        {
                            Akinsoft _akinsoft = new Akinsoft();
                            _akinsoft.FaturalariAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList);
                        }
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Atiker.ToString())
                    {
                        Atiker _atiker = new Atiker();
                        _atiker.FaturalariAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList);
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Luca.ToString())
                    {
                        // The period drop-down sits one panel deeper than the actions button,
                        // inside pnlDonem.
                        Telerik.WinControls.UI.RadDropDownList drpDonem =
                                       ucEfaturaGelenListe.Controls["pnlProcessMain"].Controls["pnlDonem"].Controls["drpDonem"] as RadDropDownList;

                        // Index 0 counts as no period chosen, as do an unbound or empty list.
                        if (drpDonem.DataSource == null || drpDonem.Items == null || drpDonem.Items.Count == 0 || drpDonem.SelectedIndex == 0)
                        {
                            MessageBox.Show("Dönem Seçmelisiniz!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            Luca _luca = new Luca();
                            // The selected value is passed as text; the first item never gets here
                            // because index 0 is rejected above.
                            _luca.AlisMuhasebeFisleriniAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList, drpDonem.SelectedValue.ToString());
                        }
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Mikrokom.ToString())
                    {
                        Mikrokom _mikrokom = new Mikrokom();
                        // Mikrokom receives the fixed "E-FATURA" value where Luca receives the
                        // selected period.
                        _mikrokom.AlisMuhasebeFisleriniAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList, "E-FATURA");
                    }
                }
            };



            // This item is looked up from the same split button as the ERP transfer item.
            var rmiIrsaliyedenErpyeAktar = btnIslemler.Items["rmiIrsaliyedenErpyeAktar"];
            rmiIrsaliyedenErpyeAktar.Click += delegate (object s, EventArgs e)
            {
                // Transfer from delivery notes exists only for Mikro; other systems ignore the
                // click. The else-if binds to the inner version check, so braces added around the
                // outer if must keep it there.
                if (Ayarlar.EfaturaErpAdi == ErpTipleri.Mikro.ToString())
                    if (Ayarlar.EfaturaErpVersiyon == ErpVersions.MikroGenel.ToString())
                    {
                        Mikro _mikro = new Mikro();
                        _mikro.IrsaliyedenAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList);
                    }
                    else if (Ayarlar.EfaturaErpVersiyon == ErpVersions.MikroV16.ToString())
                    {
                        MikroV16 _mikroV16 = new MikroV16();
                        _mikroV16.IrsaliyedenAktar(ucEfaturaGelenListe, lanraVoEnt, this, gvDocumentList);
                    }
            };

            // The handler is on the form, not the grid, so it works wherever focus is inside the
            // window.
            KeyDown += delegate (object s, KeyEventArgs e)
            {
                // KeyPreview is on, so Ctrl+F reaches the form even while the grid has focus.
                if (e.Control && e.KeyCode == Keys.F)
                {
                    // Setting satirIndex to -1 makes a double-click do nothing until a row index
                    // is set again, so clicking into the filter row does not open a document.
                    ucEfaturaGelenListe.satirIndex = -1;
                    // The invoice-number filter cell is selected and put into edit mode, so typing
                    // starts filtering at once.
                    gvDocumentList.MasterView.TableFilteringRow.Cells["FaturaNumarasi"].IsSelected = true;
                    gvDocumentList.MasterView.TableFilteringRow.Cells["FaturaNumarasi"].BeginEdit();
                }
            };

            ((btnIslemler.Items["rmiDownloadPdf"] as RadMenuItem)).Shortcuts.Clear();
            ((btnIslemler.Items["rmiDownloadPdf"] as RadMenuItem)).Shortcuts.Add(new Telerik.WinControls.RadShortcut(Keys.Control, Keys.N));
            ((btnIslemler.Items["rmiPrint"] as RadMenuItem)).Shortcuts.Clear();
            ((btnIslemler.Items["rmiPrint"] as RadMenuItem)).Shortcuts.Add(new Telerik.WinControls.RadShortcut(Keys.Control, Keys.P));
            ((btnIslemler.Items["rmiSendToErp"] as RadMenuItem)).Shortcuts.Clear();
            ((btnIslemler.Items["rmiSendToErp"] as RadMenuItem)).Shortcuts.Add(new Telerik.WinControls.RadShortcut(Keys.Control, Keys.S));

            // This formatting handler sets the read icon in the Photo column; see
            // gvDocumentList_CellFormatting for its rules.
            gvDocumentList.CellFormatting += gvDocumentList_CellFormatting;
            gvDocumentList.MouseDoubleClick += (s, e) =>
            {
                // Values of -1 or lower mean no row is selected for opening.
                if (ucEfaturaGelenListe.satirIndex > -1)
                    BelgeyiAc();
            };
            // The context menu item opens the document without the satirIndex check used for
            // double-click.
            ucEfaturaGelenListe.rcmBelgeIslemleri.Items["miBelgeyiAc"].Click += (s, e) => BelgeyiAc();
        }

        /// <summary>
        /// Creates the application response (accept or reject) for the checked invoices of the
        /// given grid, with a note asked from the user. As in the document viewer, an invoice can
        /// be answered only within eight days of its envelope date. Returns true when responses
        /// were created.
        /// </summary>
        public bool FaturaCevabiniOlustur(RadGridView gvDocumentList, eFaturaCevapKodlari cevapKodu)
        {
            try
            {
                // Convert.ToBoolean turns a null check cell into false, so rows whose check value
                // was never set count as unchecked.
                List<int> idler = gvDocumentList.Rows.Where(c => Convert.ToBoolean(c.Cells["Secili"].Value)).Select(c => Convert.ToInt32(c.Cells["Id"].Value)).ToList();
                if (idler.Count == 0)
                {
                    MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // The ids are matched in the database, so rows whose record no longer exists
                // simply drop out; the count in the confirmation is of the records found.
                List<eF_Gelen_Faturalar> faturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(x => idler.Contains(x.Id)).ToList();

                // One timestamp is taken for the whole batch, so every invoice is judged against
                // the same moment.
                DateTime now = DateTime.Now;
                List<string> cevaplanamayanlar = new List<string>();
                foreach (eF_Gelen_Faturalar fatura in faturalar)
                {
                    DateTime? zarfEklenmeTarihi = fatura.Zarf_Eklenme_Tarihi;
                    // A single invoice without an envelope date or past its deadline blocks the
                    // whole batch, and all reasons are shown together.
                    if (zarfEklenmeTarihi == null)
                        cevaplanamayanlar.Add(fatura.Fatura_Numarasi + " : Faturanın zarf eklenme tarihi bulunmamaktadır!");
                    else if ((now - zarfEklenmeTarihi.Value).Days > 8)
                        cevaplanamayanlar.Add(fatura.Fatura_Numarasi + " : Cevap verilme süresi dolmuştur!");
                }
                if (cevaplanamayanlar.Count > 0)
                {
                    MessageBox.Show(string.Join(Environment.NewLine, cevaplanamayanlar), Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                bool kabul = cevapKodu == eFaturaCevapKodlari.KabulEdildi;
                // The note dialog starts with a default text matching the response type; the user
                // can edit it before confirming.
                frmUygulamaYanitiNotu form = new frmUygulamaYanitiNotu(kabul ? "Kabul edildi." : "Red edildi.");
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                // Cancelling either the note dialog or this confirmation returns false, so the
                // caller does not reload the grid.
                if (DialogResult.Yes != MessageBox.Show(faturalar.Count + " adet fatura " + (kabul ? "kabul edilecektir" : "reddedilecektir") + ". Emin misiniz ?", "İşlemi Onayla", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return false;

                var formIslemBilgisi = new frmIslemBilgisi();
                formIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
                bool otomatikGonder = false;
                // The note is read from the dialog before it is disposed below. otomatikGonder
                // comes back from the call and only chooses which closing message is shown.
                GenelMethodlar.FaturaCevabiOlustur(lanraVoEnt, faturalar, cevapKodu, form.uygulamaYanitiNotu, formIslemBilgisi, out otomatikGonder);
                formIslemBilgisi.SetValues("İşlem tamamlandı", 100, true);
                formIslemBilgisi.Dispose();
                form.Dispose();
                // When not sent automatically, the responses still have to be sent from the
                // application responses list.
                string message = otomatikGonder
                    ? "Belgelerin cevabı oluşturuldu ve otomatik gönderildi."
                    : "Belgelerin cevabı oluşturuldu" + Environment.NewLine + "Bu cevapların uygulama yanıtlarından gönderilmesi gerekmektedir.";
                MessageBox.Show(message, Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false, so no reload follows.
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                return false;
            }
        }

        /// <summary>
        /// Opens the first selected invoice in the viewer, reloads the grid when it was answered
        /// there and marks it read.
        /// </summary>
        private void BelgeyiAc()
        {
            RadGridView gvDocumentList = ucEfaturaGelenListe.Controls["gvListe"] as RadGridView;
            // Only the first selected row is opened, even when several rows are selected.
            GridViewRowInfo row = gvDocumentList.SelectedRows[0];
            // The profile and response note are read as text and passed to the viewer's
            // constructor.
            string FaturaProfili = (row.Cells["FaturaProfili"].Value).ToString();
            string CevapNotu = (row.Cells["CevapNotu"].Value).ToString();
            int faturaId = Convert.ToInt32(row.Cells["Id"].Value);
            frmBelgeyiGoster _frm = new frmBelgeyiGoster(ucEfaturaGelenListe.BelgeListesiTipi, FaturaProfili, CevapNotu);
            // The viewer gets this window's context, so records it changes are the same objects
            // later read here.
            _frm.lanraVoEnt = lanraVoEnt;
            _frm.belgeId = faturaId;
            string xmlDosyaYolu = (row.Cells["XmlDosyaYolu"].Value).ToString();
            // With no stored path but a file id, the XML is fetched by id and ETTN.
            if (String.IsNullOrEmpty(xmlDosyaYolu) && !String.IsNullOrEmpty((row.Cells["XmlDosyaId"].Value).ToString()))
            {
                // The lookup takes a list of id and ETTN pairs; here it holds a single pair.
                var liste = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> {
                    new Tuple<int, string>(Convert.ToInt32(row.Cells["XmlDosyaId"].Value), (row.Cells["EttnNumarasi"].Value).ToString()),
                });
                // Item2 of the single result is used as the XML path.
                xmlDosyaYolu = liste[0].Item2;
            }
            _frm.xmlDosyaYolu = xmlDosyaYolu;
            _frm.ShowDialog();

            // A non-empty kabulRedDurumu means an answer was given in the viewer. Only then is the
            // grid refilled, under a wait dialog.
            if (_frm.kabulRedDurumu.Length > 0)
            {
                using (new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                {
                    ucEfaturaGelenListe.GridiDoldur();
                }
            }
            _frm.Dispose();

            // The read flag is set after the viewer closes, and is saved only when it was still
            // false. This avoids a write when the invoice was already read.
            var fatura = lanraVoEnt.eF_Gelen_Faturalar.FirstOrDefault(x => x.Id == faturaId);
            if (fatura != null && !fatura.Okundu_Mu)
            {
                fatura.Okundu_Mu = true;
                lanraVoEnt.SaveChanges();
            }
        }

        /// <summary>
        /// Handles formatting for every cell, so it filters down to image cells and data rows
        /// before doing any work.
        /// </summary>
        private void gvDocumentList_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            RadGridView gvListe = ucEfaturaGelenListe.Controls["gvListe"] as RadGridView;
            // Only empty cells or cells already holding one of this form's two icons are touched.
            // Because reused cell elements carry their last image, this check keeps any other
            // image set on an image column.
            if (e.CellElement.ColumnInfo is GridViewImageColumn && (e.CellElement.Image == null || e.CellElement.Image == readMail || e.CellElement.Image == newMail))
            {
                // Only the Photo column's data rows get the read/unread icon.
                if ((e.CellElement.ColumnInfo as GridViewImageColumn).FieldName == "Photo" && e.RowIndex > -1)
                {
                    // The value is read from the grid row at the cell's row index; a null OkunduMu
                    // converts to false and shows the unread icon.
                    if (Convert.ToBoolean(gvListe.Rows[e.RowIndex].Cells["OkunduMu"].Value))
                        e.CellElement.Image = readMail;
                    else
                        e.CellElement.Image = newMail;
                    // Zoom scales the icon to the cell while keeping its proportions.
                    e.CellElement.ImageLayout = ImageLayout.Zoom;
                }
            }
        }
    }
}
