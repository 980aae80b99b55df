namespace selveLin.Classes
{
    /// <summary>
    /// Settings that the program reads and no other part of Ayarlar declares.
    /// </summary>
    public static partial class Ayarlar
    {
        /// <summary>
        /// Passed to GenelMethodlar.eFaturaServisGetir by the e-Fatura screen. Both empty means the
        /// client logs in with the company's web service user; the service address itself comes
        /// from the client's settings.
        /// </summary>
        public static string faturaServisUrl = "";
        public static string webServisGuid = "";

        /// <summary>
        /// How many times a received document's save, and a sent document's status query, is tried
        /// before the background sync leaves it alone.
        /// </summary>
        public static int Faturayi_Kaydetme_Deneme_Sayisi = 5;
        public static int Faturayi_Sorgulama_Deneme_Sayisi = 5;

        /// <summary>
        /// "0" when no accounting connection is set up; the ERP e-invoice flag updates run then.
        /// </summary>
        public static string MuhasebeBaglanti = "0";

        /// <summary>
        /// A second integrator's settings object, when one is configured; null otherwise.
        /// </summary>
        public static dynamic ikinciEntegratorObje = null;
    }
}
