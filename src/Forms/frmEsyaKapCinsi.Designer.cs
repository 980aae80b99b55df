using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    partial class frmEsyaKapCinsi
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlAlanlar;
        private RadCheckBox cbTumunuDegistir;
        private RadCheckBox cbSeciliDegistir;
        private RadLabel lblKapCinsleri;
        private RadDropDownList drpKapCinsleri;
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
            cbTumunuDegistir = new RadCheckBox();
            cbSeciliDegistir = new RadCheckBox();
            lblKapCinsleri = new RadLabel();
            drpKapCinsleri = new RadDropDownList();
            pnlButton.SuspendLayout();
            pnlAlanlar.SuspendLayout();
            SuspendLayout();
            // 
            // lblKapCinsleri
            // 
            lblKapCinsleri.Location = new System.Drawing.Point(12, 13);
            lblKapCinsleri.Name = "lblKapCinsleri";
            lblKapCinsleri.Size = new System.Drawing.Size(130, 18);
            lblKapCinsleri.Text = "Kap Cinsi";
            // 
            // drpKapCinsleri
            // 
            drpKapCinsleri.Location = new System.Drawing.Point(150, 12);
            drpKapCinsleri.Name = "drpKapCinsleri";
            drpKapCinsleri.Size = new System.Drawing.Size(400, 20);
            // 
            // pnlAlanlar
            // 
            pnlAlanlar.Controls.Add(lblKapCinsleri);
            pnlAlanlar.Controls.Add(drpKapCinsleri);
            pnlAlanlar.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlAlanlar.AutoScroll = true;
            pnlAlanlar.Location = new System.Drawing.Point(0, 0);
            pnlAlanlar.Name = "pnlAlanlar";
            pnlAlanlar.Size = new System.Drawing.Size(560, 44);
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
            // cbTumunuDegistir
            // 
            cbTumunuDegistir.Location = new System.Drawing.Point(4, 1);
            cbTumunuDegistir.Name = "cbTumunuDegistir";
            cbTumunuDegistir.Size = new System.Drawing.Size(160, 18);
            cbTumunuDegistir.TabIndex = 3;
            cbTumunuDegistir.Text = "Tüm Satırlara Uygula";
            // 
            // cbSeciliDegistir
            // 
            cbSeciliDegistir.Location = new System.Drawing.Point(4, 22);
            cbSeciliDegistir.Name = "cbSeciliDegistir";
            cbSeciliDegistir.Size = new System.Drawing.Size(160, 18);
            cbSeciliDegistir.TabIndex = 4;
            cbSeciliDegistir.Text = "Seçili Satırlara Uygula";
            // 
            // pnlButton
            // 
            pnlButton.Controls.Add(cbSeciliDegistir);
            pnlButton.Controls.Add(cbTumunuDegistir);
            pnlButton.Controls.Add(btnOk);
            pnlButton.Controls.Add(btnCancel);
            pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlButton.Location = new System.Drawing.Point(0, 44);
            pnlButton.Name = "pnlButton";
            pnlButton.Size = new System.Drawing.Size(560, 42);
            pnlButton.TabIndex = 8;
            // 
            // frmEsyaKapCinsi
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(560, 86);
            Controls.Add(pnlAlanlar);
            Controls.Add(pnlButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmEsyaKapCinsi";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Eşya Kap Cinsi";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            pnlAlanlar.ResumeLayout(false);
            pnlAlanlar.PerformLayout();
            ResumeLayout(false);
        }
    }
}
