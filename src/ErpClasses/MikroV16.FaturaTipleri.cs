namespace selveLin.ErpClasses
{
    public partial class MikroV16
    {
        /// <summary>
        /// Line and record types of the Mikro V16 invoice import. Cikmayan, KYÇY are FaturaTuru
        /// values of the matched lines (the Sira_Numarasi of the ERP invoice type, Cikmayan being
        /// the stock lines); Normal and KamuFarkiFatura go to @FaturaTuru of sp_Fatura_Kayit for a
        /// line recorded as its own invoice. Inside MikroV16 this name hides
        /// Classes.FaturaTipleri, so it carries IADE as well, whose ToString is "IADE".
        /// </summary>
        public enum FaturaTipleri
        {
            Cikmayan = 1,
            KYÇY = 5,
            Normal = 8,
            KamuFarkiFatura = 9,
            IADE = 2
        }
    }
}
