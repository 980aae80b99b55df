/*
 * Lists delivery notes fetched from the ERP for a picked date range in a two-level grid, lets the
 * user tick and edit them, and sends the ticked ones through BelgeIslemleri. FormuHazirla loads a
 * master DataTable of documents and a detail DataTable of lines, and GridiDoldur relates the two
 * on IrsaliyeNumarasi. Ticks live in the master table's Secili column and are kept in step with
 * the header checkbox through the fireCheckBox flag. Sending runs on a background task and removes
 * the returned Ids from the grid, while viewing reuses the send routine with belgeyiGoster set.
 * satirIndex, set on cell clicks, gates the context menus and viewing.
 */
using selveLin.Classes;
using selveLin.eFaturaService;
using selveLin.Forms;
using Ionic.Zip;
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
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace selveLin.eIrsaliye
{
    public partial class frmEirsaliye : RadForm
    {
        /// <summary>
        /// satirIndex holds the row index of the last cell click, or -1 when the click had a
        /// negative row index such as a header; MouseUp and IrsaliyeyiAc act only when it is above
        /// -1. saat, dakika and saniye keep the picker's time of day from the moment its popup
        /// opens, so the Closed handler can put it back after a calendar pick.
        /// </summary>
        private int satirIndex = -1, saat, dakika, saniye;
        /// <summary>
        /// Replaced with the session firm's codes on every FormuHazirla run and handed to each
        /// BelgeIslemleri built for sending or viewing, so sends use the codes from the latest
        /// load.
        /// </summary>
        List<Tools.eF_Firma_Birim_Kodlari> birimKodlari = new List<Tools.eF_Firma_Birim_Kodlari>();
        List<Tools.ef_Firma_Doviz_Kodlari> dovizKodlari = new List<Tools.ef_Firma_Doviz_Kodlari>();
        /// <summary>
        /// While false, the cbTumunuSec CheckStateChanged handler does nothing. Every code path
        /// that sets the header checkbox clears this first and restores it afterwards, so syncing
        /// the header never rewrites the Secili value of the listed rows.
        /// </summary>
        bool fireCheckBox = true;
        /// <summary>
        /// Set to EirsaliyeErpListe in GridiDoldur. Its name is the key for saving and loading the
        /// column layout, and it is also passed to the viewer form.
        /// </summary>
        ListeTipleri belgeListesiTipi;

        public frmEirsaliye()
        {
            InitializeComponent();
            // Order matters here: the pickers get their default range before FormuHazirla reads
            // them for the first ERP query, and handlers are wired before that first load fills
            // the grid. That load runs synchronously while the form is being constructed.
            TakvimleriAyarla();
            EventleriOlustur();
            FormuHazirla();

            ThemeName = Ayarlar.SilverTheme;
            gvListe.ThemeName = Ayarlar.SilverTheme;
            rcmIrsaliyeIslemleri.ThemeName = Ayarlar.SilverTheme;
            rcmIrsaliyeDetayIslemleri.ThemeName = Ayarlar.SilverTheme;
            cbTumunuSec.ThemeName = Ayarlar.SilverTheme;

            // Only RadButton and RadDateTimePicker controls placed directly in gbErpDocument get
            // the theme; labels and any nested controls keep the theme they already have.
            foreach (var item in gbErpDocument.Controls)
            {
                var button = item as RadButton;
                if (button != null)
                {
                    button.ThemeName = Ayarlar.SilverTheme;
                }
                var control = item as RadDateTimePicker;
                if (control != null)
                {
                    control.ThemeName = Ayarlar.SilverTheme;
                }
            }

        }

        /// <summary>
        /// Attaches every handler with lambdas and is called once from the constructor. A second
        /// call would attach each handler again, so actions such as sending would then run twice.
        /// </summary>
        void EventleriOlustur()
        {

            btnAra.ButtonElement.ShowBorder = false;
            btnGorunumuKaydet.ButtonElement.ShowBorder = false;
            btnIrsaliyeleriGonder.ButtonElement.ShowBorder = false;
            btnIrsaliyeKalanKontor.ButtonElement.ShowBorder = false;

            // MouseMove repaints with the hover colour and hand cursor on every move; MouseLeave
            // restores the base colour, which is the only way the colour returns.
            var leave = Color.FromArgb(0, 27, 88);
            var move = Color.FromArgb(136, 23, 96);

            btnAra.MouseMove += (s, e) => { btnAra.BackColor = move; btnAra.Cursor = Cursors.Hand; };
            btnGorunumuKaydet.MouseMove += (s, e) => { btnGorunumuKaydet.BackColor = move; btnGorunumuKaydet.Cursor = Cursors.Hand; };
            btnIrsaliyeleriGonder.MouseMove += (s, e) => { btnIrsaliyeleriGonder.BackColor = move; btnIrsaliyeleriGonder.Cursor = Cursors.Hand; };
            btnIrsaliyeKalanKontor.MouseMove += (s, e) => { btnIrsaliyeKalanKontor.BackColor = move; btnIrsaliyeKalanKontor.Cursor = Cursors.Hand; };

            btnAra.MouseLeave += (s, e) => { btnAra.BackColor = leave; };
            btnGorunumuKaydet.MouseLeave += (s, e) => { btnGorunumuKaydet.BackColor = leave; };
            btnIrsaliyeleriGonder.MouseLeave += (s, e) => { btnIrsaliyeleriGonder.BackColor = leave; };
            btnIrsaliyeKalanKontor.MouseLeave += (s, e) => { btnIrsaliyeKalanKontor.BackColor = leave; };

            // Searching reruns the whole load with the current picker values, rebuilding the grid
            // and dropping any ticks or edits made on the old rows.
            btnAra.Click += (s, e) => { FormuHazirla(); };
            // The remaining-credit lookup runs on a task so the form appears without waiting.
            // CheckForIllegalCrossThreadCalls is a static Control property, so clearing it
            // switches off the cross-thread check for every control in the process, not just this
            // button.
            Load += (s, e) =>
            {
                Task.Factory.StartNew(() =>
                {
                    CheckForIllegalCrossThreadCalls = false;
                    Classes.GenelMethodlar.KontorMbBilgisiGetir(btnIrsaliyeKalanKontor, this);
                });
            };
            // The same lookup runs here on the UI thread, so the form waits until it finishes.
            btnIrsaliyeKalanKontor.Click += (s, e) =>
            {
                Classes.GenelMethodlar.KontorMbBilgisiGetir(btnIrsaliyeKalanKontor, this);
            };
            gvListe.ValueChanging += (s, e) =>
            {
                // ValueChanging fires before the grid commits the edit. The new value is written
                // straight into the DataTable row with the same Id.
                if (s is RadCheckBoxEditor && gvListe.MasterTemplate.CurrentColumn.FieldName == "Secili" && gvListe.MasterTemplate.CurrentRow.Index != -1)
                {
                    // The DataRow is found by Id rather than by position, so sorting or filtering
                    // the grid does not change which row is written. The cast on e.NewValue
                    // assumes the checkbox editor always supplies a bool.
                    var ds = (gvListe.MasterTemplate.DataSource as DataTable).AsEnumerable();
                    ds.Where(c => c.Field<int>("Id") == (int)gvListe.MasterTemplate.CurrentRow.Cells["Id"].Value).FirstOrDefault()["Secili"] = (bool)e.NewValue;
                    // Passes the incoming value so the header checkbox can be cleared or set to
                    // match the listed rows.
                    SetCheckBoxCheckedState((bool)e.NewValue);
                }
            };

            gvListe.MouseUp += (s, e) =>
            {
                // Right clicks count only after a cell click has set satirIndex. A current cell
                // whose row has a data row as its parent belongs to the line level, so it gets the
                // line menu; master rows get the document menu. Both menus open 60 px left of and
                // 17 px above the cursor.
                if (satirIndex > -1 && gvListe.CurrentCell != null && e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (gvListe.CurrentCell.Parent != null && gvListe.CurrentCell.RowInfo.Parent is GridViewDataRowInfo)
                    {
                        rcmIrsaliyeDetayIslemleri.Show(MousePosition.X - 60, MousePosition.Y - 17);
                    }
                    else
                    {
                        rcmIrsaliyeIslemleri.Show(MousePosition.X - 60, MousePosition.Y - 17);
                    }

                }
            };


            gvListe.CellClick += (s, e) =>
            {
                // A negative RowIndex, for example from a header cell, clears satirIndex, and that
                // stops both menus and viewing until a data cell is clicked.
                if (e.RowIndex >= 0)
                    satirIndex = e.RowIndex;
                else
                    satirIndex = -1;
            };

            gvListe.MouseDoubleClick += (s, e) =>
            {
                // A double click anywhere on the grid goes here; IrsaliyeyiAc itself ignores
                // clicks when no master-level cell is current.
                IrsaliyeyiAc();
            };

            rmiIrsaliyeyiAc.Click += (s, e) =>
            {
                IrsaliyeyiAc();
            };

            rmiChangeProfilId.Click += (s, e) =>
            {
                IrsaliyeSenaryosunuDegistir();
            };

            rmiChangeDespatchTypeCode.Click += (s, e) =>
            {
                IrsaliyeTipiniDegistir();
            };

            rmiAsilAliciDegistir.Click += (s, e) =>
            {
                // The suffix picks the column group that AliciSaticiDegistir reads and writes: it
                // is appended to each base name, so "VknTckn" + "_AA" addresses column VknTckn_AA.
                AliciSaticiDegistir("Asıl Alıcı Bilgileri", "_AA");
            };

            rmiAsilSaticiDegistir.Click += (s, e) =>
            {
                AliciSaticiDegistir("Asıl Satıcı Bilgileri", "_AS");
            };

            rmiIslemleriBaslatanAliciDegistir.Click += (s, e) =>
            {
                AliciSaticiDegistir("İşlemleri Başlatan Alıcı Bilgileri", "_IBA");
            };

            rmiIrsaliyeDurumunuGoster.Click += (s, e) =>
            {
                // Uses the first selected row. A DBNull status turns into an empty string through
                // ToString, so a document with no stored status message counts as waiting to be
                // sent.
                var row = gvListe.MasterTemplate.SelectedRows[0];
                if (row != null)
                {
                    var aciklama = row.Cells["BelgeDurumAciklamasi"].Value.ToString();

                    if (string.IsNullOrEmpty(aciklama))
                    {
                        MessageBox.Show("Gönderilmeyi bekliyor", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        var frm = new frmHatayiGoster(aciklama);
                        frm.ShowDialog();
                        frm.Dispose();
                    }

                }
            };

            rmiAciklamaEkle.Click += (s, e) =>
            {
                AciklamaEkle();
            };

            rmiHksKunyeNumarasi.Click += (s, e) =>
            {
                var frm = new frmHksKunyeNumarasi();

                // The dialog's two flags set the scope of the write and the value goes into the
                // line table's HksKunyeNumarasi column; Cancel changes nothing.
                if (frm.ShowDialog() == DialogResult.OK)
                    IrsaliyeDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.hksKunyeNumarasi, "HksKunyeNumarasi");
            };

            gvListe.KeyDown += (s, e) =>
              {
                  // Space toggles Secili only for master rows; line rows, whose Parent is a data
                  // row, are skipped. The change goes straight to the DataTable and the header
                  // checkbox is not resynced here.
                  if (e.KeyCode == Keys.Space && gvListe.CurrentRow.Index != -1 && !(gvListe.CurrentRow.Parent is GridViewDataRowInfo))
                  {
                      var ds = (gvListe.DataSource as DataTable).AsEnumerable();
                      DataRow dr = ds.Where(c => c.Field<int>("Id") == (int)gvListe.CurrentRow.Cells["Id"].Value).FirstOrDefault();
                      if ((bool)dr["Secili"])
                      {
                          dr["Secili"] = false;
                      }
                      else
                      {
                          dr["Secili"] = true;
                      }
                  }
              };

            btnGorunumuKaydet.Click += (s, e) =>
            {
                // Stores the current column order and sizes under the list type name; GridiDoldur
                // loads them back on each fill.
                GridKolonAyarlari.SaveColumn(ref gvListe, belgeListesiTipi.ToString());
            };

            btnIrsaliyeleriGonder.Click += (s, e) =>
            {
                List<DataRow> irsaliyeler;

                // DataTable.Select reads the table, not the grid view, so every row with Secili
                // true is sent, including rows hidden by a grid filter.
                irsaliyeler = (gvListe.MasterTemplate.DataSource as DataTable).Select("Secili = True").ToList();

                if (irsaliyeler == null || irsaliyeler.Count == 0)
                {
                    MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString());
                var aktifBaglanti = Classes.GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, 4);
                // The send stops when an active connection exists but has no eF_Dosyalar set. When
                // no active connection is found at all, null goes on to eIrsaliyeleriGonder.
                if(aktifBaglanti != null && aktifBaglanti.eF_Dosyalar==null )
                {
                    MessageBox.Show("e-İrsaliye dizayn dosyası tanımlı değil!\n\nÜrün erp ayarları sekmesinden dizayn tanımlayınız", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A DBNull or empty VknTckn_A on any ticked row swaps in the longer prompt, which
                // says those rows will be sent with the number shown in it.
                string aciklama = irsaliyeler.Where(x => x["VknTckn_A"].ToString() == null || x["VknTckn_A"].ToString() == "").FirstOrDefault() != null ? "VKN_TCKN bilgisi olmayan carilerin VKN_TCKN bilgisi '5555555555' ile gönderilecektir, emin misiniz ?" : "İrsaliyeler gönderilecek emin misiniz ?";
                var onay = MessageBox.Show(aciklama, Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (DialogResult.Yes == onay)
                {
                    Task.Factory.StartNew(() =>
                    {
                        // Form and grid reads and writes below run on the UI thread through
                        // ArayuzdeCalistir; the cross-thread check stays off for the progress
                        // BelgeIslemleri writes to this form.
                        CheckForIllegalCrossThreadCalls = false;
                        // The form stays disabled for the whole run; the connection failure,
                        // success and error paths each set Enabled back to true.
                        this.ArayuzdeCalistir(() => { Enabled = false; lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor"; });
                        connectorService eFaturaService = null;
                        try
                        {
                            // A failure to create the service client is logged and ends the task
                            // before any document is processed.
                            eFaturaService = Classes.GenelMethodlar.eFaturaServisGetir("", "");
                        }
                        catch (Exception ex)
                        {
                            this.ArayuzdeCalistir(() => { Enabled = true; lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!"; });
                            Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex);
                            return;
                        }

                        this.ArayuzdeCalistir(() => lblBilgilendirme.Text = "İşlem başlıyor");
                        try
                        {
                            DataTable belgeDetaylari = null;
                            this.ArayuzdeCalistir(() => belgeDetaylari = (gvListe.Templates[0].DataSource as DataTable));

                            var belgeIslemleri = new Classes.BelgeIslemleri();

                            belgeIslemleri.eFaturaService = eFaturaService;

                            belgeIslemleri.lanraVoEnt = lanraVoEnt;
                            // The firm is matched on the session user's Firma_Id; FirstOrDefault
                            // gives null when there is no match.
                            belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                            belgeIslemleri.birimKodlari = birimKodlari;
                            belgeIslemleri.dovizKodlari = dovizKodlari;
                            belgeIslemleri.belgeler = irsaliyeler;
                            belgeIslemleri.belgeDetaylari = belgeDetaylari;

                            // With belgeyiGoster false, eIrsaliyeleriGonder sends instead of only
                            // building XML for viewing; this form is passed in for the progress
                            // messages.
                            belgeIslemleri.belgeyiGoster = false;
                            belgeIslemleri.frmMessage = this;

                            // The returned list holds the Ids of the rows that were sent. Each of
                            // those grid rows is removed, leaving only failed or unsent ones,
                            // which HataliSatirlariBoya then paints.
                            var basariliSatirlar = belgeIslemleri.eIrsaliyeleriGonder(aktifBaglanti);
                            // Grid edits have to happen on the UI thread, so they are marshalled
                            // through Invoke when the task runs elsewhere; both branches do the
                            // same work.
                            if (gvListe.InvokeRequired)
                            {
                                gvListe.Invoke((MethodInvoker)delegate ()
                                {                                   
                                    for (int i = 0; i < basariliSatirlar.Count; i++)
                                        gvListe.Rows.Remove(gvListe.Rows.Where(x => (int)x.Cells["Id"].Value == basariliSatirlar[i]).FirstOrDefault());

                                    HataliSatirlariBoya();
                                });
                            }
                            else
                            {
                                for (int i = 0; i < basariliSatirlar.Count; i++)
                                    gvListe.Rows.Remove(gvListe.Rows.Where(x => (int)x.Cells["Id"].Value == basariliSatirlar[i]).FirstOrDefault());

                                HataliSatirlariBoya();
                            }

                            this.ArayuzdeCalistir(() =>
                            {
                                var gridViewRowCollection = gvListe.Rows;
                                // Counts the remaining rows and sums MalHizmetToplamTutari with
                                // two decimals in the current culture, for example 100.5 and 20
                                // give 120.50. Each value is cast to decimal, so that column has
                                // to hold decimals.
                                if (gridViewRowCollection != null && gridViewRowCollection.Count() > 0)
                                    pnlKayitBilgisi.Text = $"{gridViewRowCollection.Count()} adet irsaliye listelendi [ Toplam ödenecek tutar : {gridViewRowCollection.Sum(x => (decimal)x.Cells["MalHizmetToplamTutari"].Value).ToString("N2")} ]";
                                else
                                    pnlKayitBilgisi.Text = $"Listelenecek irsaliye bulunamadı!";

                                lblBilgilendirme.Text = "%100 işlem tamamlandı";
                            });
                            MessageBox.Show("İrsaliye gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            this.ArayuzdeCalistir(() => Enabled = true);
                        }
                        catch (Exception ex)
                        {
                            this.ArayuzdeCalistir(() => Enabled = true);
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                        }
                    });

                }

            };

            // Only DataRows whose Id appears among the master template's ChildRows, the rows it
            // currently lists, get the header's state. With 10 rows and a filter showing 3, only
            // those 3 change.
            cbTumunuSec.CheckStateChanged += (s, e) =>
            {
                if (fireCheckBox)
                {
                    var ds = (gvListe.MasterTemplate.DataSource as DataTable).AsEnumerable();
                    List<DataRow> drs = ds.Where(O => gvListe.MasterTemplate.ChildRows.Select(x => (int)x.Cells["Id"].Value).Contains(O.Field<int>("Id"))).ToList();
                    drs.ForEach(x => x["Secili"] = cbTumunuSec.Checked);
                }
            };
        }

        /// <summary>
        /// Syncs the header checkbox with the rows without running its handler. If the header is
        /// checked and any listed row is unchecked, the header is cleared. Otherwise, if no listed
        /// row differs from newValue, the header takes newValue. With no listed rows nothing
        /// happens.
        /// </summary>
        private void SetCheckBoxCheckedState(bool newValue)
        {

            if (gvListe.MasterTemplate.ChildRows.Count > 0)
            {
                if (cbTumunuSec.Checked && gvListe.MasterTemplate.ChildRows.FirstOrDefault(x => (bool)x.Cells["Secili"].Value == false) != null)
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

        private void HataliSatirlariBoya()
        {
            // Picks master rows that have a status message and whose status cell is not red yet.
            // That check keeps rows painted by an earlier send from being styled again.
            foreach (var row in gvListe.Rows.Where(R => !string.IsNullOrEmpty(R.Cells["BelgeDurumAciklamasi"].Value.ToString()) && R.Cells["BelgeDurumAciklamasi"].Style.BackColor != Color.Red))
            {
                foreach (GridViewCellInfo cell in row.Cells)
                {
                    // DrawFill and CustomizeFill both have to be set, or the grid's theme paints
                    // over the custom background and text colours.
                    cell.Style.DrawFill = true;

                    cell.Style.CustomizeFill = true;

                    cell.Style.BackColor = Color.Red;

                    cell.Style.ForeColor = Color.White;
                }
            }
        }

        private void AliciSaticiDegistir(string formBasligi, string uzanti)
        {

            // Selection comes from the Secili cells of the grid's master rows. With no ticked rows
            // the method warns and returns before any dialog opens.
            var documents = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

            if (documents == null || documents.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            try
            {
                var frm = new Forms.frmAliciSatici(formBasligi);

                GridViewRowInfo firstRow;
                // Only a single ticked document pre-fills the dialog with its twelve fields; with
                // several, the dialog opens empty and whatever it returns is written to all of
                // them.
                if (documents.Count == 1)
                {
                    firstRow = documents[0];

                    frm.vknTckn = firstRow.Cells["VknTckn" + uzanti].Value.ToString();
                    frm.unvan = firstRow.Cells["Unvan" + uzanti].Value.ToString();
                    frm.caddeSokak = firstRow.Cells["CaddeSokak" + uzanti].Value.ToString();
                    frm.binaAdi = firstRow.Cells["BinaAdi" + uzanti].Value.ToString();
                    frm.binaNumarasi = firstRow.Cells["BinaNumarasi" + uzanti].Value.ToString();
                    frm.semtIlce = firstRow.Cells["MahalleSemtIlce" + uzanti].Value.ToString();
                    frm.sehir = firstRow.Cells["Sehir" + uzanti].Value.ToString();
                    frm.postaKodu = firstRow.Cells["PostaKodu" + uzanti].Value.ToString();
                    frm.telefonNumarasi = firstRow.Cells["TelefonNumarasi" + uzanti].Value.ToString();
                    frm.faksNumarasi = firstRow.Cells["FaksNumarasi" + uzanti].Value.ToString();
                    frm.ePosta = firstRow.Cells["Eposta" + uzanti].Value.ToString();
                    frm.vergiDairesi = firstRow.Cells["VergiDairesi" + uzanti].Value.ToString();
                }
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    // OK writes the same twelve dialog values into the suffixed columns of every
                    // ticked row, through grid cells, so the bound DataRows change too.
                    foreach (var document in documents)
                    {
                        firstRow = document;
                        firstRow.Cells["VknTckn" + uzanti].Value = frm.vknTckn;
                        firstRow.Cells["Unvan" + uzanti].Value = frm.unvan;
                        firstRow.Cells["CaddeSokak" + uzanti].Value = frm.caddeSokak;
                        firstRow.Cells["BinaAdi" + uzanti].Value = frm.binaAdi;
                        firstRow.Cells["BinaNumarasi" + uzanti].Value = frm.binaNumarasi;
                        firstRow.Cells["MahalleSemtIlce" + uzanti].Value = frm.semtIlce;
                        firstRow.Cells["Sehir" + uzanti].Value = frm.sehir;
                        firstRow.Cells["PostaKodu" + uzanti].Value = frm.postaKodu;
                        firstRow.Cells["TelefonNumarasi" + uzanti].Value = frm.telefonNumarasi;
                        firstRow.Cells["FaksNumarasi" + uzanti].Value = frm.faksNumarasi;
                        firstRow.Cells["Eposta" + uzanti].Value = frm.ePosta;
                        firstRow.Cells["VergiDairesi" + uzanti].Value = frm.vergiDairesi;
                    }
                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }

        }

        private void IrsaliyeyiAc()
        {
            // Acts only when a data cell was clicked and the current cell sits on a master row, so
            // a double click on a line row or a header is ignored.
            if (satirIndex > -1 && (gvListe.CurrentCell.Parent == null || !(gvListe.CurrentCell.RowInfo.Parent is GridViewDataRowInfo)))
            {
                var kayit = (gvListe.MasterTemplate.SelectedRows)[0];
                if (kayit != null)
                {
                    var lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString());
                    var aktifBaglanti = Classes.GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, 4);
                    if (aktifBaglanti != null && aktifBaglanti.eF_Dosyalar == null)
                    {
                        MessageBox.Show("e-İrsaliye dizayn dosyası tanımlı değil!\n\nÜrün erp ayarları sekmesinden dizayn tanımlayınız", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    Classes.BelgeIslemleri belgeIslemleri = null;
                    // The wait form is created before the try and disposed on both the success and
                    // error paths, before the viewer or error log is shown.
                    LutfenBekleyiniz frmMessage = new LutfenBekleyiniz("İrsaliye xml'i oluşturuluyor, lütfen bekleyiniz");
                    try
                    {
                        // Makes sure the Tmp folder under the system folder exists, since the
                        // generated XML is saved there.
                        if (!Directory.Exists(Ayarlar.efeSistemKlasorYolu + "\\Tmp"))
                        {
                            Directory.CreateDirectory(Ayarlar.efeSistemKlasorYolu + "\\Tmp");
                        }
                        var ds = (gvListe.MasterTemplate.DataSource as DataTable).AsEnumerable();
                        // Collects every master DataRow with the clicked row's IrsaliyeNumarasi,
                        // so documents sharing a number are handed over together.
                        var belgeler = ds.Where(x => x["IrsaliyeNumarasi"].ToString() == kayit.Cells["IrsaliyeNumarasi"].Value.ToString()).ToList();
                        var belgeDetaylari = (gvListe.Templates[0].DataSource as DataTable);

                        belgeIslemleri = new Classes.BelgeIslemleri();

                        belgeIslemleri.lanraVoEnt = lanraVoEnt;
                        belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                        belgeIslemleri.birimKodlari = birimKodlari;
                        belgeIslemleri.dovizKodlari = dovizKodlari;
                        belgeIslemleri.belgeler = belgeler;
                        belgeIslemleri.belgeDetaylari = belgeDetaylari;

                        // belgeyiGoster true makes the send routine build XML into xmlIcerik for
                        // display. No eFaturaService is assigned on this path.
                        belgeIslemleri.belgeyiGoster = true;
                        belgeIslemleri.eIrsaliyeleriGonder(aktifBaglanti);

                        // BelgeIslemleri reports failure through its exception property instead of
                        // throwing. This empty exception only jumps to the catch, which swaps in
                        // the stored one for logging.
                        if (belgeIslemleri.exception != null)
                            throw new Exception();

                        // A new Guid names each file, so repeated views write separate files and
                        // never overwrite one that is open.
                        var gecici = Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + Guid.NewGuid().ToString() + ".xml";

                        var xmldoc = new XmlDocument();
                        // Assigning InnerXml parses the content; malformed XML throws into the
                        // catch and is logged with the document number.
                        xmldoc.InnerXml = belgeIslemleri.xmlIcerik;
                        xmldoc.Save(gecici);
                        var frm = new Forms.frmBelgeyiGoster(belgeListesiTipi, null);
                        frm.xmlDosyaYolu = gecici;
                        frmMessage.Dispose();
                        frm.ShowDialog();
                        frm.Dispose();

                    }
                    catch (Exception ex)
                    {
                        frmMessage.Dispose();
                        if (belgeIslemleri != null && belgeIslemleri.exception != null)
                            ex = belgeIslemleri.exception;
                        Logger.WriteLineError(true, "IrsaliyeNumarası : " + kayit.Cells["IrsaliyeNumarasi"].Value.ToString(), ex);
                    }
                }
            }
        }

        void TakvimleriAyarla()
        {
            //irsaliyeTakvimleri
            DateTime dtNow = DateTime.Now;

            dtpIssueDateStartTime.Value = dtNow.Date;
            // Start is today at 00:00:00 and end is one millisecond before tomorrow, 23:59:59.999,
            // so the default range covers the whole current day.
            dtpIssueDateEndTime.Value = dtNow.Date.AddDays(1).AddMilliseconds(-1);

            dtpIssueDateStartTime.Opening += new CancelEventHandler(DateTimePicker_Opening);
            dtpIssueDateStartTime.Closed += new RadPopupClosedEventHandler(DateTimePicker_Closed);
            dtpIssueDateEndTime.Opening += new CancelEventHandler(DateTimePicker_Opening);
            dtpIssueDateEndTime.Closed += new RadPopupClosedEventHandler(DateTimePicker_Closed);

        }

        /// <summary>
        /// Shared by both pickers: it saves the hour, minute and second shown when the popup opens.
        /// </summary>
        private void DateTimePicker_Opening(object sender, CancelEventArgs e)
        {
            RadDateTimePicker dateTime = (RadDateTimePicker)sender;
            saat = dateTime.Value.Hour;
            dakika = dateTime.Value.Minute;
            saniye = dateTime.Value.Second;
        }

        private void DateTimePicker_Closed(object sender, RadPopupClosedEventArgs args)
        {
            RadDateTimePicker dateTime = (RadDateTimePicker)sender;
            // Rebuilds the value from the picked day plus the saved time. Milliseconds are
            // dropped, so after a pick the default end time 23:59:59.999 becomes 23:59:59.000.
            dateTime.Value = new DateTime(dateTime.Value.Year, dateTime.Value.Month, dateTime.Value.Day, saat, dakika, saniye);
        }

        /// <summary>
        /// Reloads the unit and currency codes, asks BelgeIslemleri for e-Irsaliye documents
        /// between the two picker values, fills the grid, updates the summary and clears the header
        /// checkbox. It runs from the constructor and from btnAra. If it fails before GridiDoldur,
        /// the grid keeps its earlier contents and the error is logged.
        /// </summary>
        private void FormuHazirla()
        {
            LutfenBekleyiniz frmMessage = new LutfenBekleyiniz("ERP'den irsaliyeler alınıyor, lütfen bekleyiniz...");
            try
            {
                var lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString());
                birimKodlari = lanraVoEnt.eF_Firma_Birim_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).ToList();
                dovizKodlari = lanraVoEnt.ef_Firma_Doviz_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).ToList();

                var belgeIslemleri = new Classes.BelgeIslemleri();
                belgeIslemleri.lanraVoEnt = lanraVoEnt;
                belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                belgeIslemleri.urunTipi = UrunTipleri.eIrsaliye;
                belgeIslemleri.baslangicZamani = dtpIssueDateStartTime.Value;
                belgeIslemleri.bitisZamani = dtpIssueDateEndTime.Value;

                belgeIslemleri.frmPleaseWait = frmMessage;

                // Item1 is the master table of documents and Item2 the line table; GridiDoldur
                // binds them in that order.
                Tuple<DataTable, DataTable> Result = belgeIslemleri.ErpdenIrsaliyeleriAl();

                GridiDoldur(Result);

                var gridViewRowCollection = gvListe.Rows;
                if (gridViewRowCollection != null && gridViewRowCollection.Count() > 0)
                    pnlKayitBilgisi.Text = $"{gridViewRowCollection.Count()} adet irsaliye listelendi [ Toplam ödenecek tutar : {gridViewRowCollection.Sum(x => (decimal)x.Cells["MalHizmetToplamTutari"].Value).ToString("N2")} ]";
                else
                    pnlKayitBilgisi.Text = $"Listelenecek irsaliye bulunamadı!";

                // Fresh rows come in unticked, so the header is cleared to match without letting
                // its handler write to every row.
                fireCheckBox = false;
                cbTumunuSec.Checked = false;
                fireCheckBox = true;

                frmMessage.Dispose();

            }
            catch (Exception ex)
            {
                frmMessage.Dispose();
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        void GridiDoldur(Tuple<DataTable, DataTable> Result)
        {
            // A new child template is made on every fill; clearing Relations and Templates first
            // keeps child templates from piling up across reloads, so Templates[0] is always this
            // one.
            GridViewTemplate child = new GridViewTemplate();


            gvListe.DataSource = Result.Item1;
            child.DataSource = Result.Item2;

            gvListe.Relations.Clear();
            gvListe.MasterTemplate.Templates.Clear();
            gvListe.MasterTemplate.Templates.Add(child);

            GridViewRelation relation = new GridViewRelation(gvListe.MasterTemplate);
            relation.ChildTemplate = child;
            // Lines appear under the master row whose IrsaliyeNumarasi matches theirs; both tables
            // need that column.
            relation.ParentColumnNames.Add("IrsaliyeNumarasi");
            relation.ChildColumnNames.Add("IrsaliyeNumarasi");
            gvListe.Relations.Add(relation);

            gvListe.MasterTemplate.Columns["Secili"].HeaderText = "";
            gvListe.MasterTemplate.Columns["Id"].IsVisible = false;
            gvListe.MasterTemplate.Columns["BelgeDurumAciklamasi"].IsVisible = false;

            gvListe.MasterTemplate.Columns["ErpIrsaliyeId"].HeaderText = "Erp No";
            gvListe.MasterTemplate.Columns["ErpBelgeNumarasi"].HeaderText = "Erp Belge No";
            gvListe.MasterTemplate.Columns["EtiketOlusturulmaTarihi_A"].HeaderText = "Alıcı Etiket Tarihi";
            gvListe.MasterTemplate.Columns["Etiket_A"].HeaderText = "Alıcı Etiket";
            gvListe.MasterTemplate.Columns["VknTckn_A"].HeaderText = "Alıcı Vkn/Tckn";
            gvListe.MasterTemplate.Columns["Unvan_A"].HeaderText = "Alıcı Adı";
            gvListe.MasterTemplate.Columns["CaddeSokak_A"].HeaderText = "Alıcı Sokak";
            gvListe.MasterTemplate.Columns["BinaAdi_A"].HeaderText = "Alıcı Bina Adı";
            gvListe.MasterTemplate.Columns["BinaNumarasi_A"].HeaderText = "Alıcı Bina No";
            gvListe.MasterTemplate.Columns["MahalleSemtIlce_A"].HeaderText = "Alıcı İlçe";
            gvListe.MasterTemplate.Columns["Sehir_A"].HeaderText = "Alıcı İl";
            gvListe.MasterTemplate.Columns["PostaKodu_A"].HeaderText = "Alıcı Posta Kodu";
            gvListe.MasterTemplate.Columns["TelefonNumarasi_A"].HeaderText = "Alıcı Telefon";
            gvListe.MasterTemplate.Columns["FaksNumarasi_A"].HeaderText = "Alıcı FaksNumarasi";
            gvListe.MasterTemplate.Columns["Eposta_A"].HeaderText = "Alıcı Eposta";
            gvListe.MasterTemplate.Columns["VergiDairesi_A"].HeaderText = "Alıcı Vergi Dairesi";
            gvListe.MasterTemplate.Columns["MusteriKodu_A"].HeaderText = "Alıcı Müşteri Kodu";
            gvListe.MasterTemplate.Columns["IrsaliyeProfili"].HeaderText = "İrsaliye Profili";
            gvListe.MasterTemplate.Columns["IrsaliyeTipi"].HeaderText = "İrsaliye Tipi";
            gvListe.MasterTemplate.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
            gvListe.MasterTemplate.Columns["IrsaliyeTarihi"].HeaderText = "İrsaliye Tarihi";
            gvListe.MasterTemplate.Columns["SiparisNumarasi"].HeaderText = "Sipariş Numarası";
            gvListe.MasterTemplate.Columns["SiparisTarihi"].HeaderText = "Sipariş Tarihi";
            gvListe.MasterTemplate.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
            gvListe.MasterTemplate.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["Not1"].HeaderText = "Not1";
            gvListe.MasterTemplate.Columns["Not2"].HeaderText = "Not2";
            gvListe.MasterTemplate.Columns["Not3"].HeaderText = "Not3";
            gvListe.MasterTemplate.Columns["Not4"].HeaderText = "Not4";
            gvListe.MasterTemplate.Columns["Not5"].HeaderText = "Not5";
            gvListe.MasterTemplate.Columns["ParaBirimi"].HeaderText = "Para Birimi";
            gvListe.MasterTemplate.Columns["DovizKuru"].HeaderText = "Döviz-TL Kur";
            gvListe.MasterTemplate.Columns["SaticiMusteriNumarasi"].HeaderText = "Müşteri No";


            // Every master column is made read-only first and Secili is opened again right after,
            // so it stays the only editable column; reversing these steps would lock the
            // checkboxes.
            foreach (GridViewDataColumn c in gvListe.MasterTemplate.Columns)
            {
                c.ReadOnly = true;
            }

            gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;

            int columnCount;
            // The saved layout for the list type is applied before BestFitColumns, and Secili's
            // width is set last so that best-fitting does not override it.
            GridKolonAyarlari.SaveAndGetColumnArrangementXmlFile("OpenDocument", out columnCount, ref gvListe, belgeListesiTipi.ToString());

            gvListe.MasterTemplate.BestFitColumns();

            gvListe.MasterTemplate.Columns["Secili"].Width = 80;

            belgeListesiTipi = ListeTipleri.EirsaliyeErpListe;

            gvListe.Templates[0].Columns["Id"].IsVisible = false;
            gvListe.Templates[0].Columns["IrsaliyeNumarasi"].IsVisible = false;
            gvListe.Templates[0].Columns["ErpIrsaliyeId"].IsVisible = false;
            gvListe.Templates[0].Columns["IrsaliyeNumarasi"].IsVisible = false;
            gvListe.Templates[0].Columns["IrsaliyeTarihi"].IsVisible = false;
            gvListe.Templates[0].Columns["MalHizmetAdi"].HeaderText = "Mal Hizmet";
            gvListe.Templates[0].Columns["MalHizmetMiktar"].HeaderText = "Miktar";
            gvListe.Templates[0].Columns["BirimKodu"].HeaderText = "Birim";
            gvListe.Templates[0].Columns["BirimFiyat"].HeaderText = "Birim Fiyat";
            gvListe.Templates[0].Columns["MalHizmetTutari"].HeaderText = "Mal Hizmet Tutarı";
            gvListe.Templates[0].Columns["SatirNotu"].HeaderText = "Satır Notu";
            gvListe.Templates[0].Columns["SatirAciklamasi"].HeaderText = "Satır Açıklaması";
            gvListe.Templates[0].Columns["SaticiSatirAciklamasi"].HeaderText = "Satıcı Satır Açıklaması";
            gvListe.Templates[0].Columns["UreticiSatirAciklamasi"].HeaderText = "Satıcı Ürün Barkodu";
            gvListe.Templates[0].Columns["AliciSatirAciklamasi"].HeaderText = "Alıcı Satır Açıklaması";
            gvListe.Templates[0].Columns["HksKunyeNumarasi"].HeaderText = "Hal Künye Numarası";

            // The line template is read-only with no new-row line or cell and header context
            // menus, so line values change only through IrsaliyeDetayIslemleri.
            gvListe.Templates[0].AllowAddNewRow = false;
            gvListe.Templates[0].AllowCellContextMenu = false;
            gvListe.Templates[0].AllowColumnHeaderContextMenu = false;
            gvListe.Templates[0].ReadOnly = true;

            gvListe.Templates[0].BestFitColumns();



        }

        /// <summary>
        /// Writes deger into column kolon of the line DataTable. If seciliSatirlaraUygula is true
        /// it wins, and only the selected lines of the current document are written. Otherwise
        /// tumSatirlaraUygula writes every line of that document. With neither flag set, only the
        /// current line, found by Id, is written.
        /// </summary>
        void IrsaliyeDetayIslemleri(bool tumSatirlaraUygula, bool seciliSatirlaraUygula, string deger, string kolon)
        {
            try
            {

                var belgeNo = gvListe.CurrentRow.Cells["IrsaliyeNumarasi"].Value;
                var belgeDetaylari = (gvListe.Templates[0].DataSource as DataTable);

                if (seciliSatirlaraUygula)
                {
                    // The filter is built by concatenation, for example IrsaliyeNumarasi = 'A123'.
                    // The join matches boxed Id values with object equality, which compares the
                    // int values, so each selected line meets its DataRow.
                    var list = belgeDetaylari.Select("IrsaliyeNumarasi = '" + belgeNo + "'").Join(gvListe.Templates[0].Rows.Where(x => x.IsSelected == true).Select(x => x.Cells["Id"].Value),
                        r1 => r1["Id"],
                        r2 => r2,
                        (r1, r2) => r1).ToList();

                    list.ForEach(x => x[kolon] = deger);
                }
                else if (tumSatirlaraUygula)
                {
                    var list = belgeDetaylari.Select("IrsaliyeNumarasi = '" + belgeNo + "'").ToList();

                    list.ForEach(x => x[kolon] = deger);
                }
                else
                {
                    // Select by the current row's Id and [0] take the first match; Id identifies
                    // one line.
                    belgeDetaylari.Select("Id = " + gvListe.CurrentRow.Cells["Id"].Value)[0][kolon] = deger;
                }

                MessageBox.Show("İşlem tamamlandı", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        void IrsaliyeSenaryosunuDegistir()
        {
            // Uses the same ticked-row test as the other bulk edits and stops with a warning when
            // nothing is ticked.
            var documents = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

            if (documents == null || documents.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var frm = new frmUrunSenaryo(UrunTipleri.eIrsaliye);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Writes the chosen profile into IrsaliyeProfili of every ticked row through
                    // the grid cells; the dialog is disposed on both OK and Cancel.
                    documents.ForEach(x => x.Cells["IrsaliyeProfili"].Value = frm.urunSenaryo);
                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                }
            }
            frm.Dispose();

        }

        void IrsaliyeTipiniDegistir()
        {
            var documents = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

            if (documents == null || documents.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var frm = new frmUrunTipleri(UrunTipleri.eIrsaliye);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Writes the dialog's faturaTipi value into IrsaliyeTipi of every ticked row;
                    // the dialog is disposed on both outcomes.
                    documents.ForEach(x => x.Cells["IrsaliyeTipi"].Value = frm.faturaTipi);
                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                }
            }
            frm.Dispose();

        }

        void AciklamaEkle()
        {
            var documents = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

            if (documents == null || documents.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var frm = new frmAciklamaEkle();
            // Only a single ticked document pre-fills the dialog from its Not5 cell; with several,
            // the text entered replaces Not5 on all of them.
            if (documents.Count == 1)
            {
                frm.aciklama = documents[0].Cells["Not5"].Value.ToString();
            }
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Not5 is the column this action edits; the new text replaces the old value
                    // instead of being added to it.
                    documents.ForEach(x => x.Cells["Not5"].Value = frm.aciklama);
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
