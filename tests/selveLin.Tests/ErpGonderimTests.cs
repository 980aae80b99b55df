/*
 * Checks outgoing e-Fatura from a Logo database through BelgeIslemleri, driven the way frmEfatura
 * drives it. The first test stores the connection with split header and line queries and a
 * write-back query, then lists today's invoices. It sends one invoice through the configured
 * integrator service and one through a connector client that has not logged in, then reads the
 * stored records, refreshes their status with SistemiGuncelle and lists again. The second test
 * rewrites the shipped line query so that an invoice counts as export-registered with special
 * consumption tax, and checks the listed totals. Settings are reloaded with UrunErpAyarlariniYukle
 * after the connection is saved and before listing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using selveLin.Classes;
using selveLin.Tools;
using Xunit;

namespace selveLin.Tests
{
    /// <summary>
    /// Runs in the Ortam collection, one test at a time, because these tests rewrite the same
    /// e-Fatura connection.
    /// </summary>
    [Collection("Ortam")]
    public class ErpGonderimTests
    {
        [Fact]
        public void ALogoInvoiceIsListedBuiltSentToTheIntegratorAndFlaggedInTheErp()
        {
            // The sample Logo database (firm 001, period 01): today's e-Fatura SFA<year>000000001 (two lines, to Örnek Sanayi) and ...002, both to registered users.
            Ortam.LogoVeritabaniniKur("LOGO");

            // The Logo connection of e-Fatura as the setup wizard saves it from the shipped query set, with its design.
            string[] fatura = Ortam.LogoSorgulari[0].Split(new[] { "#DETAYLAR#" }, StringSplitOptions.RemoveEmptyEntries);
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura, 0);
                baglanti.eF_Dosyalar = Ortam.Dizayn("efatura.xslt");
                // The shipped query text holds the header query before #DETAYLAR# and the line
                // query after it, so part 1 becomes eBelge_Sorgusu and part 0 becomes the header
                // query. The Erpden switches take taxes and totals from these queries.
                Ortam.LogoBaglantisi(baglanti, "LOGO", ("eBelge_Sorgusu", fatura[1].Trim()), ("eBelge_Header_Sorgusu", fatura[0].Trim()), ("Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", Ortam.LogoSorgulari[11]),
                    ("Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin", "True"), ("Vergiler_Erpden_Alinsin", "True"), ("Mal_Hizmet_Tutari_Erpden_Alinsin", "True"),
                    ("Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin", "True"), ("Toplam_Iskonto_Erpden_Alinsin", "True"), ("Odenecek_Tutar_Erpden_Alinsin", "True"));
                // Each receiver is added only when it is missing, so an earlier test's rows are
                // not duplicated. The Etiket asserted on the listed header matches the tag stored
                // here.
                foreach (var (vkn, etiket) in new[] { ("9876543210", "urn:mail:defaultpk@ornek.com.tr"), ("1111111111", "urn:mail:defaultpk@kayitli.com.tr") })
                    if (!db.eF_eFatura_Kayitli_Kullanicilar.Any(x => x.Vkn_Tckn == vkn))
                        db.eF_eFatura_Kayitli_Kullanicilar.Add(new eF_eFatura_Kayitli_Kullanicilar { Vkn_Tckn = vkn, Etiket = etiket, Kullanici_Tipi = "Özel", Kayit_Tarihi = new DateTime(2020, 1, 1) });
                db.SaveChanges();
            }
            try
            {
                // Reloaded after the connection is saved, so the listing uses the stored queries
                // and switches.
                Ayarlar.UrunErpAyarlariniYukle();

                // What frmEfatura runs to list the invoices of a date range, and then to send them.
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    // The range ends one millisecond before tomorrow, at 23:59:59.999 today, so
                    // only today's invoices fall inside it.
                    var belgeIslemleri = new BelgeIslemleri { lanraVoEnt = db, firma = db.eF_Firmalar.First(x => x.Id == Ayarlar.SessionUser.Firma_Id), urunTipi = UrunTipleri.eFatura,
                        baslangicZamani = DateTime.Today, bitisZamani = DateTime.Today.AddDays(1).AddMilliseconds(-1), eFaturaService = GenelMethodlar.eFaturaServisGetir(),
                        birimKodlari = db.eF_Firma_Birim_Kodlari.ToList(), dovizKodlari = db.ef_Firma_Doviz_Kodlari.ToList() };
                    // Item1 holds one header row per invoice, and Item2 holds the line rows that
                    // eFaturalariGonder needs later.
                    var sonuc = belgeIslemleri.ErpdenFaturalariAl(false);
                    Assert.Equal(new[] { "SFA" + DateTime.Today.Year + "000000001", "SFA" + DateTime.Today.Year + "000000002" }, sonuc.Item1.Rows.Cast<DataRow>().Select(x => x["FaturaNumarasi"].ToString()).OrderBy(x => x));
                    // EndsWith picks the invoice numbered ...001 by its last digit; ...002 is
                    // taken the same way further down.
                    var baslik = sonuc.Item1.Rows.Cast<DataRow>().Single(x => x["FaturaNumarasi"].ToString().EndsWith("1"));
                    // Both amounts come from the ERP: 250 for goods and 300 payable, which is 250
                    // plus the 50 VAT checked on the stored record.
                    Assert.Equal(("urn:mail:defaultpk@ornek.com.tr", 250m, 300m), (baslik["Etiket"].ToString(), (decimal)baslik["MalHizmetToplamTutari"], (decimal)baslik["OdenecekTutar"]));

                    // Only the first header is sent, together with the whole detail table.
                    belgeIslemleri.belgeler = new[] { baslik }.ToList();
                    belgeIslemleri.belgeDetaylari = sonuc.Item2;
                    var gonderilenler = belgeIslemleri.eFaturalariGonder(GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura));
                    // An empty status text means no error; when the check fails, the text itself
                    // is shown as the assertion message.
                    Assert.True(baslik["BelgeDurumAciklamasi"].ToString() == "", baslik["BelgeDurumAciklamasi"].ToString());
                    // The send returns the Ids of the documents it sent, here only the first
                    // header's Id.
                    Assert.Equal(new[] { (int)baslik["Id"] }, gonderilenler);

                    // The second through a connector client that never logged in: the integrator refuses it, and it is stored as failed.
                    var ikinci = sonuc.Item1.Rows.Cast<DataRow>().Single(x => x["FaturaNumarasi"].ToString().EndsWith("2"));
                    belgeIslemleri.belgeler = new[] { ikinci }.ToList();
                    // A fresh connectorService has not logged in, so the integrator refuses the
                    // send. The returned list is empty and the row's status text carries the
                    // refusal.
                    belgeIslemleri.eFaturaService = new eFaturaService.connectorService();
                    Assert.Empty(belgeIslemleri.eFaturalariGonder(GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura)));
                    Assert.Contains("Oturum açılmamış", ikinci["BelgeDurumAciklamasi"].ToString());
                }
                // A new context reads the records as they were stored, not from the first
                // context's cache.
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    var gonderilen = db.eF_Gonderilen_Faturalar.Single(x => x.Erp_Fatura_Id == "1" && x.Urun_Id == (int)UrunTipleri.eFatura);
                    // 250 + 50 = 300. A status code of 16 and a write-back flag of 1 are expected;
                    // ?? 0 turns a null flag into a mismatch instead of an exception.
                    Assert.Equal((250m, 50m, 300m, 16, 1), (gonderilen.Vergi_Haric_Tutar, gonderilen.Vergi_Tutari, gonderilen.Odenecek_Tutar, gonderilen.Gonderilme_Durum_Kodu, gonderilen.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0));
                    // The refused invoice is still stored, with the Hatali status code.
                    Assert.Equal((int)GonderilmeDurumKodu.Hatali, db.eF_Gonderilen_Faturalar.Single(x => x.Erp_Fatura_Id == "2" && x.Urun_Id == (int)UrunTipleri.eFatura).Gonderilme_Durum_Kodu);
                    // The integrator has it: its status query finds the document.
                    new SistemiGuncelle { secilenBelgeIdListesi = new System.Collections.Generic.List<int> { gonderilen.Id } }.eFaturaGidenFaturalariGuncelle();
                }
                // Another new context, so the status written by the update is read from the
                // database.
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    Assert.Equal(64, db.eF_Gonderilen_Faturalar.Single(x => x.Erp_Fatura_Id == "1" && x.Urun_Id == (int)UrunTipleri.eFatura).Gonderilme_Durum_Kodu);
                    // The write-back flagged the Logo rows (EINVOICE), so the list leaves them out.
                    var belgeIslemleri = new BelgeIslemleri { lanraVoEnt = db, firma = db.eF_Firmalar.First(x => x.Id == Ayarlar.SessionUser.Firma_Id), urunTipi = UrunTipleri.eFatura,
                        baslangicZamani = DateTime.Today, bitisZamani = DateTime.Today.AddDays(1).AddMilliseconds(-1) };
                    // The listing needs no service. Neither the sent invoice nor the refused one
                    // is listed again.
                    Assert.Empty(belgeIslemleri.ErpdenFaturalariAl(false).Item1.Rows);
                }
            }
            finally
            {
                // Runs even when an assertion fails, so later tests do not find this connection.
                Ortam.ErpBaglantisiniKaldir();
            }
        }

        [Fact]
        public void AnExportRegisteredInvoiceHasItsSpecialConsumptionTaxAddedToThePayable()
        {
            // SFA<year>000000001 (200 + 50 TL) with 10 % ÖTV in Logo's extra tax column, read by a query that lists it as export-registered: VAT is left out, the 25 TL of ÖTV is paid.
            Ortam.LogoVeritabaniniKur("LOGOIHRAC");
            // A separate copy of the sample database, so the rate change made here does not reach
            // the data of the other tests.
            using (var conn = new SqlConnection("Data Source=127.0.0.1," + Ortam.SqlPort + ";User ID=sa;Password=sa;database=LOGOIHRAC"))
            {
                conn.Open();
                // Sets 10 % on the lines of invoice reference 1, the invoice numbered ...001 in
                // the check below.
                new SqlCommand("update LG_001_01_STLINE set EXADDTAXRATE = 10 where INVOICEREF = 1", conn).ExecuteNonQuery();
            }
            // Two text replacements mark every invoice IHRACKAYITLI and read the ÖTV rate from
            // EXADDTAXRATE under code 0071. If the shipped query's wording differs, Replace leaves
            // the query unchanged and the totals check fails.
            string sorgu = Ortam.LogoSorgulari[0].Split(new[] { "#DETAYLAR#" }, StringSplitOptions.RemoveEmptyEntries)[1].Trim()
                .Replace("case when INV.TRCODE = 6 then 'IADE' else 'SATIS' end as FaturaTipi", "'IHRACKAYITLI' as FaturaTipi")
                .Replace("'' as OtvVergiKodu, cast(0 as decimal(18,2)) as OtvVergiOrani", "'0071' as OtvVergiKodu, cast(ST.EXADDTAXRATE as decimal(18,2)) as OtvVergiOrani");
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                Ortam.LogoBaglantisi(GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura, 0), "LOGOIHRAC", ("eBelge_Sorgusu", sorgu));
                db.SaveChanges();
            }
            try
            {
                Ayarlar.UrunErpAyarlariniYukle();
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    // ErpdenFaturalariAl is called here with its default argument, unlike in the
                    // first test.
                    var liste = new BelgeIslemleri { lanraVoEnt = db, firma = db.eF_Firmalar.First(x => x.Id == Ayarlar.SessionUser.Firma_Id), urunTipi = UrunTipleri.eFatura,
                        baslangicZamani = DateTime.Today, bitisZamani = DateTime.Today.AddDays(1).AddMilliseconds(-1) }.ErpdenFaturalariAl();
                    var fatura = liste.Item1.Rows.Cast<DataRow>().Single(x => x["FaturaNumarasi"].ToString() == "SFA" + DateTime.Today.Year + "000000001");
                    // 250 × 10 % = 25 ÖTV. With no VAT on an export-registered invoice, the
                    // payable is 250 + 25 = 275.
                    Assert.Equal((25m, 275m), ((decimal)fatura["ToplamOtv"], (decimal)fatura["OdenecekTutar"]));
                }
            }
            finally
            {
                Ortam.ErpBaglantisiniKaldir();
            }
        }
    }
}
