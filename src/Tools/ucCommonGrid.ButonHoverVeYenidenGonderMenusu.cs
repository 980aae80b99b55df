/*
 * Gives the grid's toolbar buttons a hover colour and runs the resend-documents menu command on a
 * background thread. The menu handler picks a branch from islemTuruCmbBox's index: 0, 1, 2 or 4,
 * and any other index starts nothing. It collects the checked rows on the UI thread, and each
 * branch's worker reloads those records from a new Entities context stored in the shared
 * lanraVoEnt field. The worker opens the web service it needs, passes each record to a
 * BelgeleriGonder method, writes any failure back to the record and reports percent progress
 * through ArayuzdeCalistir, then refills the grid and re-enables the control. A failed service
 * connection ends the worker early with the control re-enabled.
 */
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
        /// MouseMove fires repeatedly while the pointer is over a button, so each of these handlers
        /// reassigns the hover colour move and the hand cursor on every event. The six handlers
        /// differ only in the button they touch.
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

        /// <summary>
        /// Only the background is restored to leave. The Hand cursor stays set on the button, where
        /// it only shows while the pointer is over it.
        /// </summary>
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

        #region Yeniden Gönder Eve

        private void yenidenGonderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The guard counts the grid's selected rows, while every branch below sends the rows
            // whose Secili cell is true. With rows selected but none checked, a branch still runs
            // over an empty list and ends at 100% without sending any record.
            if (gvListe.SelectedRows.Count == 0)
            {
                MessageBox.Show(Resource.Get("PleaseChooseInvoice"), Resource.Get("Bilgilendirme"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Index 0 handles a mix of eFatura and eArsiv records in one pass. A record whose
            // Urun_Id matches neither product is passed over but still advances the progress
            // counter.
            if (islemTuruCmbBox.SelectedIndex == 0)
            {
                // The checked rows are captured on the UI thread before the worker starts. The
                // worker only reads their Id cells, through ArayuzdeCalistir.
                List<GridViewRowInfo> kayitlar = (from c in gvListe.Rows where (bool)c.Cells["Secili"].Value == true select c).ToList();
                // The worker is a plain Thread, which is a foreground thread by default, so the
                // process stays alive until the worker finishes.
                Thread thrFaturaGonder = new Thread(() =>
                {
                    #region métot

                    // Control reads and writes below run on the UI thread through
                    // ArayuzdeCalistir; the process-wide cross-thread check is still turned off
                    // here as in the other lists' workers. The whole control is disabled so a
                    // second resend cannot start while this one runs.
                    Control.CheckForIllegalCrossThreadCalls = false;
                    this.ArayuzdeCalistir(() => { Enabled = false; lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor"; pbBilgilendirme.Value = 0; });
                    // A fresh context is stored in the lanraVoEnt field for this run. The service
                    // calls and the failure saves below all go through this same context.
                    lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

                    List<int> idListesi = null;
                    // The query on the next line reads idListesi straight after this call, so it
                    // depends on ArayuzdeCalistir having filled the list before it returns.
                    this.ArayuzdeCalistir(() => idListesi = (from x in kayitlar select (int)x.Cells["Id"].Value).ToList<int>());
                    // Only ids still present in the table come back, in the database's order
                    // rather than the grid's. Entity Framework turns the Contains over a List<int>
                    // into an IN filter in the SQL.
                    List<eF_Gonderilen_Faturalar> gonderilenFaturalar = (from c in lanraVoEnt.eF_Gonderilen_Faturalar where idListesi.Contains(c.Id) select c).ToList();

                    connectorService connector = null;
                    EarsivWebService earsivService = null;
                    try
                    {
                        // Each service is opened only when at least one loaded record needs it. A
                        // run with only eArsiv records never connects to the eFatura service, and
                        // connector stays null.
                        if (gonderilenFaturalar.FirstOrDefault(x => x.Urun_Id == (int)UrunTipleri.eFatura) != null)
                            connector = GenelMethodlar.eFaturaServisGetir("", "");

                        if (gonderilenFaturalar.FirstOrDefault(x => x.Urun_Id == (int)UrunTipleri.eArsiv) != null)
                            earsivService = GenelMethodlar.eArsivServisGetir();
                    }
                    catch (Exception ex)
                    {
                        // Either connection failure aborts the whole run before any record is
                        // touched. The progress bar keeps its 0 value and the label shows the
                        // failure text.
                        this.ArayuzdeCalistir(() => { Enabled = true; lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!"; });
                        Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex);
                        return;
                    }

                    this.ArayuzdeCalistir(() => lblBilgilendirme.Text = "İşlem başlıyor");
                    try
                    {
                        int i = 0;
                        foreach (eF_Gonderilen_Faturalar kayit in gonderilenFaturalar)
                        {
                            try
                            {
                                i = i + 1;
                                if (kayit.Urun_Id == (int)UrunTipleri.eFatura)
                                {
                                    // A record is sent in full from its stored XML file only when
                                    // its status text is exactly the ETTN followed by the fixed
                                    // not-found sentence. For example, ETTN ABC with the
                                    // description "ABC nolu yerelden alınan belge bulunamadı."
                                    // takes this path, and any other text goes to
                                    // eFaturaYenidenGonder.
                                    if (kayit.Fatura_Durum_Aciklamasi == kayit.Ettn_Numarasi + " nolu yerelden alınan belge bulunamadı.")
                                    {
                                        // FaturaXmlDosyaYolunuGetir and File.ReadAllBytes run
                                        // inside the per-record try. A missing or unreadable file
                                        // is therefore stored as that record's failure and does
                                        // not end the run.
                                        string xmlDosyaYolu = FaturaXmlDosyaYolunuGetir(kayit);
                                        BelgeleriGonder.eFaturaGonder(lanraVoEnt, connector, kayit, File.ReadAllBytes(xmlDosyaYolu));
                                    }
                                    else
                                    {
                                        BelgeleriGonder.eFaturaYenidenGonder(lanraVoEnt, connector, kayit);
                                    }
                                }
                                else if (kayit.Urun_Id == (int)UrunTipleri.eArsiv)
                                {
                                    string xmlDosyaYolu = FaturaXmlDosyaYolunuGetir(kayit);
                                    BelgeleriGonder.eArsivFaturaGonder(lanraVoEnt, earsivService, kayit, File.ReadAllBytes(xmlDosyaYolu));
                                }          
                            }
                            catch (Exception ex)
                            {
                                // The envelope number, date and GIB result fields are cleared
                                // before the error text is stored, so the record keeps no envelope
                                // data from an earlier attempt.
                                kayit.Zarf_Numarasi = null;
                                kayit.Zarf_Eklenme_Tarihi = null;
                                kayit.Zarf_Gib_Sonuc_Kodu = null;
                                kayit.Zarf_Gib_Sonuc_Aciklamasi = null;

                                kayit.Fatura_Durum_Aciklamasi = ex.Message;
                                kayit.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                                // Saving happens once per failed record through the shared
                                // context, and it also persists any other pending changes tracked
                                // on that context. If this save throws, the outer catch ends the
                                // loop and the remaining records are not sent.
                                lanraVoEnt.SaveChanges();
                                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                            }
                            // Progress uses integer division over the checked-row count. With 3
                            // rows the bar reads 33, 66 and 100; with 7 rows the first step is
                            // 1*100/7 = 14.
                            this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = "%" + (i * 100 / kayitlar.Count).ToString(); pbBilgilendirme.Value = i * 100 / kayitlar.Count; });
                        }
                        // After the loop the bar is forced to 100, even when skipped or missing
                        // records kept the computed value lower.
                        // The grid is refilled before the control is re-enabled, so the new
                        // statuses are visible when the user regains input.
                        this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = "%100 işlem tamamlandı"; pbBilgilendirme.Value = 100; GridiDoldur(); Enabled = true; });
                        // This MessageBox is shown from the worker thread rather than through
                        // ArayuzdeCalistir, so it has no owner window and blocks only the worker.
                        // The control is already re-enabled at this point.
                        MessageBox.Show("Yeniden fatura gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        // The outer catch covers failures that escape the per-record handling,
                        // such as a failing save inside the inner catch. It only re-enables the
                        // control and logs, and it leaves the progress label and the bar where
                        // they stopped.
                        this.ArayuzdeCalistir(() => Enabled = true);
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }

                    #endregion métot
                });
                thrFaturaGonder.Start();
            }
            else if (islemTuruCmbBox.SelectedIndex == 1)
            {
                // Each row's Secili value is unboxed to bool, so a row whose cell holds null
                // throws here on the UI thread before any worker starts. Index 1 treats every
                // checked record as an eFatura record and always opens the eFatura connector
                // without looking at Urun_Id.
                List<GridViewRowInfo> kayitlar = (from c in gvListe.Rows where (bool)c.Cells["Secili"].Value == true select c).ToList();
                Thread thrFaturaGonder = new Thread(() =>
                {
                    #region métot

                    Control.CheckForIllegalCrossThreadCalls = false;
                    this.ArayuzdeCalistir(() => { Enabled = false; lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor"; pbBilgilendirme.Value = 0; });
                    // As in index 0, the lanraVoEnt field is overwritten for this run, so other
                    // code of the control that reads the field sees this context from now on.
                    lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

                    List<int> idListesi = null;
                    this.ArayuzdeCalistir(() => idListesi = (from x in kayitlar select (int)x.Cells["Id"].Value).ToList<int>());
                    List<eF_Gonderilen_Faturalar> kayitlistesi = (from c in lanraVoEnt.eF_Gonderilen_Faturalar where idListesi.Contains(c.Id) select c).ToList();

                    eFaturaService.connectorService connector = null;
                    try
                    {
                        // This connection is attempted even when no checked record was found,
                        // because this branch does not look at the loaded list first.
                        connector = GenelMethodlar.eFaturaServisGetir("", "");
                    }
                    catch (Exception ex)
                    {
                        this.ArayuzdeCalistir(() => { Enabled = true; lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!"; });
                        Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex);
                        return;
                    }
                    this.ArayuzdeCalistir(() => lblBilgilendirme.Text = "İşlem başlıyor");

                    try
                    {
                        int i = 0;
                        foreach (eF_Gonderilen_Faturalar kayit in kayitlistesi)
                        {
                            try
                            {
                                i = i + 1;
                                // This is the same not-found test as in index 0, but here it
                                // applies to every loaded record whatever its product.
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
                                kayit.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                                lanraVoEnt.SaveChanges();
                                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                            }
                            // The divisor is never zero inside the loop, because the loop only
                            // runs when at least one id was found, and that needs at least one
                            // checked row.
                            this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = "%" + (i * 100 / kayitlar.Count).ToString(); pbBilgilendirme.Value = i * 100 / kayitlar.Count; });
                        }
                        this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = "%100 işlem tamamlandı"; pbBilgilendirme.Value = 100; GridiDoldur(); Enabled = true; });
                        MessageBox.Show("Yeniden fatura gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        this.ArayuzdeCalistir(() => Enabled = true);
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                    #endregion métot
                });
                thrFaturaGonder.Start();
            }
            else if (islemTuruCmbBox.SelectedIndex == 2)
            {
                // Index 2 sends every checked record through the eArsiv service from its XML file.
                // It has no resend-only path, so the status text is not examined.
                List<GridViewRowInfo> kayitlar = (from c in gvListe.Rows where (bool)c.Cells["Secili"].Value == true select c).ToList();
                Thread thrFaturaGonder = new Thread(() =>
                {
                    #region métot

                    Control.CheckForIllegalCrossThreadCalls = false;
                    this.ArayuzdeCalistir(() => { Enabled = false; lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor"; pbBilgilendirme.Value = 0; });
                    lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

                    List<int> idListesi = null;
                    this.ArayuzdeCalistir(() => idListesi = (from x in kayitlar select (int)x.Cells["Id"].Value).ToList<int>());
                    List<eF_Gonderilen_Faturalar> kayitlistesi = (from c in lanraVoEnt.eF_Gonderilen_Faturalar where idListesi.Contains(c.Id) select c).ToList();

                    EarsivWebService earsivService = null;
                    try
                    {
                        earsivService = GenelMethodlar.eArsivServisGetir();
                    }
                    catch (Exception ex)
                    {
                        this.ArayuzdeCalistir(() => { Enabled = true; lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!"; });
                        Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex);
                        return;
                    }
                    this.ArayuzdeCalistir(() => lblBilgilendirme.Text = "İşlem başlıyor");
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
                                // Unlike the eFatura branches, the envelope fields are left as
                                // they were. Only the error text and the send-error status are
                                // written, and then they are saved through the shared context.
                                kayit.Fatura_Durum_Aciklamasi = ex.Message;
                                kayit.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                                lanraVoEnt.SaveChanges();
                                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                            }
                            // The percentage here works the same way as above: 2 checked rows give
                            // 50 and then 100.
                            this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = "%" + (i * 100 / kayitlar.Count).ToString(); pbBilgilendirme.Value = i * 100 / kayitlar.Count; });
                        }
                        this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = "%100 işlem tamamlandı"; pbBilgilendirme.Value = 100; GridiDoldur(); Enabled = true; });
                        MessageBox.Show("Yeniden fatura gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        this.ArayuzdeCalistir(() => Enabled = true);
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                    }
                    #endregion métot
                });
                thrFaturaGonder.Start();
            }
            else if (islemTuruCmbBox.SelectedIndex == 4)
            {
                // Index 4 sends each checked record through the SerbestMeslekWebService connector
                // with eSMMFaturaGonder, again from its stored XML file. Its completion message
                // speaks of receipts instead of invoices.
                List<GridViewRowInfo> kayitlar = (from c in gvListe.Rows where (bool)c.Cells["Secili"].Value == true select c).ToList();
                Thread thrFaturaGonder = new Thread(() =>
                {
                    #region métot

                    Control.CheckForIllegalCrossThreadCalls = false;
                    this.ArayuzdeCalistir(() => { Enabled = false; lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor"; pbBilgilendirme.Value = 0; });
                    lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

                    List<int> idListesi = null;
                    this.ArayuzdeCalistir(() => idListesi = (from x in kayitlar select (int)x.Cells["Id"].Value).ToList<int>());
                    // No product filter is applied, so every checked record found in the table
                    // goes to eSMMFaturaGonder whatever its Urun_Id.
                    List<eF_Gonderilen_Faturalar> gonderilenFaturalar = (from c in lanraVoEnt.eF_Gonderilen_Faturalar where idListesi.Contains(c.Id) select c).ToList();

                    SerbestMeslekWebService smmConnector = null;
                    try
                    {
                        smmConnector = GenelMethodlar.eSMMServisGetir();
                    }
                    catch (Exception ex)
                    {
                        this.ArayuzdeCalistir(() => { Enabled = true; lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!"; });
                        // On a connection failure the error window is shown on the UI thread too.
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

                    this.ArayuzdeCalistir(() => lblBilgilendirme.Text = "İşlem başlıyor");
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
                                // A failed receipt keeps its envelope fields, as in index 2. A
                                // failing save here drops to the outer catch and stops the
                                // remaining records.
                                kayit.Fatura_Durum_Aciklamasi = ex.Message;
                                kayit.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                                lanraVoEnt.SaveChanges();
                                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                            }
                            this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = "%" + (i * 100 / kayitlar.Count).ToString(); pbBilgilendirme.Value = i * 100 / kayitlar.Count; });
                        }
                        // The grid is refilled from the database inside the same UI call that sets
                        // 100%, so the failure texts saved above appear in the refreshed rows.
                        this.ArayuzdeCalistir(() => { lblBilgilendirme.Text = "%100 işlem tamamlandı"; pbBilgilendirme.Value = 100; GridiDoldur(); Enabled = true; });
                        MessageBox.Show("Yeniden makbuz gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        this.ArayuzdeCalistir(() => Enabled = true);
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
