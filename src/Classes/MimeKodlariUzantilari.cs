namespace selveLin.Classes
{
    public static class MimeKodlariUzantilari
    {
        /// <summary>
        /// The file extension of an attachment type as Path.GetExtension gives it, e.g. ".pdf";
        /// empty for a value without an extension.
        /// </summary>
        public static string GetFileTypeCode(this MimeKodlari kod)
        {
            DosyaUzantilari uzanti = GenelMethodlar.GetAttributeValue(kod, (DosyaUzantilariAttribute x) => x.FileExtension);
            return uzanti == DosyaUzantilari.Tanimsiz ? string.Empty : "." + uzanti.ToString();
        }
    }
}
