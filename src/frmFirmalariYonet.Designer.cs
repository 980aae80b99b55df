namespace selveLin
{
    partial class frmFirmalariYonet
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
            this.gvListe = new selveLin.Classes.GenisletilebilirRadGridView();
            this.pnlNewAccount = new Telerik.WinControls.UI.RadPanel();
            this.btnYeniFirma = new Telerik.WinControls.UI.RadButton();
            this.btnYenile = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNewAccount)).BeginInit();
            this.pnlNewAccount.SuspendLayout();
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
            // pnlNewAccount
            // 
            this.pnlNewAccount.Controls.Add(this.btnYeniFirma);
            this.pnlNewAccount.Controls.Add(this.btnYenile);
            this.pnlNewAccount.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNewAccount.Location = new System.Drawing.Point(0, 0);
            this.pnlNewAccount.Name = "pnlNewAccount";
            this.pnlNewAccount.Size = new System.Drawing.Size(1200, 53);
            this.pnlNewAccount.TabIndex = 0;
            // 
            // btnYeniFirma
            // 
            this.btnYeniFirma.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnYeniFirma.ForeColor = System.Drawing.Color.White;
            this.btnYeniFirma.Image = global::selveLin.Properties.Resources.Add;
            this.btnYeniFirma.Location = new System.Drawing.Point(12, 14);
            this.btnYeniFirma.Name = "btnYeniFirma";
            this.btnYeniFirma.Size = new System.Drawing.Size(175, 24);
            this.btnYeniFirma.TabIndex = 0;
            this.btnYeniFirma.Text = "Yeni Firma";
            this.btnYeniFirma.Click += new System.EventHandler(this.btnNewAccount_Click);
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
            // frmFirmalariYonet
            // 
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.pnlNewAccount);
            this.KeyPreview = true;
            this.Name = "frmFirmalariYonet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Firma Ayarları";
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNewAccount)).EndInit();
            this.pnlNewAccount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
