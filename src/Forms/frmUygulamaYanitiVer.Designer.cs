using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    partial class frmUygulamaYanitiVer
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlAlanlar;
        private RadLabel lblCevapKodlari;
        private RadDropDownList drpCevapKodlari;
        private RadLabel lblUygulamaYanitiNotu;
        private RadTextBox txtUygulamaYanitiNotu;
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
            lblCevapKodlari = new RadLabel();
            drpCevapKodlari = new RadDropDownList();
            lblUygulamaYanitiNotu = new RadLabel();
            txtUygulamaYanitiNotu = new RadTextBox();
            pnlButton.SuspendLayout();
            pnlAlanlar.SuspendLayout();
            SuspendLayout();
            // 
            // lblCevapKodlari
            // 
            lblCevapKodlari.Location = new System.Drawing.Point(12, 13);
            lblCevapKodlari.Name = "lblCevapKodlari";
            lblCevapKodlari.Size = new System.Drawing.Size(130, 18);
            lblCevapKodlari.Text = "Yanıt";
            // 
            // drpCevapKodlari
            // 
            drpCevapKodlari.Location = new System.Drawing.Point(150, 12);
            drpCevapKodlari.Name = "drpCevapKodlari";
            drpCevapKodlari.Size = new System.Drawing.Size(300, 20);
            // 
            // lblUygulamaYanitiNotu
            // 
            lblUygulamaYanitiNotu.Location = new System.Drawing.Point(12, 41);
            lblUygulamaYanitiNotu.Name = "lblUygulamaYanitiNotu";
            lblUygulamaYanitiNotu.Size = new System.Drawing.Size(130, 18);
            lblUygulamaYanitiNotu.Text = "Not";
            // 
            // txtUygulamaYanitiNotu
            // 
            txtUygulamaYanitiNotu.Location = new System.Drawing.Point(150, 40);
            txtUygulamaYanitiNotu.Name = "txtUygulamaYanitiNotu";
            txtUygulamaYanitiNotu.Size = new System.Drawing.Size(300, 80);
            txtUygulamaYanitiNotu.Multiline = true;
            txtUygulamaYanitiNotu.AcceptsReturn = true;
            txtUygulamaYanitiNotu.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // pnlAlanlar
            // 
            pnlAlanlar.Controls.Add(lblCevapKodlari);
            pnlAlanlar.Controls.Add(drpCevapKodlari);
            pnlAlanlar.Controls.Add(lblUygulamaYanitiNotu);
            pnlAlanlar.Controls.Add(txtUygulamaYanitiNotu);
            pnlAlanlar.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlAlanlar.AutoScroll = true;
            pnlAlanlar.Location = new System.Drawing.Point(0, 0);
            pnlAlanlar.Name = "pnlAlanlar";
            pnlAlanlar.Size = new System.Drawing.Size(460, 132);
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
            pnlButton.Location = new System.Drawing.Point(0, 132);
            pnlButton.Name = "pnlButton";
            pnlButton.Size = new System.Drawing.Size(460, 42);
            pnlButton.TabIndex = 8;
            // 
            // frmUygulamaYanitiVer
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(460, 174);
            Controls.Add(pnlAlanlar);
            Controls.Add(pnlButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmUygulamaYanitiVer";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Uygulama Yanıtı";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            pnlAlanlar.ResumeLayout(false);
            pnlAlanlar.PerformLayout();
            ResumeLayout(false);
        }
    }
}
