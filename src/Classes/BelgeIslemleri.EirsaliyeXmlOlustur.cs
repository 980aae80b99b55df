/*
 * Builds a UBL-style despatch advice model from one header DataRow and its line rows, then
 * serializes it to XML and reports whether any XML came out. Control runs through the method in
 * one pass. First it sets numbering, notes, dates and the XSLT reference. Next come the parties:
 * the company in firma as supplier, a delivery customer found or written through eFinansEnt, and
 * optional buyer, seller, originator and carrier taken from column groups with suffixes. Last come
 * the shipment and the lines. It reads class state (firma, eFinansEnt, dovizKodlari, birimKodlari,
 * belgeyiGoster), and it resets musteri and leaves it holding the resolved customer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
using selveLin.Tools;
using NReco.PdfGenerator;

namespace selveLin.Classes
{
	public partial class BelgeIslemleri
	{
		public bool eIrsaliyeXmlOlustur(DespatchAdvice model, DataRow irsaliye, List<DataRow> irsaliyeDetaylari, string xslt, eF_Urun_Serileri irsaliyeSeri, out string xmlIcerik)
		{
			// The header's currency column is mapped through the dovizKodlari table once, and
			// every amount in the shipment total and in each line reuses this code.
			string dovizKodu = GenelMethodlar.DovizKodunuGetir(dovizKodlari, SafeVar.GetString(irsaliye["ParaBirimi"]));
			// musteri is a class member, so it is cleared first and a customer resolved by an
			// earlier call cannot carry over into this document.
			musteri = null;
			xmlIcerik = String.Empty;

			// When the header is null or there are no detail rows, the method skips all building,
			// leaves xmlIcerik empty and returns false at the end.
			if (irsaliye != null && irsaliyeDetaylari != null && irsaliyeDetaylari.Count > 0)
			{
				#region Belge Bilgileri
				string vknTckn, musteriKodu;
				// With a blank document number model.ID is not assigned here and keeps whatever
				// the caller put in the model.
				if (!String.IsNullOrEmpty(irsaliye["IrsaliyeNumarasi"].ToString()))
				{
					string irsaliyeNumarasi;
					irsaliyeNumarasi = irsaliye["IrsaliyeNumarasi"].ToString();
					if (irsaliyeSeri != null)
					{
						// Aynı ETTN daha önceden üretilmişse tekrar ETTN üretmiyor, daha önceden üretildiği ETTN'yi set ediyor
						int yil = irsaliyeSeri.Yil;
						// The match requires the same firm as the session user, the same year as
						// the series, Durum_Kodu 2 and the same ERP number. Only then is the
						// stored number reused instead of a new one being drawn from the series.
						eF_Gonderilen_Irsaliyeler erp_Irsaliye_Numarasi = eFinansEnt.eF_Gonderilen_Irsaliyeler.FirstOrDefault(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id && x.Irsaliye_Tarihi.Year == yil && x.Durum_Kodu == 2 && x.Erp_Irsaliye_Numarasi == irsaliyeNumarasi);
						if (erp_Irsaliye_Numarasi != null)
						{
							irsaliyeSeri = null;
							model.ID = erp_Irsaliye_Numarasi.Irsaliye_Numarasi;
						}
						else
						{
							model.ID = string.Format("{0}{1}{2}", irsaliyeSeri.On_Ek.ToUpper(CultureInfo.CreateSpecificCulture("en-US")), irsaliyeSeri.Yil, irsaliyeSeri.Sayac.ToString().PadLeft(9, '0'));
							// The counter on the passed series object advances only when
							// belgeyiGoster is false, so a display-only run does not use up a
							// number.
							if (!belgeyiGoster)
								irsaliyeSeri.Sayac += 1;
						}
					}
					else
						model.ID = irsaliyeNumarasi;
				}

				model.Notes = new List<string>();
				// The five note columns are passed to BelgeNotEkle in fixed order Not1 to Not5, so
				// the notes keep that order in the model.
				BelgeNotEkle(model, irsaliye["Not1"].ToString());
				BelgeNotEkle(model, irsaliye["Not2"].ToString());
				BelgeNotEkle(model, irsaliye["Not3"].ToString());
				BelgeNotEkle(model, irsaliye["Not4"].ToString());
				BelgeNotEkle(model, irsaliye["Not5"].ToString());

				// DBNull.ToString() returns an empty string, so this check keeps the DateTime
				// casts below from running on missing values; both dates must be present for
				// either to be used.
				if (!string.IsNullOrEmpty(irsaliye["IrsaliyeTarihi"].ToString()) && !String.IsNullOrEmpty(irsaliye["NakliyeTarihi"].ToString()))
				{
					DateTime irsaliyeTarihi = (DateTime)irsaliye["IrsaliyeTarihi"];
					DateTime nakliyeTarihi = (DateTime)irsaliye["NakliyeTarihi"];
					model.IssueDate = irsaliyeTarihi.ToString(TarihFormatlari.DateTimeGIBFormatShort);
					// A time is taken from the first value whose clock part is not midnight: the
					// document date, then the shipment date, then the current time. For example,
					// document 00:00:00 and shipment 14:30:00 give IssueTime 14:30:00.
					if (irsaliyeTarihi.Hour > 0 || irsaliyeTarihi.Minute > 0 || irsaliyeTarihi.Second > 0)
					{
						model.IssueTime = irsaliyeTarihi.ToString(TarihFormatlari.DateTimeGIBFormatTime);
					}
					else if (nakliyeTarihi.Hour > 0 || nakliyeTarihi.Minute > 0 || nakliyeTarihi.Second > 0)
					{
						model.IssueTime = nakliyeTarihi.ToString(TarihFormatlari.DateTimeGIBFormatTime);
					}
					else
					{
						model.IssueTime = DateTime.Now.ToString(TarihFormatlari.DateTimeGIBFormatTime);
					}
				}

				// The order reference is added only when both the order number and the order date
				// are filled. A number with no date is dropped.
				if (!String.IsNullOrEmpty(irsaliye["SiparisNumarasi"].ToString()) && !String.IsNullOrEmpty(irsaliye["SiparisTarihi"].ToString()))
				{
					DateTime siparisTarihi = (DateTime)irsaliye["SiparisTarihi"];
					model.OrderReference = new OrderReference
					{
						ID = new CombineId
						{
							Id = irsaliye["SiparisNumarasi"].ToString()
						},
						IssueDate = siparisTarihi.ToString(TarihFormatlari.DateTimeGIBFormatShort)
					};
				}
				// The XSLT reference reuses model.ID for its ID and file name, so it must stay
				// after the numbering step above. The xslt argument is placed in the Name field as
				// given.
				model.AdditionalDocumentReferences = new List<DocumentReference> {
				new DocumentReference
				{
					ID = new CombineId
					{
						Id = model.ID,
					},
					IssueDate = DateTime.Now.ToString(TarihFormatlari.DateTimeGIBFormatShort),
					DocumentType="XSLT",
					Attachment = new Attachment
					{
						EmbeddedDocumentBinaryObject = new EmbeddedDocumentBinaryObject
						{
							CharacterSetCode = "UTF-8",
							EncodingCode = "Base64",
							Filename=model.ID+".xslt",
							MimeCode="application/xml",
							Name =xslt
						}
					}
				}};
				// The UUID is generated fresh on every call, in the branch that reuses a stored
				// number as well as in the one that draws a new number.
				model.UUID = Guid.NewGuid().ToString();

				// Type and profile are trimmed and set only when present. Otherwise the values
				// already in the model stay.
				if (!string.IsNullOrEmpty(irsaliye["IrsaliyeTipi"].ToString()))
					model.DespatchAdviceTypeCode = irsaliye["IrsaliyeTipi"].ToString().Trim();

				if (!string.IsNullOrEmpty(irsaliye["IrsaliyeProfili"].ToString()))
					model.ProfileID = irsaliye["IrsaliyeProfili"].ToString().Trim();
				#endregion

				#region İrsaliye Gönderici Tanımları
				// The company's identifier decides both the scheme and the naming form below: 10
				// characters give VKN with a PartyName, 11 give TCKN with a Person, and other
				// lengths get neither name element.
				vknTckn = firma.Vkn_Tckn;
				if (firma != null)
				{
					model.DespatchSupplierParty = new SupplierParty
					{
						Party = new Party
						{
							PartyIdentification = new List<PartyIdentification> {
							new PartyIdentification
							{
								ID = new CombineId
								{
									Id = vknTckn,
									SchemeId = (vknTckn.Length == 10)?"VKN":"TCKN"
								}
							}},
							PostalAddress = new Address
							{
								StreetName = firma.eF_Adresler.Cadde_Sokak,
								BuildingName = firma.eF_Adresler.Bina_Adi,
								BuildingNumber = firma.eF_Adresler.Bina_Numarasi,
								CitySubdivisionName = firma.eF_Adresler.Mahalle_Semt_Ilce,
								CityName = firma.eF_Adresler.Sehir_Adi,
								PostalZone = firma.eF_Adresler.Posta_Kodu,
								Country = new Country()
							},
							Contact = new Contact
							{
								Telephone = firma.eF_Adresler.Telefon_Numarasi,
								Telefax = firma.eF_Adresler.Fax_Numarasi,
								ElectronicMail = firma.E_Posta
							},
							PartyTaxScheme = new PartyTaxScheme
							{
								TaxScheme = new TaxScheme
								{
									Name = firma.Vergi_Dairesi
								}
							},
							WebSiteURI = firma.Web_Sitesi
						}
					};
					if (vknTckn.Length == 10)
					{
						model.DespatchSupplierParty.Party.PartyName = new PartyName
						{
							Name = firma.Unvan
						};
					}
					else if (vknTckn.Length == 11)
					{
						// The title is split at its last space into given and family name. For
						// example, "AB CD EF" gives FirstName "AB CD" and FamilyName "EF", and a
						// title with no space gives an empty FirstName and the whole text as
						// FamilyName.
						int pos = firma.Unvan.LastIndexOf(' ');
						model.DespatchSupplierParty.Party.Person = new Person
						{
							FirstName = pos < 0 ? String.Empty : firma.Unvan.Substring(0, pos),
							FamilyName = firma.Unvan.Substring(pos + 1),
						};
					}
					
					// The MERSIS, trade registry and supplier customer numbers are appended after
					// the first entry, so the VKN/TCKN identification always stays first in the
					// list.
					if (!String.IsNullOrEmpty(firma.Mersis_Numarasi))
					{
						model.DespatchSupplierParty.Party.PartyIdentification.Add(new PartyIdentification
						{
							ID = new CombineId
							{
								Id = firma.Mersis_Numarasi,
								SchemeId = SchemeIdTipleri.MERSISNO.ToString()
							}
						});
					}
					if (!String.IsNullOrEmpty(firma.Ticaret_Sicil_Numarasi))
					{
						model.DespatchSupplierParty.Party.PartyIdentification.Add(new PartyIdentification
						{
							ID = new CombineId
							{
								Id = firma.Ticaret_Sicil_Numarasi,
								SchemeId = SchemeIdTipleri.TICARETSICILNO.ToString()
							}
						});
					}
					if (!String.IsNullOrEmpty(irsaliye["SaticiMusteriNumarasi"].ToString()))
					{
						model.DespatchSupplierParty.Party.PartyIdentification.Add(new PartyIdentification
						{
							ID = new CombineId
							{
								Id = irsaliye["SaticiMusteriNumarasi"].ToString(),
								SchemeId = SchemeIdTipleri.MUSTERINO.ToString()
							}
						});
					}
				}

				// A blank recipient identifier is replaced by a fixed ten-digit value, so the
				// scheme chosen below becomes VKN.
				vknTckn = (String.IsNullOrEmpty(irsaliye["VknTckn_A"].ToString()) ? "5555555555" : irsaliye["VknTckn_A"].ToString());
				musteriKodu = irsaliye["MusteriKodu_A"].ToString();

				// The lookup is limited to despatch-type records labelled as recipient with this
				// identifier. The inline conditional applies the customer-code filter only when a
				// code was given, and otherwise matches on the identifier alone.
				musteri = eFinansEnt.eF_Firma_Musterileri.Where(c => c.Belge_Tipi_Id == (int)BelgeTipleri.Irsaliye && c.Vkn_Tckn == vknTckn && c.Etiket_Tipi == (int)EtiketTipleri.Alici && (!String.IsNullOrEmpty(musteriKodu) ? c.Musteri_Kodu == musteriKodu : true)).FirstOrDefault();
				// The lookup result only picks the mode, Insert when nothing was found and Update
				// otherwise. The returned record then replaces musteri and supplies all
				// delivery-party data below.
				musteri = MusteriEkleYadaGuncelle((musteri == null ? "Insert" : "Update"), irsaliye, "Irsaliye");

				// The delivery party is built only when a customer record came back. Without one,
				// DeliveryCustomerParty stays as the caller left it.
				if (musteri != null)
				{
					model.DeliveryCustomerParty = new CustomerParty
					{
						Party = new Party
						{
							PartyIdentification = new List<PartyIdentification> {
							new PartyIdentification
							{
								ID = new CombineId
								{
									Id = vknTckn,
									SchemeId = (vknTckn.Length == 10)?"VKN":"TCKN"
								}
							}},
							PostalAddress = new Address
							{
								StreetName = String.IsNullOrEmpty(musteri.eF_Adresler.Cadde_Sokak) ? null : musteri.eF_Adresler.Cadde_Sokak,
								BuildingName = String.IsNullOrEmpty(musteri.eF_Adresler.Bina_Adi) ? null : musteri.eF_Adresler.Bina_Adi,
								BuildingNumber = String.IsNullOrEmpty(musteri.eF_Adresler.Bina_Numarasi) ? null : musteri.eF_Adresler.Bina_Numarasi,
								CitySubdivisionName = String.IsNullOrEmpty(musteri.eF_Adresler.Mahalle_Semt_Ilce) ? null : musteri.eF_Adresler.Mahalle_Semt_Ilce,
								CityName = String.IsNullOrEmpty(musteri.eF_Adresler.Sehir_Adi) ? null : musteri.eF_Adresler.Sehir_Adi,
								PostalZone = String.IsNullOrEmpty(musteri.eF_Adresler.Posta_Kodu) ? null : musteri.eF_Adresler.Posta_Kodu,
								Country = new Country { Name = "Türkiye" }
							},
							Contact = new Contact
							{
								Telephone = String.IsNullOrEmpty(musteri.eF_Adresler.Telefon_Numarasi) ? null : musteri.eF_Adresler.Telefon_Numarasi,
								Telefax = String.IsNullOrEmpty(musteri.eF_Adresler.Fax_Numarasi) ? null : musteri.eF_Adresler.Fax_Numarasi,
								ElectronicMail = String.IsNullOrEmpty(musteri.E_Posta) ? null : musteri.E_Posta
							},
							PartyTaxScheme = new PartyTaxScheme
							{
								TaxScheme = new TaxScheme()
								{
									Name = musteri.Vergi_Dairesi
								}
							}
						}
					};
					// The same length rule as for the supplier picks between an organization name
					// and a person name split at the last space, here using the stored customer
					// name.
					if (vknTckn.Length == 10)
					{
						model.DeliveryCustomerParty.Party.PartyName = new PartyName
						{
							Name = musteri.Adi
						};
					}
					else if (vknTckn.Length == 11)
					{
						int pos = musteri.Adi.LastIndexOf(' ');
						model.DeliveryCustomerParty.Party.Person = new Person
						{
							FirstName = pos < 0 ? String.Empty : musteri.Adi.Substring(0, pos),
							FamilyName = musteri.Adi.Substring(pos + 1),
						};
					}
					// Dealer, customer and branch numbers are each appended only when their column
					// is filled, after the primary VKN/TCKN entry.
					if (!String.IsNullOrEmpty(irsaliye["BayiNumarasi_A"].ToString()))
					{
						model.DeliveryCustomerParty.Party.PartyIdentification.Add(new PartyIdentification
						{
							ID = new CombineId
							{
								Id = irsaliye["BayiNumarasi_A"].ToString(),
								SchemeId = SchemeIdTipleri.BAYINO.ToString()
							}
						});
					}
					if (!String.IsNullOrEmpty(irsaliye["MusteriNumarasi_A"].ToString()))
					{
						model.DeliveryCustomerParty.Party.PartyIdentification.Add(new PartyIdentification
						{
							ID = new CombineId
							{
								Id = irsaliye["MusteriNumarasi_A"].ToString(),
								SchemeId = SchemeIdTipleri.MUSTERINO.ToString()
							}
						});
					}
					if (!String.IsNullOrEmpty(irsaliye["SubeNumarasi_A"].ToString()))
					{
						model.DeliveryCustomerParty.Party.PartyIdentification.Add(new PartyIdentification
						{
							ID = new CombineId
							{
								Id = irsaliye["SubeNumarasi_A"].ToString(),
								SchemeId = SchemeIdTipleri.SUBENO.ToString()
							}
						});
					}
				}
				#endregion

				#region Malı Alacak Kurum
				// The buyer party is added only when both the _AA identifier and title are filled.
				// The seller (_AS), originator (_IBA) and carrier blocks follow the same rule for
				// their own columns.
				vknTckn = irsaliye["VknTckn_AA"].ToString();
				if (!string.IsNullOrEmpty(vknTckn) && !String.IsNullOrEmpty(irsaliye["Unvan_AA"].ToString()))
				{
					model.BuyerCustomerParty = new CustomerParty
					{
						Party = new Party
						{
							PartyIdentification = new List<PartyIdentification> {
							new PartyIdentification
							{
								ID = new CombineId
								{
									Id = vknTckn,
									SchemeId = (vknTckn.Length == 10)?"VKN":"TCKN"
								}
							}},
							PostalAddress = new Address
							{
								StreetName = irsaliye["CaddeSokak_AA"].ToString(),
								BuildingName = irsaliye["BinaAdi_AA"].ToString(),
								BuildingNumber = irsaliye["BinaNumarasi_AA"].ToString(),
								CitySubdivisionName = irsaliye["MahalleSemtIlce_AA"].ToString(),
								CityName = irsaliye["Sehir_AA"].ToString(),
								PostalZone = irsaliye["PostaKodu_AA"].ToString(),
								Country = new Country { Name = "Türkiye" }
							},
							Contact = new Contact
							{
								Telephone = irsaliye["TelefonNumarasi_AA"].ToString(),
								Telefax = irsaliye["FaksNumarasi_AA"].ToString(),
								ElectronicMail = irsaliye["Eposta_AA"].ToString()
							},
							PartyTaxScheme = new PartyTaxScheme
							{
								TaxScheme = new TaxScheme()
								{
									Name = irsaliye["VergiDairesi_AA"].ToString()
								}
							}
						}
					};
					// The title goes through the same length test: a 10-character identifier gives
					// a PartyName, and an 11-character one gives a Person split at the last space.
					string unvan = irsaliye["Unvan_AA"].ToString();
					if (vknTckn.Length == 10)
					{
						model.BuyerCustomerParty.Party.PartyName = new PartyName
						{
							Name = unvan
						};
					}
					else if (vknTckn.Length == 11)
					{
						int pos = unvan.LastIndexOf(' ');
						model.BuyerCustomerParty.Party.Person = new Person
						{
							FirstName = pos < 0 ? String.Empty : unvan.Substring(0, pos),
							FamilyName = unvan.Substring(pos + 1),
						};
					}
				}
				#endregion

				#region Malı Satan Kurum
				vknTckn = irsaliye["VknTckn_AS"].ToString();
				// Each seller field is read from the _AS columns, and the country is fixed to the
				// value used by the other parties.
				if (!string.IsNullOrEmpty(vknTckn) && !String.IsNullOrEmpty(irsaliye["Unvan_AS"].ToString()))
				{
					model.SellerSupplierParty = new SupplierParty
					{
						Party = new Party
						{
							PartyIdentification = new List<PartyIdentification> {
							new PartyIdentification
							{
								ID = new CombineId
								{
									Id = vknTckn,
									SchemeId = (vknTckn.Length == 10)?"VKN":"TCKN"
								}
							}},
							PostalAddress = new Address
							{
								StreetName = irsaliye["CaddeSokak_AS"].ToString(),
								BuildingName = irsaliye["BinaAdi_AS"].ToString(),
								BuildingNumber = irsaliye["BinaNumarasi_AS"].ToString(),
								CitySubdivisionName = irsaliye["MahalleSemtIlce_AS"].ToString(),
								CityName = irsaliye["Sehir_AS"].ToString(),
								PostalZone = irsaliye["PostaKodu_AS"].ToString(),
								Country = new Country { Name = "Türkiye" }
							},
							Contact = new Contact
							{
								Telephone = irsaliye["TelefonNumarasi_AS"].ToString(),
								Telefax = irsaliye["FaksNumarasi_AS"].ToString(),
								ElectronicMail = irsaliye["Eposta_AS"].ToString()
							},
							PartyTaxScheme = new PartyTaxScheme
							{
								TaxScheme = new TaxScheme()
								{
									Name = irsaliye["VergiDairesi_AS"].ToString()
								}
							}
						}
					};
					string unvan = irsaliye["Unvan_AS"].ToString();
					if (vknTckn.Length == 10)
					{
						model.SellerSupplierParty.Party.PartyName = new PartyName
						{
							Name = unvan
						};
					}
					else if (vknTckn.Length == 11)
					{
						int pos = unvan.LastIndexOf(' ');
						model.SellerSupplierParty.Party.Person = new Person
						{
							FirstName = pos < 0 ? String.Empty : unvan.Substring(0, pos),
							FamilyName = unvan.Substring(pos + 1),
						};
					}
				}
				#endregion

				#region Sipariş Özet Bilgileri
				vknTckn = irsaliye["VknTckn_IBA"].ToString();
				// The originator party is built from the _IBA columns under the same both-present
				// condition and naming rule.
				if (!string.IsNullOrEmpty(vknTckn) && !String.IsNullOrEmpty(irsaliye["Unvan_IBA"].ToString()))
				{
					model.OriginatorCustomerParty = new CustomerParty
					{
						Party = new Party
						{
							PartyIdentification = new List<PartyIdentification> {
							new PartyIdentification
							{
								ID = new CombineId
								{
									Id = vknTckn,
									SchemeId = (vknTckn.Length == 10)?"VKN":"TCKN"
								}
							}},
							PostalAddress = new Address
							{
								StreetName = irsaliye["CaddeSokak_IBA"].ToString(),
								BuildingName = irsaliye["BinaAdi_IBA"].ToString(),
								BuildingNumber = irsaliye["BinaNumarasi_IBA"].ToString(),
								CitySubdivisionName = irsaliye["MahalleSemtIlce_IBA"].ToString(),
								CityName = irsaliye["Sehir_IBA"].ToString(),
								PostalZone = irsaliye["PostaKodu_IBA"].ToString(),
								Country = new Country { Name = "Türkiye" }
							},
							Contact = new Contact
							{
								Telephone = irsaliye["TelefonNumarasi_IBA"].ToString(),
								Telefax = irsaliye["FaksNumarasi_IBA"].ToString(),
								ElectronicMail = irsaliye["Eposta_IBA"].ToString()
							},
							PartyTaxScheme = new PartyTaxScheme
							{
								TaxScheme = new TaxScheme()
								{
									Name = irsaliye["VergiDairesi_IBA"].ToString()
								}
							}
						}
					};
					string unvan = irsaliye["Unvan_IBA"].ToString();
					if (vknTckn.Length == 10)
					{
						model.OriginatorCustomerParty.Party.PartyName = new PartyName
						{
							Name = unvan
						};
					}
					else if (vknTckn.Length == 11)
					{
						int pos = unvan.LastIndexOf(' ');
						model.OriginatorCustomerParty.Party.Person = new Person
						{
							FirstName = pos < 0 ? String.Empty : unvan.Substring(0, pos),
							FamilyName = unvan.Substring(pos + 1),
						};
					}
				}
				#endregion

				#region Sevk Bilgileri
				// This skeleton must exist before the code below. It holds one goods item with the
				// header total, one empty shipment stage that the driver and plate fill at index
				// 0, and an empty Delivery that receives the despatch time and carrier. The total
				// is cast directly, so the column must hold a decimal.
				model.Shipment = new Shipment
				{
					ID = new CombineId
					{
						Id = null
					},
					GoodsItems = new List<GoodsItem> {
					new GoodsItem
					{
						ValueAmount = new BaseCurrency{
							Value = (decimal)irsaliye["MalHizmetToplamTutari"],
							CurrencyID = dovizKodu
						}
					}},
					ShipmentStages = new List<ShipmentStage> {
					new ShipmentStage()},
					Delivery = new Delivery()
				};

				// The despatch date comes from the shipment date. For the time the order is
				// reversed from IssueTime: the shipment clock is tried first, then the document
				// clock, then the current time.
				if (!string.IsNullOrEmpty(irsaliye["NakliyeTarihi"].ToString()) && !string.IsNullOrEmpty(irsaliye["IrsaliyeTarihi"].ToString()))
				{
					DateTime nakliyeTarihi = (DateTime)irsaliye["NakliyeTarihi"];
					DateTime irsaliyeTarihi = (DateTime)irsaliye["IrsaliyeTarihi"];
					model.Shipment.Delivery.Despatch = new Despatch
					{
						ActualDespatchDate = nakliyeTarihi.ToString(TarihFormatlari.DateTimeGIBFormatShort)
					};
					if (nakliyeTarihi.Hour > 0 || nakliyeTarihi.Minute > 0 || nakliyeTarihi.Second > 0)
					{
						model.Shipment.Delivery.Despatch.ActualDespatchTime = nakliyeTarihi.ToString(TarihFormatlari.DateTimeGIBFormatTime);
					}
					else if (irsaliyeTarihi.Hour > 0 || irsaliyeTarihi.Minute > 0 || irsaliyeTarihi.Second > 0)
					{
						model.Shipment.Delivery.Despatch.ActualDespatchTime = irsaliyeTarihi.ToString(TarihFormatlari.DateTimeGIBFormatTime);
					}
					else
					{
						model.Shipment.Delivery.Despatch.ActualDespatchTime = DateTime.Now.ToString(TarihFormatlari.DateTimeGIBFormatTime);
					}
				}
				vknTckn = irsaliye["NakliyeciVknTckn"].ToString();
				// The carrier always gets a PartyName, whatever the identifier length, and its
				// address holds only district, city and country.
				if (!String.IsNullOrEmpty(vknTckn) && !String.IsNullOrEmpty(irsaliye["NakliyeciUnvan"].ToString()))
				{
					model.Shipment.Delivery.CarrierParty = new Party
					{
						PartyIdentification = new List<PartyIdentification> {
						new PartyIdentification
						{
							ID = new CombineId
							{
								Id = vknTckn,
								SchemeId = (vknTckn.Length == 10)?"VKN":"TCKN"
							}
						}},
						PartyName = new PartyName
						{
							Name = irsaliye["NakliyeciUnvan"].ToString(),
						},
						PostalAddress = new Address
						{
							CitySubdivisionName = irsaliye["NakliyeciMahalleSemtIlce"].ToString(),
							CityName = irsaliye["NakliyeciSehir"].ToString(),
							Country = new Country { Name = "Türkiye" }
						},
						Contact = new Contact
						{
							Telephone = irsaliye["NakliyeciTelefon"].ToString(),
							Telefax = irsaliye["NakliyeciFaksNumarasi"].ToString(),
							ElectronicMail = irsaliye["NakliyeciEposta"].ToString()
						},
					};
				}
				string adsoyad;
				adsoyad = irsaliye["SurucuAdiSoyadi"].ToString();
				if (!string.IsNullOrEmpty(adsoyad))
				{
					// The driver name is split at its last space like the party names. Title and
					// national ID are copied as they are, even when empty.
					int pos = adsoyad.LastIndexOf(' ');
					model.Shipment.ShipmentStages[0].DriverPersons = new List<Person>
				{
					new Person
					{
						FirstName = pos < 0 ? String.Empty : adsoyad.Substring(0, pos),
						FamilyName = adsoyad.Substring(pos + 1),
						Title = irsaliye["SurucuUnvan"].ToString(),
						NationalityID = irsaliye["SurucuTckn"].ToString()
					}
				};
				}

				string plaka;
				plaka = irsaliye["TasiyiciAracPlaka"].ToString();
				if (!string.IsNullOrEmpty(plaka))
				{
					// The vehicle plate goes on the single shipment stage created above, and the
					// trailer plate goes in a separate transport handling unit.
					model.Shipment.ShipmentStages[0].TransportMeans = new TransportMeans
					{
						RoadTransport = new RoadTransport
						{
							LicensePlateID = new CombineId
							{
								Id = plaka,
								SchemeId = SchemeIdTipleri.PLAKA.ToString()
							}
						}
					};
				}

				string dorsePlaka;
				dorsePlaka = irsaliye["TasiyiciAracDorsePlaka"].ToString();
				if (!String.IsNullOrEmpty(dorsePlaka))
				{
					model.Shipment.TransportHandlingUnits = new List<TransportHandlingUnit>
					{
						new TransportHandlingUnit
						{
							TransportEquipments=new List<TransportEquipment>
							{
									new TransportEquipment
									{
										ID=new CombineId{
											Id=dorsePlaka,
											SchemeId=SchemeIdTipleri.DORSEPLAKA.ToString()
										}
									}
							}
						}
					};
				}
				#endregion

				#region İrsaliye Satır Bilgileri
				// The line count is set from the number of detail rows, and it matches the number
				// of lines added below because each row produces exactly one line.
				model.LineCountNumeric = irsaliyeDetaylari.Count;
				if (irsaliyeDetaylari.Count > 0)
				{
					// The counter is increased before use, so lines are numbered from 1. The same
					// number serves as the line ID and as its order line reference.
					int siraNumarasi = 0;
					model.DespatchLines = new List<DespatchLine>();
					foreach (var detay in irsaliyeDetaylari)
					{
						siraNumarasi++;
						// Birim Kodları GİB Tarafından standartlaştırıldı, Uyumsuz Birim Kodunun Hatayı önlemek için kontrole edilerek eklendi.
						string birim = GenelMethodlar.BirimKodunuGetir(this.birimKodlari, SafeVar.GetString(detay["BirimKodu"]));

						DespatchLine irsaliyeDetay = new DespatchLine
						{
							ID = new CombineId
							{
								Id = siraNumarasi.ToString()
							},
							Item = new Item { Name = detay["MalHizmetAdi"].ToString() },
							DeliveredQuantity = new BaseUnit
							{
								Value = Convert.ToDecimal(detay["MalHizmetMiktar"].ToString()),
								UnitCode = birim
							},
							OrderLineReferences = new List<OrderLineReference> {
							new OrderLineReference{
								LineID=siraNumarasi.ToString()
							}},
							Shipments = new List<Shipment>{
							new Shipment{
								// Each line carries its own shipment with an invoice line that
								// holds only the unit price and line amount in the document
								// currency. The quantity is zero and the item name is empty.
								ID=new CombineId{
									Id=null
								},
								GoodsItems=new List<GoodsItem>{
									new GoodsItem{
										InvoiceLine=new InvoiceLine{
											ID=new CombineId{Id=null},
											InvoicedQuantity=new BaseUnit{Value=0.0m},
											Item=new Item{Name=""},
											Price=new Price{
													PriceAmount=new BaseCurrency
													{
														Value=((decimal)detay["BirimFiyat"]),
														CurrencyID=dovizKodu
													}
											},
											LineExtensionAmount=new BaseCurrency
											{
												Value=((decimal)detay["MalHizmetTutari"]),
												CurrencyID=dovizKodu
											}
								}}}
							}} 
						};

						if (!string.IsNullOrEmpty(detay["SatirNotu"].ToString()))
						{
							irsaliyeDetay.Notes = new List<string>();
							// Notes are split on CRLF or LF, whitespace-only pieces are dropped
							// and the rest are trimmed. For example, "a\r\n  \nb " gives "a" and
							// "b".
							var notlar = detay["SatirNotu"].ToString().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
							foreach (var not in notlar.Where(x => !String.IsNullOrEmpty(x.Trim())))
							{
								irsaliyeDetay.Notes.Add(not.Trim());
							}
						}

						if (!String.IsNullOrEmpty(detay["SatirAciklamasi"].ToString()))
						{
							// The description and the seller, manufacturer and buyer identifiers
							// are attached only when their columns are filled, so empty columns
							// add no element.
							irsaliyeDetay.Item.Description = detay["SatirAciklamasi"].ToString();
						}
						if (!String.IsNullOrEmpty(detay["SaticiSatirAciklamasi"].ToString()))
						{
							irsaliyeDetay.Item.SellersItemIdentification = new ItemIdentification()
							{
								ID = new CombineId
								{
									Id = detay["SaticiSatirAciklamasi"].ToString()
								}
							};
						}
						if (!String.IsNullOrEmpty(detay["UreticiSatirAciklamasi"].ToString()))
						{
							irsaliyeDetay.Item.ManufacturersItemIdentification = new ItemIdentification()
							{
								ID = new CombineId
								{
									Id = detay["UreticiSatirAciklamasi"].ToString()
								}
							};
						}
						if (!String.IsNullOrEmpty(detay["AliciSatirAciklamasi"].ToString()))
						{
							irsaliyeDetay.Item.BuyersItemIdentification = new ItemIdentification()
							{
								ID = new CombineId
								{
									Id = detay["AliciSatirAciklamasi"].ToString()
								}
							};
						}
						if (!String.IsNullOrEmpty(detay["HksKunyeNumarasi"].ToString()))
						{
							// A fresh list is created for each line, and it holds just the one tag
							// number under the KUNYENO scheme.
							irsaliyeDetay.Item.AdditionalItemIdentifications = new List<ItemIdentification>();
							irsaliyeDetay.Item.AdditionalItemIdentifications.Add(
								new ItemIdentification
								{
									ID = new CombineId
									{
										Id = detay["HksKunyeNumarasi"].ToString(),
										SchemeId = SchemeIdTipleri.KUNYENO.ToString()
									}
								});
						}
						model.DespatchLines.Add(irsaliyeDetay);
					}
					//Sadece Test Ortamında ise VKN'yi Testsystem VKN'si yeniliyoruz, TCKN ise TCKN olarak kalıyor.
					if (Ayarlar.OrtamTipi == OrtamTipleri.TestSystem)
					{
						// Person is cleared and PartyName is set from the stored customer name, so
						// the replaced recipient is given as an organization that fits the VKN
						// scheme.
						PartyIdentification aliciBilgisi = model.DeliveryCustomerParty.Party.PartyIdentification.FirstOrDefault(x => x.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || x.ID.SchemeId == SchemeIdTipleri.TCKN.ToString());
						aliciBilgisi.ID.Id = "3250566851";
						aliciBilgisi.ID.SchemeId = SchemeIdTipleri.VKN.ToString();
						model.DeliveryCustomerParty.Party.Person = null;
						model.DeliveryCustomerParty.Party.PartyName = new PartyName
						{
							Name = musteri.Adi
						};
					}
					// Serialization happens only after every line is added. The result is true
					// exactly when the converter returned a non-empty string, and that string is
					// also returned through xmlIcerik.
					xmlIcerik = new IrsaliyeDonusturucu().ModeliXmleCevir(model);
					return !String.IsNullOrEmpty(xmlIcerik);
					
				}
                #endregion	
            }			
			// This is reached only when the header or detail rows were missing or empty. xmlIcerik
			// then keeps the empty value set at the start.
			return false;
		}
    }
}
