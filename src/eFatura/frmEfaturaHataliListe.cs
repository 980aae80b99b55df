/*
 * Shows failed e-Fatura invoices by reusing the shared ucCommonGrid: the list type is set, the
 * grid's event wiring and setup run, and then this form shows the grid's progress bar and status
 * label, all inside a using block over LutfenBekleyiniz.
 */
using selveLin.Classes;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.eFatura
{
    public partial class frmEfaturaHataliListe : RadForm
    {
        Tools.Entities lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString());

        public frmEfaturaHataliListe()
        {
            using (var ll = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                InitializeComponent();
                // Must come before EventleriOlustur and FormuHazirla on the grid, because the
                // designer set the type to EfaturaGonderilenListe.
                ucGonderilenHataliFatura.BelgeListesiTipi = ListeTipleri.EfaturaHataliListe;
                ucGonderilenHataliFatura.EventleriOlustur();
                ucGonderilenHataliFatura.FormuHazirla();
                EventleriOlustur();
                this.ThemeName = Ayarlar.SilverTheme;
            }
        }

        void EventleriOlustur()
        {
            var grid = ucGonderilenHataliFatura.Controls["gvListe"] as RadGridView;
            var processKeys = ucGonderilenHataliFatura.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            // The progress bar is a direct child of the grid, and if it is missing here, the cast
            // yields null and the next line throws.
            var progressbar = ucGonderilenHataliFatura.Controls["pbBilgilendirme"] as ProgressBar;
            progressbar.Visible = true;
            var label = ucGonderilenHataliFatura.Controls["lblBilgilendirme"] as RadLabel;
            label.Visible = true;
           
        }
    }
}
