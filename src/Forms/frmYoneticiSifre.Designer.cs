namespace selveLin.Forms
{
    partial class frmYoneticiSifre
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadLabel lblKullaniciAdi;
        private Telerik.WinControls.UI.RadTextBox txtKullaniciAdi;
        private Telerik.WinControls.UI.RadLabel lblSifre;
        private Telerik.WinControls.UI.RadTextBox txtSifre;
        private Telerik.WinControls.UI.RadButton btnOk;
        private Telerik.WinControls.UI.RadButton btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblKullaniciAdi = new Telerik.WinControls.UI.RadLabel();
            this.txtKullaniciAdi = new Telerik.WinControls.UI.RadTextBox();
            this.lblSifre = new Telerik.WinControls.UI.RadLabel();
            this.txtSifre = new Telerik.WinControls.UI.RadTextBox();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.SuspendLayout();
            this.lblKullaniciAdi.Name = "lblKullaniciAdi";
            this.lblKullaniciAdi.Text = "Yönetici Kullanıcı Adı :";
            this.lblKullaniciAdi.SetBounds(12, 15, 130, 18);
            this.txtKullaniciAdi.Name = "txtKullaniciAdi";
            this.txtKullaniciAdi.SetBounds(148, 12, 170, 24);
            this.lblSifre.Name = "lblSifre";
            this.lblSifre.Text = "Şifre :";
            this.lblSifre.SetBounds(12, 45, 130, 18);
            this.txtSifre.Name = "txtSifre";
            this.txtSifre.PasswordChar = '*';
            this.txtSifre.SetBounds(148, 42, 170, 24);
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Tamam";
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.SetBounds(132, 80, 90, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "İptal";
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.SetBounds(228, 80, 90, 24);
            this.ClientSize = new System.Drawing.Size(332, 116);
            this.Controls.Add(this.lblKullaniciAdi);
            this.Controls.Add(this.txtKullaniciAdi);
            this.Controls.Add(this.lblSifre);
            this.Controls.Add(this.txtSifre);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmYoneticiSifre";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Yönetici Şifresi";
            this.ResumeLayout(false);
        }
    }
}
