using System;
using System.Reflection;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Forms;
using selveLin.Tools;
using Xunit;

namespace selveLin.Tests
{
    [Collection("Ortam")]
    public class ErpBaglantiTests
    {
        [Fact]
        public void AStoredConnectionOpensInEditModeWithUpdateEnabled()
        {
            // A stored (passive) e-Fatura connection to the SQL stand-in; loading it lists its databases.
            var baglanti = new eF_Erp_Baglantilari { Firma_Id = Ayarlar.SessionUser.Firma_Id.Value, Durum_Kodu = 0, Erp_Id = 1, Urun_Id = (int)UrunTipleri.eFatura, Baglanti_Adi = "Duzenlenen", Guncellenme_Tarihi = DateTime.Now };
            foreach (var (ad, deger) in new[] { ("Baglanti_Tipi", "SqlConnection"), ("Sunucu_Adresi", "127.0.0.1"), ("Port_Numarasi", Ortam.SqlPort), ("Veritabani_Kullanici_Adi", "sa"), ("Veritabani_Kullanici_Sifre", new AESSifreleyici().Encrypt("sa")) })
                baglanti.eF_Erp_Baglanti_Ayarlari.Add(new eF_Erp_Baglanti_Ayarlari { Ayar_Adi = ad, Ayar_Degeri = deger, Guncellenme_Tarihi = DateTime.Now });
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                db.eF_Erp_Baglantilari.Add(baglanti);
                db.SaveChanges();
            }
            using (var form = new frmUrunErpBaglanti(baglanti.Id, (int)YoneticiTipleri.Yonetici))
            {
                form.Show();
                Application.DoEvents();
                Control Buton(string ad) => (Control)typeof(frmUrunErpBaglanti).GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.True(Buton("btnUpdateErp").Visible && Buton("btnUpdateErp").Enabled);
                Assert.False(Buton("btnAddErp").Visible);
            }
        }
    }
}
