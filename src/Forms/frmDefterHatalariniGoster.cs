using System.Data;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Lists the ledger errors GenelMethodlar.Control found (ENTRY_NUMBER, HATA) for the loaded
    /// journal. A null table, as before any file is loaded, shows an empty list.
    /// </summary>
    public partial class frmDefterHatalariniGoster : RadForm
    {
        public frmDefterHatalariniGoster(DataTable hataMesajlari)
        {
            InitializeComponent();
            this.ThemeName = Ayarlar.SilverTheme;
            gvHatalar.ThemeName = Ayarlar.SilverTheme;
            btnKapat.ThemeName = Ayarlar.SilverTheme;
            btnKapat.Click += (s, e) => this.Close();

            gvHatalar.ReadOnly = true;
            if (hataMesajlari != null)
            {
                gvHatalar.DataSource = hataMesajlari;
                if (gvHatalar.Columns.Contains("ENTRY_NUMBER"))
                    gvHatalar.Columns["ENTRY_NUMBER"].HeaderText = "Yevmiye Numarası";
                if (gvHatalar.Columns.Contains("HATA"))
                    gvHatalar.Columns["HATA"].HeaderText = "Hata";
                gvHatalar.MasterTemplate.BestFitColumns();
                this.Text = "Defter Hataları (" + hataMesajlari.Rows.Count + ")";
            }
        }
    }
}
