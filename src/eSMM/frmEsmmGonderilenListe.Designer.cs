namespace selveLin.eSMM
{
    partial class frmEsmmGonderilenListe
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ucGonderilenFatura = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // ucGonderilenFatura
            // 
            ucGonderilenFatura.BelgeListesiTipi = Classes.ListeTipleri.EsmmGonderilenListe;
            ucGonderilenFatura.Dock = System.Windows.Forms.DockStyle.Fill;
            ucGonderilenFatura.Location = new System.Drawing.Point(0, 0);
            ucGonderilenFatura.Margin = new System.Windows.Forms.Padding(2);
            ucGonderilenFatura.Name = "ucGonderilenFatura";
            ucGonderilenFatura.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            ucGonderilenFatura.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            ucGonderilenFatura.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenFatura.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            ucGonderilenFatura.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            ucGonderilenFatura.ShowErpDurumGuncelleButton = true;
            ucGonderilenFatura.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            ucGonderilenFatura.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            ucGonderilenFatura.ShowKayitlariGuncelleButton = true;
            ucGonderilenFatura.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            ucGonderilenFatura.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            ucGonderilenFatura.ShowOkunmamislariGosterCheckBox = false;
            ucGonderilenFatura.ShowProcessButton = true;
            ucGonderilenFatura.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            ucGonderilenFatura.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            ucGonderilenFatura.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            ucGonderilenFatura.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenFatura.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            ucGonderilenFatura.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            ucGonderilenFatura.ShowYenidenGonderButton = true;
            ucGonderilenFatura.Size = new System.Drawing.Size(1358, 570);
            ucGonderilenFatura.TabIndex = 0;
            // 
            // frmEsmmGonderilenListe
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1358, 570);
            Controls.Add(ucGonderilenFatura);
            KeyPreview = true;
            Name = "frmEsmmGonderilenListe";
            // 
            // 
            // 
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            Text = "Gönderilen Serbest Meslek Makbuzlar";
            ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Telerik.WinControls.UI.RadButton btnErpDurumGuncelle;
        private Tools.ucCommonGrid ucGonderilenFatura;
    }
}
