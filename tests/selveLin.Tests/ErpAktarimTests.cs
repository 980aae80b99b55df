/*
 * Drives the ERP transfer of incoming invoices end to end against a sample Logo database. The
 * first test sends two incoming invoices through GelenTests.Gonder and pulls them in with
 * SistemiGuncelle. It then stores the Logo connection, the XML export settings and the product and
 * unit mappings, reloads Ayarlar, picks Send To Erp from the list menu and reads the Logo import
 * file that the send writes. The second test builds one unmatched line by hand and opens the
 * unit-matching form on an open LOGO connection and transaction, reading the picker's units from
 * inside the dialog responder. Each test stops its responder and removes its ERP connection in
 * finally, even when an assertion fails.
 */
using System;
using System.Data;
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
    /// <summary>
    /// Tests in one xUnit collection run one after another, which these tests rely on because they
    /// share the Ortam databases and the static Ayarlar settings.
    /// </summary>
    [Collection("Ortam")]
    public class ErpAktarimTests
    {
        [Fact]
        public void TwoFetchedIncomingInvoicesSentInOneRunAreBothInTheLogoImportFileAndShowAsTransferred()
        {
            // The dialogs are answered as a user would: the first fetch's start dialog with OK, the transfer's confirmation and closing message with Yes.
            var cevaplayici = Ortam.Cevaplayici(f => f.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.OK);
            try
            {
                // Gonder returns the ETTN of each invoice it sends; the two values later pick
                // exactly these rows out of the list and ignore any others in it.
                string[] ettnler = { GelenTests.Gonder("GLN2026000000010"), GelenTests.Gonder("GLN2026000000011") };
                new SistemiGuncelle().eFaturaGelenFaturalariGuncelle();

                // The sample Logo database (firm 001): Örnek Sanayi's card 120.01.001, item M.001 in ADET.
                Ortam.LogoVeritabaniniKur("LOGO");

                // The e-Fatura ERP connection with the transfer switched on, Logo's import file chosen, and the product and unit
                // mappings the matching dialogs store for this supplier.
                string klasor = Path.Combine(Path.GetTempPath(), "logo" + Guid.NewGuid().ToString("N"));
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    // The connection entity is tracked by this context, so the changes
                    // LogoBaglantisi makes to it are written by the SaveChanges at the end of the
                    // block.
                    var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura, 0);
                    Ortam.LogoBaglantisi(baglanti, "LOGO", ("Belgelerin_Erpye_Aktarilmasi_Aktif_Mi", "True"), ("Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi", "False"));
                    int firmaId = Ayarlar.SessionUser.Firma_Id.Value;
                    // Single throws unless each of the two settings rows exists exactly once for
                    // the firm. The export path is a fresh folder under the temp directory, so the
                    // file search below sees only this run's output.
                    foreach (var (ad, deger) in new[] { ("FaturalariLogoErpyeXmlOlarakAktar", "True"), ("ExportLogoErpXmlPath", klasor) })
                        db.eF_Logo_Erp_Ayarlari.Single(x => x.Firma_Id == firmaId && x.Ayar_Adi == ad).Ayar_Degeri = deger;
                    var stoklar = db.eF_Erp_Fatura_Turleri.Single(x => x.Firma_Id == firmaId && x.Sira_Numarasi == (int)ErpFaturaTurleri.Stoklar);
                    // This product mapping ties the XML item Vida to Logo item M.001 for card
                    // 120.01.001, which is where the export's MASTER_CODE M.001 comes from.
                    db.eF_Erp_Malzeme_Kodu_Eslestirme.Add(new eF_Erp_Malzeme_Kodu_Eslestirme { Firma_Id = firmaId, eF_Erp_Fatura_Turleri = stoklar, Erp_Cari_Kodu = "120.01.001", Erp_Urun_Kodu = "M.001", Erp_Urun_Adi = "Vida M8", Xml_Urun_Kodu = "Vida", Xml_Urun_Adi = "Vida", Erp_Stok_Seri_Takibi_Aktif_Mi = 0 });
                    // The unit mapping turns the XML unit C62 of that item into ADET, the
                    // UNIT_CODE expected in the export.
                    db.eF_Erp_Birim_Kodu_Eslestirme.Add(new eF_Erp_Birim_Kodu_Eslestirme { Firma_Id = firmaId, eF_Erp_Fatura_Turleri = stoklar, Erp_Cari_Kodu = "120.01.001", Erp_Urun_Kodu = "M.001", Erp_Birim_Kodu = "ADET", Xml_Urun_Kodu = "Vida", Xml_Birim_Kodu = "C62" });
                    db.SaveChanges();
                }
                // Called after SaveChanges, so the cached firm and ERP settings include the rows
                // just stored; loading them earlier would leave the old values in place.
                Ayarlar.FirmaAyarlariniYukle();
                Ayarlar.UrunErpAyarlariniYukle();
                // Gelen Faturalar: both invoices are ticked and Send To Erp chosen once from the list's menu.
                using (var liste = new frmEfaturaGelenListe())
                {
                    // The grid sits inside a ucCommonGrid nested in the form. Find searches every
                    // child level, and Single requires exactly one match.
                    var uc = liste.Controls.Find("ucEfaturaGelenListe", true).OfType<ucCommonGrid>().Single();
                    // The form is never shown here, so the grid is filled by calling GridiDoldur
                    // directly.
                    uc.GridiDoldur();
                    var grid = (RadGridView)uc.Controls["gvListe"];
                    // The filter is evaluated anew on each call, so the check after the send reads
                    // the rows as they are at that moment.
                    Func<GridViewRowInfo[]> satirlar = () => grid.Rows.Where(x => ettnler.Contains(x.Cells["EttnNumarasi"].Value.ToString())).ToArray();
                    foreach (var x in satirlar()) x.Cells["Secili"].Value = true;
                    ((RadSplitButton)uc.Controls["pnlProcessMain"].Controls["btnIslemler"]).Items["rmiSendToErp"].PerformClick();
                    Assert.Equal(new[] { "EVET", "EVET" }, satirlar().Select(x => x.Cells["ErpyeAktarildiMi"].Value));
                }

                // Assert.Single demands exactly one FATURA_ file, so both invoices must land in
                // one import file. Sorting by NUMBER makes the comparison independent of the order
                // in which they were written.
                var faturalar = XElement.Load(Assert.Single(Directory.GetFiles(klasor, "FATURA_*.xml"))).Elements("INVOICE").OrderBy(x => (string)x.Element("NUMBER")).ToList();
                Assert.Equal(new[] { "GLN2026000000010", "GLN2026000000011" }, faturalar.Select(x => (string)x.Element("NUMBER")));
                foreach (var fatura in faturalar)
                {
                    // Each invoice is 2 × 50 = 100 net plus 20 VAT, giving 120 as
                    // TOTAL_DISCOUNTED. SOURCE_WH is expected to be empty.
                    Assert.Equal(("120.01.001", "", "120.00", "100.00", "20.00"),
                        ((string)fatura.Element("ARP_CODE"), (string)fatura.Element("SOURCE_WH"), (string)fatura.Element("TOTAL_DISCOUNTED"), (string)fatura.Element("TOTAL_NET"), (string)fatura.Element("TOTAL_VAT")));
                    var kalem = Assert.Single(fatura.Element("TRANSACTIONS").Elements("TRANSACTION"));
                    Assert.Equal(("M.001", "2", "50", "100", "ADET"),
                        ((string)kalem.Element("MASTER_CODE"), (string)kalem.Element("QUANTITY"), (string)kalem.Element("PRICE"), (string)kalem.Element("TOTAL"), (string)kalem.Element("UNIT_CODE")));
                }
            }
            finally
            {
                // Stopped in finally so that no later test's dialogs are answered by this lambda.
                cevaplayici.Stop();
                Ortam.ErpBaglantisiniKaldir();
            }
        }

        [Fact]
        public void TheUnitPickerOfAnUnmatchedLogoItemOffersTheItemsUnits()
        {
            // The sample Logo database (firm 001): item M.001 in unit set 1, whose only unit is ADET.
            Ortam.LogoVeritabaniniKur("LOGO");
            // The table mimics the rows the matching form receives. FaturaTuruId holds the
            // database Id of the Stoklar invoice type, FaturaTuru holds its order number, and the
            // remaining columns are text.
            var satirlar = new DataTable();
            satirlar.Columns.Add("FaturaTuruId", typeof(int));
            satirlar.Columns.Add("FaturaTuru", typeof(int));
            foreach (string kolon in new[] { "ErpUrunKodu", "ErpUrunAdi", "XmlUrunKodu", "XmlBirimKod", "XmlUrunAdi", "XmlUrunAciklama", "XmlUrunMiktari" })
                satirlar.Columns.Add(kolon);
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                Ortam.LogoBaglantisi(GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eFatura, 0), "LOGO");
                db.SaveChanges();
                int firmaId = Ayarlar.SessionUser.Firma_Id.Value;
                // A single line with XML item Vida in unit C62 and quantity 2, carrying Logo item
                // M.001 but no ERP unit yet.
                satirlar.Rows.Add(db.eF_Erp_Fatura_Turleri.Single(x => x.Firma_Id == firmaId && x.Sira_Numarasi == (int)ErpFaturaTurleri.Stoklar).Id, (int)ErpFaturaTurleri.Stoklar, "M.001", "Vida M8", "Vida", "C62", "Vida", "", "2");
            }
            Ayarlar.UrunErpAyarlariniYukle();
            // The line's "Erp Birim Seç" button clicked; the picker's units read and the picker closed.
            string[] birimler = null;
            // The responder runs when the picker opens. It copies the picker's ErpBirimKod column
            // and returns Cancel to close it, so birimler stays null if the picker never appears.
            var cevaplayici = Ortam.Cevaplayici(f =>
            {
                birimler = ((DataTable)Ortam.Alan<RadGridView>(f, "gvBirimler").DataSource).Rows.Cast<DataRow>().Select(x => x["ErpBirimKod"].ToString()).ToArray();
                return DialogResult.Cancel;
            });
            try
            {
                // The form reads through a connection and transaction that the test opens and
                // disposes after the form.
                using (var conn = new SqlConnection("Data Source=127.0.0.1," + Ortam.SqlPort + ";User ID=sa;Password=sa;database=LOGO"))
                {
                    conn.Open();
                    using (var tran = conn.BeginTransaction())
                    using (var form = new frmBirimKoduEslestirme(satirlar.Rows.Cast<DataRow>().ToList(), conn, tran, "120.01.001"))
                    {
                        form.Show();
                        var grid = (DataGridView)Ortam.Alan<RadGridView>(form, "gvListe");
                        // Clicking the btn column of the first row opens the unit picker that the
                        // responder reads.
                        Ortam.Tikla(grid, grid.Columns["btn"].Index, 0);
                    }
                }
                // The unit set of item M.001 holds ADET only, so exactly one unit is expected.
                Assert.Equal(new[] { "ADET" }, birimler);
            }
            finally
            {
                cevaplayici.Stop();
                Ortam.ErpBaglantisiniKaldir();
            }
        }
    }
}
