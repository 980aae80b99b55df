using System;
using System.IO;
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
            // Its copy of the config gives the licence endpoint the integrator stand-in's port.
            var kurulum = AppDomain.CurrentDomain.SetupInformation;
            kurulum.ConfigurationFile = Path.GetTempFileName();
            File.WriteAllText(kurulum.ConfigurationFile, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace(":8092/", ":" + Ortam.IntegratorPort + "/"));
            var alan = AppDomain.CreateDomain("lisans", null, kurulum);
            try
            {
                alan.DoCallBack(LisansTarihiniSor);
                Assert.Equal("Lisans sunucusuna giriş yapılamadı!", alan.GetData("hata"));
            }
            finally
            {
                AppDomain.Unload(alan);
                File.Delete(kurulum.ConfigurationFile);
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
