/*
 * Shows the archive list of sent producer receipts (eMM) in a shared grid control and adds two
 * actions to it: sending the listed documents to the configured ERP, and updating their ERP
 * status. The status update runs on a worker task that collects the selected row ids from the
 * grid, or falls back to recent unprocessed records. For each record it runs an ERP query, stores
 * a per-record flag through its own entity context, and reports progress to a label and progress
 * bar on the grid control. Controls inside the grid are looked up by name, so they must already
 * exist when the handlers are wired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.ErpClasses;
using Telerik.WinControls.UI;
using selveLin.Tools;
using Telerik.WinControls;
using System.Threading.Tasks;

namespace selveLin.eMM
{
    /// <summary>
    /// Form that hosts one ucCommonGrid and wires ERP actions onto buttons and menu items that the
    /// grid control exposes.
    /// </summary>
    public class frmEmmGonderilenListeArsiv : RadForm
    {
        private RadButton btnErpDurumGuncelle;
        private ucCommonGrid ucGonderilenFaturaArsiv;
        private System.ComponentModel.IContainer components = null;

        public frmEmmGonderilenListeArsiv()
        {
            // The wait object is disposed at the end of the using block, so its message lasts only
            // while the grid and handlers are set up.
            using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                InitializeComponent();
                // The list type is set again here, before the grid wires its events and prepares
                // itself, and before this form attaches its own handlers.
                ucGonderilenFaturaArsiv.BelgeListesiTipi = ListeTipleri.EmmGonderilenListeArsiv;
                ucGonderilenFaturaArsiv.EventleriOlustur();
                ucGonderilenFaturaArsiv.FormuHazirla();
                EventleriOlustur();
                this.ThemeName = Ayarlar.SilverTheme;
            }
        }

        /// <summary>
        /// Entity context shared with the ERP transfer calls; the status update creates its own
        /// local context under the same name instead.
        /// </summary>
        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

        void EventleriOlustur()
        {
            //gvDocumentList
            RadGridView gvDocumentList = ucGonderilenFaturaArsiv.Controls["gvListe"] as RadGridView;
            // Each shortcut list is cleared before adding, so Ctrl+N (PDF download), Ctrl+P
            // (print) and Ctrl+S (send to ERP) are the only shortcuts on these items.
            RadSplitButton btnIslemler = ucGonderilenFaturaArsiv.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            btnIslemler.DropDownButtonElement.Items["rmiDownloadPdf"].Shortcuts.Clear();
            btnIslemler.DropDownButtonElement.Items["rmiDownloadPdf"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.N));
            btnIslemler.DropDownButtonElement.Items["rmiPrint"].Shortcuts.Clear();
            btnIslemler.DropDownButtonElement.Items["rmiPrint"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.P));

            btnErpDurumGuncelle = ucGonderilenFaturaArsiv.Controls["pnlProcessMain"].Controls["btnErpDurumGuncelle"] as RadButton;
            btnErpDurumGuncelle.Click += (s, e) =>
            {
                ErpDurumGuncelle();
            };

            RadMenuItem rmiSendToErp = btnIslemler.DropDownButtonElement.Items["rmiSendToErp"] as RadMenuItem;
            rmiSendToErp.Shortcuts.Clear();
            rmiSendToErp.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.S));
            rmiSendToErp.Click += (s, e) =>
            {
                // Order of checks: the global transfer setting first, then the ERP name; Luca
                // needs a chosen period, Mikrokom gets a fixed label, and any other ERP only gets
                // an information message.
                if (!Ayarlar.EmmlerinErpyeAktarilmasiAktifMi)
                    MessageBox.Show("Erpye aktarılma ayarı kapalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else if (Ayarlar.EmmErpAdi == ErpTipleri.Luca.ToString())
                {
                    RadDropDownList drpDonem = ucGonderilenFaturaArsiv.Controls["pnlProcessMain"].Controls["pnlDonem"].Controls["drpDonem"] as RadDropDownList;
                    // An index of 0 counts as no period chosen, as does an empty or unbound list.
                    if (drpDonem.DataSource == null || drpDonem.Items == null || drpDonem.Items.Count == 0 || drpDonem.SelectedIndex == 0)
                    {
                        MessageBox.Show("Dönem Seçmelisiniz!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        Luca luca = new Luca();
                        luca.SatisMuhasebeFisleriniAktar(ucGonderilenFaturaArsiv, this.lanraVoEnt, this, gvDocumentList, drpDonem.SelectedValue.ToString(), UrunTipleri.eMM);
                    }
                }
                else if (Ayarlar.EmmErpAdi == ErpTipleri.Mikrokom.ToString())
                {
                    Mikrokom mikrokom = new Mikrokom();
                    mikrokom.SatisMuhasebeFisleriniAktar(ucGonderilenFaturaArsiv, this.lanraVoEnt, this, gvDocumentList, "E-ARSIV FATURA", UrunTipleri.eMM);
                }
                else
                {
                    MessageBox.Show("Erp gönderim fonksiyonu henüz tamamlanmamıştır.", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            };
            //pbBilgilendirme
            ProgressBar pbBilgilendirme = ucGonderilenFaturaArsiv.Controls["pbBilgilendirme"] as ProgressBar;
            // The label and progress bar are made visible for the progress that
            // ErpFaturaDurumlariniGuncelle writes to them.
            pbBilgilendirme.Visible = true;
            //lblBilgilendirme
            RadLabel lblBilgilendirme = ucGonderilenFaturaArsiv.Controls["lblBilgilendirme"] as RadLabel;
            lblBilgilendirme.Visible = true;
        }

        void ErpDurumGuncelle()
        {
            if (MessageBox.Show("Erp'de fatura durumları güncellenecek\nemin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The update runs off the UI thread; the grid is refilled through Invoke only
                // after every record has been processed.
                Task.Factory.StartNew(new Action(() =>
                {
                    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                    ErpFaturaDurumlariniGuncelle();
                    this.Invoke((MethodInvoker)(() => ucGonderilenFaturaArsiv.GridiDoldur()));
                    MessageBox.Show("Erp'de fatura durumları güncelleme\nişlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }));
            }
        }

        /// <summary>
        /// Safe to call from the worker task: when off the UI thread it re-invokes itself there,
        /// and it does nothing once the button is disposed.
        /// </summary>
        public void ErpDurumGuncelleButonuAktiflestirme(bool IsEnabled)
        {
            if (!btnErpDurumGuncelle.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() => this.ErpDurumGuncelleButonuAktiflestirme(IsEnabled)));
                }
                else
                {
                    btnErpDurumGuncelle.Enabled = IsEnabled;
                }
            }
        }

        public void ErpFaturaDurumlariniGuncelle()
        {
            // Reads the button state on the UI thread; because the button is disabled for the
            // whole run, a second call made during a run returns without doing anything.
            if ((bool)this.Invoke(() => btnErpDurumGuncelle.Enabled))
            {
                try
                {
                    ErpDurumGuncelleButonuAktiflestirme(false);
                    RadLabel lblBilgilendirme = ucGonderilenFaturaArsiv.Controls["lblBilgilendirme"] as RadLabel;
                    ProgressBar pbBilgilendirme = ucGonderilenFaturaArsiv.Controls["pbBilgilendirme"] as ProgressBar;
                    this.Invoke((MethodInvoker)(() =>
                    {
                        lblBilgilendirme.Text = "İşlem başlıyor";
                        pbBilgilendirme.Value = 0;
                    }));
                    try
                    {
                        int sira = 0;
                        selveLin.Tools.Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

                        // Ids of the rows whose Secili cell is checked, read on the UI thread.
                        var idListesi = (List<int>)this.Invoke(() => (from c in (ucGonderilenFaturaArsiv.Controls["gvListe"] as RadGridView).Rows where (bool)c.Cells["Secili"].Value select (int)c.Cells["Id"].Value).ToList());

                        List<eF_Gonderilen_Faturalar> ParaSebepListesi = null;
                        if (idListesi != null && idListesi.Count() > 0)
                        {
                            ParaSebepListesi = (from c in lanraVoEnt.eF_Gonderilen_Faturalar where idListesi.Contains(c.Id) select c).ToList();
                        }
                        else
                        {
                            // With nothing selected, the fallback covers the last 60 days measured
                            // from the database date, not the local clock.
                            var TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);

                            // Fallback filter: current user's company, eMM product, active status,
                            // and records whose query flag is null or 0, so records already marked
                            // 1 are skipped.
                            ParaSebepListesi = (from c in lanraVoEnt.eF_Gonderilen_Faturalar
                                                where
                                                c.Firma_Id == Ayarlar.SessionUser.Firma_Id
                                                && c.Urun_Id == (int)UrunTipleri.eMM &&
                                            c.Durum_Kodu == (int)DurumKodu.Aktif && c.Eklenme_Tarihi >= TwoMonth && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0
                                      select c).ToList();
                        }

                        DBHelper dbHelper = new DBHelper();
                        dbHelper.lanraVoEnt = lanraVoEnt;
                        dbHelper.baglantiTipi = Ayarlar.EmmErpBaglantiTipi;
                        dbHelper.connectionString = Ayarlar.ErpEmmSQLConnectionString("");

                        foreach (eF_Gonderilen_Faturalar f in ParaSebepListesi)
                        {
                            try
                            {
                                sira++;
                                dbHelper.eMM = f;

                                dbHelper.sorgu = dbHelper.eMMFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();

                                // A row count above zero counts as success and sets the flag to 1;
                                // zero rows or an exception leaves it at 0, so the record is
                                // picked up again by a later fallback run.
                                if (dbHelper.ErpExecuteNonQuery(false) > 0)
                                {
                                    // The ERP invoice number is only fetched when the connector
                                    // setting is on and the fetch query is not empty.
                                    if (Ayarlar.EmmFaturaNumaralariniKonnektorAyarlasin && !string.IsNullOrEmpty(Ayarlar.EmmErpFaturaNumarasiCekmeSorgusu))
                                    {


                                        // The placeholders #FirmaKodu#, #DonemKodu# and
                                        // #ErpFaturaId# in the query template are replaced by
                                        // plain text substitution.
                                        dbHelper.sorgu = Ayarlar.EmmErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EmmFirmaKodu).Replace("#DonemKodu#", Ayarlar.EmmDonemKodu).Replace("#ErpFaturaId#", f.Erp_Fatura_Id);
                                        var z = dbHelper.ErpExecuteScalar();
                                        // The ERP number is copied only when the value returned
                                        // from the ERP equals the record's own invoice number.
                                        if (z != null && z.ToString() == f.Fatura_Numarasi)
                                            f.Erp_Fatura_Numarasi = f.Fatura_Numarasi;
                                    }
                                    f.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                }
                                else
                                    f.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                            }
                            catch (Exception ex)
                            {
                                if (f != null)
                                {
                                    f.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                                }
                            }

                            // Changes are saved after each record, so records finished before a
                            // failure keep their flags.
                            lanraVoEnt.SaveChanges();
                            this.Invoke((MethodInvoker)(() =>
                            {
                                // Integer percentage: with 8 records, after the 3rd the label
                                // shows %37 (300 / 8). The count is never zero here, because the
                                // loop body only runs for items in the list.
                                lblBilgilendirme.Text = "%" + ((sira * 100) / ParaSebepListesi.Count);
                                pbBilgilendirme.Value = ((sira * 100) / ParaSebepListesi.Count);
                            }));
                        }

                        this.Invoke((MethodInvoker)(() =>
                        {
                            lblBilgilendirme.Text = "%100 işlem tamamlandı";
                            pbBilgilendirme.Value = 100;
                        }));

                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                    // The button is re-enabled after the inner try/catch, so a failure while
                    // querying or processing still turns it back on.
                    ErpDurumGuncelleButonuAktiflestirme(true);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, docks it to fill the form and sets which grid buttons and menu items
        /// are visible for this archive list, including the ERP status and send-to-ERP items used
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucGonderilenFaturaArsiv = new ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenFaturaArsiv
            // 
            this.ucGonderilenFaturaArsiv.BelgeListesiTipi = ListeTipleri.EmmGonderilenListeArsiv;
            this.ucGonderilenFaturaArsiv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenFaturaArsiv.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenFaturaArsiv.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenFaturaArsiv.Name = "ucGonderilenFaturaArsiv";
            this.ucGonderilenFaturaArsiv.ShowApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowCancelDocumentContextMenuItem = ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowCancelDocumentSplitButtonItem = ElementVisibility.Visible;
            this.ucGonderilenFaturaArsiv.ShowDigerIslemlerSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowDuzenleApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowErpDurumGuncelleButton = true;
            this.ucGonderilenFaturaArsiv.ShowIrsaliyedenErpyeAktarSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowKabulApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowKayitlariGuncelleButton = true;
            this.ucGonderilenFaturaArsiv.ShowOkunduSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowOkunmadiSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenFaturaArsiv.ShowProcessButton = true;
            this.ucGonderilenFaturaArsiv.ShowRedApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowRemoveFromArchiveSplitButtonItem = ElementVisibility.Visible;
            this.ucGonderilenFaturaArsiv.ShowSendDocumentResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowSendToArchiveSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowSendToErpSplitButtonItem = ElementVisibility.Visible;
            this.ucGonderilenFaturaArsiv.ShowSilApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowYenidenGonderButton = false;
            this.ucGonderilenFaturaArsiv.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenFaturaArsiv.TabIndex = 0;
            // 
            // frmEmmGonderilenListeArsiv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenFaturaArsiv);
            this.KeyPreview = true;
            this.Name = "frmEmmGonderilenListeArsiv";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Gönderilen Müstahsil Makbuzlar Arşiv";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
