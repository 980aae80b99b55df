namespace selveLin.Forms
{
    partial class frmDefterHatalariniGoster
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadGridView gvHatalar;
        private Telerik.WinControls.UI.RadPanel pnlAlt;
        private Telerik.WinControls.UI.RadButton btnKapat;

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
            this.gvHatalar = new Telerik.WinControls.UI.RadGridView();
            this.pnlAlt = new Telerik.WinControls.UI.RadPanel();
            this.btnKapat = new Telerik.WinControls.UI.RadButton();
            this.SuspendLayout();
            this.gvHatalar.Name = "gvHatalar";
            this.gvHatalar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAlt.Name = "pnlAlt";
            this.pnlAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAlt.Height = 36;
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Text = "Kapat";
            this.btnKapat.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnKapat.ForeColor = System.Drawing.Color.White;
            this.btnKapat.SetBounds(6, 6, 90, 24);
            this.pnlAlt.Controls.Add(this.btnKapat);
            this.ClientSize = new System.Drawing.Size(760, 420);
            this.Controls.Add(this.gvHatalar);
            this.Controls.Add(this.pnlAlt);
            this.Name = "frmDefterHatalariniGoster";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Defter Hataları";
            this.ResumeLayout(false);
        }
    }
}
