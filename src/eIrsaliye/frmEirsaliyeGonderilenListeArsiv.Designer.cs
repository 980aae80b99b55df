namespace selveLin.eIrsaliye
{
    partial class frmEirsaliyeGonderilenListeArsiv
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
            this.ucGonderilenIrsaliyeArsiv = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenIrsaliyeArsiv
            // 
            this.ucGonderilenIrsaliyeArsiv.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EirsaliyeGonderilenListeArsiv;
            this.ucGonderilenIrsaliyeArsiv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenIrsaliyeArsiv.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenIrsaliyeArsiv.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenIrsaliyeArsiv.Name = "ucGonderilenIrsaliyeArsiv";
            this.ucGonderilenIrsaliyeArsiv.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliyeArsiv.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliyeArsiv.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenIrsaliyeArsiv.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliyeArsiv.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliyeArsiv.ShowErpDurumGuncelleButton = true;
            this.ucGonderilenIrsaliyeArsiv.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliyeArsiv.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliyeArsiv.ShowKayitlariGuncelleButton = false;
            this.ucGonderilenIrsaliyeArsiv.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliyeArsiv.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliyeArsiv.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenIrsaliyeArsiv.ShowProcessButton = true;
            this.ucGonderilenIrsaliyeArsiv.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliyeArsiv.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenIrsaliyeArsiv.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliyeArsiv.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliyeArsiv.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenIrsaliyeArsiv.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenIrsaliyeArsiv.ShowYenidenGonderButton = false;
            this.ucGonderilenIrsaliyeArsiv.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenIrsaliyeArsiv.TabIndex = 0;
            // 
            // frmEirsaliyeGonderilenListeArsiv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenIrsaliyeArsiv);
            this.KeyPreview = true;
            this.Name = "frmEirsaliyeGonderilenListeArsiv";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Gönderilen e-İrsaliyeler Arşiv";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private Telerik.WinControls.UI.RadButton btnErpDurumGuncelle;
        private selveLin.Tools.ucCommonGrid ucGonderilenIrsaliyeArsiv;
    }
}
