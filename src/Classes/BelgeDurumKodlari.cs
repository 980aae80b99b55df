namespace selveLin.Classes
{
    /// <summary>
    /// Durum_Kodu of a stored sent document: 1 a normal (listed) record.
    /// </summary>
    public enum FaturaGonderimDurumKodlari
    {
        Hazirlandi = 1
    }

    public enum GonderilenBelgeDurumlari
    {
        SORGULANMAYI_BEKLIYOR = 1
    }

    /// <summary>
    /// Gonderilme_Durum_Kodu of a document handed to the integrator and waiting for its status
    /// query (16, "Sorgulanmayı Bekliyor").
    /// </summary>
    public enum DurumKodlari
    {
        Basarili = 16
    }

    public enum eMMGonderilenBelgeKodlari
    {
        SORGULANMAYI_BEKLIYOR = 16
    }

    /// <summary>
    /// Which columns of a document row fill a customer: Fatura reads the plain columns, other
    /// values the "_A" ones.
    /// </summary>
    public enum TarifeTipi
    {
        Fatura
    }
}
