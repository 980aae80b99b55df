using System.Collections.Generic;

namespace selveLin.Classes
{
    /// <summary>
    /// One package type: a two-character code in kodu and its English text in adi. The class also
    /// holds the shared table of every such row in a static list. It overrides neither Equals nor
    /// GetHashCode, so two rows with the same code are equal only when they are the same object. To
    /// match a chosen value against the table, compare kodu rather than the row.
    /// </summary>
    public class EsyaKapCinsleri
    {
        /// <summary>
        /// The static constructor creates and fills this list, and it is never replaced afterwards,
        /// so once the type is initialised it is never null. Liste hands out this very object, not
        /// a copy.
        /// </summary>
        private static List<EsyaKapCinsleri> _esyaKapCinsleri;


        /// <summary>
        /// The static constructor sets this just before it locks on it. The assignment must come
        /// first because a lock statement on a null reference throws ArgumentNullException. It is
        /// private, so no code outside this class can lock on it.
        /// </summary>
        private static object lockSys;
        /// <summary>
        /// Every row built below has a code of exactly two characters, letters or digits, and no
        /// code occurs twice, so a lookup by code finds at most one row. Nothing here checks those
        /// rules for values set later through the public setter.
        /// </summary>
        private string _kodu;

        /// <summary>
        /// Many descriptions share a leading word such as "Drum", "Bag" or "Intermediate bulk
        /// container", so matching on the start of adi can return many rows. Rows that differ only
        /// in their last words can be told apart only by comparing adi in full, or by kodu.
        /// </summary>
        private string _adi;

        /// <summary>
        /// The value is stored and returned as given, with no check for null, length or case. Rows
        /// in the shared list are references, so setting kodu on a row taken from Liste changes it
        /// for every other caller too.
        /// </summary>
        public string kodu
        {
            get => _kodu;
            set => _kodu = value;
        }

        /// <summary>
        /// As with kodu, the value is stored unchecked. A change made through a row from Liste is
        /// seen by everyone holding that list.
        /// </summary>
        public string adi
        {
            get => _adi;
            set => _adi = value;
        }

        /// <summary>
        /// Returns the shared list itself, the same List instance on every call. Sorting it, adding
        /// to it or removing from it changes what every later caller sees. Calling this runs the
        /// static constructor first if it has not run yet, so the result is never null. It holds
        /// 377 rows unless a caller has changed it.
        /// </summary>
        public static List<EsyaKapCinsleri> Liste()
        {
            return _esyaKapCinsleri;
        }

        /// <summary>
        /// The runtime runs this type initialiser once per application domain, before the first use
        /// of any static member. That is what guarantees the list exists and is filled before Liste
        /// or ListeyiOlustur can touch it.
        /// </summary>
        static EsyaKapCinsleri()
        {
            // This must run before the lock statement below, because the lock is taken on this
            // object.
            lockSys = new object();
            lock (lockSys)
            {
                // The list has to exist before ListeyiOlustur runs, because that method adds to
                // _esyaKapCinsleri without checking it for null.
                _esyaKapCinsleri = new List<EsyaKapCinsleri>();
                // The table is filled while the lock is held. If anything in the fill throws, type
                // initialisation fails. Every later use of the class then throws
                // TypeInitializationException rather than seeing a partly filled list.
                ListeyiOlustur();
            }
        }


        /// <summary>
        /// Appends every package type to the shared list in the fixed order below: 377 rows in all.
        /// It neither clears the list first nor skips codes already present, so each call adds the
        /// full set again. The static constructor already calls it once, so any further call leaves
        /// every code in the list more than once, and lookups by code stop finding a single row. It
        /// takes no lock of its own.
        /// </summary>
        public static void ListeyiOlustur()
        {
            // Rows are added in ordinal order of their code. Codes that start with a digit ("1A"
            // to "8C") come before codes that start with a letter, because digit characters sort
            // below capital letters. The one row out of that order is "VN", noted where it is
            // added.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "1A",
                adi = "Drum, steel"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "1B",
                adi = "Drum, aluminium"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "1D",
                adi = "Drum, plywood"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "1F",
                adi = "Container, flexible"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "1G",
                adi = "Drum, fibre"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "1W",
                adi = "Drum, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "2C",
                adi = "Barrel, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "3A",
                adi = "Jerrican, steel"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "3H",
                adi = "Jerrican, plastic"
            });
            // These two all-digit codes fall between "3H" and "4A" in ordinal order. Their first
            // character '4' sorts above '3', and their second character sorts below 'A'.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "43",
                adi = "Bag, super bulk"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "44",
                adi = "Bag, polybag"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "4A",
                adi = "Box, steel"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "4B",
                adi = "Box, aluminium"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "4C",
                adi = "Box, natural wood"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "4D",
                adi = "Box, plywood"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "4F",
                adi = "Box, reconstituted wood"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "4G",
                adi = "Box, fibreboard"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "4H",
                adi = "Box, plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "5H",
                adi = "Bag, woven plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "5L",
                adi = "Bag, textile"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "5M",
                adi = "Bag, paper"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "6H",
                adi = "Composite packaging, plastic receptacle"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "6P",
                adi = "Composite packaging, glass receptacle"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "7A",
                adi = "Case, car"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "7B",
                adi = "Case, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "8A",
                adi = "Pallet, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "8B",
                adi = "Crate, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "8C",
                adi = "Bundle, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AA",
                adi = "Intermediate bulk container, rigid plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AB",
                adi = "Receptacle, fibre"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AC",
                adi = "Receptacle, paper"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AD",
                adi = "Receptacle, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AE",
                adi = "Aerosol"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AF",
                adi = "Pallet, modular, collars 80cms * 60cms"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AG",
                adi = "Pallet, shrinkwrapped"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AH",
                adi = "Pallet, 100cms * 110cms"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AI",
                adi = "Clamshell"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AJ",
                adi = "Cone"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AL",
                adi = "Ball"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AM",
                adi = "Ampoule, non-protected"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AP",
                adi = "Ampoule, protected"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AT",
                adi = "Atomizer"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "AV",
                adi = "Capsule"
            });
            // "B4" comes before "BA" for the same reason: the digit '4' sorts below 'A'. "P2"
            // before "PA" and "T1" before "TB" follow the same rule.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "B4",
                adi = "Belt"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BA",
                adi = "Barrel"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BB",
                adi = "Bobbin"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BC",
                adi = "Bottlecrate / bottlerack"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BD",
                adi = "Board"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BE",
                adi = "Bundle"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BF",
                adi = "Balloon, non-protected"
            });
            // Bags are spread over many codes: "43", "44", "5H", "5L", "5M", this one, "EC", "GY",
            // "JB", "MB", "TT", "XA" to "XK" and "ZB". A code prefix does not group package kinds,
            // so grouping by kind has to go by adi.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BG",
                adi = "Bag"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BH",
                adi = "Bunch"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BI",
                adi = "Bin"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BJ",
                adi = "Bucket"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BK",
                adi = "Basket"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BL",
                adi = "Bale, compressed"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BM",
                adi = "Basin"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BN",
                adi = "Bale, non-compressed"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BO",
                adi = "Bottle, non-protected, cylindrical"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BP",
                adi = "Balloon, protected"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BQ",
                adi = "Bottle, protected cylindrical"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BR",
                adi = "Bar"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BS",
                adi = "Bottle, non-protected, bulbous"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BT",
                adi = "Bolt"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BU",
                adi = "Butt"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BV",
                adi = "Bottle, protected bulbous"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BW",
                adi = "Box, for liquids"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BX",
                adi = "Box"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BY",
                adi = "Board, in bundle/bunch/truss"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "BZ",
                adi = "Bars, in bundle/bunch/truss"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CA",
                adi = "Can, rectangular"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CB",
                adi = "Crate, beer"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CC",
                adi = "Churn"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CD",
                adi = "Can, with handle and spout"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CE",
                adi = "Creel"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CF",
                adi = "Coffer"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CG",
                adi = "Cage"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CH",
                adi = "Chest"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CI",
                adi = "Canister"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CJ",
                adi = "Coffin"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CK",
                adi = "Cask"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CL",
                adi = "Coil"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CM",
                adi = "Card"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CN",
                adi = "Container, not otherwise specified as transport equipment"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CO",
                adi = "Carboy, non-protected"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CP",
                adi = "Carboy, protected"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CQ",
                adi = "Cartridge"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CR",
                adi = "Crate"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CS",
                adi = "Case"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CT",
                adi = "Carton"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CU",
                adi = "Cup"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CV",
                adi = "Cover"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CW",
                adi = "Cage, roll"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CX",
                adi = "Can, cylindrical"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CY",
                adi = "Cylinder"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "CZ",
                adi = "Canvas"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DA",
                adi = "Crate, multiple layer, plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DB",
                adi = "Crate, multiple layer, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DC",
                adi = "Crate, multiple layer, cardboard"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DG",
                adi = "Cage, Commonwealth Handling Equipment Pool (CHEP)"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DH",
                adi = "Box, Commonwealth Handling Equipment Pool (CHEP), Eurobox"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DI",
                adi = "Drum, iron"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DJ",
                adi = "Demijohn, non-protected"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DK",
                adi = "Crate, bulk, cardboard"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DL",
                adi = "Crate, bulk, plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DM",
                adi = "Crate, bulk, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DN",
                adi = "Dispenser"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DP",
                adi = "Demijohn, protected"
            });
            // Drums likewise appear under "1A" to "1W", "DI", this general row, "IH" and "QA" to
            // "QG". Each of those names a different material or head type.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DR",
                adi = "Drum"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DS",
                adi = "Tray, one layer no cover, plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DT",
                adi = "Tray, one layer no cover, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DU",
                adi = "Tray, one layer no cover, polystyrene"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DV",
                adi = "Tray, one layer no cover, cardboard"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DW",
                adi = "Tray, two layers no cover, plastic tray"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DX",
                adi = "Tray, two layers no cover, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "DY",
                adi = "Tray, two layers no cover, cardboard"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "EC",
                adi = "Bag, plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ED",
                adi = "Case, with pallet base"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "EE",
                adi = "Case, with pallet base, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "EF",
                adi = "Case, with pallet base, cardboard"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "EG",
                adi = "Case, with pallet base, plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "EH",
                adi = "Case, with pallet base, metal"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "EI",
                adi = "Case, isothermic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "EN",
                adi = "Envelope"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "FB",
                adi = "Flexibag"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "FC",
                adi = "Crate, fruit"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "FD",
                adi = "Crate, framed"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "FE",
                adi = "Flexitank"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "FI",
                adi = "Firkin"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "FL",
                adi = "Flask"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "FO",
                adi = "Footlocker"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "FP",
                adi = "Filmpack"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "FR",
                adi = "Frame"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "FT",
                adi = "Foodtainer"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "FW",
                adi = "Cart, flatbed"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "FX",
                adi = "Bag, flexible container"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "GB",
                adi = "Bottle, gas"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "GI",
                adi = "Girder"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "GL",
                adi = "Container, gallon"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "GR",
                adi = "Receptacle, glass"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "GU",
                adi = "Tray, containing horizontally stacked flat items"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "GY",
                adi = "Bag, gunny"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "GZ",
                adi = "Girders, in bundle/bunch/truss"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "HA",
                adi = "Basket, with handle, plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "HB",
                adi = "Basket, with handle, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "HC",
                adi = "Basket, with handle, cardboard"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "HG",
                adi = "Hogshead"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "HN",
                adi = "Hanger"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "HR",
                adi = "Hamper"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "IA",
                adi = "Package, display, wooden"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "IB",
                adi = "Package, display, cardboard"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "IC",
                adi = "Package, display, plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ID",
                adi = "Package, display, metal"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "IE",
                adi = "Package, show"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "IF",
                adi = "Package, flow"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "IG",
                adi = "Package, paper wrapped"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "IH",
                adi = "Drum, plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "IK",
                adi = "Package, cardboard, with bottle grip-holes"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "IL",
                adi = "Tray, rigid, lidded stackable (CEN TS 14482:2002)"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "IN",
                adi = "Ingot"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "IZ",
                adi = "Ingots, in bundle/bunch/truss"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "JB",
                adi = "Bag, jumbo"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "JC",
                adi = "Jerrican, rectangular"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "JG",
                adi = "Jug"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "JR",
                adi = "Jar"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "JT",
                adi = "Jutebag"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "JY",
                adi = "Jerrican, cylindrical"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "KG",
                adi = "Keg"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "KI",
                adi = "Kit"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "LE",
                adi = "Luggage"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "LG",
                adi = "Log"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "LT",
                adi = "Lot"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "LU",
                adi = "Lug"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "LV",
                adi = "Liftvan"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "LZ",
                adi = "Logs, in bundle/bunch/truss"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "MA",
                adi = "Crate, metal"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "MB",
                adi = "Bag, multiply"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "MC",
                adi = "Crate, milk"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ME",
                adi = "Container, metal"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "MR",
                adi = "Receptacle, metal"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "MS",
                adi = "Sack, multi-wall"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "MT",
                adi = "Mat"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "MW",
                adi = "Receptacle, plastic wrapped"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "MX",
                adi = "Matchbox"
            });
            // This row means no stated package type, yet it is an ordinary entry. Iterating or
            // counting Liste includes it, and a search by code for "NA" finds it like any other
            // row.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "NA",
                adi = "Not available"
            });
            // "NE", "NF" and "NG" cover goods with no packaging at all. They split those goods by
            // whether there is one unit or several.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "NE",
                adi = "Unpacked or unpackaged"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "NF",
                adi = "Unpacked or unpackaged, single unit"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "NG",
                adi = "Unpacked or unpackaged, multiple units"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "NS",
                adi = "Nest"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "NT",
                adi = "Net"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "NU",
                adi = "Net, tube, plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "NV",
                adi = "Net, tube, textile"
            });
            // The CHEP pallet rows carry their size only in adi, written as "40 cm x 60 cm". "AF",
            // "AH", "PD" and "PE" write sizes as "80cms * 60cms" instead. Anything that reads
            // dimensions out of adi has to handle both forms, and the code itself carries no size.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "OA",
                adi = "Pallet, CHEP 40 cm x 60 cm"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "OB",
                adi = "Pallet, CHEP 80 cm x 120 cm"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "OC",
                adi = "Pallet, CHEP 100 cm x 120 cm"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "OD",
                adi = "Pallet, AS 4068-1993"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "OE",
                adi = "Pallet, ISO T11"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "OF",
                adi = "Platform, unspecified weight or dimension"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "OK",
                adi = "Block"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "OT",
                adi = "Octabin"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "OU",
                adi = "Container, outer"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "P2",
                adi = "Pan"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PA",
                adi = "Packet"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PB",
                adi = "Pallet, box Combined open-ended box and pallet"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PC",
                adi = "Parcel"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PD",
                adi = "Pallet, modular, collars 80cms * 100cms"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PE",
                adi = "Pallet, modular, collars 80cms * 120cms"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PF",
                adi = "Pen"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PG",
                adi = "Plate"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PH",
                adi = "Pitcher"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PI",
                adi = "Pipe"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PJ",
                adi = "Punnet"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PK",
                adi = "Package"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PL",
                adi = "Pail"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PN",
                adi = "Plank"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PO",
                adi = "Pouch"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PP",
                adi = "Piece"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PR",
                adi = "Receptacle, plastic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PT",
                adi = "Pot"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PU",
                adi = "Tray"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PV",
                adi = "Pipes, in bundle/bunch/truss"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PX",
                adi = "Pallet"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PY",
                adi = "Plates, in bundle/bunch/truss"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "PZ",
                adi = "Planks, in bundle/bunch/truss"
            });
            // The Q rows split drums, barrels and jerricans by whether the head can be removed,
            // and boxes by their walls or plastic type. Each pair differs only in the last words
            // of adi, so a shortened description can make two rows look the same.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QA",
                adi = "Drum, steel, non-removable head"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QB",
                adi = "Drum, steel, removable head"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QC",
                adi = "Drum, aluminium, non-removable head"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QD",
                adi = "Drum, aluminium, removable head"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QF",
                adi = "Drum, plastic, non-removable head"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QG",
                adi = "Drum, plastic, removable head"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QH",
                adi = "Barrel, wooden, bung type"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QJ",
                adi = "Barrel, wooden, removable head"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QK",
                adi = "Jerrican, steel, non-removable head"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QL",
                adi = "Jerrican, steel, removable head"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QM",
                adi = "Jerrican, plastic, non-removable head"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QN",
                adi = "Jerrican, plastic, removable head"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QP",
                adi = "Box, wooden, natural wood, ordinary"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QQ",
                adi = "Box, wooden, natural wood, with sift proof walls"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QR",
                adi = "Box, plastic, expanded"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "QS",
                adi = "Box, plastic, solid"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "RD",
                adi = "Rod"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "RG",
                adi = "Ring"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "RJ",
                adi = "Rack, clothing hanger"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "RK",
                adi = "Rack"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "RL",
                adi = "Reel"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "RO",
                adi = "Roll"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "RT",
                adi = "Rednet"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "RZ",
                adi = "Rods, in bundle/bunch/truss"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SA",
                adi = "Sack"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SB",
                adi = "Slab"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SC",
                adi = "Crate, shallow"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SD",
                adi = "Spindle"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SE",
                adi = "Sea-chest"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SH",
                adi = "Sachet"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SI",
                adi = "Skid"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SK",
                adi = "Case, skeleton"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SL",
                adi = "Slipsheet"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SM",
                adi = "Sheetmetal"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SO",
                adi = "Spool"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SP",
                adi = "Sheet, plastic wrapping"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SS",
                adi = "Case, steel"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ST",
                adi = "Sheet"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SU",
                adi = "Suitcase"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SV",
                adi = "Envelope, steel"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SW",
                adi = "Shrinkwrapped"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SX",
                adi = "Set"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SY",
                adi = "Sleeve"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "SZ",
                adi = "Sheets, in bundle/bunch/truss"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "T1",
                adi = "Tablet"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TB",
                adi = "Tub"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TC",
                adi = "Tea-chest"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TD",
                adi = "Tube, collapsible"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TE",
                adi = "Tyre"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TG",
                adi = "Tank container, generic"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TI",
                adi = "Tierce"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TK",
                adi = "Tank, rectangular"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TL",
                adi = "Tub, with lid"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TN",
                adi = "Tin"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TO",
                adi = "Tun"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TR",
                adi = "Trunk"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TS",
                adi = "Truss"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TT",
                adi = "Bag, tote"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TU",
                adi = "Tube"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TV",
                adi = "Tube, with nozzle"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TW",
                adi = "Pallet, triwall"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TY",
                adi = "Tank, cylindrical"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "TZ",
                adi = "Tubes, in bundle/bunch/truss"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "UC",
                adi = "Uncaged"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "UN",
                adi = "Unit"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "VA",
                adi = "Vat"
            });
            // This description contains a degree sign, the only character in the table outside
            // plain ASCII. The source file has to be saved in an encoding that keeps it, or this
            // text changes when the file is rebuilt.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "VG",
                adi = "Bulk, gas (at 1031 mbar and 15°C)"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "VI",
                adi = "Vial"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "VK",
                adi = "Vanpack"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "VL",
                adi = "Bulk, liquid"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "VO",
                adi = "Bulk, solid, large particles"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "VP",
                adi = "Vacuum-packed"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "VQ",
                adi = "Bulk, liquefied gas (at abnormal temperature/pressure)"
            });
            // This is the one row out of ordinal order: "VN" follows "VP" and "VQ" instead of
            // coming before them. A binary search on kodu over the list in its built order could
            // miss it, so the list must be sorted by code first if a binary search is used.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "VN",
                adi = "Vehicle"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "VR",
                adi = "Bulk, solid, granular particles"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "VS",
                adi = "Bulk, scrap metal"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "VY",
                adi = "Bulk, solid, fine particles"
            });
            // The W and Z rows are almost all intermediate bulk containers, broken down by
            // material and then by contents (solids, liquids, pressurised). The exceptions are
            // "WB", a wickerbottle, and "ZB", a bag. A search of adi for "Intermediate bulk
            // container" also finds "AA", far earlier in the list.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WA",
                adi = "Intermediate bulk container"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WB",
                adi = "Wickerbottle"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WC",
                adi = "Intermediate bulk container, steel"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WD",
                adi = "Intermediate bulk container, aluminium"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WF",
                adi = "Intermediate bulk container, metal"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WG",
                adi = "Intermediate bulk container, steel, pressurised > 10 kpa"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WH",
                adi = "Intermediate bulk container, aluminium, pressurised > 10 kpa"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WJ",
                adi = "Intermediate bulk container, metal, pressure 10 kpa"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WK",
                adi = "Intermediate bulk container, steel, liquid"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WL",
                adi = "Intermediate bulk container, aluminium, liquid"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WM",
                adi = "Intermediate bulk container, metal, liquid"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WN",
                adi = "Intermediate bulk container, woven plastic, without coat/liner"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WP",
                adi = "Intermediate bulk container, woven plastic, coated"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WQ",
                adi = "Intermediate bulk container, woven plastic, with liner"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WR",
                adi = "Intermediate bulk container, woven plastic, coated and liner"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WS",
                adi = "Intermediate bulk container, plastic film"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WT",
                adi = "Intermediate bulk container, textile with out coat/liner"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WU",
                adi = "Intermediate bulk container, natural wood, with inner liner"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WV",
                adi = "Intermediate bulk container, textile, coated"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WW",
                adi = "Intermediate bulk container, textile, with liner"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WX",
                adi = "Intermediate bulk container, textile, coated and liner"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WY",
                adi = "Intermediate bulk container, plywood, with inner liner"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "WZ",
                adi = "Intermediate bulk container, reconstituted wood, with inner liner"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "XA",
                adi = "Bag, woven plastic, without inner coat/liner"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "XB",
                adi = "Bag, woven plastic, sift proof"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "XC",
                adi = "Bag, woven plastic, water resistant"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "XD",
                adi = "Bag, plastics film"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "XF",
                adi = "Bag, textile, without inner coat/liner"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "XG",
                adi = "Bag, textile, sift proof"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "XH",
                adi = "Bag, textile, water resistant"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "XJ",
                adi = "Bag, paper, multi-wall"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "XK",
                adi = "Bag, paper, multi-wall, water resistant"
            });
            // The Y rows are composite packaging. "YA" to "YM" are plastic receptacles and "YN" to
            // "YZ" are glass receptacles, each naming its outer packaging. "6H" and "6P" name the
            // same two kinds without the outer packaging, so a choice between them depends on how
            // much detail is wanted.
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YA",
                adi = "Composite packaging, plastic receptacle in steel drum"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YB",
                adi = "Composite packaging, plastic receptacle in steel crate box"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YC",
                adi = "Composite packaging, plastic receptacle in aluminium drum"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YD",
                adi = "Composite packaging, plastic receptacle in aluminium crate"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YF",
                adi = "Composite packaging, plastic receptacle in wooden box"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YG",
                adi = "Composite packaging, plastic receptacle in plywood drum"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YH",
                adi = "Composite packaging, plastic receptacle in plywood box"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YJ",
                adi = "Composite packaging, plastic receptacle in fibre drum"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YK",
                adi = "Composite packaging, plastic receptacle in fibreboard box"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YL",
                adi = "Composite packaging, plastic receptacle in plastic drum"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YM",
                adi = "Composite packaging, plastic receptacle in solid plastic box"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YN",
                adi = "Composite packaging, glass receptacle in steel drum"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YP",
                adi = "Composite packaging, glass receptacle in steel crate box"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YQ",
                adi = "Composite packaging, glass receptacle in aluminium drum"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YR",
                adi = "Composite packaging, glass receptacle in aluminium crate"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YS",
                adi = "Composite packaging, glass receptacle in wooden box"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YT",
                adi = "Composite packaging, glass receptacle in plywood drum"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YV",
                adi = "Composite packaging, glass receptacle in wickerwork hamper"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YW",
                adi = "Composite packaging, glass receptacle in fibre drum"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YX",
                adi = "Composite packaging, glass receptacle in fibreboard box"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YY",
                adi = "Composite packaging, glass receptacle in expandable plastic pack"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "YZ",
                adi = "Composite packaging, glass receptacle in solid plastic pack"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZA",
                adi = "Intermediate bulk container, paper, multi-wall"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZB",
                adi = "Bag, large"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZC",
                adi = "Intermediate bulk container, paper, multi-wall, water resistant"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZD",
                adi = "Intermediate bulk container, rigid plastic, with structural equipment, solids"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZF",
                adi = "Intermediate bulk container, rigid plastic, freestanding, solids"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZG",
                adi = "Intermediate bulk container, rigid plastic, with structural equipment, pressurised"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZH",
                adi = "Intermediate bulk container, rigid plastic, freestanding, pressurised"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZJ",
                adi = "Intermediate bulk container, rigid plastic, with structural equipment, liquids"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZK",
                adi = "Intermediate bulk container, rigid plastic, freestanding, liquids"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZL",
                adi = "Intermediate bulk container, composite, rigid plastic, solids"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZM",
                adi = "Intermediate bulk container, composite, flexible plastic, solids"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZN",
                adi = "Intermediate bulk container, composite, rigid plastic, pressurised"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZP",
                adi = "Intermediate bulk container, composite, flexible plastic, pressurised"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZQ",
                adi = "Intermediate bulk container, composite, rigid plastic, liquids"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZR",
                adi = "Intermediate bulk container, composite, flexible plastic, liquids"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZS",
                adi = "Intermediate bulk container, composite"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZT",
                adi = "Intermediate bulk container, fibreboard"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZU",
                adi = "Intermediate bulk container, flexible"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZV",
                adi = "Intermediate bulk container, metal, other than steel"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZW",
                adi = "Intermediate bulk container, natural wood"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZX",
                adi = "Intermediate bulk container, plywood"
            });
            _esyaKapCinsleri.Add(new EsyaKapCinsleri
            {
                kodu = "ZY",
                adi = "Intermediate bulk container, reconstituted wood"
            });
        }
    }
}
