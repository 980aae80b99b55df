using System;
using System.Linq;
using System.Text;
using selveLin.Classes;
using selveLin.Tools;
using Xunit;

namespace selveLin.Tests
{
    [Collection("Ortam")]
    public class ZamanlayiciTests
    {
        [Fact]
        public void TheSyncTimersRunBringsBackASentInvoicesStatusWithoutItsListScreen()
        {
            // A fresh ETTN is used on each run, so every run adds a new invoice row.
            string ettn = Guid.NewGuid().ToString().ToUpper();
            int id;
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
                id = Ortam.GidenFatura(db, "ZMN2026000000001", ettn, 4).Id;
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                byte[] xml = Encoding.UTF8.GetBytes(new FaturaDonusturucu().ModeliXmleCevir(UrunTipleri.eFatura,
                    XmliModeleDonustur.FaturayaDonustur(UblTests.Belge(Belgeler.Fatura("ZMN2026000000001", ettn)))));
                BelgeleriGonder.eFaturaGonder(db, GenelMethodlar.eFaturaServisGetir(), db.eF_Gonderilen_Faturalar.Single(x => x.Id == id), xml);
            }

            // SendedInvoiceSyncIsActive on; the incoming fetch (ReceivedInvoiceSyncIsActive) stays off.
            Ayarlar.GidenFaturalariGuncellemeAktifMi = true;
            // Called directly, so the test does not wait for a timer and no list screen is opened.
            Classes.Program.BelgeleriOtomatikGuncelle();

            using (var db = new Entities(Ayarlar.EntityConnectionString()))
                Assert.Equal(64, db.eF_Gonderilen_Faturalar.Single(x => x.Id == id).Gonderilme_Durum_Kodu);
        }
    }
}
