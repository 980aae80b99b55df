using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Tools;
using Xunit;

namespace selveLin.Tests
{
    /// <summary>
    /// What the tests share: the program pointed at the SQL Server and integrator stand-ins that .ci/test
    /// starts, the connector database made as the setup wizard makes it, and one company with its
    /// administrator, web service login and e-Fatura / e-Irsaliye connections in session.
    /// </summary>
    public class Ortam
    {
        public static readonly string SqlPort = Environment.GetEnvironmentVariable("SELVELIN_SQL_PORT") ?? "14350";
        public static readonly string IntegratorPort = Environment.GetEnvironmentVariable("SELVELIN_INTEGRATOR_PORT") ?? "8092";
        public const string Vkn = "1234567890", KullaniciAdi = "admin", Sifre = "Admin123!";

        public Ortam()
        {
            // Ayarlar's static constructor upgrades the settings on a first run (no user.config yet), which
            // reloads them: the addresses are pointed at the stand-in after it has run.
            RuntimeHelpers.RunClassConstructor(typeof(Ayarlar).TypeHandle);
            var ayarlar = (ApplicationSettingsBase)typeof(Ayarlar).Assembly.GetType("selveLin.Properties.Settings").GetProperty("Default").GetValue(null);
            foreach (SettingsProperty p in ayarlar.Properties)
                if (p.DefaultValue is string adres && adres.StartsWith("http://127.0.0.1:"))
                    ayarlar[p.Name] = Regex.Replace(adres, @":\d+/", ":" + IntegratorPort + "/");

            Ayarlar.ConnectorSunucuAdresi = "127.0.0.1";
            Ayarlar.ConnectorPortNumarasi = SqlPort;
            Ayarlar.ConnectorVeritabaniAdi = "lanraVoDB";
            Ayarlar.ConnectorGuvenlikTuru = "";
            Ayarlar.ConnectorVeritabaniKullaniciAdi = "sa";
            Ayarlar.ConnectorVeritabaniKullaniciSifre = "sa";
            Ayarlar.OrtamTipi = OrtamTipleri.LiveSystem;
            VeritabaniniKur();
            FirmayiKur();
        }

        /// <summary>frmKolayKurulum's CreateDatabase and UpdateDatabase: the embedded script run batch by batch, split on GO.</summary>
        static void VeritabaniniKur()
        {
            string sunucu = "Data Source=127.0.0.1," + SqlPort + ";User ID=sa;Password=sa";
            using (var conn = new SqlConnection(sunucu + ";database=master"))
            {
                conn.Open();
                if (new SqlCommand("select name as DatabaseName from sysdatabases where name = 'lanraVoDB'", conn).ExecuteScalar() != null)
                    return;
                new SqlCommand("CREATE DATABASE lanraVoDB COLLATE Turkish_CI_AS; ALTER DATABASE [lanraVoDB] SET READ_COMMITTED_SNAPSHOT ON;", conn).ExecuteNonQuery();
            }
            using (var conn = new SqlConnection(sunucu + ";database=lanraVoDB;"))
            {
                conn.Open();
                var cmd = new SqlCommand("", conn);
                string betik = new StreamReader(typeof(Ayarlar).Assembly.GetManifestResourceStream("selveLin.Resources.Scripts.Creation.sql")).ReadToEnd();
                string parti = "";
                foreach (var satir in betik.Split(new[] { "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (parti.Trim().Length > 0 && satir.ToUpperInvariant().Trim() == "GO")
                    {
                        cmd.CommandText = parti;
                        cmd.ExecuteNonQuery();
                        parti = "";
                    }
                    else if (satir.ToUpperInvariant().Trim() != "GO")
                        parti += satir + "\n";
                }
            }
        }

        /// <summary>The sample Logo Tiger 3 database (stubs/LogoSample/LogoTiger3.sql, found upwards from the tests' folder) loaded batch by batch into a database of this name, when it is not there yet.</summary>
        public static void LogoVeritabaniniKur(string veritabani)
        {
            string sunucu = "Data Source=127.0.0.1," + SqlPort + ";User ID=sa;Password=sa;database=";
            using (var conn = new SqlConnection(sunucu + "master"))
            {
                conn.Open();
                var varMi = new SqlCommand("select name from sysdatabases where name = @ad", conn);
                varMi.Parameters.AddWithValue("@ad", veritabani);
                if (varMi.ExecuteScalar() != null)
                    return;
                new SqlCommand("CREATE DATABASE " + veritabani, conn).ExecuteNonQuery();
            }
            var klasor = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(klasor.FullName, "stubs/LogoSample/LogoTiger3.sql")))
                klasor = klasor.Parent;
            using (var conn = new SqlConnection(sunucu + veritabani))
            {
                conn.Open();
                foreach (var parti in Regex.Split(File.ReadAllText(Path.Combine(klasor.FullName, "stubs/LogoSample/LogoTiger3.sql")), @"^\s*GO\s*$", RegexOptions.Multiline))
                    if (parti.Trim().Length > 0)
                        new SqlCommand(parti, conn).ExecuteNonQuery();
            }
        }

        /// <summary>The batches of the shipped Logo query set, each without its comment line, as the setup wizard reads them.</summary>
        public static readonly string[] LogoSorgulari = new StreamReader(typeof(Ayarlar).Assembly.GetManifestResourceStream("selveLin.Resources.SelectQueries.Logo.LogoGenel.sql")).ReadToEnd()
            .Split(new[] { "GO\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Substring(x.IndexOf('\n') + 1).Trim()).ToArray();

        /// <summary>A product's shipped design, zipped under the given name as the setup wizard stores it with a connection.</summary>
        public static eF_Dosyalar Dizayn(string xslt, string ad = null) => new eF_Dosyalar
        {
            Dosya = GenelMethodlar.XsltDosyasiniZiple(ad ?? xslt, Encoding.UTF8.GetBytes(new StreamReader(typeof(Ayarlar).Assembly.GetManifestResourceStream("selveLin.Resources.Xslts." + xslt)).ReadToEnd())),
            Uzanti = ".zip", Guncellenme_Tarihi = DateTime.Now
        };

        /// <summary>A connection pointed at a Logo database (firm 001, period 01) of the SQL stand-in as the setup wizard saves it, with the product's own settings.</summary>
        public static void LogoBaglantisi(eF_Erp_Baglantilari baglanti, string veritabani, params (string, string)[] ayarlar)
        {
            baglanti.Erp_Versiyon = "LogoGenel";
            foreach (var (ad, deger) in new[] { ("Sunucu_Adresi", "127.0.0.1"), ("Port_Numarasi", SqlPort), ("Veritabani_Adi", veritabani), ("Veritabani_Kullanici_Adi", "sa"),
                ("Veritabani_Kullanici_Sifre", new AESSifreleyici().Encrypt("sa")), ("Firma_Kodu", "001"), ("Donem_Kodu", "01") }.Concat(ayarlar))
                baglanti.eF_Erp_Baglanti_Ayarlari.Add(new eF_Erp_Baglanti_Ayarlari { Ayar_Adi = ad, Ayar_Degeri = deger, Guncellenme_Tarihi = DateTime.Now });
        }

        /// <summary>The control a form holds in the private field of this name.</summary>
        public static T Alan<T>(object form, string ad) => (T)form.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>While it runs, every modal dialog is answered as a user would, with what the function gives for it; stopped by the caller.</summary>
        public static Timer Cevaplayici(Func<Form, DialogResult> cevap)
        {
            var cevaplayici = new Timer { Interval = 300 };
            cevaplayici.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = cevap(f));
            cevaplayici.Start();
            return cevaplayici;
        }

        /// <summary>A window message handed to the control as the system would deliver it.</summary>
        public static void Mesaj(Control c, int mesaj, IntPtr w, IntPtr l) =>
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { Message.Create(c.Handle, mesaj, w, l) });

        /// <summary>A left click in the middle of a grid cell; on an expanded row, in the middle of its part above the detail grid.</summary>
        public static void Tikla(DataGridView izgara, int sutun, int satir)
        {
            var alan = izgara.GetCellDisplayRectangle(sutun, satir, false);
            var nokta = (IntPtr)((alan.Y + (alan.Height - izgara.Rows[satir].DividerHeight) / 2) << 16 | (alan.X + alan.Width / 2));
            Mesaj(izgara, 0x201, (IntPtr)1, nokta);
            Mesaj(izgara, 0x202, IntPtr.Zero, nokta);
        }

        /// <summary>A product's connection taken back to no ERP version, design or settings, as the tests that point it at an ERP database leave it.</summary>
        public static void ErpBaglantisiniKaldir(UrunTipleri urun = UrunTipleri.eFatura)
        {
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)urun, 0);
                baglanti.Erp_Versiyon = null;
                baglanti.Xslt_Dosya_Id = null;
                db.eF_Erp_Baglanti_Ayarlari.RemoveRange(baglanti.eF_Erp_Baglanti_Ayarlari.ToList());
                db.SaveChanges();
            }
            Ayarlar.UrunErpAyarlariniYukle();
        }

        /// <summary>The company, administrator, settings and e-Fatura / e-Irsaliye connections the setup wizard writes, and its session.</summary>
        static void FirmayiKur()
        {
            var aes = new AESSifreleyici();
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var firma = db.eF_Firmalar.FirstOrDefault(x => x.Vkn_Tckn == Vkn);
                if (firma == null)
                {
                    firma = new eF_Firmalar
                    {
                        Durum_Kodu = 1, Firma_Tipi = (int)FirmaTipleri.Sirket, Vkn_Tckn = Vkn, Unvan = "Deneme Ticaret A.Ş.",
                        Vergi_Dairesi = "Kadıköy", Sube_Numarasi = "DFLT", Kasa_Kodu = "DFLT", Firma_Guid = Guid.NewGuid().ToString().ToUpper(),
                        eF_Adresler = new eF_Adresler { Sehir_Adi = "İstanbul", Sehir_Kodu = "34", Ulke_Adi = "Türkiye", Ulke_Kodu = "TR" }
                    };
                    db.eF_Firmalar.Add(firma);
                    db.eF_Firma_Etiketleri.Add(new eF_Firma_Etiketleri { eF_Firmalar = firma, Etiket_Tipi = (int)EtiketTipleri.PkEtiket, Etiket = "urn:mail:defaultpk@deneme.com.tr", Durum_Kodu = 1, Belge_Tipi_Id = (int)BelgeTipleri.Fatura });
                    db.eF_Firma_Etiketleri.Add(new eF_Firma_Etiketleri { eF_Firmalar = firma, Etiket_Tipi = (int)EtiketTipleri.GbEtiket, Etiket = "urn:mail:defaultgb@deneme.com.tr", Durum_Kodu = 1, Belge_Tipi_Id = (int)BelgeTipleri.Fatura });
                    db.eF_Firma_Ayarlari.Add(new eF_Firma_Ayarlari { eF_Firmalar = firma, Ayar_Adi = "WebserviceUserName", Ayar_Degeri = "portal", Guncellenme_Tarihi = DateTime.Now });
                    db.eF_Firma_Ayarlari.Add(new eF_Firma_Ayarlari { eF_Firmalar = firma, Ayar_Adi = "WebserviceUserPassword", Ayar_Degeri = aes.Encrypt("portal123"), Guncellenme_Tarihi = DateTime.Now, Kripto_Tipi = (int)Cryptos.Aes, Kriptolandi_Mi = 1 });
                    foreach (var urun in new[] { UrunTipleri.eFatura, UrunTipleri.eIrsaliye })
                        db.eF_Erp_Baglantilari.Add(new eF_Erp_Baglantilari { eF_Firmalar = firma, Durum_Kodu = 1, Erp_Id = 1, Urun_Id = (int)urun, Baglanti_Adi = urun.ToString(), Guncellenme_Tarihi = DateTime.Now, Firma_Urun_Guid = Guid.NewGuid().ToString().ToUpper() });
                    db.eF_Firma_Kullanicilari.Add(new eF_Firma_Kullanicilari
                    {
                        eF_Firmalar = firma, Durum_Kodu = 1, Kullanici_Tipi = (int)YoneticiTipleri.Yonetici, Adi = "admin", Soyadi = "admin",
                        Kullanici_Adi = KullaniciAdi, Sifre = aes.Encrypt(Sifre), Kullanici_Sifresi_Kriptolandi_Mi = 1, Kripto_Tipi = (int)Cryptos.Aes,
                        Eklenme_Tarihi = DateTime.Now, Sifre_Degistirilme_Tarihi = DateTime.Now
                    });
                    db.SaveChanges();
                }
                Ayarlar.SessionUser = db.eF_Firma_Kullanicilari.Include("eF_Firmalar").First(x => x.Firma_Id == firma.Id && x.Kullanici_Adi == KullaniciAdi);
            }
            Ayarlar.FirmaAyarlariniYukle();
        }

        /// <summary>A stored e-Fatura (or e-Arsiv invoice) of the session company to the integrator's second sample company.</summary>
        public static eF_Gonderilen_Faturalar GidenFatura(Entities db, string no, string ettn, int gonderilmeDurumu, UrunTipleri urun = UrunTipleri.eFatura)
        {
            var simdi = DateTime.Now;
            var musteri = new eF_Firma_Musterileri
            {
                Firma_Id = Ayarlar.SessionUser.Firma_Id.Value, Adi = "Örnek Sanayi Ltd. Şti.", Vkn_Tckn = "9876543210", Etiket = "urn:mail:defaultpk@ornek.com.tr",
                Etiket_Tipi = (int)EtiketTipleri.PkEtiket, Belge_Tipi_Id = (int)BelgeTipleri.Fatura, Durum_Kodu = 1, Musteri_Tipi = 1, Pasaport_Tarihi = simdi,
                eF_Adresler = new eF_Adresler { Sehir_Adi = "Ankara", Sehir_Kodu = "06", Ulke_Adi = "Türkiye", Ulke_Kodu = "TR" }
            };
            var fatura = new eF_Gonderilen_Faturalar
            {
                Firma_Id = musteri.Firma_Id, eF_Firma_Musterileri = musteri, Urun_Id = (int)urun, Kaynak = (int)eFaturaBelgeKaynaklari.WebServis,
                Fatura_Numarasi = no, Ettn_Numarasi = ettn, Fatura_Profili = urun == UrunTipleri.eArsiv ? "EARSIVFATURA" : "TEMELFATURA", Fatura_Tipi = "SATIS", Fatura_Tarihi = simdi, Fatura_Yili = simdi.Year,
                Fatura_Ayi = simdi.Month, Fatura_Kalem_Sayisi = 1, Vergi_Haric_Tutar = 100, Vergi_Tutari = 20, Vergi_Dahil_Tutar = 120, Odenecek_Tutar = 120,
                Durum_Kodu = 1, Gonderilme_Durum_Kodu = gonderilmeDurumu, Ortam_Tipi = (int)Ayarlar.OrtamTipi, Eklenme_Tarihi = simdi, Onaylanma_Tarihi = simdi,
                Iptal_Edilme_Tarihi = simdi
            };
            db.eF_Gonderilen_Faturalar.Add(fatura);
            db.SaveChanges();
            return fatura;
        }
    }

    [CollectionDefinition("Ortam")]
    public class OrtamKoleksiyonu : ICollectionFixture<Ortam> { }
}
