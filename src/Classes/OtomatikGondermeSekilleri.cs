namespace selveLin.Classes
{
    /// <summary>
    /// Ways of sending documents automatically, listed in the products' sending-mode lists after
    /// the "Seçiniz..." row (-1). Zamanlanmis comes first, so it is the list's index 1, the index
    /// the timer settings check for.
    /// </summary>
    public enum OtomatikGondermeSekilleri
    {
        /// <summary>
        /// Sending at a chosen interval.
        /// </summary>
        Zamanlanmis = 1,
        /// <summary>
        /// Sending through the integration services; their settings panel is shown.
        /// </summary>
        IntegrationServices = 2
    }
}
