namespace selveLin.eIrsaliye
{
    partial class frmEirsaliyeGonderilenListe
    {
        private System.ComponentModel.IContainer components = null;
        private selveLin.Tools.ucCommonGrid ucGonderilenIrsaliye;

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
            this.ucGonderilenIrsaliye = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenIrsaliye
            // 
            this.ucGonderilenIrsaliye.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EirsaliyeGonderilenListe;
            this.ucGonderilenIrsaliye.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenIrsaliye.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenIrsaliye.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenIrsaliye.Name = "ucGonderilenIrsaliye";
            this.ucGonderilenIrsaliye.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliye.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliye.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenIrsaliye.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenIrsaliye.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliye.ShowErpDurumGuncelleButton = true;
            this.ucGonderilenIrsaliye.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliye.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliye.ShowKayitlariGuncelleButton = true;
            this.ucGonderilenIrsaliye.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliye.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliye.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenIrsaliye.ShowProcessButton = true;
            this.ucGonderilenIrsaliye.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliye.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliye.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliye.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenIrsaliye.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenIrsaliye.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliye.ShowYenidenGonderButton = true;
            this.ucGonderilenIrsaliye.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenIrsaliye.TabIndex = 0;
            // 
            // frmEirsaliyeGonderilenListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenIrsaliye);
            this.KeyPreview = true;
            this.Name = "frmEirsaliyeGonderilenListe";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Gönderilen e-İrsaliyeler";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
