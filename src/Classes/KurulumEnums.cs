namespace selveLin.Classes
{
    /// <summary>
    /// Durum_Kodu of a stored record: 1 is a normal (active) record.
    /// </summary>
    public enum DurumTipleri
    {
        Normal = 1
    }

    /// <summary>
    /// 0/1 flags of the *_Mi columns.
    /// </summary>
    public enum IsActive
    {
        Passive = 0,
        Active = 1
    }

    /// <summary>
    /// Kripto_Tipi of an encrypted value: 2 is AES.
    /// </summary>
    public enum Cryptos
    {
        Aes = 2
    }

    /// <summary>
    /// Operating system kind sent with the licence data; 0 when not known.
    /// </summary>
    public enum AppOSTypes
    {
        Unknown = 0
    }

    /// <summary>
    /// EFatura is the Belge_Tipi_Id of e-invoice customers; Hepsi is the Tum_Faturalar_Icin_Mi
    /// value of a series that holds for all invoices.
    /// </summary>
    public enum BelgeTipi
    {
        EFatura = 1,
        Hepsi = 1
    }
}
