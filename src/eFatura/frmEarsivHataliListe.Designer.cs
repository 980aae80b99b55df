namespace selveLin.eFatura
{
    partial class frmEarsivHataliListe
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
            this.ucGonderilenHataliEarsiv = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenHataliEarsiv
            // 
            this.ucGonderilenHataliEarsiv.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EfaturaGonderilenListe;
            this.ucGonderilenHataliEarsiv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenHataliEarsiv.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenHataliEarsiv.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenHataliEarsiv.Name = "ucGonderilenHataliEarsiv";
            this.ucGonderilenHataliEarsiv.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenHataliEarsiv.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowErpDurumGuncelleButton = false;
            this.ucGonderilenHataliEarsiv.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowKayitlariGuncelleButton = false;
            this.ucGonderilenHataliEarsiv.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenHataliEarsiv.ShowProcessButton = true;
            this.ucGonderilenHataliEarsiv.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEarsiv.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenHataliEarsiv.ShowYenidenGonderButton = true;
            this.ucGonderilenHataliEarsiv.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenHataliEarsiv.TabIndex = 0;
            // 
            // frmEarsivHataliListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenHataliEarsiv);
            this.KeyPreview = true;
            this.Name = "frmEarsivHataliListe";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Hatalı e-Arşiv Faturalar";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private selveLin.Tools.ucCommonGrid ucGonderilenHataliEarsiv;
    }
}
