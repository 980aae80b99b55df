using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    partial class frmSiparisNumarasiVeTarihiDegistir
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlAlanlar;
        private RadLabel lblSiparisNumarasi;
        private RadTextBox txtSiparisNumarasi;
        private RadLabel lblSiparisTarihi;
        private RadDateTimePicker dtpSiparisTarihi;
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
            lblSiparisNumarasi = new RadLabel();
            txtSiparisNumarasi = new RadTextBox();
            lblSiparisTarihi = new RadLabel();
            dtpSiparisTarihi = new RadDateTimePicker();
            pnlButton.SuspendLayout();
            pnlAlanlar.SuspendLayout();
            SuspendLayout();
            // 
            // lblSiparisNumarasi
            // 
            lblSiparisNumarasi.Location = new System.Drawing.Point(12, 13);
            lblSiparisNumarasi.Name = "lblSiparisNumarasi";
            lblSiparisNumarasi.Size = new System.Drawing.Size(130, 18);
            lblSiparisNumarasi.Text = "Sipariş Numarası";
            // 
            // txtSiparisNumarasi
            // 
            txtSiparisNumarasi.Location = new System.Drawing.Point(150, 12);
            txtSiparisNumarasi.Name = "txtSiparisNumarasi";
            txtSiparisNumarasi.Size = new System.Drawing.Size(300, 20);
            // 
            // lblSiparisTarihi
            // 
            lblSiparisTarihi.Location = new System.Drawing.Point(12, 41);
            lblSiparisTarihi.Name = "lblSiparisTarihi";
            lblSiparisTarihi.Size = new System.Drawing.Size(130, 18);
            lblSiparisTarihi.Text = "Sipariş Tarihi";
            // 
            // dtpSiparisTarihi
            // 
            dtpSiparisTarihi.Location = new System.Drawing.Point(150, 40);
            dtpSiparisTarihi.Name = "dtpSiparisTarihi";
            dtpSiparisTarihi.Size = new System.Drawing.Size(300, 20);
            dtpSiparisTarihi.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // pnlAlanlar
            // 
            pnlAlanlar.Controls.Add(lblSiparisNumarasi);
            pnlAlanlar.Controls.Add(txtSiparisNumarasi);
            pnlAlanlar.Controls.Add(lblSiparisTarihi);
            pnlAlanlar.Controls.Add(dtpSiparisTarihi);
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
            // frmSiparisNumarasiVeTarihiDegistir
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
            Name = "frmSiparisNumarasiVeTarihiDegistir";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Sipariş Numarası ve Tarihi";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            pnlAlanlar.ResumeLayout(false);
            pnlAlanlar.PerformLayout();
            ResumeLayout(false);
        }
    }
}
