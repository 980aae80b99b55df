namespace selveLin.ErpClasses
{
    /// <summary>
    /// The FaturaTuru of a matched invoice line in the Logo import, which is the Sira_Numarasi of
    /// the ERP invoice type chosen in the product matching. The Logo line TYPE written for each:
    /// Alis 0 (material), Iade 4, Hizmet 3, PerakendeIade 8.
    /// </summary>
    public enum TurHangi
    {
        Alis = 1,
        Iade = 2,
        Hizmet = 3,
        PerakendeIade = 4
    }
}
