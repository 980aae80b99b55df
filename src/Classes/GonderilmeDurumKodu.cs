namespace selveLin.Classes
{
    /// <summary>
    /// Gonderilme_Durum_Kodu values the receipt syncs write: 16 sent and waiting for the status
    /// query, 32 failed, 64 done (the numbers of GonderilmeDurumKodlari that the lists read).
    /// </summary>
    public enum GonderilmeDurumKodu
    {
        EFaturaOrtamiGonderimBasarili = 16,
        Hatali = 32,
        GonderimHatasi = 32,
        Gonderildi = 64
    }
}
