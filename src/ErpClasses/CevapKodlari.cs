namespace selveLin.ErpClasses
{
    /// <summary>
    /// Cevap_Kodu of an incoming e-invoice as the ERP transfer grids show it in the CevapKodu
    /// column: 4 is rejected (see the reply sync, which writes 4 for a rejection).
    /// </summary>
    public enum CevapKodlari
    {
        Red = 4
    }

    /// <summary>
    /// The same Cevap_Kodu, under the name the Mikro V16 transfer uses.
    /// </summary>
    public enum EfaturaCevap
    {
        Red = 4
    }

    /// <summary>
    /// The same Cevap_Kodu, under the name the Mikro transfer uses.
    /// </summary>
    public enum FaturaHareketTuruCevapKodlari
    {
        Reddedildi = 4
    }

    /// <summary>
    /// The same Cevap_Kodu, under the name the Link transfer uses; the grid cell is unboxed
    /// straight into it, so it is int-based.
    /// </summary>
    public enum ErpMusteriCevapKodlari
    {
        Red = 4
    }
}
