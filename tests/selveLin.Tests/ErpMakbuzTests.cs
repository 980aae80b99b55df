/*
 * Runs the e-MM producer receipt path against a sample ERP database. Each test loads that database
 * and wraps its body in EmmBaglantisiyla, which registers an active e-MM connection to the
 * database and deactivates it afterwards. The bodies do one of two things. Some drive
 * BelgeIslemleri directly: they list today's receipts with ErpdenFaturalariAl, then send or
 * preview them with eMMFaturalariGonder. Others open frmEmm and feed raw mouse and key messages to
 * its grid through Ortam. Onizleme rewrites the connection's query settings before it previews, so
 * a test can change what the ERP query returns without touching the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.eMM;
using selveLin.Tools;
using Telerik.WinControls.UI;
using Xunit;

namespace selveLin.Tests
{
    /// <summary>
    /// Shares the Ortam fixture's connector database and session; xUnit runs the tests of one
    /// collection one after another, which the static settings and the single active-connection
    /// lookups rely on.
    /// </summary>
    [Collection("Ortam")]
    public class ErpMakbuzTests
    {
        [Fact]
        public void ALogoProducerReceiptIsSentWithItsWithholdingMarkedInLogoAndTheStatusQueryAddsNoRow()
        {
            // The sample Logo database (firm 001, period 01): producer receipts MM0000001 (1500 TL of wheat, 2 % withholding, no VAT) and MM0000002 of today.
            Ortam.LogoVeritabaniniKur("LOGO");
            // Ends in database= so that a database name can be appended when the ERP table is
            // checked directly.
            string sunucu = "Data Source=127.0.0.1," + Ortam.SqlPort + ";User ID=sa;Password=sa;database=";

            EmmBaglantisiyla("LOGO", () => MakbuzuGonder(sunucu));
        }

        [Fact]
        public void AProducerReceiptWhosePayableIsWorkedOutHereHasItsWithholdingDeducted()
        {
            // MM0000001: 1500 TL of wheat with 2 % withholding (30 TL), so 1470 TL is paid; the payable is not taken from Logo.
            Ortam.LogoVeritabaniniKur("LOGOODENECEK");
            EmmBaglantisiyla("LOGOODENECEK", () =>
            {
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    // Changes the setting that EmmBaglantisiyla saved as True on the active e-MM
                    // connection only; without the reload on the next line the listing would not
                    // see it.
                    db.eF_Erp_Baglanti_Ayarlari.Single(x => x.eF_Erp_Baglantilari.Urun_Id == (int)UrunTipleri.eMM && x.eF_Erp_Baglantilari.Durum_Kodu == 1 && x.Ayar_Adi == "Odenecek_Tutar_Erpden_Alinsin").Ayar_Degeri = "False";
                    db.SaveChanges();
                    Ayarlar.UrunErpAyarlariniYukle();
                    // The range runs from midnight today to 23:59:59.999, so only receipts dated
                    // today are listed.
                    var liste = new BelgeIslemleri { lanraVoEnt = db, firma = db.eF_Firmalar.First(x => x.Id == Ayarlar.SessionUser.Firma_Id), urunTipi = UrunTipleri.eMM,
                        baslangicZamani = DateTime.Today, bitisZamani = DateTime.Today.AddDays(1).AddMilliseconds(-1) }.ErpdenFaturalariAl();
                    // Item1 has one row per receipt; Single fails if MM0000001 is listed twice or
                    // not at all.
                    Assert.Equal(1470m, (decimal)liste.Item1.Rows.Cast<DataRow>().Single(r => r["ErpBelgeNumarasi"].ToString() == "MM0000001")["OdenecekTutar"]);
                }
            });
        }

        [Fact]
        public void InTheReceiptListAnExpandedRowIsTickedByItsBoxClickThenSpaceLeavesABoxUntickedAndTheLastRowIsSent()
        {
            Ortam.LogoVeritabaniniKur("LOGOLISTE");
            // The send's question and closing message are answered as a user would.
            var cevaplayici = Ortam.Cevaplayici(f => DialogResult.Yes);
            try
            {
                EmmBaglantisiyla("LOGOLISTE", ListeyiKullan);
            }
            finally
            {
                cevaplayici.Stop();
            }
        }

        [Fact]
        public void InTheReceiptListTheNewRowLineTakesNoTickSpaceOrRowAndAraListsTheReceiptsAgain()
        {
            Ortam.LogoVeritabaniniKur("LOGOYENISATIR");
            EmmBaglantisiyla("LOGOYENISATIR", () =>
            {
                using (var liste = new frmEmm())
                {
                    liste.Show();
                    // The same grid is used as a DataGridView, the type Ortam's click and message
                    // helpers take.
                    var grid = liste.Controls.Find("gvListe", true).OfType<RadGridView>().Single();
                    var izgara = (DataGridView)grid;
                    // Columns are found by their bound property, not by position, so the clicks
                    // land on the tick box and number columns whatever their order.
                    int secili = izgara.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "Secili").Index;
                    int numara = izgara.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "ErpBelgeNumarasi").Index;
                    // The new-row line under the last row: its box, then the last row's box; one of its cells and Space, then a cell of the first row.
                    Ortam.Tikla(izgara, secili, izgara.NewRowIndex);
                    Ortam.Tikla(izgara, secili, 1);
                    Ortam.Tikla(izgara, numara, izgara.NewRowIndex);
                    // Key-down then key-up of Space (messages 0x100 and 0x101), passed straight to
                    // the grid's WndProc.
                    Ortam.Mesaj(izgara, 0x100, (IntPtr)Keys.Space, IntPtr.Zero);
                    Ortam.Mesaj(izgara, 0x101, (IntPtr)Keys.Space, IntPtr.Zero);
                    Ortam.Tikla(izgara, numara, 0);
                    // Read from the bound DataTable: only the second row is ticked, so neither the
                    // new-row box nor Space on a new-row cell ticked or added a row.
                    Assert.Equal(new object[] { false, true }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r["Secili"]));
                    Assert.Equal(2, grid.Rows.Count);

                    // Ara lists again; the expected pairs show both receipts back with every tick
                    // cleared, the one set above included.
                    liste.Controls.Find("btnAra", true).OfType<RadButton>().Single().PerformClick();
                    Assert.Equal(new object[] { ("MM0000001", false), ("MM0000002", false) }, grid.Rows.Select(r => ((string)r.Cells["ErpBelgeNumarasi"].Value, (bool)r.Cells["Secili"].Value)).Cast<object>());
                }
            });
        }

        [Fact]
        public void InTheReceiptListSpaceOnALineOfAnExpandedReceiptTicksNoReceipt()
        {
            Ortam.LogoVeritabaniniKur("LOGOKALEM");
            EmmBaglantisiyla("LOGOKALEM", () =>
            {
                using (var liste = new frmEmm())
                {
                    liste.Show();
                    var grid = liste.Controls.Find("gvListe", true).OfType<RadGridView>().Single();
                    var izgara = (DataGridView)grid;
                    // MM0000001 expanded to its lines, a click on a cell of its first line, then Space.
                    Ortam.Tikla(izgara, izgara.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).First().Index, 0);
                    // Single requires exactly one child DataGridView, the detail grid the click
                    // above opened.
                    var kalemler = izgara.Controls.OfType<DataGridView>().Single();
                    Ortam.Tikla(kalemler, kalemler.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, 0);
                    Ortam.Mesaj(izgara, 0x100, (IntPtr)Keys.Space, IntPtr.Zero);
                    Ortam.Mesaj(izgara, 0x101, (IntPtr)Keys.Space, IntPtr.Zero);
                    // Both receipts stay unticked: Space while a detail line is current must not
                    // tick the receipt it belongs to.
                    Assert.Equal(new object[] { false, false }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r["Secili"]));
                }
            });
        }

        [Fact]
        public void InNoteModeAReceiptLinesSixthDiscountIsPartOfItsAllowanceAmount()
        {
            // MM0000001's line (1500 TL) read with a sixth discount of 5 % (75 TL), and discounts written to the note field.
            Ortam.LogoVeritabaniniKur("LOGOISKONTO");
            EmmBaglantisiyla("LOGOISKONTO", () =>
            {
                // Only the two literal zero columns in the header and line queries are rewritten,
                // so the line reads rate 5 and amount 75 without changing the sample database; the
                // note setting is added to the active connection before the preview.
                var iskonto = Onizleme(s => s.Replace("cast(0 as decimal(18,2)) as IskontoOrani6", "cast(5 as decimal(18,2)) as IskontoOrani6")
                    .Replace("cast(0 as decimal(18,2)) as IskontoTutari6", "cast(75 as decimal(18,2)) as IskontoTutari6"), ("Indirimler_Not_Alanina_Yazilsin", "True")).CreditNoteLines[0].AllowanceCharges.Single();
                // The line carries a single allowance, and its amount is the 75 of the sixth
                // discount.
                Assert.Equal(("ISK:!#!#!#!#!#5!#", 75m), (iskonto.AllowanceChargeReason, iskonto.Amount.Value));
            });
        }

        /// <summary>
        /// Runs inside the connection EmmBaglantisiyla sets up, while the calling test's timer
        /// answers the send's dialogs; it ticks only MM0000002, sends it and checks what is left.
        /// </summary>
        static void ListeyiKullan()
        {
            using (var liste = new frmEmm())
            {
                liste.Show();
                var grid = liste.Controls.Find("gvListe", true).OfType<RadGridView>().Single();
                var izgara = (DataGridView)grid;
                int secili = izgara.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "Secili").Index;
                // MM0000001: a click on its box and Space on it leave it unticked, also when the row is left.
                Ortam.Tikla(izgara, secili, 0);
                Ortam.Mesaj(izgara, 0x100, (IntPtr)Keys.Space, IntPtr.Zero);
                Ortam.Mesaj(izgara, 0x101, (IntPtr)Keys.Space, IntPtr.Zero);
                // MM0000002, the last row: expanded to its lines, then ticked by a click on its box at the row's top.
                Ortam.Tikla(izgara, izgara.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).First().Index, 1);
                Ortam.Tikla(izgara, secili, 1);
                // Checked on the bound table: MM0000001 stays false after the Space and the move
                // to row 1, while MM0000002 is true.
                Assert.Equal(new object[] { false, true }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r["Secili"]));
                // The value shown in row 0's box cell is checked as well, not only the bound
                // table.
                Assert.Equal(false, izgara.Rows[0].Cells[secili].Value);

                // Sent alone; then a click on the list and Ara, which lists what Logo has left unsent.
                liste.Controls.Find("btnFaturalariGonder", true).OfType<RadButton>().Single().PerformClick();
                // Pumps the message loop every 20 ms until the grid shows a single row and the
                // form is enabled again, or 60 seconds pass; only then are the click and Ara below
                // sent.
                for (var bitis = DateTime.Now.AddSeconds(60); (grid.Rows.Count != 1 || !liste.Enabled) && DateTime.Now < bitis; System.Threading.Thread.Sleep(20))
                    Application.DoEvents();
                Ortam.Tikla(izgara, izgara.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "ErpBelgeNumarasi").Index, 0);
                liste.Controls.Find("btnAra", true).OfType<RadButton>().Single().PerformClick();
                // Only MM0000001 remains, so the send took the ticked receipt alone.
                Assert.Equal(new object[] { "MM0000001" }, grid.Rows.Select(r => r.Cells["ErpBelgeNumarasi"].Value));
            }
        }

        /// <summary>The e-MM Logo connection as the setup wizard saves it, to the given database, while the body runs: batch 2 split at #DETAYLAR#, write-back batch 14, the e-MM design, numbers from a KM series.</summary>
        static void EmmBaglantisiyla(string veritabani, Action govde)
        {
            // Batch 2 holds the header query and the line query joined by a #DETAYLAR# marker;
            // empty pieces are dropped, so index 0 is the header query and index 1 the line query.
            string[] sorgular = Ortam.LogoSorgulari[2].Split(new[] { "#DETAYLAR#" }, StringSplitOptions.RemoveEmptyEntries);
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                // Durum_Kodu 1 is what every lookup in these tests filters on; the stored design
                // is the e-MM stylesheet zipped under the name emm.xslt.
                var baglanti = new eF_Erp_Baglantilari { Firma_Id = Ayarlar.SessionUser.Firma_Id.Value, Durum_Kodu = 1, Erp_Id = 1, Urun_Id = (int)UrunTipleri.eMM, Baglanti_Adi = "eMM",
                    Guncellenme_Tarihi = DateTime.Now, Firma_Urun_Guid = Guid.NewGuid().ToString().ToUpper(), eF_Dosyalar = Ortam.Dizayn("emustahsilmakbuzu.xslt", "emm.xslt") };
                db.eF_Erp_Baglantilari.Add(baglanti);
                // A series is added only when none exists for e-MM, so later tests reuse the first
                // one and its counter instead of adding another.
                if (!db.eF_Urun_Serileri.Any(x => x.Urun_Id == (int)UrunTipleri.eMM))
                    db.eF_Urun_Serileri.Add(new eF_Urun_Serileri { Firma_Id = baglanti.Firma_Id, Urun_Id = baglanti.Urun_Id, Durum_Kodu = 1, On_Ek = "KMA", Yil = DateTime.Today.Year, Sayac = 1, Eklenme_Tarihi = DateTime.Now });
                // The header and line queries go to separate settings, matching the flag that says
                // they come from separate queries; batch 14 is the query run against the ERP after
                // a send, and the Erpden flags take taxes, amounts, discounts and the payable from
                // the query results.
                Ortam.LogoBaglantisi(baglanti, veritabani, ("eBelge_Sorgusu", sorgular[1].Trim()), ("eBelge_Header_Sorgusu", sorgular[0].Trim()), ("Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", Ortam.LogoSorgulari[14]),
                    ("Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin", "True"), ("Fatura_Numaralarini_Konnektor_Ayarlasin", "True"), ("Vergiler_Erpden_Alinsin", "True"), ("Mal_Hizmet_Tutari_Erpden_Alinsin", "True"),
                    ("Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin", "True"), ("Toplam_Iskonto_Erpden_Alinsin", "True"), ("Odenecek_Tutar_Erpden_Alinsin", "True"));
                db.SaveChanges();
            }
            try
            {
                // Reloaded after the save so the in-memory product settings include the new
                // connection before the body runs.
                Ayarlar.UrunErpAyarlariniYukle();
                govde();
            }
            finally
            {
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    // Setting Durum_Kodu to 0 instead of deleting the row leaves at most one
                    // active e-MM connection, so the next test's Single lookups find only its own;
                    // settings a body changed become inactive along with it.
                    db.eF_Erp_Baglantilari.Single(x => x.Urun_Id == (int)UrunTipleri.eMM && x.Durum_Kodu == 1).Durum_Kodu = 0;
                    db.SaveChanges();
                }
                // Reloaded again so the in-memory settings drop the deactivated connection.
                Ayarlar.UrunErpAyarlariniYukle();
            }
        }

        /// <summary>The first receipt as the list's preview builds it, after the connection's header and line queries are changed as given and the given settings added.</summary>
        static CreditNote Onizleme(Func<string, string> sorgu, params (string, string)[] ayarlar)
        {
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var baglanti = db.eF_Erp_Baglantilari.Single(x => x.Urun_Id == (int)UrunTipleri.eMM && x.Durum_Kodu == 1);
                // Only the two query settings pass through the function; the new text is saved on
                // the active connection and lasts until EmmBaglantisiyla deactivates it.
                foreach (var ayar in baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "eBelge_Sorgusu" || x.Ayar_Adi == "eBelge_Header_Sorgusu"))
                    ayar.Ayar_Degeri = sorgu(ayar.Ayar_Degeri);
                foreach (var (ad, deger) in ayarlar)
                    baglanti.eF_Erp_Baglanti_Ayarlari.Add(new eF_Erp_Baglanti_Ayarlari { Ayar_Adi = ad, Ayar_Degeri = deger, Guncellenme_Tarihi = DateTime.Now });
                db.SaveChanges();
                Ayarlar.UrunErpAyarlariniYukle();
                // With belgeyiGoster set, the XML that the send call builds is read afterwards
                // from xmlIcerik.
                var gosteren = new BelgeIslemleri { lanraVoEnt = db, firma = db.eF_Firmalar.First(x => x.Id == Ayarlar.SessionUser.Firma_Id), urunTipi = UrunTipleri.eMM, belgeyiGoster = true,
                    birimKodlari = db.eF_Firma_Birim_Kodlari.ToList(), dovizKodlari = db.ef_Firma_Doviz_Kodlari.ToList(), baslangicZamani = DateTime.Today, bitisZamani = DateTime.Today.AddDays(1).AddMilliseconds(-1) };
                var liste = gosteren.ErpdenFaturalariAl();
                // Take(1) hands over only the first listed receipt, so only that one is built.
                gosteren.belgeler = liste.Item1.Rows.Cast<DataRow>().Take(1).ToList();
                gosteren.belgeDetaylari = liste.Item2;
                gosteren.eMMFaturalariGonder(GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eMM, 0), "");
                // The send's error, if any, is read from exception; it must be null before the XML
                // is converted.
                Assert.Null(gosteren.exception);
                // The built XML is parsed and mapped to the credit-note model that the assertions
                // read.
                return XmliModeleDonustur.MustahsilMakbuzunaDonustur(UblTests.Belge(gosteren.xmlIcerik));
            }
        }

        /// <summary>
        /// Sends both of today's receipts, then checks the stored record, the ERP flag set after
        /// the send, and a status refresh.
        /// </summary>
        static void MakbuzuGonder(string sunucu)
        {
            // What frmEmm runs: list the receipts of a date range, then send the selected ones.
            Func<Entities, BelgeIslemleri> belgeIslemleri = db => new BelgeIslemleri { lanraVoEnt = db, firma = db.eF_Firmalar.First(x => x.Id == Ayarlar.SessionUser.Firma_Id), urunTipi = UrunTipleri.eMM,
                birimKodlari = db.eF_Firma_Birim_Kodlari.ToList(), dovizKodlari = db.ef_Firma_Doviz_Kodlari.ToList(), baslangicZamani = DateTime.Today, bitisZamani = DateTime.Today.AddDays(1).AddMilliseconds(-1) };
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var gonderen = belgeIslemleri(db);
                var liste = gonderen.ErpdenFaturalariAl();
                // Every listed row is selected, so both receipts are sent; the count of 2 below
                // depends on it.
                gonderen.belgeler = liste.Item1.Rows.Cast<DataRow>().ToList();
                gonderen.belgeDetaylari = liste.Item2;
                gonderen.eMMService = GenelMethodlar.eMMServisGetir();
                var aktifBaglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eMM, 0);
                Assert.Equal(2, gonderen.eMMFaturalariGonder(aktifBaglanti, "").Count);
            }

            // A new context reads what the send saved; Erp_Fatura_Id 5 is the receipt whose
            // LOGICALREF 5 is checked in the ERP table below.
            var makbuz = new Entities(Ayarlar.EntityConnectionString()).eF_Gonderilen_Faturalar.Single(x => x.Erp_Fatura_Id == "5");
            // Vergi_Tutari holds the 30 withheld from 1500, and Odenecek_Tutar the 1470 that is
            // left.
            Assert.Equal((64, 30m, 1470m), (makbuz.Gonderilme_Durum_Kodu, makbuz.Vergi_Tutari, makbuz.Odenecek_Tutar));
            using (var conn = new SqlConnection(sunucu + "LOGO"))
            {
                conn.Open();
                // EINVOICE reads 1 on that invoice after the write-back query of batch 14 ran.
                Assert.Equal(1, Convert.ToInt32(new SqlCommand("select EINVOICE from LG_001_01_INVOICE where LOGICALREF = 5", conn).ExecuteScalar()));
            }
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
                Assert.Empty(belgeIslemleri(db).ErpdenFaturalariAl().Item1.Rows);

            // F3 of the sent list: the receipt the integrator lists is already stored, so no second row is added.
            new SistemiGuncelle().eMMGidenFaturalariGuncelle();
            // Counted by ETTN, there is still one row after the refresh.
            Assert.Equal(1, new Entities(Ayarlar.EntityConnectionString()).eF_Gonderilen_Faturalar.Count(x => x.Ettn_Numarasi == makbuz.Ettn_Numarasi));
        }
    }
}
