/*
 * Exercises the outgoing paths for e-Fatura and e-Arsiv invoices, producer receipts and
 * self-employment receipts. Each test seeds rows with Ortam.GidenFatura, builds the XML with the
 * converter for that product, and sends it through the matching BelgeleriGonder method. It then
 * opens a new Entities context to read the stored status. Seeding, sending and checking use
 * separate contexts, so each assert reads what was saved rather than entities held in memory. The
 * e-Fatura test also polls statuses with SistemiGuncelle, and the cancel test drives the sent
 * e-Arsiv list's grid and menu while a dialog responder runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Tools;
using Telerik.WinControls.UI;
using Xunit;

namespace selveLin.Tests
{
    [Collection("Ortam")]
    public class GonderimTests
    {
        [Fact]
        public void ASentInvoiceReachesTheIntegratorAndItsStatusComesBack()
        {
            string ettn = Guid.NewGuid().ToString().ToUpper();
            int id, bilinmeyenId;
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                // Seeded at status 4 and actually sent further down.
                id = Ortam.GidenFatura(db, "GND2026000000001", ettn, 4).Id;
                // Waiting for its status, but the integrator never got it.
                bilinmeyenId = Ortam.GidenFatura(db, "GND2026000000002", Guid.NewGuid().ToString().ToUpper(), 16).Id;
            }
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var fatura = db.eF_Gonderilen_Faturalar.Single(x => x.Id == id);
                // The sample invoice text is parsed into the model by XmliModeleDonustur and
                // written back out by FaturaDonusturucu, so the bytes sent are what the
                // application's converter produces, under the same ETTN as the row.
                byte[] xml = Encoding.UTF8.GetBytes(new FaturaDonusturucu().ModeliXmleCevir(UrunTipleri.eFatura,
                    XmliModeleDonustur.FaturayaDonustur(UblTests.Belge(Belgeler.Fatura("GND2026000000001", ettn)))));
                BelgeleriGonder.eFaturaGonder(db, GenelMethodlar.eFaturaServisGetir(), fatura, xml);
            }
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
                Assert.Equal(16, db.eF_Gonderilen_Faturalar.Single(x => x.Id == id).Gonderilme_Durum_Kodu);

            // secilenBelgeIdListesi limits the status update to these two rows: the one just sent
            // and the one the integrator never received.
            new SistemiGuncelle { secilenBelgeIdListesi = new List<int> { id, bilinmeyenId } }.eFaturaGidenFaturalariGuncelle();

            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var fatura = db.eF_Gonderilen_Faturalar.Single(x => x.Id == id);
                Assert.Equal(64, fatura.Gonderilme_Durum_Kodu);
                Assert.Equal("1300", fatura.Zarf_Gib_Sonuc_Kodu);
                Assert.False(string.IsNullOrEmpty(fatura.Zarf_Numarasi));
                var bilinmeyen = db.eF_Gonderilen_Faturalar.Single(x => x.Id == bilinmeyenId);
                // The row the integrator does not know gets 32, and the integrator's not-found
                // text is kept in its description.
                Assert.Equal(32, bilinmeyen.Gonderilme_Durum_Kodu);
                Assert.Contains("Giden belge bulunamadı", bilinmeyen.Fatura_Durum_Aciklamasi);
            }
        }

        [Fact]
        public void AnArchiveInvoiceIsCreatedAtTheIntegratorAndARefusedOneKeepsTheReason()
        {
            string ettn = Guid.NewGuid().ToString().ToUpper();
            int id, reddedilenId;
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                id = Ortam.GidenFatura(db, "ARS2026000000001", ettn, 4, UrunTipleri.eArsiv).Id;
                // This row is seeded with an empty ETTN.
                reddedilenId = Ortam.GidenFatura(db, "ARS2026000000002", "", 4, UrunTipleri.eArsiv).Id;
            }
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                byte[] xml = Encoding.UTF8.GetBytes(new FaturaDonusturucu().ModeliXmleCevir(UrunTipleri.eArsiv,
                    XmliModeleDonustur.FaturayaDonustur(UblTests.Belge(Belgeler.Fatura("ARS2026000000001", ettn, "EARSIVFATURA")))));
                var servis = GenelMethodlar.eArsivServisGetir();
                BelgeleriGonder.eArsivFaturaGonder(db, servis, db.eF_Gonderilen_Faturalar.Single(x => x.Id == id), xml);
                // Both calls send the same bytes, so the different outcomes asserted below come
                // from the rows themselves, the second having an empty ETTN.
                BelgeleriGonder.eArsivFaturaGonder(db, servis, db.eF_Gonderilen_Faturalar.Single(x => x.Id == reddedilenId), xml);
            }
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var fatura = db.eF_Gonderilen_Faturalar.Single(x => x.Id == id);
                Assert.Equal((64, "Belge başarıyla oluşturuldu"), (fatura.Gonderilme_Durum_Kodu, fatura.Fatura_Durum_Aciklamasi));
                var reddedilen = db.eF_Gonderilen_Faturalar.Single(x => x.Id == reddedilenId);
                // The refused row keeps the integrator's reason, "faturaUuid boş", as its
                // description.
                Assert.Equal((32, "faturaUuid boş"), (reddedilen.Gonderilme_Durum_Kodu, reddedilen.Fatura_Durum_Aciklamasi));
            }
        }

        [Fact]
        public void AProducerReceiptIsCreatedAtTheIntegratorAndMarkedDone()
        {
            string ettn = Guid.NewGuid().ToString().ToUpper();
            int id;
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
                id = Ortam.GidenFatura(db, "MMK2026000000001", ettn, 4, UrunTipleri.eMM).Id;
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                // The sample receipt text goes through the same parse and convert round trip as
                // the invoices, using the producer receipt converter.
                var makbuz = XmliModeleDonustur.MustahsilMakbuzunaDonustur(UblTests.Belge(Belgeler.MustahsilMakbuzu("MMK2026000000001", ettn)));
                byte[] xml = Encoding.UTF8.GetBytes(new MustahsilMakbuzuDonusturucu().ModeliXmleCevir(makbuz));
                BelgeleriGonder.eMMFaturaGonder(db, GenelMethodlar.eMMServisGetir(), db.eF_Gonderilen_Faturalar.Single(x => x.Id == id), xml);
            }
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
                Assert.Equal(64, db.eF_Gonderilen_Faturalar.Single(x => x.Id == id).Gonderilme_Durum_Kodu);
        }

        [Fact]
        public void ASelfEmploymentReceiptIsCreatedAtTheIntegratorAndMarkedDone()
        {
            string ettn = Guid.NewGuid().ToString().ToUpper();
            int id;
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
                id = Ortam.GidenFatura(db, "SMM2026000000001", ettn, 4, UrunTipleri.eSMM).Id;
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                // The self-employment receipt is built directly as an eArsivVeri: the taxpayer and
                // the preparer both carry Ortam.Vkn, and only the receipt number and ETTN are set.
                var makbuz = new eArsivVeri { baslik = new baslik { mukellef = new mukellef { vkn = Ortam.Vkn }, hazirlayan = new hazirlayan { vkn = Ortam.Vkn } }, serbestMeslekMakbuz = new serbestMeslekMakbuz { makbuzNo = "SMM2026000000001", ETTN = ettn } };
                byte[] xml = Encoding.UTF8.GetBytes(new SerbestMeslekMakbuzuDonusturucu().ModeliXmleCevir(makbuz));
                BelgeleriGonder.eSMMFaturaGonder(db, GenelMethodlar.eSMMServisGetir(), db.eF_Gonderilen_Faturalar.Single(x => x.Id == id), xml);
            }
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var makbuz = db.eF_Gonderilen_Faturalar.Single(x => x.Id == id);
                Assert.Equal((64, "Belge başarıyla oluşturuldu"), (makbuz.Gonderilme_Durum_Kodu, makbuz.Fatura_Durum_Aciklamasi));
            }
        }

        [Fact]
        public void AnArchiveInvoiceTheIntegratorCannotCancelIsNotStoredAsCancelledWhenTheNextOneIsCancelled()
        {
            // The cancel confirmation and closing message are answered as a user would.
            var cevaplayici = Ortam.Cevaplayici(f => f.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.OK);
            try
            {
                string ettn = Guid.NewGuid().ToString().ToUpper();
                int bilinmeyenId, id;
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    // Marked done, but the integrator never got it, so its cancel call fails.
                    bilinmeyenId = Ortam.GidenFatura(db, "IPT2026000000001", Guid.NewGuid().ToString().ToUpper(), 64, UrunTipleri.eArsiv).Id;
                    id = Ortam.GidenFatura(db, "IPT2026000000002", ettn, 4, UrunTipleri.eArsiv).Id;
                }
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    byte[] xml = Encoding.UTF8.GetBytes(new FaturaDonusturucu().ModeliXmleCevir(UrunTipleri.eArsiv,
                        XmliModeleDonustur.FaturayaDonustur(UblTests.Belge(Belgeler.Fatura("IPT2026000000002", ettn, "EARSIVFATURA")))));
                    // Only the second invoice is sent; the first keeps its seeded status and is
                    // unknown to the integrator.
                    BelgeleriGonder.eArsivFaturaGonder(db, GenelMethodlar.eArsivServisGetir(), db.eF_Gonderilen_Faturalar.Single(x => x.Id == id), xml);
                }
                // Gonderilen e-Arsiv Faturalar: both invoices are ticked and Cancel Document chosen once from the list's menu.
                using (var liste = new eArsiv.frmEarsivGonderilenListe())
                {
                    // Find searches all nested controls, and Single requires exactly one
                    // ucCommonGrid on the list form.
                    var uc = liste.Controls.Find("ucGonderilenFatura", true).OfType<ucCommonGrid>().Single();
                    // The grid is filled first so that both rows exist to be ticked.
                    uc.GridiDoldur();
                    // Only the two seeded rows are ticked; the (int) cast throws if an Id cell
                    // holds anything other than an int.
                    foreach (var x in ((RadGridView)uc.Controls["gvListe"]).Rows.Where(x => new[] { id, bilinmeyenId }.Contains((int)x.Cells["Id"].Value)))
                        x.Cells["Secili"].Value = true;
                    // One menu click cancels every ticked row in a single pass.
                    Ortam.Alan<RadMenuItem>(uc, "rmiCancelDocument").PerformClick();
                }
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    // The sent invoice is stored with 3, while the unknown one is not: its failed
                    // cancel neither blocks the other's cancel nor gets itself marked 3.
                    Assert.Equal(3, db.eF_Gonderilen_Faturalar.Single(x => x.Id == id).Iptal_Edildi_Mi);
                    Assert.NotEqual(3, db.eF_Gonderilen_Faturalar.Single(x => x.Id == bilinmeyenId).Iptal_Edildi_Mi);
                }
            }
            finally
            {
                cevaplayici.Stop();
            }
        }
    }
}
