namespace selveLin
{
    partial class frmFirmaKullanicilariniYonet
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
            this.gvListe = new selveLin.Classes.GenisletilebilirRadGridView();
            this.pnlNewAccountUser = new Telerik.WinControls.UI.RadPanel();
            this.btnYeniFirmaKullanici = new Telerik.WinControls.UI.RadButton();
            this.btnYenile = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNewAccountUser)).BeginInit();
            this.pnlNewAccountUser.SuspendLayout();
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
            // pnlNewAccountUser
            // 
            this.pnlNewAccountUser.Controls.Add(this.btnYeniFirmaKullanici);
            this.pnlNewAccountUser.Controls.Add(this.btnYenile);
            this.pnlNewAccountUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNewAccountUser.Location = new System.Drawing.Point(0, 0);
            this.pnlNewAccountUser.Name = "pnlNewAccountUser";
            this.pnlNewAccountUser.Size = new System.Drawing.Size(1200, 53);
            this.pnlNewAccountUser.TabIndex = 0;
            // 
            // btnYeniFirmaKullanici
            // 
            this.btnYeniFirmaKullanici.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnYeniFirmaKullanici.ForeColor = System.Drawing.Color.White;
            this.btnYeniFirmaKullanici.Image = global::selveLin.Properties.Resources.Add;
            this.btnYeniFirmaKullanici.Location = new System.Drawing.Point(12, 14);
            this.btnYeniFirmaKullanici.Name = "btnYeniFirmaKullanici";
            this.btnYeniFirmaKullanici.Size = new System.Drawing.Size(175, 24);
            this.btnYeniFirmaKullanici.TabIndex = 0;
            this.btnYeniFirmaKullanici.Text = "Yeni Kullanıcı";
            this.btnYeniFirmaKullanici.Click += new System.EventHandler(this.btnNewAccountUser_Click);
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
            // frmFirmaKullanicilariniYonet
            // 
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.pnlNewAccountUser);
            this.KeyPreview = true;
            this.Name = "frmFirmaKullanicilariniYonet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Kullanıcı Ayarları";
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNewAccountUser)).EndInit();
            this.pnlNewAccountUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
