using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    partial class frmSgk
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlAlanlar;
        private RadLabel lblFaturaAltTipi;
        private RadDropDownList drpFaturaAltTipi;
        private RadLabel lblMukellefKodu;
        private RadTextBox txtMukellefKodu;
        private RadLabel lblMukellefAdi;
        private RadTextBox txtMukellefAdi;
        private RadLabel lblDosyaNumarasi;
        private RadTextBox txtDosyaNumarasi;
        private RadLabel lblDonemBaslangicTarihi;
        private RadTextBox txtDonemBaslangicTarihi;
        private RadLabel lblDonemBitisTarihi;
        private RadTextBox txtDonemBitisTarihi;
        private RadLabel lblDonemPeriyodu;
        private RadDropDownList drpDonemPeriyodu;
        private RadLabel lblSuresi;
        private RadTextBox txtSuresi;
        private RadLabel lblAciklama;
        private RadTextBox txtAciklama;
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
            lblFaturaAltTipi = new RadLabel();
            drpFaturaAltTipi = new RadDropDownList();
            lblMukellefKodu = new RadLabel();
            txtMukellefKodu = new RadTextBox();
            lblMukellefAdi = new RadLabel();
            txtMukellefAdi = new RadTextBox();
            lblDosyaNumarasi = new RadLabel();
            txtDosyaNumarasi = new RadTextBox();
            lblDonemBaslangicTarihi = new RadLabel();
            txtDonemBaslangicTarihi = new RadTextBox();
            lblDonemBitisTarihi = new RadLabel();
            txtDonemBitisTarihi = new RadTextBox();
            lblDonemPeriyodu = new RadLabel();
            drpDonemPeriyodu = new RadDropDownList();
            lblSuresi = new RadLabel();
            txtSuresi = new RadTextBox();
            lblAciklama = new RadLabel();
            txtAciklama = new RadTextBox();
            pnlButton.SuspendLayout();
            pnlAlanlar.SuspendLayout();
            SuspendLayout();
            // 
            // lblFaturaAltTipi
            // 
            lblFaturaAltTipi.Location = new System.Drawing.Point(12, 13);
            lblFaturaAltTipi.Name = "lblFaturaAltTipi";
            lblFaturaAltTipi.Size = new System.Drawing.Size(130, 18);
            lblFaturaAltTipi.Text = "Fatura Alt Tipi";
            // 
            // drpFaturaAltTipi
            // 
            drpFaturaAltTipi.Location = new System.Drawing.Point(150, 12);
            drpFaturaAltTipi.Name = "drpFaturaAltTipi";
            drpFaturaAltTipi.Size = new System.Drawing.Size(340, 20);
            // 
            // lblMukellefKodu
            // 
            lblMukellefKodu.Location = new System.Drawing.Point(12, 41);
            lblMukellefKodu.Name = "lblMukellefKodu";
            lblMukellefKodu.Size = new System.Drawing.Size(130, 18);
            lblMukellefKodu.Text = "Mükellef Kodu";
            // 
            // txtMukellefKodu
            // 
            txtMukellefKodu.Location = new System.Drawing.Point(150, 40);
            txtMukellefKodu.Name = "txtMukellefKodu";
            txtMukellefKodu.Size = new System.Drawing.Size(340, 20);
            // 
            // lblMukellefAdi
            // 
            lblMukellefAdi.Location = new System.Drawing.Point(12, 69);
            lblMukellefAdi.Name = "lblMukellefAdi";
            lblMukellefAdi.Size = new System.Drawing.Size(130, 18);
            lblMukellefAdi.Text = "Mükellef Adı";
            // 
            // txtMukellefAdi
            // 
            txtMukellefAdi.Location = new System.Drawing.Point(150, 68);
            txtMukellefAdi.Name = "txtMukellefAdi";
            txtMukellefAdi.Size = new System.Drawing.Size(340, 20);
            // 
            // lblDosyaNumarasi
            // 
            lblDosyaNumarasi.Location = new System.Drawing.Point(12, 97);
            lblDosyaNumarasi.Name = "lblDosyaNumarasi";
            lblDosyaNumarasi.Size = new System.Drawing.Size(130, 18);
            lblDosyaNumarasi.Text = "Dosya Numarası";
            // 
            // txtDosyaNumarasi
            // 
            txtDosyaNumarasi.Location = new System.Drawing.Point(150, 96);
            txtDosyaNumarasi.Name = "txtDosyaNumarasi";
            txtDosyaNumarasi.Size = new System.Drawing.Size(340, 20);
            // 
            // lblDonemBaslangicTarihi
            // 
            lblDonemBaslangicTarihi.Location = new System.Drawing.Point(12, 125);
            lblDonemBaslangicTarihi.Name = "lblDonemBaslangicTarihi";
            lblDonemBaslangicTarihi.Size = new System.Drawing.Size(130, 18);
            lblDonemBaslangicTarihi.Text = "Dönem Başlangıç Tarihi";
            // 
            // txtDonemBaslangicTarihi
            // 
            txtDonemBaslangicTarihi.Location = new System.Drawing.Point(150, 124);
            txtDonemBaslangicTarihi.Name = "txtDonemBaslangicTarihi";
            txtDonemBaslangicTarihi.Size = new System.Drawing.Size(340, 20);
            // 
            // lblDonemBitisTarihi
            // 
            lblDonemBitisTarihi.Location = new System.Drawing.Point(12, 153);
            lblDonemBitisTarihi.Name = "lblDonemBitisTarihi";
            lblDonemBitisTarihi.Size = new System.Drawing.Size(130, 18);
            lblDonemBitisTarihi.Text = "Dönem Bitiş Tarihi";
            // 
            // txtDonemBitisTarihi
            // 
            txtDonemBitisTarihi.Location = new System.Drawing.Point(150, 152);
            txtDonemBitisTarihi.Name = "txtDonemBitisTarihi";
            txtDonemBitisTarihi.Size = new System.Drawing.Size(340, 20);
            // 
            // lblDonemPeriyodu
            // 
            lblDonemPeriyodu.Location = new System.Drawing.Point(12, 181);
            lblDonemPeriyodu.Name = "lblDonemPeriyodu";
            lblDonemPeriyodu.Size = new System.Drawing.Size(130, 18);
            lblDonemPeriyodu.Text = "Dönem Periyodu";
            // 
            // drpDonemPeriyodu
            // 
            drpDonemPeriyodu.Location = new System.Drawing.Point(150, 180);
            drpDonemPeriyodu.Name = "drpDonemPeriyodu";
            drpDonemPeriyodu.Size = new System.Drawing.Size(340, 20);
            // 
            // lblSuresi
            // 
            lblSuresi.Location = new System.Drawing.Point(12, 209);
            lblSuresi.Name = "lblSuresi";
            lblSuresi.Size = new System.Drawing.Size(130, 18);
            lblSuresi.Text = "Süresi";
            // 
            // txtSuresi
            // 
            txtSuresi.Location = new System.Drawing.Point(150, 208);
            txtSuresi.Name = "txtSuresi";
            txtSuresi.Size = new System.Drawing.Size(340, 20);
            // 
            // lblAciklama
            // 
            lblAciklama.Location = new System.Drawing.Point(12, 237);
            lblAciklama.Name = "lblAciklama";
            lblAciklama.Size = new System.Drawing.Size(130, 18);
            lblAciklama.Text = "Açıklama";
            // 
            // txtAciklama
            // 
            txtAciklama.Location = new System.Drawing.Point(150, 236);
            txtAciklama.Name = "txtAciklama";
            txtAciklama.Size = new System.Drawing.Size(340, 80);
            txtAciklama.Multiline = true;
            txtAciklama.AcceptsReturn = true;
            txtAciklama.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // pnlAlanlar
            // 
            pnlAlanlar.Controls.Add(lblFaturaAltTipi);
            pnlAlanlar.Controls.Add(drpFaturaAltTipi);
            pnlAlanlar.Controls.Add(lblMukellefKodu);
            pnlAlanlar.Controls.Add(txtMukellefKodu);
            pnlAlanlar.Controls.Add(lblMukellefAdi);
            pnlAlanlar.Controls.Add(txtMukellefAdi);
            pnlAlanlar.Controls.Add(lblDosyaNumarasi);
            pnlAlanlar.Controls.Add(txtDosyaNumarasi);
            pnlAlanlar.Controls.Add(lblDonemBaslangicTarihi);
            pnlAlanlar.Controls.Add(txtDonemBaslangicTarihi);
            pnlAlanlar.Controls.Add(lblDonemBitisTarihi);
            pnlAlanlar.Controls.Add(txtDonemBitisTarihi);
            pnlAlanlar.Controls.Add(lblDonemPeriyodu);
            pnlAlanlar.Controls.Add(drpDonemPeriyodu);
            pnlAlanlar.Controls.Add(lblSuresi);
            pnlAlanlar.Controls.Add(txtSuresi);
            pnlAlanlar.Controls.Add(lblAciklama);
            pnlAlanlar.Controls.Add(txtAciklama);
            pnlAlanlar.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlAlanlar.AutoScroll = true;
            pnlAlanlar.Location = new System.Drawing.Point(0, 0);
            pnlAlanlar.Name = "pnlAlanlar";
            pnlAlanlar.Size = new System.Drawing.Size(500, 328);
            pnlAlanlar.TabIndex = 0;
            // 
            // btnOk
            // 
            btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            btnOk.Location = new System.Drawing.Point(320, 0);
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
            btnCancel.Location = new System.Drawing.Point(410, 0);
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
            pnlButton.Location = new System.Drawing.Point(0, 328);
            pnlButton.Name = "pnlButton";
            pnlButton.Size = new System.Drawing.Size(500, 42);
            pnlButton.TabIndex = 8;
            // 
            // frmSgk
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(500, 370);
            Controls.Add(pnlAlanlar);
            Controls.Add(pnlButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSgk";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "SGK Fatura Bilgileri";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            pnlAlanlar.ResumeLayout(false);
            pnlAlanlar.PerformLayout();
            ResumeLayout(false);
        }
    }
}
