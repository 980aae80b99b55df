namespace selveLin.Classes
{
    /// <summary>
    /// Etiket_Tipi of a customer that has no label (e-Arsiv and e-SMM customers); 1 and 2 are the
    /// receiver and sender labels.
    /// </summary>
    public enum Etiket_Tipleri
    {
        Etiket_Kullanilmiyor = 0
    }
}
