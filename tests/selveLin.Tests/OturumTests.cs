using System;
using System.Linq;
using System.Windows.Forms;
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
                // The lookup compares ciphertexts, so the test relies on Encrypt returning the
                // same output for the same password.
                var kullanicilar = GenelMethodlar.AktifKullanicilariGetir(db, Ortam.KullaniciAdi, aes.Encrypt(Ortam.Sifre));
                Assert.Equal(Ortam.Vkn, Assert.Single(kullanicilar).eF_Firmalar.Vkn_Tckn);
                Assert.Empty(GenelMethodlar.AktifKullanicilariGetir(db, Ortam.KullaniciAdi, aes.Encrypt(Ortam.Sifre + "x")));

                // Cleared first, so the assertions below prove these values were set by
                // FirmaOturumBilgileriniAyarla.
                Ayarlar.WebserviceKullaniciAdi = Ayarlar.WebserviceKullaniciSifresi = null;
                Ayarlar.SessionUser = kullanicilar[0];
                GenelMethodlar.FirmaOturumBilgileriniAyarla(db, null, new RadCheckBox(), "LiveSystem", false);
                Assert.Equal("portal", Ayarlar.WebserviceKullaniciAdi);
                Assert.Equal("portal123", Ayarlar.WebserviceKullaniciSifresi);
            }
        }

        [Fact]
        public void CompanyChangeLoginRefusesAWrongPasswordAndKeepsTheSession()
        {
            // Kept so the finally block can restore the session that other tests expect.
            var oturum = Ayarlar.SessionUser;
            // The warning is answered as a user would, with OK.
            var cevaplayici = Ortam.Cevaplayici(f => DialogResult.OK);
            try
            {
                using (var giris = new frmKullaniciGirisi(true, null))
                {
                    giris.Show();
                    Ortam.Alan<RadTextBox>(giris, "txtUserName").Text = Ortam.KullaniciAdi;
                    Ortam.Alan<RadTextBox>(giris, "txtPassword").Text = Ortam.Sifre + "x";
                    Ortam.Alan<RadButton>(giris, "btnOK").PerformClick();
                    Assert.NotEqual(DialogResult.OK, giris.DialogResult);
                    // A refused login must leave the very same session object in place.
                    Assert.Same(oturum, Ayarlar.SessionUser);

                    Ortam.Alan<RadTextBox>(giris, "txtPassword").Text = Ortam.Sifre;
                    Ortam.Alan<RadButton>(giris, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, giris.DialogResult);
                    // Compared by Id because a successful login may put a new object in place for
                    // the same user.
                    Assert.Equal(oturum.Id, Ayarlar.SessionUser.Id);
                }
            }
            finally
            {
                // Stopped even after a failure, so no later dialog gets an automatic answer.
                cevaplayici.Stop();
                Ayarlar.SessionUser = oturum;
            }
        }
    }
}
