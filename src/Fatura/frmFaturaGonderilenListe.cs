/*
 * Shows sent invoices in a shared grid control and adds a button that, after a confirmation, runs
 * ERP-side queries for those invoices on a background task. The constructor sets up the grid
 * first; EventleriOlustur then finds the grid's child controls by name and wires the button.
 * ErpFaturaDurumlariniGuncelle takes the checked rows, or a recent unprocessed set when none are
 * checked, and runs the ERP query for each invoice, e-fatura records before e-arşiv ones. It
 * stores a per-invoice flag and saves after each invoice. While it runs the button is disabled,
 * and the method skips its work unless the button is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Tools;
using System.Threading.Tasks;
using selveLin.Classes;

namespace selveLin.Fatura
{
    public partial class frmFaturaGonderilenListe : RadForm
    {
        /// <summary>
        /// Set in EventleriOlustur. ErpFaturaDurumlariniGuncelle reads its Enabled state as a run
        /// guard, and ErpDurumGuncelleButonuAktiflestirme toggles it.
        /// </summary>
        RadButton btnErpDurumGuncelle;

        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());

        public frmFaturaGonderilenListe()
        {
            // Setup runs inside the LutfenBekleyiniz using block, so that object is disposed as
            // soon as the grid and events are ready.
            using (LutfenBekleyiniz bekle = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                InitializeComponent();
                this.ucGonderilenFatura.BelgeListesiTipi = ListeTipleri.FaturaGonderilenListe;
                // The grid's own setup calls come before this form's EventleriOlustur, which looks
                // up child controls the grid holds by name.
                this.ucGonderilenFatura.EventleriOlustur();
                ucGonderilenFatura.FormuHazirla();
                EventleriOlustur();
                ThemeName = Ayarlar.SilverTheme;
            }
        }

        private void EventleriOlustur()
        {
            // The lookups use "as", so a missing control name gives null, and the first member
            // access on it throws a NullReferenceException.
            var gridView = (ucGonderilenFatura.Controls["gvListe"] as RadGridView);
            RadSplitButton btnIslemler = (ucGonderilenFatura.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton);
            btnErpDurumGuncelle = (ucGonderilenFatura.Controls["pnlProcessMain"].Controls["btnErpDurumGuncelle"] as RadButton);
            
            btnErpDurumGuncelle.Click += (s, e) =>
            {
                ErpDurumGuncelle();
            };
            ProgressBar pbBilgilendirme = (ucGonderilenFatura.Controls["pbBilgilendirme"] as ProgressBar);
            // The progress bar and label are made visible here so ErpFaturaDurumlariniGuncelle can
            // report percentages in them.
            pbBilgilendirme.Visible = true;
            RadLabel lblBilgilendirme = (ucGonderilenFatura.Controls["lblBilgilendirme"] as RadLabel);
            lblBilgilendirme.Visible = true;
        }

        private void ErpDurumGuncelle()
        {
            // Nothing runs unless the user answers Yes.
            if (MessageBox.Show("Erp'de fatura durumları güncellenecek\nemin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // The whole update, the grid refresh and the closing message run on a task, not on
                // the thread that handled the click.
                Task.Factory.StartNew(() =>
                {
                    Control.CheckForIllegalCrossThreadCalls = false;
                    ErpFaturaDurumlariniGuncelle();
                    // The grid is refreshed after the update so the list shows the flags and
                    // numbers just saved.
                    this.ArayuzdeCalistir(() => ucGonderilenFatura.GridiDoldur());
                    MessageBox.Show("Erp'de fatura durumları güncelleme\nişlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
            }
        }

        public void ErpDurumGuncelleButonuAktiflestirme(bool IsEnabled)
        {
            
            // A disposed button is left alone, for example when the form closes while the task is
            // still running.
            if (!btnErpDurumGuncelle.IsDisposed)
            {
                // When called off the control's thread, the method re-invokes itself through
                // Invoke. That second call sees InvokeRequired as false and takes the else branch.
                if (InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        ErpDurumGuncelleButonuAktiflestirme(IsEnabled);
                    });
                }
                else
                {
                    btnErpDurumGuncelle.Enabled = IsEnabled;
                }
            }
        }

        public void ErpFaturaDurumlariniGuncelle()
        {
            #region ErpDurumGuncelle
            bool butonAktif = false;
            // butonAktif is read right after this call, so the code relies on the delegate having
            // run by then; the same pattern fills idListesi below.
            this.ArayuzdeCalistir(() => butonAktif = btnErpDurumGuncelle.Enabled);
            // A disabled button means a run is already in progress or the button was turned off,
            // so nothing is done.
            if (butonAktif)
            {
                try
                {
                    ErpDurumGuncelleButonuAktiflestirme(false);
                    RadLabel lblBilgilendirme = (ucGonderilenFatura.Controls["lblBilgilendirme"] as RadLabel);
                    ProgressBar pbBilgilendirme = (ucGonderilenFatura.Controls["pbBilgilendirme"] as ProgressBar);
                    this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = "İşlem başlıyor"; pbBilgilendirme.Value = 0; });
                    try
                    {
                        List<int> idListesi = null;
                        // Collects the Id of every grid row whose Secili cell is true.
                        this.ArayuzdeCalistir(() => idListesi = ((ucGonderilenFatura.Controls["gvListe"] as RadGridView).Rows.Where(c => (bool)c.Cells["Secili"].Value).Select(x => (int)x.Cells["Id"].Value)).ToList());
                        var lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());

                        #region Seçilmiş fatura yok ise son 2 ayın gönderilen listesi getiriliyor
                        List<eF_Gonderilen_Faturalar> liste = null;
                        // Checked rows take priority. With none checked, the fallback query below
                        // is used.
                        if (idListesi != null && idListesi.Count() > 0)
                        {
                            liste = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => idListesi.Contains(c.Id)).ToList();
                        }
                        else
                        {
                            // The cutoff is 60 days before the date read from the database. If
                            // that date is 2024-03-31, only records added on or after 2024-01-31
                            // are picked.
                            var TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                            // Picks only invoices of the session user's firm that are active,
                            // recent, and whose flag is null or 0. Invoices that failed earlier
                            // are therefore picked again on the next run.
                            liste = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Durum_Kodu == (int)DurumKodu.Aktif && c.Eklenme_Tarihi >= TwoMonth && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0).ToList();
                        }
                        #endregion

                        #region e-fatura
                        // One helper serves both loops. Only its connection type and string change
                        // between the e-fatura and e-arşiv parts.
                        DBHelper dbHelper = new DBHelper();
                        dbHelper.lanraVoEnt = lanraVoEnt;

                        var efaturaList = liste.Where(x => x.Urun_Id == (int)UrunTipleri.eFatura).ToList();
                        if (efaturaList != null && efaturaList.Count > 0)
                        {
                            dbHelper.baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                            dbHelper.connectionString = Ayarlar.ErpEfaturaSQLConnectionString();
                            int sayac = 0;
                            foreach (var item in efaturaList)
                            {
                                eF_Gonderilen_Faturalar efaturaItem = item;
                                try
                                {
                                    sayac++;
                                    dbHelper.eFatura = efaturaItem;
                                    dbHelper.sorgu = dbHelper.eFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                                    // A positive affected-row count counts as success. Zero rows
                                    // or an exception leaves the flag at 0.
                                    if (dbHelper.ErpExecuteNonQuery() > 0)
                                    {
                                        if (Ayarlar.EfaturaFaturaNumaralariniKonnektorAyarlasin && !String.IsNullOrEmpty(Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu))
                                        {
                                            // Fills the configured placeholders. Single quotes in
                                            // the ERP invoice id are doubled so it fits inside a
                                            // quoted SQL literal.
                                            dbHelper.sorgu = Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu).Replace("#ErpFaturaId#", efaturaItem.Erp_Fatura_Id == null ? null : efaturaItem.Erp_Fatura_Id.Replace("'", "''"));
                                            object faturaNumarasi = dbHelper.ErpExecuteScalar();
                                            // The ERP number is stored only when the scalar equals
                                            // this invoice's own number; otherwise
                                            // Erp_Fatura_Numarasi is left unchanged.
                                            if (faturaNumarasi != null && faturaNumarasi.ToString() == efaturaItem.Fatura_Numarasi)
                                                efaturaItem.Erp_Fatura_Numarasi = efaturaItem.Fatura_Numarasi;
                                        }
                                        efaturaItem.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                    }
                                    else
                                    {
                                        efaturaItem.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (efaturaItem != null)
                                    {
                                        efaturaItem.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                        Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                                    }
                                }
                                // Saving after each invoice keeps the flags of finished invoices
                                // even if a later one fails.
                                lanraVoEnt.SaveChanges();
                                // Integer division: the 3rd of 8 invoices shows 300 / 8 = 37
                                // percent.
                                this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = "%" + ((sayac * 100) / efaturaList.Count).ToString(); pbBilgilendirme.Value = ((sayac * 100) / efaturaList.Count); });
                            }
                        }
                        #endregion

                        #region e-arşiv
                        var earsivList = liste.Where(x => x.Urun_Id == (int)UrunTipleri.eArsiv).ToList();
                        if (earsivList != null && earsivList.Count > 0)
                        {
                            // Progress restarts from 0 so this second list is reported separately
                            // from the e-fatura one.
                            this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = ""; pbBilgilendirme.Value = 0; });
                            dbHelper.baglantiTipi = Ayarlar.EarsivErpBaglantiTipi;
                            // e-arşiv uses its own ERP connection settings, configured like the
                            // e-fatura part.
                            dbHelper.connectionString = Ayarlar.ErpEarsivSQLConnectionString();
                            int sayac = 0;
                            foreach (var item in earsivList)
                            {
                                eF_Gonderilen_Faturalar earsivItem = item;
                                try
                                {
                                    sayac++;
                                    dbHelper.eArsiv = earsivItem;
                                    dbHelper.sorgu = dbHelper.eArsivFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                                    if (dbHelper.ErpExecuteNonQuery() > 0)
                                    {
                                        if (Ayarlar.EarsivFaturaNumaralariniKonnektorAyarlasin && !String.IsNullOrEmpty(Ayarlar.EarsivErpFaturaNumarasiCekmeSorgusu))
                                        {
                                            // Same placeholder filling as for e-fatura, but with
                                            // the e-arşiv firm and period codes.
                                            dbHelper.sorgu = Ayarlar.EarsivErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EarsivFirmaKodu).Replace("#DonemKodu#", Ayarlar.EarsivDonemKodu).Replace("#ErpFaturaId#", earsivItem.Erp_Fatura_Id == null ? null : earsivItem.Erp_Fatura_Id.Replace("'", "''"));
                                            object faturaNumarasi = dbHelper.ErpExecuteScalar();
                                            if (faturaNumarasi != null && faturaNumarasi.ToString() == earsivItem.Fatura_Numarasi)
                                                earsivItem.Erp_Fatura_Numarasi = earsivItem.Fatura_Numarasi;
                                        }
                                        earsivItem.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                    }
                                    else
                                    {
                                        earsivItem.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (earsivItem != null)
                                    {
                                        earsivItem.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                        Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                                    }
                                }
                                lanraVoEnt.SaveChanges();
                                // Percentage of e-arşiv invoices done so far, again rounded down
                                // by integer division.
                                this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = "%" + ((sayac * 100) / earsivList.Count).ToString(); pbBilgilendirme.Value = ((sayac * 100) / earsivList.Count); });
                            }
                        }
                        #endregion

                        this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = "%100 işlem tamamlandı"; pbBilgilendirme.Value = 100; });
                    }
                    catch (Exception ex)
                    {
                        // Errors during selection or the loops are logged here, and the code then
                        // reaches the re-enable call below.
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                    }
                    // The button is enabled again only here, after the inner try has finished.
                    ErpDurumGuncelleButonuAktiflestirme(true);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                }
            }
            #endregion
        }
    }
}
