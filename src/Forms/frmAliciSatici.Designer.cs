using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    partial class frmAliciSatici
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlAlanlar;
        private RadLabel lblVknTckn;
        private RadTextBox txtVknTckn;
        private RadLabel lblUnvan;
        private RadTextBox txtUnvan;
        private RadLabel lblCaddeSokak;
        private RadTextBox txtCaddeSokak;
        private RadLabel lblBinaAdi;
        private RadTextBox txtBinaAdi;
        private RadLabel lblBinaNumarasi;
        private RadTextBox txtBinaNumarasi;
        private RadLabel lblSemtIlce;
        private RadTextBox txtSemtIlce;
        private RadLabel lblSehir;
        private RadTextBox txtSehir;
        private RadLabel lblPostaKodu;
        private RadTextBox txtPostaKodu;
        private RadLabel lblTelefonNumarasi;
        private RadTextBox txtTelefonNumarasi;
        private RadLabel lblFaksNumarasi;
        private RadTextBox txtFaksNumarasi;
        private RadLabel lblEposta;
        private RadTextBox txtEposta;
        private RadLabel lblVergiDairesi;
        private RadTextBox txtVergiDairesi;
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
            lblVknTckn = new RadLabel();
            txtVknTckn = new RadTextBox();
            lblUnvan = new RadLabel();
            txtUnvan = new RadTextBox();
            lblCaddeSokak = new RadLabel();
            txtCaddeSokak = new RadTextBox();
            lblBinaAdi = new RadLabel();
            txtBinaAdi = new RadTextBox();
            lblBinaNumarasi = new RadLabel();
            txtBinaNumarasi = new RadTextBox();
            lblSemtIlce = new RadLabel();
            txtSemtIlce = new RadTextBox();
            lblSehir = new RadLabel();
            txtSehir = new RadTextBox();
            lblPostaKodu = new RadLabel();
            txtPostaKodu = new RadTextBox();
            lblTelefonNumarasi = new RadLabel();
            txtTelefonNumarasi = new RadTextBox();
            lblFaksNumarasi = new RadLabel();
            txtFaksNumarasi = new RadTextBox();
            lblEposta = new RadLabel();
            txtEposta = new RadTextBox();
            lblVergiDairesi = new RadLabel();
            txtVergiDairesi = new RadTextBox();
            pnlButton.SuspendLayout();
            pnlAlanlar.SuspendLayout();
            SuspendLayout();
            // 
            // lblVknTckn
            // 
            lblVknTckn.Location = new System.Drawing.Point(12, 13);
            lblVknTckn.Name = "lblVknTckn";
            lblVknTckn.Size = new System.Drawing.Size(130, 18);
            lblVknTckn.Text = "VKN/TCKN";
            // 
            // txtVknTckn
            // 
            txtVknTckn.Location = new System.Drawing.Point(150, 12);
            txtVknTckn.Name = "txtVknTckn";
            txtVknTckn.Size = new System.Drawing.Size(340, 20);
            txtVknTckn.MaxLength = 11;
            // 
            // lblUnvan
            // 
            lblUnvan.Location = new System.Drawing.Point(12, 41);
            lblUnvan.Name = "lblUnvan";
            lblUnvan.Size = new System.Drawing.Size(130, 18);
            lblUnvan.Text = "Ünvan";
            // 
            // txtUnvan
            // 
            txtUnvan.Location = new System.Drawing.Point(150, 40);
            txtUnvan.Name = "txtUnvan";
            txtUnvan.Size = new System.Drawing.Size(340, 20);
            // 
            // lblCaddeSokak
            // 
            lblCaddeSokak.Location = new System.Drawing.Point(12, 69);
            lblCaddeSokak.Name = "lblCaddeSokak";
            lblCaddeSokak.Size = new System.Drawing.Size(130, 18);
            lblCaddeSokak.Text = "Cadde/Sokak";
            // 
            // txtCaddeSokak
            // 
            txtCaddeSokak.Location = new System.Drawing.Point(150, 68);
            txtCaddeSokak.Name = "txtCaddeSokak";
            txtCaddeSokak.Size = new System.Drawing.Size(340, 20);
            // 
            // lblBinaAdi
            // 
            lblBinaAdi.Location = new System.Drawing.Point(12, 97);
            lblBinaAdi.Name = "lblBinaAdi";
            lblBinaAdi.Size = new System.Drawing.Size(130, 18);
            lblBinaAdi.Text = "Bina Adı";
            // 
            // txtBinaAdi
            // 
            txtBinaAdi.Location = new System.Drawing.Point(150, 96);
            txtBinaAdi.Name = "txtBinaAdi";
            txtBinaAdi.Size = new System.Drawing.Size(340, 20);
            // 
            // lblBinaNumarasi
            // 
            lblBinaNumarasi.Location = new System.Drawing.Point(12, 125);
            lblBinaNumarasi.Name = "lblBinaNumarasi";
            lblBinaNumarasi.Size = new System.Drawing.Size(130, 18);
            lblBinaNumarasi.Text = "Bina Numarası";
            // 
            // txtBinaNumarasi
            // 
            txtBinaNumarasi.Location = new System.Drawing.Point(150, 124);
            txtBinaNumarasi.Name = "txtBinaNumarasi";
            txtBinaNumarasi.Size = new System.Drawing.Size(340, 20);
            // 
            // lblSemtIlce
            // 
            lblSemtIlce.Location = new System.Drawing.Point(12, 153);
            lblSemtIlce.Name = "lblSemtIlce";
            lblSemtIlce.Size = new System.Drawing.Size(130, 18);
            lblSemtIlce.Text = "Mahalle/Semt/İlçe";
            // 
            // txtSemtIlce
            // 
            txtSemtIlce.Location = new System.Drawing.Point(150, 152);
            txtSemtIlce.Name = "txtSemtIlce";
            txtSemtIlce.Size = new System.Drawing.Size(340, 20);
            // 
            // lblSehir
            // 
            lblSehir.Location = new System.Drawing.Point(12, 181);
            lblSehir.Name = "lblSehir";
            lblSehir.Size = new System.Drawing.Size(130, 18);
            lblSehir.Text = "Şehir";
            // 
            // txtSehir
            // 
            txtSehir.Location = new System.Drawing.Point(150, 180);
            txtSehir.Name = "txtSehir";
            txtSehir.Size = new System.Drawing.Size(340, 20);
            // 
            // lblPostaKodu
            // 
            lblPostaKodu.Location = new System.Drawing.Point(12, 209);
            lblPostaKodu.Name = "lblPostaKodu";
            lblPostaKodu.Size = new System.Drawing.Size(130, 18);
            lblPostaKodu.Text = "Posta Kodu";
            // 
            // txtPostaKodu
            // 
            txtPostaKodu.Location = new System.Drawing.Point(150, 208);
            txtPostaKodu.Name = "txtPostaKodu";
            txtPostaKodu.Size = new System.Drawing.Size(340, 20);
            // 
            // lblTelefonNumarasi
            // 
            lblTelefonNumarasi.Location = new System.Drawing.Point(12, 237);
            lblTelefonNumarasi.Name = "lblTelefonNumarasi";
            lblTelefonNumarasi.Size = new System.Drawing.Size(130, 18);
            lblTelefonNumarasi.Text = "Telefon";
            // 
            // txtTelefonNumarasi
            // 
            txtTelefonNumarasi.Location = new System.Drawing.Point(150, 236);
            txtTelefonNumarasi.Name = "txtTelefonNumarasi";
            txtTelefonNumarasi.Size = new System.Drawing.Size(340, 20);
            // 
            // lblFaksNumarasi
            // 
            lblFaksNumarasi.Location = new System.Drawing.Point(12, 265);
            lblFaksNumarasi.Name = "lblFaksNumarasi";
            lblFaksNumarasi.Size = new System.Drawing.Size(130, 18);
            lblFaksNumarasi.Text = "Faks";
            // 
            // txtFaksNumarasi
            // 
            txtFaksNumarasi.Location = new System.Drawing.Point(150, 264);
            txtFaksNumarasi.Name = "txtFaksNumarasi";
            txtFaksNumarasi.Size = new System.Drawing.Size(340, 20);
            // 
            // lblEposta
            // 
            lblEposta.Location = new System.Drawing.Point(12, 293);
            lblEposta.Name = "lblEposta";
            lblEposta.Size = new System.Drawing.Size(130, 18);
            lblEposta.Text = "E-Posta";
            // 
            // txtEposta
            // 
            txtEposta.Location = new System.Drawing.Point(150, 292);
            txtEposta.Name = "txtEposta";
            txtEposta.Size = new System.Drawing.Size(340, 20);
            // 
            // lblVergiDairesi
            // 
            lblVergiDairesi.Location = new System.Drawing.Point(12, 321);
            lblVergiDairesi.Name = "lblVergiDairesi";
            lblVergiDairesi.Size = new System.Drawing.Size(130, 18);
            lblVergiDairesi.Text = "Vergi Dairesi";
            // 
            // txtVergiDairesi
            // 
            txtVergiDairesi.Location = new System.Drawing.Point(150, 320);
            txtVergiDairesi.Name = "txtVergiDairesi";
            txtVergiDairesi.Size = new System.Drawing.Size(340, 20);
            // 
            // pnlAlanlar
            // 
            pnlAlanlar.Controls.Add(lblVknTckn);
            pnlAlanlar.Controls.Add(txtVknTckn);
            pnlAlanlar.Controls.Add(lblUnvan);
            pnlAlanlar.Controls.Add(txtUnvan);
            pnlAlanlar.Controls.Add(lblCaddeSokak);
            pnlAlanlar.Controls.Add(txtCaddeSokak);
            pnlAlanlar.Controls.Add(lblBinaAdi);
            pnlAlanlar.Controls.Add(txtBinaAdi);
            pnlAlanlar.Controls.Add(lblBinaNumarasi);
            pnlAlanlar.Controls.Add(txtBinaNumarasi);
            pnlAlanlar.Controls.Add(lblSemtIlce);
            pnlAlanlar.Controls.Add(txtSemtIlce);
            pnlAlanlar.Controls.Add(lblSehir);
            pnlAlanlar.Controls.Add(txtSehir);
            pnlAlanlar.Controls.Add(lblPostaKodu);
            pnlAlanlar.Controls.Add(txtPostaKodu);
            pnlAlanlar.Controls.Add(lblTelefonNumarasi);
            pnlAlanlar.Controls.Add(txtTelefonNumarasi);
            pnlAlanlar.Controls.Add(lblFaksNumarasi);
            pnlAlanlar.Controls.Add(txtFaksNumarasi);
            pnlAlanlar.Controls.Add(lblEposta);
            pnlAlanlar.Controls.Add(txtEposta);
            pnlAlanlar.Controls.Add(lblVergiDairesi);
            pnlAlanlar.Controls.Add(txtVergiDairesi);
            pnlAlanlar.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlAlanlar.AutoScroll = true;
            pnlAlanlar.Location = new System.Drawing.Point(0, 0);
            pnlAlanlar.Name = "pnlAlanlar";
            pnlAlanlar.Size = new System.Drawing.Size(500, 352);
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
            pnlButton.Location = new System.Drawing.Point(0, 352);
            pnlButton.Name = "pnlButton";
            pnlButton.Size = new System.Drawing.Size(500, 42);
            pnlButton.TabIndex = 8;
            // 
            // frmAliciSatici
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(500, 394);
            Controls.Add(pnlAlanlar);
            Controls.Add(pnlButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAliciSatici";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            pnlAlanlar.ResumeLayout(false);
            pnlAlanlar.PerformLayout();
            ResumeLayout(false);
        }
    }
}
