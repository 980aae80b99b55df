/*
 * Hosts the shared grid control set up for the archive list of sent e-SMM receipts, finds that
 * control's inner buttons, labels and grid by control name, and adds handlers for two ERP
 * operations. Export to ERP picks an exporter class from the configured ERP name and hands it the
 * grid, the form and the entity context. The status update runs on a background task: it gathers
 * the ticked grid rows, or falls back to a 60-day query, runs the configured ERP query for each
 * record, stores a success flag, and shows progress in the control's label and progress bar. While
 * a run is active, the update button stays disabled, so a second click cannot start another run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using selveLin.Tools;
using System.Threading.Tasks;
using selveLin.Classes;
using selveLin.ErpClasses;
using System.Data;

namespace selveLin.eSMM
{
    public partial class frmEsmmGonderilenListeArsiv : RadForm
    {
        /// <summary>
        /// Assigned in EventleriOlustur; ErpDurumGuncelleButonuAktiflestirme and
        /// ErpFaturaDurumlariniGuncelle use it, so they can only run after the constructor has
        /// finished.
        /// </summary>
        private RadButton btnErpDurumGuncelle;
        /// <summary>
        /// Passed to the ERP exporters; the status update opens its own context instead.
        /// </summary>
        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));

        /// <summary>
        /// The form's own EventleriOlustur runs after the control's EventleriOlustur and
        /// FormuHazirla, and all of the setup sits inside the wait dialog.
        /// </summary>
        public frmEsmmGonderilenListeArsiv()
        {
            using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                InitializeComponent();
                ucGonderilenFaturaArsiv.BelgeListesiTipi = ListeTipleri.EsmmGonderilenListeArsiv;
                ucGonderilenFaturaArsiv.EventleriOlustur();
                ucGonderilenFaturaArsiv.FormuHazirla();
                EventleriOlustur();
                base.ThemeName = Ayarlar.SilverTheme;
            }
        }

        private void EventleriOlustur()
        {
            // The control's children are looked up by Name string, so renaming one inside
            // ucCommonGrid makes the cast return null and the next lines throw.
            RadGridView gvDocumentList = ucGonderilenFaturaArsiv.Controls["gvListe"] as RadGridView;
            RadSplitButton btnIslemler = ucGonderilenFaturaArsiv.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;

            // Clear then Add replaces any existing shortcut rather than stacking a second one:
            // Ctrl+N for PDF download, Ctrl+P for print.
            btnIslemler.Items["rmiDownloadPdf"].Shortcuts.Clear();
            btnIslemler.Items["rmiDownloadPdf"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.N));

            btnIslemler.Items["rmiPrint"].Shortcuts.Clear();
            btnIslemler.Items["rmiPrint"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.P));

            btnErpDurumGuncelle = ucGonderilenFaturaArsiv.Controls["pnlProcessMain"].Controls["btnErpDurumGuncelle"] as RadButton;
            btnErpDurumGuncelle.Click += (s, e) => { ErpDurumGuncelle(); };

            RadMenuItem rmiSendToErp = btnIslemler.Items["rmiSendToErp"] as RadMenuItem;
            rmiSendToErp.Shortcuts.Clear();
            rmiSendToErp.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.S));
            // The grid captured here is the grid handed to the exporter on every click.
            rmiSendToErp.Click += (s, e) => { ErpyeAktar(gvDocumentList); };

            // Made visible because ErpFaturaDurumlariniGuncelle writes its progress into these two
            // controls.
            ProgressBar pbBilgilendirme = ucGonderilenFaturaArsiv.Controls["pbBilgilendirme"] as ProgressBar;
            pbBilgilendirme.Visible = true;
            RadLabel lblBilgilendirme = ucGonderilenFaturaArsiv.Controls["lblBilgilendirme"] as RadLabel;
            lblBilgilendirme.Visible = true;
        }

        /// <summary>
        /// The checks go in order: the setting off gives a warning; otherwise ErpTipleri names are
        /// compared by ToString; any other ERP name gets an info message.
        /// </summary>
        private void ErpyeAktar(RadGridView gvDocumentList)
        {
            if (!Ayarlar.EmmlerinErpyeAktarilmasiAktifMi)
            {
                MessageBox.Show("Erpye aktarılma ayarı kapalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (Ayarlar.EmmErpAdi == ErpTipleri.Luca.ToString())
            {
                RadDropDownList drpDonem = ucGonderilenFaturaArsiv.Controls["pnlProcessMain"].Controls["pnlDonem"].Controls["drpDonem"] as RadDropDownList;
                // SelectedIndex 0 counts as no period chosen, the same as an empty or unbound
                // list; otherwise the selected value goes to the exporter as the period string.
                if (drpDonem.DataSource == null || drpDonem.Items == null || drpDonem.Items.Count == 0 || drpDonem.SelectedIndex == 0)
                {
                    MessageBox.Show("Dönem Seçmelisiniz!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    Luca luca = new Luca();
                    luca.SatisMuhasebeFisleriniAktar(ucGonderilenFaturaArsiv, lanraVoEnt, this, gvDocumentList, drpDonem.SelectedValue.ToString(), UrunTipleri.eMM);
                }
            }
            else if (Ayarlar.EmmErpAdi == ErpTipleri.Mikrokom.ToString())
            {
                Mikrokom mikrokom = new Mikrokom();
                // This ERP type takes no period; a fixed document type string goes in that
                // argument's place.
                mikrokom.SatisMuhasebeFisleriniAktar(ucGonderilenFaturaArsiv, lanraVoEnt, this, gvDocumentList, "E-ARSIV FATURA", UrunTipleri.eMM);
            }
            else
            {
                MessageBox.Show("Erp gönderim fonksiyonu henüz tamamlanmamıştır.", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #region ErpDurumGuncelleme
        /// <summary>
        /// Runs only after Yes. The update and the message box run on a thread-pool task, and only
        /// the grid refresh is marshalled back with Invoke.
        /// </summary>
        private void ErpDurumGuncelle()
        {
            if (MessageBox.Show("Erp'de fatura durumları güncellenecek\nemin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Task.Factory.StartNew(() =>
                {
                    CheckForIllegalCrossThreadCalls = false;
                    ErpFaturaDurumlariniGuncelle();
                    Invoke(new MethodInvoker(() => { ucGonderilenFaturaArsiv.GridiDoldur(); }));
                    MessageBox.Show("Erp'de fatura durumları güncelleme\nişlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
            }

        }
        /// <summary>
        /// When called from the background task, it re-invokes itself on the UI thread. It does
        /// nothing if the button is already disposed.
        /// </summary>
        public void ErpDurumGuncelleButonuAktiflestirme(bool IsEnabled)
        {
            if (!btnErpDurumGuncelle.IsDisposed)
            {
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => { ErpDurumGuncelleButonuAktiflestirme(IsEnabled); }));
                }
                else
                {
                    btnErpDurumGuncelle.Enabled = IsEnabled;
                }
            }
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal in the template,
        /// e.g. a'b becomes a''b; null passes through unchanged.
        /// </summary>
        private static string SorguDegeri(string deger)
        {
            return deger == null ? null : deger.Replace("'", "''");
        }
        /// <summary>
        /// Reads Enabled on the UI thread; if the button is disabled because a run is in progress,
        /// it returns without doing anything. The inner try ensures re-enabling happens at the end
        /// even when processing throws.
        /// </summary>
        public void ErpFaturaDurumlariniGuncelle()
        {
            if ((bool)Invoke(new Func<bool>(() => btnErpDurumGuncelle.Enabled)))
            {
                try
                {
                    ErpDurumGuncelleButonuAktiflestirme(false);
                    RadLabel lblBilgilendirme = ucGonderilenFaturaArsiv.Controls["lblBilgilendirme"] as RadLabel;
                    ProgressBar pbBilgilendirme = ucGonderilenFaturaArsiv.Controls["pbBilgilendirme"] as ProgressBar;
                    Invoke(new MethodInvoker(() =>
                    {
                        lblBilgilendirme.Text = "İşlem başlıyor";
                        pbBilgilendirme.Value = 0;
                    }));
                    try
                    {
                        int sira = 0;
                        // A local context that shadows the field, so this background run never
                        // shares the form's context.
                        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));
                        // Each row's Secili cell is cast to bool, and the Ids of ticked rows are
                        // collected on the UI thread.
                        List<int> idListesi = (List<int>)Invoke(new Func<List<int>>(() => (ucGonderilenFaturaArsiv.Controls["gvListe"] as RadGridView).Rows.Where(c => (bool)c.Cells["Secili"].Value).Select(x => (int)x.Cells["Id"].Value).ToList()));
                        List<eF_Gonderilen_Faturalar> belgeler = null;
                        if (idListesi != null && idListesi.Count() > 0)
                        {
                            belgeler = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => idListesi.Contains(c.Id)).ToList();
                        }
                        else
                        {
                            // Sixty days are counted back from the database server's date, not the
                            // local clock.
                            var TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);

                            // Fallback: this company's e-SMM records with Durum_Kodu 1,
                            // added in the last 60 days, whose query has not yet run. A null flag
                            // counts as not run.
                            belgeler = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Urun_Id == (int)UrunTipleri.eSMM && c.Durum_Kodu == (int)DurumKodu.Aktif && c.Eklenme_Tarihi >= TwoMonth && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0).ToList();
                        }
                        // Connection settings are set once; eSMM and sorgu are reassigned for each
                        // record.
                        DBHelper helper = new DBHelper();
                        helper.lanraVoEnt = lanraVoEnt;
                        helper.baglantiTipi = Ayarlar.EsmmErpBaglantiTipi;
                        helper.connectionString = Ayarlar.ErpEsmmSQLConnectionString("");
                        foreach (eF_Gonderilen_Faturalar fatura in belgeler)
                        {
                            try
                            {
                                sira++;
                                helper.eSMM = fatura;
                                helper.sorgu = helper.eSMMFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                                // More than zero affected rows counts as success and sets the flag
                                // to 1; zero rows sets it to 0, so the record can show up again in
                                // the fallback query.
                                if (helper.ErpExecuteNonQuery(false) > 0)
                                {
                                    if (Ayarlar.EsmmFaturaNumaralariniKonnektorAyarlasin && !string.IsNullOrEmpty(Ayarlar.EsmmErpFaturaNumarasiCekmeSorgusu))
                                    {
                                        // Each placeholder is replaced with its quote-escaped
                                        // value before the scalar query runs.
                                        helper.sorgu = Ayarlar.EsmmErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", SorguDegeri(Ayarlar.EsmmFirmaKodu)).Replace("#DonemKodu#", SorguDegeri(Ayarlar.EsmmDonemKodu)).Replace("#ErpFaturaId#", SorguDegeri(fatura.Erp_Fatura_Id));
                                        string faturaNumarasi = (string)helper.ErpExecuteScalar();
                                        // The ERP number is stored only when the ERP returns
                                        // exactly the local Fatura_Numarasi.
                                        if (faturaNumarasi == fatura.Fatura_Numarasi) fatura.Erp_Fatura_Numarasi = fatura.Fatura_Numarasi;
                                    }
                                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                }
                                else
                                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                            }
                            catch (Exception ex)
                            {
                                // A failed record is flagged 0 and logged, and the loop goes on
                                // with the next one.
                                if (fatura != null)
                                {
                                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                                }

                            }
                            // Saving after each record keeps finished flags even if a later record
                            // or the loop fails.
                            lanraVoEnt.SaveChanges();
                            Invoke(new MethodInvoker(() =>
                            {
                                // Integer percentage: for record 3 of 8, 300 / 8 gives 37.
                                lblBilgilendirme.Text = "%" + ((sira * 100) / belgeler.Count).ToString();
                                pbBilgilendirme.Value = (sira * 100) / belgeler.Count;
                            }));
                        }

                        Invoke(new MethodInvoker(() =>
                        {
                            lblBilgilendirme.Text = "%100 işlem tamamlandı";
                            pbBilgilendirme.Value = 100;
                        }));
                    }
                    catch (Exception ex)
                    {
                        // Errors outside the per-record handling are logged here, and the button
                        // is still re-enabled on the next line.
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                    }
                    ErpDurumGuncelleButonuAktiflestirme(true);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                }
            }

        }

        #endregion ErpDurumGuncelleme
    }
}
