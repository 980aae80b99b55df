/*
 * Lists the sent eSMM receipts in a shared grid control and adds this list's actions: sending to
 * the ERP and updating ERP status. The constructor builds the grid, wires the handlers and, for
 * Luca, loads period choices from a local XML file into a drop-down. That drop-down then gates
 * sending. Updating status runs on a background task and walks the chosen invoices, or a 60-day
 * fallback set, running an ERP query for each one. It saves a flag per invoice, reports progress
 * to the grid's label and bar, and disables the status button for the whole run.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading.Tasks;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using selveLin.Classes;
using System.IO;
using System.Data;
using selveLin.Tools;
using selveLin.ErpClasses;

namespace selveLin.eSMM
{
    public partial class frmEsmmGonderilenListe : RadForm
    {
        #region Degiskenler
        /// <summary>
        /// Form-wide entity context handed to the Luca and Mikrokom send calls; the status update
        /// builds its own separate context instead of using this one.
        /// </summary>
        selveLin.Tools.Entities lanraVoEnt = new selveLin.Tools.Entities(Ayarlar.EntityConnectionString(""));
        #endregion

        public frmEsmmGonderilenListe()
        {
            // Everything below runs while the wait dialog is shown; the dialog is disposed when
            // the constructor ends, including on the early returns.
            using (selveLin.Classes.LutfenBekleyiniz frm = new selveLin.Classes.LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                InitializeComponent();

                ucGonderilenFatura.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EsmmGonderilenListe;
                
                // The grid's own handlers and preparation run before this form's EventleriOlustur,
                // which looks up controls inside the grid by name.
                ucGonderilenFatura.EventleriOlustur();
                ucGonderilenFatura.FormuHazirla();

                EventleriOlustur();

                ThemeName = selveLin.Classes.Ayarlar.SilverTheme;

                // Only the Luca ERP needs the period panel; other ERPs skip all of the XML
                // loading.
                if (selveLin.Classes.Ayarlar.EsmmErpAdi == ErpTipleri.Luca.ToString())
                {
                    if (!string.IsNullOrEmpty(selveLin.Classes.Ayarlar.EsmmFirmaKodu))
                    {
                        frm.SetValues("Luca dönem bilgileri yükleniyor, lütfen bekleyiniz...");
                        RadPanel pnlDonem = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["pnlDonem"] as RadPanel;
                        pnlDonem.Visible = true;
                        // If this file is missing, no error is shown and the drop-down keeps no
                        // data source; the send handler then refuses with its period warning.
                        string lucaDonemBilgisiFilePath = "C:\\Luca_Offline_Yerel\\SD.xml";
                        if (System.IO.File.Exists(lucaDonemBilgisiFilePath))
                        {
                            all sirketBilgileri = null;
                            using (StreamReader reader = new StreamReader(lucaDonemBilgisiFilePath, Encoding.Default))
                            {
                                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(all));
                                // The XML root is deserialised into the all type, whose s_sections
                                // list holds the companies and their donems.
                                sirketBilgileri = (all)xmlSerializer.Deserialize(reader);

                                if (sirketBilgileri == null)
                                {
                                    frm.Hide();
                                    MessageBox.Show("Şirket bilgilerine ulaşılamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }

                            // The configured company code must match one of the section ids;
                            // otherwise the user is told the code is wrong and setup stops here.
                            if (sirketBilgileri.s_sections.Select(x => x.id).Contains(Ayarlar.EsmmFirmaKodu))
                            {
                                RadDropDownList drpDonem = (pnlDonem.Controls["drpDonem"] as RadDropDownList);
                                drpDonem.DropDownStyle = RadDropDownStyle.DropDownList;
                                drpDonem.ValueMember = "Id";
                                drpDonem.DisplayMember = "Donem";
                                // The lookup cannot return null because the id was found just
                                // above; each period becomes a row with Id and Donem columns.
                                var dataSource = sirketBilgileri.s_sections.FirstOrDefault(x => x.id == selveLin.Classes.Ayarlar.EsmmFirmaKodu).donems.Select(x => new { Id = x.id, Donem = x.Name }).CopyToDataTable();
                                // A placeholder row with Id -1 is put at index 0, so index 0
                                // always means no period chosen; both the change handler and the
                                // send check rely on this.
                                DataRow row = dataSource.NewRow();
                                row["Id"] = -1;
                                row["Donem"] = "Dönem Seçiniz...";
                                dataSource.Rows.InsertAt(row, 0);
                                drpDonem.DataSource = dataSource;
                                drpDonem.SelectedIndexChanged += delegate (object s, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
                                {
                                    // Skips the placeholder at index 0.
                                    if (drpDonem.SelectedIndex > 0)
                                    {
                                        // The chart-of-accounts file name is the company code
                                        // joined to the selected period id; the user is only
                                        // warned if it is missing, and nothing else is changed.
                                        string jntFilePath = "C:\\Luca_Offline_Yerel\\hp" + selveLin.Classes.Ayarlar.EsmmFirmaKodu + drpDonem.SelectedValue.ToString() + ".xml";
                                        if (!System.IO.File.Exists(jntFilePath))
                                        {
                                            frm.Hide();
                                            MessageBox.Show("Şirket : " + selveLin.Classes.Ayarlar.EsmmFirmaKodu + "\nDönem : " + drpDonem.SelectedItem.Text + "\n\nBilgilerine sahip hesap planı bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                };
                            }
                            else
                            {
                                frm.Hide();
                                MessageBox.Show("Ürün erp ayarları alanında firma kodu yanlış girilmiş.!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                    else
                    {
                        frm.Hide();
                        MessageBox.Show("Ürün erp ayarları alanında firma kodu dolu olmalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
        }

        #region Eventler

        /// <summary>
        /// Wires this form's extra behaviour onto controls inside the grid, found by name.
        /// </summary>
        private void EventleriOlustur()
        {
            // The designer declares this field but never creates it; it is filled here, and must
            // be before any call that enables or disables the button.
            btnErpDurumGuncelle = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["btnErpDurumGuncelle"] as RadButton;
            btnErpDurumGuncelle.Click += (s, e) => { ErpDurumGuncelle(); };

            var gvDocumentList = ucGonderilenFatura.Controls["gvListe"] as RadGridView;

            RadSplitButton btnIslemler = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            RadMenuItem rmiSendToErp = btnIslemler.Items["rmiSendToErp"] as RadMenuItem;
            // Clears existing shortcuts so that Ctrl+S is the only shortcut bound to this item.
            rmiSendToErp.Shortcuts.Clear();
            rmiSendToErp.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.S));
            rmiSendToErp.Click += delegate
            {
                // Sending is refused when the setting that allows sending eSMMs to the ERP is off.
                if (!Ayarlar.EsmmlerinErpyeAktarilmasiAktifMi)
                {
                    MessageBox.Show("Erpye aktarılma ayarı kapalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (selveLin.Classes.Ayarlar.EsmmErpAdi == ErpTipleri.Luca.ToString())
                {
                    RadDropDownList drpDonem = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["pnlDonem"].Controls["drpDonem"] as RadDropDownList;
                    // Sending is blocked when the drop-down was never filled, is empty, or still
                    // shows the placeholder at index 0.
                    if (drpDonem.DataSource == null || drpDonem.Items == null || drpDonem.Items.Count == 0 || drpDonem.SelectedIndex == 0)
                    {
                        MessageBox.Show("Dönem Seçmelisiniz!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    Luca luca = new Luca();
                    // For Luca, the selected period id is passed to the transfer.
                    luca.SatisMuhasebeFisleriniAktar(ucGonderilenFatura, lanraVoEnt, this, gvDocumentList, drpDonem.SelectedValue.ToString(), Classes.UrunTipleri.eSMM);
                }
                else if (Ayarlar.EsmmErpAdi == ErpTipleri.Mikrokom.ToString())
                {
                    Mikrokom fatura = new Mikrokom();
                    // For Mikrokom, a fixed document-type text is passed where Luca gets the
                    // period id.
                    fatura.SatisMuhasebeFisleriniAktar(ucGonderilenFatura, lanraVoEnt, this, gvDocumentList, "E-ARSIV FATURA", Classes.UrunTipleri.eSMM);
                }
                else
                    MessageBox.Show("Erp gönderim fonksiyonu henüz tamamlanmamıştır.", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            };

            // The grid's progress bar and label are made visible so the status update can report
            // into them.
            ProgressBar pbBilgilendirme = (ucGonderilenFatura.Controls["pbBilgilendirme"] as ProgressBar);
            pbBilgilendirme.Visible = true;
            var lblBilgilendirme = ucGonderilenFatura.Controls["lblBilgilendirme"] as RadLabel;
            lblBilgilendirme.Visible = true;
        }

        #endregion

        #region Metodlar

        /// <summary>
        /// Asks for confirmation, then runs the status update on a background task that is not
        /// awaited, so the form stays responsive.
        /// </summary>
        private void ErpDurumGuncelle()
        {
            DialogResult dResult = MessageBox.Show("Erp'de fatura durumları güncellenecek\nemin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dResult == DialogResult.Yes)
            {
                Task taskSearch = Task.Factory.StartNew(delegate ()
                {
                    Control.CheckForIllegalCrossThreadCalls = false;
                    ErpFaturaDurumlariniGuncelle();
                    // After the update, the grid is refilled through ArayuzdeCalistir so the new
                    // flags show.
                    this.ArayuzdeCalistir(() => ucGonderilenFatura.GridiDoldur());
                    MessageBox.Show("Erp'de fatura durumları güncelleme\nişlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
            }
        }

        /// <summary>
        /// Enables or disables the status button from any thread, re-invoking itself on the UI
        /// thread when called from the background task.
        /// </summary>
        public void ErpDurumGuncelleButonuAktiflestirme(bool IsEnabled)
        {
            // Does nothing once the button has been disposed, for example after the form has
            // closed.
            if (!btnErpDurumGuncelle.IsDisposed)
            {
                if (InvokeRequired)
                {
                    System.Windows.Forms.MethodInvoker del = delegate { ErpDurumGuncelleButonuAktiflestirme(IsEnabled); };
                    Invoke(del);
                }
                else
                {
                    btnErpDurumGuncelle.Enabled = IsEnabled;
                }
            }
        }

        /// <summary>
        /// Runs the ERP query for each chosen invoice, records in
        /// Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi whether it affected rows, and reports
        /// progress.
        /// </summary>
        public void ErpFaturaDurumlariniGuncelle()
        {
            // Skips the run while the button is disabled, which is how it stays during a run.
            if (btnErpDurumGuncelle.Enabled)
            {
                try
                {
                    ErpDurumGuncelleButonuAktiflestirme(false);
                    RadLabel lblBilgilendirme = ucGonderilenFatura.Controls["lblBilgilendirme"] as RadLabel;
                    ProgressBar pbBilgilendirme = (ucGonderilenFatura.Controls["pbBilgilendirme"] as ProgressBar);
                    this.ArayuzdeCalistir(() =>
                    {
                        lblBilgilendirme.Text = "İşlem başlıyor";
                        pbBilgilendirme.Value = 0;
                    });
                    try
                    {
                        List<int> idListesi = new List<int>();
                        // Takes the Id of each grid row whose Secili cell is true.
                        this.ArayuzdeCalistir(() => idListesi = (ucGonderilenFatura.Controls["gvListe"] as RadGridView).Rows.Where(c => (bool)c.Cells["Secili"].Value).Select(x => (int)x.Cells["Id"].Value).ToList());
                        int sayi = 0;
                        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));
                        List<eF_Gonderilen_Faturalar> faturalar = null;
                        // Ticked rows win; with none ticked, the fallback query below picks the
                        // invoices instead.
                        if (idListesi != null && idListesi.Count() > 0)
                        {
                            faturalar = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => idListesi.Contains(c.Id)).ToList();
                        }
                        else
                        {
                            // The fallback takes this firm's eSMM invoices with status Gonderildi,
                            // added within 60 days of the database date, whose query flag is null
                            // or 0; rows already flagged 1 are not retried.
                            DateTime TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                            faturalar = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Urun_Id == (int)UrunTipleri.eSMM && c.Durum_Kodu == (int)FaturaDurumTipleri.Gonderildi && c.Eklenme_Tarihi >= TwoMonth && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0).ToList();
                        }

                        // One helper is set up once and reused; only the invoice and the query
                        // text change each time through the loop.
                        DBHelper dbHelper = new DBHelper();
                        dbHelper.lanraVoEnt = lanraVoEnt;
                        dbHelper.baglantiTipi = Classes.Ayarlar.EsmmErpBaglantiTipi;
                        dbHelper.connectionString = Ayarlar.ErpEsmmSQLConnectionString("");
                        foreach (var fat in faturalar)
                        {
                            try
                            {
                                sayi++;
                                dbHelper.eSMM = fat;
                                // The query text is built by the helper from the current invoice.
                                dbHelper.sorgu = dbHelper.eSMMFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                                // Rows affected above zero marks the invoice as done (1); zero
                                // affected rows or an exception stores 0, so the fallback set
                                // picks it up again next time.
                                if (dbHelper.ErpExecuteNonQuery(false) > 0)
                                {
                                    if (Ayarlar.EsmmFaturaNumaralariniKonnektorAyarlasin && !string.IsNullOrEmpty(Ayarlar.EsmmErpFaturaNumarasiCekmeSorgusu))
                                    {
                                        // Fills the placeholders in the configured number-lookup
                                        // query with the company code, the period code and this
                                        // invoice's ERP id.
                                        dbHelper.sorgu = Ayarlar.EsmmErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", selveLin.Classes.Ayarlar.EsmmFirmaKodu).Replace("#DonemKodu#", selveLin.Classes.Ayarlar.EsmmDonemKodu).Replace("#ErpFaturaId#", fat.Erp_Fatura_Id);
                                        string faturaNumarasi = (string)dbHelper.ErpExecuteScalar();
                                        // The ERP number is stored only when the number read back
                                        // equals the local invoice number.
                                        if (faturaNumarasi == fat.Fatura_Numarasi)
                                            fat.Erp_Fatura_Numarasi = fat.Fatura_Numarasi;
                                    }
                                    fat.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                }
                                else
                                    fat.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                            }
                            catch (Exception ex)
                            {
                                if (fat != null)
                                {
                                    fat.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                                }
                            }
                            // Saves after every invoice, so flags set before a later failure are
                            // kept.
                            lanraVoEnt.SaveChanges();
                            this.ArayuzdeCalistir(() =>
                            {
                                // Integer percent of invoices processed so far; with 3 invoices it
                                // shows 33, 66, then 100. The count cannot be zero inside the
                                // loop.
                                lblBilgilendirme.Text = "%" + (sayi * 100 / faturalar.Count).ToString();
                                pbBilgilendirme.Value = (sayi * 100) / faturalar.Count;
                            });
                        }
                        this.ArayuzdeCalistir(() =>
                        {
                            lblBilgilendirme.Text = "%100 işlem tamamlandı";
                            pbBilgilendirme.Value = 100;
                        });
                    }
                    catch (Exception ex)
                    {
                        // Any failure outside a single invoice is logged and ends the loop, and
                        // control still reaches the re-enable below.
                        Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                    }
                    // The button is re-enabled after success or a caught failure inside the run.
                    ErpDurumGuncelleButonuAktiflestirme(true);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                }
            }
        }

        #endregion
    }
}
