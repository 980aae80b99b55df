/*
 * Turns one invoice header row and its detail rows into an e-MM producer receipt CreditNote model,
 * then serializes it through MustahsilMakbuzuDonusturucu into xmlIcerik. The header is checked and
 * numbered first, which may advance the counter of the given series. References, the XSLT
 * attachment, currency, the seller from the shared firma field and the buyer are filled in next;
 * the buyer is also stored back into the shared musteri field. Each detail row becomes a line with
 * its own allowances and tax subtotals. Document allowances, grouped tax totals, withholding
 * totals and notes come only after the line loop, because they read the finished lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using selveLin.Tools;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        /// <summary>
        /// eMM faturası oluşturur.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="fatura"></param>
        /// <param name="faturaDetaylari"></param>
        /// <param name="xslt"></param>
        /// <param name="xmlIcerik"></param>
        /// <param name="faturaSeri"></param>
        /// <param name="faturaNumarasi">Eğer iptal edilen faturanın numarası veriliyorsa pasif faturaya en son hangi numara atanmışsa onu kullanır.</param>
        /// <returns></returns>
        public bool eMMFaturaXmlOlustur(CreditNote model, DataRow fatura, List<DataRow> faturaDetaylari, string xslt, eF_Urun_Serileri faturaSeri, out string xmlIcerik, eF_Gonderilen_Faturalar pasifFatura, string faturaNumarasi = "")
        {
            // The out parameter is cleared first so every return path leaves it set. The shared
            // musteri field is reset so that a customer from an earlier call is not left behind
            // when this call returns false before reaching the customer lookup.
            xmlIcerik = string.Empty;
            musteri = null;

            // Everything that fills the model runs only with a header row and at least one detail
            // row. Otherwise the else branch at the end returns false, with nothing assigned to
            // the model and no series counter advanced. Because of this guard, the later checks on
            // faturaDetaylari.Count are always true.
            if (fatura != null && faturaDetaylari != null && faturaDetaylari.Count > 0)
            {
                // KDV-inclusive prices and OTV cannot be mixed, because the KDV base below is
                // built as goods amount plus OTV.
                if ((bool)fatura["KdvDahilMi"] && (decimal)fatura["ToplamOtv"] > 0)
                    throw new Exception("KdvDahil fiyat ve ötv aynı faturada olamaz!");

                // All lines must share one exchange rate, because the header rate read below is
                // used for the whole document.
                if (faturaDetaylari.Select(x => Convert.ToDecimal(x["SatirDovizKuru"])).Distinct().Count() > 1)
                    throw new Exception("Faturada bir tane döviz kuru olmalı!");

                // The ETTN is checked before any numbering, so a row without one fails before the
                // series counter can be advanced. ToString on a DBNull value gives an empty
                // string, so a database null is rejected here as well. The value later becomes
                // model.UUID.
                if (string.IsNullOrEmpty(fatura["EttnNumarasi"].ToString()))
                    throw new Exception("Ettn numarası boş olamaz!");

                // The header rate is unboxed straight to decimal, so the column must hold a
                // decimal and not DBNull. It feeds the PricingExchangeRate for foreign-currency
                // documents and the optional TRY note near the end. The per-line rates are used
                // only for the KUR notes.
                decimal dovizKuru = (decimal)fatura["DovizKuru"];

                // Profile and type are the same for every document built here. The later
                // comparisons of CreditNoteTypeCode, which gate the line KDV block and the
                // exemption reasons at the end, are made against the value set on the next line.
                model.ProfileID = eMMSenaryolari.EARSIVBELGE.ToString();
                model.CreditNoteTypeCode = eMMFaturaTipleri.MUSTAHSILMAKBUZ.Adi();

                // Number priority: an explicit faturaNumarasi wins. Otherwise, when the row has a
                // number and a series is given, a pending passive invoice reuses its assigned
                // number; if there is none, a new number is made from the series. Failing that,
                // the row's own number is kept.
                if (!string.IsNullOrEmpty(faturaNumarasi))
                {
                    // An explicit number is used as given. No series counter is touched, and
                    // pasifFatura is ignored in this case.
                    model.ID = faturaNumarasi;
                }
                else if (!string.IsNullOrEmpty(fatura["FaturaNumarasi"].ToString()))
                {
                    // Without a series, the row's own FaturaNumarasi is kept. If both the argument
                    // and the row number are empty, model.ID keeps whatever the caller had already
                    // set, and the XSLT attachment below is built from that value.
                    if (faturaSeri != null)
                    {
                        // A pending passive invoice reuses its stored Fatura_Numarasi. Setting the
                        // parameter to null changes only this method's local reference, not the
                        // caller's series object, and the counter is not advanced on this path.
                        if (pasifFatura != null)
                        {
                            // download edilmemiş pasif faturaya numara atıyoruz.
                            faturaSeri = null;
                            model.ID = pasifFatura.Fatura_Numarasi;
                        }
                        else
                        {
                            // The series number is the prefix uppercased with the invariant
                            // "en-US" rules, so a Turkish dotted or dotless i does not change,
                            // then the year and a nine-digit counter. For example, "abc", 2024 and
                            // 57 give "ABC2024000000057".
                            model.ID = faturaSeri.On_Ek.ToUpper(new System.Globalization.CultureInfo("en-US", false)) + faturaSeri.Yil + faturaSeri.Sayac.ToString().PadLeft(9, '0');

                            // Eğer belge gösterilmek isteniyorsa sırayı bozmamak için sayacı artırmıyoruz.
                            if (!belgeyiGoster) faturaSeri.Sayac += 1;
                        }
                    }
                    else if (!string.IsNullOrEmpty(fatura["FaturaNumarasi"].ToString()))
                        model.ID = fatura["FaturaNumarasi"].ToString();
                }

                // ToString on DBNull yields an empty string, so this guard also keeps the DateTime
                // cast from meeting a database null. When the date is empty, IssueDate stays
                // unset, and the FATURAKODLIST reference below copies that unset value.
                if (!string.IsNullOrEmpty(fatura["FaturaTarihi"].ToString()))
                {
                    DateTime faturaTarihi = (DateTime)fatura["FaturaTarihi"];

                    model.IssueDate = faturaTarihi.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                    // A time is written only when the invoice date has a non-midnight part.
                    if (faturaTarihi.Hour > 0 || faturaTarihi.Minute > 0 || faturaTarihi.Second > 0)
                        model.IssueTime = faturaTarihi.ToString(TarihFormatlari.DateTimeGIBFormatTime);
                }

                // The despatch numbers and dates are parallel comma lists, and leading or trailing
                // commas are trimmed. The loop follows the date count, so fewer numbers than dates
                // throws.
                if (!string.IsNullOrEmpty(fatura["IrsaliyeNumarasi"].ToString().Trim(',')) &&
                            !string.IsNullOrEmpty(fatura["IrsaliyeTarihi"].ToString().Trim(',')))
                {
                    // Trimming commas before splitting drops only empty ends. For example,
                    // "IR1,IR2," becomes two entries, but "IR1,,IR2" keeps an empty middle entry.
                    var irsaliyeNumaralar = fatura["IrsaliyeNumarasi"].ToString().Trim(',').Split(',').ToList();
                    // Dates are split the same way and later parsed with Convert.ToDateTime, which
                    // follows the current culture. An empty middle entry, or a date written in
                    // another culture's order, throws a FormatException.
                    var irsaliyeTarihler = fatura["IrsaliyeTarihi"].ToString().Trim(',').Split(',').ToList();

                    // A fresh list replaces any despatch references the caller had placed on the
                    // model.
                    model.DespatchDocumentReferences = new List<DocumentReference>();

                    for (int i = 0; i < irsaliyeTarihler.Count; i++)
                    {
                        // Pairs are taken by index, so any numbers beyond the date count are
                        // ignored. Each date is re-formatted into the short document format,
                        // whatever format it was written in.
                        model.DespatchDocumentReferences.Add(new DocumentReference
                        {
                            ID = new CombineId { Id = irsaliyeNumaralar[i] },
                            IssueDate = Convert.ToDateTime(irsaliyeTarihler[i]).ToString(TarihFormatlari.DateTimeGIBFormatShort)
                        });
                    }
                }

                // Both order fields are required; with only one of them, the order reference is
                // left out. The date column is cast directly, so it must hold a DateTime.
                if (!string.IsNullOrEmpty(fatura["SiparisNumarasi"].ToString()) && !string.IsNullOrEmpty(fatura["SiparisTarihi"].ToString()))
                {
                    DateTime siparisTarihi = (DateTime)fatura["SiparisTarihi"];

                    model.OrderReference = new OrderReference()
                    {
                        ID = new CombineId { Id = fatura["SiparisNumarasi"].ToString() },
                        IssueDate = siparisTarihi.ToString(TarihFormatlari.DateTimeGIBFormatShort)
                    };
                }

                if (!string.IsNullOrEmpty(fatura["VadeTarihi"].ToString()))
                {
                    // The due date is unboxed to DateTime, so a non-empty VadeTarihi must hold a
                    // date. The payment block depends only on this date, and the means code is
                    // copied as text, so an empty OdemeSekliKodu yields an empty code rather than
                    // leaving the block out.
                    DateTime vadeTarihi = (DateTime)fatura["VadeTarihi"];
                    string odemeSekliKodu = fatura["OdemeSekliKodu"].ToString();

                    model.PaymentMeans = new List<PaymentMeans>()
                    {
                        new PaymentMeans()
                        {
                            PaymentDueDate = vadeTarihi.ToString(TarihFormatlari.DateTimeGIBFormatShort),
                            PaymentMeansCode = odemeSekliKodu
                        }
                    };
                }

                // This list is rebuilt, so the XSLT reference is always its first entry and
                // anything set earlier is discarded. Its IssueDate is the generation time from
                // DateTime.Now, not the invoice date. The xslt argument is passed through
                // unchanged as the embedded object's Name.
                model.AdditionalDocumentReferences = new List<DocumentReference>()
                {
                    new DocumentReference()
                    {
                         // The XSLT attachment carries the document ID, so model.ID must be set
                         // before this point. Filename is the ID followed by ".xslt".
                         ID = new CombineId { Id = model.ID },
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
                    }
                };

                // The code list reference is appended after the XSLT entry and reuses the invoice
                // IssueDate set earlier.
                if (!string.IsNullOrEmpty(fatura["FaturaKodList"].ToString()))
                {
                    model.AdditionalDocumentReferences.Add(new DocumentReference()
                    {
                        ID = new CombineId { Id = fatura["FaturaKodList"].ToString() },
                        IssueDate = model.IssueDate,
                        DocumentTypeCode = "FATURAKODLIST"
                    });
                }

                // The mapped currency code becomes the CurrencyID of every amount on the document
                // and its lines. The later comparisons with "TRY" read this mapped value rather
                // than the raw ParaBirimi column.
                string faturaParaBirimi = GenelMethodlar.DovizKodunuGetir(dovizKodlari, SafeVar.GetString(fatura["ParaBirimi"]));
                model.DocumentCurrencyCode = new DocumentCurrencyCode()
                {
                    Name = faturaParaBirimi
                };

                // The comparison is exact and case-sensitive, so only the mapped value "TRY" skips
                // the exchange rate block.
                if (model.DocumentCurrencyCode.Name != "TRY")
                {
                    try
                    {
                        // decimal.ToString follows the current culture, so the separator is chosen
                        // from the string itself. For example, "32,5" is parsed with a comma
                        // separator and "32.5" with a dot, and both give 32.5. Any parse failure
                        // is swallowed by the catch below, which leaves PricingExchangeRate unset.
                        string kurString = dovizKuru.ToString();

                        model.PricingExchangeRate = new ExchangeRate()
                        {
                            CalculationRate = double.Parse(kurString, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (kurString.Contains(",") ? "," : ".") }),
                            SourceCurrencyCode = model.DocumentCurrencyCode.Name,
                            TargetCurrencyCode = "TRY"
                        };
                    }
                    catch {/*İptal*/}
                }

                // The ETTN checked at the start becomes the document UUID.
                model.UUID = fatura["EttnNumarasi"].ToString();

                // firma is read here before the null check below, so a null firma throws on this
                // line rather than skipping the seller block.
                string vknTckn = firma.Vkn_Tckn;

                // 3. Fatura Bilgileri
                if (firma != null)
                {
                    // The seller block turns empty address and contact strings into null so those
                    // elements are left out. Ulke_Adi, Vergi_Dairesi and Web_Sitesi are copied as
                    // they are. firma.eF_Adresler must be set, since every address field reads it.
                    // The ID scheme is VKN only for exactly ten characters; any other length, not
                    // just eleven, is labelled TCKN.
                    model.AccountingSupplierParty = new SupplierParty()
                    {
                        Party = new Party()
                        {
                            PartyIdentification = new List<PartyIdentification>()
                                {
                                    new PartyIdentification()
                                    {
                                        ID = new CombineId()
                                        {
                                            Id = vknTckn,
                                            SchemeId = vknTckn.Length == 10 ? "VKN" : "TCKN"
                                        }
                                    }
                                },
                            PostalAddress = new Address()
                            {
                                StreetName = !string.IsNullOrEmpty(firma.eF_Adresler.Cadde_Sokak) ? firma.eF_Adresler.Cadde_Sokak : null,
                                BuildingName = !string.IsNullOrEmpty(firma.eF_Adresler.Bina_Adi) ? firma.eF_Adresler.Bina_Adi : null,
                                BuildingNumber = !string.IsNullOrEmpty(firma.eF_Adresler.Bina_Numarasi) ? firma.eF_Adresler.Bina_Numarasi : null,
                                Room = !string.IsNullOrEmpty(firma.eF_Adresler.Kapi_Numarasi) ? firma.eF_Adresler.Kapi_Numarasi : null,
                                CitySubdivisionName = !string.IsNullOrEmpty(firma.eF_Adresler.Mahalle_Semt_Ilce) ? firma.eF_Adresler.Mahalle_Semt_Ilce : null,
                                CityName = !string.IsNullOrEmpty(firma.eF_Adresler.Sehir_Adi) ? firma.eF_Adresler.Sehir_Adi : null,
                                Region = !string.IsNullOrEmpty(firma.eF_Adresler.Kasaba_Koy) ? firma.eF_Adresler.Kasaba_Koy : null,
                                PostalZone = !string.IsNullOrEmpty(firma.eF_Adresler.Posta_Kodu) ? firma.eF_Adresler.Posta_Kodu : null,
                                Country = new Country()
                                {
                                    Name = firma.eF_Adresler.Ulke_Adi,
                                }
                            },
                            Contact = new Contact()
                            {
                                Telephone = !string.IsNullOrEmpty(firma.eF_Adresler.Telefon_Numarasi) ? firma.eF_Adresler.Telefon_Numarasi : null,
                                Telefax = !string.IsNullOrEmpty(firma.eF_Adresler.Fax_Numarasi) ? firma.eF_Adresler.Fax_Numarasi : null,
                                ElectronicMail = !string.IsNullOrEmpty(firma.E_Posta) ? firma.E_Posta : null
                            },
                            PartyTaxScheme = new PartyTaxScheme()
                            {
                                TaxScheme = new TaxScheme()
                                {
                                    Name = firma.Vergi_Dairesi,
                                }
                            },
                            WebSiteURI = firma.Web_Sitesi
                        }
                    };

                    // Ten characters give a company name and eleven give a person name. A seller
                    // ID of any other length gets neither, while still carrying the TCKN scheme.
                    if (vknTckn.Length == 10)
                    {
                        model.AccountingSupplierParty.Party.PartyName = new PartyName()
                        {
                            Name = firma.Unvan
                        };
                    }
                    else if (vknTckn.Length == 11)
                    {
                        // The seller name is split in the same way, but without the space check. A
                        // single-word Unvan gives an empty first name.
                        int ad = firma.Unvan.LastIndexOf(' ');
                        model.AccountingSupplierParty.Party.Person = new Person()
                        {
                            FirstName = ad < 0 ? String.Empty : firma.Unvan.Substring(0, ad),
                            FamilyName = firma.Unvan.Substring(ad + 1)
                        };
                    }

                    // Extra seller identifiers are appended after the VKN or TCKN entry, which
                    // therefore stays first. The order is trade register, then MERSIS, then the
                    // seller-side customer number from the invoice row.
                    if (!string.IsNullOrEmpty(firma.Ticaret_Sicil_Numarasi))
                        model.AccountingSupplierParty.Party.PartyIdentification.Add(new PartyIdentification()
                        {
                            ID = new CombineId { Id = firma.Ticaret_Sicil_Numarasi, SchemeId = SchemeIdTipleri.TICARETSICILNO.ToString() }
                        });

                    if (!string.IsNullOrEmpty(firma.Mersis_Numarasi))
                        model.AccountingSupplierParty.Party.PartyIdentification.Add(new PartyIdentification()
                        {
                            ID = new CombineId { Id = firma.Mersis_Numarasi, SchemeId = SchemeIdTipleri.MERSISNO.ToString() }
                        });

                    if (!string.IsNullOrEmpty(fatura["SaticiMusteriNumarasi"].ToString()))
                        model.AccountingSupplierParty.Party.PartyIdentification.Add(new PartyIdentification()
                        {
                            ID = new CombineId { Id = fatura["SaticiMusteriNumarasi"].ToString(), SchemeId = SchemeIdTipleri.MUSTERINO.ToString() }
                        });

                    // The flag column is unboxed to bool, so it must not be DBNull. When it is
                    // set, the branch query is built from the configured template by replacing its
                    // placeholders. The ERP invoice ID has its single quotes doubled so the value
                    // can sit inside a quoted SQL literal.
                    if ((bool)fatura["ErpdenFirmaSubeBilgisiCekilecekMi"])
                    {
                        // EMM ERP veri tabanından fatura yükleme kısmında sadece burası için ERP veri tabanındaki firma şubeleri
                        // bilgileri göre ilgili işlemler yapılıyor.
                        string erpSorgu = Ayarlar.EmmErpFirmaSubeSorgusu;
                        DBHelper emmHelper = new DBHelper()
                        {
                            belgeListesiTipi = ListeTipleri.EmmErpListe,
                            baglantiTipi = Ayarlar.EmmErpBaglantiTipi,
                            connectionString = Ayarlar.ErpEmmSQLConnectionString(""),
                            sorgu = erpSorgu
                                .Replace("#FirmaKodu#", Ayarlar.EmmFirmaKodu)
                                .Replace("#DonemKodu#", Ayarlar.EmmDonemKodu)
                                .Replace("#ErpFaturaId#", fatura["ErpFaturaId"].ToString().Replace("'", "''"))
                        };

                        // A null table and an empty table both leave AgentParty unset. The
                        // document is then built with only the main seller block.
                        DataTable firmaSubeBilgileri = emmHelper.DataTableGetir();

                        if (firmaSubeBilgileri != null && firmaSubeBilgileri.Rows.Count > 0)
                        {
                            // Only the first branch row is used; any further rows are ignored.
                            DataRow firmaSubeBilgisi = firmaSubeBilgileri.Rows[0];

                            // Branch values are copied as text without the empty-to-null step used
                            // for the seller, so empty branch columns become empty elements. The
                            // country is fixed to Türkiye, and Room and Region are not filled.
                            model.AccountingSupplierParty.Party.AgentParty = new Party()
                            {
                                PartyName = new PartyName() { Name = firmaSubeBilgisi["SubeAdi"].ToString() },
                                PartyIdentification = new List<PartyIdentification>()
                                {
                                    new PartyIdentification()
                                    {
                                        // The branch ID uses the same ten-character rule: exactly
                                        // ten is VKN, and any other length is TCKN.
                                        ID = new CombineId()
                                        {
                                            Id = firmaSubeBilgisi["SubeVknTckn"].ToString(),
                                            SchemeId = firmaSubeBilgisi["SubeVknTckn"].ToString().Length == 10 ? "VKN" : "TCKN"
                                        }
                                    }
                                },
                                PostalAddress = new Address()
                                {
                                    StreetName = firmaSubeBilgisi["SubeCaddeSokak"].ToString(),
                                    BuildingName = firmaSubeBilgisi["SubeBinaAdi"].ToString(),
                                    BuildingNumber = firmaSubeBilgisi["SubeBinaNumarasi"].ToString(),
                                    CitySubdivisionName = firmaSubeBilgisi["SubeMahalleSemtIlce"].ToString(),
                                    CityName = firmaSubeBilgisi["SubeSehir"].ToString(),
                                    PostalZone = firmaSubeBilgisi["SubePostaKodu"].ToString(),
                                    Country = new Country()
                                    {
                                        Name = "Türkiye",
                                    }
                                },
                                Contact = new Contact()
                                {
                                    Telephone = firmaSubeBilgisi["SubeTelefonNumarasi"].ToString(),
                                    Telefax = firmaSubeBilgisi["SubeFaksNumarasi"].ToString(),
                                    ElectronicMail = firmaSubeBilgisi["SubeEposta"].ToString()
                                },
                                PartyTaxScheme = new PartyTaxScheme()
                                {
                                    TaxScheme = new TaxScheme()
                                    {
                                        Name = firmaSubeBilgisi["SubeVergiDairesi"].ToString(),
                                    }
                                }
                            };

                            // Branch customer and dealer numbers are appended after the branch VKN
                            // or TCKN entry, customer number first.
                            if (!string.IsNullOrEmpty(firmaSubeBilgisi["SubeMusteriNumarasi"].ToString()))
                                model.AccountingSupplierParty.Party.AgentParty.PartyIdentification.Add(new PartyIdentification()
                                {
                                    ID = new CombineId { Id = firmaSubeBilgisi["SubeMusteriNumarasi"].ToString(), SchemeId = SchemeIdTipleri.MUSTERINO.ToString() }
                                });

                            if (!string.IsNullOrEmpty(firmaSubeBilgisi["SubeBayiNumarasi"].ToString()))
                                model.AccountingSupplierParty.Party.AgentParty.PartyIdentification.Add(new PartyIdentification()
                                {
                                    ID = new CombineId { Id = firmaSubeBilgisi["SubeBayiNumarasi"].ToString(), SchemeId = SchemeIdTipleri.BAYINO.ToString() }
                                });
                        }
                    }
                }


                // 4. Müşteri Bilgileri
                vknTckn = fatura["VknTckn"].ToString();
                // An empty customer code means the lookup below matches on the tax ID alone, while
                // a non-empty code must also match Musteri_Kodu. vknTckn has just been reused for
                // the buyer, so from here on it no longer holds the seller's ID.
                string musteriKodu = fatura["MusteriKodu"].ToString();

                // Placeholder identifiers of all ones, all twos or all zeros never match an
                // existing customer. Such buyers always take the Insert path. When MusteriKodu is
                // given it must also match.
                musteri = lanraVoEnt.eF_Firma_Musterileri.Where(c => c.Belge_Tipi_Id == (int)BelgeTipleri.Fatura && vknTckn != "11111111111" && vknTckn != "1111111111" && vknTckn != "00000000000" && vknTckn != "0000000000" && vknTckn != "22222222222" && vknTckn != "2222222222" && c.Vkn_Tckn == vknTckn && c.Etiket_Tipi == (int)EtiketTipleri.Alici && (!string.IsNullOrEmpty(musteriKodu) ? c.Musteri_Kodu == musteriKodu : true)).FirstOrDefault();

                // The customer record is inserted or updated from the invoice row before its
                // stored address is used. The buyer block is built from what this returns, not
                // from the looked-up row.
                musteri = MusteriEkleYadaGuncelle(musteri == null ? "Insert" : "Update", fatura, "Fatura");

                // If the insert or update returns null, the document gets no
                // AccountingCustomerParty at all, and the buyer identifiers below are skipped
                // along with it.
                if (musteri != null)
                {
                    // The buyer ID comes from the invoice row, not from the stored record.
                    // Address, contact and tax office come from the record and are copied without
                    // the empty-to-null step used for the seller. The country is fixed, and
                    // musteri.eF_Adresler must be set.
                    model.AccountingCustomerParty = new CustomerParty()
                    {
                        Party = new Party()
                        {
                            PartyIdentification = new List<PartyIdentification>()
                            {
                                new PartyIdentification()
                                {
                                    ID = new CombineId()
                                    {
                                        Id = vknTckn,
                                        SchemeId = vknTckn.Length == 10 ? "VKN" : "TCKN"
                                    }
                                }
                            },
                            PostalAddress = new Address()
                            {
                                StreetName = musteri.eF_Adresler.Cadde_Sokak,
                                BuildingName = musteri.eF_Adresler.Bina_Adi,
                                BuildingNumber = musteri.eF_Adresler.Bina_Numarasi,
                                CitySubdivisionName = musteri.eF_Adresler.Mahalle_Semt_Ilce,
                                CityName = musteri.eF_Adresler.Sehir_Adi,
                                PostalZone = musteri.eF_Adresler.Posta_Kodu,
                                Country = new Country()
                                {
                                    Name = "Türkiye",
                                }
                            },
                            Contact = new Contact()
                            {
                                Telephone = musteri.eF_Adresler.Telefon_Numarasi,
                                Telefax = musteri.eF_Adresler.Fax_Numarasi,
                                ElectronicMail = musteri.E_Posta
                            },
                            PartyTaxScheme = new PartyTaxScheme()
                            {
                                TaxScheme = new TaxScheme()
                                {
                                    Name = musteri.Vergi_Dairesi
                                }
                            }
                        }
                    };

                    // A ten-character buyer ID gets a company name from musteri.Adi. IDs of
                    // lengths other than ten or eleven get no name element.
                    if (vknTckn.Length == 10)
                    {
                        model.AccountingCustomerParty.Party.PartyName = new PartyName()
                        {
                            Name = musteri.Adi
                        };
                    }
                    else if (vknTckn.Length == 11)
                    {
                        // A name ending in a space passes the space check but leaves an empty
                        // family name, because the split falls on that final space.
                        int ad = musteri.Adi.LastIndexOf(' ');
                        // An 11-digit buyer ID is treated as a person, and the name is split at
                        // the last space into first and family name. For example, "Ali Veli Can"
                        // becomes "Ali Veli" and "Can". A name with no space is rejected.
                        if (ad < 0) { throw new Exception("Adı ve soyadı arasında boşluk olmalıdır! [ " + musteri.Adi + " ]"); }

                        model.AccountingCustomerParty.Party.Person = new Person()
                        {
                            FirstName = musteri.Adi.Substring(0, ad),
                            FamilyName = musteri.Adi.Substring(ad + 1)
                        };
                    }

                    // Dealer and customer numbers come from the invoice row and are appended after
                    // the buyer's VKN or TCKN entry, dealer number first.
                    if (!string.IsNullOrEmpty(fatura["BayiNumarasi"].ToString()))
                        model.AccountingCustomerParty.Party.PartyIdentification.Add(new PartyIdentification()
                        {
                            ID = new CombineId { Id = fatura["BayiNumarasi"].ToString(), SchemeId = SchemeIdTipleri.BAYINO.ToString() }
                        });

                    if (!string.IsNullOrEmpty(fatura["MusteriNumarasi"].ToString()))
                        model.AccountingCustomerParty.Party.PartyIdentification.Add(new PartyIdentification()
                        {
                            ID = new CombineId { Id = fatura["MusteriNumarasi"].ToString(), SchemeId = SchemeIdTipleri.MUSTERINO.ToString() }
                        });
                }

                // The line count equals the number of detail rows, because every row becomes
                // exactly one line below.
                model.LineCountNumeric = faturaDetaylari.Count;

                // This is always true here because of the guard at the top. Lines and totals are
                // therefore always built once the method gets this far.
                if (faturaDetaylari.Count > 0)
                {
                    // tüm kalemlere aynı isk. oranını uygula
                    double iskontoOrani1 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani1"].ToString());
                    double iskontoOrani2 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani2"].ToString());
                    double iskontoOrani3 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani3"].ToString());
                    double iskontoOrani4 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani4"].ToString());
                    double iskontoOrani5 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani5"].ToString());
                    double iskontoOrani6 = Convert.ToDouble(faturaDetaylari[0]["FaturaAltiIskontoOrani6"].ToString());

                    decimal iskontoTutar1 = (decimal)faturaDetaylari[0]["FaturaAltiIskontoTutari1"];
                    decimal iskontoTutar2 = (decimal)faturaDetaylari[0]["FaturaAltiIskontoTutari2"];
                    decimal iskontoTutar3 = (decimal)faturaDetaylari[0]["FaturaAltiIskontoTutari3"];
                    decimal iskontoTutar4 = (decimal)faturaDetaylari[0]["FaturaAltiIskontoTutari4"];
                    decimal iskontoTutar5 = (decimal)faturaDetaylari[0]["FaturaAltiIskontoTutari5"];
                    decimal iskontoTutar6 = (decimal)faturaDetaylari[0]["FaturaAltiIskontoTutari6"];

                    // Line IDs come from this counter as 1, 2, 3 in list order. The line exemption
                    // codes at the end find their lines through these IDs.
                    int satirNumaralari = 0;

                    // The line list is rebuilt, so any lines on the model before the call are
                    // discarded.
                    model.CreditNoteLines = new List<CreditNoteLine>();
                    foreach (DataRow detay in faturaDetaylari)
                    {
                        satirNumaralari += 1;

                        // The row's unit code is mapped through birimKodlari before it is used as
                        // UnitCode.
                        string birimKodu = GenelMethodlar.BirimKodunuGetir(birimKodlari, SafeVar.GetString(detay["BirimKodu"]));

                        // Quantity, unit price and line amount are copied from the row without
                        // recomputation. The line amount is whatever MalHizmetTutari holds, even
                        // if it differs from quantity times price.
                        CreditNoteLine line = new CreditNoteLine()
                        {
                            ID = new CombineId { Id = satirNumaralari.ToString() },
                            Item = new Item()
                            {
                                Name = detay["MalHizmetAdi"].ToString(),
                            },
                            CreditedQuantity = new BaseUnit()
                            {
                                Value = (decimal)detay["MalHizmetMiktar"],
                                UnitCode = birimKodu
                            },
                            Price = new Price()
                            {
                                PriceAmount = new BaseCurrency()
                                {
                                    Value = (decimal)detay["BirimFiyat"],
                                    CurrencyID = faturaParaBirimi
                                }
                            },
                            LineExtensionAmount = new BaseCurrency()
                            {
                                Value = (decimal)detay["MalHizmetTutari"],
                                CurrencyID = faturaParaBirimi
                            }
                        };

                        // Notes are split on CRLF or LF, trimmed, and whitespace-only pieces are
                        // dropped. For example, "a\r\n  \r\n b " gives the two notes "a" and "b".
                        if (!string.IsNullOrEmpty(detay["SatirNotu"].ToString()))
                        {
                            line.Notes = new List<string>();

                            string[] satirNotu = detay["SatirNotu"].ToString().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string satir in satirNotu.Where(x => !string.IsNullOrEmpty(x.Trim())))
                            {
                                line.Notes.Add(satir.Trim());
                            }
                        }

                        if (!string.IsNullOrEmpty(detay["SatirAciklamasi"].ToString()))
                        {
                            line.Item.Description = detay["SatirAciklamasi"].ToString();
                        }

                        // The seller, manufacturer and buyer text columns are stored as item
                        // identification IDs, each only when non-empty. The general line
                        // description goes to Item.Description.
                        if (!string.IsNullOrEmpty(detay["SaticiSatirAciklamasi"].ToString()))
                        {
                            line.Item.SellersItemIdentification = new ItemIdentification()
                            {
                                ID = new CombineId { Id = detay["SaticiSatirAciklamasi"].ToString() }
                            };
                        }

                        if (!string.IsNullOrEmpty(detay["UreticiSatirAciklamasi"].ToString()))
                        {
                            line.Item.ManufacturersItemIdentification = new ItemIdentification()
                            {
                                ID = new CombineId { Id = detay["UreticiSatirAciklamasi"].ToString() }
                            };
                        }

                        if (!string.IsNullOrEmpty(detay["AliciSatirAciklamasi"].ToString()))
                        {
                            line.Item.BuyersItemIdentification = new ItemIdentification()
                            {
                                ID = new CombineId { Id = detay["AliciSatirAciklamasi"].ToString() }
                            };
                        }

                        // KDV satır datası

                        if (model.CreditNoteTypeCode != FaturaTipleri.OZELMATRAH.Adi())
                        {
                            // The KDV subtotal is built first, so it is always TaxSubtotals[0] on
                            // the line, which the document grouping relies on. Its taxable amount
                            // is goods plus OTV, left unrounded; for example, 1000 plus 200 gives
                            // 1200. Both tax amounts are the row's VergiTutari rounded to two
                            // places. Percent is unboxed to decimal?, so a DBNull rate throws.
                            line.TaxTotal = new TaxTotal()
                            {
                                TaxAmount = new BaseCurrency()
                                {
                                    Value = Math.Round((decimal)detay["VergiTutari"], 2),
                                    CurrencyID = faturaParaBirimi
                                },
                                TaxSubtotals = new List<TaxSubtotal>()
                                {
                                    new TaxSubtotal()
                                    {
                                        TaxableAmount = new BaseCurrency()
                                        {
                                            Value = (decimal)detay["MalHizmetTutari"] + (decimal)detay["OtvVergiTutari"],
                                            CurrencyID = faturaParaBirimi
                                        },
                                        TaxAmount = new BaseCurrency()
                                        {
                                            Value = Math.Round((decimal)detay["VergiTutari"], 2),
                                            CurrencyID = faturaParaBirimi
                                        },
                                        CalculationSequenceNumeric = 1,
                                        Percent = (decimal?)detay["VergiOrani"],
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

                        // iskonto ve arttırımlar

                        decimal araToplam = (decimal)detay["MalHizmetMiktar"] * (decimal)detay["BirimFiyat"];
                        // The allowance list is always created, even when no discount applies, so
                        // every line carries a list that may be empty.
                        line.AllowanceCharges = new List<AllowanceCharge>();

                        double iskontoOraniSatir1 = Convert.ToDouble(detay["IskontoOrani1"].ToString());
                        double iskontoOraniSatir2 = Convert.ToDouble(detay["IskontoOrani2"].ToString());
                        double iskontoOraniSatir3 = Convert.ToDouble(detay["IskontoOrani3"].ToString());
                        double iskontoOraniSatir4 = Convert.ToDouble(detay["IskontoOrani4"].ToString());
                        double iskontoOraniSatir5 = Convert.ToDouble(detay["IskontoOrani5"].ToString());
                        double iskontoOraniSatir6 = Convert.ToDouble(detay["IskontoOrani6"].ToString());

                        // In note mode a single allowance carries all rates in the reason text,
                        // and that same text also replaces any line notes set above. Its Amount
                        // adds IskontoTutari1 to 6, and araToplam is not reduced by the line
                        // discounts in this mode.
                        if (Ayarlar.EmmIndirimlerNotAlaninaYazilsin)
                        {
                            // The reason has the form "ISK:" followed by six rate slots, each
                            // closed by "!#", with empty slots kept. For example, rates 10 and 5
                            // give "ISK:10!#5!#!#!#!#!#". Commas are changed to dots so the text
                            // does not depend on culture.
                            string isk = ((iskontoOraniSatir1 > 0 || iskontoOraniSatir2 > 0 || iskontoOraniSatir3 > 0 || iskontoOraniSatir4 > 0 || iskontoOraniSatir5 > 0 || iskontoOraniSatir6 > 0) ? "ISK:" : "");
                            isk += (iskontoOraniSatir1 > 0 ? Math.Round(iskontoOraniSatir1, 2).ToString().Replace(",", ".") : "") + "!#";
                            isk += (iskontoOraniSatir2 > 0 ? Math.Round(iskontoOraniSatir2, 2).ToString().Replace(",", ".") : "") + "!#";
                            isk += (iskontoOraniSatir3 > 0 ? Math.Round(iskontoOraniSatir3, 2).ToString().Replace(",", ".") : "") + "!#";
                            isk += (iskontoOraniSatir4 > 0 ? Math.Round(iskontoOraniSatir4, 2).ToString().Replace(",", ".") : "") + "!#";
                            isk += (iskontoOraniSatir5 > 0 ? Math.Round(iskontoOraniSatir5, 2).ToString().Replace(",", ".") : "") + "!#";
                            isk += (iskontoOraniSatir6 > 0 ? Math.Round(iskontoOraniSatir6, 2).ToString().Replace(",", ".") : "") + "!#";

                            // When every rate is zero, the ISK: prefix is left out and the reason
                            // holds only the six "!#" closers. The allowance is still added, with
                            // BaseAmount equal to the undiscounted quantity times price.
                            line.AllowanceCharges.Add(new AllowanceCharge()
                            {
                                ChargeIndicator = false,
                                AllowanceChargeReason = isk,
                                Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari1"] + (decimal)detay["IskontoTutari2"] + (decimal)detay["IskontoTutari3"] + (decimal)detay["IskontoTutari4"] + (decimal)detay["IskontoTutari5"] + (decimal)detay["IskontoTutari6"], CurrencyID = faturaParaBirimi },
                                BaseAmount = new BaseCurrency() { Value = araToplam, CurrencyID = faturaParaBirimi }
                            });

                            if (isk.Length > 0)
                            {
                                line.Notes = new List<string>() { isk };
                            }
                        }
                        else
                        {
                            // The factor is the raw double text with commas turned into dots,
                            // without the two-place rounding used in the note-mode reason.
                            if (iskontoOraniSatir1 > 0)
                            {
                                line.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskontoOraniSatir1.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari1"], CurrencyID = faturaParaBirimi },
                                    BaseAmount = new BaseCurrency() { Value = araToplam, CurrencyID = faturaParaBirimi }
                                });

                                // Line discounts are applied in sequence: each one records the
                                // running amount as its base and then reduces it. For example,
                                // 1000 with 10 percent (100) and then 5 percent (45) records bases
                                // of 1000 and 900, leaving 855.
                                araToplam -= (decimal)detay["IskontoTutari1"];
                            }
                            // A discount slot is applied only when its rate is positive. A slot
                            // with a zero rate but a non-zero amount neither appears as an
                            // allowance nor reduces araToplam, and the same holds for slots three
                            // to six.
                            if (iskontoOraniSatir2 > 0)
                            {
                                line.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskontoOraniSatir2.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari2"], CurrencyID = faturaParaBirimi },
                                    BaseAmount = new BaseCurrency() { Value = araToplam, CurrencyID = faturaParaBirimi }
                                });

                                araToplam -= (decimal)detay["IskontoTutari2"];
                            }
                            if (iskontoOraniSatir3 > 0)
                            {
                                line.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskontoOraniSatir3.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari3"], CurrencyID = faturaParaBirimi },
                                    BaseAmount = new BaseCurrency() { Value = araToplam, CurrencyID = faturaParaBirimi }
                                });

                                araToplam -= (decimal)detay["IskontoTutari3"];
                            }
                            if (iskontoOraniSatir4 > 0)
                            {
                                line.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskontoOraniSatir4.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari4"], CurrencyID = faturaParaBirimi },
                                    BaseAmount = new BaseCurrency() { Value = araToplam, CurrencyID = faturaParaBirimi }
                                });

                                araToplam -= (decimal)detay["IskontoTutari4"];
                            }
                            if (iskontoOraniSatir5 > 0)
                            {
                                line.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskontoOraniSatir5.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari5"], CurrencyID = faturaParaBirimi },
                                    BaseAmount = new BaseCurrency() { Value = araToplam, CurrencyID = faturaParaBirimi }
                                });

                                araToplam -= (decimal)detay["IskontoTutari5"];
                            }
                            if (iskontoOraniSatir6 > 0)
                            {
                                line.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskontoOraniSatir6.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency() { Value = (decimal)detay["IskontoTutari6"], CurrencyID = faturaParaBirimi },
                                    BaseAmount = new BaseCurrency() { Value = araToplam, CurrencyID = faturaParaBirimi }
                                });

                                araToplam -= (decimal)detay["IskontoTutari6"];
                            }
                        }

                        // Document-level discounts are spread over lines in the FaturaAltiIskonto
                        // columns and are subtracted from araToplam after the line's own
                        // discounts. From here on araToplam is the net base for the other taxes.
                        // For example, 10 × 100 with a 10 percent line discount of 100 and a
                        // document share of 45 gives 855.
                        araToplam -= (decimal)detay["FaturaAltiIskontoTutari1"] +
                            (decimal)detay["FaturaAltiIskontoTutari2"] +
                            (decimal)detay["FaturaAltiIskontoTutari3"] +
                            (decimal)detay["FaturaAltiIskontoTutari4"] +
                            (decimal)detay["FaturaAltiIskontoTutari5"] +
                            (decimal)detay["FaturaAltiIskontoTutari6"];

                        // KDV orani dışında vergiler ve ödemeler

                        OtvVergiTipleri ilgiliOtv = GenelMethodlar.otvVergiTipiListesi.FirstOrDefault(x => x.kodu.KarsilastirKod(detay["OtvVergiKodu"].ToString()));

                        // The OTV code is matched against otvVergiTipiListesi with KarsilastirKod.
                        // When it matches nothing, no OTV subtotal is added to the line, but
                        // OtvVergiTutari is still part of the KDV base built earlier.
                        if (ilgiliOtv != null)
                        {
                            decimal otv = (decimal)detay["OtvVergiTutari"];

                            if (otv > 0)
                            {
                                // The OTV base is OtvVergiMatrahi when that is positive, otherwise
                                // the net araToplam; for example, a zero matrah and an araToplam
                                // of 855 give a base of 855. The tax amount is the row value as
                                // given.
                                TaxSubtotal tax = new TaxSubtotal()
                                {
                                    TaxableAmount = new BaseCurrency()
                                    {
                                        Value = (decimal)detay["OtvVergiMatrahi"] > 0 ? (decimal)detay["OtvVergiMatrahi"] : araToplam,
                                        CurrencyID = faturaParaBirimi
                                    },
                                    Percent = (decimal)detay["OtvVergiOrani"],
                                    TaxCategory = new TaxCategory()
                                    {
                                        TaxScheme = new TaxScheme()
                                        {
                                            Name = ilgiliOtv.kisaAdi,
                                            TaxTypeCode = ilgiliOtv.kodu
                                        }
                                    },
                                    TaxAmount = new BaseCurrency()
                                    {
                                        Value = otv,
                                        CurrencyID = faturaParaBirimi
                                    }
                                };

                                // OTV can be the first tax on a line when the KDV block was
                                // skipped. In that case it creates the TaxTotal with the OTV
                                // amount, which the re-summing step further down later overwrites.
                                if (line.TaxTotal == null)
                                {
                                    line.TaxTotal = new TaxTotal()
                                    {
                                        TaxAmount = new BaseCurrency()
                                        {
                                            Value = otv,
                                            CurrencyID = faturaParaBirimi
                                        },
                                        TaxSubtotals = new List<TaxSubtotal>()
                                    };
                                }

                                // The OTV entry is appended after the KDV entry, so on a KDV line
                                // the KDV subtotal stays first.
                                line.TaxTotal.TaxSubtotals.Add(tax);
                            }
                        }

                        // The pasture fund, OIV, SGK, income tax and exchange fee codes are all
                        // matched against vergiTipiListesi, each using its own code, rate and
                        // amount columns. Each is added only when its amount is positive.
                        VergiTipleri ilgiliMera = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.kodu.KarsilastirKod(detay["MeraFonuKodu"].ToString()));


                        if (ilgiliMera != null)
                        {
                            decimal meraFonu = (decimal)detay["MeraFonuTutari"];

                            if (meraFonu > 0)
                            {
                                // The pasture fund base is the net araToplam after both line and
                                // document discounts.
                                TaxSubtotal tax = new TaxSubtotal()
                                {
                                    TaxableAmount = new BaseCurrency()
                                    {
                                        Value = araToplam,
                                        CurrencyID = faturaParaBirimi
                                    },
                                    Percent = (decimal)detay["MeraFonuOrani"],
                                    TaxCategory = new TaxCategory()
                                    {
                                        TaxScheme = new TaxScheme()
                                        {
                                            Name = ilgiliMera.kisaAdi,
                                            TaxTypeCode = ilgiliMera.kodu
                                        }
                                    },
                                    TaxAmount = new BaseCurrency()
                                    {
                                        Value = meraFonu,
                                        CurrencyID = faturaParaBirimi
                                    }
                                };

                                // The pasture fund, OIV, SGK and income tax subtotals assume
                                // line.TaxTotal already exists. Only the KDV step and the OTV step
                                // create it, so on an OZELMATRAH document with no OTV these Add
                                // calls throw.
                                line.TaxTotal.TaxSubtotals.Add(tax);
                            }
                        }


                        // OIV follows the same pattern: it is added only with a positive amount,
                        // and its base is araToplam.
                        VergiTipleri ilgiliOiv = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.kodu.KarsilastirKod(detay["OivKodu"].ToString()));
                        if (ilgiliOiv != null)
                        {
                            decimal oiv = (decimal)detay["OivTutari"];
                            if (oiv > 0)
                            {
                                TaxSubtotal tax = new TaxSubtotal()
                                {
                                    TaxableAmount = new BaseCurrency()
                                    {
                                        Value = araToplam,
                                        CurrencyID = faturaParaBirimi
                                    },
                                    Percent = (decimal)detay["OivOrani"],
                                    TaxCategory = new TaxCategory()
                                    {
                                        TaxScheme = new TaxScheme()
                                        {
                                            Name = ilgiliOiv.kisaAdi,
                                            TaxTypeCode = ilgiliOiv.kodu
                                        }
                                    },
                                    TaxAmount = new BaseCurrency()
                                    {
                                        Value = oiv,
                                        CurrencyID = faturaParaBirimi
                                    }
                                };

                                line.TaxTotal.TaxSubtotals.Add(tax);
                            }
                        }

                        // SGK follows the same pattern. Its row amount is also subtracted later
                        // from the exchange fee base.
                        VergiTipleri ilgiliSgk = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.kodu.KarsilastirKod(detay["SgkPrimKodu"].ToString()));
                        if (ilgiliSgk != null)
                        {
                            decimal sgk = (decimal)detay["SgkPrimTutari"];
                            if (sgk > 0)
                            {
                                TaxSubtotal tax = new TaxSubtotal()
                                {
                                    TaxableAmount = new BaseCurrency()
                                    {
                                        Value = araToplam,
                                        CurrencyID = faturaParaBirimi
                                    },
                                    Percent = (decimal)detay["SgkPrimOrani"],
                                    TaxCategory = new TaxCategory()
                                    {
                                        TaxScheme = new TaxScheme()
                                        {
                                            Name = ilgiliSgk.kisaAdi,
                                            TaxTypeCode = ilgiliSgk.kodu
                                        }
                                    },
                                    TaxAmount = new BaseCurrency()
                                    {
                                        Value = sgk,
                                        CurrencyID = faturaParaBirimi
                                    }
                                };

                                line.TaxTotal.TaxSubtotals.Add(tax);
                            }
                        }

                        // Unlike the other optional taxes, the income tax withholding code must
                        // match; a row without a recognised StopajVergiKodu stops the document
                        // through the else branch below. Its row amount is also subtracted from
                        // the exchange fee base.
                        VergiTipleri ilgiliGelirVergisi = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.kodu.KarsilastirKod(detay["StopajVergiKodu"].ToString()));
                        if (ilgiliGelirVergisi != null)
                        {
                            decimal gelirVergisi = (decimal)detay["StopajVergiTutari"];
                            if (gelirVergisi > 0)
                            {
                                TaxSubtotal tax = new TaxSubtotal()
                                {
                                    TaxableAmount = new BaseCurrency()
                                    {
                                        Value = araToplam,
                                        CurrencyID = faturaParaBirimi
                                    },
                                    Percent = (decimal)detay["StopajVergiOrani"],
                                    TaxCategory = new TaxCategory()
                                    {
                                        TaxScheme = new TaxScheme()
                                        {
                                            Name = ilgiliGelirVergisi.kisaAdi,
                                            TaxTypeCode = ilgiliGelirVergisi.kodu
                                        }
                                    },
                                    TaxAmount = new BaseCurrency()
                                    {
                                        Value = gelirVergisi,
                                        CurrencyID = faturaParaBirimi
                                    }
                                };

                                line.TaxTotal.TaxSubtotals.Add(tax);
                            }
                            else
                            {
                                // The income tax withholding is mandatory for this receipt. A line
                                // with no recognised StopajVergiTipi, or with a zero or negative
                                // amount, stops the whole document.
                                throw new Exception("e-MM faturalarında Gelir Vergisi Stopaj Tutarı ve Oranı Zorunludur!");
                            }
                        }
                        else
                        {
                            throw new Exception("e-MM faturalarında Gelir Vergisi Stopaj Kodu Zorunludur!");
                        }

                        // The exchange fee base is the net amount less the row's income tax and
                        // SGK amounts; for example, 1000 minus 20 minus 10 gives 970. The SGK
                        // column is read here even when no SGK subtotal was added.
                        VergiTipleri ilgiliBors = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.kodu.KarsilastirKod(detay["BorsaTescilUcretKodu"].ToString()));
                        if (ilgiliBors != null)
                        {
                            decimal borsaTescilUcretTutari = (decimal)detay["BorsaTescilUcretTutari"];
                            if (borsaTescilUcretTutari > 0)
                            {
                                TaxSubtotal tax = new TaxSubtotal()
                                {
                                    TaxableAmount = new BaseCurrency()
                                    {
                                        Value = araToplam - (decimal)detay["StopajVergiTutari"] - (decimal)detay["SgkPrimTutari"],
                                        CurrencyID = faturaParaBirimi
                                    },
                                    Percent = (decimal)detay["BorsaTescilUcretOrani"],
                                    TaxCategory = new TaxCategory()
                                    {
                                        TaxScheme = new TaxScheme()
                                        {
                                            Name = ilgiliBors.kisaAdi,
                                            TaxTypeCode = ilgiliBors.kodu
                                        }
                                    },
                                    TaxAmount = new BaseCurrency()
                                    {
                                        Value = borsaTescilUcretTutari,
                                        CurrencyID = faturaParaBirimi
                                    }
                                };

                                line.TaxTotal.TaxSubtotals.Add(tax);
                            }
                        }

                        // Tevkifat bilgisi

                        TevkifatTipleri ilgiliTevkifat = GenelMethodlar.tevkifatListesi.FirstOrDefault(x => x.kodu.KarsilastirKod(detay["TevkifatKodu"].ToString()));

                        // Both withholding figures are unboxed directly, so these columns must
                        // hold decimals, not DBNull.
                        decimal tevkifatOran = (decimal)detay["TevkifatOrani"];
                        decimal tevkifatTutar = (decimal)detay["TevkifatTutari"];

                        // A non-zero amount or rate without a matching withholding code is
                        // rejected, so no withholding figure can be silently dropped.
                        if (tevkifatTutar > 0 || tevkifatOran > 0)
                        {
                            if (ilgiliTevkifat == null)
                            {
                                throw new Exception("Tevkifat tutarı sıfırdan büyük olan kayıtların, tevkifat kodu ve oranı dolu olmalıdır!");
                            }
                        }

                        if (ilgiliTevkifat != null)
                        {
                            // A matched withholding code with a zero amount adds nothing to the
                            // line.
                            if (tevkifatTutar > 0)
                            {
                                // The withholding base is the row's unrounded KDV amount. For
                                // example, VergiTutari 200 with a 50 percent rate is recorded as
                                // base 200, and the amount is taken from TevkifatTutari rather
                                // than computed.
                                TaxSubtotal tax = new TaxSubtotal()
                                {
                                    TaxableAmount = new BaseCurrency()
                                    {
                                        Value = (decimal)detay["VergiTutari"],
                                        CurrencyID = faturaParaBirimi
                                    },
                                    Percent = tevkifatOran,
                                    TaxCategory = new TaxCategory()
                                    {
                                        TaxScheme = new TaxScheme()
                                        {
                                            Name = ilgiliTevkifat.adi,
                                            TaxTypeCode = ilgiliTevkifat.kodu
                                        }
                                    },
                                    TaxAmount = new BaseCurrency()
                                    {
                                        Value = tevkifatTutar,
                                        CurrencyID = faturaParaBirimi
                                    }
                                };

                                // At line level, 9015 withholding sits among the regular tax
                                // subtotals. Every other withholding code goes into
                                // WithholdingTaxTotals, and the first one sets that total's
                                // amount. Later additions append a subtotal without changing the
                                // total amount.
                                if (ilgiliTevkifat.kodu == TevkifatTipleri.tevkifat9015.kodu)
                                {
                                    // line.TaxTotal is null here when the document is OZELMATRAH
                                    // and no OTV was added.
                                    line.TaxTotal.TaxSubtotals.Add(tax);
                                }
                                else
                                {
                                    if (line.WithholdingTaxTotals == null)
                                    {
                                        line.WithholdingTaxTotals = new List<TaxTotal>()
                                        {
                                            new TaxTotal()
                                            {
                                                TaxAmount = new BaseCurrency()
                                                {
                                                    Value = tevkifatTutar,
                                                    CurrencyID = faturaParaBirimi
                                                },
                                                TaxSubtotals = new List<TaxSubtotal>()
                                                {
                                                    tax
                                                }
                                            }
                                        };
                                    }
                                    else
                                    {
                                        line.WithholdingTaxTotals[0].TaxSubtotals.Add(tax);
                                    }
                                }
                            }
                        }

                        if (line.TaxTotal != null && line.TaxTotal.TaxSubtotals != null && line.TaxTotal.TaxSubtotals.Count > 0)
                        {
                            // Zero-percent subtotals are removed unless their code matches 9903,
                            // then the line tax amount is re-summed without 9903 entries and
                            // rounded to two places. A 9903 entry therefore stays visible on the
                            // line but never adds to its TaxAmount.
                            line.TaxTotal.TaxSubtotals = line.TaxTotal.TaxSubtotals.Except(line.TaxTotal.TaxSubtotals.Where(x => !TevkifatTipleri.stopaj9903.KarsilastirKod(x.TaxCategory.TaxScheme.TaxTypeCode) && x.Percent == 0)).ToList();
                            line.TaxTotal.TaxAmount = new BaseCurrency()
                            {
                                Value = Math.Round(line.TaxTotal.TaxSubtotals.Where(x => !TevkifatTipleri.stopaj9903.KarsilastirKod(x.TaxCategory.TaxScheme.TaxTypeCode)).Sum(x => x.TaxAmount.Value), 2),
                                CurrencyID = faturaParaBirimi
                            };
                        }

                        // The line is added only after all its taxes and the zero-rate cleanup, so
                        // the document grouping below sees the final line values.
                        model.CreditNoteLines.Add(line);
                    }

                    // iskonto tutarı varsa ilgili alanları doldur (satırlara değil faturaya uygulanan iskontolar)

                    if ((decimal)fatura["ToplamIskonto"] > 0)
                    {
                        // Document allowances are built only when ToplamIskonto is positive;
                        // otherwise model.AllowanceCharges keeps whatever the caller had set.
                        model.AllowanceCharges = new List<AllowanceCharge>();

                        // Without document-level rates the total discount is shown as one plain
                        // amount. With rates, each non-zero rate lists the sum of the matching
                        // invoice-level discount column across all lines.
                        if (iskontoOrani1 == 0 && iskontoOrani2 == 0 && iskontoOrani3 == 0 && iskontoOrani4 == 0 && iskontoOrani5 == 0 && iskontoOrani6 == 0)
                        {
                            // Without rates, the header ToplamIskonto is shown as one amount with
                            // no factor and no base.
                            model.AllowanceCharges.Add(new AllowanceCharge()
                            {
                                ChargeIndicator = false,
                                Amount = new BaseCurrency()
                                {
                                    Value = (decimal)fatura["ToplamIskonto"],
                                    CurrencyID = faturaParaBirimi
                                }
                            });
                        }
                        else
                        {
                            // Each positive rate from the first row is listed with the sum of that
                            // slot's column over all lines; for example, shares of 30 and 15 give
                            // 45. A slot with a zero rate is skipped even if its column holds
                            // amounts.
                            if (iskontoOrani1 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskontoOrani1.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency()
                                    {
                                        Value = faturaDetaylari.Sum(x => (decimal)x["FaturaAltiIskontoTutari1"]),
                                        CurrencyID = faturaParaBirimi
                                    }
                                });
                            }
                            if (iskontoOrani2 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskontoOrani2.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency()
                                    {
                                        Value = faturaDetaylari.Sum(x => (decimal)x["FaturaAltiIskontoTutari2"]),
                                        CurrencyID = faturaParaBirimi
                                    }
                                });
                            }
                            if (iskontoOrani3 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskontoOrani3.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency()
                                    {
                                        Value = faturaDetaylari.Sum(x => (decimal)x["FaturaAltiIskontoTutari3"]),
                                        CurrencyID = faturaParaBirimi
                                    }
                                });
                            }
                            if (iskontoOrani4 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskontoOrani4.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency()
                                    {
                                        Value = faturaDetaylari.Sum(x => (decimal)x["FaturaAltiIskontoTutari4"]),
                                        CurrencyID = faturaParaBirimi
                                    }
                                });
                            }
                            if (iskontoOrani5 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskontoOrani5.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency()
                                    {
                                        Value = faturaDetaylari.Sum(x => (decimal)x["FaturaAltiIskontoTutari5"]),
                                        CurrencyID = faturaParaBirimi
                                    }
                                });
                            }
                            if (iskontoOrani6 > 0)
                            {
                                model.AllowanceCharges.Add(new AllowanceCharge()
                                {
                                    ChargeIndicator = false,
                                    MultiplierFactorNumeric = iskontoOrani6.ToString().Replace(",", "."),
                                    Amount = new BaseCurrency()
                                    {
                                        Value = faturaDetaylari.Sum(x => (decimal)x["FaturaAltiIskontoTutari6"]),
                                        CurrencyID = faturaParaBirimi
                                    }
                                });
                            }
                        }
                    }

                    // fatura geneli KDV ve toplamları
                    decimal toplamVergi = (decimal)fatura["ToplamVergi"];
                    // The grouped KDV block is built only when there is no special base amount; a
                    // negative ToplamVergi also skips it. In that case model.TaxTotals stays unset
                    // unless the special-base branch below assigns it, and the later loop that
                    // appends other tax codes to TaxTotals[0] relies on one of the two having run.
                    if (toplamVergi >= 0 && (decimal)fatura["OzelMatrahTutar"] == 0)
                    {

                        // taxSubToplam collects the document KDV subtotals from either the ERP
                        // query or the local line grouping below, never from both.
                        List<TaxSubtotal> taxSubToplam = new List<TaxSubtotal>();

                        // fatura_Oranlar holds each distinct KDV percent in the order it first
                        // appears on the lines. This order sets CalculationSequenceNumeric in the
                        // local grouping.
                        List<decimal> fatura_Oranlar = new List<decimal>();
                        foreach (CreditNoteLine line in model.CreditNoteLines.Where(x => x.TaxTotal.TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu))
                        {
                            // Only lines whose first subtotal is the KDV entry are read here: a
                            // zero-percent KDV entry was dropped from the line above, and the
                            // withholding left first must not be counted as KDV. If the document
                            // type is OZELMATRAH, TaxTotal may be null and this throws.
                            if (!fatura_Oranlar.Contains(line.TaxTotal.TaxSubtotals[0].Percent.Value))
                                fatura_Oranlar.Add(line.TaxTotal.TaxSubtotals[0].Percent.Value);
                        }

                        // The flag decides where the document KDV breakdown comes from. When it is
                        // set, the ERP query takes the place of the local grouping entirely.
                        if ((bool)fatura["ErpdenVergilerCekilecekMi"])
                        {
                            // vergi bilgileri Erp veri tabanından alınacak.
                            string erpSorgu = Ayarlar.EmmErpVergiSorgusu;
                            // The tax query is prepared the same way as the branch query, with the
                            // single quotes in the ERP invoice ID doubled.
                            DBHelper emmHelper = new DBHelper()
                            {
                                belgeListesiTipi = ListeTipleri.EmmErpListe,
                                baglantiTipi = Ayarlar.EmmErpBaglantiTipi,
                                connectionString = Ayarlar.ErpEmmSQLConnectionString(""),
                                sorgu = erpSorgu
                                    .Replace("#FirmaKodu#", Ayarlar.EmmFirmaKodu)
                                    .Replace("#DonemKodu#", Ayarlar.EmmDonemKodu)
                                    .Replace("#ErpFaturaId#", fatura["ErpFaturaId"].ToString().Replace("'", "''"))
                            };

                            DataTable vergiBilgileri = emmHelper.DataTableGetir();

                            // A null result leaves taxSubToplam empty and toplamVergi at the
                            // header value. An empty table gives no subtotals and a total of zero.
                            if (vergiBilgileri != null)
                            {
                                // The multiplier starts at 1, so without a third ParaBirimi part
                                // the ERP amounts are used as returned.
                                decimal vergiDovizKuru = 1;
                                // ParaBirimi may hold three pipe-separated parts; the third is
                                // read as a rate and multiplies the ERP base and tax amounts. With
                                // any other shape the factor stays 1. Convert.ToDecimal uses the
                                // current culture, so the separator in that third part must match
                                // it.
                                string[] paraBirimi = SafeVar.GetString(fatura["ParaBirimi"]).Split('|');
                                if (paraBirimi.Length == 3)
                                {
                                    vergiDovizKuru = Convert.ToDecimal(paraBirimi.Skip(2).FirstOrDefault());
                                }

                                // order numbers the ERP rows 1, 2, 3 in the order the query
                                // returns them.
                                var order = 0;
                                foreach (DataRow row in vergiBilgileri.AsEnumerable())
                                {
                                    order += 1;

                                    // Percent, base and tax come from the ERP row through
                                    // Convert.ToDecimal, and base and tax are multiplied by
                                    // vergiDovizKuru. For example, a base of 100 with a factor of
                                    // 30 becomes 3000.
                                    TaxSubtotal tax = new TaxSubtotal()
                                    {
                                        CalculationSequenceNumeric = order,
                                        Percent = Convert.ToDecimal(row["VergiYuzdesi"]),
                                        TaxableAmount = new BaseCurrency()
                                        {
                                            Value = Convert.ToDecimal(row["ToplamKdvMatrahi"]) * vergiDovizKuru,
                                            CurrencyID = faturaParaBirimi
                                        },
                                        TaxAmount = new BaseCurrency()
                                        {
                                            Value = Convert.ToDecimal(row["ToplamVergiTutari"]) * vergiDovizKuru,
                                            CurrencyID = faturaParaBirimi
                                        },
                                        TaxCategory = new TaxCategory()
                                        {
                                            TaxScheme = new TaxScheme()
                                            {
                                                Name = "KDV",
                                                TaxTypeCode = VergiTipleri.kdv0015.kodu
                                            }
                                        }
                                    };

                                    taxSubToplam.Add(tax);
                                }

                                // When the figures come from the ERP, the header tax amount is
                                // replaced with the sum of the fetched rows so that header and
                                // subtotals agree; the local ToplamVergi is only used when the
                                // query returns null.
                                toplamVergi = taxSubToplam.Sum(x => x.TaxAmount.Value);
                            }
                        }
                        else
                        {
                            // Local grouping sums the first-subtotal KDV values for each percent.
                            // For example, lines at 20 percent with base/tax 1000/200 and 500/100,
                            // plus one at 10 percent with 300/30, give two subtotals: 20 percent
                            // 1500/300 as sequence 1 and 10 percent 300/30 as sequence 2. The sums
                            // are not rounded.
                            for (int i = 0; i < fatura_Oranlar.Count; i++)
                            {
                                decimal oran = fatura_Oranlar[i];
                                decimal TaxableAmountToplam = 0;
                                decimal TaxAmountToplam = 0;
                                // The same KDV-first filter used when the rates were collected
                                // applies here, so a withholding entry left first on a line is
                                // never added to a KDV group.
                                foreach (CreditNoteLine fatura_detay in model.CreditNoteLines.Where(x => x.TaxTotal.TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu))
                                {
                                    if (oran == fatura_detay.TaxTotal.TaxSubtotals[0].Percent)
                                    {
                                        decimal TaxableAmount = fatura_detay.TaxTotal.TaxSubtotals[0].TaxableAmount.Value;
                                        decimal TaxAmount = fatura_detay.TaxTotal.TaxSubtotals[0].TaxAmount.Value;
                                        TaxableAmountToplam += TaxableAmount;
                                        TaxAmountToplam += TaxAmount;
                                    }
                                }

                                TaxSubtotal tax = new TaxSubtotal()
                                {
                                    CalculationSequenceNumeric = i + 1,
                                    Percent = oran,
                                    TaxableAmount = new BaseCurrency()
                                    {
                                        Value = TaxableAmountToplam,
                                        CurrencyID = faturaParaBirimi
                                    },
                                    TaxAmount = new BaseCurrency()
                                    {
                                        Value = TaxAmountToplam,
                                        CurrencyID = faturaParaBirimi
                                    },
                                    TaxCategory = new TaxCategory()
                                    {
                                        TaxScheme = new TaxScheme()
                                        {
                                            Name = "KDV",
                                            TaxTypeCode = VergiTipleri.kdv0015.kodu
                                        }
                                    }
                                };

                                taxSubToplam.Add(tax);
                            }
                        }

                        // The header amount is ToplamVergi, or the ERP sum, rounded to two places.
                        // The cleanup at the end recomputes it from the surviving subtotals
                        // whenever there are any.
                        model.TaxTotals = new List<TaxTotal>()
                    {
                        new TaxTotal()
                        {
                            TaxAmount = new BaseCurrency()
                            {
                                Value = Math.Round(toplamVergi, 2),
                                CurrencyID = faturaParaBirimi
                            },
                            TaxSubtotals = taxSubToplam
                        }
                    };
                    }

                    // A special base replaces the KDV total with one subtotal from the invoice's
                    // OzelMatrah columns. The subtotal's taxable amount is taken from
                    // OzelMatrahKdv and its tax amount from OzelMatrahTutar, and toplamVergi is
                    // set to OzelMatrahTutar only after TaxTotals has been built with the earlier
                    // value.
                    if ((decimal)fatura["OzelMatrahTutar"] > 0)
                    {
                        // If no entry in the list matches OzelMatrahKod, ilgiliOzelMatrah is null
                        // and reading its code below throws.
                        OzelMatrahKodlari ilgiliOzelMatrah = OzelMatrahKodlari.Liste().FirstOrDefault(x => x.kodu.KarsilastirKod(fatura["OzelMatrahKodu"].ToString()));


                        TaxSubtotal tax = new TaxSubtotal()
                        {
                            CalculationSequenceNumeric = 1,
                            Percent = (decimal)fatura["OzelMatrahOran"],
                            TaxableAmount = new BaseCurrency()
                            {
                                Value = (decimal)fatura["OzelMatrahKdv"],
                                CurrencyID = faturaParaBirimi
                            },
                            TaxAmount = new BaseCurrency()
                            {
                                Value = (decimal)fatura["OzelMatrahTutar"],
                                CurrencyID = faturaParaBirimi
                            },
                            TaxCategory = new TaxCategory()
                            {
                                TaxExemptionReasonCode = ilgiliOzelMatrah.kodu,
                                TaxExemptionReason = ilgiliOzelMatrah.adi,
                                TaxScheme = new TaxScheme()
                                {
                                    Name = "KDV",
                                    TaxTypeCode = VergiTipleri.kdv0015.kodu
                                }
                            }
                        };

                        // This branch and the KDV branch run on opposite OzelMatrahTutar tests, so
                        // this assignment never overwrites a grouped KDV total. A negative
                        // OzelMatrahTutar runs neither. The amount here still uses toplamVergi as
                        // read from the header.
                        model.TaxTotals = new List<TaxTotal>()
                    {
                        new TaxTotal()
                        {
                            TaxAmount = new BaseCurrency()
                            {
                                Value = Math.Round(toplamVergi, 2),
                                CurrencyID = faturaParaBirimi
                            },
                            TaxSubtotals = new List<TaxSubtotal>()
                            {
                                tax
                            }
                        }
                    };

                        toplamVergi = (decimal)fatura["OzelMatrahTutar"];
                    }


                    // Every non-KDV code that may appear on a line is listed once: all OTV codes
                    // plus the withholding, exchange fee, pasture fund, OIV and SGK codes. For
                    // each code the lines are grouped by percent, just as KDV is, and appended to
                    // the single document TaxTotal.
                    List<string> vergiKodlari = GenelMethodlar.otvVergiTipiListesi.Select(x => x.kodu).ToList();
                    // The withholding codes are not in this list, because they are grouped
                    // separately under ToplamTevkifat below. KDV is left out because it has
                    // already been grouped.
                    vergiKodlari.Add(VergiTipleri.stopaj0003.kodu);
                    vergiKodlari.Add(VergiTipleri.borsaTescilUcreti.kodu);
                    vergiKodlari.Add(VergiTipleri.meraFonu9040.kodu);
                    vergiKodlari.Add(VergiTipleri.oiv4080.kodu);
                    vergiKodlari.Add(VergiTipleri.sgkPrim.kodu);

                    // Each code is handled on its own: distinct percents are collected across the
                    // lines and then summed per percent, giving one document subtotal for each
                    // code and percent pair.
                    foreach (string vergiKodu in vergiKodlari)
                    {
                        List<TaxSubtotal> taxSubToplam = new List<TaxSubtotal>();

                        List<decimal> fatura_Oranlar = new List<decimal>();
                        // Lines without a TaxTotal are skipped, and only the first subtotal with
                        // the code on each line is read.
                        foreach (CreditNoteLine fatura_detay in model.CreditNoteLines.Where(x => x.TaxTotal != null))
                        {
                            TaxSubtotal bulunanVergi = fatura_detay.TaxTotal.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode.KarsilastirKod(vergiKodu)).FirstOrDefault();

                            if (bulunanVergi != null && !fatura_Oranlar.Contains(bulunanVergi.Percent.Value))
                                fatura_Oranlar.Add(bulunanVergi.Percent.Value);
                        }

                        for (int i = 0; i < fatura_Oranlar.Count; i++)
                        {
                            decimal oran = fatura_Oranlar[i];
                            decimal TaxableAmountToplam = 0;
                            decimal TaxAmountToplam = 0;
                            foreach (CreditNoteLine fatura_detay in model.CreditNoteLines.Where(x => x.TaxTotal != null))
                            {
                                TaxSubtotal bulunanVergi = fatura_detay.TaxTotal.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode.KarsilastirKod(vergiKodu)).FirstOrDefault();

                                // Percents compare as decimal values, and decimal equality ignores
                                // scale, so 20 and 20.00 fall into the same group.
                                if (bulunanVergi != null && oran == bulunanVergi.Percent)
                                {
                                    decimal TaxableAmount = bulunanVergi.TaxableAmount.Value;
                                    decimal TaxAmount = bulunanVergi.TaxAmount.Value;
                                    TaxableAmountToplam += TaxableAmount;
                                    TaxAmountToplam += TaxAmount;
                                }
                            }

                            // Sequence numbers restart at 1 for each code. The scheme name is
                            // looked up in vergiTipiListesi for every code, including the OTV
                            // codes taken from otvVergiTipiListesi, and the first match's kisaAdi
                            // is used.
                            TaxSubtotal tax = new TaxSubtotal()
                            {
                                CalculationSequenceNumeric = i + 1,
                                Percent = oran,
                                TaxableAmount = new BaseCurrency()
                                {
                                    Value = TaxableAmountToplam,
                                    CurrencyID = faturaParaBirimi
                                },
                                TaxAmount = new BaseCurrency()
                                {
                                    Value = TaxAmountToplam,
                                    CurrencyID = faturaParaBirimi
                                },
                                TaxCategory = new TaxCategory()
                                {
                                    TaxScheme = new TaxScheme()
                                    {
                                        Name = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.kodu.KarsilastirKod(vergiKodu)).kisaAdi,
                                        TaxTypeCode = vergiKodu
                                    }
                                }
                            };

                            taxSubToplam.Add(tax);
                        }

                        if (taxSubToplam.Count() > 0)
                        {
                            // This assumes TaxTotals[0] exists from the KDV or special-base step;
                            // if neither ran and a line carries one of these codes, this throws.
                            model.TaxTotals[0].TaxSubtotals.AddRange(taxSubToplam);
                        }
                    }

                    // Document withholding totals are built only when the header ToplamTevkifat is
                    // positive; otherwise the withholding subtotals stay on the lines only.
                    if ((decimal)fatura["ToplamTevkifat"] > 0)
                    {
                        // tevkifatSatirlar keeps the lines that carry a withholding code. The two
                        // subtotal lists split the grouped result by whether the code is 9015.
                        List<CreditNoteLine> tevkifatSatirlar = new List<CreditNoteLine>();
                        List<TaxSubtotal> tevkifatSubNormal = new List<TaxSubtotal>();
                        List<TaxSubtotal> tevkifatSubKdv = new List<TaxSubtotal>();
                        // tevkifatVergiTipleri is the ordered list of distinct code and percent
                        // pairs found on those lines.
                        List<Tuple<string, decimal>> tevkifatVergiTipleri = new List<Tuple<string, decimal>>();

                        foreach (CreditNoteLine item in model.CreditNoteLines)
                        {
                            // Withholding is looked for first among the line's regular tax
                            // subtotals, where 9015 is placed, then in its own withholding totals.
                            // Only lines with at least one match take part in the grouping below.
                            TaxSubtotal taxSubTotal = item.TaxTotal.TaxSubtotals.Where(x => TevkifatTipleri.listeKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode)).FirstOrDefault();

                            if (taxSubTotal == null && item.WithholdingTaxTotals != null && item.WithholdingTaxTotals.Count > 0)
                            {
                                taxSubTotal = item.WithholdingTaxTotals[0].TaxSubtotals.Where(x => TevkifatTipleri.listeKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode)).FirstOrDefault();
                            }

                            if (taxSubTotal != null)
                            {
                                tevkifatSatirlar.Add(item);
                            }
                        }

                        // For each kept line the same lookup is repeated, first among the regular
                        // subtotals and then in the line's WithholdingTaxTotals.
                        foreach (CreditNoteLine tevkifatItem in tevkifatSatirlar)
                        {
                            TaxSubtotal taxSubTotal = tevkifatItem.TaxTotal.TaxSubtotals.Where(x => TevkifatTipleri.listeKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode)).FirstOrDefault();

                            if (taxSubTotal == null && tevkifatItem.WithholdingTaxTotals != null && tevkifatItem.WithholdingTaxTotals.Count > 0)
                            {
                                taxSubTotal = tevkifatItem.WithholdingTaxTotals[0].TaxSubtotals.Where(x => TevkifatTipleri.listeKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode)).FirstOrDefault();
                            }

                            // A null percent counts as zero when the pair is formed.
                            decimal taxOran = taxSubTotal != null ? taxSubTotal.Percent ?? 0 : 0;

                            // Builds the distinct (code, percent) pairs across withholding lines.
                            // Each pair becomes one document subtotal, numbered in first-seen
                            // order.
                            if (!tevkifatVergiTipleri.Where(x => x.Item1 == taxSubTotal.TaxCategory.TaxScheme.TaxTypeCode && x.Item2 == taxOran).Select(x => x.Item2).Contains(taxOran))
                                tevkifatVergiTipleri.Add(new Tuple<string, decimal>(taxSubTotal.TaxCategory.TaxScheme.TaxTypeCode, taxOran));
                        }


                        for (int i = 0; i < tevkifatVergiTipleri.Count; i++)
                        {
                            var vergi = tevkifatVergiTipleri[i];
                            decimal TaxableAmountToplam = 0;
                            decimal TaxAmountToplam = 0;
                            foreach (CreditNoteLine tevkifatItem in tevkifatSatirlar)
                            {
                                TaxSubtotal taxSubTotal = tevkifatItem.TaxTotal.TaxSubtotals.Where(x => TevkifatTipleri.listeKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode)).FirstOrDefault();

                                if (taxSubTotal == null && tevkifatItem.WithholdingTaxTotals != null && tevkifatItem.WithholdingTaxTotals.Count > 0)
                                {
                                    taxSubTotal = tevkifatItem.WithholdingTaxTotals[0].TaxSubtotals.Where(x => TevkifatTipleri.listeKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode)).FirstOrDefault();
                                }

                                // taxSubTotal cannot be null here, because only lines that matched
                                // earlier were kept in tevkifatSatirlar.
                                if (vergi.Item1 == taxSubTotal.TaxCategory.TaxScheme.TaxTypeCode && vergi.Item2 == taxSubTotal.Percent)
                                {
                                    decimal TaxableAmount = taxSubTotal.TaxableAmount.Value;
                                    decimal TaxAmount = taxSubTotal.TaxAmount.Value;
                                    TaxableAmountToplam += TaxableAmount;
                                    TaxAmountToplam += TaxAmount;
                                }
                            }

                            // A zero percent adds the exemption reason "Tevkifat Muaf". The scheme
                            // name comes from tevkifatListesi by exact code equality, unlike the
                            // KarsilastirKod matching used elsewhere.
                            TaxSubtotal tax = new TaxSubtotal()
                            {
                                CalculationSequenceNumeric = i + 1,
                                Percent = vergi.Item2,
                                TaxableAmount = new BaseCurrency()
                                {
                                    Value = TaxableAmountToplam,
                                    CurrencyID = faturaParaBirimi
                                },
                                TaxAmount = new BaseCurrency()
                                {
                                    Value = TaxAmountToplam,
                                    CurrencyID = faturaParaBirimi
                                },
                                TaxCategory = new TaxCategory()
                                {
                                    TaxExemptionReason = vergi.Item2 != 0 ? null : "Tevkifat Muaf",
                                    TaxScheme = new TaxScheme()
                                    {
                                        Name = GenelMethodlar.tevkifatListesi.Where(x => x.kodu == vergi.Item1).FirstOrDefault().adi,
                                        TaxTypeCode = vergi.Item1
                                    }
                                }
                            };

                            // Code 9015 goes back under the document KDV total, mirroring the line
                            // level. Other withholding codes get their own WithholdingTaxTotals,
                            // whose amount comes from ToplamTevkifat rather than the sum of the
                            // subtotals.
                            if (vergi.Item1 == TevkifatTipleri.tevkifat9015.kodu)
                            {
                                tevkifatSubKdv.Add(tax);
                            }
                            else
                            {
                                tevkifatSubNormal.Add(tax);
                            }
                        }

                        if (tevkifatSubNormal.Count > 0)
                        {
                            // The subtotals keep their unrounded sums, while the total amount is
                            // the rounded header value.
                            model.WithholdingTaxTotals = new List<TaxTotal>()
                            {
                                new TaxTotal()
                                {
                                    TaxAmount = new BaseCurrency()
                                    {
                                        Value = Math.Round((decimal)fatura["ToplamTevkifat"], 2),
                                        CurrencyID = faturaParaBirimi
                                    },
                                    TaxSubtotals = tevkifatSubNormal
                                }
                            };
                        }

                        // The 9015 subtotals are appended only if a KDV total exists; otherwise
                        // they are dropped without error.
                        if (tevkifatSubKdv.Count > 0 && model.TaxTotals != null && model.TaxTotals.Count > 0)
                        {
                            // The 9015 groups join the document KDV total after the other tax
                            // codes. The cleanup that follows recomputes that total's amount with
                            // them included.
                            model.TaxTotals[0].TaxSubtotals.AddRange(tevkifatSubKdv);
                        }
                    }

                    if (model.TaxTotals != null && model.TaxTotals.Count > 0 && model.TaxTotals[0].TaxSubtotals != null && model.TaxTotals[0].TaxSubtotals.Count > 0)
                    {
                        // Same filtering as on each line: zero-percent subtotals are dropped
                        // except code 9903, and the document tax amount is recomputed from what
                        // remains while leaving 9903 out of the sum. This overwrites the
                        // ToplamVergi-based amount set earlier, so the header figure always
                        // follows the surviving subtotals.
                        model.TaxTotals[0].TaxSubtotals = model.TaxTotals[0].TaxSubtotals.Except(model.TaxTotals[0].TaxSubtotals.Where(x => !TevkifatTipleri.stopaj9903.KarsilastirKod(x.TaxCategory.TaxScheme.TaxTypeCode) && x.Percent == 0)).ToList();

                        model.TaxTotals[0].TaxAmount = new BaseCurrency()
                        {
                            Value = Math.Round(model.TaxTotals[0].TaxSubtotals.Where(x => !TevkifatTipleri.stopaj9903.KarsilastirKod(x.TaxCategory.TaxScheme.TaxTypeCode)).Sum(x => x.TaxAmount.Value), 2),
                            CurrencyID = faturaParaBirimi
                        };
                    }

                    // 6. Ödenecek Tutar

                    if (!string.IsNullOrEmpty(fatura["OdenecekTutar"].ToString()))
                    {
                        // The monetary totals are copied from the header columns and rounded to
                        // two places each, not summed from the lines. They are set only when
                        // OdenecekTutar is not empty.
                        model.LegalMonetaryTotal = new MonetaryTotal()
                        {
                            LineExtensionAmount = new BaseCurrency()
                            {
                                Value = Math.Round((decimal)fatura["MalHizmetToplamTutari"], 2),
                                CurrencyID = faturaParaBirimi
                            },
                            AllowanceTotalAmount = new BaseCurrency()
                            {
                                Value = Math.Round((decimal)fatura["ToplamIskonto"], 2),
                                CurrencyID = faturaParaBirimi
                            },
                            TaxInclusiveAmount = new BaseCurrency()
                            {
                                Value = Math.Round((decimal)fatura["VergiDahilToplamTutar"], 2),
                                CurrencyID = faturaParaBirimi
                            },
                            PayableAmount = new BaseCurrency()
                            {
                                Value = Math.Round((decimal)fatura["OdenecekTutar"], 2),
                                CurrencyID = faturaParaBirimi
                            }
                        };

                        // Tax-exclusive amount is derived rather than read: line total minus
                        // allowance total, rounded to two places. For example 1000.00 of goods
                        // with 50.00 discount gives 950.00.
                        model.LegalMonetaryTotal.TaxExclusiveAmount = new BaseCurrency()
                        {
                            Value = Math.Round(model.LegalMonetaryTotal.LineExtensionAmount.Value - model.LegalMonetaryTotal.AllowanceTotalAmount.Value, 2),
                            CurrencyID = faturaParaBirimi
                        };
                    }
                }


                // The note list is rebuilt, so notes set on the model before the call are
                // discarded. Notes are added in a fixed order: amount in words, optional TRY
                // amount, rates, Not1 to Not5, then the transfer type.
                model.Notes = new List<string>();
                // The written-out total always reads OdenecekTutar, so a null there throws even
                // though the totals block above allows for it being empty.
                BelgeNotEkle(model, "Yalnız " + GenelMethodlar.YaziylaTutar((decimal)fatura["OdenecekTutar"], faturaParaBirimi));
                // The TRY figure uses the header dovizKuru; for example, 100.00 at 32.5 gives
                // 3250.00, written in words.
                if (Ayarlar.EmmNotAlaninaDovizliFaturalarinTlTutariYazilsin && faturaParaBirimi != "TRY")
                    BelgeNotEkle(model, "Yalnız " + GenelMethodlar.YaziylaTutar(Math.Round(((decimal)fatura["OdenecekTutar"] * dovizKuru), 2), "TRY"));
                // Each distinct non-1 line rate is added as a "KUR:" note. After the check at the
                // top there is at most one.
                foreach (var kur in faturaDetaylari.Where(x => Convert.ToDecimal(x["SatirDovizKuru"]) != 1).Select(x => (decimal)x["SatirDovizKuru"]).Distinct())
                {
                    // The rate is written with decimal.ToString in the current culture, so its
                    // separator follows the machine settings.
                    BelgeNotEkle(model, "KUR: " + kur);
                }
                BelgeNotEkle(model, fatura["Not1"].ToString());
                BelgeNotEkle(model, fatura["Not2"].ToString());
                BelgeNotEkle(model, fatura["Not3"].ToString());
                BelgeNotEkle(model, fatura["Not4"].ToString());
                BelgeNotEkle(model, fatura["Not5"].ToString());
                // The transfer type note is always added. A DBNull TransferTipi concatenates as an
                // empty string, leaving just the label.
                BelgeNotEkle(model, "Gönderim Şekli:" + fatura["TransferTipi"]);

                // The export-registered and exemption codes from the header are trimmed and passed
                // on only when non-empty.
                if (!string.IsNullOrEmpty(fatura["IhracKayitliKod"].ToString().Trim()))
                {
                    IhracKayitliKodEkle(model, fatura["IhracKayitliKod"].ToString().Trim());
                }

                if (!string.IsNullOrEmpty(fatura["VergiIstisnaMuafiyetKodu"].ToString().Trim()))
                {
                    VergiIstisnaMuafiyetKoduEkle(model, fatura["VergiIstisnaMuafiyetKodu"].ToString().Trim());
                }

                // Rows are filtered on the trimmed code, but the code passed to
                // SatirVergiIstisnaMuafiyetKoduEkle is not trimmed. The line is matched through
                // the SatirNumarasi column.
                foreach (var detay in faturaDetaylari.Where(x => !string.IsNullOrEmpty(x["VergiIstisnaMuafiyetKodu"].ToString().Trim())))
                {
                    // Lines are matched by SiraNo against the generated IDs, which run 1, 2, 3… in
                    // list order. A SiraNo outside that range passes null to the exemption helper.
                    CreditNoteLine satirId = model.CreditNoteLines.FirstOrDefault(x => x.ID.Id == detay["SatirNumarasi"].ToString());
                    SatirVergiIstisnaMuafiyetKoduEkle(satirId, detay["VergiIstisnaMuafiyetKodu"].ToString());
                }

                // Müstahsil fatura alanlarına göre Muaflık sebebi ekler

                if (model.CreditNoteTypeCode == FaturaTipleri.IHRACKAYITLI.ToString())
                {
                    // Every subtotal of every document TaxTotal, not only the KDV ones, gets the
                    // exemption reason text of kdvMuaf. model.TaxTotals must be set whenever this
                    // branch runs.
                    VergiTipleri kdvMuaf = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.kodu == VergiTipleri.kdvMuaf.kodu);

                    foreach (TaxTotal toplamVergi in model.TaxTotals)
                    {
                        foreach (TaxSubtotal vergiToplamKdv in toplamVergi.TaxSubtotals)
                        {
                            vergiToplamKdv.TaxCategory.TaxExemptionReason = kdvMuaf.adi;
                        }
                    }
                }

                // The converter produces the XML text from the finished model. An empty result
                // makes the method return false, even though the series counter may already have
                // been advanced.
                xmlIcerik = new MustahsilMakbuzuDonusturucu().ModeliXmleCevir(model);

                // False means no XML was produced. When the invoice or its lines are missing or
                // empty, false is returned without touching the series counter.
                return string.IsNullOrEmpty(xmlIcerik) ? false : true;
            }
            else
            {
                // Reached only when the header is null or there are no detail rows; xmlIcerik
                // stays empty and musteri stays null.
                return false;
            }
        }

    }
}
