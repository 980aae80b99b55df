/*
 * Builds ERP connection strings from the connection screen's values and runs the embedded setup
 * scripts for an ERP version over such a connection. It lists the versions an ERP offers, read
 * from enum attributes. It also makes empty DataTable templates through the shared SablonOlustur
 * and seeds a company's default unit, currency, country, invoice type and Logo setting records.
 * The seed methods only add entities to the given context through the company navigation property.
 * Saving is left to the caller, so they also work for a company that is not saved yet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using selveLin.Tools;

namespace selveLin.Classes
{
    /// <summary>
    /// ERP helpers: connection strings, the ERP-side scripts, version lists, the document
    /// templates the ERP rows are copied into, and a company's default code tables.
    /// </summary>
    public static partial class GenelMethodlar
    {
        #region Erp bağlantısı
        /// <summary>
        /// The ERP connection string from the connection screen's fields, in the same form Ayarlar
        /// builds for a saved connection. Without veritabaniDahil the database is left out, for
        /// listing the server's databases before one is chosen.
        /// </summary>
        public static string PrepareConnectionString(string baglantiTipi, eF_Erp_Baglantilari baglanti, string sunucuAdresi, string portNumarasi,
            string veritabaniAdi, string seciliVeritabani, string agKitapligi, bool windowsAuth, bool sqlServerAuth,
            string kullaniciAdi, string kullaniciSifre, bool veritabaniDahil)
        {
            // ODBC and Firebird are detected by comparing the type name with the enum member
            // names; every other value gets the SQL Server form.
            bool odbc = baglantiTipi == BaglantiTipleri.OdbcConnection.ToString();
            bool firebird = baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString();
            // ODBC and Firebird always use the typed database name. Otherwise the database picked
            // from the list wins when one is chosen, and the typed name is the fallback.
            string veritabani = (odbc || firebird || string.IsNullOrEmpty(seciliVeritabani)) ? veritabaniAdi : seciliVeritabani;

            System.Text.StringBuilder connstring = new System.Text.StringBuilder();
            // Example for SQL Server on server srv, port 1433, database DB, SQL Server
            // authentication as user u with password p: "Data Source=srv,1433;Database=DB;User
            // ID=u;Password=p; Connection Timeout=1200; pooling=true; max pool
            // size=10000;Application Name=selveLin;".
            connstring.Append((odbc ? "Host=" : "Data Source=") + sunucuAdresi);
            if (!string.IsNullOrEmpty(portNumarasi))
                connstring.Append((odbc || firebird ? ";Port=" : ",") + portNumarasi);
            if (veritabaniDahil)
                connstring.Append((odbc ? ";Db=" : ";Database=") + veritabani + ";");
            else
                connstring.Append(";");
            if (!string.IsNullOrEmpty(agKitapligi))
                connstring.Append("Network Library=" + agKitapligi + ";");
            // Integrated Security is added only for the SQL Server form; ODBC and Firebird always
            // go through the user name branch below.
            if (windowsAuth && !odbc && !firebird)
                connstring.Append("Integrated Security=True;");
            // When both authentication flags are set, the string gets both Integrated Security and
            // User ID.
            if (sqlServerAuth || odbc || firebird)
            {
                if (odbc)
                    connstring.Append("Uid=" + kullaniciAdi + ";Pwd=" + kullaniciSifre);
                else
                    connstring.Append("User ID=" + kullaniciAdi + ";Password=" + kullaniciSifre + "; Connection Timeout=1200; pooling=true; max pool size=10000;");
            }
            else
            {
                connstring.Append("Connection Timeout=1200; pooling=true; max pool size=10000;");
            }
            if (!odbc)
                connstring.Append("Application Name=selveLin;");
            // A .gdb database, with the extension checked case-insensitively, gets a character set
            // key. A separator is added first only when the string does not already end in ';'.
            if (veritabaniDahil && !string.IsNullOrEmpty(veritabani) && Path.GetExtension(veritabani).ToLower() == ".gdb")
                connstring.Append((connstring[connstring.Length - 1] == ';' ? "" : ";") + "character set=ISO8859_1;");
            return connstring.ToString();
        }

        /// <summary>
        /// Runs the connector's setup script for this ERP and version on the ERP database
        /// (embedded as Resources/ErpScripts/ERP.VERSION.sql, batches split by GO). An ERP without
        /// such a script needs nothing on its side.
        /// </summary>
        public static void ErpSorgulariniCalistir(string erpVersiyon, string erpTipi, string baglantiTipi, eF_Erp_Baglantilari baglanti,
            string sunucuAdresi, string portNumarasi, string veritabaniAdi, string seciliVeritabani, string agKitapligi,
            bool windowsAuth, bool sqlServerAuth, string kullaniciAdi, string kullaniciSifre, string dsnDriver, string firmaKodu)
        {
            // With erpTipi X and version Y, the resource looked up is
            // "selveLin.Resources.ErpScripts.X.Y.sql". When no such resource exists, the method
            // returns and the ERP database is not touched.
            Stream kaynak = Assembly.GetExecutingAssembly().GetManifestResourceStream("selveLin.Resources.ErpScripts." + erpTipi + "." + erpVersiyon + ".sql");
            if (kaynak == null)
                return;
            string[] sorgular;
            using (StreamReader reader = new StreamReader(kaynak))
                sorgular = reader.ReadToEnd().Split(new string[] { "GO\r\n", "GO ", "GO\t" }, StringSplitOptions.RemoveEmptyEntries);

            DBHelper dbh = new DBHelper();
            dbh.baglantiTipi = baglantiTipi;
            string connectionString = PrepareConnectionString(baglantiTipi, baglanti, sunucuAdresi, portNumarasi, veritabaniAdi, seciliVeritabani, agKitapligi, windowsAuth, sqlServerAuth, kullaniciAdi, kullaniciSifre, true);
            // For ODBC the DSN or driver text is put in front of the built connection string.
            dbh.connectionString = baglantiTipi == BaglantiTipleri.OdbcConnection.ToString() ? dsnDriver + ";" + connectionString : connectionString;
            // Batches run in file order, one call each, and whitespace-only pieces are skipped. If
            // a batch throws, the batches after it are not run.
            foreach (string sorgu in sorgular.Where(x => !string.IsNullOrWhiteSpace(x)))
            {
                // The #FirmaKodu# placeholder in each batch is replaced with the given company
                // code before it runs.
                dbh.sorgu = sorgu.Replace("#FirmaKodu#", firmaKodu);
                dbh.ErpExecuteNonQuery(false);
            }
        }

        /// <summary>
        /// The versions offered for an ERP, from the ErpTipleri attribute of each ErpVersions
        /// member: Id, Secili, Version (the member name) and Aciklama.
        /// </summary>
        public static DataTable ErpVersionsList(ErpTipleri erpTipi)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Secili", typeof(bool));
            dt.Columns.Add("Version", typeof(string));
            dt.Columns.Add("Aciklama", typeof(string));
            // Enum.GetValues returns the members in order of their underlying values, so the rows
            // come in that order.
            foreach (ErpVersions versiyon in Enum.GetValues(typeof(ErpVersions)).Cast<ErpVersions>())
            {
                // Members whose ErpTipleri attribute names another ERP are left out.
                if (GetAttributeValue(versiyon, (ErpTipleriAttribute x) => x.ErpType) != erpTipi)
                    continue;
                string aciklama = GetAttributeValue(versiyon, (ErpTipleriAttribute x) => x.Aciklama);
                // When the attribute has no description, the version list is joined as the text,
                // so { "A", "B" } gives "A, B". A null list gives an empty string.
                string[] adlar = GetAttributeValue(versiyon, (ErpTipleriAttribute x) => x.VersionListesi) ?? new string[0];
                // Each row starts unticked. Id is the member's numeric value and Version is its
                // name.
                dt.Rows.Add((int)versiyon, false, versiyon.ToString(), string.IsNullOrEmpty(aciklama) ? string.Join(", ", adlar) : aciklama);
            }
            return dt;
        }

        /// <summary>
        /// Mikro and Netsis documents get their unique values from the triggers Ayarlar creates on
        /// the ERP; this step only reports it on the wait window for the chosen range.
        /// </summary>
        public static void FaturaMikroNetsisUniqueDegerOlusturma(DBHelper dbh, string erpAdi, LutfenBekleyiniz frmPleaseWait, DateTime baslangicZamani, DateTime bitisZamani)
        {
            // Only the wait window's text changes; dbh and the database are not used, and without
            // a window nothing happens.
            if (frmPleaseWait != null)
                frmPleaseWait.SetValues(erpAdi + " fatura benzersiz değerleri kontrol ediliyor (" + baslangicZamani.ToShortDateString() + " - " + bitisZamani.ToShortDateString() + ")...");
        }

        /// <summary>
        /// Works like the invoice step above but for despatches: it only sets the wait window text,
        /// showing the range as short dates.
        /// </summary>
        public static void IrsaliyeMikroNetsisUniqueDegerOlusturma(DBHelper dbh, string erpAdi, LutfenBekleyiniz frmPleaseWait, DateTime baslangicZamani, DateTime bitisZamani)
        {
            if (frmPleaseWait != null)
                frmPleaseWait.SetValues(erpAdi + " irsaliye benzersiz değerleri kontrol ediliyor (" + baslangicZamani.ToShortDateString() + " - " + bitisZamani.ToShortDateString() + ")...");
        }
        #endregion

        #region Belge şablonları
        /// <summary>
        /// Builds an empty table with the named columns in the given order. Secili is typed bool
        /// and every other column object, so values of any type can be copied in without
        /// conversion. A repeated name would make DataColumnCollection.Add throw.
        /// </summary>
        static DataTable SablonOlustur(params string[] kolonlar)
        {
            DataTable dt = new DataTable();
            foreach (string kolon in kolonlar)
                dt.Columns.Add(kolon, kolon == "Secili" ? typeof(bool) : typeof(object));
            return dt;
        }

        /// <summary>
        /// The invoice header table the ERP rows are copied into.
        /// </summary>
        public static DataTable FaturaSablonuOlustur()
        {
            // The invoice header table carries a Secili column for choosing rows; the line tables
            // below have none.
            return SablonOlustur("Secili",
            "BankaAdi", "BayiNumarasi", "BelgeDurumAciklamasi", "BinaAdi", "BinaNumarasi", "CaddeSokak", "DigerOdemeBilgileri", "DovizKuru",
            "Eposta", "ErpBelgeNumarasi", "ErpFaturaId", "ErpdenFirmaSubeBilgisiCekilecekMi",
            "ErpdenSubeBilgisiCekilecekMi", "ErpdenVergilerCekilecekMi", "Etiket", "EtiketOlusturulmaTarihi",
            "EttnNumarasi", "FaksNumarasi", "FaturaKodList", "FaturaNumarasi", "FaturaProfili", "FaturaTarihi",
            "FaturaTipi", "FaturaTuru", "FaturaZamani", "HksMasrafBilgileri", "Id", "IhracKayitliKod",
            "IlaveDokuman", "InternetGonderiTasiyanAd", "InternetGonderiTasiyanKimlikNo",
            "InternetGonderiTasiyanTuru", "InternetGonderimTarihi", "InternetOdemeAracisi", "InternetOdemeSekli",
            "InternetOdemeTarihi", "InternetSatisFaturasiMi", "InternetWebAdresi", "IrsaliyeNumarasi",
            "IrsaliyeTarihi", "KdvDahilMi", "MahalleSemtIlce", "MalHizmetToplamTutari", "MalVerenKabulNo",
            "MusteriAdi", "MusteriKodu", "MusteriNumarasi", "NavlunTutari", "Not1", "Not2", "Not3", "Not4", "Not5",
            "OdemeSekliKodu", "OdenecekTutar", "OzelMatrahKdv", "OzelMatrahKodu", "OzelMatrahOran",
            "OzelMatrahTutar", "ParaBirimi", "PasaportNumarasi", "PasaportTarihi", "PostaKodu",
            "SaticiMusteriNumarasi", "Sehir", "SigortaTutari", "SiparisNumarasi", "SiparisTarihi",
            "TelefonNumarasi", "ToplamArttirim", "ToplamIskonto", "ToplamOtv", "ToplamTevkifat", "ToplamVergi",
            "TransferTipi", "Ulke", "UlkeAdi", "UlkeKodu", "Uyruk", "VadeTarihi", "VergiDahilToplamTutar", "VergiDairesi",
            "VergiIstisnaMuafiyetKodu", "VknTckn", "XsltDizaynDosyaYolu");
        }

        /// <summary>
        /// The invoice line table the ERP rows are copied into.
        /// </summary>
        public static DataTable FaturaDetaySablonuOlustur()
        {
            // ErpFaturaId appears both here and in the header table, alongside FaturaNumarasi.
            return SablonOlustur(
            "AliciSatirAciklamasi", "ArttirimOrani", "ArttirimTutari", "BirimFiyat", "BirimKodu",
            "BorsaTescilUcretKodu", "BorsaTescilUcretOrani", "BorsaTescilUcretTutari", "ErpFaturaId",
            "ErpFaturaKalemSayisi", "EsyaKapCinsi", "FaturaAltiIskontoOrani1", "FaturaAltiIskontoOrani2",
            "FaturaAltiIskontoOrani3", "FaturaAltiIskontoOrani4", "FaturaAltiIskontoOrani5",
            "FaturaAltiIskontoOrani6", "FaturaAltiIskontoTutari1", "FaturaAltiIskontoTutari2",
            "FaturaAltiIskontoTutari3", "FaturaAltiIskontoTutari4", "FaturaAltiIskontoTutari5",
            "FaturaAltiIskontoTutari6", "FaturaNumarasi", "GonderilmeSekli", "GtipNumarasi", "HksKunyeNumarasi", "Id",
            "IrsaliyeNumarasi", "IrsaliyeTarihi", "IskontoNedeni", "IskontoOrani1", "IskontoOrani2", "IskontoOrani3",
            "IskontoOrani4", "IskontoOrani5", "IskontoOrani6", "IskontoTutari1", "IskontoTutari2", "IskontoTutari3",
            "IskontoTutari4", "IskontoTutari5", "IskontoTutari6", "KapAdet", "KapNumarasi", "MalHizmetAdi",
            "MalHizmetMiktar", "MalHizmetTutari", "MalTeslimUlke", "MarkaAdi", "MenseiSiniflandirmaKodu",
            "MeraFonuKodu", "MeraFonuOrani", "MeraFonuTutari", "ModelAdi", "OivKodu", "OivOrani", "OivTutari",
            "OtvVergiKodu", "OtvVergiMatrahi", "OtvVergiOrani", "OtvVergiTutari", "SaticiSatirAciklamasi",
            "SatirAciklamasi", "SatirDovizKuru", "SatirNotu", "SatirNumarasi", "SgkPrimKodu", "SgkPrimOrani",
            "SgkPrimTutari", "StopajVergiKodu", "StopajVergiOrani", "StopajVergiTutari", "TeslimBedelOdemeYeri",
            "TeslimSarti", "TevkifatKodu", "TevkifatOrani", "TevkifatTutari", "UreticiSatirAciklamasi",
            "VergiIstisnaMuafiyetKodu", "VergiOrani", "VergiTutari");
        }

        /// <summary>
        /// The despatch header table the ERP rows are copied into (_A buyer, _AA actual buyer,
        /// _AS seller, _IBA the party that starts the despatch).
        /// </summary>
        public static DataTable IrsaliyeSablonuOlustur()
        {
            // The despatch header has Secili and repeats each party's fields under the suffixes
            // listed above.
            return SablonOlustur("Secili",
            "BayiNumarasi_A", "BelgeDurumAciklamasi", "BinaAdi_A", "BinaAdi_AA", "BinaAdi_AS", "BinaAdi_IBA", "BinaNumarasi_A",
            "BinaNumarasi_AA", "BinaNumarasi_AS", "BinaNumarasi_IBA", "CaddeSokak_A", "CaddeSokak_AA",
            "CaddeSokak_AS", "CaddeSokak_IBA", "DovizKuru", "Eposta_A", "Eposta_AA", "Eposta_AS", "Eposta_IBA",
            "ErpBelgeNumarasi", "ErpIrsaliyeId", "EtiketOlusturulmaTarihi_A", "Etiket_A", "FaksNumarasi_A",
            "FaksNumarasi_AA", "FaksNumarasi_AS", "FaksNumarasi_IBA", "HksMasrafBilgileri", "Id", "IrsaliyeNumarasi",
            "IrsaliyeProfili", "IrsaliyeTarihi", "IrsaliyeTipi", "MahalleSemtIlce_A", "MahalleSemtIlce_AA",
            "MahalleSemtIlce_AS", "MahalleSemtIlce_IBA", "MalHizmetToplamTutari", "MusteriKodu_A",
            "MusteriNumarasi_A", "NakliyeTarihi", "NakliyeciEposta", "NakliyeciFaksNumarasi",
            "NakliyeciMahalleSemtIlce", "NakliyeciSehir", "NakliyeciTelefon", "NakliyeciUnvan", "NakliyeciVknTckn",
            "Not1", "Not2", "Not3", "Not4", "Not5", "ParaBirimi", "PostaKodu_A", "PostaKodu_AA", "PostaKodu_AS",
            "PostaKodu_IBA", "SaticiMusteriNumarasi", "Sehir_A", "Sehir_AA", "Sehir_AS", "Sehir_IBA",
            "SiparisNumarasi", "SiparisTarihi", "SubeNumarasi_A", "SurucuAdiSoyadi", "SurucuTckn", "SurucuUnvan",
            "TasiyiciAracDorsePlaka", "TasiyiciAracPlaka", "TelefonNumarasi_A", "TelefonNumarasi_AA",
            "TelefonNumarasi_AS", "TelefonNumarasi_IBA", "UlkeAdi_A", "UlkeKodu_A", "Unvan_A", "Unvan_AA", "Unvan_AS", "Unvan_IBA",
            "VergiDairesi_A", "VergiDairesi_AA", "VergiDairesi_AS", "VergiDairesi_IBA", "VknTckn_A", "VknTckn_AA",
            "VknTckn_AS", "VknTckn_IBA");
        }

        /// <summary>
        /// The despatch line table the ERP rows are copied into.
        /// </summary>
        public static DataTable IrsaliyeDetaySablonuOlustur()
        {
            // Despatch lines carry ErpIrsaliyeId like the header, plus IrsaliyeID and
            // IrsaliyeNumarasi.
            return SablonOlustur(
            "AliciSatirAciklamasi", "BirimFiyat", "BirimKodu", "ErpIrsaliyeId", "ErpIrsaliyeKalemSayisi",
            "HksKunyeNumarasi", "Id", "IrsaliyeID", "IrsaliyeNumarasi", "IrsaliyeTarihi", "MalHizmetAdi", "MalHizmetMiktar",
            "MalHizmetTutari", "SaticiSatirAciklamasi", "SatirAciklamasi", "SatirDovizKuru", "SatirNotu",
            "UreticiSatirAciklamasi");
        }

        /// <summary>
        /// The table of invoice lines matched to ERP material and unit codes.
        /// </summary>
        public static DataTable MalzemeKodBirimKodSablonuOlustur()
        {
            // Columns starting with Erp hold the ERP side and columns starting with Xml the
            // invoice side of each matched line; this table has no Secili column.
            return SablonOlustur(
            "ErpBirimKod", "ErpStokSeriTakibiAktifMi", "ErpUrunAdi", "ErpUrunKodu", "ErpUrunMuhasebeKodu",
            "FaturaTuru", "FaturaTuruId", "XmlBirimFiyat", "XmlBirimKod", "XmlFaturaAltiIskontoOrani1",
            "XmlFaturaAltiIskontoOrani2", "XmlFaturaAltiIskontoOrani3", "XmlFaturaAltiIskontoOrani4",
            "XmlFaturaAltiIskontoOrani5", "XmlFaturaAltiIskontoOrani6", "XmlFaturaAltiIskontoTutari1",
            "XmlFaturaAltiIskontoTutari2", "XmlFaturaAltiIskontoTutari3", "XmlFaturaAltiIskontoTutari4",
            "XmlFaturaAltiIskontoTutari5", "XmlFaturaAltiIskontoTutari6", "XmlIskontoOrani1", "XmlIskontoOrani2",
            "XmlIskontoOrani3", "XmlIskontoOrani4", "XmlIskontoOrani5", "XmlIskontoOrani6", "XmlIskontoTutari1",
            "XmlIskontoTutari2", "XmlIskontoTutari3", "XmlIskontoTutari4", "XmlIskontoTutari5", "XmlIskontoTutari6",
            "XmlOtvOrani", "XmlOtvTutari", "XmlUrunAciklama", "XmlUrunAdi", "XmlUrunKodu", "XmlUrunMiktari",
            "XmlVergiOrani", "XmlVergiTutari");
        }
        #endregion

        #region Firma varsayılanları
        /// <summary>
        /// Adds the common units with their UN/ECE codes when the company has none. The records are
        /// saved by the caller's SaveChanges.
        /// </summary>
        public static void SistemdeBirimKoduYoksaEkle(Entities lanraVoEnt, eF_Firmalar firma)
        {
            // A null company is skipped. For a company with Id 0, not yet saved, the database
            // check is skipped and the records are always added. Otherwise they are added only
            // when the company has no unit at all, so a partial set is not topped up. The check
            // reads the database, so units added to this context but not saved are not seen, and a
            // second call before saving adds them again.
            if (firma == null || (firma.Id != 0 && lanraVoEnt.eF_Firma_Birim_Kodlari.Any(x => x.Firma_Id == firma.Id)))
                return;
            // The table holds 18 pairs, each a unit name followed by its UN/ECE code.
            string[,] birimler =
            {
                { "ADET", "C62" }, { "KG", "KGM" }, { "GR", "GRM" }, { "TON", "TNE" }, { "LT", "LTR" }, { "M", "MTR" },
                { "M2", "MTK" }, { "M3", "MTQ" }, { "KM", "KTM" }, { "PAKET", "PA" }, { "KUTU", "BX" }, { "KOLI", "CT" },
                { "SAAT", "HUR" }, { "GUN", "DAY" }, { "AY", "MON" }, { "YIL", "ANN" }, { "DAKIKA", "D61" }, { "SET", "SET" }
            };
            for (int i = 0; i < birimler.GetLength(0); i++)
            {
                eF_Firma_Birim_Kodlari birim = new eF_Firma_Birim_Kodlari();
                // The company is set through the navigation property, so its key is filled in when
                // the caller saves, even for a new company.
                birim.eF_Firmalar = firma;
                birim.Birim_Adi = birimler[i, 0];
                birim.Birim_Kodu = birimler[i, 1];
                // Guncellenme_Tarihi takes local time from DateTime.Now.
                birim.Guncellenme_Tarihi = DateTime.Now;
                lanraVoEnt.eF_Firma_Birim_Kodlari.Add(birim);
            }
        }

        /// <summary>
        /// Adds the common currencies with their ISO codes when the company has none.
        /// </summary>
        public static void SistemdeDovizKoduYoksaEkle(Entities lanraVoEnt, eF_Firmalar firma)
        {
            // Uses the same guard as the units: no company, or a saved company that already has
            // any currency, adds nothing.
            if (firma == null || (firma.Id != 0 && lanraVoEnt.ef_Firma_Doviz_Kodlari.Any(x => x.Firma_Id == firma.Id)))
                return;
            // The table holds 7 pairs of currency name and ISO code; TL maps to TRY.
            string[,] dovizler = { { "TL", "TRY" }, { "USD", "USD" }, { "EUR", "EUR" }, { "GBP", "GBP" }, { "CHF", "CHF" }, { "JPY", "JPY" }, { "RUB", "RUB" } };
            for (int i = 0; i < dovizler.GetLength(0); i++)
            {
                ef_Firma_Doviz_Kodlari doviz = new ef_Firma_Doviz_Kodlari();
                doviz.eF_Firmalar = firma;
                doviz.Doviz_Adi = dovizler[i, 0];
                doviz.Doviz_Kodu = dovizler[i, 1];
                doviz.Guncellenme_Tarihi = DateTime.Now;
                lanraVoEnt.ef_Firma_Doviz_Kodlari.Add(doviz);
            }
        }

        /// <summary>
        /// Adds common countries with their ISO codes when the company has none; the country
        /// code screen adds the rest.
        /// </summary>
        public static void SistemdeUlkeKoduYoksaEkle(Entities lanraVoEnt, eF_Firmalar firma)
        {
            if (firma == null || (firma.Id != 0 && lanraVoEnt.eF_Firma_Ulke_Kodlari.Any(x => x.Firma_Id == firma.Id)))
                return;
            // The table holds 14 pairs. Unlike the other tables the code comes first and the name
            // second, matching the assignments below.
            string[,] ulkeler =
            {
                { "TR", "TÜRKİYE" }, { "DE", "ALMANYA" }, { "US", "AMERİKA BİRLEŞİK DEVLETLERİ" }, { "GB", "BİRLEŞİK KRALLIK" },
                { "FR", "FRANSA" }, { "IT", "İTALYA" }, { "NL", "HOLLANDA" }, { "RU", "RUSYA FEDERASYONU" }, { "AZ", "AZERBAYCAN" },
                { "IQ", "IRAK" }, { "IR", "İRAN" }, { "GE", "GÜRCİSTAN" }, { "BG", "BULGARİSTAN" }, { "GR", "YUNANİSTAN" }
            };
            for (int i = 0; i < ulkeler.GetLength(0); i++)
            {
                eF_Firma_Ulke_Kodlari ulke = new eF_Firma_Ulke_Kodlari();
                ulke.eF_Firmalar = firma;
                ulke.Ulke_Kodu = ulkeler[i, 0];
                ulke.Ulke_Adi = ulkeler[i, 1];
                ulke.Guncellenme_Tarihi = DateTime.Now;
                lanraVoEnt.eF_Firma_Ulke_Kodlari.Add(ulke);
            }
        }

        /// <summary>
        /// Adds the ERP invoice line types (stock, service, expense, fixed asset, ledger account)
        /// numbered as ErpFaturaTurleri when the company has none.
        /// </summary>
        public static void SistemdeErpFaturaTuruYoksaEkle(Entities lanraVoEnt, eF_Firmalar firma)
        {
            // Uses the same guard as the units, checked against the company's ERP invoice types.
            if (firma == null || (firma.Id != 0 && lanraVoEnt.eF_Erp_Fatura_Turleri.Any(x => x.Firma_Id == firma.Id)))
                return;
            Dictionary<ErpFaturaTurleri, string> turler = new Dictionary<ErpFaturaTurleri, string>
            {
                { ErpFaturaTurleri.Stoklar, "Stoklar" },
                { ErpFaturaTurleri.HizmetHesaplari, "Hizmet Hesapları" },
                { ErpFaturaTurleri.MasrafHesaplari, "Masraf Hesapları" },
                { ErpFaturaTurleri.Demirbaslar, "Demirbaşlar" },
                { ErpFaturaTurleri.MuhasebeHesaplari, "Muhasebe Hesapları" }
            };
            // Rows are added in order of the enum values, and Sira_Numarasi stores each value, so
            // the numbers match ErpFaturaTurleri.
            foreach (KeyValuePair<ErpFaturaTurleri, string> tur in turler.OrderBy(x => (int)x.Key))
            {
                eF_Erp_Fatura_Turleri faturaTuru = new eF_Erp_Fatura_Turleri();
                faturaTuru.eF_Firmalar = firma;
                faturaTuru.Sira_Numarasi = (int)tur.Key;
                faturaTuru.Aciklama = tur.Value;
                lanraVoEnt.eF_Erp_Fatura_Turleri.Add(faturaTuru);
            }
        }

        /// <summary>
        /// Adds every Logo setting that Ayarlar.FirmaAyarlariniYukle reads, with its default, when
        /// the company lacks it.
        /// </summary>
        public static void SistemdeLogoErpAyarlariYoksaEkle(Entities lanraVoEnt, eF_Firmalar firma)
        {
            // Unlike the other seed methods this one tops up the set: each of the 11 settings is
            // added only if no setting of that name exists for the company.
            if (firma == null)
                return;
            // Values are stored as text. The flags use bool.FalseString, which is "False", and the
            // numeric settings start at "0" except InvoiceDateFormat.
            Dictionary<string, string> varsayilanlar = new Dictionary<string, string>
            {
                { "DateDelimiter", "." }, { "InvoiceDateFormat", "7" }, { "YetkiKodu", "" }, { "WarehouseNo", "0" },
                { "OzelKod", "" }, { "ExportLogoErpXmlPath", "" }, { "FaturalariLogoErpyeXmlOlarakAktar", bool.FalseString },
                { "SelectWarehouseCodeForLogo", bool.FalseString }, { "IsYeri", "0" }, { "FabrikaNo", "0" }, { "Bolum", "0" }
            };
            // A new company has nothing in the database, so all 11 settings are added. Otherwise
            // the existing names are read once and compared with List.Contains, which is
            // case-sensitive.
            List<string> mevcutlar = firma.Id == 0 ? new List<string>()
                : lanraVoEnt.eF_Logo_Erp_Ayarlari.Where(x => x.Firma_Id == firma.Id).Select(x => x.Ayar_Adi).ToList();
            foreach (KeyValuePair<string, string> ayar in varsayilanlar.Where(x => !mevcutlar.Contains(x.Key)))
            {
                eF_Logo_Erp_Ayarlari logoAyari = new eF_Logo_Erp_Ayarlari();
                logoAyari.eF_Firmalar = firma;
                logoAyari.Ayar_Adi = ayar.Key;
                logoAyari.Ayar_Degeri = ayar.Value;
                lanraVoEnt.eF_Logo_Erp_Ayarlari.Add(logoAyari);
            }
        }
        #endregion
    }
}
