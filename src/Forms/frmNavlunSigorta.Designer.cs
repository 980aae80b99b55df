using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    partial class frmNavlunSigorta
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlAlanlar;
        private RadLabel lblNavlunTutari;
        private RadTextBox txtNavlunTutari;
        private RadLabel lblSigortaTutari;
        private RadTextBox txtSigortaTutari;
        private RadCheckBox cbOdenecekTutaraEkle;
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
            lblNavlunTutari = new RadLabel();
            txtNavlunTutari = new RadTextBox();
            lblSigortaTutari = new RadLabel();
            txtSigortaTutari = new RadTextBox();
            cbOdenecekTutaraEkle = new RadCheckBox();
            pnlButton.SuspendLayout();
            pnlAlanlar.SuspendLayout();
            SuspendLayout();
            // 
            // lblNavlunTutari
            // 
            lblNavlunTutari.Location = new System.Drawing.Point(12, 13);
            lblNavlunTutari.Name = "lblNavlunTutari";
            lblNavlunTutari.Size = new System.Drawing.Size(130, 18);
            lblNavlunTutari.Text = "Navlun Tutarı";
            // 
            // txtNavlunTutari
            // 
            txtNavlunTutari.Location = new System.Drawing.Point(150, 12);
            txtNavlunTutari.Name = "txtNavlunTutari";
            txtNavlunTutari.Size = new System.Drawing.Size(300, 20);
            // 
            // lblSigortaTutari
            // 
            lblSigortaTutari.Location = new System.Drawing.Point(12, 41);
            lblSigortaTutari.Name = "lblSigortaTutari";
            lblSigortaTutari.Size = new System.Drawing.Size(130, 18);
            lblSigortaTutari.Text = "Sigorta Tutarı";
            // 
            // txtSigortaTutari
            // 
            txtSigortaTutari.Location = new System.Drawing.Point(150, 40);
            txtSigortaTutari.Name = "txtSigortaTutari";
            txtSigortaTutari.Size = new System.Drawing.Size(300, 20);
            // 
            // cbOdenecekTutaraEkle
            // 
            cbOdenecekTutaraEkle.Location = new System.Drawing.Point(12, 68);
            cbOdenecekTutaraEkle.Name = "cbOdenecekTutaraEkle";
            cbOdenecekTutaraEkle.Size = new System.Drawing.Size(436, 20);
            cbOdenecekTutaraEkle.Text = "Ödenecek tutara eklensin";
            // 
            // pnlAlanlar
            // 
            pnlAlanlar.Controls.Add(lblNavlunTutari);
            pnlAlanlar.Controls.Add(txtNavlunTutari);
            pnlAlanlar.Controls.Add(lblSigortaTutari);
            pnlAlanlar.Controls.Add(txtSigortaTutari);
            pnlAlanlar.Controls.Add(cbOdenecekTutaraEkle);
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
            // frmNavlunSigorta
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
            Name = "frmNavlunSigorta";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Navlun / Sigorta";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            pnlAlanlar.ResumeLayout(false);
            pnlAlanlar.PerformLayout();
            ResumeLayout(false);
        }
    }
}
