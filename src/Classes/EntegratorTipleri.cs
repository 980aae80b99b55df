namespace selveLin.Classes
{
    /// <summary>
    /// Product ids of the automatic sending runs: 1 e-Fatura, 2 e-Arsiv.
    /// </summary>
    public enum EntegratorTipleri
    {
        EfaturaKisitlilari = 1,
        EarsivKisitlilari = 2
    }
}
