/*
 * Runs actions on the ticked rows of gvListe: marking documents as printed or not printed, moving
 * them into or out of the archive, and querying the document provider for updates in the
 * background. The first two actions gather rows whose "Secili" cell is true and map their "Id"
 * cells to entities in the table chosen by BelgeListesiTipi. They then change one field on each
 * entity, save once and reload the grid through GridiDoldur. BelgeleriGuncelle uses
 * btnKayitlariGuncelle.Enabled as its gate, runs the DBHelper query on a task, and turns the
 * button back on through KayitlariGuncelleButonuAktiflestirme, which switches to the UI thread
 * when needed. Dispose releases the designer components.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using selveLin.Classes;
using System.Data.OleDb;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using Telerik.WinControls.UI;

namespace selveLin.Tools
{
    public partial class ucCommonGrid : UserControl
    {
        /// <summary>
        /// Sets Yazdirilma_Sayisi on the ticked documents. Passing true raises only a zero count to
        /// 1 and leaves other counts alone; passing false resets every count to 0. For example,
        /// counts 0 and 3 become 1 and 3 with true, and 0 and 0 with false.
        /// </summary>
        private void SeciliBelgeleriYazdirildiYazdirilmadiOlarakIsaretle(bool yazdirilmaBilgisi)
        {
            // Rows are picked by the "Secili" checkbox cell, not by grid selection.
            // Convert.ToBoolean turns a null cell into false, so such rows are skipped.
            List<GridViewRowInfo> seciliSatirlar = gvListe.Rows.Where(c => Convert.ToBoolean(c.Cells["Secili"].Value)).ToList();

            // With no ticked rows the user is warned, and nothing is read or saved.
            if (seciliSatirlar == null || seciliSatirlar.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (DialogResult.Yes == MessageBox.Show("Belgeler" + (yazdirilmaBilgisi ? " yazdırıldı" : " yazdırılmadı") + " olarak işaretlenecek, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // Declared dynamic so one loop can update entities from any of the four tables.
                // Yazdirilma_Sayisi is resolved at run time.
                dynamic gonderilenBelgeler = null;
                // A new context is created on each call. It tracks the loaded entities until the
                // single SaveChanges below.
                Entities ent = new Entities(Ayarlar.EntityConnectionString(""));
                List<int> idList = seciliSatirlar.Select(x => Convert.ToInt32(x.Cells["Id"].Value)).ToList();

                // All sent invoice and receipt lists share one table. Incoming invoices, sent
                // dispatch notes and incoming dispatch notes each read their own table. Here
                // EirsaliyeUygulamaYanitlariGidenListe is served from the incoming dispatch note
                // table.
                switch (BelgeListesiTipi)
                {
                    case ListeTipleri.FaturaGonderilenListe:
                    case ListeTipleri.FaturaGonderilenListeArsiv:
                    case ListeTipleri.EfaturaGonderilenListe:
                    case ListeTipleri.EfaturaGonderilenListeArsiv:
                    case ListeTipleri.EarsivGonderilenListe:
                    case ListeTipleri.EarsivGonderilenListeArsiv:
                    case ListeTipleri.EmmGonderilenListe:
                    case ListeTipleri.EmmGonderilenListeArsiv:
                    case ListeTipleri.EsmmGonderilenListe:
                    case ListeTipleri.EsmmGonderilenListeArsiv:
                        gonderilenBelgeler = ent.eF_Gonderilen_Faturalar.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                    case ListeTipleri.EfaturaGelenListe:
                    case ListeTipleri.EfaturaGelenListeArsiv:
                        gonderilenBelgeler = ent.eF_Gelen_Faturalar.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                    case ListeTipleri.EirsaliyeGonderilenListe:
                    case ListeTipleri.EirsaliyeGonderilenListeArsiv:
                        gonderilenBelgeler = ent.eF_Gonderilen_Irsaliyeler.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                    case ListeTipleri.EirsaliyeGelenListe:
                    case ListeTipleri.EirsaliyeGelenListeArsiv:
                    case ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe:
                        gonderilenBelgeler = ent.eF_Gelen_Irsaliyeler.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                }

                foreach (var item in gonderilenBelgeler)
                {
                    // Only a zero count is raised, so marking a document as printed again does not
                    // push an already printed count higher.
                    if (yazdirilmaBilgisi && Convert.ToInt32(item.Yazdirilma_Sayisi) == 0)
                    {
                        item.Yazdirilma_Sayisi += 1;
                    }
                    else if (!yazdirilmaBilgisi)
                    {
                        item.Yazdirilma_Sayisi = 0;
                    }
                }

                // One SaveChanges writes every changed entity together.
                ent.SaveChanges();
                // The number reported is the count of ticked rows, not the number of entities
                // found and changed.
                MessageBox.Show(seciliSatirlar.Count + " belge başarılı şekilde " + (yazdirilmaBilgisi ? "yazdırıldı" : "yazdırılmadı") + " olarak işaretlendi.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // GridiDoldur runs inside the using block, so the wait form is disposed as soon as
                // the reload returns.
                using (LutfenBekleyiniz frm = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                {
                    GridiDoldur();
                }
            }
        }

        /// <summary>
        /// Sets Arsivlendi_Mi on every ticked document to arsivlenecekMi. It uses the same
        /// selection, confirmation, table mapping, single save and grid reload as the printed-flag
        /// method, but EirsaliyeUygulamaYanitlariGidenListe has no case in this switch.
        /// </summary>
        private void SeciliBelgeleriArsiveEkleVeyaCikart(bool arsivlenecekMi)
        {
            List<GridViewRowInfo> seciliSatirlar = gvListe.Rows.Where(c => Convert.ToBoolean(c.Cells["Secili"].Value)).ToList();

            if (seciliSatirlar == null || seciliSatirlar.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (DialogResult.Yes == MessageBox.Show("Belgeler" + (arsivlenecekMi ? " arşive gönderilecek" : " arşivden çıkartılacak") + " emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                dynamic gonderilenBelgeler = null;
                Entities ent = new Entities(Ayarlar.EntityConnectionString(""));
                List<int> idList = seciliSatirlar.Select(x => Convert.ToInt32(x.Cells["Id"].Value)).ToList();

                switch (BelgeListesiTipi)
                {
                    case ListeTipleri.FaturaGonderilenListe:
                    case ListeTipleri.FaturaGonderilenListeArsiv:
                    case ListeTipleri.EfaturaGonderilenListe:
                    case ListeTipleri.EfaturaGonderilenListeArsiv:
                    case ListeTipleri.EarsivGonderilenListe:
                    case ListeTipleri.EarsivGonderilenListeArsiv:
                    case ListeTipleri.EmmGonderilenListe:
                    case ListeTipleri.EmmGonderilenListeArsiv:
                    case ListeTipleri.EsmmGonderilenListe:
                    case ListeTipleri.EsmmGonderilenListeArsiv:
                        gonderilenBelgeler = ent.eF_Gonderilen_Faturalar.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                    case ListeTipleri.EfaturaGelenListe:
                    case ListeTipleri.EfaturaGelenListeArsiv:
                        gonderilenBelgeler = ent.eF_Gelen_Faturalar.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                    case ListeTipleri.EirsaliyeGonderilenListe:
                    case ListeTipleri.EirsaliyeGonderilenListeArsiv:
                        gonderilenBelgeler = ent.eF_Gonderilen_Irsaliyeler.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                    case ListeTipleri.EirsaliyeGelenListe:
                    case ListeTipleri.EirsaliyeGelenListeArsiv:
                        gonderilenBelgeler = ent.eF_Gelen_Irsaliyeler.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                }

                // Every loaded entity gets the same value whatever its current state, so a
                // document that is already archived is simply written again.
                foreach (var item in gonderilenBelgeler)
                {
                    item.Arsivlendi_Mi = arsivlenecekMi;
                }

                ent.SaveChanges();
                MessageBox.Show(seciliSatirlar.Count + " belge başarılı şekilde " + (arsivlenecekMi ? "arşive gönderildi." : "arşivden çıkartıldı."), "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                using (LutfenBekleyiniz frm = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                {
                    GridiDoldur();
                }
            }
        }

        /// <summary>
        /// Sets the enabled state of the update button from any thread. BelgeleriGuncelle's
        /// background task calls it to turn the button back on. Nothing happens once the button is
        /// disposed.
        /// </summary>
        public void KayitlariGuncelleButonuAktiflestirme(bool IsEnabled)
        {
            if (!btnKayitlariGuncelle.IsDisposed)
            {
                // Off the UI thread, Invoke runs the delegate on the control's thread and blocks
                // until it has finished.
                if (this.InvokeRequired)
                {
                    MethodInvoker invoker = delegate
                    {
                        btnKayitlariGuncelle.Enabled = IsEnabled;
                    };
                    base.Invoke(invoker);
                }
                else
                {
                    btnKayitlariGuncelle.Enabled = IsEnabled;
                }
            }
        }

        /// <summary>
        /// Queries the provider for the current list type. It does nothing while the update button
        /// is disabled, so the button's state decides whether a query may start.
        /// </summary>
        public void BelgeleriGuncelle()
        {
            if (btnKayitlariGuncelle.Enabled)
            {
                DBHelper helper = new DBHelper();

                DateTime veritabaniTarihi = DateTime.MinValue;

                // Only the four incoming lists check for an update already in progress before
                // asking the user.
                if (this.BelgeListesiTipi == ListeTipleri.EirsaliyeGelenListe ||
                    this.BelgeListesiTipi == ListeTipleri.EirsaliyeGelenListeArsiv ||
                    this.BelgeListesiTipi == ListeTipleri.EfaturaGelenListe ||
                    this.BelgeListesiTipi == ListeTipleri.EfaturaGelenListeArsiv)
                {
                    // The database time and lanraVoEnt are handed to the helper before
                    // BelgeGuncellemeDurumu runs. A false result stops the method with a warning.
                    veritabaniTarihi = GenelMethodlar.VeritabaniTarihiniGetir();

                    helper.eFinansEnt = lanraVoEnt;
                    helper.veritabaniTarihi = veritabaniTarihi;

                    if (!helper.BelgeGuncellemeDurumu())
                    {
                        MessageBox.Show("Devam eden işlem var!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // If the list type matches no case below, these stay empty and the confirmation
                // box shows no text.
                string onayMesaji = "";
                string islemTamamlandiMesaji = "";

                switch (this.BelgeListesiTipi)
                {
                    case ListeTipleri.FaturaGonderilenListe:
                    case ListeTipleri.FaturaGonderilenListeArsiv:
                    case ListeTipleri.EfaturaGonderilenListe:
                    case ListeTipleri.EfaturaGonderilenListeArsiv:
                    case ListeTipleri.EfaturaGelenListe:
                    case ListeTipleri.EfaturaGelenListeArsiv:
                    case ListeTipleri.EarsivGonderilenListe:
                    case ListeTipleri.EarsivGonderilenListeArsiv:
                        onayMesaji = "eFinans'tan faturalar sorgulanacak, emin misiniz ?";
                        islemTamamlandiMesaji = "eFinans'tan faturaları sorgulama işlemi tamamlandı";
                        break;
                    case ListeTipleri.EmmGonderilenListe:
                    case ListeTipleri.EmmGonderilenListeArsiv:
                    case ListeTipleri.EsmmGonderilenListe:
                    case ListeTipleri.EsmmGonderilenListeArsiv:
                        onayMesaji = "eFinans'tan makbuzlar sorgulanacak, emin misiniz ?";
                        islemTamamlandiMesaji = "eFinans'tan makbuzları sorgulama işlemi tamamlandı";
                        break;
                    case ListeTipleri.EirsaliyeGonderilenListe:
                    case ListeTipleri.EirsaliyeGonderilenListeArsiv:
                    case ListeTipleri.EirsaliyeGelenListe:
                    case ListeTipleri.EirsaliyeGelenListeArsiv:
                        onayMesaji = "eFinans'tan irsaliyeler sorgulanacak, emin misiniz ?";
                        islemTamamlandiMesaji = "eFinans'tan irsaliyeleri sorgulama işlemi tamamlandı";
                        break;
                }

                // Answering anything but Yes leaves the method without starting a query.
                if (MessageBox.Show(onayMesaji, "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // The query runs on a thread-pool task, so the method returns while the
                        // provider is still being queried. The surrounding catch only sees errors
                        // raised while the task is being started. Errors thrown inside the task
                        // are logged and shown by the task's own catch.
                        Task.Factory.StartNew(() =>
                        {
                          try
                          {
                            // Left null in this code, which makes the completion check below true.
                            bool? islemSonuc = null;
                            // The status queries report progress on this control's label and bar.
                            SistemiGuncelle sistemiGuncelle = new SistemiGuncelle { ucMessage = this };

                            // Each list type calls exactly one DBHelper writer. The two incoming
                            // variants also pass true. Lists with no case skip the query but still
                            // reach the ERP checks and the completion message.
                            switch (this.BelgeListesiTipi)
                            {
                                case ListeTipleri.FaturaGonderilenListe:
                                case ListeTipleri.FaturaGonderilenListeArsiv:
                                case ListeTipleri.EfaturaGonderilenListe:
                                case ListeTipleri.EfaturaGonderilenListeArsiv:
                                case ListeTipleri.EarsivGonderilenListe:
                                case ListeTipleri.EarsivGonderilenListeArsiv:
                                    helper.GonderilenFaturalariXmleYaz(null);
                                    break;
                                case ListeTipleri.EfaturaGelenListe:
                                case ListeTipleri.EfaturaGelenListeArsiv:
                                    helper.GelenFaturalariXmleYaz(null, true);
                                    break;
                                case ListeTipleri.EmmGonderilenListe:
                                case ListeTipleri.EmmGonderilenListeArsiv:
                                case ListeTipleri.EsmmGonderilenListe:
                                case ListeTipleri.EsmmGonderilenListeArsiv:
                                    helper.GonderilenMakbuzlariXmleYaz(null);
                                    break;
                                case ListeTipleri.EirsaliyeGonderilenListe:
                                case ListeTipleri.EirsaliyeGonderilenListeArsiv:
                                    helper.GonderilenIrsaliyeleriXmleYaz(null);
                                    break;
                                case ListeTipleri.EirsaliyeGelenListe:
                                case ListeTipleri.EirsaliyeGelenListeArsiv:
                                    helper.GelenIrsaliyeleriXmleYaz(null, true);
                                    break;
                            }

                            // The button is turned back on straight after the query, before the
                            // ERP checks run.
                            this.KayitlariGuncelleButonuAktiflestirme(true);

                            // The ERP checks run only when MuhasebeBaglanti is "0" and no second
                            // integrator object exists that has a "Muhasebe_Baglanti" property.
                            if (Ayarlar.MuhasebeBaglanti == "0" && (Ayarlar.ikinciEntegratorObje == null || !Ayarlar.ikinciEntegratorObje.HasProperty("Muhasebe_Baglanti")))
                            {
                                sistemiGuncelle.EfaturaGonderildiktenSonraErpdeSorguCalistiMiKontrolu();
                                sistemiGuncelle.EarsivGonderildiktenSonraErpdeSorguCalistiMiKontrolu();
                            }

                            // With islemSonuc null, !HasValue is true and the message appears;
                            // only an explicit false would suppress it.
                            if (islemSonuc.GetValueOrDefault(false) || !islemSonuc.HasValue)
                                MessageBox.Show(islemTamamlandiMesaji, "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // Enabling the button again has no further effect, because it was
                            // already enabled above.
                            this.KayitlariGuncelleButonuAktiflestirme(true);
                          }
                          catch (Exception ex)
                          {
                            // On failure inside the task, the error is logged and shown, and the
                            // button is enabled again so the user can retry.
                            Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                            MessageBox.Show(Resource.Get("HaveAnError") + " " + ex.Message, Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.KayitlariGuncelleButonuAktiflestirme(true);
                          }
                        });
                    }
                    catch (Exception ex)
                    {
                        // Only errors raised while the task is being created reach this handler.
                        // They are logged without a message to the user.
                        Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container when called from Dispose(), then lets the base
        /// class release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
