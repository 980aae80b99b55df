namespace selveLin.Classes
{
    /// <summary>
    /// The "islem" codes of an incoming document's history: 100 the envelope was received, 300 the
    /// envelope result, 1900 the answer envelope was added (as the incoming invoice sync reads them).
    /// </summary>
    public enum YaniticiIrsaliyeDurum
    {
        Gonderildi = 100,
        ZarfUlastiMI = 300,
        CevapZarfiEklendi = 1900
    }
}
