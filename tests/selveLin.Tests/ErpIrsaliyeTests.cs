using System;
using System.Collections.Generic;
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
    public class ErpIrsaliyeTests
    {
        [Fact]
        public void ALogoDespatchIsSentWithItsDateAndTimeAndFlaggedInLogo()
        {
            // A small Logo database (firm 001, period 01) with one wholesale despatch of one line, made at 14:30:15.
            string sunucu = "Data Source=127.0.0.1," + Ortam.SqlPort + ";User ID=sa;Password=sa;database=";
            using (var conn = new SqlConnection(sunucu + "master"))
            {
                conn.Open();
                new SqlCommand("CREATE DATABASE ErpIrsaliyeDB", conn).ExecuteNonQuery();
            }
            using (var conn = new SqlConnection(sunucu + "ErpIrsaliyeDB"))
            {
                conn.Open();
                new SqlCommand("create table LG_001_CLCARD (LOGICALREF int, CODE nvarchar(50), DEFINITION_ nvarchar(200), TAXNR nvarchar(20), TAXOFFICE nvarchar(50), ADDR1 nvarchar(200), TOWN nvarchar(50), CITY nvarchar(50), POSTCODE nvarchar(10), TELNRS1 nvarchar(20), FAXNR nvarchar(20), EMAILADDR nvarchar(100)); " +
                    "create table LG_001_ITEMS (LOGICALREF int, NAME nvarchar(200)); create table LG_001_UNITSETL (LOGICALREF int, CODE nvarchar(20)); " +
                    "create table LG_001_01_STFICHE (LOGICALREF int, FICHENO nvarchar(20), DATE_ datetime, FTIME int, TRCODE int, CANCELLED int, EDESPATCH int, CLIENTREF int, GROSSTOTAL decimal(18,2), GENEXP1 nvarchar(100)); " +
                    "create table LG_001_01_STLINE (LOGICALREF int, STFICHEREF int, STFICHELNNO int, LINETYPE int, STOCKREF int, UOMREF int, AMOUNT decimal(18,4), PRICE decimal(18,4), TOTAL decimal(18,2), LINEEXP nvarchar(200)); " +
                    "insert into LG_001_CLCARD values (7, '120.001', 'Örnek Sanayi Ltd. Şti.', '9876543210', 'Çankaya', 'Atatürk Cad. 5', 'Çankaya', 'Ankara', '06000', '3120000000', '', 'info@ornek.com.tr'); " +
                    "insert into LG_001_ITEMS values (3, 'Vida'); insert into LG_001_UNITSETL values (1, 'ADET'); " +
                    "insert into LG_001_01_STFICHE values (31, 'ERP2026000000031', '2026-01-20 00:00:00', 14 * 16777216 + 30 * 65536 + 15 * 256, 8, 0, 0, 7, 200, 'Depodan teslim'); " +
                    "insert into LG_001_01_STLINE values (41, 31, 1, 0, 3, 1, 10, 20, 200, '')", conn).ExecuteNonQuery();
            }

            // The Logo connection of e-Irsaliye as the setup wizard saves it: batch 5 whole and batch 18 after sending, without their comment lines.
            string[] sorgular = new StreamReader(typeof(Ayarlar).Assembly.GetManifestResourceStream("selveLin.Resources.SelectQueries.Logo.LogoGenel.sql")).ReadToEnd()
                .Split(new[] { "GO\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Substring(x.IndexOf('\n') + 1).Trim()).ToArray();
            byte[] xslt = Encoding.UTF8.GetBytes(new StreamReader(typeof(Ayarlar).Assembly.GetManifestResourceStream("selveLin.Resources.Xslts.eirsaliye.xslt")).ReadToEnd());
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eIrsaliye, 0);
                baglanti.Erp_Versiyon = "LogoGenel";
                baglanti.eF_Dosyalar = new eF_Dosyalar { Dosya = GenelMethodlar.XsltDosyasiniZiple("eirsaliye.xslt", xslt), Uzanti = ".zip", Guncellenme_Tarihi = DateTime.Now };
                foreach (var (ad, deger) in new[] { ("Sunucu_Adresi", "127.0.0.1"), ("Port_Numarasi", Ortam.SqlPort), ("Veritabani_Adi", "ErpIrsaliyeDB"),
                    ("Veritabani_Kullanici_Adi", "sa"), ("Veritabani_Kullanici_Sifre", new AESSifreleyici().Encrypt("sa")), ("Firma_Kodu", "001"), ("Donem_Kodu", "01"),
                    ("eBelge_Sorgusu", sorgular[5]), ("Irsaliye_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", sorgular[18]), ("Irsaliye_Numaralarini_Konnektor_Ayarlasin", "False") })
                    baglanti.eF_Erp_Baglanti_Ayarlari.Add(new eF_Erp_Baglanti_Ayarlari { Ayar_Adi = ad, Ayar_Degeri = deger, Guncellenme_Tarihi = DateTime.Now });
                db.SaveChanges();
            }
            try
            {
                Ayarlar.UrunErpAyarlariniYukle();
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    // What frmEirsaliye runs to list the despatches of a date range, and then to send the listed ones.
                    var belgeIslemleri = new BelgeIslemleri { lanraVoEnt = db, firma = db.eF_Firmalar.First(x => x.Id == Ayarlar.SessionUser.Firma_Id), urunTipi = UrunTipleri.eIrsaliye,
                        baslangicZamani = new DateTime(2026, 1, 1), bitisZamani = new DateTime(2026, 2, 1), eFaturaService = GenelMethodlar.eFaturaServisGetir(),
                        birimKodlari = db.eF_Firma_Birim_Kodlari.ToList(), dovizKodlari = db.ef_Firma_Doviz_Kodlari.ToList() };
                    var liste = belgeIslemleri.ErpdenIrsaliyeleriAl();
                    belgeIslemleri.belgeler = liste.Item1.Rows.Cast<DataRow>().ToList();
                    belgeIslemleri.belgeDetaylari = liste.Item2;
                    Assert.Equal(new[] { 0 }, belgeIslemleri.eIrsaliyeleriGonder(GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eIrsaliye, 0)));

                    var irsaliye = db.eF_Gonderilen_Irsaliyeler.Single(x => x.Erp_Irsaliye_Numarasi == "ERP2026000000031");
                    Assert.Equal(("31", new DateTime(2026, 1, 20), 1), (irsaliye.Erp_Irsaliye_Id, irsaliye.Irsaliye_Tarihi, irsaliye.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi));
                    string xml = File.ReadAllText(GenelMethodlar.XmlDosyalariniGetir(db, new List<Tuple<int, string>> { Tuple.Create(irsaliye.eF_Dosyalar1.Id, irsaliye.Ettn_Numarasi) })[0].Item2);
                    Assert.Contains("<cbc:IssueTime>14:30:15</cbc:IssueTime>", xml);
                    Assert.Contains("<cbc:ActualDespatchDate>2026-01-20</cbc:ActualDespatchDate>", xml);
                    Assert.Empty(belgeIslemleri.ErpdenIrsaliyeleriAl().Item1.Rows);
                }
            }
            finally
            {
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eIrsaliye, 0);
                    baglanti.Erp_Versiyon = null;
                    baglanti.Xslt_Dosya_Id = null;
                    db.eF_Erp_Baglanti_Ayarlari.RemoveRange(baglanti.eF_Erp_Baglanti_Ayarlari.ToList());
                    db.SaveChanges();
                }
                Ayarlar.UrunErpAyarlariniYukle();
            }
        }
    }
}
