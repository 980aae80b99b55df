/*
 * Lists failed e-İrsaliye documents in the shared ucCommonGrid: it sets the grid's list type, runs
 * the grid's own setup, shows the grid's progress bar and label, and replaces the designer theme,
 * all inside a using block over LutfenBekleyiniz.
 */
using selveLin.Classes;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.eFatura
{
    public partial class frmEirsaliyeHataliListe : RadForm
    {
        Tools.Entities lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString());

        public frmEirsaliyeHataliListe()
        {
            using (var ll = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                InitializeComponent();
                // Swaps the designer's EfaturaGonderilenListe for the error list before the grid's
                // setup calls read it.
                ucGonderilenHataliIrsaliyeler.BelgeListesiTipi = ListeTipleri.EirsaliyeHataliListe;
                ucGonderilenHataliIrsaliyeler.EventleriOlustur();
                ucGonderilenHataliIrsaliyeler.FormuHazirla();
                EventleriOlustur();
                // Replaces the designer's "ControlDefault" theme, set last once the controls
                // exist.
                this.ThemeName = Ayarlar.SilverTheme;
            }
        }

        void EventleriOlustur()
        {
            var grid = ucGonderilenHataliIrsaliyeler.Controls["gvListe"] as RadGridView;
            var processKeys = ucGonderilenHataliIrsaliyeler.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            // A missing child name or a non-ProgressBar control gives null, which makes the next
            // line throw.
            var progressbar = ucGonderilenHataliIrsaliyeler.Controls["pbBilgilendirme"] as ProgressBar;
            progressbar.Visible = true;
            var label = ucGonderilenHataliIrsaliyeler.Controls["lblBilgilendirme"] as RadLabel;
            label.Visible = true;
           
        }
    }
}
