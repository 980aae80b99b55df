/*
 * Builds an electronic invoice XML string from one invoice header row and its detail rows. It
 * fills the passed Invoice model step by step and serializes it with FaturaDonusturucu at the end.
 * The header row supplies numbering, dates, references, payment data, parties, totals and notes.
 * Each detail row becomes an invoice line with its discounts and per-line tax subtotals. The
 * invoice-level tax and withholding totals are then rebuilt by grouping those line subtotals by
 * tax code and percent, so the line loop must run before the totals sections. Class state is
 * shared with the rest of BelgeIslemleri: firma supplies the seller, musteri holds the buyer
 * record that was inserted or updated, and belgeyiGoster decides whether the series counter
 * advances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using selveLin.Tools;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using Telerik.WinControls.UI;
using System.ServiceModel;
using System.Data.Entity;
using System.Globalization;
using NReco.PdfGenerator;
using System.Net.Mail;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        /// <summary>
        /// Returns true only when serialization produces a non-empty string. It returns false, with
        /// xmlIcerik empty, when fatura is null or there are no detail rows. Bad data does not
        /// return false: several checks throw Exception, and the direct casts such as
        /// (decimal)fatura["..."] throw InvalidCastException when a column holds DBNull. A
        /// non-empty faturaNumarasi overrides every other numbering rule. kullaniciTipi is used
        /// only by the final serializer call. The Sayac of faturaSeri is changed in place on the
        /// caller's object.
        /// </summary>
        public bool eFaturaXmlOlustur(Invoice model, DataRow fatura, List<DataRow> faturaDetaylari, string xslt, eF_Urun_Serileri faturaSeri, out string xmlIcerik, eF_Gonderilen_Faturalar pasifFatura, string faturaNumarasi = "", eFaturaKullaniciTipleri? kullaniciTipi = null)
        {
            // The out parameter has to be assigned before any return. musteri is a class field,
            // and clearing it here means a call that returns false leaves it null rather than
            // holding an earlier invoice's buyer.
            xmlIcerik = string.Empty;
            musteri = null;
            // All three conditions are required. With a null row, a null list or an empty list,
            // the method skips every step and returns false at the end without touching the model.
            if (fatura != null && faturaDetaylari != null && faturaDetaylari.Count > 0)
            {
                // These checks run before the model is touched, so a rejected invoice leaves the
                // model unchanged. A VAT-inclusive price together with a positive ToplamOtv is
                // refused. More than one distinct SatirDovizKuru across the rows is refused: rates
                // 1, 1 and 32.1 give two distinct values and throw. Zero counts as a value, so 0
                // and 32.1 also throw. An empty EttnNumarasi is refused because it becomes the
                // model's UUID further down.
                if((bool)fatura["KdvDahilMi"] && (decimal)fatura["ToplamOtv"] > 0)throw new Exception("KdvDahil fiyat ve ötv aynı faturada olamaz!");
                if (faturaDetaylari.Select(c => (decimal)c["SatirDovizKuru"]).Distinct().Count() > 1) throw new Exception("Faturada bir tane döviz kuru olmalı!");
                if (string.IsNullOrEmpty(fatura["EttnNumarasi"].ToString())) throw new Exception("Ettn numarası boş olamaz!");
                // dovizKur is used in two places: the PricingExchangeRate of non-TRY invoices and
                // the optional note that writes the TRY equivalent in words.
                decimal dovizKur = (decimal)fatura["DovizKuru"];

                // The profile is trimmed before it is stored. When the column is empty, the model
                // keeps whatever ProfileID it already had, and the HKS and export checks below
                // compare against that value.
                if (!string.IsNullOrEmpty(fatura["FaturaProfili"].ToString()))
                    model.ProfileID = fatura["FaturaProfili"].ToString().Trim();

                if (!string.IsNullOrEmpty(fatura["FaturaTipi"].ToString()))
                {
                    // The column is upper-cased with the Turkish culture, so a lowercase "i"
                    // becomes the dotted capital "İ" before matching against Adi() of each entry
                    // in eFaturaListe. A type that matches no entry leaves InvoiceTypeCode as it
                    // was rather than throwing.
                    FaturaTipleri tip = FaturaTipleri.eFaturaListe.Where(c => c.Adi() == fatura["FaturaTipi"].ToString().ToUpper(new CultureInfo("tr-TR", false))).FirstOrDefault();
                    if (tip != null)
                    {
                        if (tip.Adi().Length > 0)
                        {
                            model.InvoiceTypeCode = tip.Adi();
                        }
                    }
                }

                #region Fatura Seri ve Numarası

                //FATURA SERİSİ
                //AKTARDIĞIMIZ FATURA SERISINDE(eF_Urun_Serileri tablosunda) ON_EK + YIL+SAYAC  şeklinde oluşucaktır.
                if(!string.IsNullOrEmpty(faturaNumarasi))
                {
                    // Numbering priority: an explicit faturaNumarasi wins. Otherwise a number is
                    // assigned only when the row's FaturaNumarasi column is non-empty. When both
                    // are empty, model.ID keeps its previous value, and the XSLT reference below
                    // reuses that value.
                    model.ID = faturaNumarasi;
                }
                else if (!string.IsNullOrEmpty(fatura["FaturaNumarasi"].ToString()))
                {
                    if (faturaSeri != null)
                    {
                        // With a pasifFatura the stored Fatura_Numarasi is reused and no new
                        // number is drawn. Setting faturaSeri to null only changes this method's
                        // local reference, so the counter below is skipped and the caller's series
                        // object is left as it is.
                        if (pasifFatura != null)
                        {
                            faturaSeri = null;
                            model.ID = pasifFatura.Fatura_Numarasi;
                        }
                        else
                        {
                            // Example: On_Ek "ab" and Sayac 42 give "AB" + Yil + "000000042". The
                            // prefix is upper-cased with the English culture so that "i" becomes
                            // "I" rather than the Turkish dotted capital. PadLeft only pads, so a
                            // counter with more than nine digits comes out longer instead of being
                            // cut.
                            model.ID = faturaSeri.On_Ek.ToUpper(new System.Globalization.CultureInfo("en-US", false)) + faturaSeri.Yil + faturaSeri.Sayac.ToString().PadLeft(9, '0');

                            // eF_Urun_Serileri is a reference type (it is set to null above), so
                            // the increment changes the caller's object. When belgeyiGoster is
                            // true, the counter stays put and the next call builds the same number
                            // again.
                            if (!belgeyiGoster)
                                faturaSeri.Sayac += 1;
                        }
                    }
                    else model.ID = fatura["FaturaNumarasi"].ToString();
                }
                #endregion
                DateTime tarih;
                // IssueDate always holds only the date part. IssueTime is written only when the
                // time is not exactly midnight: a value at 14:05:00 gets an IssueTime, one at
                // 00:00:00 does not. The same tarih variable is reused below for the order and due
                // dates.
                if (!String.IsNullOrEmpty(fatura["FaturaTarihi"].ToString()))
                {
                    tarih = (DateTime)fatura["FaturaTarihi"];
                    model.IssueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                    if (tarih.Hour > 0 || tarih.Minute > 0 || tarih.Second > 0)
                        model.IssueTime = tarih.ToString(TarihFormatlari.DateTimeGIBFormatTime);
                }

                #region DespatchDocumentReferences - IrsaliyeBilgileri ve Schema.DespatchAdvice için Detail Lines tablosundan aktarılacak detay
                // The despatch numbers come from the detail rows when any row has one. These are
                // distinct non-empty values, compared as whole strings. Only when no row has a
                // number are the header columns used instead.
                List<string> detayIrsaliyeNumaralari = faturaDetaylari.Where(c => c["IrsaliyeNumarasi"].ToString().Length > 0).Select(c => c["IrsaliyeNumarasi"].ToString()).ToList().Distinct().ToList();
                if (detayIrsaliyeNumaralari != null && detayIrsaliyeNumaralari.Count > 0)
                {
                    model.DespatchDocumentReferences = new List<DocumentReference>();
                    for (int i = 0; i < detayIrsaliyeNumaralari.Count; i++)
                    {
                        // For each distinct value, the first row carrying it supplies both its
                        // IrsaliyeNumarasi and IrsaliyeTarihi. Both are split on commas and paired
                        // by position: "A1,A2" with two dates gives two references. Fewer dates
                        // than numbers throws ArgumentOutOfRangeException, and extra dates are
                        // ignored. Each date goes through Convert.ToDateTime with the current
                        // culture and throws FormatException when it cannot be parsed. Because
                        // values such as "A1" and "A1,A2" are distinct strings, both can yield a
                        // reference for A1.
                        List<string> irsaliyeNoListesi = faturaDetaylari.Where(c => c["IrsaliyeNumarasi"].ToString() == detayIrsaliyeNumaralari[i]).Select(c => c["IrsaliyeNumarasi"].ToString()).FirstOrDefault().Split(',').ToList();
                        List<string> irsaliyeTarihListesi = faturaDetaylari.Where(c => c["IrsaliyeNumarasi"].ToString() == detayIrsaliyeNumaralari[i]).Select(c => c["IrsaliyeTarihi"].ToString()).FirstOrDefault().Split(',').ToList();
                        for (int a = 0; a < irsaliyeNoListesi.Count; a++)
                        {
                            model.DespatchDocumentReferences.Add(new DocumentReference()
                            {
                                ID = new CombineId() { Id = irsaliyeNoListesi[a] },
                                IssueDate = Convert.ToDateTime(irsaliyeTarihListesi[a]).ToString(TarihFormatlari.DateTimeGIBFormatShort)
                            });
                        }
                    }
                }
                else if (!String.IsNullOrEmpty(fatura["IrsaliyeNumarasi"].ToString()) && !String.IsNullOrEmpty(fatura["IrsaliyeTarihi"].ToString()))
                {
                    model.DespatchDocumentReferences = new List<DocumentReference>();
                    List<string> irsaliyeNoListesi = fatura["IrsaliyeNumarasi"].ToString().Split(',').ToList();
                    List<string> irsaliyeTarihListesi = fatura["IrsaliyeTarihi"].ToString().Split(',').ToList();
                    for (int a = 0; a < irsaliyeNoListesi.Count; a++)
                    {
                        model.DespatchDocumentReferences.Add(new DocumentReference()
                        {
                            ID = new CombineId() { Id = irsaliyeNoListesi[a] },
                            IssueDate = Convert.ToDateTime(irsaliyeTarihListesi[a]).ToString(TarihFormatlari.DateTimeGIBFormatShort)
                        });
                    }
                }
                #endregion

                #region OrderReference - Sipariş Bilgileri
                // An order reference is written only when both the number and the date are
                // present. SiparisTarihi is cast directly, so the column must hold a DateTime.
                if (!String.IsNullOrEmpty(fatura["SiparisNumarasi"].ToString()) && !String.IsNullOrEmpty(fatura["SiparisTarihi"].ToString()))
                {
                    tarih = (DateTime)fatura["SiparisTarihi"];
                    model.OrderReference = new OrderReference()
                    {
                        ID = new CombineId() { Id = fatura["SiparisNumarasi"].ToString() },
                        IssueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort)
                    };
                }
                #endregion

                #region PaymentMeans - Ödeme Tarihi, Şekli ve Diğer Ödeme Bilgileri
                List<PaymentMeans> odemeTarihi = null;
                // A due date creates a single PaymentMeans entry. OdemeSekliKodu is copied as it
                // stands, so an empty code gives an empty PaymentMeansCode.
                if (!String.IsNullOrEmpty(fatura["VadeTarihi"].ToString()))
                {
                    tarih = (DateTime)fatura["VadeTarihi"];
                    string odemesekliKodu = fatura["OdemeSekliKodu"].ToString();
                    odemeTarihi = new List<PaymentMeans>()
                    {
                        new PaymentMeans(){ PaymentDueDate = tarih.ToString(TarihFormatlari.DateTimeGIBFormatShort),PaymentMeansCode = odemesekliKodu}
                    };
                }
                // DigerOdemeBilgileri is read as "account#currency#note". Fewer than three parts
                // throws IndexOutOfRangeException, and parts after the third are ignored. The
                // account goes on the first PaymentMeans; when no due date created one, an empty
                // entry is made so the account still has somewhere to go.
                string digerOdemeBilgileri = fatura["DigerOdemeBilgileri"].ToString();
                if (!String.IsNullOrEmpty(digerOdemeBilgileri))
                {
                    var fatura_DigerOdemeBilgileri = digerOdemeBilgileri.Split('#');
                    if (odemeTarihi == null) odemeTarihi = new List<PaymentMeans>() { new PaymentMeans() };
                    odemeTarihi[0].PayeeFinancialAccount = new FinancialAccount()
                    {
                        ID = new CombineId() { Id = fatura_DigerOdemeBilgileri[0] },
                        CurrencyCode = fatura_DigerOdemeBilgileri[1],
                        PaymentNote = fatura_DigerOdemeBilgileri[2]
                    };
                }
                #endregion

                #region AllowanceCharges - Hks masraf bilgileri
                // paraBirimi is resolved once from the dovizKodlari field. It becomes the
                // CurrencyID of every amount built below and also the DocumentCurrencyCode.
                string paraBirimi = GenelMethodlar.DovizKodunuGetir(dovizKodlari, SafeVar.GetString(fatura["ParaBirimi"]));
                // The HKS expense allowances apply when the profile is HKS or the type is either
                // HKS type. The InvoiceTypeCode and ProfileID set above therefore decide this.
                if (model.ProfileID == eFaturaSenaryolari.HKS.ToString() || model.InvoiceTypeCode == FaturaTipleri.HKSKOMISYONCU.ToString() || model.InvoiceTypeCode == FaturaTipleri.HKSSATIS.ToString())
                {
                    var masrafBilgileri = fatura["HksMasrafBilgileri"].ToString();
                    if (!String.IsNullOrEmpty(masrafBilgileri))
                    {
                        // Items are separated by '#' and each item is "reason|multiplier|amount".
                        // For example, "X|2|15.50" gives reason X, MultiplierFactorNumeric "2" and
                        // Amount 15.50, parsed with the current culture. Every item needs three
                        // parts, so an empty item, such as one left by a trailing '#', throws
                        // IndexOutOfRangeException. All entries are allowances (ChargeIndicator
                        // false).
                        string[] listem = masrafBilgileri.Split('#');
                        model.AllowanceCharges = new List<AllowanceCharge>();
                        foreach (var item in listem)
                        {
                            var masraf = item;
                            var masrafDetay = masraf.Split('|');
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    AllowanceChargeReason = masrafDetay[0],
                                    MultiplierFactorNumeric = masrafDetay[1],
                                    Amount = new BaseCurrency()
                                    {
                                        Value = Convert.ToDecimal(masrafDetay[2]),
                                        CurrencyID = paraBirimi
                                    }
                                });
                        }
                    }
                }
                #endregion

                // The payment list may still be null here, in which case the model gets no
                // PaymentMeans. AdditionalDocumentReferences is always created because the XSLT
                // reference is always added below.
                model.PaymentMeans = odemeTarihi;
                model.AdditionalDocumentReferences = new List<DocumentReference>();

                #region SGK Etiketlerini Ayarla
                // SGK invoices get their extra tags from GenelMethodlar, which receives the model
                // and the header row. Later the SGK type is also excluded from the test-system
                // identity override.
                if (model.InvoiceTypeCode == FaturaTipleri.SGK.ToString())
                {
                    GenelMethodlar.SgkEtiketleriniAyarla(model, fatura);
                }
                #endregion

                #region IlaveDokuman
                var dokumanlar = fatura["IlaveDokuman"].ToString();
                if (!String.IsNullOrEmpty(dokumanlar))
                {
                    // IlaveDokuman holds entries separated by '|', each laid out as
                    // "id#date#documentType#path". Empty entries are skipped, and every remaining
                    // one adds a reference with the file embedded.
                    string[] arrayDokumanlar = dokumanlar.Split('|');
                    foreach (var item in arrayDokumanlar)
                    {
                        string ilaveDokuman = item;
                        if (!String.IsNullOrEmpty(ilaveDokuman))
                        {
                            // The extension of the fourth field, including its dot, is compared
                            // with GetFileTypeCode() of every MimeKodlari value. With no match,
                            // FirstOrDefault yields the enum's zero value, which is what the type
                            // == 0 test detects before throwing with the unknown extension.
                            string belgeYolu = ilaveDokuman.Split('#').Skip(3).FirstOrDefault();

                            var type = Enum.GetValues(typeof(MimeKodlari)).Cast<MimeKodlari>().FirstOrDefault(c => c.GetFileTypeCode() == Path.GetExtension(belgeYolu));
                            if (type == 0) throw new Exception("Tanımsız dosya uzantısı : " + Path.GetExtension(belgeYolu));

                            // The MIME code comes from the DosyaUzantilariAttribute on the matched
                            // enum value. The file is read completely at this point and placed
                            // base64-encoded in the Name property, so a missing file throws from
                            // File.ReadAllBytes. The date field goes through Convert.ToDateTime
                            // with the current culture.
                            var mimeCode = type.GetAttributeValue<DosyaUzantilariAttribute, string>(c => c.MimeCode);
                            var kisayollar = item.Split('#');
                            model.AdditionalDocumentReferences.Add(new DocumentReference()
                            {
                                ID = new CombineId() { Id = kisayollar.FirstOrDefault() },
                                IssueDate = Convert.ToDateTime(kisayollar.Skip(1).FirstOrDefault()).ToString(TarihFormatlari.DateTimeGIBFormatShort),
                                DocumentType = kisayollar.Skip(2).FirstOrDefault(),
                                Attachment = new Attachment()
                                {
                                    EmbeddedDocumentBinaryObject = new EmbeddedDocumentBinaryObject()
                                    {
                                        CharacterSetCode = null,
                                        EncodingCode = null,
                                        Filename = Path.GetFileName(belgeYolu),
                                        MimeCode = mimeCode,
                                        Name = Convert.ToBase64String(File.ReadAllBytes(belgeYolu))
                                    }
                                }
                            });
                        }
                    }
                }
                // Every invoice gets this XSLT reference, with model.ID as its ID, so numbering
                // must already be done. Its IssueDate is the current clock date, not the invoice
                // date. The xslt argument is stored unchanged while EncodingCode says Base64, so
                // it is expected to arrive already encoded.
                model.AdditionalDocumentReferences.Add(new DocumentReference()
                {
                    ID = new CombineId() { Id = model.ID },
                    IssueDate = DateTime.Now.ToString(TarihFormatlari.DateTimeGIBFormatShort),
                    DocumentType = "XSLT",
                    Attachment = new Attachment()
                    {
                        EmbeddedDocumentBinaryObject = new EmbeddedDocumentBinaryObject()
                        {
                            CharacterSetCode = "UTF-8",
                            EncodingCode = "Base64",
                            Filename = model.ID + ".xslt",
                            MimeCode = "application/xml",
                            Name = xslt
                        }
                    }
                });
                // FaturaKodList becomes an extra reference with a fixed type code and no
                // attachment. It is dated with model.IssueDate, which stays unset when
                // FaturaTarihi is empty.
                if(!String.IsNullOrEmpty(fatura["FaturaKodList"].ToString()))
                {
                    model.AdditionalDocumentReferences.Add(new DocumentReference()
                    {
                        ID = new CombineId() { Id = fatura["FaturaKodList"].ToString() },
                        IssueDate = model.IssueDate,
                        DocumentTypeCode = "FATURAKODLIST",
                    });
                }
                // A non-empty MalVerenKabulNo becomes the only receipt reference, replacing any
                // list the model had. It is dated with the invoice IssueDate.
                if(!String.IsNullOrEmpty(fatura["MalVerenKabulNo"].ToString()))
                {
                    model.ReceiptDocumentReferences = new List<DocumentReference>() { new DocumentReference() { ID = new CombineId() { Id = fatura["MalVerenKabulNo"].ToString() }, IssueDate = model.IssueDate } };
                }
                #endregion

                model.DocumentCurrencyCode = new DocumentCurrencyCode() { Name = paraBirimi };

                #region Fatura ile ilgili döviz bilgileri
                // Only non-TRY invoices get an exchange rate. decimal.ToString uses the current
                // culture, so the separator may be ',' or '.', and the parse picks its separator
                // from whether a comma is present: "32,15" and "32.15" both give 32.15. Any
                // failure is swallowed and the invoice goes out without a PricingExchangeRate.
                if (model.DocumentCurrencyCode.Name != "TRY")
                {
                    string dovizKuru = string.Empty;
                    try
                    {
                        dovizKuru = dovizKur.ToString();
                        model.PricingExchangeRate = new ExchangeRate()
                        {
                            CalculationRate = double.Parse(dovizKuru, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = dovizKuru.Contains(",") ? "," : "." }),
                            SourceCurrencyCode = model.DocumentCurrencyCode.Name,
                            TargetCurrencyCode = "TRY"
                        };
                    }
                    catch { }
                }
                #endregion

                // The UUID is the EttnNumarasi that was required to be non-empty at the top.
                model.UUID = fatura["EttnNumarasi"].ToString();

                #region eFinans firma bilgilerini bul
                // vknTckn first holds the seller's number from the firma field and is reused later
                // for the buyer. Its length sets the scheme: exactly 10 characters gives "VKN",
                // any other length gives "TCKN".
                string vknTckn = firma.Vkn_Tckn;
                if (firma != null)
                {
                    // Empty address, contact and e-mail values are turned into null rather than
                    // kept as empty strings. Ulke_Adi, Vergi_Dairesi and Web_Sitesi are copied as
                    // they stand.
                    model.AccountingSupplierParty = new SupplierParty()
                    {
                        Party = new Party()
                        {
                            PartyIdentification = new List<PartyIdentification>() 
                            {
                                new PartyIdentification(){
                                    ID = new CombineId(){ Id = vknTckn, SchemeId = vknTckn.Length == 10 ? "VKN" : "TCKN"}
                                }
                            },
                            PostalAddress = new Address()
                            {
                                StreetName = !String.IsNullOrEmpty(firma.eF_Adresler.Cadde_Sokak) ? firma.eF_Adresler.Cadde_Sokak : null,
                                BuildingName = !String.IsNullOrEmpty(firma.eF_Adresler.Bina_Adi) ? firma.eF_Adresler.Bina_Adi : null,
                                BuildingNumber = !String.IsNullOrEmpty(firma.eF_Adresler.Bina_Numarasi) ? firma.eF_Adresler.Bina_Numarasi : null,
                                Room = !String.IsNullOrEmpty(firma.eF_Adresler.Kapi_Numarasi) ? firma.eF_Adresler.Kapi_Numarasi : null,
                                CitySubdivisionName = !String.IsNullOrEmpty(firma.eF_Adresler.Mahalle_Semt_Ilce) ? firma.eF_Adresler.Mahalle_Semt_Ilce : null,
                                CityName =  !String.IsNullOrEmpty(firma.eF_Adresler.Sehir_Adi) ? firma.eF_Adresler.Sehir_Adi : null,
                                Region = !String.IsNullOrEmpty(firma.eF_Adresler.Kasaba_Koy) ? firma.eF_Adresler.Kasaba_Koy : null,
                                PostalZone = !String.IsNullOrEmpty(firma.eF_Adresler.Posta_Kodu) ? firma.eF_Adresler.Posta_Kodu : null,
                                Country = new Country()
                                {
                                    Name = firma.eF_Adresler.Ulke_Adi
                                }
                            },
                            Contact = new Contact()
                            {
                                Telephone = !String.IsNullOrEmpty(firma.eF_Adresler.Telefon_Numarasi) ? firma.eF_Adresler.Telefon_Numarasi : null,
                                Telefax = !String.IsNullOrEmpty(firma.eF_Adresler.Fax_Numarasi) ? firma.eF_Adresler.Fax_Numarasi : null,
                                ElectronicMail =  !String.IsNullOrEmpty(firma.E_Posta) ? firma.E_Posta : null
                            },
                            PartyTaxScheme = new PartyTaxScheme()
                            {
                                TaxScheme = new TaxScheme() 
                                {
                                    Name = firma.Vergi_Dairesi
                                }
                            },
                            WebSiteURI = firma.Web_Sitesi
                        }
                    };

                    // A 10-character number gives the seller a PartyName. An 11-character one
                    // gives a Person, split by the comment below. Any other length gives neither.
                    if (vknTckn.Length == 10)
                    {
                        model.AccountingSupplierParty.Party.PartyName = new PartyName()
                        {
                            Name = firma.Unvan
                        };
                    }
                    else if (vknTckn.Length == 11)
                    {
                        // The name is split at the last space, e.g. "Ali Veli Can" gives first
                        // name "Ali Veli" and family name "Can". A title with no space gives an
                        // empty first name.
                        var firmaunvanBosluk = firma.Unvan.LastIndexOf(' ');
                        model.AccountingSupplierParty.Party.Person = new Person()
                        {
                            FirstName = firmaunvanBosluk < 0 ? String.Empty : firma.Unvan.Substring(0, firmaunvanBosluk),
                            FamilyName = firma.Unvan.Substring(firmaunvanBosluk + 1)
                        };
                    }


                    // Trade register, MERSIS and seller customer numbers are appended after the
                    // VKN/TCKN entry, which therefore stays first in PartyIdentification.
                    if (!string.IsNullOrEmpty(firma.Ticaret_Sicil_Numarasi))
                    {
                        model.AccountingSupplierParty.Party.PartyIdentification.Add(new PartyIdentification()
                        {
                            ID = new CombineId() { Id = firma.Ticaret_Sicil_Numarasi, SchemeId = SchemeIdTipleri.TICARETSICILNO.ToString() }
                        });
                    }
                    if (!string.IsNullOrEmpty(firma.Mersis_Numarasi))
                    {
                        model.AccountingSupplierParty.Party.PartyIdentification.Add(new PartyIdentification()
                        {
                            ID = new CombineId() { Id = firma.Mersis_Numarasi, SchemeId = SchemeIdTipleri.MERSISNO.ToString() }
                        });
                    }
                    if (!string.IsNullOrEmpty(fatura["SaticiMusteriNumarasi"].ToString()))
                    {
                        model.AccountingSupplierParty.Party.PartyIdentification.Add(new PartyIdentification()
                        {
                            ID = new CombineId() { Id = fatura["SaticiMusteriNumarasi"].ToString(), SchemeId = SchemeIdTipleri.MUSTERINO.ToString() }
                        });
                    }


                    // The ERP branch query is a settings string in which #FirmaKodu#, #DonemKodu#
                    // and #ErpFaturaId# are swapped by plain text replacement. Only the first
                    // returned row is used; with no rows, no AgentParty is set. Unlike the
                    // seller's own address, empty values here are kept as empty strings.
                    if ((bool)fatura["ErpdenFirmaSubeBilgisiCekilecekMi"])
                    {
                        var sorgu = Ayarlar.EfaturaErpFirmaSubeSorgusu;

                        DBHelper helper = new DBHelper();
                        helper.belgeListesiTipi = ListeTipleri.EfaturaErpListe;
                        helper.baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                        helper.connectionString = Ayarlar.ErpEfaturaSQLConnectionString();
                        helper.sorgu = sorgu.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu).Replace("#ErpFaturaId#", fatura["ErpFaturaId"].ToString());
                        var dt = helper.DataTableGetir();

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            var drow = dt.Rows[0];
                            model.AccountingSupplierParty.Party.AgentParty = new Party()
                            {
                                PartyName = new PartyName() { Name = drow["SubeAdi"].ToString() },
                                PartyIdentification = new List<PartyIdentification>() 
                                {
                                    new PartyIdentification()
                                    {
                                        // The same 10-character rule as the seller applies to the
                                        // branch's number: 10 gives "VKN", anything else "TCKN".
                                        ID = new CombineId(){ Id = drow["SubeVknTckn"].ToString(), SchemeId = drow["SubeVknTckn"].ToString().Length == 10 ? "VKN" : "TCKN"}
                                    }
                                },
                                PostalAddress = new Address()
                                {
                                    StreetName = drow["SubeCaddeSokak"].ToString(),
                                    BuildingName = drow["SubeBinaAdi"].ToString(),
                                    BuildingNumber = drow["SubeBinaNumarasi"].ToString(),
                                    CitySubdivisionName = drow["SubeMahalleSemtIlce"].ToString(),
                                    CityName = drow["SubeSehir"].ToString(),
                                    PostalZone = drow["SubePostaKodu"].ToString(),
                                    Country = new Country()
                                    {
                                        Name = "Türkiye"
                                    }
                                },
                                Contact = new Contact()
                                {
                                    Telephone = drow["SubeTelefonNumarasi"].ToString(),
                                    Telefax = drow["SubeFaksNumarasi"].ToString(),
                                    ElectronicMail = drow["SubeEposta"].ToString()
                                },
                                PartyTaxScheme = new PartyTaxScheme()
                                {
                                    TaxScheme = new TaxScheme()
                                    {
                                        Name = drow["SubeVergiDairesi"].ToString()
                                    }
                                }
                            };

                            // Customer and dealer numbers of the branch are added only when the
                            // query returned them non-empty.
                            if (!string.IsNullOrEmpty(drow["SubeMusteriNumarasi"].ToString()))
                            {
                                model.AccountingSupplierParty.Party.AgentParty.PartyIdentification.Add(new PartyIdentification()
                                {
                                    ID = new CombineId() { Id = drow["SubeMusteriNumarasi"].ToString(), SchemeId = SchemeIdTipleri.MUSTERINO.ToString() }
                                });
                            }
                            if (!string.IsNullOrEmpty(drow["SubeBayiNumarasi"].ToString()))
                            {
                                model.AccountingSupplierParty.Party.AgentParty.PartyIdentification.Add(new PartyIdentification()
                                {
                                    ID = new CombineId() { Id = drow["SubeBayiNumarasi"].ToString(), SchemeId = SchemeIdTipleri.BAYINO.ToString() }
                                });
                            }
                        }
                    }
                }

                // The profile string is compared against the IHRACAT and YOLCUBERABERFATURA enum
                // names. These checks switch the buyer, address, delivery, unit-code and
                // test-system behavior below.
                var ihracatYolcuBeraberFatura = fatura["FaturaProfili"].ToString();

                string ihracatKodu = eFaturaSenaryolari.IHRACAT.ToString();
                string yolcuBeraberkodu = eFaturaSenaryolari.YOLCUBERABERFATURA.ToString();

                // For those two profiles a fixed identifier replaces the row's VknTckn. The chosen
                // value is used both for the customer lookup and as the buyer's party ID.
                vknTckn = (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu) ? "1460415308" : fatura["VknTckn"].ToString();
                string musteriKodu = fatura["MusteriKodu"].ToString();
                // The existing buyer is looked up in eFinansEnt by document type Fatura, the same
                // Vkn_Tckn and the Alici tag. MusteriKodu narrows the match only when it is
                // non-empty. The first match is taken.
                musteri = eFinansEnt.eF_Firma_Musterileri.Where(c => (c.Belge_Tipi_Id == (int)BelgeTipleri.Fatura &&
                    (c.Vkn_Tckn == vknTckn && (c.Etiket_Tipi == (int)EtiketTipleri.Alici)) &&
                    (!String.IsNullOrEmpty(musteriKodu) ? c.Musteri_Kodu == musteriKodu : true))).FirstOrDefault();

                // The lookup result only decides between "Insert" and "Update"; the record
                // returned by MusteriEkleYadaGuncelle replaces musteri. When it returns null, the
                // invoice is built without an AccountingCustomerParty.
                musteri = MusteriEkleYadaGuncelle(musteri == null ? "Insert" : "Update", fatura, "Fatura");

                if (musteri != null)
                {
                    // For export and passenger profiles, fixed address values, tax office and name
                    // are written and the contact fields are null. Otherwise the stored customer's
                    // values are used, with empty ones turned into null. The country is always
                    // "Türkiye".
                    model.AccountingCustomerParty = new CustomerParty()
                    {
                        Party = new Party()
                        {
                            PartyIdentification = new List<PartyIdentification>() 
                            {
                                new PartyIdentification(){
                                    ID = new CombineId(){ Id = vknTckn, SchemeId = vknTckn.Length == 10 ? "VKN" : "TCKN"}
                                }
                            },
                            PostalAddress = new Address()
                            {
                                StreetName = (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu) ? "Üniversiteler Mahallesi Dumlupınar Bulvarı" : musteri.eF_Adresler.Cadde_Sokak,
                                BuildingName = (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu) ? "" : 
                                    String.IsNullOrEmpty(musteri.eF_Adresler.Bina_Adi) ? null : musteri.eF_Adresler.Bina_Adi,
                                BuildingNumber = (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu) ? "151" : 
                                    String.IsNullOrEmpty(musteri.eF_Adresler.Bina_Numarasi) ? null : musteri.eF_Adresler.Bina_Numarasi,
                                CitySubdivisionName = (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu) ? "Çankaya" : 
                                    String.IsNullOrEmpty(musteri.eF_Adresler.Mahalle_Semt_Ilce) ? null : musteri.eF_Adresler.Mahalle_Semt_Ilce,
                                CityName = (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu) ? "Ankara" : 
                                    String.IsNullOrEmpty(musteri.eF_Adresler.Sehir_Adi) ? null : musteri.eF_Adresler.Sehir_Adi,
                                PostalZone = (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu) ? null : 
                                    String.IsNullOrEmpty(musteri.eF_Adresler.Posta_Kodu) ? null : musteri.eF_Adresler.Posta_Kodu,
                                Country = new Country()
                                {
                                    Name = "Türkiye"
                                }
                            },
                            Contact = new Contact()
                            {
                                Telephone = (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu) ? null : 
                                    String.IsNullOrEmpty(musteri.eF_Adresler.Telefon_Numarasi) ? null : musteri.eF_Adresler.Telefon_Numarasi,
                                Telefax = (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu) ? null : 
                                    String.IsNullOrEmpty(musteri.eF_Adresler.Fax_Numarasi) ? null : musteri.eF_Adresler.Fax_Numarasi,
                                ElectronicMail = (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu) ? null : 
                                    String.IsNullOrEmpty(musteri.E_Posta) ? null : musteri.E_Posta
                            },
                            PartyTaxScheme = new PartyTaxScheme()
                            {
                                TaxScheme = new TaxScheme()
                                {
                                    Name = (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu) ? "Ulus" : musteri.Vergi_Dairesi
                                }
                            }
                        }
                    };

                    if (vknTckn.Length == 10)
                    {
                        model.AccountingCustomerParty.Party.PartyName = new PartyName()
                        {
                            Name = (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu) ? "Gümrük ve Ticaret Bakanlığı" : musteri.Adi
                        };
                    }
                    else if (vknTckn.Length == 11)
                    {
                        // Unlike the seller, an 11-character buyer must have a space in the name,
                        // otherwise this throws with the name shown. For example, "Ad Soyad" gives
                        // FirstName "Ad" and FamilyName "Soyad", split at the last space.
                        int posBosluk = musteri.Adi.LastIndexOf(' ');
                        if (posBosluk < 0)
                        {
                            throw new Exception("Adı ve soyadı arasında boşluk olmalıdır! [ " + musteri.Adi + " ]");
                        }

                        model.AccountingCustomerParty.Party.Person = new Person()
                        {
                            FirstName = musteri.Adi.Substring(0, posBosluk),
                            FamilyName = musteri.Adi.Substring(posBosluk + 1)
                        };
                    }


                    // Dealer and customer numbers from the header are appended after the buyer's
                    // VKN/TCKN entry.
                    if (!string.IsNullOrEmpty(fatura["BayiNumarasi"].ToString()))
                    {
                        model.AccountingCustomerParty.Party.PartyIdentification.Add(new PartyIdentification()
                        {
                            ID = new CombineId() { Id = fatura["BayiNumarasi"].ToString(), SchemeId = SchemeIdTipleri.BAYINO.ToString() }
                        });
                    }
                    if (!string.IsNullOrEmpty(fatura["MusteriNumarasi"].ToString()))
                    {
                        model.AccountingCustomerParty.Party.PartyIdentification.Add(new PartyIdentification()
                        {
                            ID = new CombineId() { Id = fatura["MusteriNumarasi"].ToString(), SchemeId = SchemeIdTipleri.MUSTERINO.ToString() }
                        });
                    }

                    // Export and passenger invoices get a separate BuyerCustomerParty built by
                    // GenelMethodlar. Passenger invoices additionally get a
                    // TaxRepresentativeParty.
                    if (ihracatYolcuBeraberFatura == ihracatKodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu || ihracatYolcuBeraberFatura == yolcuBeraberkodu)
                        model.BuyerCustomerParty = GenelMethodlar.IhracatVeyaYolcuBeraberAliciEtiketiniOlustur(fatura, musteri, ihracatYolcuBeraberFatura);
                    if (ihracatYolcuBeraberFatura == yolcuBeraberkodu)
                        model.TaxRepresentativeParty = GenelMethodlar.YolcuBeraberAraciKurumEtiketiniOlustur(fatura);


                    // The buyer branch uses the same placeholder replacement and first-row rule as
                    // the seller branch, but with EfaturaErpSubeSorgusu. The result is attached as
                    // the customer's AgentParty.
                    if ((bool)fatura["ErpdenSubeBilgisiCekilecekMi"])
                    {
                        var sorgu = Ayarlar.EfaturaErpSubeSorgusu;

                        DBHelper helper = new DBHelper();
                        helper.belgeListesiTipi = ListeTipleri.EfaturaErpListe;
                        helper.baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                        helper.connectionString = Ayarlar.ErpEfaturaSQLConnectionString();
                        helper.sorgu = sorgu.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu).Replace("#ErpFaturaId#", fatura["ErpFaturaId"].ToString());
                        var dt = helper.DataTableGetir();

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            var drow = dt.Rows[0];
                            model.AccountingCustomerParty.Party.AgentParty = new Party()
                            {
                                PartyName = new PartyName() { Name = drow["SubeAdi"].ToString() },
                                PartyIdentification = new List<PartyIdentification>() 
                                {
                                    new PartyIdentification()
                                    {
                                        // As with the seller's branch, a 10-character branch
                                        // number gives "VKN" and any other length "TCKN".
                                        ID = new CombineId(){ Id = drow["SubeVknTckn"].ToString(), SchemeId = drow["SubeVknTckn"].ToString().Length == 10 ? "VKN" : "TCKN"}
                                    }
                                },
                                PostalAddress = new Address()
                                {
                                    StreetName = drow["SubeCaddeSokak"].ToString(),
                                    BuildingName = drow["SubeBinaAdi"].ToString(),
                                    BuildingNumber = drow["SubeBinaNumarasi"].ToString(),
                                    CitySubdivisionName = drow["SubeMahalleSemtIlce"].ToString(),
                                    CityName = drow["SubeSehir"].ToString(),
                                    PostalZone = drow["SubePostaKodu"].ToString(),
                                    Country = new Country()
                                    {
                                        Name = "Türkiye"
                                    }
                                },
                                Contact = new Contact()
                                {
                                    Telephone = drow["SubeTelefonNumarasi"].ToString(),
                                    Telefax = drow["SubeFaksNumarasi"].ToString(),
                                    ElectronicMail = drow["SubeEposta"].ToString()
                                },
                                PartyTaxScheme = new PartyTaxScheme()
                                {
                                    TaxScheme = new TaxScheme()
                                    {
                                        Name = drow["SubeVergiDairesi"].ToString()
                                    }
                                }
                            };

                            if (!string.IsNullOrEmpty(drow["SubeMusteriNumarasi"].ToString()))
                            {
                                model.AccountingCustomerParty.Party.AgentParty.PartyIdentification.Add(new PartyIdentification()
                                {
                                    ID = new CombineId() { Id = drow["SubeMusteriNumarasi"].ToString(), SchemeId = SchemeIdTipleri.MUSTERINO.ToString() }
                                });
                            }
                            if (!string.IsNullOrEmpty(drow["SubeBayiNumarasi"].ToString()))
                            {
                                model.AccountingCustomerParty.Party.AgentParty.PartyIdentification.Add(new PartyIdentification()
                                {
                                    ID = new CombineId() { Id = drow["SubeBayiNumarasi"].ToString(), SchemeId = SchemeIdTipleri.BAYINO.ToString() }
                                });
                            }
                        }
                    }
                }
                #endregion

                #region Delivery - Fatura nav.

                // An invoice-level delivery is written only for export invoices with a positive
                // freight or insurance amount. Both amounts are always written, so one of them can
                // be zero.
                if (ihracatYolcuBeraberFatura == ihracatKodu && ((decimal)fatura["NavlunTutari"] > 0 || (decimal)fatura["SigortaTutari"] > 0))
                {
                    model.Deliveries = new List<Delivery>()
                    {
                        new Delivery()
                        {
                            Shipment = new Shipment(){
                                ID = new CombineId(){ Id = null },
                                GoodsItems = new List<GoodsItem>()
                                {
                                    new GoodsItem()
                                    {
                                        DeclaredForCarriageValueAmount = new BaseCurrency(){ Value = (decimal)fatura["NavlunTutari"], CurrencyID = paraBirimi },
                                        InsuranceValueAmount = new BaseCurrency(){ Value = (decimal)fatura["SigortaTutari"],CurrencyID = paraBirimi }
                                    }
                                }
                            }
                        }
                    };
                }
                #endregion

                // The line count is the number of detail rows, which matches the one line built
                // per row below.
                model.LineCountNumeric = faturaDetaylari.Count;

                #region Fatura kalemleri
                // The guard at the top already ensures at least one row, so this block always runs
                // here.
                if (faturaDetaylari.Count > 0)
                {
                    // The six invoice-bottom discount rates are read from the first detail row
                    // only, so they are taken to be the same on every row. They decide the
                    // invoice-level allowances after the loop. Both the ToString and the parse use
                    // the current culture.
                    double iskOrani1 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani1"].ToString());
                    double iskOrani2 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani2"].ToString());
                    double iskOrani3 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani3"].ToString());
                    double iskOrani4 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani4"].ToString());
                    double iskOrani5 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani5"].ToString());
                    double iskOrani6 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani6"].ToString());

                    // Line IDs are consecutive strings starting at "1", in the order of
                    // faturaDetaylari.
                    int detayNo = 0;

                    model.InvoiceLines = new List<InvoiceLine>();
                    foreach (var detay in faturaDetaylari)
                    {
                        detayNo++;
                        // The unit code is resolved through the birimKodlari field. On export
                        // invoices a resolved "NIU" is written as "C62"; other profiles keep it.
                        string birimKodu = GenelMethodlar.BirimKodunuGetir(birimKodlari, SafeVar.GetString(detay["BirimKodu"]));
                        InvoiceLine satir = new InvoiceLine()
                        {
                            ID = new CombineId() { Id = detayNo.ToString() },
                            Item = new Item() { Name = detay["MalHizmetAdi"].ToString() },
                            InvoicedQuantity = new BaseUnit()
                            {
                                Value = (decimal)detay["MalHizmetMiktar"],
                                UnitCode = ihracatYolcuBeraberFatura == eFaturaSenaryolari.IHRACAT.ToString() && birimKodu == "NIU" ? "C62" : birimKodu
                            },
                            Price = new Price()
                            {
                                PriceAmount = new BaseCurrency()
                                {
                                    Value = (decimal)detay["BirimFiyat"],
                                    CurrencyID = paraBirimi
                                }
                            },
                            LineExtensionAmount = new BaseCurrency()
                            {
                                Value = (decimal)detay["MalHizmetTutari"],
                                CurrencyID = paraBirimi
                            }
                        };

                        if (!string.IsNullOrEmpty(detay["MarkaAdi"].ToString()))
                        {
                            satir.Item.BrandName = detay["MarkaAdi"].ToString();
                        }
                        if (!string.IsNullOrEmpty(detay["ModelAdi"].ToString()))
                        {
                            satir.Item.ModelName = detay["ModelAdi"].ToString();
                        }
                        // Notes are split on CRLF or LF, trimmed, and blank ones dropped: "a\r\n
                        // \r\nb " gives the notes "a" and "b".
                        if (!string.IsNullOrEmpty(detay["SatirNotu"].ToString()))
                        {
                            satir.Notes = new List<string>();
                            var satirNotlari = detay["SatirNotu"].ToString().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var item in satirNotlari.Where(c => (c.Trim().Length > 0) ==true))
                            {
                                satir.Notes.Add(item.Trim());
                            }
                        }
                        if (!string.IsNullOrEmpty(detay["SatirAciklamasi"].ToString()))
                        {
                            satir.Item.Description = detay["SatirAciklamasi"].ToString();
                        }
                        if (!string.IsNullOrEmpty(detay["HksKunyeNumarasi"].ToString()))
                        {
                            satir.Item.AdditionalItemIdentifications = new List<ItemIdentification>()
                            {
                                new ItemIdentification(){ ID = new CombineId(){ Id = detay["HksKunyeNumarasi"].ToString(), SchemeId = SchemeIdTipleri.KUNYENO.ToString() } }
                            };
                        }
                        if (!string.IsNullOrEmpty(detay["SaticiSatirAciklamasi"].ToString()))
                        {
                            satir.Item.SellersItemIdentification = new ItemIdentification()
                            {
                                ID = new CombineId() { Id = detay["SaticiSatirAciklamasi"].ToString() }
                            };
                        }
                        if (!string.IsNullOrEmpty(detay["UreticiSatirAciklamasi"].ToString()))
                        {
                            satir.Item.ManufacturersItemIdentification = new ItemIdentification()
                            {
                                ID = new CombineId() { Id = detay["UreticiSatirAciklamasi"].ToString() }
                            };
                        }
                        if (!string.IsNullOrEmpty(detay["AliciSatirAciklamasi"].ToString()))
                        {
                            satir.Item.BuyersItemIdentification = new ItemIdentification()
                            {
                                ID = new CombineId() { Id = detay["AliciSatirAciklamasi"].ToString() }
                            };
                        }


                        // Special-base invoices get no per-line VAT. Their TaxTotal stays null
                        // until an ÖTV or withholding subtotal creates one.
                        if (model.InvoiceTypeCode != FaturaTipleri.OZELMATRAH.Adi())
                        {
                            // This KDV subtotal is always the first entry in TaxSubtotals, and the
                            // invoice-level KDV grouping reads exactly TaxSubtotals[0]. Its base
                            // is the line amount plus the line's ÖTV, so 1000 with 100 ÖTV is
                            // taxed on 1100. All amounts are copied from the row; nothing is
                            // recalculated here.
                            satir.TaxTotal = new TaxTotal()
                            {
                                TaxAmount = new BaseCurrency() { Value = (decimal)detay["VergiTutari"], CurrencyID = paraBirimi },
                                TaxSubtotals = new List<TaxSubtotal>()
                                {
                                    new TaxSubtotal()
                                    {
                                        TaxableAmount = new BaseCurrency() { Value = (decimal)detay["MalHizmetTutari"] + (decimal)detay["OtvVergiTutari"], CurrencyID = paraBirimi },
                                        TaxAmount = new BaseCurrency() { Value = (decimal)detay["VergiTutari"], CurrencyID = paraBirimi },
                                        CalculationSequenceNumeric = 1,
                                        Percent = (decimal)detay["VergiOrani"],
                                        TaxCategory = new TaxCategory()
                                        {
                                            TaxScheme = new TaxScheme()
                                        {
                                            Name = "KDV",
                                            TaxTypeCode = VergiTipleri.kdv0015.kodu
                                        }
                                        }
                                    }
                                }
                            };
                        }

                        #region Ihracat satırları

                        // Each export line gets its own delivery. The country is matched by name
                        // against TeslimBedelOdemeYeri; with no match, IdentificationCode is null
                        // and Name is empty. The other address parts are set to empty strings.
                        if (ihracatYolcuBeraberFatura == ihracatKodu)
                        {
                            var ulke = GenelMethodlar.ulkeListesi.Where(c => c.adi == detay["TeslimBedelOdemeYeri"].ToString()).FirstOrDefault();
                           satir.Deliveries = new List<Delivery>()
                            {
                                new Delivery()
                                {
                                    DeliveryAddress = new Address()
                                    {
                                        StreetName = (detay["TeslimBedelOdemeYeri"] ?? "").ToString(),
                                        BuildingName = "",
                                        BuildingNumber = "",
                                        BlockName = "",
                                        PostalZone = "",
                                        CityName = "",
                                        Region = "",
                                        Room = "",
                                        CitySubdivisionName = "",
         
                                        Country = new Country()
                                        {
                                            IdentificationCode = ulke != null ? ulke.kodu : null,
                                            Name = ulke != null ? ulke.adi : ""
                                        }
                                    },
                                    DeliveryTerms = new List<DeliveryTerms>()
                                    {
                                        new DeliveryTerms()
                                        {
                                            // The delivery term is copied from TeslimSarti and
                                            // tagged with the INCOTERMS scheme. The GTIP number
                                            // and shipping mode follow in the same delivery.
                                            ID = new CombineId()
                                            {
                                                Id = (detay["TeslimSarti"]??"").ToString(),
                                                SchemeId = "INCOTERMS"
                                            }
                                        }
                                    },
                                    Shipment = new Shipment()
                                    {
                                        ID = new CombineId(){ Id = null },
                                        GoodsItems = new List<GoodsItem>()
                                        {
                                            new GoodsItem(){ RequiredCustomsID = (detay["GtipNumarasi"] ?? "").ToString() }
                                        },
                                        ShipmentStages = new List<ShipmentStage>()
                                        {
                                            new ShipmentStage(){ TransportModeCode =(detay["GonderilmeSekli"] ?? "").ToString() }
                                        }
                                    }
                                }
                            };
                            // The package block is created only when at least one of number, count
                            // or kind is present, and each is filled only when non-empty. A
                            // KapAdet of "0" is left out.
                            if (!string.IsNullOrEmpty(detay["KapNumarasi"].ToString()) ||
                                !string.IsNullOrEmpty(detay["KapAdet"].ToString()) ||
                                !string.IsNullOrEmpty(detay["EsyaKapCinsi"].ToString())
                                )
                            {
                                satir.Deliveries[0].Shipment.TransportHandlingUnits = new List<TransportHandlingUnit>()
                            {
                                new TransportHandlingUnit(){ ActualPackages = new List<ActualPackage>(){ new ActualPackage()} }
                            };

                                if (!string.IsNullOrEmpty(detay["KapNumarasi"].ToString()))
                                {
                                    satir.Deliveries[0].Shipment.TransportHandlingUnits[0].ActualPackages[0].ID =
                                        new CombineId() { Id = detay["KapNumarasi"].ToString() };
                                }
                                if (!string.IsNullOrEmpty(detay["KapAdet"].ToString()) && detay["KapAdet"].ToString() != "0")
                                {
                                    satir.Deliveries[0].Shipment.TransportHandlingUnits[0].ActualPackages[0].Quantity =
                                        detay["KapAdet"].ToString();
                                }
                                if (!string.IsNullOrEmpty(detay["EsyaKapCinsi"].ToString()))
                                {
                                    satir.Deliveries[0].Shipment.TransportHandlingUnits[0].ActualPackages[0]
                                        .PackagingTypeCode = detay["EsyaKapCinsi"].ToString();
                                }
                            }
                        }

                        #endregion

                        #region Serbest Emtia Fatura

                        // MenseiSiniflandirmaKodu is laid out as
                        // "countryCode||v#name#code|v#name#code". For example,
                        // "XX||v1#n1#c1|v2#n2#c2" sets the origin country when XX is in the
                        // country list and adds two classifications. Empty parts are removed, so a
                        // value that starts with "||" leaves one part, which is then treated as
                        // the country code and no classifications are added.
                        string kodVeUlkeSerbestEmtia = detay["MenseiSiniflandirmaKodu"].ToString();
                        if (!string.IsNullOrEmpty(kodVeUlkeSerbestEmtia))
                        {
                            var ulkeKoduSerbest = kodVeUlkeSerbestEmtia.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                            var ulkeListesi = GenelMethodlar.ulkeListesi.Where(c => c.kodu == ulkeKoduSerbest[0]).FirstOrDefault();
                            if (ulkeListesi != null)
                            {
                                satir.Item.OriginCountry = new Country()
                                {
                                    IdentificationCode = ulkeListesi.kodu,
                                    Name = ulkeListesi.adi
                                };
                            }

                            if (ulkeKoduSerbest.Length > 1 && !string.IsNullOrEmpty(ulkeKoduSerbest[1]))
                            {
                                satir.Item.CommodityClassifications = new List<CommodityClassification>();
                                var listesi = ulkeKoduSerbest[1];

                                foreach (var item in listesi.Split('|'))
                                {
                                    var siniflandirmaKodu = item;
                                    // Each classification must have at least three '#' parts (list
                                    // version, list name, code); fewer throws
                                    // IndexOutOfRangeException.
                                    var siniflandirmaKodu_Duzenlenmis = siniflandirmaKodu.Split('#');
                                    satir.Item.CommodityClassifications.Add(new CommodityClassification()
                                    {
                                        ItemClassificationCode = new ItemClassificationCode()
                                        {
                                            ListVersionID = siniflandirmaKodu_Duzenlenmis[0],
                                            ListName = siniflandirmaKodu_Duzenlenmis[1],
                                            Code = siniflandirmaKodu_Duzenlenmis[2]
                                        }
                                    });
                                }
                            }
                        }
                        #endregion
                        // iskTutari is the running base. It starts as quantity times unit price
                        // and is reduced by each discount step, so every step's BaseAmount is the
                        // amount left after the steps before it. The final value is also the base
                        // for the stopaj, exchange-registration, mera and ÖİV subtotals.
                        decimal iskTutari = (decimal)detay["MalHizmetMiktar"] * (decimal)detay["BirimFiyat"];
                        satir.AllowanceCharges = new List<AllowanceCharge>();

                        double iskOrani_1 = Convert.ToDouble(detay["IskontoOrani1"].ToString());
                        double iskOrani_2 = Convert.ToDouble(detay["IskontoOrani2"].ToString());
                        double iskOrani_3 = Convert.ToDouble(detay["IskontoOrani3"].ToString());
                        double iskOrani_4 = Convert.ToDouble(detay["IskontoOrani4"].ToString());
                        double iskOrani_5 = Convert.ToDouble(detay["IskontoOrani5"].ToString());
                        double iskOrani_6 = Convert.ToDouble(detay["IskontoOrani6"].ToString());
                        double arttirimOrani = Convert.ToDouble(detay["ArttirimOrani"].ToString());
                        
                        #region Indirimler

                        // With EfaturaIndirimlerNotAlaninaYazilsin on, only the first discount is
                        // written, with IskontoNedeni as its reason. It is added even when its
                        // rate is zero, and the running base is not reduced.
                        if (Ayarlar.EfaturaIndirimlerNotAlaninaYazilsin)
                        {
                            satir.AllowanceCharges.Add(new AllowanceCharge()
                        {
                            ChargeIndicator = false,
                            AllowanceChargeReason = detay["IskontoNedeni"].ToString(),
                            MultiplierFactorNumeric = iskOrani_1.ToString().Replace(",", "."),
                            Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari1"], CurrencyID = paraBirimi },
                            BaseAmount = new BaseCurrency() { Value = iskTutari, CurrencyID = paraBirimi }
                        });
                        }
                        else
                        {

                            // The rate only decides whether a step is written; the amount comes
                            // from the row. For example, 10 × 20 = 200; rate 10% with amount 20
                            // gives base 200 and leaves 180; rate 5% with amount 9 gives base 180
                            // and leaves 171. Rates are written with '.' as the decimal separator.
                            if (iskOrani_1 > 0)
                            {
                                satir.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskOrani_1.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari1"], CurrencyID = paraBirimi },
                                    BaseAmount = new BaseCurrency() { Value = iskTutari, CurrencyID = paraBirimi }
                                });
                                iskTutari = iskTutari - (decimal)detay["IskontoTutari1"];

                            }
                            if (iskOrani_2 > 0)
                            {
                                satir.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskOrani_2.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari2"], CurrencyID = paraBirimi },
                                    BaseAmount = new BaseCurrency() { Value = iskTutari, CurrencyID = paraBirimi }
                                });
                                iskTutari = iskTutari - (decimal)detay["IskontoTutari2"];

                            }
                            if (iskOrani_3 > 0)
                            {
                                satir.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskOrani_3.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari3"], CurrencyID = paraBirimi },
                                    BaseAmount = new BaseCurrency() { Value = iskTutari, CurrencyID = paraBirimi }
                                });
                                iskTutari = iskTutari - (decimal)detay["IskontoTutari3"];

                            }
                            if (iskOrani_4 > 0)
                            {
                                satir.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskOrani_4.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari4"], CurrencyID = paraBirimi },
                                    BaseAmount = new BaseCurrency() { Value = iskTutari, CurrencyID = paraBirimi }
                                });
                                iskTutari = iskTutari - (decimal)detay["IskontoTutari4"];

                            }
                            if (iskOrani_5 > 0)
                            {
                                satir.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskOrani_5.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari5"], CurrencyID = paraBirimi },
                                    BaseAmount = new BaseCurrency() { Value = iskTutari, CurrencyID = paraBirimi }
                                });
                                iskTutari = iskTutari - (decimal)detay["IskontoTutari5"];

                            }
                            if (iskOrani_6 > 0)
                            {
                                satir.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskOrani_6.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari6"], CurrencyID = paraBirimi },
                                    BaseAmount = new BaseCurrency() { Value = iskTutari, CurrencyID = paraBirimi }
                                });
                                iskTutari = iskTutari - (decimal)detay["IskontoTutari6"];
                            }
                        }

                        #endregion

                        // The invoice-bottom discount amounts lower the running base of every line
                        // but add no line allowance; they show up as invoice-level allowances
                        // after the loop. Continuing the example: 171 − 11 = 160.
                        iskTutari = iskTutari - (decimal)detay["FaturaAltiIskontoTutari1"] - (decimal)detay["FaturaAltiIskontoTutari2"] - (decimal)detay["FaturaAltiIskontoTutari3"]
                            - (decimal)detay["FaturaAltiIskontoTutari4"] - (decimal)detay["FaturaAltiIskontoTutari5"] - (decimal)detay["FaturaAltiIskontoTutari6"];

                        #region Arttırım

                        // The increase is a charge (ChargeIndicator true) whose base is the
                        // already discounted amount, after which its amount is added back: 160 + 8
                        // = 168.
                        if ((decimal)detay["ArttirimOrani"] > 0)
                        {
                            satir.AllowanceCharges.Add(new AllowanceCharge()
                            {
                                ChargeIndicator = true,
                                MultiplierFactorNumeric = arttirimOrani.ToString().Replace(",", "."),
                                Amount = new BaseCurrency() { Value = (decimal)detay["ArttirimTutari"], CurrencyID = paraBirimi },
                                BaseAmount = new BaseCurrency() { Value = iskTutari, CurrencyID = paraBirimi }
                            });
                            iskTutari = iskTutari + (decimal)detay["ArttirimTutari"];
                        }
                        #endregion

                        // The ÖTV code is matched in otvVergiTipiListesi, and only a positive
                        // amount is written. The base is OtvVergiMatrahi when it is positive,
                        // otherwise the running base. A line without a TaxTotal, such as a
                        // special-base line, gets a new one with the ÖTV amount as its TaxAmount.
                        // An existing TaxTotal keeps its TaxAmount and only gains the subtotal.
                        var otvVergiTipi = GenelMethodlar.otvVergiTipiListesi.Where(c => c.kodu == SafeVar.GetString(detay["OtvVergiKodu"])).FirstOrDefault();
                        if (otvVergiTipi != null)
                        {
                            decimal otvTutari = (decimal)detay["OtvVergiTutari"];
                            if (otvTutari > 0)
                            {
                                var taxSub = new TaxSubtotal();
                                taxSub.TaxableAmount = new BaseCurrency() { Value = ((decimal)detay["OtvVergiMatrahi"]) > 0 ? (decimal)detay["OtvVergiMatrahi"] : iskTutari, CurrencyID = paraBirimi };
                                taxSub.Percent = (decimal)detay["OtvVergiOrani"];
                                taxSub.TaxCategory = new TaxCategory()
                                {
                                    TaxScheme = new TaxScheme()
                                    {
                                        Name = otvVergiTipi.kisaAdi,
                                        TaxTypeCode = otvVergiTipi.kodu
                                    }
                                };
                                taxSub.TaxAmount = new BaseCurrency() { Value = otvTutari, CurrencyID = paraBirimi };

                                if (satir.TaxTotal == null)
                                {
                                    satir.TaxTotal = new TaxTotal()
                                    {
                                        TaxAmount = new BaseCurrency() { Value = otvTutari, CurrencyID = paraBirimi },
                                        TaxSubtotals = new List<TaxSubtotal>()
                                    };
                                }
                                satir.TaxTotal.TaxSubtotals.Add(taxSub);
                            }
                        }

                        // Stopaj is matched in vergiTipiListesi and written only when its amount
                        // is positive. Its base is the running base. Like ÖTV, it creates the
                        // line's TaxTotal only when there is none.
                        var stopajVergiTipi = GenelMethodlar.vergiTipiListesi.Where(c => c.kodu == SafeVar.GetString(detay["StopajVergiKodu"])).FirstOrDefault();
                        if (stopajVergiTipi != null)
                        {
                            decimal stopajTutari = (decimal)detay["StopajVergiTutari"];
                            if (stopajTutari > 0)
                            {
                                var taxSub = new TaxSubtotal();
                                taxSub.TaxableAmount = new BaseCurrency() { Value = iskTutari, CurrencyID = paraBirimi };
                                taxSub.Percent = (decimal)detay["StopajVergiOrani"];
                                taxSub.TaxCategory = new TaxCategory()
                                {
                                    TaxScheme = new TaxScheme()
                                    {
                                        Name = stopajVergiTipi.kisaAdi,
                                        TaxTypeCode = stopajVergiTipi.kodu
                                    }
                                };
                                taxSub.TaxAmount = new BaseCurrency() { Value = stopajTutari, CurrencyID = paraBirimi };
                                if (satir.TaxTotal == null)
                                {
                                    satir.TaxTotal = new TaxTotal()
                                    {
                                        TaxAmount = new BaseCurrency() { Value = stopajTutari, CurrencyID = paraBirimi },
                                        TaxSubtotals = new List<TaxSubtotal>()
                                    };
                                }
                                satir.TaxTotal.TaxSubtotals.Add(taxSub);
                            }
                        }
                        // The exchange-registration, mera and ÖİV subtotals are appended straight
                        // to satir.TaxTotal. They therefore rely on a TaxTotal created by the KDV,
                        // ÖTV or stopaj steps above. Each uses the running base and is written
                        // only when its amount is positive.
                        var borsaVergiTipi = GenelMethodlar.vergiTipiListesi.Where(c => c.kodu == SafeVar.GetString(detay["BorsaTescilUcretKodu"])).FirstOrDefault();
                        if (borsaVergiTipi != null)
                        {
                            decimal borsaTutari = (decimal)detay["BorsaTescilUcretTutari"];
                            if (borsaTutari > 0)
                            {
                                var taxSub = new TaxSubtotal();
                                taxSub.TaxableAmount = new BaseCurrency() { Value = iskTutari, CurrencyID = paraBirimi };
                                taxSub.Percent = (decimal)detay["BorsaTescilUcretOrani"];
                                taxSub.TaxCategory = new TaxCategory()
                                {
                                    TaxScheme = new TaxScheme()
                                    {
                                        Name = borsaVergiTipi.kisaAdi,
                                        TaxTypeCode = borsaVergiTipi.kodu
                                    }
                                };
                                taxSub.TaxAmount = new BaseCurrency() { Value = borsaTutari, CurrencyID = paraBirimi };
                                satir.TaxTotal.TaxSubtotals.Add(taxSub);
                            }
                        }
                        var meraFonuTipi = GenelMethodlar.vergiTipiListesi.Where(c => c.kodu == SafeVar.GetString(detay["MeraFonuKodu"])).FirstOrDefault();
                        if (meraFonuTipi != null)
                        {
                            decimal meraTutari = (decimal)detay["MeraFonuTutari"];
                            if (meraTutari > 0)
                            {
                                var taxSub = new TaxSubtotal();
                                taxSub.TaxableAmount = new BaseCurrency() { Value = iskTutari, CurrencyID = paraBirimi };
                                taxSub.Percent = (decimal)detay["MeraFonuOrani"];
                                taxSub.TaxCategory = new TaxCategory()
                                {
                                    TaxScheme = new TaxScheme()
                                    {
                                        Name = meraFonuTipi.kisaAdi,
                                        TaxTypeCode = meraFonuTipi.kodu
                                    }
                                };
                                taxSub.TaxAmount = new BaseCurrency() { Value = meraTutari, CurrencyID = paraBirimi };
                                satir.TaxTotal.TaxSubtotals.Add(taxSub);
                            }
                        }

                        var oivVergiTipi = GenelMethodlar.vergiTipiListesi.Where(c => c.kodu == SafeVar.GetString(detay["OivKodu"])).FirstOrDefault();
                        if (oivVergiTipi != null)
                        {
                            decimal oivTutari = (decimal)detay["OivTutari"];
                            if (oivTutari > 0)
                            {
                                var taxSub = new TaxSubtotal();
                                taxSub.TaxableAmount = new BaseCurrency() { Value = iskTutari, CurrencyID = paraBirimi };
                                taxSub.Percent = (decimal)detay["OivOrani"];
                                taxSub.TaxCategory = new TaxCategory()
                                {
                                    TaxScheme = new TaxScheme()
                                    {
                                        Name = oivVergiTipi.kisaAdi,
                                        TaxTypeCode = oivVergiTipi.kodu
                                    }
                                };
                                taxSub.TaxAmount = new BaseCurrency() { Value = oivTutari, CurrencyID = paraBirimi };
                                satir.TaxTotal.TaxSubtotals.Add(taxSub);
                            }
                        }

                        #region Tevkifat

                        // A positive withholding amount or rate with a code that is not in
                        // tevkifatListesi throws. A known code with a zero amount writes nothing.
                        var tevkifat = GenelMethodlar.tevkifatListesi.Where(c => c.kodu == SafeVar.GetString(detay["TevkifatKodu"])).FirstOrDefault();
                        decimal tevOran = (decimal)detay["TevkifatOrani"];
                        decimal tevTutari = (decimal)detay["TevkifatTutari"];
                        if ((tevTutari > 0 || tevOran > 0) && tevkifat == null)
                        {
                            throw new Exception("Tevkifat tutarı sıfırdan büyük olan kayıtların, tevkifat kodu ve oranı dolu olmalıdır!");
                        }
                        if (tevkifat != null)
                        {
                            if (tevTutari > 0)
                            {
                                var taxSub = new TaxSubtotal();
                                // The withholding base is the line's KDV amount, not the goods
                                // amount. For example, VergiTutari 200 at 50% gives TevkifatTutari
                                // 100, copied from the row.
                                taxSub.TaxableAmount = new BaseCurrency() { Value = (decimal)detay["VergiTutari"], CurrencyID = paraBirimi };
                                taxSub.Percent = tevOran;
                                taxSub.TaxCategory = new TaxCategory()
                                {
                                    TaxScheme = new TaxScheme()
                                    {
                                        Name = tevkifat.adi,
                                        TaxTypeCode = tevkifat.kodu
                                    }
                                };
                                taxSub.TaxAmount = new BaseCurrency() { Value = tevTutari, CurrencyID = paraBirimi };

                                // Code 9015 stays inside the line's TaxTotal. Every other
                                // withholding code goes into the line's WithholdingTaxTotals,
                                // which is created with that amount as its TaxAmount. The
                                // invoice-level grouping later searches both places.
                                if (tevkifat.kodu == TevkifatTipleri.tevkifat9015.kodu)
                                {
                                    satir.TaxTotal.TaxSubtotals.Add(taxSub);
                                }
                                else
                                {
                                    if (satir.WithholdingTaxTotals == null)
                                    {
                                        satir.WithholdingTaxTotals = new List<TaxTotal> { 
                                            new TaxTotal(){ 
                                                TaxAmount = new BaseCurrency(){ Value = tevTutari, CurrencyID = paraBirimi }, 
                                                TaxSubtotals = new List<TaxSubtotal>(){taxSub}
                                            } 
                                        };
                                    }
                                    else
                                    {
                                        satir.WithholdingTaxTotals[0].TaxSubtotals.Add(taxSub);
                                    }
                                }
                            }
                        }
                        #endregion

                        model.InvoiceLines.Add(satir);
                    }

                    #region LegalMonetaryTotal - Ara toplamlar
                    // model.AllowanceCharges may already hold the HKS expense entries; the
                    // discount entries are appended after them. Each per-rate amount is the sum of
                    // that step's FaturaAltiIskontoTutari across all rows: rows with 11 and 4 give
                    // 15.
                    if ((decimal)fatura["ToplamIskonto"] > 0)
                    {
                        if (model.AllowanceCharges == null)
                        {
                            model.AllowanceCharges = new List<AllowanceCharge>();
                        }
                        // With no invoice-bottom rates the whole discount is one allowance.
                        // Otherwise each positive rate gets the sum of that step's invoice-level
                        // discount amounts.
                        if (iskOrani1 == 0 && iskOrani2 == 0 && iskOrani3 == 0 && iskOrani4 == 0 && iskOrani5 == 0 && iskOrani6 == 0)
                        {
                            model.AllowanceCharges.Add(new AllowanceCharge()
                            {
                                ChargeIndicator = false,
                                Amount = new BaseCurrency()
                                {
                                    Value = (decimal)fatura["ToplamIskonto"],
                                    CurrencyID = paraBirimi
                                }
                            });
                        }
                        else
                        {
                            if (iskOrani1 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskOrani1.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency()
                                    {
                                        Value = faturaDetaylari.Sum(c => (decimal)c["FaturaAltiIskontoTutari1"]),
                                        CurrencyID = paraBirimi
                                    },
                                });
                            }
                            if (iskOrani2 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskOrani2.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency()
                                    {
                                        Value = faturaDetaylari.Sum(c => (decimal)c["FaturaAltiIskontoTutari2"]),
                                        CurrencyID = paraBirimi
                                    },
                                });
                            }
                            if (iskOrani3 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskOrani3.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency()
                                    {
                                        Value = faturaDetaylari.Sum(c => (decimal)c["FaturaAltiIskontoTutari3"]),
                                        CurrencyID = paraBirimi
                                    },
                                });
                            }
                            if (iskOrani4 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskOrani4.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency()
                                    {
                                        Value = faturaDetaylari.Sum(c => (decimal)c["FaturaAltiIskontoTutari4"]),
                                        CurrencyID = paraBirimi
                                    },
                                });
                            }
                            if (iskOrani5 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskOrani5.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency()
                                    {
                                        Value = faturaDetaylari.Sum(c => (decimal)c["FaturaAltiIskontoTutari5"]),
                                        CurrencyID = paraBirimi
                                    },
                                });
                            }
                            if (iskOrani6 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskOrani6.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency()
                                    {
                                        Value = faturaDetaylari.Sum(c => (decimal)c["FaturaAltiIskontoTutari6"]),
                                        CurrencyID = paraBirimi
                                    },
                                });
                            }
                        }

                    }

                    // The invoice-level increase is a single charge with the header's
                    // ToplamArttirim and no rate.
                    if ((decimal)fatura["ToplamArttirim"] > 0)
                    {
                        if (model.AllowanceCharges == null)
                        {
                            model.AllowanceCharges = new List<AllowanceCharge>();
                        }
                        model.AllowanceCharges.Add(new AllowanceCharge()
                        {
                            ChargeIndicator = true,
                            Amount = new BaseCurrency()
                            {
                                Value = (decimal)fatura["ToplamArttirim"],
                                CurrencyID = paraBirimi
                            }
                        });
                    }

                    // taxExclusiveAmount starts as ToplamVergi from the header and is what the
                    // invoice TaxTotal's TaxAmount is built from; the ERP branch may replace it
                    // with a sum.
                    decimal taxExclusiveAmount = (decimal)fatura["ToplamVergi"];

                    #region OK

                    // The normal KDV path runs only when the special-base amount is zero. Distinct
                    // KDV percents are collected in first-seen order from each line's first
                    // subtotal with a non-zero base. Reading TaxSubtotals[0] here requires every
                    // line to have a TaxTotal.
                    if (taxExclusiveAmount >= 0 && (decimal)fatura["OzelMatrahTutar"] == 0)
                    {
                        List<TaxSubtotal> taxSubTotalList = new List<TaxSubtotal>();
                        List<decimal> taxPercentList = new List<decimal>();
                        foreach (var item in model.InvoiceLines.Where(c => c.TaxTotal.TaxSubtotals[0].TaxableAmount.Value != 0))
                        {
                            if (!taxPercentList.Contains(item.TaxTotal.TaxSubtotals[0].Percent.Value))
                            {
                                taxPercentList.Add(item.TaxTotal.TaxSubtotals[0].Percent.Value);
                            }
                        }
                        // In the ERP branch each returned row becomes one KDV subtotal, numbered
                        // from 1. When ParaBirimi splits on '|' into exactly three parts, the
                        // third part is the multiplier; otherwise it is 1. The tax total is then
                        // replaced by the sum of the subtotal amounts. If the query returns null,
                        // the list stays empty and ToplamVergi is kept.
                        if ((bool)fatura["ErpdenVergilerCekilecekMi"])
                        {
                            var sorgu = Ayarlar.EfaturaErpVergiSorgusu;

                            DBHelper helper = new DBHelper();
                            helper.belgeListesiTipi = ListeTipleri.EfaturaErpListe;
                            helper.baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                            helper.connectionString = Ayarlar.ErpEfaturaSQLConnectionString();
                            helper.sorgu = sorgu.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu).Replace("#ErpFaturaId#", fatura["ErpFaturaId"].ToString());
                            var dt = helper.DataTableGetir();

                            if (dt != null)
                            {
                                decimal dovizKuru_ = 1;
                                var dovizBirimi = SafeVar.GetString(fatura["ParaBirimi"]);

                                var dizi = dovizBirimi.Split('|');
                                if (dizi.Length == 3)
                                {
                                    dovizKuru_ = Convert.ToDecimal(dizi.Skip(2).FirstOrDefault());
                                }
                                int sira = 0;
                                foreach (var item in dt.AsEnumerable())
                                {
                                    var drow = item;
                                    sira++;
     
                                    var taxSub = new TaxSubtotal();
                                    taxSub.CalculationSequenceNumeric = sira;
                                    taxSub.Percent = Convert.ToDecimal(drow["VergiYuzdesi"]); ;
                                    taxSub.TaxableAmount = new BaseCurrency() { Value = Convert.ToDecimal(drow["ToplamKdvMatrahi"]) * dovizKuru_, CurrencyID = paraBirimi };
                                    taxSub.TaxAmount = new BaseCurrency() { Value = Convert.ToDecimal(drow["ToplamVergiTutari"]) * dovizKuru_, CurrencyID = paraBirimi };
                                    taxSub.TaxCategory = new TaxCategory()
                                    {
                                        TaxScheme = new TaxScheme()
                                        {
                                            Name = "KDV",
                                            TaxTypeCode = VergiTipleri.kdv0015.kodu
                                        }
                                    };
                                    taxSubTotalList.Add(taxSub);
                                }
                                taxExclusiveAmount = taxSubTotalList.Sum(c => c.TaxAmount.Value);
                            }
                        }
                        else
                        {
                            // Line subtotals are summed per percent. For example, 20% lines with
                            // bases 100 and 200 and taxes 20 and 40, plus a 10% line with base 50
                            // and tax 5, give subtotal 1 (20%, 300/60) and subtotal 2 (10%, 50/5).
                            // The sum includes any zero-base line with a matching percent.
                            for (int a = 0; a < taxPercentList.Count; a++)
                            {
                                decimal yuzde = taxPercentList[a];
                                decimal topMatrah = 0;
                                decimal toplamVergiTutari = 0;
                                foreach (var item in model.InvoiceLines.Where(c => yuzde == c.TaxTotal.TaxSubtotals[0].Percent))
                                {
                                    var il = item;
                                    decimal kdvMatrahi = il.TaxTotal.TaxSubtotals[0].TaxableAmount.Value;
                                    decimal kdvTutari = il.TaxTotal.TaxSubtotals[0].TaxAmount.Value;
                                    topMatrah += kdvMatrahi;
                                    toplamVergiTutari += kdvTutari;
                                }
                                var taxSub = new TaxSubtotal();
                                taxSub.CalculationSequenceNumeric = a + 1;
                                taxSub.Percent = yuzde;
                                taxSub.TaxableAmount = new BaseCurrency() { Value = topMatrah, CurrencyID = paraBirimi };
                                taxSub.TaxAmount = new BaseCurrency() { Value = toplamVergiTutari, CurrencyID = paraBirimi };
                                taxSub.TaxCategory = new TaxCategory()
                                {
                                    TaxScheme = new TaxScheme()
                                    {
                                        Name = "KDV",
                                        TaxTypeCode = VergiTipleri.kdv0015.kodu
                                    }
                                };
                                taxSubTotalList.Add(taxSub);
                            }
                        }
                        // The total is rounded to 2 decimals away from zero, so 10.125 becomes
                        // 10.13. Any TaxTotals the model had are replaced.
                        model.TaxTotals = new List<TaxTotal>()
                        {
                            new TaxTotal() { TaxAmount = new BaseCurrency() { Value = Math.Round(taxExclusiveAmount, 2, MidpointRounding.AwayFromZero), CurrencyID = paraBirimi },
                                TaxSubtotals = taxSubTotalList }
                        };
                    }
                    #endregion

                    #region ÖzelMatrah
                    // A special-base invoice gets one KDV subtotal: percent from OzelMatrahOran,
                    // TaxableAmount from OzelMatrahKdv and TaxAmount from OzelMatrahTutar, as
                    // written. The exemption code and name come from the OzelMatrahKodlari lookup,
                    // so an unknown code throws NullReferenceException. Math.Round(decimal, 2)
                    // rounds half to even here, so 10.125 becomes 10.12.
                    if ((decimal)fatura["OzelMatrahTutar"] > 0)
                    {

                        var ozelMatrahKodu = OzelMatrahKodlari.Liste().Where(c => c.kodu == fatura["OzelMatrahKodu"].ToString()).FirstOrDefault();

                        var taxSub = new TaxSubtotal();
                        taxSub.CalculationSequenceNumeric = 1;
                        taxSub.Percent = (decimal)fatura["OzelMatrahOran"];
                        taxSub.TaxableAmount = new BaseCurrency()
                        {
                            Value = (decimal)fatura["OzelMatrahKdv"],
                            CurrencyID = paraBirimi
                        };
                        taxSub.TaxAmount = new BaseCurrency()
                        {
                            Value = (decimal)fatura["OzelMatrahTutar"],
                            CurrencyID = paraBirimi
                        };
                        taxSub.TaxCategory = new TaxCategory()
                        {
                            TaxExemptionReasonCode = ozelMatrahKodu.kodu,
                            TaxExemptionReason = ozelMatrahKodu.adi,
                            TaxScheme = new TaxScheme()
                            {
                                Name = "KDV",
                                TaxTypeCode = VergiTipleri.kdv0015.kodu
                            }
                        };

                        model.TaxTotals = new List<TaxTotal>()
                        {
                            new TaxTotal() { TaxAmount = new BaseCurrency() { Value = Math.Round(taxExclusiveAmount, 2), CurrencyID = paraBirimi },
                                TaxSubtotals = new List<TaxSubtotal>(){taxSub} }
                        };
                        taxExclusiveAmount = (decimal)fatura["OzelMatrahTutar"];
                    }

                    #endregion

                    #region diger vergiler

                    // The codes checked are every ÖTV code plus the four fixed ones for stopaj,
                    // exchange registration, mera and ÖİV. Each code's groups are appended to
                    // TaxTotals[0], so one of the two branches above must have created it. The
                    // display name is looked up in vergiTipiListesi, so every code, ÖTV ones
                    // included, must be listed there.
                    var vergiTipleri = GenelMethodlar.otvVergiTipiListesi.Select(c => c.kodu).ToList();
                    vergiTipleri.Add(VergiTipleri.stopaj0003.kodu);
                    vergiTipleri.Add(VergiTipleri.borsaTescilUcreti.kodu);
                    vergiTipleri.Add(VergiTipleri.meraFonu9040.kodu);
                    vergiTipleri.Add(VergiTipleri.oiv4080.kodu);

                    foreach (var vergiKodu in vergiTipleri)
                    {
                        List<TaxSubtotal> taxSubTotalList = new List<TaxSubtotal>();
                        List<decimal> taxPercentList = new List<decimal>();
                        // Only the first subtotal carrying the code on each line is counted. Lines
                        // without a TaxTotal are skipped, and percents keep first-seen order,
                        // which sets CalculationSequenceNumeric.
                        foreach (var item in model.InvoiceLines.Where(c => c.TaxTotal != null && c.TaxTotal.TaxSubtotals.Where(f => f.TaxCategory.TaxScheme.TaxTypeCode == vergiKodu).FirstOrDefault() != null))
                        {
                            TaxSubtotal taxSubtotal = item.TaxTotal.TaxSubtotals.Where(c => c.TaxCategory.TaxScheme.TaxTypeCode == vergiKodu).FirstOrDefault();
                            if (taxSubtotal != null && !taxPercentList.Contains(taxSubtotal.Percent.Value))
                            {
                                taxPercentList.Add(taxSubtotal.Percent.Value);
                            }
                        }
                        for (int a = 0; a < taxPercentList.Count; a++)
                        {
                            decimal yuzde = taxPercentList[a];
                            decimal topMatrah = 0;
                            decimal toplamVergiTutari = 0;
                            foreach (var item in model.InvoiceLines.Where(c => c.TaxTotal != null && c.TaxTotal.TaxSubtotals.Where(f => f.TaxCategory.TaxScheme.TaxTypeCode == vergiKodu).FirstOrDefault() != null))
                            {
                                var il = item;
                                var vergiAltToplami = il.TaxTotal.TaxSubtotals.Where(c => c.TaxCategory.TaxScheme.TaxTypeCode == vergiKodu).FirstOrDefault();
                                if (vergiAltToplami != null && yuzde == vergiAltToplami.Percent.Value)
                                {
                                    decimal kdvMatrahi = vergiAltToplami.TaxableAmount.Value;
                                    decimal kdvTutari = vergiAltToplami.TaxAmount.Value;
                                    topMatrah += kdvMatrahi;
                                    toplamVergiTutari += kdvTutari;
                                }
                            }
                            var taxSub = new TaxSubtotal();
                            taxSub.CalculationSequenceNumeric = a + 1;
                            taxSub.Percent = yuzde;
                            taxSub.TaxableAmount = new BaseCurrency() { Value = topMatrah, CurrencyID = paraBirimi };
                            taxSub.TaxAmount = new BaseCurrency() { Value = toplamVergiTutari, CurrencyID = paraBirimi };
                            taxSub.TaxCategory = new TaxCategory()
                            {
                                TaxScheme = new TaxScheme()
                                {
                                    Name = GenelMethodlar.vergiTipiListesi.Where(c => c.kodu == vergiKodu).FirstOrDefault().kisaAdi,
                                    TaxTypeCode = vergiKodu
                                }
                            };
                            taxSubTotalList.Add(taxSub);
                        }
                        if (taxSubTotalList.Count() > 0)
                        {
                            model.TaxTotals[0].TaxSubtotals.AddRange(taxSubTotalList);
                        }
                    }
                    #endregion

                    #region Tevkifat
                    // Withholding totals are rebuilt only when the header's ToplamTevkifat is
                    // positive. Only codes 9015, 9017 and 9022 are looked for.
                    if ((decimal)fatura["ToplamTevkifat"] > 0)
                    {
                        List<InvoiceLine> satirTevkifats = new List<InvoiceLine>();
                        List<TaxSubtotal> taxSubTotalListesi = new List<TaxSubtotal>();
                        List<TaxSubtotal> tevkifat_9015_DisindakiListesi = new List<TaxSubtotal>();
                        List<Tuple<string, decimal>> taxCodeAndPercentList = new List<Tuple<string, decimal>>();

                        #region Tevkifatlı satırlar
                        foreach (var item in model.InvoiceLines)
                        {
                            var satir = item;

                            // A line counts when one of the three codes is found in its TaxTotal
                            // or, failing that, in the first entry of its WithholdingTaxTotals.
                            // Reading satir.TaxTotal.TaxSubtotals requires every line to have a
                            // TaxTotal.
                            var taxTotal = satir.TaxTotal.TaxSubtotals.Where(c => c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu ||
                                                                                c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9017.kodu ||
                                                                                c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9022.kodu).FirstOrDefault();
                            if (taxTotal == null && satir.WithholdingTaxTotals != null && satir.WithholdingTaxTotals.Count > 0)
                            {
                                taxTotal = satir.WithholdingTaxTotals[0].TaxSubtotals.Where(c => c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu ||
                                                                                c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9017.kodu ||
                                                                                c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9022.kodu).FirstOrDefault();
                            }
                            if (taxTotal != null)
                            {
                                satirTevkifats.Add(satir);
                            }
                        }
                        #endregion
                        foreach (var item in satirTevkifats)
                        {
                            var satir = item;

                            var taxSubTotal = satir.TaxTotal.TaxSubtotals.Where(c => c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu ||
                                                                                c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9017.kodu ||
                                                                                c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9022.kodu).FirstOrDefault();
                            if (taxSubTotal == null && satir.WithholdingTaxTotals != null && satir.WithholdingTaxTotals.Count > 0)
                            {
                                taxSubTotal = satir.WithholdingTaxTotals[0].TaxSubtotals.Where(c => c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu ||
                                                                                c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9017.kodu ||
                                                                                c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9022.kodu).FirstOrDefault();
                            }
                            decimal percent = taxSubTotal == null ? 0 : taxSubTotal.Percent != null ? taxSubTotal.Percent.GetValueOrDefault() : 0;
                            // The (code, percent) pairs are kept distinct in first-seen order, and
                            // a missing percent counts as 0.
                            if (!taxCodeAndPercentList.Where(c => c.Item1 == taxSubTotal.TaxCategory.TaxScheme.TaxTypeCode).Select(c => c.Item2).Contains(percent))
                                taxCodeAndPercentList.Add(new Tuple<string, decimal>(taxSubTotal.TaxCategory.TaxScheme.TaxTypeCode, percent));
                        }
                        for (int a = 0; a < taxCodeAndPercentList.Count; a++)
                        {
                            var vergiKoduVeYuzdesi = taxCodeAndPercentList[a];
                            decimal topMatrah = 0;
                            decimal toplamVergiTutari = 0;
                            foreach (var k in satirTevkifats)
                            {
                                var satir = k;

                                var taxSubTotal = satir.TaxTotal.TaxSubtotals.Where(c => c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu ||
                                                                                c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9017.kodu ||
                                                                                c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9022.kodu).FirstOrDefault();
                                if (taxSubTotal == null && satir.WithholdingTaxTotals != null && satir.WithholdingTaxTotals.Count > 0)
                                {
                                    taxSubTotal = satir.WithholdingTaxTotals[0].TaxSubtotals.Where(c => c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu ||
                                                                                    c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9017.kodu ||
                                                                                    c.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9022.kodu).FirstOrDefault();
                                }
                                // For each pair, the bases and amounts of every matching line's
                                // withholding subtotal are summed, using the same
                                // TaxTotal-then-WithholdingTaxTotals lookup.
                                if (vergiKoduVeYuzdesi.Item1 == taxSubTotal.TaxCategory.TaxScheme.TaxTypeCode && vergiKoduVeYuzdesi.Item2 == taxSubTotal.Percent)
                                {
                                    decimal kdvMatrahi = taxSubTotal.TaxableAmount.Value;
                                    decimal kdvTutari = taxSubTotal.TaxAmount.Value;
                                    topMatrah += kdvMatrahi;
                                    toplamVergiTutari += kdvTutari;
                                }
                            }
                            var taxSub = new TaxSubtotal();
                            taxSub.CalculationSequenceNumeric = a + 1;
                            taxSub.Percent = vergiKoduVeYuzdesi.Item2;
                            taxSub.TaxableAmount = new BaseCurrency() { Value = topMatrah, CurrencyID = paraBirimi };
                            taxSub.TaxAmount = new BaseCurrency() { Value = toplamVergiTutari, CurrencyID = paraBirimi };
                            // A zero percent is marked with the exemption reason "Tevkifat Muaf".
                            // The name comes from tevkifatListesi for the code.
                            taxSub.TaxCategory = new TaxCategory()
                            {
                                TaxExemptionReason = vergiKoduVeYuzdesi.Item2 == 0 ? "Tevkifat Muaf" : null,
                                TaxScheme = new TaxScheme()
                                {
                                    Name = GenelMethodlar.tevkifatListesi.Where(c => c.kodu == vergiKoduVeYuzdesi.Item1).FirstOrDefault().adi,
                                    TaxTypeCode = vergiKoduVeYuzdesi.Item1,
                                }
                            };
                            // Code 9015 groups are collected for TaxTotals[0], and are added only
                            // when TaxTotals exists. All other codes go to the invoice's
                            // WithholdingTaxTotals.
                            if (vergiKoduVeYuzdesi.Item1 == TevkifatTipleri.tevkifat9015.kodu)
                            {
                                tevkifat_9015_DisindakiListesi.Add(taxSub);
                            }
                            else
                            {
                                taxSubTotalListesi.Add(taxSub);
                            }
                        }
                        if (taxSubTotalListesi.Count > 0)
                        {
                            model.WithholdingTaxTotals = new List<TaxTotal>()
                            {
                                new TaxTotal()
                                {
                                    // The withholding total's amount is the header's
                                    // ToplamTevkifat rounded half to even, not the sum of the
                                    // subtotals just built.
                                    TaxAmount = new BaseCurrency()
                                    {
                                        Value = Math.Round((decimal)fatura["ToplamTevkifat"] ,2),
                                        CurrencyID = paraBirimi
                                    },
                                    TaxSubtotals = taxSubTotalListesi
                                }
                            };
                        }
                        if (tevkifat_9015_DisindakiListesi.Count > 0 && model.TaxTotals != null && model.TaxTotals.Count > 0)
                        {
                            model.TaxTotals[0].TaxSubtotals.AddRange(tevkifat_9015_DisindakiListesi);
                        }
                    }
                    #endregion

                    // The monetary totals are written only when OdenecekTutar is non-empty. Every
                    // value is the header figure rounded to 2 decimals half to even; only
                    // TaxExclusiveAmount is derived.
                    if (!string.IsNullOrEmpty(fatura["OdenecekTutar"].ToString()))
                    {
                        model.LegalMonetaryTotal = new MonetaryTotal()
                        {
                            LineExtensionAmount = new BaseCurrency() { Value = Math.Round((decimal)fatura["MalHizmetToplamTutari"], 2), CurrencyID = paraBirimi },
                            AllowanceTotalAmount = new BaseCurrency()
                            {
                                Value = Math.Round((decimal)fatura["ToplamIskonto"], 2),
                                CurrencyID = paraBirimi
                            },
                            TaxInclusiveAmount = new BaseCurrency() { Value = Math.Round((decimal)fatura["VergiDahilToplamTutar"], 2), CurrencyID = paraBirimi },
                            PayableAmount = new BaseCurrency() { Value = Math.Round((decimal)fatura["OdenecekTutar"], 2), CurrencyID = paraBirimi }
                        };

                        if ((decimal)fatura["ToplamArttirim"] > 0)
                        {
                            model.LegalMonetaryTotal.ChargeTotalAmount = new BaseCurrency()
                            {
                                Value = Math.Round((decimal)fatura["ToplamArttirim"], 2),
                                CurrencyID = paraBirimi
                            };
                        }
                        // TaxExclusiveAmount is derived from the totals already set: line total −
                        // allowances + charges. For example, 1000 − 50 + 20 = 970. A missing
                        // charge counts as 0.
                        model.LegalMonetaryTotal.TaxExclusiveAmount = new BaseCurrency()
                        {
                            Value = Math.Round(
                            model.LegalMonetaryTotal.LineExtensionAmount.Value
                            - model.LegalMonetaryTotal.AllowanceTotalAmount.Value
                            + (model.LegalMonetaryTotal.ChargeTotalAmount != null ? model.LegalMonetaryTotal.ChargeTotalAmount.Value : 0M), 2),
                            CurrencyID = paraBirimi
                        };

                    }
                    #endregion
                }
                #endregion

                #region Not
                // Notes are rebuilt in a fixed order: amount in words, optional TRY amount in
                // words, optional rate notes, then Not1 to Not5.
                model.Notes = new List<string>();


                // The first note is "Yalnız " followed by the payable amount in words in the
                // invoice currency. OdenecekTutar is cast directly, so this needs a value in the
                // column.
                BelgeNotEkle(model, "Yalnız " + GenelMethodlar.YaziylaTutar((decimal)fatura["OdenecekTutar"], paraBirimi));
                // The TRY equivalent is payable × rate rounded to 2 decimals: 100 × 32.5 gives
                // 3250.00 in words.
                if (Ayarlar.EfaturaNotAlaninaDovizliFaturalarinTlTutariYazilsin && paraBirimi != "TRY")
                    BelgeNotEkle(model, "Yalnız " + GenelMethodlar.YaziylaTutar(Math.Round((decimal)fatura["OdenecekTutar"] * dovizKur, 2), "TRY"));
                if (Ayarlar.EfaturaFaturaXmllerineDovizKuruEklenecekMi)
                {
                    // Only positive row rates are listed. Because the check at the top allows at
                    // most one distinct rate, at most one "KUR:" note is added.
                    List<decimal> dovizKuruListesi = faturaDetaylari.Where(c => (decimal)c["SatirDovizKuru"] > 0).Select(c => (decimal)c["SatirDovizKuru"]).Distinct().ToList();
                    foreach (var item in dovizKuruListesi)
                    {
                        BelgeNotEkle(model, "KUR: " + item);
                    }
                }

                BelgeNotEkle(model, fatura["Not1"].ToString());
                BelgeNotEkle(model, fatura["Not2"].ToString());
                BelgeNotEkle(model, fatura["Not3"].ToString());
                BelgeNotEkle(model, fatura["Not4"].ToString());
                BelgeNotEkle(model, fatura["Not5"].ToString());

                #endregion



                #region VergiIstisnaMuafiyetKodu

                // Header exemption and export-registration codes are trimmed and passed on only
                // when non-empty.
                if (!string.IsNullOrEmpty(fatura["VergiIstisnaMuafiyetKodu"].ToString().Trim()))
                {
                    VergiIstisnaMuafiyetKoduEkle(model, fatura["VergiIstisnaMuafiyetKodu"].ToString().Trim());
                }
                if (!string.IsNullOrEmpty(fatura["IhracKayitliKod"].ToString().Trim()))
                {
                    IhracKayitliKodEkle(model, fatura["IhracKayitliKod"].ToString().Trim());
                }
                foreach (var detay in faturaDetaylari.Where(c => c["VergiIstisnaMuafiyetKodu"].ToString().Length > 0))
                {
                    // A detail row is matched back to its line by equal amount, item name, unit
                    // price and quantity. FirstOrDefault takes the first match, so identical rows
                    // all map to the first matching line.
                    InvoiceLine fLine = model.InvoiceLines.FirstOrDefault(c =>
                        c.LineExtensionAmount.Value == (decimal)detay["MalHizmetTutari"]
                        && c.Item.Name == detay["MalHizmetAdi"].ToString()
                        && (c.Price.PriceAmount.Value == (decimal)detay["BirimFiyat"] &&
                           (c.InvoicedQuantity.Value == (decimal)detay["MalHizmetMiktar"])));

                    SatirVergiIstisnaMuafiyetKoduEkle(fLine, detay["VergiIstisnaMuafiyetKodu"].ToString());
                }

                #endregion

                #region Test Amaçlı

                // In the test environment, except for export, passenger and SGK invoices, the
                // buyer is rewritten as a company with a fixed VKN. This needs musteri and
                // AccountingCustomerParty to have been set above.
                if (Ayarlar.OrtamTipi == OrtamTipleri.TestSystem && ihracatYolcuBeraberFatura != ihracatKodu && ihracatYolcuBeraberFatura != yolcuBeraberkodu &&
                    model.InvoiceTypeCode != FaturaTipleri.SGK.ToString())
                {
                    #region CustomerParty
                    // The first identification with the VKN or TCKN scheme is taken. Its number
                    // and scheme are overwritten.
                    var aliciKimligi = model.AccountingCustomerParty.Party.PartyIdentification.Where(c => c.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || c.ID.SchemeId == "TCKN").FirstOrDefault();

                    aliciKimligi.ID.Id = "3250566851";
                    aliciKimligi.ID.SchemeId = SchemeIdTipleri.VKN.ToString();

                    // Person is removed and PartyName set to the customer's name, so an
                    // 11-character buyer is written in the 10-character company form.
                    model.AccountingCustomerParty.Party.Person = null;
                    model.AccountingCustomerParty.Party.PartyName = new PartyName() { Name = musteri.Adi };
                    #endregion
                }
                #endregion

                // The model is serialized only after every section above has filled it. The result
                // is both returned through xmlIcerik and tested for emptiness to give the return
                // value.
                xmlIcerik = new FaturaDonusturucu().ModeliXmleCevir(UrunTipleri.eFatura, model, kullaniciTipi);
                return !string.IsNullOrEmpty(xmlIcerik);
            }
            // Reached only when the guard fails; xmlIcerik stays empty and musteri stays null.
            return false;
        }
    }
}
