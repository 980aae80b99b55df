// Stand-in for the ERP DLL licence library (ZalleRia.Lisans). The licence cannot be had here: a key
// is taken but never accepted, so the program's licence check keeps answering unlicensed.
namespace ZalleRia
{
    public static class Lisans
    {
        private static string anahtar;

        public static void Load(string lisansAnahtari)
        {
            anahtar = lisansAnahtari;
        }

        public static bool Lisansizmi
        {
            get { return true; }
        }
    }
}
