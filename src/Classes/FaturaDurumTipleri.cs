namespace selveLin.Classes
{
    /// <summary>
    /// Durum_Kodu of a sent receipt or invoice record: 1 once it has gone to the integrator.
    /// </summary>
    public enum FaturaDurumTipleri
    {
        Gonderildi = 1
    }
}
