namespace selveLin.Classes
{
    /// <summary>
    /// Result codes of an answer envelope that mean the answer already exists: 1163 the document
    /// is already recorded; 1164 taken here for an answer refused because the document was
    /// already rejected.
    /// </summary>
    public enum YaniticiYanitCevapKodu
    {
        BelgeMukerrirKaydi = 1163,
        ReddedilmislikDurumdanDolayiBelgeyeYanitGonderilemedi = 1164
    }
}
