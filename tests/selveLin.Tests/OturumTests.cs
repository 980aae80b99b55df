/*
 * Tests of login and of the "Sil" delete buttons, run against the database through `Entities` and
 * the real WinForms screens. They read and overwrite static session state in `Ayarlar`, chiefly
 * `SessionUser` and the webservice credentials. The tests that change it restore it in `finally`
 * or `using` blocks. Dialogs are answered by a responder from `Ortam.Cevaplayici`, which each test
 * stops in `finally` so later tests do not inherit it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Tools;
using Telerik.WinControls.UI;
using Xunit;

namespace selveLin.Tests
{
    /// <summary>
    /// xUnit runs tests that share a collection one at a time, which keeps these tests from racing
    /// on the static `Ayarlar` state.
    /// </summary>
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
                // The password is passed already encrypted, so the lookup compares ciphertext;
                // this relies on `aes.Encrypt` giving the same output for the same input.
                // `Assert.Single` then expects one record even though the closed duplicate added
                // above shares the name and password.
                var kullanicilar = GenelMethodlar.AktifKullanicilariGetir(db, Ortam.KullaniciAdi, aes.Encrypt(Ortam.Sifre));
                Assert.Equal(Ortam.Vkn, Assert.Single(kullanicilar).eF_Firmalar.Vkn_Tckn);
                Assert.Empty(GenelMethodlar.AktifKullanicilariGetir(db, Ortam.KullaniciAdi, aes.Encrypt(Ortam.Sifre + "x")));

                // Both credentials are cleared first so the asserts below can only pass on values
                // that `FirmaOturumBilgileriniAyarla` wrote, not on leftovers from another test.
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
            // The original session is kept so `finally` can put it back even if an assert fails
            // midway.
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
                    // `Assert.Same` checks identity: a refused login must leave the very same
                    // session object, not an equal replacement.
                    Assert.Same(oturum, Ayarlar.SessionUser);

                    Ortam.Alan<RadTextBox>(giris, "txtPassword").Text = Ortam.Sifre;
                    Ortam.Alan<RadButton>(giris, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, giris.DialogResult);
                    // After a successful login, `SessionUser` may be a newly loaded object, so
                    // only the `Id` is compared.
                    Assert.Equal(oturum.Id, Ayarlar.SessionUser.Id);
                }
            }
            finally
            {
                cevaplayici.Stop();
                Ayarlar.SessionUser = oturum;
            }
        }

        [Fact]
        public void SilOfACompanyStillReferencedLeavesItAndTheNextSilStillDeletesAnother()
        {
            // Only `baglantili` gets a settings row that references it; `bos` has none, so only
            // `bos` should be deletable.
            eF_Firmalar baglantili = new eF_Firmalar { Durum_Kodu = 1, Unvan = "Ayarlı Firma", Vkn_Tckn = "1111111111" }, bos = new eF_Firmalar { Durum_Kodu = 1, Unvan = "Boş Firma", Vkn_Tckn = "2222222222" };
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                // `baglantili` is added through the navigation property, and `SaveChanges` gives
                // both companies their `Id`s, which are read after this context is disposed.
                db.eF_Firma_Ayarlari.Add(new eF_Firma_Ayarlari { eF_Firmalar = baglantili, Ayar_Adi = "WebserviceUserName", Ayar_Degeri = "portal", Guncellenme_Tarihi = DateTime.Now });
                db.eF_Firmalar.Add(bos);
                db.SaveChanges();
            }
            // "Sil" on the company its settings still reference, then on the other, each question and the error answered.
            SilTikla(new frmFirmalariYonet(), baglantili.Id, bos.Id);
            // A new context is used so the check reads the database rather than entities cached by
            // the earlier context.
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                Assert.True(db.eF_Firmalar.Any(x => x.Id == baglantili.Id));
                Assert.False(db.eF_Firmalar.Any(x => x.Id == bos.Id));
            }
        }

        [Fact]
        public void SilOfAUserStillReferencedLeavesItAndTheNextSilStillDeletesAnother()
        {
            Func<string, eF_Firma_Kullanicilari> kullanici = ad => new eF_Firma_Kullanicilari
            {
                Firma_Id = Ayarlar.SessionUser.Firma_Id, Durum_Kodu = 1, Adi = ad, Soyadi = ad, Kullanici_Adi = ad, Eklenme_Tarihi = DateTime.Now, Sifre_Degistirilme_Tarihi = DateTime.Now
            };
            // Both users reuse the same `Adi`, `Soyadi` and `Kullanici_Adi` text, and only
            // `baglantili` gets a settings row below.
            eF_Firma_Kullanicilari baglantili = kullanici("ayarli"), bos = kullanici("bos");
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                db.eF_Firma_Kullanici_Ayarlari.Add(new eF_Firma_Kullanici_Ayarlari { eF_Firma_Kullanicilari = baglantili, Ayar_Adi = "Dil", Ayar_Degeri = "tr", Guncellenme_Tarihi = DateTime.Now });
                db.eF_Firma_Kullanicilari.Add(bos);
                db.SaveChanges();
            }
            // "Sil" on the user its settings still reference, then on the other, each question and the error answered.
            SilTikla(new frmFirmaKullanicilariniYonet(), baglantili.Id, bos.Id);
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                Assert.True(db.eF_Firma_Kullanicilari.Any(x => x.Id == baglantili.Id));
                Assert.False(db.eF_Firma_Kullanicilari.Any(x => x.Id == bos.Id));
            }
        }

        /// <summary>Clicks "Sil" on the list's rows of the given Ids in turn, each question and error answered Yes/OK.</summary>
        static void SilTikla(Form liste, params int[] idler)
        {
            var cevaplayici = Ortam.Cevaplayici(f => DialogResult.Yes);
            try
            {
                // `using` disposes the form it is given, so each caller passes a fresh instance.
                using (liste)
                {
                    liste.Show();
                    var grid = Ortam.Alan<DataGridView>(liste, "gvListe");
                    // `Single` throws unless exactly one column has the header "Sil", so a renamed
                    // or duplicated column fails the test here.
                    int sil = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Sil").Index;
                    // Rows are searched again on each pass, so a list refreshed after the first
                    // click is still searched correctly. A row is matched when its first cell
                    // equals the `Id`, and `Single` throws if that row is absent or appears twice.
                    foreach (var id in idler)
                        Ortam.Tikla(grid, sil, grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells[0].Value, id)).Index);
                }
            }
            finally
            {
                // The responder is stopped even when a click or lookup throws, so a later test
                // does not get automatic answers.
                cevaplayici.Stop();
            }
        }
    }
}
