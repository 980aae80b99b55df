/*
 * Holds a fixed table of the 81 provinces, each with its two-digit plate code and its name. The
 * static constructor builds the table once, before the type is first used, by calling
 * ListeyiOlustur under a lock. Liste then hands out that same list. Every caller shares one list
 * object, and nothing in this class writes to it after construction.
 */
using System.Collections.Generic;

namespace selveLin.Classes
{
    /// <summary>
    /// The 81 provinces with their plate codes ("01" Adana ... "81" Düzce). The setup wizard finds
    /// the firm's city here by name or by code.
    /// </summary>
    public class Sehirler
    {
        /// <summary>
        /// The single shared list. It is assigned only in the static constructor, so it is never
        /// null once any member of Sehirler is reached.
        /// </summary>
        static List<Sehirler> _sehirler;
        /// <summary>
        /// Static field initializers run before the static constructor body, so this object already
        /// exists when the constructor locks on it.
        /// </summary>
        static object lockSys = new object();

        /// <summary>
        /// Always two digits with a leading zero: Ankara is "06", not "6". A match against a number
        /// or unpadded text must format it first; 6 gives "06" with ToString("00").
        /// </summary>
        public string kodu { get; set; }
        /// <summary>
        /// Names keep Turkish letters such as İ, ı and ğ, so a case-insensitive match depends on
        /// the culture used. Under ordinal or invariant rules, "istanbul" does not equal
        /// "İstanbul".
        /// </summary>
        public string adi { get; set; }

        /// <summary>
        /// Returns the shared list itself rather than a copy. Adding, removing or sorting through
        /// the result changes what every later caller sees.
        /// </summary>
        public static List<Sehirler> Liste()
        {
            return _sehirler;
        }

        /// <summary>
        /// The runtime runs this once, before Liste is first called, so the list is complete before
        /// anyone can read it.
        /// </summary>
        static Sehirler()
        {
            lock (lockSys)
            {
                _sehirler = new List<Sehirler>();
                ListeyiOlustur();
            }
        }

        /// <summary>
        /// Entries are added in plate-code order, so a province's index is its code minus one:
        /// Liste()[33] is "34", İstanbul, and Liste()[0] is "01", Adana.
        /// </summary>
        private static void ListeyiOlustur()
        {
            _sehirler.Add(new Sehirler { kodu = "01", adi = "Adana" });
            _sehirler.Add(new Sehirler { kodu = "02", adi = "Adıyaman" });
            _sehirler.Add(new Sehirler { kodu = "03", adi = "Afyonkarahisar" });
            _sehirler.Add(new Sehirler { kodu = "04", adi = "Ağrı" });
            _sehirler.Add(new Sehirler { kodu = "05", adi = "Amasya" });
            _sehirler.Add(new Sehirler { kodu = "06", adi = "Ankara" });
            _sehirler.Add(new Sehirler { kodu = "07", adi = "Antalya" });
            _sehirler.Add(new Sehirler { kodu = "08", adi = "Artvin" });
            _sehirler.Add(new Sehirler { kodu = "09", adi = "Aydın" });
            _sehirler.Add(new Sehirler { kodu = "10", adi = "Balıkesir" });
            _sehirler.Add(new Sehirler { kodu = "11", adi = "Bilecik" });
            _sehirler.Add(new Sehirler { kodu = "12", adi = "Bingöl" });
            _sehirler.Add(new Sehirler { kodu = "13", adi = "Bitlis" });
            _sehirler.Add(new Sehirler { kodu = "14", adi = "Bolu" });
            _sehirler.Add(new Sehirler { kodu = "15", adi = "Burdur" });
            _sehirler.Add(new Sehirler { kodu = "16", adi = "Bursa" });
            _sehirler.Add(new Sehirler { kodu = "17", adi = "Çanakkale" });
            _sehirler.Add(new Sehirler { kodu = "18", adi = "Çankırı" });
            _sehirler.Add(new Sehirler { kodu = "19", adi = "Çorum" });
            _sehirler.Add(new Sehirler { kodu = "20", adi = "Denizli" });
            _sehirler.Add(new Sehirler { kodu = "21", adi = "Diyarbakır" });
            _sehirler.Add(new Sehirler { kodu = "22", adi = "Edirne" });
            _sehirler.Add(new Sehirler { kodu = "23", adi = "Elazığ" });
            _sehirler.Add(new Sehirler { kodu = "24", adi = "Erzincan" });
            _sehirler.Add(new Sehirler { kodu = "25", adi = "Erzurum" });
            _sehirler.Add(new Sehirler { kodu = "26", adi = "Eskişehir" });
            _sehirler.Add(new Sehirler { kodu = "27", adi = "Gaziantep" });
            _sehirler.Add(new Sehirler { kodu = "28", adi = "Giresun" });
            _sehirler.Add(new Sehirler { kodu = "29", adi = "Gümüşhane" });
            _sehirler.Add(new Sehirler { kodu = "30", adi = "Hakkari" });
            _sehirler.Add(new Sehirler { kodu = "31", adi = "Hatay" });
            _sehirler.Add(new Sehirler { kodu = "32", adi = "Isparta" });
            // The order follows the code, not the name. Mersin ("33") sits between Isparta and
            // İstanbul, and Aksaray ("68") comes after Zonguldak, so a lookup by name must search
            // the whole list rather than rely on alphabetical order.
            _sehirler.Add(new Sehirler { kodu = "33", adi = "Mersin" });
            _sehirler.Add(new Sehirler { kodu = "34", adi = "İstanbul" });
            _sehirler.Add(new Sehirler { kodu = "35", adi = "İzmir" });
            _sehirler.Add(new Sehirler { kodu = "36", adi = "Kars" });
            _sehirler.Add(new Sehirler { kodu = "37", adi = "Kastamonu" });
            _sehirler.Add(new Sehirler { kodu = "38", adi = "Kayseri" });
            _sehirler.Add(new Sehirler { kodu = "39", adi = "Kırklareli" });
            _sehirler.Add(new Sehirler { kodu = "40", adi = "Kırşehir" });
            _sehirler.Add(new Sehirler { kodu = "41", adi = "Kocaeli" });
            _sehirler.Add(new Sehirler { kodu = "42", adi = "Konya" });
            _sehirler.Add(new Sehirler { kodu = "43", adi = "Kütahya" });
            _sehirler.Add(new Sehirler { kodu = "44", adi = "Malatya" });
            _sehirler.Add(new Sehirler { kodu = "45", adi = "Manisa" });
            _sehirler.Add(new Sehirler { kodu = "46", adi = "Kahramanmaraş" });
            _sehirler.Add(new Sehirler { kodu = "47", adi = "Mardin" });
            _sehirler.Add(new Sehirler { kodu = "48", adi = "Muğla" });
            _sehirler.Add(new Sehirler { kodu = "49", adi = "Muş" });
            _sehirler.Add(new Sehirler { kodu = "50", adi = "Nevşehir" });
            _sehirler.Add(new Sehirler { kodu = "51", adi = "Niğde" });
            _sehirler.Add(new Sehirler { kodu = "52", adi = "Ordu" });
            _sehirler.Add(new Sehirler { kodu = "53", adi = "Rize" });
            _sehirler.Add(new Sehirler { kodu = "54", adi = "Sakarya" });
            _sehirler.Add(new Sehirler { kodu = "55", adi = "Samsun" });
            _sehirler.Add(new Sehirler { kodu = "56", adi = "Siirt" });
            _sehirler.Add(new Sehirler { kodu = "57", adi = "Sinop" });
            _sehirler.Add(new Sehirler { kodu = "58", adi = "Sivas" });
            _sehirler.Add(new Sehirler { kodu = "59", adi = "Tekirdağ" });
            _sehirler.Add(new Sehirler { kodu = "60", adi = "Tokat" });
            _sehirler.Add(new Sehirler { kodu = "61", adi = "Trabzon" });
            _sehirler.Add(new Sehirler { kodu = "62", adi = "Tunceli" });
            _sehirler.Add(new Sehirler { kodu = "63", adi = "Şanlıurfa" });
            _sehirler.Add(new Sehirler { kodu = "64", adi = "Uşak" });
            _sehirler.Add(new Sehirler { kodu = "65", adi = "Van" });
            _sehirler.Add(new Sehirler { kodu = "66", adi = "Yozgat" });
            _sehirler.Add(new Sehirler { kodu = "67", adi = "Zonguldak" });
            _sehirler.Add(new Sehirler { kodu = "68", adi = "Aksaray" });
            _sehirler.Add(new Sehirler { kodu = "69", adi = "Bayburt" });
            _sehirler.Add(new Sehirler { kodu = "70", adi = "Karaman" });
            _sehirler.Add(new Sehirler { kodu = "71", adi = "Kırıkkale" });
            _sehirler.Add(new Sehirler { kodu = "72", adi = "Batman" });
            _sehirler.Add(new Sehirler { kodu = "73", adi = "Şırnak" });
            _sehirler.Add(new Sehirler { kodu = "74", adi = "Bartın" });
            _sehirler.Add(new Sehirler { kodu = "75", adi = "Ardahan" });
            _sehirler.Add(new Sehirler { kodu = "76", adi = "Iğdır" });
            _sehirler.Add(new Sehirler { kodu = "77", adi = "Yalova" });
            _sehirler.Add(new Sehirler { kodu = "78", adi = "Karabük" });
            _sehirler.Add(new Sehirler { kodu = "79", adi = "Kilis" });
            _sehirler.Add(new Sehirler { kodu = "80", adi = "Osmaniye" });
            // This is the last entry, so the list ends with 81 items and "81" as its highest code.
            _sehirler.Add(new Sehirler { kodu = "81", adi = "Düzce" });
        }
    }
}
