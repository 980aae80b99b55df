using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using selveLin.Classes;
using selveLin.Tools;
using Xunit;

namespace selveLin.Tests
{
    [Collection("Ortam")]
    public class ErpGonderimTests
    {
        [Fact]
        public void ALogoInvoiceIsListedBuiltSentToTheIntegratorAndFlaggedInTheErp()
        {
            // A small Logo database (firm 001, period 01): a sales invoice of two lines to an e-Fatura customer, and one already flagged as sent.
            string sunucu = "Data Source=127.0.0.1," + Ortam.SqlPort + ";User ID=sa;Password=sa;database=";
            using (var conn = new SqlConnection(sunucu + "master"))
            {
                conn.Open();
                new SqlCommand("CREATE DATABASE ErpGonderimDB", conn).ExecuteNonQuery();
            }
            using (var conn = new SqlConnection(sunucu + "ErpGonderimDB"))
            {
                conn.Open();
                new SqlCommand("create table LG_001_CLCARD (LOGICALREF int, CODE nvarchar(50), DEFINITION_ nvarchar(200), TAXNR nvarchar(20), TAXOFFICE nvarchar(50), ADDR1 nvarchar(200), TOWN nvarchar(50), CITY nvarchar(50), COUNTRY nvarchar(50), POSTCODE nvarchar(10), TELNRS1 nvarchar(20), FAXNR nvarchar(20), EMAILADDR nvarchar(100), ACCEPTEINV int); " +
                    "create table LG_001_ITEMS (LOGICALREF int, CODE nvarchar(50), NAME nvarchar(200)); " +
                    "create table LG_001_UNITSETL (LOGICALREF int, CODE nvarchar(20)); " +
                    "create table LG_001_01_INVOICE (LOGICALREF int, FICHENO nvarchar(20), DATE_ datetime, TRCODE int, CANCELLED int, CLIENTREF int, GROSSTOTAL decimal(18,2), TOTALDISCOUNTS decimal(18,2), NETTOTAL decimal(18,2), GENEXP1 nvarchar(100), EINVOICE int); " +
                    "create table LG_001_01_STLINE (LOGICALREF int, INVOICEREF int, INVOICELNNO int, LINETYPE int, STOCKREF int, UOMREF int, AMOUNT decimal(18,4), PRICE decimal(18,4), TOTAL decimal(18,2), VAT decimal(18,2), VATAMNT decimal(18,2), LINEEXP nvarchar(200)); " +
                    "insert into LG_001_CLCARD values (7, '120.001', 'Örnek Sanayi Ltd. Şti.', '9876543210', 'Çankaya', 'Atatürk Cad. 5', 'Çankaya', 'Ankara', 'Türkiye', '06000', '3120000000', '', 'info@ornek.com.tr', 1); " +
                    "insert into LG_001_ITEMS values (3, 'M001', 'Vida'), (4, 'M002', 'Somun'); insert into LG_001_UNITSETL values (1, 'C62'); " +
                    "insert into LG_001_01_INVOICE values (11, 'SFA2026000000011', '2026-01-15 00:00:00', 8, 0, 7, 250, 0, 295, 'Teslim: depo', 0), (12, 'SFA2026000000012', '2026-01-16 00:00:00', 8, 0, 7, 20, 0, 23.6, '', 1); " +
                    "insert into LG_001_01_STLINE values (21, 11, 1, 0, 3, 1, 10, 20, 200, 18, 36, ''), (22, 11, 2, 0, 4, 1, 5, 10, 50, 18, 9, ''), (23, 12, 1, 0, 3, 1, 1, 20, 20, 18, 3.6, '')", conn).ExecuteNonQuery();
            }

            // The Logo connection of e-Fatura as the setup wizard saves it from the shipped query set, with its design.
            string[] partiler = new StreamReader(typeof(Ayarlar).Assembly.GetManifestResourceStream("selveLin.Resources.SelectQueries.Logo.LogoGenel.sql")).ReadToEnd()
                .Split(new[] { "GO\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Substring(x.IndexOf('\n') + 1).Trim()).ToArray();
            string[] fatura = partiler[0].Split(new[] { "#DETAYLAR#" }, StringSplitOptions.RemoveEmptyEntries);
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura, 0);
                baglanti.Erp_Versiyon = "LogoGenel";
                baglanti.eF_Dosyalar = new eF_Dosyalar { Dosya = GenelMethodlar.XsltDosyasiniZiple("efatura.xslt", Encoding.UTF8.GetBytes(new StreamReader(typeof(Ayarlar).Assembly.GetManifestResourceStream("selveLin.Resources.Xslts.efatura.xslt")).ReadToEnd())), Uzanti = ".zip", Guncellenme_Tarihi = DateTime.Now };
                foreach (var (ad, deger) in new[] { ("Sunucu_Adresi", "127.0.0.1"), ("Port_Numarasi", Ortam.SqlPort), ("Veritabani_Adi", "ErpGonderimDB"),
                    ("Veritabani_Kullanici_Adi", "sa"), ("Veritabani_Kullanici_Sifre", new AESSifreleyici().Encrypt("sa")), ("Firma_Kodu", "001"), ("Donem_Kodu", "01"),
                    ("eBelge_Sorgusu", fatura[1].Trim()), ("eBelge_Header_Sorgusu", fatura[0].Trim()), ("Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", partiler[11]),
                    ("Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin", "True"), ("Vergiler_Erpden_Alinsin", "True"), ("Mal_Hizmet_Tutari_Erpden_Alinsin", "True"),
                    ("Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin", "True"), ("Toplam_Iskonto_Erpden_Alinsin", "True"), ("Odenecek_Tutar_Erpden_Alinsin", "True") })
                    baglanti.eF_Erp_Baglanti_Ayarlari.Add(new eF_Erp_Baglanti_Ayarlari { Ayar_Adi = ad, Ayar_Degeri = deger, Guncellenme_Tarihi = DateTime.Now });
                if (!db.eF_eFatura_Kayitli_Kullanicilar.Any(x => x.Vkn_Tckn == "9876543210"))
                    db.eF_eFatura_Kayitli_Kullanicilar.Add(new eF_eFatura_Kayitli_Kullanicilar { Vkn_Tckn = "9876543210", Etiket = "urn:mail:defaultpk@ornek.com.tr", Kullanici_Tipi = "Özel", Kayit_Tarihi = new DateTime(2020, 1, 1) });
                db.SaveChanges();
            }
            try
            {
                Ayarlar.UrunErpAyarlariniYukle();

                // What frmEfatura runs to list the invoices of a date range, and then to send them.
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    var belgeIslemleri = new BelgeIslemleri { lanraVoEnt = db, firma = db.eF_Firmalar.First(x => x.Id == Ayarlar.SessionUser.Firma_Id), urunTipi = UrunTipleri.eFatura,
                        baslangicZamani = new DateTime(2026, 1, 1), bitisZamani = new DateTime(2026, 2, 1), eFaturaService = GenelMethodlar.eFaturaServisGetir(),
                        birimKodlari = db.eF_Firma_Birim_Kodlari.ToList(), dovizKodlari = db.ef_Firma_Doviz_Kodlari.ToList() };
                    var sonuc = belgeIslemleri.ErpdenFaturalariAl(false);
                    var baslik = Assert.Single(sonuc.Item1.Rows.Cast<DataRow>());
                    Assert.Equal(("SFA2026000000011", "urn:mail:defaultpk@ornek.com.tr", 295m), (baslik["FaturaNumarasi"].ToString(), baslik["Etiket"].ToString(), (decimal)baslik["OdenecekTutar"]));

                    belgeIslemleri.belgeler = sonuc.Item1.Rows.Cast<DataRow>().ToList();
                    belgeIslemleri.belgeDetaylari = sonuc.Item2;
                    var gonderilenler = belgeIslemleri.eFaturalariGonder(GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura));
                    Assert.True(baslik["BelgeDurumAciklamasi"].ToString() == "", baslik["BelgeDurumAciklamasi"].ToString());
                    Assert.Equal(new[] { (int)baslik["Id"] }, gonderilenler);
                }
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    var gonderilen = db.eF_Gonderilen_Faturalar.Single(x => x.Erp_Fatura_Id == "11" && x.Urun_Id == (int)UrunTipleri.eFatura);
                    Assert.Equal((250m, 45m, 295m, 16, 1), (gonderilen.Vergi_Haric_Tutar, gonderilen.Vergi_Tutari, gonderilen.Odenecek_Tutar, gonderilen.Gonderilme_Durum_Kodu, gonderilen.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0));
                    // The integrator has it: its status query finds the document.
                    new SistemiGuncelle { secilenBelgeIdListesi = new System.Collections.Generic.List<int> { gonderilen.Id } }.eFaturaGidenFaturalariGuncelle();
                }
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                    Assert.Equal(64, db.eF_Gonderilen_Faturalar.Single(x => x.Erp_Fatura_Id == "11" && x.Urun_Id == (int)UrunTipleri.eFatura).Gonderilme_Durum_Kodu);
                using (var conn = new SqlConnection(sunucu + "ErpGonderimDB"))
                {
                    conn.Open();
                    Assert.Equal(1, Convert.ToInt32(new SqlCommand("select EINVOICE from LG_001_01_INVOICE where LOGICALREF = 11", conn).ExecuteScalar()));
                }
            }
            finally
            {
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura, 0);
                    baglanti.Erp_Versiyon = null;
                    baglanti.eF_Dosyalar = null;
                    db.eF_Erp_Baglanti_Ayarlari.RemoveRange(baglanti.eF_Erp_Baglanti_Ayarlari.ToList());
                    db.SaveChanges();
                }
                Ayarlar.UrunErpAyarlariniYukle();
            }
        }
    }
}
