/*
 * Hosts the shared ucCommonGrid control on a themed form as the list of erroneous invoices. The
 * constructor builds the designer layout inside a LutfenBekleyiniz scope. It then switches the
 * grid's list type, lets the grid wire its events and prepare itself, and finally shows the grid's
 * progress bar and label.
 */
using System.ComponentModel;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

using System.Windows.Forms;

using selveLin.Classes;
using selveLin.Tools;


namespace selveLin.eFatura
{
    public class frmFaturaHataliListe : RadForm
    {
        ucCommonGrid ucGonderilenHataliFaturalar;
        selveLin.Tools.Entities lanraVoEnt = new selveLin.Tools.Entities(selveLin.Classes.Ayarlar.EntityConnectionString("", false));
        private System.ComponentModel.IContainer components = null;

        public frmFaturaHataliListe()
        {
            using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
                InitializeComponent();
                // Replaces the EfaturaGonderilenListe type set in InitializeComponent, so it must
                // come before the grid's EventleriOlustur and FormuHazirla calls.
                ucGonderilenHataliFaturalar.BelgeListesiTipi = ListeTipleri.FaturaHataliListe;
                ucGonderilenHataliFaturalar.EventleriOlustur();
                ucGonderilenHataliFaturalar.FormuHazirla();
                EventleriOlustur();
                // Overrides the designer's "ControlDefault" theme.
                this.ThemeName = selveLin.Classes.Ayarlar.SilverTheme;
            }
        }

        private void EventleriOlustur()
        {
            // Child controls are found by name; if a name or type does not match, `as` yields null
            // and the Visible assignments below throw.
            RadGridView gridView1 = ucGonderilenHataliFaturalar.Controls["gvListe"] as RadGridView;
            RadSplitButton btnIslemler = ucGonderilenHataliFaturalar.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            ProgressBar pbBilgi = ucGonderilenHataliFaturalar.Controls["pbBilgilendirme"] as ProgressBar;
            pbBilgi.Visible = true;
            RadLabel lblBilgi = ucGonderilenHataliFaturalar.Controls["lblBilgilendirme"] as RadLabel;
            lblBilgi.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer creates it, hence the check.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucGonderilenHataliFaturalar = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenHataliFaturalar
            // 
            this.ucGonderilenHataliFaturalar.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EfaturaGonderilenListe;
            this.ucGonderilenHataliFaturalar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenHataliFaturalar.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenHataliFaturalar.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenHataliFaturalar.Name = "ucGonderilenHataliFaturalar";
            this.ucGonderilenHataliFaturalar.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenHataliFaturalar.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowErpDurumGuncelleButton = false;
            this.ucGonderilenHataliFaturalar.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowKayitlariGuncelleButton = false;
            this.ucGonderilenHataliFaturalar.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenHataliFaturalar.ShowProcessButton = true;
            this.ucGonderilenHataliFaturalar.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFaturalar.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenHataliFaturalar.ShowYenidenGonderButton = true;
            this.ucGonderilenHataliFaturalar.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenHataliFaturalar.TabIndex = 0;
            // 
            // frmFaturaHataliListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenHataliFaturalar);
            this.KeyPreview = true;
            this.Name = "frmFaturaHataliListe";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Hatalı Faturalar";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
