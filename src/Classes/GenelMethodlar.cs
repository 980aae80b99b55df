using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;
using selveLin.eFaturaService;
using selveLin.Forms;
using selveLin.LtsWS;
using selveLin.Tools;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    /// <summary>
    /// The program's shared static helper: connector database calls, sessions, service clients,
    /// licence calls, files and the document helpers in the other GenelMethodlar parts.
    /// </summary>
    public static partial class GenelMethodlar
    {
        #region Veritabanı
        /// <summary>
        /// Runs a statement on the connector database and returns the affected row count.
        /// </summary>
        public static int ExecuteNonQuery(string sql)
        {
            using (SqlConnection baglanti = new SqlConnection(Ayarlar.ConnectorSQLConnectionString()))
            using (SqlCommand komut = new SqlCommand(sql, baglanti))
            {
                komut.CommandTimeout = 0;
                baglanti.Open();
                return komut.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs a query on the given SQL Server connection and returns the first column of the
        /// first row, or null.
        /// </summary>
        public static object ExecuteScalar(string connectionString, string sql)
        {
            using (SqlConnection baglanti = new SqlConnection(connectionString))
            using (SqlCommand komut = new SqlCommand(sql, baglanti))
            {
                baglanti.Open();
                object sonuc = komut.ExecuteScalar();
                return sonuc == DBNull.Value ? null : sonuc;
            }
        }

        /// <summary>
        /// The connector database server's clock, so every client stamps records with one time.
        /// </summary>
        public static DateTime VeritabaniTarihiniGetir()
        {
            return Convert.ToDateTime(ExecuteScalar(Ayarlar.ConnectorSQLConnectionString(), "select getdate()"));
        }

        /// <summary>
        /// Reads the design stored zipped in eF_Dosyalar and returns its text.
        /// </summary>
        public static string XsltDosyasiniGetir(Entities lanraVoEnt, int xsltDosyaId)
        {
            eF_Dosyalar dosya = lanraVoEnt.eF_Dosyalar.FirstOrDefault(x => x.Id == xsltDosyaId);
            if (dosya == null || dosya.Dosya == null)
                return null;
            return Encoding.UTF8.GetString(ZiptenCikar(dosya.Dosya));
        }

        /// <summary>
        /// Writes each stored XML (Item1 is the eF_Dosyalar Id, Item2 the ETTN) to the temporary
        /// folder as ETTN.xml and returns the Id with the written file's path.
        /// </summary>
        public static List<Tuple<int, string>> XmlDosyalariniGetir(Entities lanraVoEnt, List<Tuple<int, string>> dosyalar)
        {
            List<Tuple<int, string>> sonuc = new List<Tuple<int, string>>();
            string klasor = Path.Combine(Ayarlar.efeSistemKlasorYolu, "Tmp");
            if (!Directory.Exists(klasor))
                Directory.CreateDirectory(klasor);
            foreach (Tuple<int, string> item in dosyalar)
            {
                int dosyaId = item.Item1;
                eF_Dosyalar dosya = lanraVoEnt.eF_Dosyalar.FirstOrDefault(x => x.Id == dosyaId);
                if (dosya == null || dosya.Dosya == null)
                    continue;
                string yol = Path.Combine(klasor, item.Item2 + ".xml");
                File.WriteAllBytes(yol, ZiptenCikar(dosya.Dosya));
                sonuc.Add(new Tuple<int, string>(item.Item1, yol));
            }
            return sonuc;
        }

        /// <summary>
        /// Zips one XML under the given entry name, in the form eF_Dosyalar.Dosya stores.
        /// </summary>
        public static byte[] XmlDosyasiniZiple(string dosyaAdi, byte[] icerik)
        {
            return Ziple(dosyaAdi, icerik);
        }

        /// <summary>
        /// Zips one design under the given entry name, in the form eF_Dosyalar.Dosya stores.
        /// </summary>
        public static byte[] XsltDosyasiniZiple(string dosyaAdi, byte[] icerik)
        {
            return Ziple(dosyaAdi, icerik);
        }

        static byte[] Ziple(string dosyaAdi, byte[] icerik)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipOutputStream zip = new ZipOutputStream(ms, true))
                {
                    zip.PutNextEntry(dosyaAdi);
                    zip.Write(icerik, 0, icerik.Length);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Returns the first entry of a stored zip, the only one the Ziple methods write.
        /// </summary>
        static byte[] ZiptenCikar(byte[] zipIcerik)
        {
            using (MemoryStream ms = new MemoryStream(zipIcerik))
            using (ZipInputStream input = new ZipInputStream(ms, true))
            using (MemoryStream outStream = new MemoryStream())
            {
                input.GetNextEntry();
                input.CopyTo(outStream);
                return outStream.ToArray();
            }
        }
        #endregion

        #region Oturum
        /// <summary>
        /// Active users with this name and encrypted password, one per company the user belongs to.
        /// </summary>
        public static List<eF_Firma_Kullanicilari> AktifKullanicilariGetir(Entities lanraVoEnt, string kullaniciAdi, string sifre)
        {
            return lanraVoEnt.eF_Firma_Kullanicilari
                .Where(x => x.Kullanici_Adi == kullaniciAdi && x.Sifre == sifre && x.Durum_Kodu == (int)DurumKodu.Aktif
                         && (x.Firma_Id == null || x.eF_Firmalar.Durum_Kodu == (int)DurumKodu.Aktif))
                .ToList();
        }

        /// <summary>
        /// After a login: sets the environment, stores the remember-me choice for this user's config
        /// file and loads the chosen company's settings into Ayarlar. When the login was opened from
        /// the main window to change company, the main window is refreshed for the new company.
        /// </summary>
        public static void FirmaOturumBilgileriniAyarla(Entities lanraVoEnt, RadForm frmMain, RadCheckBox cbRemember, string ortamTipi, bool oturumBilgileriniAyarlaCalisacakMi)
        {
            Ayarlar.OrtamTipi = (OrtamTipleri)Enum.Parse(typeof(OrtamTipleri), ortamTipi);

            string configPath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
            eF_Beni_Hatirla hatirla = lanraVoEnt.eF_Beni_Hatirla.FirstOrDefault(x => x.Config_Dosya_Yolu == configPath);
            if (hatirla == null)
            {
                hatirla = new eF_Beni_Hatirla();
                hatirla.Config_Dosya_Yolu = configPath;
                lanraVoEnt.eF_Beni_Hatirla.Add(hatirla);
            }
            hatirla.eF_Firma_Kullanicilari = lanraVoEnt.eF_Firma_Kullanicilari.FirstOrDefault(x => x.Id == Ayarlar.SessionUser.Id);
            hatirla.Beni_Hatirla = cbRemember.Checked ? 1 : 0;
            lanraVoEnt.SaveChanges();

            Ayarlar.FirmaAyarlariniYukle();
            Ayarlar.KullaniciAyarlariniYukle();
            Ayarlar.UrunErpAyarlariniYukle();

            if (oturumBilgileriniAyarlaCalisacakMi && frmMain is frmAnaSayfa)
            {
                AnaSayfaItemVisibilityAyarla((frmAnaSayfa)frmMain);
            }
        }

        /// <summary>
        /// Shows the session's user and company on the main window and shows each product's menu
        /// page only when the company has an active connection for that product. The combined
        /// Fatura page follows e-Fatura or e-Arsiv.
        /// </summary>
        public static void AnaSayfaItemVisibilityAyarla(frmAnaSayfa frm)
        {
            if (Ayarlar.SessionUser == null)
                return;
            using (Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString()))
            {
                eF_Firmalar firma = lanraVoEnt.eF_Firmalar.FirstOrDefault(x => x.Id == Ayarlar.SessionUser.Firma_Id);
                frm.lblUserName.Text = Ayarlar.SessionUser.Kullanici_Adi;
                frm.lblAccount.Text = firma != null ? firma.Unvan : "";
                frm.lblRegisterNumber.Text = firma != null ? firma.Vkn_Tckn : "";

                bool eFatura = AktifBaglantiyiGetir(lanraVoEnt, (int)UrunTipleri.eFatura) != null;
                bool eArsiv = AktifBaglantiyiGetir(lanraVoEnt, (int)UrunTipleri.eArsiv) != null;
                SayfaGorunurlugunuAyarla(frm, "pvpFatura", eFatura || eArsiv);
                SayfaGorunurlugunuAyarla(frm, "pvpeFatura", eFatura);
                SayfaGorunurlugunuAyarla(frm, "pvpeArsiv", eArsiv);
                SayfaGorunurlugunuAyarla(frm, "pvpeDefter", AktifBaglantiyiGetir(lanraVoEnt, (int)UrunTipleri.eDefter) != null);
                SayfaGorunurlugunuAyarla(frm, "pvpeIrsaliye", AktifBaglantiyiGetir(lanraVoEnt, (int)UrunTipleri.eIrsaliye) != null);
                SayfaGorunurlugunuAyarla(frm, "pvpEmm", AktifBaglantiyiGetir(lanraVoEnt, (int)UrunTipleri.eMM) != null);
                SayfaGorunurlugunuAyarla(frm, "pvpEsmm", AktifBaglantiyiGetir(lanraVoEnt, (int)UrunTipleri.eSMM) != null);
            }
        }

        static void SayfaGorunurlugunuAyarla(Form frm, string sayfaAdi, bool gorunur)
        {
            // Looked up through the page views: a page whose tab is hidden may be out of the control tree.
            foreach (RadPageViewPage sayfa in frm.Controls.All().OfType<RadPageView>().SelectMany(x => x.Pages).Where(x => x.Name == sayfaAdi))
            {
                sayfa.Item.Visibility = gorunur ? ElementVisibility.Visible : ElementVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Loads the language texts and sets the text of every control, menu node and page of the
        /// form whose Name has a language key. Names without a key keep their design text.
        /// </summary>
        public static void SayfaDiliniAyarla(Entities lanraVoEnt, Form frm)
        {
            object dil = null;
            if (Ayarlar.SessionUser != null)
                dil = Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "Language");
            if (dil != null && !string.IsNullOrEmpty(dil.ToString()))
                Ayarlar.Language = dil.ToString();
            Resource.LoadTexts();

            foreach (Control control in frm.Controls.All())
            {
                MetniAyarla(control.Name, x => control.Text = x);
                RadTreeView agac = control as RadTreeView;
                if (agac != null)
                {
                    foreach (RadTreeNode node in agac.Nodes)
                    {
                        MetniAyarla(node.Name, x => node.Text = x);
                        foreach (RadTreeNode altNode in node.Nodes)
                            MetniAyarla(altNode.Name, x => altNode.Text = x);
                    }
                }
            }
        }

        static void MetniAyarla(string anahtar, Action<string> ata)
        {
            if (string.IsNullOrEmpty(anahtar))
                return;
            int hataKodu;
            string metin = Resource.Get(anahtar, out hataKodu);
            if (hataKodu == -1)
                ata(metin);
        }

        /// <summary>
        /// True (and the close is cancelled) while a sending progress window is open, after telling
        /// the user why.
        /// </summary>
        public static bool BelgeGonderilirkenKullaniciCikisiniEngelle(string mesaj, FormClosingEventArgs e = null)
        {
            bool gonderiliyor = Application.OpenForms.OfType<frmIslemBilgisi>().Any(x => x.Visible);
            if (gonderiliyor)
            {
                MessageBox.Show(mesaj, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (e != null)
                    e.Cancel = true;
            }
            return gonderiliyor;
        }

        /// <summary>
        /// Releases the ERP host objects that Ayarlar holds for Netsis and Logo.
        /// </summary>
        public static void ErpDllleriniDisposeEt()
        {
            foreach (object erpNesnesi in new object[] { Ayarlar.sirket, Ayarlar.kernel, Ayarlar.unityApp })
            {
                try
                {
                    IDisposable disposable = erpNesnesi as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }
                catch (Exception ex) { Logger.WriteLineError(false, "", ex, false); }
            }
            Ayarlar.sirket = null;
            Ayarlar.kernel = null;
            Ayarlar.unityApp = null;
        }
        #endregion

        #region Erp bağlantıları
        /// <summary>
        /// The session company's active connection (Durum_Kodu 1) for the product, or null. The
        /// last argument is accepted for the callers that pass a document type; a company has one
        /// connection per product, so it does not narrow the search.
        /// </summary>
        public static eF_Erp_Baglantilari AktifBaglantiyiGetir(Entities lanraVoEnt, int urunId = (int)UrunTipleri.eFatura, int belgeTipi = 0)
        {
            int firmaId = Ayarlar.SessionUser.Firma_Id ?? 0;
            return lanraVoEnt.eF_Erp_Baglantilari.FirstOrDefault(x => x.Firma_Id == firmaId && x.Urun_Id == urunId && x.Durum_Kodu == (int)DurumKodu.Aktif);
        }

        /// <summary>
        /// The same for callers that pass the product as an enum value.
        /// </summary>
        public static eF_Erp_Baglantilari AktifBaglantiyiGetir(Entities lanraVoEnt, Enum urunTipi, int belgeTipi = 0)
        {
            return AktifBaglantiyiGetir(lanraVoEnt, Convert.ToInt32(urunTipi), belgeTipi);
        }
        #endregion

        #region Servisler
        /// <summary>
        /// A connector service client logged in with the given web service user, or with the
        /// company's web service user when the arguments are empty. The address comes from the
        /// client's settings; the login cookie is shared through one cookie container.
        /// </summary>
        public static connectorService eFaturaServisGetir(string kullaniciAdi = "", string sifre = "")
        {
            KullaniciBilgileriniTamamla(ref kullaniciAdi, ref sifre);
            UserService.userService userService = new UserService.userService();
            connectorService servis = new connectorService();
            userService.CookieContainer = new CookieContainer();
            servis.CookieContainer = userService.CookieContainer;
            userService.wsLogin(kullaniciAdi, sifre, "tr");
            servis.Timeout = int.MaxValue;
            return servis;
        }

        /// <summary>
        /// e-Arsiv client with the company's web service user.
        /// </summary>
        public static eArsivService.EarsivWebService eArsivServisGetir()
        {
            eArsivService.EarsivWebService servis = new eArsivService.EarsivWebService();
            servis.Credentials = new NetworkCredential(Ayarlar.WebserviceKullaniciAdi, Ayarlar.WebserviceKullaniciSifresi);
            servis.PreAuthenticate = true;
            servis.Timeout = int.MaxValue;
            return servis;
        }

        /// <summary>
        /// e-MM client with the company's web service user.
        /// </summary>
        public static eMMService.MustahsilWebService eMMServisGetir()
        {
            eMMService.MustahsilWebService servis = new eMMService.MustahsilWebService();
            servis.Credentials = new NetworkCredential(Ayarlar.WebserviceKullaniciAdi, Ayarlar.WebserviceKullaniciSifresi);
            servis.PreAuthenticate = true;
            servis.Timeout = int.MaxValue;
            return servis;
        }

        /// <summary>
        /// e-SMM client with the company's web service user.
        /// </summary>
        public static eSMMService.SerbestMeslekWebService eSMMServisGetir()
        {
            eSMMService.SerbestMeslekWebService servis = new eSMMService.SerbestMeslekWebService();
            servis.Credentials = new NetworkCredential(Ayarlar.WebserviceKullaniciAdi, Ayarlar.WebserviceKullaniciSifresi);
            servis.PreAuthenticate = true;
            servis.Timeout = int.MaxValue;
            return servis;
        }

        /// <summary>
        /// Company look-up client (by VKN/TCKN) with the given portal user.
        /// </summary>
        public static eFaturaVknTcknService.firmaService eFaturaVknTcknServisGetir(string kullaniciAdi, string sifre)
        {
            eFaturaVknTcknService.firmaService servis = new eFaturaVknTcknService.firmaService();
            servis.Credentials = new NetworkCredential(kullaniciAdi, sifre);
            servis.PreAuthenticate = true;
            return servis;
        }

        static void KullaniciBilgileriniTamamla(ref string kullaniciAdi, ref string sifre)
        {
            if (string.IsNullOrEmpty(kullaniciAdi))
            {
                kullaniciAdi = Ayarlar.WebserviceKullaniciAdi;
                sifre = Ayarlar.WebserviceKullaniciSifresi;
            }
        }

        /// <summary>
        /// Asks the integrator for the company's remaining credits (or, on the e-Defter screen, its
        /// remaining storage) and shows it on the button.
        /// </summary>
        public static void KontorMbBilgisiGetir(RadButton btn, Form frm)
        {
            string baslik = frm is eDefter.frmEdefterFile ? "Kalan MB" : "Kalan Kontör";
            try
            {
                connectorService servis = eFaturaServisGetir();
                string vkn = Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn;
                btn.Text = baslik + " : " + servis.kontorBilgisiGetir(vkn);
            }
            catch (Exception ex)
            {
                btn.Text = baslik + " : -";
                Logger.WriteLineError(false, "", ex, false);
            }
        }
        #endregion

        #region Lisans
        /// <summary>
        /// Logs in to the licence service and sends the company's installation data. Returns the
        /// session token and the client. A refused login throws; nothing is stored then.
        /// </summary>
        public static Tuple<string, LtsServiceClient> LtsBilgiGonderGetir(Entities lanraVoEnt, string programGuid, string macAdresi,
            string unvan, string vergiDairesi, string vknTckn, string ePosta, string webSitesi, string mersisNumarasi,
            string ticaretSicilNumarasi, string bayiNumarasi, string subeNumarasi, string kasaKodu, string lisansAnahtari,
            int firmaId, string firmaGuid, int isletimSistemi = 0, string ltsKullaniciAdi = "lts.webservice",
            string ltsKullaniciSifre = "<LTS_WEBSERVICE_SIFRE>", int ltsOrtami = 2, bool yeniKurulum = false, string aciklama = null)
        {
            LtsServiceClient client = new LtsServiceClient();
            string sessionId;
            if (!client.Login(ltsKullaniciAdi, ltsKullaniciSifre, out sessionId))
                throw new Exception("Lisans sunucusuna giriş yapılamadı!");

            ClientInstallationInfo bilgi = new ClientInstallationInfo
            {
                ProgramGuid = programGuid,
                MacAdresi = macAdresi,
                Unvan = unvan,
                VergiDairesi = vergiDairesi,
                VknTckn = vknTckn,
                EPosta = ePosta,
                WebSitesi = webSitesi,
                MersisNumarasi = mersisNumarasi,
                TicaretSicilNumarasi = ticaretSicilNumarasi,
                BayiNumarasi = bayiNumarasi,
                SubeNumarasi = subeNumarasi,
                KasaKodu = kasaKodu,
                LisansAnahtari = lisansAnahtari,
                FirmaGuid = firmaGuid,
                IsletimSistemi = isletimSistemi,
                LtsOrtami = ltsOrtami,
                YeniKurulum = yeniKurulum,
                Aciklama = aciklama
            };
            if (!client.SetInstallationInfo(bilgi, sessionId))
                throw new Exception("Kurulum bilgileri lisans sunucusuna yazılamadı!");

            return new Tuple<string, LtsServiceClient>(sessionId, client);
        }

        /// <summary>
        /// The licence server's clock. Throws when the licence server refuses the login.
        /// </summary>
        public static DateTime LtsVeritabaniTarihiniGetir()
        {
            LtsServiceClient client = new LtsServiceClient();
            string sessionId;
            if (!client.Login("lts.webservice", "<LTS_WEBSERVICE_SIFRE>", out sessionId))
                throw new Exception("Lisans sunucusuna giriş yapılamadı!");
            try
            {
                return client.LtsVeritabaniTarihiniGetir(sessionId);
            }
            finally
            {
                client.Logout(sessionId);
            }
        }

        /// <summary>
        /// The address of the first working network card that has one, as 12 hex digits.
        /// </summary>
        public static string MacAdresi()
        {
            NetworkInterface kart = NetworkInterface.GetAllNetworkInterfaces()
                .Where(x => x.NetworkInterfaceType != NetworkInterfaceType.Loopback && x.GetPhysicalAddress().GetAddressBytes().Length > 0)
                .OrderByDescending(x => x.OperationalStatus == OperationalStatus.Up)
                .FirstOrDefault();
            return kart == null ? "" : kart.GetPhysicalAddress().ToString();
        }

        /// <summary>
        /// Lower-case hex MD5 of the bytes.
        /// </summary>
        public static string GetMD5Hash(byte[] icerik)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(icerik).Select(x => x.ToString("x2")));
            }
        }
        #endregion
    }
}
