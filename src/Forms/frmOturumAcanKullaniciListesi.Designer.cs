namespace selveLin.Forms
{
    partial class frmOturumAcanKullaniciListesi
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadGridView gvListe;
        private Telerik.WinControls.UI.RadPanel pnlUst;
        private Telerik.WinControls.UI.RadButton btnYenile;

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
            this.gvListe = new Telerik.WinControls.UI.RadGridView();
            this.pnlUst = new Telerik.WinControls.UI.RadPanel();
            this.btnYenile = new Telerik.WinControls.UI.RadButton();
            this.SuspendLayout();
            this.gvListe.Name = "gvListe";
            this.gvListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvListe.ReadOnly = true;
            this.pnlUst.Name = "pnlUst";
            this.pnlUst.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUst.Height = 40;
            this.btnYenile.Name = "btnYenile";
            this.btnYenile.Text = "Yenile";
            this.btnYenile.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnYenile.ForeColor = System.Drawing.Color.White;
            this.btnYenile.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnYenile.Width = 110;
            this.pnlUst.Controls.Add(this.btnYenile);
            this.ClientSize = new System.Drawing.Size(1000, 570);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.pnlUst);
            this.Name = "frmOturumAcanKullaniciListesi";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Oturum Açan Kullanıcı Listesi";
            this.ResumeLayout(false);
        }
    }
}
