namespace selveLin.Classes
{
    /// <summary>
    /// yanitDurumu of an incoming document: 0 none, 1 rejected, 2 accepted (as the incoming invoice
    /// sync reads them); HariciDurum is an answer given outside this program.
    /// </summary>
    public enum YanivericiCevapDurumu
    {
        HariciDurum = 3
    }
}
