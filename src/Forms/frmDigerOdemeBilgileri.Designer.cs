using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    partial class frmDigerOdemeBilgileri
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlAlanlar;
        private RadLabel lblDigerOdemeBilgileri;
        private RadTextBox txtDigerOdemeBilgileri;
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
            lblDigerOdemeBilgileri = new RadLabel();
            txtDigerOdemeBilgileri = new RadTextBox();
            pnlButton.SuspendLayout();
            pnlAlanlar.SuspendLayout();
            SuspendLayout();
            // 
            // lblDigerOdemeBilgileri
            // 
            lblDigerOdemeBilgileri.Location = new System.Drawing.Point(12, 13);
            lblDigerOdemeBilgileri.Name = "lblDigerOdemeBilgileri";
            lblDigerOdemeBilgileri.Size = new System.Drawing.Size(130, 18);
            lblDigerOdemeBilgileri.Text = "Diğer Ödeme Bilgileri";
            // 
            // txtDigerOdemeBilgileri
            // 
            txtDigerOdemeBilgileri.Location = new System.Drawing.Point(150, 12);
            txtDigerOdemeBilgileri.Name = "txtDigerOdemeBilgileri";
            txtDigerOdemeBilgileri.Size = new System.Drawing.Size(300, 80);
            txtDigerOdemeBilgileri.Multiline = true;
            txtDigerOdemeBilgileri.AcceptsReturn = true;
            txtDigerOdemeBilgileri.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // pnlAlanlar
            // 
            pnlAlanlar.Controls.Add(lblDigerOdemeBilgileri);
            pnlAlanlar.Controls.Add(txtDigerOdemeBilgileri);
            pnlAlanlar.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlAlanlar.AutoScroll = true;
            pnlAlanlar.Location = new System.Drawing.Point(0, 0);
            pnlAlanlar.Name = "pnlAlanlar";
            pnlAlanlar.Size = new System.Drawing.Size(460, 104);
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
            pnlButton.Location = new System.Drawing.Point(0, 104);
            pnlButton.Name = "pnlButton";
            pnlButton.Size = new System.Drawing.Size(460, 42);
            pnlButton.TabIndex = 8;
            // 
            // frmDigerOdemeBilgileri
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(460, 146);
            Controls.Add(pnlAlanlar);
            Controls.Add(pnlButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDigerOdemeBilgileri";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Diğer Ödeme Bilgileri";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            pnlAlanlar.ResumeLayout(false);
            pnlAlanlar.PerformLayout();
            ResumeLayout(false);
        }
    }
}
