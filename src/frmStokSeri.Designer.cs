using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin
{
    partial class frmStokSeri
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlAlanlar;
        private RadLabel lblSeriNo;
        private RadTextBox txtSeriNo;
        private RadLabel lblMiktar;
        private RadMaskedEditBox txtMiktar;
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
            lblSeriNo = new RadLabel();
            txtSeriNo = new RadTextBox();
            lblMiktar = new RadLabel();
            txtMiktar = new RadMaskedEditBox();
            pnlButton.SuspendLayout();
            pnlAlanlar.SuspendLayout();
            SuspendLayout();
            // 
            // lblSeriNo
            // 
            lblSeriNo.Location = new System.Drawing.Point(12, 13);
            lblSeriNo.Name = "lblSeriNo";
            lblSeriNo.Size = new System.Drawing.Size(130, 18);
            lblSeriNo.Text = "Seri No";
            // 
            // txtSeriNo
            // 
            txtSeriNo.Location = new System.Drawing.Point(150, 12);
            txtSeriNo.Name = "txtSeriNo";
            txtSeriNo.Size = new System.Drawing.Size(300, 20);
            // 
            // lblMiktar
            // 
            lblMiktar.Location = new System.Drawing.Point(12, 41);
            lblMiktar.Name = "lblMiktar";
            lblMiktar.Size = new System.Drawing.Size(130, 18);
            lblMiktar.Text = "Miktar";
            // 
            // txtMiktar
            // 
            txtMiktar.Location = new System.Drawing.Point(150, 40);
            txtMiktar.Name = "txtMiktar";
            txtMiktar.Size = new System.Drawing.Size(300, 20);
            // 
            // pnlAlanlar
            // 
            pnlAlanlar.Controls.Add(lblSeriNo);
            pnlAlanlar.Controls.Add(txtSeriNo);
            pnlAlanlar.Controls.Add(lblMiktar);
            pnlAlanlar.Controls.Add(txtMiktar);
            pnlAlanlar.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlAlanlar.AutoScroll = true;
            pnlAlanlar.Location = new System.Drawing.Point(0, 0);
            pnlAlanlar.Name = "pnlAlanlar";
            pnlAlanlar.Size = new System.Drawing.Size(460, 72);
            pnlAlanlar.TabIndex = 0;
            // 
            // btnOk
            // 
            btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            btnOk.Location = new System.Drawing.Point(280, 0);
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
            btnCancel.Location = new System.Drawing.Point(370, 0);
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
            pnlButton.Location = new System.Drawing.Point(0, 72);
            pnlButton.Name = "pnlButton";
            pnlButton.Size = new System.Drawing.Size(460, 42);
            pnlButton.TabIndex = 8;
            // 
            // frmStokSeri
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(460, 114);
            Controls.Add(pnlAlanlar);
            Controls.Add(pnlButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmStokSeri";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Seri Numarası";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            pnlAlanlar.ResumeLayout(false);
            pnlAlanlar.PerformLayout();
            ResumeLayout(false);
        }
    }
}
