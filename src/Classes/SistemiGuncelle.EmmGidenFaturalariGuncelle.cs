/*
 * Brings the eMM documents sent under the session company's tax number from the web service into
 * eF_Gonderilen_Faturalar in four stages, each wrapped in its own try/catch so a failure in one
 * stage is logged and the next still runs. The first stage lists documents created after the
 * newest stored send time and refreshes rows that already exist. The second inserts rows for the
 * rest, keyed to companies by their kasa code. The third downloads the XML of up to 100 rows that
 * have no stored file, parses and stores them, and the fourth asks the service for the current
 * status of recent or selected rows. All stages share one Entities context and the lists filled by
 * the first stage. ZipGirdisiKlasorIcindeMi decides which zip entries may be extracted.
 */
using selveLin.eMMService;
using selveLin.Tools;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using IOPath = System.IO.Path;
using IOFile = System.IO.File;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        /// <summary>
        /// Does nothing unless eMMWebserviceBaglantisiAktifMi returns true, and runs the four
        /// stages only when an active ERP connection exists for the eMM product; otherwise only the
        /// progress texts are touched.
        /// </summary>
        public void eMMGidenFaturalariGuncelle()
        {
            if (eMMWebserviceBaglantisiAktifMi())
            {
                // These locals sit outside the try blocks because later stages read what the first
                // stage fills; if the first stage throws before ettnNumaralari is assigned it
                // stays null, and the count checks then skip the second stage. basariliUUIDLer
                // collects the Ettn of each row whose XML was saved in the third stage.
                Tools.Entities entEntities = null;
                RadLabel lblBilgilendirme = null;
                ProgressBar pbBilgilendirme = null;
                List<string> ettnNumaralari = null;
                List<Tools.eF_Firmalar> kasaFirmalari = null;
                List<string> basariliUUIDLer = new List<string>();
                List<string> mevcutEttnler = new List<string>();
                belgeDTO[] yeniFaturalar = null;

                // The label and bar are found by name anywhere under ucMessage; when ucMessage is
                // null both stay null and every later progress update is skipped by its null
                // check.
                if (ucMessage != null)
                {
                    lblBilgilendirme = ucMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as Telerik.WinControls.UI.RadLabel;
                    pbBilgilendirme = ucMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                    lblBilgilendirme.Text = "eFinans'tan faturaları sorgulama işlemi başlıyor...";
                    pbBilgilendirme.Value = 0;
                }

                // One context serves all stages, so changes still tracked after a failed stage are
                // written by whichever SaveChanges runs next.
                entEntities = new Tools.Entities(Ayarlar.EntityConnectionString());
                Tools.eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(entEntities, (int)UrunTipleri.eMM);

                if (erpBaglanti != null)
                {
                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%25";
                        pbBilgilendirme.Value = 25;
                    }

                    try
                    {
                        #region Giden Faturalar UUID Listesi

                        // Newest send time among eMM rows whose company has the session company's
                        // tax number; it fixes where the service query starts.
                        var sonEklenenGidenFatura = entEntities.eF_Gonderilen_Faturalar.Where(x => x.Gonderilme_Tarihi != null && x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && x.Urun_Id == (int)UrunTipleri.eMM).OrderByDescending(x => x.Gonderilme_Tarihi).FirstOrDefault();
                        DateTime sorguBaslangic;
                        // Without such a row, the query starts at midnight on the first day of the
                        // database's current month, so a database date on the 17th gives the 1st.
                        // Otherwise it starts one second after the newest stored send time, so
                        // that document is not listed again at second resolution.
                        if (sonEklenenGidenFatura == null)
                        {
                            DateTime vTarih = GenelMethodlar.VeritabaniTarihiniGetir();
                            sorguBaslangic = new DateTime(vTarih.Year, vTarih.Month, 1);
                        }
                        else
                            sorguBaslangic = sonEklenenGidenFatura.Gonderilme_Tarihi.Value.AddSeconds(1);

                        // Each query spans exactly one calendar month from the start. While a
                        // month returns nothing and ends before the database time, the window
                        // moves on to the following month.
                        DateTime sorguBitis = sorguBaslangic.AddMonths(1);
                        // Read once, this database time is the upper limit for skipping empty
                        // months in the loop below.
                        DateTime sorguSinirTarihi = GenelMethodlar.VeritabaniTarihiniGetir();

                        // Query JSON for the service: the session tax number, ascending order by
                        // creationTime, a paging limit of 100 and the current window bounds
                        // formatted with DateTimeUniqueFormat.
                        string listeSorgusu = "{\"mukellefVkn\":\"" + Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn + "\", \"siralamaAlani\":\"creationTime\", \"siralamaYonu\":\"ASC\", \"pagingLimit\":\"" + 100 + "\",\"creationTimeBaslangic\":\"" + sorguBaslangic.ToString(TarihFormatlari.DateTimeUniqueFormat) + "\",\"creationTimeBitis\":\"" + sorguBitis.ToString(TarihFormatlari.DateTimeUniqueFormat) + "\"}";
                        earsivServiceResult serviceResult = csEmm.mustahsilMakbuzListeSorgula(listeSorgusu, out yeniFaturalar);
                        // The loop ends as soon as a window returns any document, the service
                        // returns null, or the window end reaches the database time. With a start
                        // three months back and nothing sent since, it queries month after month
                        // until a window's end passes the current database time.
                        while (yeniFaturalar != null && yeniFaturalar.Length == 0 && sorguBitis < sorguSinirTarihi)
                        {
                            sorguBaslangic = sorguBitis;
                            sorguBitis = sorguBaslangic.AddMonths(1);
                            listeSorgusu = "{\"mukellefVkn\":\"" + Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn + "\", \"siralamaAlani\":\"creationTime\", \"siralamaYonu\":\"ASC\", \"pagingLimit\":\"" + 100 + "\",\"creationTimeBaslangic\":\"" + sorguBaslangic.ToString(TarihFormatlari.DateTimeUniqueFormat) + "\",\"creationTimeBitis\":\"" + sorguBitis.ToString(TarihFormatlari.DateTimeUniqueFormat) + "\"}";
                            serviceResult = csEmm.mustahsilMakbuzListeSorgula(listeSorgusu, out yeniFaturalar);
                        }

                        // The distinct kasa codes of the returned documents select the active
                        // companies with the same tax number and a matching non-empty Kasa_Kodu;
                        // the second stage uses them to set Firma_Id.
                        List<string> gonderenKasaKodlari = yeniFaturalar.Select(x => x.kasa).Distinct().ToList();
                        kasaFirmalari = entEntities.eF_Firmalar.Where(x => x.Durum_Kodu == (int)DurumKodu.Aktif && x.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && !string.IsNullOrEmpty(x.Kasa_Kodu) && gonderenKasaKodlari.Contains(x.Kasa_Kodu)).ToList();

                        // One uuid per returned document, in the order the service returned them.
                        ettnNumaralari = yeniFaturalar.Select(x => x.uuid).ToList();

                        if (lblBilgilendirme != null && ettnNumaralari.Count > 0)
                            lblBilgilendirme.Text = ettnNumaralari.Count + " adet giden faturanın alım işlemine başlandı";

                        #endregion Giden Faturalar UUID Listesi
                        if (ettnNumaralari != null && ettnNumaralari.Count > 0)
                        {
                            Logger.WriteLineHistory("UUIDList", ettnNumaralari.Count + " adet giden faturanın alım işlemine başlandı");

                            // Each uuid is looked up across all stored rows, whatever their
                            // company or product.
                            foreach (string ettnNumarasi in ettnNumaralari)
                            {
                                var eMMGonderilen = entEntities.eF_Gonderilen_Faturalar.Where(x => x.Ettn_Numarasi == ettnNumarasi).FirstOrDefault();
                                // For a row that already exists, only Gonderilme_Tarihi is
                                // refreshed from the service's creationTime, parsed with the
                                // invariant culture. The uuid then goes into mevcutEttnler so the
                                // second stage does not insert it again.
                                if (eMMGonderilen != null)
                                {
                                    var eMMGonderilenFatura = yeniFaturalar.FirstOrDefault(x => x.uuid == ettnNumarasi);
                                    if (!string.IsNullOrEmpty(eMMGonderilenFatura.creationTime))
                                        eMMGonderilen.Gonderilme_Tarihi = DateTime.ParseExact(eMMGonderilenFatura.creationTime, TarihFormatlari.DateTimeUniqueFormat, System.Globalization.CultureInfo.InvariantCulture);
                                    mevcutEttnler.Add(ettnNumarasi);
                                }
                            }

                            // All refreshed send times are committed together in one call.
                            entEntities.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Yeni gönderilen faturaların webservice'ten sorgulanırken hata alındı", ex, false);
                    }

                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%50";
                        pbBilgilendirme.Value = 50;
                    }

                    #region Alınan Faturaları Çek ve Aktar

                    try
                    {
                        if (ettnNumaralari != null && ettnNumaralari.Count > 0)
                        {
                            // Except drops the uuids found in the first stage and also yields each
                            // remaining uuid only once, so a duplicate in the service list cannot
                            // produce two rows.
                            foreach (string ettnNumarasi in ettnNumaralari.Except(mevcutEttnler))
                            {
                                var gonderilen = yeniFaturalar.FirstOrDefault(x => x.uuid == ettnNumarasi);
                                // A document whose kasa code matches no active company loaded
                                // above is not inserted.
                                var firma = kasaFirmalari.FirstOrDefault(x => x.Kasa_Kodu == gonderilen.kasa);
                                if (firma != null)
                                {
                                    // The new row is marked as sent and takes the local insert
                                    // time for its added, invoice and approval dates; the third
                                    // stage later replaces Fatura_Tarihi, its year and month with
                                    // the XML's IssueDate.
                                    DateTime kayitEdilmeZamani = DateTime.Now;
                                    var gonderilenFatura = new eF_Gonderilen_Faturalar();
                                    gonderilenFatura.Firma_Id = firma.Id;
                                    gonderilenFatura.Urun_Id = (int)UrunTipleri.eMM;
                                    gonderilenFatura.Durum_Kodu = (int)DurumKodu.Aktif;
                                    gonderilenFatura.Gonderilme_Sayisi = 0;
                                    gonderilenFatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                                    gonderilenFatura.Eklenme_Tarihi = kayitEdilmeZamani;
                                    // The lookup yields MUSTAHSIL_MAKBUZU, which is stored as the
                                    // row's source.
                                    eMMBelgeKaynaklari faturaTipi = Enum.GetValues(typeof(eMMBelgeKaynaklari)).Cast<eMMBelgeKaynaklari>().Where(x => x == eMMBelgeKaynaklari.MUSTAHSIL_MAKBUZU).FirstOrDefault();
                                    gonderilenFatura.Kaynak = (int)faturaTipi;
                                    gonderilenFatura.Fatura_Tarihi = kayitEdilmeZamani;
                                    gonderilenFatura.Fatura_Yili = gonderilenFatura.Fatura_Tarihi.Year;
                                    gonderilenFatura.Fatura_Ayi = gonderilenFatura.Fatura_Tarihi.Month;
                                    gonderilenFatura.Onaylanma_Tarihi = kayitEdilmeZamani;
                                    gonderilenFatura.Odenecek_Tutar = 0;
                                    gonderilenFatura.Ortam_Tipi = (int)Ayarlar.OrtamTipi;
                                    gonderilenFatura.Erpye_Aktarildi_Mi = false;
                                    gonderilenFatura.Fatura_Numarasi = gonderilen.belgeNo;
                                    if (!string.IsNullOrEmpty(gonderilen.creationTime))
                                        gonderilenFatura.Gonderilme_Tarihi = DateTime.ParseExact(gonderilen.creationTime, TarihFormatlari.DateTimeUniqueFormat, System.Globalization.CultureInfo.InvariantCulture);
                                    gonderilenFatura.Ettn_Numarasi = ettnNumarasi;
                                    // Both ERP number fields copy the document number returned by
                                    // the service.
                                    gonderilenFatura.Erp_Fatura_Numarasi = gonderilenFatura.Fatura_Numarasi;
                                    gonderilenFatura.Erp_Fatura_Numarasi_Index = gonderilenFatura.Fatura_Numarasi;
                                    entEntities.eF_Gonderilen_Faturalar.Add(gonderilenFatura);
                                }
                            }
                            // All new rows are committed together, so one failing insert stops the
                            // whole batch and sends control to the catch.
                            entEntities.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Yeni gönderilen faturalar veritabanına kayıt edilirken hata alındı", ex, false);
                    }

                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%75";
                        pbBilgilendirme.Value = 75;
                    }

                    #endregion Alınan Faturaları Çek ve Aktar

                    #region SendedInvoice

                    try
                    {
                        // Rows chosen for XML download belong to the session tax number and the
                        // eMM product, are active, have neither an XML path nor a file id, and
                        // have fewer than five save attempts, with null counted as zero. Rows just
                        // inserted above qualify. At most 100 are taken per run, so a larger
                        // backlog is worked off over several runs.
                        var gonderilenFaturaListesi = entEntities.eF_Gonderilen_Faturalar.Where(c => c.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && c.Urun_Id == (int)UrunTipleri.eMM && c.Durum_Kodu == (int)DurumKodu.Aktif && (c.Faturayi_Kaydetme_Deneme_Sayisi == null || c.Faturayi_Kaydetme_Deneme_Sayisi < 5) && string.IsNullOrEmpty(c.Xml_Dosya_Yolu) && c.Xml_Dosya_Id == null).Take(100).ToList();

                        if (gonderilenFaturaListesi != null && gonderilenFaturaListesi.Count > 0)
                        {
                            if (lblBilgilendirme != null)
                                lblBilgilendirme.Text = "Gönderilen faturalar zip dosyası olarak indiriliyor";

                            byte[] zipIcerik = null;
                            // Builds a JSON array of the Ettn values, so uuids a and b give
                            // {"uuidList":["a","b"]}.
                            string zipSorgusu = "{\"uuidList\":[\"" + string.Join("\",\"", gonderilenFaturaListesi.Select(x => x.Ettn_Numarasi).ToList()) + "\"]}";

                            earsivServiceResult serviceResult = csEmm.belgeZipiAl(zipSorgusu, out zipIcerik);

                            if (pbBilgilendirme != null)
                            {
                                lblBilgilendirme.Text = "%100";
                                pbBilgilendirme.Value = 100;
                            }

                            // Each run writes the downloaded bytes to a new GUID-named zip file in
                            // the Tmp folder under efeSistemKlasorYolu.
                            string zipYolu = Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + Guid.NewGuid().ToString() + ".zip";
                            using (System.IO.FileStream zipDosyasi = new System.IO.FileStream(zipYolu, System.IO.FileMode.Create))
                            {
                                zipDosyasi.Write(zipIcerik, 0, zipIcerik.Length);
                            }

                            if (pbBilgilendirme != null)
                                lblBilgilendirme.Text = "Zip dosyasının içinden faturalar çıkarılıyor";

                            using (var archive = ZipFile.Read(zipYolu))
                            {
                                // The full Tmp path ends with a separator, so the prefix test in
                                // ZipGirdisiKlasorIcindeMi cannot match a sibling folder such as
                                // Tmp2.
                                string tmpKlasoruTamYol = IOPath.GetFullPath(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\");
                                foreach (var entry in archive)
                                {
                                    // Entries whose resolved target falls outside Tmp are logged
                                    // and skipped. The rest are extracted there, silently
                                    // overwriting files of the same name.
                                    if (!ZipGirdisiKlasorIcindeMi(tmpKlasoruTamYol, entry.FileName))
                                    {
                                        Logger.WriteLineHistory("ZipEntry", "Zip dosyasındaki geçersiz yol atlandı : " + entry.FileName);
                                        continue;
                                    }
                                    entry.Extract(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\", ExtractExistingFileAction.OverwriteSilently);
                                }
                            }

                            // sira counts processed rows so the bar can show the share of rows
                            // handled in this stage.
                            int sira = 0;

                            if (pbBilgilendirme != null)
                            {
                                pbBilgilendirme.Value = 0;
                            }

                            foreach (Tools.eF_Gonderilen_Faturalar eMMGonderilen in gonderilenFaturaListesi)
                            {
                                sira++;

                                try
                                {
                                    System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                                    // Each row expects a file named after its Ettn with an .xml
                                    // extension directly in Tmp. A missing or malformed file
                                    // throws, and the row's catch below handles it.
                                    xDoc.Load(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + eMMGonderilen.Ettn_Numarasi + ".xml");

                                    CreditNote cNote = XmliModeleDonustur.MustahsilMakbuzunaDonustur(xDoc);
                                    // When conversion returns null the row is neither changed nor
                                    // counted as an attempt, so it stays eligible for the next
                                    // run.
                                    if (cNote != null)
                                    {
                                        CustomerParty CreditNoteCustomer = cNote.AccountingCustomerParty;

                                        Tools.eF_Firma_Musterileri eFMusteri = eArsivCustomerPartyMusteriGetir(CreditNoteCustomer, eMMGonderilen.Firma_Id, entEntities);
                                        // Convert.ToDateTime parses IssueDate with the current
                                        // culture.
                                        DateTime FaturaTarihi = Convert.ToDateTime(cNote.IssueDate);

                                        eMMGonderilen.eF_Firma_Musterileri = eFMusteri;
                                        // Distinct non-null despatch reference IDs are joined with
                                        // commas, so IDs X, Y and X give "X,Y"; with no references
                                        // the field becomes an empty string.
                                        eMMGonderilen.Irsaliye_Numarasi = cNote.DespatchDocumentReferences != null && cNote.DespatchDocumentReferences.Count > 0 ? string.Join(",", cNote.DespatchDocumentReferences.Where(x => x.ID != null).Select(x => x.ID.Id).Distinct().ToList()).Trim() : "";
                                        eMMGonderilen.Fatura_Kalem_Sayisi = cNote.CreditNoteLines != null ? cNote.CreditNoteLines.Count : 0;
                                        eMMGonderilen.Fatura_Tarihi = FaturaTarihi;
                                        eMMGonderilen.Fatura_Yili = eMMGonderilen.Fatura_Tarihi.Year;
                                        eMMGonderilen.Fatura_Ayi = eMMGonderilen.Fatura_Tarihi.Month;
                                        // This status makes the row a candidate for the status
                                        // check in the fourth stage.
                                        eMMGonderilen.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                                        eMMGonderilen.Fatura_Tipi = cNote.CreditNoteTypeCode;
                                        eMMGonderilen.Odenecek_Tutar = cNote.LegalMonetaryTotal.PayableAmount.Value;
                                        eMMGonderilen.Para_Birimi = cNote.DocumentCurrencyCode.Name;
                                        eMMGonderilen.Fatura_Profili = cNote.ProfileID;
                                        // Each optional total has its own try, so a missing part
                                        // leaves that field unchanged instead of failing the whole
                                        // row.
                                        try
                                        {
                                            eMMGonderilen.Vergi_Haric_Tutar = cNote.LegalMonetaryTotal.TaxExclusiveAmount != null ? cNote.LegalMonetaryTotal.TaxExclusiveAmount.Value : 0;
                                        }
                                        catch (Exception) { }
                                        try
                                        {
                                            // Only the first TaxTotal is read, and only its
                                            // subtotals whose tax type code equals
                                            // VergiTipleri.kdv0015.kodu are summed; subtotals of
                                            // 10 and 8 give 18.
                                            if (cNote.TaxTotals != null)
                                                eMMGonderilen.Vergi_Tutari = cNote.TaxTotals[0].TaxSubtotals.Where(x => x.TaxCategory != null && x.TaxCategory.TaxScheme != null && x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && x.TaxAmount != null).Sum(x => x.TaxAmount.Value);
                                        }
                                        catch (Exception) { }
                                        try
                                        {
                                            eMMGonderilen.Iskonto_Tutari = cNote.LegalMonetaryTotal.AllowanceTotalAmount != null ? cNote.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                        }
                                        catch (Exception) { }

                                        // The attempt count rises on each successful parse. A
                                        // saved row also gets a file below, which removes it from
                                        // the selection above anyway.
                                        eMMGonderilen.Faturayi_Kaydetme_Deneme_Sayisi = (eMMGonderilen.Faturayi_Kaydetme_Deneme_Sayisi ?? 0) + 1;
                                        // The loaded XML is stored as UTF-8 text, zipped under the
                                        // Ettn name, added to eF_Dosyalar and linked to the row.
                                        // SaveChanges runs for each row, so a later failure does
                                        // not undo rows already saved.
                                        byte[] outputXml = Encoding.UTF8.GetBytes(xDoc.InnerXml);

                                        var xmlDosya = new eF_Dosyalar();
                                        xmlDosya.Dosya = GenelMethodlar.XmlDosyasiniZiple(eMMGonderilen.Ettn_Numarasi + ".xml", outputXml);
                                        xmlDosya.Uzanti = ".zip";
                                        xmlDosya.Guncellenme_Tarihi = DateTime.Now;
                                        entEntities.eF_Dosyalar.Add(xmlDosya);

                                        eMMGonderilen.eF_Dosyalar = xmlDosya;
                                        entEntities.SaveChanges();
                                        basariliUUIDLer.Add(eMMGonderilen.Ettn_Numarasi);

                                        if (pbBilgilendirme != null)
                                        {
                                            // Integer percent of rows handled: the 3rd of 8 gives
                                            // 300 / 8 = 37.
                                            lblBilgilendirme.Text = "%" + (sira * 100 / gonderilenFaturaListesi.Count).ToString();
                                            pbBilgilendirme.Value = sira * 100 / gonderilenFaturaListesi.Count;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    try
                                    {
                                        // Newly added file records and the failed row are detached
                                        // from the shared context, so the next row's SaveChanges
                                        // does not try to write them again.
                                        foreach (var eklenenDosya in entEntities.ChangeTracker.Entries<eF_Dosyalar>().Where(x => x.State == EntityState.Added).ToList())
                                            eklenenDosya.State = EntityState.Detached;
                                        entEntities.Entry(eMMGonderilen).State = EntityState.Detached;

                                        // The attempt count is raised through a separate context
                                        // that reloads the row by Id, so after five failures the
                                        // row drops out of the selection.
                                        var yeniEntities = new Tools.Entities(Ayarlar.EntityConnectionString());
                                        var gidenFatura = yeniEntities.eF_Gonderilen_Faturalar.Where(x => x.Id == eMMGonderilen.Id).FirstOrDefault();
                                        gidenFatura.Faturayi_Kaydetme_Deneme_Sayisi = (gidenFatura.Faturayi_Kaydetme_Deneme_Sayisi ?? 0) + 1;
                                        yeniEntities.SaveChanges();
                                    }
                                    catch (Exception exp)
                                    {
                                        Logger.WriteLineError(false, "Faturayi_Kaydetme_Deneme_Sayisi - UUID : " + eMMGonderilen.Ettn_Numarasi, exp, false);
                                    }
                                    Logger.WriteLineError(false, "SendedInvoice - UUID : " + eMMGonderilen.Ettn_Numarasi, ex, false);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Xml kaydedilirken hata alındı", ex, false);
                    }

                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%100";
                        pbBilgilendirme.Value = 100;
                    }

                    #endregion SendedInvoice

                    #region ControlInvoiceSendArsiv

                    try
                    {
                        List<Tools.eF_Gonderilen_Faturalar> sorgulanacaklar = null;
                        // Rows chosen by id in secilenBelgeIdListesi take priority over the
                        // automatic selection.
                        if (secilenBelgeIdListesi != null && secilenBelgeIdListesi.Count() > 0)
                        {
                            sorgulanacaklar = entEntities.eF_Gonderilen_Faturalar.Where(c => secilenBelgeIdListesi.Contains(c.Id)).ToList();
                        }
                        else
                        {
                            // Otherwise the selection is rows of the session Firma_Id for eMM,
                            // added within the last 60 days of database time, active, queried
                            // fewer than five times, and whose status is send-success or
                            // send-error.
                            var TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                            sorgulanacaklar = entEntities.eF_Gonderilen_Faturalar.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Urun_Id == (int)UrunTipleri.eMM && (c.Entegratorden_Sorgulanma_Sayisi == null || c.Entegratorden_Sorgulanma_Sayisi < 5) && c.Eklenme_Tarihi >= TwoMonth && c.Durum_Kodu == (int)DurumKodu.Aktif && (c.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili || c.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.GonderimHatasi)).ToList();
                        }

                        if (sorgulanacaklar != null && sorgulanacaklar.Count > 0)
                        {
                            int sira = 0;
                            foreach (var fis in sorgulanacaklar)
                            {
                                var gidenFatura = fis;
                                sira++;
                                try
                                {
                                    Tools.eF_Gonderilen_Faturalar eMMGonderilen = fis;

                                    earsivServiceResult serviceResult = new earsivServiceResult();
                                    // The placeholders are replaced as plain text with the row's
                                    // document number, Ettn and company tax number.
                                    string query = "{\"donenBelgeFormati\":\"9\",\"belgeNo\":\"@belgeNo\",\"uuid\":\"@uuid\",\"vkn\":\"@vkn\"}";
                                    query = query.Replace("@belgeNo", eMMGonderilen.Fatura_Numarasi).Replace("@uuid", eMMGonderilen.Ettn_Numarasi).Replace("@vkn", eMMGonderilen.eF_Firmalar.Vkn_Tckn);
                                    csEmm.mustahsilMakbuzSorgula(query, out serviceResult);
                                    // The query count rises on every call, whatever the result, so
                                    // each row is queried at most five times by the automatic
                                    // selection.
                                    eMMGonderilen.Entegratorden_Sorgulanma_Sayisi = (eMMGonderilen.Entegratorden_Sorgulanma_Sayisi ?? 0) + 1;

                                    // No extras with a result text mark the row as a send error
                                    // and store the code and text. Extras with a text set the
                                    // status to sent and store the fixed cancel text when any
                                    // extra key contains "iptal", else the result text. An empty
                                    // result text changes only the query count.
                                    if (serviceResult.resultExtra.Count() == 0 && !string.IsNullOrEmpty(serviceResult.resultText))
                                    {
                                        eMMGonderilen.Fatura_Durum_Aciklamasi = serviceResult.resultCode + " " + serviceResult.resultText;
                                        eMMGonderilen.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                                    }
                                    else if (serviceResult.resultExtra.Count() > 0 && !string.IsNullOrEmpty(serviceResult.resultText))
                                    {
                                        var iptalKayitlari = serviceResult.resultExtra.Where(x => x.key.ToString().Contains("iptal")).ToList();
                                        if (iptalKayitlari != null && iptalKayitlari.Count > 0)
                                            eMMGonderilen.Fatura_Durum_Aciklamasi = "İPTAL EDİLDİ.";
                                        else
                                            eMMGonderilen.Fatura_Durum_Aciklamasi = serviceResult.resultText;

                                        eMMGonderilen.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                                    }

                                    // Each row is saved on its own, so a failure affects only that
                                    // row, which the catch logs.
                                    entEntities.SaveChanges();
                                    if (pbBilgilendirme != null)
                                    {
                                        lblBilgilendirme.Text = "%" + (sira * 100 / sorgulanacaklar.Count).ToString();
                                        pbBilgilendirme.Value = sira * 100 / sorgulanacaklar.Count;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.WriteLineError(false, "SendedInvoice - UUID : " + gidenFatura.Ettn_Numarasi, ex, false);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "SyncInvoiceBuyer", ex, false);
                    }

                    #endregion ControlInvoiceSendArsiv
                }

                // The closing message appears even when no active ERP connection was found.
                if (pbBilgilendirme != null)
                {
                    lblBilgilendirme.Text = "eFinans'tan faturaları sorgulama işlemi tamamlandı";
                    pbBilgilendirme.Value = 100;
                }
            }
        }

        /// <summary>
        /// Combines the folder with the entry name after turning '/' into '\', resolves the result
        /// to a full path so ".." segments collapse, and accepts the entry only when that path
        /// starts with the folder path, ignoring case. "a/b.xml" resolves to Tmp\a\b.xml and is
        /// accepted, "..\x.xml" resolves to the parent folder and is rejected, and an empty name is
        /// rejected.
        /// </summary>
        private static bool ZipGirdisiKlasorIcindeMi(string klasorTamYol, string girdiAdi)
        {
            if (string.IsNullOrEmpty(girdiAdi))
                return false;
            string hedefYol = IOPath.GetFullPath(IOPath.Combine(klasorTamYol, girdiAdi.Replace('/', '\\')));
            return hedefYol.StartsWith(klasorTamYol, StringComparison.OrdinalIgnoreCase);
        }
    }
}
