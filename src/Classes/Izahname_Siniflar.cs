/*
 * Defines the fixed value sets for countries, currencies and invoice scenarios. Ulke is a plain
 * settable holder. The other classes expose ready-made shared instances as static readonly fields.
 * Each scenario class has a private constructor, so its static fields hold every instance that can
 * exist, and each such class lists them in two forms: Liste1 holds their names as strings and
 * Liste2 holds the instances. Static fields are initialized in textual order, so each list must
 * stay below the instances it reads.
 */
using System.Collections.Generic;

namespace selveLin.Classes
{
    #region Ülke Sınıfları

    /// <summary>
    /// Plain holder with a public setter on both properties; nothing checks the values, so either
    /// may be null or empty.
    /// </summary>
    public class Ulke
    {
        public string kodu { get; set; }
        public string adi { get; set; }
    }
    
    #endregion

    #region Para Birimi Sınıfları

    /// <summary>
    /// The constructor is public, so a new ParaBirimleri { adi = "TL" } is a separate object.
    /// Without an Equals override it is not equal to _tl, because comparison is by reference.
    /// </summary>
    public class ParaBirimleri
    {
        /// <summary>
        /// Static readonly stops the field from being reassigned, but adi still has a public
        /// setter. Writing _tl.adi would change the value for every user of this shared instance.
        /// </summary>
        public static readonly ParaBirimleri _tl = new ParaBirimleri() { adi = "TL" };
        public static readonly ParaBirimleri _trl = new ParaBirimleri() { adi = "TRL" };
        public static readonly ParaBirimleri _try = new ParaBirimleri() { adi = "TRY" };

        public string adi { get; set; }
    }

    #endregion

    #region Senaryo Sınıfları

        /// <summary>
        /// The class is sealed and its constructor is private, so the five static fields below are
        /// the only instances that can exist. Because of that, == and reference equality can tell
        /// scenarios apart.
        /// </summary>
        public sealed class eFaturaSenaryolari
        {
            public static readonly eFaturaSenaryolari TEMELFATURA = new eFaturaSenaryolari(1, "TEMELFATURA", "Temel Fatura Profili");
            public static readonly eFaturaSenaryolari TICARIFATURA = new eFaturaSenaryolari(2, "TICARIFATURA", "Ticari Fatura Profili");
            public static readonly eFaturaSenaryolari IHRACAT = new eFaturaSenaryolari(3, "IHRACAT", "İhracat Faturası Profili");
            public static readonly eFaturaSenaryolari YOLCUBERABERFATURA = new eFaturaSenaryolari(4, "YOLCUBERABERFATURA", "Yolcu Beraberi Eşya İhracı Faturası");
            public static readonly eFaturaSenaryolari HKS = new eFaturaSenaryolari(5, "HKS", "Hal Tipi Fatura Profili");
            /// <summary>
            /// If this line moved above any instance, that field would still be null when the list
            /// is built, and calling ToString on it would throw during type initialization.
            /// </summary>
            public static readonly List<string> Liste1 = new List<string> { TEMELFATURA.ToString(), TICARIFATURA.ToString(), IHRACAT.ToString(), YOLCUBERABERFATURA.ToString(), HKS.ToString() };
            /// <summary>
            /// Holds the same instances in the same order as Liste1, so index i in one list matches
            /// index i in the other.
            /// </summary>
            public static readonly List<eFaturaSenaryolari> Liste2 = new List<eFaturaSenaryolari> { TEMELFATURA, TICARIFATURA, IHRACAT, YOLCUBERABERFATURA, HKS };

            private readonly int id;
            private readonly string adi;
            private readonly string aciklamasi;
            private eFaturaSenaryolari(int id, string adi, string aciklamasi)
            {
                this.id = id;
                this.adi = adi;
                this.aciklamasi = aciklamasi;
            }
            /// <summary>
            /// Returns the code name, such as "TEMELFATURA", not the description, so Liste1 holds
            /// codes.
            /// </summary>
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
        /// Follows the same closed-instance pattern with one instance, so Liste1 is {
        /// "EARSIVFATURA" }.
        /// </summary>
        public sealed class eArsivSenaryolari
        {
            public static readonly eArsivSenaryolari EARSIVFATURA = new eArsivSenaryolari(1, "EARSIVFATURA", "E-arşiv Fatura Profili");            
            public static readonly List<string> Liste1 = new List<string> { EARSIVFATURA.ToString() };
            public static readonly List<eArsivSenaryolari> Liste2 = new List<eArsivSenaryolari> { EARSIVFATURA };

            private readonly int id;
            private readonly string adi;
            private readonly string aciklamasi;
            private eArsivSenaryolari(int id, string adi, string aciklamasi)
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
        /// Follows the same pattern with one instance. Its ToString returns "EARSIVBELGE", which is
        /// the only entry in Liste1.
        /// </summary>
        public sealed class eMMSenaryolari
        {
            public static readonly eMMSenaryolari EARSIVBELGE = new eMMSenaryolari(1, "EARSIVBELGE", "E-mm Fatura Profili");
            public static readonly List<string> Liste1 = new List<string> { EARSIVBELGE.ToString() };
            public static readonly List<eMMSenaryolari> Liste2 = new List<eMMSenaryolari> { EARSIVBELGE };

            private readonly int id;
            private readonly string adi;
            private readonly string aciklamasi;
            private eMMSenaryolari(int id, string adi, string aciklamasi)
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

    #endregion

}
