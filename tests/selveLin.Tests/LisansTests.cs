using System;
using selveLin.Classes;
using Xunit;

namespace selveLin.Tests
{
    public class LisansTests
    {
        [Fact]
        public void TheLicenceServerRefusesTheLogin()
        {
            var hata = Assert.Throws<Exception>(() => GenelMethodlar.LtsVeritabaniTarihiniGetir());
            Assert.Equal("Lisans sunucusuna giriş yapılamadı!", hata.Message);
        }
    }
}
