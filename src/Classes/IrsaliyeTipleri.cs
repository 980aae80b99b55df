using System.Collections.Generic;

namespace selveLin.Classes
{
    /// <summary>
    /// Despatch advice type codes, in the pattern of FaturaTipleri: SEVK for a despatch sent with
    /// the goods, MATBUDAN for one issued after a printed despatch note. Liste must stay below the
    /// instances it holds.
    /// </summary>
    public sealed class IrsaliyeTipleri
    {
        public static readonly IrsaliyeTipleri SEVK = new IrsaliyeTipleri(1, "SEVK", "Sevk");
        public static readonly IrsaliyeTipleri MATBUDAN = new IrsaliyeTipleri(2, "MATBUDAN", "Matbudan");
        public static readonly List<IrsaliyeTipleri> Liste = new List<IrsaliyeTipleri> { SEVK, MATBUDAN };

        private readonly int id;
        private readonly string adi;
        private readonly string aciklamasi;
        private IrsaliyeTipleri(int id, string adi, string aciklamasi)
        {
            this.id = id;
            this.adi = adi;
            this.aciklamasi = aciklamasi;
        }
        public override string ToString()
        {
            return adi;
        }
        public int Id()
        {
            return id;
        }
        public string Adi()
        {
            return adi;
        }
        public string Aciklamasi()
        {
            return aciklamasi;
        }
    }
}
