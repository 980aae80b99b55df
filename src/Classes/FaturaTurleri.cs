namespace selveLin.Classes
{
    /// <summary>
    /// Fatura is the document kind (1) passed with a product id; Normal is a stock line (1) and
    /// MalHizmet the goods/service header line (6) of the Mikro invoice tables.
    /// </summary>
    public enum FaturaTurleri
    {
        Fatura = 1,
        Normal = 1,
        MalHizmet = 6
    }
}
