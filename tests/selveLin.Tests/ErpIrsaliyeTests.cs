/*
 * Checks e-Irsaliye from a Logo database, each test on its own copy loaded by IrsaliyeBaglantisi,
 * which also stores the connection with the shipped despatch query, the write-back query and the
 * design. The first test calls BelgeIslemleri as frmEirsaliye does and sends IR0000001. It then
 * checks the stored record, the built XML and that listing again leaves IR0000001 out. The other
 * two tests open frmEirsaliye itself. One sends a ticked despatch with the form's button and pumps
 * messages until the form settles, recording which threads change the form; the other presses
 * Space on an expanded line and checks that no despatch gets ticked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.eIrsaliye;
using selveLin.Tools;
using Telerik.WinControls.UI;
using Xunit;

namespace selveLin.Tests
{
    [Collection("Ortam")]
    public class ErpIrsaliyeTests
    {
        [Fact]
        public void ALogoDespatchIsSentWithItsDateAndTimeAndFlaggedInLogo()
        {
            // The sample Logo database (firm 001, period 01): today's despatches IR0000001 (10:00, two lines, to Örnek Sanayi) and IR0000002.
            IrsaliyeBaglantisi("LOGO", ("Irsaliye_Numaralarini_Konnektor_Ayarlasin", "False"));
            try
            {
                // Loaded after IrsaliyeBaglantisi has saved, so the listing uses the stored
                // queries.
                Ayarlar.UrunErpAyarlariniYukle();
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    // What frmEirsaliye runs to list the despatches of a date range, and then to send the listed ones.
                    var belgeIslemleri = new BelgeIslemleri { lanraVoEnt = db, firma = db.eF_Firmalar.First(x => x.Id == Ayarlar.SessionUser.Firma_Id), urunTipi = UrunTipleri.eIrsaliye,
                        baslangicZamani = DateTime.Today, bitisZamani = DateTime.Today.AddDays(1), eFaturaService = GenelMethodlar.eFaturaServisGetir(),
                        birimKodlari = db.eF_Firma_Birim_Kodlari.ToList(), dovizKodlari = db.ef_Firma_Doviz_Kodlari.ToList() };
                    var liste = belgeIslemleri.ErpdenIrsaliyeleriAl();
                    // Of the listed despatches only IR0000001 is sent; IR0000002 stays behind for
                    // the second listing below.
                    belgeIslemleri.belgeler = liste.Item1.Rows.Cast<DataRow>().Where(x => x["IrsaliyeNumarasi"].ToString() == "IR0000001").ToList();
                    belgeIslemleri.belgeDetaylari = liste.Item2;
                    // The send's result is expected to be a single 0.
                    Assert.Equal(new[] { 0 }, belgeIslemleri.eIrsaliyeleriGonder(GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eIrsaliye, 0)));

                    var irsaliye = db.eF_Gonderilen_Irsaliyeler.Single(x => x.Erp_Irsaliye_Numarasi == "IR0000001");
                    // Erp_Irsaliye_Id "1" is the Logo reference. The date is expected to be today
                    // and the write-back flag 1.
                    Assert.Equal(("1", DateTime.Today, 1), (irsaliye.Erp_Irsaliye_Id, irsaliye.Irsaliye_Tarihi, irsaliye.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi));
                    // XmlDosyalariniGetir takes (file Id, ETTN) pairs and returns pairs whose
                    // Item2 is the path of the built XML file.
                    string xml = File.ReadAllText(GenelMethodlar.XmlDosyalariniGetir(db, new List<Tuple<int, string>> { Tuple.Create(irsaliye.eF_Dosyalar1.Id, irsaliye.Ettn_Numarasi) })[0].Item2);
                    // The despatch's 10:00 time from Logo must reach IssueTime, and its date must
                    // reach ActualDespatchDate.
                    Assert.Contains("<cbc:IssueTime>10:00:00</cbc:IssueTime>", xml);
                    Assert.Contains("<cbc:ActualDespatchDate>" + DateTime.Today.ToString("yyyy-MM-dd") + "</cbc:ActualDespatchDate>", xml);
                    // Listing again with the same settings returns only IR0000002, which shows
                    // that the write-back marked IR0000001 in Logo.
                    Assert.Equal(new[] { "IR0000002" }, belgeIslemleri.ErpdenIrsaliyeleriAl().Item1.Rows.Cast<DataRow>().Select(x => x["IrsaliyeNumarasi"].ToString()));
                }
            }
            finally
            {
                Ortam.ErpBaglantisiniKaldir(UrunTipleri.eIrsaliye);
            }
        }

        [Fact]
        public void SendingATickedDespatchFromTheListChangesTheFormOnlyOnItsOwnThread()
        {
            // A database of its own, so this send does not change the despatches that the other
            // tests list.
            IrsaliyeBaglantisi("LOGOIRSALIYEGONDER", ("Irsaliye_Numaralarini_Konnektor_Ayarlasin", "False"));
            // The send's question and closing message are answered as a user would.
            var cevaplayici = Ortam.Cevaplayici(f => f.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.OK);
            try
            {
                Ayarlar.UrunErpAyarlariniYukle();
                using (var liste = new frmEirsaliye())
                {
                    liste.Show();
                    var grid = liste.Controls.Find("gvListe", true).OfType<RadGridView>().Single();
                    var izgara = (DataGridView)grid;
                    // The threads on which the form is disabled and enabled and its record line is written.
                    var isParcaciklari = new List<int>();
                    // Each handler records the thread it runs on; the Distinct check at the end
                    // compares them all.
                    liste.EnabledChanged += (s, e) => isParcaciklari.Add(Thread.CurrentThread.ManagedThreadId);
                    liste.Controls.Find("pnlKayitBilgisi", true).Single().TextChanged += (s, e) => isParcaciklari.Add(Thread.CurrentThread.ManagedThreadId);

                    // IR0000001 ticked by a click on its box and sent.
                    Ortam.Tikla(izgara, izgara.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "Secili").Index, 0);
                    liste.Controls.Find("btnIrsaliyeleriGonder", true).OfType<RadButton>().Single().PerformClick();
                    // The send finishes asynchronously, so messages are pumped every 20 ms until
                    // the grid holds one row and the form is enabled again, for at most 60
                    // seconds. Without DoEvents, work posted back to this thread would never run.
                    for (var bitis = DateTime.Now.AddSeconds(60); (grid.Rows.Count != 1 || !liste.Enabled) && DateTime.Now < bitis; Thread.Sleep(20))
                        Application.DoEvents();

                    Assert.Equal(new[] { "IR0000002" }, grid.Rows.Select(r => r.Cells["IrsaliyeNumarasi"].Value.ToString()));
                    // Distinct must give exactly this thread: a change made on another thread, or
                    // no change at all, fails the check.
                    Assert.Equal(new[] { Thread.CurrentThread.ManagedThreadId }, isParcaciklari.Distinct());
                }
            }
            finally
            {
                cevaplayici.Stop();
                Ortam.ErpBaglantisiniKaldir(UrunTipleri.eIrsaliye);
            }
        }

        [Fact]
        public void SpaceOnADespatchLineInTheListTicksNoDespatch()
        {
            IrsaliyeBaglantisi("LOGOIRSALIYELISTE");
            try
            {
                Ayarlar.UrunErpAyarlariniYukle();
                using (var liste = new frmEirsaliye())
                {
                    liste.Show();
                    var grid = liste.Controls.Find("gvListe", true).OfType<RadGridView>().Single();
                    var izgara = (DataGridView)grid;
                    // IR0000001 expanded to its lines, the second line clicked, then Space.
                    Ortam.Tikla(izgara, izgara.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).First().Index, 0);
                    // Single requires exactly one nested line grid.
                    var satirlar = izgara.Controls.OfType<DataGridView>().Single();
                    Ortam.Tikla(satirlar, satirlar.Columns["MalHizmetAdi"].Index, 1);
                    // 0x100 and 0x101 are the Windows key-down and key-up messages, so Space
                    // reaches the grid the way a real key press would.
                    Ortam.Mesaj(izgara, 0x100, (IntPtr)Keys.Space, IntPtr.Zero);
                    Ortam.Mesaj(izgara, 0x101, (IntPtr)Keys.Space, IntPtr.Zero);
                    // The Secili values of both despatches must stay false.
                    Assert.Equal(new object[] { false, false }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r["Secili"]));
                }
            }
            finally
            {
                Ortam.ErpBaglantisiniKaldir(UrunTipleri.eIrsaliye);
            }
        }

        /// <summary>The sample Logo database loaded as the given one, and e-Irsaliye's Logo connection to it as the setup wizard saves it: batch 5 whole and batch 18 after sending, without their comment lines, with the given settings.</summary>
        static void IrsaliyeBaglantisi(string veritabani, params (string, string)[] ayarlar)
        {
            // The database is loaded first, under the same name the connection then points to.
            Ortam.LogoVeritabaniniKur(veritabani);
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var baglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)UrunTipleri.eIrsaliye, 0);
                baglanti.eF_Dosyalar = Ortam.Dizayn("eirsaliye.xslt");
                // The two query settings come first, and the caller's settings are appended after
                // them.
                Ortam.LogoBaglantisi(baglanti, veritabani, new[] { ("eBelge_Sorgusu", Ortam.LogoSorgulari[5]), ("Irsaliye_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", Ortam.LogoSorgulari[18]) }.Concat(ayarlar).ToArray());
                // SaveChanges stores the design and the settings changed on the tracked
                // connection.
                db.SaveChanges();
            }
        }
    }
}
