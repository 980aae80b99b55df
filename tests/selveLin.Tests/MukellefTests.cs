/*
 * Checks the registered-taxpayer downloads for e-Fatura and e-Irsaliye and the ERP customer-card
 * update, running the same SistemiGuncelle methods the update forms run. Results are read back
 * through Entities or plain SqlClient. The ERP test builds its own database on the test SQL server
 * and points the active e-Fatura connection at it with Ortam.LogoBaglantisi. It reloads the
 * settings with Ayarlar.UrunErpAyarlariniYukle before updating and calls
 * Ortam.ErpBaglantisiniKaldir in a finally block.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using selveLin.Classes;
using selveLin.Tools;
using Xunit;

namespace selveLin.Tests
{
    [Collection("Ortam")]
    public class MukellefTests
    {
        [Fact]
        public void TheRegisteredTaxpayerListIsDownloadedIntoTheTableAndDroppedTaxpayersAreRemoved()
        {
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                // This taxpayer is seeded locally but is absent from the integrator's list, so the
                // download is expected to remove it.
                db.eF_eFatura_Kayitli_Kullanicilar.Add(new eF_eFatura_Kayitli_Kullanicilar
                {
                    Vkn_Tckn = "5555555555", Etiket = "urn:mail:defaultpk@ayrilan.com.tr", Kayit_Tarihi = new DateTime(2019, 1, 1), Kullanici_Tipi = "OZEL"
                });
                db.SaveChanges();
            }

            // What frmMukellefListesiniGuncelle runs.
            new SistemiGuncelle().eFaturaKayitliMükellefleriGuncelle(null);

            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                // ToList loads every label row for this number, and Assert.Single below fails if
                // more than one was stored.
                var kayit = db.eF_eFatura_Kayitli_Kullanicilar.Where(x => x.Vkn_Tckn == "1111111111").ToList();
                // Only the e-Fatura label of the integrator's registered user, with its dates.
                Assert.Equal(("urn:mail:defaultpk@kayitli.com.tr", new DateTime(2020, 1, 15, 10, 30, 0), new DateTime(2020, 1, 15, 10, 30, 0)),
                    (Assert.Single(kayit).Etiket, kayit[0].Kayit_Tarihi, kayit[0].Etiket_Olusturulma_Tarihi.Value));
                // The locally seeded taxpayer is gone after the download.
                Assert.False(db.eF_eFatura_Kayitli_Kullanicilar.Any(x => x.Vkn_Tckn == "5555555555"));
            }
        }

        [Fact]
        public void ADispatchLabelCreationDateMissingLocallyIsFilledInByTheNextListUpdate()
        {
            // What frmIrsaliyeMukellefListesiniGuncelle runs: once to store the list, once more after the stored date went missing.
            new SistemiGuncelle().eIrsaliyeKayitliMükellefleriGuncelle(null);
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
                db.Database.ExecuteSqlCommand("update eF_eIrsaliye_Kayitli_Kullanicilar set Etiket_Olusturulma_Tarihi = NULL where Vkn_Tckn = '1111111111'");
            new SistemiGuncelle().eIrsaliyeKayitliMükellefleriGuncelle(null);

            using (var db = new Entities(Ayarlar.EntityConnectionString()))
                Assert.Equal(new DateTime(2021, 3, 1, 9, 0, 0), db.Database.SqlQuery<DateTime?>(
                    "select Etiket_Olusturulma_Tarihi from eF_eIrsaliye_Kayitli_Kullanicilar where Vkn_Tckn = '1111111111'").Single());
        }

        [Fact]
        public void TheErpCustomerCardsOfRegisteredTaxpayersGetTheirLabel()
        {
            // A small ERP database with two customer cards, one of them a registered taxpayer.
            string sunucu = "Data Source=127.0.0.1," + Ortam.SqlPort + ";User ID=sa;Password=sa;database=";
            using (var conn = new SqlConnection(sunucu + "master"))
            {
                conn.Open();
                // CREATE DATABASE is run against master and fails if ErpCariDB already exists on
                // the server.
                new SqlCommand("CREATE DATABASE ErpCariDB", conn).ExecuteNonQuery();
            }
            using (var conn = new SqlConnection(sunucu + "ErpCariDB"))
            {
                conn.Open();
                // Two customer cards: the first has the tax number the integrator lists as
                // registered, and the second has an unregistered one.
                new SqlCommand("create table LG_001_CLCARD (LOGICALREF int, CODE nvarchar(50), DEFINITION_ nvarchar(200), TAXNR nvarchar(20)); " +
                    "insert into LG_001_CLCARD values (1, '120.001', 'Kayıtlı Mükellef A.Ş.', '1111111111'), (2, '120.002', 'Kayıtsız Ltd.', '2222222222')", conn).ExecuteNonQuery();
            }

            // The Logo connection of e-Fatura as the setup wizard saves it: server, database and the queries of its script by batch.
            string[] partiler = Ortam.LogoSorgulari;
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                // The active e-Fatura connection is fetched and rewritten to use ErpCariDB and the
                // chosen query batches.
                var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura, 0);
                Ortam.LogoBaglantisi(baglanti, "ErpCariDB", ("Erp_Cari_Bilgileri_Cekme_Sorgusu", partiler[20]), ("Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa", partiler[6]),
                    ("Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa", partiler[7]), ("Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", partiler[10]));
                db.SaveChanges();
            }
            try
            {
                // The settings are reloaded, so the update reads the connection just saved rather
                // than the one loaded earlier.
                Ayarlar.UrunErpAyarlariniYukle();

                // What frmErpCariKartlariGuncelle runs for e-Fatura.
                new SistemiGuncelle { belgeListesiTipi = ListeTipleri.EfaturaErpCariKartListe }.eFaturaErpCariKartlariGuncelle(null);

                using (var conn = new SqlConnection(sunucu + "ErpCariDB"))
                {
                    conn.Open();
                    var oku = new SqlCommand("select Cari_Kodu, Vkn_Tckn, Etiket from Erp_eFatura_Carileri", conn).ExecuteReader();
                    Assert.True(oku.Read());
                    // The first row must be card 120.001 with its tax number and the integrator's
                    // label.
                    Assert.Equal(("120.001", "1111111111", "urn:mail:defaultpk@kayitli.com.tr"), (oku.GetString(0), oku.GetString(1), oku.GetString(2)));
                    // No second row: the unregistered card gets no entry.
                    Assert.False(oku.Read());
                }
            }
            finally
            {
                // Runs whatever the asserts do, so the changed connection does not carry over into
                // other tests.
                Ortam.ErpBaglantisiniKaldir();
            }
        }
    }
}
