/*
 * Defines closed value sets for invoice types, receipt types, dispatch response types, invoice
 * subtypes, period units and party identifier schemes. Each sealed class has a private
 * constructor, and its public static readonly fields are the only instances that can exist.
 * Callers therefore pick a value by field name, compare instances by reference, and read the code
 * through ToString or Adi. Each class also holds one or more static lists of its instances or
 * their codes. Because C# runs static initializers in textual order, every list must come after
 * the fields it contains. The lists themselves are ordinary List objects, so code that adds to or
 * removes from them changes the shared list for all callers.
 */
using System.Collections.Generic;

namespace selveLin.Classes
{
    #region Gerekli Enum Sınıfları

    #pragma warning disable IDE1006 // Benennungsstile

        /// <summary>
        /// Numbered invoice types, with Id values from 1 to 11 in declaration order. Each carries a
        /// code such as "SATIS" and a display text such as "Satış".
        /// </summary>
        public sealed class FaturaTipleri
        {
            public static readonly FaturaTipleri SATIS = new FaturaTipleri(1, "SATIS", "Satış");
            public static readonly FaturaTipleri IADE = new FaturaTipleri(2, "IADE", "İade");
            public static readonly FaturaTipleri TEVKIFAT = new FaturaTipleri(3, "TEVKIFAT", "Tevkifat");
            public static readonly FaturaTipleri ISTISNA = new FaturaTipleri(4, "ISTISNA", "İstisna");
            public static readonly FaturaTipleri ARACTESCIL = new FaturaTipleri(5, "ARACTESCIL", "Araç Tescil");
            public static readonly FaturaTipleri OZELMATRAH = new FaturaTipleri(6, "OZELMATRAH", "Özel Matrah");
            public static readonly FaturaTipleri IHRACKAYITLI = new FaturaTipleri(7, "IHRACKAYITLI", "İhraç Kayıtlı");
            public static readonly FaturaTipleri SGK = new FaturaTipleri(8, "SGK", "Sgk");
            public static readonly FaturaTipleri KOMISYONCU = new FaturaTipleri(9, "KOMISYONCU", "Komisyoncu");
            /// <summary>
            /// This has the same description as KOMISYONCU ("Komisyoncu"), so Aciklamasi cannot
            /// tell the two apart. Use Id (9 versus 10), Adi or the reference to distinguish them.
            /// </summary>
            public static readonly FaturaTipleri HKSKOMISYONCU = new FaturaTipleri(10, "HKSKOMISYONCU", "Komisyoncu");
            public static readonly FaturaTipleri HKSSATIS = new FaturaTipleri(11, "HKSSATIS", "Hal Satış");

            /// <summary>
            /// Nine types, Id 1 to 9. It includes KOMISYONCU but leaves out HKSKOMISYONCU and
            /// HKSSATIS.
            /// </summary>
            public static readonly List<FaturaTipleri> eFaturaListe = new List<FaturaTipleri>{ SATIS, IADE, TEVKIFAT, ISTISNA, ARACTESCIL, OZELMATRAH, IHRACKAYITLI, SGK, KOMISYONCU };
            /// <summary>
            /// Ten types. It shares the first eight with eFaturaListe, then swaps KOMISYONCU for
            /// HKSKOMISYONCU and adds HKSSATIS. Checking membership in one list therefore gives a
            /// different answer from the other for Id 9, 10 and 11.
            /// </summary>
            public static readonly List<FaturaTipleri> eArsivListe = new List<FaturaTipleri>{ SATIS, IADE, TEVKIFAT, ISTISNA, ARACTESCIL, OZELMATRAH, IHRACKAYITLI, SGK, HKSKOMISYONCU, HKSSATIS };

            private readonly int id;
            private readonly string adi;
            private readonly string aciklamasi;
            /// <summary>
            /// Because this is private, no code outside the class can add a type. A new type needs
            /// a new static field here, and it must be added to any list that should include it.
            /// </summary>
            private FaturaTipleri(int id, string adi, string aciklamasi)
            {
                this.id = id;
                this.adi = adi;
                this.aciklamasi = aciklamasi;
            }
            public override string ToString()
            {
                return adi;
            }

            /// <summary>
            /// Ids are passed in by hand in the field initializers. The constructor does not check
            /// that they are unique, so a new field needs a value that is not already used.
            /// </summary>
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

        /// <summary>
        /// Has a single instance, so Liste always has exactly one entry, MUSTAHSILMAKBUZ, with Id
        /// 1.
        /// </summary>
        public sealed class eMMFaturaTipleri
        {
            public static readonly eMMFaturaTipleri MUSTAHSILMAKBUZ = new eMMFaturaTipleri(1, "MUSTAHSILMAKBUZ", "Müstahsil Makbuzu");
            public static readonly List<eMMFaturaTipleri> Liste = new List<eMMFaturaTipleri> { MUSTAHSILMAKBUZ };

            private readonly int id;
            private readonly string adi;
            private readonly string aciklamasi;
            private eMMFaturaTipleri(int id, string adi, string aciklamasi)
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

        /// <summary>
        /// Has a single instance. Its Id is also 1, so Ids are only unique within one class and
        /// cannot identify a type across classes.
        /// </summary>
        public sealed class eSMMFaturaTipleri
        {
            public static readonly eSMMFaturaTipleri SERBESTMESLEKMAKBUZ = new eSMMFaturaTipleri(1, "SERBESTMESLEKMAKBUZ", "Serbest Meslek Makbuzu");
            public static readonly List<eSMMFaturaTipleri> Liste = new List<eSMMFaturaTipleri> { SERBESTMESLEKMAKBUZ };

            private readonly int id;
            private readonly string adi;
            private readonly string aciklamasi;
            private eSMMFaturaTipleri(int id, string adi, string aciklamasi)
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

        /// <summary>
        /// Has a single response type, SEVK, with Id 1. It follows the same pattern as the invoice
        /// type classes.
        /// </summary>
        public sealed class IrsaliyeCevapTipleri
        {
            public static readonly IrsaliyeCevapTipleri SEVK = new IrsaliyeCevapTipleri(1, "SEVK", "Sevk");
            public static readonly List<IrsaliyeCevapTipleri> Liste = new List<IrsaliyeCevapTipleri> { SEVK };

            private readonly int id;
            private readonly string adi;
            private readonly string aciklamasi;
            private IrsaliyeCevapTipleri(int id, string adi, string aciklamasi)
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

        /// <summary>
        /// Subtypes have no numeric Id. Only the code, such as "SAGLIK_ECZ", and the description
        /// identify them.
        /// </summary>
        public sealed class FaturaAltTipleri
        {
            public static readonly FaturaAltTipleri SAGLIK_ECZ = new FaturaAltTipleri("SAGLIK_ECZ", "Sağlık Eczane");
            public static readonly FaturaAltTipleri SAGLIK_HAS = new FaturaAltTipleri("SAGLIK_HAS", "Sağlık Hastane");
            public static readonly FaturaAltTipleri SAGLIK_OPT = new FaturaAltTipleri("SAGLIK_OPT", "Sağlık Optik");
            public static readonly FaturaAltTipleri SAGLIK_MED = new FaturaAltTipleri("SAGLIK_MED", "Sağlık Medikal");
            public static readonly FaturaAltTipleri ABONELIK = new FaturaAltTipleri("ABONELIK", "Abonelik");
            public static readonly FaturaAltTipleri MAL_HIZMET = new FaturaAltTipleri("MAL_HIZMET", "Mal Hizmet");
            public static readonly FaturaAltTipleri DIGER = new FaturaAltTipleri("DIGER", "Diğer");
            /// <summary>
            /// Holds all seven subtypes in declaration order, ending with DIGER.
            /// </summary>
            public static readonly List<FaturaAltTipleri> Liste = new List<FaturaAltTipleri> { SAGLIK_ECZ, SAGLIK_HAS, SAGLIK_OPT, SAGLIK_MED, ABONELIK, MAL_HIZMET, DIGER };

            private readonly string adi;
            private readonly string aciklamasi;
            private FaturaAltTipleri(string adi, string aciklamasi)
            {
                this.adi = adi;
                this.aciklamasi = aciklamasi;
            }
            public override string ToString()
            {
                return adi;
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
        
        /// <summary>
        /// Here the code and the label are in different forms. Adi and ToString return a
        /// three-letter code, and Aciklamasi returns the Turkish label.
        /// </summary>
        public sealed class DonemPeriyodlari
        {
            /// <summary>
            /// Example: AY.ToString() returns "MON" and AY.Aciklamasi() returns "AY". Code that
            /// matches on the label will not find the code, and the reverse is also true.
            /// </summary>
            public static readonly DonemPeriyodlari AY = new DonemPeriyodlari("MON", "AY");
            public static readonly DonemPeriyodlari GUN = new DonemPeriyodlari("DAY", "GÜN");
            public static readonly DonemPeriyodlari SAAT = new DonemPeriyodlari("HUR", "SAAT");
            public static readonly DonemPeriyodlari YIL = new DonemPeriyodlari("ANN", "YIL");
            public static readonly List<DonemPeriyodlari> Liste = new List<DonemPeriyodlari> { AY, GUN, SAAT, YIL };

            private readonly string adi;
            private readonly string aciklamasi;
            private DonemPeriyodlari(string adi, string aciklamasi)
            {
                this.adi = adi;
                this.aciklamasi = aciklamasi;
            }
            public override string ToString()
            {
                return adi;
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
        
        /// <summary>
        /// This class has no Id or accessor methods. Outside the class, the only way to read an
        /// instance's value is through ToString, which returns the code.
        /// </summary>
        public sealed class SchemeIdTipleri
        {
            public static readonly SchemeIdTipleri VKN = new SchemeIdTipleri("VKN", "Vergi Kimlik Numarası");
            public static readonly SchemeIdTipleri TCKN = new SchemeIdTipleri("TCKN", "TC Kimlik Numarası");
            public static readonly SchemeIdTipleri HIZMETNO = new SchemeIdTipleri("HIZMETNO", "Hizmet No");
            public static readonly SchemeIdTipleri MUSTERINO = new SchemeIdTipleri("MUSTERINO", "Müşteri No");
            public static readonly SchemeIdTipleri TESISATNO = new SchemeIdTipleri("TESISATNO", "Tesisat No");
            public static readonly SchemeIdTipleri TELEFONNO = new SchemeIdTipleri("TELEFONNO", "Telefon No");
            public static readonly SchemeIdTipleri DISTRIBUTORNO = new SchemeIdTipleri("DISTRIBUTORNO", "Distribütör No");
            public static readonly SchemeIdTipleri TICARETSICILNO = new SchemeIdTipleri("TICARETSICILNO", "Ticaret Sicil No");
            public static readonly SchemeIdTipleri TAPDKNO = new SchemeIdTipleri("TAPDKNO", "TAPDK No");
            public static readonly SchemeIdTipleri BAYINO = new SchemeIdTipleri("BAYINO", "Bayi No");
            public static readonly SchemeIdTipleri ABONENO = new SchemeIdTipleri("ABONENO", "Abone No");
            public static readonly SchemeIdTipleri SAYACNO = new SchemeIdTipleri("SAYACNO", "Sayaç No");
            public static readonly SchemeIdTipleri URETICINO = new SchemeIdTipleri("URETICINO", "Üretici No");
            public static readonly SchemeIdTipleri CIFTCINO = new SchemeIdTipleri("CIFTCINO", "Çiftçi No");
            public static readonly SchemeIdTipleri IMALATCINO = new SchemeIdTipleri("IMALATCINO", "İmalatçı No");
            public static readonly SchemeIdTipleri DOSYANO = new SchemeIdTipleri("DOSYANO", "Dosya No");
            public static readonly SchemeIdTipleri HASTANO = new SchemeIdTipleri("HASTANO", "Hasta No");
            public static readonly SchemeIdTipleri MERSISNO = new SchemeIdTipleri("MERSISNO", "Mersis No");
            public static readonly SchemeIdTipleri EPDKNO = new SchemeIdTipleri("EPDKNO", "EPDK No");
            public static readonly SchemeIdTipleri SUBENO = new SchemeIdTipleri("SUBENO", "Şube No");
            public static readonly SchemeIdTipleri PASAPORTNO = new SchemeIdTipleri("PASAPORTNO", "Pasaport No");
            public static readonly SchemeIdTipleri ARACIKURUMETIKET = new SchemeIdTipleri("ARACIKURUMETIKET", "Aracı Kurum Etiket No");
            public static readonly SchemeIdTipleri ARACIKURUMVKN = new SchemeIdTipleri("ARACIKURUMVKN", "Aracı Kurum VKN No");
            public static readonly SchemeIdTipleri PLAKA = new SchemeIdTipleri("PLAKA", "Plaka");
            public static readonly SchemeIdTipleri DORSEPLAKA = new SchemeIdTipleri("DORSEPLAKA", "Dorse Plaka");
            public static readonly SchemeIdTipleri KUNYENO = new SchemeIdTipleri("KUNYENO", "Hal Tipi Künye Numarası");
            /// <summary>
            /// Holds the codes of all 26 instances as strings in declaration order, from "VKN" to
            /// "KUNYENO". Checking whether an incoming string is a known scheme means a Contains
            /// lookup against this list. An instance added without a matching entry here would be
            /// missing from that lookup.
            /// </summary>
            public static readonly List<string> Liste = new List<string>()
            {
                VKN.ToString(), TCKN.ToString(), HIZMETNO.ToString(), MUSTERINO.ToString(), TESISATNO.ToString(), TELEFONNO.ToString(),
                DISTRIBUTORNO.ToString(), TICARETSICILNO.ToString(), TAPDKNO.ToString(), BAYINO.ToString(), ABONENO.ToString(), SAYACNO.ToString(),
                URETICINO.ToString(), CIFTCINO.ToString(), IMALATCINO.ToString(), DOSYANO.ToString(), HASTANO.ToString(), MERSISNO.ToString(),
                EPDKNO.ToString(), SUBENO.ToString(), PASAPORTNO.ToString(), ARACIKURUMETIKET.ToString(), ARACIKURUMVKN.ToString(), PLAKA.ToString(), DORSEPLAKA.ToString(),
                KUNYENO.ToString()
            };

            private readonly string adi;
            private readonly string aciklamasi;
            private SchemeIdTipleri(string adi, string aciklamasi)
            {
                this.adi = adi;
                this.aciklamasi = aciklamasi;
            }
            public override string ToString()
            {
                return adi;
            }
        }

        #pragma warning restore IDE1006 // Benennungsstile

    #endregion
}
