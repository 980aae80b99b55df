namespace selveLin
{
    partial class frmUrunSerileriniYonet
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
            this.gvUrunSerileri = new Telerik.WinControls.UI.RadGridView();
            this.pnlYeniSeri = new Telerik.WinControls.UI.RadPanel();
            this.btnYeniUrunSerisi = new Telerik.WinControls.UI.RadButton();
            this.btnYenile = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunSerileri)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlYeniSeri)).BeginInit();
            this.pnlYeniSeri.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvUrunSerileri
            // 
            this.gvUrunSerileri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvUrunSerileri.Location = new System.Drawing.Point(0, 53);
            this.gvUrunSerileri.MasterTemplate.AllowAddNewRow = false;
            this.gvUrunSerileri.MasterTemplate.AllowDeleteRow = false;
            this.gvUrunSerileri.MasterTemplate.EnableFiltering = true;
            this.gvUrunSerileri.MasterTemplate.EnableGrouping = false;
            this.gvUrunSerileri.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvUrunSerileri.Name = "gvUrunSerileri";
            this.gvUrunSerileri.Size = new System.Drawing.Size(1200, 647);
            this.gvUrunSerileri.TabIndex = 1;
            // 
            // pnlYeniSeri
            // 
            this.pnlYeniSeri.Controls.Add(this.btnYeniUrunSerisi);
            this.pnlYeniSeri.Controls.Add(this.btnYenile);
            this.pnlYeniSeri.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlYeniSeri.Location = new System.Drawing.Point(0, 0);
            this.pnlYeniSeri.Name = "pnlYeniSeri";
            this.pnlYeniSeri.Size = new System.Drawing.Size(1200, 53);
            this.pnlYeniSeri.TabIndex = 0;
            // 
            // btnYeniUrunSerisi
            // 
            this.btnYeniUrunSerisi.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnYeniUrunSerisi.ForeColor = System.Drawing.Color.White;
            this.btnYeniUrunSerisi.Image = global::selveLin.Properties.Resources.Add;
            this.btnYeniUrunSerisi.Location = new System.Drawing.Point(12, 14);
            this.btnYeniUrunSerisi.Name = "btnYeniUrunSerisi";
            this.btnYeniUrunSerisi.Size = new System.Drawing.Size(175, 24);
            this.btnYeniUrunSerisi.TabIndex = 0;
            this.btnYeniUrunSerisi.Text = "Yeni Seri";
            this.btnYeniUrunSerisi.Click += new System.EventHandler(this.btnYeniUrunSeri_Click);
            // 
            // btnYenile
            // 
            this.btnYenile.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnYenile.ForeColor = System.Drawing.Color.White;
            this.btnYenile.Location = new System.Drawing.Point(193, 14);
            this.btnYenile.Name = "btnYenile";
            this.btnYenile.Size = new System.Drawing.Size(110, 24);
            this.btnYenile.TabIndex = 1;
            this.btnYenile.Text = "Yenile";
            // 
            // frmUrunSerileriniYonet
            // 
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.gvUrunSerileri);
            this.Controls.Add(this.pnlYeniSeri);
            this.KeyPreview = true;
            this.Name = "frmUrunSerileriniYonet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Ürün Serileri";
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunSerileri)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlYeniSeri)).EndInit();
            this.pnlYeniSeri.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
