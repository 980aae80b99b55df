/*
 * Pulls incoming e-invoices for the signed-in company from the e-invoice web service and keeps the
 * local eF_Gelen_Faturalar table in step with it, in a fixed order of phases that share one
 * Entities context. The first phase lists documents after the last stored sequence number and
 * refreshes the sequence numbers of rows already stored, and the second inserts placeholder rows
 * for the rest. The third downloads up to 100 unfilled invoices as a zip, parses each XML and
 * fills its fields and stored file. The handled ETTNs are then reported back as received, envelope
 * and response statuses are refreshed, and older commercial invoices are auto-accepted. A progress
 * label and bar on ucMessage are moved along when present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using selveLin.Forms;
using selveLin.Properties;
using selveLin.Tools;
using Ionic.Zip;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        #region eFaturaGelenFaturalariGuncelle
        /// <summary>
        /// Does nothing unless WebserviceBaglantisiAktifMi reports the service as reachable. The
        /// locals declared below carry state between phases: UUIDList and gelenBelgeler from the
        /// listing, and yaniti_yazilacakOlanFaturalar and yeniFaturaUUIDList for the final
        /// acknowledgment.
        /// </summary>
        public void eFaturaGelenFaturalariGuncelle()
        {
            if (WebserviceBaglantisiAktifMi())
            {
                // _db is created in the first try block and reused by every later phase, so
                // entities loaded or added in one phase are still tracked when a later phase calls
                // SaveChanges.
                Entities _db = null;
                RadLabel lblBilgilendirme = null;
                ProgressBar pgsBilgilendirme = null;
                List<string> UUIDList = null;
                List<eF_Firma_Etiketleri> etiketList = null;
                eFaturaService.serviceReturnType[] listelemeSonucu = null;
                List<string> alanEtikets = null;
                eFaturaService.belgev2[] gelenBelgeler = null;
                eFaturaService.gelenBelgeParametreleri wsParametre = null;
                // These two lists are merged at the end to tell the service which documents were
                // received.
                List<string> yeniFaturaUUIDList = new List<string>();
                List<string> yaniti_yazilacakOlanFaturalar = new List<string>();

                if (ucMessage != null)
                {
                    // The controls are looked up by name anywhere in ucMessage's control tree.
                    // Later updates test only pgsBilgilendirme for null and then write to both, so
                    // the two are expected to be found together.
                    lblBilgilendirme = ucMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                    pgsBilgilendirme = ucMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                    lblBilgilendirme.Text = "lanraVo'tan faturaları sorgulama işlemi başlıyor...";
                    pgsBilgilendirme.Value = 0;
                }

                if (pgsBilgilendirme != null)
                {
                    lblBilgilendirme.Text = "%25";
                    pgsBilgilendirme.Value = 25;
                }
                try
                {
                    _db = new Entities(Ayarlar.EntityConnectionString("", false));
                    // The same parameter object is reused in the download phase, where its
                    // sequence and date filters are cleared and an ETTN list is set instead.
                    wsParametre = new eFaturaService.gelenBelgeParametreleri();
                    wsParametre.vergiTcKimlikNo = Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn;
                    wsParametre.belgeTuru = "FATURA";
                    wsParametre.belgeFormati = "UBL";
                    wsParametre.donusTipiVersiyon = "2.0";
                    wsParametre.erpKodu = Ayarlar.EfaturaErpKodu;
                    // The highest positive stored sequence number for the signed-in company's tax
                    // number is the resume point. For example, if stored rows hold 120 and 135,
                    // the service is asked for documents after 135.
                    var fatura = _db.eF_Gelen_Faturalar.Where(x => x.Entegrator_Belge_Sira_Numarasi > 0 && x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn)
                        .OrderByDescending(x => x.Entegrator_Belge_Sira_Numarasi)
                        .FirstOrDefault();
                    // When no sequence number is stored yet, the user picks a start point in a
                    // dialog.
                    if (fatura == null)
                    {
                        // Daha hiç sorgulama yapılmamış ise bu formu ateşle
                        frmGelenBelgeBaslangic frm = new frmGelenBelgeBaslangic();
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(frm.belgeSiraNumarasi))
                            {
                                // Separators are stripped, so a typed "1.250" or "1,250" is sent
                                // as "1250". A sequence number takes precedence over a date when
                                // both are set.
                                wsParametre.sonAlinanBelgeSiraNumarasi = frm.belgeSiraNumarasi.Replace(".", "").Replace(",", "");
                            }
                            else if (frm.belgeCekmeTarihi != DateTime.MinValue)
                            {
                                // DateTime.MinValue means no date was chosen. The date goes to the
                                // invoice-date or the arrival-date filter depending on the
                                // selected type, and with neither set no start filter is sent.
                                var tarih = frm.belgeCekmeTarihi;
                                if (frm.tarihTipi == frmGelenBelgeBaslangic.BelgeCekmeTarihiTipi.BelgeTarihi)
                                {
                                    wsParametre.faturaTarihiBaslangic = tarih.ToString(TarihFormatlari.DateTimeUniqueFormat);
                                }
                                else if (frm.tarihTipi == frmGelenBelgeBaslangic.BelgeCekmeTarihiTipi.BelgeGelisTarihi)
                                {
                                    wsParametre.gelisTarihiBaslangic = tarih.ToString(TarihFormatlari.DateTimeUniqueFormat);
                                }
                            }
                        }
                        else
                        {
                            // Cancelling the dialog aborts the listing phase. The exception is
                            // logged by the catch below, and UUIDList stays null.
                            throw new Exception("Fatura çekme işlemi iptal edildi!");
                        }
                        frm.Dispose();
                    }
                    else
                    {
                        wsParametre.sonAlinanBelgeSiraNumarasi = fatura == null ? "" : fatura.Entegrator_Belge_Sira_Numarasi.ToString();
                    }

                    // The listing returns base-typed results, and each element is cast to belgev2.
                    // An element of another type throws InvalidCastException and ends this phase.
                    listelemeSonucu = cs.gelenBelgeleriListeleExt(wsParametre);
                    gelenBelgeler = new eFaturaService.belgev2[listelemeSonucu.Length];
                    for (int i = 0; i < listelemeSonucu.Length; i++)
                    {
                        gelenBelgeler[i] = (eFaturaService.belgev2)listelemeSonucu[i];
                    }
                    // The distinct receiving labels of the listed documents restrict the label
                    // query. As a result, etiketList holds only the company's active PK labels for
                    // invoices that these documents were addressed to.
                    alanEtikets = gelenBelgeler.Select(x => x.alanEtiket).Distinct().ToList();
                    etiketList = _db.eF_Firma_Etiketleri.Where(x => x.Belge_Tipi_Id == (int)BelgeTipleri.Fatura && x.Durum_Kodu == (int)DurumKodu.Aktif && x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && x.Etiket_Tipi == (int)EtiketTipleri.PkEtiket && alanEtikets.Contains(x.Etiket)).ToList();
                    // UUIDList keeps the service's order and is not de-duplicated.
                    UUIDList = gelenBelgeler.Select(x => x.ettn).ToList();
                    if (lblBilgilendirme != null && UUIDList.Count > 0)
                        lblBilgilendirme.Text = UUIDList.Count + " adet gelen faturanın alım işlemine başlandı";
                    if (UUIDList != null && UUIDList.Count > 0)
                    {
                        foreach (var ettnNumarasi in UUIDList)
                        {
                            // Documents already stored locally under the same ETTN are not
                            // inserted again. Only their sequence number is refreshed from the
                            // listing, and they are queued for acknowledgment.
                            eF_Gelen_Faturalar kayitliFatura = _db.eF_Gelen_Faturalar.Where(x => x.Ettn_Numarasi == ettnNumarasi).FirstOrDefault();
                            if (kayitliFatura != null)
                            {
                                #region Entegere_Belge_Sira_Numarasi Guncellenmesi
                                // belgeSiraNo is converted with Convert.ToInt64. A non-numeric
                                // value throws, and the whole phase is logged without saving.
                                kayitliFatura.Entegrator_Belge_Sira_Numarasi =
                                Convert.ToInt64(gelenBelgeler.Where(x => x.ettn == ettnNumarasi).FirstOrDefault().belgeSiraNo);
                                yaniti_yazilacakOlanFaturalar.Add(ettnNumarasi);
                                #endregion
                            }
                        }
                        // One SaveChanges after the loop writes all sequence updates together.
                        _db.SaveChanges();
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, "Yeni faturaların webservice'ten sorgulanırken hata alındı", ex);
                }
                if (pgsBilgilendirme != null)
                {
                    lblBilgilendirme.Text = "%50";
                    pgsBilgilendirme.Value = 50;
                }
                try
                {
                    /*
                     * İlk sorguda yaniti yazılacak faturaları eF_Gelen_Faturalar tablosuna yazıyoruz, 
                     * 1. sorguda yazılan faturaları UUIDList'ten çıkartıyoruz.
                     */
                    UUIDList = UUIDList.Except(yaniti_yazilacakOlanFaturalar).ToList();

                    if (UUIDList != null && UUIDList.Count > 0)
                    {
                        Logger.WriteLineHistory("UUIDList", UUIDList.Count + " adet gelen faturanın alım işlemine başlandı");
                        foreach (var ettnNumarasi in UUIDList)
                        {
                            // The document's receiving label picks the owning company. A document
                            // whose label is not in etiketList, or whose label has no company,
                            // gets no row and is not added to either acknowledgment list in this
                            // run.
                            var etiket = etiketList.FirstOrDefault(x => x.Etiket == gelenBelgeler.Where(t => t.ettn == ettnNumarasi).FirstOrDefault().alanEtiket);
                            if (etiket != null && etiket.eF_Firmalar != null)
                            {
                                // The new row is a placeholder: its invoice date is now and its
                                // amount zero until the download phase fills them from the XML.
                                // Xml_Dosya_Yolu and Xml_Dosya_Id are not set here, and that is
                                // what the next phase selects on.
                                var yeniFatura = new eF_Gelen_Faturalar
                                {
                                    Firma_Id = etiket.eF_Firmalar.Id,
                                    Durum_Kodu = (int)DurumKodu.Aktif,
                                    Cevap_Kodu = 0,
                                    Okundu_Mu = false,
                                    Gonderilme_Sayisi = 0,
                                    Gonderilme_Durum_Kodu = 1,
                                    Eklenme_Tarihi = DateTime.Now,
                                    Ettn_Numarasi = ettnNumarasi,
                                    Entegrator_Belge_Sira_Numarasi = Convert.ToInt64(gelenBelgeler.Where(x => x.ettn == ettnNumarasi).FirstOrDefault().belgeSiraNo),
                                    Fatura_Tarihi = DateTime.Now,
                                    Odenecek_Tutar = 0,
                                    Ortam_Tipi = (int)Ayarlar.OrtamTipi,
                                    Erpye_Aktarildi_Mi = false
                                };
                                // Year and month follow the placeholder date and are recomputed
                                // once the real issue date is known.
                                yeniFatura.Fatura_Yili = yeniFatura.Fatura_Tarihi.Year;
                                yeniFatura.Fatura_Ayi = yeniFatura.Fatura_Tarihi.Month;
                                _db.eF_Gelen_Faturalar.Add(yeniFatura);
                            }
                        }
                        // All new rows are saved in one call. A failure is logged, and none of the
                        // batch is written in this run.
                        _db.SaveChanges();
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, "Yeni faturaların veritabanına kaydedilirken hata alındı", ex);
                }
                if (pgsBilgilendirme != null)
                {
                    lblBilgilendirme.Text = "%75";
                    pgsBilgilendirme.Value = 75;
                }

                try
                {
                    // Selects up to 100 of the company's rows that have no XML path, no XML file
                    // id and fewer than five save attempts. Each attempt raises
                    // Faturayi_Kaydetme_Deneme_Sayisi, so a row that fails five times is no longer
                    // picked.
                    var faturaListesi = _db.eF_Gelen_Faturalar.Where(c =>
                        c.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn
                        && (c.Faturayi_Kaydetme_Deneme_Sayisi == null || c.Faturayi_Kaydetme_Deneme_Sayisi < 5)
                        && string.IsNullOrEmpty(c.Xml_Dosya_Yolu)
                        && c.Xml_Dosya_Id == null).Take(100).ToList();
                    if (faturaListesi != null && faturaListesi.Count > 0)
                    {
                        if (lblBilgilendirme != null)
                            lblBilgilendirme.Text = "Gelen faturalar zip dosyası olarak indiriliyor";

                        #region webserviceten belgeyi indir
                        // Clearing the sequence and date filters leaves the ETTN list as the
                        // selector, so the download and the re-listing below both ask for the
                        // chosen rows.
                        wsParametre.sonAlinanBelgeSiraNumarasi = null;
                        wsParametre.faturaTarihiBaslangic = null;
                        wsParametre.gelisTarihiBaslangic = null;
                        wsParametre.ettn = faturaListesi.Select(x => x.Ettn_Numarasi).ToArray();
                        // veri holds the zip archive bytes returned by the service.
                        byte[] veri = cs.gelenBelgeleriIndirExt(wsParametre);
                        #endregion
                        #region İndirilen belgelerin listesini al
                        // The re-listing is used below to find each downloaded document's sender
                        // label and receiving label.
                        listelemeSonucu = cs.gelenBelgeleriListeleExt(wsParametre);
                        gelenBelgeler = new eFaturaService.belgev2[listelemeSonucu.Length];
                        for (int i = 0; i < listelemeSonucu.Length; i++)
                        {
                            gelenBelgeler[i] = (eFaturaService.belgev2)listelemeSonucu[i];
                        }
                        #endregion
                        if (pgsBilgilendirme != null)
                        {
                            lblBilgilendirme.Text = "%100";
                            pgsBilgilendirme.Value = 100;
                        }

                        #region İndirilen faturanin zip dosyasini SistemKlasorYolu\Tmp\ dizinine at
                        // A GUID file name under the system folder's Tmp directory keeps repeated
                        // runs from writing to the same archive file.
                        string tempPath = Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + Guid.NewGuid() + ".zip";
                        using (var writer = new System.IO.FileStream(tempPath, System.IO.FileMode.Create)) writer.Write(veri, 0, veri.Length);
                        if (pgsBilgilendirme != null)
                            lblBilgilendirme.Text = "Zip dosyasının içinden faturalar çıkarılıyor";
                        using (ZipFile zip = ZipFile.Read(tempPath))
                        {
                            // The full path of Tmp, with its trailing separator, is the prefix
                            // that every extracted entry must stay under.
                            string tmpTamYol = System.IO.Path.GetFullPath(Ayarlar.efeSistemKlasorYolu + @"\Tmp\");
                            foreach (ZipEntry zipEntry in zip)
                            {
                                // Each entry name is resolved against Tmp. For example, an entry
                                // named "..\a.xml" resolves to the parent folder, fails the prefix
                                // test, and is logged and skipped instead of extracted.
                                string hedefYol = System.IO.Path.GetFullPath(System.IO.Path.Combine(tmpTamYol, zipEntry.FileName));
                                if (!hedefYol.StartsWith(tmpTamYol, StringComparison.OrdinalIgnoreCase))
                                {
                                    Logger.WriteLineError(false, "Zip dosyasındaki geçersiz dosya yolu atlandı : " + zipEntry.FileName, new Exception(zipEntry.FileName));
                                    continue;
                                }
                                // Extraction overwrites XML files of the same name left in Tmp by
                                // earlier runs.
                                zipEntry.Extract(Ayarlar.efeSistemKlasorYolu + @"\Tmp\", ExtractExistingFileAction.OverwriteSilently);
                            }
                        }
                        #endregion
                        // counter drives the progress percentage, which restarts at zero for this
                        // loop.
                        int counter = 0;
                        if (pgsBilgilendirme != null) pgsBilgilendirme.Value = 0;
                        foreach (var gelenFatura in faturaListesi)
                        {
                            counter++;
                            eF_Dosyalar dosya = null;
                            try
                            {
                                #region Dosyalar tablosuna işle
                                XmlDocument doc = new XmlDocument();
                                // Each invoice's XML is expected in Tmp, named after its ETTN. If
                                // that file is absent, the load throws and the catch below raises
                                // the attempt counter instead.
                                doc.Load(Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + gelenFatura.Ettn_Numarasi + ".xml");
                                // When conversion gives null, the row is left unchanged, gets no
                                // file, is not acknowledged, and its attempt counter is not
                                // raised.
                                Invoice inv = XmliModeleDonustur.FaturayaDonustur(doc);
                                if (inv != null)
                                {
                                    // gonderen comes from the re-listing. An ETTN missing from it
                                    // makes gonderen null, and the next line throws into the
                                    // catch.
                                    var gonderen = gelenBelgeler.FirstOrDefault(x => x.ettn == gelenFatura.Ettn_Numarasi);
                                    // SupplierPartyMusteriGetir receives the sender label, the XML
                                    // supplier party, the company id and the shared context. Its
                                    // result is linked to the invoice as its customer.
                                    var senderAccount = SupplierPartyMusteriGetir(gonderen.gonderenEtiket, inv.AccountingSupplierParty, gelenFatura.Firma_Id, _db, (int)BelgeTipleri.Fatura);
                                    DateTime invoiceDate = Convert.ToDateTime(inv.IssueDate);
                                    #region Firma_musterileri tablosuna musteri ekle
                                    gelenFatura.eF_Firma_Musterileri = senderAccount;
                                    #endregion

                                    gelenFatura.Etiket = gonderen.alanEtiket;
                                    gelenFatura.Fatura_Numarasi = inv.ID;
                                    // Despatch reference IDs that have a value are de-duplicated
                                    // and comma-joined; for example, references A, B, A give
                                    // "A,B". With no references the field is an empty string.
                                    gelenFatura.Irsaliye_Numarasi =
                                        inv.DespatchDocumentReferences != null && inv.DespatchDocumentReferences.Count > 0 ? string.Join(",", inv.DespatchDocumentReferences.Where(x => x.ID != null).Select(x => x.ID.Id).Distinct().ToList()).Trim() : "";
                                    gelenFatura.Fatura_Kalem_Sayisi = inv.InvoiceLines != null ? inv.InvoiceLines.Count : 0;
                                    gelenFatura.Fatura_Tarihi = invoiceDate;
                                    gelenFatura.Fatura_Yili = gelenFatura.Fatura_Tarihi.Year;
                                    gelenFatura.Fatura_Ayi = gelenFatura.Fatura_Tarihi.Month;
                                    // TEMELFATURA invoices are marked Gonderildi, TICARIFATURA
                                    // gets status 1, and any other profile gets 0. Cevap_Kodu
                                    // below follows the same split, with 1 for TICARIFATURA and 0
                                    // otherwise.
                                    gelenFatura.Gonderilme_Durum_Kodu = inv.ProfileID == eFaturaSenaryolari.TEMELFATURA.ToString() ? (int)GonderilmeDurumKodu.Gonderildi : inv.ProfileID == eFaturaSenaryolari.TICARIFATURA.ToString() ? 1 : 0;
                                    gelenFatura.Fatura_Tipi = inv.InvoiceTypeCode;
                                    // Unlike the amounts further down, PayableAmount and
                                    // DocumentCurrencyCode are read without a guard, so a missing
                                    // one sends this invoice to the catch.
                                    gelenFatura.Odenecek_Tutar = inv.LegalMonetaryTotal.PayableAmount.Value;
                                    gelenFatura.Para_Birimi = inv.DocumentCurrencyCode.Name;
                                    gelenFatura.Fatura_Profili = inv.ProfileID;
                                    gelenFatura.Cevap_Kodu = inv.ProfileID == eFaturaSenaryolari.TICARIFATURA.ToString() ? 1 : 0;
                                    // The tax-exclusive amount, tax amount and allowance are
                                    // optional: a missing element throws, and the empty catch
                                    // leaves the field as it was.
                                    try
                                    {
                                        gelenFatura.Vergi_Haric_Tutar = inv.LegalMonetaryTotal.TaxExclusiveAmount.Value;
                                    }
                                    catch
                                    {

                                    }
                                    try
                                    {
                                        // Only the first tax total is read, and only subtotals
                                        // whose scheme type code equals VergiTipleri.kdv0015.kodu
                                        // are summed. For example, subtotals of 18 and 2 with that
                                        // code and 5 with another code give 20.
                                        if (inv.TaxTotals != null)
                                            gelenFatura.Vergi_Tutari = inv.TaxTotals[0]
                                                .TaxSubtotals.Where(x => x.TaxCategory != null && x.TaxCategory.TaxScheme != null && x.TaxAmount != null && x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                                .Sum(x => x.TaxAmount.Value);
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        gelenFatura.Iskonto_Tutari = inv.LegalMonetaryTotal.AllowanceTotalAmount.Value;
                                    }
                                    catch
                                    {
                                    }
                                    // The attempt counter is raised before saving, so a successful
                                    // save also records one attempt.
                                    gelenFatura.Faturayi_Kaydetme_Deneme_Sayisi = (gelenFatura.Faturayi_Kaydetme_Deneme_Sayisi ?? 0) + 1;
                                    // The loaded document is re-serialized as UTF-8 and zipped by
                                    // GenelMethodlar.XmlDosyasiniZiple under the ETTN plus ".xml".
                                    byte[] resultContent = Encoding.UTF8.GetBytes(doc.InnerXml);
                                    dosya = new eF_Dosyalar
                                    {
                                        Dosya = GenelMethodlar.XmlDosyasiniZiple(gelenFatura.Ettn_Numarasi + ".xml", resultContent),
                                        Uzanti = ".zip",
                                        Guncellenme_Tarihi = DateTime.Now,
                                    };
                                    // The new file row and the invoice changes are written by one
                                    // SaveChanges per invoice, so a later invoice's failure does
                                    // not undo earlier ones.
                                    _db.eF_Dosyalar.Add(dosya);
                                    gelenFatura.eF_Dosyalar1 = dosya;
                                    _db.SaveChanges();
                                    #endregion
                                    // Only invoices saved here are added to the acknowledgment
                                    // list.
                                    yeniFaturaUUIDList.Add(gelenFatura.Ettn_Numarasi);
                                    if (pgsBilgilendirme != null)
                                    {
                                        // Integer division gives whole percentages; for example,
                                        // the third of eight invoices shows 300 / 8 = 37.
                                        lblBilgilendirme.Text = "%" + ((counter * 100) / faturaListesi.Count);
                                        pgsBilgilendirme.Value = (counter * 100) / faturaListesi.Count;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                try
                                {
                                    // The failed entity and its new file row are detached so they are not
                                    // saved later by this context; the attempt counter is raised
                                    // through a fresh context instead.
                                    if (dosya != null)
                                        _db.Entry(dosya).State = System.Data.Entity.EntityState.Detached;
                                    _db.Entry(gelenFatura).State = System.Data.Entity.EntityState.Detached;
                                    var yeniDb = new Entities(Ayarlar.EntityConnectionString("", false));
                                    // If the row can no longer be found, kayit is null and the
                                    // failure is logged by the inner catch.
                                    var kayit = yeniDb.eF_Gelen_Faturalar.FirstOrDefault(x => x.Id == gelenFatura.Id);
                                    kayit.Faturayi_Kaydetme_Deneme_Sayisi = (kayit.Faturayi_Kaydetme_Deneme_Sayisi ?? 0) + 1;
                                    yeniDb.SaveChanges();
                                }
                                catch (Exception exb)
                                {
                                    Logger.WriteLineError(false, "Faturayi_Kaydetme_Deneme_Sayisi - UUID : " + gelenFatura.Ettn_Numarasi, exb);
                                }
                                // The counter failure and the original error are logged
                                // separately, each with the ETTN.
                                Logger.WriteLineError(false, "ReceivedInvoice - UUID : " + gelenFatura.Ettn_Numarasi, ex);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // This catch covers failures outside a single invoice, such as the query,
                    // download, zip write or extraction, which stop the whole phase.
                    Logger.WriteLineError(false, "Xml kaydedilirken hata alındı", ex);
                }
                if (pgsBilgilendirme != null)
                {
                    lblBilgilendirme.Text = "%100";
                    pgsBilgilendirme.Value = 100;
                }
                /*
                 * Bu kısımda 2 aşamada yapılan işlemlerin yerine göre ettn listesi gönderilmiştir :
                 * İlk aşamada eF_Gelen_Faturalar tablosunda zaten kayıtlı olan faturalar => yaniti_yazilacakOlanFaturalar
                 * İkinci aşamada indirilip eF_Gelen_Faturalar tablosuna kaydedilen faturalar => yeniFaturaUUIDList
                 */
                try
                {
                    // Union merges and de-duplicates the ETTNs saved in the download phase and
                    // those already stored in the first phase; for example, {a, b} and {b, c} give
                    // a, b, c.
                    string[] belgeEttnListesi = yeniFaturaUUIDList.Union(yaniti_yazilacakOlanFaturalar).ToArray();
                    if (belgeEttnListesi != null && belgeEttnListesi.Length > 0)

                        cs.belgelerAlindi(Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn, yeniFaturaUUIDList.Union(yaniti_yazilacakOlanFaturalar).ToArray(), "FATURA");

                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, "Alındı olarak işaretlenirken hata alındı", ex);
                }

                //Firmaya gelen faturaların durumları sorgulanıyor
                try
                {
                    List<eF_Gelen_Faturalar> faturalar = null;
                    // When secilenBelgeIdListesi holds ids, only those rows are refreshed,
                    // whatever their company or age.
                    if (secilenBelgeIdListesi != null && secilenBelgeIdListesi.Count > 0)
                    {
                        faturalar = _db.eF_Gelen_Faturalar.Where(c =>
                        secilenBelgeIdListesi.Contains(c.Id)
                        ).ToList();
                    }
                    else
                    {
                        // The 60-day window is counted back from the date returned by
                        // GenelMethodlar.VeritabaniTarihiniGetir.
                        DateTime TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);

                        // Otherwise, up to 500 of the company's active rows added in that window
                        // are refreshed. A row qualifies if it still lacks an envelope number or
                        // has status EFaturaOrtamiGonderimBasarili.
                        faturalar = _db.eF_Gelen_Faturalar.Where(x => x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn
                             && x.Durum_Kodu == (int)DurumKodu.Aktif
                            && x.Eklenme_Tarihi >= TwoMonth
                            && (string.IsNullOrEmpty(x.Zarf_Numarasi) || x.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili)).Take(500).ToList();
                    }
                    if (faturalar != null && faturalar.Count > 0)
                    {
                        int counter = 0;
                        if (pgsBilgilendirme != null)
                        {
                            lblBilgilendirme.Text = "%0";
                            pgsBilgilendirme.Value = 0;
                        }
                        foreach (var item in faturalar)
                        {
                            counter++;
                            try
                            {
                                #region Faturanın zarf durumunu sorgula
                                var tarihceSonucu = cs.faturaTarihcesiSorgula(item.Ettn_Numarasi, "GELEN", item.eF_Firmalar.Vkn_Tckn);
                                // The history entries are cast to faturaTarihcesiData one by one,
                                // the same way the listing results are cast above.
                                eFaturaService.faturaTarihcesiData[] tarihce = new eFaturaService.faturaTarihcesiData[tarihceSonucu.Length];
                                for (int i = 0; i < tarihceSonucu.Length; i++)
                                {
                                    tarihce[i] = (eFaturaService.faturaTarihcesiData)tarihceSonucu[i];
                                }
                                if (tarihce != null)
                                {
                                    // The first history entry with code 100 supplies the envelope
                                    // number and time, and only when none is stored yet. An
                                    // existing envelope number is therefore never replaced.
                                    var detail = tarihce.FirstOrDefault(x => x.islem == 100);
                                    if (detail != null && string.IsNullOrEmpty(item.Zarf_Numarasi))
                                    {
                                        item.Zarf_Numarasi = detail.zarfEttn;
                                        // The time must match yyyyMMddHHmmssfff exactly, a
                                        // 17-digit stamp down to milliseconds. Any other shape
                                        // throws and skips this invoice.
                                        item.Zarf_Eklenme_Tarihi = DateTime.ParseExact(detail.islemZamani, "yyyyMMddHHmmssfff", System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    detail = tarihce.FirstOrDefault(x => x.islem == 300);
                                    if (detail != null)
                                    {
                                        // The first four characters of the result text are stored
                                        // as the code, and the full text as its description. A
                                        // text shorter than four characters throws into the
                                        // per-invoice catch.
                                        item.Zarf_Gib_Sonuc_Kodu = detail.islemSonucu.Substring(0, 4);
                                        item.Zarf_Gib_Sonuc_Aciklamasi = detail.islemSonucu;

                                    }
                                    detail = tarihce.FirstOrDefault(x => x.islem == 1900);
                                    if (detail != null)
                                    {
                                        // The entry with code 1900 supplies the response envelope
                                        // id from bagliKayitId, along with its time.
                                        item.Cevap_Zarf_Numarasi = detail.bagliKayitId;
                                        item.Cevap_Zarf_Eklenme_Tarihi = DateTime.ParseExact(detail.islemZamani, "yyyyMMddHHmmssfff", System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                }

                                #region Faturanın cevap zarf durumunu sorgula
                                string yanitDetayi = null;
                                try
                                {
                                    // The response document sent for this invoice is looked up by
                                    // Cevap_Ettn_Numarasi. A positive response code keeps its
                                    // detail; otherwise the description is kept and the row is
                                    // marked GonderimHatasi. Any failure here is ignored, and
                                    // yanitDetayi stays null.
                                    var yanitBelgesiDurumu = cs.gidenBelgeDurumSorgulaYerelBelgeNo(item.eF_Firmalar.Vkn_Tckn, item.Cevap_Ettn_Numarasi);
                                    if (yanitBelgesiDurumu.gonderimCevabiKodu > 0)
                                    {
                                        yanitDetayi = yanitBelgesiDurumu.gonderimCevabiDetayi;
                                    }
                                    else
                                    {
                                        yanitDetayi = yanitBelgesiDurumu.aciklama;
                                        item.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                                    }
                                }
                                catch
                                {

                                }
                                var gelenBelgeDurumu = cs.gelenBelgeDurumSorgula(item.eF_Firmalar.Vkn_Tckn, item.Ettn_Numarasi, "FATURA");
                                // Only accept or reject answers change Cevap_Kodu. The service
                                // detail becomes the note, with a fixed text used when the detail
                                // is empty.
                                if (gelenBelgeDurumu.yanitDurumu == (int)GelenFaturaYanitDurumu.Kabul || gelenBelgeDurumu.yanitDurumu == (int)GelenFaturaYanitDurumu.Red)
                                {
                                    if (gelenBelgeDurumu.yanitDurumu == (int)GelenFaturaYanitDurumu.Kabul)
                                    {
                                        item.Cevap_Kodu = (int)CevapTipleri.Kabul;
                                    }
                                    else if (gelenBelgeDurumu.yanitDurumu == (int)GelenFaturaYanitDurumu.Red)
                                    {
                                        item.Cevap_Kodu = (int)CevapTipleri.Red;
                                    }
                                    if (!string.IsNullOrEmpty(gelenBelgeDurumu.yanitDetayi))
                                    {
                                        item.Cevap_Notu = gelenBelgeDurumu.yanitDetayi;
                                    }
                                    else
                                    {
                                        if (gelenBelgeDurumu.yanitDurumu == (int)GelenFaturaYanitDurumu.Kabul)
                                        {
                                            item.Cevap_Notu = "Kabul Edildi";
                                        }
                                        else if (gelenBelgeDurumu.yanitDurumu == (int)GelenFaturaYanitDurumu.Red)
                                        {
                                            item.Cevap_Notu = "Red Edildi";
                                        }
                                    }
                                }
                                // A positive response-delivery code replaces yanitDetayi with the
                                // delivery detail and may change the row's status.
                                if (gelenBelgeDurumu.yanitGonderimCevabiKodu > 0)
                                {
                                    item.Cevap_Zarf_Gib_Sonuc_Kodu = gelenBelgeDurumu.yanitGonderimCevabiKodu.ToString();
                                    yanitDetayi = gelenBelgeDurumu.yanitGonderimCevabiDetayi;

                                    // Codes 1200 or 1300 with an AliciSistemYanitiGeldi reply mark
                                    // the row Gonderildi. With a GibSistemYanitiGeldi reply, codes
                                    // 1101 to 1199, 1215 or 1230 mark it GonderimHatasi; for
                                    // example, 1150 is an error, while 1200 with that reply leaves
                                    // the status unchanged.
                                    if (gelenBelgeDurumu.yanitGonderimDurumu == (int)GidenBelgeGonderimDurumu.AliciSistemYanitiGeldi && (gelenBelgeDurumu.yanitGonderimCevabiKodu == 1200 || gelenBelgeDurumu.yanitGonderimCevabiKodu == 1300))
                                    {
                                        item.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                                    }
                                    else if (gelenBelgeDurumu.yanitGonderimDurumu == (int)GidenBelgeGonderimDurumu.GibSistemYanitiGeldi && ((gelenBelgeDurumu.yanitGonderimCevabiKodu > 1100 && gelenBelgeDurumu.yanitGonderimCevabiKodu < 1200) || gelenBelgeDurumu.yanitGonderimCevabiKodu == 1215 || gelenBelgeDurumu.yanitGonderimCevabiKodu == 1230))
                                    {
                                        item.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                                    }
                                }
                                // This is written on every pass, so a null yanitDetayi clears any
                                // earlier description.
                                item.Cevap_Zarf_Gib_Sonuc_Aciklamasi = yanitDetayi;
                                // Saving after each invoice keeps the earlier invoices' updates
                                // when a later query throws.
                                _db.SaveChanges();
                                if (pgsBilgilendirme != null)
                                {
                                    lblBilgilendirme.Text = "%" + ((counter * 100) / faturalar.Count);
                                    pgsBilgilendirme.Value = (counter * 100) / faturalar.Count;
                                }
                                #endregion
                            }
                            catch (Exception exc)
                            {
                                // Errors are logged per invoice, and the loop moves on to the next
                                // one.
                                Logger.WriteLineError(false, "ReceivedInvoice - UUID : " + item.Ettn_Numarasi, exc);
                            }
                            #endregion
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, "Durum sorgulanırken hata alındı", ex);
                }

                //Şimdi ticari faturalar uygun şartlardan kabul ediliyor olarak gönderiliyor
                string profile = eFaturaSenaryolari.TICARIFATURA.ToString();
                // dtQuery is a fixed lower bound on the envelope date; rows whose envelope is at
                // or before it are never auto-accepted.
                DateTime dtQuery = new DateTime(2018, 1, 15);
                // The upper bound is eight days back from the local clock. For example, an
                // envelope added nine days ago qualifies, while one added seven days ago waits.
                DateTime dtAutoAnswer = DateTime.Now.AddDays(-8);
                // Up to 100 active TICARIFATURA rows not yet marked Gonderildi are picked, oldest
                // envelope first. Rows with no envelope date fail both comparisons and are
                // skipped.
                var liste = _db.eF_Gelen_Faturalar.Where(x => x.Durum_Kodu == (int)DurumKodu.Aktif && x.Fatura_Profili == profile && x.Gonderilme_Durum_Kodu != (int)GonderilmeDurumKodu.Gonderildi && x.Zarf_Eklenme_Tarihi > dtQuery && x.Zarf_Eklenme_Tarihi < dtAutoAnswer).OrderBy(o => o.Zarf_Eklenme_Tarihi).Take(100).ToList();
                foreach (var item in liste)
                {
                    // Each picked row is marked Gonderildi and accepted with a fixed note. Only
                    // the local rows change; nothing is sent to the service here.
                    item.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                    item.Cevap_Kodu = (int)CevapTipleri.Kabul;
                    item.Cevap_Notu = "Otomatik kabul edilmiştir.";
                }
                // One SaveChanges writes all the auto-accepts together.
                _db.SaveChanges();


                if (pgsBilgilendirme != null)
                {
                    // The label shows the final message and the bar is set to full.
                    lblBilgilendirme.Text = "lanraVo'tan faturaları sorgulama işlemi tamamlandı";
                    pgsBilgilendirme.Value = 100;
                }
            }
        }
        #endregion
    }
}
