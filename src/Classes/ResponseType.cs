namespace selveLin.Classes
{
    /// <summary>
    /// Cevap_Kodu of an incoming despatch: 1 waiting for an answer, 2 accepted.
    /// </summary>
    public enum ResponseType
    {
        Pending = 1,
        Accepted = 2
    }
}
