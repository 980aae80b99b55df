using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.eArsivService;
using selveLin.eFaturaService;
using selveLin.eSMMService;
using LanraVo;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace selveLin.Tools
{
    public partial class ucCommonGrid : UserControl
    {
        #region Buttons Hover mouse move leave Event

        /// <summary>
        /// Hover handlers for the toolbar buttons share two colour fields: MouseMove applies the
        /// move colour and a hand cursor, and MouseLeave restores the leave colour. The cursor is
        /// not reset on leave.
        /// </summary>
        private void btnIslemler_MouseMove(object s, MouseEventArgs e)
        {
            btnIslemler.BackColor = move;
            btnIslemler.Cursor = Cursors.Hand;
        }

        private void btnKayitlariGuncelle_MouseMove(object s, MouseEventArgs e)
        {
            btnKayitlariGuncelle.BackColor = move;
            btnKayitlariGuncelle.Cursor = Cursors.Hand;
        }

        private void btnSayfayiYenile_MouseMove(object s, MouseEventArgs e)
        {
            btnSayfayiYenile.BackColor = move;
            btnSayfayiYenile.Cursor = Cursors.Hand;
        }

        private void btnGorunumuKaydet_MouseMove(object s, MouseEventArgs e)
        {
            btnGorunumuKaydet.BackColor = move;
            btnGorunumuKaydet.Cursor = Cursors.Hand;
        }

        private void btnYenidenGonder_MouseMove(object s, MouseEventArgs e)
        {
            btnYenidenGonder.BackColor = move;
            btnYenidenGonder.Cursor = Cursors.Hand;
        }

        private void btnErpDurumGuncelle_MouseMove(object s, MouseEventArgs e)
        {
            btnErpDurumGuncelle.BackColor = move;
            btnErpDurumGuncelle.Cursor = Cursors.Hand;
        }

        private void btnIslemler_MouseLeave(object s, EventArgs e)
        {
            btnIslemler.BackColor = leave;
        }

        private void btnKayitlariGuncelle_MouseLeave(object s, EventArgs e)
        {
            btnKayitlariGuncelle.BackColor = leave;
        }

        private void btnSayfayiYenile_MouseLeave(object s, EventArgs e)
        {
            btnSayfayiYenile.BackColor = leave;
        }

        private void btnGorunumuKaydet_MouseLeave(object s, EventArgs e)
        {
            btnGorunumuKaydet.BackColor = leave;
        }

        private void btnYenidenGonder_MouseLeave(object s, EventArgs e)
        {
            btnYenidenGonder.BackColor = leave;
        }

        private void btnErpDurumGuncelle_MouseLeave(object s, EventArgs e)
        {
            btnErpDurumGuncelle.BackColor = leave;
        }

        #endregion Buttons Hover mouse move leave Event

        #region Grid'e veri getiren method

        /// <summary>
        /// Rebuilds the grid for the document type chosen in islemTuruCmbBox. The context menu, the
        /// column set and the row query all branch on the combo's display text, so renaming a combo
        /// item changes all three.
        /// </summary>
        private void GridiDoldur()
        {
            // The resend worker threads call this method, so a call made off the UI thread is
            // re-run on the UI thread through Invoke. Invoke blocks, so the worker waits until the
            // grid has been refilled.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    MethodInvoker invoker = (() => GridiDoldur());
                    Invoke(invoker);
                }));
            }
            else
            {
                // Context menu labels and irsaliyeIptal's enabled state follow the selected type.
                // Only the final else branch re-enables irsaliyeIptal. The eSMM Giden and
                // eIrsaliye Giden branches leave it as the previous selection set it.
                if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Gelen")
                {
                    foreach (ToolStripItem item in cmCommonGrid.Items)
                    {
                        if (item.Name == "irsaliyeIptal")
                        {
                            item.Enabled = false;
                        }
                    }
                }
                else if (islemTuruCmbBox.ComboBoxElement.Text == "eArchive")
                {
                    foreach (ToolStripItem item in cmCommonGrid.Items)
                    {
                        if (item.Name =="eFaturaGidenSilGonderilecek")
                        {
                            item.Text = "eArchive Göndermeden sil";
                        }
                        else if (item.Name == "eFaturaGidenSilTumu")
                        {
                            item.Text = "eArchive Tümünü Sil";
                        }
                        else if (item.Name == "irsaliyeIptal")
                        {
                            item.Enabled = false;
                        }
                    }
                }
                else if (islemTuruCmbBox.ComboBoxElement.Text == "eSMM Giden")
                {
                    foreach (ToolStripItem item in cmCommonGrid.Items)
                    {
                        if (item.Name == "eFaturaGidenSilGonderilecek")
                        {
                            item.Text = "eSMM Giden Sil";
                        }
                        else if (item.Name == "eFaturaGidenSilTumu")
                        {
                            item.Text = "eSMM Gelenlerin Tümünü Sil";
                        }
                    }
                }
                else if (islemTuruCmbBox.ComboBoxElement.Text == "eIrsaliye Giden")
                {
                    foreach (ToolStripItem item in cmCommonGrid.Items)
                    {
                        if (item.Name == "eFaturaGidenSilGonderilecek")
                        {
                            item.Text = "Gönderilecek eIrsaliye Sil";
                        }
                        else if (item.Name == "eFaturaGidenSilTumu")
                        {
                            item.Text = "eIrsaliye Tümünü Sil";
                        }
                    }
                }
                else
                {
                    foreach (ToolStripItem item in cmCommonGrid.Items)
                    {
                        if (item.Name == "eFaturaGidenSilGonderilecek")
                        {
                            item.Text = "Gönderilecek eFatura Sil";
                        }
                        else if (item.Name == "eFaturaGidenSilTumu")
                        {
                            item.Text = "eFatura Gelenlerin Tümünü Sil";
                        }
                        else if (item.Name == "irsaliyeIptal")
                        {
                            item.Enabled = true;
                        }
                    }
                }

                #region tablo oluştur

                // The table is rebuilt on every call. Its name and column names must match what
                // the row fill below writes, or the indexer assignment throws.
                DataTable Result = new DataTable();
                Result.TableName = "Table";
                Result.Columns.Add("Id", typeof(int));
                Result.Columns.Add("Kaydedilme_Tarihi", typeof(string));
                Result.Columns.Add("Fatura_Seri_No", typeof(string));
                Result.Columns.Add("Fatura_Sira_No", typeof(string));

                Result.Columns.Add("Fatura_Tarihi", typeof(string));
                Result.Columns.Add("Irsaliye_Seri_No", typeof(string));
                Result.Columns.Add("Irsaliye_Sira_No", typeof(string));
                Result.Columns.Add("Irsaliye_Tarihi", typeof(string));

                Result.Columns.Add("Senaryo", typeof(string));
                Result.Columns.Add("Fatura_Tipi", typeof(string));
                Result.Columns.Add("Para_Birimi", typeof(string));

                Result.Columns.Add("Vkn_Tckn", typeof(string));
                Result.Columns.Add("Unvan_Adi", typeof(string));
                Result.Columns.Add("Ettn_Numarasi", typeof(string));

                Result.Columns.Add("Vergi_Haric_Tutar", typeof(double));
                Result.Columns.Add("Kdv_Dahil_Tutar", typeof(double));

                Result.Columns.Add("Stok_Kodu", typeof(string));
                Result.Columns.Add("Stok_Adi", typeof(string));
                Result.Columns.Add("Stok_Miktari", typeof(double));
                // Columns 20, 21 and 23 differ by type. eFatura Gelen gets acceptance and
                // rejection fields, and the other listed types get sending status fields. Keep
                // these branches in step with the matching assignments in the row loop.
                if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Gelen")
                    Result.Columns.Add("Kabul_Red_Durum_Kodu", typeof(string));
                else if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Giden")
                    Result.Columns.Add("Kabul_Red_Durum_Kodu", typeof(string));
                else if (islemTuruCmbBox.ComboBoxElement.Text == "eArchive")
                    Result.Columns.Add("Kabul_Red_Durum_Kodu", typeof(string));
                else if (islemTuruCmbBox.ComboBoxElement.Text == "eSMM Giden")
                    Result.Columns.Add("Kabul_Red_Durum_Kodu", typeof(string));

                if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Gelen")
                    Result.Columns.Add("Kabul_Red_Aciklamasi", typeof(string));
                else if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Giden")
                    Result.Columns.Add("Gonderilme_Durum_Kodu", typeof(string));
                else if (islemTuruCmbBox.ComboBoxElement.Text == "eArchive")
                    Result.Columns.Add("Gonderilme_Durum_Kodu", typeof(string));
                else if (islemTuruCmbBox.ComboBoxElement.Text == "eSMM Giden")
                    Result.Columns.Add("Gonderilme_Durum_Kodu", typeof(string));

                Result.Columns.Add("Olusturan_Kullanici", typeof(string));
                Result.Columns.Add("Olusturan_Kullanici_Ettn", typeof(string));
                Result.Columns.Add("Urun_Adi", typeof(string));

                if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Gelen")
                    Result.Columns.Add("Kabul_Red_Tarihi", typeof(string));
                else if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Giden")
                    Result.Columns.Add("Gonderilme_Durum_Aciklamasi", typeof(string));
                else if (islemTuruCmbBox.ComboBoxElement.Text == "eArchive")
                    Result.Columns.Add("Gonderilme_Durum_Aciklamasi", typeof(string));
                else if (islemTuruCmbBox.ComboBoxElement.Text == "eSMM Giden")
                    Result.Columns.Add("Gonderilme_Durum_Aciklamasi", typeof(string));

                Result.Columns.Add("Gonderilme_Tarihi", typeof(string));

                // Country code and customs number exist only for eFatura Gelen. The row loop fills
                // them under the same condition.
                if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Gelen")
                {
                    Result.Columns.Add("Ulke_Kodu", typeof(string));
                    Result.Columns.Add("GumrukNo", typeof(string));
                }

                Result.Columns.Add("Adres", typeof(string));
                Result.Columns.Add("Irsaliye_Notu", typeof(string));

                #endregion tablo oluştur

                #region datatable

                try
                {
                    // A short-lived context is used only for reading. It is disposed before the
                    // grid is touched.
                    using (Entities context = new Entities(Ayarlar.EntityConnectionString("")))
                    {
                        IQueryable<eF_Gonderilen_Faturalar> rows = null;
                        // Each type maps to a fixed set of Urun_Id values. eArchive records
                        // (Urun_Id 6) also appear under eFatura Gelen, and any type not named here
                        // falls to the Urun_Id 1 or 9 query.
                        if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Gelen")
                        {
                            rows = context.eF_Gonderilen_Faturalar.Where(c => c.Urun_Id == 2 || c.Urun_Id == 5 || c.Urun_Id == 6);
                        }
                        else if (islemTuruCmbBox.ComboBoxElement.Text == "eArchive")
                        {
                            rows = context.eF_Gonderilen_Faturalar.Where(c => c.Urun_Id == 6);
                        }
                        else if (islemTuruCmbBox.ComboBoxElement.Text == "eSMM Giden")
                        {
                            rows = context.eF_Gonderilen_Faturalar.Where(c => c.Urun_Id == 8);
                        }
                        else
                        {
                            rows = context.eF_Gonderilen_Faturalar.Where(c => c.Urun_Id == 1 || c.Urun_Id == 9);
                        }
                        // Enumerating the IQueryable runs the query. Reading row.eF_Urunler inside
                        // the loop loads the related product per row while the context is still
                        // open.
                        foreach (eF_Gonderilen_Faturalar row in rows)
                        {
                            DataRow dr = Result.NewRow();
                            dr["Id"] = row.Id;
                            // Dates are stored as strings, so grid sorting on these columns is
                            // textual and uses the current culture's format.
                            dr["Kaydedilme_Tarihi"] = row.Kaydedilme_Tarihi.ToString();
                            dr["Fatura_Seri_No"] = row.Fatura_Seri_No;
                            dr["Fatura_Sira_No"] = row.Fatura_Sira_No;

                            dr["Fatura_Tarihi"] = row.Fatura_Tarihi.ToString();
                            dr["Irsaliye_Seri_No"] = row.Irsaliye_Seri_No;
                            dr["Irsaliye_Sira_No"] = row.Irsaliye_Sira_No;
                            dr["Irsaliye_Tarihi"] = row.Irsaliye_Tarihi.ToString();

                            dr["Senaryo"] = row.Senaryo;
                            dr["Fatura_Tipi"] = row.Fatura_Tipi;
                            dr["Para_Birimi"] = row.Para_Birimi;

                            dr["Vkn_Tckn"] = row.Vkn_Tckn;
                            dr["Unvan_Adi"] = row.Unvan_Adi;
                            dr["Ettn_Numarasi"] = row.Ettn_Numarasi;

                            dr["Vergi_Haric_Tutar"] = row.Vergi_Haric_Tutar;
                            dr["Kdv_Dahil_Tutar"] = row.Kdv_Dahil_Tutar;

                            dr["Stok_Kodu"] = row.Stok_Kodu;
                            dr["Stok_Adi"] = row.Stok_Adi;
                            dr["Stok_Miktari"] = row.Stok_Miktari;
                            dr["Kabul_Red_Durum_Kodu"] = row.Kabul_Red_Durum_Kodu;

                            if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Gelen")
                                dr["Kabul_Red_Aciklamasi"] = row.Kabul_Red_Aciklamasi;
                            else if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Giden")
                                dr["Gonderilme_Durum_Kodu"] = row.Gonderilme_Durum_Kodu;
                            else if (islemTuruCmbBox.ComboBoxElement.Text == "eArchive")
                                dr["Gonderilme_Durum_Kodu"] = row.Gonderilme_Durum_Kodu;
                            else if (islemTuruCmbBox.ComboBoxElement.Text == "eSMM Giden")
                                dr["Gonderilme_Durum_Kodu"] = row.Gonderilme_Durum_Kodu;

                            dr["Olusturan_Kullanici"] = row.Olusturan_Kullanici;
                            dr["Olusturan_Kullanici_Ettn"] = row.Olusturan_Kullanici_Ettn;
                            dr["Urun_Adi"] = row.eF_Urunler.Urun_Adi;

                            if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Gelen")
                                dr["Kabul_Red_Tarihi"] = row.Kabul_Red_Tarihi.ToString();
                            else if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Giden")
                                dr["Gonderilme_Durum_Aciklamasi"] = row.Gonderilme_Durum_Aciklamasi;
                            else if (islemTuruCmbBox.ComboBoxElement.Text == "eArchive")
                                dr["Gonderilme_Durum_Aciklamasi"] = row.Gonderilme_Durum_Aciklamasi;
                            else if (islemTuruCmbBox.ComboBoxElement.Text == "eSMM Giden")
                                dr["Gonderilme_Durum_Aciklamasi"] = row.Gonderilme_Durum_Aciklamasi;

                            dr["Gonderilme_Tarihi"] = row.Gonderilme_Tarihi.ToString();

                            if (islemTuruCmbBox.ComboBoxElement.Text == "eFatura Gelen")
                            {
                                dr["Ulke_Kodu"] = row.Ulke_Kodu;
                                dr["GumrukNo"] = row.GumrukNo;
                            }

                            dr["Adres"] = row.Adres;
                            dr["Irsaliye_Notu"] = row.Irsaliye_Notu;

                            Result.Rows.Add(dr);
                        }
                    }
                }
                catch (Exception ex)
                {
                }

                #endregion datatable

                #region Gride verileri doldur

                // On the first load the new table becomes the data source. After that, the
                // existing bound table is cleared and the new rows are merged in, so the grid
                // keeps the same DataTable instance.
                gvListe.BeginUpdate();
                // DataTable.Merge adds missing columns by default. Columns added for an earlier
                // type therefore stay in the bound table after switching type, and they hold empty
                // values.
                if (gvListe.DataSource == null)
                {
                    gvListe.DataSource = Result;
                }
                else
                {
                    ((DataTable)gvListe.DataSource).Rows.Clear();
                    ((DataTable)gvListe.DataSource).Merge(Result);
                }
                // Column widths are refitted while updates are suspended, so the grid repaints
                // once at EndUpdate.
                gvListe.MasterTemplate.BestFitColumns();
                gvListe.EndUpdate();

                #endregion Gride verileri doldur
            }
        }

        #endregion Grid'e veri getiren method

        #region Yeniden Gönder Eve

        /// <summary>
        /// Resends the checked records in the background. The branch is chosen by combo index (0,
        /// 1, 2 or 4), not by text, so reordering the combo items changes which service is used.
        /// </summary>
        private void yenidenGonderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This guard looks at the grid's SelectedRows. The records actually sent are the rows
            // whose Secili cell is true, which is read in each branch below.
            if (gvListe.SelectedRows.Count == 0)
            {
                MessageBox.Show(Resource.Get("PleaseChooseInvoice"), Resource.Get("Bilgilendirme"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (islemTuruCmbBox.SelectedIndex == 0)
            {
                // The checked rows are captured on the UI thread before the worker starts. The
                // worker only reads their Id cells.
                List<GridViewRowInfo> kayitlar = (from c in gvListe.Rows where (bool)c.Cells["Secili"].Value == true select c).ToList();
                Thread thrFaturaGonder = new Thread(() =>
                {
                    #region métot

                    // Everything after this point touches controls from the worker thread. The
                    // whole control is disabled so a second resend cannot start while this one
                    // runs.
                    Control.CheckForIllegalCrossThreadCalls = false;
                    Enabled = false;

                    lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor";
                    pbBilgilendirme.Value = 0;
                    // A fresh context is stored in the lanraVoEnt field for this run. The service
                    // calls and the failure saves below all go through this same context.
                    lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

                    // Records are reloaded by Id from the database. If an Id no longer exists, its
                    // record is skipped, but it still counts in kayitlar.Count.
                    List<int> idListesi = (from x in kayitlar select (int)x.Cells["Id"].Value).ToList<int>();
                    List<eF_Gonderilen_Faturalar> gonderilenFaturalar = (from c in lanraVoEnt.eF_Gonderilen_Faturalar where idListesi.Contains(c.Id) select c).ToList();

                    connectorService connector = null;
                    EarsivWebService earsivService = null;
                    try
                    {
                        // A service client is created only when at least one record needs it:
                        // Urun_Id 1 needs the e-invoice connector and Urun_Id 2 needs the archive
                        // service. If either fails to open, the run stops before any record is
                        // sent.
                        if (gonderilenFaturalar.FirstOrDefault(x => x.Urun_Id == 1) != null)
                            connector = GenelMethodlar.eFaturaServisGetir("", "");

                        if (gonderilenFaturalar.FirstOrDefault(x => x.Urun_Id == 2) != null)
                            earsivService = GenelMethodlar.eArsivServisGetir();
                    }
                    catch (Exception ex)
                    {
                        Enabled = true;
                        lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!";
                        Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex);
                        return;
                    }

                    lblBilgilendirme.Text = "İşlem başlıyor";
                    try
                    {
                        int i = 0;
                        // In this branch only Urun_Id 1 and 2 are sent. Records with other Urun_Id
                        // values do nothing, but they still advance the progress counter.
                        foreach (eF_Gonderilen_Faturalar kayit in gonderilenFaturalar)
                        {
                            try
                            {
                                i = i + 1;
                                if (kayit.Urun_Id == 1)
                                {
                                    // A record whose status text is exactly its ETTN followed by
                                    // this fixed Turkish suffix is sent fresh from its XML file.
                                    // Every other Urun_Id 1 record goes through the resend call.
                                    // The comparison is exact, so any change to the stored wording
                                    // moves the record to the resend path.
                                    if (kayit.Fatura_Durum_Aciklamasi == kayit.Ettn_Numarasi + " nolu yerelden alınan belge bulunamadı.")
                                    {
                                        // File.ReadAllBytes throws if the path is missing. That
                                        // failure is recorded on the record like any service
                                        // error.
                                        string xmlDosyaYolu = FaturaXmlDosyaYolunuGetir(kayit);
                                        BelgeleriGonder.eFaturaGonder(lanraVoEnt, connector, kayit, File.ReadAllBytes(xmlDosyaYolu));
                                    }
                                    else
                                    {
                                        BelgeleriGonder.eFaturaYenidenGonder(lanraVoEnt, connector, kayit);
                                    }
                                }
                                else if (kayit.Urun_Id == 2)
                                {
                                    string xmlDosyaYolu = FaturaXmlDosyaYolunuGetir(kayit);
                                    BelgeleriGonder.eArsivFaturaGonder(lanraVoEnt, earsivService, kayit, File.ReadAllBytes(xmlDosyaYolu));
                                }          
                            }
                            catch (Exception ex)
                            {
                                // On failure the envelope fields are cleared, the exception
                                // message becomes the status text, and status code 32 is set. The
                                // record is saved at once, so each failure is persisted even if a
                                // later record fails as well.
                                kayit.Zarf_Numarasi = null;
                                kayit.Zarf_Eklenme_Tarihi = null;
                                kayit.Zarf_Gib_Sonuc_Kodu = null;
                                kayit.Zarf_Gib_Sonuc_Aciklamasi = null;

                                kayit.Fatura_Durum_Aciklamasi = ex.Message;
                                kayit.Gonderilme_Durum_Kodu = 32;
                                lanraVoEnt.SaveChanges();
                                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                            }
                            // Progress is the integer percentage of processed records over checked
                            // rows. For example, with 3 rows it shows 33, 66, then 100. The value
                            // is always within 0–100 as long as the loop covers no more records
                            // than were checked.
                            lblBilgilendirme.Text = "%" + (i * 100 / kayitlar.Count).ToString();
                            pbBilgilendirme.Value = i * 100 / kayitlar.Count;
                        }
                        // After the loop the bar is forced to 100, even when skipped or missing
                        // records kept the computed value lower.
                        lblBilgilendirme.Text = "%100 işlem tamamlandı";
                        pbBilgilendirme.Value = 100;
                        // The grid is refilled before the control is re-enabled, so the new
                        // statuses are visible when the user regains input.
                        GridiDoldur();
                        Enabled = true;
                        MessageBox.Show("Yeniden fatura gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Enabled = true;
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }

                    #endregion métot
                });
                thrFaturaGonder.Start();
            }
            else if (islemTuruCmbBox.SelectedIndex == 1)
            {
                List<GridViewRowInfo> kayitlar = (from c in gvListe.Rows where (bool)c.Cells["Secili"].Value == true select c).ToList();
                Thread thrFaturaGonder = new Thread(() =>
                {
                    #region métot

                    Control.CheckForIllegalCrossThreadCalls = false;
                    Enabled = false;

                    lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor";
                    pbBilgilendirme.Value = 0;
                    lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

                    List<int> idListesi = (from x in kayitlar select (int)x.Cells["Id"].Value).ToList<int>();
                    List<eF_Gonderilen_Faturalar> kayitlistesi = (from c in lanraVoEnt.eF_Gonderilen_Faturalar where idListesi.Contains(c.Id) select c).ToList();

                    eFaturaService.connectorService connector = null;
                    try
                    {
                        // The connector is opened unconditionally here. A connection failure
                        // aborts the run before any record is touched.
                        connector = GenelMethodlar.eFaturaServisGetir("", "");
                    }
                    catch (Exception ex)
                    {
                        Enabled = true;
                        lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!"; ;
                        Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex);
                        return;
                    }
                    lblBilgilendirme.Text = "İşlem başlıyor";

                    try
                    {
                        int i = 0;
                        foreach (eF_Gonderilen_Faturalar kayit in kayitlistesi)
                        {
                            try
                            {
                                i = i + 1;
                                if (kayit.Fatura_Durum_Aciklamasi == kayit.Ettn_Numarasi + " nolu yerelden alınan belge bulunamadı.")
                                {
                                    string xmlDosyaYolu = FaturaXmlDosyaYolunuGetir(kayit);
                                    BelgeleriGonder.eFaturaGonder(lanraVoEnt, connector, kayit, File.ReadAllBytes(xmlDosyaYolu));
                                }
                                else
                                {
                                    BelgeleriGonder.eFaturaYenidenGonder(lanraVoEnt, connector, kayit);
                                }
                            }
                            catch (Exception ex)
                            {
                                kayit.Zarf_Numarasi = null;
                                kayit.Zarf_Eklenme_Tarihi = null;
                                kayit.Zarf_Gib_Sonuc_Kodu = null;
                                kayit.Zarf_Gib_Sonuc_Aciklamasi = null;

                                kayit.Fatura_Durum_Aciklamasi = ex.Message;
                                kayit.Gonderilme_Durum_Kodu = 32;
                                lanraVoEnt.SaveChanges();
                                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                            }
                            lblBilgilendirme.Text = "%" + (i * 100 / kayitlar.Count).ToString();
                            pbBilgilendirme.Value = i * 100 / kayitlar.Count;
                        }
                        lblBilgilendirme.Text = "%100 işlem tamamlandı";
                        pbBilgilendirme.Value = 100;
                        GridiDoldur();
                        Enabled = true;
                        MessageBox.Show("Yeniden fatura gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Enabled = true;
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                    #endregion métot
                });
                thrFaturaGonder.Start();
            }
            else if (islemTuruCmbBox.SelectedIndex == 2)
            {
                List<GridViewRowInfo> kayitlar = (from c in gvListe.Rows where (bool)c.Cells["Secili"].Value == true select c).ToList();
                Thread thrFaturaGonder = new Thread(() =>
                {
                    #region métot

                    Control.CheckForIllegalCrossThreadCalls = false;
                    Enabled = false;

                    lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor";
                    pbBilgilendirme.Value = 0;
                    lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

                    List<int> idListesi = (from x in kayitlar select (int)x.Cells["Id"].Value).ToList<int>();
                    List<eF_Gonderilen_Faturalar> kayitlistesi = (from c in lanraVoEnt.eF_Gonderilen_Faturalar where idListesi.Contains(c.Id) select c).ToList();

                    EarsivWebService earsivService = null;
                    try
                    {
                        earsivService = GenelMethodlar.eArsivServisGetir();
                    }
                    catch (Exception ex)
                    {
                        Enabled = true;
                        lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!";
                        Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex);
                        return;
                    }
                    lblBilgilendirme.Text = "İşlem başlıyor";
                    try
                    {
                        int i = 0;
                        foreach (eF_Gonderilen_Faturalar kayit in kayitlistesi)
                        {
                            try
                            {
                                i = i + 1;
                                string xmlDosyaYolu = FaturaXmlDosyaYolunuGetir(kayit);
                                BelgeleriGonder.eArsivFaturaGonder(lanraVoEnt, earsivService, kayit, File.ReadAllBytes(xmlDosyaYolu));
                            }
                            catch (Exception ex)
                            {
                                kayit.Fatura_Durum_Aciklamasi = ex.Message;
                                kayit.Gonderilme_Durum_Kodu = 32;
                                lanraVoEnt.SaveChanges();
                                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                            }
                            lblBilgilendirme.Text = "%" + (i * 100 / kayitlar.Count).ToString();
                            pbBilgilendirme.Value = i * 100 / kayitlar.Count;
                        }
                        lblBilgilendirme.Text = "%100 işlem tamamlandı";
                        pbBilgilendirme.Value = 100;
                        GridiDoldur();
                        Enabled = true;
                        MessageBox.Show("Yeniden fatura gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Enabled = true;
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                    #endregion métot
                });
                thrFaturaGonder.Start();
            }
            else if (islemTuruCmbBox.SelectedIndex == 4)
            {
                List<GridViewRowInfo> kayitlar = (from c in gvListe.Rows where (bool)c.Cells["Secili"].Value == true select c).ToList();
                Thread thrFaturaGonder = new Thread(() =>
                {
                    #region métot

                    Control.CheckForIllegalCrossThreadCalls = false;
                    Enabled = false;

                    lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor";
                    pbBilgilendirme.Value = 0;
                    lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

                    List<int> idListesi = (from x in kayitlar select (int)x.Cells["Id"].Value).ToList<int>();
                    List<eF_Gonderilen_Faturalar> gonderilenFaturalar = (from c in lanraVoEnt.eF_Gonderilen_Faturalar where idListesi.Contains(c.Id) select c).ToList();

                    SerbestMeslekWebService smmConnector = null;
                    try
                    {
                        smmConnector = GenelMethodlar.eSMMServisGetir();
                    }
                    catch (Exception ex)
                    {
                        Enabled = true;
                        lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!";
                        // On a connection failure, only the log call is marshalled to the UI
                        // thread. The label and Enabled writes above it still run on the worker
                        // thread.
                        if (InvokeRequired)
                        {
                            Invoke(new MethodInvoker(delegate
                            {
                                MethodInvoker invoker = (() => Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex));
                                Invoke(invoker);
                            }));

                        }
                        else
                        {
                            Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex);
                        }
                        return;
                    }

                    lblBilgilendirme.Text = "İşlem başlıyor";
                    try
                    {
                        int i = 0;
                        foreach (eF_Gonderilen_Faturalar kayit in gonderilenFaturalar)
                        {
                            try
                            {
                                i = i + 1;
                                string xmlDosyaYolu = FaturaXmlDosyaYolunuGetir(kayit);
                                BelgeleriGonder.eSMMFaturaGonder(lanraVoEnt, smmConnector, kayit, File.ReadAllBytes(xmlDosyaYolu));
                            }
                            catch (Exception ex)
                            {
                                kayit.Fatura_Durum_Aciklamasi = ex.Message;
                                kayit.Gonderilme_Durum_Kodu = 32;
                                lanraVoEnt.SaveChanges();
                                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                            }
                            lblBilgilendirme.Text = "%" + (i * 100 / kayitlar.Count).ToString();
                            pbBilgilendirme.Value = i * 100 / kayitlar.Count;
                        }
                        lblBilgilendirme.Text = "%100 işlem tamamlandı";
                        pbBilgilendirme.Value = 100;
                        GridiDoldur();
                        Enabled = true;
                        MessageBox.Show("Yeniden makbuz gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        Enabled = true;
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                    #endregion métot
                });
                thrFaturaGonder.Start();
            }
        }
        #endregion
    }
}
