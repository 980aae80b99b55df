namespace selveLin.Classes
{
    /// <summary>
    /// Durum_Kodu of an active record.
    /// </summary>
    public enum Durum_Kodlari
    {
        Aktif = 1
    }
}
