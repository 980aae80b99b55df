namespace selveLin.Classes
{
    /// <summary>
    /// States of an incoming despatch record: Added is a normal new record (Durum_Kodu 1, answer
    /// status 1); Error (32) and Dublicated (64, the answer already exists at the receiver) are the
    /// answer states the lists show.
    /// </summary>
    public enum RecordStates
    {
        Added = 1,
        Error = 32,
        Dublicated = 64
    }
}
