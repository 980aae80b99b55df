/*
 * Provides a WinForms window that lists archived sent e-invoices in a shared grid control and adds
 * ERP actions to it. The constructor sets up the grid, then rebinds its keyboard shortcuts and
 * hooks its "send to ERP" menu item and its ERP status button. The status button asks for
 * confirmation, then runs ErpFaturaDurumlariniGuncelle on a background task. That task runs a
 * query on the ERP database for each invoice, stores the result flag through its own entity
 * context, and reports progress to the grid's label and progress bar. At the end it refills the
 * grid. Both buttons are found inside the user control by child control names, so those names must
 * match the control's layout.
 */
namespace selveLin.eFatura
{
    using Classes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;
    using Tools;

    public class frmEfaturaGonderilenListeArsiv : RadForm
    {
        private RadButton btnErpDurumGuncelleArsiv;
        private IContainer components = null;
        /// <summary>
        /// Context handed to the ERP transfer classes from the menu handler; the status update run
        /// creates a separate context instead of using this one.
        /// </summary>
        private Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));
        private ucCommonGrid ucEfaturaGonderilenListeArsiv;

        public frmEfaturaGonderilenListeArsiv()
        {
            // The whole setup runs inside the wait notice, so it closes once the using block ends,
            // whether setup finishes or throws.
            using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                this.InitializeComponent();
                this.ucEfaturaGonderilenListeArsiv.BelgeListesiTipi = ListeTipleri.EfaturaGonderilenListeArsiv;
                this.ucEfaturaGonderilenListeArsiv.EventleriOlustur();
                this.ucEfaturaGonderilenListeArsiv.FormuHazirla();
                // Runs after the grid control has wired its own events and prepared itself,
                // because this method looks up that control's children by name and adds to their
                // shortcuts and click handlers.
                this.EventleriOlustur();
                base.ThemeName = Ayarlar.SilverTheme;
            }
        }

        private void EventleriOlustur()
        {
            // The lookups use the casts' results without null checks, so renaming pnlProcessMain,
            // btnIslemler or any menu item key in the user control makes these lines throw.
            RadSplitButton buttonelement = this.ucEfaturaGonderilenListeArsiv.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            // Each item's existing shortcuts are cleared before adding its own, so the items end
            // up with Ctrl+N (PDF download), Ctrl+P (print) and Ctrl+S (send to ERP) and nothing
            // else.
            buttonelement.Items["rmiDownloadPdf"].Shortcuts.Clear();
            RadShortcutCollection items = buttonelement.Items["rmiDownloadPdf"].Shortcuts;
            Keys[] keysArray1 = new Keys[] { Keys.N };
            items.Add(new RadShortcut(Keys.Control, keysArray1));
            buttonelement.Items["rmiPrint"].Shortcuts.Clear();
            RadShortcutCollection shortcuts2 = buttonelement.Items["rmiPrint"].Shortcuts;
            Keys[] keysArray2 = new Keys[] { Keys.P };
            shortcuts2.Add(new RadShortcut(Keys.Control, keysArray2));
            this.btnErpDurumGuncelleArsiv = this.ucEfaturaGonderilenListeArsiv.Controls["pnlProcessMain"].Controls["btnErpDurumGuncelle"] as RadButton;
            // Keeps a reference to the button, because ErpFaturaDurumlariniGuncelle checks its
            // Enabled state to stop a second run and toggles it.
            this.btnErpDurumGuncelleArsiv.Click += (s, olay) => {
                this.ErpDurumGuncelle();
            };
            RadMenuItem rmiSendToErp = buttonelement.Items["rmiSendToErp"] as RadMenuItem;
            rmiSendToErp.Shortcuts.Clear();
            RadShortcutCollection shortcuts3 = rmiSendToErp.Shortcuts;
            Keys[] keysArray3 = new Keys[] { Keys.S };
            shortcuts3.Add(new RadShortcut(Keys.Control, keysArray3));
            RadGridView gvDocumentList = this.ucEfaturaGonderilenListeArsiv.Controls["gvListe"] as RadGridView;
            // The ERP is picked by comparing the EfaturaErpAdi setting with ErpTipleri names; an
            // unmatched name only shows a message.
            rmiSendToErp.Click += delegate (object s, EventArgs e) {
                if (!Ayarlar.EfaturalarinErpyeAktarilmasiAktifMi)
                {
                    MessageBox.Show("Erpye aktarılma ayarı kapalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Luca.ToString())
                {
                    RadDropDownList list = this.ucEfaturaGonderilenListeArsiv.Controls["pnlProcessMain"].Controls["pnlDonem"].Controls["drpDonem"] as RadDropDownList;
                    // A period must be chosen: an unbound or empty list, or selected index 0,
                    // stops the transfer with a warning.
                    if (((list.DataSource == null) || (list.Items == null)) || ((list.Items.Count == 0) || (list.SelectedIndex == 0)))
                    {
                        MessageBox.Show("Dönem Seçmelisiniz!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        new selveLin.ErpClasses.Luca().SatisMuhasebeFisleriniAktar(this.ucEfaturaGonderilenListeArsiv, this.lanraVoEnt, this, gvDocumentList, list.SelectedValue.ToString(), UrunTipleri.eFatura);
                    }
                }
                else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Mikrokom.ToString())
                {
                    // Mikrokom takes no period; the fixed "E-FATURA" string is passed where Luca
                    // gets the selected period value.
                    new selveLin.ErpClasses.Mikrokom().SatisMuhasebeFisleriniAktar(this.ucEfaturaGonderilenListeArsiv, this.lanraVoEnt, this, gvDocumentList, "E-FATURA", UrunTipleri.eFatura);
                }
                else
                {
                    MessageBox.Show("Erp gönderim fonksiyonu henüz tamamlanmamıştır.", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            };
        }

        private void ErpDurumGuncelle()
        {
            if (MessageBox.Show("Erp'de fatura durumları güncellenecek\nemin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The update runs off the UI thread once the user answers Yes; when it ends, the
                // grid refill and the done message go through ArayuzdeCalistir.
                Task.Factory.StartNew(delegate {
                    Control.CheckForIllegalCrossThreadCalls = false;
                    this.ErpFaturaDurumlariniGuncelle();
                    this.ArayuzdeCalistir(delegate {
                        this.ucEfaturaGonderilenListeArsiv.GridiDoldur();
                        MessageBox.Show("Erp'de fatura durumları güncelleme\nişlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    });
                });
            }
        }

        public void ErpDurumGuncelleButonuAktiflestirme(bool IsEnabled)
        {
            // Skips the change if the button is already disposed, for example when the form closes
            // while the background run is still going.
            if (!this.btnErpDurumGuncelleArsiv.IsDisposed)
            {
                // Called from the background task, so the change is marshalled to the form's
                // thread with Invoke when needed.
                if (base.InvokeRequired)
                {
                    base.Invoke(new MethodInvoker(delegate {
                        this.btnErpDurumGuncelleArsiv.Enabled = IsEnabled;
                    }));
                }
                else
                {
                    this.btnErpDurumGuncelleArsiv.Enabled = IsEnabled;
                }
            }
        }

        /// <summary>
        /// Works only while the button is enabled and disables it for the run, so a second click
        /// does nothing until the run is over.
        /// </summary>
        public void ErpFaturaDurumlariniGuncelle()
        {
            if (this.btnErpDurumGuncelleArsiv.Enabled)
            {
                try
                {
                    this.ErpDurumGuncelleButonuAktiflestirme(false);
                    RadLabel lblBilgilendirme = this.ucEfaturaGonderilenListeArsiv.Controls["lblBilgilendirme"] as RadLabel;
                    ProgressBar pbBilgilendirme = this.ucEfaturaGonderilenListeArsiv.Controls["pbBilgilendirme"] as ProgressBar;
                    this.ArayuzdeCalistir(delegate {
                        lblBilgilendirme.Text = "İşlem başlıyor";
                        pbBilgilendirme.Value = 0;
                    });
                    try
                    {
                        int gonderilenFaturalarIndex = 0;
                        // This run uses its own context, and all flag changes below are saved
                        // through it rather than through lanraVoEnt.
                        Entities lanraVo = new Entities(Ayarlar.EntityConnectionString("", false));
                        // Lets check if id's have been specified. If so then its becomes docuemnt by document selection.
                        var idListesi = ((this.ucEfaturaGonderilenListeArsiv.Controls["gvListe"] as RadGridView).Rows).Where(c => (bool)c.Cells["Secili"].Value).Select(x => (int)x.Cells["Id"].Value).ToList();

                        List<eF_Gonderilen_Faturalar> gonderilenFaturalar = null;
                        // If any grid rows are ticked, exactly those invoice ids are loaded, with
                        // no company, date or flag filter. Otherwise the run takes the current
                        // company's active e-invoices added in the last 60 days whose query flag
                        // is null or 0.
                        if(idListesi != null && idListesi.Count() > 0)
                        {
                            gonderilenFaturalar = lanraVo.eF_Gonderilen_Faturalar.Where(c => idListesi.Contains(c.Id)).ToList();
                        }
                        else
                        {
                            // The 60 days count from the database's date, not the local clock; for
                            // example, a database date of 1 March 2024 gives a cutoff of 1 January
                            // 2024.
                            var TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                            gonderilenFaturalar = lanraVo.eF_Gonderilen_Faturalar.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Urun_Id == (int)(UrunTipleri.eFatura) && c.Durum_Kodu == (int)DurumKodu.Aktif &&
                                                                                            c.Eklenme_Tarihi >= TwoMonth && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0).ToList();
                        }
                        
                        DBHelper eFaturaErpHelper = new DBHelper();
                        eFaturaErpHelper.belgeListesiTipi = ucEfaturaGonderilenListeArsiv.BelgeListesiTipi;
                        eFaturaErpHelper.lanraVoEnt = lanraVo;
                        eFaturaErpHelper.baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                        eFaturaErpHelper.connectionString = Ayarlar.ErpEfaturaSQLConnectionString("");
                        foreach (var item in gonderilenFaturalar)
                        {
                            try
                            {
                                gonderilenFaturalarIndex++;

                                eFaturaErpHelper.eFatura = item;
                                eFaturaErpHelper.sorgu = eFaturaErpHelper.eFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                                // The helper builds its query from the invoice just assigned. A
                                // result above zero (read as affected rows) sets the flag to 1;
                                // zero or less leaves it at 0, so the invoice is picked up again
                                // by the next unfiltered run.
                                int erpdeFaturaNumarasiSorgusuCalistiMi = eFaturaErpHelper.ErpExecuteNonQuery(false);
                                if (erpdeFaturaNumarasiSorgusuCalistiMi > 0)
                                {
                                    // Only when the connector manages numbers and a fetch query is
                                    // set, the placeholders are filled from the settings and the
                                    // invoice's ERP id. The ERP number is copied only if the
                                    // returned value matches Fatura_Numarasi exactly.
                                    if (Ayarlar.EfaturaFaturaNumaralariniKonnektorAyarlasin && !string.IsNullOrEmpty(Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu))
                                    {
                                        eFaturaErpHelper.sorgu = Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu)
                                            .Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu)
                                            .Replace("#ErpFaturaId#", item.Erp_Fatura_Id);
                                        object erpFaturaNumarasi = eFaturaErpHelper.ErpExecuteScalar();
                                        if (erpFaturaNumarasi != null && erpFaturaNumarasi.ToString() == item.Fatura_Numarasi)
                                            item.Erp_Fatura_Numarasi = item.Fatura_Numarasi;
                                    }

                                    item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                }
                                else
                                    item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                            }
                            catch (Exception errloop)
                            {
                                // An error on one invoice resets its flag to 0 and is logged, and
                                // the loop goes on with the next invoice.
                                if (item != null)
                                {
                                    item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), errloop, false);
                                }
                            }
                            // Saves after every invoice, so finished invoices keep their flags if
                            // a later one fails. A failed save is outside the per-invoice try, so
                            // it ends the loop through the outer catch.
                            lanraVo.SaveChanges();

                            this.ArayuzdeCalistir(delegate {
                                // Integer percent of invoices done: the 3rd of 8 gives 3*100/8 =
                                // 37. The loop body runs only when the list is not empty, so the
                                // count is never zero here.
                                lblBilgilendirme.Text = "%" + (gonderilenFaturalarIndex * 100 / gonderilenFaturalar.Count()).ToString();
                                pbBilgilendirme.Value = gonderilenFaturalarIndex * 100 / gonderilenFaturalar.Count();
                            });
                        }
                        // Shows 100% even for an empty list, where the loop never ran.
                        this.ArayuzdeCalistir(delegate {
                            lblBilgilendirme.Text = "%100 işlem tamamlandı";
                            pbBilgilendirme.Value = 100;
                        });
                    }
                    catch (Exception errx)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), errx, false);
                    }
                    // Placed after the inner try/catch, so the button is enabled again whether the
                    // run succeeds or throws.
                    this.ErpDurumGuncelleButonuAktiflestirme(true);
                }
                catch (Exception err)
                {
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), err, false);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the shared grid for this archive list. Application response, cancel,
        /// send-to-archive and read/unread items are hidden. Remove-from-archive, send-to-ERP,
        /// other actions and the ERP status button are shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucEfaturaGonderilenListeArsiv = new ucCommonGrid();
            ((ISupportInitialize)this).BeginInit();
            base.SuspendLayout();
            this.ucEfaturaGonderilenListeArsiv.BelgeListesiTipi = ListeTipleri.EfaturaGonderilenListeArsiv;
            this.ucEfaturaGonderilenListeArsiv.Dock = DockStyle.Fill;
            this.ucEfaturaGonderilenListeArsiv.Location = new Point(0, 0);
            this.ucEfaturaGonderilenListeArsiv.Margin = new Padding(2);
            this.ucEfaturaGonderilenListeArsiv.Name = "ucEfaturaGonderilenListeArsiv";
            ElementVisibility visibility1 = ElementVisibility.Hidden;
            this.ucEfaturaGonderilenListeArsiv.ShowApplicationResponseSplitButtonItem = visibility1;
            ElementVisibility visibility2 = ElementVisibility.Hidden;
            this.ucEfaturaGonderilenListeArsiv.ShowCancelDocumentContextMenuItem = visibility2;
            ElementVisibility visibility3 = ElementVisibility.Hidden;
            this.ucEfaturaGonderilenListeArsiv.ShowCancelDocumentSplitButtonItem = visibility3;
            ElementVisibility visibility4 = ElementVisibility.Visible;
            this.ucEfaturaGonderilenListeArsiv.ShowDigerIslemlerSplitButtonItem = visibility4;
            ElementVisibility visibility5 = ElementVisibility.Hidden;
            this.ucEfaturaGonderilenListeArsiv.ShowDuzenleApplicationResponseSplitButtonItem = visibility5;
            this.ucEfaturaGonderilenListeArsiv.ShowErpDurumGuncelleButton = true;
            ElementVisibility visibility6 = ElementVisibility.Hidden;
            this.ucEfaturaGonderilenListeArsiv.ShowIrsaliyedenErpyeAktarSplitButtonItem = visibility6;
            ElementVisibility visibility7 = ElementVisibility.Hidden;
            this.ucEfaturaGonderilenListeArsiv.ShowKabulApplicationResponseSplitButtonItem = visibility7;
            this.ucEfaturaGonderilenListeArsiv.ShowKayitlariGuncelleButton = true;
            ElementVisibility visibility8 = ElementVisibility.Hidden;
            this.ucEfaturaGonderilenListeArsiv.ShowOkunduSplitButtonItem = visibility8;
            ElementVisibility visibility9 = ElementVisibility.Hidden;
            this.ucEfaturaGonderilenListeArsiv.ShowOkunmadiSplitButtonItem = visibility9;
            this.ucEfaturaGonderilenListeArsiv.ShowOkunmamislariGosterCheckBox = false;
            this.ucEfaturaGonderilenListeArsiv.ShowProcessButton = true;
            ElementVisibility visibility10 = ElementVisibility.Hidden;
            this.ucEfaturaGonderilenListeArsiv.ShowRedApplicationResponseSplitButtonItem = visibility10;
            ElementVisibility visibility11 = ElementVisibility.Visible;
            this.ucEfaturaGonderilenListeArsiv.ShowRemoveFromArchiveSplitButtonItem = visibility11;
            ElementVisibility visibility12 = ElementVisibility.Hidden;
            this.ucEfaturaGonderilenListeArsiv.ShowSendDocumentResponseSplitButtonItem = visibility12;
            ElementVisibility visibility13 = ElementVisibility.Hidden;
            this.ucEfaturaGonderilenListeArsiv.ShowSendToArchiveSplitButtonItem = visibility13;
            ElementVisibility visibility14 = ElementVisibility.Visible;
            this.ucEfaturaGonderilenListeArsiv.ShowSendToErpSplitButtonItem = visibility14;
            ElementVisibility visibility15 = ElementVisibility.Hidden;
            this.ucEfaturaGonderilenListeArsiv.ShowSilApplicationResponseSplitButtonItem = visibility15;
            this.ucEfaturaGonderilenListeArsiv.ShowYenidenGonderButton = false;
            this.ucEfaturaGonderilenListeArsiv.Size = new Size(0x460, 0x23a);
            this.ucEfaturaGonderilenListeArsiv.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x460, 0x23a);
            base.Controls.Add(this.ucEfaturaGonderilenListeArsiv);
            base.KeyPreview = true;
            base.Name = "frmEfaturaGonderilenListeArsiv";
            base.RootElement.ApplyShapeToControl = true;
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.Text = "Gönderilen e-Faturalar Arşiv";
            base.ThemeName = "ControlDefault";
            ((ISupportInitialize)this).EndInit();
            base.ResumeLayout(false);
        }
    }
}
