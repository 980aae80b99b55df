namespace selveLin.Classes
{
    /// <summary>
    /// Durum_Kodu of a sent e-Arşiv invoice record: 1 once it has gone to the revenue
    /// administration through the integrator.
    /// </summary>
    public enum EarsivBelgeDurumlari
    {
        GIBeGonderildi = 1
    }
}
