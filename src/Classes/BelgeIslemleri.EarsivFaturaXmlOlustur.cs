/*
 * Builds an e-archive invoice model from one invoice header DataRow and its detail rows, then
 * passes the filled model to FaturaDonusturucu to produce the XML text. The header is checked
 * first. Then the number, dates, references, seller and buyer parties are set; the buyer step may
 * insert or update the customer record, and both party steps may query the ERP. Each detail row
 * then becomes one invoice line with its discounts, increase and taxes. Invoice-level allowances,
 * VAT and other-tax groups, withholding totals, monetary totals and notes are derived afterwards
 * from the header and from the finished lines, so the line pass has to complete before any of
 * them. The method reads instance state of the partial class (firma, belgeyiGoster, dovizKodlari,
 * birimKodlari, lanraVoEnt), overwrites the musteri field, and can advance the counter of the
 * series object it is given.
 */
using selveLin.Tools;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Web.Services;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        /// <summary>
        /// Fills the e-archive model from the invoice header row and its detail rows, then
        /// serializes it. The invoice number comes from faturaNumarasi first, then the series or
        /// passive record, then the row. When the series path is used and the document is not only
        /// being previewed, the counter is advanced.
        /// </summary>
        public bool eArsivFaturaXmlOlustur(Invoice model, DataRow fatura, List<DataRow> faturaDetaylari, string xslt, Tools.eF_Urun_Serileri faturaSeri, out string xmlIcerik, selveLin.Tools.eF_Gonderilen_Faturalar pasifFatura, string faturaNumarasi = "")
        {
            // The header exchange rate, read once after validation. It feeds the pricing rate
            // element for foreign-currency documents and the optional TRY amount-in-words note
            // near the end.
            decimal dovizKuru;
            FaturaTipleri ettn_faturaTipi;
            DateTime faturaTarihi;
            // These two lists are reused by both waybill branches. Each holds one comma-split
            // text, and the two are read pairwise by index.
            List<string> irsaliyeNumaralari, irsaliyeTarihleri;
            List<string> detayIrsaliyeNumaralari;
            string vknTckn, musteriKodu;
            // Loop index for the header-level waybill fallback only.
            int si;
            // Running number for the tax rows returned by the ERP query, so that they are numbered
            // 1, 2, 3 in the order returned.
            int sayac;
            // The out parameter must be set on every path. The empty string is what callers
            // receive whenever the method returns false or throws before serialization.
            xmlIcerik = string.Empty;
            // The customer field is cleared first so a failure or empty input does not leave the
            // previous invoice's customer in place.
            musteri = null;
            // Every later step reads named columns from these rows. A column missing from the
            // row's table makes the DataRow indexer throw, so the rows must carry every column
            // referenced below, even ones that are empty.
            if (fatura != null && faturaDetaylari != null && faturaDetaylari.Count > 0)
            {
                #region topluSeriIslem
                // VAT-inclusive prices and excise cannot be combined on one invoice, and an
                // invoice with both is rejected.
                if ((bool)fatura["KdvDahilMi"] && (decimal)fatura["ToplamOtv"] > 0) throw new Exception("KdvDahil fiyat ve ötv aynı faturada olamaz!");
                // All detail rows must share one exchange rate. The header rate is used later for
                // the rate element and the TRY note.
                if (faturaDetaylari.Select(r => (decimal)r["SatirDovizKuru"]).Distinct().Count() > 1) throw new Exception("Faturada bir tane döviz kuru olmalı!");
                #endregion
                // The ETTN becomes the document UUID, so it must be present before anything is
                // built.
                if (string.IsNullOrEmpty(fatura["EttnNumarasi"].ToString())) throw new Exception("Ettn numarası boş olamaz!");
                // The (decimal) casts here and throughout unbox the stored value. The column must
                // therefore hold a decimal; a DBNull or another numeric type throws
                // InvalidCastException instead of converting.
                dovizKuru = (decimal)fatura["DovizKuru"];
                #region Senaryolar
                // The profile is fixed for this method regardless of the row. The HKS check
                // further down compares against this value.
                model.ProfileID = eArsivSenaryolari.EARSIVFATURA.ToString();
                #endregion
                #region Fatura tipi
                // With an empty FaturaTipi the type code is left as the model had it, and the
                // special-base checks in the line loop compare against that value.
                if (!string.IsNullOrEmpty(fatura["FaturaTipi"].ToString()))
                {
                    // An unknown type name leaves InvoiceTypeCode unset, so the model default
                    // applies.
                    ettn_faturaTipi = FaturaTipleri.eArsivListe.Where(r => r.Adi() == fatura["FaturaTipi"].ToString()).FirstOrDefault();
                    // An entry whose name is empty is treated the same as no match, so
                    // InvoiceTypeCode is not overwritten.
                    if (ettn_faturaTipi != null && ettn_faturaTipi.Adi().Length > 0)
                    {
                        // The type code is the entry's Adi() text. The same text form is compared
                        // with FaturaTipleri.OZELMATRAH.Adi() when each line decides whether to
                        // write its VAT block.
                        model.InvoiceTypeCode = ettn_faturaTipi.Adi();
                    }
                }
                #endregion
                #region Fatura numarasi 
                // A caller-supplied number wins outright, and on this path the series object is
                // neither read nor advanced.
                if (!string.IsNullOrEmpty(faturaNumarasi)) //DIGER PROGRAMLARDAN GONDERILIYOR ISE
                {
                    // Used exactly as given, with no case change or padding.
                    model.ID = faturaNumarasi;
                }
                else if (!string.IsNullOrEmpty(fatura["FaturaNumarasi"].ToString()))
                {
                    // Series numbering happens only when the row's own FaturaNumarasi is
                    // non-empty. With an empty column and no faturaNumarasi argument, model.ID
                    // keeps whatever value the model already had, and the XSLT reference and
                    // filename below use that value.
                    if (faturaSeri != null)//FATURA XML XSLT URETILIYOR IKEN
                    {
                        // This check is only reached with a series present, so a passive record
                        // without a series falls through to the row's number instead.
                        if (pasifFatura != null)
                        {
                            // A passive invoice reuses its stored number. Setting the series to
                            // null here keeps the counter from advancing.
                            faturaSeri = null;
                            // The stored number is taken verbatim, so its format may differ from
                            // the prefix, year and padded counter form used for new numbers.
                            model.ID = pasifFatura.Fatura_Numarasi;
                        }
                        else
                        {
                            // Number is the upper-cased prefix in the invariant English culture,
                            // then the year, then the counter padded to 9 digits. Example: prefix
                            // "abc", year 2024, counter 17 gives "ABC2024000000017". Upper-casing
                            // with en-US avoids the Turkish dotless-i mapping.
                            model.ID = faturaSeri.On_Ek.ToUpper(new System.Globalization.CultureInfo("en-US")) + faturaSeri.Yil + faturaSeri.Sayac.ToString().PadLeft(9, '0');
                            // In preview mode the counter is not advanced, so the same number
                            // comes out again on the real send.
                            if (!belgeyiGoster)
                                faturaSeri.Sayac++;
                        }
                    }
                    else
                        model.ID = fatura["FaturaNumarasi"].ToString();
                }
                #endregion
                #region Fatura tarihi
                // An empty date column leaves both IssueDate and IssueTime unset, and the
                // FATURAKODLIST reference below then copies the unset IssueDate.
                if (!string.IsNullOrEmpty(fatura["FaturaTarihi"].ToString()))
                {
                    // The column must hold a DateTime value; text is not parsed here.
                    faturaTarihi = ((DateTime)fatura["FaturaTarihi"]);
                    // IssueDate uses the short date format. The same string is reused as the date
                    // of the FATURAKODLIST reference.
                    model.IssueDate = faturaTarihi.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                    // A time is written only when the date has a time part; midnight values get a
                    // date only.
                    if (faturaTarihi.Hour > 0 || faturaTarihi.Minute > 0 || faturaTarihi.Second > 0)
                        model.IssueTime = faturaTarihi.ToString(TarihFormatlari.DateTimeGIBFormatTime);
                }
                #endregion
                #region İrsaliye numarası 
                // Waybill references come from the detail rows first and fall back to the header
                // fields only when no line has one.
                detayIrsaliyeNumaralari = faturaDetaylari.Where(r => !string.IsNullOrEmpty(r["IrsaliyeNumarasi"].ToString())).
                  Select(r => r["IrsaliyeNumarasi"].ToString()).Distinct().ToList();
                // ToList never yields null, so in practice the branch is chosen by the count. One
                // non-empty line value is enough to ignore the header waybill fields completely.
                if (detayIrsaliyeNumaralari != null && detayIrsaliyeNumaralari.Count > 0)
                {
                    // A fresh list is created, so any waybill references already on the model are
                    // replaced.
                    model.DespatchDocumentReferences = new List<DocumentReference>();
                    // The loop runs once per distinct raw text, not per waybill. Example: lines
                    // holding "A1,A2", "A1,A2" and "B1" give two distinct values and three
                    // references, A1, A2 and B1. Because the texts are compared whole, "A1" on one
                    // line and "A1,A2" on another are different values, and A1 is then written
                    // twice.
                    for (int i = 0; i < detayIrsaliyeNumaralari.Count; i++)
                    {
                        // One line value can hold several comma-separated numbers. The dates of
                        // the first matching row are split the same way and paired by position, so
                        // both lists must have the same length.
                        irsaliyeNumaralari = faturaDetaylari.Where(r => r["IrsaliyeNumarasi"].ToString() == detayIrsaliyeNumaralari[i]).Select(r => r["IrsaliyeNumarasi"].ToString()).FirstOrDefault().Split(',').ToList();
                        // Only the first row with this exact number text supplies the dates, so
                        // other rows with the same numbers but different dates are ignored.
                        irsaliyeTarihleri = faturaDetaylari.Where(r => r["IrsaliyeNumarasi"].ToString() == detayIrsaliyeNumaralari[i]).Select(r => r["IrsaliyeTarihi"].ToString()).FirstOrDefault().Split(',').ToList();
                        // The date list is indexed with the number list's positions. A shorter
                        // date text makes the indexer throw.
                        for (int j = 0; j < irsaliyeNumaralari.Count; j++)
                        {
                            // Convert.ToDateTime parses each date piece with the current culture,
                            // so the date text must use the machine's date order. The result is
                            // then written in the short date format.
                            model.DespatchDocumentReferences.Add(new DocumentReference() { ID = new CombineId() { Id = irsaliyeNumaralari[j] }, IssueDate = Convert.ToDateTime(irsaliyeTarihleri[j]).ToString(TarihFormatlari.DateTimeGIBFormatShort) });
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(fatura["IrsaliyeNumarasi"].ToString()) && !string.IsNullOrEmpty(fatura["IrsaliyeTarihi"].ToString()))
                {
                    // The header fallback also starts a new list. It is used only when both the
                    // number and date columns are non-empty.
                    model.DespatchDocumentReferences = new List<DocumentReference>();
                    // The same comma rule applies as for lines. Example: "I1,I2" with two
                    // comma-separated dates gives two references paired by position.
                    irsaliyeNumaralari = fatura["IrsaliyeNumarasi"].ToString().Split(',').ToList();
                    irsaliyeTarihleri = fatura["IrsaliyeTarihi"].ToString().Split(',').ToList();
                    // The loop is bounded by the number list. Extra dates are ignored and too few
                    // dates throw.
                    for (si = 0; si < irsaliyeNumaralari.Count; si++)
                    {
                        // The reference is built the same way as in the detail branch, with the
                        // date parsed under the current culture.
                        model.DespatchDocumentReferences.Add(new DocumentReference() { ID = new CombineId() { Id = irsaliyeNumaralari[si] }, IssueDate = Convert.ToDateTime(irsaliyeTarihleri[si]).ToString(TarihFormatlari.DateTimeGIBFormatShort) });
                    }
                }
                #endregion
                #region Sipariş Alanı
                // An order reference needs both the number and the date; either one alone is
                // dropped.
                if (!string.IsNullOrEmpty(fatura["SiparisNumarasi"].ToString()) && !string.IsNullOrEmpty(fatura["SiparisTarihi"].ToString()))
                {
                    // Unlike the waybill dates, the order date must already be stored as a
                    // DateTime.
                    DateTime siparisTarihi = ((DateTime)fatura["SiparisTarihi"]);
                    // Only the date part is written, in the short format.
                    model.OrderReference = new OrderReference() { ID = new CombineId() { Id = fatura["SiparisNumarasi"].ToString() }, IssueDate = siparisTarihi.ToString(TarihFormatlari.DateTimeGIBFormatShort) };
                }
                #endregion
                #region Ödeme alanı
                // The due date alone triggers payment means. The payment code is copied as it is,
                // even when empty.
                if (!string.IsNullOrEmpty(fatura["VadeTarihi"].ToString()))
                {
                    // Unboxed directly, so the column must hold a DateTime.
                    DateTime vadeTarihi = ((DateTime)fatura["VadeTarihi"]);
                    string odemeSekli = fatura["OdemeSekliKodu"].ToString();
                    // One PaymentMeans entry is written, replacing any list on the model.
                    model.PaymentMeans = new List<PaymentMeans> { new PaymentMeans() { PaymentDueDate = vadeTarihi.ToString(TarihFormatlari.DateTimeGIBFormatShort), PaymentMeansCode = odemeSekli } };
                }
                #endregion
                #region Para birimi
                // The raw ParaBirimi text is mapped through the loaded currency code table. This
                // mapped value, not the raw column, is the CurrencyID on every amount and is what
                // gets compared with "TRY" below.
                string parabirimi = GenelMethodlar.DovizKodunuGetir(dovizKodlari, SafeVar.GetString(fatura["ParaBirimi"]));
                #endregion
                #region HKS masraf bilgileri
                // This is compared against the e-invoice HKS scenario, but the profile was just
                // set to the e-archive scenario, so in practice only the HKS invoice types enable
                // the expense allowances.
                if (model.ProfileID == eFaturaSenaryolari.HKS.ToString() || model.InvoiceTypeCode == FaturaTipleri.HKSKOMISYONCU.ToString() || model.InvoiceTypeCode == FaturaTipleri.HKSSATIS.ToString())
                {
                    // The expense text is read only for the HKS invoice types; other types never
                    // look at this column.
                    string hksMasrafBilgileri = fatura["HksMasrafBilgileri"].ToString();
                    // An empty expense text leaves AllowanceCharges as the model had it.
                    if (!string.IsNullOrEmpty(hksMasrafBilgileri))
                    {
                        // Expenses are '#'-separated records of "reason|rate|amount". The amount
                        // is parsed with the current culture.
                        string[] masraflar = hksMasrafBilgileri.Split('#');

                        // Header discounts and increases added later are appended to this list, so
                        // HKS expense entries come first.
                        model.AllowanceCharges = new List<AllowanceCharge>();

                        // Each record produces one allowance, even an empty trailing record. An
                        // empty record has fewer than three parts and makes the indexing throw.
                        foreach (string masraf in masraflar)
                        {
                            // Example: "Komisyon|8|80" gives reason "Komisyon", factor "8" and
                            // amount 80. The rate part is passed on as text, unchanged, while the
                            // amount must parse as a decimal.
                            string[] masrafBilgileri = masraf.Split('|');
                            // Every expense is written as an allowance (ChargeIndicator false),
                            // with the mapped currency code and no base amount.
                            model.AllowanceCharges.Add(new AllowanceCharge
                            {
                                ChargeIndicator = false, // DOĞRU
                                AllowanceChargeReason = masrafBilgileri[0],
                                MultiplierFactorNumeric = masrafBilgileri[1],
                                Amount = new BaseCurrency()
                                {
                                    Value = Convert.ToDecimal(masrafBilgileri[2]),
                                    CurrencyID = parabirimi
                                }

                            });

                        }
                    }
                }
                #endregion
                #region ek doc referance
                // The first extra reference always embeds the XSLT under the document number,
                // dated now, and is named after the number with an .xslt extension.
                model.AdditionalDocumentReferences = new List<DocumentReference>
                {
                    new DocumentReference() { ID = new CombineId() { Id = model.ID },IssueDate=DateTime.Now.ToString(TarihFormatlari.DateTimeGIBFormatShort), DocumentType="XSLT",Attachment = new Attachment
                    {
                        EmbeddedDocumentBinaryObject = new EmbeddedDocumentBinaryObject()
                        {
                            CharacterSetCode = "UTF-8",
                            EncodingCode = "Base64",
                            Filename = model.ID + ".xslt",
                            MimeCode = "application/xml",
                            Name = xslt
                        }
                    }}
                };
                // A non-empty FaturaKodList adds a second reference whose ID is the raw column
                // text, so several codes in the column stay in one ID.
                if (!string.IsNullOrEmpty(fatura["FaturaKodList"].ToString()))
                {
                    // Its date is the invoice IssueDate string, which is unset when the header
                    // date is empty.
                    model.AdditionalDocumentReferences.Add(new DocumentReference() { ID = new CombineId() { Id = fatura["FaturaKodList"].ToString() }, IssueDate = model.IssueDate, DocumentTypeCode = "FATURAKODLIST" });
                }

                #endregion
                #region para birimi
                // The mapped code becomes the document currency. The TRY check and the TRY note
                // both rely on this value.
                model.DocumentCurrencyCode = new DocumentCurrencyCode { Name = parabirimi };
                #endregion
                #region doviz kuru
                // TRY documents have no rate element. Parsing failures are swallowed, so the
                // document is built without a rate.
                if (model.DocumentCurrencyCode.Name != "TRY")
                {
                    // The try covers only building the rate element; errors elsewhere in the
                    // method still propagate.
                    try
                    {
                        // decimal.ToString uses the current culture, so the text holds either a
                        // comma or a dot depending on the machine.
                        string dovizKuruMetni = dovizKuru.ToString();
                        // The decimal separator is chosen from whatever the rate text contains, so
                        // the parse works under either culture.
                        model.PricingExchangeRate = new ExchangeRate { CalculationRate = double.Parse(dovizKuruMetni, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = dovizKuruMetni.Contains(",") ? "," : "." }), SourceCurrencyCode = model.DocumentCurrencyCode.Name, TargetCurrencyCode = "TRY" };
                    }
                    catch { }
                }
                #endregion
                #region ettn
                // The UUID is the ETTN text checked non-empty at the start.
                model.UUID = fatura["EttnNumarasi"].ToString();
                #endregion
                #region Firma
                // vknTckn first holds the seller's identifier and is reassigned to the buyer's
                // further down, so every seller-side length check must run before that
                // reassignment.
                vknTckn = firma.Vkn_Tckn;
                if (firma != null)
                {
                    #region firma
                    // Empty seller address and contact texts are turned into null rather than
                    // passed on as empty strings. The country carries only a name and no
                    // identification code, unlike the buyer's.
                    model.AccountingSupplierParty = new SupplierParty
                    {
                        Party = new Party
                        {
                            PartyIdentification = new List<PartyIdentification>
                                {
                                    new PartyIdentification(){ ID = new CombineId() { Id = vknTckn,SchemeId = vknTckn.Length == 10 ? "VKN" : "TCKN" } }
                                },
                            PostalAddress = new Address
                            {
                                StreetName = !string.IsNullOrEmpty(firma.eF_Adresler.Cadde_Sokak) ? firma.eF_Adresler.Cadde_Sokak : null,
                                BuildingName = !string.IsNullOrEmpty(firma.eF_Adresler.Bina_Adi) ? firma.eF_Adresler.Bina_Adi : null,
                                BuildingNumber = !string.IsNullOrEmpty(firma.eF_Adresler.Bina_Numarasi) ? firma.eF_Adresler.Bina_Numarasi : null,
                                Room = !string.IsNullOrEmpty(firma.eF_Adresler.Kapi_Numarasi) ? firma.eF_Adresler.Kapi_Numarasi : null,
                                CitySubdivisionName = !string.IsNullOrEmpty(firma.eF_Adresler.Mahalle_Semt_Ilce) ? firma.eF_Adresler.Mahalle_Semt_Ilce : null,
                                CityName = !string.IsNullOrEmpty(firma.eF_Adresler.Sehir_Adi) ? firma.eF_Adresler.Sehir_Adi : null,
                                Region = !string.IsNullOrEmpty(firma.eF_Adresler.Kasaba_Koy) ? firma.eF_Adresler.Kasaba_Koy : null,
                                PostalZone = !string.IsNullOrEmpty(firma.eF_Adresler.Posta_Kodu) ? firma.eF_Adresler.Posta_Kodu : null,
                                Country = new Country { Name = firma.eF_Adresler.Ulke_Adi }
                            },
                            Contact = new Contact
                            {
                                Telephone = !string.IsNullOrEmpty(firma.eF_Adresler.Telefon_Numarasi) ? firma.eF_Adresler.Telefon_Numarasi : null,
                                Telefax = !string.IsNullOrEmpty(firma.eF_Adresler.Fax_Numarasi) ? firma.eF_Adresler.Fax_Numarasi : null,
                                ElectronicMail = !string.IsNullOrEmpty(firma.E_Posta) ? firma.E_Posta : null
                            },
                            PartyTaxScheme = new PartyTaxScheme
                            {
                                TaxScheme = new TaxScheme { Name = firma.Vergi_Dairesi }
                            },

                            WebSiteURI = firma.Web_Sitesi
                        }
                    };
                    // A 10-digit identifier gets a party name and an 11-digit one a person. Any
                    // other length gets neither, yet is still tagged with the "TCKN" scheme by the
                    // ternary above.
                    if (vknTckn.Length == 10)
                    {
                        model.AccountingSupplierParty.Party.PartyName = new PartyName { Name = firma.Unvan };
                    }
                    else if (vknTckn.Length == 11)
                    {
                        // For an 11-digit seller ID, the title is split at its last space:
                        // everything before it is the first name, the last word the family name.
                        int index = firma.Unvan.LastIndexOf(' ');
                        // Example: "Ali Veli Yilmaz" gives first name "Ali Veli" and family name
                        // "Yilmaz". A title with no space gives an empty first name and the whole
                        // title as the family name, unlike the buyer side, which throws.
                        model.AccountingSupplierParty.Party.Person = new Person
                        {
                            FirstName = index < 0 ? String.Empty : firma.Unvan.Substring(0, index),
                            FamilyName = firma.Unvan.Substring(index + 1)
                        };
                    }
                    // Extra seller identifiers are appended after the tax identifier, in this
                    // order: trade registry, MERSIS, then the seller-side customer number from the
                    // row.
                    if (!string.IsNullOrEmpty(firma.Ticaret_Sicil_Numarasi))
                    {
                        model.AccountingSupplierParty.Party.PartyIdentification.Add
                            (new PartyIdentification() { ID = new CombineId() { Id = firma.Ticaret_Sicil_Numarasi, SchemeId = SchemeIdTipleri.TICARETSICILNO.ToString() } });
                    }
                    if (!string.IsNullOrEmpty(firma.Mersis_Numarasi))
                    {
                        model.AccountingSupplierParty.Party.PartyIdentification.Add
                            (new PartyIdentification() { ID = new CombineId() { Id = firma.Mersis_Numarasi, SchemeId = SchemeIdTipleri.MERSISNO.ToString() } });
                    }
                    // This customer number comes from the invoice row, not from firma, so it can
                    // differ per invoice.
                    if (!string.IsNullOrEmpty(fatura["SaticiMusteriNumarasi"].ToString()))
                    {
                        model.AccountingSupplierParty.Party.PartyIdentification.Add
                            (new PartyIdentification() { ID = new CombineId() { Id = fatura["SaticiMusteriNumarasi"].ToString(), SchemeId = SchemeIdTipleri.MUSTERINO.ToString() } });
                    }
                    #endregion
                    #region firma Sube
                    // Branch details come from the ERP only when the row asks for it. Only the
                    // first returned row is used, and the country is always Türkiye.
                    if ((bool)fatura["ErpdenFirmaSubeBilgisiCekilecekMi"])
                    {
                        // The query text comes from settings. Its placeholders are filled by plain
                        // string replacement, so the ERP invoice id is inserted as text into the
                        // SQL.
                        string sorgu = Ayarlar.EarsivErpFirmaSubeSorgusu;
                        // The same connection settings and list type are used for the branch query
                        // and for the ERP tax query further down.
                        var db = new DBHelper
                        {
                            belgeListesiTipi = ListeTipleri.EarsivErpListe,
                            baglantiTipi = Ayarlar.EarsivErpBaglantiTipi,
                            connectionString = Ayarlar.ErpEarsivSQLConnectionString(),
                            sorgu = sorgu.Replace("#FirmaKodu#", Ayarlar.EarsivFirmaKodu).Replace("#DonemKodu#", Ayarlar.EarsivDonemKodu)
                            .Replace("#ErpFaturaId#", fatura["ErpFaturaId"].ToString())
                        };
                        // A null result or an empty table simply leaves AgentParty unset.
                        DataTable tb = db.DataTableGetir();

                        if (tb != null && tb.Rows.Count > 0)
                        {
                            // Rows after the first are ignored.
                            DataRow row = tb.Rows[0];

                            // Branch values are copied as they are, without the empty-to-null
                            // mapping used for the seller, so empty columns become empty strings.
                            model.AccountingSupplierParty.Party.AgentParty = new Party
                            {
                                PartyName = new PartyName { Name = row["SubeAdi"].ToString() },
                                PartyIdentification = new List<PartyIdentification>
                                {
                                    new PartyIdentification{ ID = new CombineId() { Id = row["SubeVknTckn"].ToString(),SchemeId = row["SubeVknTckn"].ToString().Length == 10 ? "VKN" : "TCKN" } }
                                },
                                PostalAddress = new Address()
                                {
                                    StreetName = row["SubeCaddeSokak"].ToString(),
                                    BuildingName = row["SubeBinaAdi"].ToString(),
                                    BuildingNumber = row["SubeBinaNumarasi"].ToString(),
                                    CitySubdivisionName = row["SubeMahalleSemtIlce"].ToString(),
                                    CityName = row["SubeSehir"].ToString(),
                                    PostalZone = row["SubePostaKodu"].ToString(),
                                    Country = new Country { Name = "Türkiye" }
                                },
                                Contact = new Contact()
                                {
                                    Telephone = row["SubeTelefonNumarasi"].ToString(),
                                    Telefax = row["SubeFaksNumarasi"].ToString(),
                                    ElectronicMail = row["SubeEposta"].ToString()
                                },
                                PartyTaxScheme = new PartyTaxScheme()
                                {
                                    TaxScheme = new TaxScheme { Name = row["SubeVergiDairesi"].ToString() }
                                }
                            };
                            // Branch customer and dealer numbers are added only when present,
                            // after the branch tax identifier.
                            if (!string.IsNullOrEmpty(row["SubeMusteriNumarasi"].ToString()))
                            {
                                model.AccountingSupplierParty.Party.AgentParty.PartyIdentification.Add(
                                    new PartyIdentification { ID = new CombineId() { Id = row["SubeMusteriNumarasi"].ToString(), SchemeId = SchemeIdTipleri.MUSTERINO.ToString() } }
                                    );
                            }
                            // The dealer number uses the BAYINO scheme, like the buyer's dealer
                            // number below.
                            if (!string.IsNullOrEmpty(row["SubeBayiNumarasi"].ToString()))
                            {
                                model.AccountingSupplierParty.Party.AgentParty.PartyIdentification.Add(
                                    new PartyIdentification() { ID = new CombineId() { Id = row["SubeBayiNumarasi"].ToString(), SchemeId = SchemeIdTipleri.BAYINO.ToString() } }
                                    );
                            }
                        }

                    }
                    #endregion
                }
                #endregion
                #region Musteri
                // From here on vknTckn is the buyer's identifier. It drives the customer lookup,
                // the scheme choice and the name or person split.
                vknTckn = fatura["VknTckn"].ToString();
                // An empty customer code means the lookup matches on identifier and label type
                // only.
                musteriKodu = fatura["MusteriKodu"].ToString();
                // Placeholder identifiers made of repeated 0, 1 or 2 never match a saved customer.
                // The customer code narrows the match only when given, and a missing match leads
                // to an insert instead of an update.
                musteri = lanraVoEnt.eF_Firma_Musterileri.Where(c => c.Belge_Tipi_Id == (int)BelgeTipleri.Fatura && vknTckn != "11111111111" && vknTckn != "1111111111"
                && vknTckn != "00000000000" && vknTckn != "0000000000" && vknTckn != "22222222222" && vknTckn != "2222222222" &&
                c.Vkn_Tckn == vknTckn && c.Etiket_Tipi == (int)EtiketTipleri.Alici && (!string.IsNullOrEmpty(musteriKodu) ? c.Musteri_Kodu == musteriKodu : true)).FirstOrDefault();
                #region musteri ekle
                // The customer record is inserted or updated from the row before it is used. A
                // null result leaves the buyer party off the document.
                musteri = MusteriEkleYadaGuncelle(musteri == null ? "Insert" : "Update", fatura, "Fatura");
                // When the insert or update yields no record, the whole buyer party is left off
                // while building continues.
                if (musteri != null)
                {
                    // The country is matched by name, then by code, ignoring case. When neither
                    // matches, TR and Türkiye are used.
                    Ulke ulke = GenelMethodlar.ulkeListesi.FirstOrDefault(r => r.adi.ToLower() == musteri.eF_Adresler.Ulke_Adi.ToLower());
                    // The second lookup compares country codes against the stored country name.
                    // Example: a customer stored with "DE" in Ulke_Adi matches by code when no
                    // country is named "de".
                    if (ulke == null) ulke = GenelMethodlar.ulkeListesi.FirstOrDefault(r => r.kodu.ToLower() == musteri.eF_Adresler.Ulke_Adi.ToLower());
                    // Buyer address and contact values are copied as they are, with no
                    // empty-to-null mapping. The buyer identifier uses the same 10-digit VKN,
                    // otherwise TCKN, rule as the seller.
                    model.AccountingCustomerParty = new CustomerParty
                    {
                        Party = new Party
                        {
                            PartyIdentification = new List<PartyIdentification>
                                {
                                    new PartyIdentification { ID = new CombineId() { Id = vknTckn ,SchemeId = vknTckn.Length == 10 ? "VKN" : "TCKN" }}
                                },
                            PostalAddress = new Address
                            {
                                StreetName = musteri.eF_Adresler.Cadde_Sokak,
                                BuildingName = musteri.eF_Adresler.Bina_Adi,
                                BuildingNumber = musteri.eF_Adresler.Bina_Numarasi,
                                CitySubdivisionName = musteri.eF_Adresler.Mahalle_Semt_Ilce,
                                CityName = musteri.eF_Adresler.Sehir_Adi,
                                PostalZone = musteri.eF_Adresler.Posta_Kodu,
                                Country = new Country { IdentificationCode = ulke != null ? ulke.kodu : "TR", Name = ulke != null ? ulke.adi : "Türkiye" }
                            },
                            Contact = new Contact
                            {
                                Telephone = musteri.eF_Adresler.Telefon_Numarasi,
                                Telefax = musteri.eF_Adresler.Fax_Numarasi,
                                ElectronicMail = musteri.E_Posta
                            },
                            PartyTaxScheme = new PartyTaxScheme
                            {
                                TaxScheme = new TaxScheme { Name = musteri.Vergi_Dairesi }
                            }
                        }
                    };
                    // As for the seller, a 10-digit identifier gets a party name, an 11-digit one
                    // a person, and other lengths get neither.
                    if (vknTckn.Length == 10)
                    {
                        model.AccountingCustomerParty.Party.PartyName = new PartyName { Name = musteri.Adi };
                    }
                    else if (vknTckn.Length == 11)
                    {
                        // The last space splits the name, so "Ayse Nur Kaya" gives first name
                        // "Ayse Nur" and family name "Kaya".
                        int index = musteri.Adi.LastIndexOf(' ');
                        // A personal customer name must contain a space so that first and family
                        // name can be split.
                        if (index < 0)
                        {
                            // Example: a customer named "Ayse" with an 11-digit identifier stops
                            // the whole invoice with this message.
                            throw new Exception("Adı ve soyadı arasında boşluk olmalıdır! [ " + musteri.Adi + " ]");
                        }
                        model.AccountingCustomerParty.Party.Person = new Person
                        {
                            FirstName = musteri.Adi.Substring(0, index),
                            FamilyName = musteri.Adi.Substring(index + 1)
                        };
                    }                     
                    // Dealer and customer numbers from the invoice row are appended after the
                    // buyer tax identifier, in that order.
                    if (!string.IsNullOrEmpty(fatura["BayiNumarasi"].ToString()))
                    {
                        model.AccountingCustomerParty.Party.PartyIdentification.Add
                            (new PartyIdentification() { ID = new CombineId() { Id = fatura["BayiNumarasi"].ToString(), SchemeId = SchemeIdTipleri.BAYINO.ToString() } });
                    }
                    if (!string.IsNullOrEmpty(fatura["MusteriNumarasi"].ToString()))
                    {
                        model.AccountingCustomerParty.Party.PartyIdentification.Add
                            (new PartyIdentification() { ID = new CombineId() { Id = fatura["MusteriNumarasi"].ToString(), SchemeId = SchemeIdTipleri.MUSTERINO.ToString() } });
                    }
                }
                #endregion
                #endregion

                #region Satırlar
                // The line count is set from the detail rows before the lines are built, so it
                // always equals the number of InvoiceLines added.
                model.LineCountNumeric = faturaDetaylari.Count;
                // The guard at the top already requires at least one detail row, so this always
                // holds here.
                if (faturaDetaylari.Count > 0)
                {
                    // The invoice-level discount rates and amounts are read from the first line
                    // only. They are assumed to be the same on every line.
                    double faturaIskontoOrani1 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani1"].ToString());
                    double faturaIskontoOrani2 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani2"].ToString());
                    double faturaIskontoOrani3 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani3"].ToString());
                    double faturaIskontoOrani4 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani4"].ToString());
                    double faturaIskontoOrani5 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani5"].ToString());
                    double faturaIskontoOrani6 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani6"].ToString());
                    // The six invoice-level amounts from the first line are unboxed here. The
                    // header allowances further down sum the same columns over all lines instead.
                    decimal faturaIskontoTutari1 = (decimal)faturaDetaylari[0]["FaturaAltiIskontoTutari1"];
                    decimal faturaIskontoTutari2 = (decimal)faturaDetaylari[0]["FaturaAltiIskontoTutari2"];
                    decimal faturaIskontoTutari3 = (decimal)faturaDetaylari[0]["FaturaAltiIskontoTutari3"];
                    decimal faturaIskontoTutari4 = (decimal)faturaDetaylari[0]["FaturaAltiIskontoTutari4"];
                    decimal faturaIskontoTutari5 = (decimal)faturaDetaylari[0]["FaturaAltiIskontoTutari5"];
                    decimal faturaIskontoTutari6 = (decimal)faturaDetaylari[0]["FaturaAltiIskontoTutari6"];
                    // Line numbers start at 1 and increase once per detail row. They become the
                    // line IDs that the exemption step at the end matches against SiraNo.
                    int siraNo = 0;

                    // A new line list is started, so any lines already on the model are discarded.
                    model.InvoiceLines = new List<InvoiceLine>();



                    // Lines are built in the order of the list, and that order fixes their IDs and
                    // the first-seen order of tax percents.
                    foreach (DataRow detay in faturaDetaylari)
                    {
                        #region sira_no
                        // Incremented before use, so the first line gets ID "1".
                        siraNo++;
                        #endregion

                        #region birim kodu
                        // The ERP unit is mapped to a standard unit code through the loaded code
                        // table.
                        string gs1_birimKodu = GenelMethodlar.BirimKodunuGetir(birimKodlari, SafeVar.GetString(detay["BirimKodu"]));
                        #endregion

                        #region satir bilgisi
                        // LineExtensionAmount is the stored goods amount, not recomputed from
                        // quantity and price. Quantity, unit price and amount must all be decimal
                        // columns.
                        InvoiceLine satir = new InvoiceLine
                        {
                            ID = new CombineId() { Id = siraNo.ToString() },
                            Item = new Item { Name = detay["MalHizmetAdi"].ToString() },
                            InvoicedQuantity = new BaseUnit { Value = (decimal)detay["MalHizmetMiktar"], UnitCode = gs1_birimKodu },
                            Price = new Price
                            {
                                PriceAmount = new BaseCurrency { Value = (decimal)detay["BirimFiyat"], CurrencyID = parabirimi }
                            },
                            LineExtensionAmount = new BaseCurrency { Value = (decimal)detay["MalHizmetTutari"], CurrencyID = parabirimi }
                        };
                        // Line notes are split only on line breaks. Example: "a\r\n  \r\nb " gives
                        // the notes "a" and "b".
                        if (!string.IsNullOrEmpty(detay["SatirNotu"].ToString()))
                        {
                            // This list can still be replaced by the discount note when note mode
                            // is on.
                            satir.Notes = new List<string>();
                            string[] satirNotlari =
                            detay["SatirNotu"].ToString().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

                            // Blank note lines are dropped and the rest are trimmed.
                            foreach (string satirNot in satirNotlari.Where(r => r.Trim().Length > 0))
                            {
                                satir.Notes.Add(satirNot.Trim());
                            }

                        }
                        // The description is copied whole, without splitting or trimming.
                        if (!string.IsNullOrEmpty(detay["SatirAciklamasi"].ToString()))
                        {
                            satir.Item.Description = detay["SatirAciklamasi"].ToString();

                        }
                        // Seller, manufacturer and buyer item identifiers are each set only when
                        // their column is non-empty, and each carries one ID with no scheme.
                        if (!string.IsNullOrEmpty(detay["SaticiSatirAciklamasi"].ToString()))
                        {
                            satir.Item.SellersItemIdentification = new ItemIdentification { ID = new CombineId() { Id = detay["SaticiSatirAciklamasi"].ToString() } };
                        }
                        if (!string.IsNullOrEmpty(detay["UreticiSatirAciklamasi"].ToString()))
                        {
                            satir.Item.ManufacturersItemIdentification = new ItemIdentification { ID = new CombineId() { Id = detay["UreticiSatirAciklamasi"].ToString() } };
                        }
                        if (!string.IsNullOrEmpty(detay["AliciSatirAciklamasi"].ToString()))
                        {
                            satir.Item.BuyersItemIdentification = new ItemIdentification { ID = new CombineId() { Id = detay["AliciSatirAciklamasi"].ToString() } };
                        }
                        // Only one tag number is written per line, and it uses the KUNYENO scheme.
                        if (!string.IsNullOrEmpty(detay["HksKunyeNumarasi"].ToString()))
                        {
                            satir.Item.AdditionalItemIdentifications = new List<ItemIdentification>();
                            // A produce tag number is sent as an additional item identifier with
                            // its own scheme.
                            satir.Item.AdditionalItemIdentifications.Add(new ItemIdentification { ID = new CombineId() { Id = detay["HksKunyeNumarasi"].ToString(), SchemeId = SchemeIdTipleri.KUNYENO.ToString() } });
                        }
                        #endregion

                        #region OTV ve KDV tipleri

                        //Normalde satır altında vergi tipi KDV olarak gelmektedir Kullanıcı yapar ise değiştirilebilemektedir.
                        if (model.InvoiceTypeCode != FaturaTipleri.OZELMATRAH.Adi())
                        {
                            // The VAT subtotal is the first entry in the line's TaxSubtotals.
                            // Invoice-level VAT grouping reads TaxSubtotals[0] and checks for the
                            // VAT code, so anything inserted ahead of it would drop the line from
                            // the VAT totals.
                            satir.TaxTotal = new TaxTotal
                            {
                                TaxAmount = new BaseCurrency { Value = (decimal)detay["VergiTutari"], CurrencyID = parabirimi },
                                TaxSubtotals = new List<TaxSubtotal>
                                    {
                                        new TaxSubtotal
                                        {
                                            // The VAT base includes the line's excise amount,
                                            // since excise is itself subject to VAT. Example:
                                            // goods 1000 and excise 200 give a VAT base of 1200.
                                            TaxableAmount = new BaseCurrency { Value = (decimal)detay["MalHizmetTutari"] + (decimal)detay["OtvVergiTutari"],CurrencyID = parabirimi },
                                            TaxAmount = new BaseCurrency{ Value = (decimal)detay["VergiTutari"],CurrencyID = parabirimi },
                                            CalculationSequenceNumeric = 1,
                                            Percent = (decimal)detay["VergiOrani"],
                                            TaxCategory = new TaxCategory
                                            {
                                                TaxScheme = new TaxScheme
                                                {
                                                    Name = "KDV",
                                                    TaxTypeCode = VergiTipleri.kdv0015.kodu
                                                }
                                            }
                                        }
                                    }
                            };
                        }

                        #endregion

                        #region İskontolar
                        // The base starts as quantity times unit price, not the goods amount
                        // column. The discount entries show it before any reduction.
                        decimal matrah = (decimal)detay["MalHizmetMiktar"] * (decimal)detay["BirimFiyat"];
                        // Each line gets its own allowance list, even when no discount or increase
                        // applies.
                        satir.AllowanceCharges = new List<AllowanceCharge>();
                        // Line rates use the same culture-dependent text conversion as the
                        // invoice-level rates.
                        double iskontoOrani1 = Convert.ToDouble(detay["IskontoOrani1"].ToString());
                        double iskontoOrani2 = Convert.ToDouble(detay["IskontoOrani2"].ToString());
                        double iskontoOrani3 = Convert.ToDouble(detay["IskontoOrani3"].ToString());
                        double iskontoOrani4 = Convert.ToDouble(detay["IskontoOrani4"].ToString());
                        double iskontoOrani5 = Convert.ToDouble(detay["IskontoOrani5"].ToString());
                        double iskontoOrani6 = Convert.ToDouble(detay["IskontoOrani6"].ToString());

                        // The double form of the increase rate is used only as factor text.
                        // Whether an increase is written is decided by the decimal column further
                        // down.
                        double arttirimOrani = Convert.ToDouble(detay["ArttirimOrani"].ToString());
                        // In note mode all six line discounts become one allowance with the summed
                        // amount and the full starting base. The rates are packed into the reason
                        // text.
                        if (Ayarlar.EarsivIndirimlerNotAlaninaYazilsin)
                        {
                            // The reason starts with "ISK:" only when some rate is positive. The
                            // six slots separated by "!#" are always written, so an all-zero line
                            // still yields "!#" six times and a non-empty note.
                            string iskontoNotu =
                            (iskontoOrani1 > 0 || iskontoOrani2 > 0 || iskontoOrani3 > 0 || iskontoOrani4 > 0 || iskontoOrani5 > 0 || iskontoOrani6 > 0) ? "ISK:" : "";
                            // Rates are rounded to 2 places and the comma is swapped for a dot so
                            // the text does not depend on the culture. Example: 12.345 gives
                            // "12.35".
                            iskontoNotu += iskontoOrani1 > 0 ? Math.Round(iskontoOrani1, 2).ToString().Replace(",", ".") : "";
                            // The slot separator follows every slot, so slot positions can be
                            // recovered by splitting on "!#". Example: rates 10 and 5 in slots 1
                            // and 2 give "ISK:10!#5!#!#!#!#!#".
                            iskontoNotu += "!#";
                            iskontoNotu += iskontoOrani2 > 0 ? Math.Round(iskontoOrani2, 2).ToString().Replace(",", ".") : "";
                            iskontoNotu += "!#";
                            iskontoNotu += iskontoOrani3 > 0 ? Math.Round(iskontoOrani3, 2).ToString().Replace(",", ".") : "";
                            iskontoNotu += "!#";
                            iskontoNotu += iskontoOrani4 > 0 ? Math.Round(iskontoOrani4, 2).ToString().Replace(",", ".") : "";
                            iskontoNotu += "!#";
                            iskontoNotu += iskontoOrani5 > 0 ? Math.Round(iskontoOrani5, 2).ToString().Replace(",", ".") : "";
                            iskontoNotu += "!#";
                            iskontoNotu += iskontoOrani6 > 0 ? Math.Round(iskontoOrani6, 2).ToString().Replace(",", ".") : "";
                            iskontoNotu += "!#";
                            // This single allowance is added even when all six amounts are zero,
                            // so every line carries one in note mode. matrah is not reduced by
                            // these line discounts, so the increase and the extra taxes below
                            // start from quantity times price minus only the invoice-level
                            // amounts.
                            satir.AllowanceCharges.Add(new AllowanceCharge
                            {
                                ChargeIndicator = false, // DOĞRU
                                AllowanceChargeReason = iskontoNotu,
                                Amount = new BaseCurrency
                                {
                                    Value = (decimal)detay["IskontoTutari1"] +
                                            (decimal)detay["IskontoTutari2"] +
                                            (decimal)detay["IskontoTutari3"] +
                                            (decimal)detay["IskontoTutari4"] +
                                            (decimal)detay["IskontoTutari5"] +
                                            (decimal)detay["IskontoTutari6"]
                                    ,
                                    CurrencyID = parabirimi
                                },
                                BaseAmount = new BaseCurrency
                                {
                                    Value = matrah,
                                    CurrencyID = parabirimi
                                }
                            }
                            );
                            if (iskontoNotu.Length > 0)
                            {
                                // This replaces any notes already set from SatirNotu, so in note
                                // mode the discount text is the only line note.
                                satir.Notes = new List<string>() { iskontoNotu };
                            }
                        }
                        else
                        {
                            #region liste yazdir
                            // In list mode each positive rate adds one allowance whose base is
                            // what is left after the earlier discounts. The discounts are
                            // therefore cascading. Example: 1000 with 10% then 5% gives bases 1000
                            // and 900, amounts 100 and 45.
                            if (iskontoOrani1 > 0)
                            {
                                // In list mode the factor is the raw rate text with the comma
                                // swapped for a dot, not rounded. Example: 12.345 gives "12.345",
                                // while note mode would show "12.35".
                                satir.AllowanceCharges.Add(new AllowanceCharge
                                {
                                    ChargeIndicator = false, // DOĞRU
                                    MultiplierFactorNumeric = iskontoOrani1.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency
                                    {
                                        Value = (decimal)detay["IskontoTutari1"],
                                        CurrencyID = parabirimi
                                    },
                                    BaseAmount = new BaseCurrency
                                    {
                                        Value = matrah,
                                        CurrencyID = parabirimi
                                    }
                                }
                                );
                                // The amount comes from the row, not from rate times base. A slot
                                // whose rate is 0 is skipped entirely, so any amount stored in it
                                // is neither written nor subtracted.
                                matrah -= (decimal)detay["IskontoTutari1"];
                            }
                            // The second slot uses the base left after the first, and so on up to
                            // slot six.
                            if (iskontoOrani2 > 0)
                            {
                                satir.AllowanceCharges.Add(new AllowanceCharge
                                {
                                    ChargeIndicator = false, // DOĞRU
                                    MultiplierFactorNumeric = iskontoOrani2.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency
                                    {
                                        Value = (decimal)detay["IskontoTutari2"],
                                        CurrencyID = parabirimi
                                    },
                                    BaseAmount = new BaseCurrency
                                    {
                                        Value = matrah,
                                        CurrencyID = parabirimi
                                    }
                                }
                                );
                                matrah -= (decimal)detay["IskontoTutari2"];
                            }
                            if (iskontoOrani3 > 0)
                            {
                                satir.AllowanceCharges.Add(new AllowanceCharge
                                {
                                    ChargeIndicator = false, // DOĞRU
                                    MultiplierFactorNumeric = iskontoOrani3.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency
                                    {
                                        Value = (decimal)detay["IskontoTutari3"],
                                        CurrencyID = parabirimi
                                    },
                                    BaseAmount = new BaseCurrency
                                    {
                                        Value = matrah,
                                        CurrencyID = parabirimi
                                    }
                                }
                                );
                                matrah -= (decimal)detay["IskontoTutari3"];
                            }
                            if (iskontoOrani4 > 0)
                            {
                                satir.AllowanceCharges.Add(new AllowanceCharge
                                {
                                    ChargeIndicator = false, // DOĞRU
                                    MultiplierFactorNumeric = iskontoOrani4.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency
                                    {
                                        Value = (decimal)detay["IskontoTutari4"],
                                        CurrencyID = parabirimi
                                    },
                                    BaseAmount = new BaseCurrency
                                    {
                                        Value = matrah,
                                        CurrencyID = parabirimi
                                    }
                                }
                                );
                                matrah -= (decimal)detay["IskontoTutari4"];
                            }
                            if (iskontoOrani5 > 0)
                            {
                                satir.AllowanceCharges.Add(new AllowanceCharge
                                {
                                    ChargeIndicator = false, // DOĞRU
                                    MultiplierFactorNumeric = iskontoOrani5.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency
                                    {
                                        Value = (decimal)detay["IskontoTutari5"],
                                        CurrencyID = parabirimi
                                    },
                                    BaseAmount = new BaseCurrency
                                    {
                                        Value = matrah,
                                        CurrencyID = parabirimi
                                    }
                                }
                                );
                                matrah -= (decimal)detay["IskontoTutari5"];
                            }
                            if (iskontoOrani6 > 0)
                            {
                                satir.AllowanceCharges.Add(new AllowanceCharge
                                {
                                    ChargeIndicator = false, // DOĞRU
                                    MultiplierFactorNumeric = iskontoOrani6.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency
                                    {
                                        Value = (decimal)detay["IskontoTutari6"],
                                        CurrencyID = parabirimi
                                    },
                                    BaseAmount = new BaseCurrency
                                    {
                                        Value = matrah,
                                        CurrencyID = parabirimi
                                    }
                                }
                                );
                                // After slot six, matrah is quantity times price minus the amounts
                                // of the slots with positive rates.
                                matrah -= (decimal)detay["IskontoTutari6"];
                            }
                            #endregion
                        }
                        // Invoice-level discounts taken from this line lower the base for the
                        // increase, the excise fallback and the extra taxes that follow. They are
                        // not written as line allowances.
                        matrah -= (decimal)detay["FaturaAltiIskontoTutari1"] +
                            (decimal)detay["FaturaAltiIskontoTutari2"] +
                            (decimal)detay["FaturaAltiIskontoTutari3"] +
                            (decimal)detay["FaturaAltiIskontoTutari4"] +
                            (decimal)detay["FaturaAltiIskontoTutari5"] +
                            (decimal)detay["FaturaAltiIskontoTutari6"];
                        // An increase is written after the discounts, using the base left after
                        // them, and then raises that base. Example: 1000 base, 100 line discount
                        // and 50 invoice discount give 850, and an increase of 85 makes 935 for
                        // the taxes below.
                        if ((decimal)detay["ArttirimOrani"] > 0)
                        {
                            // The increase is a charge (ChargeIndicator true), and its amount
                            // comes from ArttirimTutari, not from rate times base.
                            satir.AllowanceCharges.Add(new AllowanceCharge
                            {
                                ChargeIndicator = true, // DOĞRU
                                MultiplierFactorNumeric = arttirimOrani.ToString().Replace(",", "."),
                                Amount = new BaseCurrency
                                {
                                    Value = (decimal)detay["ArttirimTutari"],
                                    CurrencyID = parabirimi
                                },
                                BaseAmount = new BaseCurrency
                                {
                                    Value = matrah,
                                    CurrencyID = parabirimi
                                }
                            }
                           );
                            // The extra taxes below use this final base. Changing the order of the
                            // discount, increase and tax steps changes their taxable amounts.
                            matrah += (decimal)detay["ArttirimTutari"];
                        }
                        #endregion

                        #region Vergi ekleme
                        #region OTV
                        // The excise type is matched by its code. An unknown or empty code means
                        // no excise subtotal is written, even when an excise amount is present.
                        OtvVergiTipleri otvVergiTipi = GenelMethodlar.otvVergiTipiListesi.FirstOrDefault(r => r.kodu == SafeVar.GetString(detay["OtvVergiKodu"]));
                        if (otvVergiTipi != null)
                        {
                            decimal otvVergiTutari = (decimal)detay["OtvVergiTutari"];
                            // A zero excise amount writes nothing, whatever the rate.
                            if (otvVergiTutari > 0)
                            {
                                TaxSubtotal subTotal = new TaxSubtotal();
                                // A positive stored excise base wins; otherwise the running matrah
                                // is used. Either way it is rounded to 6 places. Example: stored
                                // base 0 and matrah 935 give 935.
                                subTotal.TaxableAmount = new BaseCurrency
                                {
                                    Value = Math.Round((decimal)detay["OtvVergiMatrahi"] > 0 ? (decimal)detay["OtvVergiMatrahi"] : matrah, 6),
                                    CurrencyID = parabirimi
                                };
                                // The percent is copied from the row, not derived from amount and
                                // base.
                                subTotal.Percent = (decimal)detay["OtvVergiOrani"];
                                subTotal.TaxCategory = new TaxCategory
                                {
                                    TaxScheme = new TaxScheme
                                    {
                                        Name = otvVergiTipi.kisaAdi,
                                        TaxTypeCode = otvVergiTipi.kodu
                                    }
                                };
                                // The subtotal's tax is the stored excise amount.
                                subTotal.TaxAmount = new BaseCurrency
                                {
                                    Value = otvVergiTutari,
                                    CurrencyID = parabirimi
                                };
                                // When a special base invoice skipped the VAT block, the excise
                                // creates the line TaxTotal. Its amount is the excise alone.
                                if (satir.TaxTotal == null)
                                {
                                    satir.TaxTotal = new TaxTotal()
                                    {
                                        TaxAmount = new BaseCurrency
                                        {
                                            Value = otvVergiTutari,
                                            CurrencyID = parabirimi
                                        },
                                        TaxSubtotals = new List<TaxSubtotal>()
                                    };
                                }
                                // For lines that already have a VAT TaxTotal, the excise subtotal
                                // is appended, but the line TaxAmount stays the VAT amount set
                                // from VergiTutari.
                                satir.TaxTotal.TaxSubtotals.Add(subTotal);
                            }
                        }
                        #endregion

                        #region insert if
                        // The stopaj, exchange registration, pasture fund and OIV blocks below
                        // share one pattern: look up the type, require a positive amount, and use
                        // the running matrah as base.
                        VergiTipleri stopaj = null;
                        // The extra tax types are added only when their code exists in the shared
                        // tax list and the line amount is positive. A missing list entry silently
                        // skips that tax for every line.
                        stopaj = GenelMethodlar.vergiTipiListesi.FirstOrDefault(r => r.kodu == VergiTipleri.stopaj0003.kodu);
                        // These extra taxes are looked up in the general tax list, while excise
                        // uses its own list.
                        if (stopaj != null)
                        {
                            // The amount column is unboxed for every line, so it must hold a
                            // decimal even when the tax does not apply.
                            decimal stopajVergiTutari = (decimal)detay["StopajVergiTutari"];
                            if (stopajVergiTutari > 0)
                            {
                                TaxSubtotal subTotal = new TaxSubtotal();
                                // The stopaj base is the running matrah, not rounded, unlike the
                                // 6-place excise base.
                                subTotal.TaxableAmount = new BaseCurrency
                                {
                                    Value = matrah,
                                    CurrencyID = parabirimi
                                };
                                // The percent is copied as stored.
                                subTotal.Percent = (decimal)detay["StopajVergiOrani"];
                                subTotal.TaxCategory = new TaxCategory
                                {
                                    TaxScheme = new TaxScheme
                                    {
                                        Name = stopaj.kisaAdi,
                                        TaxTypeCode = stopaj.kodu
                                    }
                                };
                                subTotal.TaxAmount = new BaseCurrency
                                {
                                    Value = stopajVergiTutari,
                                    CurrencyID = parabirimi
                                };
                                // On a special-base line with no excise the TaxTotal is created here.
                                if (satir.TaxTotal == null)
                                    satir.TaxTotal = new TaxTotal { TaxAmount = new BaseCurrency { Value = stopajVergiTutari, CurrencyID = parabirimi }, TaxSubtotals = new List<TaxSubtotal>() };
                                // The stopaj subtotal is appended after any VAT and excise
                                // subtotals on the line.
                                satir.TaxTotal.TaxSubtotals.Add(subTotal);
                            }
                        }
                        #endregion

                        #region Borsa tesqil ücreti
                        VergiTipleri borsaTescilUcreti = null;
                        // Matched by the fixed code of this fee in the shared tax list.
                        borsaTescilUcreti = GenelMethodlar.vergiTipiListesi.FirstOrDefault(r => r.kodu == VergiTipleri.borsaTescilUcreti.kodu);
                        if (borsaTescilUcreti != null)
                        {
                            decimal borsaTescilUcretTutari = (decimal)detay["BorsaTescilUcretTutari"];
                            // A zero fee amount skips the block.
                            if (borsaTescilUcretTutari > 0)
                            {
                                TaxSubtotal subTotal = new TaxSubtotal();
                                // Same running base as stopaj.
                                subTotal.TaxableAmount = new BaseCurrency
                                {
                                    Value = matrah,
                                    CurrencyID = parabirimi
                                };
                                // The fee rate is copied from the row.
                                subTotal.Percent = (decimal)detay["BorsaTescilUcretOrani"];
                                subTotal.TaxCategory = new TaxCategory
                                {
                                    TaxScheme = new TaxScheme
                                    {
                                        Name = borsaTescilUcreti.kisaAdi,
                                        TaxTypeCode = borsaTescilUcreti.kodu
                                    }
                                };
                                subTotal.TaxAmount = new BaseCurrency
                                {
                                    Value = borsaTescilUcretTutari,
                                    CurrencyID = parabirimi
                                };
                                // Appended to the line's existing TaxTotal, after any stopaj
                                // entry.
                                satir.TaxTotal.TaxSubtotals.Add(subTotal);
                            }
                        }
                        #endregion

                        #region Mera Fonu
                        VergiTipleri meraFonu = null;
                        // Matched by the fixed pasture fund code.
                        meraFonu = GenelMethodlar.vergiTipiListesi.FirstOrDefault(r => r.kodu == VergiTipleri.meraFonu9040.kodu);
                        if (meraFonu != null)
                        {
                            decimal meraFonuTutari = (decimal)detay["MeraFonuTutari"];
                            if (meraFonuTutari > 0)
                            {
                                TaxSubtotal subTotal = new TaxSubtotal();
                                // Same running base as the taxes above.
                                subTotal.TaxableAmount = new BaseCurrency
                                {
                                    Value = matrah,
                                    CurrencyID = parabirimi
                                };
                                // The percent comes from MeraFonuOrani.
                                subTotal.Percent = (decimal)detay["MeraFonuOrani"];
                                subTotal.TaxCategory = new TaxCategory
                                {
                                    TaxScheme = new TaxScheme
                                    {
                                        Name = meraFonu.kisaAdi,
                                        TaxTypeCode = meraFonu.kodu
                                    }
                                };
                                subTotal.TaxAmount = new BaseCurrency
                                {
                                    Value = meraFonuTutari,
                                    CurrencyID = parabirimi
                                };
                                // Appended after any exchange registration fee entry.
                                satir.TaxTotal.TaxSubtotals.Add(subTotal);
                            }
                        }
                        #endregion

                        #region OIV
                        VergiTipleri oiv = null;
                        // Matched by the fixed OIV code.
                        oiv = GenelMethodlar.vergiTipiListesi.FirstOrDefault(r => r.kodu == VergiTipleri.oiv4080.kodu);
                        if (oiv != null)
                        {
                            decimal oivTutari = (decimal)detay["OivTutari"];
                            if (oivTutari > 0)
                            {
                                TaxSubtotal subTotal = new TaxSubtotal();
                                // OIV also uses the running matrah.
                                subTotal.TaxableAmount = new BaseCurrency
                                {
                                    Value = matrah,
                                    CurrencyID = parabirimi
                                };
                                // The percent comes from OivOrani.
                                subTotal.Percent = (decimal)detay["OivOrani"];
                                subTotal.TaxCategory = new TaxCategory
                                {
                                    TaxScheme = new TaxScheme
                                    {
                                        Name = oiv.kisaAdi,
                                        TaxTypeCode = oiv.kodu
                                    }
                                };
                                subTotal.TaxAmount = new BaseCurrency
                                {
                                    Value = oivTutari,
                                    CurrencyID = parabirimi
                                };
                                // OIV is the last of the extra taxes added to TaxTotal before
                                // withholding.
                                satir.TaxTotal.TaxSubtotals.Add(subTotal);
                            }
                        }
                        #endregion

                        #region Tevkifat
                        // An empty or unknown withholding code leaves tevkifat null.
                        TevkifatTipleri tevkifat = GenelMethodlar.tevkifatListesi.FirstOrDefault(r => r.kodu == SafeVar.GetString(detay["TevkifatKodu"]));
                        // Both columns are unboxed for every line, so they must be decimals even
                        // on lines without withholding.
                        decimal tevkifatOrani = (decimal)detay["TevkifatOrani"];
                        decimal tevkifatTutari = (decimal)detay["TevkifatTutari"];
                        // A nonzero withholding amount or rate needs a code found in the
                        // withholding list. Otherwise the whole invoice is rejected.
                        if ((tevkifatTutari > 0 || tevkifatOrani > 0) && tevkifat == null)
                        {
                            throw new Exception("Tevkifat tutarı sıfırdan büyük olan kayıtların, tevkifat kodu ve oranı dolu olmalıdır!");
                        }
                        if (tevkifat != null)
                        {
                            // A known code with a zero amount adds nothing, even if a rate is
                            // present.
                            if (tevkifatTutari > 0)
                            {
                                TaxSubtotal subTotal = new TaxSubtotal();
                                // The withholding base is the line VAT amount, not the goods
                                // amount. Example: VAT 200 at rate 50 gives a withholding of 100
                                // on a base of 200.
                                subTotal.TaxableAmount = new BaseCurrency
                                {
                                    Value = (decimal)detay["VergiTutari"],
                                    CurrencyID = parabirimi
                                };
                                // The percent is the stored withholding rate, not amount divided
                                // by base.
                                subTotal.Percent = tevkifatOrani;
                                subTotal.TaxCategory = new TaxCategory
                                {
                                    TaxScheme = new TaxScheme
                                    {
                                        Name = tevkifat.adi,
                                        TaxTypeCode = tevkifat.kodu
                                    }
                                };
                                // The subtotal tax is the stored withholding amount.
                                subTotal.TaxAmount = new BaseCurrency
                                {
                                    Value = tevkifatTutari,
                                    CurrencyID = parabirimi
                                };
                                // Code 9015 stays inside the line TaxTotal as a tax subtotal.
                                // Every other withholding code goes into the line's
                                // WithholdingTaxTotals, and the invoice-level grouping later
                                // relies on this same split.
                                if (tevkifat.kodu == TevkifatTipleri.tevkifat9015.kodu)
                                {
                                    // The 9015 subtotal is added after the other line taxes, and
                                    // the line TaxAmount is not raised by it.
                                    satir.TaxTotal.TaxSubtotals.Add(subTotal);
                                }
                                else
                                {
                                    // The line total is set from the first withholding amount
                                    // only. When more subtotals are added to an existing total,
                                    // its TaxAmount is not raised.
                                    if (satir.WithholdingTaxTotals == null)
                                    {
                                        // A new withholding total starts with this subtotal as its
                                        // only entry.
                                        satir.WithholdingTaxTotals = new List<TaxTotal>()
                                        {
                                            new TaxTotal
                                            {
                                                TaxAmount = new BaseCurrency
                                                {
                                                    Value = tevkifatTutari,
                                                    CurrencyID = parabirimi
                                                },
                                                TaxSubtotals = new List<TaxSubtotal>
                                                {
                                                subTotal
                                                }
                                            }
                                        };
                                    }
                                    else
                                    {
                                        satir.WithholdingTaxTotals[0].TaxSubtotals.Add(subTotal);
                                    }
                                }
                            }
                        }

                        #endregion
                        #endregion

                        #region Satir ekle
                        // The line is added only after all its taxes are attached, so a throw
                        // inside the loop leaves InvoiceLines partly filled.
                        model.InvoiceLines.Add(satir);
                        #endregion
                    }

                    #region toplam iskonto varmılar
                    // Header discount allowances depend on the header ToplamIskonto being
                    // positive, even when lines carry invoice-level amounts.
                    if ((decimal)fatura["ToplamIskonto"] > 0)
                    {
                        if (model.AllowanceCharges == null)
                        {
                            // If the HKS block already created the list, these entries are
                            // appended after the expenses.
                            model.AllowanceCharges = new List<AllowanceCharge>();
                        }
                        // With no invoice rates, the header total discount becomes one allowance
                        // without a rate.
                        if (faturaIskontoOrani1 == 0 && faturaIskontoOrani2 == 0 && faturaIskontoOrani3 == 0 && faturaIskontoOrani4 == 0 && faturaIskontoOrani5 == 0 && faturaIskontoOrani6 == 0)
                        {
                            // This allowance carries the header amount only, with no factor or
                            // base.
                            model.AllowanceCharges.Add(new AllowanceCharge
                            {
                                ChargeIndicator = false, // DOĞRU
                                Amount = new BaseCurrency
                                {
                                    Value = (decimal)fatura["ToplamIskonto"],
                                    CurrencyID = parabirimi
                                }
                            }
                           );
                        }
                        else
                        {
                            // Each positive invoice rate gets an allowance whose amount is the sum
                            // of the invoice-level discount column with the same index across all lines.
                            if (faturaIskontoOrani1 > 0)
                            {
                                // In this branch the header ToplamIskonto is not used; each amount
                                // is a column sum. Example: three lines with 10, 20 and 30 in
                                // FaturaAltiIskontoTutari1 give one allowance of 60.
                                model.AllowanceCharges.Add(new AllowanceCharge
                                {
                                    ChargeIndicator = false, // DOĞRU
                                    MultiplierFactorNumeric = faturaIskontoOrani1.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency
                                    {
                                        Value = faturaDetaylari.Sum(r => (decimal)r["FaturaAltiIskontoTutari1"]),
                                        CurrencyID = parabirimi
                                    }
                                }
                               );
                            }
                            // Slots two to six repeat the same pattern. Their rates come from the
                            // first detail row only, and the factor text is unrounded with the
                            // comma replaced by a dot.
                            if (faturaIskontoOrani2 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge
                                {
                                    ChargeIndicator = false, // DOĞRU
                                    MultiplierFactorNumeric = faturaIskontoOrani2.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency
                                    {
                                        Value = faturaDetaylari.Sum(r => (decimal)r["FaturaAltiIskontoTutari2"]),
                                        CurrencyID = parabirimi
                                    }
                                }
                               );
                            }
                            if (faturaIskontoOrani3 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge
                                {
                                    ChargeIndicator = false, // DOĞRU
                                    MultiplierFactorNumeric = faturaIskontoOrani3.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency
                                    {
                                        Value = faturaDetaylari.Sum(r => (decimal)r["FaturaAltiIskontoTutari3"]),
                                        CurrencyID = parabirimi
                                    }
                                }
                               );
                            }
                            if (faturaIskontoOrani4 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge
                                {
                                    ChargeIndicator = false, // DOĞRU
                                    MultiplierFactorNumeric = faturaIskontoOrani4.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency
                                    {
                                        Value = faturaDetaylari.Sum(r => (decimal)r["FaturaAltiIskontoTutari4"]),
                                        CurrencyID = parabirimi
                                    }
                                }
                               );
                            }
                            if (faturaIskontoOrani5 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge
                                {
                                    ChargeIndicator = false, // DOĞRU
                                    MultiplierFactorNumeric = faturaIskontoOrani5.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency
                                    {
                                        Value = faturaDetaylari.Sum(r => (decimal)r["FaturaAltiIskontoTutari5"]),
                                        CurrencyID = parabirimi
                                    }
                                }
                               );
                            }
                            // Sixth slot; the allowances keep slot order, and slots with a zero
                            // rate write nothing.
                            if (faturaIskontoOrani6 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge
                                {
                                    ChargeIndicator = false, // DOĞRU
                                    MultiplierFactorNumeric = faturaIskontoOrani6.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency
                                    {
                                        Value = faturaDetaylari.Sum(r => (decimal)r["FaturaAltiIskontoTutari6"]),
                                        CurrencyID = parabirimi
                                    }
                                }
                               );
                            }
                        }
                    }
                    #endregion

                    #region toplam arttirim varmi
                    // The header increase total becomes one charge with no rate or base.
                    if ((decimal)fatura["ToplamArttirim"] > 0)
                    {
                        // The list may already hold HKS expenses or discount allowances; the
                        // charge is appended last.
                        if (model.AllowanceCharges == null)
                        {
                            model.AllowanceCharges = new List<AllowanceCharge>();
                        }
                        // The amount is the header total, independent of the line-level increase
                        // charges.
                        model.AllowanceCharges.Add(new AllowanceCharge
                        {
                            ChargeIndicator = true, // DOĞRU
                            Amount = new BaseCurrency
                            {
                                Value = (decimal)fatura["ToplamArttirim"],
                                CurrencyID = parabirimi
                            }
                        }
                       );
                    }

                    #endregion

                    #region Toplam Fatura Vergileri
                    // toplamVergi starts from the header. It may be replaced by the ERP row sum,
                    // and the special-base block resets it afterwards.
                    decimal toplamVergi = (decimal)fatura["ToplamVergi"];
                    // Invoice-level VAT totals are built only when no special base amount is set.
                    // A negative ToplamVergi also skips this block, which leaves TaxTotals unset
                    // for the later steps that add to it.
                    if (toplamVergi >= 0 && (decimal)fatura["OzelMatrahTutar"] == 0)
                    {
                        #region kdv toplamlari
                        // This list becomes the subtotals of the single invoice TaxTotal.
                        List<TaxSubtotal> taxSubTotalListesi = new List<TaxSubtotal>();
                        // Percents are compared with exact decimal equality, so 20 and 20.00 are
                        // the same value while 19.99 forms its own group.
                        List<decimal> kdv_yuzdesi = new List<decimal>();
                        // The VAT percent is read from each line's first subtotal. Lines whose
                        // first subtotal is not VAT are left out of the VAT grouping, including
                        // special-base invoices, where no VAT subtotal is added at line level.
                        foreach (var satir in model.InvoiceLines.Where(r => r.TaxTotal != null && r.TaxTotal.TaxSubtotals.Count > 0 && r.TaxTotal.TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu))
                        {
                            // Distinct VAT percents are kept in first-seen order. That order sets
                            // CalculationSequenceNumeric below. Example: lines at 20, 10, 20 give
                            // groups 20 then 10, numbered 1 and 2.
                            if (!kdv_yuzdesi.Contains(satir.TaxTotal.TaxSubtotals[0].Percent.Value)) kdv_yuzdesi.Add(satir.TaxTotal.TaxSubtotals[0].Percent.Value);
                        }
                        // When the ERP supplies tax totals, its rows replace the per-line grouping
                        // entirely. The invoice VAT total then becomes the sum of those rows
                        // instead of ToplamVergi.
                        if ((bool)fatura["ErpdenVergilerCekilecekMi"])
                        {
                            // The ERP tax query gets its placeholders filled the same way as the
                            // branch query.
                            string sorgu = Ayarlar.EarsivErpVergiSorgusu;
                            var db = new DBHelper
                            {
                                belgeListesiTipi = ListeTipleri.EarsivErpListe,
                                baglantiTipi = Ayarlar.EarsivErpBaglantiTipi,
                                connectionString = Ayarlar.ErpEarsivSQLConnectionString(),
                                sorgu = sorgu.Replace("#FirmaKodu#", Ayarlar.EarsivFirmaKodu).Replace("#DonemKodu#", Ayarlar.EarsivDonemKodu).Replace("#ErpFaturaId#", fatura["ErpFaturaId"].ToString())
                            };
                            // DataTableGetir may return null; that case is handled below.
                            DataTable tb = db.DataTableGetir();
                            // A null table leaves the subtotal list empty and toplamVergi
                            // unchanged. An empty table makes toplamVergi zero.
                            if (tb != null)
                            {
                                // Without a three-part ParaBirimi, the ERP amounts stay unscaled.
                                decimal kur = 1;
                                // The raw column is used here, not the mapped currency code.
                                var paraBirimiMetni = SafeVar.GetString(fatura["ParaBirimi"]);
                                // ParaBirimi may hold three '|'-separated parts. The third is
                                // taken as the rate that multiplies the ERP base and tax amounts.
                                // Example: "X|Y|30,5" gives kur 30.5, so a 100 base becomes 3050.
                                // With any other part count the amounts are used as they are, with
                                // kur 1.
                                var paraBirimiParcalari = paraBirimiMetni.Split('|');
                                if (paraBirimiParcalari.Length == 3)
                                {
                                    // Convert.ToDecimal parses with the current culture, so the
                                    // separator in the third part must match the machine's culture
                                    // or parsing fails.
                                    kur = Convert.ToDecimal(paraBirimiParcalari.Skip(2).FirstOrDefault());
                                }
                                // Numbering restarts at zero before the ERP rows.
                                sayac = 0;
                                foreach (var row in tb.AsEnumerable())
                                {
                                    sayac++;
                                    // Each ERP row becomes one VAT subtotal in returned order,
                                    // with its percent converted by Convert.ToDecimal rather than
                                    // unboxed.
                                    taxSubTotalListesi.Add(new TaxSubtotal
                                    {
                                        CalculationSequenceNumeric = sayac,
                                        Percent = Convert.ToDecimal(row["VergiYuzdesi"]),
                                        TaxableAmount = new BaseCurrency { Value = Convert.ToDecimal(row["ToplamKdvMatrahi"]) * kur, CurrencyID = parabirimi },
                                        TaxAmount = new BaseCurrency { Value = Convert.ToDecimal(row["ToplamVergiTutari"]) * kur, CurrencyID = parabirimi },
                                        TaxCategory = new TaxCategory
                                        {
                                            TaxScheme = new TaxScheme
                                            {
                                                Name = "KDV",
                                                TaxTypeCode = VergiTipleri.kdv0015.kodu
                                            }
                                        }
                                    });
                                }
                                // The invoice VAT amount is the sum of the scaled ERP tax amounts,
                                // before rounding.
                                toplamVergi = taxSubTotalListesi.Sum(r => r.TaxAmount.Value);
                            }
                        }
                        else
                        {
                            // One subtotal per distinct percent, in first-seen line order.
                            for (int i = 0; i < kdv_yuzdesi.Count; i++)
                            {
                                // Both sums restart for each percent group.
                                decimal kdvMatrahi = 0, fatura_toplam_vergi = 0;
                                foreach (InvoiceLine satir in model.InvoiceLines.Where(r => r.TaxTotal != null && r.TaxTotal.TaxSubtotals.Count > 0 && r.TaxTotal.TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu))
                                {
                                    // Lines join a group only on an exact percent match.
                                    if (kdv_yuzdesi[i] == satir.TaxTotal.TaxSubtotals[0].Percent.Value)
                                    {
                                        // Only the first subtotal is summed. Excise added later on
                                        // the same line goes into its own group in the other-taxes
                                        // block.
                                        decimal satirMatrahi = satir.TaxTotal.TaxSubtotals[0].TaxableAmount.Value;
                                        decimal satirVergiTutari = satir.TaxTotal.TaxSubtotals[0].TaxAmount.Value;
                                        kdvMatrahi += satirMatrahi;
                                        fatura_toplam_vergi += satirVergiTutari;
                                    }
                                }
                                // Example: lines at 20% with base 100 and tax 20, at 10% with 50
                                // and 5, and at 20% with 200 and 40 give group 1 at 20% with 300
                                // and 60, and group 2 at 10% with 50 and 5. Group sums are not
                                // rounded.
                                taxSubTotalListesi.Add(
                                 new TaxSubtotal
                                 {
                                     CalculationSequenceNumeric = i + 1,
                                     Percent = kdv_yuzdesi[i],
                                     TaxableAmount = new BaseCurrency { Value = kdvMatrahi, CurrencyID = parabirimi },
                                     TaxAmount = new BaseCurrency { Value = fatura_toplam_vergi, CurrencyID = parabirimi },
                                     TaxCategory = new TaxCategory
                                     {
                                         TaxScheme = new TaxScheme
                                         {
                                             Name = "KDV",
                                             TaxTypeCode = VergiTipleri.kdv0015.kodu
                                         }
                                     }
                                 });
                            }
                        }
                        // TaxTotals is replaced with a single entry. The other-tax groups and 9015
                        // withholding groups are later appended to this entry.
                        model.TaxTotals = new List<TaxTotal>
                        {
                            new TaxTotal
                            {
                                // The invoice VAT amount is rounded to 2 places, while the
                                // subtotals keep full precision.
                                TaxAmount = new BaseCurrency { Value = Math.Round(toplamVergi,2), CurrencyID = parabirimi },
                                TaxSubtotals = taxSubTotalListesi
                            }
                        };
                        #endregion
                    }
                    // With a special base amount, TaxTotals is rebuilt as one VAT subtotal. It
                    // carries the special base code and name as the exemption reason. This
                    // replaces any list the block above may have built.
                    if ((decimal)fatura["OzelMatrahTutar"] > 0)
                    {
                        #region ozel matrah
                        // The special base code must exist in the code list, since its code and
                        // name are read without a check.
                        OzelMatrahKodlari matrahKodu = OzelMatrahKodlari.Liste().FirstOrDefault(r => r.kodu == fatura["OzelMatrahKodu"].ToString());

                        // The special-base subtotal is always numbered 1 and is the only entry at
                        // first.
                        TaxSubtotal stm = new TaxSubtotal();
                        stm.CalculationSequenceNumeric = 1;
                        // The percent is the header special-base rate.
                        stm.Percent = (decimal)fatura["OzelMatrahOran"];
                        // The header field OzelMatrahKdv goes into TaxableAmount and
                        // OzelMatrahTutar into TaxAmount, so this subtotal's base and tax come
                        // from those two columns as named.
                        stm.TaxableAmount = new BaseCurrency { Value = (decimal)fatura["OzelMatrahKdv"], CurrencyID = parabirimi };
                        stm.TaxAmount = new BaseCurrency { Value = (decimal)fatura["OzelMatrahTutar"], CurrencyID = parabirimi };
                        // A code missing from the list leaves matrahKodu null, and reading its
                        // code then throws.
                        stm.TaxCategory = new TaxCategory
                        {
                            TaxExemptionReasonCode = matrahKodu.kodu,
                            TaxExemptionReason = matrahKodu.adi,
                            TaxScheme = new TaxScheme
                            {
                                Name = "KDV",
                                TaxTypeCode = VergiTipleri.kdv0015.kodu
                            }
                        };

                        // This replaces any VAT total built above, though it runs only when the
                        // earlier block was skipped because OzelMatrahTutar was nonzero.
                        model.TaxTotals = new List<TaxTotal>
                        {
                            new TaxTotal
                            {
                                // Rounded to 2 places like the normal VAT total.
                                TaxAmount = new BaseCurrency { Value = Math.Round(toplamVergi,2), CurrencyID = parabirimi },
                                TaxSubtotals = new List<TaxSubtotal>{ stm }
                            }
                        };
                        // toplamVergi takes the special base amount only after TaxTotals has been
                        // built. The rounded amount written just above is the earlier ToplamVergi
                        // value, not this one.
                        toplamVergi = (decimal)fatura["OzelMatrahTutar"];
                        #endregion
                    }
                    #endregion

                    #region Toplam fatura digergerlerimi
                    // These codes are every excise type plus the four extra tax types added to
                    // lines. Each gets its own invoice-level subtotal group per distinct percent,
                    // after the VAT groups.
                    var digerVergikodlari = GenelMethodlar.otvVergiTipiListesi.Select(r => r.kodu).ToList();
                    // Stopaj, exchange registration fee, pasture fund and OIV follow the excise
                    // codes, so their groups come after the excise groups in the subtotal list.
                    digerVergikodlari.Add(VergiTipleri.stopaj0003.kodu);
                    digerVergikodlari.Add(VergiTipleri.borsaTescilUcreti.kodu);
                    digerVergikodlari.Add(VergiTipleri.meraFonu9040.kodu);
                    digerVergikodlari.Add(VergiTipleri.oiv4080.kodu);

                    // Each code is processed on its own, and its groups are numbered from 1 again.
                    foreach (var vergiKodu in digerVergikodlari)
                    {
                        // A fresh list per code; nothing is added when no line carries that code.
                        List<TaxSubtotal> taxSubTotalListesi = new List<TaxSubtotal>();
                        List<decimal> vergi_yuzdesi = new List<decimal>();
                        // A line qualifies when any of its subtotals has this tax code. Only the
                        // first matching subtotal on each line is counted, both for collecting
                        // percents and for summing.
                        foreach (var satir in model.InvoiceLines.Where(r => r.TaxTotal != null && r.TaxTotal.TaxSubtotals != null && r.TaxTotal.TaxSubtotals.Where(t => t.TaxCategory.TaxScheme.TaxTypeCode == vergiKodu).FirstOrDefault() is TaxSubtotal))
                        {
                            // Percents are collected in first-seen line order, using each line's
                            // first subtotal with this code.
                            if (!vergi_yuzdesi.Contains(satir.TaxTotal.TaxSubtotals.Where(t => t.TaxCategory.TaxScheme.TaxTypeCode == vergiKodu).FirstOrDefault().Percent.Value))
                                vergi_yuzdesi.Add(satir.TaxTotal.TaxSubtotals.Where(t => t.TaxCategory.TaxScheme.TaxTypeCode == vergiKodu).FirstOrDefault().Percent.Value);
                        }
                        // One group per distinct percent for this code.
                        for (int i = 0; i < vergi_yuzdesi.Count; i++)
                        {
                            decimal vergiMatrahi = 0, fatura_toplam_vergi = 0;
                            foreach (InvoiceLine satir in model.InvoiceLines.Where(r => r.TaxTotal != null && r.TaxTotal.TaxSubtotals != null && r.TaxTotal.TaxSubtotals.Where(t => t.TaxCategory.TaxScheme.TaxTypeCode == vergiKodu).FirstOrDefault() is TaxSubtotal))
                            {
                                TaxSubtotal vergi = satir.TaxTotal.TaxSubtotals.Where(t => t.TaxCategory.TaxScheme.TaxTypeCode == vergiKodu).FirstOrDefault();
                                if (vergi_yuzdesi[i] == vergi.Percent.Value)
                                {
                                    decimal satirMatrahi = vergi.TaxableAmount.Value;
                                    decimal satirVergiTutari = vergi.TaxAmount.Value;
                                    vergiMatrahi += satirMatrahi;
                                    fatura_toplam_vergi += satirVergiTutari;
                                }
                            }
                            // The group base is rounded to 6 places while the group tax is not.
                            // The scheme name is read from the general tax list by code, so each
                            // excise code must also exist there.
                            taxSubTotalListesi.Add(
                             new TaxSubtotal
                             {
                                 CalculationSequenceNumeric = i + 1,
                                 Percent = vergi_yuzdesi[i],
                                 TaxableAmount = new BaseCurrency { Value = Math.Round(vergiMatrahi, 6), CurrencyID = parabirimi },
                                 TaxAmount = new BaseCurrency { Value = fatura_toplam_vergi, CurrencyID = parabirimi },
                                 TaxCategory = new TaxCategory
                                 {
                                     TaxScheme = new TaxScheme
                                     {
                                         Name = GenelMethodlar.vergiTipiListesi.Where(r => r.kodu == vergiKodu).FirstOrDefault().kisaAdi,
                                         TaxTypeCode = vergiKodu
                                     }
                                 }
                             });
                        }
                        // Groups are appended after the VAT or special-base subtotal already in
                        // TaxTotals[0].
                        if (taxSubTotalListesi.Count() > 0)
                        {
                            // Other-tax subtotals go into the first invoice TaxTotal. So one of
                            // the two blocks above must have created TaxTotals whenever any line
                            // carries one of these tax codes.
                            model.TaxTotals[0].TaxSubtotals.AddRange(taxSubTotalListesi);
                        }
                    }
                    #endregion

                    #region Toplam fatura tevkifatlimi
                    // Withholding totals are rebuilt from the lines only when the invoice header
                    // reports a positive total withholding.
                    if ((decimal)fatura["ToplamTevkifat"] > 0)
                    {
                        // invoiceLines holds only the lines that have a withholding subtotal found
                        // by the flag search below.
                        List<InvoiceLine> invoiceLines = new List<InvoiceLine>();
                        List<TaxSubtotal> taxSubTotalListesi = new List<TaxSubtotal>(), taxSubTotalListesi2 = new List<TaxSubtotal>();
                        // Each entry is a pair of withholding code and percent, kept in first-seen
                        // order.
                        List<Tuple<string, decimal>> vergiKoduVeYuzdesi = new List<Tuple<string, decimal>>();
                        foreach (InvoiceLine satir in model.InvoiceLines)
                        {
                            // Lines are selected by a subtotal with
                            // WithholdingTaxLevelCodeSpecified set. The line-level withholding
                            // subtotals built in this method never set that flag, so which lines
                            // qualify depends on how the model type sets it.
                            TaxSubtotal subtototal = satir.TaxTotal.TaxSubtotals.Where(s => s.WithholdingTaxLevelCodeSpecified).FirstOrDefault();
                            // The 9015 withholding sits in the line TaxTotal, while the other
                            // withholding codes sit in WithholdingTaxTotals[0]. Both places are
                            // searched in that order.
                            if (subtototal == null && satir.WithholdingTaxTotals != null && satir.WithholdingTaxTotals.Count > 0)
                            {
                                subtototal = satir.WithholdingTaxTotals[0].TaxSubtotals.Where(s => s.WithholdingTaxLevelCodeSpecified).FirstOrDefault();
                            }
                            // Lines without a flagged subtotal in either place take no part in the
                            // invoice withholding totals.
                            if (subtototal != null)
                            {
                                invoiceLines.Add(satir);
                            }
                        }
                        foreach (InvoiceLine satir in invoiceLines)
                        {
                            TaxSubtotal taxSubTotal = satir.TaxTotal.TaxSubtotals.Where(s => s.WithholdingTaxLevelCodeSpecified).FirstOrDefault();
                            if (taxSubTotal == null && satir.WithholdingTaxTotals != null && satir.WithholdingTaxTotals.Count > 0)
                            {
                                taxSubTotal = satir.WithholdingTaxTotals[0].TaxSubtotals.Where(s => s.WithholdingTaxLevelCodeSpecified).FirstOrDefault();
                            }
                            // A missing percent is treated as 0 when the pair is recorded.
                            decimal yuzde = taxSubTotal == null ? 0 : taxSubTotal.Percent.HasValue ? taxSubTotal.Percent.Value : 0;
                            // Each distinct pair of withholding code and percent gets one invoice
                            // subtotal. A missing percent counts as 0.
                            if (!vergiKoduVeYuzdesi.Where(r => r.Item1 == taxSubTotal.TaxCategory.TaxScheme.TaxTypeCode && yuzde == r.Item2).Select(r => r.Item2).Contains(yuzde))
                                vergiKoduVeYuzdesi.Add(new Tuple<string, decimal>(taxSubTotal.TaxCategory.TaxScheme.TaxTypeCode, yuzde));
                        }
                        // One invoice subtotal per recorded pair, numbered from 1 in first-seen
                        // order across both destinations.
                        for (int i = 0; i < vergiKoduVeYuzdesi.Count; i++)
                        {
                            decimal vergiMatrahi = 0, fatura_toplam_vergi = 0;
                            foreach (InvoiceLine satir in invoiceLines)
                            {
                                TaxSubtotal taxSubTotal = satir.TaxTotal.TaxSubtotals.Where(s => s.WithholdingTaxLevelCodeSpecified).FirstOrDefault();
                                if (taxSubTotal == null && satir.WithholdingTaxTotals != null && satir.WithholdingTaxTotals.Count > 0)
                                {
                                    taxSubTotal = satir.WithholdingTaxTotals[0].TaxSubtotals.Where(s => s.WithholdingTaxLevelCodeSpecified).FirstOrDefault();
                                }
                                if (vergiKoduVeYuzdesi[i].Item1 == taxSubTotal.TaxCategory.TaxScheme.TaxTypeCode && vergiKoduVeYuzdesi[i].Item2 == taxSubTotal.Percent)
                                {
                                    decimal satirMatrahi = taxSubTotal.TaxableAmount.Value;
                                    decimal satirVergiTutari = taxSubTotal.TaxAmount.Value;
                                    vergiMatrahi += satirMatrahi;
                                    fatura_toplam_vergi += satirVergiTutari;
                                }
                            }
                            // A pair with percent 0 gets the exemption reason "Tevkifat Muaf". The
                            // scheme name is looked up in the withholding list by code.
                            TaxSubtotal ts = new TaxSubtotal
                            {
                                CalculationSequenceNumeric = i + 1,
                                Percent = vergiKoduVeYuzdesi[i].Item2,
                                TaxableAmount = new BaseCurrency { Value = vergiMatrahi, CurrencyID = parabirimi },
                                TaxAmount = new BaseCurrency { Value = fatura_toplam_vergi, CurrencyID = parabirimi },
                                TaxCategory = new TaxCategory
                                {
                                    TaxExemptionReason = vergiKoduVeYuzdesi[i].Item2 == 0 ? "Tevkifat Muaf" : null,
                                    TaxScheme = new TaxScheme
                                    {
                                        Name = GenelMethodlar.tevkifatListesi.FirstOrDefault(r => r.kodu == vergiKoduVeYuzdesi[i].Item1).adi,
                                        TaxTypeCode = vergiKoduVeYuzdesi[i].Item1
                                    }
                                }
                            };

                            // The 9015 groups go into the invoice TaxTotals next to VAT. All other
                            // codes form a separate WithholdingTaxTotals entry, mirroring the
                            // line-level split.
                            if (vergiKoduVeYuzdesi[i].Item1 == TevkifatTipleri.tevkifat9015.kodu)
                            {
                                // Because numbering is shared, the 9015 groups and the other
                                // groups each keep the number of their position in the combined
                                // list, so each list can have gaps.
                                taxSubTotalListesi2.Add(ts);
                            }
                            else
                            {
                                taxSubTotalListesi.Add(ts);
                            }
                        }
                        if (taxSubTotalListesi.Count > 0)
                        {
                            // A new invoice withholding total replaces any on the model, and is
                            // written only when at least one non-9015 group exists.
                            model.WithholdingTaxTotals = new List<TaxTotal>
                            {
                                new TaxTotal
                                {
                                    // The invoice withholding amount comes from the header
                                    // ToplamTevkifat rounded to 2 places, not from the summed
                                    // groups.
                                    TaxAmount = new BaseCurrency { Value = Math.Round((decimal)fatura["ToplamTevkifat"],2), CurrencyID = parabirimi },
                                    TaxSubtotals = taxSubTotalListesi
                                }
                            };
                        }
                        // The 9015 groups are added only when TaxTotals exists; otherwise they are
                        // dropped.
                        if(taxSubTotalListesi2.Count > 0 && model.TaxTotals != null && model.TaxTotals.Count > 0)
                        {
                            // The 9015 groups follow the VAT and other-tax subtotals in
                            // TaxTotals[0].
                            model.TaxTotals[0].TaxSubtotals.AddRange(taxSubTotalListesi2);
                        }
                    }
                    #endregion

                    #region temel totaller
                    // Monetary totals are written only when OdenecekTutar has a value. All amounts
                    // are rounded to 2 places.
                    if (!string.IsNullOrEmpty(fatura["OdenecekTutar"].ToString()))
                    {
                        // The monetary amounts come straight from the header columns, each rounded
                        // to 2 places. The payable amount is not checked against the sum of the
                        // parts.
                        model.LegalMonetaryTotal = new MonetaryTotal
                        {
                            LineExtensionAmount = new BaseCurrency { Value = Math.Round((decimal)fatura["MalHizmetToplamTutari"], 2), CurrencyID = parabirimi },
                            AllowanceTotalAmount = new BaseCurrency { Value = Math.Round((decimal)fatura["ToplamIskonto"], 2), CurrencyID = parabirimi },
                            TaxInclusiveAmount = new BaseCurrency { Value = Math.Round((decimal)fatura["VergiDahilToplamTutar"], 2), CurrencyID = parabirimi },
                            PayableAmount = new BaseCurrency { Value = Math.Round((decimal)fatura["OdenecekTutar"], 2), CurrencyID = parabirimi },
                        };
                        // The charge total is written only for a positive header increase, and the
                        // tax-exclusive amount below reads it when present.
                        if ((decimal)fatura["ToplamArttirim"] > 0)
                        {
                            model.LegalMonetaryTotal.ChargeTotalAmount = new BaseCurrency { Value = Math.Round((decimal)fatura["ToplamArttirim"], 2), CurrencyID = parabirimi };
                        }
                        // The amount before tax is derived here, not read: goods total minus
                        // discount plus increase. Example: 1000 − 100 + 50 = 950.
                        model.LegalMonetaryTotal.TaxExclusiveAmount = new BaseCurrency
                        {
                            Value =
                                Math.Round(model.LegalMonetaryTotal.LineExtensionAmount.Value -
                                model.LegalMonetaryTotal.AllowanceTotalAmount.Value +
                                (model.LegalMonetaryTotal.ChargeTotalAmount != null ? model.LegalMonetaryTotal.ChargeTotalAmount.Value : 0),
                                2),
                            CurrencyID = parabirimi
                        };
                    }
                    #endregion

                    #region notlar
                    // A fresh note list replaces any notes already on the model, so all notes come
                    // from this method in the order added here.
                    model.Notes = new List<string>();
                    // The amount-in-words note is always first. A foreign-currency invoice may
                    // also get the same amount in TRY at the invoice rate, rounded to 2 places.
                    BelgeNotEkle(model, "Yalnız " + GenelMethodlar.YaziylaTutar((decimal)fatura["OdenecekTutar"], parabirimi));
                    // The TRY note needs the setting, and the mapped code must not be "TRY". The
                    // header rate multiplies the payable amount. Example: 100 at rate 30.5 gives
                    // 3050.
                    if (Ayarlar.EarsivNotAlaninaDovizliFaturalarinTlTutariYazilsin && parabirimi != "TRY")
                        BelgeNotEkle(model, "Yalnız " + GenelMethodlar.YaziylaTutar(Math.Round(((decimal)fatura["OdenecekTutar"]) * dovizKuru, 2), "TRY"));

                    #region Gönderim şekillerine göre notlar dist.
                    // Only line rates above 1 get a rate note. The single-rate check at the start
                    // means there is at most one such note.
                    foreach (decimal row in faturaDetaylari.Where(r => Convert.ToDecimal(r["SatirDovizKuru"]) > 1).Select(r => (decimal)r["SatirDovizKuru"]).Distinct())
                    {
                        // The rate is turned into text with the current culture, so the separator
                        // depends on the machine.
                        BelgeNotEkle(model, "KUR: " + row);
                    }
                    #endregion

                    // The five free-text header notes are passed on in order, whatever their
                    // content.
                    BelgeNotEkle(model, fatura["Not1"].ToString());
                    BelgeNotEkle(model, fatura["Not2"].ToString());
                    BelgeNotEkle(model, fatura["Not3"].ToString());
                    BelgeNotEkle(model, fatura["Not4"].ToString());
                    BelgeNotEkle(model, fatura["Not5"].ToString());

                    #region Gönderim şekillerine göre notlar
                    // This note is added even when TransferTipi is empty.
                    BelgeNotEkle(model, "Gönderim Şekli:" + fatura["TransferTipi"]);

                    // Internet sale notes follow the transfer-type note, each added only when its
                    // column is non-empty.
                    if ((bool)fatura["InternetSatisFaturasiMi"])
                    {
                        if (!string.IsNullOrEmpty(fatura["InternetWebAdresi"].ToString()))
                        {
                            // The "##key#" prefixes tag internet sale notes, presumably so they
                            // can be read back by key; keep them unchanged.
                            BelgeNotEkle(model, "##internetSatis_webAdresi#Web Adresi:" + fatura["InternetWebAdresi"].ToString());
                        }
                        if (!string.IsNullOrEmpty(fatura["InternetOdemeSekli"].ToString()))
                        {
                            BelgeNotEkle(model, "##internetSatis_odemeSekli#Ödeme Şekli:" + fatura["InternetOdemeSekli"].ToString());
                            // The intermediary name is added only for this exact payment method
                            // value.
                            if (fatura["InternetOdemeSekli"].ToString() == "ODEMEARACISI")
                            {
                                // The intermediary name is added as it is, even when that column
                                // is empty.
                                BelgeNotEkle(model, "##internetSatis_odemeAracisi#Ödeme Aracısı Adı:" + fatura["InternetOdemeAracisi"].ToString());
                            }
                        }
                        if (!string.IsNullOrEmpty(fatura["InternetOdemeTarihi"].ToString()))
                        {
                            // Both internet dates must be stored as DateTime values and are
                            // written in the short date format.
                            DateTime odemeTarihi = ((DateTime)fatura["InternetOdemeTarihi"]);

                            BelgeNotEkle(model, "##internetSatis_odemeTarihi#Ödeme Tarihi:" + odemeTarihi.ToString(TarihFormatlari.DateTimeGIBFormatShort));
                        }
                        if (!string.IsNullOrEmpty(fatura["InternetGonderimTarihi"].ToString()))
                        {
                            DateTime gonderimTarihi = ((DateTime)fatura["InternetGonderimTarihi"]);

                            BelgeNotEkle(model, "##internetSatis_gonderimTarihi#Gönderim Tarihi:" + gonderimTarihi.ToString(TarihFormatlari.DateTimeGIBFormatShort));
                        }
                        if (!string.IsNullOrEmpty(fatura["InternetGonderiTasiyanTuru"].ToString()))
                        {
                            BelgeNotEkle(model, "##internetSatis_gonderiTasiyanTuru#Gönderi Taşıyan Kişi Türü:" + fatura["InternetGonderiTasiyanTuru"].ToString());
                        }
                        if (!string.IsNullOrEmpty(fatura["InternetGonderiTasiyanKimlikNo"].ToString()))
                        {
                            BelgeNotEkle(model, "##internetSatis_gonderiTasiyanKimlikNo#Gönderi Taşıyan Kişi Kimlik No:" + fatura["InternetGonderiTasiyanKimlikNo"].ToString());
                        }
                        if (!string.IsNullOrEmpty(fatura["InternetGonderiTasiyanAd"].ToString()))
                        {
                            BelgeNotEkle(model, "##internetSatis_gonderiTasiyanAd#Gönderi Taşıyan Kişi Ad:" + fatura["InternetGonderiTasiyanAd"].ToString());
                        }
                    }
                    #endregion

                    #region ihraç kayıtlı fatura
                    // The export-registered code is trimmed before it is passed on.
                    if (!string.IsNullOrEmpty(fatura["IhracKayitliKod"].ToString().Trim()))
                    {
                        IhracKayitliKodEkle(model, fatura["IhracKayitliKod"].ToString().Trim());
                    }
                    #endregion

                    #region vergi muafiyet kodu
                    // The header exemption code is trimmed as well, while the line codes below are
                    // passed untrimmed.
                    if (!string.IsNullOrEmpty(fatura["VergiIstisnaMuafiyetKodu"].ToString().Trim()))
                    {
                        VergiIstisnaMuafiyetKoduEkle(model, fatura["VergiIstisnaMuafiyetKodu"].ToString().Trim());
                    }

                    // Line exemption codes are matched to model lines through SiraNo. Model line
                    // IDs are the running count from 1, so SiraNo must follow the same numbering
                    // in the same order.
                    foreach (DataRow detay in faturaDetaylari.Where(r => !string.IsNullOrEmpty(r["VergiIstisnaMuafiyetKodu"].ToString().Trim())))
                    {
                        // The match compares text, so SiraNo "01" does not match line ID "1". When
                        // no line matches, satir is null and is passed on as it is.
                        InvoiceLine satir = model.InvoiceLines.FirstOrDefault(r => r.ID.Id == detay["SiraNo"].ToString());
                        SatirVergiIstisnaMuafiyetKoduEkle(satir, detay["VergiIstisnaMuafiyetKodu"].ToString());
                    }
                    #endregion
                    #endregion

                    FaturaDonusturucu fd = new FaturaDonusturucu();
                    // The model is serialized as an e-archive document. Any XSLT, notes or totals
                    // set above appear only through this conversion.
                    xmlIcerik = fd.ModeliXmleCevir(UrunTipleri.eArsiv, model);

                    // Success means only that the converter returned non-empty XML.
                    return string.IsNullOrEmpty(xmlIcerik) ? false : true;
                }
                #endregion
            }
            // Null rows or no detail lines yield false, with empty XML and the customer cleared.
            return false;
        }
    }
}
