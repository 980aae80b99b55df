using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using selveLin.Forms;
using selveLin.Tools;

namespace selveLin.Classes
{
    /// <summary>
    /// Start of the program: texts, the setup wizard when the connector database is not there,
    /// the login, then the main window. Also holds the background timers for automatic sending,
    /// the document status sync, the temporary file clean-up and the taxpayer / ERP account card update.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// One timer per job. A new call replaces the old timer, so saving the settings again
        /// restarts the job with the new values.
        /// </summary>
        private static System.Threading.Timer eFaturaTimer;
        private static System.Threading.Timer eArsivTimer;
        private static System.Threading.Timer mukellefTimer;
        private static System.Threading.Timer belgeGuncellemeTimer;
        private static System.Threading.Timer geciciDosyaTimer;

        /// <summary>
        /// 1 while a run of the job is going on; a tick that comes during a run is skipped.
        /// </summary>
        private static int eFaturaCalisiyor;
        private static int eArsivCalisiyor;
        private static int mukellefCalisiyor;
        private static int belgeGuncellemeCalisiyor;
        private static int geciciDosyaCalisiyor;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Resource.LoadTexts();

            // The wizard creates the connector database, the firm and the first user, and saves
            // the connector settings into the config file.
            if (!KonnektorVeritabaniVarMi())
            {
                using (frmKolayKurulum frmKurulum = new frmKolayKurulum())
                {
                    if (frmKurulum.ShowDialog() != DialogResult.OK)
                        return;
                }
            }

            // The wizard leaves its user in the session; the login must find the user itself.
            Ayarlar.SessionUser = null;
            using (frmKullaniciGirisi frmGiris = new frmKullaniciGirisi(false, null))
            {
                if (frmGiris.ShowDialog() != DialogResult.OK || Ayarlar.SessionUser == null)
                    return;
            }

            // The main window shows the session's user and firm and the menu pages of its products.
            frmAnaSayfa anaSayfa = new frmAnaSayfa();

            try
            {
                Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));
                eFaturalariOtomatikGonder(lanraVoEnt);
                eArsivFaturalariOtomatikGonder(lanraVoEnt);
                belgeGuncellemeTimer = ZamanlayiciyiKur("BelgeleriOtomatikGuncelle", Ayarlar.FaturalariOtomatikGuncellemeAktifMi, Ayarlar.InvoiceSyncTimerInSeconds,
                    () => Calistir(ref belgeGuncellemeCalisiyor, BelgeleriOtomatikGuncelle));
                geciciDosyaTimer = ZamanlayiciyiKur("GeciciDosyalariSil", true, Ayarlar.AutoDeleteTmpFileTimerInSeconds,
                    () => Calistir(ref geciciDosyaCalisiyor, () => new SistemiGuncelle().GeciciDosyalariSil()));
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
            }

            Application.Run(anaSayfa);
        }

        /// <summary>
        /// True when the config names a connector server and database and that database can be
        /// opened with the saved credentials.
        /// </summary>
        private static bool KonnektorVeritabaniVarMi()
        {
            if (string.IsNullOrEmpty(Ayarlar.ConnectorSunucuAdresi) || string.IsNullOrEmpty(Ayarlar.ConnectorVeritabaniAdi))
                return false;
            try
            {
                using (SqlConnection conn = new SqlConnection(Ayarlar.ConnectorSQLConnectionString()))
                {
                    conn.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, "Konnektör veritabanına bağlanılamadı, kurulum başlatılıyor.", ex, false);
                return false;
            }
        }

        /// <summary>
        /// Starts, restarts or stops the automatic e-Fatura sending from the current settings: the
        /// connection's "Faturalari_Otomatik_Gonderme_Aktif_Mi", the user's right to send
        /// automatically and the connection's "Otomatik_Gonderme_Timer_In_Seconds".
        /// </summary>
        public static void eFaturalariOtomatikGonder(Entities lanraVoEnt)
        {
            eFaturaTimer = ZamanlayiciyiKur(eFaturaTimer, lanraVoEnt, UrunTipleri.eFatura,
                Ayarlar.eFaturalariOtomatikGondermeAktifMi && Ayarlar.eFaturalariOtomatikGonderebilirMi,
                () => Calistir(ref eFaturaCalisiyor, () => new SistemiGuncelle().eFaturalariOtomatikGonder()));
        }

        /// <summary>
        /// Same as eFaturalariOtomatikGonder for e-Arşiv invoices.
        /// </summary>
        public static void eArsivFaturalariOtomatikGonder(Entities lanraVoEnt)
        {
            eArsivTimer = ZamanlayiciyiKur(eArsivTimer, lanraVoEnt, UrunTipleri.eArsiv,
                Ayarlar.eArsivFaturalariOtomatikGondermeAktifMi && Ayarlar.eArsivFaturalariOtomatikGonderebilirMi,
                () => Calistir(ref eArsivCalisiyor, () => new SistemiGuncelle().eArsivFaturalariOtomatikGonder()));
        }

        private static System.Threading.Timer ZamanlayiciyiKur(System.Threading.Timer eskiTimer, Entities lanraVoEnt, UrunTipleri urunTipi, bool aktifMi, Action is_)
        {
            if (eskiTimer != null)
                eskiTimer.Dispose();

            if (!aktifMi || Ayarlar.SessionUser == null)
                return null;

            int saniye = 0;
            try
            {
                eF_Erp_Baglantilari baglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)urunTipi);
                if (baglanti != null)
                {
                    eF_Erp_Baglanti_Ayarlari ayar = baglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Otomatik_Gonderme_Timer_In_Seconds");
                    if (ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri))
                        int.TryParse(ayar.Ayar_Degeri, out saniye);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
            }

            if (saniye <= 0)
                return null;

            Logger.WriteLineHistory(urunTipi + " otomatik gönderim " + saniye + " saniyede bir çalışacak.");
            return new System.Threading.Timer(s => is_(), null, saniye * 1000L, saniye * 1000L);
        }

        /// <summary>
        /// A timer for a job whose switch and interval are firm settings (InvoiceSyncIsActive and
        /// InvoiceSyncTimerInSeconds, AutoDeleteTmpFileTimerInSeconds); each run is logged.
        /// </summary>
        private static System.Threading.Timer ZamanlayiciyiKur(string isAdi, bool aktifMi, int saniye, Action is_)
        {
            if (!aktifMi || saniye <= 0)
                return null;

            Logger.WriteLineHistory(isAdi + " " + saniye + " saniyede bir çalışacak.");
            return new System.Threading.Timer(s => { Logger.WriteLineHistory(isAdi + " tetiklendi."); is_(); }, null, saniye * 1000L, saniye * 1000L);
        }

        /// <summary>
        /// One run of the document sync: the status queries of the sent lists when
        /// "SendedInvoiceSyncIsActive" is on and the incoming fetches when "ReceivedInvoiceSyncIsActive"
        /// is on, for each product the firm has a connection for.
        /// </summary>
        public static void BelgeleriOtomatikGuncelle()
        {
            Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));
            Func<UrunTipleri, bool> urunVarMi = u => GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)u) != null;
            SistemiGuncelle sistemiGuncelle = new SistemiGuncelle();
            if (Ayarlar.GidenFaturalariGuncellemeAktifMi)
            {
                if (urunVarMi(UrunTipleri.eFatura)) sistemiGuncelle.eFaturaGidenFaturalariGuncelle();
                if (urunVarMi(UrunTipleri.eArsiv)) sistemiGuncelle.eArsivGidenFaturalariGuncelle();
                if (urunVarMi(UrunTipleri.eMM)) sistemiGuncelle.eMMGidenFaturalariGuncelle();
                if (urunVarMi(UrunTipleri.eSMM)) sistemiGuncelle.eSMMGidenFaturalariGuncelle();
                if (urunVarMi(UrunTipleri.eIrsaliye)) sistemiGuncelle.eIrsaliyeGidenIrsaliyeleriGuncelle();
            }
            if (Ayarlar.GelenFaturalariGuncellemeAktifMi)
            {
                if (urunVarMi(UrunTipleri.eFatura)) sistemiGuncelle.eFaturaGelenFaturalariGuncelle();
                if (urunVarMi(UrunTipleri.eIrsaliye)) sistemiGuncelle.eIrsaliyeGelenIrsaliyeleriGuncelle();
            }
        }

        /// <summary>
        /// Runs the job unless the previous run of the same job is still going on.
        /// </summary>
        private static void Calistir(ref int calisiyor, Action is_)
        {
            if (Interlocked.CompareExchange(ref calisiyor, 1, 0) != 0)
                return;
            try
            {
                is_();
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
            }
            finally
            {
                Interlocked.Exchange(ref calisiyor, 0);
            }
        }

        /// <summary>
        /// Updates the registered taxpayer lists and the ERP account cards now and then every
        /// "MukellefErpCariKartTimerInSeconds" seconds, as the firm settings
        /// "MukellefleriVeErpCariKartlariGuncelle" and the five list settings say.
        /// </summary>
        public static void MukellefVeErpCariKartOtomatikGuncelle()
        {
            if (mukellefTimer != null)
            {
                mukellefTimer.Dispose();
                mukellefTimer = null;
            }
            try
            {
                Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));
                if (!FirmaAyariAcikMi(lanraVoEnt, "MukellefleriVeErpCariKartlariGuncelle"))
                    return;

                int saniye = 3600;
                object ayar = Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaAyarlari, "MukellefErpCariKartTimerInSeconds");
                if (ayar == null || !int.TryParse(ayar.ToString(), out saniye) || saniye <= 0)
                    saniye = 3600;

                mukellefTimer = new System.Threading.Timer(s => Calistir(ref mukellefCalisiyor, MukellefVeErpCariKartlariGuncelle), null, 0, saniye * 1000L);
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
            }
        }

        /// <summary>
        /// One run of the update. It is skipped while another update (from a menu screen or
        /// another computer) is still marked as running; start and finish times are stored in
        /// the program settings like the update screens do.
        /// </summary>
        private static void MukellefVeErpCariKartlariGuncelle()
        {
            Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

            DBHelper dbHelper = new DBHelper();
            dbHelper.lanraVoEnt = lanraVoEnt;
            dbHelper.veritabaniTarihi = GenelMethodlar.VeritabaniTarihiniGetir();
            if (!dbHelper.MukellefCariKartGuncellemeDurumu())
                return;

            Logger.WriteLineHistory("MukellefVeErpCariKartOtomatikGuncelle tetiklendi.");

            eF_Program_Ayarlari baslangic = lanraVoEnt.eF_Program_Ayarlari.FirstOrDefault(c => c.Ayar_Adi == "MukellefCariKartSyncLastStartTime");
            if (baslangic != null)
            {
                baslangic.Ayar_Degeri = dbHelper.veritabaniTarihi.ToString(Ayarlar.KonnektorTarihFormati);
                lanraVoEnt.SaveChanges();
            }

            SistemiGuncelle sistemiGuncelle = new SistemiGuncelle();
            DataTable eFaturaMukellefleri = null;
            DataTable eIrsaliyeMukellefleri = null;

            if (FirmaAyariAcikMi(lanraVoEnt, "EfaturaMukellefListesiniGuncelle"))
                eFaturaMukellefleri = sistemiGuncelle.eFaturaKayitliMükellefleriGuncelle(null);
            if (FirmaAyariAcikMi(lanraVoEnt, "EirsaliyeMukellefListesiniGuncelle"))
                eIrsaliyeMukellefleri = sistemiGuncelle.eIrsaliyeKayitliMükellefleriGuncelle(null);

            // The downloaded list is handed on, so each card update does not fetch it again.
            if (FirmaAyariAcikMi(lanraVoEnt, "EfaturaErpCariKartListesiniGuncelle"))
            {
                sistemiGuncelle.belgeListesiTipi = ListeTipleri.EfaturaErpCariKartListe;
                eFaturaMukellefleri = sistemiGuncelle.eFaturaErpCariKartlariGuncelle(eFaturaMukellefleri);
            }
            if (FirmaAyariAcikMi(lanraVoEnt, "EarsivErpCariKartListesiniGuncelle"))
            {
                sistemiGuncelle.belgeListesiTipi = ListeTipleri.EarsivErpCariKartListe;
                eFaturaMukellefleri = sistemiGuncelle.eFaturaErpCariKartlariGuncelle(eFaturaMukellefleri);
            }
            if (FirmaAyariAcikMi(lanraVoEnt, "EirsaliyeErpCariKartListesiniGuncelle"))
            {
                sistemiGuncelle.belgeListesiTipi = ListeTipleri.EirsaliyeErpCariKartListe;
                sistemiGuncelle.eIrsaliyeErpCariKartlariGuncelle(eIrsaliyeMukellefleri);
            }

            eF_Program_Ayarlari bitis = lanraVoEnt.eF_Program_Ayarlari.FirstOrDefault(c => c.Ayar_Adi == "MukellefCariKartSyncLastFinishTime");
            if (bitis != null)
            {
                bitis.Ayar_Degeri = GenelMethodlar.VeritabaniTarihiniGetir().ToString(Ayarlar.KonnektorTarihFormati);
                lanraVoEnt.SaveChanges();
            }
        }

        private static bool FirmaAyariAcikMi(Entities lanraVoEnt, string ayarAdi)
        {
            object deger = Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaAyarlari, ayarAdi);
            bool sonuc;
            return deger != null && bool.TryParse(deger.ToString(), out sonuc) && sonuc;
        }
    }
}
