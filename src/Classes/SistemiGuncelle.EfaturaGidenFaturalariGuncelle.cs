/*
 * Pulls outgoing e-invoices from the web service into the local database and keeps their delivery
 * and response status current. The method runs in stages. It lists invoices sent since the last
 * stored send time, updates known records and inserts unknown ones, downloads UBL XML for records
 * that lack it and stores that XML zipped, acknowledges the received ETTNs, polls each recent
 * invoice's status and history, and finally auto-accepts aged commercial invoices. All stages
 * share one entity context, the ETTN list, the cevaplar and durumlar lists, and an optional
 * progress label and bar. Each stage has its own try/catch, so a failure is logged and the later
 * stages still run.
 */
using Ionic.Zip;
using Ionic.Zlib;
using NReco.PdfGenerator;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        public void eFaturaGidenFaturalariGuncelle()
        {
            // Nothing at all happens, not even a progress message, unless the web service
            // connection check passes.
            if (WebserviceBaglantisiAktifMi())
            {
                Tools.Entities entities = null;
                RadLabel lblBilgilendirme = null;
                ProgressBar bar = null;
                // Filled by the listing stage. The insert stage then trims it to the ETTNs that
                // have no local record yet.
                List<string> ettnNumaralari = null;
                List<Tools.eF_Firma_Etiketleri> kayitliGonderenEtiketler = null;
                // Collects (ETTN, Kaynak) pairs whose XML was stored in this run. durumlar
                // collects the same pairs for ETTNs that already had a local record. Both feed the
                // acknowledgement call later on.
                List<Tuple<string, int>> cevaplar = new List<Tuple<string, int>>();
                List<Tuple<string, int>> durumlar = new List<Tuple<string, int>>();
                selveLin.eFaturaService.gidenBelgeleriListelePortalData[] gonderilenFaturalar = null;
                // Progress reporting is optional. When ucMessage is null, every later update is
                // skipped. Later steps test only bar and then also write to the label, so they
                // rely on both controls being found together.
                if (ucMessage != null)
                {
                    lblBilgilendirme = ucMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as Telerik.WinControls.UI.RadLabel;
                    bar = ucMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                    lblBilgilendirme.Text = "eFinans'tan faturaları sorgulama işlemi başlıyor...";
                    bar.Value = 0;
                }

                // This single context is used by every stage. Changes that are still pending after
                // a failed SaveChanges stay tracked in it.
                entities = new Tools.Entities(Ayarlar.EntityConnectionString());
                selveLin.Tools.eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(entities);
                // Without an active ERP connection, all synchronisation stages are skipped and
                // only the final completion message is shown.
                if (erpBaglanti != null)
                {
                    if (bar != null)
                    {
                        lblBilgilendirme.Text = "%25";
                        bar.Value = 25;
                    }
                    try
                    {
                        selveLin.eFaturaService.gidenBelgeleriListelePortalParametreleri parametreler = new selveLin.eFaturaService.gidenBelgeleriListelePortalParametreleri();
                        parametreler.vergiTcKimlikNo = Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn;
                        parametreler.belgeTuru = "FATURA";
                        parametreler.belgeVersiyon = "1.0";
                        // Finds the newest stored send time for the session company's e-invoice
                        // product. It becomes the lower bound of the listing window.
                        var sonFatura = entities.eF_Gonderilen_Faturalar.Where(x => x.Gonderilme_Tarihi != null && x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && x.Urun_Id == (int)UrunTipleri.eFatura).OrderByDescending(x => x.Gonderilme_Tarihi).FirstOrDefault();
                        DateTime date;
                        // When nothing has been stored yet, the window starts at the first day of
                        // the month of the VeritabaniTarihiniGetir date.
                        if (sonFatura == null)
                        {
                            DateTime sistemTarihi = GenelMethodlar.VeritabaniTarihiniGetir();
                            date = new DateTime(sistemTarihi.Year, sistemTarihi.Month, 1);
                            parametreler.baslangicGonderimTarihi = date.ToString(TarihFormatlari.DateTimeUniqueFormat);
                        }
                        else
                        {
                            date = sonFatura.Gonderilme_Tarihi.Value;
                            // The start is moved one second past the last stored send time so that
                            // invoice is not listed again. For example, a last send at 10:15:30
                            // gives a start of 10:15:31.
                            parametreler.baslangicGonderimTarihi = sonFatura.Gonderilme_Tarihi.Value.AddSeconds(1).ToString(TarihFormatlari.DateTimeUniqueFormat);
                        }
                        // The end of the window is one month after its start, measured from the
                        // month start or from the last stored send time, or the database server's
                        // current time when that is later, so the window always reaches the present.
                        DateTime bitisTarihi = date.AddMonths(1);
                        DateTime sunucuTarihi = GenelMethodlar.VeritabaniTarihiniGetir();
                        if (bitisTarihi < sunucuTarihi) bitisTarihi = sunucuTarihi;
                        parametreler.bitisGonderimTarihi = bitisTarihi.ToString(TarihFormatlari.DateTimeUniqueFormat);

                        // The portal is queried twice, once with kaynak "0" and once with kaynak
                        // "1". The two results are merged, and a null result counts as an empty
                        // array.
                        parametreler.kaynak = "0";
                        var gonderilenlerMevcutSistem = cs.gidenBelgeleriListelePortal(parametreler);
                        parametreler.kaynak = "1";
                        var gonderilenlerOtomasyon = cs.gidenBelgeleriListelePortal(parametreler);
                        var gonderilenlerHepsi = (gonderilenlerMevcutSistem ?? new selveLin.eFaturaService.serviceReturnType[0]).Union(gonderilenlerOtomasyon ?? new selveLin.eFaturaService.serviceReturnType[0]).ToArray();
                        gonderilenFaturalar = new selveLin.eFaturaService.gidenBelgeleriListelePortalData[gonderilenlerHepsi.Length];
                        // Each merged element is cast to the listing data type. An element of
                        // another type throws here, and the stage's catch logs it.
                        for (int i = 0; i < gonderilenlerHepsi.Length; i++)
                        {
                            gonderilenFaturalar[i] = (selveLin.eFaturaService.gidenBelgeleriListelePortalData)gonderilenlerHepsi[i];
                        }
                        // Drops null entries and entries without an ETTN, since every later lookup
                        // is keyed by ETTN. Except also yields distinct elements, so repeated
                        // references collapse.
                        gonderilenFaturalar = gonderilenFaturalar.Except(gonderilenFaturalar.Where(x => x == null || String.IsNullOrEmpty(x.ettn))).ToArray();
                        var gonderenEtikets = gonderilenFaturalar.Select(x => x.gonderenEtiket).Distinct().ToList();
                        // Loads only the company's active GB labels for invoices that match one of
                        // the listed sender labels. The insert stage needs such a label to know
                        // which company owns a new record.
                        kayitliGonderenEtiketler = entities.eF_Firma_Etiketleri.Where(x => x.Belge_Tipi_Id == (int)BelgeTipleri.Fatura && x.Durum_Kodu == (int)DurumKodu.Aktif && x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && x.Etiket_Tipi == (int)EtiketTipleri.GbEtiket && gonderenEtikets.Contains(x.Etiket)).ToList();
                        ettnNumaralari = gonderilenFaturalar.Select(x => x.ettn).ToList();
                        if (lblBilgilendirme != null && ettnNumaralari.Count > 0) lblBilgilendirme.Text = ettnNumaralari.Count + " adet giden faturanın alım işlemine başlandı";
                        if (ettnNumaralari != null && ettnNumaralari.Count > 0)
                        {
                            Logger.WriteLineHistory("UUIDList", ettnNumaralari.Count + " adet giden faturanın alım işlemine başlandı");
                            foreach (var ettnNumarasi in ettnNumaralari)
                            {
                                // An ETTN that already has a local record only gets its send time
                                // refreshed and is remembered in durumlar. That keeps it out of
                                // the insert stage.
                                var kayit = entities.eF_Gonderilen_Faturalar.Where(x => x.Ettn_Numarasi == ettnNumarasi).FirstOrDefault();
                                if (kayit != null)
                                {
                                    var gonderilen = gonderilenFaturalar.FirstOrDefault(x => x.ettn == ettnNumarasi);
                                    if (!String.IsNullOrEmpty(gonderilen.gonderimZamani))
                                    {
                                        // The service sends times as 17 digits in the order year,
                                        // month, day, hour, minute, second, millisecond, which are
                                        // parsed culture-independently.
                                        kayit.Gonderilme_Tarihi = DateTime.ParseExact(gonderilen.gonderimZamani, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
                                    }
                                    durumlar.Add(new Tuple<string, int>(ettnNumarasi, kayit.Kaynak));
                                }
                            }
                            // One save commits all refreshed send times of this stage together.
                            entities.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Yeni gönderilen faturaların webservice'ten sorgulanırken hata alındı", ex, false);
                    }

                    if (bar != null)
                    {
                        lblBilgilendirme.Text = "%50";
                        bar.Value = 50;
                    }
                    try
                    {
                        // Keeps only the ETTNs with no local record. If the listing stage failed
                        // before the list was built, this throws and the catch below logs it, so
                        // nothing is inserted.
                        ettnNumaralari = ettnNumaralari.Except(durumlar.Select(x => x.Item1)).ToList();
                        if (ettnNumaralari != null && ettnNumaralari.Count > 0)
                        {
                            foreach (var ettnNumarasi in ettnNumaralari)
                            {
                                var gonderilen = gonderilenFaturalar.FirstOrDefault(x => x.ettn == ettnNumarasi);
                                // Invoices whose sender label is not among the loaded company
                                // labels are silently skipped. They are neither inserted nor
                                // acknowledged.
                                var etiket = kayitliGonderenEtiketler.FirstOrDefault(x => x.Etiket == gonderilen.gonderenEtiket);
                                if (etiket != null && etiket.eF_Firmalar != null)
                                {
                                    DateTime simdi = DateTime.Now;
                                    var yeniFatura = new Tools.eF_Gonderilen_Faturalar();
                                    yeniFatura.Firma_Id = etiket.eF_Firmalar.Id;
                                    yeniFatura.Urun_Id = (int)UrunTipleri.eFatura;
                                    yeniFatura.Durum_Kodu = (int)DurumKodu.Aktif;
                                    // New rows start with response code 0, attempt count 0 and
                                    // send status 1. The status and response fields are
                                    // overwritten by the XML and status stages.
                                    yeniFatura.Cevap_Kodu = 0;
                                    yeniFatura.Gonderilme_Sayisi = 0;
                                    yeniFatura.Gonderilme_Durum_Kodu = 1;
                                    yeniFatura.Eklenme_Tarihi = simdi;
                                    // Maps the service's kaynak text to the enum member whose
                                    // numeric value prints the same. For example, "1" selects the
                                    // member with value 1. When no member matches, the enum's
                                    // default, 0, is stored.
                                    yeniFatura.Kaynak = (int)Enum.GetValues(typeof(eFaturaBelgeKaynaklari)).Cast<eFaturaBelgeKaynaklari>().Where(x => ((int)x).ToString() == gonderilen.kaynak).FirstOrDefault();
                                    // Fatura_Tarihi, year and month are only placeholders. The XML
                                    // stage replaces them with the invoice's IssueDate.
                                    yeniFatura.Fatura_Tarihi = simdi;
                                    yeniFatura.Fatura_Yili = yeniFatura.Fatura_Tarihi.Year;
                                    yeniFatura.Fatura_Ayi = yeniFatura.Fatura_Tarihi.Month;
                                    yeniFatura.Onaylanma_Tarihi = simdi;
                                    yeniFatura.Odenecek_Tutar = 0;
                                    yeniFatura.Ortam_Tipi = (int)Ayarlar.OrtamTipi;
                                    yeniFatura.Erpye_Aktarildi_Mi = false;
                                    yeniFatura.Fatura_Numarasi = gonderilen.belgeNo;
                                    yeniFatura.Gonderen_Etiket = gonderilen.gonderenEtiket;
                                    yeniFatura.Alan_Etiket = gonderilen.alanEtiket;
                                    if (!String.IsNullOrEmpty(gonderilen.gonderimZamani))
                                    {
                                        yeniFatura.Gonderilme_Tarihi = DateTime.ParseExact(gonderilen.gonderimZamani, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
                                    }
                                    yeniFatura.Ettn_Numarasi = ettnNumarasi;
                                    // Both ERP number fields start as the portal document number.
                                    yeniFatura.Erp_Fatura_Numarasi = yeniFatura.Fatura_Numarasi;
                                    yeniFatura.Erp_Fatura_Numarasi_Index = yeniFatura.Fatura_Numarasi;
                                    entities.eF_Gonderilen_Faturalar.Add(yeniFatura);
                                }
                            }
                            // All new rows are committed in one save. If it fails, none of them is
                            // stored in this run.
                            entities.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Yeni gönderilen faturalar veritabanına kayıt edilirken hata alındı", ex, false);
                    }

                    if (bar != null)
                    {
                        lblBilgilendirme.Text = "%75";
                        bar.Value = 75;
                    }
                    try
                    {
                        // Picks at most 100 active e-invoice records of the company that have
                        // neither an XML path nor a file id and fewer than 5 save attempts. The
                        // attempt counter rises on success and on failure, so a record that keeps
                        // failing drops out after its fifth attempt.
                        var xmliOlmayanlar = entities.eF_Gonderilen_Faturalar.Where(c => c.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && c.Urun_Id == (int)UrunTipleri.eFatura && c.Durum_Kodu == (int)DurumKodu.Aktif && (c.Faturayi_Kaydetme_Deneme_Sayisi == null || c.Faturayi_Kaydetme_Deneme_Sayisi < 5) && String.IsNullOrEmpty(c.Xml_Dosya_Yolu) && c.Xml_Dosya_Id == null).Take(100).ToList();
                        if (xmliOlmayanlar != null && xmliOlmayanlar.Count > 0)
                        {
                            if (lblBilgilendirme != null) lblBilgilendirme.Text = "Gönderilen faturalar zip dosyası olarak indiriliyor";
                            var indirParametreleri = new selveLin.eFaturaService.gidenBelgeleriIndirPortalParametreleri();
                            indirParametreleri.vergiTcKimlikNo = Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn;
                            indirParametreleri.belgeTuru = "FATURA";
                            indirParametreleri.belgeFormati = "UBL";
                            // All selected ETTNs are requested in one call. The whole batch comes
                            // back as a single zip archive in UBL format.
                            indirParametreleri.belgeEttnListesi = xmliOlmayanlar.Select(x => x.Ettn_Numarasi).ToArray();
                            byte[] zipIcerik = cs.gidenBelgeleriIndirPortal(indirParametreleri);
                            if (bar != null)
                            {
                                lblBilgilendirme.Text = "%100";
                                bar.Value = 100;
                            }
                            // The zip is written to the Tmp folder under a GUID name so concurrent
                            // runs do not collide. Its entries are extracted into the same folder,
                            // overwriting older files.
                            string zipYolu = Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + Guid.NewGuid().ToString() + ".zip";
                            using (FileStream fs = new FileStream(zipYolu, FileMode.Create))
                            {
                                fs.Write(zipIcerik, 0, zipIcerik.Length);
                            }
                            if (bar != null) lblBilgilendirme.Text = "Zip dosyasının içinden faturalar çıkarılıyor";
                            ZipFile zip = ZipFile.Read(zipYolu);
                            foreach (ZipEntry entry in zip)
                            {
                                entry.Extract(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\", ExtractExistingFileAction.OverwriteSilently);
                            }
                            int sayac = 0;
                            // The bar is reset so it shows per-invoice progress through this
                            // batch.
                            if (bar != null) bar.Value = 0;
                            foreach (var eFaturaGonderilen in xmliOlmayanlar)
                            {
                                sayac++;
                                try
                                {
                                    XmlDocument xmlDoc = new XmlDocument();
                                    // Each extracted file is expected to be named after its
                                    // record's ETTN. A missing file makes Load throw, and the
                                    // per-invoice catch handles it.
                                    xmlDoc.Load(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + eFaturaGonderilen.Ettn_Numarasi + ".xml");
                                    Invoice fatura = XmliModeleDonustur.FaturayaDonustur(xmlDoc);
                                    if (fatura != null)
                                    {
                                        string alanEtiket = eFaturaGonderilen.Alan_Etiket;
                                        CustomerParty musteriParty = fatura.AccountingCustomerParty;
                                        // For the IHRACAT and YOLCUBERABERFATURA scenarios, the
                                        // customer is read from BuyerCustomerParty instead of
                                        // AccountingCustomerParty, and no recipient label is
                                        // passed.
                                        if (fatura.ProfileID == eFaturaSenaryolari.IHRACAT.ToString() || fatura.ProfileID == eFaturaSenaryolari.YOLCUBERABERFATURA.ToString())
                                        {
                                            alanEtiket = "";
                                            musteriParty = fatura.BuyerCustomerParty;
                                        }
                                        Tools.eF_Firma_Musterileri musteri = CustomerPartyMusteriGetir(fatura.ProfileID, alanEtiket, musteriParty, eFaturaGonderilen.Firma_Id, entities, (int)BelgeTipleri.Fatura);
                                        DateTime faturaTarihi = Convert.ToDateTime(fatura.IssueDate);
                                        eFaturaGonderilen.eF_Firma_Musterileri = musteri;
                                        // Despatch references become a distinct, comma-separated
                                        // list of their IDs. References without an ID are ignored,
                                        // and the field is empty when there are none.
                                        eFaturaGonderilen.Irsaliye_Numarasi = fatura.DespatchDocumentReferences != null && fatura.DespatchDocumentReferences.Count > 0 ? String.Join(",", fatura.DespatchDocumentReferences.Where(x => x.ID != null).Select(x => x.ID.Id).Distinct().ToList()).Trim() : "";
                                        eFaturaGonderilen.Fatura_Kalem_Sayisi = fatura.InvoiceLines != null ? fatura.InvoiceLines.Count : 0;
                                        eFaturaGonderilen.Fatura_Tarihi = faturaTarihi;
                                        eFaturaGonderilen.Fatura_Yili = eFaturaGonderilen.Fatura_Tarihi.Year;
                                        eFaturaGonderilen.Fatura_Ayi = eFaturaGonderilen.Fatura_Tarihi.Month;
                                        eFaturaGonderilen.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                                        eFaturaGonderilen.Fatura_Tipi = fatura.InvoiceTypeCode;
                                        // PayableAmount and DocumentCurrencyCode are read without
                                        // guards. If either is missing, the exception goes to the
                                        // per-invoice catch and the record is counted as a failed
                                        // attempt.
                                        eFaturaGonderilen.Odenecek_Tutar = fatura.LegalMonetaryTotal.PayableAmount.Value;
                                        eFaturaGonderilen.Para_Birimi = fatura.DocumentCurrencyCode.Name;
                                        eFaturaGonderilen.Fatura_Profili = fatura.ProfileID;
                                        // These optional amounts sit in their own empty catches,
                                        // so a missing value leaves the field unchanged instead of
                                        // failing the invoice.
                                        try
                                        {
                                            eFaturaGonderilen.Vergi_Haric_Tutar = fatura.LegalMonetaryTotal.TaxExclusiveAmount != null ? fatura.LegalMonetaryTotal.TaxExclusiveAmount.Value : 0;
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        try
                                        {
                                            // Only the first TaxTotal is used. Its subtotals whose
                                            // tax type code equals VergiTipleri.kdv0015.kodu are
                                            // summed, and subtotals without a category, scheme or
                                            // amount are skipped.
                                            if (fatura.TaxTotals != null) eFaturaGonderilen.Vergi_Tutari = fatura.TaxTotals[0].TaxSubtotals.Where(x => x.TaxCategory != null && x.TaxCategory.TaxScheme != null && x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && x.TaxAmount != null).Sum(x => x.TaxAmount.Value);
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            eFaturaGonderilen.Iskonto_Tutari = fatura.LegalMonetaryTotal.AllowanceTotalAmount != null ? fatura.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        // The attempt counter also rises on success. A null
                                        // counter counts as 0, so the first attempt stores 1.
                                        eFaturaGonderilen.Faturayi_Kaydetme_Deneme_Sayisi = (eFaturaGonderilen.Faturayi_Kaydetme_Deneme_Sayisi ?? 0) + 1;
                                        // The parsed document's XML is zipped again under the ETTN
                                        // name and stored as a file row linked to the invoice.
                                        byte[] xmlBytes = Encoding.UTF8.GetBytes(xmlDoc.InnerXml);
                                        var dosya = new Tools.eF_Dosyalar();
                                        dosya.Dosya = GenelMethodlar.XmlDosyasiniZiple(eFaturaGonderilen.Ettn_Numarasi + ".xml", xmlBytes);
                                        dosya.Uzanti = ".zip";
                                        dosya.Guncellenme_Tarihi = DateTime.Now;
                                        entities.eF_Dosyalar.Add(dosya);
                                        eFaturaGonderilen.eF_Dosyalar = dosya;
                                        // Each invoice is saved on its own, so one bad invoice
                                        // does not undo the ones already stored.
                                        entities.SaveChanges();
                                        cevaplar.Add(new Tuple<string, int>(eFaturaGonderilen.Ettn_Numarasi, eFaturaGonderilen.Kaynak));
                                        if (bar != null)
                                        {
                                            // Integer percentage of the batch processed. For
                                            // example, 3 of 8 gives 300 / 8 = 37. Failed invoices
                                            // do not move the bar.
                                            lblBilgilendirme.Text = "%" + (sayac * 100 / xmliOlmayanlar.Count).ToString();
                                            bar.Value = sayac * 100 / xmliOlmayanlar.Count;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    try
                                    {
                                        // After a failure, the pending file rows and the invoice
                                        // are detached. This stops the shared context from trying
                                        // to save the failed changes again in later stages.
                                        foreach (var eklenenDosya in entities.ChangeTracker.Entries<Tools.eF_Dosyalar>().Where(x => x.State == EntityState.Added).ToList())
                                            eklenenDosya.State = EntityState.Detached;
                                        entities.Entry(eFaturaGonderilen).State = EntityState.Detached;
                                        // The attempt counter is raised through a fresh context,
                                        // so the increment does not depend on the detached
                                        // entity's state.
                                        var yeniEntities = new Tools.Entities(Ayarlar.EntityConnectionString());
                                        var kayit = yeniEntities.eF_Gonderilen_Faturalar.FirstOrDefault(x => x.Id == eFaturaGonderilen.Id);
                                        kayit.Faturayi_Kaydetme_Deneme_Sayisi = (kayit.Faturayi_Kaydetme_Deneme_Sayisi ?? 0) + 1;
                                        yeniEntities.SaveChanges();
                                    }
                                    catch (Exception ex2)
                                    {
                                        Logger.WriteLineError(false, "Faturayi_Kaydetme_Deneme_Sayisi - UUID : " + eFaturaGonderilen.Ettn_Numarasi, ex2, false);
                                    }
                                    Logger.WriteLineError(false, "SendedInvoice - UUID : " + eFaturaGonderilen.Ettn_Numarasi, ex, false);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Xml kaydedilirken hata alındı", ex, false);
                    }

                    if (bar != null)
                    {
                        lblBilgilendirme.Text = "%100";
                        bar.Value = 100;
                    }
                    try
                    {
                        // Tuple has value equality, so Union collapses pairs that appear in both
                        // lists. Only ETTNs whose stored Kaynak is non-zero are acknowledged. For
                        // example, ("A",1) in both lists is sent once, and ("B",0) is not sent.
                        string[] alinanEttnler = cevaplar.Union(durumlar).Where(x => x.Item2 != 0).Select(x => x.Item1).ToArray();
                        if (alinanEttnler != null && alinanEttnler.Length > 0)
                        {
                            cs.belgelerAlindi(Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn, alinanEttnler, "FATURA");
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Alındı olarak işaretlenirken hata alındı", ex, false);
                    }

                    try
                    {
                        List<Tools.eF_Gonderilen_Faturalar> sorgulanacaklar = null;
                        // When secilenBelgeIdListesi has entries, only those records are polled.
                        // Otherwise the method polls the session company's active e-invoices added
                        // in the last 60 days of the VeritabaniTarihiniGetir date that still have
                        // the EFaturaOrtamiGonderimBasarili status.
                        if (secilenBelgeIdListesi != null && secilenBelgeIdListesi.Count() > 0)
                        {
                            sorgulanacaklar = entities.eF_Gonderilen_Faturalar.Where(c => secilenBelgeIdListesi.Contains(c.Id)).ToList();
                        }
                        else
                        {
                            DateTime TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                            sorgulanacaklar = entities.eF_Gonderilen_Faturalar.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Urun_Id == (int)UrunTipleri.eFatura && c.Durum_Kodu == (int)DurumKodu.Aktif && c.Eklenme_Tarihi >= TwoMonth && c.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili).ToList();
                        }
                        // Records with Kaynak 0 are never polled.
                        sorgulanacaklar = sorgulanacaklar.Except(sorgulanacaklar.Where(x => x.Kaynak == 0)).ToList();
                        if (sorgulanacaklar != null && sorgulanacaklar.Count > 0)
                        {
                            int sayac = 0;
                            if (bar != null)
                            {
                                lblBilgilendirme.Text = "%0";
                                bar.Value = 0;
                            }
                            // One parameter object is reused for every extended export query. Only
                            // belgeNo changes between invoices.
                            var durumParametreleri = new selveLin.eFaturaService.gidenBelgeDurumParametreleri();
                            durumParametreleri.belgeTuru = "FATURA";
                            durumParametreleri.donusTipiVersiyon = "6.0";
                            durumParametreleri.belgeNoTipi = "ETTN";
                            foreach (var fatura in sorgulanacaklar)
                            {
                                sayac++;
                                try
                                {
                                    selveLin.eFaturaService.gidenBelgeDurum durum = null;
                                    try
                                    {
                                        // Status is first queried by ETTN. If that throws, the
                                        // local-document-number query is tried with the same ETTN.
                                        // If both fail, the first error's message is stored and
                                        // the record is marked GonderimHatasi.
                                        durum = cs.gidenBelgeDurumSorgulaEttn(fatura.eF_Firmalar.Vkn_Tckn, fatura.Ettn_Numarasi);
                                    }
                                    catch (Exception ex)
                                    {
                                        try
                                        {
                                            durum = cs.gidenBelgeDurumSorgulaYerelBelgeNo(fatura.eF_Firmalar.Vkn_Tckn, fatura.Ettn_Numarasi);
                                        }
                                        catch
                                        {
                                            fatura.Fatura_Durum_Aciklamasi = ex.Message;
                                            fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                                        }
                                    }
                                    if (durum != null)
                                    {
                                        // A durum of 2 marks the invoice as GonderimHatasi with
                                        // the service's description. Only a durum of 3 goes on to
                                        // the sending-state and history checks.
                                        if (durum.durum == 2)
                                        {
                                            fatura.Fatura_Durum_Aciklamasi = durum.aciklama;
                                            fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                                        }
                                        else if (durum.durum == 3)
                                        {
                                            // A draft status keeps the success code but writes a
                                            // warning into the description. Drafts also skip the
                                            // history and response checks below.
                                            if (durum.gonderimDurumu == (int)GidenBelgeGonderimDurumu.Taslakta)
                                            {
                                                fatura.Fatura_Durum_Aciklamasi = "DİKKAT! PORTALDA TASLAKLAR EKRANINDAN GÖNDERİLMEYİ BEKLİYOR!";
                                                fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                                            }
                                            else if (durum.gonderimDurumu == (int)GidenBelgeGonderimDurumu.GibeGonderildi)
                                            {
                                                fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                                            }
                                            else if (durum.gonderimDurumu == (int)GidenBelgeGonderimDurumu.AliciSistemYanitiGeldi && (durum.gonderimCevabiKodu == 1200 || durum.gonderimCevabiKodu == 1300))
                                            {
                                                // A profile whose text contains the TEMELFATURA name
                                                // becomes Gonderildi here. Other profiles stay
                                                // EFaturaOrtamiGonderimBasarili and wait for the
                                                // response handling further down.
                                                if (fatura.Fatura_Profili.Contains(eFaturaSenaryolari.TEMELFATURA.ToString())) fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                                                else fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                                            }
                                            else if (durum.gonderimDurumu == (int)GidenBelgeGonderimDurumu.GibSistemYanitiGeldi && ((durum.gonderimCevabiKodu > 1100 && durum.gonderimCevabiKodu < 1200) || durum.gonderimCevabiKodu == 1215 || durum.gonderimCevabiKodu == 1230))
                                            {
                                                fatura.Fatura_Durum_Aciklamasi = durum.aciklama;
                                                fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                                            }

                                            if (durum.gonderimDurumu != (int)GidenBelgeGonderimDurumu.Taslakta)
                                            {
                                                // The history entries are cast one by one. A null
                                                // response or an entry of another type throws, and
                                                // the per-invoice catch logs it.
                                                var tarihceCevap = cs.faturaTarihcesiSorgula(fatura.Ettn_Numarasi, "GIDEN", fatura.eF_Firmalar.Vkn_Tckn);
                                                var tarihce = new selveLin.eFaturaService.faturaTarihcesiData[tarihceCevap.Length];
                                                for (int i = 0; i < tarihceCevap.Length; i++)
                                                {
                                                    tarihce[i] = (selveLin.eFaturaService.faturaTarihcesiData)tarihceCevap[i];
                                                }
                                                // The first history entry with operation 3600, an
                                                // envelope ETTN and a time supplies the envelope
                                                // number and date. The current status code and
                                                // detail become the envelope result, and any earlier
                                                // error description is cleared.
                                                var zarfKaydi = tarihce.Where(x => x.islem == 3600 && !String.IsNullOrEmpty(x.zarfEttn) && !String.IsNullOrEmpty(x.islemZamani)).FirstOrDefault();
                                                if (zarfKaydi != null)
                                                {
                                                    fatura.Zarf_Numarasi = zarfKaydi.zarfEttn;
                                                    fatura.Zarf_Eklenme_Tarihi = DateTime.ParseExact(zarfKaydi.islemZamani, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
                                                    fatura.Zarf_Gib_Sonuc_Kodu = durum.gonderimCevabiKodu.ToString();
                                                    fatura.Zarf_Gib_Sonuc_Aciklamasi = durum.gonderimCevabiKodu.ToString() + " " + durum.gonderimCevabiDetayi;
                                                    fatura.Fatura_Durum_Aciklamasi = null;
                                                }
                                                // Only IHRACAT invoices with result code 1200 or
                                                // 1300 get the extended query for customs data.
                                                if (fatura.Fatura_Profili == eFaturaSenaryolari.IHRACAT.ToString() && (durum.gonderimCevabiKodu == 1200 || durum.gonderimCevabiKodu == 1300))
                                                {
                                                    selveLin.eFaturaService.gidenBelgeDurumv4 ihracatDurumu = null;
                                                    durumParametreleri.belgeNo = fatura.Ettn_Numarasi;
                                                    ihracatDurumu = (selveLin.eFaturaService.gidenBelgeDurumv4)cs.gidenBelgeDurumSorgulaExt(fatura.eF_Firmalar.Vkn_Tckn, durumParametreleri);
                                                    // A blank customs date is stored as null. Any other
                                                    // value goes through Convert.ToDateTime, so a value
                                                    // that cannot be parsed fails this invoice.
                                                    fatura.Gtb_Fiili_Ihtacat_Tarihi = String.IsNullOrWhiteSpace(ihracatDurumu.gtbFiiliIhracatTarihi) ? null : Convert.ToDateTime(ihracatDurumu.gtbFiiliIhracatTarihi);
                                                    fatura.Gtb_Gcb_Tescil_No = ihracatDurumu.gtbGcbTescilNo;
                                                    fatura.Gtb_Ref_No = ihracatDurumu.gtbRefNo;
                                                }
                                                if (fatura.Fatura_Profili == eFaturaSenaryolari.TICARIFATURA.ToString() || fatura.Fatura_Profili == eFaturaSenaryolari.IHRACAT.ToString() || fatura.Fatura_Profili == eFaturaSenaryolari.YOLCUBERABERFATURA.ToString())
                                                {
                                                    // Response code 1 means an answer is pending. The
                                                    // auto-accept step below selects exactly those
                                                    // records.
                                                    if (durum.yanitDurumu == (int)GidenFaturaYanitDurumu.YanitBekliyor)
                                                    {
                                                        fatura.Cevap_Kodu = 1;
                                                    }
                                                    else if (durum.yanitDurumu == (int)GidenFaturaYanitDurumu.Kabul)
                                                    {
                                                        fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                                                        fatura.Cevap_Kodu = (int)CevapTipleri.Kabul;
                                                        fatura.Cevap_Notu = !String.IsNullOrEmpty(durum.yanitDetayi) ? durum.yanitDetayi : "KABUL EDİLDİ";
                                                    }
                                                    else if (durum.yanitDurumu == (int)GidenFaturaYanitDurumu.Red)
                                                    {
                                                        fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                                                        fatura.Cevap_Kodu = (int)CevapTipleri.Red;
                                                        fatura.Cevap_Notu = !String.IsNullOrEmpty(durum.yanitDetayi) ? durum.yanitDetayi : "RED EDİLDİ";
                                                    }
                                                    else
                                                    {
                                                        fatura.Cevap_Kodu = 0;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Saved per invoice, so one failing invoice only loses its own
                                    // update, which is logged with its ETTN.
                                    entities.SaveChanges();
                                    if (bar != null)
                                    {
                                        // Same integer percentage as in the XML stage, here over
                                        // the polled records.
                                        lblBilgilendirme.Text = "%" + (sayac * 100 / sorgulanacaklar.Count).ToString();
                                        bar.Value = sayac * 100 / sorgulanacaklar.Count;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.WriteLineError(false, "SendedInvoice - UUID : " + fatura.Ettn_Numarasi, ex, false);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Durum sorgulanırken hata alındı", ex, false);
                    }

                    string profile = eFaturaSenaryolari.TICARIFATURA.ToString();
                    DateTime dtQuery = new DateTime(2018, 1, 15, 0, 0, 0);
                    // The cutoff uses the local clock, not the database date. Envelopes added more
                    // than 8 days ago qualify.
                    DateTime dtAutoAnswer = DateTime.Now.AddDays(-8);
                    // Selects TICARIFATURA invoices that are still pending (response code 1) and
                    // have the success status and an envelope result of 1200 or 1300. Their
                    // envelope time must fall between the fixed lower bound and the cutoff. The
                    // oldest come first, at most 100 per run.
                    var otomatikKabulEdilecekler = entities.eF_Gonderilen_Faturalar.Where(x => x.Durum_Kodu == (int)DurumKodu.Aktif && x.Cevap_Kodu == 1 && x.Fatura_Profili == profile && x.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili && (x.Zarf_Gib_Sonuc_Kodu == "1200" || x.Zarf_Gib_Sonuc_Kodu == "1300") && x.Zarf_Eklenme_Tarihi > dtQuery && x.Zarf_Eklenme_Tarihi < dtAutoAnswer).OrderBy(o => o.Zarf_Eklenme_Tarihi).Take(100).ToList();
                    foreach (var fatura in otomatikKabulEdilecekler)
                    {
                        // Each selected invoice is marked as delivered and accepted with an
                        // automatic note.
                        fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                        fatura.Cevap_Kodu = (int)CevapTipleri.Kabul;
                        fatura.Cevap_Notu = "Otomatik kabul edilmiştir.";
                    }
                    // This final stage has no catch of its own, so a database error here leaves
                    // the method with an exception.
                    entities.SaveChanges();
                }
                // Runs even when no ERP connection was found, so the label always ends with the
                // completion message.
                if (bar != null)
                {
                    lblBilgilendirme.Text = "eFinans'tan faturaları sorgulama işlemi tamamlandı";
                    bar.Value = 100;
                }
            }
        }
    }//class SistemiGuncelle
}
