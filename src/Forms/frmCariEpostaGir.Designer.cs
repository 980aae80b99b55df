using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    partial class frmCariEpostaGir
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlAlanlar;
        private RadLabel lblVknTckn;
        private RadTextBox txtVknTckn;
        private RadLabel lblCariKodu;
        private RadTextBox txtCariKodu;
        private RadLabel lblCariEposta;
        private RadTextBox txtCariEposta;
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
            lblCariKodu = new RadLabel();
            txtCariKodu = new RadTextBox();
            lblCariEposta = new RadLabel();
            txtCariEposta = new RadTextBox();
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
            txtVknTckn.Size = new System.Drawing.Size(300, 20);
            txtVknTckn.ReadOnly = true;
            // 
            // lblCariKodu
            // 
            lblCariKodu.Location = new System.Drawing.Point(12, 41);
            lblCariKodu.Name = "lblCariKodu";
            lblCariKodu.Size = new System.Drawing.Size(130, 18);
            lblCariKodu.Text = "Cari Kodu";
            // 
            // txtCariKodu
            // 
            txtCariKodu.Location = new System.Drawing.Point(150, 40);
            txtCariKodu.Name = "txtCariKodu";
            txtCariKodu.Size = new System.Drawing.Size(300, 20);
            txtCariKodu.ReadOnly = true;
            // 
            // lblCariEposta
            // 
            lblCariEposta.Location = new System.Drawing.Point(12, 69);
            lblCariEposta.Name = "lblCariEposta";
            lblCariEposta.Size = new System.Drawing.Size(130, 18);
            lblCariEposta.Text = "E-Posta";
            // 
            // txtCariEposta
            // 
            txtCariEposta.Location = new System.Drawing.Point(150, 68);
            txtCariEposta.Name = "txtCariEposta";
            txtCariEposta.Size = new System.Drawing.Size(300, 20);
            // 
            // pnlAlanlar
            // 
            pnlAlanlar.Controls.Add(lblVknTckn);
            pnlAlanlar.Controls.Add(txtVknTckn);
            pnlAlanlar.Controls.Add(lblCariKodu);
            pnlAlanlar.Controls.Add(txtCariKodu);
            pnlAlanlar.Controls.Add(lblCariEposta);
            pnlAlanlar.Controls.Add(txtCariEposta);
            pnlAlanlar.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlAlanlar.AutoScroll = true;
            pnlAlanlar.Location = new System.Drawing.Point(0, 0);
            pnlAlanlar.Name = "pnlAlanlar";
            pnlAlanlar.Size = new System.Drawing.Size(460, 100);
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
            pnlButton.Location = new System.Drawing.Point(0, 100);
            pnlButton.Name = "pnlButton";
            pnlButton.Size = new System.Drawing.Size(460, 42);
            pnlButton.TabIndex = 8;
            // 
            // frmCariEpostaGir
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(460, 142);
            Controls.Add(pnlAlanlar);
            Controls.Add(pnlButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmCariEpostaGir";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Cari E-Posta";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            pnlAlanlar.ResumeLayout(false);
            pnlAlanlar.PerformLayout();
            ResumeLayout(false);
        }
    }
}
