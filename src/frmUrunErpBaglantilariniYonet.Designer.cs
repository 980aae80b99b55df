namespace selveLin
{
    partial class frmUrunErpBaglantilariniYonet
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
            this.object_a3b1cf7c_d11c_43ab_b1a7_c4d838bb4549 = new Telerik.WinControls.RootRadElement();
            this.gvListe = new selveLin.Classes.GenisletilebilirRadGridView();
            this.pnlNewErp = new Telerik.WinControls.UI.RadPanel();
            this.btnYeniBaglanti = new Telerik.WinControls.UI.RadButton();
            this.btnYenile = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNewErp)).BeginInit();
            this.pnlNewErp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvListe
            // 
            this.gvListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvListe.Location = new System.Drawing.Point(0, 53);
            this.gvListe.MasterTemplate.AllowAddNewRow = false;
            this.gvListe.MasterTemplate.AllowDeleteRow = false;
            this.gvListe.MasterTemplate.EnableFiltering = true;
            this.gvListe.MasterTemplate.EnableGrouping = false;
            this.gvListe.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvListe.Name = "gvListe";
            this.gvListe.Size = new System.Drawing.Size(1200, 647);
            this.gvListe.TabIndex = 1;
            // 
            // pnlNewErp
            // 
            this.pnlNewErp.Controls.Add(this.btnYeniBaglanti);
            this.pnlNewErp.Controls.Add(this.btnYenile);
            this.pnlNewErp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNewErp.Location = new System.Drawing.Point(0, 0);
            this.pnlNewErp.Name = "pnlNewErp";
            this.pnlNewErp.Size = new System.Drawing.Size(1200, 53);
            this.pnlNewErp.TabIndex = 0;
            // 
            // btnYeniBaglanti
            // 
            this.btnYeniBaglanti.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnYeniBaglanti.ForeColor = System.Drawing.Color.White;
            this.btnYeniBaglanti.Image = global::selveLin.Properties.Resources.Add;
            this.btnYeniBaglanti.Location = new System.Drawing.Point(12, 14);
            this.btnYeniBaglanti.Name = "btnYeniBaglanti";
            this.btnYeniBaglanti.Size = new System.Drawing.Size(175, 24);
            this.btnYeniBaglanti.TabIndex = 0;
            this.btnYeniBaglanti.Text = "Yeni Bağlantı";
            this.btnYeniBaglanti.Click += new System.EventHandler(this.btnYeniBaglanti_Click);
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
            // frmUrunErpBaglantilariniYonet
            // 
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.pnlNewErp);
            this.KeyPreview = true;
            this.Name = "frmUrunErpBaglantilariniYonet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Erp Bağlantıları";
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNewErp)).EndInit();
            this.pnlNewErp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
