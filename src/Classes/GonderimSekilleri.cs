/*
 * Keeps a fixed in-memory catalogue of eight shipment modes, each an integer Id and a Turkish
 * display name. The static constructor creates the shared list and fills it through
 * ListeyiOlustur, which also builds the string Id list. Liste returns that same shared list, not a
 * copy, so any change a caller makes is seen by every other caller.
 */
using System.Collections.Generic;
using System.Linq;

namespace selveLin.Classes
{
    public class GonderimSekilleri
    {
        /// <summary>
        /// Holds the Ids as strings "1" to "8", in list order.
        /// </summary>
        public static List<string> gonderilmeSekliIdleri;
        static List<GonderimSekilleri> _gonderimSekilleri;
        static object lockSys = new object();
        
        public int Id { get; set; }
        public string Name { get; set; }

        public static List<GonderimSekilleri> Liste()
        {
            return _gonderimSekilleri;
        }

        static GonderimSekilleri()
        {
            lock (lockSys)
            {
                _gonderimSekilleri = new List<GonderimSekilleri>();
                ListeyiOlustur();
            }
        }

        /// <summary>
        /// This is public, so each further call appends eight more entries with repeated Ids.
        /// </summary>
        public static void ListeyiOlustur()
        {
            _gonderimSekilleri.Add(new GonderimSekilleri {
                Id = 1,
                Name = "Denizyolu"});
            _gonderimSekilleri.Add(new GonderimSekilleri {
                Id = 2,
                Name = "Demiryolu"});
            _gonderimSekilleri.Add(new GonderimSekilleri {
                Id = 3,
                Name = "Karayolu"});
            _gonderimSekilleri.Add(new GonderimSekilleri {
                Id = 4,
                Name = "Havayolu"});
            _gonderimSekilleri.Add(new GonderimSekilleri {
                Id = 5,
                Name = "Posta"});
            _gonderimSekilleri.Add(new GonderimSekilleri {
                Id = 6,
                Name = "Çok araçlı"});
            _gonderimSekilleri.Add(new GonderimSekilleri {
                Id = 7,
                Name = "Sabit taşıma tesisleri"});
            _gonderimSekilleri.Add(new GonderimSekilleri {
                Id = 8,
                Name = "İç su taşımacılığı"});
            // This runs after all eight adds, so the string Ids match the whole list.
            gonderilmeSekliIdleri = _gonderimSekilleri.Select(x => x.Id.ToString()).ToList();
        }
    }
}
