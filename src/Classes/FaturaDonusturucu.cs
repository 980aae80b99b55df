/*
 * Converts invoice models to and from XML text, with a long rule-based validation and a
 * normalization pass on the way. ModeliXmleCevir validates, normalizes and serializes through
 * XmlManager. It then removes empty TaxExemptionReason tags and the XML declaration and appends a
 * newline. XmliModeleCevir deserializes, validates only when asked, and always normalizes.
 * ModeliKontrolEt stops at the first broken rule and reports it through an out message, some of
 * which carry HTML guidance; it also rewrites date fields in place, and ModeliDuzenle fills empty
 * address parts, customer tax schemes and payment codes on the same instance it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace selveLin.Classes
{
    /// <summary>
    /// Holds no fields, so calls share no state. Each conversion creates its own XmlManager, and
    /// the Invoice object passed in is the same one that is validated, mutated and then serialized
    /// or returned.
    /// </summary>
    public class FaturaDonusturucu
    {
        /// <summary>
        /// model verisini xml'e çevirir. ve string olarak üretilmiş xml'i geriye döndürür.
        /// kullaniciTipi parametresini, e-faturaya özel kontrol sonucunda gelen hataya göre verelim
        /// </summary>
        public string ModeliXmleCevir(UrunTipleri urunTipi, Invoice model, eFaturaKullaniciTipleri? kullaniciTipi = null)
        {
            // A null model is rejected here because ModeliKontrolEt dereferences the model's
            // members directly and never tests the model itself.
            if (model == null)
                throw new ArgumentNullException("faturaModeli", "fatura modeli bir referansa sahip olmalı");

            //gerekli kontroller yapıldı mı
            string hataMesaji = string.Empty;
            // Validation runs before normalization and serialization and can change the model: on
            // success, IssueDate fields have been reparsed and rewritten in the short date format,
            // so those rewritten strings are what end up in the XML. A failed rule surfaces as a
            // plain Exception carrying only the first problem found. This is the only call that
            // forwards kullaniciTipi, so the public-sector (Kamu) payment checks run only on this
            // path.
            if (!ModeliKontrolEt(urunTipi, model, out hataMesaji, kullaniciTipi))
                throw new Exception(hataMesaji);

            #region xml'e çevirme

            //xml'e çevirelim
            string editedXml = string.Empty;
            // One try covers both ModeliDuzenle and the serialization, so an exception from either
            // one is reported the same way.
            try
            {
                // ModeliDuzenle mutates and returns the very same instance, so after this call the
                // caller's model also carries the filled-in empty strings and adjusted payment
                // codes. The Replace that follows removes only the exact self-closing text
                // '<cbc:TaxExemptionReason />'. A variant with attributes, another namespace
                // prefix or other spacing is left in the output.
                editedXml = new XmlManager().XmlSerialize<Invoice>(ModeliDuzenle(model));

                //gib ile görüşüldüğü kadar boş tag olsa da problem olmayacak
                editedXml = editedXml.Replace("<cbc:TaxExemptionReason />", "");
            }
            catch (Exception ex)
            {
                // The caught exception is flattened into text: its message plus, when present, the
                // inner exception's message in parentheses, so 'A' and 'B' become 'A (B)'. Only
                // one level of inner exception is read.
                string hataAciklamasi = ex.Message.ToString();
                if (ex.InnerException != null)
                    hataAciklamasi = hataAciklamasi + " (" + ex.InnerException.Message.ToString() + ")";
                // The thrown Exception carries only this text. The caught exception is not
                // attached as InnerException, so its type and stack trace do not travel with it.
                throw new Exception("Fatura modeli xml'e çevrilemedi : " + hataAciklamasi);
            }

            //encoding bilgisini kaldıralım, ordinary bir string gönderiyor olacağız...
            int encodingIndex = editedXml.IndexOf("<?");
            // The XML declaration is located by the first '<?' and the first '?>' after it. While
            // '<?' is missing, this stays -1 and the text passes through unchanged.
            int encodingEndIndex = -1;
            if (encodingIndex >= 0)
                encodingEndIndex = editedXml.IndexOf("?>", encodingIndex);

            string sonXML = string.Empty;
            // Both markers must be found. Everything from index zero through '?>' is dropped, not
            // just from encodingIndex, so any text before the declaration goes too. Example: in a
            // 20-character text whose '?>' starts at index 10, the kept substring starts at 12 and
            // has length 20 - 12 = 8.
            if (encodingIndex >= 0 && encodingEndIndex >= 0)
                sonXML = editedXml.Substring(encodingEndIndex + 2, editedXml.Length - (encodingEndIndex + 2));
            else
                sonXML = editedXml;

            //en sona bir satır sonu koyalım
            return sonXML + Environment.NewLine;

            #endregion
        }

        /// <summary>
        /// Gelen fatura xml'ini modele dönüştürür.
        /// </summary>
        public Invoice XmliModeleCevir(bool modeliKontrolEt, UrunTipleri urunTipi, string xml)
        {
            // Null and empty input are both rejected with ArgumentNullException before any parsing
            // is attempted.
            if (string.IsNullOrEmpty(xml))
                throw new ArgumentNullException("faturaXml", "fatura xmli bir referansa sahip olmalı");

            //fatura model olarak üretilebilecek mi kontrol edilir
            Invoice fatura = null;
            try
            {
                // Deserialization failures are rewrapped the same way as serialization failures in
                // ModeliXmleCevir: the outer message plus one inner message in parentheses, with
                // the original exception not attached.
                fatura = new XmlManager().XmlDeserialize<Invoice>(xml);
            }
            catch (Exception ex)
            {
                string hataAciklamasi = ex.Message.ToString();
                if (ex.InnerException != null)
                    hataAciklamasi = hataAciklamasi + " (" + ex.InnerException.Message.ToString() + ")";
                throw new Exception("Fatura xml'i modele çevrilemedi : " + hataAciklamasi);
            }

            //zorunlu alanlar kontrol edilsin
            string hataMesaji = string.Empty;
            // When modeliKontrolEt is false, no rule runs and dates keep their incoming text. When
            // it is true, no kullaniciTipi is passed, so the Kamu payment checks never run on this
            // path. The date rewrites made during validation stay in the returned model.
            if (modeliKontrolEt)
                if (!ModeliKontrolEt(urunTipi, fatura, out hataMesaji))
                    throw new Exception(hataMesaji);

            // Normalization runs whether or not validation ran. The returned model therefore
            // always has the empty-string address parts, the created customer tax schemes and the
            // adjusted PaymentMeansCode values that ModeliDuzenle produces.
            fatura = ModeliDuzenle(fatura);

            //gelen modeli geri gönderelim
            return fatura;
        }

        //genel
        private bool ModeliKontrolEt(UrunTipleri urunTipi, Invoice model, out string hataMesaji, eFaturaKullaniciTipleri? kullaniciTipi = null)
        {
            // Rules run in a fixed order, and the first failure returns false with its message, so
            // the caller sees one problem at a time. The order matters: later checks dereference
            // TaxTotals, LegalMonetaryTotal and InvoiceLines without null tests and rely on the
            // first three checks below. Each nested else chain inspects only a level that the
            // previous test proved non-null. The model itself must be non-null, which both callers
            // ensure. Despite being a check, this method also rewrites date fields.
            hataMesaji = string.Empty;

            // These three structural checks come first because almost every later rule loops over
            // TaxTotals or InvoiceLines, or reads LegalMonetaryTotal, without its own null test.
            // An empty list fails the same way as a null one.
            if (model.TaxTotals == null || model.TaxTotals.Count == 0)
            {
                hataMesaji = "Fatura vergi etiketleri boş olamaz!";
                return false;
            }
            else if (model.LegalMonetaryTotal == null)
            {
                hataMesaji = "Fatura dip toplam etiketi boş olamaz!";
                return false;
            }
            else if (model.InvoiceLines == null || model.InvoiceLines.Count == 0)
            {
                hataMesaji = "Fatura kalemleri boş olamaz!";
                return false;
            }
            else
            {
                if (!string.IsNullOrEmpty(model.ProfileID))
                {
                    // ProfileID must appear in the scenario list for the product type:
                    // eFaturaSenaryolari.Liste1 for eFatura and eArsivSenaryolari.Liste1 for
                    // eArsiv. For any other urunTipi value neither list is consulted, and any
                    // non-empty ProfileID passes this step.
                    if ((urunTipi == UrunTipleri.eFatura && !eFaturaSenaryolari.Liste1.Contains(model.ProfileID)) ||
                        (urunTipi == UrunTipleri.eArsiv && !eArsivSenaryolari.Liste1.Contains(model.ProfileID)))
                    {
                        hataMesaji = "Geçersiz fatura senaryosu!";
                        return false;
                    }
                }
                else
                {
                    hataMesaji = "Senaryo etiketi boş olamaz!";
                    return false;
                }

                if (!string.IsNullOrEmpty(model.ID))
                {
                    // The length test comes before the pattern only to give its own message. The
                    // pattern below already fixes the length at 16.
                    if (model.ID.Length != 16)
                    {
                        hataMesaji = "Fatura numarası 16 haneli olmalı";
                        return false;
                    }
                    else
                    {
                        // Pattern: three uppercase letters or digits, the literal '20', two
                        // digits, then nine digits. Tracing the message's own example
                        // 'ABC2009123456789': 'ABC' + '20' + '09' + '123456789' is 3 + 2 + 2 + 9 =
                        // 16 characters and matches. Lowercase letters in the prefix fail.
                        System.Text.RegularExpressions.Regex pattern = new System.Text.RegularExpressions.Regex(@"^[A-Z0-9]{3}20[0-9]{2}[0-9]{9}$");
                        System.Text.RegularExpressions.Match match = pattern.Match(model.ID);
                        if (!match.Success)
                        {
                            hataMesaji = "Fatura numarası, (ABC2009123456789) formatında olmalıdır";
                            return false;
                        }
                    }
                }
                else
                {
                    hataMesaji = "Fatura numarası etiketi boş olamaz!";
                    return false;
                }

                // The issue date is mandatory, while every other date checked below is parsed only
                // when present.
                if (string.IsNullOrEmpty(model.IssueDate))
                {
                    hataMesaji = "Fatura tarihi boş olamaz!";
                    return false;
                }
                else
                {
                    DateTime tarih = DateTime.MinValue;
                    // GenelMethodlar.TarihleriKontrolEt supplies both the parsed date and, on
                    // failure, the message; the label text names the field in that message. The
                    // same tarih variable is reused for every later date.
                    if (!GenelMethodlar.TarihleriKontrolEt(model.IssueDate, "fatura tarihi", out tarih, out hataMesaji))
                    {
                        return false;
                    }
                    else
                    {
                        // The issue date is written back into the model in the
                        // TarihFormatlari.DateTimeGIBFormatShort form. A successful validation
                        // therefore changes the string the caller later serializes or receives.
                        model.IssueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort);

                        // The order reference date is optional. It is parsed and reformatted only
                        // when the reference exists and its date is non-empty, and a parse failure
                        // ends the whole validation.
                        if (model.OrderReference != null && !string.IsNullOrEmpty(model.OrderReference.IssueDate))
                        {
                            if (!GenelMethodlar.TarihleriKontrolEt(model.OrderReference.IssueDate, "sipariş tarihi", out tarih, out hataMesaji))
                            {
                                return false;
                            }

                            model.OrderReference.IssueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                        }
                        if (model.DespatchDocumentReferences != null && model.DespatchDocumentReferences.Count > 0)
                        {
                            // Only references with a non-empty IssueDate are parsed and
                            // reformatted; references without a date are left as they are. The
                            // first bad date ends validation, so earlier items in the same list
                            // may already have been rewritten.
                            foreach (var item in model.DespatchDocumentReferences.Where(x => !string.IsNullOrEmpty(x.IssueDate)))
                            {
                                if (!GenelMethodlar.TarihleriKontrolEt(item.IssueDate, "irsaliye tarihi", out tarih, out hataMesaji))
                                {
                                    return false;
                                }

                                item.IssueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                            }
                        }
                        if (model.ReceiptDocumentReferences != null && model.ReceiptDocumentReferences.Count > 0)
                        {
                            foreach (var item in model.ReceiptDocumentReferences.Where(x => !string.IsNullOrEmpty(x.IssueDate)))
                            {
                                // The label passed here is the property path rather than a Turkish
                                // field name, so date messages for receipt and additional
                                // references name the XML path.
                                if (!GenelMethodlar.TarihleriKontrolEt(item.IssueDate, "ReceiptDocumentReference.IssueDate", out tarih, out hataMesaji))
                                {
                                    return false;
                                }

                                item.IssueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                            }
                        }
                        if (model.AdditionalDocumentReferences != null && model.AdditionalDocumentReferences.Count > 0)
                        {
                            foreach (var item in model.AdditionalDocumentReferences.Where(x => !string.IsNullOrEmpty(x.IssueDate)))
                            {
                                if (!GenelMethodlar.TarihleriKontrolEt(item.IssueDate, "AdditionalDocumentReference.IssueDate", out tarih, out hataMesaji))
                                {
                                    return false;
                                }

                                item.IssueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(model.InvoiceTypeCode))
                {
                    // The code is accepted if it equals the Adi() value of any entry in either
                    // eFaturaListe or eArsivListe, whatever the urunTipi. Only a code found in
                    // neither list fails.
                    if (FaturaTipleri.eFaturaListe.FirstOrDefault(x => x.Adi() == model.InvoiceTypeCode) == null &&
                        FaturaTipleri.eArsivListe.FirstOrDefault(x => x.Adi() == model.InvoiceTypeCode) == null)
                    {
                        hataMesaji = "Geçersiz fatura tipi!";
                        return false;
                    }
                    else
                    {
                        // An IADE invoice may use only the TEMELFATURA or EARSIVFATURA profile.
                        // The type is compared through the enum's ToString(), while the profiles
                        // are compared through Adi().
                        if (model.InvoiceTypeCode == FaturaTipleri.IADE.ToString() && (model.ProfileID != eFaturaSenaryolari.TEMELFATURA.Adi() && model.ProfileID != eArsivSenaryolari.EARSIVFATURA.Adi()))
                        {
                            hataMesaji = "Fatura tipi IADE iken fatura profili sadece TEMELFATURA veya EARSIVFATURA olabilir!";
                            return false;
                        }
                        // A KOMISYONCU invoice is limited to the HKS or EARSIVFATURA profile, with
                        // the profiles again compared through Adi().
                        if (model.InvoiceTypeCode == FaturaTipleri.KOMISYONCU.ToString() && (model.ProfileID != eFaturaSenaryolari.HKS.Adi() && model.ProfileID != eArsivSenaryolari.EARSIVFATURA.Adi()))
                        {
                            hataMesaji = "Fatura tipi KOMISYONCU iken fatura profili sadece HKS veya EARSIVFATURA olabilir!";
                            return false;
                        }
                    }
                }
                else
                {
                    hataMesaji = "Fatura tipi etiketi boş olamaz!";
                    return false;
                }

                // Both the currency object and its Name must be present. The Name is not compared
                // against any list here.
                if (model.DocumentCurrencyCode == null)
                {
                    hataMesaji = "Para birimi etiketi boş olamaz!";
                    return false;
                }
                else if (string.IsNullOrEmpty(model.DocumentCurrencyCode.Name))
                {
                    hataMesaji = "Geçersiz para birimi!";
                    return false;
                }

                InvoiceLine invoiceLine = null;
                // Finds the first invoice line whose InvoicedQuantity.UnitCode is empty and
                // reports it by its ID.Id. The message contains HTML markup with step-by-step
                // guidance.
                invoiceLine = model.InvoiceLines.FirstOrDefault(x => string.IsNullOrEmpty(x.InvoicedQuantity.UnitCode));
                if (invoiceLine != null)
                {
                    hataMesaji = "[ " + invoiceLine.ID.Id + " ] numaralı fatura kaleminin birim kodu boş olamaz!<br/><b>Yapılacak işlem aşağıdaki gibidir:</b><br/>Muhasebe programında fatura kalemlerinde birim kodu kontrolü yapılır. Eğer birim girilmişse;<br/>Araçlar > Birim Kodları Listesi bölümünde olmayan birim kodu eklenir.";
                    return false;
                }

                if (!string.IsNullOrEmpty(model.UUID))
                {
                    if (model.UUID.Length != 36)
                    {
                        hataMesaji = "Ettn numarası 36 haneli olmalı!";
                        return false;
                    }
                    else
                    {
                        // The ETTN must be a 36-character UUID in 8-4-4-4-12 groups of hexadecimal
                        // digits, upper or lower case: 32 hex digits plus four hyphens give 36. As
                        // with the invoice number, the length test exists only to give its own
                        // message.
                        System.Text.RegularExpressions.Regex pattern = new System.Text.RegularExpressions.Regex(@"^[a-fA-F0-9]{8}-[a-fA-F0-9]{4}-[a-fA-F0-9]{4}-[a-fA-F0-9]{4}-[a-fA-F0-9]{12}$");
                        System.Text.RegularExpressions.Match match = pattern.Match(model.UUID);
                        if (!match.Success)
                        {
                            hataMesaji = "Ettn numarası, UUID formatında olmalıdır!";
                            return false;
                        }
                    }
                }
                else
                {
                    hataMesaji = "Ettn numarası etiketi boş olamaz!";
                    return false;
                }

                #region TOPLAMLAR

                // Each monetary total is checked only when present, so a missing amount is allowed
                // here. GenelMethodlar.TutariKontrolEt decides validity; the messages give the
                // limit as at most 15 digits before the point and 2 after, and they quote the
                // offending Value.
                if (model.LegalMonetaryTotal.LineExtensionAmount != null && !GenelMethodlar.TutariKontrolEt(model.LegalMonetaryTotal.LineExtensionAmount))
                {
                    hataMesaji = "[ " + model.LegalMonetaryTotal.LineExtensionAmount.Value + " ] Mal hizmet toplam tutarı noktadan önce en fazla 15 , noktadan sonra(kuruş) en fazla 2 haneli olmalıdır!";
                    return false;
                }
                if (model.LegalMonetaryTotal.TaxExclusiveAmount != null && !GenelMethodlar.TutariKontrolEt(model.LegalMonetaryTotal.TaxExclusiveAmount))
                {
                    hataMesaji = "[ " + model.LegalMonetaryTotal.TaxExclusiveAmount.Value + " ] Vergi hariç tutar noktadan önce en fazla 15 , noktadan sonra(kuruş) en fazla 2 haneli olmalıdır!";
                    return false;
                }
                if (model.LegalMonetaryTotal.TaxInclusiveAmount != null && !GenelMethodlar.TutariKontrolEt(model.LegalMonetaryTotal.TaxInclusiveAmount))
                {
                    hataMesaji = "[ " + model.LegalMonetaryTotal.TaxInclusiveAmount.Value + " ] Vergi dahil tutar noktadan önce en fazla 15 , noktadan sonra(kuruş) en fazla 2 haneli olmalıdır!";
                    return false;
                }
                if (model.LegalMonetaryTotal.AllowanceTotalAmount != null && !GenelMethodlar.TutariKontrolEt(model.LegalMonetaryTotal.AllowanceTotalAmount))
                {
                    hataMesaji = "[ " + model.LegalMonetaryTotal.AllowanceTotalAmount.Value + " ] Toplam iskonto tutarı noktadan önce en fazla 15 , noktadan sonra(kuruş) en fazla 2 haneli olmalıdır!";
                    return false;
                }
                if (model.LegalMonetaryTotal.PayableAmount != null && !GenelMethodlar.TutariKontrolEt(model.LegalMonetaryTotal.PayableAmount))
                {
                    hataMesaji = "[ " + model.LegalMonetaryTotal.PayableAmount.Value + " ] Ödenecek tutar noktadan önce en fazla 15 , noktadan sonra(kuruş) en fazla 2 haneli olmalıdır!";
                    return false;
                }

                // Every TaxTotal's own TaxAmount gets the same digit limit. Subtotal amounts are
                // not checked by this loop.
                foreach (var item in model.TaxTotals)
                {
                    if (item.TaxAmount != null && !GenelMethodlar.TutariKontrolEt(item.TaxAmount))
                    {
                        hataMesaji = "[ " + item.TaxAmount.Value + " ] Toplam vergi tutarı noktadan önce en fazla 15 , noktadan sonra(kuruş) en fazla 2 haneli olmalıdır!";
                        return false;
                    }
                }

                #endregion

                #region SATICI BİLGİLERİ

                if (model.AccountingSupplierParty != null)
                {
                    if (model.AccountingSupplierParty.Party != null)
                    {
                        // The supplier's identity fields are checked by GenelMethodlar, which puts
                        // the label 'Satıcı' into its messages. Its out message is passed back
                        // unchanged.
                        if (!GenelMethodlar.VknTcknPartyNamePersonSchemeIdKontrolEt(model.AccountingSupplierParty.Party, "Satıcı", out hataMesaji))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        hataMesaji = "Satıcı detay bilgisi boş olamaz!";
                        return false;
                    }
                }
                else
                {
                    hataMesaji = "Satıcı bilgisi boş olamaz!";
                    return false;
                }

                #endregion

                #region ALICI BİLGİLERİ

                if (model.AccountingCustomerParty != null)
                {
                    if (model.AccountingCustomerParty.Party != null)
                    {
                        // The customer goes through the same party check as the supplier, with the
                        // label 'Alıcı'. The messages for a missing customer add HTML guidance for
                        // fixing the account record.
                        if (!GenelMethodlar.VknTcknPartyNamePersonSchemeIdKontrolEt(model.AccountingCustomerParty.Party, "Alıcı", out hataMesaji))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        hataMesaji = "Alıcı detay bilgisi boş olamaz!<br/><b>Yapılacak işlem aşağıdaki gibidir:</b><br/>Muhasebe programında cari bilgilerini kontrol ederek, düzenleyiniz.";
                        return false;
                    }
                }
                else
                {
                    hataMesaji = "Alıcı bilgisi boş olamaz!<br/><b>Yapılacak işlem aşağıdaki gibidir:</b><br/>Muhasebe programında cari bilgilerini kontrol ederek, düzenleyiniz.";
                    return false;
                }

                #endregion

                #region TEVKİFAT

                if (model.WithholdingTaxTotals != null && model.WithholdingTaxTotals.Count > 0)
                {
                    // Invoice-level withholding totals are allowed only for the TEVKIFAT, IADE or
                    // SGK types. The enum's ToString() values are compared to InvoiceTypeCode
                    // exactly.
                    var liste = new List<string>()
                    {
                        FaturaTipleri.TEVKIFAT.ToString(),
                        FaturaTipleri.IADE.ToString(),
                        FaturaTipleri.SGK.ToString()
                    };
                    if (!liste.Contains(model.InvoiceTypeCode))
                    {
                        hataMesaji = "Uyumsuz fatura tipi : " + model.InvoiceTypeCode + ". Faturada Tevkifat varsa; fatura tipi TEVKIFAT, IADE veya SGK olabilir!<br/><b>Yapılacak işlem aşağıdaki gibidir:</b><br/>Faturaya sağ tıklayarak \"Fatura Tipini Değiştir\" tıklanır, çıkan ekrandan ilgili fatura tipi seçilir.";
                        return false;
                    }

                    TaxTotal withholdingTaxTotal = null;

                    // The nested checks that follow form a cascade. Subtotals must be non-empty,
                    // then TaxCategory non-null, then TaxScheme non-null, then TaxTypeCode listed,
                    // then Percent present and positive, and finally the rate must be allowed for
                    // that code. Each lambda dereferences a level that only the previous check
                    // proved non-null. Reordering them would turn a validation message into a
                    // NullReferenceException.
                    withholdingTaxTotal = model.WithholdingTaxTotals.FirstOrDefault(x => x.TaxSubtotals == null || x.TaxSubtotals.Count == 0);
                    if (withholdingTaxTotal != null)
                    {
                        hataMesaji = "WithholdingTaxTotal.TaxSubtotal boş olamaz!";
                        return false;
                    }
                    else
                    {
                        withholdingTaxTotal = model.WithholdingTaxTotals.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxCategory == null) > 0);
                        if (withholdingTaxTotal != null)
                        {
                            hataMesaji = "WithholdingTaxTotal.TaxSubtotal.TaxCategory boş olamaz!";
                            return false;
                        }
                        else
                        {
                            withholdingTaxTotal = model.WithholdingTaxTotals.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxCategory.TaxScheme == null) > 0);
                            if (withholdingTaxTotal != null)
                            {
                                hataMesaji = "WithholdingTaxTotal.TaxSubtotal.TaxCategory.TaxScheme boş olamaz!";
                                return false;
                            }
                            else
                            {
                                // TaxTypeCode must appear in GenelMethodlar.tevkifatKodlari. This
                                // is checked before any rate lookup by code.
                                withholdingTaxTotal = model.WithholdingTaxTotals.FirstOrDefault(x => x.TaxSubtotals.Count(y => !GenelMethodlar.tevkifatKodlari.Contains(y.TaxCategory.TaxScheme.TaxTypeCode)) > 0);
                                if (withholdingTaxTotal != null)
                                {
                                    hataMesaji = "WithholdingTaxTotal.TaxSubtotal.TaxCategory.TaxScheme.TaxTypeCode geçersiz!";
                                    return false;
                                }
                                else
                                {
                                    // A missing Percent, or one of zero or below, fails. This lets
                                    // the rate helper read Percent.Value without a null check
                                    // afterwards.
                                    withholdingTaxTotal = model.WithholdingTaxTotals.FirstOrDefault(x => x.TaxSubtotals.Count(y => !y.Percent.HasValue || y.Percent.Value <= 0) > 0);
                                    if (withholdingTaxTotal != null)
                                    {
                                        hataMesaji = "WithholdingTaxTotal.TaxSubtotal.Percent geçersiz!";
                                        return false;
                                    }
                                    else
                                    {
                                        // The helper looks up the allowed rates for each
                                        // subtotal's code and reports the first subtotal whose
                                        // percent text is not among them. The text passed here is
                                        // the prefix of its message.
                                        if (!WithholdingTaxTotalUyumsuzVergiTipiYuzdesiKontrolEt(model.WithholdingTaxTotals, "Uyumsuz vergi tipi yüzdesi : ", out hataMesaji))
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Line-level withholding runs the same cascade for each invoice line that has
                // withholding totals, and each message names the line by ID.Id.
                var kalemListesi = model.InvoiceLines.Where(x => x.WithholdingTaxTotals != null && x.WithholdingTaxTotals.Count > 0).ToList();
                if (kalemListesi != null && kalemListesi.Count > 0)
                {
                    invoiceLine = null;

                    invoiceLine = kalemListesi.FirstOrDefault(x => x.WithholdingTaxTotals.Count(y => y.TaxSubtotals == null || y.TaxSubtotals.Count == 0) > 0);
                    if (invoiceLine != null)
                    {
                        hataMesaji = "[ " + invoiceLine.ID.Id + " ] numaralı fatura kalemi için WithholdingTaxTotal.TaxSubtotal boş olamaz!";
                        return false;
                    }
                    else
                    {
                        invoiceLine = kalemListesi.FirstOrDefault(x => x.WithholdingTaxTotals.Count(y => y.TaxSubtotals.Count(z => z.TaxCategory == null) > 0) > 0);
                        if (invoiceLine != null)
                        {
                            hataMesaji = "[ " + invoiceLine.ID.Id + " ] numaralı fatura kalemi için WithholdingTaxTotal.TaxSubtotal.TaxCategory boş olamaz!";
                            return false;
                        }
                        else
                        {
                            invoiceLine = kalemListesi.FirstOrDefault(x => x.WithholdingTaxTotals.Count(y => y.TaxSubtotals.Count(z => z.TaxCategory.TaxScheme == null) > 0) > 0);
                            if (invoiceLine != null)
                            {
                                hataMesaji = "[ " + invoiceLine.ID.Id + " ] numaralı fatura kalemi için WithholdingTaxTotal.TaxSubtotal.TaxCategory.TaxScheme boş olamaz!";
                                return false;
                            }
                            else
                            {
                                invoiceLine = kalemListesi.FirstOrDefault(x => x.WithholdingTaxTotals.Count(y => y.TaxSubtotals.Count(z => !GenelMethodlar.tevkifatKodlari.Contains(z.TaxCategory.TaxScheme.TaxTypeCode)) > 0) > 0);
                                if (invoiceLine != null)
                                {
                                    hataMesaji = "[ " + invoiceLine.ID.Id + " ] numaralı fatura kalemi için WithholdingTaxTotal.TaxSubtotal.TaxCategory.TaxScheme.TaxTypeCode geçersiz!";
                                    return false;
                                }
                                else
                                {
                                    invoiceLine = kalemListesi.FirstOrDefault(x => x.WithholdingTaxTotals.Count(y => y.TaxSubtotals.Count(z => !z.Percent.HasValue || z.Percent.Value <= 0) > 0) > 0);
                                    if (invoiceLine != null)
                                    {
                                        hataMesaji = "[ " + invoiceLine.ID.Id + " ] numaralı fatura kalemi için WithholdingTaxTotal.TaxSubtotal.Percent geçersiz!";
                                        return false;
                                    }
                                    else
                                    {
                                        // Finds the first line with a subtotal whose percent text
                                        // is absent from the allowed rates of its code. That
                                        // line's totals are then handed to the helper, which
                                        // repeats the lookup to find the subtotal and builds the
                                        // message with the line's ID as prefix.
                                        invoiceLine = kalemListesi.FirstOrDefault(x => x.WithholdingTaxTotals.Count(y => y.TaxSubtotals.Count(z => GenelMethodlar.tevkifatListesi.FirstOrDefault(d => d.kodu == z.TaxCategory.TaxScheme.TaxTypeCode).oranlar.Contains(z.Percent.Value.ToString()) == false) > 0) > 0);
                                        if (invoiceLine != null)
                                        {
                                            if (!WithholdingTaxTotalUyumsuzVergiTipiYuzdesiKontrolEt(invoiceLine.WithholdingTaxTotals, "[ " + invoiceLine.ID.Id + " ] numaralı fatura kalemi için uyumsuz vergi tipi yüzdesi : ", out hataMesaji))
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion

                // A subtotal that gives an exemption reason as text but has no exemption code
                // fails. Subtotals with a null TaxCategory are skipped here.
                var setval = model.TaxTotals.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxCategory != null && !string.IsNullOrEmpty(y.TaxCategory.TaxExemptionReason) && string.IsNullOrEmpty(y.TaxCategory.TaxExemptionReasonCode)) > 0);

                if (setval != null)
                {
                    hataMesaji = "Vergi istisna muafiyet kodunu girmeniz gerekmektedir!<br/><b>Yapılacak işlem aşağıdaki gibidir:</b><br/>Faturaya sağ tıklayarak vergi muafiyet türü tıklanır, çıkan ekrandan kod seçilir.";
                    return false;
                }

                //istisna kontrol kodu
                var liste1 = new List<string>() {
                    FaturaTipleri.ISTISNA.ToString(),
                    FaturaTipleri.IADE.ToString(),
                    FaturaTipleri.IHRACKAYITLI.ToString(),
                    FaturaTipleri.SGK.ToString()
                };
                // Exemption codes from GenelMethodlar.istisnaKodlari, except the code of
                // IstisnaKodlari.istisna351, require the ISTISNA, IADE, IHRACKAYITLI or SGK
                // invoice type. The special-base and registered-export checks below run only if
                // this one passes, so at most one code-versus-type message is reported.
                if (!TaxExemptionReasonCodeFaturaTipiKontrolEt(model, liste1, GenelMethodlar.istisnaKodlari, IstisnaKodlari.istisna351.kodu, "fatura tipi ISTISNA, IADE, IHRACKAYITLI veya SGK olabilir!", out hataMesaji))
                {
                    return false;
                }
                else
                {
                    //özel matrah kontrol kodu
                    liste1 = new List<string>() {
                        FaturaTipleri.OZELMATRAH.ToString(),
                        FaturaTipleri.IADE.ToString(),
                        FaturaTipleri.SGK.ToString()
                    };
                    // Codes in ozelMatrahKodlari require OZELMATRAH, IADE or SGK. No code is
                    // excluded, because null is passed as the code to skip.
                    if (!TaxExemptionReasonCodeFaturaTipiKontrolEt(model, liste1, GenelMethodlar.ozelMatrahKodlari, null, "fatura tipi OZELMATRAH, IADE veya SGK olabilir!", out hataMesaji))
                    {
                        return false;
                    }
                    else
                    {
                        //ihracat kayıtlı satış kontrol kodu
                        liste1 = new List<string>() {
                            FaturaTipleri.IHRACKAYITLI.ToString(),
                            FaturaTipleri.IADE.ToString(),
                            FaturaTipleri.SGK.ToString()
                        };
                        // Codes in ihracKayitliKodlari require IHRACKAYITLI, IADE or SGK. As
                        // above, null means no code is excluded.
                        if (!TaxExemptionReasonCodeFaturaTipiKontrolEt(model, liste1, GenelMethodlar.ihracKayitliKodlari, null, "fatura tipi IHRACKAYITLI, IADE veya SGK olabilir!", out hataMesaji))
                        {
                            return false;
                        }
                    }
                }

                #region GENEL TOPLAM VERGİSİ

                // Invoice-level tax subtotals go through a null cascade. Each TaxTotal needs
                // subtotals, and each subtotal needs TaxAmount, TaxCategory and TaxScheme, in that
                // order, because each later lambda dereferences what the earlier one proved
                // present.
                var hatavarmi = model.TaxTotals.FirstOrDefault(x => x.TaxSubtotals == null || x.TaxSubtotals.Count == 0);

                if (hatavarmi != null)
                {
                    hataMesaji = "Fatura alt vergi etiketleri boş olamaz!";
                    return false;
                }

                hatavarmi = model.TaxTotals.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxAmount == null) > 0);

                if (hatavarmi != null)
                {
                    hataMesaji = "Fatura alt vergisinin, vergi tutar etiketi boş olamaz!";
                    return false;
                }

                hatavarmi = model.TaxTotals.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxCategory == null) > 0);

                if (hatavarmi != null)
                {
                    hataMesaji = "Fatura alt vergi türü etiketi boş olamaz!";
                    return false;
                }

                hatavarmi = model.TaxTotals.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxCategory.TaxScheme == null) > 0);

                if (hatavarmi != null)
                {
                    hataMesaji = "Fatura alt vergi türü bilgisi etiketi boş olamaz!";
                    return false;
                }

                // The tax type code is required, and must appear in VergiTipleri.vergiKodlari,
                // only for subtotals with a non-zero TaxAmount.Value. At this level a zero-amount
                // subtotal may carry an empty or unlisted code.
                hatavarmi = model.TaxTotals.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxAmount.Value != 0 && string.IsNullOrEmpty(y.TaxCategory.TaxScheme.TaxTypeCode)) > 0);

                if (hatavarmi != null)
                {
                    hataMesaji = "Fatura alt vergi türünün kodu boş olamaz!";
                    return false;
                }

                hatavarmi = model.TaxTotals.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxAmount.Value != 0 && !VergiTipleri.vergiKodlari.Contains(y.TaxCategory.TaxScheme.TaxTypeCode)) > 0);

                if (hatavarmi != null)
                {
                    hataMesaji = "Fatura alt vergi türünün kodu geçersiz!";
                    return false;
                }

                #endregion

                #region KALEMLERİ KONTROLLERİ

                InvoiceLine hatavarmi2 = null;

                // Line tax checks cover only lines that have a TaxTotal, so a line without one
                // needs no taxes here. The cascade mirrors the invoice-level one, except that the
                // code is required and must be listed whatever the amount.
                var invoiceLines = model.InvoiceLines.Where(x => x.TaxTotal != null).ToList();

                hatavarmi2 = invoiceLines.FirstOrDefault(x => x.TaxTotal.TaxSubtotals == null || x.TaxTotal.TaxSubtotals.Count == 0);

                if (hatavarmi2 != null)
                {
                    hataMesaji = "[ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin alt vergi etiketleri boş olamaz!";
                    return false;
                }

                hatavarmi2 = invoiceLines.FirstOrDefault(x => x.TaxTotal.TaxSubtotals.Count(y => y.TaxAmount == null) > 0);

                if (hatavarmi2 != null)
                {
                    hataMesaji = "[ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin alt vergisinin, vergi tutar etiketi boş olamaz!";
                    return false;
                }

                hatavarmi2 = invoiceLines.FirstOrDefault(x => x.TaxTotal.TaxSubtotals.Count(y => y.TaxCategory == null) > 0);

                if (hatavarmi2 != null)
                {
                    hataMesaji = "[ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin alt vergi türü etiketi boş olamaz!";
                    return false;
                }

                hatavarmi2 = invoiceLines.FirstOrDefault(x => x.TaxTotal.TaxSubtotals.Count(y => y.TaxCategory.TaxScheme == null) > 0);

                if (hatavarmi2 != null)
                {
                    hataMesaji = "[ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin alt vergi türü bilgisi etiketi boş olamaz!";
                    return false;
                }

                hatavarmi2 = invoiceLines.FirstOrDefault(x => x.TaxTotal.TaxSubtotals.Count(y => string.IsNullOrEmpty(y.TaxCategory.TaxScheme.TaxTypeCode)) > 0);

                if (hatavarmi2 != null)
                {
                    hataMesaji = "[ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin alt vergi türünün kodu etiketi boş olamaz!";
                    return false;
                }

                hatavarmi2 = invoiceLines.FirstOrDefault(x => x.TaxTotal.TaxSubtotals.Count(y => !VergiTipleri.vergiKodlari.Contains(y.TaxCategory.TaxScheme.TaxTypeCode)) > 0);

                if (hatavarmi2 != null)
                {
                    hataMesaji = "[ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin alt vergi türünün kodu geçersiz!";
                    return false;
                }

                #endregion

                // A zero-amount subtotal whose code equals VergiTipleri.kdv0015.kodu must carry an
                // exemption reason text. This lambda reads TaxAmount.Value and
                // TaxCategory.TaxScheme without null tests and relies on the general tax cascade
                // above having passed.
                var setval2 = model.TaxTotals.FirstOrDefault(tax => tax.TaxSubtotals.Count(x => x.TaxAmount.Value == 0 && x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && string.IsNullOrEmpty(x.TaxCategory.TaxExemptionReason)) > 0);

                if (setval2 != null)
                {
                    hataMesaji = "Vergi istisna muafiyet sebebi girilmelidir!<br/><b>Yapılacak işlem aşağıdaki gibidir:</b><br/>Faturaya sağ tıklayarak \"Vergi İstisna Muafiyet Sebebini Gir\" tıklanır, çıkan ekrandan kod seçilir.";
                    return false;
                }

                #region ÖZEL SENARYO KONTROLLERİ (YOLCU BERABER FATURA)

                //YOLCU BERABER FATURA SENARYOSU İSE
                if (model.ProfileID == eFaturaSenaryolari.YOLCUBERABERFATURA.ToString())
                {
                    //BuyerCustomerParty --> Party --> PartyIdentification elemanı gönderidiğlerden emin değiliz. Bulunamaz ise nullpointer exception dönüyor. Bunun için kontrol koyduk.
                    if (model.BuyerCustomerParty == null)
                    {
                        // This block applies only when ProfileID equals the ToString() of
                        // YOLCUBERABERFATURA. Each missing level gets its own message naming the
                        // full property path.
                        hataMesaji = "BuyerCustomerParty tanımlanmalıdır!";
                        return false;
                    }

                    if (model.BuyerCustomerParty.Party == null)
                    {
                        hataMesaji = "BuyerCustomerParty.Party tanımlanmalıdır!";
                        return false;
                    }

                    // An empty PartyIdentification list fails like a null one; with no entries,
                    // the TAXFREE lookup below could never match anyway.
                    if (model.BuyerCustomerParty.Party.PartyIdentification == null || model.BuyerCustomerParty.Party.PartyIdentification.Count == 0)
                    {
                        hataMesaji = "BuyerCustomerParty.Party.PartyIdentification tanımlanmalıdır!";
                        return false;
                    }

                    if (model.BuyerCustomerParty.Party.Person == null)
                    {
                        hataMesaji = "BuyerCustomerParty.Party.Person tanımlanmalıdır!";
                        return false;
                    }

                    if (model.BuyerCustomerParty.Party.Person.IdentityDocumentReference == null)
                    {
                        hataMesaji = "BuyerCustomerParty.Party.Person.IdentityDocumentReference tanımlanmalıdır!";
                        return false;
                    }

                    if (model.BuyerCustomerParty.Party.Person.IdentityDocumentReference.ID == null)
                    {
                        hataMesaji = "BuyerCustomerParty.Party.Person.IdentityDocumentReference.ID tanımlanmalıdır!";
                        return false;
                    }


                    //TaxRepresentativeParty --> PartyIdentification elemanı gönderidiğlerden emin değiliz. Bulunamaz ise nullpointer exception dönüyor. Bunun için kontrol koyduk.
                    if (model.TaxRepresentativeParty == null)
                    {
                        hataMesaji = "TaxRepresentativeParty tanımlanmalıdır!";
                        return false;
                    }

                    if (model.TaxRepresentativeParty.PartyIdentification == null || model.TaxRepresentativeParty.PartyIdentification.Count == 0)
                    {
                        hataMesaji = "TaxRepresentativeParty.PartyIdentification tanımlanmalıdır!";
                        return false;
                    }

                    PartyIdentification hatavarmiPartyIdentification = null;

                    // Requires an entry whose ID.Id is exactly 'TAXFREE' and whose SchemeId is
                    // exactly 'PARTYTYPE'. The comparison is ordinal and case-sensitive, and
                    // entries with a null ID are skipped.
                    hatavarmiPartyIdentification = model.BuyerCustomerParty.Party.PartyIdentification.FirstOrDefault(x => x.ID != null && x.ID.Id == "TAXFREE" && x.ID.SchemeId == "PARTYTYPE");

                    if (hatavarmiPartyIdentification == null)
                    {
                        hataMesaji = "YOLCUBERABERFATURA faturası için TAXFREE ve PARTYTYPE özellikleri tanımlanmalıdır!";
                        return false;
                    }


                    // The tax representative needs identifications whose SchemeId equals the
                    // ARACIKURUMVKN and ARACIKURUMETIKET enum names. Only the scheme is tested, so
                    // an empty ID.Id still passes.
                    hatavarmiPartyIdentification = model.TaxRepresentativeParty.PartyIdentification.FirstOrDefault(x => x.ID != null && x.ID.SchemeId == SchemeIdTipleri.ARACIKURUMVKN.ToString());

                    if (hatavarmiPartyIdentification == null)
                    {
                        hataMesaji = "YOLCUBERABERFATURA faturası için ARACIKURUMVKN özelliği tanımlanmalıdır!";
                        return false;
                    }

                    hatavarmiPartyIdentification = model.TaxRepresentativeParty.PartyIdentification.FirstOrDefault(x => x.ID != null && x.ID.SchemeId == SchemeIdTipleri.ARACIKURUMETIKET.ToString());

                    if (hatavarmiPartyIdentification == null)
                    {
                        hataMesaji = "YOLCUBERABERFATURA faturası için ARACIKURUMETIKET özelliği tanımlanmalıdır!";
                        return false;
                    }

                    // The nationality, and the passport number in IdentityDocumentReference.ID.Id,
                    // must be non-empty. Their formats are not checked.
                    if (string.IsNullOrEmpty(model.BuyerCustomerParty.Party.Person.NationalityID))
                    {
                        hataMesaji = "YOLCUBERABERFATURA faturası için NationalityID özelliği tanımlanmalıdır!";
                        return false;
                    }

                    //----------pasaport no da boş olamamalı
                    if (string.IsNullOrEmpty(model.BuyerCustomerParty.Party.Person.IdentityDocumentReference.ID.Id))
                    {
                        hataMesaji = "YOLCUBERABERFATURA faturası için pasaport numarası tanımlanmalıdır!";
                        return false;
                    }
                }

                #endregion

                #region ÖZEL SENARYO KONTROLLERİ (İHRACAT)

                //İHRACAT SENARYOSU İSE
                if (model.ProfileID == eFaturaSenaryolari.IHRACAT.ToString())
                {
                    //BuyerCustomerParty --> Party --> PartyIdentification elemanı gönderidiğlerden emin değiliz. Bulunamaz ise nullpointer exception dönüyor. Bunun için kontrol koyduk.
                    if (model.BuyerCustomerParty == null)
                    {
                        hataMesaji = "BuyerCustomerParty tanımlanmalıdır!";
                        return false;
                    }

                    if (model.BuyerCustomerParty.Party == null)
                    {
                        hataMesaji = "BuyerCustomerParty.Party tanımlanmalıdır!";
                        return false;
                    }

                    // For IHRACAT, with ProfileID compared to that enum's ToString(), the buyer
                    // needs at least one legal entity, and every legal entity must have a
                    // non-empty RegistrationName.
                    if (model.BuyerCustomerParty.Party.PartyLegalEntities == null || model.BuyerCustomerParty.Party.PartyLegalEntities.Count == 0)
                    {
                        hataMesaji = "BuyerCustomerParty.Party.PartyLegalEntity tanımlanmalıdır!";
                        return false;
                    }

                    PartyLegalEntity hatavarmiPartyLegalEntity = null;

                    hatavarmiPartyLegalEntity = model.BuyerCustomerParty.Party.PartyLegalEntities.FirstOrDefault(x => string.IsNullOrEmpty(x.RegistrationName));

                    if (hatavarmiPartyLegalEntity != null)
                    {
                        hataMesaji = "IHRACAT faturası için RegistrationName özelliği tanımlanmalıdır!";
                        return false;
                    }


                    // The PartyIdentification list must be non-empty before the EXPORT lookup.
                    if (model.BuyerCustomerParty.Party.PartyIdentification == null || model.BuyerCustomerParty.Party.PartyIdentification.Count == 0)
                    {
                        hataMesaji = "BuyerCustomerParty.Party.PartyIdentification tanımlanmalıdır!";
                        return false;
                    }

                    PartyIdentification hatavarmiPartyIdentification = null;

                    // At least one buyer identification must have ID.Id exactly 'EXPORT' and
                    // SchemeId exactly 'PARTYTYPE'.
                    hatavarmiPartyIdentification = model.BuyerCustomerParty.Party.PartyIdentification.FirstOrDefault(x => x.ID != null && x.ID.Id == "EXPORT" && x.ID.SchemeId == "PARTYTYPE");

                    if (hatavarmiPartyIdentification == null)
                    {
                        hataMesaji = "IHRACAT faturası için EXPORT ve PARTYTYPE özellikleri tanımlanmalıdır!";
                        return false;
                    }

                    #region IHRACAT KALEMLERİ KONTROLLER

                    hatavarmi2 = null;

                    // invoiceLines is reassigned to all lines, replacing the earlier list limited
                    // to lines with a TaxTotal, so every line of an export invoice must carry
                    // delivery data. hatavarmi2 is reused from the line tax checks.
                    invoiceLines = model.InvoiceLines;

                    //teslimat bilgisi
                    hatavarmi2 = invoiceLines.FirstOrDefault(x => x.Deliveries == null || x.Deliveries.Count == 0);

                    // Lines without any Deliveries fail first. Every later lambda calls Count on
                    // Deliveries and relies on this check.
                    if (hatavarmi2 != null)
                    {
                        hataMesaji = "İhracat [ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin, gönderim taşıma ve sevkiyat bilgileri etiketi boş olamaz!";
                        return false;
                    }

                    //gönderim taşıma ve sevkiyat bilgileri altında shipment zorunlu
                    hatavarmi2 = invoiceLines.FirstOrDefault(x => x.Deliveries.Count(y => y.Shipment == null) > 0);

                    // The delivery checks form another cascade: each Shipment present,
                    // DeliveryTerms non-empty, INCOTERMS codes valid, GoodsItems non-empty,
                    // customs IDs valid, ShipmentStages non-empty and transport codes valid. Each
                    // step depends on the earlier ones for the objects it dereferences.
                    if (hatavarmi2 != null)
                    {
                        hataMesaji = "İhracat [ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin, gönderi etiketi boş olamaz!";
                        return false;
                    }

                    //gönderim taşıma ve sevkiyat bilgileri altında teslimat şartı bilgisi zorunlu
                    hatavarmi2 = invoiceLines.FirstOrDefault(x => x.Deliveries.Count(y => y.DeliveryTerms == null || y.DeliveryTerms.Count == 0) > 0);

                    if (hatavarmi2 != null)
                    {
                        hataMesaji = "İhracat [ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin, teslimat şartı bilgisi etiketi boş olamaz!";
                        return false;
                    }

                    //SchemeId = “INCOTERMS” olan teslimat şartlarının ID değeri boş olmamalı ve teslimat kodlarından biri olmalıdır.
                    hatavarmi2 = invoiceLines.FirstOrDefault(x => x.Deliveries.Count(y => y.DeliveryTerms.Count(z => z.ID.SchemeId == "INCOTERMS" && (string.IsNullOrEmpty(z.ID.Id) || !GenelMethodlar.teslimatKodlari.Contains(z.ID.Id))) > 0) > 0);

                    // Only delivery terms whose ID.SchemeId is 'INCOTERMS' are checked; their
                    // ID.Id must be non-empty and appear in GenelMethodlar.teslimatKodlari. Terms
                    // with another scheme are not validated.
                    if (hatavarmi2 != null)
                    {
                        hataMesaji = "İhracat [ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin, teslimat şartı bilgisi geçersiz!";
                        return false;
                    }

                    //gönderim taşıma ve sevkiyat bilgileri altında GoodsItems zorunlu
                    hatavarmi2 = invoiceLines.FirstOrDefault(x => x.Deliveries.Count(y => y.Shipment.GoodsItems == null || y.Shipment.GoodsItems.Count == 0) > 0);

                    if (hatavarmi2 != null)
                    {
                        hataMesaji = "İhracat [ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin, gtip numarası bilgisi etiketi boş olamaz!";
                        return false;
                    }

                    //gtip numarası gönderiliyor ve 12 haneli olmalı
                    hatavarmi2 = invoiceLines.FirstOrDefault(x => x.Deliveries.Count(y => y.Shipment.GoodsItems.Count(z => string.IsNullOrEmpty(z.RequiredCustomsID) || z.RequiredCustomsID.Length != 12) > 0) > 0);

                    // Every goods item's RequiredCustomsID must be exactly 12 characters. Only the
                    // length is tested, so an 11-character code fails while any 12-character text
                    // passes.
                    if (hatavarmi2 != null)
                    {
                        hataMesaji = "İhracat [ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin, gtip numarası geçersiz!";
                        return false;
                    }

                    //gönderim taşıma ve sevkiyat bilgileri altında ShipmentStages  zorunlu
                    hatavarmi2 = invoiceLines.FirstOrDefault(x => x.Deliveries.Count(y => y.Shipment.ShipmentStages == null || y.Shipment.ShipmentStages.Count == 0) > 0);

                    if (hatavarmi2 != null)
                    {
                        hataMesaji = "İhracat [ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin, gönderilme şekli bilgisi etiketi boş olamaz!";
                        return false;
                    }

                    //gönderilme şekli bilgisi (gönderiliyor mu ve geçerli kodlardan biri mi)
                    hatavarmi2 = invoiceLines.FirstOrDefault(x => x.Deliveries.Count(y => y.Shipment.ShipmentStages.Count(z => string.IsNullOrEmpty(z.TransportModeCode) || !GenelMethodlar.gonderilmeSekliIdleri.Contains(z.TransportModeCode)) > 0) > 0);

                    // Every shipment stage needs a TransportModeCode that appears in
                    // GenelMethodlar.gonderilmeSekliIdleri.
                    if (hatavarmi2 != null)
                    {
                        hataMesaji = "İhracat [ " + hatavarmi2.ID.Id + " ] numaralı fatura kaleminin, gönderilme şekli bilgisi geçersiz!";
                        return false;
                    }

                    #endregion
                }

                #endregion

                #region ÖZEL SENARYO KONTROLLERİ (KAMU PARAMETRELERİ)

                // Public-sector checks run only when the caller passed Kamu. The default null, and
                // every call from XmliModeleCevir, skip them.
                if (kullaniciTipi == eFaturaKullaniciTipleri.Kamu && kullaniciTipi != null)
                {
                    if (model.PaymentMeans == null || model.PaymentMeans.Count == 0)
                    {
                        hataMesaji = "Kamuya kesilen faturalarda Ödeme Bilgisi zorunludur!<br/><b>Yapılacak işlem aşağıdaki gibidir:</b><br/>Faturaya sağ tıklayarak \"Kamu Ödeme Bilgilerini Değiştir\" tıklanır, çıkan ekrandan IBAN bilgisi, Para Birimi ve Açıklama girilir.";
                        return false;
                    }

                    // Only the first PaymentMeans entry that has a PayeeFinancialAccount is
                    // validated; later entries are not inspected.
                    var paymentMeans = model.PaymentMeans.FirstOrDefault(x => x.PayeeFinancialAccount != null);

                    if (paymentMeans == null)
                    {
                        hataMesaji = "Kamuya kesilen faturalarda Ödeme Bilgisi zorunludur!<br/><b>Yapılacak işlem aşağıdaki gibidir:</b><br/>Faturaya sağ tıklayarak \"Kamu Ödeme Bilgilerini Değiştir\" tıklanır, çıkan ekrandan IBAN bilgisi, Para Birimi ve Açıklama girilir.";
                        return false;
                    }

                    // The account ID object and its Id text must both be present before the format
                    // check reads the Id.
                    if (paymentMeans.PayeeFinancialAccount.ID == null || string.IsNullOrEmpty(paymentMeans.PayeeFinancialAccount.ID.Id))
                    {
                        hataMesaji = "IBAN / Hesap No zorunludur ve boş değer içermemelidir!";
                        return false;
                    }

                    // The account ID must be 'TR' followed by 7 digits and then 17 uppercase
                    // letters or digits, 26 characters in all (2 + 7 + 17). Lowercase letters,
                    // spaces or another length fail. No checksum is computed.
                    System.Text.RegularExpressions.Regex paternWibanID = new System.Text.RegularExpressions.Regex(@"^TR\d{7}[A-Z0-9]{17}$");
                    System.Text.RegularExpressions.Match matchWibanID = paternWibanID.Match(paymentMeans.PayeeFinancialAccount.ID.Id);
                    if (!matchWibanID.Success)
                    {
                        hataMesaji = "Geçerli bir IBAN / Hesap No değeri girmeniz gerekmektedir!";
                        return false;
                    }

                    // The account's own CurrencyCode must be non-empty. It is not compared to
                    // DocumentCurrencyCode.
                    if (string.IsNullOrEmpty(paymentMeans.PayeeFinancialAccount.CurrencyCode))
                    {
                        hataMesaji = "Para birimi elemanı zorunludur ve boş değer içermemelidir!";
                        return false;
                    }
                }

                #endregion

                #region ÖZEL SENARYO KONTROLLERİ (HKS)

                if (model.ProfileID == eFaturaSenaryolari.HKS.ToString())
                {
                    // The HKS profile allows only the SATIS or KOMISYONCU invoice types.
                    if (model.InvoiceTypeCode != FaturaTipleri.SATIS.ToString() && model.InvoiceTypeCode != FaturaTipleri.KOMISYONCU.ToString())
                    {
                        hataMesaji = "Hal Faturalarında Fatura Tipi SATIS ya da KOMISYONCU olabilir!";
                        return false;
                    }
                }

                // KOMISYONCU invoices must use the HKS or EARSIVFATURA profile, compared here
                // through the enums' ToString() values.
                if (model.InvoiceTypeCode == FaturaTipleri.KOMISYONCU.ToString() && (model.ProfileID != eFaturaSenaryolari.HKS.ToString() && model.ProfileID != eArsivSenaryolari.EARSIVFATURA.ToString()))
                {
                    hataMesaji = "Komisyoncu tipi faturalarda Fatura profili HKS ya da EARSIVFATURA olabilir!";
                    return false;
                }

                // sonuc is the first line whose item carries any AdditionalItemIdentifications,
                // which the messages treat as an HKS tag number. It drives the two profile and
                // type checks that follow.
                var sonuc = model.InvoiceLines.FirstOrDefault(x => x.Item != null && x.Item.AdditionalItemIdentifications != null && x.Item.AdditionalItemIdentifications.Count > 0);

                // Example: a TEMELFATURA invoice with one line carrying a tag fails here, and the
                // message tells the user to switch the profile to HKS.
                if ((model.ProfileID != eFaturaSenaryolari.HKS.ToString() && model.ProfileID != eArsivSenaryolari.EARSIVFATURA.ToString()) && sonuc != null)
                {
                    hataMesaji = "HKS Künye Numarası girilmiştir. Fatura Profilini HKS (HAL TİPİ FATURA) olarak güncelleyiniz. ";
                    return false;
                }

                // Under EARSIVFATURA, a tag number is rejected here unless the invoice type is
                // HKSSATIS or HKSKOMISYONCU.
                if (model.ProfileID == eArsivSenaryolari.EARSIVFATURA.ToString()  && sonuc != null && model.InvoiceTypeCode != FaturaTipleri.HKSSATIS.ToString() && model.InvoiceTypeCode != FaturaTipleri.HKSKOMISYONCU.ToString())
                {
                    hataMesaji = "HKS Künye Numarası girilmiştir. Fatura Tipini HKSSATIS (HAL SATIS) yada HKSKOMISYONCU (HAL KOMİSYONCU) olarak güncelleyiniz. ";
                    return false;
                }

                // Tag requirements apply when the profile is HKS or the type is KOMISYONCU,
                // HKSSATIS or HKSKOMISYONCU. Every line then needs at least one identification,
                // and each identification needs a non-empty ID.Id.
                if (model.ProfileID == eFaturaSenaryolari.HKS.ToString() || model.InvoiceTypeCode == FaturaTipleri.KOMISYONCU.ToString()|| model.InvoiceTypeCode == FaturaTipleri.HKSSATIS.ToString() || model.InvoiceTypeCode == FaturaTipleri.HKSKOMISYONCU.ToString())
                {
                    var hksAlanlari = model.InvoiceLines.FirstOrDefault(x => (x.Item.AdditionalItemIdentifications == null || x.Item.AdditionalItemIdentifications.Count == 0) || x.Item.AdditionalItemIdentifications.Any(y => y.ID == null || string.IsNullOrEmpty(y.ID.Id)));

                    if (hksAlanlari != null)
                    {
                        hataMesaji = "Hal Tipi Faturalarda kalemlerin HKS Künye Numarası boş olamaz! [ " + hksAlanlari.ID.Id + " ]. kalemin Künye numarasını kontrol ediniz!";
                        return false;
                    }

                    // Each tag must be exactly 19 characters, so an 18-character tag fails. This
                    // lambda reads ID.Id directly and relies on the previous check having rejected
                    // null IDs and empty lists.
                    var hksAlanlari2 = model.InvoiceLines.FirstOrDefault(x => x.Item.AdditionalItemIdentifications.Select(y => y.ID).Count(z => z.Id.Length != 19) > 0);

                    if (hksAlanlari2 != null)
                    {
                        hataMesaji = "[ " + hksAlanlari2.ID.Id + " ] numaralı fatura kaleminin, HKS Künye numarası geçersiz! Künye numarası 19 karakter olmalıdır.";
                        return false;
                    }
                }

                #endregion
            }

            // Reached only when no rule returned false. By then the model's date fields may
            // already have been rewritten.
            return true;
        }

        /// <summary>
        /// Normalizes the model in place and returns the same instance. Null or empty street,
        /// district and city names of both parties and their agent parties become empty strings,
        /// missing customer tax schemes are created with an empty name, and payment codes are
        /// defaulted or trimmed. No validation happens here.
        /// </summary>
        private Invoice ModeliDuzenle(Invoice model)
        {
            #region BOŞ GELEN DEĞERLERİ BOŞ STRING YAP

            // Any exception inside this block is caught and ignored. A failure part-way keeps the
            // fields already set and skips the rest of the customer's address handling.
            try
            {
                if (model.AccountingCustomerParty != null)
                {
                    if (model.AccountingCustomerParty.Party != null)
                    {
                        if (model.AccountingCustomerParty.Party.PostalAddress != null)
                        {
                            if (string.IsNullOrEmpty(model.AccountingCustomerParty.Party.PostalAddress.StreetName))
                            {
                                model.AccountingCustomerParty.Party.PostalAddress.StreetName = string.Empty;
                            }
                            if (string.IsNullOrEmpty(model.AccountingCustomerParty.Party.PostalAddress.CitySubdivisionName))
                            {
                                model.AccountingCustomerParty.Party.PostalAddress.CitySubdivisionName = string.Empty;
                            }
                            if (string.IsNullOrEmpty(model.AccountingCustomerParty.Party.PostalAddress.CityName))
                            {
                                model.AccountingCustomerParty.Party.PostalAddress.CityName = string.Empty;
                            }
                        }
                        if (model.AccountingCustomerParty.Party.AgentParty != null)
                        {
                            if (model.AccountingCustomerParty.Party.AgentParty.PostalAddress != null)
                            {
                                if (string.IsNullOrEmpty(model.AccountingCustomerParty.Party.AgentParty.PostalAddress.StreetName))
                                {
                                    model.AccountingCustomerParty.Party.AgentParty.PostalAddress.StreetName = string.Empty;
                                }
                                if (string.IsNullOrEmpty(model.AccountingCustomerParty.Party.AgentParty.PostalAddress.CitySubdivisionName))
                                {
                                    model.AccountingCustomerParty.Party.AgentParty.PostalAddress.CitySubdivisionName = string.Empty;
                                }
                                if (string.IsNullOrEmpty(model.AccountingCustomerParty.Party.AgentParty.PostalAddress.CityName))
                                {
                                    model.AccountingCustomerParty.Party.AgentParty.PostalAddress.CityName = string.Empty;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }

            // The supplier gets the same normalization in a separate try, so a failure in the
            // customer block does not skip it.
            try
            {
                if (model.AccountingSupplierParty != null)
                {
                    if (model.AccountingSupplierParty.Party != null)
                    {
                        if (model.AccountingSupplierParty.Party.PostalAddress != null)
                        {
                            if (string.IsNullOrEmpty(model.AccountingSupplierParty.Party.PostalAddress.StreetName))
                            {
                                model.AccountingSupplierParty.Party.PostalAddress.StreetName = string.Empty;
                            }
                            if (string.IsNullOrEmpty(model.AccountingSupplierParty.Party.PostalAddress.CitySubdivisionName))
                            {
                                model.AccountingSupplierParty.Party.PostalAddress.CitySubdivisionName = string.Empty;
                            }
                            if (string.IsNullOrEmpty(model.AccountingSupplierParty.Party.PostalAddress.CityName))
                            {
                                model.AccountingSupplierParty.Party.PostalAddress.CityName = string.Empty;
                            }
                        }
                        if (model.AccountingSupplierParty.Party.AgentParty != null)
                        {
                            if (model.AccountingSupplierParty.Party.AgentParty.PostalAddress != null)
                            {
                                if (string.IsNullOrEmpty(model.AccountingSupplierParty.Party.AgentParty.PostalAddress.StreetName))
                                {
                                    model.AccountingSupplierParty.Party.AgentParty.PostalAddress.StreetName = string.Empty;
                                }
                                if (string.IsNullOrEmpty(model.AccountingSupplierParty.Party.AgentParty.PostalAddress.CitySubdivisionName))
                                {
                                    model.AccountingSupplierParty.Party.AgentParty.PostalAddress.CitySubdivisionName = string.Empty;
                                }
                                if (string.IsNullOrEmpty(model.AccountingSupplierParty.Party.AgentParty.PostalAddress.CityName))
                                {
                                    model.AccountingSupplierParty.Party.AgentParty.PostalAddress.CityName = string.Empty;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }

            #region ALICI VERGİ ŞEMASI YOKSA BOŞ OLUŞTUR

            // Only the customer and its agent party get a placeholder PartyTaxScheme or TaxScheme
            // with an empty Name; the supplier's tax scheme is left as it is. This part is not
            // inside a try, so any exception here reaches the caller.
            if (model.AccountingCustomerParty != null)
            {
                if (model.AccountingCustomerParty.Party != null)
                {
                    if (model.AccountingCustomerParty.Party.PartyTaxScheme == null)
                    {
                        model.AccountingCustomerParty.Party.PartyTaxScheme = new PartyTaxScheme() { TaxScheme = new TaxScheme() { Name = string.Empty } };
                    }
                    else
                    {
                        if (model.AccountingCustomerParty.Party.PartyTaxScheme.TaxScheme == null)
                        {
                            model.AccountingCustomerParty.Party.PartyTaxScheme.TaxScheme = new TaxScheme() { Name = string.Empty };
                        }
                    }

                    if (model.AccountingCustomerParty.Party.AgentParty != null)
                    {
                        if (model.AccountingCustomerParty.Party.AgentParty.PartyTaxScheme == null)
                        {
                            model.AccountingCustomerParty.Party.AgentParty.PartyTaxScheme = new PartyTaxScheme() { TaxScheme = new TaxScheme() { Name = string.Empty } };
                        }
                        else
                        {
                            if (model.AccountingCustomerParty.Party.AgentParty.PartyTaxScheme.TaxScheme == null)
                            {
                                model.AccountingCustomerParty.Party.AgentParty.PartyTaxScheme.TaxScheme = new TaxScheme() { Name = string.Empty };
                            }
                        }
                    }
                }
            }

            #endregion

            if (model.PaymentMeans != null)
            {
                // A null or empty PaymentMeans list is left untouched.
                if (model.PaymentMeans.Count > 0)
                {
                    foreach (var item in model.PaymentMeans)
                    {
                        // An empty code becomes the literal 'ZZZ'; otherwise leading zeros are
                        // stripped, so '042' becomes '42'. A code made only of zeros, such as
                        // '00', becomes an empty string, because the default is applied only
                        // before trimming.
                        if (string.IsNullOrEmpty(item.PaymentMeansCode))
                        {
                            item.PaymentMeansCode = "ZZZ";
                        }
                        else
                        {
                            item.PaymentMeansCode = item.PaymentMeansCode.TrimStart('0');
                        }
                    }
                }
            }

            #endregion

            return model;
        }

        /// <summary>
        /// Walks the given TaxTotals and stops at the first subtotal whose Percent, as text, is
        /// missing from the oranlar list of the tevkifatListesi entry whose kodu equals the
        /// subtotal's TaxTypeCode. Callers must already have ensured that subtotals, categories,
        /// schemes, listed codes and Percent values exist, since none of them is tested here.
        /// </summary>
        private bool WithholdingTaxTotalUyumsuzVergiTipiYuzdesiKontrolEt(List<TaxTotal> liste, string uyumsuzVergiOraniMesaji, out string hataMesaji)
        {
            hataMesaji = string.Empty;

            TaxSubtotal taxSubtotal = null;

            // taxSubtotal is overwritten on every pass. The break keeps a later total with no
            // match from resetting a found subtotal back to null.
            foreach (var item in liste)
            {
                taxSubtotal = item.TaxSubtotals.FirstOrDefault(x => GenelMethodlar.tevkifatListesi.FirstOrDefault(y => y.kodu == x.TaxCategory.TaxScheme.TaxTypeCode).oranlar.Contains(x.Percent.Value.ToString()) == false);
                if (taxSubtotal != null)
                {
                    break;
                }
            }

            if (taxSubtotal != null)
            {
                // The message joins the caller's prefix, the subtotal's tax type code and its
                // Percent value into one sentence.
                hataMesaji = uyumsuzVergiOraniMesaji + taxSubtotal.TaxCategory.TaxScheme.TaxTypeCode + " vergi tipinin yüzdesi " + taxSubtotal.Percent + " olamaz!";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the first subtotal, across all TaxTotals, whose non-empty exemption code is in
        /// reasonKodlari and differs from reasonCode; a null or empty reasonCode excludes nothing.
        /// If one exists and InvoiceTypeCode is not in faturaTipleri, the check fails with a
        /// message naming that code. Example: in the istisna call, a subtotal with istisna351's
        /// code is skipped, so that code alone never forces the listed types.
        /// </summary>
        private bool TaxExemptionReasonCodeFaturaTipiKontrolEt(Invoice model, List<string> faturaTipleri, List<string> reasonKodlari, string reasonCode, string faturaTipiMesaji, out string hataMesaji)
        {
            hataMesaji = string.Empty;

            TaxSubtotal taxSubtotal = null;
            foreach (var taxTotalItem in model.TaxTotals)
            {
                // Subtotals with a null TaxCategory or an empty exemption code are skipped by this
                // filter.
                taxSubtotal = taxTotalItem.TaxSubtotals.FirstOrDefault(x => x.TaxCategory != null && !string.IsNullOrEmpty(x.TaxCategory.TaxExemptionReasonCode) && ((string.IsNullOrEmpty(reasonCode) || x.TaxCategory.TaxExemptionReasonCode != reasonCode) && reasonKodlari.Contains(x.TaxCategory.TaxExemptionReasonCode)));
                if (taxSubtotal != null)
                {
                    break;
                }
            }

            if (taxSubtotal != null)
            {
                // One matching subtotal is enough, because the invoice type is the same for all of
                // them. With no match, the helper succeeds whatever the type.
                if (!faturaTipleri.Contains(model.InvoiceTypeCode))
                {
                    hataMesaji = "Vergi istisna muafiyet kodu : " + taxSubtotal.TaxCategory.TaxExemptionReasonCode + " için " + faturaTipiMesaji;
                    return false;
                }
            }
            return true;
        }
    }
}
