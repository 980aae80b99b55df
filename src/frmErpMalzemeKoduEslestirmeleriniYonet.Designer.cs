namespace selveLin
{
    partial class frmErpMalzemeKoduEslestirmeleriniYonet
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadGridView gvMalzemeKoduEslestirmeleri;
        private Telerik.WinControls.UI.RadPanel pnlUst;
        private Telerik.WinControls.UI.RadButton btnYenile;
        private Telerik.WinControls.UI.RadButton btnSeciliKayitlariSil;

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
            this.gvMalzemeKoduEslestirmeleri = new Telerik.WinControls.UI.RadGridView();
            this.pnlUst = new Telerik.WinControls.UI.RadPanel();
            this.btnYenile = new Telerik.WinControls.UI.RadButton();
            this.btnSeciliKayitlariSil = new Telerik.WinControls.UI.RadButton();
            this.SuspendLayout();
            this.gvMalzemeKoduEslestirmeleri.Name = "gvMalzemeKoduEslestirmeleri";
            this.gvMalzemeKoduEslestirmeleri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUst.Name = "pnlUst";
            this.pnlUst.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUst.Height = 53;
            this.btnYenile.Name = "btnYenile";
            this.btnYenile.Text = "Yenile";
            this.btnYenile.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnYenile.ForeColor = System.Drawing.Color.White;
            this.btnYenile.SetBounds(12, 12, 130, 30);
            this.btnSeciliKayitlariSil.Name = "btnSeciliKayitlariSil";
            this.btnSeciliKayitlariSil.Text = "Seçili Kayıtları Sil";
            this.btnSeciliKayitlariSil.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnSeciliKayitlariSil.ForeColor = System.Drawing.Color.White;
            this.btnSeciliKayitlariSil.SetBounds(148, 12, 150, 30);
            this.pnlUst.Controls.Add(this.btnYenile);
            this.pnlUst.Controls.Add(this.btnSeciliKayitlariSil);
            this.ClientSize = new System.Drawing.Size(1000, 570);
            this.Controls.Add(this.gvMalzemeKoduEslestirmeleri);
            this.Controls.Add(this.pnlUst);
            this.Name = "frmErpMalzemeKoduEslestirmeleriniYonet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Erp Malzeme Kodu Eşleştirmeleri";
            this.ResumeLayout(false);
        }
    }
}
