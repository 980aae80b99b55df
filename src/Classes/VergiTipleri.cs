/*
 * Builds an in-memory catalogue of VergiTipleri records, each holding a kodu string, a short name
 * in kisaAdi and a full name in adi, and exposes it through static members. When the type is first
 * touched, the static field initializers create seven standalone instances (borsaTescilUcreti,
 * stopaj0003, kdv0015, oiv4080, meraFonu9040, sgkPrim and kdvMuaf) and then lockSys. After that,
 * the static constructor creates the empty _vergiTipleri list and calls ListeyiOlustur, which
 * appends 397 records and copies their codes into vergiKodlari. Liste hands out that one list
 * object, so every caller shares the same mutable collection. The standalone instances are
 * separate objects from the list entries, so code that relates the two must compare kodu values,
 * not references.
 */
using System.Collections.Generic;
using System.Linq;

namespace selveLin.Classes
{
    /// <summary>
    /// Plain record class with a static registry attached. It is not partial and overrides neither
    /// Equals nor GetHashCode, so two VergiTipleri with identical kodu, kisaAdi and adi are still
    /// unequal under ==, Equals, List.Contains and as dictionary keys. For example,
    /// Liste().Contains(stopaj0003) is false even though the list holds an entry with the same
    /// three strings. Any lookup that must link a standalone instance to a list entry has to match
    /// on kodu.
    /// </summary>
    public class VergiTipleri
    {
        /// <summary>
        /// The identifying code, kept as a string because the values are not uniform numbers: most
        /// are four digits with significant leading zeros ("0001", "0015"), three are three digits
        /// ("701", "702", "703") and one is "SGK_PRIM". Converting to an integer loses information:
        /// int.Parse("0015") gives 15, which cannot be told apart from a hypothetical "015", and
        /// int.Parse("SGK_PRIM") throws FormatException. The setter is public, so any holder of an
        /// entry, including one of the static readonly instances, can overwrite the code for every
        /// other reader.
        /// </summary>
        public string kodu { get; set; }
        /// <summary>
        /// Short display name. It is not unique and is often identical to adi. In the list, "TURİZM
        /// PARA CEZASI" is the kisaAdi of both 9009 and 9309, so a First or Find on kisaAdi returns
        /// the 9009 entry simply because it was added earlier. Some values contain U+00A0 no-break
        /// spaces, one ends in a trailing space ("Ö.İLETİŞİM V "), and casing varies between
        /// entries. An ordinal comparison against text typed with ordinary spaces or different case
        /// will miss those entries.
        /// </summary>
        public string kisaAdi { get; set; }
        /// <summary>
        /// Full name. For most list entries it is the same string as kisaAdi. Where they differ
        /// (0061, 0010, 1047, 4080, 8001 to 8008, 9015, 9021 and a few others), kisaAdi is the
        /// abbreviated form. Nothing in this file reads adi; it is only ever assigned in object
        /// initializers.
        /// </summary>
        public string adi { get; set; }
        /// <summary>
        /// No initializer in this file assigns it, so every list entry and every standalone
        /// instance starts with the bool default, false. Building the list does not filter on it.
        /// Code that marks an entry as deleted changes the shared object, and therefore what every
        /// later Liste() caller sees, but it does not remove the entry from the list or from
        /// vergiKodlari.
        /// </summary>
        public bool isDeleted { get; set; }
        /// <summary>
        /// Read-only view of kodu with a capitalised name, useful where a binding or
        /// reflection-based consumer only looks at get-only properties or expects that casing. It
        /// holds no separate state, so setting kodu changes what Kodu returns immediately.
        /// </summary>
        public string Kodu { get { return kodu; } }
        /// <summary>
        /// Flat copy of every kodu in list order, assigned at the end of ListeyiOlustur. It is a
        /// snapshot: items later added to or removed from the list returned by Liste() are not
        /// reflected here until ListeyiOlustur runs again. The field is public and not readonly, so
        /// other code can replace the whole list or mutate its contents. It is null only before the
        /// static constructor finishes, which outside code cannot observe through normal static
        /// access.
        /// </summary>
        public static List<string> vergiKodlari;

        /// <summary>
        /// Backing store for Liste(), deliberately left without an initializer. The static
        /// constructor assigns it before calling ListeyiOlustur, because Add on a null list would
        /// throw NullReferenceException. Every caller of Liste() receives this exact object, so an
        /// Add, Remove or Sort by one caller is visible to all others, and it leaves vergiKodlari
        /// stale.
        /// </summary>
        private static List<VergiTipleri> _vergiTipleri;

        /// <summary>
        /// Standalone instance, not the list entry with the same code. Its adi is "BORSA TES.ÜC.",
        /// while the list entry added for kodu "8001" carries adi "BORSA TESCİL ÜCRETİ". Code that
        /// shows adi from this field and from a Liste() lookup on "8001" will therefore show
        /// different text for the same code. Because the field is readonly only as a reference, its
        /// properties can still be reassigned.
        /// </summary>
        public static readonly VergiTipleri borsaTescilUcreti = new VergiTipleri()
        {
            kodu = "8001",
            kisaAdi = "BORSA TES.ÜC.",
            adi = "BORSA TES.ÜC."
        };
        /// <summary>
        /// Holds the same three strings as the list entry for "0003", but it is a separate object
        /// built by its own initializer. Reference comparisons against list items fail, and
        /// changing a property here does not change the list entry. Static field initializers run
        /// in textual order before the static constructor body, so this instance exists before
        /// _vergiTipleri is filled.
        /// </summary>
        public static readonly VergiTipleri stopaj0003 = new VergiTipleri()
        {
            kodu = "0003",
            kisaAdi = "GV. STOPAJI",
            adi = "GV. STOPAJI"
        };
        /// <summary>
        /// Shares kodu "0015" with kdvMuaf, which has kisaAdi "KDV" and adi "KDV MUAF", and with
        /// the single "0015" entry in the list, whose names match this field. A lookup by code in
        /// Liste() returns only the list entry. With the example Liste().First(x =&gt; x.kodu ==
        /// kdvMuaf.kodu), the result has kisaAdi "GERÇEK USULDE KATMA DEĞER VERGİSİ", not "KDV".
        /// Code that needs kdvMuaf's names must use the field itself rather than look it up by
        /// code.
        /// </summary>
        public static readonly VergiTipleri kdv0015 = new VergiTipleri()
        {
            kodu = "0015",
            kisaAdi = "GERÇEK USULDE KATMA DEĞER VERGİSİ",
            adi = "GERÇEK USULDE KATMA DEĞER VERGİSİ"
        };
        /// <summary>
        /// Copies the list entry for "4080", including the trailing space in kisaAdi. Comparing
        /// "Ö.İLETİŞİM V" without that space to kisaAdi fails, and calling Trim on one side but not
        /// the other gives a mismatch.
        /// </summary>
        public static readonly VergiTipleri oiv4080 = new VergiTipleri()
        {
            kodu = "4080",
            kisaAdi = "Ö.İLETİŞİM V ",
            adi = "ÖZEL İLETİŞİM VERGİSİ"
        };
        /// <summary>
        /// Text matches the list entry for "9040". The list also holds "9041" and "9341", whose
        /// kisaAdi values start with the same words, so a StartsWith or Contains search on "MERA
        /// FONU" matches three entries, in the order 9040, 9041, 9341.
        /// </summary>
        public static readonly VergiTipleri meraFonu9040 = new VergiTipleri()
        {
            kodu = "9040",
            kisaAdi = "MERA FONU",
            adi = "MERA FONU"
        };
        /// <summary>
        /// The only non-numeric code, both here and as the last entry ListeyiOlustur adds. Any code
        /// that parses kodu as a number, or assumes a fixed length of four, must handle this value
        /// separately. Under ordinal string sorting it goes after every digit-only code, because
        /// 'S' sorts above '9'.
        /// </summary>
        public static readonly VergiTipleri sgkPrim = new VergiTipleri()
        {
            kodu = "SGK_PRIM",
            kisaAdi = "SGK PRİM KESİNTİSİ",
            adi = "SGK PRİM KESİNTİSİ"
        };

        /// <summary>
        /// The VAT entry used as the exemption reason of export-registered (IHRACKAYITLI) documents.
        /// </summary>
        public static readonly VergiTipleri kdvMuaf = new VergiTipleri()
        {
            kodu = "0015",
            kisaAdi = "KDV",
            adi = "KDV MUAF"
        };

        /// <summary>
        /// Returns the live backing list rather than a copy or a read-only wrapper. Callers can
        /// enumerate, search, add or remove, and their changes persist for the rest of the process.
        /// The method never returns null once type initialization has completed, which the runtime
        /// guarantees has happened before this body runs. If the static constructor throws, every
        /// later access to the type raises TypeInitializationException.
        /// </summary>
        public static List<VergiTipleri> Liste()
        {
            // The same object on every call, so Liste() == Liste() is true. The entries come back
            // in insertion order, not sorted by code. A caller that needs sorted or filtered data
            // should project into its own list, for example with OrderBy and ToList, rather than
            // call Sort on the shared list.
            return _vergiTipleri;
        }
        /// <summary>
        /// Static field initializers run in textual order before the static constructor body, so
        /// this object already exists when the constructor takes the lock. Moving the lock into a
        /// field initializer placed above this line would find it still null, and lock(null) throws
        /// ArgumentNullException.
        /// </summary>
        static readonly object lockSys = new object();
        /// <summary>
        /// Because the class declares an explicit static constructor, the runtime runs this
        /// constructor before the first access to any static member or the first instance creation,
        /// and runs it at most once. The seven static instances and lockSys are therefore in place
        /// before the list exists. Outside code calling Liste(), reading vergiKodlari or calling
        /// ListeyiOlustur always finds the list already populated.
        /// </summary>
        static VergiTipleri()
        {
            // Takes the private lockSys monitor around list creation and filling. No other code in
            // this file takes lockSys; in particular ListeyiOlustur does not lock by itself, so an
            // outside call to it is not covered by this lock.
            lock (lockSys)
            {
                // Must come before ListeyiOlustur, which only appends and never creates the list.
                // Starting from an empty list gives exactly 397 entries after the call below.
                _vergiTipleri = new List<VergiTipleri>();

                // Fills the list and, as its last step, assigns vergiKodlari. If any statement
                // inside throws, the type fails to initialize, and every later use of
                // VergiTipleri's static members throws TypeInitializationException.
                ListeyiOlustur();
            }
        }

        /// <summary>
        /// Appends every entry to the current _vergiTipleri and then rebuilds vergiKodlari from the
        /// whole list. Nothing clears the list first. Because the static constructor has already
        /// run one pass before any outside call can reach this method, a call from elsewhere leaves
        /// every code in the list twice, 794 entries in all, and vergiKodlari then has 794 strings
        /// with the duplicates in list order. Lookups with First still return the earlier object of
        /// each pair. The method is public and static and takes no lock of its own.
        /// </summary>
        public static void ListeyiOlustur()
        {
            // Insertion order is the order Liste() and vergiKodlari expose. It does not follow the
            // codes: it begins with the ÖTV group (0071, 9077, 0073 to 0077) and only then
            // continues in mostly ascending order from 0001. The first element of vergiKodlari is
            // therefore "0071", and code that assumes vergiKodlari[0] is the lowest code gets
            // "0071" rather than "0001".
            _vergiTipleri.Add(new VergiTipleri { kodu = "0071", kisaAdi = "ÖTV 1.LİSTE", adi = "ÖTV 1.LİSTE" });
            // The one 9xxx code in the opening group; the ascending run later goes from 9076
            // straight to 9078. This entry's kisaAdi "ÖTV 2.LİSTE" is short while adi is long, so
            // a display using kisaAdi and one using adi will look very different for this code.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9077", kisaAdi = "ÖTV 2.LİSTE", adi = "MOTORLU TAŞIT ARAÇLARINA İLİŞKİN ÖZEL TÜKETİM VERGİSİ (TESCİLE TABİ OLANLAR)" });
            // This is the third entry, so vergiKodlari.IndexOf("0073") is 2. Indexes are positions
            // in this sequence, not values derived from the code.
            _vergiTipleri.Add(new VergiTipleri { kodu = "0073", kisaAdi = "ÖTV 3.LİSTE", adi = "KOLALI GAZOZ, ALKOLLÜ İÇEÇEKLER VE TÜTÜN MAMÜLLERİNE İLİŞKİN ÖZEL TÜKETİM VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0074", kisaAdi = "ÖTV 4.LİSTE", adi = "DAYANIKLI TÜKETİM VE DİĞER MALLARA İLİŞKİN ÖZEL TÜKETİM VERGİSİ" });
            // The ÖTV group shares the "ÖTV" prefix with 4171 and with 9171 ("SORUMLU SIFATIYLA
            // VERİLEN ÖTV 1. LİSTE"). A Contains("ÖTV") filter on kisaAdi returns more than this
            // opening block, so grouping by text needs a stricter rule than that prefix.
            _vergiTipleri.Add(new VergiTipleri { kodu = "0075", kisaAdi = "ÖTV 3A LİSTE", adi = "ÖTV 3A LİSTE" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0076", kisaAdi = "ÖTV 3B LİSTE", adi = "TÜTÜN MAMÜLLERİNE İLİŞKİN ÖZEL TÜKETİM VERGİSİ" });
            // Last entry of the opening block. The next Add starts the ascending run at "0001", so
            // ordinal order and insertion order differ between these first seven entries and the
            // rest.
            _vergiTipleri.Add(new VergiTipleri { kodu = "0077", kisaAdi = "ÖTV 3C LİSTE", adi = "KOLALI GAZOZLARA İLİŞKİN ÖZEL TÜKETİM VERGİSİ" });
            // Beginning of the main ascending run. From here to 9901 codes rise in string order,
            // with gaps where a number is skipped, for example 0007 followed by 0010.
            _vergiTipleri.Add(new VergiTipleri { kodu = "0001", kisaAdi = "YILLIK GELİR VERGİSİ", adi = "YILLIK GELİR VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0002", kisaAdi = "ZIRAİ KAZANÇ GELİR VERGİSİ", adi = "ZIRAİ KAZANÇ GELİR VERGİSİ" });
            // Has the same text as stopaj0003 but is a separate object. Changing
            // stopaj0003.kisaAdi leaves this entry untouched, and the reverse is also true.
            _vergiTipleri.Add(new VergiTipleri { kodu = "0003", kisaAdi = "GV. STOPAJI", adi = "GV. STOPAJI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0004", kisaAdi = "GELİR GÖTÜRÜ TİCARİ KAZANÇ", adi = "GELİR GÖTÜRÜ TİCARİ KAZANÇ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0005", kisaAdi = "GELİR GÖTÜRÜ SERBEST MESLEK KAZANCI", adi = "GELİR GÖTÜRÜ SERBEST MESLEK KAZANCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0006", kisaAdi = "GELİR GÖTÜRÜ ÜCRET", adi = "GELİR GÖTÜRÜ ÜCRET" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0007", kisaAdi = "DAĞITILMAYAN KAR STOPAJI", adi = "DAĞITILMAYAN KAR STOPAJI" });
            // One of the entries whose kisaAdi ("KV. VER.") is shorter than adi. A search on adi
            // text will not find it through kisaAdi.
            _vergiTipleri.Add(new VergiTipleri { kodu = "0010", kisaAdi = "KV. VER.", adi = "KURUMLAR VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0011", kisaAdi = "KV. STOPAJI", adi = "KURUMLAR VERGİSİ STOPAJI (KVKM24)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0012", kisaAdi = "GELİR VERGİSİ (GMSI)", adi = "GELİR VERGİSİ (GMSI)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0014", kisaAdi = "BASIT USULDE TİCARİ KAZANC", adi = "BASIT USULDE TİCARİ KAZANC" });
            // The only list entry with kodu "0015". Its position is 100 - 82 = 18 in insertion
            // order, so vergiKodlari.IndexOf("0015") returns 18. kdvMuaf shares this code but is
            // not in the list, so any path that resolves a code through Liste() maps "0015" to
            // these names and never to "KDV MUAF".
            _vergiTipleri.Add(new VergiTipleri { kodu = "0015", kisaAdi = "GERÇEK USULDE KATMA DEĞER VERGİSİ", adi = "GERÇEK USULDE KATMA DEĞER VERGİSİ" });
            // Same prefix style as the 0015 entry. A search on "KATMA DEĞER VERGİSİ" with Contains
            // matches both this and the 0015 entry, and also 4115.
            _vergiTipleri.Add(new VergiTipleri { kodu = "0017", kisaAdi = "GÖTÜRÜ USULDE KATMA DEĞER VERGİSİ", adi = "GÖTÜRÜ USULDE KATMA DEĞER VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0020", kisaAdi = "MEP İŞTİRAKÇİSİ KURUMLAR VERGİSİ", adi = "MEP İŞTİRAKÇİSİ KURUMLAR VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0021", kisaAdi = "BANKA MUAMELELERİ VERGİSİ", adi = "BANKA MUAMELELERİ VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0022", kisaAdi = "SİGORTA MUAMELELERİ VERGİSİ", adi = "SİGORTA MUAMELELERİ VERGİSİ" });
            // kisaAdi begins with digits ("5811"). Text that starts with a number is not a code,
            // so code that tells codes apart from names by checking for leading digits will
            // misclassify entries like this.
            _vergiTipleri.Add(new VergiTipleri { kodu = "0023", kisaAdi = "5811 YURT DIŞINDA SAHİP OLUNAN VARLIKLAR", adi = "5811 YURT DIŞINDA SAHİP OLUNAN VARLIKLAR" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0024", kisaAdi = "5811 TÜRKİYEDE SAHİP OLUNAN VARLIKLAR(GELİR V. MÜK. OLMAYAN)", adi = "5811 TÜRKİYEDE SAHİP OLUNAN VARLIKLAR(GELİR V. MÜK. OLMAYAN)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0027", kisaAdi = "GELİR VERGİSİ GEÇİCİ VERGİ", adi = "GELİR VERGİSİ GEÇİCİ VERGİ" });
            // Several entries have near-identical kisaAdi values, such as 0027 "GELİR VERGİSİ
            // GEÇİCİ VERGİ" and this entry "GELİR GEÇİCİ VERGİ". A loose Contains search returns
            // both, so exact matching on kodu is the reliable key.
            _vergiTipleri.Add(new VergiTipleri { kodu = "0032", kisaAdi = "GELİR GEÇİCİ VERGİ", adi = "GELİR GEÇİCİ VERGİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0033", kisaAdi = "KURUM GEÇİCİ VERGİ", adi = "KURUM GEÇİCİ VERGİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0040", kisaAdi = "DAMGA VERGİSİ (BEYANNAMELİ DAMGA VERGİSİ MÜKELLEFİ)", adi = "DAMGA VERGİSİ (BEYANNAMELİ DAMGA VERGİSİ MÜKELLEFİ)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0046", kisaAdi = "AKARYAKIT TÜKETİM VERGİSİ", adi = "AKARYAKIT TÜKETİM VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0048", kisaAdi = "GELİR V. M.TALİH OYUNLARI ASGARİ VERGİ", adi = "GELİR V. M.TALİH OYUNLARI ASGARİ VERGİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0049", kisaAdi = "HER TÜRLÜ İSPİRTOLAR\u00A0 VE FÜZEL YAĞINDAN ALINAN EK\u00A0 VERGİ", adi = "HER TÜRLÜ İSPİRTOLAR\u00A0 VE FÜZEL YAĞINDAN ALINAN EK\u00A0 VERGİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0050", kisaAdi = "KURUMLAR V. M.TALİH OYUNLARI ASGARİ VERGİ", adi = "KURUMLAR V. M.TALİH OYUNLARI ASGARİ VERGİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0051", kisaAdi = "DİĞER ÜCRETLER", adi = "DİĞER ÜCRETLER" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0053", kisaAdi = "KURUMLAR VERGİSİ KURUM GEÇİCİ VERGİ", adi = "KURUMLAR VERGİSİ KURUM GEÇİCİ VERGİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0056", kisaAdi = "OYUN KAĞITLARINDAN ALINAN EK VERGİ", adi = "OYUN KAĞITLARINDAN ALINAN EK VERGİ" });
            // Another value with a no-break space between words. Normalising whitespace on the
            // search side alone is not enough; both sides need the same treatment before
            // comparing.
            _vergiTipleri.Add(new VergiTipleri { kodu = "0057", kisaAdi = "RÖNTGEN FİLMLERİNDEN\u00A0 ALINAN EK VERGİ", adi = "RÖNTGEN FİLMLERİNDEN\u00A0 ALINAN EK VERGİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0060", kisaAdi = "MÜLGA MADEN FONU", adi = "MÜLGA MADEN FONU" });
            // kisaAdi "KKDF KESİNTİ" is an abbreviation of adi. Consumers that show kisaAdi in
            // narrow columns and adi in tooltips rely on this pairing, which holds only for some
            // entries.
            _vergiTipleri.Add(new VergiTipleri { kodu = "0061", kisaAdi = "KKDF KESİNTİ", adi = "KAYNAK KULLANIMI DESTEKLEME FONU KESİNTİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0062", kisaAdi = "MÜLGA KOOPERATİFÇİLİK TANITMA VE EĞİTİM FONU", adi = "MÜLGA KOOPERATİFÇİLİK TANITMA VE EĞİTİM FONU" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0067", kisaAdi = "G.V.K. GEÇİCİ 67/11 MADDESİNE GÖRE YAPILAN İHTİYARİ BEYAN", adi = "G.V.K. GEÇİCİ 67/11 MADDESİNE GÖRE YAPILAN İHTİYARİ BEYAN" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0091", kisaAdi = "TÜTÜN MAMÜLLERİNE İLİŞKİN EK VERGİ", adi = "TÜTÜN MAMÜLLERİNE İLİŞKİN EK VERGİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0092", kisaAdi = "HER TÜRLÜ ALKOLLÜ İÇKİLERE İLİŞKİN EK VERGİ", adi = "HER TÜRLÜ ALKOLLÜ İÇKİLERE İLİŞKİN EK VERGİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0093", kisaAdi = "SAİR ŞARAP VE BİRALARA İLİŞKİN EK VERGİ", adi = "SAİR ŞARAP VE BİRALARA İLİŞKİN EK VERGİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "0094", kisaAdi = "HER TÜRLÜ ALKOLSÜZ İÇECEKLERDEN\u00A0 ALINAN EK VERGİ", adi = "HER TÜRLÜ ALKOLSÜZ İÇECEKLERDEN\u00A0 ALINAN EK VERGİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1013", kisaAdi = "EĞİTİM,GENÇLİK,SPOR VE SAĞLIK HİZMETLERİ VERGİSİ", adi = "EĞİTİM,GENÇLİK,SPOR VE SAĞLIK HİZMETLERİ VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1018", kisaAdi = "MAHSUPLARDAN KESİLEN DAMGA VERGİSİ", adi = "MAHSUPLARDAN KESİLEN DAMGA VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1020", kisaAdi = "FON PAYI", adi = "FON PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1026", kisaAdi = "5254 SAYILI KANUNA GÖRE MUHTAÇ ÇİFTÇİLERE VERİLEN ÖDÜNÇ TOHUMLUKLARDAN HAZİNE ALACAĞINA DÖNÜŞENLER AİT FAİZ", adi = "5254 SAYILI KANUNA GÖRE MUHTAÇ ÇİFTÇİLERE VERİLEN ÖDÜNÇ TOHUMLUKLARDAN HAZİNE ALACAĞINA DÖNÜŞENLER AİT FAİZ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1027", kisaAdi = "2004/5682 SAYILI BKK İLE HAZİNE ALACĞINA DÖNÜŞEN TOHUMLUK KREDİLERİNE DÖNÜŞENLER AİT FAİZ", adi = "2004/5682 SAYILI BKK İLE HAZİNE ALACĞINA DÖNÜŞEN TOHUMLUK KREDİLERİNE DÖNÜŞENLER AİT FAİZ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1028", kisaAdi = "5335 SAYILI KANUNA GÖRE DESTEKLEME FİYAT İSTİKRAR FONUNA AİT FAİZ", adi = "5335 SAYILI KANUNA GÖRE DESTEKLEME FİYAT İSTİKRAR FONUNA AİT FAİZ" });
            // From here the 1xxx codes follow. They sit between the 00xx and 3xxx groups under
            // both insertion order and ordinal string order.
            _vergiTipleri.Add(new VergiTipleri { kodu = "1030", kisaAdi = "PİŞMANLIK ZAMMI", adi = "PİŞMANLIK ZAMMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1034", kisaAdi = "İKİ İHALE ARASINDAKİ FARK İÇİN ALINAN FAİZ", adi = "İKİ İHALE ARASINDAKİ FARK İÇİN ALINAN FAİZ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1037", kisaAdi = "TRAFİK MUAYENESİ PARA CEZALARI", adi = "TRAFİK MUAYENESİ PARA CEZALARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1042", kisaAdi = "E.KATKI PAYI", adi = "E.KATKI PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1043", kisaAdi = "ÖZEL İŞLEM VERGİSİ", adi = "ÖZEL İŞLEM VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1046", kisaAdi = "TEVKİFATTAN ALINAN DAMGA VERGİSİ", adi = "TEVKİFATTAN ALINAN DAMGA VERGİSİ" });
            // kisaAdi "DAMGA V" differs from adi "DAMGA VERGİSİ". Several other entries also
            // contain "DAMGA VERGİSİ" in their names (0040, 1018, 1046, 4047, 9047), so a name
            // search must be exact to land on 1047.
            _vergiTipleri.Add(new VergiTipleri { kodu = "1047", kisaAdi = "DAMGA V", adi = "DAMGA VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1048", kisaAdi = "5035SKDAMGAV", adi = "5035 SAYILI KANUNA GÖRE DAMGA VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1050", kisaAdi = "VERGİ BARIŞI TEFE TUTARI", adi = "VERGİ BARIŞI TEFE TUTARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1051", kisaAdi = "VERGİ BARIŞI GEÇ ÖDEME ZAMMI", adi = "VERGİ BARIŞI GEÇ ÖDEME ZAMMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1052", kisaAdi = "5335 SAYILI KANUNA GÖRE HAZİNE ALACAĞINA DÖNÜŞEN TOHUMLUK KREDİLERİNE AİT GEÇ ÖDEME ZAMMI", adi = "5335 SAYILI KANUNA GÖRE HAZİNE ALACAĞINA DÖNÜŞEN TOHUMLUK KREDİLERİNE AİT GEÇ ÖDEME ZAMMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1053", kisaAdi = "5736 SAYILI KANUN UYARINCA GEÇ ÖDEME ZAMMI", adi = "5736 SAYILI KANUN UYARINCA GEÇ ÖDEME ZAMMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1055", kisaAdi = "DÜŞÜK OLAN DEĞERLEME TUTARI", adi = "DÜŞÜK OLAN DEĞERLEME TUTARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1060", kisaAdi = "6111 YENİDEN YAPILANDIRMA TEFE TUTARI", adi = "6111 YENİDEN YAPILANDIRMA TEFE TUTARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1061", kisaAdi = "6111 YENİDEN YAPILANDIRMA GEÇ ÖDEME ZAMMI", adi = "6111 YENİDEN YAPILANDIRMA GEÇ ÖDEME ZAMMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1067", kisaAdi = "VERGİ YARGI HARÇLARI", adi = "VERGİ YARGI HARÇLARI" });
            // One of a run of 108x codes with short, distinct kisaAdi values. Each code in this
            // list appears exactly once, so First(x => x.kodu == "1084") finds this entry, and
            // Single would also succeed on the list as built by one pass.
            _vergiTipleri.Add(new VergiTipleri { kodu = "1084", kisaAdi = "GECİKME FAİZİ", adi = "GECİKME FAİZİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1085", kisaAdi = "PARA CEZASI FAİZİ", adi = "PARA CEZASI FAİZİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1086", kisaAdi = "GECİKME ZAMMI", adi = "GECİKME ZAMMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1087", kisaAdi = "ERKEN ÖDEME İNDİRİMİ", adi = "ERKEN ÖDEME İNDİRİMİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1088", kisaAdi = "PEŞİN ÖDEME İNDİRİMİ", adi = "PEŞİN ÖDEME İNDİRİMİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1089", kisaAdi = "ALINAN DİĞER FAİZLER", adi = "ALINAN DİĞER FAİZLER" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1090", kisaAdi = "KANUNİ FAİZ", adi = "KANUNİ FAİZ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1091", kisaAdi = "5736 SAYILI KANUN UYARINCA ALINAN FAİZ", adi = "5736 SAYILI KANUN UYARINCA ALINAN FAİZ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1092", kisaAdi = "HESAPLANAN FAİZ", adi = "HESAPLANAN FAİZ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1093", kisaAdi = "6111 KATSAYI TUTARI", adi = "6111 KATSAYI TUTARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1094", kisaAdi = "DOĞRUDAN GELİR DESTEĞİ ÖDEMELERİNE İLİŞKİN KANUNİ FAİZ", adi = "DOĞRUDAN GELİR DESTEĞİ ÖDEMELERİNE İLİŞKİN KANUNİ FAİZ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1095", kisaAdi = "SAVUNMA SANAYİ DESTEKLEME FONU", adi = "SAVUNMA SANAYİ DESTEKLEME FONU" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "1096", kisaAdi = "KONUT FONU", adi = "KONUT FONU" });
            // Written in mixed case, unlike most entries, which are upper case. An ordinal
            // comparison against "DEVLET İÇ BORÇLANMA SENEDİ FAİZİ" fails. A culture-aware,
            // case-insensitive comparison is needed if callers search by name.
            _vergiTipleri.Add(new VergiTipleri { kodu = "1097", kisaAdi = "Devlet iç Borçlanma Senedi Faizi", adi = "Devlet iç Borçlanma Senedi Faizi" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "3024", kisaAdi = "KAYNAK KULLANIMI DESTEKLEME PRİMİ CEZAİ FAİZİ", adi = "KAYNAK KULLANIMI DESTEKLEME PRİMİ CEZAİ FAİZİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "3061", kisaAdi = "CEZAİ FAİZ(KAYNAK KULLANIMI DESTEKLEME FONU KESİNTİLERİ)", adi = "CEZAİ FAİZ(KAYNAK KULLANIMI DESTEKLEME FONU KESİNTİLERİ)" });
            // Start of the 3xxx penalty group. These codes are strings, so "3073" < "3099" holds
            // ordinally as it would numerically, because every code in this run has the same
            // length.
            _vergiTipleri.Add(new VergiTipleri { kodu = "3073", kisaAdi = "USULSÜZLÜK CEZASI", adi = "USULSÜZLÜK CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "3074", kisaAdi = "ÖZEL USULSÜZLÜK CEZASI", adi = "ÖZEL USULSÜZLÜK CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "3076", kisaAdi = "KUSUR CEZASI", adi = "KUSUR CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "3077", kisaAdi = "AĞIR KUSUR CEZASI", adi = "AĞIR KUSUR CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "3078", kisaAdi = "KAÇAKÇILIK CEZASI", adi = "KAÇAKÇILIK CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "3080", kisaAdi = "VERGİ ZİYAI CEZASI", adi = "VERGİ ZİYAI CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "3099", kisaAdi = "VUK 112/4 Maddesi Gereğince Ödenen Faiz", adi = "VUK 112/4 Maddesi Gereğince Ödenen Faiz" });
            // Start of the 4xxx group, the largest block in the list. Ordinally, "4001" sorts
            // after "3099" and before "4811", matching the insertion order here.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4001", kisaAdi = "EK GELİR VERGİSİ", adi = "EK GELİR VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4003", kisaAdi = "EK ÜCRET GELİR VERGİSİ", adi = "EK ÜCRET GELİR VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4004", kisaAdi = "EK GÖTÜRÜ TİCARİ KAZANÇ VERGİSİ", adi = "EK GÖTÜRÜ TİCARİ KAZANÇ VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4005", kisaAdi = "EK GÖTÜRÜ SERBEST MESLEK KAZANCI VERGİSİ", adi = "EK GÖTÜRÜ SERBEST MESLEK KAZANCI VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4006", kisaAdi = "FAİZ VERGİSİ", adi = "FAİZ VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4007", kisaAdi = "EK EMLAK VERGİSİ", adi = "EK EMLAK VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4008", kisaAdi = "GELİR DAHİLİ TEVKİFAT", adi = "GELİR DAHİLİ TEVKİFAT" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4010", kisaAdi = "EK KURUMLAR VERGİSİ", adi = "EK KURUMLAR VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4011", kisaAdi = "KURUMLAR VERGİSİ ARGE HARCAMALARI", adi = "KURUMLAR VERGİSİ ARGE HARCAMALARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4012", kisaAdi = "KURUM DAHİLİ TEVKİFAT", adi = "KURUM DAHİLİ TEVKİFAT" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4014", kisaAdi = "MÜNFERİT GELİR EKONOMİK DENGE V.", adi = "MÜNFERİT GELİR EKONOMİK DENGE V." });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4015", kisaAdi = "TÜRK HAVA KUVVETLERİNİN GÜÇLENDİRİLMESİ VE MİLLİ HAVA SANAYİ KURULMASI KATILMA PAYI", adi = "TÜRK HAVA KUVVETLERİNİN GÜÇLENDİRİLMESİ VE MİLLİ HAVA SANAYİ KURULMASI KATILMA PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4016", kisaAdi = "ÜCRETLERDEN ALINACAK E.D.V.", adi = "ÜCRETLERDEN ALINACAK E.D.V." });
            // Mixed-case text again. This entry and 4220, 4222, 9014 and 9197 are the ones that a
            // case-sensitive upper-case search will miss.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4021", kisaAdi = "4705 Sayılı Kanuna Göre Tahsil Edilen Özel İşlem Vergisi", adi = "4705 Sayılı Kanuna Göre Tahsil Edilen Özel İşlem Vergisi" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4023", kisaAdi = "5811 YURT DIŞINDA SAHİP OLUNAN VARLIKLAR(BANKA VE ARACI KURUMLAR)", adi = "5811 YURT DIŞINDA SAHİP OLUNAN VARLIKLAR(BANKA VE ARACI KURUMLAR)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4024", kisaAdi = "5811 TÜRKİYE DE SAHİP OLUNAN VARLIKLAR", adi = "5811 TÜRKİYE DE SAHİP OLUNAN VARLIKLAR" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4030", kisaAdi = "G.V.K. GEÇİCİ 67. MADDESİNE GÖRE YAPILAN TEVKİFAT", adi = "G.V.K. GEÇİCİ 67. MADDESİNE GÖRE YAPILAN TEVKİFAT" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4034", kisaAdi = "MOTORLU TAŞITLAR EK VERGİSİ", adi = "MOTORLU TAŞITLAR EK VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4035", kisaAdi = "4837 S.K EK MOTORLU TAŞITLAR VERGİSİ", adi = "4837 S.K EK MOTORLU TAŞITLAR VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4036", kisaAdi = "4962 S. TAŞIT VERGİSİ", adi = "4962 S. TAŞIT VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4037", kisaAdi = "TRAFİK MUAYENE ÜCRETİ HAZİNE PAYI", adi = "TRAFİK MUAYENE ÜCRETİ HAZİNE PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4040", kisaAdi = "MÜLGA TRAFİK HİZMETLERİNİ GELİŞTİRME FONU REKLAM GELİRLERİ", adi = "MÜLGA TRAFİK HİZMETLERİNİ GELİŞTİRME FONU REKLAM GELİRLERİ" });
            // Contains a no-break space before "EKONOMİK". Its sibling 4044 uses an ordinary space
            // in a similar phrase, so a single normalisation rule is needed for both to match the
            // same query.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4041", kisaAdi = "GELİR VE KURUM\u00A0 EKONOMİK DENGE VERGİSİ", adi = "GELİR VE KURUM\u00A0 EKONOMİK DENGE VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4042", kisaAdi = "5035 RTÜK EĞİTİME KATKI PAYI", adi = "5035 RTÜK EĞİTİME KATKI PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4043", kisaAdi = "GÖTÜRÜ EKONOMİK DENGE VERGİSİ", adi = "GÖTÜRÜ EKONOMİK DENGE VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4044", kisaAdi = "GELİR VE KURUM STOPAJ EKONOMİK DENGE VERGİSİ", adi = "GELİR VE KURUM STOPAJ EKONOMİK DENGE VERGİSİ" });
            // Mixed-case kisaAdi, and nearly the same words as 9075 "AKARYAKIT FİYAT FARKI". These
            // are different codes with different names, so picking by partial text can return
            // either one depending on the filter.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4046", kisaAdi = "Akaryakıt Fiyat İstikrar Payı", adi = "Akaryakıt Fiyat İstikrar Payı" });
            // Same kisaAdi and adi as the later 9047 entry. A Find or First on that name returns
            // this 4047 entry because it was added first. Code that needs 9047 must select by
            // kodu.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4047", kisaAdi = "TEK BAŞINA ALINABİLEN DAMGA VERGİSİ", adi = "TEK BAŞINA ALINABİLEN DAMGA VERGİSİ" });
            // Another 40xx entry with upper-case text only. Neighbouring 4046 is mixed case, so
            // even adjacent entries differ in casing.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4048", kisaAdi = "ŞANS OYUNLARI VERGİSİ", adi = "ŞANS OYUNLARI VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4049", kisaAdi = "5035 SAYILI KANUNA GÖRE FİNANSAL FAALİYET HARCI", adi = "5035 SAYILI KANUNA GÖRE FİNANSAL FAALİYET HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4050", kisaAdi = "TEKEL SAFİ HASILAT", adi = "TEKEL SAFİ HASILAT" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4060", kisaAdi = "TECİLLİ ALACAKLARDAN TAHSİLAT", adi = "TECİLLİ ALACAKLARDAN TAHSİLAT" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4061", kisaAdi = "İTHALATTA KAYNAK KULLANIMI DESTEKLEME FONU KESİNTİSİ", adi = "İTHALATTA KAYNAK KULLANIMI DESTEKLEME FONU KESİNTİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4063", kisaAdi = "NOTER HARÇLARI", adi = "NOTER HARÇLARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4070", kisaAdi = "G.V.K. GEÇİCİ 70. MD KAPSAMINDA MUHTASARV.", adi = "G.V.K. GEÇİCİ 70. MD KAPSAMINDA MUHTASARV." });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4071", kisaAdi = "ELEKTRİK VE HAVAGAZI TÜKETİM VERGİSİ", adi = "ELEKTRİK VE HAVAGAZI TÜKETİM VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4072", kisaAdi = "MOTORLU TAŞIT ARAÇLARINA İLİŞKİN ÖZEL TÜKETİM VERGİSİ (TESCİLE TABİ OLMAYANLAR)", adi = "MOTORLU TAŞIT ARAÇLARINA İLİŞKİN ÖZEL TÜKETİM VERGİSİ (TESCİLE TABİ OLMAYANLAR)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4073", kisaAdi = "ERTELENEN GELİR STOPAJ (4325 4.MADDE/4369 GEÇİCİ 5.MADDE)", adi = "ERTELENEN GELİR STOPAJ (4325 4.MADDE/4369 GEÇİCİ 5.MADDE)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4074", kisaAdi = "ERTELENEN GELİR STOPAJ (4747 SAYILI KANUNUNUN 2.MADDESİ)", adi = "ERTELENEN GELİR STOPAJ (4747 SAYILI KANUNUNUN 2.MADDESİ)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4077", kisaAdi = "MÜNFERİT KURUM E. D. V.", adi = "MÜNFERİT KURUM E. D. V." });
            // Unique kisaAdi. Entries whose names are unique can be found by name, but the list
            // does not enforce uniqueness, so a lookup by name needs to tolerate more than one
            // match.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4078", kisaAdi = "NET AKTİF VERGİSİ", adi = "NET AKTİF VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4079", kisaAdi = "KIYMETLİ MADEN VE ZIYNET EŞYASINDAN ALINAN VERGİ", adi = "KIYMETLİ MADEN VE ZIYNET EŞYASINDAN ALINAN VERGİ" });
            // Matches oiv4080 exactly, including the trailing space after "V" in kisaAdi. A UI
            // that trims input before searching will not find this entry by kisaAdi unless the
            // stored value is trimmed as well.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4080", kisaAdi = "Ö.İLETİŞİM V ", adi = "ÖZEL İLETİŞİM VERGİSİ" });
            // kisaAdi "5035ÖZİLETV." is a compact form with no spaces, unlike the adi, so
            // searching kisaAdi with words from adi does not reach it.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4081", kisaAdi = "5035ÖZİLETV.", adi = "5035 SAYILI KANUNA GÖRE ÖZEL İLETİŞİM VERGİSİ" });
            // Start of a run of 41xx entries whose kisaAdi values share the "VERGİ BARIŞI" prefix.
            // A StartsWith filter on that prefix also catches 1050 and 1051, which appear earlier
            // in insertion order.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4101", kisaAdi = "VERGİ BARIŞI MATRAH ARTIRIMI YILLIK GELİR VERGİSİ", adi = "VERGİ BARIŞI MATRAH ARTIRIMI YILLIK GELİR VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4103", kisaAdi = "VERGİ BARIŞI MATRAH ARTIRIMI GELİR VERGİSİ S. (MUHTASAR)", adi = "VERGİ BARIŞI MATRAH ARTIRIMI GELİR VERGİSİ S. (MUHTASAR)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4107", kisaAdi = "VERGİ BARIŞI MATRAH ARTIRIMI DAĞITILMAYAN KAR STOPAJI", adi = "VERGİ BARIŞI MATRAH ARTIRIMI DAĞITILMAYAN KAR STOPAJI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4110", kisaAdi = "VERGİ BARIŞI MATRAH ARTIRIMI KURUMLAR VERGİSİ", adi = "VERGİ BARIŞI MATRAH ARTIRIMI KURUMLAR VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4112", kisaAdi = "VERGİ BARIŞI MATRAH ARTIRIMI GELİR VERGİSİ (GMSİ)", adi = "VERGİ BARIŞI MATRAH ARTIRIMI GELİR VERGİSİ (GMSİ)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4114", kisaAdi = "VERGİ BARIŞI MATRAH ARTIRIMI BASIT USULDE TİCARİ KAZANC", adi = "VERGİ BARIŞI MATRAH ARTIRIMI BASIT USULDE TİCARİ KAZANC" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4115", kisaAdi = "VERGİ BARIŞI MATRAH ARTIRIMI GERÇEK USULDE KATMA DEĞER VERGİSİ", adi = "VERGİ BARIŞI MATRAH ARTIRIMI GERÇEK USULDE KATMA DEĞER VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4121", kisaAdi = "VERGİ BARIŞI KESİNLEŞEN KAMU ALACAKLARI 2. MADDE 1/AB", adi = "VERGİ BARIŞI KESİNLEŞEN KAMU ALACAKLARI 2. MADDE 1/AB" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4122", kisaAdi = "VERGİ BARIŞI KESİNLEŞEN KAMU ALACAKLARI 2. MADDE 1/C", adi = "VERGİ BARIŞI KESİNLEŞEN KAMU ALACAKLARI 2. MADDE 1/C" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4123", kisaAdi = "VERGİ BARIŞI KESİNLEŞEN KAMU ALACAKLARI 2. MADDE/6 MTV", adi = "VERGİ BARIŞI KESİNLEŞEN KAMU ALACAKLARI 2. MADDE/6 MTV" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4124", kisaAdi = "VERGİ BARIŞI KESİNLEŞMEYEN KAMU ALACAKLARI 3. MADDE", adi = "VERGİ BARIŞI KESİNLEŞMEYEN KAMU ALACAKLARI 3. MADDE" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4125", kisaAdi = "VERGİ BARIŞI İNCELEME VE TARHİYAT 5.MADDE", adi = "VERGİ BARIŞI İNCELEME VE TARHİYAT 5.MADDE" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4126", kisaAdi = "VERGİ BARIŞI PİŞMANLIK 6.MADDE 1/AB", adi = "VERGİ BARIŞI PİŞMANLIK 6.MADDE 1/AB" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4127", kisaAdi = "VERGİ BARIŞI PİŞMANLIK 6.MADDE 1/DİĞER HÜKÜMLER", adi = "VERGİ BARIŞI PİŞMANLIK 6.MADDE 1/DİĞER HÜKÜMLER" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4128", kisaAdi = "VERGİ BARIŞI ECRİMİSİL 15.MADDE", adi = "VERGİ BARIŞI ECRİMİSİL 15.MADDE" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4130", kisaAdi = "VERGİ BARIŞI KIYMETLİ MADEN VE ZİYNET EŞYASI BEYANI", adi = "VERGİ BARIŞI KIYMETLİ MADEN VE ZİYNET EŞYASI BEYANI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4140", kisaAdi = "6183 B/4 TAHSİLAT GENEL TEBLİĞİ TAHSİLATI", adi = "6183 B/4 TAHSİLAT GENEL TEBLİĞİ TAHSİLATI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4150", kisaAdi = "KURUMLAR VERGİSİ (PETROL GELİRLERİ)", adi = "KURUMLAR VERGİSİ (PETROL GELİRLERİ)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4151", kisaAdi = "KURUM PETROL GEÇİCİ VERGİ", adi = "KURUM PETROL GEÇİCİ VERGİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4171", kisaAdi = "ÖTV TEVKİFAT", adi = "ÖTV TEVKİFATI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4178", kisaAdi = "GELİR VERGİSİ KANUNU GEÇİCİ 78. MADDE KAPSAMINDA MUHTASAR VERGİSİ", adi = "GELİR VERGİSİ KANUNU GEÇİCİ 78. MADDE KAPSAMINDA MUHTASAR VERGİSİ" });
            // Several 42xx entries contain one or two U+00A0 characters after "6111". 4205 and
            // 4206 use an ordinary space there, so the same visible prefix "6111 MADDE" matches
            // only some of this run under ordinal comparison.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4201", kisaAdi = "6111\u00A0 MADDE 6/1-2 GELİR VERGİSİ MATRAH ARTIRIMI", adi = "6111\u00A0 MADDE 6/1-2 GELİR VERGİSİ MATRAH ARTIRIMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4203", kisaAdi = "6111\u00A0 MADDE 8/1-2 MATRAH ARTIRIMI (Ücret)", adi = "6111\u00A0 MADDE 8/1-2 MATRAH ARTIRIMI (Ücret)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4204", kisaAdi = "6111\u00A0 MADDE 8/3-a, 8/4-a MATRAH ARTIRIMI (Serbest Meslek)", adi = "6111\u00A0 MADDE 8/3-a, 8/4-a MATRAH ARTIRIMI (Serbest Meslek)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4205", kisaAdi = "6111 MADDE 8/3-b ve 8/4-c MATRAH ARTIRIMI (Vergiden Muaf Esnaf)", adi = "6111 MADDE 8/3-b ve 8/4-c MATRAH ARTIRIMI (Vergiden Muaf Esnaf)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4206", kisaAdi = "6111 MADDE 8/3-a, 8/4-b MATRAH ARTIRIMI (Kira Stp.)", adi = "6111 MADDE 8/3-a, 8/4-b MATRAH ARTIRIMI (Kira Stp.)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4207", kisaAdi = "6111\u00A0 MADDE 8/3-b ve 8/4-c MATRAH ARTIRIMI (Çiftçiler)", adi = "6111\u00A0 MADDE 8/3-b ve 8/4-c MATRAH ARTIRIMI (Çiftçiler)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4208", kisaAdi = "6111\u00A0 MADDE 8/3-b ve 8/4-c MATRAH ARTIRIMI (Yıllara Sair İnşaat)", adi = "6111\u00A0 MADDE 8/3-b ve 8/4-c MATRAH ARTIRIMI (Yıllara Sair İnşaat)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4210", kisaAdi = "6111\u00A0 MADDE 6/1-3 KURUMLAR VERGİSİ MATRAH ARTIRIMI", adi = "6111\u00A0 MADDE 6/1-3 KURUMLAR VERGİSİ MATRAH ARTIRIMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4211", kisaAdi = "6111\u00A0 MADDE 6/5-6 KURUMLAR (STOPAJ) VERGİSİ MATRAH ARTIRIMI", adi = "6111\u00A0 MADDE 6/5-6 KURUMLAR (STOPAJ) VERGİSİ MATRAH ARTIRIMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4215", kisaAdi = "6111\u00A0 MADDE 7/1 MATRAH ARTIRIMI", adi = "6111\u00A0 MADDE 7/1 MATRAH ARTIRIMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4216", kisaAdi = "6111\u00A0 MADDE 7/2a-3 MATRAH ARTIRIMI", adi = "6111\u00A0 MADDE 7/2a-3 MATRAH ARTIRIMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4217", kisaAdi = "6111\u00A0 MADDE 7/2b-3 MATRAH ARTIRIMI", adi = "6111\u00A0 MADDE 7/2b-3 MATRAH ARTIRIMI" });
            // Has no-break spaces both after "6111" and after "7/2c". Both would need normalising
            // before this entry matches typed text.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4218", kisaAdi = "6111\u00A0 MADDE 7/2c\u00A0 MATRAH ARTIRIMI", adi = "6111\u00A0 MADDE 7/2c\u00A0 MATRAH ARTIRIMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4220", kisaAdi = "6111 Sayılı Kanunun 10. Maddesine Göre Verilecek KDV Beyannamesi", adi = "6111 Sayılı Kanunun 10. Maddesine Göre Verilecek KDV Beyannamesi" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "4222", kisaAdi = "6111 Sayılı Kanunun 11/2 maddesine göre beyan", adi = "6111 Sayılı Kanunun 11/2 maddesine göre beyan" });
            // Last 4xxx entry. Ordinally "4811" sorts after "4222" and before "701", which differs
            // from numeric order, where 701 would come first.
            _vergiTipleri.Add(new VergiTipleri { kodu = "4811", kisaAdi = "4811 VERGİ BARIŞI TECİLLİ TAHSİLAT", adi = "4811 VERGİ BARIŞI TECİLLİ TAHSİLAT" });
            // The list entry for "8001" has adi "BORSA TESCİL ÜCRETİ", while the standalone
            // borsaTescilUcreti field has adi "BORSA TES.ÜC.". Their kisaAdi values match. A
            // screen that mixes the field and the list will show two different full names for one
            // code.
            _vergiTipleri.Add(new VergiTipleri { kodu = "8001", kisaAdi = "BORSA TES.ÜC.", adi = "BORSA TESCİL ÜCRETİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "8002", kisaAdi = "ENERJİ FONU", adi = "ENERJİ FONU" });
            // From 8002 to 8008 the kisaAdi values are abbreviations and the adi values are
            // spelled out, so these entries show noticeably different text depending on which
            // property a consumer reads.
            _vergiTipleri.Add(new VergiTipleri { kodu = "8003", kisaAdi = "BEL.TÜK. VER", adi = "BELEDİYE TÜKETİM VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "8004", kisaAdi = "TRT PAYI", adi = "TRT PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "8005", kisaAdi = "ELK.TÜK.VER.", adi = "ELEKTRİK TÜKETİM VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "8006", kisaAdi = "TK KULLANIM", adi = "TELSİZ KULLANIM ÜCRETİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "8007", kisaAdi = "TK RUHSAT", adi = "TELSİZ RUHSAT ÜCRETİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "8008", kisaAdi = "ÇEV. TEM .VER.", adi = "ÇEVRE TEMİZLİK VERGİSİ" });
            // Start of the 9xxx group, which holds most of the entries. Its codes run from 9000 to
            // 9901 in insertion order, with gaps such as 9077, which sits near the top of the
            // list, and 9100.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9000", kisaAdi = "İDARİ PARA CEZASI (4703 SK)", adi = "İDARİ PARA CEZASI (4703 SK)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9001", kisaAdi = "EMANETEN YAPILAN TAHSİLAT", adi = "EMANETEN YAPILAN TAHSİLAT" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9002", kisaAdi = "NÜFUS PARA CEZASI", adi = "NÜFUS PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9003", kisaAdi = "SEÇİM PARA CEZASI", adi = "SEÇİM PARA CEZASI" });
            // The names from 9002 to 9011 are mostly penalty types. Some of them reappear with
            // 93xx codes later: 9006 and 9306, 9009 and 9309 carry identical kisaAdi strings.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9004", kisaAdi = "ASKERLİK PARA CEZASI", adi = "ASKERLİK PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9005", kisaAdi = "ADLİ MAHKEME PARA CEZASI", adi = "ADLİ MAHKEME PARA CEZASI" });
            // Same kisaAdi and adi as 9306. A name-based lookup returns this entry first, because
            // 9006 is added before 9306.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9006", kisaAdi = "1475 SAYILI İŞ KANUNUNA BAĞLI PARA CEZASI", adi = "1475 SAYILI İŞ KANUNUNA BAĞLI PARA CEZASI" });
            // Several no-break spaces sit inside this name, including three in a row before
            // "CEZASI". The 9307 entry has the visually similar name with ordinary spaces, so the
            // two are different strings under ordinal comparison even though they look alike on
            // screen.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9007", kisaAdi = "3516 SAYILI KANUNA GÖRE ÖLÇÜ AYAR\u00A0 PARA\u00A0\u00A0\u00A0 CEZASI", adi = "3516 SAYILI KANUNA GÖRE ÖLÇÜ AYAR\u00A0 PARA\u00A0\u00A0\u00A0 CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9008", kisaAdi = "TRAFİK ZABITASI TESPİTİNE DAYALI ÖZEL USULSÜZLÜK CEZASI", adi = "TRAFİK ZABITASI TESPİTİNE DAYALI ÖZEL USULSÜZLÜK CEZASI" });
            // Identical text to 9309. As with 9006 and 9306, a Find on kisaAdi yields this earlier
            // 9009 entry, and only a lookup by kodu reaches 9309.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9009", kisaAdi = "TURİZM PARA CEZASI", adi = "TURİZM PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9010", kisaAdi = "TÜKETİCİYİ KORUMA KANUNUNA GÖRE KESİLEN PARA CEZASI", adi = "TÜKETİCİYİ KORUMA KANUNUNA GÖRE KESİLEN PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9011", kisaAdi = "ÇEVRE KİRLİLİĞİ PARA CEZASI", adi = "ÇEVRE KİRLİLİĞİ PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9012", kisaAdi = "ESNAF S.HARÇ", adi = "ESNAF S.HARÇ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9013", kisaAdi = "GÜMRÜK VERGİSİ", adi = "GÜMRÜK VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9014", kisaAdi = "Yurt Dışı Çıkış Harcı", adi = "Yurt Dışı Çıkış Harcı" });
            // kisaAdi "KDV TEVKİFAT" differs from adi. 9115 also mentions KDV, so text filters on
            // "KDV" match more than one entry.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9015", kisaAdi = "KDV TEVKİFAT", adi = "KATMA DEĞER VERGİSİ TEVKİFATI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9016", kisaAdi = "BİLİRKİŞİ ÜCRETİ", adi = "BİLİRKİŞİ ÜCRETİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9017", kisaAdi = "TÜRK ULUSLARARASI GEMİ SİCİL KAYIT HARCI", adi = "TÜRK ULUSLARARASI GEMİ SİCİL KAYIT HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9018", kisaAdi = "YILLIK TONAJ HARCI", adi = "YILLIK TONAJ HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9019", kisaAdi = "ELEKTRİK PİYASASI KANUNU PARA CEZASI", adi = "ELEKTRİK PİYASASI KANUNU PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9020", kisaAdi = "MÜKELLEFLERİN VERGİ BORCUNA MAHSUBEN YAPILAN TEVKİFATLAR", adi = "MÜKELLEFLERİN VERGİ BORCUNA MAHSUBEN YAPILAN TEVKİFATLAR" });
            // kisaAdi is the compact "4961BANKASMV". It starts with digits, like several other
            // names, and is not itself a code.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9021", kisaAdi = "4961BANKASMV", adi = "4961 BANKA SİGORTA MUAMELELERİ VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9022", kisaAdi = "KUR FARKI HESABI", adi = "KUR FARKI HESABI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9023", kisaAdi = "YÜKSEK ÖĞRENİM KREDİ BORCU HESABI", adi = "YÜKSEK ÖĞRENİM KREDİ BORCU HESABI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9024", kisaAdi = "KAYNAK KULLANIMI DESTEKLEME PRİMİ HESABI", adi = "KAYNAK KULLANIMI DESTEKLEME PRİMİ HESABI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9025", kisaAdi = "İHRACATTA VERGİ İADESİ HESABI", adi = "İHRACATTA VERGİ İADESİ HESABI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9026", kisaAdi = "GELİŞTİRME VE DESTEKLEME FONU HESABI", adi = "GELİŞTİRME VE DESTEKLEME FONU HESABI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9027", kisaAdi = "ÇALIŞMA İZİN ÜCRETİ", adi = "ÇALIŞMA İZİN ÜCRETİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9028", kisaAdi = "DESTEKLEME VE FİYAT İSTİKRAR FONU HESABI", adi = "DESTEKLEME VE FİYAT İSTİKRAR FONU HESABI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9029", kisaAdi = "DİPLOMA HARCI", adi = "DİPLOMA HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9030", kisaAdi = "EK MOTORLU TAŞITLAR VERGİSİ", adi = "EK MOTORLU TAŞITLAR VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9031", kisaAdi = "VERASET VE İNTİKAL VERGİSİ", adi = "VERASET VE İNTİKAL VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9032", kisaAdi = "EK TAŞIT ALIM VERGİSİ", adi = "EK TAŞIT ALIM VERGİSİ" });
            // A long kisaAdi holding parentheses and mixed case inside them. Display code that
            // truncates kisaAdi should expect values of this length. Names like this run to more
            // than one hundred characters.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9033", kisaAdi = "TDPK İDARİ PARA CEZASI(Tütün, Tütün Mamulleri ve Alkollü İçkiler Piyasası Düzenleme Kurumu ve Kurulu)", adi = "TDPK İDARİ PARA CEZASI(Tütün, Tütün Mamulleri ve Alkollü İçkiler Piyasası Düzenleme Kurumu ve Kurulu)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9034", kisaAdi = "MOTORLU TAŞITLAR VERGİSİ", adi = "MOTORLU TAŞITLAR VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9035", kisaAdi = "TAŞIT ALIM VERGİSİ", adi = "TAŞIT ALIM VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9036", kisaAdi = "YİYECEK BEDELLERİ", adi = "YİYECEK BEDELLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9037", kisaAdi = "TEMİNAT O. YAPILAN THS.", adi = "TEMİNAT O. YAPILAN THS." });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9038", kisaAdi = "İADELERDEN ALACAKLILAR", adi = "İADELERDEN ALACAKLILAR" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9039", kisaAdi = "HESAP KART VE DEFTERLERİNE İŞLENMEYEN TAHSİLATLAR", adi = "HESAP KART VE DEFTERLERİNE İŞLENMEYEN TAHSİLATLAR" });
            // Same text as the meraFonu9040 field, but a different object. Changing one leaves the
            // other as it was.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9040", kisaAdi = "MERA FONU", adi = "MERA FONU" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9041", kisaAdi = "MERA FONU PARA CEZASI", adi = "MERA FONU PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9042", kisaAdi = "MÜLGA TRAFİK HİZMETLERİNİ GELİŞTİRME FONU TİCARİ PLAKA GELİRLERİ", adi = "MÜLGA TRAFİK HİZMETLERİNİ GELİŞTİRME FONU TİCARİ PLAKA GELİRLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9043", kisaAdi = "MÜLGA YATIRIM TEŞVİK FONU", adi = "MÜLGA YATIRIM TEŞVİK FONU" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9044", kisaAdi = "4961 S.K. GEÇİCİ 2. MAD. 3.FIKRASINA GÖRE TAHSILAT", adi = "4961 S.K. GEÇİCİ 2. MAD. 3.FIKRASINA GÖRE TAHSILAT" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9045", kisaAdi = "TAHSİLATI HIZLANDIRMA TEBLİĞİNE GÖRE VERİLEN TAHAKKUK", adi = "TAHSİLATI HIZLANDIRMA TEBLİĞİNE GÖRE VERİLEN TAHAKKUK" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9046", kisaAdi = "ÖZEL HESAP GELİRLERİ", adi = "ÖZEL HESAP GELİRLERİ" });
            // Same kisaAdi and adi as 4047. Because 4047 was added earlier, a name lookup never
            // reaches this 9047 entry; only kodu "9047" selects it.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9047", kisaAdi = "TEK BAŞINA ALINABİLEN DAMGA VERGİSİ", adi = "TEK BAŞINA ALINABİLEN DAMGA VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9048", kisaAdi = "5035 SAYILI KANUNA GÖRE HARÇ", adi = "5035 SAYILI KANUNA GÖRE HARÇ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9049", kisaAdi = "4749 KAMU FINANS BORC YÖN. DÜZEN. HAK. KANUN HAZİNE ALACAKLARI", adi = "4749 KAMU FINANS BORC YÖN. DÜZEN. HAK. KANUN HAZİNE ALACAKLARI" });
            // Related text appears again at 9302 ("KARAYOLLARI GEÇİŞ ÜCRETİ/İDARİ PARA CEZASI")
            // and 9155 ("KARAYOLLARI GEÇİŞ ÜCRETİ"), so partial matching on "KARAYOLLARI" returns
            // several codes.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9050", kisaAdi = "KARAYOLLARI TAŞIMA KANUNU İDARİ PARA CEZASI", adi = "KARAYOLLARI TAŞIMA KANUNU İDARİ PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9051", kisaAdi = "DIŞ SEYAHAT HARCAMALARI VERGİSİ", adi = "DIŞ SEYAHAT HARCAMALARI VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9052", kisaAdi = "TAŞINMAZ MALLAR SATIŞ GELİRLERİ", adi = "TAŞINMAZ MALLAR SATIŞ GELİRLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9053", kisaAdi = "ECRİMİSİL GELİRLERİ", adi = "ECRİMİSİL GELİRLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9054", kisaAdi = "DİĞER TAŞINMAZ MALLAR İDARE GELİRLERİ", adi = "DİĞER TAŞINMAZ MALLAR İDARE GELİRLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9055", kisaAdi = "TAŞINIR MALLAR SATIŞ GELİRLERİ", adi = "TAŞINIR MALLAR SATIŞ GELİRLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9056", kisaAdi = "DOGALGAZ PİYASASI KANUNU PARA CEZASI", adi = "DOGALGAZ PİYASASI KANUNU PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9057", kisaAdi = "DOĞRUDAN GELİR DESTEĞİ ÖDEMELERİ", adi = "DOĞRUDAN GELİR DESTEĞİ ÖDEMELERİ" });
            // Near-duplicate of 9091 "PETROLDEN DEVLET HİSSESİ". The names differ only in the last
            // word, so fuzzy matching can confuse the two.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9058", kisaAdi = "PETROLDEN DEVLET HAKKI", adi = "PETROLDEN DEVLET HAKKI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9059", kisaAdi = "TİCARET SİCİL HARCI", adi = "TİCARET SİCİL HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9060", kisaAdi = "MADENLERDEN DEVLET HAKKI", adi = "MADENLERDEN DEVLET HAKKI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9061", kisaAdi = "OYUN KAĞIDI GELİRLERİ", adi = "OYUN KAĞIDI GELİRLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9062", kisaAdi = "TAPU HARÇLARI", adi = "TAPU HARÇLARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9063", kisaAdi = "YENİDEN İNŞA OLUNACAK BİNA VESAİR TESİSLERİ TESCİL HARCI", adi = "YENİDEN İNŞA OLUNACAK BİNA VESAİR TESİSLERİ TESCİL HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9064", kisaAdi = "PASAPORT HARCI", adi = "PASAPORT HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9065", kisaAdi = "TRAFİK HARÇLARI", adi = "TRAFİK HARÇLARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9066", kisaAdi = "YARGI HARÇLARI", adi = "YARGI HARÇLARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9067", kisaAdi = "İTHAL VE İMAL RUHSAT VE TEMDİT ÜCRETİ", adi = "İTHAL VE İMAL RUHSAT VE TEMDİT ÜCRETİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9068", kisaAdi = "GEMİ VE LİMAN HARÇLARI", adi = "GEMİ VE LİMAN HARÇLARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9069", kisaAdi = "DİĞER HARÇLAR", adi = "DİĞER HARÇLAR" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9070", kisaAdi = "NOTER KAĞITLARI SATIŞ BEDELİ", adi = "NOTER KAĞITLARI SATIŞ BEDELİ" });
            // Contains a no-break space after "GERİ", so it does not equal "TAVİZLERDEN GERİ
            // ALINANLAR" typed with a normal space.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9071", kisaAdi = "TAVİZLERDEN GERİ\u00A0 ALINANLAR", adi = "TAVİZLERDEN GERİ\u00A0 ALINANLAR" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9072", kisaAdi = "İKRAZLARDAN GERİ ALINANLAR", adi = "İKRAZLARDAN GERİ ALINANLAR" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9073", kisaAdi = "YEM ANALİZ ÜCRETİ", adi = "YEM ANALİZ ÜCRETİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9074", kisaAdi = "ŞEKER FİYAT FARKI", adi = "ŞEKER FİYAT FARKI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9075", kisaAdi = "AKARYAKIT FİYAT FARKI", adi = "AKARYAKIT FİYAT FARKI" });
            // The next Add is 9078. 9077 was placed near the top, so the 9xxx run in vergiKodlari
            // has a gap here that code iterating in list order should not read as a missing entry.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9076", kisaAdi = "BAŞKA MUHASEBE BİRİMİ ADINA YAPILAN TAHSİLAT", adi = "BAŞKA MUHASEBE BİRİMİ ADINA YAPILAN TAHSİLAT" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9078", kisaAdi = "GÜBRE DENEY VE ANALİZ ÜCRETİ", adi = "GÜBRE DENEY VE ANALİZ ÜCRETİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9079", kisaAdi = "4961 S.K. GEÇİCİ 1. MAD. GÖRE PARA CEZASI", adi = "4961 S.K. GEÇİCİ 1. MAD. GÖRE PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9080", kisaAdi = "DİĞER PARA CEZALARI", adi = "DİĞER PARA CEZALARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9081", kisaAdi = "ZİMMETLERE GEÇİRİLEN PARA VE DEĞERLERDEN BORÇLULAR", adi = "ZİMMETLERE GEÇİRİLEN PARA VE DEĞERLERDEN BORÇLULAR" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9082", kisaAdi = "FAZLA VE YERSİZ YAPILAN ÖDEMELERDEN BORÇLULAR", adi = "FAZLA VE YERSİZ YAPILAN ÖDEMELERDEN BORÇLULAR" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9083", kisaAdi = "SOSYAL DAYANIŞMA VE YARDIMLAŞMAYI TEŞVİK FONU", adi = "SOSYAL DAYANIŞMA VE YARDIMLAŞMAYI TEŞVİK FONU" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9084", kisaAdi = "İSTİHSAL VERGİSİ", adi = "İSTİHSAL VERGİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9085", kisaAdi = "TRAFİK CEZALARI", adi = "TRAFİK CEZALARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9086", kisaAdi = "HESAPLANAN GECİKME ZAMMI", adi = "HESAPLANAN GECİKME ZAMMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9087", kisaAdi = "TAKİP GİDERLERİ KARŞILIĞI ALINAN", adi = "TAKİP GİDERLERİ KARŞILIĞI ALINAN" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9088", kisaAdi = "ÇIRAKLIK FONU", adi = "ÇIRAKLIK FONU" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9089", kisaAdi = "2000/266 SAYILI BKK GEREĞİNCE YATIRIMLARI TEŞVİK FONUNA AKTIRILACAK TUTARLAR", adi = "2000/266 SAYILI BKK GEREĞİNCE YATIRIMLARI TEŞVİK FONUNA AKTIRILACAK TUTARLAR" });
            // Related to 9190, whose kisaAdi starts with the same two words. A StartsWith("ÇEŞİTLİ
            // GELİRLER") filter returns both.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9090", kisaAdi = "ÇEŞİTLİ GELİRLER", adi = "ÇEŞİTLİ GELİRLER" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9091", kisaAdi = "PETROLDEN DEVLET HİSSESİ", adi = "PETROLDEN DEVLET HİSSESİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9092", kisaAdi = "YÜKSEK ÖĞRENİM HARÇ KREDİSİ", adi = "YÜKSEK ÖĞRENİM HARÇ KREDİSİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9093", kisaAdi = "RESMİ ARABULUCULUK ÜCRETİ", adi = "RESMİ ARABULUCULUK ÜCRETİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9094", kisaAdi = "EM.SAN. 17 MAD. GELİRLERİN THK EDİLMEMESİ CEZASI", adi = "EM.SAN. 17 MAD. GELİRLERİN THK EDİLMEMESİ CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9095", kisaAdi = "4961 S.K. GEÇİCİ 2. MAD. 1.FIKRAYA GÖRE TAHSİLAT", adi = "4961 S.K. GEÇİCİ 2. MAD. 1.FIKRAYA GÖRE TAHSİLAT" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9096", kisaAdi = "4369/15 SUÇA İŞTİRAK EDEN KİŞİLER", adi = "4369/15 SUÇA İŞTİRAK EDEN KİŞİLER" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9097", kisaAdi = "HAKSIZ ALINAN VERGİ İADESİ", adi = "HAKSIZ ALINAN VERGİ İADESİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9098", kisaAdi = "HAKSIZ ALINAN VERGİ İADESİ CEZASI", adi = "HAKSIZ ALINAN VERGİ İADESİ CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9099", kisaAdi = "KALDIRILAN VERGİ ARTIKLARI", adi = "KALDIRILAN VERGİ ARTIKLARI" });
            // Same kisaAdi and adi as 9315. A name lookup returns this 9101 entry because it is
            // inserted first.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9101", kisaAdi = "ŞEKER KANUNU İDARİ PARA CEZASI", adi = "ŞEKER KANUNU İDARİ PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9102", kisaAdi = "GEÇİŞ ÜÇRETİ VE İDARİ PARA CEZASI", adi = "GEÇİŞ ÜÇRETİ VE İDARİ PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9103", kisaAdi = "5188 SK. GÖRE GÜVENLİK RUHSATI HARCI", adi = "5188 SK. GÖRE GÜVENLİK RUHSATI HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9104", kisaAdi = "TELGRAF VE TELEFON KANUNU 2. MADDE İDARİ PARA CEZASI", adi = "TELGRAF VE TELEFON KANUNU 2. MADDE İDARİ PARA CEZASI" });
            // Compare with 9305, which has almost the same name with a different spelling in the
            // first word. The two strings are not equal, so each is reachable by its own exact
            // name as well as by kodu.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9105", kisaAdi = "SPOR MÜSABAKALRINDA ŞİDDET VE DÜZENSİZLİĞİN ÖNLENMESİ KAN. UYARINCA İPC", adi = "SPOR MÜSABAKALRINDA ŞİDDET VE DÜZENSİZLİĞİN ÖNLENMESİ KAN. UYARINCA İPC" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9106", kisaAdi = "4857 S.K. 101. MAD. KAP. İDARİ PARA CEZALARI", adi = "4857 S.K. 101. MAD. KAP. İDARİ PARA CEZALARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9107", kisaAdi = "ENERJİ DESTEĞİ ÖDEMELERİNDEN GERİ ALINANLAR", adi = "ENERJİ DESTEĞİ ÖDEMELERİNDEN GERİ ALINANLAR" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9108", kisaAdi = "4857 SAYILI KANUNA GÖRE GELİR KAYDEDİLECEK PARA CEZALARI", adi = "4857 SAYILI KANUNA GÖRE GELİR KAYDEDİLECEK PARA CEZALARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9109", kisaAdi = "5326 S. KABAHATLER KANUNU İDARİ PARA CEZASI", adi = "5326 S. KABAHATLER KANUNU İDARİ PARA CEZASI" });
            // The text includes a backtick character. Code that embeds kisaAdi or adi in SQL, JSON
            // or other quoted formats must escape it, as it must the apostrophe in 9319's name.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9110", kisaAdi = "93/4000 SAYILI YATIRIMLARIN, DÖVİZ. KAZ. HİZ. TEŞVİKİNE İLİŞKİN B.K.K.`NCA HAKSIZ ÖDENEN ENERJİ TEŞVİK GERİ ÖDEMESİ", adi = "93/4000 SAYILI YATIRIMLARIN, DÖVİZ. KAZ. HİZ. TEŞVİKİNE İLİŞKİN B.K.K.`NCA HAKSIZ ÖDENEN ENERJİ TEŞVİK GERİ ÖDEMESİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9111", kisaAdi = "ORKÖY FONU GELİRLERİ", adi = "ORKÖY FONU GELİRLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9112", kisaAdi = "2762 SAYILI KANUNA GÖRE ALINAN TAVİZ BEDELİ", adi = "2762 SAYILI KANUNA GÖRE ALINAN TAVİZ BEDELİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9113", kisaAdi = "GELİR VERGİSİ TEVKİFATI", adi = "GELİR VERGİSİ TEVKİFATI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9114", kisaAdi = "YABANCI ÜLKEDE GÜÇ VE MUHTAÇ DURUMA DÜŞENLERE YURDA DÖNÜŞ İÇİN ÖDÜNÇ VERİLEN PARALAR", adi = "YABANCI ÜLKEDE GÜÇ VE MUHTAÇ DURUMA DÜŞENLERE YURDA DÖNÜŞ İÇİN ÖDÜNÇ VERİLEN PARALAR" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9115", kisaAdi = "SORUMLU SIFATIYLA VERİLEN KDV.", adi = "SORUMLU SIFATIYLA VERİLEN KDV." });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9116", kisaAdi = "HAZİNE ZARARININ GERİ ALINMASI", adi = "HAZİNE ZARARININ GERİ ALINMASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9117", kisaAdi = "EVRENSEL HİZMETİN GELİRLERİ KATKI PAYI", adi = "EVRENSEL HİZMETİN GELİRLERİ KATKI PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9118", kisaAdi = "TELEKOMİNİKASYON KURUMU TARAFINDAN YATIRILAN TELGRAF VE TELEFON KANUNU İDARİ PARA CEZALARI", adi = "TELEKOMİNİKASYON KURUMU TARAFINDAN YATIRILAN TELGRAF VE TELEFON KANUNU İDARİ PARA CEZALARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9119", kisaAdi = "SİVİL HAVA ARAÇLARI ÜÇÜNCÜ ŞAHIS MALİ MESULİYET DEVLET GARANTİSİ BEDELİ", adi = "SİVİL HAVA ARAÇLARI ÜÇÜNCÜ ŞAHIS MALİ MESULİYET DEVLET GARANTİSİ BEDELİ" });
            // Names can contain percent signs, as here and in 9142, 9159, 9160, 9161, 9167 and
            // 9319. Passing kisaAdi as a format string or in a SQL LIKE pattern without escaping
            // gives the percent sign special meaning.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9120", kisaAdi = "TELSİZ, TELEFON VE TELGRAF KANUNU İDARİ PARA CEZASI %20 Sİ", adi = "TELSİZ, TELEFON VE TELGRAF KANUNU İDARİ PARA CEZASI %20 Sİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9121", kisaAdi = "5015 SAYILI PETROL PİYASASI KANUNU İPC", adi = "5015 SAYILI PETROL PİYASASI KANUNU İPC" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9122", kisaAdi = "5307 SAYILI SIVILAŞTIRILMIŞ PETROL GAZLARI PİYASASI KANUNU İPC", adi = "5307 SAYILI SIVILAŞTIRILMIŞ PETROL GAZLARI PİYASASI KANUNU İPC" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9123", kisaAdi = "ENERJİ PİYASASI DÜZENLEME KURULUNCA ÖDENEN ANALİZ ÜCRETİNİN GERİ ALINMASI", adi = "ENERJİ PİYASASI DÜZENLEME KURULUNCA ÖDENEN ANALİZ ÜCRETİNİN GERİ ALINMASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9124", kisaAdi = "KİŞİLERDEN ALACAK FAİZLERİ", adi = "KİŞİLERDEN ALACAK FAİZLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9125", kisaAdi = "AĞAÇLANDIRMA FONU YÖNETMELİĞİNE GÖRE VERİLEN KREDİLERDEN GERİ ALINANLAR", adi = "AĞAÇLANDIRMA FONU YÖNETMELİĞİNE GÖRE VERİLEN KREDİLERDEN GERİ ALINANLAR" });
            // Same wording as the 1026 entry apart from the closing words. A Contains search on
            // the common part returns both 1026 and 9126.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9126", kisaAdi = "5254 SAYILI KANUNA GÖRE MUHTAÇ ÇİFTÇİLERE VERİLEN ÖDÜNÇ TOHUMLUKLARDAN HAZİNE ALACAĞINA DÖNÜŞENLER", adi = "5254 SAYILI KANUNA GÖRE MUHTAÇ ÇİFTÇİLERE VERİLEN ÖDÜNÇ TOHUMLUKLARDAN HAZİNE ALACAĞINA DÖNÜŞENLER" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9127", kisaAdi = "2004/5682 SAYILI BKK İLE HAZİNE ALACĞINA DÖNÜŞEN TOHUMLUK KREDİLERİ", adi = "2004/5682 SAYILI BKK İLE HAZİNE ALACĞINA DÖNÜŞEN TOHUMLUK KREDİLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9128", kisaAdi = "4447 SAYILI İŞSİZLİK SİGORTASI KANUNU UYARINCA KESİLEN İ.P.C", adi = "4447 SAYILI İŞSİZLİK SİGORTASI KANUNU UYARINCA KESİLEN İ.P.C" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9129", kisaAdi = "4904 SAYILI İŞ KURUMU KANUNU UYARINCA KESİLEN İ.P.C.", adi = "4904 SAYILI İŞ KURUMU KANUNU UYARINCA KESİLEN İ.P.C." });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9130", kisaAdi = "YABANCILARA VERİLECEK ÇALIŞMA İZİN BELGESİ HARCI", adi = "YABANCILARA VERİLECEK ÇALIŞMA İZİN BELGESİ HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9131", kisaAdi = "VERASET VE İNTİKAL VERGİSİ (SAİR İVAZSIZ İNTİKALLER)", adi = "VERASET VE İNTİKAL VERGİSİ (SAİR İVAZSIZ İNTİKALLER)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9132", kisaAdi = "KLAVUZLUK VE ROMÖRKÖRCÜLÜK HİZMET PAYI", adi = "KLAVUZLUK VE ROMÖRKÖRCÜLÜK HİZMET PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9133", kisaAdi = "MAHALLİ İDARELERDEN ALINAN PAYLAR", adi = "MAHALLİ İDARELERDEN ALINAN PAYLAR" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9134", kisaAdi = "İKİ İHALE ARASINDAKİ FARK (MENKULMALLAR İÇİN)", adi = "İKİ İHALE ARASINDAKİ FARK (MENKULMALLAR İÇİN)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9135", kisaAdi = "İKİ İHALE ARASINDAKİ FARK (GAYRİMENKULMALLAR İÇİN)", adi = "İKİ İHALE ARASINDAKİ FARK (GAYRİMENKULMALLAR İÇİN)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9136", kisaAdi = "ENERJİ PİYASASI DÜZENLEME KURUMU PETROL KATILIM PAYI", adi = "ENERJİ PİYASASI DÜZENLEME KURUMU PETROL KATILIM PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9137", kisaAdi = "GELİR VERGİSİ MÜNFERİT BEYAN", adi = "GELİR VERGİSİ MÜNFERİT BEYAN" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9138", kisaAdi = "KURUMLAR VERGİSİ ÖZEL BEYANI", adi = "KURUMLAR VERGİSİ ÖZEL BEYANI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9139", kisaAdi = "YABANCI DEVLETLERE AİT VERGİ ALACAĞI", adi = "YABANCI DEVLETLERE AİT VERGİ ALACAĞI" });
            // One of the longest names in the list. Fixed-width storage or display of adi needs to
            // allow for values of this size.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9140", kisaAdi = "DENİZ ARAÇLARI BAĞLAMA KÜTÜĞÜ RUHSATNAMELERİNDEN VE VİZELERİNDEN ALINACAK HARÇLAR-DENİZCİLİK MÜSTEŞARLIĞI", adi = "DENİZ ARAÇLARI BAĞLAMA KÜTÜĞÜ RUHSATNAMELERİNDEN VE VİZELERİNDEN ALINACAK HARÇLAR-DENİZCİLİK MÜSTEŞARLIĞI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9141", kisaAdi = "DENİZ ARAÇLARI BAĞLAMA KÜTÜĞÜ RUHSAT VE VİZE İDARİ PARA CEZASI", adi = "DENİZ ARAÇLARI BAĞLAMA KÜTÜĞÜ RUHSAT VE VİZE İDARİ PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9142", kisaAdi = "BELEDİYELERCE TAHSİL EDİLEN EĞLENCE VERGİSİ %75 LİK KÜLTÜR BAKANLIĞI PAYI", adi = "BELEDİYELERCE TAHSİL EDİLEN EĞLENCE VERGİSİ %75 LİK KÜLTÜR BAKANLIĞI PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9143", kisaAdi = "TEDAVİ MASRAFLARININ TAHSİLİ", adi = "TEDAVİ MASRAFLARININ TAHSİLİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9145", kisaAdi = "SOSYAL YARDIMLAŞMA DAYANIŞMA VAKFI ALACAKLARI", adi = "SOSYAL YARDIMLAŞMA DAYANIŞMA VAKFI ALACAKLARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9146", kisaAdi = "MOTORLU ARAÇ TRAFİK BELGESİ BEDELİ", adi = "MOTORLU ARAÇ TRAFİK BELGESİ BEDELİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9147", kisaAdi = "MOTORLU ARAÇ TESCİL BELGESİ BEDELİ", adi = "MOTORLU ARAÇ TESCİL BELGESİ BEDELİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9148", kisaAdi = "4915 ve 5035 SK. GÖRE AVCILIK RUHSATI HARCI", adi = "4915 ve 5035 SK. GÖRE AVCILIK RUHSATI HARCI" });
            // Some words are run together in this value, for example "ÇEVRENİNİYİLEŞTİRİLMESİ". A
            // search that splits on spaces will not find the separate words inside it.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9149", kisaAdi = "KİRLETİLEN ÇEVRENİNİYİLEŞTİRİLMESİ İÇİNGENEL BÜTÇE KAPS.İD.YAPILAN HARCAMALARIN TAHSİLATI", adi = "KİRLETİLEN ÇEVRENİNİYİLEŞTİRİLMESİ İÇİNGENEL BÜTÇE KAPS.İD.YAPILAN HARCAMALARIN TAHSİLATI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9150", kisaAdi = "TARIM SATIŞ KOOPERATİFLERİ BİRLİKLERİNİN DESTEKLEME FİYAT İSTİKRAR FONU", adi = "TARIM SATIŞ KOOPERATİFLERİ BİRLİKLERİNİN DESTEKLEME FİYAT İSTİKRAR FONU" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9151", kisaAdi = "YOLCU BERABERİNDE GETİRİLEN TELEFON KULLANIM İZİN HARCI", adi = "YOLCU BERABERİNDE GETİRİLEN TELEFON KULLANIM İZİN HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9152", kisaAdi = "5602 SAYILI ŞANS OYUNLARI HASILATINDAN ALINAN VERGİ,FON VE PAYLAR", adi = "5602 SAYILI ŞANS OYUNLARI HASILATINDAN ALINAN VERGİ,FON VE PAYLAR" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9153", kisaAdi = "5736 SAYILI KANUN UYARINCA TAHSİL EDİLECEK ECRİMİSİL GELİRLERİ", adi = "5736 SAYILI KANUN UYARINCA TAHSİL EDİLECEK ECRİMİSİL GELİRLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9154", kisaAdi = "KİMLİK ADRES PAYLAŞIM SİSTEMİNDEN ALINAN KAYIT KATILIM PAYI", adi = "KİMLİK ADRES PAYLAŞIM SİSTEMİNDEN ALINAN KAYIT KATILIM PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9155", kisaAdi = "KARAYOLLARI GEÇİŞ ÜCRETİ", adi = "KARAYOLLARI GEÇİŞ ÜCRETİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9158", kisaAdi = "3039 SAYILI ÇELTİK EKİM KANUNU İPC", adi = "3039 SAYILI ÇELTİK EKİM KANUNU İPC" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9159", kisaAdi = "SPK TARAFINDAN VERİLEN İPC LERİN %50 BÜTÇEYE GELİR KAYDEDİLECEK KISMI", adi = "SPK TARAFINDAN VERİLEN İPC LERİN %50 BÜTÇEYE GELİR KAYDEDİLECEK KISMI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9160", kisaAdi = "MADENLERDEN ALINAN DEVLET HAKKINDAN %50 İL ÖZEL İDARE PAYI", adi = "MADENLERDEN ALINAN DEVLET HAKKINDAN %50 İL ÖZEL İDARE PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9161", kisaAdi = "MADENLERDEN ALINAN DEVLET HAKKININ %30 FAZLALARI(ORMAN GENEL MÜDÜRLÜĞÜ PAYI)", adi = "MADENLERDEN ALINAN DEVLET HAKKININ %30 FAZLALARI(ORMAN GENEL MÜDÜRLÜĞÜ PAYI)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9162", kisaAdi = "KADASTRO HARÇLARI", adi = "KADASTRO HARÇLARI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9164", kisaAdi = "PASAPORT SATIŞ BEDELİ", adi = "PASAPORT SATIŞ BEDELİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9165", kisaAdi = "KONSOLOSLUK HARCI", adi = "KONSOLOSLUK HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9166", kisaAdi = "KARAR VE İLAM HARCI", adi = "KARAR VE İLAM HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9167", kisaAdi = "MADENLERDEN ALINAN DEVLET HAKKINDAN %50 (%25 KÖY PAYI) İL ÖZEL İDARE PAYI", adi = "MADENLERDEN ALINAN DEVLET HAKKINDAN %50 (%25 KÖY PAYI) İL ÖZEL İDARE PAYI" });
            // Codes in this area skip numbers, for example 9176 is followed by 9179. Code that
            // walks codes numerically must check membership rather than assume every number in a
            // range exists.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9168", kisaAdi = "KAMU İHALE KANUNU 53. MADDE", adi = "KAMU İHALE KANUNU 53. MADDE" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9169", kisaAdi = "MADEN RUHSAT HARCI", adi = "MADEN RUHSAT HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9170", kisaAdi = "BANKA KURULUŞ FAALİYET HARCI", adi = "BANKA KURULUŞ FAALİYET HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9171", kisaAdi = "SORUMLU SIFATIYLA VERİLEN ÖTV 1. LİSTE", adi = "SORUMLU SIFATIYLA VERİLEN ÖTV 1. LİSTE" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9172", kisaAdi = "ASKERİ KANTİN VE SOSYAL TESİSLERDE VERİLEN AÇIĞIN GERİ ALINMASI", adi = "ASKERİ KANTİN VE SOSYAL TESİSLERDE VERİLEN AÇIĞIN GERİ ALINMASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9173", kisaAdi = "ECRİMİSİL 6009 S.K 24. MADDESİ BÜTÇE GELİRİ", adi = "ECRİMİSİL 6009 S.K 24. MADDESİ BÜTÇE GELİRİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9174", kisaAdi = "ECRİMİSİL 6009 S.K 24. MADDESİ KÖY PAYI", adi = "ECRİMİSİL 6009 S.K 24. MADDESİ KÖY PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9175", kisaAdi = "SURİYE UYRUKLULARA AİT TAŞINIR VE TAŞINMAZ MAL GELİRLERİ", adi = "SURİYE UYRUKLULARA AİT TAŞINIR VE TAŞINMAZ MAL GELİRLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9176", kisaAdi = "ANAYASA MAHKEMESİ BAŞVURU HARCI", adi = "ANAYASA MAHKEMESİ BAŞVURU HARCI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9179", kisaAdi = "6183 SAYILI KANUNUN 79.MADDESİ", adi = "6183 SAYILI KANUNUN 79.MADDESİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9180", kisaAdi = "TELSİZ, TELEFON VE TELGRAF KANUNU İDARİ PARA CEZASI %80 İ", adi = "TELSİZ, TELEFON VE TELGRAF KANUNU İDARİ PARA CEZASI %80 İ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9181", kisaAdi = "6111 Sayılı Kanunun 10. Maddesine Göre Verilecek ÖTV Beyannamesi", adi = "6111 Sayılı Kanunun 10. Maddesine Göre Verilecek ÖTV Beyannamesi" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9185", kisaAdi = "HESAPLANAN TRAFİK CEZASI FAİZİ", adi = "HESAPLANAN TRAFİK CEZASI FAİZİ" });
            // Related to 9090 by its opening words. See that entry for the shared-prefix effect on
            // text filters.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9190", kisaAdi = "ÇEŞİTLİ GELİRLER(GECİKME ZAMMI HESAPLANAN)", adi = "ÇEŞİTLİ GELİRLER(GECİKME ZAMMI HESAPLANAN)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9196", kisaAdi = "EXIMBANK IRAK KREDİ PROGRAMI ANA PARA", adi = "EXIMBANK IRAK KREDİ PROGRAMI ANA PARA" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9197", kisaAdi = "6113 Sayılı Kanun Kapsamında Devir Tahakkukları", adi = "6113 Sayılı Kanun Kapsamında Devir Tahakkukları" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9198", kisaAdi = "MUAYENE DENETİM VE KONTROL ÜCRETLERİ", adi = "MUAYENE DENETİM VE KONTROL ÜCRETLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9200", kisaAdi = "DSİ SULAMA TESİSLERİ İŞLETME VE BAKIM ÜCRETİ", adi = "DSİ SULAMA TESİSLERİ İŞLETME VE BAKIM ÜCRETİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9201", kisaAdi = "DSİ SULAMA TESİSLERİ YATIRIM BEDELİ", adi = "DSİ SULAMA TESİSLERİ YATIRIM BEDELİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9202", kisaAdi = "DSİ İÇME-KULLANMA, SANAYİ SUYU ORTAK TESİS İŞLETME VE BAKIM MASRAFI", adi = "DSİ İÇME-KULLANMA, SANAYİ SUYU ORTAK TESİS İŞLETME VE BAKIM MASRAFI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9203", kisaAdi = "DSİ HES LERE SU SAĞLAYAN TESİSLERE YAPILAN İŞLETME VE BAKIM MASRAFLARI", adi = "DSİ HES LERE SU SAĞLAYAN TESİSLERE YAPILAN İŞLETME VE BAKIM MASRAFLARI" });
            // The adi ends with a full stop, which is part of the stored value. An exact
            // comparison against the name without it fails.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9213", kisaAdi = "GENEL BÜTÇEYE DAHİL, BÜTÇE KAPSAMI DIŞINDAKİ FAALİYETLER NEDENİYLE YAPILAN TEVKİFAT.", adi = "GENEL BÜTÇEYE DAHİL, BÜTÇE KAPSAMI DIŞINDAKİ FAALİYETLER NEDENİYLE YAPILAN TEVKİFAT." });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9220", kisaAdi = "6200 SAYILI KANUNA GÖRE ALINAN ZAM", adi = "6200 SAYILI KANUNA GÖRE ALINAN ZAM" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9221", kisaAdi = "DİĞER HİZMET GELİRLERİ", adi = "DİĞER HİZMET GELİRLERİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9223", kisaAdi = "DENETİM KURULUŞLARI YETKİLENDİRME BELGELERİ KAMU MAKTU", adi = "DENETİM KURULUŞLARI YETKİLENDİRME BELGELERİ KAMU MAKTU" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9224", kisaAdi = "DENETİM KURULUŞLARI YETKİLENDİRME BELGELERİ KAMU NİSBİ", adi = "DENETİM KURULUŞLARI YETKİLENDİRME BELGELERİ KAMU NİSBİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9225", kisaAdi = "DENETİM KURULUŞLARI YETKİLENDİRME BELGELERİ DİĞER MAKTU", adi = "DENETİM KURULUŞLARI YETKİLENDİRME BELGELERİ DİĞER MAKTU" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9226", kisaAdi = "DENETİM KURULUŞLARI YETKİLENDİRME BELGELERİ DİĞER NİSBİ", adi = "DENETİM KURULUŞLARI YETKİLENDİRME BELGELERİ DİĞER NİSBİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9227", kisaAdi = "YEMİNLİ MALİ MÜŞAVİRLİK RUHSATI", adi = "YEMİNLİ MALİ MÜŞAVİRLİK RUHSATI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9228", kisaAdi = "BAĞIMSIZ DENETCİ YETKİLENDİRME BELGESİ", adi = "BAĞIMSIZ DENETCİ YETKİLENDİRME BELGESİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9229", kisaAdi = "SERBEST MUHASEBECİ MALİ MÜŞAVİRLİK RUHSATI", adi = "SERBEST MUHASEBECİ MALİ MÜŞAVİRLİK RUHSATI" });
            // 9246 and 9247 have names that extend the 9146 and 9147 names with a leading "ASBIS".
            // A Contains search on the 9146 name therefore also returns 9246.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9246", kisaAdi = "ASBIS MOTORLU ARAÇ TRAFİK BELGESİ BEDELİ", adi = "ASBIS MOTORLU ARAÇ TRAFİK BELGESİ BEDELİ" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9247", kisaAdi = "ASBIS MOTORLU ARAÇ TESCİL BELGESİ BEDELİ", adi = "ASBIS MOTORLU ARAÇ TESCİL BELGESİ BEDELİ" });
            // Contains a "˜" character before "İ.P.C". It must be matched exactly, and code that
            // converts names to a restricted character set has to decide how to handle it.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9301", kisaAdi = "GENEL BÜTÇE DIŞINDA KALAN KURUMLAR TARAFINDAN YAPILAN ˜İ.P.C", adi = "GENEL BÜTÇE DIŞINDA KALAN KURUMLAR TARAFINDAN YAPILAN ˜İ.P.C" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9302", kisaAdi = "KARAYOLLARI GEÇİŞ ÜCRETİ/İDARİ PARA CEZASI", adi = "KARAYOLLARI GEÇİŞ ÜCRETİ/İDARİ PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9303", kisaAdi = "6183 S.K. 22/A MADDESİNE GÖRE İ.P.C.", adi = "6183 S.K. 22/A MADDESİNE GÖRE İ.P.C." });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9304", kisaAdi = "TELGRAF VE TELEFON KANUNU 2.MADDE İDARİ PARA CEZASI", adi = "TELGRAF VE TELEFON KANUNU 2.MADDE İDARİ PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9305", kisaAdi = "SPOR MÜSABAKALARINDA ŞİDDET VE DÜZENSİZLİĞİN ÖNLENMESİ KANUNU UYARINCA İPC", adi = "SPOR MÜSABAKALARINDA ŞİDDET VE DÜZENSİZLİĞİN ÖNLENMESİ KANUNU UYARINCA İPC" });
            // Identical text to 9006. Only the kodu tells them apart, and lookups by kisaAdi
            // return the 9006 entry instead.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9306", kisaAdi = "1475 SAYILI İŞ KANUNUNA BAĞLI PARA CEZASI", adi = "1475 SAYILI İŞ KANUNUNA BAĞLI PARA CEZASI" });
            // Looks like 9007, but this one has ordinary spaces while 9007 has U+00A0 characters.
            // The two strings are unequal, so a search typed with normal spaces finds this entry
            // and not 9007.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9307", kisaAdi = "3516 SAYILI KANUNA GÖRE ÖLÇÜ AYAR PARA CEZASI", adi = "3516 SAYILI KANUNA GÖRE ÖLÇÜ AYAR PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9308", kisaAdi = "SU ÜRÜNLERİ KANUNUNA GÖRE VERİLEN IPC.", adi = "SU ÜRÜNLERİ KANUNUNA GÖRE VERİLEN IPC." });
            // Identical text to 9009. A name-based lookup never returns this entry.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9309", kisaAdi = "TURİZM PARA CEZASI", adi = "TURİZM PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9310", kisaAdi = "5549 SAYILI SUÇ GELİRLERİNİN AKLANMASININ ÖNLENMESİ İ.P.C", adi = "5549 SAYILI SUÇ GELİRLERİNİN AKLANMASININ ÖNLENMESİ İ.P.C" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9311", kisaAdi = "TÜTÜN MAMULLERİNİN ZARARLARININ ÖNLENMESİNE DAİR KANUN UYARINCA AL.İ.P.C(4207 S.K.)", adi = "TÜTÜN MAMULLERİNİN ZARARLARININ ÖNLENMESİNE DAİR KANUN UYARINCA AL.İ.P.C(4207 S.K.)" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9312", kisaAdi = "ELEKTRONİK HABERLEŞME KANUNU İDARİ PARA CEZASI", adi = "ELEKTRONİK HABERLEŞME KANUNU İDARİ PARA CEZASI" });
            // Identical text to 9101, which is added earlier and wins any First or Find on
            // kisaAdi.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9315", kisaAdi = "ŞEKER KANUNU İDARİ PARA CEZASI", adi = "ŞEKER KANUNU İDARİ PARA CEZASI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9316", kisaAdi = "4054 SAYILI REKABET KANUNUNUN 55. MADDE KAPSAMINDA İPC", adi = "4054 SAYILI REKABET KANUNUNUN 55. MADDE KAPSAMINDA İPC" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9317", kisaAdi = "5326 SAYILI KANUN UYARINCA CUMHURİYET SAVCILIKLARINCA VERİLEN İ.P.C.", adi = "5326 SAYILI KANUN UYARINCA CUMHURİYET SAVCILIKLARINCA VERİLEN İ.P.C." });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9318", kisaAdi = "5326 SAYILI KANUN UYARINCA MAHKEMELER TARAFINDAN VERİLEN İ.P.C.", adi = "5326 SAYILI KANUN UYARINCA MAHKEMELER TARAFINDAN VERİLEN İ.P.C." });
            // The name contains an apostrophe as well as a percent sign, which matters when the
            // value is placed in quoted or pattern strings.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9319", kisaAdi = "SPK TARAFINDAN VERİLEN İPC.'LERİN %50 YATIRIMCILARI KORUMA FONU PAYI", adi = "SPK TARAFINDAN VERİLEN İPC.'LERİN %50 YATIRIMCILARI KORUMA FONU PAYI" });
            _vergiTipleri.Add(new VergiTipleri { kodu = "9341", kisaAdi = "MERA FONU PARA CEZASI(5326 S.KABAHATLER)", adi = "MERA FONU PARA CEZASI(5326 S.KABAHATLER)" });
            // Last four-digit code. Ordinally "9901" sorts after every other four-digit code here
            // and before "SGK_PRIM". The three-digit codes that follow sort between "4811" and
            // "8001", because '7' falls between '4' and '8'.
            _vergiTipleri.Add(new VergiTipleri { kodu = "9901", kisaAdi = "ADİ ORTAKLIK MÜKELLEFİYETSİZ MÜKELLEF KAYDI İÇİN VERGİ KODU", adi = "ADİ ORTAKLIK MÜKELLEFİYETSİZ MÜKELLEF KAYDI İÇİN VERGİ KODU" });
            // The first of three three-digit codes. Here kisaAdi repeats the code as a prefix
            // ("701 - "). Code that pads codes to four digits, or expects a leading zero, will not
            // find "701". Comparing with "0701" fails, since kodu is compared as text.
            _vergiTipleri.Add(new VergiTipleri { kodu = "701", kisaAdi = "701 - 3065 s. KDV Kanununun 11/1-c md. Kapsamındaki İhraç Kayıtlı Satış", adi = "701 - 3065 s. KDV Kanununun 11/1-c md. Kapsamındaki İhraç Kayıtlı Satış" });
            // Same three-digit form and code-prefixed kisaAdi as 701. Building display text as
            // kodu + " - " + kisaAdi would repeat the number for these three entries only.
            _vergiTipleri.Add(new VergiTipleri { kodu = "702", kisaAdi = "702 - DİİB ve Geçici Kabul Rejimi Kapsamındaki Satışlar", adi = "702 - DİİB ve Geçici Kabul Rejimi Kapsamındaki Satışlar" });
            // Last of the three-digit codes. The full set is "701", "702" and "703", placed here
            // at the end of insertion order rather than in ascending order.
            _vergiTipleri.Add(new VergiTipleri { kodu = "703", kisaAdi = "703 - 4760 s. ÖTV Kanununun 8/2 Md. Kapsamındaki İhraç Kayıtlı Satış", adi = "703 - 4760 s. ÖTV Kanununun 8/2 Md. Kapsamındaki İhraç Kayıtlı Satış" });
            // Same text as the sgkPrim field but a separate object. This is the last entry, so
            // Liste()[396] and vergiKodlari[396] refer to it after a single build, and the Count
            // of both is 397.
            _vergiTipleri.Add(new VergiTipleri { kodu = "SGK_PRIM", kisaAdi = "SGK PRİM KESİNTİSİ", adi = "SGK PRİM KESİNTİSİ" });

            // Projects every kodu in list order into a new List<string> and replaces the public
            // field. Because the projection runs after all Adds, the result has 397 strings after
            // the static constructor's pass, starting "0071", "9077" and ending "SGK_PRIM". The
            // new list is independent of _vergiTipleri, so later changes to either one do not
            // affect the other until this method runs again.
            vergiKodlari = _vergiTipleri.Select(x => x.kodu).ToList();
        }
    }
}
