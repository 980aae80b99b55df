/*
 * Sends invoices to the session company through the e-Fatura service and fetches them with
 * eFaturaGelenFaturalariGuncelle. The tests check the stored incoming rows, then build accept and
 * reject responses, send them, and fetch again to read the returned statuses. Gonder is the shared
 * sender: it builds the invoice XML with gelen set, posts it under a fresh ETTN and returns that
 * ETTN. The tests use the ETTN to find each row, so runs do not collide.
 */
using System;
using System.Linq;
using System.Text;
using selveLin.Classes;
using selveLin.eFaturaService;
using selveLin.Tools;
using Xunit;

namespace selveLin.Tests
{
    [Collection("Ortam")]
    public class GelenTests
    {
        /// <summary>The second sample company sends the session company an invoice.</summary>
        internal static string Gonder(string no)
        {
            // An upper-case new GUID is the ETTN, and the same value is sent as belgeNo.
            string ettn = Guid.NewGuid().ToString().ToUpper();
            byte[] xml = Encoding.UTF8.GetBytes(Belgeler.Fatura(no, ettn, gelen: true));
            GenelMethodlar.eFaturaServisGetir().belgeGonderExt(new gidenBelgeParametreleri
            {
                vergiTcKimlikNo = "9876543210", belgeTuru = "FATURA_UBL", belgeNo = ettn, belgeVersiyon = "1.0", mimeType = "application/xml",
                belgeHash = GenelMethodlar.GetMD5Hash(xml), veri = xml
            });
            return ettn;
        }

        [Fact]
        public void AnInvoiceSentToTheCompanyIsFetchedIntoTheIncomingListWithItsXmlValues()
        {
            // An earlier invoice was fetched before (at sequence 1 or later), so the fetch resumes after it
            // without asking where to start.
            string onceki = Gonder("GLN2026000000001"), yeni = Gonder("GLN2026000000002");
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var simdi = DateTime.Now;
                // The earlier invoice is stored by hand with integrator sequence 1, so the fetch
                // has a point to resume from.
                db.eF_Gelen_Faturalar.Add(new eF_Gelen_Faturalar
                {
                    Firma_Id = Ayarlar.SessionUser.Firma_Id.Value, Ettn_Numarasi = onceki, Fatura_Numarasi = "GLN2026000000001", Entegrator_Belge_Sira_Numarasi = 1,
                    Durum_Kodu = 1, Gonderilme_Durum_Kodu = 1, Ortam_Tipi = (int)Ayarlar.OrtamTipi, Eklenme_Tarihi = simdi, Fatura_Tarihi = simdi,
                    Fatura_Yili = simdi.Year, Fatura_Ayi = simdi.Month, Cevap_Zarf_Eklenme_Tarihi = simdi, Xml_Dosya_Yolu = "onceki.xml"
                });
                db.SaveChanges();
            }

            // This runs the incoming fetch exactly as the application does, against the invoices
            // just sent.
            new SistemiGuncelle().eFaturaGelenFaturalariGuncelle();

            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var fatura = db.eF_Gelen_Faturalar.Single(x => x.Ettn_Numarasi == yeni);
                Assert.Equal(Ayarlar.SessionUser.Firma_Id, fatura.Firma_Id);
                Assert.Equal(("GLN2026000000002", "TEMELFATURA", 120m), (fatura.Fatura_Numarasi, fatura.Fatura_Profili, fatura.Odenecek_Tutar));
                // Single fails if the fetch stored the earlier invoice a second time.
                Assert.Single(db.eF_Gelen_Faturalar.Where(x => x.Ettn_Numarasi == onceki));
            }
        }

        [Fact]
        public void AnAcceptanceAndARejectionReachTheSenderAndTheirStatusComesBack()
        {
            string kabulEttn = Gonder("GLN2026000000003"), redEttn = Gonder("GLN2026000000004");
            new SistemiGuncelle().eFaturaGelenFaturalariGuncelle();

            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                // What the incoming list's accept / reject buttons run, then the application response list's send.
                GenelMethodlar.FaturaCevabiOlustur(db, db.eF_Gelen_Faturalar.Where(x => x.Ettn_Numarasi == kabulEttn).ToList(), eFaturaCevapKodlari.KabulEdildi, null, null, out _);
                GenelMethodlar.FaturaCevabiOlustur(db, db.eF_Gelen_Faturalar.Where(x => x.Ettn_Numarasi == redEttn).ToList(), eFaturaCevapKodlari.Reddedildi, "Fiyat hatalı", null, out _);
                var red = db.eF_Gelen_Faturalar.Single(x => x.Ettn_Numarasi == redEttn);
                // Before anything is sent, the rejected row holds code 4, send status 4 and the
                // note given above.
                Assert.Equal((4, 4, "Fiyat hatalı"), (red.Cevap_Kodu, red.Gonderilme_Durum_Kodu, red.Cevap_Notu));
                var servis = GenelMethodlar.eFaturaServisGetir();
                foreach (var ettn in new[] { kabulEttn, redEttn })
                    GenelMethodlar.CevabiGonder(db.eF_Gelen_Faturalar.Single(x => x.Ettn_Numarasi == ettn).Id, db, servis);
                // red is the instance this context tracks, and the same db is handed to
                // CevabiGonder, so the new status is read without a reload.
                Assert.Equal(16, red.Gonderilme_Durum_Kodu);
            }

            // A second fetch brings back the statuses of the sent responses.
            new SistemiGuncelle().eFaturaGelenFaturalariGuncelle();

            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var kabul = db.eF_Gelen_Faturalar.Single(x => x.Ettn_Numarasi == kabulEttn);
                var red = db.eF_Gelen_Faturalar.Single(x => x.Ettn_Numarasi == redEttn);
                // Both responses end with the same send status and result code and differ only in
                // Cevap_Kodu, 2 for the acceptance and 4 for the rejection.
                Assert.Equal((64, 2, "1300"), (kabul.Gonderilme_Durum_Kodu, kabul.Cevap_Kodu, kabul.Cevap_Zarf_Gib_Sonuc_Kodu));
                Assert.Equal((64, 4, "1300"), (red.Gonderilme_Durum_Kodu, red.Cevap_Kodu, red.Cevap_Zarf_Gib_Sonuc_Kodu));
            }
        }
    }
}
