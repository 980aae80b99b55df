namespace selveLin.Classes
{
    /// <summary>
    /// Connection kinds that lay out the ERP connection box differently. The connection type list
    /// holds BaglantiTipleri values (1 to 4) and -1 for "Bağlantı Tipini Seçiniz..."; -1 is
    /// Default, and values that are no member here get the database layout of the switch's
    /// default branch.
    /// </summary>
    public enum UrunErpBaglantiTipi
    {
        Default = -1,
        Rest = 5,
        WebService = 6
    }
}
