using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin
{
    partial class frmGtipNumarasi
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadTextBox rdGtipNumarasi;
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
            btnOk = new RadButton();
            btnCancel = new RadButton();
            rdGtipNumarasi = new RadTextBox();
            pnlButton = new System.Windows.Forms.Panel();
            cbSeciliDegistir = new RadCheckBox();
            cbTumunuDegistir = new RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)btnOk).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rdGtipNumarasi).BeginInit();
            pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbSeciliDegistir).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbTumunuDegistir).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            btnOk.Location = new System.Drawing.Point(229, 0);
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
            btnCancel.Location = new System.Drawing.Point(319, 0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(90, 42);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "İptal";
            btnCancel.Click += btnCancel_Click;
            // 
            // rdGtipNumarasi
            // 
            rdGtipNumarasi.Dock = System.Windows.Forms.DockStyle.Fill;
            rdGtipNumarasi.Location = new System.Drawing.Point(0, 0);
            rdGtipNumarasi.Name = "rdGtipNumarasi";
            rdGtipNumarasi.Size = new System.Drawing.Size(409, 20);
            rdGtipNumarasi.TabIndex = 9;
            rdGtipNumarasi.KeyPress += rdGtipNumarasi_KeyPress;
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
            pnlButton.Size = new System.Drawing.Size(409, 42);
            pnlButton.TabIndex = 8;
            // 
            // cbSeciliDegistir
            // 
            cbSeciliDegistir.Location = new System.Drawing.Point(4, 22);
            cbSeciliDegistir.Name = "cbSeciliDegistir";
            cbSeciliDegistir.Size = new System.Drawing.Size(127, 18);
            cbSeciliDegistir.TabIndex = 11;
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
            // frmGtipNumarasi
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(409, 74);
            Controls.Add(rdGtipNumarasi);
            Controls.Add(pnlButton);
            Name = "frmGtipNumarasi";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Gtip No";
            ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)btnOk).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)rdGtipNumarasi).EndInit();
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
