/*
 * Lists sent e-waybills in the shared grid control and adds a command that runs an ERP-side query
 * for each chosen record, storing whether it succeeded. The constructor sets the grid's list type,
 * wires and prepares the grid, and then looks up the grid's child controls by name to attach this
 * form's handlers. A click on the status button asks for confirmation, runs
 * ErpIrsaliyeDurumlariniGuncelle on a background task, and then refills the grid. The button field
 * is shared between these steps: its Enabled flag is checked before an update starts and is
 * cleared while one runs.
 */
using selveLin.Classes;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Ionic.Zip;

namespace selveLin.eIrsaliye
{
    public partial class frmEirsaliyeGonderilenListe : RadForm
    {
        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
        /// <summary>
        /// Taken from the grid control's processing panel in EventleriOlustur, so that the
        /// background update can check and toggle it.
        /// </summary>
        RadButton btnErpDurumGuncelle;
        public frmEirsaliyeGonderilenListe()
        {
            // The wait dialog stays up while the form and grid are built and is disposed when the
            // block ends.
            using (var be = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                InitializeComponent();
                // The grid is given its list type, wired and prepared in this order before the
                // form's own EventleriOlustur runs, because that method looks up the grid's child
                // controls by name.
                ucGonderilenIrsaliye.BelgeListesiTipi = ListeTipleri.EirsaliyeGonderilenListe;
                ucGonderilenIrsaliye.EventleriOlustur();
                ucGonderilenIrsaliye.FormuHazirla();
                EventleriOlustur();
                this.ThemeName = Ayarlar.SilverTheme;

            }
        }
        private void EventleriOlustur()
        {
            RadGridView gvListe = ucGonderilenIrsaliye.Controls["gvListe"] as RadGridView;
            // The name lookups use as-casts, so a name that does not match yields null, and the
            // next member access throws.
            RadSplitButton btnIslemler = ucGonderilenIrsaliye.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            btnIslemler.Items["rmiSendToErp"].Click += delegate
            {
                MessageBox.Show("Erp gönderim fonksiyonu henüz tamamlanmamıştır."
                                       , Resource.Get("Info")
                                       , MessageBoxButtons.OK
                                       , MessageBoxIcon.Information);
            };
            // The progress bar and label are shown so that the ERP status update can report its
            // percentage on them.
            ProgressBar pbBilgilendirme = ucGonderilenIrsaliye.Controls["pbBilgilendirme"] as System.Windows.Forms.ProgressBar;
            pbBilgilendirme.Visible = true;
            RadLabel lblBilgilendirme = ucGonderilenIrsaliye.Controls["lblBilgilendirme"] as Telerik.WinControls.UI.RadLabel;
            lblBilgilendirme.Visible = true;
            btnErpDurumGuncelle = ucGonderilenIrsaliye.Controls["pnlProcessMain"].Controls["btnErpDurumGuncelle"] as RadButton;
            btnErpDurumGuncelle.Click += delegate
            {
                ErpDurumGuncelle();
            };

        }
        void ErpDurumGuncelle()
        {
            // Runs only after confirmation. The update and the closing message run on a task;
            // control changes and the grid refill are passed to the UI thread.
            if (System.Windows.Forms.MessageBox.Show("Erp'de irsaliye durumları güncellenecek\nemin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Task.Factory.StartNew(() =>
                      {
                          System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                          ErpIrsaliyeDurumlariniGuncelle();
                          // The refill follows the update call, so the grid shows the flags that
                          // the update has just saved.
                          Invoke(new Action(() => ucGonderilenIrsaliye.GridiDoldur()));

                          MessageBox.Show("Erp'de irsaliye durumları güncelleme\nişlemi tamamlandı"
                          , Resource.Get("Info")
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Information);
                      });
            }
        }
        public void ErpIrsaliyeDurumlariniGuncelle()
        {
            // When the button is already disabled, as it is during a running update, the call does
            // nothing.
            if (btnErpDurumGuncelle.Enabled)
            {
                try
                {
                    // Each control change goes through Invoke because this method runs on the task
                    // thread.
                    Invoke(new Action(() => btnErpDurumGuncelle.Enabled = false));
                    Telerik.WinControls.UI.RadLabel lblBilgilendirme = ucGonderilenIrsaliye.Controls["lblBilgilendirme"] as Telerik.WinControls.UI.RadLabel;
                    System.Windows.Forms.ProgressBar pbBilgilendirme = ucGonderilenIrsaliye.Controls["pbBilgilendirme"] as System.Windows.Forms.ProgressBar;
                    Invoke(new Action(() => { lblBilgilendirme.Text = "İşlem başlıyor"; pbBilgilendirme.Value = 0; }));
                    try
                    {
                        var grid = (ucGonderilenIrsaliye.Controls["gvListe"] as RadGridView);
                        // Where is lazy, so the rows are actually read inside the Invoke below, on
                        // the UI thread.
                        var secilenler = grid.Rows.Where(c => (bool)c.Cells["Secili"].Value);
                        var idListesi = (List<int>)Invoke(new Func<List<int>>(() => secilenler.Select(x => (int)x.Cells["Id"].Value).ToList()));
                        int sira = 0;
                        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());

                        List<eF_Gonderilen_Irsaliyeler> list = null;
                        // Checked rows restrict the update to those Ids; with none checked, the
                        // fallback filter below is used.
                        if (idListesi != null && idListesi.Count() > 0)
                        {
                            list = lanraVoEnt.eF_Gonderilen_Irsaliyeler.Where(c => idListesi.Contains(c.Id)).ToList();
                        }
                        else
                        {
                            // The fallback takes the session firm's active records that were added
                            // in the 60 days before the database's current date and whose flag is
                            // not 1, where a null flag counts as 0.
                            DateTime TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                            list = lanraVoEnt.eF_Gonderilen_Irsaliyeler.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Durum_Kodu == (int)DurumKodu.Aktif && c.Eklenme_Tarihi >= TwoMonth && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) != 1).ToList();
                        }

                        // One helper is reused for every record, and its eIrsaliye and sorgu are
                        // replaced on each pass.
                        DBHelper dBHelper = new DBHelper();
                        dBHelper.lanraVoEnt = lanraVoEnt;
                        dBHelper.baglantiTipi = Ayarlar.EirsaliyeErpBaglantiTipi;
                        dBHelper.connectionString = Ayarlar.ErpEirsaliyeSQLConnectionString();
                        foreach (var c in list)
                        {
                            try
                            {
                                sira++;
                                dBHelper.eIrsaliye = c;
                                dBHelper.sorgu = dBHelper.eIrsaliyeGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                                // One or more affected rows counts as success and sets the flag to
                                // 1; zero rows sets it to 0, so the record matches the fallback
                                // filter again next time.
                                if (dBHelper.ErpExecuteNonQuery(false) > 0)
                                {

                                    // When enabled, the lookup query gets firm code, period code
                                    // and the record's ERP id substituted in, and the ERP number
                                    // is copied from Irsaliye_Numarasi only if the scalar equals
                                    // it.
                                    if (Ayarlar.EirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin && !string.IsNullOrEmpty(Ayarlar.EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu))
                                    {
                                        dBHelper.sorgu = Ayarlar.EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EirsaliyeFirmaKodu).Replace("#DonemKodu#", Ayarlar.EirsaliyeDonemKodu).Replace("#ErpIrsaliyeId#", c.Erp_Irsaliye_Id);
                                        var errpIrsaliyeNumaresi = dBHelper.ErpExecuteScalar();
                                        if (errpIrsaliyeNumaresi != null && errpIrsaliyeNumaresi.ToString() == c.Irsaliye_Numarasi)
                                            c.Erp_Irsaliye_Numarasi = c.Irsaliye_Numarasi;
                                    }
                                    c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                }
                                else c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                            }
                            catch (Exception exItem)
                            {
                                // A failing record is flagged 0 and logged, and the loop goes on
                                // with the next one.
                                if (c != null)
                                {
                                    c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), exItem, false);
                                }
                            }
                            // Changes are saved after every record, so the flags already set are
                            // kept even if a later record fails.
                            lanraVoEnt.SaveChanges();
                            // Integer division gives the percentage: for record 3 of 7, 300 / 7 =
                            // 42.
                            Invoke(new Action(() => { lblBilgilendirme.Text = "%" + (sira * 100 / list.Count()).ToString(); pbBilgilendirme.Value = (sira * 100 / list.Count()); }));
                        }

                        // This is also reached when the list is empty, since the loop body never
                        // runs.
                        Invoke(new Action(() => { lblBilgilendirme.Text = "%100 işlem tamamlandı"; pbBilgilendirme.Value = 100; }));
                    }
                    catch (Exception ex)
                    {
                        // An error outside the per-record handling ends the loop, but the button
                        // is still re-enabled below.
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                    }
                    Invoke(new Action(() => btnErpDurumGuncelle.Enabled = true));
                }
                catch (Exception ex)
                {
                    // Errors from the steps outside the inner block, such as the first Invoke
                    // calls, are logged here.
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                }
            }
        }


    }
}
