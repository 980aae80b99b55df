using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin
{
    partial class frmIlaveDokuman
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlAlanlar;
        private RadLabel lblBelgeNo;
        private RadMaskedEditBox txtBelgeNo;
        private RadLabel lblBelgeTarihi;
        private RadDateTimePicker dtpBelgeTarihi;
        private RadLabel lblBelgeTipi;
        private RadTextBox txtBelgeTipi;
        private RadLabel lblBelgeYolu;
        private RadTextBox txtBelgeYolu;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnOk = new RadButton();
            btnCancel = new RadButton();
            pnlButton = new System.Windows.Forms.Panel();
            pnlAlanlar = new System.Windows.Forms.Panel();
            lblBelgeNo = new RadLabel();
            txtBelgeNo = new RadMaskedEditBox();
            lblBelgeTarihi = new RadLabel();
            dtpBelgeTarihi = new RadDateTimePicker();
            lblBelgeTipi = new RadLabel();
            txtBelgeTipi = new RadTextBox();
            lblBelgeYolu = new RadLabel();
            txtBelgeYolu = new RadTextBox();
            pnlButton.SuspendLayout();
            pnlAlanlar.SuspendLayout();
            SuspendLayout();
            // 
            // lblBelgeNo
            // 
            lblBelgeNo.Location = new System.Drawing.Point(12, 13);
            lblBelgeNo.Name = "lblBelgeNo";
            lblBelgeNo.Size = new System.Drawing.Size(130, 18);
            lblBelgeNo.Text = "Belge No";
            // 
            // txtBelgeNo
            // 
            txtBelgeNo.Location = new System.Drawing.Point(150, 12);
            txtBelgeNo.Name = "txtBelgeNo";
            txtBelgeNo.Size = new System.Drawing.Size(360, 20);
            // 
            // lblBelgeTarihi
            // 
            lblBelgeTarihi.Location = new System.Drawing.Point(12, 41);
            lblBelgeTarihi.Name = "lblBelgeTarihi";
            lblBelgeTarihi.Size = new System.Drawing.Size(130, 18);
            lblBelgeTarihi.Text = "Belge Tarihi";
            // 
            // dtpBelgeTarihi
            // 
            dtpBelgeTarihi.Location = new System.Drawing.Point(150, 40);
            dtpBelgeTarihi.Name = "dtpBelgeTarihi";
            dtpBelgeTarihi.Size = new System.Drawing.Size(360, 20);
            dtpBelgeTarihi.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblBelgeTipi
            // 
            lblBelgeTipi.Location = new System.Drawing.Point(12, 69);
            lblBelgeTipi.Name = "lblBelgeTipi";
            lblBelgeTipi.Size = new System.Drawing.Size(130, 18);
            lblBelgeTipi.Text = "Belge Tipi";
            // 
            // txtBelgeTipi
            // 
            txtBelgeTipi.Location = new System.Drawing.Point(150, 68);
            txtBelgeTipi.Name = "txtBelgeTipi";
            txtBelgeTipi.Size = new System.Drawing.Size(360, 20);
            // 
            // lblBelgeYolu
            // 
            lblBelgeYolu.Location = new System.Drawing.Point(12, 97);
            lblBelgeYolu.Name = "lblBelgeYolu";
            lblBelgeYolu.Size = new System.Drawing.Size(130, 18);
            lblBelgeYolu.Text = "Belge Yolu";
            // 
            // txtBelgeYolu
            // 
            txtBelgeYolu.Location = new System.Drawing.Point(150, 96);
            txtBelgeYolu.Name = "txtBelgeYolu";
            txtBelgeYolu.Size = new System.Drawing.Size(360, 20);
            // 
            // pnlAlanlar
            // 
            pnlAlanlar.Controls.Add(lblBelgeNo);
            pnlAlanlar.Controls.Add(txtBelgeNo);
            pnlAlanlar.Controls.Add(lblBelgeTarihi);
            pnlAlanlar.Controls.Add(dtpBelgeTarihi);
            pnlAlanlar.Controls.Add(lblBelgeTipi);
            pnlAlanlar.Controls.Add(txtBelgeTipi);
            pnlAlanlar.Controls.Add(lblBelgeYolu);
            pnlAlanlar.Controls.Add(txtBelgeYolu);
            pnlAlanlar.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlAlanlar.AutoScroll = true;
            pnlAlanlar.Location = new System.Drawing.Point(0, 0);
            pnlAlanlar.Name = "pnlAlanlar";
            pnlAlanlar.Size = new System.Drawing.Size(520, 128);
            pnlAlanlar.TabIndex = 0;
            // 
            // btnOk
            // 
            btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            btnOk.Location = new System.Drawing.Point(340, 0);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(90, 42);
            btnOk.TabIndex = 1;
            btnOk.Text = "Tamam";
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            btnCancel.Location = new System.Drawing.Point(430, 0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(90, 42);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "İptal";
            btnCancel.Click += btnCancel_Click;
            // 
            // pnlButton
            // 
            pnlButton.Controls.Add(btnOk);
            pnlButton.Controls.Add(btnCancel);
            pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlButton.Location = new System.Drawing.Point(0, 128);
            pnlButton.Name = "pnlButton";
            pnlButton.Size = new System.Drawing.Size(520, 42);
            pnlButton.TabIndex = 8;
            // 
            // frmIlaveDokuman
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(520, 170);
            Controls.Add(pnlAlanlar);
            Controls.Add(pnlButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmIlaveDokuman";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "İlave Döküman";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            pnlAlanlar.ResumeLayout(false);
            pnlAlanlar.PerformLayout();
            ResumeLayout(false);
        }
    }
}
