/*
 * Cancels the documents ticked in the grid, acting on the list type held in BelgeListesiTipi. The
 * ticked Ids are loaded through a new lanraVoEnt context and checked for states that block the
 * whole batch, and after the user confirms, each document is processed. Error-status records
 * replace any earlier status-2 record with the same number and run an ERP query. Sent eArsiv, eMM
 * and eSMM documents are first cancelled through their web services. One DBHelper and two Entities
 * contexts are shared across the loop, with the DBHelper connection and query set again for each
 * document before ErpExecuteNonQuery runs, and the grid is refilled once at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using Ionic.Zip;
using Telerik.WinControls;
using Telerik.WinControls.Localization;
using Telerik.WinControls.Enumerations;
using FirebirdSql.Data.FirebirdClient;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using Telerik.WinControls.UI.Export;
using System.Net.Mail;
using System.Net.Security;
using System.Data.Entity.Core.Objects;
using selveLin.Forms;
using static selveLin.Classes.GenelMethodlar;
using static selveLin.Classes.DBQueries;
using Ionic.Zlib;

namespace selveLin.Tools
{
    public partial class ucCommonGrid : UserControl
    {
        #region IPTAL

        /// <summary>
        /// Cancels the rows ticked in the grid. Invoices and dispatch notes are checked first, the
        /// user confirms, then each document is handled in its own try block. A failure on one is
        /// logged and the loop moves on, so a batch can end half done; the final message then reports
        /// how many documents failed.
        /// </summary>
        private void SeciliBelgeleriIptalEt()
        {
            // Every grid row is scanned and only the ones whose Secili cell is true are kept, so
            // the work list follows the checkbox column rather than the current selection.
            var selectedList = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value)
                .ToList();
            // With nothing ticked the method stops here, before any context or service is created.
            if (selectedList == null || selectedList.Count() == 0)
            {
                MessageBox.Show("İptal edilecek kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The lanraVoEnt field gets a new context on every call, so documents loaded below are
            // tracked by this instance, and every later SaveChanges and value reset goes through
            // it.
            lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));
            // The grid's Id cells are the keys used to load the matching database rows, so the
            // order of work follows the database query, not the grid.
            List<int> idListesi = selectedList.Select(x => (int)x.Cells["Id"].Value).ToList();
            // At most one of these two lists is filled by the switch below, and which one is
            // non-null decides which cancellation loop runs later.
            List<eF_Gonderilen_Faturalar> silinecekFaturalar = null;
            List<eF_Gonderilen_Irsaliyeler> silinecekIrsaliyeler = null;

            // List types not named in the switch leave both lists null. The confirmation is still
            // asked, no loop runs, and the success message is shown.
            switch (BelgeListesiTipi)
            {
                case ListeTipleri.FaturaGonderilenListe:
                case ListeTipleri.FaturaHataliListe:
                case ListeTipleri.FaturaGonderilenListeArsiv:
                case ListeTipleri.EfaturaGonderilenListe:
                case ListeTipleri.EfaturaHataliListe:
                case ListeTipleri.EfaturaGonderilenListeArsiv:
                case ListeTipleri.EarsivGonderilenListe:
                case ListeTipleri.EarsivHataliListe:
                case ListeTipleri.EarsivGonderilenListeArsiv:
                case ListeTipleri.EmmGonderilenListe:
                case ListeTipleri.EmmHataliListe:
                case ListeTipleri.EmmGonderilenListeArsiv:
                case ListeTipleri.EsmmGonderilenListe:
                case ListeTipleri.EsmmHataliListe:
                case ListeTipleri.EsmmGonderilenListeArsiv:
                    {
                        // Contains over the id list becomes a single IN query, so all ticked
                        // invoices come back in one round trip.
                        silinecekFaturalar = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => idListesi.Contains(c.Id)).ToList();
                        // Only eFatura documents in a successful or sent state block the batch.
                        // eArsiv, eMM and eSMM documents with status Gonderildi pass this check
                        // and are cancelled through their web services further down.
                        var erpdeCalisanSonFatura = silinecekFaturalar.FirstOrDefault(x => x.Urun_Id == (int)UrunTipleri.eFatura && (x.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili || x.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.Gonderildi));
                        if (erpdeCalisanSonFatura != null)
                        {
                            MessageBox.Show("Seçilenler arasında gönderilme durumu\nBaşarılı olan fatura bulunmaktadır! \n\n " +
                                erpdeCalisanSonFatura.Fatura_Numarasi, Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The value 3 in Iptal_Edildi_Mi is the same marker the web-service branch
                        // writes on cancel, so a document already cancelled that way stops the
                        // whole batch.
                        var iptalEdilenFatura = silinecekFaturalar.FirstOrDefault(x => x.Iptal_Edildi_Mi == 3);
                        if (iptalEdilenFatura != null)
                        {
                            MessageBox.Show("Seçilenler arasında daha önceden\nİptal edilmiş belge bulunmaktadır! \n\n " +
                                iptalEdilenFatura.Fatura_Numarasi, Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    break;
                case ListeTipleri.EirsaliyeGonderilenListe:
                case ListeTipleri.EirsaliyeHataliListe:
                    // Dispatch notes get only the sent-state check. There is no separate test for
                    // an earlier cancellation as there is for invoices.
                    silinecekIrsaliyeler = lanraVoEnt.eF_Gonderilen_Irsaliyeler.Where(x => idListesi.Contains(x.Id)).ToList();
                    // Any dispatch note that was sent or reported as successful blocks the batch,
                    // whatever its product id, and the first one found is named in the message.
                    var erpdeCalisanSonIrsaliye = silinecekIrsaliyeler.FirstOrDefault(x =>  x.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili || x.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.Gonderildi);
                    if (erpdeCalisanSonIrsaliye != null)
                    {
                        MessageBox.Show("Seçilenler arasında gönderilme durumu\nBaşarılı olan irsaliye bulunmaktadır! \n\n " +
                            erpdeCalisanSonIrsaliye.Irsaliye_Numarasi, Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    break;
            }

            // Answering No leaves the method with nothing changed. The loaded entities stay
            // unmodified in lanraVoEnt.
            if (DialogResult.Yes == MessageBox.Show("Seçtiğiniz belgeler iptal edilecek, emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {


                // The progress form is created before the service checks so that it can report the
                // connection step, and every exit path below disposes it.
                frmIslemBilgisi frmIslemBilgisi = new frmIslemBilgisi();

                // The three service clients stay null unless a document of their product needs a
                // portal call, and the branch further down uses them without a null check.
                eArsivService.EarsivWebService earsivServis = null;
                eMMService.MustahsilWebService emmServis = null;
                eSMMService.SerbestMeslekWebService esmmServis = null;

                // Services are needed only when some invoice has status Gonderildi. Sent eFatura
                // documents were already rejected, so such a document is always eArsiv, eMM or
                // eSMM.
                if (silinecekFaturalar != null && silinecekFaturalar.FirstOrDefault(x => x.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.Gonderildi) != null)
                {
                    frmIslemBilgisi.SetValues("Webservice bağlantısı kontrol ediliyor", 0, true);
                    try
                    {
                        // Each client is created when any selected invoice has that product id,
                        // even if that product's own documents are not in the sent state.
                        if (silinecekFaturalar.FirstOrDefault(x => x.Urun_Id == (int)UrunTipleri.eArsiv) != null)
                        {
                            earsivServis = eArsivServisGetir();
                        }
                        if (silinecekFaturalar.FirstOrDefault(x => x.Urun_Id == (int)UrunTipleri.eMM) != null)
                        {
                            emmServis = eMMServisGetir();
                        }
                        if (silinecekFaturalar.FirstOrDefault(x => x.Urun_Id == (int)UrunTipleri.eSMM) != null)
                        {
                            esmmServis = eSMMServisGetir();
                        }
                    }
                    catch (Exception ex)
                    {
                        // If any service cannot be created, the whole cancellation is abandoned
                        // before any document is touched, and the error is shown to the user.
                        frmIslemBilgisi.Dispose();
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                        return;
                    }
                }



                try
                {
                    // fatCount drives the progress text for both loops. hataCount counts the
                    // documents whose try block failed and feeds the final message.
                    int fatCount = 0;
                    int hataCount = 0;
                    frmIslemBilgisi.SetValues("İptal işlemi başlıyor", 0, true);
                    // This second context is used to find and delete the earlier status-2 record.
                    // It is saved separately from lanraVoEnt, so the deletion and the history row
                    // are not in one transaction.
                    var entity = new Entities(Ayarlar.EntityConnectionString("", false));
                    // A single DBHelper is reused for every document, so its product-specific
                    // fields and query are overwritten on each pass.
                    var dbHelper = new DBHelper();
                    // The helper shares lanraVoEnt with this method rather than holding its own
                    // context.
                    dbHelper.lanraVoEnt = lanraVoEnt;

                    // Invoice and dispatch-note paths are exclusive, matching the earlier switch
                    // that fills only one list.
                    if (silinecekFaturalar != null)
                    {
                        // Each invoice has its own try block, so a web-service, ERP or save error
                        // affects only that document.
                        foreach (var fatura in silinecekFaturalar)
                        {
                            try
                            {
                                fatCount++;
                                // The percentage uses integer division. For three invoices it goes
                                // 33, 66, 100, and the last document always reaches 100.
                                frmIslemBilgisi.SetValues("İptal işlemi yapılıyor " + fatura.Fatura_Numarasi + "  " + fatCount + "/" + silinecekFaturalar.Count(), fatCount * 100 / silinecekFaturalar.Count(), true);
                                // Connection type and string are chosen by product so that the ERP
                                // query runs against that product's ERP database. For any other
                                // product id, the values set for the previous document stay in
                                // place.
                                switch (fatura.Urun_Id)
                                {
                                    case (int)UrunTipleri.eFatura:
                                        dbHelper.baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                                        dbHelper.connectionString = Ayarlar.ErpEfaturaSQLConnectionString();
                                        break;
                                    case (int)UrunTipleri.eArsiv:
                                        dbHelper.baglantiTipi = Ayarlar.EarsivErpBaglantiTipi;
                                        dbHelper.connectionString = Ayarlar.ErpEarsivSQLConnectionString();
                                        break;
                                    case (int)UrunTipleri.eMM:
                                        dbHelper.baglantiTipi = Ayarlar.EmmErpBaglantiTipi;
                                        dbHelper.connectionString = Ayarlar.ErpEmmSQLConnectionString();
                                        break;
                                    case (int)UrunTipleri.eSMM:
                                        dbHelper.baglantiTipi = Ayarlar.EsmmErpBaglantiTipi;
                                        dbHelper.connectionString = Ayarlar.ErpEsmmSQLConnectionString();
                                        break;

                                    default:
                                        break;
                                }

                                // Error-status documents are cancelled locally: no portal call is
                                // made, only the database records and the ERP are updated.
                                if (fatura.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.Hatali)
                                {
                                    // The search looks in the same firm and invoice year for an
                                    // earlier status-2 record, excluding this document, first
                                    // matching on the document number.
                                    var iptalEdilenFaturaInDb = entity.eF_Gonderilen_Faturalar.FirstOrDefault(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id &&
                              x.Fatura_Tarihi.Year == fatura.Fatura_Tarihi.Year &&
                              x.Durum_Kodu == 2 &&
                              x.Id != fatura.Id &&
                              x.Fatura_Numarasi == fatura.Fatura_Numarasi);



                                    // If the document number finds nothing, the ERP invoice number
                                    // is tried next, and after that the ERP number index, stopping
                                    // at the first match.
                                    if (iptalEdilenFaturaInDb == null)
                                    {
                                        iptalEdilenFaturaInDb = entity.eF_Gonderilen_Faturalar.FirstOrDefault(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id &&
                                                   x.Fatura_Tarihi.Year == fatura.Fatura_Tarihi.Year &&
                                                   x.Durum_Kodu == 2 &&
                                                   x.Id != fatura.Id &&
                                                   x.Erp_Fatura_Numarasi == fatura.Erp_Fatura_Numarasi);
                                        // This third lookup runs only when both earlier keys
                                        // failed, so a record matched by document number is never
                                        // looked up by ERP keys.
                                        if (iptalEdilenFaturaInDb == null)
                                        {
                                            iptalEdilenFaturaInDb = entity.eF_Gonderilen_Faturalar.FirstOrDefault(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id &&
                                               x.Fatura_Tarihi.Year == fatura.Fatura_Tarihi.Year &&
                                               x.Durum_Kodu == 2 &&
                                               x.Id != fatura.Id &&
                                               x.Erp_Fatura_Numarasi_Index == fatura.Erp_Fatura_Numarasi_Index);
                                        }
                                    }



                                    // When an earlier status-2 record exists, its place is taken
                                    // by this document: a history row records the failure and the
                                    // old row is removed.
                                    if (iptalEdilenFaturaInDb != null)
                                    {
                                        // The history row copies its identifying fields from the
                                        // document being cancelled, not from the removed record.
                                        var hataliGonderim = new eF_Belge_Hatali_Gonderim_Gecmisi();
                                        hataliGonderim.Firma_Id = fatura.Firma_Id;
                                        hataliGonderim.Urun_Id = fatura.Urun_Id;
                                        hataliGonderim.Belge_Tarihi = fatura.Fatura_Tarihi;
                                        hataliGonderim.Belge_Numarasi = fatura.Fatura_Numarasi;
                                        hataliGonderim.Belge_Ettn_Numarasi = fatura.Ettn_Numarasi;
                                        hataliGonderim.Erp_Belge_Numarasi = fatura.Erp_Fatura_Numarasi;
                                        hataliGonderim.Eklenme_Tarihi = DateTime.Now;
                                        hataliGonderim.Ekleyen_Kullanici_Id = Ayarlar.SessionUser.Id;
                                        // The envelope result text is preferred. When it is null
                                        // or empty, the invoice status description is stored
                                        // instead.
                                        hataliGonderim.Hata_Detayi = !string.IsNullOrEmpty(fatura.Zarf_Gib_Sonuc_Aciklamasi) ? fatura.Zarf_Gib_Sonuc_Aciklamasi : fatura.Fatura_Durum_Aciklamasi;
                                        // The history row is added to lanraVoEnt while the removal
                                        // below goes to the second context, so each is committed
                                        // by a different SaveChanges call.
                                        lanraVoEnt.eF_Belge_Hatali_Gonderim_Gecmisi.Add(hataliGonderim);

                                        // The removal runs on entity because the record was found
                                        // through that context. Removing it through lanraVoEnt
                                        // would need it to be tracked there.
                                        entity.eF_Gonderilen_Faturalar.Remove(iptalEdilenFaturaInDb);
                                    }


                                    // Status 2 is the same value the lookups above search for, so
                                    // this document becomes the record that a later cancellation
                                    // of the same number will find and replace.
                                    fatura.Durum_Kodu = 2;

                                    // Each product sets its own entity field on the helper and
                                    // builds its own post-cancel ERP query from it.
                                    switch (fatura.Urun_Id)
                                    {
                                        case (int)UrunTipleri.eFatura:
                                            dbHelper.eFatura = fatura;
                                            dbHelper.sorgu = dbHelper.eFaturaIptalEdildiktenSonraErpdeCalisacakSorguyuGetir();
                                            break;
                                        case (int)UrunTipleri.eArsiv:
                                            dbHelper.eArsiv = fatura;
                                            dbHelper.sorgu = dbHelper.eArsivFaturaIptalEdildiktenSonraErpdeCalisacakSorguyuGetir();
                                            break;
                                        case (int)UrunTipleri.eMM:
                                            dbHelper.eMM = fatura;
                                            dbHelper.sorgu = dbHelper.eMMFaturaIptalEdildiktenSonraErpdeCalisacakSorguyuGetir();
                                            break;
                                        case (int)UrunTipleri.eSMM:
                                            dbHelper.eSMM = fatura;
                                            dbHelper.sorgu = dbHelper.eSMMFaturaIptalEdildiktenSonraErpdeCalisacakSorguyuGetir();
                                            break;



                                        default:
                                            break;
                                    }
                                    // The ERP query runs before either SaveChanges. If it throws,
                                    // neither context is saved for this document.
                                    dbHelper.ErpExecuteNonQuery();
                                }
                                else if (fatura.Urun_Id != (int)UrunTipleri.eFatura && fatura.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.Gonderildi)
                                {
                                    // The cancelled flag and date are set before the portal call.
                                    // If the call throws, the exception skips SaveChanges, so
                                    // these changes stay only in memory, and the catch below
                                    // restores the document's original values before moving on.
                                    fatura.Fatura_Durum_Aciklamasi = "İPTAL EDİLDİ.";
                                    fatura.Iptal_Edildi_Mi = 3;
                                    fatura.Iptal_Edilme_Tarihi = DateTime.Now;
                                    // Each service takes a JSON string built by concatenation:
                                    // eArsiv sends the keys vkn and faturaUuid, while eMM and eSMM
                                    // send vkn and uuid, all filled from the firm's tax number and
                                    // the document's ETTN.
                                    switch (fatura.Urun_Id)
                                    {
                                        case (int)UrunTipleri.eArsiv:
                                            // fatura.eF_Firmalar is read here, so the related firm
                                            // row is needed at this point to build the request.
                                            var iptalEarsiv = earsivServis.faturaIptalEt("{\"vkn\":\"" + fatura.eF_Firmalar.Vkn_Tckn+ "\", \"faturaUuid\":\"" + fatura.Ettn_Numarasi+"\"}");
                                            // Only a non-empty resultText selects this product's
                                            // ERP query. When it is empty, the document is treated
                                            // as failed and handled by the catch below.
                                            if (!string.IsNullOrEmpty(iptalEarsiv.resultText))
                                            {
                                                dbHelper.eArsiv = fatura;
                                                dbHelper.sorgu = dbHelper.eArsivFaturaIptalEdildiktenSonraErpdeCalisacakSorguyuGetir();
                                            }
                                            else
                                            {
                                                throw new Exception("İptal sonucu alınamadı.");
                                            }
                                            break;
                                        case (int)UrunTipleri.eMM:
                                            // Same pattern as eArsiv: a non-empty resultText is
                                            // the only success signal checked, and its content is
                                            // not examined.
                                            var iptalEmm = emmServis.mustahsilMakbuzIptalEt("{\"vkn\":\"" + fatura.eF_Firmalar.Vkn_Tckn + "\", \"uuid\":\"" + fatura.Ettn_Numarasi + "\"}");
                                            if (!string.IsNullOrEmpty(iptalEmm.resultText))
                                            {
                                                dbHelper.eMM = fatura;
                                                dbHelper.sorgu = dbHelper.eMMFaturaIptalEdildiktenSonraErpdeCalisacakSorguyuGetir();
                                            }
                                            else
                                            {
                                                throw new Exception("İptal sonucu alınamadı.");
                                            }
                                            break;
                                        case (int)UrunTipleri.eSMM:
                                            // The eSMM call follows the same rule: an empty
                                            // resultText throws into the per-document catch.
                                            var iptalEsmm = esmmServis.smMakbuzIptalEt("{\"vkn\":\"" + fatura.eF_Firmalar.Vkn_Tckn + "\", \"uuid\":\"" + fatura.Ettn_Numarasi + "\"}");
                                            if (!string.IsNullOrEmpty(iptalEsmm.resultText))
                                            {
                                                dbHelper.eSMM = fatura;
                                                dbHelper.sorgu = dbHelper.eSMMFaturaIptalEdildiktenSonraErpdeCalisacakSorguyuGetir();
                                            }
                                            else
                                            {
                                                throw new Exception("İptal sonucu alınamadı.");
                                            }
                                            break;


                                        default:
                                            break;
                                    }

                                    // The ERP query runs only after the portal call returned a
                                    // result, so the ERP is not updated for a document the portal
                                    // did not answer.
                                    dbHelper.ErpExecuteNonQuery();
                                }
                                // Both contexts are saved at the end of every document's pass,
                                // including for statuses that matched neither branch, where there
                                // is nothing pending for this document.
                                entity.SaveChanges();
                                lanraVoEnt.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                hataCount++;
                                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                                // The scalar values of the failed invoice are reset to those
                                // loaded from the database, so a later SaveChanges in this loop
                                // does not write its half-applied changes.
                                lanraVoEnt.Entry(fatura).CurrentValues.SetValues(lanraVoEnt.Entry(fatura).OriginalValues);
                            }
                        }
                    }
                    else if (silinecekIrsaliyeler != null)
                    {
                        // Dispatch notes follow the same per-document pattern as invoices, but
                        // every note takes the replacement and ERP path, whatever its sending
                        // status.
                        foreach (var irsaliye in silinecekIrsaliyeler)
                        {
                            try
                            {
                                fatCount++;
                                frmIslemBilgisi.SetValues("İptal işlemi yapılıyor " + irsaliye.Irsaliye_Numarasi + "  " + fatCount + "/" + silinecekIrsaliyeler.Count(), fatCount * 100 / silinecekIrsaliyeler.Count(), true);

                                // The lookup uses the same three keys as for invoices, in the same
                                // firm and year and for status 2: dispatch number, then ERP
                                // number, then ERP number index.
                                var iptalEdilenIrsaliyeInDb = entity.eF_Gonderilen_Irsaliyeler.FirstOrDefault(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id &&
                            x.Irsaliye_Tarihi.Year == irsaliye.Irsaliye_Tarihi.Year &&
                            x.Durum_Kodu == 2 &&
                            x.Id != irsaliye.Id &&
                            x.Irsaliye_Numarasi == irsaliye.Irsaliye_Numarasi);

                                // Each fallback runs only while nothing has been found, so the
                                // first key that matches wins.
                                if (iptalEdilenIrsaliyeInDb == null)
                                {
                                    iptalEdilenIrsaliyeInDb = entity.eF_Gonderilen_Irsaliyeler.FirstOrDefault(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id &&
                             x.Irsaliye_Tarihi.Year == irsaliye.Irsaliye_Tarihi.Year &&
                             x.Durum_Kodu == 2 &&
                             x.Id != irsaliye.Id &&
                             x.Erp_Irsaliye_Numarasi == irsaliye.Erp_Irsaliye_Numarasi);
                                }

                                if (iptalEdilenIrsaliyeInDb == null)
                                {
                                    iptalEdilenIrsaliyeInDb = entity.eF_Gonderilen_Irsaliyeler.FirstOrDefault(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id &&
                             x.Irsaliye_Tarihi.Year == irsaliye.Irsaliye_Tarihi.Year &&
                             x.Durum_Kodu == 2 &&
                             x.Id != irsaliye.Id &&
                             x.Erp_Irsaliye_Numarasi_Index == irsaliye.Erp_Irsaliye_Numarasi_Index);
                                }


                                // When an earlier status-2 dispatch note exists, it is removed and
                                // replaced by this one, and the failure is logged as history.
                                if (iptalEdilenIrsaliyeInDb != null)
                                {
                                    var hataliGonderim = new eF_Belge_Hatali_Gonderim_Gecmisi();
                                    hataliGonderim.Firma_Id = irsaliye.Firma_Id;
                                    hataliGonderim.Belge_Tarihi = irsaliye.Irsaliye_Tarihi;
                                    hataliGonderim.Belge_Numarasi = irsaliye.Irsaliye_Numarasi;
                                    hataliGonderim.Belge_Ettn_Numarasi = irsaliye.Ettn_Numarasi;
                                    hataliGonderim.Erp_Belge_Numarasi = irsaliye.Erp_Irsaliye_Numarasi;
                                    hataliGonderim.Eklenme_Tarihi = DateTime.Now;
                                    hataliGonderim.Ekleyen_Kullanici_Id = Ayarlar.SessionUser.Id;
                                    // As with invoices, the envelope result text is used when
                                    // present, otherwise the dispatch description.
                                    hataliGonderim.Hata_Detayi = !string.IsNullOrEmpty(irsaliye.Zarf_Gib_Sonuc_Aciklamasi) ? irsaliye.Zarf_Gib_Sonuc_Aciklamasi : irsaliye.Irsaliye_Durum_Aciklamasi;
                                    lanraVoEnt.eF_Belge_Hatali_Gonderim_Gecmisi.Add(hataliGonderim);

                                    // The old note is removed through entity, the context that
                                    // loaded it, and is committed by entity.SaveChanges below.
                                    entity.eF_Gonderilen_Irsaliyeler.Remove(iptalEdilenIrsaliyeInDb);
                                }

                                // Setting status 2 makes this note the record that a later
                                // cancellation with the same number will find and replace.
                                irsaliye.Durum_Kodu = 2;

                                // Dispatch notes always use the Eirsaliye ERP settings, so they
                                // are set on every pass with no product switch.
                                dbHelper.baglantiTipi = Ayarlar.EirsaliyeErpBaglantiTipi;
                                dbHelper.connectionString = Ayarlar.ErpEirsaliyeSQLConnectionString();
                                dbHelper.eIrsaliye = irsaliye;
                                // The query is built after the note is assigned to the helper,
                                // because the builder reads the helper's eIrsaliye field.
                                dbHelper.sorgu = dbHelper.eIrsaliyeIptalEdildiktenSonraErpdeCalisacakSorguyuGetir();

                                // As for invoices, the ERP query runs before both saves, so an ERP
                                // failure leaves both contexts unsaved for this note.
                                dbHelper.ErpExecuteNonQuery();
                                entity.SaveChanges();
                                lanraVoEnt.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                // The failure is counted and logged, and the loop goes on with the
                                // next note.
                                hataCount++;
                                Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                            }
                        }
                    }

                    // The progress form is closed before the result message so that the message
                    // box is not hidden behind it.
                    frmIslemBilgisi.Dispose();
                    // A non-zero hataCount only reports how many documents failed. Documents that
                    // succeeded have already been saved and stay cancelled.
                    if (hataCount == 0)
                    {
                        MessageBox.Show("İptal işlemi tamamlandı", selveLin.Classes.Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("İptal işlemi tamamlandı, " + hataCount + " belge iptal edilemedi!", Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // The wait dialog is disposed by the using block once GridiDoldur returns,
                    // even if the refill throws.
                    using (new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                    {

                        // The grid is filled again so the cancelled or removed documents show
                        // their new state, and the earlier ticks are not kept.
                        GridiDoldur();
                    }
                }
                catch (Exception ex)
                {
                    // This outer catch handles errors outside the per-document try blocks, such as
                    // building the second context or the helper, or showing the messages and
                    // refilling the grid.
                    frmIslemBilgisi.Dispose();
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                }
            }
        }
        #endregion
    }
}
