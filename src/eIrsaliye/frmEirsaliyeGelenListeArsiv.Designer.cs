namespace selveLin.eIrsaliye
{
    partial class frmEirsaliyeGelenListeArsiv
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
            this.ucEirsaliyeGelenListeArsiv = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucEirsaliyeGelenListeArsiv
            // 
            this.ucEirsaliyeGelenListeArsiv.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EirsaliyeGelenListeArsiv;
            this.ucEirsaliyeGelenListeArsiv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEirsaliyeGelenListeArsiv.Location = new System.Drawing.Point(0, 0);
            this.ucEirsaliyeGelenListeArsiv.Margin = new System.Windows.Forms.Padding(2);
            this.ucEirsaliyeGelenListeArsiv.Name = "ucEirsaliyeGelenListeArsiv";
            this.ucEirsaliyeGelenListeArsiv.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowErpDurumGuncelleButton = false;
            this.ucEirsaliyeGelenListeArsiv.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowKayitlariGuncelleButton = true;
            this.ucEirsaliyeGelenListeArsiv.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowOkunmamislariGosterCheckBox = false;
            this.ucEirsaliyeGelenListeArsiv.ShowProcessButton = true;
            this.ucEirsaliyeGelenListeArsiv.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEirsaliyeGelenListeArsiv.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEirsaliyeGelenListeArsiv.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEirsaliyeGelenListeArsiv.ShowYenidenGonderButton = false;
            this.ucEirsaliyeGelenListeArsiv.Size = new System.Drawing.Size(1120, 570);
            this.ucEirsaliyeGelenListeArsiv.TabIndex = 0;
            // 
            // frmEirsaliyeGelenListeArsiv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1120, 570);
            this.Controls.Add(this.ucEirsaliyeGelenListeArsiv);
            this.KeyPreview = true;
            this.Name = "frmEirsaliyeGelenListeArsiv";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Gelen e-İrsaliyeler Arşiv";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private selveLin.Tools.ucCommonGrid ucEirsaliyeGelenListeArsiv;
    }
}
