namespace selveLin.eSMM
{
    partial class frmEsmmGonderilenListeArsiv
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ucGonderilenFaturaArsiv = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenFaturaArsiv
            // 
            this.ucGonderilenFaturaArsiv.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EsmmGonderilenListeArsiv;
            this.ucGonderilenFaturaArsiv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenFaturaArsiv.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenFaturaArsiv.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenFaturaArsiv.Name = "ucGonderilenFaturaArsiv";
            this.ucGonderilenFaturaArsiv.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFaturaArsiv.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowErpDurumGuncelleButton = true;
            this.ucGonderilenFaturaArsiv.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowKayitlariGuncelleButton = true;
            this.ucGonderilenFaturaArsiv.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenFaturaArsiv.ShowProcessButton = true;
            this.ucGonderilenFaturaArsiv.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFaturaArsiv.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFaturaArsiv.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFaturaArsiv.ShowYenidenGonderButton = false;
            this.ucGonderilenFaturaArsiv.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenFaturaArsiv.TabIndex = 0;
            // 
            // frmEsmmGonderilenListeArsiv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenFaturaArsiv);
            this.KeyPreview = true;
            this.Name = "frmEsmmGonderilenListeArsiv";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Gönderilen Serbest Meslek Makbuzlar Arşiv";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private selveLin.Tools.ucCommonGrid ucGonderilenFaturaArsiv;
    }
}
