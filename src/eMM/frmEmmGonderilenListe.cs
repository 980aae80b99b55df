/*
 * Shows the list of sent eMM receipts in the shared ucCommonGrid control and adds this form's ERP
 * actions to it. The constructor builds the layout, configures the grid and hooks the events. For
 * the Luca ERP it also fills a period dropdown from a local XML file. The send-to-ERP menu item
 * hands the grid and the form's entity context to the Luca or Mikrokom exporter. The status update
 * runs on a background task: it picks invoices, runs an ERP query for each through DBHelper, saves
 * a flag per invoice and reports progress.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using selveLin.Classes;
using System.Xml.Serialization;
using System.IO;
using selveLin.Tools;
using selveLin.ErpClasses;
using System.Data.OleDb;
using FirebirdSql.Data.FirebirdClient;
using Telerik.WinControls.UI;
using System.Net.Mail;
using FirebirdSql.Data.Isql;
using Telerik.WinControls.UI.Export;

namespace selveLin.eMM
{
    public class frmEmmGonderilenListe : RadForm
    {
        RadButton btnErpDurumGuncelle;
        private ucCommonGrid ucGonderilenFatura;
        private System.ComponentModel.IContainer components = null;
        #region Form Özellik Metodları
        /// <summary>
        /// Form-level entity context, passed to the Luca and Mikrokom exporters; the status update
        /// builds its own context instead.
        /// </summary>
        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
        public frmEmmGonderilenListe()
        {
            // The wait dialog is disposed when the using block ends, including on the early
            // returns below; each warning path hides it first so the message box is not covered.
            using (LutfenBekleyiniz frm = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz..."))
            {
                InitializeComponent();
                // The grid is configured here, after InitializeComponent has created it;
                // EventleriOlustur then looks up child controls by name, so it must run after the
                // grid has built them.
                ucGonderilenFatura.BelgeListesiTipi = ListeTipleri.EmmGonderilenListe;
                ucGonderilenFatura.EventleriOlustur();
                ucGonderilenFatura.FormuHazirla();
                EventleriOlustur();
                this.ThemeName = Ayarlar.SilverTheme;
                if (Ayarlar.EmmErpAdi == ErpTipleri.Luca.ToString())
                {
                    if (!string.IsNullOrEmpty(Ayarlar.EmmFirmaKodu))
                    {
                        frm.SetValues("Luca dönem bilgileri yükleniyor, lütfen bekleyiniz...");
                        // The period panel is only made visible for Luca; other ERPs never show
                        // it.
                        RadPanel pnlDonem = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["pnlDonem"] as RadPanel;
                        pnlDonem.Visible = true;
                        // If SD.xml is missing, no warning is shown and the dropdown keeps no data
                        // source, so send-to-ERP later stops with the "Dönem Seçmelisiniz"
                        // message.
                        string sdDosyaYolu = "C:\\Luca_Offline_Yerel\\SD.xml";
                        if (System.IO.File.Exists(sdDosyaYolu))
                        {
                            all lucaSDVerileri = null;
                            using (StreamReader objStreamReader = new StreamReader(sdDosyaYolu, Encoding.Default))
                            {
                                XmlSerializer serializer = new XmlSerializer(typeof(all));
                                lucaSDVerileri = (all)serializer.Deserialize(objStreamReader);
                                // A null deserialization result ends setup with a warning; the
                                // form itself still opens.
                                if (lucaSDVerileri == null)
                                {
                                    frm.Hide();
                                    MessageBox.Show("Şirket bilgilerine ulaşılamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }

                            // The configured company code must equal the id of one of the file's
                            // sections, otherwise setup stops with a warning.
                            if (lucaSDVerileri.s_sections.Select(x => x.id).Contains(Ayarlar.EmmFirmaKodu))
                            {
                                var drpDonem = pnlDonem.Controls["drpDonem"] as RadDropDownList;
                                drpDonem.DropDownStyle = RadDropDownStyle.DropDownList;
                                drpDonem.ValueMember = "Id";
                                drpDonem.DisplayMember = "Donem";
                                // Projects the matching section's periods into a table with Id and
                                // Donem columns, used as ValueMember and DisplayMember above.
                                var dt = lucaSDVerileri.s_sections.FirstOrDefault(x => x.id == Ayarlar.EmmFirmaKodu).donems.Select(x => new { Id = x.id, Donem = x.Name }).CopyToDataTable();
                                // A placeholder row with Id -1 goes in at index 0, so periods with
                                // ids 7 and 8 end up at indexes 1 and 2; index 0 therefore means
                                // "no period", which both the handler below and the send check
                                // rely on.
                                var ilkSatir = dt.NewRow();
                                ilkSatir["Id"] = -1;
                                ilkSatir["Donem"] = "Dönem Seçiniz...";
                                dt.Rows.InsertAt(ilkSatir, 0);
                                drpDonem.DataSource = dt;
                                drpDonem.SelectedIndexChanged += (s, e) =>
                                {
                                    if (drpDonem.SelectedIndex > 0)
                                    {
                                        // The account plan file name is "hp" + company code +
                                        // period id + ".xml", e.g. company "12" and period 3 give
                                        // hp123.xml; a missing file only warns and does not undo
                                        // the selection.
                                        if (!File.Exists("C:\\Luca_Offline_Yerel\\hp" + Ayarlar.EmmFirmaKodu + drpDonem.SelectedValue.ToString() + ".xml"))
                                        {
                                            frm.Hide();
                                            MessageBox.Show("Şirket : " + Ayarlar.EmmFirmaKodu + "\nDönem : " + drpDonem.SelectedItem.Text + "\n\nBilgilerine sahip hesap planı bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                };
                            }
                            else
                            {
                                frm.Hide();
                                MessageBox.Show("Ürün erp ayarları alanında firma kodu yanlış girilmiş.!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                    else
                    {
                        frm.Hide();
                        MessageBox.Show("Ürün erp ayarları alanında firma kodu dolu olmalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Finds the grid's panel controls by name and attaches this form's handlers: the ERP
        /// status button, the send-to-ERP menu item, and the progress controls used during the
        /// status update.
        /// </summary>
        private void EventleriOlustur()
        {
            btnErpDurumGuncelle = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["btnErpDurumGuncelle"] as RadButton;
            btnErpDurumGuncelle.Click += (s, e) => { ErpDurumGuncelle(); };
            var gvDocumentList = ucGonderilenFatura.Controls["gvListe"] as RadGridView;
            var btnIslemler = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            var rmiSendToErp = btnIslemler.Items["rmiSendToErp"] as RadMenuItem;
            // Existing shortcuts are cleared so Ctrl+S is the only one that triggers send-to-ERP.
            rmiSendToErp.Shortcuts.Clear();
            rmiSendToErp.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.S));
            rmiSendToErp.Click += (s, e) =>
            {
                // Sending is refused entirely while the eMM-to-ERP transfer setting is off.
                if (!Ayarlar.EmmlerinErpyeAktarilmasiAktifMi)
                {
                    MessageBox.Show("Erpye aktarılma ayarı kapalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Ayarlar.EmmErpAdi == ErpTipleri.Luca.ToString())
                {
                    var drpDonem = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["pnlDonem"].Controls["drpDonem"] as RadDropDownList;
                    // For Luca a real period is required; SelectedIndex 0 is the placeholder row
                    // added in the constructor.
                    if (drpDonem.DataSource == null || drpDonem.Items == null || drpDonem.Items.Count == 0 || drpDonem.SelectedIndex == 0)
                    {
                        MessageBox.Show("Dönem Seçmelisiniz!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    Luca luca = new Luca();
                    luca.SatisMuhasebeFisleriniAktar(ucGonderilenFatura, lanraVoEnt, this, gvDocumentList, drpDonem.SelectedValue.ToString(), UrunTipleri.eMM);
                }
                else if (Ayarlar.EmmErpAdi == ErpTipleri.Mikrokom.ToString())
                {
                    Mikrokom mikrokom = new Mikrokom();
                    // Mikrokom receives a fixed document label in the slot where Luca receives the
                    // period id.
                    mikrokom.SatisMuhasebeFisleriniAktar(ucGonderilenFatura, lanraVoEnt, this, gvDocumentList, "E-ARSIV FATURA", UrunTipleri.eMM);
                }
                else
                {
                    MessageBox.Show("Erp gönderim fonksiyonu henüz tamamlanmamıştır.", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            };
            // Progress bar and label are made visible here so ErpFaturaDurumlariniGuncelle can
            // report percentages in them.
            var pbBilgilendirme = ucGonderilenFatura.Controls["pbBilgilendirme"] as ProgressBar;
            pbBilgilendirme.Visible = true;
            var lblBilgilendirme = ucGonderilenFatura.Controls["lblBilgilendirme"] as RadLabel;
            lblBilgilendirme.Visible = true;
        }
        /// <summary>
        /// After confirmation the update runs off the UI thread; the grid reload is marshalled back
        /// through ArayuzdeCalistir, and the closing message box is shown from the worker thread.
        /// </summary>
        void ErpDurumGuncelle()
        {
            if (MessageBox.Show("Erp'de fatura durumları güncellenecek\nemin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Task.Factory.StartNew(() =>
                {
                    ErpFaturaDurumlariniGuncelle();
                    this.ArayuzdeCalistir(() => ucGonderilenFatura.GridiDoldur());
                    MessageBox.Show("Erp'de fatura durumları güncelleme\nişlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
            }
        }
        #endregion
        #region Erpye Aktarma Kodları
        /// <summary>
        /// Sets the ERP status button's Enabled state from any thread, using Invoke when called off
        /// the UI thread; it does nothing if the button has been disposed.
        /// </summary>
        public void ErpDurumGuncelleButonuAktiflestirme(bool IsEnabled)
        {
            MethodInvoker guncelleButonAktiflestir = delegate()
            {
                btnErpDurumGuncelle.Enabled = IsEnabled;
            };
            if (!btnErpDurumGuncelle.IsDisposed)
            {
                if (InvokeRequired)
                {
                    Invoke(guncelleButonAktiflestir);
                }
                else
                {
                    btnErpDurumGuncelle.Enabled = IsEnabled;
                }
            }
        }
        /// <summary>
        /// Marks sent invoices whose follow-up ERP query has run, so later runs skip them; the
        /// button's Enabled state works as the guard, as it is turned off for the run and turned
        /// back on afterwards.
        /// </summary>
        public void ErpFaturaDurumlariniGuncelle()
        {
            // While the button is disabled the method returns without doing anything.
            if (btnErpDurumGuncelle.Enabled)
            {
                try
                {
                    ErpDurumGuncelleButonuAktiflestirme(false);
                    var lblBilgilendirme = ucGonderilenFatura.Controls["lblBilgilendirme"] as RadLabel;
                    var progressBar = ucGonderilenFatura.Controls["pbBilgilendirme"] as ProgressBar;
                    this.ArayuzdeCalistir(() =>
                    {
                        lblBilgilendirme.Text = "İşlem başlıyor";
                        progressBar.Value = 0;
                    });
                    try
                    {
                        var gvListe = ucGonderilenFatura.Controls["gvListe"] as RadGridView;
                        int i = 0;
                        // Uses its own context instead of the form's lanraVoEnt, so this
                        // background run does not share tracked entities with send-to-ERP.
                        Entities lanraVoEnt = new Entities(Classes.Ayarlar.EntityConnectionString());
                        List<int> idListesi = null;
                        // Grid rows are read on the UI thread; idListesi is used on the next line,
                        // so this relies on the lambda having run by then.
                        this.ArayuzdeCalistir(() => { idListesi = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).Select(x => (int)x.Cells["Id"].Value).ToList(); });
                        List<eF_Gonderilen_Faturalar> gonFaturalar = null;
                        // Selected rows take priority; with nothing selected, the fallback query
                        // below is used.
                        if (idListesi != null && idListesi.Count() > 0)
                        {
                            gonFaturalar = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => idListesi.Contains(c.Id)).ToList();
                        }
                        else
                        {
                            // The fallback picks the session company's active eMM records added
                            // within 60 days of the database date whose flag is still 0 or null.
                            var TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                                gonFaturalar = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Urun_Id == (int)UrunTipleri.eMM && c.Durum_Kodu == (int)DurumKodu.Aktif && c.Eklenme_Tarihi >= TwoMonth && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0).ToList();
                        }
                        // One DBHelper serves all invoices; only its eMM record and query text
                        // change per item.
                        DBHelper dbH = new DBHelper();
                        dbH.lanraVoEnt = lanraVoEnt;
                        dbH.baglantiTipi = Ayarlar.EmmErpBaglantiTipi;
                        dbH.connectionString = Ayarlar.ErpEmmSQLConnectionString();
                        foreach (var item in gonFaturalar)
                        {
                            try
                            {
                                i++;
                                dbH.eMM = item;
                                dbH.sorgu = dbH.eMMFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                                // Only a query that affects at least one row sets the flag to 1; a
                                // result of 0 leaves it 0, so the invoice is picked up again next
                                // time.
                                if (dbH.ErpExecuteNonQuery() > 0)
                                {
                                    if (Ayarlar.EmmFaturaNumaralariniKonnektorAyarlasin && !String.IsNullOrEmpty(Ayarlar.EmmErpFaturaNumarasiCekmeSorgusu))
                                    {
                                        // The placeholders are filled from settings and the
                                        // invoice's ERP id; the ERP number is stored only if the
                                        // returned value equals series + sequence exactly, e.g.
                                        // "EMM" + "000000001" must come back as "EMM000000001".
                                        dbH.sorgu = Ayarlar.EmmErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EmmFirmaKodu).Replace("#DonemKodu#", Ayarlar.EmmDonemKodu).Replace("#ErpFaturaId#", item.Erp_Fatura_Id);
                                        var faturaNumarasi = dbH.ErpExecuteScalar();
                                        if (faturaNumarasi != null)
                                        {
                                            if (faturaNumarasi.ToString() == item.Fatura_Seri_No + item.Fatura_Sira_No)
                                            {
                                                item.Erp_Fatura_No = item.Fatura_Seri_No + item.Fatura_Sira_No;
                                            }
                                        }
                                    }
                                    item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                }
                                else
                                {
                                    item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failing invoice is flagged 0 and logged, and the loop moves on
                                // to the next one.
                                if (item != null)
                                {
                                    item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                                }
                            }
                            // Changes are saved after every invoice, so finished items keep their
                            // flag even if a later one throws.
                            lanraVoEnt.SaveChanges();
                            this.ArayuzdeCalistir(() =>
                            {
                                // Integer percentage: after 3 of 8 invoices, 300 / 8 gives 37.
                                lblBilgilendirme.Text = "%" + (i * 100 / gonFaturalar.Count).ToString();
                                progressBar.Value = (i * 100 / gonFaturalar.Count);
                            });
                        }
                        // Runs even when the list was empty and the loop did nothing, so the label
                        // always ends at 100 percent.
                        this.ArayuzdeCalistir(() =>
                        {
                            lblBilgilendirme.Text = "%100 işlem tamamlandı";
                            progressBar.Value = 100;
                        });
                    }
                    catch (Exception ex)
                    {

                        // Errors in the search or loop are logged here rather than rethrown, so
                        // the button is still re-enabled on the next line.
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                    ErpDurumGuncelleButonuAktiflestirme(true);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                }
            }
        }
        #endregion
        #region Form Tasarım Kodları
        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the single docked grid and picks which of its action buttons and menu items this
        /// list shows, among them the send-to-ERP item and the ERP status button.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucGonderilenFatura = new ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.ucGonderilenFatura.BelgeListesiTipi = ListeTipleri.EmmGonderilenListe;
            this.ucGonderilenFatura.Dock = DockStyle.Fill;
            this.ucGonderilenFatura.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenFatura.Margin = new Padding(2);
            this.ucGonderilenFatura.Name = "ucGonderilenFatura";
            this.ucGonderilenFatura.ShowApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowCancelDocumentContextMenuItem = ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowCancelDocumentSplitButtonItem = ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowDigerIslemlerSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowDuzenleApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowErpDurumGuncelleButton = true;
            this.ucGonderilenFatura.ShowIrsaliyedenErpyeAktarSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowKabulApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowKayitlariGuncelleButton = true;
            this.ucGonderilenFatura.ShowOkunduSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowOkunmadiSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenFatura.ShowProcessButton = true;
            this.ucGonderilenFatura.ShowRedApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowRemoveFromArchiveSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowSendDocumentResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowSendToArchiveSplitButtonItem = ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowSendToErpSplitButtonItem = ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowSilApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowYenidenGonderButton = true;
            this.ucGonderilenFatura.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenFatura.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenFatura);
            this.KeyPreview = true;
            this.Name = "frmEmmGonderilenListe";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Gönderilen Müstahsil Makbuzlar";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
