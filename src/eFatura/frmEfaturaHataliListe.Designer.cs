namespace selveLin.eFatura
{
    partial class frmEfaturaHataliListe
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
            this.ucGonderilenHataliFatura = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenHataliFatura
            // 
            this.ucGonderilenHataliFatura.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EfaturaGonderilenListe;
            this.ucGonderilenHataliFatura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenHataliFatura.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenHataliFatura.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenHataliFatura.Name = "ucGonderilenHataliFatura";
            this.ucGonderilenHataliFatura.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenHataliFatura.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowErpDurumGuncelleButton = false;
            this.ucGonderilenHataliFatura.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowKayitlariGuncelleButton = false;
            this.ucGonderilenHataliFatura.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenHataliFatura.ShowProcessButton = true;
            this.ucGonderilenHataliFatura.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliFatura.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenHataliFatura.ShowYenidenGonderButton = true;
            this.ucGonderilenHataliFatura.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenHataliFatura.TabIndex = 0;
            // 
            // frmEfaturaHataliListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenHataliFatura);
            this.KeyPreview = true;
            this.Name = "frmEfaturaHataliListe";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Hatalı e-Faturalar";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private selveLin.Tools.ucCommonGrid ucGonderilenHataliFatura;
    }
}
