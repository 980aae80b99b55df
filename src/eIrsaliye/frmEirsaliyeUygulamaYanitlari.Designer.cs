namespace selveLin.eIrsaliye
{
    partial class frmEirsaliyeUygulamaYanitlari
    {
        private System.ComponentModel.IContainer components = null;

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
            this.rootElement1 = new Telerik.WinControls.RootRadElement();
            this.rootElement2 = new Telerik.WinControls.RootRadElement();
            this.ucEirsaliyeUygulamaYanitlariGiden = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rootElement1
            // 
            this.rootElement1.Name = "rootElement1";
            this.rootElement1.StretchHorizontally = true;
            this.rootElement1.StretchVertically = true;
            // 
            // rootElement2
            // 
            this.rootElement2.Name = "rootElement2";
            this.rootElement2.StretchHorizontally = true;
            this.rootElement2.StretchVertically = true;
            // 
            // ucEirsaliyeUygulamaYanitlariGiden
            // 
            this.ucEirsaliyeUygulamaYanitlariGiden.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe;
            this.ucEirsaliyeUygulamaYanitlariGiden.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEirsaliyeUygulamaYanitlariGiden.Location = new System.Drawing.Point(0, 0);
            this.ucEirsaliyeUygulamaYanitlariGiden.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ucEirsaliyeUygulamaYanitlariGiden.Name = "ucEirsaliyeUygulamaYanitlariGiden";
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowErpDurumGuncelleButton = false;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowKayitlariGuncelleButton = false;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowOkunmamislariGosterCheckBox = false;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowProcessButton = true;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEirsaliyeUygulamaYanitlariGiden.ShowYenidenGonderButton = false;
            this.ucEirsaliyeUygulamaYanitlariGiden.Size = new System.Drawing.Size(1274, 732);
            this.ucEirsaliyeUygulamaYanitlariGiden.TabIndex = 0;
            // 
            // frmEirsaliyeUygulamaYanitlari
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1274, 732);
            this.Controls.Add(this.ucEirsaliyeUygulamaYanitlariGiden);
            this.KeyPreview = true;
            this.Name = "frmEirsaliyeUygulamaYanitlari";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "e-İrsaliye Uygulama Yanıtları";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.RootRadElement rootElement1;
        private Telerik.WinControls.RootRadElement rootElement2;
        private selveLin.Tools.ucCommonGrid ucEirsaliyeUygulamaYanitlariGiden;
    }
}
