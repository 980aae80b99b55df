namespace selveLin.Fatura
{
    partial class frmFaturaGonderilenListe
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
            this.ucGonderilenFatura = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenFatura
            // 
            this.ucGonderilenFatura.BelgeListesiTipi = selveLin.Classes.ListeTipleri.FaturaGonderilenListe;
            this.ucGonderilenFatura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenFatura.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenFatura.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenFatura.Name = "ucGonderilenFatura";
            this.ucGonderilenFatura.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowErpDurumGuncelleButton = true;
            this.ucGonderilenFatura.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowKayitlariGuncelleButton = true;
            this.ucGonderilenFatura.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenFatura.ShowProcessButton = true;
            this.ucGonderilenFatura.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowYenidenGonderButton = true;
            this.ucGonderilenFatura.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenFatura.TabIndex = 0;
            // 
            // frmFaturaGonderilenListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenFatura);
            this.KeyPreview = true;
            this.Name = "frmFaturaGonderilenListe";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Gönderilen Faturalar";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private selveLin.Tools.ucCommonGrid ucGonderilenFatura;
    }
}
