namespace selveLin.eFatura
{
    partial class frmEirsaliyeHataliListe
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
            this.ucGonderilenHataliIrsaliyeler = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenHataliIrsaliyeler
            // 
            this.ucGonderilenHataliIrsaliyeler.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EfaturaGonderilenListe;
            this.ucGonderilenHataliIrsaliyeler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenHataliIrsaliyeler.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenHataliIrsaliyeler.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenHataliIrsaliyeler.Name = "ucGonderilenHataliIrsaliyeler";
            this.ucGonderilenHataliIrsaliyeler.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenHataliIrsaliyeler.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowErpDurumGuncelleButton = false;
            this.ucGonderilenHataliIrsaliyeler.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowKayitlariGuncelleButton = false;
            this.ucGonderilenHataliIrsaliyeler.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenHataliIrsaliyeler.ShowProcessButton = true;
            this.ucGonderilenHataliIrsaliyeler.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliIrsaliyeler.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenHataliIrsaliyeler.ShowYenidenGonderButton = true;
            this.ucGonderilenHataliIrsaliyeler.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenHataliIrsaliyeler.TabIndex = 0;
            // 
            // frmEirsaliyeHataliListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenHataliIrsaliyeler);
            this.KeyPreview = true;
            this.Name = "frmEirsaliyeHataliListe";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Hatalı e-İrsaliyeler";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private selveLin.Tools.ucCommonGrid ucGonderilenHataliIrsaliyeler;
    }
}
