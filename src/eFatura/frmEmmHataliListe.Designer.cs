namespace selveLin.eFatura
{
    partial class frmEmmHataliListe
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
            this.ucGonderilenHataliEmm = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenHataliEmm
            // 
            this.ucGonderilenHataliEmm.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EfaturaGonderilenListe;
            this.ucGonderilenHataliEmm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenHataliEmm.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenHataliEmm.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenHataliEmm.Name = "ucGonderilenHataliEmm";
            this.ucGonderilenHataliEmm.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenHataliEmm.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowErpDurumGuncelleButton = false;
            this.ucGonderilenHataliEmm.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowKayitlariGuncelleButton = false;
            this.ucGonderilenHataliEmm.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenHataliEmm.ShowProcessButton = true;
            this.ucGonderilenHataliEmm.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenHataliEmm.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenHataliEmm.ShowYenidenGonderButton = true;
            this.ucGonderilenHataliEmm.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenHataliEmm.TabIndex = 0;
            // 
            // frmEmmHataliListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenHataliEmm);
            this.KeyPreview = true;
            this.Name = "frmEmmHataliListe";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Hatalı Müstahsil Makbuzlar";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private selveLin.Tools.ucCommonGrid ucGonderilenHataliEmm;
    }
}
