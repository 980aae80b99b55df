namespace selveLin.Forms
{
    partial class frmAnaSayfa
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.aquaTheme1 = new Telerik.WinControls.Themes.AquaTheme();
            this.radThemeManager1 = new Telerik.WinControls.RadThemeManager();
            this.Status = new Telerik.WinControls.UI.RadToggleButtonElement();
            this.radMenuItem1 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem2 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem3 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem4 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem5 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem6 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem7 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem8 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem9 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem10 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem11 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem12 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem14 = new Telerik.WinControls.UI.RadMenuItem();
            this.pnlTopContext = new Telerik.WinControls.UI.RadPanel();
            this.lblUserName = new Telerik.WinControls.UI.RadLabel();
            this.lblAccount = new Telerik.WinControls.UI.RadLabel();
            this.lblRegisterNumber = new Telerik.WinControls.UI.RadLabel();
            this.btnFirmaDegistir = new Telerik.WinControls.UI.RadButton();
            this.btnLogout = new Telerik.WinControls.UI.RadButton();
            this.rdMainWindow = new Telerik.WinControls.UI.Docking.RadDock();
            this.ttsMain = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.twMenu = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.documentContainer1 = new Telerik.WinControls.UI.Docking.DocumentContainer();
            this.DocContainer = this.documentContainer1;
            this.rpvMainMenu = new Telerik.WinControls.UI.RadPageView();
            this.pvpFatura = new Telerik.WinControls.UI.RadPageViewPage();
            this.twFatura = new Telerik.WinControls.UI.RadTreeView();
            this.pvpeFatura = new Telerik.WinControls.UI.RadPageViewPage();
            this.twEfatura = new Telerik.WinControls.UI.RadTreeView();
            this.pvpeArsiv = new Telerik.WinControls.UI.RadPageViewPage();
            this.twEarsiv = new Telerik.WinControls.UI.RadTreeView();
            this.pvpeDefter = new Telerik.WinControls.UI.RadPageViewPage();
            this.twEdefter = new Telerik.WinControls.UI.RadTreeView();
            this.pvpeIrsaliye = new Telerik.WinControls.UI.RadPageViewPage();
            this.twEirsaliye = new Telerik.WinControls.UI.RadTreeView();
            this.pvpEmm = new Telerik.WinControls.UI.RadPageViewPage();
            this.twEmm = new Telerik.WinControls.UI.RadTreeView();
            this.pvpEsmm = new Telerik.WinControls.UI.RadPageViewPage();
            this.twEsmm = new Telerik.WinControls.UI.RadTreeView();
            this.pvpAyarlar = new Telerik.WinControls.UI.RadPageViewPage();
            this.twAyarlar = new Telerik.WinControls.UI.RadTreeView();
            this.pvpAraclar = new Telerik.WinControls.UI.RadPageViewPage();
            this.twAraclar = new Telerik.WinControls.UI.RadTreeView();
            this.pnlTopContext.SuspendLayout();
            this.rdMainWindow.SuspendLayout();
            this.ttsMain.SuspendLayout();
            this.twMenu.SuspendLayout();
            this.rpvMainMenu.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlTopContext
            //
            this.pnlTopContext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.pnlTopContext.Controls.Add(this.lblUserName);
            this.pnlTopContext.Controls.Add(this.lblAccount);
            this.pnlTopContext.Controls.Add(this.lblRegisterNumber);
            this.pnlTopContext.Controls.Add(this.btnFirmaDegistir);
            this.pnlTopContext.Controls.Add(this.btnLogout);
            this.pnlTopContext.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopContext.Location = new System.Drawing.Point(0, 0);
            this.pnlTopContext.Name = "pnlTopContext";
            this.pnlTopContext.Size = new System.Drawing.Size(1280, 40);
            this.pnlTopContext.TabIndex = 0;
            //
            // lblUserName
            //
            this.lblUserName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblUserName.ForeColor = System.Drawing.Color.White;
            this.lblUserName.Location = new System.Drawing.Point(12, 11);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(260, 18);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "";
            //
            // lblAccount
            //
            this.lblAccount.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblAccount.ForeColor = System.Drawing.Color.White;
            this.lblAccount.Location = new System.Drawing.Point(280, 11);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(420, 18);
            this.lblAccount.TabIndex = 1;
            this.lblAccount.Text = "";
            //
            // lblRegisterNumber
            //
            this.lblRegisterNumber.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblRegisterNumber.ForeColor = System.Drawing.Color.White;
            this.lblRegisterNumber.Location = new System.Drawing.Point(710, 11);
            this.lblRegisterNumber.Name = "lblRegisterNumber";
            this.lblRegisterNumber.Size = new System.Drawing.Size(160, 18);
            this.lblRegisterNumber.TabIndex = 2;
            this.lblRegisterNumber.Text = "";
            //
            // btnFirmaDegistir
            //
            this.btnFirmaDegistir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(23)))), ((int)(((byte)(96)))));
            this.btnFirmaDegistir.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFirmaDegistir.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnFirmaDegistir.ForeColor = System.Drawing.Color.White;
            this.btnFirmaDegistir.Name = "btnFirmaDegistir";
            this.btnFirmaDegistir.Size = new System.Drawing.Size(110, 40);
            this.btnFirmaDegistir.TabIndex = 3;
            this.btnFirmaDegistir.Text = "Firma Değiştir";
            //
            // btnLogout
            //
            this.btnLogout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(23)))), ((int)(((byte)(96)))));
            this.btnLogout.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnLogout.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnLogout.ForeColor = System.Drawing.Color.White;
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(80, 40);
            this.btnLogout.TabIndex = 4;
            this.btnLogout.Text = "Çıkış";
            this.radMenuItem1.Name = "radMenuItem1";
            this.radMenuItem2.Name = "radMenuItem2";
            this.radMenuItem3.Name = "radMenuItem3";
            this.radMenuItem4.Name = "radMenuItem4";
            this.radMenuItem5.Name = "radMenuItem5";
            this.radMenuItem6.Name = "radMenuItem6";
            this.radMenuItem7.Name = "radMenuItem7";
            this.radMenuItem8.Name = "radMenuItem8";
            this.radMenuItem9.Name = "radMenuItem9";
            this.radMenuItem10.Name = "radMenuItem10";
            this.radMenuItem11.Name = "radMenuItem11";
            this.radMenuItem12.Name = "radMenuItem12";
            this.radMenuItem14.Name = "radMenuItem14";
            this.Status.Name = "Status";
            //
            // twFatura
            //
            this.twFatura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twFatura.Name = "twFatura";
            this.twFatura.Size = new System.Drawing.Size(250, 500);
            this.twFatura.Nodes.Add(Dugum("GidenKutusu", "Giden Kutusu", false, Dugum("GonderilecekFaturalar", "Gönderilecek Faturalar", true), Dugum("GonderilenFaturalar", "Gönderilen Faturalar", true), Dugum("HataliFaturalar", "Hatalı Faturalar", true), Dugum("ArsivlenmisGonderilenFaturalar", "Arşivlenmiş Gönderilen Faturalar", true)));
            this.twFatura.Nodes.Add(Dugum("GelenKutusu", "Gelen Kutusu", false, Dugum("GelenFaturalar", "Gelen Faturalar", true), Dugum("FaturaUygulamaYanitlari", "Uygulama Yanıtları", true), Dugum("ArsivlenmisGelenFaturalar", "Arşivlenmiş Gelen Faturalar", true)));
            //
            // pvpFatura
            //
            this.pvpFatura.AccessibleDescription = "pvpFatura";
            this.pvpFatura.Controls.Add(this.twFatura);
            this.pvpFatura.Name = "pvpFatura";
            this.pvpFatura.Text = "Fatura";
            //
            // twEfatura
            //
            this.twEfatura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twEfatura.Name = "twEfatura";
            this.twEfatura.Size = new System.Drawing.Size(250, 500);
            this.twEfatura.Nodes.Add(Dugum("GidenKutusu", "Giden Kutusu", false, Dugum("GonderilecekEfaturalar", "Gönderilecek e-Faturalar", true), Dugum("GonderilenEfaturalar", "Gönderilen e-Faturalar", true), Dugum("HataliEfaturalar", "Hatalı e-Faturalar", true), Dugum("ArsivlenmisGonderilenEfaturalar", "Arşivlenmiş Gönderilen e-Faturalar", true)));
            this.twEfatura.Nodes.Add(Dugum("GelenKutusu", "Gelen Kutusu", false, Dugum("GelenEfaturalar", "Gelen e-Faturalar", true), Dugum("EfaturaUygulamaYanitlari", "Uygulama Yanıtları", true), Dugum("ArsivlenmisGelenEfaturalar", "Arşivlenmiş Gelen e-Faturalar", true)));
            //
            // pvpeFatura
            //
            this.pvpeFatura.AccessibleDescription = "pvpeFatura";
            this.pvpeFatura.Controls.Add(this.twEfatura);
            this.pvpeFatura.Name = "pvpeFatura";
            this.pvpeFatura.Text = "e-Fatura";
            //
            // twEarsiv
            //
            this.twEarsiv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twEarsiv.Name = "twEarsiv";
            this.twEarsiv.Size = new System.Drawing.Size(250, 500);
            this.twEarsiv.Nodes.Add(Dugum("GonderilecekEarsivFaturalar", "Gönderilecek e-Arşiv Faturalar", true));
            this.twEarsiv.Nodes.Add(Dugum("GonderilenEarsivFaturalar", "Gönderilen e-Arşiv Faturalar", true));
            this.twEarsiv.Nodes.Add(Dugum("HataliEarsivFaturalar", "Hatalı e-Arşiv Faturalar", true));
            this.twEarsiv.Nodes.Add(Dugum("ArsivlenmisGonderilenEarsivFaturalar", "Arşivlenmiş e-Arşiv Faturalar", true));
            //
            // pvpeArsiv
            //
            this.pvpeArsiv.AccessibleDescription = "pvpeArsiv";
            this.pvpeArsiv.Controls.Add(this.twEarsiv);
            this.pvpeArsiv.Name = "pvpeArsiv";
            this.pvpeArsiv.Text = "e-Arşiv";
            //
            // twEdefter
            //
            this.twEdefter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twEdefter.Name = "twEdefter";
            this.twEdefter.Size = new System.Drawing.Size(250, 500);
            this.twEdefter.Nodes.Add(Dugum("ErpEbook", "Erp'den e-Defter", true));
            this.twEdefter.Nodes.Add(Dugum("FileEbook", "Dosyadan e-Defter", true));
            //
            // pvpeDefter
            //
            this.pvpeDefter.AccessibleDescription = "pvpeDefter";
            this.pvpeDefter.Controls.Add(this.twEdefter);
            this.pvpeDefter.Name = "pvpeDefter";
            this.pvpeDefter.Text = "e-Defter";
            //
            // twEirsaliye
            //
            this.twEirsaliye.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twEirsaliye.Name = "twEirsaliye";
            this.twEirsaliye.Size = new System.Drawing.Size(250, 500);
            this.twEirsaliye.Nodes.Add(Dugum("GidenKutusu", "Giden Kutusu", false, Dugum("GonderilecekEirsaliyeler", "Gönderilecek e-İrsaliyeler", true), Dugum("GonderilenEirsaliyeler", "Gönderilen e-İrsaliyeler", true), Dugum("HataliEirsaliyeler", "Hatalı e-İrsaliyeler", true), Dugum("ArsivlenmisGonderilenEirsaliyeler", "Arşivlenmiş Gönderilen e-İrsaliyeler", true)));
            this.twEirsaliye.Nodes.Add(Dugum("GelenKutusu", "Gelen Kutusu", false, Dugum("GelenEirsaliyeler", "Gelen e-İrsaliyeler", true), Dugum("EirsaliyeUygulamaYanitlari", "İrsaliye Yanıtları", true), Dugum("ArsivlenmisGelenEirsaliyeler", "Arşivlenmiş Gelen e-İrsaliyeler", true)));
            //
            // pvpeIrsaliye
            //
            this.pvpeIrsaliye.AccessibleDescription = "pvpeIrsaliye";
            this.pvpeIrsaliye.Controls.Add(this.twEirsaliye);
            this.pvpeIrsaliye.Name = "pvpeIrsaliye";
            this.pvpeIrsaliye.Text = "e-İrsaliye";
            //
            // twEmm
            //
            this.twEmm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twEmm.Name = "twEmm";
            this.twEmm.Size = new System.Drawing.Size(250, 500);
            this.twEmm.Nodes.Add(Dugum("GonderilecekEmmFaturalar", "Gönderilecek e-Müstahsil Makbuzları", true));
            this.twEmm.Nodes.Add(Dugum("GonderilenEmmFaturalar", "Gönderilen e-Müstahsil Makbuzları", true));
            this.twEmm.Nodes.Add(Dugum("HataliEmmFaturalar", "Hatalı e-Müstahsil Makbuzları", true));
            this.twEmm.Nodes.Add(Dugum("ArsivlenmisGonderilenEmmFaturalar", "Arşivlenmiş e-Müstahsil Makbuzları", true));
            //
            // pvpEmm
            //
            this.pvpEmm.AccessibleDescription = "pvpEmm";
            this.pvpEmm.Controls.Add(this.twEmm);
            this.pvpEmm.Name = "pvpEmm";
            this.pvpEmm.Text = "e-Müstahsil Makbuzu";
            //
            // twEsmm
            //
            this.twEsmm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twEsmm.Name = "twEsmm";
            this.twEsmm.Size = new System.Drawing.Size(250, 500);
            this.twEsmm.Nodes.Add(Dugum("GonderilecekEsmmFaturalar", "Gönderilecek e-SMM'ler", true));
            this.twEsmm.Nodes.Add(Dugum("GonderilenEsmmFaturalar", "Gönderilen e-SMM'ler", true));
            this.twEsmm.Nodes.Add(Dugum("HataliEsmmFaturalar", "Hatalı e-SMM'ler", true));
            this.twEsmm.Nodes.Add(Dugum("ArsivlenmisGonderilenEsmmFaturalar", "Arşivlenmiş e-SMM'ler", true));
            //
            // pvpEsmm
            //
            this.pvpEsmm.AccessibleDescription = "pvpEsmm";
            this.pvpEsmm.Controls.Add(this.twEsmm);
            this.pvpEsmm.Name = "pvpEsmm";
            this.pvpEsmm.Text = "e-Serbest Meslek Makbuzu";
            //
            // twAyarlar
            //
            this.twAyarlar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twAyarlar.Name = "twAyarlar";
            this.twAyarlar.Size = new System.Drawing.Size(250, 500);
            this.twAyarlar.Nodes.Add(Dugum("AccountManagement", "Firma Yönetimi", true));
            this.twAyarlar.Nodes.Add(Dugum("ErpManagement", "Erp Bağlantı Yönetimi", true));
            this.twAyarlar.Nodes.Add(Dugum("AccountUserManagement", "Firma Kullanıcı Yönetimi", true));
            //
            // pvpAyarlar
            //
            this.pvpAyarlar.AccessibleDescription = "pvpAyarlar";
            this.pvpAyarlar.Controls.Add(this.twAyarlar);
            this.pvpAyarlar.Name = "pvpAyarlar";
            this.pvpAyarlar.Text = "Ayarlar";
            //
            // twAraclar
            //
            this.twAraclar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twAraclar.Name = "twAraclar";
            this.twAraclar.Size = new System.Drawing.Size(250, 500);
            this.twAraclar.Nodes.Add(Dugum("UpdateErpCariKart", "Erp Cari Kartlarını Güncelle", true));
            this.twAraclar.Nodes.Add(Dugum("UpdateGlobalCustomerList", "e-Fatura Mükellef Listesini Güncelle", true));
            this.twAraclar.Nodes.Add(Dugum("UpdateGlobalIrsaliyeCustomerList", "e-İrsaliye Mükellef Listesini Güncelle", true));
            this.twAraclar.Nodes.Add(Dugum("MultiKodProduct", "Erp Malzeme Kodu Eşleştirmeleri", true));
            this.twAraclar.Nodes.Add(Dugum("RunQuery", "Sorgu Çalıştır", true));
            this.twAraclar.Nodes.Add(Dugum("BirimKoduYonetimi", "Birim Kodları", true));
            this.twAraclar.Nodes.Add(Dugum("DovizKoduYonetimi", "Döviz Kodları", true));
            this.twAraclar.Nodes.Add(Dugum("UlkeKoduYonetimi", "Ülke Kodları", true));
            this.twAraclar.Nodes.Add(Dugum("UrunSerileri", "Ürün Serileri", true));
            this.twAraclar.Nodes.Add(Dugum("UrunDizaynlari", "Ürün Dizaynları", true));
            this.twAraclar.Nodes.Add(Dugum("OturumAcanKullaniciListesi", "Oturum Açan Kullanıcılar", true));
            //
            // pvpAraclar
            //
            this.pvpAraclar.AccessibleDescription = "pvpAraclar";
            this.pvpAraclar.Controls.Add(this.twAraclar);
            this.pvpAraclar.Name = "pvpAraclar";
            this.pvpAraclar.Text = "Araçlar";
            //
            // rpvMainMenu
            //
            this.rpvMainMenu.Controls.Add(this.pvpFatura);
            this.rpvMainMenu.Controls.Add(this.pvpeFatura);
            this.rpvMainMenu.Controls.Add(this.pvpeArsiv);
            this.rpvMainMenu.Controls.Add(this.pvpeDefter);
            this.rpvMainMenu.Controls.Add(this.pvpeIrsaliye);
            this.rpvMainMenu.Controls.Add(this.pvpEmm);
            this.rpvMainMenu.Controls.Add(this.pvpEsmm);
            this.rpvMainMenu.Controls.Add(this.pvpAyarlar);
            this.rpvMainMenu.Controls.Add(this.pvpAraclar);
            this.rpvMainMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rpvMainMenu.Location = new System.Drawing.Point(0, 0);
            this.rpvMainMenu.Name = "rpvMainMenu";
            this.rpvMainMenu.SelectedPage = this.pvpFatura;
            this.rpvMainMenu.Size = new System.Drawing.Size(250, 720);
            this.rpvMainMenu.TabIndex = 0;
            this.rpvMainMenu.ViewMode = Telerik.WinControls.UI.PageViewMode.Outlook;
            this.rpvMainMenu.SelectedPageChanging += new System.EventHandler<Telerik.WinControls.UI.RadPageViewCancelEventArgs>(this.rpvMainMenu_SelectedPageChanging);
            //
            // twMenu
            //
            this.twMenu.Controls.Add(this.rpvMainMenu);
            this.twMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twMenu.Name = "twMenu";
            this.twMenu.Text = "Menü";
            //
            // ttsMain
            //
            this.ttsMain.Controls.Add(this.twMenu);
            this.ttsMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.ttsMain.Name = "ttsMain";
            this.ttsMain.Size = new System.Drawing.Size(250, 720);
            this.ttsMain.TabIndex = 0;
            //
            // documentContainer1
            //
            this.documentContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentContainer1.Name = "documentContainer1";
            this.documentContainer1.TabIndex = 1;
            //
            // rdMainWindow
            //
            this.rdMainWindow.Controls.Add(this.documentContainer1);
            this.rdMainWindow.Controls.Add(this.ttsMain);
            this.rdMainWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdMainWindow.Location = new System.Drawing.Point(0, 40);
            this.rdMainWindow.MainDocumentContainer = this.documentContainer1;
            this.rdMainWindow.Name = "rdMainWindow";
            this.rdMainWindow.Size = new System.Drawing.Size(1280, 720);
            this.rdMainWindow.TabIndex = 1;
            //
            // frmAnaSayfa
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.Controls.Add(this.rdMainWindow);
            this.Controls.Add(this.pnlTopContext);
            this.IsMdiContainer = true;
            this.Name = "frmAnaSayfa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "selveLin";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlTopContext.ResumeLayout(false);
            this.rpvMainMenu.ResumeLayout(false);
            this.twMenu.ResumeLayout(false);
            this.ttsMain.ResumeLayout(false);
            this.rdMainWindow.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A menu node: Name is the key the menu code looks nodes up by; the Tag (the same string)
        /// tells FormEkle which screen to open. Group nodes have no Tag.
        /// </summary>
        private static Telerik.WinControls.UI.RadTreeNode Dugum(string ad, string metin, bool etiketli, params Telerik.WinControls.UI.RadTreeNode[] altDugumler)
        {
            Telerik.WinControls.UI.RadTreeNode dugum = new Telerik.WinControls.UI.RadTreeNode(metin);
            dugum.Name = ad;
            if (etiketli)
                dugum.Tag = ad;
            foreach (Telerik.WinControls.UI.RadTreeNode altDugum in altDugumler)
                dugum.Nodes.Add(altDugum);
            if (altDugumler.Length > 0)
                dugum.Expand();
            return dugum;
        }
    }
}
