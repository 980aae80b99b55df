/*
 * Synchronises receipts of product type SERBEST_MESLEK_MAKBUZU between the csEsmm web service and
 * the local Entity Framework database, and reports progress on a label and progress bar found
 * inside ucMessage. eSMMGidenFaturalariGuncelle runs four stages in order on one shared context.
 * The first lists receipts created since the newest stored send date, one month window at a time,
 * and refreshes the send dates of receipts already stored. The second inserts the remaining
 * receipts for companies whose Kasa_Kodu matches. The third downloads up to 100 unparsed receipts
 * as a zip, parses each XML and stores it zipped, and the fourth queries the status of selected or
 * recent receipts. Each stage has its own try/catch that logs and carries on, so later stages run
 * with whatever the shared locals hold.
 */
using selveLin.Tools;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        #region eSMM(SERBEST MESLEK MAKBUZU)
        /// <summary>
        /// Does nothing unless eSMMWebserviceBaglantisiAktifMi returns true, and the four stages
        /// run only when an active connection exists for this product. It returns nothing: its
        /// results are database changes and log lines. It also relies on ucMessage,
        /// secilenBelgeIdListesi and csEsmm from the rest of the partial class.
        /// </summary>
        public void eSMMGidenFaturalariGuncelle()
        {
            #region WEBSERVICE BAĞLANTISI AKTIF Mİ??
            // The #region and #endregion lines between the if and its brace are preprocessor
            // directives, so the if still governs the whole block below.
            if (eSMMWebserviceBaglantisiAktifMi())
            #endregion
            {
                #region DEĞİŞKENLER
                Tools.Entities db = null;
                RadLabel lblBilgilendirme = null;
                ProgressBar pbBilgilendirme = null;
                // Stays null if stage one throws before the uuid list is built, and the null check
                // in stage two then skips its insert loop.
                List<string> ettnNumarasiListesi = null;
                List<eF_Firmalar> firmaVknListesi = null;
                List<string> alinanFaturalar = new List<string>();
                // Holds the UUIDs that were already in the database and had their send date
                // refreshed, so stage two can exclude them and not insert them a second time.
                List<string> syncSuccess = new List<string>();
                selveLin.eSMMService.belgeDTO[] makbuzlar = null;


                #endregion
                #region LABEL VE PROGRESSBAR SERVISKONTROL USERCONTROLDEKİLERLE BAŞLATILIYOR
                if (ucMessage != null)
                {
                    // Controls.Find with searchAllChildren true also searches nested controls, and
                    // FirstOrDefault with as yields null when a control is missing or has another
                    // type. Later blocks test only pbBilgilendirme before writing to both
                    // controls, so ucMessage is expected to hold both.
                    lblBilgilendirme = ucMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                    pbBilgilendirme = ucMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                    lblBilgilendirme.Text = "lanraVo'tan faturaları sorgulama işlemi başlıyor...";
                    pbBilgilendirme.Value = 0;
                }
                #endregion

                // One context serves all four stages, so entities loaded or added in one stage are
                // still tracked when a later stage calls SaveChanges.
                db = new Tools.Entities(Ayarlar.EntityConnectionString());

                // When no active connection is returned for this product, all four stages are
                // skipped and only the closing message at the end is shown.
                eF_Erp_Baglantilari aktifBaglanti = GenelMethodlar.AktifBaglantiyiGetir(db, (int)EnumLer.UrunTipi.SERBEST_MESLEK_MAKBUZU);
                if (aktifBaglanti != null)
                {
                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%25";
                        pbBilgilendirme.Value = 25;
                    }
                    #region YENİ GÖNDERİLEN FATURALARIN UUID DEĞERLERİ WEBSERVİSTEN ÇEKİLİYOR
                    try
                    {
                        // Finds the newest non-null send date among stored receipts of this
                        // product for the session company's Vkn_Tckn. It becomes the lower bound
                        // of the service query, so each run only asks for receipts created after
                        // that date.
                        var sonMakbuz = db.eF_Gonderilen_Faturalar.Where(x => x.Gonderilme_Tarihi != null && Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn == x.eF_Firmalar.Vkn_Tckn && x.Urun_Id == ((int)EnumLer.UrunTipi.SERBEST_MESLEK_MAKBUZU)).OrderByDescending(x => x.Gonderilme_Tarihi).FirstOrDefault();
                        DateTime ilkGunTarihi;
                        DateTime sonGunTarihi;
                        // With nothing stored, the window starts on the first day of the
                        // database's current month, e.g. a database date of the 17th gives the
                        // 1st, 00:00. Otherwise it starts one second after the newest send date,
                        // so that receipt is not listed again.
                        if (sonMakbuz == null)
                        {
                            DateTime vtTarihi = GenelMethodlar.VeritabaniTarihiniGetir();
                            ilkGunTarihi = new DateTime(vtTarihi.Year, vtTarihi.Month, 1);
                        }
                        else ilkGunTarihi = sonMakbuz.Gonderilme_Tarihi.Value.AddSeconds(1);
                        // Each query spans exactly one month from its start. While a month
                        // returns nothing and ends before the database time, the window moves on
                        // to the following month.
                        sonGunTarihi = ilkGunTarihi.AddMonths(1);

                        // The JSON is built by string concatenation. It asks for at most 100
                        // receipts for the company, ordered by creationTime ascending, between the
                        // two bounds written in TarihFormatlari.DateTimeUniqueFormat. Because the
                        // order is ascending and stage two stores creationTime as the send date, a
                        // later run resumes after the newest receipt saved here.
                        var sorguString = "{\"mukellefVkn\":\"" + Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn + "\", \"siralamaAlani\":\"creationTime\", \"siralamaYonu\":\"ASC\", \"pagingLimit\":\"" + 100 + "\",\"creationTimeBaslangic\":\"" + ilkGunTarihi.ToString(TarihFormatlari.DateTimeUniqueFormat) + "\",\"creationTimeBitis\":\"" + sonGunTarihi.ToString(TarihFormatlari.DateTimeUniqueFormat) + "\"}";

                        #region WEBSERVICE CALL
                        var resStatus = csEsmm.smMakbuzListeSorgula(sorguString, out makbuzlar);
                        // The upper bound is read once, before the loop. Example: with a last send
                        // date of the 10th of January and a bound of the 20th of April, the empty
                        // windows end on the 10th of February, March, April and May. The check
                        // then fails at May, so at most four queries are made.
                        DateTime sorguSinirTarihi = GenelMethodlar.VeritabaniTarihiniGetir();
                        while (makbuzlar != null && makbuzlar.Length == 0 && sonGunTarihi < sorguSinirTarihi)
                        {
                            ilkGunTarihi = sonGunTarihi;
                            sonGunTarihi = ilkGunTarihi.AddMonths(1);
                            sorguString = "{\"mukellefVkn\":\"" + Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn + "\", \"siralamaAlani\":\"creationTime\", \"siralamaYonu\":\"ASC\", \"pagingLimit\":\"" + 100 + "\",\"creationTimeBaslangic\":\"" + ilkGunTarihi.ToString(TarihFormatlari.DateTimeUniqueFormat) + "\",\"creationTimeBitis\":\"" + sonGunTarihi.ToString(TarihFormatlari.DateTimeUniqueFormat) + "\"}";
                            resStatus = csEsmm.smMakbuzListeSorgula(sorguString, out makbuzlar);
                        }
                        #endregion

                        // makbuzlar is dereferenced without a check, so a null result throws here
                        // and the catch below logs it. The later steps still run, with
                        // ettnNumarasiListesi left null.
                        List<string> gonderenKasaKodlari = makbuzlar.Select(x => x.kasa).Distinct().ToList();

                        // Keeps active companies with the session's Vkn_Tckn whose non-empty
                        // Kasa_Kodu appears among the kasa values just returned. LINQ to Entities
                        // turns Contains on the local list into an IN clause.
                        firmaVknListesi = db.eF_Firmalar.Where(x => x.Durum_Kodu == (int)DurumKodu.Aktif && x.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && !string.IsNullOrEmpty(x.Kasa_Kodu) && gonderenKasaKodlari.Contains(x.Kasa_Kodu)).ToList();

                        // The UUIDs keep the service's order. A UUID returned twice appears twice
                        // here, and stage two's Except then reduces it to one.
                        ettnNumarasiListesi = makbuzlar.Select(x => x.uuid).ToList();

                        // Only the label is tested here. The same count is then logged before the
                        // per-UUID loop.
                        if (lblBilgilendirme != null && ettnNumarasiListesi.Count > 0)
                            lblBilgilendirme.Text = ettnNumarasiListesi.Count + " adet giden faturanın alım işlemine başlandı";

                        if (ettnNumarasiListesi != null && ettnNumarasiListesi.Count > 0)
                        {
                            Logger.WriteLineHistory("UUIDList", ettnNumarasiListesi.Count + " adet giden faturanın alım işlemine başlandı");
                            foreach (var ettnNumarasi in ettnNumarasiListesi)
                            {
                                // The match is made on Ettn_Numarasi alone, without filtering by
                                // company or product. For a match, only the send date is
                                // refreshed.
                                var invoice = db.eF_Gonderilen_Faturalar.Where(x => x.Ettn_Numarasi == ettnNumarasi).FirstOrDefault();
                                if (invoice != null)
                                {
                                    var gonderilen = makbuzlar.FirstOrDefault(x => x.uuid == ettnNumarasi);
                                    if (!string.IsNullOrEmpty(gonderilen.creationTime))
                                    {
                                        // ParseExact with the invariant culture throws on a
                                        // creationTime in any other format. That skips the
                                        // SaveChanges below, so none of this batch's date updates
                                        // are saved.
                                        invoice.Gonderilme_Tarihi = DateTime.ParseExact(gonderilen.creationTime, TarihFormatlari.DateTimeUniqueFormat, CultureInfo.InvariantCulture);
                                    }

                                    // The UUID is recorded even when creationTime is empty, so a
                                    // receipt that already exists is never inserted again in stage
                                    // two.
                                    syncSuccess.Add(ettnNumarasi);
                                }
                            }
                            // A single save writes all refreshed send dates at once.
                            db.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        #region LOG
                        Logger.WriteLineError(false, "Yeni gönderilen faturaların webservice'ten sorgulanırken hata alındı", ex, false);
                        #endregion
                    }
                    #endregion

                    #region YENİ NESNE VE KAYIT
                    // Stage two creates records for the listed receipts that were not found in the
                    // database.
                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%50";
                        pbBilgilendirme.Value = 50;
                    }
                    try
                    {
                        if (ettnNumarasiListesi != null && ettnNumarasiListesi.Count > 0)
                        {
                            // Except removes the refreshed UUIDs and also returns each remaining
                            // UUID only once.
                            foreach (var ettnNumarasi in ettnNumarasiListesi.Except(syncSuccess))
                            {
                                var gonderilen = makbuzlar.FirstOrDefault(x => x.uuid == ettnNumarasi);

                                // Receipts whose kasa matches no loaded company are skipped. When
                                // several companies share a Kasa_Kodu, the first one in the list
                                // is used.
                                var firma = firmaVknListesi.FirstOrDefault(x => x.Kasa_Kodu == gonderilen.kasa);
                                if (firma != null)
                                {
                                    DateTime now = DateTime.Now;

                                    // The dates start at the current local time and the amount at
                                    // 0, with status
                                    // COK_YUKSEK_SORGULAMA_KOTASI_DOLDUGUNDAN_ALINAMADI. Stage
                                    // three overwrites the invoice date, year, month, amounts and
                                    // status once the receipt's XML is parsed.
                                    var yeniMakbuz = new eF_Gonderilen_Faturalar
                                    {
                                        Firma_Id = firma.Id,
                                        Urun_Id = (int)EnumLer.UrunTipi.SERBEST_MESLEK_MAKBUZU,
                                        Durum_Kodu = (int)DurumKodu.Aktif,
                                        Gonderilme_Sayisi = 0,
                                        Gonderilme_Durum_Kodu = (int)EnumLer.EntegratordeBelgeDurumlariEnum.COK_YUKSEK_SORGULAMA_KOTASI_DOLDUGUNDAN_ALINAMADI,
                                        Eklenme_Tarihi = now,
                                        Kaynak = (int)eSMMBelgeKaynaklari.Web,
                                        Fatura_Tarihi = now,
                                        Fatura_Yili = now.Year,
                                        Fatura_Ayi = now.Month,
                                        Onaylanma_Tarihi = now,
                                        Odenecek_Tutar = 0,
                                        Ortam_Tipi = (int)Ayarlar.OrtamTipi,
                                        Erpye_Aktarildi_Mi = false,
                                        Fatura_Numarasi = gonderilen.belgeNo,
                                    };

                                    // The send date set here lets the next run's lower bound move
                                    // past this receipt.
                                    if (!string.IsNullOrEmpty(gonderilen.creationTime))
                                    {
                                        yeniMakbuz.Gonderilme_Tarihi = DateTime.ParseExact(gonderilen.creationTime, TarihFormatlari.DateTimeUniqueFormat, CultureInfo.InvariantCulture);
                                    }
                                    // The service's uuid becomes the ETTN that stages three and
                                    // four use for lookups. The ERP number and its index both copy
                                    // belgeNo.
                                    yeniMakbuz.Ettn_Numarasi = ettnNumarasi;
                                    yeniMakbuz.Erp_Fatura_Numarasi = yeniMakbuz.Fatura_Numarasi;
                                    yeniMakbuz.Erp_Fatura_Numarasi_Index = yeniMakbuz.Fatura_Numarasi;

                                    db.eF_Gonderilen_Faturalar.Add(yeniMakbuz);
                                }
                            }
                            // All inserts go in one save, so an error in any of them is logged by
                            // the catch below and none of this batch is written.
                            db.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        #region LOG
                        Logger.WriteLineError(false, "Yeni gönderilen faturalar veritabanına kayıt edilirken hata alındı", ex, false);
                        #endregion
                    }
                    #endregion
                    #region WEBSERVİSTEN XML DÖNÜŞÜM İŞLEMLERİ
                    // Stage three fetches the XML of receipts that have none stored yet and fills
                    // in their details.
                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%75";
                        pbBilgilendirme.Value = 75;
                    }
                    try
                    {
                        // Picks up to 100 active receipts of the session company that have neither
                        // Xml_Dosya_Yolu nor Xml_Dosya_Id and whose attempt count is below
                        // Ayarlar.Faturayi_Kaydetme_Deneme_Sayisi. This includes receipts inserted
                        // in stage two and ones left from earlier runs. There is no ordering, so
                        // which 100 are taken is up to the database.
                        var gonderilenListesi = db.eF_Gonderilen_Faturalar.Where(
                                  c => c.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn
                                  && c.Urun_Id == ((int)EnumLer.UrunTipi.SERBEST_MESLEK_MAKBUZU)
                                  && c.Durum_Kodu == (int)DurumKodu.Aktif
                                  && (c.Faturayi_Kaydetme_Deneme_Sayisi == null || c.Faturayi_Kaydetme_Deneme_Sayisi < Ayarlar.Faturayi_Kaydetme_Deneme_Sayisi)
                                  && string.IsNullOrEmpty(c.Xml_Dosya_Yolu) && c.Xml_Dosya_Id == null).Take(100).ToList();

                        if (gonderilenListesi != null && gonderilenListesi.Count > 0)
                        {
                            if (lblBilgilendirme != null)
                                lblBilgilendirme.Text = "Gönderilen faturalar zip dosyası olarak indiriliyor";

                            byte[] zipIcerik = null;
                            // Joins the ETTNs into a JSON array. For ETTNs a and b the request is
                            // {"uuidList":["a","b"],"donenBelgeFormati":"0"}.
                            var sorguString = "{\"uuidList\":[\"" + string.Join("\",\"", gonderilenListesi.Select(x => x.Ettn_Numarasi).ToList()) + "\"],\"donenBelgeFormati\":\"0\"}";

                            #region TÜM GİDEN FATURALAR ZIP OLARAK ÇEKİLİYOR
                            // zipSonucu is not examined. The bytes in zipIcerik are written to
                            // disk as received.
                            var zipSonucu = csEsmm.belgeZipiAl(sorguString, out zipIcerik);
                            #endregion
                            if (pbBilgilendirme != null)
                            {
                                lblBilgilendirme.Text = "%100";
                                pbBilgilendirme.Value = 100;
                            }

                            // A new GUID names the zip file, so zips from different runs never
                            // share a name. FileMode.Create overwrites an existing file, but the
                            // Tmp folder must already exist.
                            string zipPath = Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + Guid.NewGuid().ToString() + ".zip";
                            using (var fileStream = new FileStream(zipPath, FileMode.Create))
                            {
                                fileStream.Write(zipIcerik, 0, zipIcerik.Length);
                            }

                            #region ZIP'in İÇİNDEN GÖNDERİLEN XML'İ ÇIKARILIP İŞLENİYOR
                            if (pbBilgilendirme != null) lblBilgilendirme.Text = "Zip dosyasının içinden faturalar çıkarılıyor";
                            using (ZipFile zip = ZipFile.Read(zipPath))
                            {
                                // The full Tmp path ends with a separator, so the prefix test
                                // below matches only paths inside that folder.
                                string tmpKlasorTamYolu = Path.GetFullPath(Ayarlar.efeSistemKlasorYolu + @"\Tmp\");
                                foreach (ZipEntry ze in zip)
                                {
                                    // Each entry name is resolved against the Tmp folder. Entries
                                    // that resolve outside it are logged and skipped, and the
                                    // comparison ignores case, as Windows paths do.
                                    string hedefYol = Path.GetFullPath(Path.Combine(tmpKlasorTamYolu, ze.FileName));
                                    if (!hedefYol.StartsWith(tmpKlasorTamYolu, StringComparison.OrdinalIgnoreCase))
                                    {
                                        Logger.WriteLineError(false, "Zip dosyasındaki geçersiz kayıt atlandı : " + ze.FileName, null, false);
                                        continue;
                                    }
                                    // Extracts under the entry's own name and overwrites any file
                                    // already there, e.g. one left from an earlier run.
                                    ze.Extract(Ayarlar.efeSistemKlasorYolu + @"\Tmp\", ExtractExistingFileAction.OverwriteSilently);
                                }
                            }

                            // The counter drives the per-receipt percentage, and the bar restarts
                            // from 0 for this loop.
                            int counter = 0;
                            if (pbBilgilendirme != null) pbBilgilendirme.Value = 0;
                            foreach (var item in gonderilenListesi)
                            {
                                counter++;
                                try
                                {
                                    #region ESMM XML DÖNÜŞÜM
                                    XmlDocument document = new XmlDocument();
                                    // Expects a file named after the ETTN with an .xml extension
                                    // directly in Tmp. A missing file throws into the per-item
                                    // catch, which raises the attempt count.
                                    document.Load(Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + item.Ettn_Numarasi + ".xml");
                                    var makbuzModeli = XmliModeleDonustur.SerbestMeslekMakbuzunaDonustur(document);

                                    // When conversion returns null, nothing is changed or saved
                                    // for this item and its attempt count is not raised, so the
                                    // next run picks it up again.
                                    if (makbuzModeli != null)
                                    {
                                        var AliciBilgileri = makbuzModeli.serbestMeslekMakbuz.aliciBilgileri;

                                        // Resolves the customer record for the item's Firma_Id
                                        // from the recipient data in the parsed model.
                                        eF_Firma_Musterileri AliciBilgisi = eSMMMusteriGetir(AliciBilgileri, item.Firma_Id, db);
                                        // Convert.ToDateTime parses belgeTarihi with the current
                                        // culture, unlike the invariant-culture ParseExact used
                                        // for creationTime.
                                        DateTime FaturaTarihi = Convert.ToDateTime(makbuzModeli.serbestMeslekMakbuz.belgeTarihi);

                                        item.eF_Firma_Musterileri = AliciBilgisi;
                                        item.Irsaliye_Numarasi = "";
                                        // The line count is 0 when the model has no malHizmetler
                                        // list.
                                        item.Fatura_Kalem_Sayisi = makbuzModeli.serbestMeslekMakbuz.malHizmetBilgisi.malHizmetler != null ? makbuzModeli.serbestMeslekMakbuz.malHizmetBilgisi.malHizmetler.Count() : 0;
                                        item.Fatura_Tarihi = FaturaTarihi;
                                        item.Fatura_Yili = item.Fatura_Tarihi.Year;
                                        item.Fatura_Ayi = item.Fatura_Tarihi.Month;
                                        item.Gonderilme_Durum_Kodu = (int)EnumLer.EntegratordeBelgeDurumlariEnum.ALINDI;
                                        item.Fatura_Tipi = "SERBESTMESLEKMAKBUZ";
                                        item.Odenecek_Tutar = makbuzModeli.serbestMeslekMakbuz.odenecekTutar;
                                        item.Para_Birimi = makbuzModeli.serbestMeslekMakbuz.paraBirimi;
                                        item.Fatura_Profili = "EARSIVBELGE";
                                        item.Vergi_Tutari = makbuzModeli.serbestMeslekMakbuz.vergiBilgisi.vergilerToplami;
                                        item.Vergi_Haric_Tutar = 0;
                                        item.Vergi_Dahil_Tutar = 0;
                                        item.Iskonto_Tutari = 0;
                                        // The attempt count rises on success too. A successful
                                        // receipt leaves the stage three query anyway, because it
                                        // now links to a stored file.
                                        item.Faturayi_Kaydetme_Deneme_Sayisi = (item.Faturayi_Kaydetme_Deneme_Sayisi ?? 0) + 1;

                                        // Stores the re-serialised InnerXml, not the raw file
                                        // bytes. It is zipped under the ETTN with an .xml
                                        // extension and saved as a file with a .zip extension.
                                        byte[] metin = Encoding.UTF8.GetBytes(document.InnerXml);
                                        eF_Dosyalar XMLDosya = new eF_Dosyalar();
                                        XMLDosya.Dosya = GenelMethodlar.XmlDosyasiniZiple((item.Ettn_Numarasi + ".xml"), metin);
                                        XMLDosya.Uzanti = ".zip";
                                        XMLDosya.Guncellenme_Tarihi = DateTime.Now;
                                        db.eF_Dosyalar.Add(XMLDosya);
                                        item.eF_Dosyalar = XMLDosya;
                                        // Saving per receipt means one failing receipt does not
                                        // undo the ones already stored.
                                        db.SaveChanges();

                                        alinanFaturalar.Add(item.Ettn_Numarasi);

                                        if (pbBilgilendirme != null)
                                        {
                                            // Integer division gives whole percentages. For
                                            // example, 3 of 7 gives 300 / 7 = 42.
                                            lblBilgilendirme.Text = "%" + ((counter * 100) / gonderilenListesi.Count());
                                            pbBilgilendirme.Value = (counter * 100) / gonderilenListesi.Count();
                                        }
                                    }
                                    #endregion
                                }
                                catch (Exception ex)
                                {
                                    try
                                    {
                                        // After a failed save, the pending eF_Dosyalar additions
                                        // and the item are detached. This stops later SaveChanges
                                        // calls on db from trying the failed changes again. The
                                        // in-memory edits to the item are dropped with it.
                                        foreach (var eklenenDosya in db.ChangeTracker.Entries<eF_Dosyalar>().Where(x => x.State == System.Data.Entity.EntityState.Added).ToList())
                                            eklenenDosya.State = System.Data.Entity.EntityState.Detached;
                                        db.Entry(item).State = System.Data.Entity.EntityState.Detached;
                                        // A fresh context reloads the row so that only the attempt
                                        // count is written. After enough failures the receipt
                                        // drops out of the stage three query.
                                        var yeniDb = new Tools.Entities(Ayarlar.EntityConnectionString());
                                        var kayit = yeniDb.eF_Gonderilen_Faturalar.Where(x => x.Id == item.Id).FirstOrDefault();
                                        // If the row no longer exists, kayit is null and the inner
                                        // catch logs the resulting exception.
                                        kayit.Faturayi_Kaydetme_Deneme_Sayisi = (kayit.Faturayi_Kaydetme_Deneme_Sayisi ?? 0) + 1;
                                        yeniDb.SaveChanges();
                                    }
                                    catch (Exception ex2)
                                    {
                                        #region LOG
                                        Logger.WriteLineError(false, "Faturayi_Kaydetme_Deneme_Sayisi - UUID : " + item.Ettn_Numarasi, ex2, false);
                                        #endregion
                                    }

                                    #region LOG
                                    // The original error is logged after the attempt-count update,
                                    // whether or not that update succeeded.
                                    Logger.WriteLineError(false, "SendedInvoice - UUID : " + item.Ettn_Numarasi, ex, false);
                                    #endregion
                                }
                            }
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        #region LOG
                        Logger.WriteLineError(false, "Xml kaydedilirken hata alındı", ex, false);
                        #endregion
                    }
                    #endregion

                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%100";
                        pbBilgilendirme.Value = 100;
                    }

                    #region VERİTABANINDA STATUSU 16 OLAN KOPYA FATURALARIN GÖNDERİM DURUM KODLARINI GÜNCELLE
                    try
                    {
                        List<eF_Gonderilen_Faturalar> statuteGuncellenmesiGerekenFaturalar = null;
                        // Stage four queries status. When secilenBelgeIdListesi holds ids, exactly
                        // those records are loaded, with no product, status or company filter.
                        if (secilenBelgeIdListesi != null && secilenBelgeIdListesi.Count() > 0)
                        {
                            statuteGuncellenmesiGerekenFaturalar = db.eF_Gonderilen_Faturalar.Where(
                               c => secilenBelgeIdListesi.Contains(c.Id)).ToList();
                        }
                        else
                        {
                            // The cutoff, 60 days before the database date, is computed before the
                            // query because LINQ to Entities cannot translate that method call
                            // inside the lambda. The query receives it as a parameter.
                            var twomonth = new
                            {
                                TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60)

                            };
                            // This branch filters by Firma_Id rather than Vkn_Tckn and keeps only
                            // ALINDI or GIBDE_IPTAL_EDILMIS receipts. They must also have fewer
                            // queries than Ayarlar.Faturayi_Sorgulama_Deneme_Sayisi.
                            statuteGuncellenmesiGerekenFaturalar = db.eF_Gonderilen_Faturalar.Where(
                                  c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id
                                  && c.Urun_Id == ((int)EnumLer.UrunTipi.SERBEST_MESLEK_MAKBUZU)
                                  && (c.Entegratorden_Sorgulanma_Sayisi == null || c.Entegratorden_Sorgulanma_Sayisi < Ayarlar.Faturayi_Sorgulama_Deneme_Sayisi)
                                  && c.Durum_Kodu == (int)DurumKodu.Aktif
                                  && c.Eklenme_Tarihi >= twomonth.TwoMonth
                                  && (c.Gonderilme_Durum_Kodu == (int)EnumLer.EntegratordeBelgeDurumlariEnum.ALINDI || c.Gonderilme_Durum_Kodu == (int)EnumLer.EntegratordeBelgeDurumlariEnum.GIBDE_IPTAL_EDILMIS)).ToList();
                        }

                        if (statuteGuncellenmesiGerekenFaturalar != null && statuteGuncellenmesiGerekenFaturalar.Count > 0)
                        {
                            int counter = 0;
                            foreach (var fis in statuteGuncellenmesiGerekenFaturalar)
                            {
                                var thisfatura = fis;
                                counter++;
                                try
                                {
                                    selveLin.eSMMService.earsivServiceResult belgeStatusu = new selveLin.eSMMService.earsivServiceResult();

                                    // The placeholders are filled by string Replace. A null value
                                    // passed to Replace removes the placeholder, which leaves an
                                    // empty JSON value.
                                    var sorguString = "{\"donenBelgeFormati\":\"9\",\"belgeNo\":\"@belgeNo\",\"uuid\":\"@uuid\",\"vkn\":\"@vkn\"}";
                                    sorguString = sorguString.Replace("@belgeNo", thisfatura.Fatura_Numarasi);
                                    sorguString = sorguString.Replace("@uuid", thisfatura.Ettn_Numarasi);
                                    sorguString = sorguString.Replace("@vkn", thisfatura.eF_Firmalar.Vkn_Tckn);

                                    #region GİDEN FATURALARIN DURUMLARINI ÖĞREN
                                    var durumSonucu = csEsmm.smMakbuzSorgula(sorguString, out belgeStatusu);
                                    #endregion

                                    // The count is raised once the call returns, whatever the
                                    // result. Each answered query therefore counts toward the
                                    // limit used in the selection above.
                                    thisfatura.Entegratorden_Sorgulanma_Sayisi = (thisfatura.Entegratorden_Sorgulanma_Sayisi ?? 0) + 1;

                                    // An empty resultExtra with a non-empty resultText marks the
                                    // receipt GIBDE_IPTAL_EDILMIS and stores code and text joined
                                    // by a space. When resultText is empty, neither branch runs
                                    // and only the query count is saved.
                                    if (belgeStatusu.resultExtra.Count() == 0 && !string.IsNullOrEmpty(belgeStatusu.resultText))
                                    {
                                        #region INVALID

                                        thisfatura.Fatura_Durum_Aciklamasi = (belgeStatusu.resultCode != null ? belgeStatusu.resultCode : "") + " " + (belgeStatusu.resultText != null ? belgeStatusu.resultText : "");
                                        thisfatura.Gonderilme_Durum_Kodu = (int)EnumLer.EntegratordeBelgeDurumlariEnum.GIBDE_IPTAL_EDILMIS;
                                        #endregion
                                    }
                                    else if (belgeStatusu.resultExtra.Count() > 0 && !string.IsNullOrEmpty(belgeStatusu.resultText))
                                    {
                                        // Looks for keys containing lowercase "iptal". Contains is
                                        // case-sensitive, so "IPTAL" would not match.
                                        var iptalKayitlari = belgeStatusu.resultExtra.Where(x => x.key.ToString().Contains("iptal")).ToList();
                                        if (iptalKayitlari != null && iptalKayitlari.Count > 0)
                                            thisfatura.Fatura_Durum_Aciklamasi = "İPTAL EDİLDİ.";
                                        else
                                            thisfatura.Fatura_Durum_Aciklamasi = belgeStatusu.resultText;
                                        // In this branch the status becomes
                                        // COK_YUKSEK_SORGULAMA_KOTASI_DOLDUGUNDAN_ALINAMADI, so
                                        // the default selection above no longer picks the receipt.
                                        thisfatura.Gonderilme_Durum_Kodu = (int)EnumLer.EntegratordeBelgeDurumlariEnum.COK_YUKSEK_SORGULAMA_KOTASI_DOLDUGUNDAN_ALINAMADI;
                                    }

                                    // Saving per receipt keeps earlier updates when a later query
                                    // fails.
                                    db.SaveChanges();

                                    if (pbBilgilendirme != null)
                                    {
                                        // Shows progress through this list as an integer
                                        // percentage, computed the same way as in stage three.
                                        lblBilgilendirme.Text = "%" + ((counter * 100) / statuteGuncellenmesiGerekenFaturalar.Count());
                                        pbBilgilendirme.Value = (counter * 100) / statuteGuncellenmesiGerekenFaturalar.Count();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    #region LOG
                                    Logger.WriteLineError(false, "SendedInvoice - UUID : " + thisfatura.Ettn_Numarasi, ex, false);
                                    #endregion
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        #region LOG
                        Logger.WriteLineError(false, "SyncInvoiceBuyer", ex, false);
                        #endregion
                    }
                    #endregion
                }

                // The closing message is also shown when no active connection was found.
                if (pbBilgilendirme != null)
                {
                    lblBilgilendirme.Text = "lanraVo'tan faturaları sorgulama işlemi tamamlandı";
                    pbBilgilendirme.Value = 100;
                }
            }
        }

        #endregion
    }
}
