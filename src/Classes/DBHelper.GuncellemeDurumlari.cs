/*
 * Decides whether a sync may start by comparing stored start and finish timestamps from settings
 * tables with the veritabaniTarihi field. Both methods follow the same path: look up the start
 * setting, then the finish setting, saving an empty-valued row for any that is missing. They then
 * block only when a run has started, has not finished, and started recently. Both share the
 * lanraVoEnt context, and any exception is logged while the method still answers true.
 */
using selveLin.Tools;
using Microsoft.Win32;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Globalization;
using System.Linq;

namespace selveLin.Classes
{
    public partial class DBHelper
    {
        #region Fonksiyonlar

        /// <summary>
        /// Returns false while an invoice sync for the session user's company looks in progress,
        /// and true otherwise; sonuc starts as true, so an exception also yields true.
        /// </summary>
        public bool BelgeGuncellemeDurumu()
        {
            bool sonuc = true;
            try
            {
                eF_Firma_Ayarlari senkronAyari = null;
                DateTime sonBaslangicZamani = DateTime.MinValue;
                DateTime sonBitisZamani = DateTime.MinValue;
                senkronAyari = lanraVoEnt.eF_Firma_Ayarlari.FirstOrDefault(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id && x.Ayar_Adi == "InvoiceSyncLastStartTime");
                // An empty or missing value leaves sonBaslangicZamani at DateTime.MinValue, which can never be
                // later than sonBitisZamani, so a fresh setting never blocks a run.
                if (senkronAyari != null && senkronAyari.Ayar_Degeri != null && senkronAyari.Ayar_Degeri != "")
                    sonBaslangicZamani = DateTime.ParseExact(senkronAyari.Ayar_Degeri, Ayarlar.KonnektorTarihFormati, CultureInfo.InvariantCulture);
                else if (senkronAyari == null)
                {
                    // Saves a new empty-valued row for this company; for this call the local start
                    // time stays DateTime.MinValue.
                    eF_Firma_Ayarlari f = new eF_Firma_Ayarlari();
                    f.Ayar_Adi = "InvoiceSyncLastStartTime";
                    f.Firma_Id = Ayarlar.SessionUser.Firma_Id;
                    f.Ayar_Degeri = "";
                    lanraVoEnt.eF_Firma_Ayarlari.Add(f);
                    lanraVoEnt.SaveChanges();
                }
                // Each missing row is saved by its own SaveChanges call, so the start row may
                // already be stored when this lookup runs.
                senkronAyari = lanraVoEnt.eF_Firma_Ayarlari.FirstOrDefault(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id && x.Ayar_Adi == "InvoiceSyncLastFinishTime");
                if (senkronAyari != null && senkronAyari.Ayar_Degeri != null && senkronAyari.Ayar_Degeri != "")
                    sonBitisZamani = DateTime.ParseExact(senkronAyari.Ayar_Degeri, Ayarlar.KonnektorTarihFormati, CultureInfo.InvariantCulture);
                else if (senkronAyari == null)
                {
                    eF_Firma_Ayarlari f = new eF_Firma_Ayarlari();
                    f.Ayar_Adi = "InvoiceSyncLastFinishTime";
                    f.Firma_Id = Ayarlar.SessionUser.Firma_Id;
                    f.Ayar_Degeri = "";
                    lanraVoEnt.eF_Firma_Ayarlari.Add(f);
                    lanraVoEnt.SaveChanges();
                }
                // Blocks when the last start is later than the last finish and falls within the 10
                // minutes before veritabaniTarihi. Example: start 12:00, finish 11:00,
                // veritabaniTarihi 12:05 gives 11:55 < 12:00, so false; at 12:15 the start is more
                // than 10 minutes old and the result is true again.
                if (veritabaniTarihi > sonBaslangicZamani && sonBaslangicZamani > sonBitisZamani && veritabaniTarihi.AddMinutes(-10) < sonBaslangicZamani)
                    sonuc = false;
            }
            catch (Exception hata)
            {
                // A FormatException from ParseExact or a failed SaveChanges lands here and leaves
                // sonuc true.
                Logger.WriteLineError(false, Resource.Get("HaveAnError"), hata, false);
            }

            return sonuc;
        }

        /// <summary>
        /// Runs the same check for the MukellefCariKart sync on eF_Program_Ayarlari rows matched by
        /// name only, with no company filter, and uses a 20-minute window.
        /// </summary>
        public bool MukellefCariKartGuncellemeDurumu()
        {
            bool sonuc = true;
            try
            {
                eF_Program_Ayarlari senkronAyari = null;
                DateTime sonBaslangicZamani = DateTime.MinValue;
                DateTime sonBitisZamani = DateTime.MinValue;
                senkronAyari = lanraVoEnt.eF_Program_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "MukellefCariKartSyncLastStartTime");
                if (senkronAyari != null && senkronAyari.Ayar_Degeri != null && senkronAyari.Ayar_Degeri != "")
                    sonBaslangicZamani = DateTime.ParseExact(senkronAyari.Ayar_Degeri, Ayarlar.KonnektorTarihFormati, CultureInfo.InvariantCulture);
                else if (senkronAyari == null)
                {
                    eF_Program_Ayarlari f = new eF_Program_Ayarlari();
                    f.Ayar_Adi = "MukellefCariKartSyncLastStartTime";
                    f.Ayar_Degeri = "";
                    lanraVoEnt.eF_Program_Ayarlari.Add(f);
                    lanraVoEnt.SaveChanges();
                }
                senkronAyari = lanraVoEnt.eF_Program_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "MukellefCariKartSyncLastFinishTime");
                if (senkronAyari != null && senkronAyari.Ayar_Degeri != null && senkronAyari.Ayar_Degeri != "")
                    sonBitisZamani = DateTime.ParseExact(senkronAyari.Ayar_Degeri, Ayarlar.KonnektorTarihFormati, CultureInfo.InvariantCulture);
                else if (senkronAyari == null)
                {
                    eF_Program_Ayarlari f = new eF_Program_Ayarlari();
                    f.Ayar_Adi = "MukellefCariKartSyncLastFinishTime";
                    f.Ayar_Degeri = "";
                    lanraVoEnt.eF_Program_Ayarlari.Add(f);
                    lanraVoEnt.SaveChanges();
                }
                // Example: start 12:00, finish 11:50, veritabaniTarihi 12:15 gives 11:55 < 12:00,
                // so false. With a finish at 12:10 the start is not later than the finish, and the
                // result is true.
                if (veritabaniTarihi > sonBaslangicZamani && sonBaslangicZamani > sonBitisZamani && veritabaniTarihi.AddMinutes(-20) < sonBaslangicZamani)
                    sonuc = false;
            }
            catch (Exception hata)
            {
                Logger.WriteLineError(false, Resource.Get("HaveAnError"), hata, false);
            }

            return sonuc;
        }
        #endregion
    }
}
