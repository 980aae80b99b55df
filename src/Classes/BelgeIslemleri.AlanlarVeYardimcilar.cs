/*
 * Holds the shared state for document processing and a create-or-update routine that copies
 * customer and address columns from a DataRow onto entities in the lanraVoEnt context. It also
 * holds a large set of one-line static predicates, selectors and key builders over DataRows, UBL
 * invoice and credit-note lines, tax subtotals and registered-user records, shaped to be passed as
 * LINQ delegates. Many of them appear in numbered copies with identical bodies. The small sealed
 * scope classes at the end keep values such as a document row, an invoice with its detail rows,
 * customer keys, a loop index or a file path in fields, so that their instance methods can serve
 * as predicates that read those values at call time.
 */
using selveLin.Tools;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Telerik.WinControls.UI;
using TelerikData;

namespace selveLin.Classes {
	public partial class BelgeIslemleri {
		/// <summary>
		/// Lower bound for TarihAraligindaMi, inclusive. If both bounds stay at DateTime.MinValue,
		/// only a timestamp exactly equal to MinValue passes the range test.
		/// </summary>
		public DateTime baslangicZamani = DateTime.MinValue;
		/// <summary>
		/// Upper bound for TarihAraligindaMi, also inclusive.
		/// </summary>
		public DateTime bitisZamani = DateTime.MinValue;
		public string xmlIcerik = "";
		public string makbuzNo = "";
		public RadForm frmMessage = null;
		public List<DataRow> belgeler = new List<DataRow>();
		/// <summary>
		/// MusteriEkleYadaGuncelle reads this context and adds to it, so it must be set before that
		/// call or the firma lookup throws a NullReferenceException.
		/// </summary>
		public Entities lanraVoEnt = null;
		public DataTable belgeDetaylari = new DataTable();
		public bool belgeyiGoster = false;
		public LutfenBekleyiniz frmPleaseWait = null;

		/// <summary>
		/// With islemTipi "Insert", new customer and address entities are built and added to
		/// lanraVoEnt. With any other value, the existing musteri field's entity and its address
		/// are edited in place and nothing is added. With urunTipi "Fatura", the plain column names
		/// are read; with any other value, the "_A" suffixed columns are read. No save is made
		/// here.
		/// </summary>
		private eF_Firma_Musterileri MusteriEkleYadaGuncelle(string islemTipi, DataRow belge, string urunTipi) {
			eF_Adresler musteriAdresi = null;
			eF_Firma_Musterileri yeniMusteri = null;
			if(islemTipi == "Insert") {
				yeniMusteri = new eF_Firma_Musterileri();
				musteriAdresi = new eF_Adresler();
			}
			else {
				yeniMusteri = musteri;
				musteriAdresi = musteri.eF_Adresler;
			}

			// The "as string" cast turns DBNull or non-string cells into null instead of throwing.
			// A column absent from the table still throws an ArgumentException from the DataRow
			// indexer.
			musteriAdresi.Cadde_Sokak = (urunTipi == "Fatura" ? belge["CaddeSokak"] : belge["CaddeSokak_A"]) as string;
			musteriAdresi.Bina_Adi = (urunTipi == "Fatura" ? belge["BinaAdi"] : belge["BinaAdi_A"]) as string;
			musteriAdresi.Bina_Numarasi = (urunTipi == "Fatura" ? belge["BinaNumarasi"] : belge["BinaNumarasi_A"]) as string;
			musteriAdresi.Mahalle_Semt_Ilce = (urunTipi == "Fatura" ? belge["MahalleSemtIlce"] : belge["MahalleSemtIlce_A"]) as string;
			musteriAdresi.Sehir_Adi = (urunTipi == "Fatura" ? belge["Sehir"] : belge["Sehir_A"]) as string;
			// The country is resolved in three tries: by name, then by code, then "TR". For
			// example, a name not in ulkeListesi with code "DE" present yields the DE entry. If
			// even "TR" is missing, ulke stays null and the assignment below throws.
			var ulke = GenelMethodlar.ulkeListesi.FirstOrDefault(x => x.adi == (urunTipi == "Fatura" ? belge["UlkeAdi"] : belge["UlkeAdi_A"]) as string);
			if(ulke == null)
				ulke = GenelMethodlar.ulkeListesi.FirstOrDefault(x => x.kodu == (urunTipi == "Fatura" ? belge["UlkeKodu"] : belge["UlkeKodu_A"]) as string);

			if(ulke == null)
				ulke = GenelMethodlar.ulkeListesi.FirstOrDefault(x => x.kodu == "TR");

			musteriAdresi.Ulke_Kodu = ulke.kodu;
			musteriAdresi.Ulke_Adi = ulke.adi;

			musteriAdresi.Posta_Kodu = (urunTipi == "Fatura" ? belge["PostaKodu"] : belge["PostaKodu_A"]) as string;
			musteriAdresi.Telefon_Numarasi = (urunTipi == "Fatura" ? belge["TelefonNumarasi"] : belge["TelefonNumarasi_A"]) as string;
			musteriAdresi.Fax_Numarasi = (urunTipi == "Fatura" ? belge["FaksNumarasi"] : belge["FaksNumarasi_A"]) as string;

			// Reloads the company through this context so the customer links to an entity tracked
			// by lanraVoEnt rather than one from elsewhere.
			firma = lanraVoEnt.eF_Firmalar.FirstOrDefault(x => x.Id == firma.Id);
			yeniMusteri.eF_Firmalar = firma;
			yeniMusteri.eF_Adresler = musteriAdresi;
			yeniMusteri.Vkn_Tckn = (urunTipi == "Fatura" ? belge["VknTckn"] : belge["VknTckn_A"]) as string;
			yeniMusteri.Adi = (urunTipi == "Fatura" ? belge["MusteriAdi"] : belge["Unvan_A"]) as string;
			yeniMusteri.Musteri_Kodu = (urunTipi == "Fatura" ? belge["MusteriKodu"] : belge["MusteriKodu_A"]) as string;
			// This is only read when the column exists. ToString on a DBNull cell gives "", so the
			// passport number becomes an empty string rather than null.
			if(belge.Table.Columns.Contains("PasaportNumarasi"))
				yeniMusteri.Pasaport_Numarasi = belge["PasaportNumarasi"].ToString().Trim();

			// The date is guarded against DBNull before the cast. The cell must actually hold a
			// DateTime, or the cast throws.
			if(belge.Table.Columns.Contains("PasaportTarihi") && belge["PasaportTarihi"] != DBNull.Value && belge["PasaportTarihi"] != null)
				yeniMusteri.Pasaport_Tarihi = (DateTime)belge["PasaportTarihi"];

			yeniMusteri.E_Posta = (urunTipi == "Fatura" ? belge["Eposta"] : belge["Eposta_A"]) as string;
			yeniMusteri.Vergi_Dairesi = (urunTipi == "Fatura" ? belge["VergiDairesi"] : belge["VergiDairesi_A"]) as string;
			// The tag type is always Alici. The document type id follows urunTipi: Fatura for
			// "Fatura", Irsaliye for anything else.
			yeniMusteri.Etiket_Tipi = (int)EtiketTipleri.Alici;
			yeniMusteri.Etiket = (urunTipi == "Fatura" ? belge["Etiket"] : belge["Etiket_A"]) as string;
			yeniMusteri.Belge_Tipi_Id = (urunTipi == "Fatura" ? (int)BelgeTipleri.Fatura : (int)BelgeTipleri.Irsaliye);
			// Only new objects are registered with the context. On update, the objects taken from
			// musteri are changed in place.
			if(islemTipi == "Insert") {
				lanraVoEnt.eF_Adresler.Add(musteriAdresi);
				lanraVoEnt.eF_Firma_Musterileri.Add(yeniMusteri);
			}

			return yeniMusteri;
		}

		/// <summary>
		/// Members like these cast a DataRow cell straight to decimal, so a DBNull or non-decimal
		/// cell throws an InvalidCastException.
		/// </summary>
		static decimal DovizKuruSec_1(DataRow x) => (decimal)x["SatirDovizKuru"];
		/// <summary>
		/// This is true only for a non-empty waybill number. The DBNull test also covers the fact
		/// that DBNull.ToString() would give "".
		/// </summary>
		static bool IrsaliyeNumarasiVar_1(DataRow x) => x["IrsaliyeNumarasi"] != null && x["IrsaliyeNumarasi"] != DBNull.Value && !string.IsNullOrEmpty(x["IrsaliyeNumarasi"].ToString());
		static string IrsaliyeNumarasiSec_1(DataRow x) => x["IrsaliyeNumarasi"].ToString();
		static string IrsaliyeNumarasiSec_2(DataRow x) => x["IrsaliyeNumarasi"].ToString();
		static string IrsaliyeTarihiSec_1(DataRow x) => x["IrsaliyeTarihi"].ToString();
		static string MimeKoduSec(DosyaUzantilariAttribute x) => x.MimeCode;
		/// <summary>
		/// A whitespace-only string counts as empty. A null input throws on Trim.
		/// </summary>
		static bool BosOlmayan_1(string x) => !string.IsNullOrEmpty(x.Trim());
		static decimal IskontoTutari1Sec_1(DataRow x) => (decimal)x["FaturaAltiIskontoTutari1"];
		static decimal IskontoTutari2Sec_1(DataRow x) => (decimal)x["FaturaAltiIskontoTutari2"];
		static decimal IskontoTutari3Sec_1(DataRow x) => (decimal)x["FaturaAltiIskontoTutari3"];
		static decimal IskontoTutari4Sec_1(DataRow x) => (decimal)x["FaturaAltiIskontoTutari4"];
		static decimal IskontoTutari5Sec_1(DataRow x) => (decimal)x["FaturaAltiIskontoTutari5"];
		static decimal IskontoTutari6Sec_1(DataRow x) => (decimal)x["FaturaAltiIskontoTutari6"];
		/// <summary>
		/// Only the first tax subtotal is checked. This throws when TaxTotal is null or
		/// TaxSubtotals is empty, which VergiToplamiVar_* can screen out first.
		/// </summary>
		static bool KdvSatiri_1(InvoiceLine x) => x.TaxTotal.TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu;
		static decimal VergiTutariSec_1(TaxSubtotal x) => x.TaxAmount.Value;
		static bool KdvSatiri_2(InvoiceLine x) => x.TaxTotal.TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu;
		static string OtvKoduSec_1(OtvVergiTipleri x) => x.kodu;
		/// <summary>
		/// Used to keep only lines that carry a tax total before their subtotals are read.
		/// </summary>
		static bool VergiToplamiVar_1(InvoiceLine x) => !(x.TaxTotal == null);
		static bool VergiToplamiVar_2(InvoiceLine x) => !(x.TaxTotal == null);
		/// <summary>
		/// Matches one single withholding code, while the TevkifatKodu_* members accept any code
		/// listed in GenelMethodlar.tevkifatKodlari.
		/// </summary>
		static bool Tevkifat9015_1(TaxSubtotal x) => TevkifatTipleri.tevkifat9015.kodu == x.TaxCategory.TaxScheme.TaxTypeCode;
		static bool TevkifatKodu_1(TaxSubtotal x) => GenelMethodlar.tevkifatKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode);
		static bool Tevkifat9015_2(TaxSubtotal x) => TevkifatTipleri.tevkifat9015.kodu == x.TaxCategory.TaxScheme.TaxTypeCode;
		static bool TevkifatKodu_2(TaxSubtotal x) => GenelMethodlar.tevkifatKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode);
		/// <summary>
		/// Picks the amount out of a (code, amount) pair, for example for summing.
		/// </summary>
		static decimal TutarSec_1(Tuple<string, decimal> x) => x.Item2;
		static bool Tevkifat9015_3(TaxSubtotal x) => TevkifatTipleri.tevkifat9015.kodu == x.TaxCategory.TaxScheme.TaxTypeCode;
		static bool TevkifatKodu_3(TaxSubtotal x) => GenelMethodlar.tevkifatKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode);
		/// <summary>
		/// The test is strictly greater than 1. A rate of 1.0000 counts as a local-currency row,
		/// and 32.5 counts as foreign-currency.
		/// </summary>
		static bool DovizliSatir_1(DataRow x) => (decimal)x["SatirDovizKuru"] > new decimal(1);
		static decimal DovizKuruSec_2(DataRow x) => (decimal)x["SatirDovizKuru"];
		/// <summary>
		/// A DBNull cell gives "" through ToString, so it counts as having no exemption code.
		/// </summary>
		static bool IstisnaKoduVar_1(DataRow x) => !string.IsNullOrEmpty(x["VergiIstisnaMuafiyetKodu"].ToString());
		/// <summary>
		/// A party identification qualifies when its scheme id is the VKN or TCKN enum name. It
		/// throws when ID is null.
		/// </summary>
		static bool VknTcknKimligi_1(PartyIdentification x) => x.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || x.ID.SchemeId == SchemeIdTipleri.TCKN.ToString();
		static decimal DovizKuruSec_3(DataRow x) => (decimal)x["SatirDovizKuru"];
		static bool IrsaliyeNumarasiVar_2(DataRow x) => x["IrsaliyeNumarasi"] != null && x["IrsaliyeNumarasi"] != DBNull.Value && !string.IsNullOrEmpty(x["IrsaliyeNumarasi"].ToString());
		static string IrsaliyeNumarasiSec_3(DataRow x) => x["IrsaliyeNumarasi"].ToString();
		static string IrsaliyeNumarasiSec_4(DataRow x) => x["IrsaliyeNumarasi"].ToString();
		static string IrsaliyeTarihiSec_2(DataRow x) => x["IrsaliyeTarihi"].ToString();
		static bool BosOlmayan_2(string x) => !string.IsNullOrEmpty(x.Trim());
		static decimal IskontoTutari1Sec_2(DataRow x) => (decimal)x["FaturaAltiIskontoTutari1"];
		static decimal IskontoTutari2Sec_2(DataRow x) => (decimal)x["FaturaAltiIskontoTutari2"];
		static decimal IskontoTutari3Sec_2(DataRow x) => (decimal)x["FaturaAltiIskontoTutari3"];
		static decimal IskontoTutari4Sec_2(DataRow x) => (decimal)x["FaturaAltiIskontoTutari4"];
		static decimal IskontoTutari5Sec_2(DataRow x) => (decimal)x["FaturaAltiIskontoTutari5"];
		static decimal IskontoTutari6Sec_2(DataRow x) => (decimal)x["FaturaAltiIskontoTutari6"];
		static bool KdvSatiri_3(InvoiceLine x) => x.TaxTotal.TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu;
		static decimal VergiTutariSec_2(TaxSubtotal x) => x.TaxAmount.Value;
		static bool KdvSatiri_4(InvoiceLine x) => x.TaxTotal.TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu;
		static string OtvKoduSec_2(OtvVergiTipleri x) => x.kodu;
		static bool VergiToplamiVar_3(InvoiceLine x) => !(x.TaxTotal == null);
		static bool VergiToplamiVar_4(InvoiceLine x) => !(x.TaxTotal == null);
		static bool Tevkifat9015_4(TaxSubtotal x) => TevkifatTipleri.tevkifat9015.kodu == x.TaxCategory.TaxScheme.TaxTypeCode;
		static bool TevkifatKodu_4(TaxSubtotal x) => GenelMethodlar.tevkifatKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode);
		static bool Tevkifat9015_5(TaxSubtotal x) => TevkifatTipleri.tevkifat9015.kodu == x.TaxCategory.TaxScheme.TaxTypeCode;
		static bool TevkifatKodu_5(TaxSubtotal x) => GenelMethodlar.tevkifatKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode);
		static decimal TutarSec_2(Tuple<string, decimal> x) => x.Item2;
		static bool Tevkifat9015_6(TaxSubtotal x) => TevkifatTipleri.tevkifat9015.kodu == x.TaxCategory.TaxScheme.TaxTypeCode;
		static bool TevkifatKodu_6(TaxSubtotal x) => GenelMethodlar.tevkifatKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode);
		static bool DovizliSatir_2(DataRow x) => (decimal)x["SatirDovizKuru"] > new decimal(1);
		static decimal DovizKuruSec_4(DataRow x) => (decimal)x["SatirDovizKuru"];
		static bool IstisnaKoduVar_2(DataRow x) => !string.IsNullOrEmpty(x["VergiIstisnaMuafiyetKodu"].ToString());
		static decimal DovizKuruSec_5(DataRow x) => (decimal)x["SatirDovizKuru"];
		static bool BosOlmayan_3(string x) => !string.IsNullOrEmpty(x.Trim());
		/// <summary>
		/// This is a null-safe form of the VAT check that works on a subtotal instead of a line, so
		/// subtotals without a category or scheme are skipped rather than throwing.
		/// </summary>
		static bool KdvAltToplami_1(TaxSubtotal x) => x.TaxCategory != null && x.TaxCategory.TaxScheme != null && x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu;
		/// <summary>
		/// Pairs with VergiTutariSec_* to skip subtotals whose TaxAmount is null before
		/// dereferencing Value.
		/// </summary>
		static bool VergiTutariVar_1(TaxSubtotal x) => !(x.TaxAmount == null);
		static decimal VergiTutariSec_3(TaxSubtotal x) => x.TaxAmount.Value;
		static decimal IskontoTutari1Sec_3(DataRow x) => (decimal)x["FaturaAltiIskontoTutari1"];
		static decimal IskontoTutari2Sec_3(DataRow x) => (decimal)x["FaturaAltiIskontoTutari2"];
		static decimal IskontoTutari3Sec_3(DataRow x) => (decimal)x["FaturaAltiIskontoTutari3"];
		static decimal IskontoTutari4Sec_3(DataRow x) => (decimal)x["FaturaAltiIskontoTutari4"];
		static decimal IskontoTutari5Sec_3(DataRow x) => (decimal)x["FaturaAltiIskontoTutari5"];
		static decimal IskontoTutari6Sec_3(DataRow x) => (decimal)x["FaturaAltiIskontoTutari6"];
		static decimal VergiTutariSec_4(TaxSubtotal x) => x.TaxAmount.Value;
		static string OtvKoduSec_3(OtvVergiTipleri x) => x.kodu;
		/// <summary>
		/// Same null-total screen as VergiToplamiVar_*, for credit-note lines.
		/// </summary>
		static bool IadeVergiToplamiVar_1(CreditNoteLine x) => !(x.TaxTotal == null);
		static bool IadeVergiToplamiVar_2(CreditNoteLine x) => !(x.TaxTotal == null);
		static bool Tevkifat9015_7(TaxSubtotal x) => TevkifatTipleri.tevkifat9015.kodu == x.TaxCategory.TaxScheme.TaxTypeCode;
		static bool TevkifatKodu_7(TaxSubtotal x) => GenelMethodlar.tevkifatKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode);
		static bool Tevkifat9015_8(TaxSubtotal x) => TevkifatTipleri.tevkifat9015.kodu == x.TaxCategory.TaxScheme.TaxTypeCode;
		static bool TevkifatKodu_8(TaxSubtotal x) => GenelMethodlar.tevkifatKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode);
		static decimal TutarSec_3(Tuple<string, decimal> x) => x.Item2;
		static bool Tevkifat9015_9(TaxSubtotal x) => TevkifatTipleri.tevkifat9015.kodu == x.TaxCategory.TaxScheme.TaxTypeCode;
		static bool TevkifatKodu_9(TaxSubtotal x) => GenelMethodlar.tevkifatKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode);
		static bool KdvAltToplami_2(TaxSubtotal x) => x.TaxCategory != null && x.TaxCategory.TaxScheme != null && x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu;
		static bool VergiTutariVar_2(TaxSubtotal x) => !(x.TaxAmount == null);
		static decimal VergiTutariSec_5(TaxSubtotal x) => x.TaxAmount.Value;
		static bool DovizliSatir_3(DataRow x) => (decimal)x["SatirDovizKuru"] > new decimal(1);
		static decimal DovizKuruSec_6(DataRow x) => (decimal)x["SatirDovizKuru"];
		static bool IstisnaKoduVar_3(DataRow x) => !string.IsNullOrEmpty(x["VergiIstisnaMuafiyetKodu"].ToString());
		/// <summary>
		/// Matches the tax type whose code is the literal "701".
		/// </summary>
		static bool VergiKodu701(VergiTipleri x) => x.kodu == "701";
		static decimal DovizKuruSec_7(DataRow x) => (decimal)x["SatirDovizKuru"];
		/// <summary>
		/// Reads the tax amount from the vergi type instead of the UBL TaxSubtotal.
		/// </summary>
		static decimal VergiTutariAl_1(vergi x) => x.vergiTutari;
		static decimal VergiTutariAl_2(vergi x) => x.vergiTutari;
		static string OtvKoduSec_4(OtvVergiTipleri x) => x.kodu;
		/// <summary>
		/// Must pass before TevkifatVar_* is called, since those dereference vergiBilgisi directly.
		/// </summary>
		static bool VergiBilgisiVar_1(malHizmet x) => !(x.vergiBilgisi == null);
		static bool VergiBilgisiVar_2(malHizmet x) => !(x.vergiBilgisi == null);
		/// <summary>
		/// True only for a non-null withholding list with at least one entry.
		/// </summary>
		static bool TevkifatVar_1(malHizmet x) => x.vergiBilgisi.tevkifatlar != null && x.vergiBilgisi.tevkifatlar.Count > 0;
		static bool TevkifatKoduGecerli_1(tevkifat x) => GenelMethodlar.tevkifatKodlari.Contains(x.tevkifatKodu);
		static decimal TutarSec_4(Tuple<string, decimal> x) => x.Item2;
		static bool TevkifatVar_2(malHizmet x) => x.vergiBilgisi.tevkifatlar != null && x.vergiBilgisi.tevkifatlar.Count > 0;
		static bool TevkifatKoduGecerli_2(tevkifat x) => GenelMethodlar.tevkifatKodlari.Contains(x.tevkifatKodu);
		static bool BosOlmayan_4(string x) => !string.IsNullOrEmpty(x.Trim());
		static bool VknTcknKimligi_2(PartyIdentification x) => x.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || x.ID.SchemeId == SchemeIdTipleri.TCKN.ToString();
		/// <summary>
		/// Matches the marker anywhere in the string, while the GonderimSekliIleBaslayan_* members
		/// require it at the start.
		/// </summary>
		static bool GonderimSekliIceren(string x) => x.Contains("Gönderim Şekli:");
		/// <summary>
		/// The filename is lowercased, so ".XSLT" also matches. This throws when the attachment,
		/// its binary object or its filename is null.
		/// </summary>
		static bool XsltEki(DocumentReference x) => x.Attachment.EmbeddedDocumentBinaryObject.Filename.ToLower().Contains(".xslt");
		static bool VknTcknKimligi_3(PartyIdentification x) => x.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || x.ID.SchemeId == SchemeIdTipleri.TCKN.ToString();
		static bool GonderimSekliIleBaslayan_1(string x) => x.StartsWith("Gönderim Şekli:");
		static bool VknTcknKimligi_4(PartyIdentification x) => x.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || x.ID.SchemeId == SchemeIdTipleri.TCKN.ToString();
		static bool GonderimSekliIleBaslayan_2(string x) => x.StartsWith("Gönderim Şekli:");
		static bool VknTcknKimligi_5(PartyIdentification x) => x.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || x.ID.SchemeId == SchemeIdTipleri.TCKN.ToString();

		/// <summary>
		/// Picks the connection setting whose name is exactly "eBelge_Sorgusu", with case
		/// mattering.
		/// </summary>
		static bool EBelgeSorgusuAyari(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "eBelge_Sorgusu";

		/// <summary>
		/// The join keys on this and the next line are typed object, so a match depends on Equals
		/// of the runtime values. A DBNull cell never equals a string key.
		/// </summary>
		static object IrsaliyeNumarasiAnahtari(DataRow R1) => R1["IrsaliyeNumarasi"];
		static object ErpIrsaliyeNumarasiAnahtari(eF_Gonderilen_Irsaliyeler R2) => R2.Erp_Irsaliye_Numarasi;
		/// <summary>
		/// The result selector of that join keeps the DataRow and drops the matched sent-waybill
		/// record.
		/// </summary>
		static DataRow IrsaliyeSatiriSec(DataRow R1, eF_Gonderilen_Irsaliyeler R2) => R1;

		/// <summary>
		/// The cell is cast directly to string, so a DBNull waybill number throws here instead of
		/// forming a group.
		/// </summary>
		static IrsaliyeNumarasiAnahtari<string> IrsaliyeGrubuOlustur(DataRow c) => new IrsaliyeNumarasiAnahtari<string>((string)c["IrsaliyeNumarasi"]);
		static string GrupIrsaliyeNumarasi(IGrouping<IrsaliyeNumarasiAnahtari<string>, DataRow> c) => c.Key.IrsaliyeNumarasi;

		/// <summary>
		/// Both ends are inclusive, and the file's last-write time is read once for each
		/// comparison.
		/// </summary>
		private bool TarihAraligindaMi(string x) => File.GetLastWriteTime(x) >= baslangicZamani && File.GetLastWriteTime(x) <= bitisZamani;
		/// <summary>
		/// For example, "C:\out\FTR001.xml" gives "FTR001", so files can be compared by bare name.
		/// </summary>
		static string DosyaAdiSec(string R1) => Path.GetFileNameWithoutExtension(R1);
		/// <summary>
		/// These identity and keep-left selectors let plain strings take part in a join, with the
		/// first value kept as the result.
		/// </summary>
		static string AyniDeger(string R2) => R2;
		static string IlkDegerSec(string R1, string R2) => R1;

		/// <summary>
		/// Unlike VergiTutariSec_*, a missing TaxAmount gives 0 instead of throwing, so it can be
		/// summed over incomplete subtotals.
		/// </summary>
		static decimal VergiTutariVeyaSifir(TaxSubtotal x) => x.TaxAmount != null ? x.TaxAmount.Value : 0;
		/// <summary>
		/// This is a composite key of tax id and customer code. ToString turns DBNull into "", so
		/// rows missing either value all share the same empty part.
		/// </summary>
		static VknTcknMusteriKoduAnahtari<string, string> MusteriAnahtariOlustur(DataRow x) => new VknTcknMusteriKoduAnahtari<string, string>(x["VknTckn"].ToString(), x["MusteriKodu"].ToString());
		static string VknTcknSec(DataRow x) => x["VknTckn"].ToString();
		static string KayitliVknTcknSec_1(eF_eFatura_Kayitli_Kullanicilar x) => x.Vkn_Tckn;
		/// <summary>
		/// Keeps only groups of registered users that share a Vkn_Tckn with more than one record.
		/// </summary>
		static bool TekrarlananGrup(IGrouping<string, eF_eFatura_Kayitli_Kullanicilar> x) => x.Count() > 1;
		static string GrupAnahtari(IGrouping<string, eF_eFatura_Kayitli_Kullanicilar> x) => x.Key;
		/// <summary>
		/// This and the next line are the join keys between registered users and document rows.
		/// Both are object-typed, so a DBNull VknTckn cell matches nothing.
		/// </summary>
		static object KayitliVknTcknAnahtari(eF_eFatura_Kayitli_Kullanicilar R1) => R1.Vkn_Tckn;
		static object BelgeVknTcknAnahtari(DataRow R2) => R2["VknTckn"];
		/// <summary>
		/// The joined document row is not used; the record keeps only the registered user's id,
		/// tag, optional tag creation date and registration date.
		/// </summary>
		static MukellefEtiketKaydi<string, string, DateTime?, DateTime> EtiketBilgisiOlustur(eF_eFatura_Kayitli_Kullanicilar R1, DataRow R2) => new MukellefEtiketKaydi<string, string, DateTime?, DateTime>(R1.Vkn_Tckn, R1.Etiket, R1.Etiket_Olusturulma_Tarihi, R1.Kayit_Tarihi);
		static string KayitliVknTcknSec_2(eF_eFatura_Kayitli_Kullanicilar x) => x.Vkn_Tckn;
		static bool TurkiyeMi(Ulke x) => x.kodu == "TR";

		/// <summary>
		/// Keeps one document row so its methods can act as predicates against it.
		/// AyniFaturaNumarasi casts both cells to string, so DBNull on either side throws.
		/// </summary>
		private sealed class BelgeKapsami {
			public DataRow belge;
			internal bool AyniFaturaNumarasi(DataRow c) => (string)c["FaturaNumarasi"] == (string)belge["FaturaNumarasi"];
			internal bool AyniEtiket(string x) => x == belge["Etiket"].ToString();
		}

		/// <summary>
		/// FaturaTipiEslesir trims the row's invoice type before comparing it with the enum's
		/// Adi(), while OzelMatrahEslesir compares the special-base code untrimmed.
		/// </summary>
		private sealed class FaturaKapsami {
			public DataRow fatura;
			public List<DataRow> faturaDetaylari;
			internal bool FaturaTipiEslesir(FaturaTipleri ITC) => ITC.Adi() == fatura["FaturaTipi"].ToString().Trim();
			internal bool OzelMatrahEslesir(OzelMatrahKodlari x) => x.kodu == fatura["OzelMatrahKodu"].ToString();
		}

		/// <summary>
		/// Plain data that ties a customer's tax id, code and waybill numbers to the invoice scope
		/// it came from.
		/// </summary>
		private sealed class MusteriKapsami {
			public FaturaKapsami faturaKapsami;
			public List<string> detayIrsaliyeNumaralari;
			public string vknTckn;
			public string musteriKodu;
		}

		/// <summary>
		/// i is a field read at each call, so the predicates compare against the current index.
		/// That index must lie inside detayIrsaliyeNumaralari, or an ArgumentOutOfRangeException
		/// follows. The two methods have the same body.
		/// </summary>
		private sealed class IrsaliyeKapsami {
			public MusteriKapsami musteriKapsami;
			public FaturaKapsami faturaKapsami;
			public int i;
			internal bool IrsaliyeEslesir(DataRow x) => x["IrsaliyeNumarasi"].ToString() == musteriKapsami.detayIrsaliyeNumaralari[i];
			internal bool IrsaliyeEslesir2(DataRow x) => x["IrsaliyeNumarasi"].ToString() == musteriKapsami.detayIrsaliyeNumaralari[i];
		}

		/// <summary>
		/// UzantiEslesir compares a MimeKodlari name with the path's extension, both lowercased and
		/// without the dot. For example, "scan.PDF" gives "pdf". A path with no extension gives ""
		/// and matches no member name.
		/// </summary>
		private sealed class BelgeYoluKapsami {
			public MusteriKapsami musteriKapsami;
			public FaturaKapsami faturaKapsami;
			public string belgeYolu;
			internal bool UzantiEslesir(MimeKodlari x) => x.ToString().ToLower() == Path.GetExtension(belgeYolu).Replace(".", "").ToLower();
		}

		private sealed partial class DetayKapsami {
			public MusteriKapsami musteriKapsami;
			public FaturaKapsami faturaKapsami;
			public DataRow detay;
		}
	}
}
