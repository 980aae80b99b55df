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
                // The same login, closed: it does not count.
                db.eF_Firma_Kullanicilari.Add(new eF_Firma_Kullanicilari
                {
                    Firma_Id = Ayarlar.SessionUser.Firma_Id, Durum_Kodu = 0, Kullanici_Tipi = 1, Kullanici_Adi = Ortam.KullaniciAdi, Sifre = aes.Encrypt(Ortam.Sifre),
                    Kripto_Tipi = 2, Kullanici_Sifresi_Kriptolandi_Mi = 1, Eklenme_Tarihi = DateTime.Now, Sifre_Degistirilme_Tarihi = DateTime.Now
                });
                db.SaveChanges();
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
