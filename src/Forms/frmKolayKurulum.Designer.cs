namespace selveLin.Forms
{
    partial class frmKolayKurulum
    {
        private void InitializeComponent()
        {
            this.lblErp = new Telerik.WinControls.UI.RadLabel();
            this.drpErpTipleri = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.drpUrunTipleri = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.gbPortalBilgileri = new Telerik.WinControls.UI.RadGroupBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.txtVknTckn = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.txtPortalKullaniciAdi = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.txtPortalKullaniciSifre = new Telerik.WinControls.UI.RadTextBox();
            this.gbVeritabaniBaglantiBilgileri = new Telerik.WinControls.UI.RadGroupBox();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.txtSunucuAdresi = new Telerik.WinControls.UI.RadTextBox();
            this.btnSunucuAra = new Telerik.WinControls.UI.RadButton();
            this.lblUserName = new Telerik.WinControls.UI.RadLabel();
            this.txtVeritabaniKullaniciAdi = new Telerik.WinControls.UI.RadTextBox();
            this.lblUserPassword = new Telerik.WinControls.UI.RadLabel();
            this.txtVeritabaniKullaniciSifre = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
            this.txtVeritabani = new Telerik.WinControls.UI.RadTextBox();
            this.btnVeritabaniAra = new Telerik.WinControls.UI.RadButton();
            this.lblGelismisAyarlar = new System.Windows.Forms.LinkLabel();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.gbPortalBilgileri.SuspendLayout();
            this.gbVeritabaniBaglantiBilgileri.SuspendLayout();
            this.SuspendLayout();
            //
            // lblErp
            //
            this.lblErp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblErp.Location = new System.Drawing.Point(24, 16);
            this.lblErp.Name = "lblErp";
            this.lblErp.Size = new System.Drawing.Size(30, 18);
            this.lblErp.TabIndex = 0;
            this.lblErp.Text = "Erp :";
            //
            // drpErpTipleri
            //
            this.drpErpTipleri.Location = new System.Drawing.Point(150, 14);
            this.drpErpTipleri.Name = "drpErpTipleri";
            this.drpErpTipleri.Size = new System.Drawing.Size(300, 20);
            this.drpErpTipleri.TabIndex = 1;
            //
            // radLabel1
            //
            this.radLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.radLabel1.Location = new System.Drawing.Point(24, 42);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(50, 18);
            this.radLabel1.TabIndex = 2;
            this.radLabel1.Text = "Ürünler :";
            //
            // drpUrunTipleri
            //
            this.drpUrunTipleri.Location = new System.Drawing.Point(150, 40);
            this.drpUrunTipleri.Name = "drpUrunTipleri";
            this.drpUrunTipleri.Size = new System.Drawing.Size(300, 20);
            this.drpUrunTipleri.TabIndex = 3;
            //
            // gbPortalBilgileri
            //
            this.gbPortalBilgileri.Controls.Add(this.radLabel2);
            this.gbPortalBilgileri.Controls.Add(this.txtVknTckn);
            this.gbPortalBilgileri.Controls.Add(this.radLabel4);
            this.gbPortalBilgileri.Controls.Add(this.txtPortalKullaniciAdi);
            this.gbPortalBilgileri.Controls.Add(this.radLabel5);
            this.gbPortalBilgileri.Controls.Add(this.txtPortalKullaniciSifre);
            this.gbPortalBilgileri.HeaderText = "Portal Bilgileri";
            this.gbPortalBilgileri.Location = new System.Drawing.Point(12, 72);
            this.gbPortalBilgileri.Name = "gbPortalBilgileri";
            this.gbPortalBilgileri.Size = new System.Drawing.Size(456, 110);
            this.gbPortalBilgileri.TabIndex = 4;
            this.gbPortalBilgileri.Text = "Portal Bilgileri";
            //
            // radLabel2
            //
            this.radLabel2.Location = new System.Drawing.Point(12, 24);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(80, 18);
            this.radLabel2.TabIndex = 0;
            this.radLabel2.Text = "Vkn / Tckn :";
            //
            // txtVknTckn
            //
            this.txtVknTckn.Location = new System.Drawing.Point(138, 22);
            this.txtVknTckn.MaxLength = 11;
            this.txtVknTckn.Name = "txtVknTckn";
            this.txtVknTckn.Size = new System.Drawing.Size(300, 20);
            this.txtVknTckn.TabIndex = 1;
            //
            // radLabel4
            //
            this.radLabel4.Location = new System.Drawing.Point(12, 50);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(80, 18);
            this.radLabel4.TabIndex = 2;
            this.radLabel4.Text = "Kullanıcı Adı :";
            //
            // txtPortalKullaniciAdi
            //
            this.txtPortalKullaniciAdi.Location = new System.Drawing.Point(138, 48);
            this.txtPortalKullaniciAdi.Name = "txtPortalKullaniciAdi";
            this.txtPortalKullaniciAdi.Size = new System.Drawing.Size(300, 20);
            this.txtPortalKullaniciAdi.TabIndex = 3;
            //
            // radLabel5
            //
            this.radLabel5.Location = new System.Drawing.Point(12, 76);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(80, 18);
            this.radLabel5.TabIndex = 4;
            this.radLabel5.Text = "Şifre :";
            //
            // txtPortalKullaniciSifre
            //
            this.txtPortalKullaniciSifre.Location = new System.Drawing.Point(138, 74);
            this.txtPortalKullaniciSifre.Name = "txtPortalKullaniciSifre";
            this.txtPortalKullaniciSifre.PasswordChar = '*';
            this.txtPortalKullaniciSifre.Size = new System.Drawing.Size(300, 20);
            this.txtPortalKullaniciSifre.TabIndex = 5;
            //
            // gbVeritabaniBaglantiBilgileri
            //
            this.gbVeritabaniBaglantiBilgileri.Controls.Add(this.radLabel11);
            this.gbVeritabaniBaglantiBilgileri.Controls.Add(this.txtSunucuAdresi);
            this.gbVeritabaniBaglantiBilgileri.Controls.Add(this.btnSunucuAra);
            this.gbVeritabaniBaglantiBilgileri.Controls.Add(this.lblUserName);
            this.gbVeritabaniBaglantiBilgileri.Controls.Add(this.txtVeritabaniKullaniciAdi);
            this.gbVeritabaniBaglantiBilgileri.Controls.Add(this.lblUserPassword);
            this.gbVeritabaniBaglantiBilgileri.Controls.Add(this.txtVeritabaniKullaniciSifre);
            this.gbVeritabaniBaglantiBilgileri.Controls.Add(this.radLabel13);
            this.gbVeritabaniBaglantiBilgileri.Controls.Add(this.txtVeritabani);
            this.gbVeritabaniBaglantiBilgileri.Controls.Add(this.btnVeritabaniAra);
            this.gbVeritabaniBaglantiBilgileri.HeaderText = "Veritabanı Bağlantı Bilgileri";
            this.gbVeritabaniBaglantiBilgileri.Location = new System.Drawing.Point(12, 190);
            this.gbVeritabaniBaglantiBilgileri.Name = "gbVeritabaniBaglantiBilgileri";
            this.gbVeritabaniBaglantiBilgileri.Size = new System.Drawing.Size(456, 136);
            this.gbVeritabaniBaglantiBilgileri.TabIndex = 5;
            this.gbVeritabaniBaglantiBilgileri.Text = "Veritabanı Bağlantı Bilgileri";
            //
            // radLabel11
            //
            this.radLabel11.Location = new System.Drawing.Point(12, 24);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.Size = new System.Drawing.Size(80, 18);
            this.radLabel11.TabIndex = 0;
            this.radLabel11.Text = "Sunucu :";
            //
            // txtSunucuAdresi
            //
            this.txtSunucuAdresi.Location = new System.Drawing.Point(138, 22);
            this.txtSunucuAdresi.Name = "txtSunucuAdresi";
            this.txtSunucuAdresi.Size = new System.Drawing.Size(266, 20);
            this.txtSunucuAdresi.TabIndex = 1;
            //
            // btnSunucuAra
            //
            this.btnSunucuAra.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnSunucuAra.ForeColor = System.Drawing.Color.White;
            this.btnSunucuAra.Location = new System.Drawing.Point(408, 22);
            this.btnSunucuAra.Name = "btnSunucuAra";
            this.btnSunucuAra.Size = new System.Drawing.Size(30, 20);
            this.btnSunucuAra.TabIndex = 2;
            this.btnSunucuAra.Text = "...";
            //
            // lblUserName
            //
            this.lblUserName.Location = new System.Drawing.Point(12, 50);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(80, 18);
            this.lblUserName.TabIndex = 3;
            this.lblUserName.Text = "Kullanıcı Adı :";
            //
            // txtVeritabaniKullaniciAdi
            //
            this.txtVeritabaniKullaniciAdi.Location = new System.Drawing.Point(138, 48);
            this.txtVeritabaniKullaniciAdi.Name = "txtVeritabaniKullaniciAdi";
            this.txtVeritabaniKullaniciAdi.Size = new System.Drawing.Size(300, 20);
            this.txtVeritabaniKullaniciAdi.TabIndex = 4;
            //
            // lblUserPassword
            //
            this.lblUserPassword.Location = new System.Drawing.Point(12, 76);
            this.lblUserPassword.Name = "lblUserPassword";
            this.lblUserPassword.Size = new System.Drawing.Size(80, 18);
            this.lblUserPassword.TabIndex = 5;
            this.lblUserPassword.Text = "Şifre :";
            //
            // txtVeritabaniKullaniciSifre
            //
            this.txtVeritabaniKullaniciSifre.Location = new System.Drawing.Point(138, 74);
            this.txtVeritabaniKullaniciSifre.Name = "txtVeritabaniKullaniciSifre";
            this.txtVeritabaniKullaniciSifre.PasswordChar = '*';
            this.txtVeritabaniKullaniciSifre.Size = new System.Drawing.Size(300, 20);
            this.txtVeritabaniKullaniciSifre.TabIndex = 6;
            //
            // radLabel13
            //
            this.radLabel13.Location = new System.Drawing.Point(12, 102);
            this.radLabel13.Name = "radLabel13";
            this.radLabel13.Size = new System.Drawing.Size(80, 18);
            this.radLabel13.TabIndex = 7;
            this.radLabel13.Text = "Veritabanı :";
            //
            // txtVeritabani
            //
            this.txtVeritabani.Location = new System.Drawing.Point(138, 100);
            this.txtVeritabani.Name = "txtVeritabani";
            this.txtVeritabani.Size = new System.Drawing.Size(266, 20);
            this.txtVeritabani.TabIndex = 8;
            //
            // btnVeritabaniAra
            //
            this.btnVeritabaniAra.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnVeritabaniAra.ForeColor = System.Drawing.Color.White;
            this.btnVeritabaniAra.Location = new System.Drawing.Point(408, 100);
            this.btnVeritabaniAra.Name = "btnVeritabaniAra";
            this.btnVeritabaniAra.Size = new System.Drawing.Size(30, 20);
            this.btnVeritabaniAra.TabIndex = 9;
            this.btnVeritabaniAra.Text = "...";
            //
            // lblGelismisAyarlar
            //
            this.lblGelismisAyarlar.AutoSize = true;
            this.lblGelismisAyarlar.Location = new System.Drawing.Point(12, 342);
            this.lblGelismisAyarlar.Name = "lblGelismisAyarlar";
            this.lblGelismisAyarlar.Size = new System.Drawing.Size(90, 13);
            this.lblGelismisAyarlar.TabIndex = 6;
            this.lblGelismisAyarlar.TabStop = true;
            this.lblGelismisAyarlar.Text = "Gelişmiş Ayarlar";
            //
            // btnOk
            //
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnOk.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(282, 336);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 24);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "Kur";
            //
            // btnCancel
            //
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(378, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 24);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "İptal";
            //
            // frmKolayKurulum
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 372);
            this.Controls.Add(this.lblErp);
            this.Controls.Add(this.drpErpTipleri);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.drpUrunTipleri);
            this.Controls.Add(this.gbPortalBilgileri);
            this.Controls.Add(this.gbVeritabaniBaglantiBilgileri);
            this.Controls.Add(this.lblGelismisAyarlar);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmKolayKurulum";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kolay Kurulum";
            this.gbPortalBilgileri.ResumeLayout(false);
            this.gbVeritabaniBaglantiBilgileri.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
