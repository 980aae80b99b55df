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
            // In a domain of its own, with the test's config: once a SOAP client has run, Mono reads the
            // client endpoints through System.Web's configuration, which knows no config file of a test.
            var alan = AppDomain.CreateDomain("lisans", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                alan.DoCallBack(LisansTarihiniSor);
                Assert.Equal("Lisans sunucusuna giriş yapılamadı!", alan.GetData("hata"));
            }
            finally
            {
                AppDomain.Unload(alan);
            }
        }

        static void LisansTarihiniSor()
        {
            try
            {
                GenelMethodlar.LtsVeritabaniTarihiniGetir();
                AppDomain.CurrentDomain.SetData("hata", "yok");
            }
            catch (Exception ex)
            {
                AppDomain.CurrentDomain.SetData("hata", ex.GetType() == typeof(Exception) ? ex.Message : ex.ToString());
            }
        }
    }
}
