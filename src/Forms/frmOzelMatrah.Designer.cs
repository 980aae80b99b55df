using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    partial class frmOzelMatrah
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlAlanlar;
        private RadLabel lblOzelMatrahKodlari;
        private RadDropDownList drpOzelMatrahKodlari;
        private RadLabel lblMatrahTutari;
        private RadTextBox txtMatrahTutari;
        private RadLabel lblMatrahOrani;
        private RadTextBox txtMatrahOrani;
        private RadLabel lblMatrah;
        private RadTextBox txtMatrah;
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
            lblOzelMatrahKodlari = new RadLabel();
            drpOzelMatrahKodlari = new RadDropDownList();
            lblMatrahTutari = new RadLabel();
            txtMatrahTutari = new RadTextBox();
            lblMatrahOrani = new RadLabel();
            txtMatrahOrani = new RadTextBox();
            lblMatrah = new RadLabel();
            txtMatrah = new RadTextBox();
            pnlButton.SuspendLayout();
            pnlAlanlar.SuspendLayout();
            SuspendLayout();
            // 
            // lblOzelMatrahKodlari
            // 
            lblOzelMatrahKodlari.Location = new System.Drawing.Point(12, 13);
            lblOzelMatrahKodlari.Name = "lblOzelMatrahKodlari";
            lblOzelMatrahKodlari.Size = new System.Drawing.Size(130, 18);
            lblOzelMatrahKodlari.Text = "Özel Matrah Kodu";
            // 
            // drpOzelMatrahKodlari
            // 
            drpOzelMatrahKodlari.Location = new System.Drawing.Point(150, 12);
            drpOzelMatrahKodlari.Name = "drpOzelMatrahKodlari";
            drpOzelMatrahKodlari.Size = new System.Drawing.Size(400, 20);
            // 
            // lblMatrahTutari
            // 
            lblMatrahTutari.Location = new System.Drawing.Point(12, 41);
            lblMatrahTutari.Name = "lblMatrahTutari";
            lblMatrahTutari.Size = new System.Drawing.Size(130, 18);
            lblMatrahTutari.Text = "KDV Tutarı";
            // 
            // txtMatrahTutari
            // 
            txtMatrahTutari.Location = new System.Drawing.Point(150, 40);
            txtMatrahTutari.Name = "txtMatrahTutari";
            txtMatrahTutari.Size = new System.Drawing.Size(400, 20);
            // 
            // lblMatrahOrani
            // 
            lblMatrahOrani.Location = new System.Drawing.Point(12, 69);
            lblMatrahOrani.Name = "lblMatrahOrani";
            lblMatrahOrani.Size = new System.Drawing.Size(130, 18);
            lblMatrahOrani.Text = "KDV Oranı";
            // 
            // txtMatrahOrani
            // 
            txtMatrahOrani.Location = new System.Drawing.Point(150, 68);
            txtMatrahOrani.Name = "txtMatrahOrani";
            txtMatrahOrani.Size = new System.Drawing.Size(400, 20);
            // 
            // lblMatrah
            // 
            lblMatrah.Location = new System.Drawing.Point(12, 97);
            lblMatrah.Name = "lblMatrah";
            lblMatrah.Size = new System.Drawing.Size(130, 18);
            lblMatrah.Text = "Matrah Tutarı";
            // 
            // txtMatrah
            // 
            txtMatrah.Location = new System.Drawing.Point(150, 96);
            txtMatrah.Name = "txtMatrah";
            txtMatrah.Size = new System.Drawing.Size(400, 20);
            // 
            // pnlAlanlar
            // 
            pnlAlanlar.Controls.Add(lblOzelMatrahKodlari);
            pnlAlanlar.Controls.Add(drpOzelMatrahKodlari);
            pnlAlanlar.Controls.Add(lblMatrahTutari);
            pnlAlanlar.Controls.Add(txtMatrahTutari);
            pnlAlanlar.Controls.Add(lblMatrahOrani);
            pnlAlanlar.Controls.Add(txtMatrahOrani);
            pnlAlanlar.Controls.Add(lblMatrah);
            pnlAlanlar.Controls.Add(txtMatrah);
            pnlAlanlar.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlAlanlar.AutoScroll = true;
            pnlAlanlar.Location = new System.Drawing.Point(0, 0);
            pnlAlanlar.Name = "pnlAlanlar";
            pnlAlanlar.Size = new System.Drawing.Size(560, 128);
            pnlAlanlar.TabIndex = 0;
            // 
            // btnOk
            // 
            btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            btnOk.Location = new System.Drawing.Point(380, 0);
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
            btnCancel.Location = new System.Drawing.Point(470, 0);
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
            pnlButton.Size = new System.Drawing.Size(560, 42);
            pnlButton.TabIndex = 8;
            // 
            // frmOzelMatrah
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(560, 170);
            Controls.Add(pnlAlanlar);
            Controls.Add(pnlButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmOzelMatrah";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Özel Matrah";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            pnlAlanlar.ResumeLayout(false);
            pnlAlanlar.PerformLayout();
            ResumeLayout(false);
        }
    }
}
