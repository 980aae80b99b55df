/*
 * Resends selected grid records to web services one at a time, showing progress on a label and
 * progress bar while the control is disabled. Both methods take the same path: read each selected
 * row's Id cell, load the matching entities through a new context stored in lanraVoEnt, get a
 * service client, then pass each record to BelgeleriGonder. A failing record is stamped with the
 * exception message and the GonderimHatasi status and saved at once, so the loop moves on to the
 * next record. When the loop ends, the grid is refilled with GridiDoldur, the control is
 * re-enabled and a message box reports completion.
 */
using selveLin.Classes;
using selveLin.eFaturaService;
using selveLin.eMMService;
using selveLin.eArsivService;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.IO;
using System.Reflection;
using selveLin.Forms;
using Telerik.WinControls.UI.Docking;

namespace selveLin.Tools
{
    public partial class ucCommonGrid : UserControl
    {
        /// <summary>
        /// Resends receipts through the MustahsilWebService client from eMMServisGetir, passing
        /// each record's XML as bytes read from the path FaturaXmlDosyaYolunuGetir returns.
        /// </summary>
        private void MakbuzlariYenidenGonder(List<GridViewRowInfo> kayitlar)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            this.Enabled = false;
            lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor";
            pbBilgilendirme.Value = 0;
            // The context is kept in the field so the records loaded below stay tracked by it, and
            // the SaveChanges calls in the loop persist edits made to them.
            lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));

            // The unboxing cast requires every row's Id cell to hold a boxed int.
            List<int> idListesi = kayitlar.Select(x => (int)x.Cells["Id"].Value).ToList();
            // Contains becomes an IN query; selected ids with no stored row are simply absent from
            // the result.
            List<eF_Gonderilen_Faturalar> faturalar = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => idListesi.Contains(c.Id)).ToList();

            MustahsilWebService servis = null;
            try
            {
                servis = GenelMethodlar.eMMServisGetir();
            }
            catch (Exception ex)
            {
                // Without a service client nothing is sent: the control is re-enabled and the
                // method returns before any record is touched.
                this.Enabled = true;
                lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!";
                if (this.InvokeRequired)
                {
                    // When called off the UI thread, logging is marshalled through Invoke.
                    this.Invoke(new MethodInvoker(() => Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex, false)));
                }
                else
                {
                    Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex, false);
                }
                return;
            }

            lblBilgilendirme.Text = "İşlem başlıyor";
            try
            {
                int sayac = 0;
                foreach (eF_Gonderilen_Faturalar fatura in faturalar)
                {
                    try
                    {
                        sayac++;
                        string dosyaYolu = FaturaXmlDosyaYolunuGetir(fatura);
                        BelgeleriGonder.eMMFaturaGonder(lanraVoEnt, servis, fatura, File.ReadAllBytes(dosyaYolu));
                    }
                    catch (Exception ex)
                    {
                        // The failure reason and error status are saved per record, so earlier
                        // successes stay saved and the loop continues.
                        fatura.Fatura_Durum_Aciklamasi = ex.Message;
                        fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                        lanraVoEnt.SaveChanges();
                        Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                    }
                    // Integer division over the selected row count, so with 3 rows the steps read
                    // 33, 66 and 100.
                    lblBilgilendirme.Text = "%" + (sayac * 100 / kayitlar.Count).ToString();
                    pbBilgilendirme.Value = sayac * 100 / kayitlar.Count;
                }
                // The label and bar are set to 100 after the loop, whatever the last computed
                // percentage was.
                lblBilgilendirme.Text = "%100 işlem tamamlandı";
                pbBilgilendirme.Value = 100;
                GridiDoldur();
                this.Enabled = true;
                MessageBox.Show("Yeniden makbuz gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // Catches errors outside the per-record handling, such as in GridiDoldur, and
                // re-enables the control.
                this.Enabled = true;
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
            }
        }

        /// <summary>
        /// Same flow for waybills, using the connectorService client from eFaturaServisGetir.
        /// </summary>
        private void IrsaliyeleriYenidenGonder(List<GridViewRowInfo> kayitlar)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            this.Enabled = false;
            lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor";
            pbBilgilendirme.Value = 0;
            lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));

            List<int> idListesi = kayitlar.Select(x => (int)x.Cells["Id"].Value).ToList();
            List<eF_Gonderilen_Irsaliyeler> irsaliyeler = lanraVoEnt.eF_Gonderilen_Irsaliyeler.Where(c => idListesi.Contains(c.Id)).ToList();

            connectorService servis = null;
            try
            {
                servis = GenelMethodlar.eFaturaServisGetir("", "");
            }
            catch (Exception ex)
            {
                this.Enabled = true;
                lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!";
                Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex, false);
                return;
            }

            lblBilgilendirme.Text = "İşlem başlıyor";
            try
            {
                int sayac = 0;
                foreach (eF_Gonderilen_Irsaliyeler irsaliye in irsaliyeler)
                {
                    try
                    {
                        sayac++;
                        // A record whose status text exactly equals this message built from its
                        // ETTN is sent again from its local XML file; any other record goes
                        // through eIrsaliyeYenidenGonder without file bytes.
                        if (irsaliye.Irsaliye_Durum_Aciklamasi == irsaliye.Ettn_Numarasi + " nolu yerelden alınan belge bulunamadı.")
                        {
                            string dosyaYolu = IrsaliyeXmlDosyaYolunuGetir(irsaliye);
                            BelgeleriGonder.eIrsaliyeGonder(lanraVoEnt, servis, irsaliye, File.ReadAllBytes(dosyaYolu));
                        }
                        else
                        {
                            BelgeleriGonder.eIrsaliyeYenidenGonder(lanraVoEnt, servis, irsaliye);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The envelope fields are cleared, so the failed record no longer carries
                        // envelope number, date or result data.
                        irsaliye.Zarf_Numarasi = null;
                        irsaliye.Zarf_Eklenme_Tarihi = null;
                        irsaliye.Zarf_Gib_Sonuc_Kodu = null;
                        irsaliye.Zarf_Gib_Sonuc_Aciklamasi = null;
                        irsaliye.Irsaliye_Durum_Aciklamasi = ex.Message;
                        irsaliye.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                        lanraVoEnt.SaveChanges();
                        Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                    }
                    lblBilgilendirme.Text = "%" + (sayac * 100 / kayitlar.Count).ToString();
                    pbBilgilendirme.Value = sayac * 100 / kayitlar.Count;
                }
                lblBilgilendirme.Text = "%100 işlem tamamlandı";
                pbBilgilendirme.Value = 100;
                GridiDoldur();
                this.Enabled = true;
                MessageBox.Show("Yeniden irsaliye gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                this.Enabled = true;
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
            }
        }
    }
}
