namespace selveLin.Classes
{
    /// <summary>
    /// Durum_Kodu of an active record.
    /// </summary>
    public enum DurumKodu
    {
        Aktif = 1
    }
}
