using System;
using System.Linq;
using selveLin.Classes;
using selveLin.Tools;
using Telerik.WinControls.UI;
using Xunit;

namespace selveLin.Tests
{
    [Collection("Ortam")]
    public class OturumTests
    {
        [Fact]
        public void LoginFindsTheUserByEncryptedPasswordAndLoadsTheCompanySettings()
        {
            var aes = new AESSifreleyici();
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var kullanicilar = GenelMethodlar.AktifKullanicilariGetir(db, Ortam.KullaniciAdi, aes.Encrypt(Ortam.Sifre));
                Assert.Equal(Ortam.Vkn, Assert.Single(kullanicilar).eF_Firmalar.Vkn_Tckn);
                Assert.Empty(GenelMethodlar.AktifKullanicilariGetir(db, Ortam.KullaniciAdi, aes.Encrypt(Ortam.Sifre + "x")));

                Ayarlar.WebserviceKullaniciAdi = Ayarlar.WebserviceKullaniciSifresi = null;
                Ayarlar.SessionUser = kullanicilar[0];
                GenelMethodlar.FirmaOturumBilgileriniAyarla(db, null, new RadCheckBox(), "LiveSystem", false);
                Assert.Equal("portal", Ayarlar.WebserviceKullaniciAdi);
                Assert.Equal("portal123", Ayarlar.WebserviceKullaniciSifresi);
            }
        }
    }
}
