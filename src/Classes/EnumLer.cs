namespace selveLin.Classes
{
    /// <summary>
    /// Values the e-SMM sync stores: the product id, and the send statuses it moves a receipt
    /// through (16 read from the integrator and waiting for its status query, 32 failed, 64 done).
    /// </summary>
    public static class EnumLer
    {
        public enum UrunTipi
        {
            SERBEST_MESLEK_MAKBUZU = 6
        }

        public enum EntegratordeBelgeDurumlariEnum
        {
            ALINDI = 16,
            GIBDE_IPTAL_EDILMIS = 32,
            COK_YUKSEK_SORGULAMA_KOTASI_DOLDUGUNDAN_ALINAMADI = 64
        }
    }
}
