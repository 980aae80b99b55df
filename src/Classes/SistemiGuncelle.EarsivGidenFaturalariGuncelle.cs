/*
 * Pulls the current user's outgoing e-Arşiv invoices from the e-Arşiv web service into the local
 * database in four phases. The phases share one Entities context, the service reply list and the
 * UUID lists. First it asks for up to 100 invoices created after the latest stored send time,
 * refreshing the send time of those already known. Then it adds placeholder rows for unknown ones
 * whose kasa code matches an active firm. Next it downloads and stores the XML of up to 100 rows
 * still lacking a file, and last it queries the status of recent or selected invoices; each phase
 * has its own catch, so a failure is logged and later phases still run.
 */
using selveLin.eArsivService;
using selveLin.Tools;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        /// <summary>
        /// Does nothing when eArsivWebserviceBaglantisiAktifMi reports no active connection, and
        /// skips all four phases when no active e-Arşiv connection setting is found, showing only
        /// the final message. It sets WinForms controls directly, so it must be called where those
        /// controls may be accessed.
        /// </summary>
        public void eArsivGidenFaturalariGuncelle()
        {
            if (eArsivWebserviceBaglantisiAktifMi())
            {
                // One context serves every phase, so entities loaded or added in one phase are
                // still tracked in the next and a later SaveChanges writes any pending changes.
                Entities context = null;
                RadLabel lblBilgilendirme = null;
                ProgressBar pbBilgilendirme = null;
                List<string> uuidList = null;
                List<eF_Firmalar> firmalarList = null;
                // Collects the UUIDs whose XML was stored in the third phase; insertedInvoices
                // below collects the UUIDs already present in the database so the second phase
                // skips them.
                List<string> syncedUuidList = new List<string>();
                List<string> insertedInvoices = new List<string>();
                faturaDTO[] liste = null;
                // Progress is shown only when ucMessage is set; later updates test pbBilgilendirme
                // or lblBilgilendirme for null and then use both controls, since both are looked
                // up together here.
                if ((ucMessage != null))
                {
                    lblBilgilendirme = ucMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                    pbBilgilendirme = ucMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                    lblBilgilendirme.Text = "eFinans\'tan faturaları sorgulama işlemi başlıyor...";
                    pbBilgilendirme.Value = 0;
                }

                context = new Entities(Ayarlar.EntityConnectionString());
                // The setting is fetched for the e-Arşiv product type and only tested for null
                // here.
                var entegratorSettings = GenelMethodlar.AktifBaglantiyiGetir(context, (int)UrunTipleri.eArsiv);
                if ((entegratorSettings != null))
                {
                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%25";
                        pbBilgilendirme.Value = 25;
                    }

                    try
                    {
                        // Finds the latest stored send time of any e-Arşiv invoice of a firm with
                        // the session user's tax number, and the window starts one second after it
                        // so that invoice is not fetched again. Because the service sorts by
                        // creationTime ascending and the first two phases write creationTime into
                        // Gonderilme_Tarihi, each run continues where the previous one stopped.
                        eF_Gonderilen_Faturalar son_gonderilen_fatura = context.eF_Gonderilen_Faturalar.Where(x => x.Gonderilme_Tarihi != null && x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && x.Urun_Id == (int)UrunTipleri.eArsiv).OrderByDescending(x => x.Gonderilme_Tarihi).FirstOrDefault();
                        DateTime baslangic_tarihi;
                        DateTime bitis_tarihi;
                        if ((son_gonderilen_fatura == null))
                        {
                            // With no stored invoice the window starts at the first day of the
                            // current month by database time, e.g. a database time of 2023-05-17
                            // 10:30 gives 2023-05-01 00:00.
                            DateTime VeritabaniTarihi = GenelMethodlar.VeritabaniTarihiniGetir();
                            baslangic_tarihi = new DateTime(VeritabaniTarihi.Year, VeritabaniTarihi.Month, 1);
                        }
                        else
                        {
                            baslangic_tarihi = son_gonderilen_fatura.Gonderilme_Tarihi.Value.AddSeconds(1);
                        }

                        // The window is one month wide. For example, a start of 2023-03-10
                        // 14:00:01 queries up to 2023-04-10 14:00:01. An empty window that ends
                        // before the database time is followed by the next month, so each run
                        // returns at most 100 invoices from the first month that has any.
                        bitis_tarihi = baslangic_tarihi.AddMonths(1);
                        // Builds the request by concatenation: tax number, creationTime ascending
                        // order, a page limit of 100 and both window bounds in
                        // DateTimeUniqueFormat. The same string is rebuilt inside the loop below,
                        // so a change to its fields must be made in both places.
                        string data = ("{\"mukellefVkn\":" + ("\"" + (Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn + ("\", \"siralamaAlani\":\"creationTime\", \"siralamaYonu\":\"ASC\", \"pagingLimit\":\"100\",\"creationTimeBaslangic\":\"" + (baslangic_tarihi.ToString(TarihFormatlari.DateTimeUniqueFormat) + ("\",\"creationTimeBitis\":\"" + (bitis_tarihi.ToString(TarihFormatlari.DateTimeUniqueFormat) + "\"}")))))));
                        earsivServiceResult durum = csEarsiv.faturaListeSorgula(data, out liste);
                        // Read once, so every later window end is compared against the same
                        // database time.
                        DateTime VeritabaniSimdi = GenelMethodlar.VeritabaniTarihiniGetir();
                        // Stops as soon as a window returns invoices, when the service returns no
                        // list, or when the window end reaches the database time.
                        while ((liste != null) && (liste.Length == 0) && (bitis_tarihi < VeritabaniSimdi))
                        {
                            baslangic_tarihi = bitis_tarihi;
                            bitis_tarihi = baslangic_tarihi.AddMonths(1);
                            data = ("{\"mukellefVkn\":" + ("\"" + (Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn + ("\", \"siralamaAlani\":\"creationTime\", \"siralamaYonu\":\"ASC\", \"pagingLimit\":\"100\",\"creationTimeBaslangic\":\"" + (baslangic_tarihi.ToString(TarihFormatlari.DateTimeUniqueFormat) + ("\",\"creationTimeBitis\":\"" + (bitis_tarihi.ToString(TarihFormatlari.DateTimeUniqueFormat) + "\"}")))))));
                            durum = csEarsiv.faturaListeSorgula(data, out liste);
                        }
                        // The distinct kasa codes in the reply limit the loaded firms to active
                        // ones with the session tax number and a non-empty matching kasa code; the
                        // second phase picks each new invoice's firm from this list.
                        List<string> gonderenKasaKodlari = liste.Select(x => x.kasa).Distinct().ToList();
                        firmalarList = context.eF_Firmalar.Where(x => x.Durum_Kodu == (int)DurumKodu.Aktif && x.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && !string.IsNullOrEmpty(x.Kasa_Kodu) && gonderenKasaKodlari.Contains(x.Kasa_Kodu)).ToList();
                        uuidList = liste.Select(x => x.uuid).ToList();
                        if (((lblBilgilendirme != null) && (uuidList.Count > 0)))
                            lblBilgilendirme.Text = (uuidList.Count + " adet giden faturanın alım işlemine başlandı");
                        if (((uuidList != null) && (uuidList.Count > 0)))
                        {
                            Logger.WriteLineHistory("UUIDList", (uuidList.Count + " adet giden faturanın alım işlemine başlandı"));
                            // For UUIDs already stored (matched on Ettn_Numarasi) only the send
                            // time is refreshed from creationTime, parsed with
                            // DateTimeUniqueFormat under the invariant culture; an empty
                            // creationTime leaves it unchanged. Every matched UUID goes into
                            // insertedInvoices either way, and one SaveChanges after the loop
                            // writes all updates.
                            foreach (var ettnNumarasi in uuidList)
                            {
                                var sonuc = context.eF_Gonderilen_Faturalar.Where(x => x.Ettn_Numarasi == ettnNumarasi).FirstOrDefault();
                                if (sonuc != null)
                                {
                                    var listedekiFatura = liste.FirstOrDefault(x => x.uuid == ettnNumarasi);
                                    if (!string.IsNullOrEmpty(listedekiFatura.creationTime))
                                    {
                                        sonuc.Gonderilme_Tarihi = DateTime.ParseExact(listedekiFatura.creationTime, TarihFormatlari.DateTimeUniqueFormat, System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    insertedInvoices.Add(ettnNumarasi);
                                }

                            }

                            context.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Yeni gönderilen faturaların webservice\'ten sorgulanırken hata alındı", ex);
                    }

                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%50";
                        pbBilgilendirme.Value = 50;
                    }

                    try
                    {
                        // Leaves only the UUIDs the database does not have yet.
                        uuidList = uuidList.Except(insertedInvoices).ToList();
                        if (((uuidList != null) && (uuidList.Count > 0)))
                        {
                            foreach (var ettnNumarasi in uuidList)
                            {
                                var gonderilen = liste.FirstOrDefault(x => x.uuid == ettnNumarasi);
                                // An invoice whose kasa code matches none of the loaded firms is
                                // not added in this run.
                                var firma = firmalarList.FirstOrDefault(x => x.Kasa_Kodu == gonderilen.kasa);
                                if ((firma != null))
                                {
                                    // New rows are placeholders: their dates are the local current
                                    // time and the amount is zero until the third phase reads the
                                    // XML and overwrites the invoice date, amount and status.
                                    DateTime baslangic_tarihi = DateTime.Now;
                                    eF_Gonderilen_Faturalar yeniFatura = new eF_Gonderilen_Faturalar();
                                    yeniFatura.Firma_Id = firma.Id;
                                    yeniFatura.Urun_Id = (int)UrunTipleri.eArsiv;
                                    yeniFatura.Durum_Kodu = (int)DurumKodu.Aktif;
                                    yeniFatura.Gonderilme_Sayisi = 0;
                                    yeniFatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                                    yeniFatura.Eklenme_Tarihi = baslangic_tarihi;
                                    // Picks the Entegrator member out of all eArsivBelgeKaynaklari
                                    // values and stores its integer value.
                                    yeniFatura.Kaynak = Convert.ToInt32(Enum.GetValues(typeof(eArsivBelgeKaynaklari)).Cast<eArsivBelgeKaynaklari>().Where(x => (int)x == (int)eArsivBelgeKaynaklari.Entegrator).FirstOrDefault());
                                    yeniFatura.Fatura_Tarihi = baslangic_tarihi;
                                    yeniFatura.Fatura_Yili = yeniFatura.Fatura_Tarihi.Year;
                                    yeniFatura.Fatura_Ayi = yeniFatura.Fatura_Tarihi.Month;
                                    yeniFatura.Onaylanma_Tarihi = baslangic_tarihi;
                                    yeniFatura.Odenecek_Tutar = 0;
                                    yeniFatura.Ortam_Tipi = Convert.ToInt32(Ayarlar.OrtamTipi);
                                    yeniFatura.Erpye_Aktarildi_Mi = false;
                                    yeniFatura.Fatura_Numarasi = gonderilen.invoiceId;
                                    // The send time comes from creationTime so the next run's
                                    // window starts after it; without a creationTime the row keeps
                                    // no send time.
                                    if (!string.IsNullOrEmpty(gonderilen.creationTime))
                                    {
                                        yeniFatura.Gonderilme_Tarihi = DateTime.ParseExact(gonderilen.creationTime, TarihFormatlari.DateTimeUniqueFormat, System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    yeniFatura.Ettn_Numarasi = ettnNumarasi;
                                    // Both ERP number fields copy the invoice number from the
                                    // service.
                                    yeniFatura.Erp_Fatura_Numarasi = yeniFatura.Fatura_Numarasi;
                                    yeniFatura.Erp_Fatura_Numarasi_Index = yeniFatura.Fatura_Numarasi;
                                    context.eF_Gonderilen_Faturalar.Add(yeniFatura);
                                }

                            }

                            // All new rows are saved together, so one rejected row fails the whole
                            // batch, which the catch then logs.
                            context.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Yeni gönderilen faturalar veritabanına kayıt edilirken hata alındı", ex);
                    }

                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%75";
                        pbBilgilendirme.Value = 75;
                    }

                    try
                    {
                        // Selects at most 100 active e-Arşiv rows of the session tax number that
                        // have neither an XML path nor an XML file id and fewer than five save
                        // attempts, null counting as none. Both a successful pass and the failure
                        // handler raise Faturayi_Kaydetme_Deneme_Sayisi, so a row whose XML keeps
                        // failing drops out after five runs.
                        List<eF_Gonderilen_Faturalar> gonderilenler = context.eF_Gonderilen_Faturalar.Where(x => x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && x.Urun_Id == (int)UrunTipleri.eArsiv && x.Durum_Kodu == (int)DurumKodu.Aktif && (x.Faturayi_Kaydetme_Deneme_Sayisi == null || x.Faturayi_Kaydetme_Deneme_Sayisi < 5) && (string.IsNullOrEmpty(x.Xml_Dosya_Yolu) && x.Xml_Dosya_Id == null)).Take(100).ToList();
                        if (((gonderilenler != null) && (gonderilenler.Count > 0)))
                        {
                            if ((lblBilgilendirme != null))
                                lblBilgilendirme.Text = "Gönderilen faturalar zip dosyası olarak indiriliyor";
                            byte[] invoicesBytes = null;
                            // Asks for all selected UUIDs in one request, e.g. two rows give
                            // {"uuidList":["a","b"],"donenBelgeFormati":"0"}, and receives a
                            // single zip as bytes.
                            string data = ("{\"uuidList\":[\"" + (string.Join("\",\"", gonderilenler.Select(x => x.Ettn_Numarasi).ToList()) + "\"],\"donenBelgeFormati\":\"0\"}"));
                            earsivServiceResult durum = csEarsiv.faturaZipiAl(data, out invoicesBytes);
                            if (pbBilgilendirme != null)
                            {
                                lblBilgilendirme.Text = "%100";
                                pbBilgilendirme.Value = 100;
                            }

                            // The zip is written under a new GUID name in the Tmp folder below
                            // efeSistemKlasorYolu, so each download gets its own file.
                            string tempFileName = (Ayarlar.efeSistemKlasorYolu + ("\\Tmp\\" + (Guid.NewGuid().ToString() + ".zip")));
                            using (var filestream = new FileStream(tempFileName, FileMode.Create))
                            {
                                filestream.Write(invoicesBytes, 0, invoicesBytes.Length);
                            }

                            if (pbBilgilendirme != null)
                                lblBilgilendirme.Text = "Zip dosyasının içinden faturalar çıkarılıyor";
                            using (ZipFile zip = ZipFile.Read(tempFileName))
                            {
                                // Each entry's resolved full path is compared with the Tmp folder,
                                // and an entry whose name leads elsewhere, such as one starting
                                // with ..\, is not extracted. Existing files of the same name are
                                // overwritten, so an XML left from an earlier run is replaced.
                                string tmpKlasoru = Path.GetFullPath(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\");
                                foreach (ZipEntry entry in zip)
                                {
                                    string hedefYol = Path.GetFullPath(Path.Combine(tmpKlasoru, entry.FileName));
                                    if (!hedefYol.StartsWith(tmpKlasoru, StringComparison.OrdinalIgnoreCase))
                                        continue;
                                    entry.Extract((Ayarlar.efeSistemKlasorYolu + "\\Tmp\\"), ExtractExistingFileAction.OverwriteSilently);
                                }
                            }

                            int sayac = 0;
                            if (pbBilgilendirme != null)
                                pbBilgilendirme.Value = 0;
                            // Each row is processed and saved on its own, so one bad XML does not
                            // stop the others; the XML is expected in Tmp as the row's
                            // Ettn_Numarasi plus .xml.
                            foreach (var eArsivGonderilen in gonderilenler)
                            {
                                sayac = sayac + 1;
                                try
                                {
                                    XmlDocument xmlDoc = new XmlDocument();
                                    xmlDoc.Load((Ayarlar.efeSistemKlasorYolu + ("\\Tmp\\" + (eArsivGonderilen.Ettn_Numarasi + ".xml"))));
                                    // When the conversion returns null the row is left as is,
                                    // without a counter increase, and is selected again in the
                                    // next run.
                                    Invoice invoice = XmliModeleDonustur.FaturayaDonustur(xmlDoc);
                                    if ((invoice != null))
                                    {
                                        CustomerParty accountingParty = invoice.AccountingCustomerParty;
                                        // Gets the customer record for the accounting customer
                                        // party and this firm through
                                        // eArsivCustomerPartyMusteriGetir, using the same context.
                                        var firma_Musterileri = eArsivCustomerPartyMusteriGetir(accountingParty, eArsivGonderilen.Firma_Id, context);
                                        DateTime issueDate = Convert.ToDateTime(invoice.IssueDate);
                                        eArsivGonderilen.eF_Firma_Musterileri = firma_Musterileri;
                                        // Joins the distinct despatch reference ids with commas,
                                        // skipping references without an ID; no references give an
                                        // empty string.
                                        eArsivGonderilen.Irsaliye_Numarasi = ((invoice.DespatchDocumentReferences != null) && (invoice.DespatchDocumentReferences.Count > 0)) ? string.Join(",", invoice.DespatchDocumentReferences.Where(x => x.ID != null).Select(x => x.ID.Id).Distinct().ToList()).Trim() : "";
                                        eArsivGonderilen.Fatura_Kalem_Sayisi = (invoice.InvoiceLines != null) ? invoice.InvoiceLines.Count : 0;
                                        eArsivGonderilen.Fatura_Tarihi = issueDate;
                                        eArsivGonderilen.Fatura_Yili = eArsivGonderilen.Fatura_Tarihi.Year;
                                        eArsivGonderilen.Fatura_Ayi = eArsivGonderilen.Fatura_Tarihi.Month;
                                        eArsivGonderilen.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                                        eArsivGonderilen.Fatura_Tipi = invoice.InvoiceTypeCode;
                                        eArsivGonderilen.Odenecek_Tutar = invoice.LegalMonetaryTotal.PayableAmount.Value;
                                        eArsivGonderilen.Para_Birimi = invoice.DocumentCurrencyCode.Name;
                                        eArsivGonderilen.Fatura_Profili = invoice.ProfileID;
                                        // The three optional amounts are each read in their own
                                        // try with an empty catch, so a missing part leaves that
                                        // field at its previous value instead of failing the whole
                                        // invoice.
                                        try
                                        {
                                            eArsivGonderilen.Vergi_Haric_Tutar = (invoice.LegalMonetaryTotal.TaxExclusiveAmount != null) ? invoice.LegalMonetaryTotal.TaxExclusiveAmount.Value : 0;
                                        }
                                        catch (Exception)
                                        {
                                        }

                                        try
                                        {
                                            // Sums only the tax amounts in the first TaxTotal
                                            // whose tax type code equals
                                            // VergiTipleri.kdv0015.kodu; other tax types are left
                                            // out of Vergi_Tutari.
                                            if (invoice.TaxTotals != null)
                                                eArsivGonderilen.Vergi_Tutari = invoice.TaxTotals[0].TaxSubtotals.Where(x => x.TaxCategory != null && x.TaxCategory.TaxScheme != null && x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && x.TaxAmount != null).Sum(x => x.TaxAmount.Value);
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            eArsivGonderilen.Iskonto_Tutari = (invoice.LegalMonetaryTotal.AllowanceTotalAmount != null) ? invoice.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                        }
                                        catch (Exception)
                                        {
                                        }

                                        // Raised on success too, so the counter counts every
                                        // stored attempt as well as failed ones.
                                        eArsivGonderilen.Faturayi_Kaydetme_Deneme_Sayisi = (!eArsivGonderilen.Faturayi_Kaydetme_Deneme_Sayisi.HasValue ? 0 : eArsivGonderilen.Faturayi_Kaydetme_Deneme_Sayisi
                                    .Value) + 1;
                                        // The loaded XML is turned into UTF-8 bytes and zipped
                                        // under the name Ettn_Numarasi plus .xml, then stored as a
                                        // new eF_Dosyalar row linked to this invoice.
                                        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(xmlDoc.InnerXml);
                                        var dosya = new eF_Dosyalar();
                                        dosya.Dosya = GenelMethodlar.XmlDosyasiniZiple((eArsivGonderilen.Ettn_Numarasi + ".xml"), byteArray);
                                        dosya.Uzanti = ".zip";
                                        dosya.Guncellenme_Tarihi = DateTime.Now;
                                        context.eF_Dosyalar.Add(dosya);
                                        eArsivGonderilen.eF_Dosyalar = dosya;
                                        // Saving per invoice keeps earlier invoices stored even if
                                        // a later one fails.
                                        context.SaveChanges();
                                        syncedUuidList.Add(eArsivGonderilen.Ettn_Numarasi);
                                        if ((pbBilgilendirme != null))
                                        {
                                            // Integer percentage of rows handled, e.g. the 3rd of
                                            // 7 rows gives 300 / 7 = 42.
                                            lblBilgilendirme.Text = ("%" + ((sayac * 100) / gonderilenler.Count).ToString());
                                            pbBilgilendirme.Value = ((sayac * 100) / gonderilenler.Count);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    try
                                    {
                                        // Detaching the unsaved file rows and this invoice keeps
                                        // the shared context from trying to save them again with
                                        // the next invoice's SaveChanges.
                                        foreach (var eklenenDosya in context.ChangeTracker.Entries<eF_Dosyalar>().Where(x => x.State == System.Data.Entity.EntityState.Added).ToList())
                                            eklenenDosya.State = System.Data.Entity.EntityState.Detached;
                                        context.Entry(eArsivGonderilen).State = System.Data.Entity.EntityState.Detached;
                                        // A separate context reloads the row so only the raised
                                        // attempt counter is saved, not the partly filled fields
                                        // from the failed pass.
                                        Entities context2 = new Entities(Ayarlar.EntityConnectionString());
                                        var aktarilacak_fatura = context2.eF_Gonderilen_Faturalar.Where(x => x.Id == eArsivGonderilen.Id).FirstOrDefault();
                                        aktarilacak_fatura.Faturayi_Kaydetme_Deneme_Sayisi = (!aktarilacak_fatura.Faturayi_Kaydetme_Deneme_Sayisi.HasValue ? 0 : aktarilacak_fatura.Faturayi_Kaydetme_Deneme_Sayisi
                                    .Value) + 1;
                                        context2.SaveChanges();
                                    }
                                    catch (Exception exInner)
                                    {
                                        Logger.WriteLineError(false, ("Faturayi_Kaydetme_Deneme_Sayisi - UUID : " + eArsivGonderilen.Ettn_Numarasi), exInner);
                                    }

                                    Logger.WriteLineError(false, ("SendedInvoice - UUID : " + eArsivGonderilen.Ettn_Numarasi), ex);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Xml kaydedilirken hata alındı", ex);
                    }

                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%100";
                        pbBilgilendirme.Value = 100;
                    }

                    try
                    {
                        List<eF_Gonderilen_Faturalar> gonderilenler = null;
                        // With ids in secilenBelgeIdListesi those rows are queried whatever their
                        // product, firm, age or status; otherwise the default set below applies.
                        if (((this.secilenBelgeIdListesi != null) && (this.secilenBelgeIdListesi.Count() > 0)))
                        {
                            gonderilenler = context.eF_Gonderilen_Faturalar.Where(x => this.secilenBelgeIdListesi.Contains(x.Id)).ToList();
                        }
                        else
                        {
                            // The default set is limited to the session user's Firma_Id rather
                            // than the tax number used above, rows added in the last 60 days by
                            // database time, fewer than five earlier status queries, and status
                            // EFaturaOrtamiGonderimBasarili or GonderimHatasi, so rows that end in
                            // Gonderildi leave it.
                            var TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                            gonderilenler = context.eF_Gonderilen_Faturalar.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id && x.Urun_Id == (int)UrunTipleri.eArsiv && (x.Entegratorden_Sorgulanma_Sayisi == null || x.Entegratorden_Sorgulanma_Sayisi < 5) && x.Durum_Kodu == (int)DurumKodu.Aktif && x.Eklenme_Tarihi >= TwoMonth && (x.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili || x.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.GonderimHatasi)).ToList();
                        }

                        if (((gonderilenler != null) && (gonderilenler.Count > 0)))
                        {
                            int sayac = 0;
                            foreach (var fis in gonderilenler)
                            {
                                sayac = sayac + 1;
                                try
                                {
                                    eF_Gonderilen_Faturalar fatura = fis;
                                    earsivServiceResult durum = new earsivServiceResult();
                                    // The placeholders are replaced with the invoice number, UUID
                                    // and the firm's tax number; donenBelgeFormati 9 is sent as
                                    // given.
                                    string data = "{\"donenBelgeFormati\":\"9\",\"faturaNo\":\"@faturaNo\",\"faturaUuid\":\"@faturaUuid\",\"vkn\":\"@vkn\"}";
                                    data = data.Replace("@faturaNo", fatura.Fatura_Numarasi).Replace("@faturaUuid", fatura.Ettn_Numarasi).Replace("@vkn", fatura.eF_Firmalar.Vkn_Tckn);
                                    csEarsiv.faturaSorgulaExt(data, out durum);
                                    // Every query raises Entegratorden_Sorgulanma_Sayisi, so a row
                                    // is queried at most five times through the default set.
                                    fatura.Entegratorden_Sorgulanma_Sayisi = (!fatura.Entegratorden_Sorgulanma_Sayisi.HasValue ? 0 : fatura.Entegratorden_Sorgulanma_Sayisi
                                .Value) + 1;
                                    // With no extra entries but a result text, code and text
                                    // become the description and the row is marked GonderimHatasi,
                                    // keeping it in the default set. With extra entries, any key
                                    // containing iptal sets the description to İPTAL EDİLDİ.,
                                    // otherwise the result text is stored, and the row becomes
                                    // Gonderildi; an empty resultText changes only the counter.
                                    if ((durum.resultExtra.Count() == 0) && !string.IsNullOrEmpty(durum.resultText))
                                    {
                                        fatura.Fatura_Durum_Aciklamasi = (durum.resultCode + (" " + durum.resultText));
                                        fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                                    }
                                    else if ((durum.resultExtra.Count() > 0) && !string.IsNullOrEmpty(durum.resultText))
                                    {
                                        var iptalDurumu = durum.resultExtra.Where(x => x.key.ToString().Contains("iptal")).ToList();
                                        if ((iptalDurumu != null) && iptalDurumu.Count > 0)
                                            fatura.Fatura_Durum_Aciklamasi = "İPTAL EDİLDİ.";
                                        else fatura.Fatura_Durum_Aciklamasi = durum.resultText;
                                        fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                                    }

                                    // Saved per row so each counter increase persists even if a
                                    // later query fails.
                                    context.SaveChanges();
                                    if ((pbBilgilendirme != null))
                                    {
                                        lblBilgilendirme.Text = ("%" + ((sayac * 100) / gonderilenler.Count).ToString());
                                        pbBilgilendirme.Value = ((sayac * 100) / gonderilenler.Count);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.WriteLineError(false, ("SendedInvoice - UUID : " + fis.Ettn_Numarasi), ex);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "SyncInvoiceBuyer", ex);
                    }
                }

                // Shown also when no active connection setting was found and the phases were
                // skipped.
                if (pbBilgilendirme != null)
                {
                    lblBilgilendirme.Text = "eFinans\'tan faturaları sorgulama işlemi tamamlandı";
                    pbBilgilendirme.Value = 100;
                }

            }

        }

    }

}
