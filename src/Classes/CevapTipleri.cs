namespace selveLin.Classes
{
    /// <summary>
    /// Cevap_Kodu of a document: for invoices 2 is accepted and 4 rejected (as the status sync
    /// stores them); for despatches 2 is all lines accepted, 3 all rejected and 5 partly accepted.
    /// </summary>
    public enum CevapTipleri
    {
        Kabul = 2,
        Red = 4,
        TümKalemlerin_Kabulu = 2,
        TümKalemlerin_Reddi = 3,
        Kalemlerin_Kismi_Kabulu = 5
    }
}
