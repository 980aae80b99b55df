using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    partial class frmEsyaKapNumarasi
    {
        private Telerik.WinControls.UI.RadTextBox rdPackageNo;
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private RadCheckBox cbTumunuDegistir;
        private RadCheckBox cbSeciliDegistir;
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
            rdPackageNo = new RadTextBox();
            btnOk = new RadButton();
            btnCancel = new RadButton();
            pnlButton = new System.Windows.Forms.Panel();
            cbSeciliDegistir = new RadCheckBox();
            cbTumunuDegistir = new RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)rdPackageNo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnOk).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnCancel).BeginInit();
            pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbSeciliDegistir).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbTumunuDegistir).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // rdPackageNo
            // 
            rdPackageNo.Dock = System.Windows.Forms.DockStyle.Fill;
            rdPackageNo.Location = new System.Drawing.Point(0, 0);
            rdPackageNo.Name = "rdPackageNo";
            rdPackageNo.Size = new System.Drawing.Size(419, 24);
            rdPackageNo.TabIndex = 11;
            // 
            // btnOk
            // 
            btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            btnOk.Location = new System.Drawing.Point(239, 0);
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
            btnCancel.Location = new System.Drawing.Point(329, 0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(90, 42);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "İptal";
            btnCancel.Click += btnCancel_Click;
            // 
            // pnlButton
            // 
            pnlButton.Controls.Add(cbSeciliDegistir);
            pnlButton.Controls.Add(cbTumunuDegistir);
            pnlButton.Controls.Add(btnOk);
            pnlButton.Controls.Add(btnCancel);
            pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlButton.Location = new System.Drawing.Point(0, 32);
            pnlButton.Name = "pnlButton";
            pnlButton.Size = new System.Drawing.Size(419, 42);
            pnlButton.TabIndex = 10;
            // 
            // cbSeciliDegistir
            // 
            cbSeciliDegistir.Location = new System.Drawing.Point(4, 22);
            cbSeciliDegistir.Name = "cbSeciliDegistir";
            cbSeciliDegistir.Size = new System.Drawing.Size(127, 18);
            cbSeciliDegistir.TabIndex = 12;
            cbSeciliDegistir.Text = "Seçili Satırlara Uygula";
            // 
            // cbTumunuDegistir
            // 
            cbTumunuDegistir.Location = new System.Drawing.Point(4, 1);
            cbTumunuDegistir.Name = "cbTumunuDegistir";
            cbTumunuDegistir.Size = new System.Drawing.Size(124, 18);
            cbTumunuDegistir.TabIndex = 3;
            cbTumunuDegistir.Text = "Tüm Satırlara Uygula";
            // 
            // frmEsyaKapNumarasi
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(419, 74);
            Controls.Add(rdPackageNo);
            Controls.Add(pnlButton);
            Name = "frmEsyaKapNumarasi";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Eşya Kap No";
            ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)rdPackageNo).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnOk).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnCancel).EndInit();
            pnlButton.ResumeLayout(false);
            pnlButton.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cbSeciliDegistir).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbTumunuDegistir).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
