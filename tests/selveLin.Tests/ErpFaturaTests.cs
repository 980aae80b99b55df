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
            // The sample Logo database (firm 001, period 01): e-Fatura SF0000001 of today to Örnek Sanayi has two lines.
            Ortam.LogoVeritabaniniKur("LOGO");

            // The Logo connection of e-Fatura as the setup wizard saves it: batch 0 without its comment line, split at #DETAYLAR# into the header and line queries.
            string fatura = new StreamReader(typeof(Ayarlar).Assembly.GetManifestResourceStream("selveLin.Resources.SelectQueries.Logo.LogoGenel.sql")).ReadToEnd()
                .Split(new[] { "GO\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0];
            string[] partlar = fatura.Substring(fatura.IndexOf('\n') + 1).Split(new[] { "#DETAYLAR#" }, StringSplitOptions.RemoveEmptyEntries);
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura, 0);
                baglanti.Erp_Versiyon = "LogoGenel";
                foreach (var (ad, deger) in new[] { ("Sunucu_Adresi", "127.0.0.1"), ("Port_Numarasi", Ortam.SqlPort), ("Veritabani_Adi", "LOGO"),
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
                        baslangicZamani = DateTime.Today, bitisZamani = DateTime.Today.AddDays(1).AddMilliseconds(-1) };
                    var sonuc = belgeIslemleri.ErpdenFaturalariAl(false);

                    var baslik = Assert.Single(sonuc.Item1.Rows.Cast<DataRow>(), x => x["FaturaNumarasi"].ToString() == "SF0000001");
                    Assert.Equal(("SF0000001", "9876543210", "Örnek Sanayi Ltd. Şti.", "SATIS", DateTime.Today),
                        (baslik["FaturaNumarasi"].ToString(), baslik["VknTckn"].ToString(), baslik["MusteriAdi"].ToString(), baslik["FaturaTipi"].ToString(), (DateTime)baslik["FaturaTarihi"]));
                    Assert.Equal((250m, 300m), ((decimal)baslik["MalHizmetToplamTutari"], (decimal)baslik["OdenecekTutar"]));
                    var satirlar = sonuc.Item2.Rows.Cast<DataRow>().Where(x => x["FaturaNumarasi"].ToString() == "SF0000001").ToList();
                    Assert.Equal(new[] { ("Vida M8", 10m, 200m, 40m), ("Çimento", 5m, 50m, 10m) },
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
