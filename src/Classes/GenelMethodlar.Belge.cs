/*
 * Static helpers that document builders use to turn ERP rows into UBL documents. They map ERP unit
 * and currency values through the company's tables, check amounts, dates and party identities,
 * write amounts in Turkish words and draw Code 39 barcodes. The invoice and despatch paths share
 * SeriGetir, which pairs the company's active series for a product and year with the newest
 * passive record already numbered for the same ERP number. The country list is cached in a static
 * field, filled for the session company and read by the export and passenger buyer labels. Some
 * methods open their own Entities context; the series methods use the caller's.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using selveLin.Tools;

namespace selveLin.Classes
{
    /// <summary>
    /// Document helpers: code lists, amounts and dates, series numbers and buyer labels.
    /// </summary>
    public static partial class GenelMethodlar
    {
        #region Kod listeleri
        /// <summary>
        /// These properties hand out the code lists of the code classes. The ones written as
        /// Liste() call it again on every access, so a caller looping over many lines can keep the
        /// result in a local variable.
        /// </summary>
        public static List<VergiTipleri> vergiTipiListesi { get { return VergiTipleri.Liste(); } }
        public static List<OtvVergiTipleri> otvVergiTipiListesi { get { return OtvVergiTipleri.Liste(); } }
        public static List<string> otvVergiKodlari { get { return OtvVergiTipleri.Liste().Select(x => x.kodu).ToList(); } }
        public static List<TevkifatTipleri> tevkifatListesi { get { return TevkifatTipleri.Liste(); } }
        public static List<string> tevkifatKodlari { get { return TevkifatTipleri.listeKodlari; } }
        public static List<string> istisnaKodlari { get { return IstisnaKodlari.istisnaKodlari; } }
        public static List<string> ozelMatrahKodlari { get { return OzelMatrahKodlari.ozelMatrahKodlari; } }
        public static List<string> ihracKayitliKodlari { get { return IhracKayitliKodlari.ihracKayitliKodlari; } }
        public static List<string> gonderilmeSekliIdleri { get { return GonderimSekilleri.gonderilmeSekliIdleri; } }
        public static List<AraciKurumlar> araciKurumlar { get { return AraciKurumlar.Liste(); } }

        /// <summary>
        /// INCOTERMS delivery terms accepted in export invoices.
        /// </summary>
        public static readonly List<string> teslimatKodlari = new List<string> { "CFR", "CIF", "CIP", "CPT", "DAF", "DAP", "DAT", "DDP", "DDU", "DEQ", "DES", "DPU", "EXW", "FAS", "FCA", "FOB" };

        /// <summary>
        /// Expense types of market-hall (HKS) invoices with the code of the VAT that goes with each.
        /// The two withholdings carry no VAT.
        /// </summary>
        public static readonly List<HalTipiFaturaMasrafi> halTipiFaturaMasraflari = new List<HalTipiFaturaMasrafi>
        {
            new HalTipiFaturaMasrafi { kodu = "HKSKOMISYON", adi = "Komisyon", kdvKodu = "HKSKOMISYONKDV" },
            new HalTipiFaturaMasrafi { kodu = "HKSNAVLUN", adi = "Navlun", kdvKodu = "HKSNAVLUNKDV" },
            new HalTipiFaturaMasrafi { kodu = "HKSHAMMALIYE", adi = "Hammaliye", kdvKodu = "HKSHAMMALIYEKDV" },
            new HalTipiFaturaMasrafi { kodu = "HKSNAKLIYE", adi = "Nakliye", kdvKodu = "HKSNAKLIYEKDV" },
            new HalTipiFaturaMasrafi { kodu = "HKSRUSUM", adi = "Rüsum", kdvKodu = "HKSRUSUMKDV" },
            new HalTipiFaturaMasrafi { kodu = "HKSTICBORSA", adi = "Ticaret Borsası", kdvKodu = "HKSTICBORSAKDV" },
            new HalTipiFaturaMasrafi { kodu = "HKSDIGERMASRAFLAR", adi = "Diğer Masraflar", kdvKodu = "HKSDIGERKDV" },
            new HalTipiFaturaMasrafi { kodu = "HKSGVTEVKIFAT", adi = "Gelir Vergisi Tevkifatı", kdvKodu = "" },
            new HalTipiFaturaMasrafi { kodu = "HKSBAGKURTEVKIFAT", adi = "Bağkur Tevkifatı", kdvKodu = "" }
        };

        /// <summary>
        /// Shared by every caller in the process. It stays null until the first read of
        /// ulkeListesi, and it is replaced whenever UlkeListesiniDoldur runs.
        /// </summary>
        static List<Ulke> _ulkeListesi;

        /// <summary>
        /// The session company's country codes, read once from the database and refreshed by
        /// UlkeListesiniDoldur.
        /// </summary>
        public static List<Ulke> ulkeListesi
        {
            get
            {
                // The list is loaded only on the first read. Later reads return the same list,
                // even if the session user's company has changed since, unless UlkeListesiniDoldur
                // is called again.
                if (_ulkeListesi == null)
                {
                    // A short-lived context is opened just for the load, because a property getter
                    // has no caller context to borrow.
                    using (Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString()))
                        UlkeListesiniDoldur(lanraVoEnt);
                }
                return _ulkeListesi;
            }
        }

        /// <summary>
        /// Overwrites the cache with the countries of the session company. Pass an open context;
        /// the method does not dispose it.
        /// </summary>
        public static void UlkeListesiniDoldur(Entities lanraVoEnt)
        {
            // With no session user the filter runs with a null company id.
            int? firmaId = Ayarlar.SessionUser != null ? Ayarlar.SessionUser.Firma_Id : null;
            // ToList runs the query before the projection, so the Ulke objects are built in memory
            // and not inside the database query.
            _ulkeListesi = lanraVoEnt.eF_Firma_Ulke_Kodlari
                .Where(x => x.Firma_Id == firmaId)
                .ToList()
                .Select(x => new Ulke { kodu = x.Ulke_Kodu, adi = x.Ulke_Adi })
                .ToList();
        }

        /// <summary>
        /// Tax types as an Id/Name table for the tax pickers.
        /// </summary>
        public static DataTable VergiListesiniGetir()
        {
            // Columns are named Id and Name so a picker can bind its value and display members to
            // them. Each row shows the code followed by the name, for example "0015 - KDV" for a
            // tax whose code is 0015 and name KDV.
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(string));
            dt.Columns.Add("Name", typeof(string));
            foreach (VergiTipleri vergi in VergiTipleri.Liste())
                dt.Rows.Add(vergi.kodu, vergi.kodu + " - " + vergi.adi);
            return dt;
        }

        /// <summary>
        /// The UBL unit code the company maps the ERP unit to; the ERP value itself when none.
        /// </summary>
        public static string BirimKodunuGetir(List<eF_Firma_Birim_Kodlari> birimKodlari, string erpBirimi)
        {
            // The ERP value may match either the company's unit name or the unit code, and the
            // comparison ignores case. For example, an ERP value of "adet" finds a row whose
            // Birim_Adi is "ADET" and returns that row's Birim_Kodu. The first match wins when
            // several rows match.
            eF_Firma_Birim_Kodlari birim = birimKodlari.FirstOrDefault(x => string.Equals(x.Birim_Adi, erpBirimi, StringComparison.CurrentCultureIgnoreCase)
                                                                          || string.Equals(x.Birim_Kodu, erpBirimi, StringComparison.CurrentCultureIgnoreCase));
            // An unmapped unit is passed through unchanged, so the document carries the ERP text
            // as its unit code.
            return birim != null ? birim.Birim_Kodu : erpBirimi;
        }

        /// <summary>
        /// The ISO currency code the company maps the ERP currency to; TRY when the ERP leaves it
        /// empty, the ERP value itself when there is no mapping.
        /// </summary>
        public static string DovizKodunuGetir(List<ef_Firma_Doviz_Kodlari> dovizKodlari, string erpDovizi)
        {
            // An empty or null ERP currency is taken to be Turkish lira before the mapping list is
            // consulted.
            if (string.IsNullOrEmpty(erpDovizi))
                return "TRY";
            // Matching works like BirimKodunuGetir: name or code, ignoring case, first match wins.
            ef_Firma_Doviz_Kodlari doviz = dovizKodlari.FirstOrDefault(x => string.Equals(x.Doviz_Adi, erpDovizi, StringComparison.CurrentCultureIgnoreCase)
                                                                          || string.Equals(x.Doviz_Kodu, erpDovizi, StringComparison.CurrentCultureIgnoreCase));
            return doviz != null ? doviz.Doviz_Kodu : erpDovizi;
        }

        /// <summary>
        /// Reads a value from the attribute on an enum member, or default when it has none.
        /// </summary>
        public static TSonuc GetAttributeValue<TAttribute, TSonuc>(this Enum deger, Func<TAttribute, TSonuc> secici) where TAttribute : Attribute
        {
            // GetField finds nothing when the value is not a single named member, for example a
            // combination of flags. In that case the result is default(TSonuc) and the selector is
            // not called.
            System.Reflection.FieldInfo alan = deger.GetType().GetField(deger.ToString());
            // Only attributes declared directly on the member are read (inherit false). The first
            // one of the requested type is used.
            TAttribute attribute = alan == null ? null : alan.GetCustomAttributes(typeof(TAttribute), false).OfType<TAttribute>().FirstOrDefault();
            return attribute == null ? default(TSonuc) : secici(attribute);
        }
        #endregion

        #region Metin, tutar ve tarih
        /// <summary>
        /// At most uzunluk characters; null stays null.
        /// </summary>
        public static string SubString(string metin, int uzunluk)
        {
            // A text that already fits is returned as the same instance, so nothing is allocated
            // for short values.
            if (metin == null || metin.Length <= uzunluk)
                return metin;
            return metin.Substring(0, uzunluk);
        }

        /// <summary>
        /// Turns Turkish letters that an ERP database stored in a Latin-1 code page back into the
        /// Turkish letters.
        /// </summary>
        public static string MSTurkce(string metin, string erpAdi)
        {
            // Null and empty values are returned unchanged, so the Replace calls never run on
            // null.
            if (string.IsNullOrEmpty(metin))
                return metin;
            // Each Latin-1 letter that sits in the code point of a Turkish letter is mapped one to
            // one, for example 'Þ' to 'Ş' and 'ð' to 'ğ'. Other characters are untouched, and
            // erpAdi does not change the result.
            return metin.Replace('Ý', 'İ').Replace('ý', 'ı').Replace('Þ', 'Ş').Replace('þ', 'ş').Replace('Ð', 'Ğ').Replace('ð', 'ğ');
        }

        /// <summary>
        /// UTF-8 text as Base64.
        /// </summary>
        public static string Base64OlarakKodla(string metin)
        {
            // A null text is encoded as an empty string, which gives an empty Base64 result
            // instead of an exception.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(metin ?? ""));
        }

        /// <summary>
        /// At most 15 digits before the point and 2 after it.
        /// </summary>
        public static bool TutariKontrolEt(BaseCurrency tutar)
        {
            // The sign is dropped, so negative amounts follow the same limits as positive ones.
            decimal deger = Math.Abs(tutar.Value);
            // More than two decimals fails. For example, 1234.567 rounds to 1234.57, which differs
            // from the value, so the result is false.
            if (decimal.Round(deger, 2) != deger)
                return false;
            // Counts the digits of the integer part. 999999999999999.99 has 15 digits and passes;
            // 1000000000000000 has 16 and fails.
            return decimal.Truncate(deger).ToString(CultureInfo.InvariantCulture).Length <= 15;
        }

        /// <summary>
        /// Parses a document date (yyyy-MM-dd, or a full date/time); the message names the field
        /// when it does not parse.
        /// </summary>
        public static bool TarihleriKontrolEt(string tarihMetni, string alanAdi, out DateTime tarih, out string hataMesaji)
        {
            // The message is empty on success, so callers can append it without checking the
            // result first.
            hataMesaji = "";
            string[] formatlar = { TarihFormatlari.DateTimeGIBFormatShort, TarihFormatlari.DateTimeGIBFormatLong, "yyyy-MM-dd HH:mm:ss", "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss" };
            // The exact formats are tried first with the invariant culture. Only when none of them
            // fit is a looser parse tried with Turkish culture rules, which accepts day-first
            // dates written in other ways.
            if (DateTime.TryParseExact(tarihMetni, formatlar, CultureInfo.InvariantCulture, DateTimeStyles.None, out tarih)
                || DateTime.TryParse(tarihMetni, new CultureInfo("tr-TR"), DateTimeStyles.None, out tarih))
                return true;
            // The message quotes the rejected text and names the field, for example "[ 31.02.2024
            // ] Fatura tarihi geçerli bir tarih değildir!".
            hataMesaji = "[ " + tarihMetni + " ] " + alanAdi + " geçerli bir tarih değildir!";
            return false;
        }

        /// <summary>
        /// A party needs a 10-digit VKN with a name, or an 11-digit TCKN with a person's first and
        /// family name.
        /// </summary>
        public static bool VknTcknPartyNamePersonSchemeIdKontrolEt(Party party, string tarafAdi, out string hataMesaji)
        {
            hataMesaji = "";
            // Only the first identification whose scheme is VKN or TCKN is checked. Other schemes,
            // such as a PARTYTYPE entry, are skipped.
            PartyIdentification kimlik = party.PartyIdentification == null ? null
                : party.PartyIdentification.FirstOrDefault(x => x.ID != null && (x.ID.SchemeId == "VKN" || x.ID.SchemeId == "TCKN"));
            if (kimlik == null || string.IsNullOrEmpty(kimlik.ID.Id))
            {
                hataMesaji = tarafAdi + " VKN/TCKN bilgisi boş olamaz!";
                return false;
            }
            string no = kimlik.ID.Id;
            // The digit check applies to both schemes. For example, "12345678901" under VKN fails
            // on length, and "1234567890" under TCKN fails as well.
            if (!no.All(char.IsDigit) || (kimlik.ID.SchemeId == "VKN" && no.Length != 10) || (kimlik.ID.SchemeId == "TCKN" && no.Length != 11))
            {
                hataMesaji = "[ " + no + " ] " + tarafAdi + " " + kimlik.ID.SchemeId + " bilgisi hatalıdır! VKN 10, TCKN 11 haneli olmalıdır.";
                return false;
            }
            // A company (VKN) needs a party name, while a person (TCKN) needs first and family
            // names. Each rule checks only the fields that belong to its scheme.
            if (kimlik.ID.SchemeId == "VKN" && (party.PartyName == null || string.IsNullOrEmpty(party.PartyName.Name)))
            {
                hataMesaji = tarafAdi + " unvan bilgisi boş olamaz!";
                return false;
            }
            if (kimlik.ID.SchemeId == "TCKN" && (party.Person == null || string.IsNullOrEmpty(party.Person.FirstName) || string.IsNullOrEmpty(party.Person.FamilyName)))
            {
                hataMesaji = tarafAdi + " adı ve soyadı boş olamaz!";
                return false;
            }
            return true;
        }

        /// <summary>
        /// birler[0] and onlar[0] are empty, so zero digits add no word when they are concatenated.
        /// </summary>
        static readonly string[] birler = { "", "Bir", "İki", "Üç", "Dört", "Beş", "Altı", "Yedi", "Sekiz", "Dokuz" };
        static readonly string[] onlar = { "", "On", "Yirmi", "Otuz", "Kırk", "Elli", "Altmış", "Yetmiş", "Seksen", "Doksan" };
        /// <summary>
        /// One word for each group of three digits, up to trillions. A number with more groups than
        /// this array holds would index past its end.
        /// </summary>
        static readonly string[] binler = { "", "Bin", "Milyon", "Milyar", "Trilyon" };

        /// <summary>
        /// The amount in Turkish words, for example 1250.50 TRY gives "BinİkiYüzElliTL ElliKr".
        /// </summary>
        public static string YaziylaTutar(decimal tutar, string paraBirimi)
        {
            // The sign is dropped and the amount is rounded to kuruş before it is split, so
            // -10.005 is treated as 10.01 under the midpoint rounding that Math.Round uses by
            // default.
            tutar = Math.Round(Math.Abs(tutar), 2);
            long tamKisim = (long)decimal.Truncate(tutar);
            // Yields 0 to 99. For example, 1250.50 gives tamKisim 1250 and kesirKisim 50.
            int kesirKisim = (int)((tutar - tamKisim) * 100);
            // An empty currency, TRY or TL gets the TL/Kr suffixes. Any other code gets its own
            // code after the whole part and "Cent" after the fraction.
            bool tl = string.IsNullOrEmpty(paraBirimi) || paraBirimi == "TRY" || paraBirimi == "TL";
            // A whole part of zero is written as "Sıfır", because SayiyiYaziyaCevir returns an
            // empty string for 0.
            string sonuc = (tamKisim == 0 ? "Sıfır" : SayiyiYaziyaCevir(tamKisim)) + (tl ? "TL" : paraBirimi);
            // The fraction is omitted when it is zero, so 100.00 TRY gives "YüzTL".
            if (kesirKisim > 0)
                sonuc += " " + SayiyiYaziyaCevir(kesirKisim) + (tl ? "Kr" : "Cent");
            return sonuc;
        }

        /// <summary>
        /// Builds the words from the lowest group of three digits upward, prefixing each group with
        /// its scale word. Groups equal to zero add nothing, so 1000005 gives "BirMilyonBeş".
        /// </summary>
        static string SayiyiYaziyaCevir(long sayi)
        {
            string sonuc = "";
            int grup = 0;
            while (sayi > 0)
            {
                // For 1250, the first pass takes 250, which gives "İkiYüzElli". The second pass
                // takes 1 with grup 1, which gives "Bin".
                int ucHane = (int)(sayi % 1000);
                if (ucHane > 0)
                {
                    string yazi = "";
                    int yuz = ucHane / 100;
                    if (yuz > 0)
                        yazi += (yuz > 1 ? birler[yuz] : "") + "Yüz";
                    yazi += onlar[(ucHane / 10) % 10] + birler[ucHane % 10];
                    // Turkish says "Bin" and not "BirBin" for exactly one thousand in a group. The
                    // digit word is dropped only there; millions and above keep "Bir".
                    if (grup == 1 && ucHane == 1)
                        yazi = "";
                    sonuc = yazi + binler[grup] + sonuc;
                }
                sayi /= 1000;
                grup++;
            }
            return sonuc;
        }

        /// <summary>
        /// Each character's position in this string is the index of its bar pattern in
        /// code39Desenler, so the two tables must stay in the same order.
        /// </summary>
        static readonly string code39Karakterler = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%*";
        /// <summary>
        /// Nine elements for each character, alternating bar and space and starting with a bar; 'w'
        /// marks a wide element and 'n' a narrow one.
        /// </summary>
        static readonly string[] code39Desenler =
        {
            "nnnwwnwnn", "wnnwnnnnw", "nnwwnnnnw", "wnwwnnnnn", "nnnwwnnnw", "wnnwwnnnn", "nnwwwnnnn", "nnnwnnwnw", "wnnwnnwnn", "nnwwnnwnn",
            "wnnnnwnnw", "nnwnnwnnw", "wnwnnwnnn", "nnnnwwnnw", "wnnnwwnnn", "nnwnwwnnn", "nnnnnwwnw", "wnnnnwwnn", "nnwnnwwnn", "nnnnwwwnn",
            "wnnnnnnww", "nnwnnnnww", "wnwnnnnwn", "nnnnwnnww", "wnnnwnnwn", "nnwnwnnwn", "nnnnnnwww", "wnnnnnwwn", "nnwnnnwwn", "nnnnwnwwn",
            "wwnnnnnnw", "nwwnnnnnw", "wwwnnnnnn", "nwnnwnnnw", "wwnnwnnnn", "nwwnwnnnn", "nwnnnnwnw", "wwnnnnwnn", "nwwnnnwnn", "nwnwnwnnn",
            "nwnwnnnwn", "nwnnnwnwn", "nnnwnwnwn", "nwnnwnwnn"
        };

        /// <summary>
        /// A Code 39 barcode of the value as a Base64 PNG, for the #Barcode_field# places of a
        /// design. Characters Code 39 cannot show are left out.
        /// </summary>
        public static string BarkodOlustur(string deger)
        {
            // The value is upper-cased first, and any character outside the set is dropped. A '*'
            // in the value is also removed because it is reserved for the start and stop marks
            // added around the text.
            string metin = "*" + new string((deger ?? "").ToUpperInvariant().Where(x => x != '*' && code39Karakterler.IndexOf(x) >= 0).ToArray()) + "*";
            // Pixel sizes: a narrow element is 2, a wide one 5, and the image is 60 high.
            const int dar = 2, genis = 5, yukseklik = 60;
            // Each character takes 6 narrow and 3 wide elements plus one narrow gap, which is 29
            // px. For example, "AB" becomes "*AB*", so 4 × 29 + 20 = 136 px, where the 20 is a 10
            // px margin on each side.
            int genislik = metin.Length * (6 * dar + 3 * genis + dar) + 20;
            using (Bitmap resim = new Bitmap(genislik, yukseklik))
            using (Graphics g = Graphics.FromImage(resim))
            {
                g.Clear(Color.White);
                int x = 10;
                foreach (char karakter in metin)
                {
                    // Every character of metin is in code39Karakterler after the filter above, so
                    // IndexOf never returns -1 here.
                    string desen = code39Desenler[code39Karakterler.IndexOf(karakter)];
                    for (int i = 0; i < desen.Length; i++)
                    {
                        int w = desen[i] == 'w' ? genis : dar;
                        // Even positions are bars and are filled black. Odd positions are spaces
                        // and only advance x over the white background.
                        if (i % 2 == 0)
                            g.FillRectangle(Brushes.Black, x, 0, w, yukseklik);
                        x += w;
                    }
                    // A narrow white gap separates characters, which matches the extra dar counted
                    // in the width.
                    x += dar;
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    resim.Save(ms, ImageFormat.Png);
                    // The PNG bytes are read before the bitmap and graphics are disposed.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }
        #endregion

        #region Mükellef bilgileri
        /// <summary>
        /// 1 when the tax number is in the registered e-invoice user list, otherwise 0.
        /// </summary>
        public static int eFaturaMukellefiMi(string vknTckn)
        {
            using (Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString()))
            {
                // Only an exact match of the number string counts; leading zeros or spaces make it
                // a different number.
                return lanraVoEnt.eF_eFatura_Kayitli_Kullanicilar.Any(x => x.Vkn_Tckn == vknTckn) ? 1 : 0;
            }
        }

        /// <summary>
        /// The earliest registration date of the tax number in the registered e-invoice user list;
        /// DateTime.MaxValue when it is not registered.
        /// </summary>
        public static DateTime eFaturaMukellefKayitTarihiGetir(string vknTckn)
        {
            using (Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString()))
            {
                List<eF_eFatura_Kayitli_Kullanicilar> kayitlar = lanraVoEnt.eF_eFatura_Kayitli_Kullanicilar.Where(x => x.Vkn_Tckn == vknTckn).ToList();
                // Several records can exist for one number, for example one per label. The
                // earliest date is returned. MaxValue for an unregistered number makes any date
                // comparison treat it as not yet registered.
                return kayitlar.Count == 0 ? DateTime.MaxValue : kayitlar.Min(x => x.Kayit_Tarihi);
            }
        }

        /// <summary>
        /// "PK:label1;PK:label2|userType" for the tax number: its (postbox) labels in the registered user list and
        /// its user type ("Özel" or "Kamu"). "|" when it is not registered.
        /// </summary>
        public static string eFaturaMukellefEtiketleriKullaniciTipi(string vknTckn)
        {
            using (Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString()))
            {
                List<eF_eFatura_Kayitli_Kullanicilar> kayitlar = lanraVoEnt.eF_eFatura_Kayitli_Kullanicilar.Where(x => x.Vkn_Tckn == vknTckn).ToList();
                // For two records with labels a and b and user type Özel, the result is
                // "PK:a;PK:b|Özel".
                string etiketler = string.Join(";", kayitlar.Select(x => "PK:" + x.Etiket));
                // The first non-empty user type is used. When none exists the value is null, and
                // the concatenation leaves the part after "|" empty.
                string kullaniciTipi = kayitlar.Select(x => x.Kullanici_Tipi).FirstOrDefault(x => !string.IsNullOrEmpty(x));
                return etiketler + "|" + kullaniciTipi;
            }
        }
        #endregion

        #region Seri ve pasif belgeler
        /// <summary>
        /// For a document to number: a passive record already numbered for the same ERP number
        /// (its number is reused), and the company's active series for the product and the
        /// document's year. A document dated before today looks for a back-dated series that covers
        /// that many days first.
        /// </summary>
        static Tuple<eF_Urun_Serileri, eF_Gonderilen_Faturalar> FaturaSeriVeyaPasifFaturaGetir(Entities lanraVoEnt, DataRow belge, DateTime tarih, int urunId)
        {
            // A session user must exist, because it is dereferenced here. A null company id is
            // read as 0.
            int firmaId = Ayarlar.SessionUser.Firma_Id ?? 0;
            string erpNumarasi = belge["FaturaNumarasi"].ToString();
            // A record with Durum_Kodu 2 that already holds a document number for the same ERP
            // number lets that number be reused. When several match, the newest by Id wins.
            eF_Gonderilen_Faturalar pasif = lanraVoEnt.eF_Gonderilen_Faturalar
                .Where(x => x.Firma_Id == firmaId && x.Urun_Id == urunId && x.Erp_Fatura_Numarasi == erpNumarasi && x.Durum_Kodu == 2 && x.Fatura_Numarasi != null)
                .OrderByDescending(x => x.Id)
                .FirstOrDefault();
            return new Tuple<eF_Urun_Serileri, eF_Gonderilen_Faturalar>(SeriGetir(lanraVoEnt, belge, tarih, urunId), pasif);
        }

        static eF_Urun_Serileri SeriGetir(Entities lanraVoEnt, DataRow belge, DateTime tarih, int urunId)
        {
            // The series is looked up by the document's year, not the current year, so a document
            // dated in a new year needs a series for that year.
            int firmaId = Ayarlar.SessionUser.Firma_Id ?? 0;
            int yil = tarih.Year;
            List<eF_Urun_Serileri> seriler = lanraVoEnt.eF_Urun_Serileri
                .Where(x => x.Firma_Id == firmaId && x.Urun_Id == urunId && x.Yil == yil && x.Durum_Kodu == (int)DurumKodu.Aktif)
                .ToList();
            // Without a VknTckn column the buyer number is empty. Series limited to a list of
            // numbers then match only if their list contains an empty entry.
            string vknTckn = belge.Table.Columns.Contains("VknTckn") ? belge["VknTckn"].ToString() : "";
            // Vkn_Tckn holds a comma-separated list of buyer numbers. A series with an empty list
            // serves every buyer.
            seriler = seriler.Where(x => string.IsNullOrEmpty(x.Vkn_Tckn) || x.Vkn_Tckn.Split(',').Contains(vknTckn)).ToList();
            // Days between the database date and the document date. A future-dated document gives
            // a negative number and skips the back-dated search.
            int gecenGun = (VeritabaniTarihiniGetir().Date - tarih.Date).Days;
            if (gecenGun > 0)
            {
                // The smallest back-dated series that still covers the gap is taken. For example,
                // with a gap of 3 days, series covering 5 and 30 days both qualify and the 5-day
                // one is returned.
                eF_Urun_Serileri gecmiseDonuk = seriler
                    .Where(x => x.Gecmise_Donuk_Faturalar_Icin_Mi == 1 && x.Gecmise_Donuk_Gun_Sayisi >= gecenGun)
                    .OrderBy(x => x.Gecmise_Donuk_Gun_Sayisi)
                    .FirstOrDefault();
                if (gecmiseDonuk != null)
                    return gecmiseDonuk;
            }
            // Otherwise, back-dated series are excluded, and a series limited to this buyer's
            // number is preferred over a general one. Null means no usable series exists.
            return seriler.OrderByDescending(x => string.IsNullOrEmpty(x.Vkn_Tckn) ? 0 : 1)
                          .FirstOrDefault(x => x.Gecmise_Donuk_Faturalar_Icin_Mi != 1);
        }

        public static Tuple<eF_Urun_Serileri, eF_Gonderilen_Faturalar> eFaturaSeriVeyaPasifFaturaGetir(Entities lanraVoEnt, DataRow belge, DateTime tarih)
        {
            return FaturaSeriVeyaPasifFaturaGetir(lanraVoEnt, belge, tarih, (int)UrunTipleri.eFatura);
        }

        public static Tuple<eF_Urun_Serileri, eF_Gonderilen_Faturalar> eArsivFaturaSeriVeyaPasifFaturaGetir(Entities lanraVoEnt, DataRow belge, DateTime tarih)
        {
            return FaturaSeriVeyaPasifFaturaGetir(lanraVoEnt, belge, tarih, (int)UrunTipleri.eArsiv);
        }

        public static Tuple<eF_Urun_Serileri, eF_Gonderilen_Faturalar> eMMFaturaSeriVeyaPasifFaturaGetir(Entities lanraVoEnt, DataRow belge, DateTime tarih)
        {
            return FaturaSeriVeyaPasifFaturaGetir(lanraVoEnt, belge, tarih, (int)UrunTipleri.eMM);
        }

        public static Tuple<eF_Urun_Serileri, eF_Gonderilen_Faturalar> eSMMFaturaSeriVeyaPasifFaturaGetir(Entities lanraVoEnt, DataRow belge, DateTime tarih)
        {
            return FaturaSeriVeyaPasifFaturaGetir(lanraVoEnt, belge, tarih, (int)UrunTipleri.eSMM);
        }

        public static Tuple<eF_Urun_Serileri, eF_Gonderilen_Irsaliyeler> eIrsaliyeSeriVeyaPasifIrsaliyeGetir(Entities lanraVoEnt, DataRow belge, DateTime tarih)
        {
            int firmaId = Ayarlar.SessionUser.Firma_Id ?? 0;
            // Despatch numbers come from the IrsaliyeNumarasi column. Unlike invoices, this
            // passive lookup does not filter by product.
            string erpNumarasi = belge["IrsaliyeNumarasi"].ToString();
            eF_Gonderilen_Irsaliyeler pasif = lanraVoEnt.eF_Gonderilen_Irsaliyeler
                .Where(x => x.Firma_Id == firmaId && x.Erp_Irsaliye_Numarasi == erpNumarasi && x.Durum_Kodu == 2 && x.Irsaliye_Numarasi != null)
                .OrderByDescending(x => x.Id)
                .FirstOrDefault();
            return new Tuple<eF_Urun_Serileri, eF_Gonderilen_Irsaliyeler>(SeriGetir(lanraVoEnt, belge, tarih, (int)UrunTipleri.eIrsaliye), pasif);
        }
        #endregion

        #region Etiketler
        /// <summary>
        /// The real buyer of an export (PARTYTYPE EXPORT) or passenger (PARTYTYPE TAXFREE) invoice,
        /// from the invoice row; a passenger is also given as a person with nationality.
        /// </summary>
        public static CustomerParty IhracatVeyaYolcuBeraberAliciEtiketiniOlustur(DataRow fatura, eF_Firma_Musterileri musteri, string faturaProfili)
        {
            // The profile is compared with the enum member's name, so the profile string must
            // match that name exactly.
            bool yolcuBeraber = faturaProfili == eFaturaSenaryolari.YOLCUBERABERFATURA.ToString();
            string musteriAdi = SatirDegeri(fatura, "MusteriAdi").Trim();
            string ulkeAdi = SatirDegeri(fatura, "Ulke");
            // The country is looked up by its name in the cached list. An unknown name leaves
            // IdentificationCode null but keeps the name.
            Ulke ulke = ulkeListesi.FirstOrDefault(x => x.adi == ulkeAdi);

            Party party = new Party
            {
                PartyIdentification = new List<PartyIdentification>
                {
                    new PartyIdentification { ID = new CombineId { Id = yolcuBeraber ? "TAXFREE" : "EXPORT", SchemeId = "PARTYTYPE" } }
                },
                PartyName = new PartyName { Name = musteriAdi },
                PostalAddress = new Address
                {
                    StreetName = SatirDegeri(fatura, "CaddeSokak"),
                    CitySubdivisionName = SatirDegeri(fatura, "MahalleSemtIlce"),
                    CityName = SatirDegeri(fatura, "Sehir"),
                    Country = new Country { Name = ulkeAdi, IdentificationCode = ulke != null ? ulke.kodu : null }
                }
            };
            if (yolcuBeraber)
            {
                // The name is split at its last space. "A B C" gives first name "A B" and family
                // name "C". A name with no space becomes the first name alone, with an empty
                // family name.
                int bosluk = musteriAdi.LastIndexOf(' ');
                string uyrukAdi = SatirDegeri(fatura, "Uyruk");
                // If the nationality name is not in the list, the raw text is used as
                // NationalityID.
                Ulke uyruk = ulkeListesi.FirstOrDefault(x => x.adi == uyrukAdi);
                party.Person = new Person
                {
                    FirstName = bosluk > 0 ? musteriAdi.Substring(0, bosluk) : musteriAdi,
                    FamilyName = bosluk > 0 ? musteriAdi.Substring(bosluk + 1) : "",
                    NationalityID = uyruk != null ? uyruk.kodu : uyrukAdi
                };
            }
            return new CustomerParty { Party = party };
        }

        /// <summary>
        /// The tax-free intermediary of a passenger invoice: its VKN (packed into BankaAdi after
        /// "#AraciKurumVknTckn#") and its e-invoice label from the registered user list.
        /// </summary>
        public static Party YolcuBeraberAraciKurumEtiketiniOlustur(DataRow fatura)
        {
            string bankaAdi = SatirDegeri(fatura, "BankaAdi");
            // The intermediary's VKN is carried inside BankaAdi. For example,
            // "x#AraciKurumVknTckn#1234567890#OdemeNotu#note" gives 1234567890. Without the
            // marker, vkn is empty.
            string[] parcalar = bankaAdi.Split(new[] { "#AraciKurumVknTckn#" }, StringSplitOptions.None);
            string vkn = parcalar.Length > 1 ? parcalar[1].Split(new[] { "#OdemeNotu#" }, StringSplitOptions.None)[0] : "";
            AraciKurumlar kurum = AraciKurumlar.Liste().FirstOrDefault(x => x.Id == vkn);
            string etiket;
            using (Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString()))
            {
                // The first label found for the VKN is used. It is null when the VKN is not
                // registered, and the identification is still added with that null id.
                etiket = lanraVoEnt.eF_eFatura_Kayitli_Kullanicilar.Where(x => x.Vkn_Tckn == vkn).Select(x => x.Etiket).FirstOrDefault();
            }
            return new Party
            {
                PartyIdentification = new List<PartyIdentification>
                {
                    new PartyIdentification { ID = new CombineId { Id = vkn, SchemeId = SchemeIdTipleri.ARACIKURUMVKN.ToString() } },
                    new PartyIdentification { ID = new CombineId { Id = etiket, SchemeId = SchemeIdTipleri.ARACIKURUMETIKET.ToString() } }
                },
                PartyName = new PartyName { Name = kurum != null ? kurum.name : null }
            };
        }

        /// <summary>
        /// SGK invoices carry the insurer's holder code, holder name and file number as
        /// additional document references.
        /// </summary>
        public static void SgkEtiketleriniAyarla(Invoice model, DataRow fatura)
        {
            // Creates the list only when absent, so references already on the model are kept.
            if (model.AdditionalDocumentReferences == null)
                model.AdditionalDocumentReferences = new List<DocumentReference>();
            SgkReferansiEkle(model, "MUKELLEF_KODU", SatirDegeri(fatura, "MusteriKodu"));
            SgkReferansiEkle(model, "MUKELLEF_ADI", SatirDegeri(fatura, "MukellefAdi"));
            SgkReferansiEkle(model, "DOSYA_NO", SatirDegeri(fatura, "SgkDosyaNumarasi"));
        }

        static void SgkReferansiEkle(Invoice model, string tip, string deger)
        {
            // Empty row values add no reference, so missing SGK fields leave no blank entries.
            if (string.IsNullOrEmpty(deger))
                return;
            model.AdditionalDocumentReferences.Add(new DocumentReference
            {
                ID = new CombineId { Id = deger },
                IssueDate = model.IssueDate,
                DocumentTypeCode = tip
            });
        }

        static string SatirDegeri(DataRow satir, string kolon)
        {
            // A missing column and a database null both give an empty string, so callers can Trim
            // or compare the value without null checks.
            return satir.Table.Columns.Contains(kolon) && satir[kolon] != DBNull.Value ? satir[kolon].ToString() : "";
        }
        #endregion
    }

    /// <summary>
    /// One expense type of a market-hall invoice.
    /// </summary>
    public class HalTipiFaturaMasrafi
    {
        /// <summary>
        /// Expense code, display name and the code of its VAT line. The VAT code is empty for the
        /// withholding expenses.
        /// </summary>
        public string kodu { get; set; }
        public string adi { get; set; }
        public string kdvKodu { get; set; }
    }
}
