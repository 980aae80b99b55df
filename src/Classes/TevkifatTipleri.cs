using System;
using System.Collections.Generic;
using System.Linq;

namespace selveLin.Classes
{
    /// <summary>
    /// Withholding types: the tax type code written into a withholding subtotal, its name and
    /// the percents it allows ("90" for 9/10). Read through Liste() and listeKodlari, in the same
    /// way as VergiTipleri.
    /// </summary>
    public class TevkifatTipleri
    {
        public string kodu { get; set; }
        public string adi { get; set; }
        public List<string> oranlar { get; set; }
        public bool isDeleted { get; set; }

        /// <summary>
        /// The same code, under the name the grid-based builder reads.
        /// </summary>
        public string Kodu { get { return kodu; } }

        public static List<string> listeKodlari;
        private static List<TevkifatTipleri> _tevkifatTipleri;

        /// <summary>
        /// Codes the tax catalogue also lists take its short name from VergiTipleri.
        /// </summary>
        public static readonly TevkifatTipleri tevkifat9015 = new TevkifatTipleri { kodu = "9015", adi = KatalogAdi("9015"), oranlar = TumOranlar() };
        public static readonly TevkifatTipleri tevkifat9017 = new TevkifatTipleri { kodu = "9017", adi = KatalogAdi("9017"), oranlar = TumOranlar() };
        public static readonly TevkifatTipleri tevkifat9022 = new TevkifatTipleri { kodu = "9022", adi = KatalogAdi("9022"), oranlar = TumOranlar() };
        public static readonly TevkifatTipleri tevkifat650 = new TevkifatTipleri { kodu = "650", adi = "DİĞERLERİ", oranlar = TumOranlar() };
        public static readonly TevkifatTipleri stopaj9903 = new TevkifatTipleri { kodu = "9903", adi = "STOPAJ", oranlar = TumOranlar() };

        static string KatalogAdi(string kodu)
        {
            VergiTipleri vergi = VergiTipleri.Liste().FirstOrDefault(x => x.kodu == kodu);
            return vergi != null ? vergi.kisaAdi : kodu;
        }

        public static List<TevkifatTipleri> Liste()
        {
            return _tevkifatTipleri;
        }

        static readonly object lockSys = new object();

        static TevkifatTipleri()
        {
            lock (lockSys)
            {
                _tevkifatTipleri = new List<TevkifatTipleri>();
                ListeyiOlustur();
            }
        }

        /// <summary>
        /// "10", "20" ... "100": every tenth.
        /// </summary>
        static List<string> TumOranlar()
        {
            return Enumerable.Range(1, 10).Select(x => (x * 10).ToString()).ToList();
        }

        static void Ekle(string kodu, string adi, params int[] onda)
        {
            _tevkifatTipleri.Add(new TevkifatTipleri { kodu = kodu, adi = adi, oranlar = onda.Select(x => (x * 10).ToString()).ToList() });
        }

        public static void ListeyiOlustur()
        {
            Ekle("601", "YAPIM İŞLERİ İLE BU İŞLERLE BİRLİKTE İFA EDİLEN MÜHENDİSLİK-MİMARLIK VE ETÜT-PROJE HİZMETLERİ", 4);
            Ekle("602", "ETÜT, PLAN-PROJE, DANIŞMANLIK, DENETİM VE BENZERİ HİZMETLER", 9);
            Ekle("603", "MAKİNE, TEÇHİZAT, DEMİRBAŞ VE TAŞITLARA AİT TADİL, BAKIM VE ONARIM HİZMETLERİ", 7);
            Ekle("604", "YEMEK SERVİS HİZMETİ", 5);
            Ekle("605", "ORGANİZASYON HİZMETİ", 5);
            Ekle("606", "İŞGÜCÜ TEMİN HİZMETLERİ", 9);
            Ekle("607", "ÖZEL GÜVENLİK HİZMETİ", 9);
            Ekle("608", "YAPI DENETİM HİZMETLERİ", 9);
            Ekle("609", "FASON OLARAK YAPTIRILAN TEKSTİL VE KONFEKSİYON İŞLERİ, ÇANTA VE AYAKKABI DİKİM İŞLERİ VE BU İŞLERE ARACILIK HİZMETLERİ", 7);
            Ekle("610", "TURİSTİK MAĞAZALARA VERİLEN MÜŞTERİ BULMA / GÖTÜRME HİZMETLERİ", 9);
            Ekle("611", "SPOR KULÜPLERİNİN YAYIN, REKLÂM VE İSİM HAKKI GELİRLERİNE KONU İŞLEMLERİ", 9);
            Ekle("612", "TEMİZLİK HİZMETİ", 9);
            Ekle("613", "ÇEVRE VE BAHÇE BAKIM HİZMETLERİ", 9);
            Ekle("614", "SERVİS TAŞIMACILIĞI HİZMETİ", 5);
            Ekle("615", "HER TÜRLÜ BASKI VE BASIM HİZMETLERİ", 7);
            Ekle("616", "DİĞER HİZMETLER", 5);
            Ekle("617", "HURDA METALDEN ELDE EDİLEN KÜLÇE TESLİMLERİ", 7);
            Ekle("618", "HURDA METALDEN ELDE EDİLENLER DIŞINDAKİ BAKIR, ÇİNKO, ALÜMİNYUM VE KURŞUN KÜLÇE TESLİMLERİ", 7);
            Ekle("619", "BAKIR, ÇİNKO VE ALÜMİNYUM ÜRÜNLERİNİN TESLİMİ", 7);
            Ekle("620", "İSTİSNADAN VAZGEÇENLERİN HURDA VE ATIK TESLİMİ", 7);
            Ekle("621", "METAL, PLASTİK, LASTİK, KAUÇUK, KÂĞIT VE CAM HURDA VE ATIKLARDAN ELDE EDİLEN HAMMADDE TESLİMİ", 9);
            Ekle("622", "PAMUK, TİFTİK, YÜN VE YAPAĞI İLE HAM POST VE DERİ TESLİMLERİ", 9);
            Ekle("623", "AĞAÇ VE ORMAN ÜRÜNLERİ TESLİMİ", 5);
            Ekle("624", "YÜK TAŞIMACILIĞI HİZMETİ", 2);
            Ekle("625", "TİCARİ REKLAM HİZMETLERİ", 3);
            Ekle("626", "DİĞER TESLİMLER", 2);
            Ekle("627", "DEMİR-ÇELİK ÜRÜNLERİNİN TESLİMİ", 5);
            _tevkifatTipleri.Add(new TevkifatTipleri { kodu = tevkifat650.kodu, adi = tevkifat650.adi, oranlar = TumOranlar() });
            for (int kod = 801; kod <= 825; kod++)
                Ekle(kod.ToString(), "TAM TEVKİFAT (" + kod + ")", 10);
            _tevkifatTipleri.Add(new TevkifatTipleri { kodu = tevkifat9015.kodu, adi = tevkifat9015.adi, oranlar = TumOranlar() });
            _tevkifatTipleri.Add(new TevkifatTipleri { kodu = tevkifat9017.kodu, adi = tevkifat9017.adi, oranlar = TumOranlar() });
            _tevkifatTipleri.Add(new TevkifatTipleri { kodu = tevkifat9022.kodu, adi = tevkifat9022.adi, oranlar = TumOranlar() });

            listeKodlari = _tevkifatTipleri.Select(x => x.kodu).ToList();
        }

        /// <summary>
        /// Whether a code written elsewhere is this type's code (see KodKarsilastirma).
        /// </summary>
        public bool KarsilastirKod(string kod)
        {
            return kodu.KarsilastirKod(kod);
        }
    }

    /// <summary>
    /// ÖTV types, the tax codes that go into ÖTV subtotals (the ÖTV lists of VergiTipleri, with
    /// the same codes and names). Read through Liste().
    /// </summary>
    public class OtvVergiTipleri
    {
        public string kodu { get; set; }
        public string kisaAdi { get; set; }
        public string adi { get; set; }
        public bool isDeleted { get; set; }

        /// <summary>
        /// The same code, under the name the grid-based builder reads.
        /// </summary>
        public string Kodu { get { return kodu; } }

        static readonly string[] otvKodlari = { "0071", "9077", "0073", "0074", "0075", "0076", "0077" };

        private static readonly List<OtvVergiTipleri> _otvVergiTipleri = VergiTipleri.Liste()
            .Where(x => otvKodlari.Contains(x.kodu))
            .Select(x => new OtvVergiTipleri { kodu = x.kodu, kisaAdi = x.kisaAdi, adi = x.adi })
            .ToList();

        public static List<OtvVergiTipleri> Liste()
        {
            return _otvVergiTipleri;
        }
    }

    /// <summary>
    /// Tax codes are compared as text, never as numbers ("15" does not match "0015"); spaces
    /// around a code read from an ERP and letter case are ignored.
    /// </summary>
    public static class KodKarsilastirma
    {
        public static bool KarsilastirKod(this string kod, string diger)
        {
            if (kod == null || diger == null)
                return kod == diger;
            return string.Equals(kod.Trim(), diger.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
