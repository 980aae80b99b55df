namespace selveLin.Tools
{
    /// <summary>
    /// Code values stored in the entity tables: eF_Firmalar.Firma_Tipi (same numbers as
    /// FirmaTipleri: 1 company, 2 person) and eF_Firma_Kullanicilari.Kullanici_Tipi (1 is the
    /// administrator, as the user form reads it).
    /// </summary>
    public static class eF_Enums
    {
        public enum FirmaTipi
        {
            Tuzel = 1,
            Gercek = 2
        }

        public enum KullaniciTipi
        {
            Yonetici = 1
        }
    }
}
