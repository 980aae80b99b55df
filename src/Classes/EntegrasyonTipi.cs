namespace selveLin.Classes
{
    /// <summary>
    /// Product ids of the connections the syncs look up: 1 e-Fatura, 2 e-Arsiv; the incoming
    /// despatch sync passes Excel for the e-Irsaliye connection (4).
    /// </summary>
    public enum EntegrasyonTipi
    {
        EFatura = 1,
        EArsiv = 2,
        Excel = 4
    }
}
