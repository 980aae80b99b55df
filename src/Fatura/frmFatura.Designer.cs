namespace selveLin.Fatura
{
    partial class frmFatura
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadPageView rpvFatura;
        private Telerik.WinControls.UI.RadPageViewPage pvpEfatura;
        private Telerik.WinControls.UI.RadPageViewPage pvpEarsiv;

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
            this.rpvFatura = new Telerik.WinControls.UI.RadPageView();
            this.pvpEfatura = new Telerik.WinControls.UI.RadPageViewPage();
            this.pvpEarsiv = new Telerik.WinControls.UI.RadPageViewPage();
            this.SuspendLayout();
            this.pvpEfatura.Name = "pvpEfatura";
            this.pvpEfatura.Text = "e-Fatura";
            this.pvpEarsiv.Name = "pvpEarsiv";
            this.pvpEarsiv.Text = "e-Arşiv Fatura";
            this.rpvFatura.Name = "rpvFatura";
            this.rpvFatura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rpvFatura.Pages.Add(this.pvpEfatura);
            this.rpvFatura.Pages.Add(this.pvpEarsiv);
            this.ClientSize = new System.Drawing.Size(1120, 600);
            this.Controls.Add(this.rpvFatura);
            this.KeyPreview = true;
            this.Name = "frmFatura";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Gönderilecek Faturalar";
            this.ResumeLayout(false);
        }
    }
}
