namespace selveLin.Classes
{
    /// <summary>
    /// belgeNoTipi of a status query: the document is named by its ETTN or by its local number.
    /// </summary>
    public enum BelgeNoTipleri
    {
        ETTN,
        YEREL
    }
}
