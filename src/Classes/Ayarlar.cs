/*
 * Holds the program's settings as public static fields that other code reads and assigns. The
 * fields are grouped into general options, connector options, and parallel blocks for Efatura,
 * Earsiv, Emm, Esmm, Edefter and Eirsaliye, each with its own ERP connection fields, flags and SQL
 * texts. The static constructor runs once, before the first use of any member, and prepares the
 * machine. It carries over saved user settings when flagged, works out the program folder, an EFE
 * folder at the drive root and a short version string, creates working folders, and writes out
 * embedded files not yet on disk through YapilandirmaDosyalariniOlustur. Only after the config
 * file is in place does it read the connector database values from appSettings and decrypt the
 * password. ProgramAyarlariniYukle later asks SQL Server for the session language's date order and
 * swaps the connector date format to match, while every other field keeps its initializer until
 * other code sets it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using selveLin;
using Telerik.WinControls.RadTabStrip;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Configuration;
using System.Threading;
using selveLin.Classes;
using FirebirdSql.Data.FirebirdClient;

namespace selveLin.Classes
{
    public static partial class Ayarlar
    {
        #region Değişken Tanımlamaları
        #region Uygulama Ayarları
        /// <summary>
        /// Default format, year-month-day with a 24-hour clock, used until ProgramAyarlariniYukle
        /// replaces it. The static constructor does not call that method, so anything formatting
        /// connector dates before it runs gets this value.
        /// </summary>
        public static String KonnektorTarihFormati = "yyyy-MM-dd HH:mm:ss";
        public static String uygulamaAdi = "selveLin";
        /// <summary>
        /// Set by the static constructor to the executable's folder. That constructor runs before
        /// any member is reached, so outside code never sees the empty initializer. Every folder
        /// and extracted file below is placed under this path.
        /// </summary>
        public static String uygulamaKlasorYolu = "";
        /// <summary>
        /// Filled in by the static constructor from a drive root. Its Tmp subfolder is distinct
        /// from the Tmp folder under the program folder.
        /// </summary>
        public static String efeSistemKlasorYolu = "";
        /// <summary>
        /// Built once by the static constructor from the executing assembly's version; the trace
        /// there shows how zero parts are dropped.
        /// </summary>
        public static String uygulamaVersiyonu = "";

        /// <summary>
        /// These three start as null, and neither the static constructor nor the two methods below
        /// assign them.
        /// </summary>
        public static NetOpenX50.Sirket sirket = null;
        public static NetOpenX50.Kernel kernel = null;
        public static UnityObjects.UnityApplication unityApp = null;

        /// <summary>
        /// Keeps the first two letters of the culture name of whichever thread first touches the
        /// class, so en-US gives en. It is evaluated once during type initialization, and a later
        /// culture change on any thread does not update it.
        /// </summary>
        public static String Language = System.Threading.Thread.CurrentThread.CurrentCulture.Name.Substring(0, 2);

        /// <summary>
        /// Only the theme's name is kept; the theme object built to read it is not stored anywhere.
        /// </summary>
        public static String SilverTheme = new Telerik.WinControls.Themes.Office2010SilverTheme().ThemeName;

        /// <summary>
        /// Each VKN list is one comma-separated string with no spaces. The second number here also
        /// appears in IndirimleriNotAlaninaYazanVknler, so it belongs to both lists.
        /// </summary>
        public static String IndirimleriNotAlaninaOzelKarakterleYazanVknler = "1000000001,1000000002";
        public static String BasindakiSifirlarinKaldirilmayacagiVknler = "1000000003,1000000004,1000000005,1000000006";
        /// <summary>
        /// Holds twenty numbers in one string; they are not in sorted order.
        /// </summary>
        public static String IndirimleriNotAlaninaYazanVknler = "1000000007,1000000008,1000000009,1000000010,1000000011,1000000012,1000000013,1000000002,1000000014,1000000015,1000000016,1000000017,1000000018,1000000019,1000000020,1000000021,1000000022,1000000023,1000000024,1000000025";
        public static String SonundakiSifirlarinKaldirilmayacagiVknler = "";

        /// <summary>
        /// All three synchronization switches start false, and neither the constructor nor the
        /// methods below turn them on.
        /// </summary>
        public static bool FaturalariOtomatikGuncellemeAktifMi = false;
        public static bool GidenFaturalariGuncellemeAktifMi = false;
        public static bool GelenFaturalariGuncellemeAktifMi = false;
        /// <summary>
        /// In seconds, so 600 is ten minutes; AutoDeleteTmpFileTimerInSeconds below uses the same
        /// figure.
        /// </summary>
        public static int InvoiceSyncTimerInSeconds = 600;

        public static bool EfaturaVeEarsivBirlikteKullanilsin = false;

        public static bool ShowMessageBoxWhileInvoiceSellerSync = false;
        public static bool FaturaYazdirildiktanSonraOkunduOlarakIsaretlensinMi = false;
        public static int AutoDeleteTmpFileTimerInSeconds = 600;

        /// <summary>
        /// Worked out as 1 × 60 × 24 = 1440 minutes.
        /// </summary>
        public static int LastModifiedTimeInMinutes = 1 * 60 * 24; // 1 gün -- 1 * 60 * 24

        /// <summary>
        /// One of the few general flags whose initial value is true.
        /// </summary>
        public static bool DespatchNoIsDocumentNo = true;
        #endregion

        #region Konnektor Ayarları
        /// <summary>
        /// These connector values start as empty text or false. The date separator and date format
        /// are held as raw strings and are not parsed or checked here.
        /// </summary>
        public static String WebserviceKullaniciAdi = "";
        public static String WebserviceKullaniciSifresi = "";
        public static String LogoTarihAyiraci = "";
        public static String LogoFaturaTarihFormati = "";
        public static String LogoOzelKod = "";
        public static String LogoYetkiKodu = "";
        public static String LogoDepoNumarasi = "";
        public static String LogoXmlininCikarilacagiDosyaYolu = "";
        public static String LogoIsYeri = "";
        public static String LogoBolum = "";
        public static String LogoFabrikaNumarasi = "";
        public static bool LogoFaturalariXmlOlarakAktar = false;
        public static bool LogoTanimliDepoKodu = false;
        #endregion

        #region E-Faturalar Ayarları

        /// <summary>
        /// Each document block repeats one pattern: a full connection string, the separate parts it
        /// can be built from, ERP identity fields, behavior flags and SQL texts. The blocks are not
        /// identical, so a setting present for Efatura may not exist for another type.
        /// </summary>
        public static String EfaturaErpSQLConnectionString = "";

        /// <summary>
        /// DsnDriver exists for Efatura, Earsiv, Edefter and Eirsaliye, but there is no such field
        /// for Emm or Esmm.
        /// </summary>
        public static String EfaturaDsnDriver = "";
        public static String EfaturaSunucuAdresi = "";
        public static String EfaturaVeritabaniAdi = "";
        public static String EfaturaPortNumarasi = "";
        public static String EfaturaAgKitapligi = "";
        public static String EfaturaGuvenlikTuru = "";
        public static String EfaturaVeritabaniKullaniciAdi = "";
        /// <summary>
        /// Unlike the connector password, no decryption is applied to this value by the constructor
        /// or the methods shown.
        /// </summary>
        public static String EfaturaVeritabaniKullaniciSifre = "";
        public static String EfaturaFirmaKodu = "";
        public static String EfaturaDonemKodu = "";


        public static String EfaturaErpKodu = "";

        public static String EfaturaErpAdi = "";

        public static String EfaturaErpVersiyon = "";

        public static String EfaturaErpTarihFormati = "";

        public static String EfaturaGonderilecekFaturaXmlKlasorYolu = "";

        public static bool EfaturaFaturaNumaralariniKonnektorAyarlasin = false;

        public static bool EfaturaSeriTakibiErpdenAlinsin = false;

        public static bool EfaturaGecmiseDonukFaturaNumarasiVermeAktifMi = false;

        public static bool EfaturaCokluDizaynKullanimiAktifMi = false;
        public static bool EfaturaGecmiseDonukCokluDizaynKullanimiAktifMi = false;

        public static bool EfaturaIndirimleriKonnektorHesaplasin = false;

        public static bool EfaturaVergilerErpdenAlinsin = false;

        public static bool EfaturaMalHizmetTutariErpdenAlinsin = false;

        public static bool EfaturaMalHizmetToplamTutariErpdenAlinsin = false;

        public static bool EfaturaToplamIskontoErpdenAlinsin = false;

        public static bool EfaturaVergilerDahilToplamTutarErpdenAlinsin = false;

        public static bool EfaturaOdenecekTutarErpdenAlinsin = false;

        public static bool eFaturalariOtomatikGondermeAktifMi = false;

        /// <summary>
        /// Starts true, unlike most of the neighbouring Efatura flags, which start false.
        /// </summary>
        public static bool EfaturaRedEdilenFaturalarErpyeAlinsin = true;
        public static bool EfaturalarinErpyeAktarilmasiAktifMi = false;

        public static bool EfaturaKayitliFaturalariCikar = false;

        public static bool EfaturaIndirimlerNotAlaninaYazilsin = false;

        public static bool EfaturaNotAlaninaDovizliFaturalarinTlTutariYazilsin = false;

        public static String EfaturaErpProjeKodu = "";

        public static String EfaturaErpDekontSeriNumarasi = "";

        public static String EfaturaBarkodlanacakBilgiler = "";

        public static String EfaturaTutarKontrolEdilmeyecekVknTcknler = "";



        public static String EfaturaErpBaglantiTipi = "";
        public static String EfaturaErpKullaniciAdi = "";
        public static String EfaturaErpKullaniciSifre = "";

        /// <summary>
        /// The SQL texts from here on are plain strings, empty by default; the constructor and the
        /// methods below never fill or run them.
        /// </summary>
        public static String EfaturaGonderildiktenSonraErpdeCalisacakSorgu = "";
        public static String EfaturaIptalEdildiktenSonraErpdeCalisacakSorgu = "";
        public static String EfaturaErpFaturaNumarasiCekmeSorgusu = "";

        /// <summary>
        /// PayPayda, the default depot name, the project code, the receipt series and the branch
        /// query exist only in the Efatura block, with no Earsiv, Emm or Esmm counterpart.
        /// </summary>
        public static String EfaturaErpPayPaydaCekmeSorgusu = "";

        public static String EfaturaErpVarsayilanDepoAdi = "";

        public static String EfaturaErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = "";
        public static String EfaturaErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = "";

        public static String EfaturaCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = "";

        public static String EfaturaErpCariEfaturaMukellefiMiKosulu = "";

        public static String EfaturaErpCariKartListesiSorgusu = "";
        public static String EfaturaErpCariBilgileriCekmeSorgusu = "";
        public static String EfaturaErpCariEklemeYadaGuncellemeSorgusu = "";
        public static String EfaturaErpVergiSorgusu = "";
        public static String EfaturaErpSubeSorgusu = "";
        public static String EfaturaErpFirmaSubeSorgusu = "";

        public static String EfaturaErpSqlUyariKosulu = "";
        public static String EfaturaErpSqlUyariMesaji = "";

        public static bool EfaturalarAktarildiktanSonraArsiveKaldirilsinMi = true;


        /// <summary>
        /// Starts true together with the four lookup flags below and the exchange-rate flag. The
        /// workflow flag between them starts false.
        /// </summary>
        public static bool EfaturaMuhasebeReferansKoduSecimiAktifMi = true;

        public static bool EfaturaGelenFaturaErpyeAktarilirkenIrsaliyeAranacakMi = true;
        public static bool EfaturaErpyeAktarilirkenBelgeTipiAranacakMi = true;
        public static bool EfaturaErpyeAktarilirkenDepoAranacakMi = true;
        public static bool EfaturaErpyeAktarilirkenMuhasebeReferansKoduAranacakMi = true;

        public static bool EfaturaGelenFaturalarIcinIsAkisiKullanilsinMi = false;

        public static bool EfaturaFaturaXmllerineDovizKuruEklenecekMi = true;

        /// <summary>
        /// Named like a method but stored as a string, empty by default.
        /// </summary>
        public static String ErpEfaturaProfiliniGuncellemeSorgusunuGetir = "";
        #endregion

        #region E-Arsivler Ayarları
        /// <summary>
        /// Declared in the Earsiv block although its name starts with Efatura; it starts false.
        /// </summary>
        public static bool EfaturalarEarsivWebservicedenMiGetirilecek = false;


        /// <summary>
        /// Earsiv keeps a connection string and parts separate from the Efatura ones, so the two
        /// blocks can point at different databases.
        /// </summary>
        public static String EarsivErpSQLConnectionString = "";

        public static String EarsivDsnDriver = "";
        public static String EarsivSunucuAdresi = "";
        public static String EarsivVeritabaniAdi = "";
        public static String EarsivPortNumarasi = "";
        public static String EarsivAgKitapligi = "";
        public static String EarsivGuvenlikTuru = "";
        public static String EarsivVeritabaniKullaniciAdi = "";
        public static String EarsivVeritabaniKullaniciSifre = "";
        public static String EarsivFirmaKodu = "";
        public static String EarsivDonemKodu = "";


        public static String EarsivErpKodu = "";

        public static String EarsivErpAdi = "";

        public static String EarsivErpVersiyon = "";

        public static String EarsivErpTarihFormati = "";

        public static String EarsivGonderilecekFaturaXmlKlasorYolu = "";

        public static bool EarsivFaturaNumaralariniKonnektorAyarlasin = false;

        public static bool EarsivSeriTakibiErpdenAlinsin = false;

        public static bool EarsivGecmiseDonukFaturaNumarasiVermeAktifMi = false;

        public static bool EarsivCokluDizaynKullanimiAktifMi = false;
        public static bool EarsivGecmiseDonukCokluDizaynKullanimiAktifMi = false;

        public static bool EarsivIndirimleriKonnektorHesaplasin = false;

        public static bool EarsivVergilerErpdenAlinsin = false;

        public static bool EarsivMalHizmetTutariErpdenAlinsin = false;

        public static bool EarsivMalHizmetToplamTutariErpdenAlinsin = false;

        public static bool EarsivToplamIskontoErpdenAlinsin = false;

        public static bool EarsivVergilerDahilToplamTutarErpdenAlinsin = false;

        public static bool EarsivOdenecekTutarErpdenAlinsin = false;

        public static bool EarsivlerinErpyeAktarilmasiAktifMi = false;
        public static bool eArsivFaturalariOtomatikGondermeAktifMi = false;

        public static bool EarsivKayitliFaturalariCikar = false;

        public static bool EarsivIndirimlerNotAlaninaYazilsin = false;

        public static bool EarsivNotAlaninaDovizliFaturalarinTlTutariYazilsin = false;

        /// <summary>
        /// The post-transfer archive flags start true for Earsiv, Emm and Esmm, as the Efatura one
        /// does.
        /// </summary>
        public static bool EarsivlerAktarildiktanSonraArsiveKaldirilsinMi = true;

        public static String EarsivBarkodlanacakBilgiler = "";

        public static String EarsivTutarKontrolEdilmeyecekVknTcknler = "";


        public static String EarsivErpBaglantiTipi = "";
        public static String EarsivErpKullaniciAdi = "";
        public static String EarsivErpKullaniciSifre = "";
        public static String EarsivFaturaGonderildiktenSonraErpdeCalisacakSorgu = "";
        public static String EarsivFaturaIptalEdildiktenSonraErpdeCalisacakSorgu = "";
        public static String EarsivErpFaturaNumarasiCekmeSorgusu = "";

        public static String EarsivErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = "";
        public static String EarsivErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = "";

        public static String EarsivCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = "";

        public static String EarsivErpCariEfaturaMukellefiMiKosulu = "";

        public static String EarsivErpCariKartListesiSorgusu = "";
        public static String EarsivErpCariBilgileriCekmeSorgusu = "";
        public static String EarsivErpCariEklemeYadaGuncellemeSorgusu = "";
        public static String EarsivErpVergiSorgusu = "";
        public static String EarsivErpFirmaSubeSorgusu = "";

        public static String EarsivErpSqlUyariKosulu = "";
        public static String EarsivErpSqlUyariMesaji = "";
        #endregion

        #region E-MüstahsilMakbuzları Ayarları

        /// <summary>
        /// The Emm block has no DsnDriver and no ERP customer detail query field, unlike Efatura
        /// and Earsiv.
        /// </summary>
        public static String EmmErpSQLConnectionString = "";


        public static String EmmSunucuAdresi = "";
        public static String EmmVeritabaniAdi = "";
        public static String EmmPortNumarasi = "";
        public static String EmmAgKitapligi = "";
        public static String EmmGuvenlikTuru = "";
        public static String EmmVeritabaniKullaniciAdi = "";
        public static String EmmVeritabaniKullaniciSifre = "";
        public static String EmmFirmaKodu = "";
        public static String EmmDonemKodu = "";


        public static String EmmErpKodu = "";

        public static String EmmErpAdi = "";

        public static String EmmErpVersiyon = "";

        public static String EmmErpTarihFormati = "";

        public static String EmmGonderilecekFaturaXmlKlasorYolu = "";

        public static bool EmmFaturaNumaralariniKonnektorAyarlasin = false;

        public static bool EmmSeriTakibiErpdenAlinsin = false;

        public static bool EmmGecmiseDonukFaturaNumarasiVermeAktifMi = false;

        public static bool EmmCokluDizaynKullanimiAktifMi = false;
        public static bool EmmGecmiseDonukCokluDizaynKullanimiAktifMi = false;

        public static bool EmmIndirimleriKonnektorHesaplasin = false;

        public static bool EmmVergilerErpdenAlinsin = false;

        public static bool EmmMalHizmetTutariErpdenAlinsin = false;

        public static bool EmmMalHizmetToplamTutariErpdenAlinsin = false;

        public static bool EmmToplamIskontoErpdenAlinsin = false;

        public static bool EmmVergilerDahilToplamTutarErpdenAlinsin = false;

        public static bool EmmOdenecekTutarErpdenAlinsin = false;

        public static bool EmmlerinErpyeAktarilmasiAktifMi = false;
        public static bool emmFaturalariOtomatikGondermeAktifMi = false;

        public static bool EmmKayitliFaturalariCikar = false;

        public static bool EmmIndirimlerNotAlaninaYazilsin = false;

        public static bool EmmNotAlaninaDovizliFaturalarinTlTutariYazilsin = false;

        public static bool EmmlerAktarildiktanSonraArsiveKaldirilsinMi = true;

        public static String EmmBarkodlanacakBilgiler = "";

        public static String EmmTutarKontrolEdilmeyecekVknTcknler = "";


        public static String EmmErpBaglantiTipi = "";
        public static String EmmErpKullaniciAdi = "";
        public static String EmmErpKullaniciSifre = "";
        public static String EmmFaturaGonderildiktenSonraErpdeCalisacakSorgu = "";
        public static String EmmFaturaIptalEdildiktenSonraErpdeCalisacakSorgu = "";
        public static String EmmErpFaturaNumarasiCekmeSorgusu = "";

        public static String EmmErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = "";
        public static String EmmErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = "";

        public static String EmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = "";

        public static String EmmErpCariEfaturaMukellefiMiKosulu = "";

        public static String EmmErpCariKartListesiSorgusu = "";
        public static String EmmErpCariEklemeYadaGuncellemeSorgusu = "";
        public static String EmmErpVergiSorgusu = "";
        public static String EmmErpFirmaSubeSorgusu = "";

        public static String EmmErpSqlUyariKosulu = "";
        public static String EmmErpSqlUyariMesaji = "";
        #endregion

        #region E-SerbestMeslekMakbuzları Ayarları

        public static String EsmmErpSQLConnectionString = "";


        public static String EsmmSunucuAdresi = "";
        public static String EsmmVeritabaniAdi = "";
        public static String EsmmPortNumarasi = "";
        public static String EsmmAgKitapligi = "";
        public static String EsmmGuvenlikTuru = "";
        public static String EsmmVeritabaniKullaniciAdi = "";
        public static String EsmmVeritabaniKullaniciSifre = "";
        public static String EsmmFirmaKodu = "";
        public static String EsmmDonemKodu = "";


        public static String EsmmErpKodu = "";

        public static String EsmmErpAdi = "";

        public static String EsmmErpVersiyon = "";

        public static String EsmmErpTarihFormati = "";

        public static String EsmmGonderilecekFaturaXmlKlasorYolu = "";

        public static bool EsmmFaturaNumaralariniKonnektorAyarlasin = false;

        public static bool EsmmSeriTakibiErpdenAlinsin = false;

        public static bool EsmmGecmiseDonukFaturaNumarasiVermeAktifMi = false;

        /// <summary>
        /// Esmm keeps only the backdated multiple-design flag, with no
        /// EsmmCokluDizaynKullanimiAktifMi. The block also has no note-field, barcode or DsnDriver
        /// settings.
        /// </summary>
        public static bool EsmmGecmiseDonukCokluDizaynKullanimiAktifMi = false;

        public static bool EsmmIndirimleriKonnektorHesaplasin = false;

        public static bool EsmmVergilerErpdenAlinsin = false;

        public static bool EsmmMalHizmetTutariErpdenAlinsin = false;

        public static bool EsmmMalHizmetToplamTutariErpdenAlinsin = false;

        public static bool EsmmToplamIskontoErpdenAlinsin = false;

        public static bool EsmmVergilerDahilToplamTutarErpdenAlinsin = false;

        public static bool EsmmOdenecekTutarErpdenAlinsin = false;

        public static bool EsmmlerinErpyeAktarilmasiAktifMi = false;
        public static bool esmmFaturalariOtomatikGondermeAktifMi = false;

        public static bool EsmmKayitliFaturalariCikar = false;

        public static bool EsmmlerAktarildiktanSonraArsiveKaldirilsinMi = true;

        public static String EsmmTutarKontrolEdilmeyecekVknTcknler = "";


        public static String EsmmErpBaglantiTipi = "";
        public static String EsmmErpKullaniciAdi = "";
        public static String EsmmErpKullaniciSifre = "";
        public static String EsmmFaturaGonderildiktenSonraErpdeCalisacakSorgu = "";
        public static String EsmmFaturaIptalEdildiktenSonraErpdeCalisacakSorgu = "";
        public static String EsmmErpFaturaNumarasiCekmeSorgusu = "";

        public static String EsmmErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = "";
        public static String EsmmErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = "";

        public static String EsmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = "";

        public static String EsmmErpCariEfaturaMukellefiMiKosulu = "";

        public static String EsmmErpCariKartListesiSorgusu = "";
        public static String EsmmErpCariEklemeYadaGuncellemeSorgusu = "";
        public static String EsmmErpVergiSorgusu = "";
        public static String EsmmErpFirmaSubeSorgusu = "";

        public static String EsmmErpSqlUyariKosulu = "";
        public static String EsmmErpSqlUyariMesaji = "";
        #endregion

        #region E-Defterler Ayarları
        /// <summary>
        /// The Edefter block holds only connection and ERP identity fields, with no flags or SQL
        /// texts.
        /// </summary>
        public static String EdefterErpSQLConnectionString = "";

        public static String EdefterDsnDriver = "";
        public static String EdefterSunucuAdresi = "";
        public static String EdefterVeritabaniAdi = "";
        public static String EdefterPortNumarasi = "";
        public static String EdefterAgKitapligi = "";
        public static String EdefterGuvenlikTuru = "";
        public static String EdefterVeritabaniKullaniciAdi = "";
        public static String EdefterVeritabaniKullaniciSifre = "";
        public static String EdefterFirmaKodu = "";
        public static String EdefterDonemKodu = "";


        public static String EdefterErpKodu = "";

        public static String EdefterErpAdi = "";

        public static String EdefterErpVersiyon = "";

        public static String EdefterErpTarihFormati = "";


        public static String EdefterErpBaglantiTipi = "";
        public static String EdefterErpKullaniciAdi = "";
        public static String EdefterErpKullaniciSifre = "";
        #endregion

        #region E-İrsaliyeler Ayarları
        /// <summary>
        /// Eirsaliye uses Irsaliye in place of Fatura in its numbering and condition names. It has
        /// no XML folder, no ErpdenAlinsin amount flags and no SQL warning fields.
        /// </summary>
        public static String EirsaliyeErpSQLConnectionString = "";


        public static String EirsaliyeDsnDriver = "";
        public static String EirsaliyeSunucuAdresi = "";
        public static String EirsaliyeVeritabaniAdi = "";
        public static String EirsaliyePortNumarasi = "";
        public static String EirsaliyeAgKitapligi = "";
        public static String EirsaliyeGuvenlikTuru = "";
        public static String EirsaliyeVeritabaniKullaniciAdi = "";
        public static String EirsaliyeVeritabaniKullaniciSifre = "";
        public static String EirsaliyeFirmaKodu = "";
        public static String EirsaliyeDonemKodu = "";


        public static String EirsaliyeErpKodu = "";

        public static String EirsaliyeErpAdi = "";

        public static String EirsaliyeErpVersiyon = "";

        public static String EirsaliyeErpTarihFormati = "";



        public static bool EirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin = false;

        public static bool EirsaliyeSeriTakibiErpdenAlinsin = false;

        public static bool EirsaliyeGecmiseDonukIrsaliyeNumarasiVermeAktifMi = false;

        public static bool EirsaliyeCokluDizaynKullanimiAktifMi = false;
        public static bool EirsaliyeGecmiseDonukCokluDizaynKullanimiAktifMi = false;

        public static bool EirsaliyeKayitliIrsaliyeleriCikar = false;

        public static String EirsaliyeBarkodlanacakBilgiler = "";

        public static String EirsaliyeErpBaglantiTipi = "";
        public static String EirsaliyeErpKullaniciAdi = "";
        public static String EirsaliyeErpKullaniciSifre = "";
        public static String EirsaliyeGonderildiktenSonraErpdeCalisacakSorgu = "";
        public static String EirsaliyeIptalEdildiktenSonraErpdeCalisacakSorgu = "";
        public static String EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu = "";

        public static String EirsaliyeErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = "";
        public static String EirsaliyeErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = "";

        public static String EirsaliyeCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = "";

        public static String EirsaliyeErpCariEirsaliyeMukellefiMiKosulu = "";

        public static String EirsaliyeErpCariKartListesiSorgusu = "";
        public static String EirsaliyeErpCariBilgileriCekmeSorgusu = "";
        public static String EirsaliyeErpCariEklemeYadaGuncellemeSorgusu = "";
        public static String EirsaliyeErpVergiSorgusu = "";
        public static String EirsaliyeErpFirmaSubeSorgusu = "";
        #endregion

        #region Faturalar ve İrsaliyeler Ekranı Ortak Ayarlar
        /// <summary>
        /// Series values per document type, each kept as a single string and empty by default.
        /// </summary>
        public static String eFaturaSerileri = "";
        public static String eArsivFaturaSerileri = "";
        public static String eMMFaturaSerileri = "";
        public static String eSMMFaturaSerileri = "";
        public static String eIrsaliyeSerileri = "";



        /// <summary>
        /// One switch per document type for the Gonderilen tabs, all starting false.
        /// </summary>
        public static bool GonderilenFaturaSekmesindenTanimliEfaturaSerileriniGorebilsin = false;
        public static bool GonderilenFaturaSekmesindenTanimliEarsivFaturaSerileriniGorebilsin = false;
        public static bool GonderilenIrsaliyeSekmesindenTanimliEirsaliyeSerileriniGorebilsin = false;

        public static bool GonderilenEmmSekmesindenTanimliEmmSerileriniGorebilsin = false;
        public static bool GonderilenEsmmSekmesindenTanimliEsmmSerileriniGorebilsin = false;
        #endregion

        #region KullanicilaraGoreParametreAyarlari
        /// <summary>
        /// Declared apart from eFaturalariOtomatikGondermeAktifMi and
        /// eArsivFaturalariOtomatikGondermeAktifMi; both start false.
        /// </summary>
        public static bool eFaturalariOtomatikGonderebilirMi = false;
        public static bool eArsivFaturalariOtomatikGonderebilirMi = false;
        #endregion

        public static bool KullandigiBilgisayardakiDosyaVeKlasorleriKullansin = false;

        #region Konnektor Bağlantı Ayarları
        /// <summary>
        /// Unlike the parts below, this string is not filled by the static constructor, which
        /// leaves it empty.
        /// </summary>
        public static String _ConnectorSQLConnectionString = "";

        /// <summary>
        /// The parts from here down are loaded at the end of the static constructor from
        /// appSettings keys named like the fields without the _Connector prefix.
        /// </summary>
        public static String _ConnectorSunucuAdresi = "";

        public static String _ConnectorVeritabaniAdi = "";

        public static String _ConnectorPortNumarasi = "";

        public static String _ConnectorAgKitapligi = "";

        public static String _ConnectorGuvenlikTuru = "";

        public static String _ConnectorVeritabaniKullaniciAdi = "";

        /// <summary>
        /// Holds the decrypted password, or empty text when decryption throws.
        /// </summary>
        public static String _ConnectorVeritabaniKullaniciSifre = "";
        #endregion

        #region Entity Connection String
        /// <summary>
        /// Empty by default; neither the constructor nor the methods below build it.
        /// </summary>
        public static String _EntityConnectionString = "";
        #endregion

        /// <summary>
        /// Private, so only code inside Ayarlar can read or change it; it starts as LiveSystem.
        /// </summary>
        private static OrtamTipleri _OrtamTipi = OrtamTipleri.LiveSystem;
        #endregion

        #region Static Constructor
        /// <summary>
        /// Runs once per process, after all field initializers above and before the first access to
        /// any member. Only the password decryption is guarded, so an exception from the settings
        /// step, folder creation or file extraction escapes as a TypeInitializationException, and
        /// every later use of Ayarlar in that process fails the same way.
        /// </summary>
        static Ayarlar()
        {
            #region program ilk açıldığında günceleme yapılsın mı yapılmasın mı default kısmını yaptırıyoruz.
            // Upgrade runs only while the saved flag is true. The flag is cleared and saved
            // straight after, so later starts skip this step.
            if (selveLin.Properties.Settings.Default.UpdateSettings)
            {
                selveLin.Properties.Settings.Default.Upgrade();
                selveLin.Properties.Settings.Default.UpdateSettings = false;
                selveLin.Properties.Settings.Default.Save();
            }
            #endregion

            // Uygulamanın içindeki dosyaları oluşturur.
            uygulamaKlasorYolu = Path.GetDirectoryName(Application.ExecutablePath);
            // GetPathRoot returns the drive root with its trailing backslash, so no separator is
            // added before "EFE". For example, C:\Windows\System32 gives "C:\EFE". This folder
            // sits outside the application folder and is shared by every installation on the
            // machine.
            // Mono reports no system directory; the root of the program's own path stands in there.
            efeSistemKlasorYolu = Path.GetPathRoot(Environment.SystemDirectory.Length > 0 ? Environment.SystemDirectory : Application.ExecutablePath) + "EFE";
            uygulamaVersiyonu = Assembly.GetExecutingAssembly().GetName().Version.Major + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor + ((Assembly.GetExecutingAssembly().GetName().Version.Build + Assembly.GetExecutingAssembly().GetName().Version.Revision) == 0 ? "" : ("." + Assembly.GetExecutingAssembly().GetName().Version.Build.ToString() + ((Assembly.GetExecutingAssembly().GetName().Version.Revision == 0 ? "" : "." + Assembly.GetExecutingAssembly().GetName().Version.Revision))));


            #region Log klasörüyoksa oluştur
            // Paths are joined with a literal backslash, so they assume Windows separators. Log,
            // Tmp, Xslt and ZipUpdater are each created only when missing.
            if (!Directory.Exists(uygulamaKlasorYolu + "\\Log"))
            {
                Directory.CreateDirectory(uygulamaKlasorYolu + "\\Log");
            }
            #endregion

            #region Tmp klasörü yoksa oluştur
            if (!Directory.Exists(uygulamaKlasorYolu + "\\Tmp"))
            {
                Directory.CreateDirectory(uygulamaKlasorYolu + "\\Tmp");
            }
            #endregion

            #region Xslt klasörü yoksa oluştur
            if (!Directory.Exists(uygulamaKlasorYolu + "\\Xslt"))
            {
                Directory.CreateDirectory(uygulamaKlasorYolu + "\\Xslt");
            }
            #endregion

            #region ZipUpdater klasörü yoksa oluştur
            // This folder must exist before ZipUpdater.exe and Ionic.Zip.dll are written into it,
            // because FileStream does not create missing folders.
            if (!Directory.Exists(uygulamaKlasorYolu + "\\ZipUpdater"))
            {
                Directory.CreateDirectory(uygulamaKlasorYolu + "\\ZipUpdater");
            }
            #endregion

            #region Firebird Driverımızı projedeki dizin yolundaki klasöre kopyalıyoruz.
            string KaynakYolu = "";
            string KlasorYolu = "";

            #region bilgisayarda bulunan tmp klasörünü oluştur.
            // CreateDirectory also creates the EFE folder itself when it is missing, so the
            // root-level folder needs no separate step.
            if (!Directory.Exists(efeSistemKlasorYolu + "\\Tmp"))
                Directory.CreateDirectory(efeSistemKlasorYolu + "\\Tmp");
            #endregion

            #region FirebirdSql.Data.FirebirdClient.dll
            // Embedded resource names are the default namespace, then the folder path with dots,
            // then the file name. This library is written beside the executable, where the runtime
            // looks for referenced assemblies by default.
            KaynakYolu = "selveLin.Dlls.FirebirdSql.Data.FirebirdClient.dll";
            KlasorYolu = uygulamaKlasorYolu + "\\FirebirdSql.Data.FirebirdClient.dll";
            // Each file below is written only when absent. A file already on disk, even an edited
            // one, is never replaced by the embedded copy.
            if (!System.IO.File.Exists(KlasorYolu))
            {
                YapilandirmaDosyalariniOlustur(KaynakYolu, KlasorYolu);
            }
            #endregion

            #region ZipUpdater
            // The updater and the zip library go into their own folder rather than beside the main
            // executable.
            KaynakYolu = "selveLin.Resources.ExecutableFiles.ZipUpdater.exe";
            KlasorYolu = uygulamaKlasorYolu + "\\ZipUpdater\\ZipUpdater.exe";
            if (!System.IO.File.Exists(KlasorYolu))
            {
                YapilandirmaDosyalariniOlustur(KaynakYolu, KlasorYolu);
            }
            #endregion

            #region Ionic.Zip.dll
            KaynakYolu = "selveLin.Dlls.Ionic.Zip.dll";
            KlasorYolu = uygulamaKlasorYolu + "\\ZipUpdater\\Ionic.Zip.dll";
            if (!System.IO.File.Exists(KlasorYolu))
            {
                YapilandirmaDosyalariniOlustur(KaynakYolu, KlasorYolu);
            }
            #endregion

            #region Konnektör yapılandırma dosyasını oluştur.
            // The embedded App.config is written as selveLin.exe.config, the name .NET reads as
            // the configuration file for selveLin.exe.
            KaynakYolu = "selveLin.App.config";
            // The config file is written here, before the first ConfigurationManager.AppSettings
            // read further down. That order matters: the config is loaded on first access and
            // kept, so reading it earlier would see no keys. The settings check at the top of
            // this constructor has already loaded it without the file, so a newly written file's
            // appSettings section is refreshed to be read from it. Because an existing file is
            // never overwritten, settings a user has changed survive restarts.
            KlasorYolu = uygulamaKlasorYolu + "\\selveLin.exe.config";
            if (!System.IO.File.Exists(KlasorYolu))
            {
                YapilandirmaDosyalariniOlustur(KaynakYolu, KlasorYolu);
                ConfigurationManager.RefreshSection("appSettings");
            }
            #endregion

            #region efatura.xslt xslt dosyasını oluştur.
            // Five XSLT files follow, each taken from Resources.Xslts and written beside the
            // executable under its own name.
            KaynakYolu = "selveLin.Resources.Xslts.efatura.xslt";
            KlasorYolu = uygulamaKlasorYolu + "\\efatura.xslt";
            if (!System.IO.File.Exists(KlasorYolu))
            {
                YapilandirmaDosyalariniOlustur(KaynakYolu, KlasorYolu);
            }
            #endregion

            #region earsiv.xslt xslt dosyasını oluştur.
            KaynakYolu = "selveLin.Resources.Xslts.earsiv.xslt";
            KlasorYolu = uygulamaKlasorYolu + "\\earsiv.xslt";
            if (!System.IO.File.Exists(KlasorYolu))
            {
                YapilandirmaDosyalariniOlustur(KaynakYolu, KlasorYolu);
            }
            #endregion

            #region emustahsilmakbuzu.xslt xslt dosyasını oluştur.
            KaynakYolu = "selveLin.Resources.Xslts.emustahsilmakbuzu.xslt";
            KlasorYolu = uygulamaKlasorYolu + "\\emustahsilmakbuzu.xslt";
            if (!System.IO.File.Exists(KlasorYolu))
            {
                YapilandirmaDosyalariniOlustur(KaynakYolu, KlasorYolu);
            }
            #endregion

            #region eirsaliye.xslt xslt dosyasını oluştur.
            KaynakYolu = "selveLin.Resources.Xslts.eirsaliye.xslt";
            KlasorYolu = uygulamaKlasorYolu + "\\eirsaliye.xslt";
            if (!System.IO.File.Exists(KlasorYolu))
            {
                YapilandirmaDosyalariniOlustur(KaynakYolu, KlasorYolu);
            }
            #endregion

            #region eirsaliyeyaniti.xslt xslt dosyasını oluştur.
            KaynakYolu = "selveLin.Resources.Xslts.eirsaliyeyaniti.xslt";
            KlasorYolu = uygulamaKlasorYolu + "\\eirsaliyeyaniti.xslt";
            if (!System.IO.File.Exists(KlasorYolu))
            {
                YapilandirmaDosyalariniOlustur(KaynakYolu, KlasorYolu);
            }
            #endregion

            #endregion

            #region Yapılandırma dosyasından Konnektor Veritabanı Bağlantı Ayarlarını Çekiyor
            // Sifre starts empty and changes only if Decrypt returns. Any exception from reading
            // the key or decrypting leaves the connector password as empty text, and no log entry
            // is written.
            string Sifre = string.Empty;
            try
            {
                AESSifreleyici sifreleme = new AESSifreleyici();
                Sifre = sifreleme.Decrypt(ConfigurationManager.AppSettings["VeritabaniKullaniciSifre"]);
            }
            catch { }

            // The AppSettings indexer returns null for a missing key, so a config without one of
            // these keys leaves that field null instead of empty text.
            _ConnectorSunucuAdresi = ConfigurationManager.AppSettings["SunucuAdresi"];
            _ConnectorPortNumarasi = ConfigurationManager.AppSettings["PortNumarasi"];
            _ConnectorVeritabaniAdi = ConfigurationManager.AppSettings["VeritabaniAdi"];
            _ConnectorAgKitapligi = ConfigurationManager.AppSettings["AgKitapligi"];
            _ConnectorGuvenlikTuru = ConfigurationManager.AppSettings["GuvenlikTuru"];
            _ConnectorVeritabaniKullaniciAdi = ConfigurationManager.AppSettings["VeritabaniKullaniciAdi"];
            // Taken from the local Sifre rather than straight from appSettings, so the stored
            // value is the decrypted one.
            _ConnectorVeritabaniKullaniciSifre = Sifre;

            #endregion
        }
        #endregion

        /// <summary>
        /// embedded edilmiş dosyalar yapılandırma dosyalarını uygulama çalıştırıldığında uygulamanın şiçerisine extra eder.
        /// </summary>
        public static void YapilandirmaDosyalariniOlustur(string kaynakYolu, string klasorYolu)
        {
            // Copies one embedded resource to a file. The stream is opened first, then
            // FileMode.Create makes the target or truncates an existing one, so a direct call
            // overwrites whatever is there; only the constructor's File.Exists checks prevent
            // that.
            System.IO.Stream reader = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(kaynakYolu);
            using (System.IO.FileStream fileStream = new System.IO.FileStream(klasorYolu, System.IO.FileMode.Create))
            {
                // The buffer is one byte longer than the resource, but only reader.Length bytes
                // are read and written, so the extra byte never reaches the file. For a 1000-byte
                // resource, the buffer holds 1001 bytes, 1000 are read, and 1001 - 1 = 1000 are
                // written.
                byte[] buffer = new byte[reader.Length + 1];
                // Convert.ToInt32 throws OverflowException for a length above int.MaxValue, so
                // resources larger than that cannot be copied this way.
                reader.Read(buffer, 0, System.Convert.ToInt32(reader.Length));
                fileStream.Write(buffer, 0, System.Convert.ToInt32(buffer.Length - 1));
                fileStream.Flush();
                fileStream.Close();
            }
        }

        /// <summary>
        /// Konnektör veritabanının dil ayarına göre tarih formatını yükler.
        /// </summary>
        public static void ProgramAyarlariniYukle()
        {
            // Under a SQL Server language whose dateformat is dmy, the server reads a yyyy-xx-xx
            // text for datetime as year, day, month. The query therefore returns a format with the
            // day before the month, and any other dateformat keeps year, month, day. For example,
            // the 3rd day of the 5th month is written as -03-05 and read back as day 3, month 5.
            try
            {
                // Konnektör tarih formatı
                KonnektorTarihFormati = (string)GenelMethodlar.ExecuteScalar(Ayarlar.ConnectorSQLConnectionString(), "select case when dateformat = 'dmy' then 'yyyy-dd-MM HH:mm:ss' else 'yyyy-MM-dd HH:mm:ss' end from sys.syslanguages where name = @@language");
            }
            catch (Exception ex)
            {
                // On any failure, from building the connection string, running the query or
                // casting its result, the error is logged and KonnektorTarihFormati keeps the
                // value it had before the call.
                Logger.WriteLineError(false, "Program ayarları yüklenemedi!", ex, false);
            }
        }
    }
}
