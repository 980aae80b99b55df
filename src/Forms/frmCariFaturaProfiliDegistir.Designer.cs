using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    partial class frmCariFaturaProfiliDegistir
    {
        public Telerik.WinControls.UI.RadButton btnOk;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlAlanlar;
        private RadLabel lblEfaturaMukellefi;
        private RadTextBox txtEfaturaMukellefi;
        private RadLabel lblFaturaProfili;
        private RadDropDownList drpFaturaProfili;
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
            lblEfaturaMukellefi = new RadLabel();
            txtEfaturaMukellefi = new RadTextBox();
            lblFaturaProfili = new RadLabel();
            drpFaturaProfili = new RadDropDownList();
            pnlButton.SuspendLayout();
            pnlAlanlar.SuspendLayout();
            SuspendLayout();
            // 
            // lblEfaturaMukellefi
            // 
            lblEfaturaMukellefi.Location = new System.Drawing.Point(12, 13);
            lblEfaturaMukellefi.Name = "lblEfaturaMukellefi";
            lblEfaturaMukellefi.Size = new System.Drawing.Size(130, 18);
            lblEfaturaMukellefi.Text = "e-Fatura Mükellefi";
            // 
            // txtEfaturaMukellefi
            // 
            txtEfaturaMukellefi.Location = new System.Drawing.Point(150, 12);
            txtEfaturaMukellefi.Name = "txtEfaturaMukellefi";
            txtEfaturaMukellefi.Size = new System.Drawing.Size(300, 20);
            txtEfaturaMukellefi.ReadOnly = true;
            // 
            // lblFaturaProfili
            // 
            lblFaturaProfili.Location = new System.Drawing.Point(12, 41);
            lblFaturaProfili.Name = "lblFaturaProfili";
            lblFaturaProfili.Size = new System.Drawing.Size(130, 18);
            lblFaturaProfili.Text = "Fatura Profili";
            // 
            // drpFaturaProfili
            // 
            drpFaturaProfili.Location = new System.Drawing.Point(150, 40);
            drpFaturaProfili.Name = "drpFaturaProfili";
            drpFaturaProfili.Size = new System.Drawing.Size(300, 20);
            // 
            // pnlAlanlar
            // 
            pnlAlanlar.Controls.Add(lblEfaturaMukellefi);
            pnlAlanlar.Controls.Add(txtEfaturaMukellefi);
            pnlAlanlar.Controls.Add(lblFaturaProfili);
            pnlAlanlar.Controls.Add(drpFaturaProfili);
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
            // frmCariFaturaProfiliDegistir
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
            Name = "frmCariFaturaProfiliDegistir";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Fatura Profili Değiştir";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            pnlAlanlar.ResumeLayout(false);
            pnlAlanlar.PerformLayout();
            ResumeLayout(false);
        }
    }
}
