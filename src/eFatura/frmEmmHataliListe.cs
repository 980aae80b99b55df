/*
 * Lists failed müstahsil makbuz documents in the shared ucCommonGrid: it sets the error-list type,
 * runs the grid's setup, then shows its progress bar and status label, all inside a using block
 * over LutfenBekleyiniz.
 */
using selveLin.Classes;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.eFatura
{
    public partial class frmEmmHataliListe : RadForm
    {
        /// <summary>
        /// Built at field initialisation, before the constructor body, from
        /// Ayarlar.EntityConnectionString().
        /// </summary>
        Tools.Entities lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString());

        public frmEmmHataliListe()
        {
            using (var ll = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                InitializeComponent();
                // Replaces the designer's EfaturaGonderilenListe before the grid's two setup
                // calls.
                ucGonderilenHataliEmm.BelgeListesiTipi = ListeTipleri.EmmHataliListe;
                ucGonderilenHataliEmm.EventleriOlustur();
                ucGonderilenHataliEmm.FormuHazirla();
                EventleriOlustur();
                this.ThemeName = Ayarlar.SilverTheme;
            }
        }

        void EventleriOlustur()
        {
            var grid = ucGonderilenHataliEmm.Controls["gvListe"] as RadGridView;
            var processKeys = ucGonderilenHataliEmm.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            var progressbar = ucGonderilenHataliEmm.Controls["pbBilgilendirme"] as ProgressBar;
            progressbar.Visible = true;
            // The label is found by name, and a missing name gives null, so Visible would throw.
            var label = ucGonderilenHataliEmm.Controls["lblBilgilendirme"] as RadLabel;
            label.Visible = true;
           
        }
    }
}
