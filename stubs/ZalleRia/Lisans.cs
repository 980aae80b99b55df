// Stand-in for the ERP DLL licence library (ZalleRia.Lisans) that the ERP connection screen tests
// a licence key with. The library and its licence service are not on this machine, so every key
// is refused: after Load the library counts as unlicensed, and the program's licence check stays
// in force. Written from selveLin's callers only.
namespace ZalleRia
{
    public static class Lisans
    {
        /// <summary>True when the last loaded key gave no licence; always so in the stand-in.</summary>
        public static bool Lisansizmi { get; private set; } = true;

        /// <summary>Checks the licence key; no key is accepted here.</summary>
        public static void Load(string lisansKey)
        {
            Lisansizmi = true;
        }
    }
}
