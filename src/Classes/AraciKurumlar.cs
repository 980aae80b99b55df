/*
 * Keeps a fixed in-memory list of intermediary institutions, each with an Id and a name. The
 * static constructor creates the backing list and fills it the first time the type is used, and a
 * names-only list is then derived from it.
 */
using System.Collections.Generic;
using System.Linq;

namespace selveLin.Classes
{
    public class AraciKurumlar
    {
        public static List<string> araciKurumlar;
        private static List<AraciKurumlar> _araciKurumlar;
        private static readonly object lockSys = new object();
        public string Id { get; set; }
        public string name { get; set; }

        /// <summary>
        /// Returns the backing list itself, so any change a caller makes affects every later
        /// caller.
        /// </summary>
        public static List<AraciKurumlar> Liste() { return _araciKurumlar; }
        static AraciKurumlar()
        {
            lock (lockSys)
            {
                _araciKurumlar = new List<AraciKurumlar>();
                ListeyiOlustur();

            }
        }

        /// <summary>
        /// Appends to the existing list, so calling it again adds all four entries a second time.
        /// </summary>
        public static void ListeyiOlustur()
        {
            _araciKurumlar.Add(new AraciKurumlar() { Id = "7300624493", name = "Planet Payment Turkey Turistik Hizmetler Limited Şirketi" });
            _araciKurumlar.Add(new AraciKurumlar() { Id = "3810044287", name = "Global Blue Turistik Hizmetler A.Ş." });
            _araciKurumlar.Add(new AraciKurumlar() { Id = "9240492958", name = "Vergi İade Aracılık A.Ş." });
            _araciKurumlar.Add(new AraciKurumlar() { Id = "3130588214", name = "DSD Turistik Aracılık Ve Danışmanlık Hizmetleri A.Ş." });

            // Takes a snapshot of the names in insertion order; later additions to the backing
            // list do not appear here until this line runs again.
            araciKurumlar = _araciKurumlar.Select(x => x.name).ToList();
        }

        
    }
}
