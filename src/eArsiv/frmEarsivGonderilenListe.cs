/*
 * Shows sent e-Archive invoices in a shared grid control and adds ERP actions to it. The
 * constructor sets up the grid and wires the form's handlers. When the ERP setting is Luca, it
 * fills a period dropdown from a local XML file. The send-to-ERP menu item passes the grid to a
 * Luca or Mikrokom transfer. The ERP status update runs on a background task: it queries the ERP
 * for selected or recent invoices, saves a flag per invoice, and reports progress through calls
 * marshalled to the UI thread.
 */
using selveLin.Classes;
using selveLin.ErpClasses;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.eArsiv
{
    public class frmEarsivGonderilenListe : RadForm
    {
        private RadButton btnErpDurumGuncelle;
        selveLin.Tools.ucCommonGrid ucGonderilenFatura;
        /// <summary>
        /// Entity context shared by the send-to-ERP handlers; ErpFaturaDurumlariniGuncelle creates
        /// and uses its own context instead.
        /// </summary>
        private Tools.Entities lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString("", false));
        private System.ComponentModel.IContainer components = null;
        public frmEarsivGonderilenListe()
        {
            // The frm object shows the given message and is disposed when the using block ends.
            // Its SetValues and Hide calls below change or hide it before each warning.
            using (LutfenBekleyiniz frm = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                InitializeComponent();
                // The list type is set on the grid before its EventleriOlustur and FormuHazirla
                // are called, in this order.
                ucGonderilenFatura.BelgeListesiTipi = ListeTipleri.EarsivGonderilenListe;
                ucGonderilenFatura.EventleriOlustur();
                ucGonderilenFatura.FormuHazirla();
                // Looks up controls inside the grid by name, so it runs only after the grid has
                // been prepared.
                EventleriOlustur();

                // Runs after InitializeComponent, so this theme replaces the "ControlDefault"
                // theme set there.
                this.ThemeName = Ayarlar.SilverTheme;
                // Period selection is built only for Luca; for any other ERP the period panel
                // keeps its default visibility.
                if (Ayarlar.EarsivErpAdi == ErpTipleri.Luca.ToString())
                {
                    // An empty firm code stops setup with a warning. The form is still fully
                    // built, but the period list stays unbound.
                    if (!string.IsNullOrEmpty(Ayarlar.EarsivFirmaKodu))
                    {
                        frm.SetValues("Luca dönem bilgileri yükleniyor, lütfen bekleyiniz...");
                        // Nested controls are found by name through the grid's Controls
                        // collections. The as cast yields null if a name does not match.
                        RadPanel pnlDonem = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["pnlDonem"] as RadPanel;
                        pnlDonem.Visible = true;


                        string path = @"C:\Luca_Offline_Yerel\SD.xml";
                        // If the file is missing, the period panel is shown but no data source is
                        // bound, so the send-to-ERP check later asks for a period.
                        if (System.IO.File.Exists(path))
                        {
                            all allLicense = null;
                            using (System.IO.StreamReader sr = new System.IO.StreamReader(path, System.Text.Encoding.Default))
                            {
                                System.Xml.Serialization.XmlSerializer allLicenseSer = new System.Xml.Serialization.XmlSerializer(typeof(all));
                                // Deserializes the whole file into the all type. Its s_sections
                                // hold firm ids, and each section's donems list holds that firm's
                                // periods.
                                allLicense = (all)allLicenseSer.Deserialize(sr);
                                if (allLicense == null)
                                {
                                    frm.Hide();
                                    MessageBox.Show("Şirket bilgilerine ulaşılamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            // The configured firm code must match a section id in the file;
                            // otherwise a warning is shown and setup stops.
                            if (allLicense.s_sections.Select(x => x.id).Contains(Ayarlar.EarsivFirmaKodu))
                            {
                                RadDropDownList drpDonem = pnlDonem.Controls["drpDonem"] as RadDropDownList;
                                drpDonem.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
                                drpDonem.ValueMember = "Id";
                                drpDonem.DisplayMember = "Donem";
                                // Projects the matching firm's periods into Id/Donem pairs and
                                // turns them into a table that the dropdown can bind to.
                                DataTable dtDosyalar = allLicense.s_sections.FirstOrDefault(x => x.id == Ayarlar.EarsivFirmaKodu).donems.Select(x => new { Id = x.id, Donem = x.Name }).CopyToDataTable();
                                var drnew = dtDosyalar.NewRow();
                                drnew["Id"] = -1;
                                drnew["Donem"] = "Dönem Seçiniz...";
                                // Inserts the placeholder at index 0 with Id -1. Both the
                                // account-plan check and the send-to-ERP handler treat index 0 as
                                // "no period chosen".
                                dtDosyalar.Rows.InsertAt(drnew, 0);
                                drpDonem.DataSource = dtDosyalar;



                                drpDonem.SelectedIndexChanged += (s, e) =>
                                {
                                    // For a real period it checks for the account plan file "hp" +
                                    // firm code + period id + ".xml". For example, firm 001 and
                                    // period 5 give C:\Luca_Offline_Yerel\hp0015.xml. It only
                                    // warns; the selection is kept.
                                    if (drpDonem.SelectedIndex > 0 && !System.IO.File.Exists(@"C:\Luca_Offline_Yerel\hp" + Ayarlar.EarsivFirmaKodu + drpDonem.SelectedValue + ".xml"))
                                    {
                                        frm.Hide();
                                        MessageBox.Show("Şirket : " + Ayarlar.EarsivFirmaKodu + "\nDönem : " + drpDonem.SelectedItem.Text + "\n\nBilgilerine sahip hesap planı bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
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

        private void EventleriOlustur()
        {
            // Kept in a field because ErpDurumGuncelleButonuAktiflestirme and
            // ErpFaturaDurumlariniGuncelle read and toggle it later.
            btnErpDurumGuncelle = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["btnErpDurumGuncelle"] as RadButton;
            btnErpDurumGuncelle.Click += (s, e) =>
            {
                ErpDurumGuncelle();
            };

            RadGridView gvDocumentList = ucGonderilenFatura.Controls["gvListe"] as RadGridView;
            RadSplitButton btnIslemler = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            RadMenuItem rmiSendToErp = btnIslemler.Items["rmiSendToErp"] as RadMenuItem;
            // Clears the item's existing shortcuts so that Ctrl+S is the only one that triggers
            // the transfer.
            rmiSendToErp.Shortcuts.Clear();
            rmiSendToErp.Shortcuts.Add(new Telerik.WinControls.RadShortcut(Keys.Control, Keys.S));
            rmiSendToErp.Click += (s, e) =>
            {
                // With ERP transfer turned off in settings, nothing is sent for any ERP type.
                if (!Ayarlar.EarsivlerinErpyeAktarilmasiAktifMi)
                {
                    MessageBox.Show("Erpye aktarılma ayarı kapalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Ayarlar.EarsivErpAdi == ErpTipleri.Luca.ToString())
                {
                    RadDropDownList drpDonem = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["pnlDonem"].Controls["drpDonem"] as RadDropDownList;
                    // Refuses to send when no period list is bound or empty, or when the
                    // placeholder row is still selected.
                    if (drpDonem.DataSource == null || drpDonem.Items == null || drpDonem.Items.Count == 0 || drpDonem.SelectedIndex == 0)
                    {
                        MessageBox.Show("Dönem Seçmelisiniz!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    Luca luca = new Luca();
                    // The selected period Id, taken from the table's Id column, is passed as text
                    // to the Luca transfer.
                    luca.SatisMuhasebeFisleriniAktar(ucGonderilenFatura, lanraVoEnt, this, gvDocumentList, drpDonem.SelectedValue.ToString(), UrunTipleri.eArsiv);
                    return;
                }
                if (Ayarlar.EarsivErpAdi == ErpTipleri.Mikrokom.ToString())
                {
                    Mikrokom mikrokom = new Mikrokom();
                    // Mikrokom needs no period; a fixed document-type label is passed instead.
                    mikrokom.SatisMuhasebeFisleriniAktar(ucGonderilenFatura, lanraVoEnt, this, gvDocumentList, "E-ARSIV FATURA", UrunTipleri.eArsiv);
                    return;
                }
                // ERP types other than Luca and Mikrokom only get this information message.
                MessageBox.Show("Erp gönderim fonksiyonu henüz tamamlanmamıştır.", Resource.Get("Info"),
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            // The progress bar and label are made visible here because the status update writes
            // its progress to them.
            ProgressBar pbBilgilendirme = ucGonderilenFatura.Controls["pbBilgilendirme"] as ProgressBar;
            pbBilgilendirme.Visible = true;
            RadLabel lblBilgilendirme = ucGonderilenFatura.Controls["lblBilgilendirme"] as RadLabel;
            lblBilgilendirme.Visible = true;
        }
        private void ErpDurumGuncelle()
        {
            // Nothing starts unless the user answers Yes.
            if (MessageBox.Show("Erp'de fatura durumları güncellenecek\nemin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The update runs on a task so the form stays responsive. The grid refill is
                // passed to the UI thread, and the completion message runs on that same task.
                Task.Factory.StartNew(new Action(() =>
                {
                    Control.CheckForIllegalCrossThreadCalls = false;
                    ErpFaturaDurumlariniGuncelle();
                    // Invoke blocks until the grid has been refilled on the UI thread, so the
                    // completion message follows the refreshed list.
                    this.Invoke(new MethodInvoker(() => ucGonderilenFatura.GridiDoldur()));
                    MessageBox.Show("Erp'de fatura durumları güncelleme\nişlemi tamamlandı", Resource.Get("Info"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }));
            }
        }
        #region ERPDurumGuncelle
        /// <summary>
        /// If called from a worker thread, it re-invokes itself synchronously on the UI thread,
        /// where the second call takes the else branch. Once the button is disposed, the call does
        /// nothing.
        /// </summary>
        public void ErpDurumGuncelleButonuAktiflestirme(bool IsEnabled)
        {
            if (!btnErpDurumGuncelle.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker method = delegate
                    {
                        ErpDurumGuncelleButonuAktiflestirme(IsEnabled);
                    };
                    this.Invoke(method);
                }
                else
                {
                    btnErpDurumGuncelle.Enabled = IsEnabled;
                }
            }
        }
        /// <summary>
        /// Uses the same marshal-then-return pattern, so the label and progress bar are always set
        /// on the UI thread.
        /// </summary>
        private void BilgilendirmeGuncelle(RadLabel lbl, ProgressBar pb, string text, int value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => BilgilendirmeGuncelle(lbl, pb, text, value)));
                return;
            }
            lbl.Text = text;
            pb.Value = value;
        }
        public void ErpFaturaDurumlariniGuncelle()
        {
            // Does nothing while the button is disabled; the method itself disables it for the
            // length of a run.
            if (btnErpDurumGuncelle.Enabled)
            {
                try
                {
                    ErpDurumGuncelleButonuAktiflestirme(false);
                    RadLabel lblBilgilendirme = ucGonderilenFatura.Controls["lblBilgilendirme"] as RadLabel;
                    ProgressBar pbBilgilendirme = ucGonderilenFatura.Controls["pbBilgilendirme"] as ProgressBar;
                    BilgilendirmeGuncelle(lblBilgilendirme, pbBilgilendirme, "İşlem başlıyor", 0);
                    try
                    {
                        int islemsayisi = 0;
                        Tools.Entities lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString("", false));
                        // Collects the Id of every grid row whose Secili cell is true, so a user
                        // selection takes priority over the default filter.
                        var idListesi = ((RadGridView)ucGonderilenFatura.Controls["gvListe"]).Rows.Where(c => (bool)c.Cells["Secili"].Value).Select(x => (int)x.Cells["Id"].Value).ToList();
                        List<eF_Gonderilen_Faturalar> belgeler = null;
                        if (idListesi != null && idListesi.Count() > 0)
                        {
                            belgeler = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => idListesi.Contains(c.Id)).ToList();
                        }
                        else
                        {
                            // The 60-day window is measured from the database's date, not the
                            // local clock.
                            var TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                            // Fallback set: invoices of the session user's firm, for the e-Archive
                            // product, with status sent to GIB, added in the last 60 days, whose
                            // flag is null or 0.
                            belgeler = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Urun_Id == (int)UrunTipleri.eArsiv &&
                                                                    c.Durum_Kodu == (int)EarsivBelgeDurumlari.GIBeGonderildi && c.Eklenme_Tarihi >= TwoMonth && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0).ToList();
                        }
                        // One helper is set up once with the connection details and reused for
                        // every invoice; only eArsiv and sorgu change per loop.
                        DBHelper dbhelper = new DBHelper();
                        dbhelper.belgeListesiTipi = ucGonderilenFatura.BelgeListesiTipi;
                        dbhelper.lanraVoEnt = lanraVoEnt;
                        dbhelper.baglantiTipi = Ayarlar.EarsivErpBaglantiTipi;
                        dbhelper.connectionString = Ayarlar.ErpEarsivSQLConnectionString("");
                        foreach (var item in belgeler)
                        {
                            try
                            {
                                islemsayisi++;
                                dbhelper.eArsiv = item;
                                dbhelper.sorgu = dbhelper.eArsivFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                                // A positive affected-row count counts as success; zero leaves the
                                // invoice eligible for the next fallback run.
                                int islem = dbhelper.ErpExecuteNonQuery(false);
                                if (islem > 0)
                                {
                                    if (Ayarlar.EarsivFaturaNumaralariniKonnektorAyarlasin && !string.IsNullOrEmpty(Ayarlar.EarsivErpFaturaNumarasiCekmeSorgusu))
                                    {
                                        // Fills the #FirmaKodu#, #DonemKodu# and #ErpFaturaId#
                                        // placeholders in the configured query with this invoice's
                                        // values.
                                        dbhelper.sorgu = Ayarlar.EarsivErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EarsivFirmaKodu).Replace("#DonemKodu#", Ayarlar.EarsivDonemKodu).Replace("#ErpFaturaId#", item.Erp_Fatura_Id);
                                        object IdObj = dbhelper.ErpExecuteScalar();
                                        // The ERP invoice number is copied only when the scalar
                                        // result equals the invoice's own number as text.
                                        if (IdObj != null && IdObj.ToString() == (item.Fatura_Numarasi))
                                            (item.Erp_Fatura_Numarasi) = item.Fatura_Numarasi;
                                    }
                                    // A flag of 1 takes the invoice out of future fallback runs,
                                    // since they only select null or 0.
                                    item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                }
                                else
                                    item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                            }
                            catch (Exception ex)
                            {
                                // A failure on one invoice is logged and its flag set to 0. The
                                // loop then continues with the next invoice.
                                if (item != null)
                                {
                                    item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                                }
                            }
                            // Saving after each invoice keeps the flags already written, even if a
                            // later invoice or save fails.
                            lanraVoEnt.SaveChanges();

                            // Integer percentage of invoices handled. For example, with 3 invoices
                            // the steps are 33, 66 and 100. The loop body only runs when the list
                            // is non-empty, so the divisor is never zero.
                            BilgilendirmeGuncelle(lblBilgilendirme, pbBilgilendirme, "%" + ((islemsayisi * 100) / belgeler.Count).ToString(), (islemsayisi * 100) / belgeler.Count);
                        }
                        BilgilendirmeGuncelle(lblBilgilendirme, pbBilgilendirme, "%100 işlem tamamlandı", 100);
                    }
                    catch (Exception ex)
                    {
                        // Errors while loading or configuring are logged here, so the re-enable
                        // below still runs.
                        Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                    }
                    // Re-enables the button so the next run can pass the Enabled check.
                    ErpDurumGuncelleButonuAktiflestirme(true);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, if one exists, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the grid to fill the form and sets which of its buttons and menu items are shown,
        /// including the ERP status update button and the send-to-ERP item used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucGonderilenFatura = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenFatura
            // 
            this.ucGonderilenFatura.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EarsivGonderilenListe;
            this.ucGonderilenFatura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenFatura.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenFatura.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenFatura.Name = "ucGonderilenFatura";
            this.ucGonderilenFatura.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowErpDurumGuncelleButton = true;
            this.ucGonderilenFatura.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowKayitlariGuncelleButton = true;
            this.ucGonderilenFatura.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenFatura.ShowProcessButton = true;
            this.ucGonderilenFatura.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowYenidenGonderButton = true;
            this.ucGonderilenFatura.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenFatura.TabIndex = 0;
            // 
            // frmEarsivGonderilenListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenFatura);
            this.KeyPreview = true;
            this.Name = "frmEarsivGonderilenListe";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Gönderilen e-Arşiv Faturalar";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
