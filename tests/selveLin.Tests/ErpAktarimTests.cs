using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using selveLin.Classes;
using selveLin.eFatura;
using selveLin.Tools;
using Telerik.WinControls.UI;
using Xunit;

namespace selveLin.Tests
{
    [Collection("Ortam")]
    public class ErpAktarimTests
    {
        [Fact]
        public void AFetchedIncomingInvoiceIsSentToTheLogoImportFileAndShowsAsTransferred()
        {
            // The dialogs are answered as a user would: the first fetch's start dialog with OK, the transfer's confirmation and closing message with Yes.
            var cevaplayici = new Timer { Interval = 300 };
            cevaplayici.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Console.WriteLine("dialog: " + f.GetType().Name + " " + f.Text + " " + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.DialogResult = f.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.OK;
                }
            };
            cevaplayici.Start();
            string ettn = GelenTests.Gonder("GLN2026000000010");
            new SistemiGuncelle().eFaturaGelenFaturalariGuncelle();

            // A small Logo database (firm 001): the supplier's card, the item and its unit.
            string sunucu = "Data Source=127.0.0.1," + Ortam.SqlPort + ";User ID=sa;Password=sa;database=";
            using (var conn = new SqlConnection(sunucu + "master"))
            {
                conn.Open();
                new SqlCommand("CREATE DATABASE ErpAktarimDB", conn).ExecuteNonQuery();
            }
            using (var conn = new SqlConnection(sunucu + "ErpAktarimDB"))
            {
                conn.Open();
                new SqlCommand("create table LG_001_CLCARD (LOGICALREF int, CODE nvarchar(50), DEFINITION_ nvarchar(200), TAXNR nvarchar(20), TCKNO nvarchar(20)); " +
                    "create table LG_001_ITEMS (LOGICALREF int, CODE nvarchar(50), NAME nvarchar(200)); create table LG_001_UNITSETL (LOGICALREF int, CODE nvarchar(20), NAME nvarchar(50)); " +
                    "create table LG_001_ITMUNITA (ITEMREF int, UNITLINEREF int, CONVFACT1 float, CONVFACT2 float); " +
                    "insert into LG_001_CLCARD values (7, '320.001', 'Örnek Sanayi Ltd. Şti.', '9876543210', ''); insert into LG_001_ITEMS values (3, 'M001', 'Vida'); " +
                    "insert into LG_001_UNITSETL values (1, 'ADET', 'ADET'); insert into LG_001_ITMUNITA values (3, 1, 1, 1)", conn).ExecuteNonQuery();
            }

            // The e-Fatura ERP connection with the transfer switched on, Logo's import file chosen, and the product and unit
            // mappings the matching dialogs store for this supplier.
            string klasor = Path.Combine(Path.GetTempPath(), "logo" + Guid.NewGuid().ToString("N"));
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura, 0);
                baglanti.Erp_Versiyon = "LogoGenel";
                foreach (var (ad, deger) in new[] { ("Sunucu_Adresi", "127.0.0.1"), ("Port_Numarasi", Ortam.SqlPort), ("Veritabani_Adi", "ErpAktarimDB"), ("Veritabani_Kullanici_Adi", "sa"),
                    ("Veritabani_Kullanici_Sifre", new AESSifreleyici().Encrypt("sa")), ("Firma_Kodu", "001"), ("Donem_Kodu", "01"),
                    ("Belgelerin_Erpye_Aktarilmasi_Aktif_Mi", "True"), ("Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi", "False") })
                    baglanti.eF_Erp_Baglanti_Ayarlari.Add(new eF_Erp_Baglanti_Ayarlari { Ayar_Adi = ad, Ayar_Degeri = deger, Guncellenme_Tarihi = DateTime.Now });
                int firmaId = Ayarlar.SessionUser.Firma_Id.Value;
                foreach (var (ad, deger) in new[] { ("FaturalariLogoErpyeXmlOlarakAktar", "True"), ("ExportLogoErpXmlPath", klasor) })
                    db.eF_Logo_Erp_Ayarlari.Single(x => x.Firma_Id == firmaId && x.Ayar_Adi == ad).Ayar_Degeri = deger;
                var stoklar = db.eF_Erp_Fatura_Turleri.Single(x => x.Firma_Id == firmaId && x.Sira_Numarasi == (int)ErpFaturaTurleri.Stoklar);
                db.eF_Erp_Malzeme_Kodu_Eslestirme.Add(new eF_Erp_Malzeme_Kodu_Eslestirme { Firma_Id = firmaId, eF_Erp_Fatura_Turleri = stoklar, Erp_Cari_Kodu = "320.001", Erp_Urun_Kodu = "M001", Erp_Urun_Adi = "Vida", Xml_Urun_Kodu = "Vida", Xml_Urun_Adi = "Vida", Erp_Stok_Seri_Takibi_Aktif_Mi = 0 });
                db.eF_Erp_Birim_Kodu_Eslestirme.Add(new eF_Erp_Birim_Kodu_Eslestirme { Firma_Id = firmaId, eF_Erp_Fatura_Turleri = stoklar, Erp_Cari_Kodu = "320.001", Erp_Urun_Kodu = "M001", Erp_Birim_Kodu = "ADET", Xml_Urun_Kodu = "Vida", Xml_Birim_Kodu = "C62" });
                db.SaveChanges();
            }
            try
            {
                Ayarlar.FirmaAyarlariniYukle();
                Ayarlar.UrunErpAyarlariniYukle();
                // Gelen Faturalar: the invoice is ticked and Send To Erp chosen from the list's menu.
                using (var liste = new frmEfaturaGelenListe())
                {
                    var uc = liste.Controls.Find("ucEfaturaGelenListe", true).OfType<ucCommonGrid>().Single();
                    uc.GridiDoldur();
                    var grid = (RadGridView)uc.Controls["gvListe"];
                    Func<GridViewRowInfo> satir = () => grid.Rows.Single(x => x.Cells["EttnNumarasi"].Value.ToString() == ettn);
                    satir().Cells["Secili"].Value = true;
                    ((RadSplitButton)uc.Controls["pnlProcessMain"].Controls["btnIslemler"]).Items["rmiSendToErp"].PerformClick();
                    Assert.Equal("EVET", satir().Cells["ErpyeAktarildiMi"].Value);
                }

                var fatura = XElement.Load(Assert.Single(Directory.GetFiles(klasor, "FATURA_*.xml"))).Element("INVOICE");
                Assert.Equal(("GLN2026000000010", "320.001", "120.00", "100.00", "20.00"),
                    ((string)fatura.Element("NUMBER"), (string)fatura.Element("ARP_CODE"), (string)fatura.Element("TOTAL_DISCOUNTED"), (string)fatura.Element("TOTAL_NET"), (string)fatura.Element("TOTAL_VAT")));
                var kalem = Assert.Single(fatura.Element("TRANSACTIONS").Elements("TRANSACTION"));
                Assert.Equal(("M001", "2", "50", "100", "ADET"),
                    ((string)kalem.Element("MASTER_CODE"), (string)kalem.Element("QUANTITY"), (string)kalem.Element("PRICE"), (string)kalem.Element("TOTAL"), (string)kalem.Element("UNIT_CODE")));
            }
            finally
            {
                cevaplayici.Stop();
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura, 0);
                    baglanti.Erp_Versiyon = null;
                    db.eF_Erp_Baglanti_Ayarlari.RemoveRange(baglanti.eF_Erp_Baglanti_Ayarlari.ToList());
                    db.SaveChanges();
                }
                Ayarlar.UrunErpAyarlariniYukle();
            }
        }
    }
}
