/*
 * Shows the archive of sent e-dispatch notes in a shared grid control and adds a button that runs
 * a per-note query against the ERP database. The constructor sets up the grid, then wires the
 * grid's named child controls to this form's handlers. A click asks for confirmation and starts a
 * background task that marks each note by whether the query changed any rows. The task saves the
 * flags, reports progress through the grid's label and progress bar, and reloads the grid. The
 * button is disabled during the run, and a click while it is disabled does nothing.
 */
using Telerik.WinControls.UI;
using System;
using selveLin.Classes;
using selveLin.Tools;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Collections.Generic;
using Telerik.WinControls;
namespace selveLin.eIrsaliye
{
    public partial class frmEirsaliyeGonderilenListeArsiv : RadForm
    {
        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

        /// <summary>
        /// All setup runs while a wait dialog is shown. The grid's own setup has to finish before
        /// this form's EventleriOlustur, which finds the grid's child controls by name.
        /// </summary>
        public frmEirsaliyeGonderilenListeArsiv()
        {           
            using (LutfenBekleyiniz bekle = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...")) 
            {
                InitializeComponent();

                ucGonderilenIrsaliyeArsiv.BelgeListesiTipi = ListeTipleri.EirsaliyeGonderilenListeArsiv;
                ucGonderilenIrsaliyeArsiv.EventleriOlustur();
                ucGonderilenIrsaliyeArsiv.FormuHazirla();
                EventleriOlustur();

                this.ThemeName = Ayarlar.SilverTheme;
            }
        }

        /// <summary>
        /// Finds controls inside the grid by their Name strings. The "as" casts give null if a name
        /// is missing or the type differs, and the next member access then throws.
        /// </summary>
        void EventleriOlustur()
        {
            var gv = ucGonderilenIrsaliyeArsiv.Controls["gvListe"] as RadGridView;
            var btnIslemler = ucGonderilenIrsaliyeArsiv.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            
            //PDF Kaydetme Shortcut'i Control+N
            btnIslemler.Items["rmiDownloadPdf"].Shortcuts.Clear();
            // Any existing shortcut is cleared first, so PDF download is bound only to Ctrl+N.
            btnIslemler.Items["rmiDownloadPdf"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.N));

            //Yazdırma Shortcut'i Control+P
            btnIslemler.Items["rmiPrint"].Shortcuts.Clear();
            btnIslemler.Items["rmiPrint"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.P));


            btnErpDurumGuncelle = ucGonderilenIrsaliyeArsiv.Controls["pnlProcessMain"].Controls["btnErpDurumGuncelle"] as RadButton;
            btnErpDurumGuncelle.Click += (s, e) =>
            {
                ErpDurumGuncelle();
            };

            // The send-to-ERP menu item only shows an information message.
            btnIslemler.Items["rmiSendToErp"].Click += (s, e) => {
                MessageBox.Show("Erp gönderim fonksiyonu henüz tamamlanmamıştır.", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            };

            var pbBilgilendirme = ucGonderilenIrsaliyeArsiv.Controls["pbBilgilendirme"] as ProgressBar;
            // The label and progress bar are made visible here so they can show progress during an
            // update run.
            pbBilgilendirme.Visible = true;

            var lblBilgilendirme = ucGonderilenIrsaliyeArsiv.Controls["lblBilgilendirme"] as RadLabel;
            lblBilgilendirme.Visible = true;
        }

        private void ErpDurumGuncelle()
        {
            // The update runs only after a Yes answer, and then on a task so the form stays
            // responsive.
            if(MessageBox.Show("Erp'de irsaliye durumları güncellenecek\nemin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Task.Factory.StartNew(() =>
                    {
                        // The grid, label and progress bar are updated on the UI thread.
                        ErpIrsaliyeDurumlariniGuncelle();
                        // The grid is refilled on the UI thread so it shows the saved flags.
                        this.ArayuzdeCalistir(() => ucGonderilenIrsaliyeArsiv.GridiDoldur());
                        MessageBox.Show("Erp'de irsaliye durumları güncelleme\nişlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    });
            }
        }

        /// <summary>
        /// May be called from the background task. Off the UI thread, it re-invokes itself on the
        /// UI thread and then sets Enabled there. A disposed button is left alone.
        /// </summary>
        public void ErpDurumGuncelleButonuAktiflestirme(bool IsEnabled)
        {
            if(!btnErpDurumGuncelle.IsDisposed)
            {
                if (this.InvokeRequired)
                {

                    this.Invoke((MethodInvoker)delegate ()
                    {
                        ErpDurumGuncelleButonuAktiflestirme(IsEnabled);
                    });
                }
                else
                {
                    btnErpDurumGuncelle.Enabled = IsEnabled;
                }
            }
        }

        public void ErpIrsaliyeDurumlariniGuncelle()
        {
            // A disabled button means a run is already going, so a second call returns without
            // doing anything.
            if (btnErpDurumGuncelle.Enabled)
            {
                try
                {
                    ErpDurumGuncelleButonuAktiflestirme(false);

                    var lblBilgilendirme = ucGonderilenIrsaliyeArsiv.Controls["lblBilgilendirme"] as RadLabel;
                    var pbBilgilendirme = ucGonderilenIrsaliyeArsiv.Controls["pbBilgilendirme"] as ProgressBar;
                    this.ArayuzdeCalistir(() =>
                    {
                        lblBilgilendirme.Text = "İşlem başlıyor";
                        pbBilgilendirme.Value = 0;
                    });

                    try
                    {
                        List<int> idListesi = null;
                        // Reads the selection on the UI thread. Rows whose "Secili" cell is true
                        // give their "Id" values.
                        this.ArayuzdeCalistir(() => idListesi = (ucGonderilenIrsaliyeArsiv.Controls["gvListe"] as RadGridView).Rows.Where(c=> (bool)c.Cells["Secili"].Value == true).Select(x => (int)x.Cells["Id"].Value).ToList());

                        int sayac = 0;
                        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));
                        List<eF_Gonderilen_Irsaliyeler> eIrsaliyeListesi = null;
                        // With no rows selected, the method picks all active notes of the session
                        // user's company from the last 60 days whose flag is null or 0.
                        if (idListesi != null && idListesi.Count() > 0)
                        {
                            eIrsaliyeListesi = lanraVoEnt.eF_Gonderilen_Irsaliyeler.Where(c => idListesi.Contains(c.Id)).ToList();
                        }
                        else
                        {
                            // The cut-off date is taken from the database's clock and not from the
                            // local machine.
                            var TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                            eIrsaliyeListesi = lanraVoEnt.eF_Gonderilen_Irsaliyeler.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Durum_Kodu == (int)DurumKodu.Aktif && c.Eklenme_Tarihi >= TwoMonth && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0).ToList();
                        }

                        DBHelper dbHelper = new DBHelper();
                        dbHelper.lanraVoEnt = lanraVoEnt;
                        dbHelper.baglantiTipi = Ayarlar.EirsaliyeErpBaglantiTipi;
                        dbHelper.connectionString = Ayarlar.ErpEirsaliyeSQLConnectionString("");
                        foreach (var item in eIrsaliyeListesi)
                        {
                                try
                                {
                                    sayac += 1;
                                    dbHelper.eIrsaliye = item;
                                    // The query comes from the current note, so dbHelper.eIrsaliye
                                    // must be set before it is built.
                                    dbHelper.sorgu = dbHelper.eIrsaliyeGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                                    var rowsCount = dbHelper.ErpExecuteNonQuery(false);
                                    // Any affected row counts as success and sets the flag to 1.
                                    // Zero rows sets the flag back to 0, so the note is picked up
                                    // again by the next unfiltered run.
                                    if (rowsCount > 0)
                                    {
                                        if (Ayarlar.EirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin && !string.IsNullOrEmpty(Ayarlar.EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu))
                                        {
                                            // Fills the placeholders in the configured query.
                                            // Single quotes in the ERP id are doubled so they stay
                                            // inside an SQL string literal.
                                            dbHelper.sorgu = Ayarlar.EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu
                                                .Replace("#FirmaKodu#", Ayarlar.EirsaliyeFirmaKodu)
                                                .Replace("#DonemKodu#", Ayarlar.EirsaliyeDonemKodu)
                                                .Replace("#ErpIrsaliyeId#", (item.Erp_Irsaliye_Id ?? "").Replace("'", "''"));

                                            var erpIrsaliyeNo = dbHelper.ErpExecuteScalar();
                                            // The ERP number is recorded only when the number read
                                            // back matches the note's own number.
                                            if (erpIrsaliyeNo != null && erpIrsaliyeNo.ToString() == item.Irsaliye_Numarasi)
                                                item.Erp_Irsaliye_Numarasi = item.Irsaliye_Numarasi;
                                        }

                                        item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                    }
                                    else
                                        item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                }
                                catch (Exception ex)
                                {
                                    if (item != null)
                                    {
                                        // A failure on one note sets its flag to 0, logs the
                                        // error, and lets the loop go on.
                                        item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                        Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                                    }
                                }

                                // Changes are saved after each note. If saving throws, the outer
                                // catch ends the loop.
                                lanraVoEnt.SaveChanges();

                                // Integer percentage. For example, 3 of 7 notes gives 300 / 7 =
                                // 42. An empty list never enters the loop, so there is no division
                                // by zero.
                                var yuzde = (sayac * 100 / eIrsaliyeListesi.Count());
                                this.ArayuzdeCalistir(() =>
                                {
                                    lblBilgilendirme.Text = "%" + yuzde.ToString();
                                    pbBilgilendirme.Value = yuzde;
                                });
                        }

                        this.ArayuzdeCalistir(() =>
                        {
                            lblBilgilendirme.Text = "%100 işlem tamamlandı";
                            pbBilgilendirme.Value = 100;
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }

                    // Runs after the inner try/catch, so the button is enabled again even when the
                    // batch fails.
                    ErpDurumGuncelleButonuAktiflestirme(true);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                }
            }
        }
    }
}
