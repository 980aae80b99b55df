using System;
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
                var kayit = db.eF_eFatura_Kayitli_Kullanicilar.Where(x => x.Vkn_Tckn == "1111111111").ToList();
                // Only the e-Fatura label of the integrator's registered user, with its dates.
                Assert.Equal(("urn:mail:defaultpk@kayitli.com.tr", new DateTime(2020, 1, 15, 10, 30, 0), new DateTime(2020, 1, 15, 10, 30, 0)),
                    (Assert.Single(kayit).Etiket, kayit[0].Kayit_Tarihi, kayit[0].Etiket_Olusturulma_Tarihi.Value));
                Assert.False(db.eF_eFatura_Kayitli_Kullanicilar.Any(x => x.Vkn_Tckn == "5555555555"));
            }
        }
    }
}
