/*
 * Converts a CreditNote model to XML and back. The model's type code must be MUSTAHSILMAKBUZ and
 * its profile EARSIVBELGE. ModeliXmleCevir validates the model, normalizes it, serializes it
 * through XmlManager and cuts off the leading XML declaration. XmliModeleCevir deserializes
 * through XmlManager, optionally validates, then normalizes. Both paths share ModeliKontrolEt,
 * which stops at the first broken rule and reports a Turkish message through its out parameter,
 * and ModeliDuzenle, which fills defaults. Both helpers change the passed model in place, so the
 * caller's object comes back with reformatted dates, filled address parts, default tax schemes and
 * rewritten payment codes.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace selveLin.Classes
{
    /// <summary>
    /// Holds no fields, so an instance carries no state between calls, and a fresh XmlManager is
    /// created per conversion.
    /// </summary>
    public class MustahsilMakbuzuDonusturucu
    {
        /// <summary>
        /// Produces the XML text for a model. The steps run in this order: null check, validation,
        /// in-place normalization, serialization, declaration removal, then a trailing newline is
        /// appended. Validation failures and serializer failures both surface as plain Exception
        /// with a message, not as a false return.
        /// </summary>
        public string ModeliXmleCevir(CreditNote model)
        {
            // A null model is rejected before anything else, because ModeliKontrolEt dereferences
            // the model without its own null check.
            if (model == null)
                throw new ArgumentNullException("mustahsilMakbuzuModeli", "fatura modeli bir referansa sahip olmalı");

            string hataMesaji= string.Empty;

            // Validation runs before ModeliDuzenle, so it sees the model as the caller built it.
            // On success the model's dates have already been rewritten into the short GIB format.
            if (!ModeliKontrolEt(model, out hataMesaji))
                throw new Exception(hataMesaji);

            string xml = string.Empty;
                try
                {
                    // ModeliDuzenle returns the same instance it was given, so the serialized
                    // object is the caller's model with its defaults filled in.
                    xml = new Classes.XmlManager().XmlSerialize<CreditNote>(ModeliDuzenle(model), null);
                    // Removes only this exact self-closing text. An empty element written with
                    // different spacing, or as an open/close pair, is left in place.
                    xml = xml.Replace("<cbc:TaxExemptionReason />", "");
                }
                catch (Exception ex)
                {
                    // The inner exception's message is appended in parentheses, so a serializer
                    // error that wraps the real cause still shows that cause, e.g. "outer
                    // (inner)".
                    string message = ex.Message.ToString();
                    if (ex.InnerException != null)
                        message = message + " (" + ex.InnerException.Message.ToString() + ")";
                    throw new Exception("Müstahsil makbuzu modeli xml'e çevrilemedi : " + message);
                }

                // Finds the first "<?" and the "?>" after it to cut off the XML declaration. For
                // "<?xml version=\"1.0\"?><CreditNote/>" the result starts at "<CreditNote/>".
                // Anything before "<?" is dropped as well.
                int start = xml.IndexOf("<?");
                int end = -1;

                if (start >= 0)
                    end = xml.IndexOf("?>", start);

                string returnXML = string.Empty;

                // The text is cut only when both markers are found. Otherwise the serialized XML
                // is returned unchanged.
                if (start >= 0 && end >= 0)
                    returnXML = xml.Substring(end + 2, xml.Length - (end + 2));
                else
                    returnXML = xml;                

               // A newline is always appended, even when no declaration was removed.
               return returnXML + System.Environment.NewLine;
        }

        /// <summary>
        /// Builds a model from XML. When modeliKontrolEt is false, the model is returned without
        /// validation, so its dates keep their original text because only ModeliKontrolEt reformats
        /// them. ModeliDuzenle runs in both cases.
        /// </summary>
        public CreditNote XmliModeleCevir(bool modeliKontrolEt,string xml)
        {
            // Both null and the empty string are rejected with ArgumentNullException before
            // deserialization is attempted.
            if (string.IsNullOrEmpty(xml))
                throw new ArgumentNullException("mustahsilMakbuzuXml", "müstahsil makbuzu xmli bir referansa sahip olmalı");

            CreditNote model = null;

            try
            {
                // Any deserialization failure is rethrown as a plain Exception, with the inner
                // exception's message appended when there is one, matching the wording style of
                // ModeliXmleCevir.
                model = new Classes.XmlManager().XmlDeserialize<CreditNote>(xml);
            }
            catch (Exception ex)
            {
                string message = ex.Message.ToString();
                if (ex.InnerException != null)
                    message = message + " (" + ex.InnerException.Message.ToString() + ")";
                throw new Exception("Müstahsil makbuzu xml'i modele çevrilemedi : " + message);
            }

            string hataMesaji = string.Empty;

            // With validation on, the first broken rule is thrown as an Exception carrying the
            // Turkish message built by ModeliKontrolEt.
            if(modeliKontrolEt)
            {
                if (!ModeliKontrolEt(model, out hataMesaji))
                    throw new Exception(hataMesaji);
            }

            // Normalization runs after validation, so checks never see the empty strings or
            // default tax schemes it adds.
            model = ModeliDuzenle(model);

            return model;

        }

        /// <summary>
        /// Checks the model rule by rule and returns false at the first failure, leaving that
        /// rule's message in hataMesaji. It also writes back into the model: each date it accepts
        /// is replaced by its short GIB formatted text. A model that fails partway may therefore
        /// have some dates rewritten and others not.
        /// </summary>
        private bool ModeliKontrolEt(CreditNote model,out string hataMesaji)
        {
            
            hataMesaji = string.Empty;

            // These three structural checks come first because later rules iterate TaxTotals, read
            // LegalMonetaryTotal amounts and search CreditNoteLines without null checks of their
            // own.
            if (model.TaxTotals == null || model.TaxTotals.Count == 0)//fatura vergi etiketi olmak zorunda.
            {
                hataMesaji = "Fatura vergi etiketleri boş olamaz!";
                return false;
            }
            else if (model.LegalMonetaryTotal == null)
            {
                hataMesaji = "Fatura dip toplam etiketi boş olamaz!";
                return false;
            }
            else if (model.CreditNoteLines == null || model.CreditNoteLines.Count == 0)
            {
                hataMesaji = "Fatura kalemleri boş olamaz!";
                return false;
            }
            else
            {

                #region fatura

                #region senaryo

                // The profile must be present and equal to EARSIVBELGE exactly. The comparison is
                // case-sensitive, so "earsivbelge" fails with the invalid-scenario message.
                if (!string.IsNullOrEmpty(model.ProfileID))
                {
                    if (model.ProfileID != "EARSIVBELGE")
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

                #endregion

                #region fatura numarası

                // The number is checked first for length and then against the pattern, which gives
                // different messages for a wrong length and for wrong characters.
                if (!string.IsNullOrEmpty(model.ID))
                {
                    if (model.ID.Length != 16)
                    {
                        hataMesaji = "Fatura numarası 16 haneli olmalı!";
                        return false;
                    }
                    else
                    {
                        // Three uppercase letters or digits, then "20" and two more digits, then
                        // nine digits, 3+4+9 = 16 characters. "ABC2009123456789" splits as ABC,
                        // 2009, 123456789. Lowercase letters fail.
                        Regex rg = new Regex(@"^[A-Z0-9]{3}20[0-9]{2}[0-9]{9}$");
                        Match match = rg.Match(model.ID);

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

                #endregion

                #region fatura tarihi

                // An empty issue date is rejected here with its own message, before
                // TarihleriKontrolEt is asked to parse it.
                if (string.IsNullOrEmpty(model.IssueDate))
                {
                    hataMesaji = "Fatura tarihi boş olamaz!<br/><b>Yapılacak işlem aşağıdaki gibidir:</b><br/>Muhasebe programınız üzerinden fatrura tarihini kontrol ediniz.";
                    return false;
                }

                DateTime tarih = DateTime.MinValue;
                // TarihleriKontrolEt returns the parsed date through tarih, and its own message
                // through hataMesaji on failure, using the label passed in. The same tarih
                // variable is reused for every date below.
                if (!Classes.GenelMethodlar.TarihleriKontrolEt(model.IssueDate, "fatura tarihi", out tarih, out hataMesaji))
                    return false;
                else
                    model.IssueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                
                // The order reference is optional and its date is checked only when present. An
                // empty date is left as it is.
                if (model.OrderReference != null)
                {
                    if (!string.IsNullOrEmpty(model.OrderReference.IssueDate))
                    {
                        if (!Classes.GenelMethodlar.TarihleriKontrolEt(model.OrderReference.IssueDate, "sipariş tarihi", out tarih, out hataMesaji))
                            return false;
                        else
                            model.OrderReference.IssueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                    }
                }
                // Only references with a non-empty IssueDate are parsed and reformatted.
                // References with an empty date pass unchecked. The same rule applies to the
                // receipt and additional references below.
                if (model.DespatchDocumentReferences != null)
                {
                    if (model.DespatchDocumentReferences.Count > 0)
                    {
                        foreach (var x in model.DespatchDocumentReferences.Where(x => !string.IsNullOrEmpty(x.IssueDate)))
                        {
                            if (!Classes.GenelMethodlar.TarihleriKontrolEt(x.IssueDate, "irsaliye tarihi", out tarih, out hataMesaji))
                                return false;
                            else
                                x.IssueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                        }
                    }
                }
                // Receipt reference dates go through the same parse-and-reformat step, with the
                // property path as the label.
                if (model.ReceiptDocumentReferences != null)
                {
                    if (model.ReceiptDocumentReferences.Count > 0)
                    {
                        foreach (var x in model.ReceiptDocumentReferences.Where(x => !string.IsNullOrEmpty(x.IssueDate)))
                        {
                            if (!Classes.GenelMethodlar.TarihleriKontrolEt(x.IssueDate, "ReceiptDocumentReference.IssueDate", out tarih, out hataMesaji))
                                return false;
                            else
                                x.IssueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                        }
                    }
                }
                if (model.AdditionalDocumentReferences != null)
                {
                    if (model.AdditionalDocumentReferences.Count > 0)
                    {
                        foreach (var x in model.AdditionalDocumentReferences.Where(x => !string.IsNullOrEmpty(x.IssueDate)))
                        {
                            if (!Classes.GenelMethodlar.TarihleriKontrolEt(x.IssueDate, "AdditionalDocumentReference.IssueDate", out tarih, out hataMesaji))
                                return false;
                            else
                                x.IssueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                        }
                    }
                }

                #endregion

                #region makbuz tipi

                // The type code must be exactly MUSTAHSILMAKBUZ. Any other value, including
                // different casing, is rejected.
                if (!string.IsNullOrEmpty(model.CreditNoteTypeCode))
                {
                    if (model.CreditNoteTypeCode != "MUSTAHSILMAKBUZ")
                    {
                        hataMesaji = "Geçersiz fatura tipi!";
                        return false;
                    }
                }
                else
                {
                    hataMesaji = "Fatura tipi etiketi boş olamaz!";
                    return false;
                }

                #endregion

                #region para birimi

                // A currency object with an empty Name is treated as invalid. No other content of
                // the currency code is checked here.
                if (model.DocumentCurrencyCode == null)
                {
                    hataMesaji = "Para birimi etiketi boş olamaz!<br/><b>Yapılacak işlem aşağıdaki gibidir:</b><br/>Muhasebe programınız üzerinde para birimi alanını kontrol ediniz";
                    return false;
                }
                else if (string.IsNullOrEmpty(model.DocumentCurrencyCode.Name))
                {
                    hataMesaji = "Geçersiz para birimi!";
                    return false;
                }

                #endregion

                #region fatura kalemi

                #region birim kodu
                // Reports the first line whose quantity has no unit code, and names it by ID.Id in
                // the message. Every line is expected to carry a CreditedQuantity.
                var satirDeger = model.CreditNoteLines.FirstOrDefault(x => string.IsNullOrEmpty(x.CreditedQuantity.UnitCode));
                if (satirDeger != null)
                {
                    hataMesaji = "[ " + satirDeger.ID.Id + " ] numaralı fatura kaleminin birim kodu boş olamaz!<br/><b>Yapılacak işlem aşağıdaki gibidir:</b><br/>Muhasebe programında fatura kalemlerinde birim kodu kontrolü yapılır. Eğer birim girilmişse;<br/>Araçlar > Birim Kodları Listesi bölümünde olmayan birim kodu eklenir.";
                    return false;
                }

                #endregion

                #endregion

                #region ettn

                // The ETTN must be 36 characters and match the hyphenated UUID layout. The length
                // check only gives a separate message, since the pattern also forces 36.
                if (!string.IsNullOrEmpty(model.UUID))
                {
                    if (model.UUID.Length != 36)
                    {
                        hataMesaji = "Ettn numarası 36 haneli olmalı!";
                        return false;
                    }
                    else
                    {
                        // Hex groups of 8-4-4-4-12 separated by hyphens, upper or lower case, 32
                        // hex digits plus 4 hyphens = 36. Braces or a layout without hyphens fail.
                        Regex rg = new Regex(@"^[a-fA-F0-9]{8}-[a-fA-F0-9]{4}-[a-fA-F0-9]{4}-[a-fA-F0-9]{4}-[a-fA-F0-9]{12}$");
                        Match match = rg.Match(model.UUID);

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

                #endregion

                #region fatura toplamları

                // Each of the five totals is checked only when present, so a missing amount
                // passes. A present one must satisfy TutariKontrolEt, whose limit the message
                // describes as 15 digits before the point and 2 after.
                if (model.LegalMonetaryTotal.LineExtensionAmount != null)
                {
                    if (!GenelMethodlar.TutariKontrolEt(model.LegalMonetaryTotal.LineExtensionAmount))
                    {
                        hataMesaji = "[ " + model.LegalMonetaryTotal.LineExtensionAmount.Value + " ] Mal hizmet toplam tutarı noktadan önce en fazla 15 , noktadan sonra(kuruş) en fazla 2 haneli olmalıdır!";
                        return false;
                    }
                }

                if (model.LegalMonetaryTotal.TaxExclusiveAmount != null)
                {
                    if (!GenelMethodlar.TutariKontrolEt(model.LegalMonetaryTotal.TaxExclusiveAmount))
                    {
                        hataMesaji = "[ " + model.LegalMonetaryTotal.TaxExclusiveAmount.Value + " ] Vergi hariç tutar noktadan önce en fazla 15 , noktadan sonra(kuruş) en fazla 2 haneli olmalıdır!";
                        return false;
                    }
                }

                if (model.LegalMonetaryTotal.TaxInclusiveAmount != null)
                {
                    if (!GenelMethodlar.TutariKontrolEt(model.LegalMonetaryTotal.TaxInclusiveAmount))
                    {
                        hataMesaji = "[ " + model.LegalMonetaryTotal.TaxInclusiveAmount.Value + " ] Vergi dahil tutar noktadan önce en fazla 15 , noktadan sonra(kuruş) en fazla 2 haneli olmalıdır!";
                        return false;
                    }
                }

                if (model.LegalMonetaryTotal.AllowanceTotalAmount != null)
                {
                    if (!GenelMethodlar.TutariKontrolEt(model.LegalMonetaryTotal.AllowanceTotalAmount))
                    {
                        hataMesaji = "[ " + model.LegalMonetaryTotal.AllowanceTotalAmount.Value + " ] Toplam iskonto tutarı noktadan önce en fazla 15 , noktadan sonra(kuruş) en fazla 2 haneli olmalıdır!";
                        return false;
                    }
                }

                if (model.LegalMonetaryTotal.PayableAmount != null)
                {
                    if (!GenelMethodlar.TutariKontrolEt(model.LegalMonetaryTotal.PayableAmount))
                    {
                        hataMesaji = "[ " + model.LegalMonetaryTotal.PayableAmount.Value + " ] Ödenecek tutar noktadan önce en fazla 15 , noktadan sonra(kuruş) en fazla 2 haneli olmalıdır!";
                        return false;
                    }
                }

                // Every document-level TaxAmount that is present goes through the same amount
                // rule. The first failing one is quoted in the message.
                foreach (TaxTotal tax in model.TaxTotals)
                {
                    if (tax.TaxAmount != null)
                    {
                        if (!GenelMethodlar.TutariKontrolEt(tax.TaxAmount))
                        {
                            hataMesaji = "[ " + tax.TaxAmount.Value + " ] Toplam vergi tutarı noktadan önce en fazla 15 , noktadan sonra(kuruş) en fazla 2 haneli olmalıdır!";
                            return false;
                        }
                    }
                }

                #endregion

                #region taraflar

                // Both supplier and customer must exist with a Party. The identity checks inside
                // VknTcknPartyNamePersonSchemeIdKontrolEt set the message themselves, using the
                // "Satıcı" or "Alıcı" label.
                if (model.AccountingSupplierParty != null)
                {
                    if (model.AccountingSupplierParty.Party != null)
                    {
                        if (!GenelMethodlar.VknTcknPartyNamePersonSchemeIdKontrolEt(model.AccountingSupplierParty.Party, "Satıcı", out hataMesaji))
                            return false;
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

                // The customer checks mirror the supplier checks, but the messages add guidance
                // for the user to fix the account record in the accounting program.
                if (model.AccountingCustomerParty != null)
                {
                    if (model.AccountingCustomerParty.Party != null)
                    {
                        if (!GenelMethodlar.VknTcknPartyNamePersonSchemeIdKontrolEt(model.AccountingCustomerParty.Party, "Alıcı", out hataMesaji))
                            return false;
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

                #region fatura vergi

                // These checks are ordered so each lambda may dereference what the previous check
                // proved non-null: TaxSubtotals, then TaxAmount, TaxCategory, TaxScheme, and
                // finally TaxTypeCode.
                TaxTotal taxTotalDeger = null;

                var taxs = model.TaxTotals;

                taxTotalDeger = taxs.FirstOrDefault(x => x.TaxSubtotals == null || x.TaxSubtotals.Count == 0);
                if (taxTotalDeger != null)
                {
                    hataMesaji = "Fatura alt vergi etiketleri boş olamaz!";
                    return false;
                }
                // TaxSubtotals is safe to call Count on here only because the previous check
                // already rejected null or empty subtotal lists.
                taxTotalDeger = taxs.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxAmount == null) > 0);
                if (taxTotalDeger != null)
                {
                    hataMesaji = "Fatura alt vergisinin, vergi tutar etiketi boş olamaz!";
                    return false;
                }
                taxTotalDeger = taxs.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxCategory == null) > 0);
                if (taxTotalDeger != null)
                {
                    hataMesaji = "Fatura alt vergi türü etiketi boş olamaz!";
                    return false;
                }
                // Reading TaxCategory.TaxScheme relies on the previous check having rejected
                // subtotals without a TaxCategory.
                taxTotalDeger = taxs.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxCategory.TaxScheme == null) > 0);
                if (taxTotalDeger != null)
                {
                    hataMesaji = "Fatura alt vergi türü bilgisi etiketi boş olamaz!";
                    return false;
                }
                // Only subtotals with a non-zero tax amount need a type code. A subtotal with
                // TaxAmount.Value 0 and an empty code passes at document level.
                taxTotalDeger = taxs.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxAmount.Value != 0 && string.IsNullOrEmpty(y.TaxCategory.TaxScheme.TaxTypeCode)) > 0);
                if (taxTotalDeger != null)
                {
                    hataMesaji = "Fatura alt vergi türünün kodu boş olamaz!";
                    return false;
                }
                // Non-zero subtotals must use a code listed in VergiTipleri.vergiKodlari.
                // Zero-amount subtotals are again exempt, so an unknown code on a 0 amount passes.
                taxTotalDeger = taxs.FirstOrDefault(x => x.TaxSubtotals.Count(y => y.TaxAmount.Value != 0 && !Classes.VergiTipleri.vergiKodlari.Contains(y.TaxCategory.TaxScheme.TaxTypeCode)) > 0);
                if (taxTotalDeger != null)
                {
                    hataMesaji = "Fatura alt vergi türünün kodu geçersiz!";
                    return false;
                }
                #endregion

                #region fatura kalem vergi

                CreditNoteLine lineDeger = null;

                // Only lines that carry a TaxTotal are checked, so a line without one skips every
                // rule in this region.
                var lines = model.CreditNoteLines.Where(x => x.TaxTotal != null).ToList();

                lineDeger = lines.FirstOrDefault(x => x.TaxTotal.TaxSubtotals == null || x.TaxTotal.TaxSubtotals.Count == 0);
                if (lineDeger != null)
                {
                    hataMesaji = "[ " + lineDeger.ID.Id + " ] numaralı fatura kaleminin alt vergi etiketleri boş olamaz!";
                    return false;
                }
                lineDeger = lines.FirstOrDefault(x => x.TaxTotal.TaxSubtotals.Count(y => y.TaxAmount == null) > 0);
                if (lineDeger != null)
                {
                    hataMesaji = "[ " + lineDeger.ID.Id + " ] numaralı fatura kaleminin alt vergisinin, vergi tutar etiketi boş olamaz!";
                    return false;
                }
                lineDeger = lines.FirstOrDefault(x => x.TaxTotal.TaxSubtotals.Count(y => y.TaxCategory == null) > 0);
                if (lineDeger != null)
                {
                    hataMesaji = "[ " + lineDeger.ID.Id + " ] numaralı fatura kaleminin alt vergi türü etiketi boş olamaz!";
                    return false;
                }
                lineDeger = lines.FirstOrDefault(x => x.TaxTotal.TaxSubtotals.Count(y => y.TaxCategory.TaxScheme == null) > 0);
                if (lineDeger != null)
                {
                    hataMesaji = "[ " + lineDeger.ID.Id + " ] numaralı fatura kaleminin alt vergi türü bilgisi etiketi boş olamaz!";
                    return false;
                }
                // Unlike the document-level rules, line subtotals need a type code even when their
                // tax amount is zero.
                lineDeger = lines.FirstOrDefault(x => x.TaxTotal.TaxSubtotals.Count(y => string.IsNullOrEmpty(y.TaxCategory.TaxScheme.TaxTypeCode)) > 0);
                if (lineDeger != null)
                {
                    hataMesaji = "[ " + lineDeger.ID.Id + " ] numaralı fatura kaleminin alt vergi türünün kodu etiketi boş olamaz!";
                    return false;
                }
                // Every line subtotal's code must be in VergiTipleri.vergiKodlari regardless of
                // amount. The first offending line is reported by its ID.Id.
                lineDeger = lines.FirstOrDefault(x => x.TaxTotal.TaxSubtotals.Count(y =>  !Classes.VergiTipleri.vergiKodlari.Contains(y.TaxCategory.TaxScheme.TaxTypeCode)) > 0);
                if (lineDeger != null)
                {
                    hataMesaji = "[ " + lineDeger.ID.Id + " ] numaralı fatura kaleminin alt vergi türünün kodu geçersiz!";
                    return false;
                }

                #endregion

                #endregion

                // Reached only when every rule passed. The model's dates are now all in the short
                // GIB format.
                return true;
            }
        }

        /// <summary>
        /// Fills defaults into the model in place and returns the same instance. For both parties
        /// and their agents, address street, district and city that are null or empty become empty
        /// strings. The customer side gets an empty-named tax scheme where one is missing. Payment
        /// means codes are rewritten.
        /// </summary>
        private CreditNote ModeliDuzenle(CreditNote model)
        {
            #region müşteri taraf

            // Any exception while filling the customer address is discarded, so the supplier and
            // later blocks still run.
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
            catch { }

            #endregion

            #region satıcı taraf

            // The supplier address gets the same empty-string defaults, inside its own try block
            // so a failure here does not stop the tax scheme and payment steps.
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
            catch { }

            #endregion

            #region party tax scheme

            // Only the customer party and its agent get a default PartyTaxScheme. The supplier
            // party is left as it is. An existing PartyTaxScheme keeps its content, and only a
            // missing TaxScheme is added.
            if (model.AccountingCustomerParty != null)
            {
                if (model.AccountingCustomerParty.Party != null)
                {
                    if (model.AccountingCustomerParty.Party.PartyTaxScheme == null)
                    {
                        model.AccountingCustomerParty.Party.PartyTaxScheme = new PartyTaxScheme()
                        {
                            TaxScheme = new TaxScheme()
                            {
                                Name = string.Empty
                            }
                        };
                    }
                    else
                    {
                        if (model.AccountingCustomerParty.Party.PartyTaxScheme.TaxScheme == null)
                        {
                            model.AccountingCustomerParty.Party.PartyTaxScheme.TaxScheme = new TaxScheme()
                            {
                                Name = string.Empty
                            };
                        }
                    }

                   
                    #region agent
                    
                    if (model.AccountingCustomerParty.Party.AgentParty != null)
                    {
                        if (model.AccountingCustomerParty.Party.AgentParty.PartyTaxScheme == null)
                        {
                            model.AccountingCustomerParty.Party.AgentParty.PartyTaxScheme = new PartyTaxScheme()
                            {
                                TaxScheme = new TaxScheme()
                                {
                                    Name = string.Empty
                                }
                            };
                        }
                        else
                        {
                            if (model.AccountingCustomerParty.Party.AgentParty.PartyTaxScheme.TaxScheme == null)
                            {
                                model.AccountingCustomerParty.Party.AgentParty.PartyTaxScheme.TaxScheme = new TaxScheme()
                                {
                                    Name = string.Empty
                                };
                            }
                        }
                    }

                    #endregion
                }
            }
            #endregion

            #region payment means payment mean code 0 başlarsa hata alınıyor.

            // An empty payment code becomes "ZZZ". Any other code loses its leading zeros.
            if (model.PaymentMeans != null)
            {
                if (model.PaymentMeans.Count > 0)
                {
                    foreach (PaymentMeans r in model.PaymentMeans)
                    {
                        if (string.IsNullOrEmpty(r.PaymentMeansCode))
                        {
                            r.PaymentMeansCode = "ZZZ";
                        }
                        else
                        {
                            // "042" becomes "42", and a code of only zeros such as "00" becomes
                            // the empty string.
                            r.PaymentMeansCode = r.PaymentMeansCode.TrimStart(new char[] { '0' });
                        }
                    }
                }
            }

            #endregion

            // Returns the input instance itself. Callers that ignore the return value still see
            // every change.
            return model;
        }
    }
}
