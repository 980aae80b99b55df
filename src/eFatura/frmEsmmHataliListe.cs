/*
 * Shows a list form whose only content is a shared grid user control, set up as the error list for
 * ESMM documents. The constructor builds the controls and switches the list type. It then lets the
 * grid wire its events and prepare itself, and reveals the grid's progress bar and label. All of
 * this runs while a wait message is displayed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.eFatura
{
    public class frmEsmmHataliListe : RadForm
    {
        private Tools.ucCommonGrid ucGonderilenHataliEsmm;

        private selveLin.Tools.Entities lanraVoEnt = new Tools.Entities(Classes.Ayarlar.EntityConnectionString());

        private System.ComponentModel.IContainer components = null;

        public frmEsmmHataliListe()
        {
            using (new Classes.LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...")) // formu getirene kadar
            {
                InitializeComponent();

                // Replaces the EfaturaGonderilenListe value given in InitializeComponent, and is
                // set before the grid's own setup calls below run.
                this.ucGonderilenHataliEsmm.BelgeListesiTipi = Classes.ListeTipleri.EsmmHataliListe;

                this.ucGonderilenHataliEsmm.EventleriOlustur();
                this.ucGonderilenHataliEsmm.FormuHazirla();

                EventleriOlustur();
                ThemeName = Classes.Ayarlar.SilverTheme;
            }
        }

        private void EventleriOlustur()
        {
            // Controls are looked up by name inside the grid control; if a name is absent the
            // lookup yields null and the Visible assignments below throw.
            RadGridView gridView = ucGonderilenHataliEsmm.Controls["gvListe"] as RadGridView;

            RadSplitButton SplitButtonIslemler = ucGonderilenHataliEsmm.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;

            ProgressBar progressBarBilgilendirme = ucGonderilenHataliEsmm.Controls["pbBilgilendirme"] as ProgressBar;
            progressBarBilgilendirme.Visible = true;

            RadLabel labelBilgilendirme = ucGonderilenHataliEsmm.Controls["lblBilgilendirme"] as RadLabel;
            labelBilgilendirme.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {

                components.Dispose();

            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ucGonderilenHataliEsmm = new Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenHataliEsmm
            // 
            ucGonderilenHataliEsmm.BelgeListesiTipi = Classes.ListeTipleri.EfaturaGonderilenListe;
            ucGonderilenHataliEsmm.Dock = System.Windows.Forms.DockStyle.Fill;
            ucGonderilenHataliEsmm.Location = new System.Drawing.Point(0, 0);
            ucGonderilenHataliEsmm.Margin = new System.Windows.Forms.Padding(2);
            ucGonderilenHataliEsmm.Name = "ucGonderilenHataliEsmm";
            ucGonderilenHataliEsmm.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Collapsed;
            ucGonderilenHataliEsmm.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowErpDurumGuncelleButton = false;
            ucGonderilenHataliEsmm.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowKayitlariGuncelleButton = false;
            ucGonderilenHataliEsmm.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowOkunmamislariGosterCheckBox = false;
            ucGonderilenHataliEsmm.ShowProcessButton = true;
            ucGonderilenHataliEsmm.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenHataliEsmm.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Collapsed;
            ucGonderilenHataliEsmm.ShowYenidenGonderButton = true;
            ucGonderilenHataliEsmm.Size = new System.Drawing.Size(1358, 570);
            ucGonderilenHataliEsmm.TabIndex = 0;
            // 
            // frmEsmmHataliListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(ucGonderilenHataliEsmm);
            this.KeyPreview = true;
            this.Name = "frmEsmmHataliListe";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Hatalı Serbest Meslek Makbuzlar";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
