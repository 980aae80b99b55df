/*
 * Seeds four outgoing invoices under a random series, three at status 64 and one at 4. It then
 * queries the sent-invoice list through DBHelper in the two steps the list page uses, first the
 * count and then a page of rows. The random series in genelSorgu keeps rows from other tests out
 * of both results.
 */
using System.Data;
using System.Linq;
using selveLin.Classes;
using selveLin.Tools;
using Xunit;

namespace selveLin.Tests
{
    [Collection("Ortam")]
    public class ListeTests
    {
        [Fact]
        public void TheSentInvoiceListCountsAndPagesTheSentInvoicesOnly()
        {
            // The series is "L" followed by five upper-case hex characters of a new GUID, unique
            // for each run.
            string seri = "L" + System.Guid.NewGuid().ToString("N").Substring(0, 5).ToUpper();
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                for (int i = 1; i <= 3; i++)
                    Ortam.GidenFatura(db, seri + "000000000" + i, System.Guid.NewGuid().ToString(), 64);
                Ortam.GidenFatura(db, seri + "000000000" + 4, System.Guid.NewGuid().ToString(), 4);

                // As the list page asks: first the count, then one page of rows.
                var liste = new DBHelper
                {
                    lanraVoEnt = db, belgeListesiTipi = ListeTipleri.EfaturaGonderilenListe, genelSiralamaSorgusu = " order by \"Id\" asc",
                    genelSorgu = "FaturaNumarasi like '" + seri + "%'", baslangic = 1, bitis = 3, kayitSayisiniGetir = true
                };
                // Four rows were seeded but the count is 3, because the status-4 row is not
                // counted.
                Assert.Equal(3, liste.KayitListesiniGetir().Item1);
                liste.kayitSayisiniGetir = false;
                // Turning off kayitSayisiniGetir makes the same call return rows instead of the
                // count.
                DataTable sayfa = liste.KayitListesiniGetir().Item2;
                // With baslangic 1 and bitis 3 the page holds the second and third invoices by
                // ascending Id: the bounds select the rows after position 1 up to position 3.
                Assert.Equal(new[] { seri + "000000000" + 2, seri + "000000000" + 3 }, sayfa.Rows.Cast<DataRow>().Select(r => r["FaturaNumarasi"]).ToArray());
                Assert.Equal("9876543210", sayfa.Rows[0]["VknTckn"]);
            }
        }
    }
}
