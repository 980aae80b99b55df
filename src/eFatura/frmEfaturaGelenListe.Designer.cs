namespace selveLin.eFatura
{
    partial class frmEfaturaGelenListe
    {
        private selveLin.Tools.ucCommonGrid ucEfaturaGelenListe;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only designer components are disposed here.
        /// </summary>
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
            this.ucEfaturaGelenListe = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucEfaturaGelenListe
            // 
            this.ucEfaturaGelenListe.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EfaturaGelenListe;
            this.ucEfaturaGelenListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEfaturaGelenListe.Location = new System.Drawing.Point(0, 0);
            this.ucEfaturaGelenListe.Margin = new System.Windows.Forms.Padding(2);
            this.ucEfaturaGelenListe.Name = "ucEfaturaGelenListe";
            this.ucEfaturaGelenListe.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListe.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListe.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListe.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListe.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListe.ShowErpDurumGuncelleButton = false;
            this.ucEfaturaGelenListe.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListe.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListe.ShowKayitlariGuncelleButton = true;
            this.ucEfaturaGelenListe.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListe.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListe.ShowOkunmamislariGosterCheckBox = true;
            this.ucEfaturaGelenListe.ShowProcessButton = true;
            this.ucEfaturaGelenListe.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListe.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListe.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListe.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListe.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListe.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListe.ShowYenidenGonderButton = false;
            this.ucEfaturaGelenListe.Size = new System.Drawing.Size(1120, 570);
            this.ucEfaturaGelenListe.TabIndex = 0;
            // 
            // frmEfaturaGelenListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1120, 570);
            this.Controls.Add(this.ucEfaturaGelenListe);
            this.KeyPreview = true;
            this.Name = "frmEfaturaGelenListe";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Gelen e-Faturalar";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
