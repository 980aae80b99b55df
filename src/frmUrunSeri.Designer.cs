namespace selveLin
{
    partial class frmUrunSeri
    {
        private System.ComponentModel.IContainer components = null;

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
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            this.btnUrunSerisiniGuncelle = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnUrunSeriEkle = new Telerik.WinControls.UI.RadButton();
            this.txtUrunOnEk = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.txtYil = new Telerik.WinControls.UI.RadTextBox();
            this.drpUrunTipleri = new Telerik.WinControls.UI.RadDropDownList();
            this.lblUrunSeciniz = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.txtSayac = new Telerik.WinControls.UI.RadTextBox();
            this.rbKuralaGore = new Telerik.WinControls.UI.RadRadioButton();
            this.rbTumFaturalarIcinMi = new Telerik.WinControls.UI.RadRadioButton();
            this.gbKuralaGore = new Telerik.WinControls.UI.RadGroupBox();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.txtVknTckn = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.gvUrunTipi = new Telerik.WinControls.UI.RadGridView();
            this.gvUrunSenaryo = new Telerik.WinControls.UI.RadGridView();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.tsSeriGecmiseDonukFaturalarIcinKullanilsin = new JCS.ToggleSwitch();
            this.txtGecmiseDonukGunSayisi = new Telerik.WinControls.UI.RadTextBox();
            this.gbGunFarki = new Telerik.WinControls.UI.RadGroupBox();
            this.radLabel15 = new Telerik.WinControls.UI.RadLabel();
            this.rbSeriTakibiErpdenAlinsin = new Telerik.WinControls.UI.RadRadioButton();
            this.gbGecmiseDonuk = new Telerik.WinControls.UI.RadGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnUrunSerisiniGuncelle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUrunSeriEkle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUrunOnEk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drpUrunTipleri)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUrunSeciniz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSayac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbKuralaGore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbTumFaturalarIcinMi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbKuralaGore)).BeginInit();
            this.gbKuralaGore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVknTckn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunTipi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunTipi.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunSenaryo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunSenaryo.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGecmiseDonukGunSayisi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGunFarki)).BeginInit();
            this.gbGunFarki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSeriTakibiErpdenAlinsin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGecmiseDonuk)).BeginInit();
            this.gbGecmiseDonuk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btnUrunSerisiniGuncelle
            // 
            this.btnUrunSerisiniGuncelle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnUrunSerisiniGuncelle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnUrunSerisiniGuncelle.ForeColor = System.Drawing.Color.White;
            this.btnUrunSerisiniGuncelle.Location = new System.Drawing.Point(317, 736);
            this.btnUrunSerisiniGuncelle.Name = "btnUrunSerisiniGuncelle";
            this.btnUrunSerisiniGuncelle.Size = new System.Drawing.Size(90, 36);
            this.btnUrunSerisiniGuncelle.TabIndex = 1;
            this.btnUrunSerisiniGuncelle.Text = "Güncelle";
            this.btnUrunSerisiniGuncelle.Click += new System.EventHandler(this.btnUrunSerisiniGuncelle_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(412, 736);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "İptal";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnUrunSeriEkle
            // 
            this.btnUrunSeriEkle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnUrunSeriEkle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnUrunSeriEkle.ForeColor = System.Drawing.Color.White;
            this.btnUrunSeriEkle.Location = new System.Drawing.Point(222, 736);
            this.btnUrunSeriEkle.Name = "btnUrunSeriEkle";
            this.btnUrunSeriEkle.Size = new System.Drawing.Size(90, 36);
            this.btnUrunSeriEkle.TabIndex = 3;
            this.btnUrunSeriEkle.Text = "Ekle";
            this.btnUrunSeriEkle.Click += new System.EventHandler(this.btnUrunSeriEkle_Click);
            // 
            // txtUrunOnEk
            // 
            this.txtUrunOnEk.Location = new System.Drawing.Point(307, 14);
            this.txtUrunOnEk.Name = "txtUrunOnEk";
            this.txtUrunOnEk.Size = new System.Drawing.Size(103, 20);
            this.txtUrunOnEk.TabIndex = 2;
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(250, 16);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(41, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Ön Ek :";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(434, 16);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(23, 18);
            this.radLabel2.TabIndex = 0;
            this.radLabel2.Text = "Yıl :";
            // 
            // txtYil
            // 
            this.txtYil.Location = new System.Drawing.Point(473, 14);
            this.txtYil.Name = "txtYil";
            this.txtYil.Size = new System.Drawing.Size(100, 20);
            this.txtYil.TabIndex = 3;
            // 
            // drpUrunTipleri
            // 
            this.drpUrunTipleri.Location = new System.Drawing.Point(95, 13);
            this.drpUrunTipleri.Name = "drpUrunTipleri";
            this.drpUrunTipleri.Size = new System.Drawing.Size(136, 20);
            this.drpUrunTipleri.TabIndex = 1;
            // 
            // lblUrunSeciniz
            // 
            this.lblUrunSeciniz.Location = new System.Drawing.Point(15, 16);
            this.lblUrunSeciniz.Name = "lblUrunSeciniz";
            this.lblUrunSeciniz.Size = new System.Drawing.Size(74, 18);
            this.lblUrunSeciniz.TabIndex = 0;
            this.lblUrunSeciniz.Text = "Ürün Seçiniz :";
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(595, 16);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(40, 18);
            this.radLabel3.TabIndex = 0;
            this.radLabel3.Text = "Sayaç :";
            // 
            // txtSayac
            // 
            this.txtSayac.Location = new System.Drawing.Point(652, 14);
            this.txtSayac.Name = "txtSayac";
            this.txtSayac.Size = new System.Drawing.Size(81, 20);
            this.txtSayac.TabIndex = 4;
            // 
            // rbKuralaGore
            // 
            this.rbKuralaGore.Location = new System.Drawing.Point(16, 87);
            this.rbKuralaGore.Name = "rbKuralaGore";
            this.rbKuralaGore.Size = new System.Drawing.Size(223, 18);
            this.rbKuralaGore.TabIndex = 77;
            this.rbKuralaGore.TabStop = false;
            this.rbKuralaGore.Text = "Seri, Aşağıdaki Kurallar İçin Geçerli Olsun";
            // 
            // rbTumFaturalarIcinMi
            // 
            this.rbTumFaturalarIcinMi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbTumFaturalarIcinMi.Location = new System.Drawing.Point(16, 46);
            this.rbTumFaturalarIcinMi.Name = "rbTumFaturalarIcinMi";
            this.rbTumFaturalarIcinMi.Size = new System.Drawing.Size(200, 18);
            this.rbTumFaturalarIcinMi.TabIndex = 82;
            this.rbTumFaturalarIcinMi.Text = "Seri, Tüm Belgeler İçin Geçerli Olsun";
            this.rbTumFaturalarIcinMi.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // gbKuralaGore
            // 
            this.gbKuralaGore.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbKuralaGore.BackColor = System.Drawing.Color.White;
            this.gbKuralaGore.Controls.Add(this.radLabel9);
            this.gbKuralaGore.Controls.Add(this.radLabel8);
            this.gbKuralaGore.Controls.Add(this.radLabel7);
            this.gbKuralaGore.Controls.Add(this.txtVknTckn);
            this.gbKuralaGore.Controls.Add(this.radLabel6);
            this.gbKuralaGore.Controls.Add(this.radLabel5);
            this.gbKuralaGore.Controls.Add(this.gvUrunTipi);
            this.gbKuralaGore.Controls.Add(this.gvUrunSenaryo);
            this.gbKuralaGore.Enabled = false;
            this.gbKuralaGore.HeaderText = "";
            this.gbKuralaGore.Location = new System.Drawing.Point(18, 114);
            this.gbKuralaGore.Name = "gbKuralaGore";
            this.gbKuralaGore.Size = new System.Drawing.Size(715, 556);
            this.gbKuralaGore.TabIndex = 83;
            // 
            // radLabel9
            // 
            this.radLabel9.Font = new System.Drawing.Font("Segoe UI", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.radLabel9.ForeColor = System.Drawing.Color.Red;
            this.radLabel9.Location = new System.Drawing.Point(363, 336);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(38, 19);
            this.radLabel9.TabIndex = 73;
            this.radLabel9.Text = "VEYA";
            // 
            // radLabel8
            // 
            this.radLabel8.Font = new System.Drawing.Font("Segoe UI", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.radLabel8.ForeColor = System.Drawing.Color.Red;
            this.radLabel8.Location = new System.Drawing.Point(363, 121);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(38, 19);
            this.radLabel8.TabIndex = 72;
            this.radLabel8.Text = "VEYA";
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(5, 428);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(100, 18);
            this.radLabel7.TabIndex = 71;
            this.radLabel7.Text = "Vkn/Tckn'ye Göre :";
            // 
            // txtVknTckn
            // 
            this.txtVknTckn.AcceptsReturn = true;
            this.txtVknTckn.AutoSize = false;
            this.txtVknTckn.Location = new System.Drawing.Point(137, 357);
            this.txtVknTckn.Multiline = true;
            this.txtVknTckn.Name = "txtVknTckn";
            this.txtVknTckn.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtVknTckn.Size = new System.Drawing.Size(498, 190);
            this.txtVknTckn.TabIndex = 70;
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(5, 211);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(97, 18);
            this.radLabel6.TabIndex = 69;
            this.radLabel6.Text = "Ürün Tipine Göre :";
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(5, 48);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(91, 18);
            this.radLabel5.TabIndex = 68;
            this.radLabel5.Text = "Senaryoya Göre :";
            // 
            // gvUrunTipi
            // 
            this.gvUrunTipi.AutoGenerateHierarchy = true;
            this.gvUrunTipi.AutoScroll = true;
            this.gvUrunTipi.BackColor = System.Drawing.Color.White;
            this.gvUrunTipi.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvUrunTipi.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.EnterMovesToNextRow;
            this.gvUrunTipi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvUrunTipi.ForeColor = System.Drawing.Color.Black;
            this.gvUrunTipi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvUrunTipi.Location = new System.Drawing.Point(137, 143);
            // 
            // 
            // 
            this.gvUrunTipi.MasterTemplate.AllowAddNewRow = false;
            this.gvUrunTipi.MasterTemplate.AllowCellContextMenu = false;
            this.gvUrunTipi.MasterTemplate.AllowDeleteRow = false;
            this.gvUrunTipi.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.gvUrunTipi.MasterTemplate.EnableGrouping = false;
            this.gvUrunTipi.MasterTemplate.MultiSelect = true;
            this.gvUrunTipi.MasterTemplate.ShowGroupedColumns = true;
            this.gvUrunTipi.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvUrunTipi.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvUrunTipi.Name = "gvUrunTipi";
            this.gvUrunTipi.ShowCellErrors = false;
            this.gvUrunTipi.ShowItemToolTips = false;
            this.gvUrunTipi.ShowRowErrors = false;
            this.gvUrunTipi.Size = new System.Drawing.Size(498, 189);
            this.gvUrunTipi.TabIndex = 67;
            this.gvUrunTipi.ThemeName = "ControlDefault";
            this.gvUrunTipi.UseCompatibleTextRendering = false;
            // 
            // gvUrunSenaryo
            // 
            this.gvUrunSenaryo.AutoGenerateHierarchy = true;
            this.gvUrunSenaryo.AutoScroll = true;
            this.gvUrunSenaryo.BackColor = System.Drawing.Color.White;
            this.gvUrunSenaryo.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvUrunSenaryo.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.EnterMovesToNextRow;
            this.gvUrunSenaryo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvUrunSenaryo.ForeColor = System.Drawing.Color.Black;
            this.gvUrunSenaryo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvUrunSenaryo.Location = new System.Drawing.Point(137, 8);
            // 
            // 
            // 
            this.gvUrunSenaryo.MasterTemplate.AllowAddNewRow = false;
            this.gvUrunSenaryo.MasterTemplate.AllowCellContextMenu = false;
            this.gvUrunSenaryo.MasterTemplate.AllowDeleteRow = false;
            this.gvUrunSenaryo.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.gvUrunSenaryo.MasterTemplate.EnableGrouping = false;
            this.gvUrunSenaryo.MasterTemplate.MultiSelect = true;
            this.gvUrunSenaryo.MasterTemplate.ShowGroupedColumns = true;
            this.gvUrunSenaryo.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvUrunSenaryo.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.gvUrunSenaryo.Name = "gvUrunSenaryo";
            this.gvUrunSenaryo.ShowCellErrors = false;
            this.gvUrunSenaryo.ShowItemToolTips = false;
            this.gvUrunSenaryo.ShowRowErrors = false;
            this.gvUrunSenaryo.Size = new System.Drawing.Size(498, 110);
            this.gvUrunSenaryo.TabIndex = 66;
            this.gvUrunSenaryo.ThemeName = "ControlDefault";
            this.gvUrunSenaryo.UseCompatibleTextRendering = false;
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new System.Drawing.Point(16, 17);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(226, 18);
            this.radLabel10.TabIndex = 84;
            this.radLabel10.Text = "Seri geçmişe dönük belgeler için kullanılsın :";
            // 
            // tsSeriGecmiseDonukFaturalarIcinKullanilsin
            // 
            this.tsSeriGecmiseDonukFaturalarIcinKullanilsin.Location = new System.Drawing.Point(267, 16);
            this.tsSeriGecmiseDonukFaturalarIcinKullanilsin.Name = "tsSeriGecmiseDonukFaturalarIcinKullanilsin";
            this.tsSeriGecmiseDonukFaturalarIcinKullanilsin.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsSeriGecmiseDonukFaturalarIcinKullanilsin.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsSeriGecmiseDonukFaturalarIcinKullanilsin.Size = new System.Drawing.Size(75, 23);
            this.tsSeriGecmiseDonukFaturalarIcinKullanilsin.TabIndex = 85;
            // 
            // txtGecmiseDonukGunSayisi
            // 
            this.txtGecmiseDonukGunSayisi.Location = new System.Drawing.Point(102, 10);
            this.txtGecmiseDonukGunSayisi.Name = "txtGecmiseDonukGunSayisi";
            this.txtGecmiseDonukGunSayisi.Size = new System.Drawing.Size(86, 20);
            this.txtGecmiseDonukGunSayisi.TabIndex = 86;
            // 
            // gbGunFarki
            // 
            this.gbGunFarki.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbGunFarki.BackColor = System.Drawing.Color.White;
            this.gbGunFarki.Controls.Add(this.radLabel15);
            this.gbGunFarki.Controls.Add(this.txtGecmiseDonukGunSayisi);
            this.gbGunFarki.Enabled = false;
            this.gbGunFarki.HeaderText = "";
            this.gbGunFarki.Location = new System.Drawing.Point(348, 5);
            this.gbGunFarki.Name = "gbGunFarki";
            this.gbGunFarki.Size = new System.Drawing.Size(218, 42);
            this.gbGunFarki.TabIndex = 87;
            // 
            // radLabel15
            // 
            this.radLabel15.Location = new System.Drawing.Point(19, 12);
            this.radLabel15.Name = "radLabel15";
            this.radLabel15.Size = new System.Drawing.Size(59, 18);
            this.radLabel15.TabIndex = 68;
            this.radLabel15.Text = "Gün Farkı :";
            // 
            // rbSeriTakibiErpdenAlinsin
            // 
            this.rbSeriTakibiErpdenAlinsin.Location = new System.Drawing.Point(16, 66);
            this.rbSeriTakibiErpdenAlinsin.Name = "rbSeriTakibiErpdenAlinsin";
            this.rbSeriTakibiErpdenAlinsin.Size = new System.Drawing.Size(273, 18);
            this.rbSeriTakibiErpdenAlinsin.TabIndex = 89;
            this.rbSeriTakibiErpdenAlinsin.TabStop = false;
            this.rbSeriTakibiErpdenAlinsin.Text = "Seri, Erpden Alınsın (Sayaç Konnektörden Alınacak)";
            // 
            // gbGecmiseDonuk
            // 
            this.gbGecmiseDonuk.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbGecmiseDonuk.BackColor = System.Drawing.Color.White;
            this.gbGecmiseDonuk.Controls.Add(this.gbGunFarki);
            this.gbGecmiseDonuk.Controls.Add(this.radLabel10);
            this.gbGecmiseDonuk.Controls.Add(this.tsSeriGecmiseDonukFaturalarIcinKullanilsin);
            this.gbGecmiseDonuk.HeaderText = "";
            this.gbGecmiseDonuk.Location = new System.Drawing.Point(18, 678);
            this.gbGecmiseDonuk.Name = "gbGecmiseDonuk";
            this.gbGecmiseDonuk.Size = new System.Drawing.Size(715, 52);
            this.gbGecmiseDonuk.TabIndex = 88;
            // 
            // frmUrunSeri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(749, 775);
            this.Controls.Add(this.btnUrunSeriEkle);
            this.Controls.Add(this.rbSeriTakibiErpdenAlinsin);
            this.Controls.Add(this.btnUrunSerisiniGuncelle);
            this.Controls.Add(this.gbGecmiseDonuk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtUrunOnEk);
            this.Controls.Add(this.drpUrunTipleri);
            this.Controls.Add(this.lblUrunSeciniz);
            this.Controls.Add(this.txtYil);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.rbKuralaGore);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.txtSayac);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.gbKuralaGore);
            this.Controls.Add(this.rbTumFaturalarIcinMi);
            this.Name = "frmUrunSeri";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.btnUrunSerisiniGuncelle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUrunSeriEkle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUrunOnEk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drpUrunTipleri)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUrunSeciniz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSayac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbKuralaGore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbTumFaturalarIcinMi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbKuralaGore)).EndInit();
            this.gbKuralaGore.ResumeLayout(false);
            this.gbKuralaGore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVknTckn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunTipi.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunTipi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunSenaryo.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunSenaryo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGecmiseDonukGunSayisi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGunFarki)).EndInit();
            this.gbGunFarki.ResumeLayout(false);
            this.gbGunFarki.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSeriTakibiErpdenAlinsin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGecmiseDonuk)).EndInit();
            this.gbGecmiseDonuk.ResumeLayout(false);
            this.gbGecmiseDonuk.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Telerik.WinControls.UI.RadButton btnUrunSerisiniGuncelle;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadTextBox txtUrunOnEk;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadTextBox txtYil;
        public Telerik.WinControls.UI.RadButton btnUrunSeriEkle;
        private Telerik.WinControls.UI.RadDropDownList drpUrunTipleri;
        private Telerik.WinControls.UI.RadLabel lblUrunSeciniz;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadTextBox txtSayac;
        private Telerik.WinControls.UI.RadRadioButton rbKuralaGore;
        private Telerik.WinControls.UI.RadRadioButton rbTumFaturalarIcinMi;
        private Telerik.WinControls.UI.RadGroupBox gbKuralaGore;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadGridView gvUrunTipi;
        private Telerik.WinControls.UI.RadGridView gvUrunSenaryo;
        private Telerik.WinControls.UI.RadTextBox txtVknTckn;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadLabel radLabel9;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadLabel radLabel10;
        private JCS.ToggleSwitch tsSeriGecmiseDonukFaturalarIcinKullanilsin;
        private Telerik.WinControls.UI.RadTextBox txtGecmiseDonukGunSayisi;
        private Telerik.WinControls.UI.RadGroupBox gbGunFarki;
        private Telerik.WinControls.UI.RadLabel radLabel15;
        private Telerik.WinControls.UI.RadRadioButton rbSeriTakibiErpdenAlinsin;
        private Telerik.WinControls.UI.RadGroupBox gbGecmiseDonuk;
    }
}
