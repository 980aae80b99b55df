using System.Data;

namespace selveLin.Forms
{
    /// <summary>
    /// Picks the accounting reference code named muhRefKoduAdi, from a table with the columns Kod
    /// and MuhRefAdi. After OK, erpMuhRefKod holds the chosen Kod.
    /// </summary>
    public class frmMuhRefKodSec : frmErpKdvSec
    {
        /// <summary>
        /// muhRefKoduAdi names the reference code being asked for; it is shown in the title.
        /// </summary>
        public frmMuhRefKodSec(DataTable muhRefKodlari, string muhRefKoduAdi)
            : base(muhRefKodlari, "Muhasebe Referans Kodu Seç" + (string.IsNullOrEmpty(muhRefKoduAdi) ? "" : " (" + muhRefKoduAdi + ")"), "Referans Kodu", "MuhRefAdi", "Referans Adı")
        {
        }

        public string erpMuhRefKod
        {
            get { return erpKdvKod; }
        }
    }
}
