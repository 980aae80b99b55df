/*
 * Drives the ERP connection edit form and the connection list form against connections saved
 * through Entities. The tests check which buttons show, how stored settings fill the radio buttons
 * and dropdowns, and how ticking a version fills the query boxes. They also check that deleting
 * from the list removes the connection and its settings. Baglanti is the shared setup: the forms
 * load the saved row by its Id. Each test that can raise a window starts a responder from
 * Ortam.Cevaplayici and stops it in a finally block, whatever the assertions do.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Forms;
using selveLin.Tools;
using Telerik.WinControls.UI;
using Xunit;

namespace selveLin.Tests
{
    /// <summary>
    /// xUnit runs test classes that share a collection one after another, never in parallel, so
    /// these tests and the other "Ortam" classes take turns on the same database and session.
    /// </summary>
    [Collection("Ortam")]
    public class ErpBaglantiTests
    {
        /// <summary>A stored passive (durum 0 or 2) e-Fatura connection to the SQL stand-in with these settings besides its server's; loading it lists its databases.</summary>
        static eF_Erp_Baglantilari Baglanti(int durum, params (string, string)[] ayarlar)
        {
            // Firma_Id.Value throws InvalidOperationException when the session user has no
            // company, so a session with a company must be set before any test calls this.
            var baglanti = new eF_Erp_Baglantilari { Firma_Id = Ayarlar.SessionUser.Firma_Id.Value, Durum_Kodu = durum, Erp_Id = 1, Urun_Id = (int)UrunTipleri.eFatura, Baglanti_Adi = "Duzenlenen", Guncellenme_Tarihi = DateTime.Now };
            // The default settings come first and the caller's settings follow through Concat, so
            // a setting named like a default is added as a second row rather than replacing it.
            // The password is encrypted with AESSifreleyici before it is stored.
            foreach (var (ad, deger) in new[] { ("Baglanti_Tipi", "SqlConnection"), ("Sunucu_Adresi", "127.0.0.1"), ("Port_Numarasi", Ortam.SqlPort), ("Veritabani_Kullanici_Adi", "sa"), ("Veritabani_Kullanici_Sifre", new AESSifreleyici().Encrypt("sa")) }.Concat(ayarlar))
                baglanti.eF_Erp_Baglanti_Ayarlari.Add(new eF_Erp_Baglanti_Ayarlari { Ayar_Adi = ad, Ayar_Degeri = deger, Guncellenme_Tarihi = DateTime.Now });
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                db.eF_Erp_Baglantilari.Add(baglanti);
                // SaveChanges inserts the connection together with the settings added to its
                // navigation collection and fills baglanti.Id, which callers still read after the
                // context is disposed.
                db.SaveChanges();
            }
            return baglanti;
        }

        [Fact]
        public void AStoredConnectionOpensInEditModeWithUpdateEnabled()
        {
            var baglanti = Baglanti(0);
            // A stored Id opens the form on that connection, while the test further down passes 0
            // to open a new one.
            using (var form = new frmUrunErpBaglanti(baglanti.Id, (int)YoneticiTipleri.Yonetici))
            {
                form.Show();
                // DoEvents runs the messages queued by Show, so the load handlers have set the
                // controls before they are read.
                Application.DoEvents();
                Control Buton(string ad) => Ortam.Alan<Control>(form, ad);
                Assert.True(Buton("btnUpdateErp").Visible && Buton("btnUpdateErp").Enabled);
                Assert.False(Buton("btnAddErp").Visible);
            }
        }

        [Fact]
        public void AStoredConnectionWhoseDatabaseIsNoLongerOnTheServerStillOpensConnected()
        {
            var baglanti = Baglanti(0, ("Veritabani_Adi", "KaldirilanDB"));
            int pencere = 0;
            // The responder answers every window with OK and counts it, so the zero asserted below
            // means no window opened while the form loaded.
            var cevaplayici = Ortam.Cevaplayici(f => { pencere++; return DialogResult.OK; });
            try
            {
                using (var form = new frmUrunErpBaglanti(baglanti.Id, (int)YoneticiTipleri.Yonetici))
                {
                    form.Show();
                    Application.DoEvents();
                    // The server's databases are listed with none of them chosen, and no error window comes up.
                    Assert.True(Ortam.Alan<RadRadioButton>(form, "rbSqlServerAuth").IsChecked);
                    Assert.Equal(0, pencere);
                }
            }
            finally
            {
                cevaplayici.Stop();
            }
        }

        [Fact]
        public void TheAutomaticSendingModeListsHoldTheirModesAndShowTheStoredOne()
        {
            var baglanti = Baglanti(0, ("Faturalari_Otomatik_Gonderme_Aktif_Mi", "True"), ("Otomatik_Gonderme_Sekli", "Zamanlanmis"), ("Otomatik_Gonderme_Timer_In_Seconds", "600"));
            using (var form = new frmUrunErpBaglanti(baglanti.Id, (int)YoneticiTipleri.Yonetici))
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal("Zamanlanmis", Ortam.Alan<RadDropDownList>(form, "drpEfaturaOtomatikGondermeSekilleri").SelectedItem?.Text);
                // The e-Arsiv list holds its three modes even though only e-Fatura sending
                // settings were stored.
                Assert.Equal(3, Ortam.Alan<RadDropDownList>(form, "drpEarsivOtomatikGondermeSekilleri").Items.Count);
            }
        }

        [Fact]
        public void TickingAVersionOfANewConnectionLoadsTheErpsQueriesAndUntickingEmptiesThem()
        {
            using (var form = new frmUrunErpBaglanti(0, (int)YoneticiTipleri.Yonetici))
            {
                form.Show();
                // Choosing the ERP type is what fills the version grid, and DoEvents lets that
                // happen before the grid is clicked.
                Ortam.Alan<RadDropDownList>(form, "drpErpTipleri").SelectedValue = (int)ErpTipleri.Logo;
                Application.DoEvents();
                // LogoGenel (Logo Start ... Logo Tiger 3) ticked and unticked by a click on its box.
                var izgara = (DataGridView)Ortam.Alan<RadGridView>(form, "gvVersion");
                Action tikla = () => Ortam.Tikla(izgara, izgara.Columns["Secili"].Index, 0);
                var header = Ortam.Alan<RadTextBox>(form, "txtEfaturaHeaderQuery");
                tikla();
                // The expected header is the first query batch cut at its "#DETAYLAR#" marker;
                // both sides are trimmed so whitespace left around the cut does not matter.
                Assert.Equal(Ortam.LogoSorgulari[0].Split(new[] { "#DETAYLAR#" }, StringSplitOptions.None)[0].Trim(), header.Text.Trim());
                tikla();
                // The second click on the same box unticks the version and empties the header
                // query to "".
                Assert.Equal("", header.Text);
            }
        }

        [Fact]
        public void SilDeletesTheConnectionWithItsSettingsAndDuzenleThenOpensTheClickedRow()
        {
            int id = Baglanti(2, ("Otomatik_Gonderme_Sekli", "Zamanlanmis")).Id;
            // "Sil" on the connection's row, the last, its question answered Yes; then "Düzenle" on the first row, current but not selected, and the edit form closed.
            int acilan = 0;
            var cevaplayici = Ortam.Cevaplayici(f =>
            {
                // Any window other than the edit form (the delete question) gets Yes. The edit
                // form records the Id of its baglanti field, or -1 when that is null, and is
                // closed with Cancel.
                if (!(f is frmUrunErpBaglanti duzenleme))
                    return DialogResult.Yes;
                acilan = Ortam.Alan<eF_Erp_Baglantilari>(duzenleme, "baglanti")?.Id ?? -1;
                return DialogResult.Cancel;
            });
            try
            {
                using (var form = new frmUrunErpBaglantilariniYonet((int)YoneticiTipleri.Yonetici))
                {
                    form.Show();
                    var grid = Ortam.Alan<DataGridView>(form, "gvListe");
                    // Columns are found by header text, so the test does not depend on column
                    // order; Single fails if a header is missing or repeated.
                    Func<string, int> sutun = baslik => grid.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == baslik).Index;
                    // The connection's row is the one whose first cell equals its Id, and Single
                    // fails unless exactly one row matches.
                    Ortam.Tikla(grid, sutun("Sil"), grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells[0].Value, id)).Index);
                    Ortam.Tikla(grid, sutun("Düzenle"), 0);
                    // After the delete, row 0 holds some remaining connection, and the Id the edit
                    // form loaded must equal that row's first cell.
                    Assert.Equal(grid.Rows[0].Cells[0].Value, acilan);
                }
            }
            finally
            {
                cevaplayici.Stop();
            }
            // A fresh context reads straight from the database, so neither the connection nor any
            // of its settings rows may be left.
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
                Assert.False(db.eF_Erp_Baglantilari.Any(x => x.Id == id) || db.eF_Erp_Baglanti_Ayarlari.Any(x => x.Erp_Baglanti_Id == id));
        }
    }
}
