/*
 * Loads company-user settings into static fields of Ayarlar, writes ERP connection-setting rows,
 * prepares ERP-side customer tables, indexes and triggers, and builds the ERP connection strings
 * for the eFatura, eArsiv and eMM product families. All methods share Ayarlar's static state. Each
 * connection string is built once from the server, port, database and credential fields, then
 * cached, and the getters rebuild it only while the cached value is blank. The default-value
 * methods clear both the parts and the cached string, so a rebuild needs the fields set again
 * before the next getter call. The table and trigger methods call those getters and also branch on
 * the *ErpBaglantiTipi fields, so both must be set first.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace selveLin.Classes
{
    public static partial class Ayarlar
    {
        #region eFatura Ayarlari
        #region eFatura Girisle Gelen Verilen Ayarlar
        /// <summary>
        /// Kullanıcı ayarlarını veritabanından aktarma
        /// </summary>
        public static void KullaniciAyarlariniYukle()
        {
            // The outer try catches what the per-setting tries do not cover, such as building the
            // entities object or creating directories. It logs and returns, and any fields
            // assigned before the failure keep their new values.
            try
            {
                #region Databaseden Ayarları Yukleme
                // One entities instance, built from EntityConnectionString("", false), is passed
                // to every AyarGetir call below, so all settings come from the same source within
                // one load.
                Tools.Entities lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString("", false));
                //eFaturaSerileri
                try
                {
                    // Each setting sits in its own try. If AyarGetir throws, or returns null so
                    // that ToString throws, that field keeps its previous value and the remaining
                    // settings still load.
                    Ayarlar.eFaturaSerileri = Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "EfaturaSeries").ToString();
                }
                catch (Exception) { }
                //eArsivFaturaSerileri
                try
                {
                    // The series settings are stored as whatever text ToString yields, with no
                    // trimming or parsing, so an empty stored value becomes an empty string rather
                    // than an error.
                    Ayarlar.eArsivFaturaSerileri = Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "EarsivSeries").ToString();
                }
                catch (Exception) { }
                //eMmFaturaSerileri
                try
                {
                    Ayarlar.eMMFaturaSerileri = Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "EmmSeries").ToString();
                }
                catch (Exception) { }
                //eSmmFaturaSerileri
                try
                {
                    Ayarlar.eSMMFaturaSerileri = Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "EsmmSeries").ToString();
                }
                catch (Exception) { }
                //eIrsaliyeSerileri
                try
                {
                    // This is the last text-valued setting. Every setting after it is a flag
                    // parsed with Boolean.Parse.
                    Ayarlar.eIrsaliyeSerileri = Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "EirsaliyeSeries").ToString();
                }
                catch (Exception) { }
                //"eFatura Gönderilenler" Sekmesinden Tanımlı eFatura Serilerini Görebilsin
                try
                {
                    // Boolean.Parse accepts only "True" or "False", in any case and with
                    // surrounding whitespace allowed. A stored "1" or "yes" throws
                    // FormatException, which the empty catch swallows, so the flag keeps the value
                    // it had before this load.
                    Ayarlar.GonderilenFaturaSekmesindenTanimliEfaturaSerileriniGorebilsin = Boolean.Parse(Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "GonderilenFaturaSekmesindenTanimliEfaturaSerileriniGorebilsin").ToString());
                }
                catch (Exception) { }
                //"eArşiv Fatura Gönderilenler" Sekmesinden Tanımlı eArşiv Fatura Serilerini Görebilsin
                try
                {
                    Ayarlar.GonderilenFaturaSekmesindenTanimliEarsivFaturaSerileriniGorebilsin = Boolean.Parse(Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "GonderilenFaturaSekmesindenTanimliEarsivFaturaSerileriniGorebilsin").ToString());
                }
                catch (Exception) { }
                //"İrsaliye Gönderilenler" Sekmesinden Tanımlı eİrsaliye Serilerini Görebilsin
                try
                {
                    // The tab-visibility flags for eFatura, eArsiv, eIrsaliye, eMM and eSMM are
                    // read independently, so a bad value for one product does not affect the
                    // others.
                    Ayarlar.GonderilenIrsaliyeSekmesindenTanimliEirsaliyeSerileriniGorebilsin = Boolean.Parse(Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "GonderilenIrsaliyeSekmesindenTanimliEirsaliyeSerileriniGorebilsin").ToString());
                }
                catch (Exception) { }
                //"eMM Gönderilenler" Sekmesinden Tanımlı eMM Serilerini Görebilsin
                try
                {
                    Ayarlar.GonderilenEmmSekmesindenTanimliEmmSerileriniGorebilsin = Boolean.Parse(Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "GonderilenEmmSekmesindenTanimliEmmSerileriniGorebilsin").ToString());
                }
                catch (Exception) { }
                //"eSMM Gönderilenler" Sekmesinden Tanımlı eSMM Serilerini Görebilsin
                try
                {
                    Ayarlar.GonderilenEsmmSekmesindenTanimliEsmmSerileriniGorebilsin = Boolean.Parse(Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "GonderilenEsmmSekmesindenTanimliEsmmSerileriniGorebilsin").ToString());
                }
                catch (Exception) { }
                //eFaturaları Otomatik Gönderebilir Mi
                try
                {
                    // The automatic-send permission is loaded here. It is a different field from
                    // eFaturalariOtomatikGondermeAktifMi, which eFaturaDefaultDegerler resets, and
                    // neither method touches the other's field.
                    Ayarlar.eFaturalariOtomatikGonderebilirMi = Boolean.Parse(Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "eFaturalariOtomatikGonderebilirMi").ToString());
                }
                catch (Exception) { }
                //eArşivFaturalarıOtomatikGönderebilirMi
                try
                {
                    Ayarlar.eArsivFaturalariOtomatikGonderebilirMi = Boolean.Parse(Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "eArsivFaturalariOtomatikGonderebilirMi").ToString());
                }
                catch (Exception) { }
                //"KullandigiBilgisayardakiDosyaVeKlasorleriKullansin" bayrağı
                try
                {
                    // The stored key uses underscores, unlike the field name. The directory block
                    // below reads this field after the load, so when the parse fails the previous
                    // value decides whether the Tmp and Xslt folders under efeSistemKlasorYolu are
                    // created. A failure while creating those folders reaches the outer catch.
                    Ayarlar.KullandigiBilgisayardakiDosyaVeKlasorleriKullansin = Boolean.Parse(Ayarlar.AyarGetir(lanraVoEnt, AyarTipleri.FirmaKullaniciAyarlari, "Kullandigi_Bilgisayardaki_Dosya_Ve_Klasorleri_Kullansin").ToString());
                }
                catch (Exception) { }
                #endregion
                #region Gerekli olan  bilgisayardaki dosya ve klasorler yukleniyor
                //Eğer Kullandığı Bilgisayardaki Dosya Ve Klasorleri Kullansin ise
                if (Ayarlar.KullandigiBilgisayardakiDosyaVeKlasorleriKullansin)
                {
                    //Eğer Tmp klasörü yoksa oluşturmalı
                    if (!Directory.Exists(Ayarlar.efeSistemKlasorYolu + "\\Tmp"))
                        Directory.CreateDirectory(Ayarlar.efeSistemKlasorYolu + "\\Tmp");
                    //Eğer Xslt klasörü yoksa oluşturmalı
                    if (!Directory.Exists(Ayarlar.efeSistemKlasorYolu + "\\Xslt"))
                        Directory.CreateDirectory(Ayarlar.efeSistemKlasorYolu + "\\Xslt");
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Every failure outside the per-setting tries ends here. The error is logged with
                // the exception and the method returns normally, so callers are not told that
                // loading stopped.
                Logger.WriteLineError(false, "Kullanıcı ayarları yüklenemedi!", ex, false);
            }
        }

        /// <summary>
        /// Inserts or updates one ERP connection-setting row and saves it. A null baglantiAyari
        /// means a new row, and a non-null one is modified in place. The value is stored with its
        /// first comment line removed. kriptolanacakMi only sets the two marker fields and does not
        /// transform the text.
        /// </summary>
        private static void ErpBaglantiAyariEkleYadaGuncelle(Tools.Entities lanraVoEnt, string ayarAdi, string ayarDegeri, Tools.eF_Erp_Baglanti_Ayarlari baglantiAyari, Tools.eF_Erp_Baglantilari baglanti, bool kriptolanacakMi = false)
        {
            // The flag records whether the row was created here, so only such a row is added to
            // the set. A passed-in row is changed in place and not added a second time.
            bool yeniKayitMi = false;
            if (baglantiAyari == null)
            {
                yeniKayitMi = true;
                baglantiAyari = new Tools.eF_Erp_Baglanti_Ayarlari();
            }
            // The owning connection, setting name and value are overwritten on both paths, so an
            // existing row can be re-pointed to a different baglanti.
            baglantiAyari.eF_Erp_Baglantilari = baglanti;
            baglantiAyari.Ayar_Adi = ayarAdi;
            //ilk yorum satırı ayar değerinden çıkarılır
            string[] satirlar = ayarDegeri.Split(new string[] { "\n" }, StringSplitOptions.None);
            // FirstOrDefault finds the first line starting with "--". If there is none, it returns
            // null, and because Split never yields null elements, IndexOf returns -1 and no line
            // is removed. Example: "-- note\nSELECT 1\n-- x" gives index 0, so the method stores
            // "SELECT 1\n-- x". Only the first such line goes, and a line with spaces before "--"
            // is not matched. A null ayarDegeri throws at the Split call.
            int yorumSatiriIndex = Array.IndexOf(satirlar, satirlar.FirstOrDefault(x => x.StartsWith("--")));
            // Filtering by position rather than by text removes exactly one line, even when other
            // lines have the same content.
            satirlar = satirlar.Where((x, i) => i != yorumSatiriIndex).ToArray();
            // Splitting only on "\n" keeps any "\r" at the end of each piece, so rejoining with
            // "\n" restores CRLF text unchanged. Example: "a\r\nb" becomes ["a\r","b"], then
            // "a\r\nb" again.
            ayarDegeri = String.Join("\n", satirlar);
            baglantiAyari.Ayar_Degeri = ayarDegeri;
            // The update time uses local time from DateTime.Now and is set on every call, whether
            // the row is new or existing.
            baglantiAyari.Guncellenme_Tarihi = DateTime.Now;
            if (kriptolanacakMi)
            {
                // The marker values are set only when kriptolanacakMi is true. When it is false,
                // an existing row keeps whatever markers it already had, and the value stored
                // above is the text as passed in.
                baglantiAyari.Kripto_Tipi = 2;
                baglantiAyari.Kriptolandi_Mi = 1;
            }
            if (yeniKayitMi)
            {
                lanraVoEnt.eF_Erp_Baglanti_Ayarlari.Add(baglantiAyari);
            }
            // The method saves once per call, after the row is either added or modified.
            lanraVoEnt.SaveChanges();
        }
        #endregion
        /// <summary>
        /// Sets up the ERP customer table for one invoice-type product. It selects that product's
        /// connection type and connection string, caches the product's insert-or-update query text
        /// in the matching static field, and then runs schema statements unless the connection is
        /// ODBC. For any urunTipi not listed, DBH is given no connection values here.
        /// </summary>
        private static void ErpEfaturaCariTablosuIslemleri(UrunTipleri urunTipi)
        {
            DBHelper DBH = new DBHelper();
            //efatura warehouseundaki cari tablo oluşturma ve indexini engelleme işlemleri
            if (urunTipi == UrunTipleri.eFatura)
            {
                // Only the eFatura branch also caches the profile-update query. The other branches
                // call the same eFatura-named query getter, each with its own product's connection
                // type.
                DBH.baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                // Calling the getter builds and caches the eFatura connection string if it is
                // still blank, so the connection fields must already be loaded.
                DBH.connectionString = Ayarlar.ErpEfaturaSQLConnectionString();
                Ayarlar.EfaturaErpCariEklemeYadaGuncellemeSorgusu = DBH.ErpEfaturaCariEklemeYadaGuncellemeSorgusunuGetir(DBH.baglantiTipi);
                Ayarlar.ErpEfaturaProfiliniGuncellemeSorgusunuGetir = DBH.ErpEfaturaProfiliniGuncellemeSorgusunuGetir(DBH.baglantiTipi);
            }
            //earsiv warehouseundaki cari tablo oluşturma ve indexini engelleme işlemleri
            else if (urunTipi == UrunTipleri.eArsiv)
            {
                DBH.baglantiTipi = Ayarlar.EarsivErpBaglantiTipi;
                DBH.connectionString = Ayarlar.ErpEarsivSQLConnectionString();
                // The eArsiv upsert query comes from the same getter as eFatura's. Any difference
                // between the two can come only from EarsivErpBaglantiTipi.
                Ayarlar.EarsivErpCariEklemeYadaGuncellemeSorgusu = DBH.ErpEfaturaCariEklemeYadaGuncellemeSorgusunuGetir(DBH.baglantiTipi);
            }
            //emm warehouseundaki cari tablo oluşturma ve indexini engelleme işlemleri
            else if (urunTipi == UrunTipleri.eMM)
            {
                DBH.baglantiTipi = Ayarlar.EmmErpBaglantiTipi;
                DBH.connectionString = Ayarlar.ErpEmmSQLConnectionString();
                // The eMM connection string comes from SetErpEmmConnectionStrings, which has no
                // ODBC or Firebird keyword forms.
                Ayarlar.EmmErpCariEklemeYadaGuncellemeSorgusu = DBH.ErpEfaturaCariEklemeYadaGuncellemeSorgusunuGetir(DBH.baglantiTipi);
            }
            //esmm warehouseundaki cari tablo oluşturma ve indexini engelleme işlemleri
            else if (urunTipi == UrunTipleri.eSMM)
            {
                DBH.baglantiTipi = Ayarlar.EsmmErpBaglantiTipi;
                DBH.connectionString = Ayarlar.ErpEsmmSQLConnectionString();
                // The eSMM branch reads EsmmErpBaglantiTipi and ErpEsmmSQLConnectionString, and
                // caches the query in EsmmErpCariEklemeYadaGuncellemeSorgusu.
                Ayarlar.EsmmErpCariEklemeYadaGuncellemeSorgusu = DBH.ErpEfaturaCariEklemeYadaGuncellemeSorgusunuGetir(DBH.baglantiTipi);
            }
            // The connection type is held as the enum member's name, so it is compared with
            // ToString. For ODBC only the query text above is cached, and no schema statements
            // run.
            if (DBH.baglantiTipi != BaglantiTipleri.OdbcConnection.ToString())
            {
                // The order matters. The customer table is created first because the unique index
                // and the two added columns all refer to it. Each statement is named as running
                // only when its object is missing, so repeated runs are expected.
                DBH.sorgu = DBH.ErpEfaturaCariTablosuYoksaOlusturSorgusunuGetir(DBH.baglantiTipi);
                DBH.ErpExecuteNonQuery(true);
                DBH.sorgu = DBH.AyniErpEfaturaCarisininEklenmesiniEngelleIndexiYoksaOlusturSorgusunuGetir(DBH.baglantiTipi);
                DBH.ErpExecuteNonQuery(true);
                // The fatura profile column is added after the index. The profile-update query
                // cached above for eFatura refers to this table.
                DBH.sorgu = DBH.ErpeFaturaCariTablosundaFaturaProfiliKolonuYoksaOlusturSorgusunuGetir(DBH.baglantiTipi);
                DBH.ErpExecuteNonQuery(true);
                DBH.sorgu = DBH.ErpeFaturaCariTablosundaKayitTarihiKolonuYoksaOlusturSorgusunuGetir(DBH.baglantiTipi);
                DBH.ErpExecuteNonQuery(true);
            }
        }
        /// <summary>
        /// eIrsaliye cari tablosunu ve aynı carinin eklenmesini engelleyen indexi oluşturur.
        /// </summary>
        private static void ErpEIrsaliyeCariTablosuIslemleri()
        {
            // Does the eIrsaliye counterpart of the customer-table setup. Unlike the invoice
            // method, it has no ODBC check, so the table and index statements run for every
            // connection type.
            DBHelper DBH = new DBHelper();
            //e-Irsaliye warehouseundaki cari tablo oluşturma ve indexini engelleme işlemleri
            DBH.baglantiTipi = Ayarlar.EirsaliyeErpBaglantiTipi;
            DBH.connectionString = Ayarlar.ErpEirsaliyeSQLConnectionString();
            // The upsert and index query getters take no connection-type argument here. Only the
            // table-creation query receives DBH.baglantiTipi.
            Ayarlar.EirsaliyeErpCariEklemeYadaGuncellemeSorgusu = DBH.ErpEirsaliyeCariEklemeYadaGuncellemeSorgusunuGetir();
            DBH.sorgu = DBH.ErpEirsaliyeCariTablosuYoksaOlusturSorgusunuGetir(DBH.baglantiTipi);
            DBH.ErpExecuteNonQuery(true);
            // The duplicate-preventing index runs after the table statement, because it needs the
            // table to exist.
            DBH.sorgu = DBH.AyniErpEirsaliyeCarisininEklenmesiniEngelleIndexiYoksaOlusturSorgusunuGetir();
            DBH.ErpExecuteNonQuery(true);
        }
        /// <summary>
        /// DB'de oluşturacağı triger'ı gömülü kaynaktaki sql dosyasından okuduğu sorgularla oluşturur.
        /// </summary>
        private static void MikroNetsisUniqueDegerTabloTriggerOlusturma(UrunTipleri urunTipi, string erpTipi)
        {
            // Points DBH at the ERP database of the given product and then runs batches from an
            // embedded SQL script chosen by erpTipi. If urunTipi matches no branch, DBH gets no
            // connection values. If erpTipi matches neither compared value, nothing runs.
            DBHelper DBH = new DBHelper();

            if (urunTipi == UrunTipleri.eFatura)
            {
                DBH.baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                DBH.connectionString = Ayarlar.ErpEfaturaSQLConnectionString();
            }
            else if (urunTipi == UrunTipleri.eArsiv)
            {
                DBH.baglantiTipi = Ayarlar.EarsivErpBaglantiTipi;
                DBH.connectionString = Ayarlar.ErpEarsivSQLConnectionString();
            }
            else if (urunTipi == UrunTipleri.eIrsaliye)
            {
                DBH.baglantiTipi = Ayarlar.EirsaliyeErpBaglantiTipi;
                DBH.connectionString = Ayarlar.ErpEirsaliyeSQLConnectionString();
            }
            else if (urunTipi == UrunTipleri.eMM)
            {
                DBH.baglantiTipi = Ayarlar.EmmErpBaglantiTipi;
                DBH.connectionString = Ayarlar.ErpEmmSQLConnectionString();
            }
            else if (urunTipi == UrunTipleri.eSMM)
            {
                DBH.baglantiTipi = Ayarlar.EsmmErpBaglantiTipi;
                DBH.connectionString = Ayarlar.ErpEsmmSQLConnectionString();
            }

            // erpTipi is a string, so it is compared with the ErpTipleri member's name. A value
            // differing only in case does not match.
            if (erpTipi == ErpTipleri.Mikro.ToString())
            {
                string[] sorguArry = null;

                // The manifest resource name must equal the embedded file's full name, which is
                // the default namespace plus its folder path. Renaming or moving the script
                // changes that name and the lookup fails.
                StreamReader sr = new StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("selveLin.Resources.SelectQueries.Mikro.Mikro.sql"));
                if (sr != null)
                {
                    string Sorgular = sr.ReadToEnd();
                    // The script is cut into batches on "GO" followed by CRLF, a space or a tab,
                    // matched as plain text anywhere in the script. Example: "A\r\nGO\r\nB" yields
                    // ["A\r\n","B"]. RemoveEmptyEntries drops the empty piece that two adjacent
                    // separators would leave. A final "GO" with nothing after it is not matched
                    // and stays in the last batch.
                    sorguArry = Sorgular.Split(new string[] { "GO\r\n", "GO ", "GO\t" }, StringSplitOptions.RemoveEmptyEntries);
                }

                if (urunTipi == UrunTipleri.eFatura || urunTipi == UrunTipleri.eArsiv || urunTipi == UrunTipleri.eMM || urunTipi == UrunTipleri.eSMM)
                {
                    // Invoice-type products run only the first two batches. Take(2) yields fewer
                    // if the script has fewer batches.
                    foreach (string sorgu in sorguArry.Take(2))
                    {
                        DBH.sorgu = sorgu;
                        DBH.ErpExecuteNonQuery(false);
                    }
                }
                else if (urunTipi == UrunTipleri.eIrsaliye)
                {
                    // eIrsaliye runs batches at index 2 and 3. With five batches, invoice types
                    // run 0 and 1, eIrsaliye runs 2 and 3, and batch 4 is never run by this
                    // branch.
                    foreach (string sorgu in sorguArry.Skip(2).Take(2))
                    {
                        DBH.sorgu = sorgu;
                        DBH.ErpExecuteNonQuery(false);
                    }
                }
            }
            else if (erpTipi == ErpTipleri.Netsis.ToString())
            {
                string[] sorguArry = null;
                StreamReader sr = new StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("selveLin.Resources.SelectQueries.Netsis.Netsis.sql"));
                if (sr != null)
                {
                    string Sorgular = sr.ReadToEnd();
                    sorguArry = Sorgular.Split(new string[] { "GO\r\n", "GO ", "GO\t" }, StringSplitOptions.RemoveEmptyEntries);
                }
                // In this branch every batch runs, whatever urunTipi is. urunTipi only selects the
                // connection.
                foreach (string sorgu in sorguArry)
                {
                    DBH.sorgu = sorgu;
                    DBH.ErpExecuteNonQuery(false);
                }
            }
        }

        /// <summary>
        /// Get and set go straight through _OrtamTipi.
        /// </summary>
        public static OrtamTipleri OrtamTipi { get { return _OrtamTipi; } set { _OrtamTipi = value; } }

        #endregion
        #region eFatura Default Değerler
        /// <summary>
        /// eFatura yüklerken sorun olmasın diye varsayılan değerleri atar.
        /// </summary>
        public static void eFaturaDefaultDegerler()
        {
            //erp parametreleri
            EfaturaErpSQLConnectionString = "";
            // Together with the cached string cleared just above, blanking the connection parts
            // means the next ErpEfaturaSQLConnectionString call rebuilds from whatever is assigned
            // after this reset. A rebuild with everything still blank gives "Data
            // Source=;Database=;; Connection Timeout=1200; pooling=true; max pool
            // size=10000;Application Name=selveLin;".
            EfaturaDsnDriver = "";
            EfaturaSunucuAdresi = "";
            EfaturaVeritabaniAdi = "";
            EfaturaPortNumarasi = "";
            EfaturaAgKitapligi = "";
            EfaturaGuvenlikTuru = "";
            EfaturaVeritabaniKullaniciAdi = "";
            EfaturaVeritabaniKullaniciSifre = "";
            EfaturaFirmaKodu = "";
            EfaturaDonemKodu = "";
            EfaturaErpKodu = "";
            EfaturaErpAdi = "";
            EfaturaErpVersiyon = "";
            EfaturaErpTarihFormati = "";
            EfaturaGonderilecekFaturaXmlKlasorYolu = "";

            // Most flags reset to false. The exceptions that start as true are the
            // rejected-invoice transfer flag and the block from the archive flag through the
            // currency-rate flag.
            EfaturaFaturaNumaralariniKonnektorAyarlasin = false;
            EfaturaSeriTakibiErpdenAlinsin = false;
            EfaturaGecmiseDonukFaturaNumarasiVermeAktifMi = false;
            EfaturaCokluDizaynKullanimiAktifMi = false;
            EfaturaGecmiseDonukCokluDizaynKullanimiAktifMi = false;
            EfaturaIndirimleriKonnektorHesaplasin = false;
            EfaturaVergilerErpdenAlinsin = false;
            EfaturaMalHizmetTutariErpdenAlinsin = false;
            EfaturaMalHizmetToplamTutariErpdenAlinsin = false;
            EfaturaToplamIskontoErpdenAlinsin = false;
            EfaturaVergilerDahilToplamTutarErpdenAlinsin = false;
            EfaturaOdenecekTutarErpdenAlinsin = false;
            eFaturalariOtomatikGondermeAktifMi = false;
            // This is one of the few flags whose default is true rather than false.
            EfaturaRedEdilenFaturalarErpyeAlinsin = true;
            EfaturalarinErpyeAktarilmasiAktifMi = false;
            EfaturaKayitliFaturalariCikar = false;
            EfaturaIndirimlerNotAlaninaYazilsin = false;
            EfaturaNotAlaninaDovizliFaturalarinTlTutariYazilsin = false;
            EfaturaErpProjeKodu = "";
            EfaturaErpDekontSeriNumarasi = "";
            EfaturaBarkodlanacakBilgiler = "";
            EfaturaTutarKontrolEdilmeyecekVknTcknler = "";
            // An empty connection type matches neither ODBC nor Firebird, so the connection-string
            // builder takes its "Data Source=", comma-port and "Database=" forms, and adds
            // Integrated Security when a security type is set.
            EfaturaErpBaglantiTipi = "";
            EfaturaErpKullaniciAdi = "";
            EfaturaErpKullaniciSifre = "";
            EfaturaGonderildiktenSonraErpdeCalisacakSorgu = "";
            EfaturaIptalEdildiktenSonraErpdeCalisacakSorgu = "";
            EfaturaErpFaturaNumarasiCekmeSorgusu = "";
            EfaturaErpPayPaydaCekmeSorgusu = "";
            EfaturaErpVarsayilanDepoAdi = "";
            EfaturaErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = "";
            EfaturaErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = "";
            EfaturaCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = "";
            EfaturaErpCariEfaturaMukellefiMiKosulu = "";
            EfaturaErpCariKartListesiSorgusu = "";
            EfaturaErpCariBilgileriCekmeSorgusu = "";
            // ErpEfaturaCariTablosuIslemleri fills this query. After the reset it stays empty
            // until that method runs again for eFatura.
            EfaturaErpCariEklemeYadaGuncellemeSorgusu = "";
            EfaturaErpVergiSorgusu = "";
            EfaturaErpSubeSorgusu = "";
            EfaturaErpFirmaSubeSorgusu = "";
            EfaturaErpSqlUyariKosulu = "";
            EfaturaErpSqlUyariMesaji = "";
            // These lookup and archive flags all default to true. Only the workflow flag in this
            // group, EfaturaGelenFaturalarIcinIsAkisiKullanilsinMi, starts false.
            EfaturalarAktarildiktanSonraArsiveKaldirilsinMi = true;
            EfaturaMuhasebeReferansKoduSecimiAktifMi = true;
            EfaturaGelenFaturaErpyeAktarilirkenIrsaliyeAranacakMi = true;
            EfaturaGelenFaturalarIcinIsAkisiKullanilsinMi = false;
            EfaturaErpyeAktarilirkenBelgeTipiAranacakMi = true;
            EfaturaErpyeAktarilirkenDepoAranacakMi = true;
            EfaturaErpyeAktarilirkenMuhasebeReferansKoduAranacakMi = true;
            EfaturaFaturaXmllerineDovizKuruEklenecekMi = true;
            // Despite the Getir in its name, this field holds query text. The eFatura branch of
            // ErpEfaturaCariTablosuIslemleri refills it.
            ErpEfaturaProfiliniGuncellemeSorgusunuGetir = "";
            EfaturalarEarsivWebservicedenMiGetirilecek = false;
        }
        #endregion
        #region eFatura Connection Setter Getter
        /// <summary>
        /// Builds the connection string lazily. It builds only when the cached value is null, empty
        /// or whitespace. ApplicationProcessOwnerName matters only on the call that builds.
        /// Example: a first call with "SistemiGuncelle" bakes the tag in, and a later call with ""
        /// still returns that tagged string until something clears the cache.
        /// </summary>
        public static string ErpEfaturaSQLConnectionString(string ApplicationProcessOwnerName = "")
        {
            if (String.IsNullOrWhiteSpace(Ayarlar.EfaturaErpSQLConnectionString))
            {
                SetErpEfaturaConnectionStrings(ApplicationProcessOwnerName);
            }
            return Ayarlar.EfaturaErpSQLConnectionString;
        }
        /// <summary>
        /// The connection string is assembled from parts in a fixed order: server, port, database,
        /// network library, security, credentials with timeout and pooling, application name, then
        /// character set. Example without ODBC or Firebird, with server "srv", port "1433",
        /// database "D" and user "u"/"p": "Data Source=srv,1433;Database=D;User ID=u;Password=p;
        /// Connection Timeout=1200; pooling=true; max pool size=10000;Application Name=selveLin;".
        /// </summary>
        private static void SetErpEfaturaConnectionStrings(string applicationProcessOwnerName)
        {
            System.Text.StringBuilder connstring = new System.Text.StringBuilder();

            if (Ayarlar.EfaturaErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
            {
                connstring.Append("Host=" + Ayarlar.EfaturaSunucuAdresi);
            }
            else
            {
                connstring.Append("Data Source=" + Ayarlar.EfaturaSunucuAdresi);
            }

            if (Ayarlar.EfaturaPortNumarasi != "")
            {
                // Firebird and ODBC take the port as a separate keyword, as in "Data
                // Source=srv;Port=3050". All other types append it to the server after a comma, as
                // in "Data Source=srv,1433".
                if (Ayarlar.EfaturaErpBaglantiTipi == BaglantiTipleri.FirebirdConnection.ToString() || Ayarlar.EfaturaErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                {
                    connstring.Append(";Port=" + Ayarlar.EfaturaPortNumarasi);
                }
                else
                {
                    connstring.Append("," + Ayarlar.EfaturaPortNumarasi);
                }
            }
            // ODBC uses the Host, Db, Uid and Pwd keywords, while the other types use Data Source,
            // Database, User ID and Password.
            if (Ayarlar.EfaturaErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
            {
                connstring.Append(";Db=" + Ayarlar.EfaturaVeritabaniAdi + ";");
            }
            else
            {
                connstring.Append(";Database=" + Ayarlar.EfaturaVeritabaniAdi + ";");
            }
            if (Ayarlar.EfaturaAgKitapligi != "")
            {
                connstring.Append("Network Library=" + Ayarlar.EfaturaAgKitapligi + ";");
            }
            // Integrated Security is added only when a value is set and the type is neither
            // Firebird nor ODBC. Its text is inserted as given.
            if (Ayarlar.EfaturaGuvenlikTuru != "" && Ayarlar.EfaturaErpBaglantiTipi != BaglantiTipleri.FirebirdConnection.ToString() && Ayarlar.EfaturaErpBaglantiTipi != BaglantiTipleri.OdbcConnection.ToString())
            {
                connstring.Append("Integrated Security=" + Ayarlar.EfaturaGuvenlikTuru + ";");
            }
            // Only null and "" count as no user. A whitespace-only user name takes the credentials
            // branch.
            if (Ayarlar.EfaturaVeritabaniKullaniciAdi != null && Ayarlar.EfaturaVeritabaniKullaniciAdi != "")
            {
                if (Ayarlar.EfaturaErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                {
                    // The ODBC credential form ends without a semicolon and adds no timeout or
                    // pooling settings. Example: "Host=h;Port=p;Db=d;Uid=u;Pwd=x".
                    connstring.Append("Uid=" + Ayarlar.EfaturaVeritabaniKullaniciAdi + ";Pwd=" + Ayarlar.EfaturaVeritabaniKullaniciSifre);
                }
                else
                {
                    connstring.Append("User ID=" + Ayarlar.EfaturaVeritabaniKullaniciAdi + ";Password=" + Ayarlar.EfaturaVeritabaniKullaniciSifre + "; Connection Timeout=1200; pooling=true; max pool size=10000;");
                }
            }
            else
            {
                // Without a user name this branch applies to every connection type, ODBC included,
                // and its leading semicolon gives ";;" after the database part, as in
                // "Database=D;; Connection Timeout=1200;".
                connstring.Append("; Connection Timeout=1200; pooling=true; max pool size=10000;");
            }
            if (Ayarlar.EfaturaErpBaglantiTipi != BaglantiTipleri.OdbcConnection.ToString())
            {
                // The process owner tag is added to the application name only for
                // "SistemiGuncelle". Example: "Application Name=selveLin [APON=SistemiGuncelle];".
                connstring.Append("Application Name=selveLin" + (applicationProcessOwnerName == "SistemiGuncelle" ? " [APON=" + applicationProcessOwnerName + "]" : "") + ";");
            }
            // Path.GetExtension returns the extension with its dot, and ToLower makes the check
            // case-insensitive. Example: "C:\\db\\ERP.GDB" yields ".gdb" and matches.
            if (Path.GetExtension(Ayarlar.EfaturaVeritabaniAdi).ToLower() == ".gdb")
            {
                // A semicolon is inserted only when the string does not already end in one. This
                // matters for the ODBC credential form: "...;Pwd=x" becomes "...;Pwd=x;character
                // set=ISO8859_1;".
                connstring.Append((connstring[connstring.Length - 1] == ';' ? "" : ";") + "character set=ISO8859_1;");
            }
            // Storing the result is what makes the getter skip later rebuilds.
            Ayarlar.EfaturaErpSQLConnectionString = connstring.ToString();
        }
        #endregion

        #region eArsiv Default Değerler
        /// <summary>
        /// eArsiv yüklerken sorun olmasın diye varsayılan değerleri atar.
        /// </summary>
        public static void eArsivDefaultDegerler()
        {
            //erp parametreleri
            EarsivErpSQLConnectionString = "";
            // As in the eFatura reset, the cached eArsiv string above and its parts are blanked,
            // so ErpEarsivSQLConnectionString rebuilds from the next values assigned.
            EarsivDsnDriver = "";
            EarsivSunucuAdresi = "";
            EarsivVeritabaniAdi = "";
            EarsivPortNumarasi = "";
            EarsivAgKitapligi = "";
            EarsivGuvenlikTuru = "";
            EarsivVeritabaniKullaniciAdi = "";
            EarsivVeritabaniKullaniciSifre = "";
            EarsivFirmaKodu = "";
            EarsivDonemKodu = "";
            EarsivErpKodu = "";
            EarsivErpAdi = "";
            EarsivErpVersiyon = "";
            EarsivErpTarihFormati = "";
            EarsivGonderilecekFaturaXmlKlasorYolu = "";

            EarsivFaturaNumaralariniKonnektorAyarlasin = false;
            EarsivSeriTakibiErpdenAlinsin = false;
            EarsivGecmiseDonukFaturaNumarasiVermeAktifMi = false;
            EarsivCokluDizaynKullanimiAktifMi = false;
            EarsivGecmiseDonukCokluDizaynKullanimiAktifMi = false;
            EarsivIndirimleriKonnektorHesaplasin = false;
            EarsivVergilerErpdenAlinsin = false;
            EarsivMalHizmetTutariErpdenAlinsin = false;
            EarsivMalHizmetToplamTutariErpdenAlinsin = false;
            EarsivToplamIskontoErpdenAlinsin = false;
            EarsivVergilerDahilToplamTutarErpdenAlinsin = false;
            EarsivOdenecekTutarErpdenAlinsin = false;
            EarsivlerinErpyeAktarilmasiAktifMi = false;
            eArsivFaturalariOtomatikGondermeAktifMi = false;
            EarsivKayitliFaturalariCikar = false;
            EarsivIndirimlerNotAlaninaYazilsin = false;
            // The archive-after-transfer flag is the only eArsiv flag here that defaults to true.
            EarsivlerAktarildiktanSonraArsiveKaldirilsinMi = true;
            EarsivNotAlaninaDovizliFaturalarinTlTutariYazilsin = false;
            EarsivBarkodlanacakBilgiler = "";
            // An empty type takes the builder's non-ODBC, non-Firebird forms, just as for eFatura.
            EarsivErpBaglantiTipi = "";
            EarsivErpKullaniciAdi = "";
            EarsivErpKullaniciSifre = "";
            EarsivTutarKontrolEdilmeyecekVknTcknler = "";
            EarsivFaturaGonderildiktenSonraErpdeCalisacakSorgu = "";
            EarsivFaturaIptalEdildiktenSonraErpdeCalisacakSorgu = "";
            EarsivErpFaturaNumarasiCekmeSorgusu = "";
            EarsivErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = "";
            EarsivErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = "";
            EarsivCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = "";
            EarsivErpCariEfaturaMukellefiMiKosulu = "";
            EarsivErpCariKartListesiSorgusu = "";
            EarsivErpCariBilgileriCekmeSorgusu = "";
            // This eArsiv reset has no profile-update query field. The eArsiv branch of
            // ErpEfaturaCariTablosuIslemleri refills only this upsert query.
            EarsivErpCariEklemeYadaGuncellemeSorgusu = "";
            EarsivErpVergiSorgusu = "";
            EarsivErpFirmaSubeSorgusu = "";
            EarsivErpSqlUyariKosulu = "";
            EarsivErpSqlUyariMesaji = "";
        }
        #endregion
        #region eArsiv Connection Setter Getter
        /// <summary>
        /// Erp connectionStringi gönderir. Henüz oluşturulmamışsa oluşturur.
        /// </summary>
        /// <param name="ApplicationProcessOwnerName"></param>
        public static string ErpEarsivSQLConnectionString(string ApplicationProcessOwnerName = "")
        {
            // The eArsiv string is cached the same way as eFatura's. The owner name passed on a
            // later call has no effect until the cached value is cleared.
            if (String.IsNullOrWhiteSpace(Ayarlar.EarsivErpSQLConnectionString))
            {
                SetErpEarsivConnectionStrings(ApplicationProcessOwnerName);
            }
            return Ayarlar.EarsivErpSQLConnectionString;
        }
        /// <summary>
        /// Erp connectionStringi oluşturur ve arka tarafta tutar
        /// </summary>
        /// <param name="ApplicationProcessOwnerName"></param>
        private static void SetErpEarsivConnectionStrings(string ApplicationProcessOwnerName)
        {
            // Uses the same keyword rules as SetErpEfaturaConnectionStrings, but reads the Earsiv
            // fields. Example with ODBC, server "h", port "p", database "d" and no user:
            // "Host=h;Port=p;Db=d;; Connection Timeout=1200; pooling=true; max pool size=10000;"
            // with no Application Name.
            System.Text.StringBuilder connstring = new System.Text.StringBuilder();
            if (Ayarlar.EarsivErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
            {
                connstring.Append("Host=" + Ayarlar.EarsivSunucuAdresi);
            }
            else
            {
                connstring.Append("Data Source=" + Ayarlar.EarsivSunucuAdresi);
            }
            if (Ayarlar.EarsivPortNumarasi != "")
            {
                if (Ayarlar.EarsivErpBaglantiTipi == BaglantiTipleri.FirebirdConnection.ToString() || Ayarlar.EarsivErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                {
                    connstring.Append(";Port=" + Ayarlar.EarsivPortNumarasi);
                }
                else
                {
                    connstring.Append("," + Ayarlar.EarsivPortNumarasi);
                }
            }
            if (Ayarlar.EarsivErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
            {
                connstring.Append(";Db=" + Ayarlar.EarsivVeritabaniAdi + ";");
            }
            else
            {
                connstring.Append(";Database=" + Ayarlar.EarsivVeritabaniAdi + ";");
            }
            if (Ayarlar.EarsivAgKitapligi != "")
            {
                connstring.Append("Network Library=" + Ayarlar.EarsivAgKitapligi + ";");
            }
            // The security type is skipped for Firebird and ODBC, as in the eFatura builder.
            if (Ayarlar.EarsivGuvenlikTuru != "" && Ayarlar.EarsivErpBaglantiTipi != BaglantiTipleri.FirebirdConnection.ToString() && Ayarlar.EarsivErpBaglantiTipi != BaglantiTipleri.OdbcConnection.ToString())
            {
                connstring.Append("Integrated Security=" + Ayarlar.EarsivGuvenlikTuru + ";");
            }
            if (Ayarlar.EarsivVeritabaniKullaniciAdi != null && Ayarlar.EarsivVeritabaniKullaniciAdi != "")
            {
                if (Ayarlar.EarsivErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                {
                    connstring.Append("Uid=" + Ayarlar.EarsivVeritabaniKullaniciAdi + ";Pwd=" + Ayarlar.EarsivVeritabaniKullaniciSifre);
                }
                else
                {
                    connstring.Append("User ID=" + Ayarlar.EarsivVeritabaniKullaniciAdi + ";Password=" + Ayarlar.EarsivVeritabaniKullaniciSifre + "; Connection Timeout=1200; pooling=true; max pool size=10000;");
                }
            }
            else
            {
                connstring.Append("; Connection Timeout=1200; pooling=true; max pool size=10000;");
            }
            if (Ayarlar.EarsivErpBaglantiTipi != BaglantiTipleri.OdbcConnection.ToString())
            {
                // The owner tag follows the same rule as in the eFatura builder. Any other owner
                // name, including "", gives the plain application name.
                connstring.Append("Application Name=selveLin" + (ApplicationProcessOwnerName == "SistemiGuncelle" ? " [APON=" + ApplicationProcessOwnerName + "]" : "") + ";");
            }
            if (Path.GetExtension(Ayarlar.EarsivVeritabaniAdi).ToLower() == ".gdb")
            {
                // The character set is appended only for a ".gdb" database name, with a separator
                // only when needed.
                connstring.Append((connstring[connstring.Length - 1] == ';' ? "" : ";") + "character set=ISO8859_1;");
            }
            Ayarlar.EarsivErpSQLConnectionString = connstring.ToString();
        }
        #endregion

        #region eMM Default Değerler

        /// <summary>
        /// eMM yüklerken sorun olmasın diye varsayılan değerleri atar.
        /// </summary>
        public static void eMMDefaultDegerler()
        {
            //erp parametreleri
            EmmErpSQLConnectionString = "";
            // Unlike the eFatura and eArsiv resets, this list resets no DSN driver field. It
            // starts with the server address after clearing the cached string.
            EmmSunucuAdresi = "";
            EmmVeritabaniAdi = "";
            EmmPortNumarasi = "";
            EmmAgKitapligi = "";
            EmmGuvenlikTuru = "";
            EmmVeritabaniKullaniciAdi = "";
            EmmVeritabaniKullaniciSifre = "";
            EmmFirmaKodu = "";
            EmmDonemKodu = "";
            EmmErpKodu = "";
            EmmErpAdi = "";
            EmmErpVersiyon = "";
            EmmErpTarihFormati = "";
            EmmGonderilecekFaturaXmlKlasorYolu = "";
            EmmFaturaNumaralariniKonnektorAyarlasin = false;
            EmmSeriTakibiErpdenAlinsin = false;
            EmmGecmiseDonukFaturaNumarasiVermeAktifMi = false;
            EmmCokluDizaynKullanimiAktifMi = false;
            EmmGecmiseDonukCokluDizaynKullanimiAktifMi = false;
            EmmIndirimleriKonnektorHesaplasin = false;
            EmmVergilerErpdenAlinsin = false;
            EmmMalHizmetTutariErpdenAlinsin = false;
            EmmMalHizmetToplamTutariErpdenAlinsin = false;
            EmmToplamIskontoErpdenAlinsin = false;
            EmmVergilerDahilToplamTutarErpdenAlinsin = false;
            EmmOdenecekTutarErpdenAlinsin = false;
            EmmlerinErpyeAktarilmasiAktifMi = false;
            emmFaturalariOtomatikGondermeAktifMi = false;
            EmmKayitliFaturalariCikar = false;
            EmmIndirimlerNotAlaninaYazilsin = false;
            // The archive-after-transfer flag is again the only eMM flag reset to true.
            EmmlerAktarildiktanSonraArsiveKaldirilsinMi = true;
            EmmNotAlaninaDovizliFaturalarinTlTutariYazilsin = false;
            EmmBarkodlanacakBilgiler = "";
            // For eMM the connection type affects only the Integrated Security check in
            // SetErpEmmConnectionStrings, and whether ErpEfaturaCariTablosuIslemleri runs its
            // schema statements.
            EmmErpBaglantiTipi = "";
            EmmErpKullaniciAdi = "";
            EmmErpKullaniciSifre = "";
            EmmTutarKontrolEdilmeyecekVknTcknler = "";
            EmmFaturaGonderildiktenSonraErpdeCalisacakSorgu = "";
            EmmFaturaIptalEdildiktenSonraErpdeCalisacakSorgu = "";
            EmmErpFaturaNumarasiCekmeSorgusu = "";
            EmmErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = "";
            EmmErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = "";
            EmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = "";
            EmmErpCariEfaturaMukellefiMiKosulu = "";
            EmmErpCariKartListesiSorgusu = "";
            // The eMM branch of ErpEfaturaCariTablosuIslemleri refills this query.
            EmmErpCariEklemeYadaGuncellemeSorgusu = "";
            EmmErpVergiSorgusu = "";
            EmmErpFirmaSubeSorgusu = "";
            EmmErpSqlUyariKosulu = "";
            EmmErpSqlUyariMesaji = "";
        }
        #endregion
        #region eMM Connection Setter Getter
        /// <summary>
        /// Erp connectionStringi gönderir. Henüz oluşturulmamışsa oluşturur.
        /// </summary>
        /// <param name="ApplicationProcessOwnerName"></param>
        public static string ErpEmmSQLConnectionString(string ApplicationProcessOwnerName = "")
        {
            // Blank or whitespace triggers the one-time build. A non-blank value is returned as
            // is, even if the eMM fields have changed since.
            if (String.IsNullOrWhiteSpace(Ayarlar.EmmErpSQLConnectionString))
            {
                SetErpEmmConnectionStrings(ApplicationProcessOwnerName);
            }
            return Ayarlar.EmmErpSQLConnectionString;
        }
        /// <summary>
        /// Erp connectionStringi oluşturur ve arka tarafta tutar
        /// </summary>
        /// <param name="applicationProcessOwnerName"></param>
        private static void SetErpEmmConnectionStrings(string applicationProcessOwnerName)
        {
            // Builds the eMM string with a single keyword set. It has no Host, Db or Uid forms,
            // the port always uses the comma form, and there is no ".gdb" character-set step.
            // Example with server "srv", port "1433", database "D" and no user: "Data
            // Source=srv,1433;Database=D;; Connection Timeout=1200; pooling=true; max pool
            // size=10000;Application Name=selveLin;".
            System.Text.StringBuilder connstring = new System.Text.StringBuilder();
            connstring.Append("Data Source=" + Ayarlar.EmmSunucuAdresi);
            if (Ayarlar.EmmPortNumarasi != "")
            {
                connstring.Append("," + Ayarlar.EmmPortNumarasi);
            }
            connstring.Append(";Database=" + Ayarlar.EmmVeritabaniAdi + ";");
            if (Ayarlar.EmmAgKitapligi != "")
            {
                connstring.Append("Network Library=" + Ayarlar.EmmAgKitapligi + ";");
            }
            // Only a Firebird type suppresses Integrated Security here, since this builder has no
            // ODBC case.
            if (Ayarlar.EmmGuvenlikTuru != "" && Ayarlar.EmmErpBaglantiTipi != BaglantiTipleri.FirebirdConnection.ToString())
            {
                connstring.Append("Integrated Security=" + Ayarlar.EmmGuvenlikTuru + ";");
            }
            if (Ayarlar.EmmVeritabaniKullaniciAdi != null && Ayarlar.EmmVeritabaniKullaniciAdi != "")
            {
                connstring.Append("User ID=" + Ayarlar.EmmVeritabaniKullaniciAdi + ";Password=" + Ayarlar.EmmVeritabaniKullaniciSifre + "; Connection Timeout=1200; pooling=true; max pool size=10000;");
            }
            else
            {
                connstring.Append("; Connection Timeout=1200; pooling=true; max pool size=10000;");
            }
            // The application name is always appended, carrying the owner tag only for
            // "SistemiGuncelle", because no connection type skips it in this builder.
            connstring.Append("Application Name=selveLin" + (applicationProcessOwnerName == "SistemiGuncelle" ? " [APON=" + applicationProcessOwnerName + "]" : "") + ";");
            Ayarlar.EmmErpSQLConnectionString = connstring.ToString();
        }
        #endregion
    }
}
