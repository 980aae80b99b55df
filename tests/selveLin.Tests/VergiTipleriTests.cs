using System.Linq;
using selveLin.Classes;
using Xunit;

namespace selveLin.Tests
{
    public class VergiTipleriTests
    {
        [Fact]
        public void TaxCodesAreMatchedAsTextWithTheirLeadingZeros()
        {
            // Invoice lines name their tax by code: "0015" is VAT, "15" is no code at all.
            Assert.Contains("0015", VergiTipleri.vergiKodlari);
            Assert.DoesNotContain("15", VergiTipleri.vergiKodlari);
            Assert.Equal(VergiTipleri.Liste().Count, VergiTipleri.vergiKodlari.Count);
            Assert.Equal("GERÇEK USULDE KATMA DEĞER VERGİSİ", VergiTipleri.Liste().First(v => v.kodu == "0015").adi);
        }
    }
}
