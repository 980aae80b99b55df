/*
 * Shows archived, already-sent e-Archive invoices in a shared grid control, and attaches keyboard
 * shortcuts and click handlers to controls it finds by name inside that grid. "Send to ERP" goes
 * to one of two ERP exporters, picked by settings. The status-update button starts a background
 * task that works on the checked rows. With no rows checked, it instead takes the company's recent
 * active e-Archive invoices whose post-send ERP query has not run yet. For each invoice it runs
 * that query, records the result, saves, and reports a percentage through the grid's label and
 * progress bar.
 */
using selveLin.Classes;
using selveLin.ErpClasses;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.eArsiv
{
    public class frmEarsivGonderilenListeArsiv : Telerik.WinControls.UI.RadForm
    {
        #region variables
        /// <summary>
        /// Not created here but looked up in EventleriOlustur; it must be assigned before
        /// ErpDurumGuncelleButonuAktiflestirme or ErpFaturaDurumlariniGuncelle run, since both
        /// dereference it.
        /// </summary>
        private RadButton btnErpDurumGuncelle;
        /// <summary>
        /// Context created with the form and handed to the ERP exporters; the status update builds
        /// its own separate context.
        /// </summary>
        private Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
        #endregion
        #region form events
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: InitializeComponent creates the grid, the grid then builds its controls,
        /// and only after that can EventleriOlustur find them by name. The wait notice covers the
        /// whole setup through the using block.
        /// </summary>
        public frmEarsivGonderilenListeArsiv()
        {
            using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz..."))
            {
                InitializeComponent();
                ucGonderilenFaturaArsiv.BelgeListesiTipi = ListeTipleri.EarsivGonderilenListeArsiv;
                //formun son haline getirilmesi
                ucGonderilenFaturaArsiv.EventleriOlustur();
                ucGonderilenFaturaArsiv.FormuHazirla();
                EventleriOlustur();
                ThemeName = Ayarlar.SilverTheme;
            }
        }

        private void EventleriOlustur()
        {
            // Lookups by name use "as", so a renamed or retyped control yields null and the
            // dereferences below throw.
            RadGridView gvDocumentList = ucGonderilenFaturaArsiv.Controls["gvListe"] as RadGridView;
            RadDropDownButton rddbtnIslemler = ucGonderilenFaturaArsiv.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadDropDownButton;

            // Clearing before adding replaces any shortcut the grid assigned, leaving Ctrl+N for
            // PDF download and Ctrl+P for printing.
            rddbtnIslemler.Items["rmiDownloadPdf"].Shortcuts.Clear();
            rddbtnIslemler.Items["rmiDownloadPdf"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.N));
            rddbtnIslemler.Items["rmiPrint"].Shortcuts.Clear();
            rddbtnIslemler.Items["rmiPrint"].Shortcuts.Add(new RadShortcut(Keys.Control, Keys.P));

            btnErpDurumGuncelle = ucGonderilenFaturaArsiv.Controls["pnlProcessMain"]
                .Controls["btnErpDurumGuncelle"] as RadButton;
            btnErpDurumGuncelle.Click += (s, e) => ErpDurumGuncelle();

            RadMenuItem rmĠtmSendToErp = rddbtnIslemler.Items["rmiSendToErp"] as RadMenuItem;
            rmĠtmSendToErp.Shortcuts.Clear();
            rmĠtmSendToErp.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.S));

            // Three outcomes: export disabled in settings shows a warning, Luca needs a chosen
            // period, and Mikrokom is called with the fixed label "E-ARSIV FATURA". Any other ERP
            // name only shows an information message.
            rmĠtmSendToErp.Click += (s, e) =>
            {
                if (!Ayarlar.EarsivlerinErpyeAktarilmasiAktifMi)
                    MessageBox.Show("Erpye aktarılma ayarı kapalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else if (Ayarlar.EarsivErpAdi == ErpTipleri.Luca.ToString())
                {
                    RadDropDownList drpDonem = ucGonderilenFaturaArsiv.Controls["pnlProcessMain"]
                                            .Controls["pnlDonem"].Controls["drpDonem"] as RadDropDownList;
                    // An unbound list, an empty list, or index 0 all count as no period chosen.
                    if (drpDonem.DataSource == null || drpDonem.Items == null || drpDonem.Items.Count == 0 || drpDonem.SelectedIndex == 0)
                    {
                        MessageBox.Show("Dönem Seçmelisiniz!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        Luca konFatura = new Luca();
                        // The selected period value is passed on as text.
                        konFatura.SatisMuhasebeFisleriniAktar(this.ucGonderilenFaturaArsiv, this.lanraVoEnt,
                           this, gvDocumentList, drpDonem.SelectedValue.ToString(), UrunTipleri.eArsiv);
                    }
                }
                else if (Ayarlar.EarsivErpAdi == ErpTipleri.Mikrokom.ToString())
                {
                    Mikrokom mfm = new Mikrokom();
                    mfm.SatisMuhasebeFisleriniAktar(ucGonderilenFaturaArsiv, lanraVoEnt, this, gvDocumentList, "E-ARSIV FATURA", UrunTipleri.eArsiv);
                }
                else
                    MessageBox.Show("Erp gönderim fonksiyonu henüz tamamlanmamıştır.", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            };

            // Made visible at setup so progress written by ErpFaturaDurumlariniGuncelle can be
            // seen.
            ProgressBar pb = ucGonderilenFaturaArsiv.Controls["pbBilgilendirme"] as ProgressBar;
            pb.Visible = true;
            RadLabel lbl = ucGonderilenFaturaArsiv.Controls["lblBilgilendirme"] as RadLabel;
            lbl.Visible = true;
        }

        private void ErpDurumGuncelle()
        {
            // Only a Yes answer starts the work, which then runs on a thread-pool task so the form
            // stays responsive.
            if (MessageBox.Show("Erp'de fatura durumları güncellenecek\nemin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Task.Factory.StartNew(() =>
                {
                    // This property is static, so switching off the cross-thread check affects
                    // every control in the process, not just this form.
                    Control.CheckForIllegalCrossThreadCalls = false;
                    ErpFaturaDurumlariniGuncelle();
                    // The grid refill goes through ArayuzdeCalistir and happens after the update
                    // so it shows the saved flags.
                    this.ArayuzdeCalistir(() => ucGonderilenFaturaArsiv.GridiDoldur());
                    MessageBox.Show("Erp'de fatura durumları güncelleme\nişlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
            }
        }

        public void ErpDurumGuncelleButonuAktiflestirme(bool IsEnabled)
        {
            // Skips everything once the button is disposed. When called from the background task,
            // it marshals the change through Invoke.
            if (!btnErpDurumGuncelle.IsDisposed)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        btnErpDurumGuncelle.Enabled = IsEnabled;
                    }));
                }
                else
                {
                    btnErpDurumGuncelle.Enabled = IsEnabled;
                }
            }
        }

        public void ErpFaturaDurumlariniGuncelle()
        {
            // The button is disabled for the duration of a run, so this returns at once if a run
            // is already underway.
            if (!btnErpDurumGuncelle.Enabled) return;

            try
            {
                ErpDurumGuncelleButonuAktiflestirme(false);
                RadLabel lbl = ucGonderilenFaturaArsiv.Controls["lblBilgilendirme"] as RadLabel;
                ProgressBar pb = ucGonderilenFaturaArsiv.Controls["pbBilgilendirme"] as ProgressBar;
                this.ArayuzdeCalistir(() => { lbl.Text = "İşlem başlıyor"; pb.Value = 0; });
                try
                {
                    int sayac = 0;
                    // This local context shadows the field, so changes saved here are tracked
                    // apart from the exporters' context.
                    Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
                    // Collects the Id of each row whose Secili cell is true; for example, checked
                    // rows 5 and 9 give [5, 9]. The list is null only when the grid is missing.
                    // int.Parse throws on a non-numeric Id, which is caught below.
                    List<int> idListesi = ucGonderilenFaturaArsiv.Controls["gvListe"] as RadGridView == null ? null : (from Telerik.WinControls.UI.GridViewRowInfo c in
                                                                                                                                        (ucGonderilenFaturaArsiv.Controls["gvListe"] as RadGridView).Rows
                                                                                                                                     where (c.Cells["Secili"].Value as bool?) == true
                                                                                                                                     select int.Parse(c.Cells["Id"].Value.ToString())).ToList();
                    List<eF_Gonderilen_Faturalar> gonderilenFaturalar = null;

                    // Checked rows are fetched by id alone, with none of the company, date or flag
                    // filters used in the fallback.
                    if (idListesi != null && idListesi.Count() > 0)
                        gonderilenFaturalar = (from s in lanraVoEnt.eF_Gonderilen_Faturalar
                                               where idListesi.Contains(s.Id)
                                               select s).ToList();
                    else
                    {
                        // The cutoff is 60 days before the database's date, not the local clock.
                        DateTime TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);

                        // A null flag counts as not yet run because of "?? 0".
                        gonderilenFaturalar = (from s in lanraVoEnt.eF_Gonderilen_Faturalar
                                               where s.Firma_Id == Ayarlar.SessionUser.Firma_Id
                                               && s.Urun_Id == ((int)UrunTipleri.eArsiv) && s.Durum_Kodu == (int)DurumKodu.Aktif
                                               && s.Eklenme_Tarihi >= TwoMonth
                                               && (s.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0
                                               select s).ToList(); // tüm gönderilenleri gönderilenleri almamak için bu şekilde yapıldı
                                                                   // burada yapılacak değişiklik aşağıda boşa sorgu atmamak için idsinden , alınanlar dolduruldu.
                    }

                    // One helper is configured once and reused; only eArsiv and sorgu change per
                    // invoice.
                    DBHelper dbh = new DBHelper { belgeListesiTipi = ucGonderilenFaturaArsiv.BelgeListesiTipi };
                    dbh.lanraVoEnt = lanraVoEnt;
                    dbh.baglantiTipi = Ayarlar.EarsivErpBaglantiTipi;
                    dbh.connectionString = Ayarlar.ErpEarsivSQLConnectionString();

                    foreach (var item in gonderilenFaturalar)
                    {
                        try
                        {
                            sayac++;
                            dbh.eArsiv = item;
                            dbh.sorgu = dbh.eArsivFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();

                            // More than zero affected rows counts as success and sets the flag to
                            // 1. Otherwise the flag is set to 0, so the fallback query picks the
                            // invoice up again next time.
                            if (dbh.ErpExecuteNonQuery(false) > 0)
                            {
                                // Runs only when the setting is on and the query text is
                                // non-empty. The company code, period code and ERP invoice id
                                // replace the placeholders.
                                if (Ayarlar.EarsivFaturaNumaralariniKonnektorAyarlasin && !string.IsNullOrEmpty(Ayarlar.EarsivErpFaturaNumarasiCekmeSorgusu))
                                {
                                    dbh.sorgu = Ayarlar.EarsivErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EarsivFirmaKodu)
                                        .Replace("#DonemKodu#", Ayarlar.EarsivDonemKodu).Replace("#ErpFaturaId#", item.Erp_Fatura_Id);

                                    object obj = dbh.ErpExecuteScalar();

                                    // The ERP number is copied only when the scalar's text exactly
                                    // equals the invoice number.
                                    if (obj != null && obj.ToString() == item.Fatura_Numarasi)
                                        item.Erp_Fatura_Numarasi = item.Fatura_Numarasi;
                                }
                                item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                            }
                            else
                                item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                        }
                        catch (Exception ex)
                        {
                            // A failure resets the flag and is logged, and the loop moves on to
                            // the next invoice.
                            if (item != null)
                            {
                                item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                            }
                        }

                        // Saving after each invoice commits progress one record at a time. An
                        // exception here escapes the per-item catch and ends the loop through the
                        // outer catch.
                        lanraVoEnt.SaveChanges();
                        this.ArayuzdeCalistir(() =>
                        {
                            // Integer percentage: 3 of 7 gives 300 / 7 = 42. Count is non-zero
                            // because the loop only runs over existing items.
                            lbl.Text = "%" + ((sayac * 100) / gonderilenFaturalar.Count).ToString();
                            pb.Value = (sayac * 100) / gonderilenFaturalar.Count;
                        });
                    }
                    this.ArayuzdeCalistir(() => { lbl.Text = "%100 işlem tamamlandı"; pb.Value = 100; });
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                }
                // Reached whether or not the inner block failed, since its catch absorbs the
                // error.
                ErpDurumGuncelleButonuAktiflestirme(true);
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called through Dispose() and when the
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucGonderilenFaturaArsiv = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenFaturaArsiv
            // 
            this.ucGonderilenFaturaArsiv.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EarsivGonderilenListeArsiv;
            this.ucGonderilenFaturaArsiv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenFaturaArsiv.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenFaturaArsiv.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenFaturaArsiv.Name = "ucGonderilenFaturaArsiv";
            this.ucGonderilenFaturaArsiv.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFaturaArsiv.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowErpDurumGuncelleButton = true;
            this.ucGonderilenFaturaArsiv.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowKayitlariGuncelleButton = true;
            this.ucGonderilenFaturaArsiv.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenFaturaArsiv.ShowProcessButton = true;
            this.ucGonderilenFaturaArsiv.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFaturaArsiv.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFaturaArsiv.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowYenidenGonderButton = false;
            this.ucGonderilenFaturaArsiv.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenFaturaArsiv.TabIndex = 0;
            // 
            // frmEarsivGonderilenListeArsiv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenFaturaArsiv);
            this.KeyPreview = true;
            this.Name = "frmEarsivGonderilenListeArsiv";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Gönderilen e-Arşiv Faturalar Arşiv";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Every child-control lookup and list operation in this form goes through this shared
        /// grid.
        /// </summary>
        private selveLin.Tools.ucCommonGrid ucGonderilenFaturaArsiv;
    }
}
