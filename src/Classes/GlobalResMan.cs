namespace selveLin.Classes
{
    /// <summary>
    /// The program's language texts as a form reads them (GlobalResMan.lanraVoResMan.GetString).
    /// </summary>
    public class GlobalResMan
    {
        public readonly DilKaynagi lanraVoResMan = new DilKaynagi();

        public class DilKaynagi
        {
            /// <summary>
            /// The text of the key in the loaded language file (the key itself when missing).
            /// </summary>
            public string GetString(string key)
            {
                return Resource.Get(key);
            }
        }
    }
}
