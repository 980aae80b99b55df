namespace selveLin.Classes
{
    /// <summary>
    /// Musteri_Tipi of a customer: 1 a legal entity (10-digit VKN), 2 a person; the same numbers
    /// as FirmaTipleri.
    /// </summary>
    public enum MusteriTipleri
    {
        Tuzel_Kisi = 1,
        Tüzel_Olmayan = 2
    }
}
