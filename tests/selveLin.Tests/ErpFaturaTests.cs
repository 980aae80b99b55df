using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using selveLin.Classes;
using selveLin.Tools;
using Xunit;

namespace selveLin.Tests
{
    [Collection("Ortam")]
    public class ErpFaturaTests
    {
        [Fact]
        public void TheInvoicesToSendAreListedFromTheLogoTablesWithTheShippedQuery()
        {
            // A small Logo database (firm 001, period 01) with one sales invoice of two lines.
            string sunucu = "Data Source=127.0.0.1," + Ortam.SqlPort + ";User ID=sa;Password=sa;database=";
            using (var conn = new SqlConnection(sunucu + "master"))
            {
                conn.Open();
                new SqlCommand("CREATE DATABASE ErpFaturaDB", conn).ExecuteNonQuery();
            }
            using (var conn = new SqlConnection(sunucu + "ErpFaturaDB"))
            {
                conn.Open();
                new SqlCommand("create table LG_001_CLCARD (LOGICALREF int, CODE nvarchar(50), DEFINITION_ nvarchar(200), TAXNR nvarchar(20), TAXOFFICE nvarchar(50), ADDR1 nvarchar(200), TOWN nvarchar(50), CITY nvarchar(50), COUNTRY nvarchar(50), POSTCODE nvarchar(10), TELNRS1 nvarchar(20), FAXNR nvarchar(20), EMAILADDR nvarchar(100)); " +
                    "create table LG_001_ITEMS (LOGICALREF int, CODE nvarchar(50), NAME nvarchar(200)); " +
                    "create table LG_001_UNITSETL (LOGICALREF int, CODE nvarchar(20)); " +
                    "create table LG_001_01_INVOICE (LOGICALREF int, FICHENO nvarchar(20), DATE_ datetime, TRCODE int, CANCELLED int, CLIENTREF int, GROSSTOTAL decimal(18,2), TOTALDISCOUNTS decimal(18,2), NETTOTAL decimal(18,2), GENEXP1 nvarchar(100)); " +
                    "create table LG_001_01_STLINE (LOGICALREF int, INVOICEREF int, INVOICELNNO int, LINETYPE int, STOCKREF int, UOMREF int, AMOUNT decimal(18,4), PRICE decimal(18,4), TOTAL decimal(18,2), VAT decimal(18,2), VATAMNT decimal(18,2), LINEEXP nvarchar(200)); " +
                    "insert into LG_001_CLCARD values (7, '120.001', 'Örnek Sanayi Ltd. Şti.', '9876543210', 'Çankaya', 'Atatürk Cad. 5', 'Çankaya', 'Ankara', 'Türkiye', '06000', '3120000000', '', 'info@ornek.com.tr'); " +
                    "insert into LG_001_ITEMS values (3, 'M001', 'Vida'), (4, 'M002', 'Somun'); insert into LG_001_UNITSETL values (1, 'ADET'); " +
                    "insert into LG_001_01_INVOICE values (11, 'SF000011', '2026-01-15 00:00:00', 8, 0, 7, 250, 0, 295, 'Teslim: depo'); " +
                    "insert into LG_001_01_STLINE values (21, 11, 1, 0, 3, 1, 10, 20, 200, 18, 36, ''), (22, 11, 2, 0, 4, 1, 5, 10, 50, 18, 9, '')", conn).ExecuteNonQuery();
            }

            // The Logo connection of e-Fatura as the setup wizard saves it: batch 0 without its comment line, split at #DETAYLAR# into the header and line queries.
            string fatura = new StreamReader(typeof(Ayarlar).Assembly.GetManifestResourceStream("selveLin.Resources.SelectQueries.Logo.LogoGenel.sql")).ReadToEnd()
                .Split(new[] { "GO\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0];
            string[] partlar = fatura.Substring(fatura.IndexOf('\n') + 1).Split(new[] { "#DETAYLAR#" }, StringSplitOptions.RemoveEmptyEntries);
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura, 0);
                baglanti.Erp_Versiyon = "LogoGenel";
                foreach (var (ad, deger) in new[] { ("Sunucu_Adresi", "127.0.0.1"), ("Port_Numarasi", Ortam.SqlPort), ("Veritabani_Adi", "ErpFaturaDB"),
                    ("Veritabani_Kullanici_Adi", "sa"), ("Veritabani_Kullanici_Sifre", new AESSifreleyici().Encrypt("sa")), ("Firma_Kodu", "001"), ("Donem_Kodu", "01"),
                    ("eBelge_Sorgusu", partlar[1].Trim()), ("eBelge_Header_Sorgusu", partlar[0].Trim()),
                    ("Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin", "True"), ("Vergiler_Erpden_Alinsin", "True"), ("Mal_Hizmet_Tutari_Erpden_Alinsin", "True"),
                    ("Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin", "True"), ("Toplam_Iskonto_Erpden_Alinsin", "True"), ("Odenecek_Tutar_Erpden_Alinsin", "True") })
                    baglanti.eF_Erp_Baglanti_Ayarlari.Add(new eF_Erp_Baglanti_Ayarlari { Ayar_Adi = ad, Ayar_Degeri = deger, Guncellenme_Tarihi = DateTime.Now });
                db.SaveChanges();
            }
            try
            {
                Ayarlar.UrunErpAyarlariniYukle();

                // What frmEfatura runs to list the invoices of a date range.
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    var belgeIslemleri = new BelgeIslemleri { lanraVoEnt = db, firma = db.eF_Firmalar.First(x => x.Id == Ayarlar.SessionUser.Firma_Id), urunTipi = UrunTipleri.eFatura,
                        baslangicZamani = new DateTime(2026, 1, 1), bitisZamani = new DateTime(2026, 2, 1) };
                    var sonuc = belgeIslemleri.ErpdenFaturalariAl(false);

                    var baslik = Assert.Single(sonuc.Item1.Rows.Cast<DataRow>());
                    Assert.Equal(("SF000011", "9876543210", "Örnek Sanayi Ltd. Şti.", "SATIS", new DateTime(2026, 1, 15)),
                        (baslik["FaturaNumarasi"].ToString(), baslik["VknTckn"].ToString(), baslik["MusteriAdi"].ToString(), baslik["FaturaTipi"].ToString(), (DateTime)baslik["FaturaTarihi"]));
                    Assert.Equal((250m, 295m), ((decimal)baslik["MalHizmetToplamTutari"], (decimal)baslik["OdenecekTutar"]));
                    var satirlar = sonuc.Item2.Rows.Cast<DataRow>().ToList();
                    Assert.Equal(new[] { ("Vida", 10m, 200m, 36m), ("Somun", 5m, 50m, 9m) },
                        satirlar.Select(x => (x["MalHizmetAdi"].ToString(), (decimal)x["MalHizmetMiktar"], (decimal)x["MalHizmetTutari"], (decimal)x["VergiTutari"])).ToArray());
                }
            }
            finally
            {
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura, 0);
                    baglanti.Erp_Versiyon = null;
                    db.eF_Erp_Baglanti_Ayarlari.RemoveRange(baglanti.eF_Erp_Baglanti_Ayarlari.ToList());
                    db.SaveChanges();
                }
                Ayarlar.UrunErpAyarlariniYukle();
            }
        }
    }
}
