/*
 * Shows failed e-Arşiv documents through the shared ucCommonGrid: it switches the grid's list
 * type, runs the grid's setup, then shows its progress bar and status label, all inside a using
 * block over LutfenBekleyiniz.
 */
using selveLin.Classes;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.eFatura
{
    public partial class frmEarsivHataliListe : RadForm
    {
        Tools.Entities lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString());

        public frmEarsivHataliListe()
        {
            using (var ll = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                InitializeComponent();
                // Overrides the designer's EfaturaGonderilenListe before the grid's setup calls,
                // so those calls run with the error-list type.
                ucGonderilenHataliEarsiv.BelgeListesiTipi = ListeTipleri.EarsivHataliListe;
                ucGonderilenHataliEarsiv.EventleriOlustur();
                ucGonderilenHataliEarsiv.FormuHazirla();
                EventleriOlustur();
                this.ThemeName = Ayarlar.SilverTheme;
            }
        }

        void EventleriOlustur()
        {
            // Child controls are looked up by name, and a missing name or a different type gives
            // null, so setting Visible below would then throw.
            var grid = ucGonderilenHataliEarsiv.Controls["gvListe"] as RadGridView;
            var processKeys = ucGonderilenHataliEarsiv.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            var progressbar = ucGonderilenHataliEarsiv.Controls["pbBilgilendirme"] as ProgressBar;
            progressbar.Visible = true;
            var label = ucGonderilenHataliEarsiv.Controls["lblBilgilendirme"] as RadLabel;
            label.Visible = true;
           
        }
    }
}
