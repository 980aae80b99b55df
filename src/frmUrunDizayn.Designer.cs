namespace selveLin
{
    partial class frmUrunDizayn
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadLabel lblUrun;
        private Telerik.WinControls.UI.RadDropDownList drpUrunTipleri;
        private Telerik.WinControls.UI.RadLabel lblXsltDosyaAdi;
        private Telerik.WinControls.UI.RadTextBox txtXsltDosyaAdi;
        private Telerik.WinControls.UI.RadButton btnDosyaSec;
        private Telerik.WinControls.UI.RadButton btnKaydet;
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
            this.lblUrun = new Telerik.WinControls.UI.RadLabel();
            this.drpUrunTipleri = new Telerik.WinControls.UI.RadDropDownList();
            this.lblXsltDosyaAdi = new Telerik.WinControls.UI.RadLabel();
            this.txtXsltDosyaAdi = new Telerik.WinControls.UI.RadTextBox();
            this.btnDosyaSec = new Telerik.WinControls.UI.RadButton();
            this.btnKaydet = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.SuspendLayout();
            this.lblUrun.Name = "lblUrun";
            this.lblUrun.Text = "Ürün :";
            this.lblUrun.SetBounds(12, 15, 110, 18);
            this.drpUrunTipleri.Name = "drpUrunTipleri";
            this.drpUrunTipleri.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.drpUrunTipleri.SetBounds(128, 12, 200, 24);
            this.lblXsltDosyaAdi.Name = "lblXsltDosyaAdi";
            this.lblXsltDosyaAdi.Text = "Dizayn Dosya Adı :";
            this.lblXsltDosyaAdi.SetBounds(12, 45, 110, 18);
            this.txtXsltDosyaAdi.Name = "txtXsltDosyaAdi";
            this.txtXsltDosyaAdi.SetBounds(128, 42, 200, 24);
            this.btnDosyaSec.Name = "btnDosyaSec";
            this.btnDosyaSec.Text = "Dosya Seç";
            this.btnDosyaSec.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnDosyaSec.ForeColor = System.Drawing.Color.White;
            this.btnDosyaSec.SetBounds(334, 42, 90, 24);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnKaydet.ForeColor = System.Drawing.Color.White;
            this.btnKaydet.SetBounds(238, 84, 90, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "İptal";
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.SetBounds(334, 84, 90, 24);
            this.ClientSize = new System.Drawing.Size(438, 120);
            this.Controls.Add(this.lblUrun);
            this.Controls.Add(this.drpUrunTipleri);
            this.Controls.Add(this.lblXsltDosyaAdi);
            this.Controls.Add(this.txtXsltDosyaAdi);
            this.Controls.Add(this.btnDosyaSec);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmUrunDizayn";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ürün Dizaynı";
            this.ResumeLayout(false);
        }
    }
}
