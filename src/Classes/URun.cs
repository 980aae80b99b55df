namespace selveLin.Classes
{
    /// <summary>
    /// Urun_Id of the producer receipts the e-MM sync stores.
    /// </summary>
    public enum URun
    {
        EBelge = 5
    }
}
