/*
 * Shows a grid of outgoing e-waybill application responses and sends the checked ones through the
 * connector service. The constructor prepares the grid and wires its "send response" menu item to
 * IrsaliyeYanitlariniGonder. That method collects the checked rows, asks for confirmation and
 * hands them to Gonder. Gonder loops over the rows, updates the progress window and calls
 * YanitiGonder for each one. All rows in a batch share the form-wide entity context, and the grid
 * is reloaded once the batch ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.IO;
using selveLin.Classes;
using selveLin.eFaturaService;
using System.Data;
using selveLin.Forms;
using selveLin.Tools;

namespace selveLin.eIrsaliye
{
    public partial class frmEirsaliyeUygulamaYanitlari : RadForm
    {
        /// <summary>
        /// One context for the form's lifetime; every YanitiGonder call loads and saves records
        /// through it.
        /// </summary>
        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());

        public frmEirsaliyeUygulamaYanitlari()
        {
            using (LutfenBekleyiniz bekle = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz..."))
            {
                InitializeComponent();

                ucEirsaliyeUygulamaYanitlariGiden.BelgeListesiTipi = Classes.ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe;
                ucEirsaliyeUygulamaYanitlariGiden.EventleriOlustur();
                ucEirsaliyeUygulamaYanitlariGiden.FormuHazirla();

                // Finds the grid's child controls by name, so it runs after the grid has been
                // initialized and prepared.
                EventleriOlustur();

                this.ThemeName = Ayarlar.SilverTheme;
            }
        }

        private void EventleriOlustur()
        {
            // If either name is missing, the lookup returns null and the next access throws.
            RadSplitButton btnIslemler = ucEirsaliyeUygulamaYanitlariGiden.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            btnIslemler.Items["rmiSendDocumentResponse"].Click += (s, e) => IrsaliyeYanitlariniGonder();
        }

        private void IrsaliyeYanitlariniGonder()
        {
            RadGridView gvListe = ucEirsaliyeUygulamaYanitlariGiden.Controls["gvListe"] as RadGridView;
            // Only rows whose Secili column is true are sent.
            List<DataRow> secilenler = (gvListe.DataSource as DataTable).AsEnumerable().Where(x => x.Field<bool>("Secili")).ToList();

            if (secilenler == null || secilenler.Count == 0)
            {
                MessageBox.Show("Gönderilecek irsaliye yanıtı bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("İrsaliye yanıtları gönderilecek emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // The form stays disabled during the batch, so the grid cannot be edited or
                // clicked again while sending.
                this.Enabled = false;

                frmIslemBilgisi frm = new frmIslemBilgisi();
                frm.SetValues("İşlem başlıyor", 0, true);

                // Per-row errors are caught and logged inside Gonder, so the completion message
                // appears even if some rows failed.
                Gonder(frm, secilenler);

                frm.SetValues("İşlem tamamlandı", 100, false);
                frm.Dispose();

                MessageBox.Show(
                    "Yanıt gönderme tamamlandı",
                    Resource.Get("Info"),
                    MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1
                );

                this.Enabled = true;

                using (LutfenBekleyiniz bekle = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                {
                    ucEirsaliyeUygulamaYanitlariGiden.GridiDoldur();
                }
            }
        }

        private void Gonder(frmIslemBilgisi frm, List<DataRow> rows)
        {
            connectorService cs = GenelMethodlar.eFaturaServisGetir();
            
            int j = 0;
            foreach (DataRow row in rows)
            {
                j++;
                // The percentage uses integer division; with 4 rows it shows 25, 50, 75 and 100.
                frm.SetValues($"Yanıtlar gönderiliyor {row["IrsaliyeNumarasi"]}  {j}/{rows.Count()}", (j * 100) / rows.Count, true);

                try
                {
                    // If no service instance was returned, every row is skipped but the progress
                    // still advances.
                    if (cs != null)
                        YanitiGonder(row, lanraVoEnt, cs);
                }
                catch (Exception e)
                {
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), e);
                }
            }
        }

        /// <summary>
        /// Loads the record by the row's Id, finds its response XML, sends the bytes with their MD5
        /// hash, then stores the send time and success status.
        /// </summary>
        public void YanitiGonder(DataRow row, Entities lanraVoEnt, connectorService cs)
        {
            int id = row.Field<int>("Id");
            var ir = lanraVoEnt.eF_Gelen_Irsaliyeler.FirstOrDefault(x => x.Id == id);

            string dosyaYolu = ir.Cevap_Xml_Dosya_Yolu;

            // With no stored path but a positive file id, the file is fetched by its id and ETTN
            // pair, and the first returned path is used.
            if (string.IsNullOrEmpty(dosyaYolu) && ir.Cevap_Xml_Dosya_Id > 0 && ir.Cevap_Xml_Dosya_Id != null)
            {
                List<Tuple<int, string>> detailList = new List<Tuple<int, string>>();
                detailList.Add(new Tuple<int, string>(ir.Cevap_Xml_Dosya_Id.Value, ir.Cevap_Ettn_Numarasi));
                var list = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, detailList);

                dosyaYolu = list[0].Item2;
            }

            var belgeBytes = File.ReadAllBytes(dosyaYolu);
            var md5Value = GenelMethodlar.GetMD5Hash(belgeBytes);

            gidenBelgeParametreleri p = new gidenBelgeParametreleri()
            {
                mimeType = "application/xml",
                vergiTcKimlikNo = ir.eF_Firmalar.Vkn_Tckn,
                belgeTuru = "IRSALIYE_YANITI_UBL",
                belgeNo = ir.Cevap_Ettn_Numarasi,
                belgeVersiyon = "1.0",
                belgeHash = md5Value,
                veri = belgeBytes
            };
            cs.belgeGonderExt(p);

            // Reached only if belgeGonderExt returns without throwing; otherwise the record stays
            // unchanged and Gonder logs the error.
            ir.Gonderilme_Tarihi = DateTime.Now;
            ir.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
            lanraVoEnt.SaveChanges();
        }
    }
}
