namespace selveLin.eDefter
{
    partial class frmEdefterFile
    {
        /// <summary>
        /// Gerekli tasarımcı değişkeni.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Kullanılan tüm kaynakları temizleyin.
        /// </summary>
        /// <param name="disposing">yönetilen kaynaklar dispose edilmeliyse doğru; aksi halde yanlış.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Tasarımcısı üretimi kodu

        /// <summary>
        /// Tasarımcı desteği için gerekli metot - bu metodun 
        /// içeriğini kod düzenleyici ile değiştirmeyin.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEdefterFile));
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn11 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.pnlInfo = new Telerik.WinControls.UI.RadPanel();
            this.txtDokumanAciklamasi = new Telerik.WinControls.UI.RadTextBox();
            this.btnDefterFileKalanMB = new Telerik.WinControls.UI.RadButton();
            this.btnDefterHatalariniGoster = new Telerik.WinControls.UI.RadButton();
            this.btnDefterGonder = new Telerik.WinControls.UI.RadButton();
            this.btnDosyaSec = new Telerik.WinControls.UI.RadButton();
            this.radLabel52 = new Telerik.WinControls.UI.RadLabel();
            this.btnCsv = new Telerik.WinControls.UI.RadButton();
            this.lblDebitTotal = new Telerik.WinControls.UI.RadLabel();
            this.lblCreditTotal = new Telerik.WinControls.UI.RadLabel();
            this.rsRefresh = new Telerik.WinControls.UI.RadSeparator();
            this.btnExcel = new Telerik.WinControls.UI.RadButton();
            this.gbDosyaSec = new Telerik.WinControls.UI.RadGroupBox();
            this.txtFileName = new Telerik.WinControls.UI.RadTextBox();
            this.lblSatirSayisi = new Telerik.WinControls.UI.RadLabel();
            this.gvListe = new selveLin.Classes.GenisletilebilirRadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInfo)).BeginInit();
            this.pnlInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDokumanAciklamasi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefterFileKalanMB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefterHatalariniGoster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefterGonder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDosyaSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel52)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCsv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDebitTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCreditTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rsRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDosyaSec)).BeginInit();
            this.gbDosyaSec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSatirSayisi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.txtDokumanAciklamasi);
            this.pnlInfo.Controls.Add(this.btnDefterFileKalanMB);
            this.pnlInfo.Controls.Add(this.btnDefterHatalariniGoster);
            this.pnlInfo.Controls.Add(this.btnDefterGonder);
            this.pnlInfo.Controls.Add(this.btnDosyaSec);
            this.pnlInfo.Controls.Add(this.radLabel52);
            this.pnlInfo.Controls.Add(this.btnCsv);
            this.pnlInfo.Controls.Add(this.lblDebitTotal);
            this.pnlInfo.Controls.Add(this.lblCreditTotal);
            this.pnlInfo.Controls.Add(this.rsRefresh);
            this.pnlInfo.Controls.Add(this.btnExcel);
            this.pnlInfo.Controls.Add(this.gbDosyaSec);
            this.pnlInfo.Controls.Add(this.lblSatirSayisi);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(1060, 85);
            this.pnlInfo.TabIndex = 0;
            this.pnlInfo.TabStop = false;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlInfo.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlInfo.GetChildAt(0).GetChildAt(0))).NumberOfColors = 1;
            // 
            // txtDokumanAciklamasi
            // 
            this.txtDokumanAciklamasi.AutoSize = false;
            this.txtDokumanAciklamasi.Location = new System.Drawing.Point(535, 49);
            this.txtDokumanAciklamasi.Name = "txtDokumanAciklamasi";
            this.txtDokumanAciklamasi.NullText = "Doküman Açıklaması";
            this.txtDokumanAciklamasi.Size = new System.Drawing.Size(513, 27);
            this.txtDokumanAciklamasi.TabIndex = 121;
            // 
            // btnDefterFileKalanMB
            // 
            this.btnDefterFileKalanMB.Font = new System.Drawing.Font("Tahoma", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnDefterFileKalanMB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnDefterFileKalanMB.Location = new System.Drawing.Point(858, 12);
            this.btnDefterFileKalanMB.Name = "btnDefterFileKalanMB";
            this.btnDefterFileKalanMB.Size = new System.Drawing.Size(190, 23);
            this.btnDefterFileKalanMB.TabIndex = 120;
            this.btnDefterFileKalanMB.TabStop = false;
            this.btnDefterFileKalanMB.Text = "DefterFileKalanMB";
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.btnDefterFileKalanMB.GetChildAt(0).GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.btnDefterFileKalanMB.GetChildAt(0).GetChildAt(0).GetChildAt(0))).NumberOfColors = 1;
            // 
            // btnDefterHatalariniGoster
            // 
            this.btnDefterHatalariniGoster.ButtonElement.ForeColor = System.Drawing.Color.Red;
            this.btnDefterHatalariniGoster.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnDefterHatalariniGoster.EnableAnimations = true;
            this.btnDefterHatalariniGoster.Font = new System.Drawing.Font("Tahoma", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnDefterHatalariniGoster.ForeColor = System.Drawing.Color.Red;
            this.btnDefterHatalariniGoster.Location = new System.Drawing.Point(242, 12);
            this.btnDefterHatalariniGoster.Name = "btnDefterHatalariniGoster";
            this.btnDefterHatalariniGoster.Size = new System.Drawing.Size(73, 25);
            this.btnDefterHatalariniGoster.TabIndex = 119;
            this.btnDefterHatalariniGoster.TabStop = false;
            this.btnDefterHatalariniGoster.Text = "GÖSTER";
            this.btnDefterHatalariniGoster.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDefterHatalariniGoster.ThemeName = "Fluent";
            this.btnDefterHatalariniGoster.Visible = false;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.btnDefterHatalariniGoster.GetChildAt(0).GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.btnDefterHatalariniGoster.GetChildAt(0).GetChildAt(0).GetChildAt(0))).NumberOfColors = 1;
            // 
            // btnDefterGonder
            // 
            this.btnDefterGonder.ButtonElement.ForeColor = System.Drawing.Color.Black;
            this.btnDefterGonder.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnDefterGonder.EnableAnimations = true;
            this.btnDefterGonder.Font = new System.Drawing.Font("Tahoma", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnDefterGonder.ForeColor = System.Drawing.Color.Black;
            this.btnDefterGonder.Location = new System.Drawing.Point(242, 12);
            this.btnDefterGonder.Name = "btnDefterGonder";
            this.btnDefterGonder.Size = new System.Drawing.Size(73, 25);
            this.btnDefterGonder.TabIndex = 118;
            this.btnDefterGonder.TabStop = false;
            this.btnDefterGonder.Text = "GÖNDER";
            this.btnDefterGonder.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDefterGonder.ThemeName = "Fluent";
            this.btnDefterGonder.Visible = false;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.btnDefterGonder.GetChildAt(0).GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.btnDefterGonder.GetChildAt(0).GetChildAt(0).GetChildAt(0))).NumberOfColors = 1;
            // 
            // btnDosyaSec
            // 
            this.btnDosyaSec.ButtonElement.ForeColor = System.Drawing.Color.Black;
            this.btnDosyaSec.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnDosyaSec.EnableAnimations = true;
            this.btnDosyaSec.Font = new System.Drawing.Font("Tahoma", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnDosyaSec.ForeColor = System.Drawing.Color.Black;
            this.btnDosyaSec.Location = new System.Drawing.Point(167, 12);
            this.btnDosyaSec.Name = "btnDosyaSec";
            this.btnDosyaSec.Size = new System.Drawing.Size(73, 25);
            this.btnDosyaSec.TabIndex = 2;
            this.btnDosyaSec.TabStop = false;
            this.btnDosyaSec.Text = "SEÇ";
            this.btnDosyaSec.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDosyaSec.ThemeName = "Fluent";
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.btnDosyaSec.GetChildAt(0).GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.btnDosyaSec.GetChildAt(0).GetChildAt(0).GetChildAt(0))).NumberOfColors = 1;
            // 
            // radLabel52
            // 
            this.radLabel52.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Bold);
            this.radLabel52.ForeColor = System.Drawing.Color.Black;
            this.radLabel52.Location = new System.Drawing.Point(534, 15);
            this.radLabel52.Name = "radLabel52";
            this.radLabel52.Size = new System.Drawing.Size(161, 19);
            this.radLabel52.TabIndex = 0;
            this.radLabel52.Text = "Lütfen bir Dosya Seçiniz";
            // 
            // btnCsv
            // 
            this.btnCsv.ButtonElement.ForeColor = System.Drawing.Color.Black;
            this.btnCsv.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnCsv.EnableAnimations = true;
            this.btnCsv.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnCsv.ForeColor = System.Drawing.Color.Black;
            this.btnCsv.Location = new System.Drawing.Point(316, 12);
            this.btnCsv.Name = "btnCsv";
            this.btnCsv.Size = new System.Drawing.Size(73, 25);
            this.btnCsv.TabIndex = 3;
            this.btnCsv.TabStop = false;
            this.btnCsv.Text = "CSV";
            this.btnCsv.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCsv.ThemeName = "Fluent";
            this.btnCsv.Click += new System.EventHandler(this.btnCsv_Click);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.btnCsv.GetChildAt(0).GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.btnCsv.GetChildAt(0).GetChildAt(0).GetChildAt(0))).NumberOfColors = 1;
            // 
            // lblDebitTotal
            // 
            this.lblDebitTotal.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblDebitTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDebitTotal.Location = new System.Drawing.Point(415, 54);
            this.lblDebitTotal.Name = "lblDebitTotal";
            this.lblDebitTotal.Size = new System.Drawing.Size(110, 19);
            this.lblDebitTotal.TabIndex = 0;
            this.lblDebitTotal.Text = "Listelenecek kayıt yok";
            // 
            // lblCreditTotal
            // 
            this.lblCreditTotal.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblCreditTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCreditTotal.Location = new System.Drawing.Point(415, 39);
            this.lblCreditTotal.Name = "lblCreditTotal";
            this.lblCreditTotal.Size = new System.Drawing.Size(109, 19);
            this.lblCreditTotal.TabIndex = 0;
            this.lblCreditTotal.Text = "Listelenecek kayıt yok";
            // 
            // rsRefresh
            // 
            this.rsRefresh.Location = new System.Drawing.Point(0, 84);
            this.rsRefresh.Name = "rsRefresh";
            this.rsRefresh.SeparatorElement.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.rsRefresh.SeparatorElement.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            this.rsRefresh.SeparatorElement.BackColor3 = System.Drawing.SystemColors.ControlDarkDark;
            this.rsRefresh.SeparatorElement.BackColor4 = System.Drawing.SystemColors.ControlDarkDark;
            this.rsRefresh.Size = new System.Drawing.Size(1060, 1);
            this.rsRefresh.TabIndex = 6;
            this.rsRefresh.TabStop = false;
            // 
            // btnExcel
            // 
            this.btnExcel.ButtonElement.ForeColor = System.Drawing.Color.Black;
            this.btnExcel.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnExcel.EnableAnimations = true;
            this.btnExcel.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnExcel.ForeColor = System.Drawing.Color.Black;
            this.btnExcel.Location = new System.Drawing.Point(317, 55);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(73, 25);
            this.btnExcel.TabIndex = 7;
            this.btnExcel.TabStop = false;
            this.btnExcel.Text = "EXCEL";
            this.btnExcel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExcel.ThemeName = "Fluent";
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.btnExcel.GetChildAt(0).GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.btnExcel.GetChildAt(0).GetChildAt(0).GetChildAt(0))).NumberOfColors = 1;
            // 
            // gbDosyaSec
            // 
            this.gbDosyaSec.Controls.Add(this.txtFileName);
            this.gbDosyaSec.HeaderAlignment = Telerik.WinControls.UI.HeaderAlignment.Far;
            this.gbDosyaSec.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.gbDosyaSec.HeaderText = "Seçilen Dosya :";
            this.gbDosyaSec.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.gbDosyaSec.Location = new System.Drawing.Point(10, -1);
            this.gbDosyaSec.Name = "gbDosyaSec";
            this.gbDosyaSec.Size = new System.Drawing.Size(150, 62);
            this.gbDosyaSec.TabIndex = 24;
            this.gbDosyaSec.Text = "Seçilen Dosya";
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.gbDosyaSec.GetChildAt(0).GetChildAt(0).GetChildAt(0).GetChildAt(1).GetChildAt(0))).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(229)))), ((int)(((byte)(241)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.gbDosyaSec.GetChildAt(0).GetChildAt(0).GetChildAt(0).GetChildAt(1).GetChildAt(0))).NumberOfColors = 1;
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(7, 28);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(140, 20);
            this.txtFileName.TabIndex = 0;
            this.txtFileName.TabStop = false;
            // 
            // lblSatirSayisi
            // 
            this.lblSatirSayisi.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSatirSayisi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSatirSayisi.Location = new System.Drawing.Point(946, 62);
            this.lblSatirSayisi.Name = "lblSatirSayisi";
            this.lblSatirSayisi.Size = new System.Drawing.Size(102, 19);
            this.lblSatirSayisi.TabIndex = 7;
            this.lblSatirSayisi.Text = "Listelenecek kayıt yok";
            // 
            // gvListe
            // 
            this.gvListe.EnableAlternatingRowColor = true;
            this.gvListe.Location = new System.Drawing.Point(-1, 99);
            this.gvListe.MasterTemplate.AllowAddNewRow = false;
            this.gvListe.MasterTemplate.AllowDeleteRow = false;
            this.gvListe.MasterTemplate.AllowEditRow = false;
            this.gvListe.MasterTemplate.AllowRowResize = false;
            this.gvListe.MasterTemplate.EnableGrouping = false;
            gridViewTextBoxColumn1.HeaderText = "SIRA_NO";
            gridViewTextBoxColumn1.Name = "column0";
            gridViewTextBoxColumn2.HeaderText = "TALİMAT_NO";
            gridViewTextBoxColumn2.Name = "column1";
            gridViewTextBoxColumn3.HeaderText = "PARA BİRİMİ";
            gridViewTextBoxColumn3.Name = "column8";
            gridViewTextBoxColumn4.HeaderText = "UNVAN";
            gridViewTextBoxColumn4.Name = "column2";
            gridViewTextBoxColumn5.HeaderText = "TİP";
            gridViewTextBoxColumn5.Name = "column3";
            gridViewTextBoxColumn6.HeaderText = "VD/TC KİMLİK";
            gridViewTextBoxColumn6.Name = "column4";
            gridViewTextBoxColumn7.HeaderText = "BANKA";
            gridViewTextBoxColumn7.Name = "column5";
            gridViewTextBoxColumn8.HeaderText = "HESAP NO";
            gridViewTextBoxColumn8.Name = "column6";
            gridViewTextBoxColumn9.HeaderText = "IBAN";
            gridViewTextBoxColumn9.Name = "column7";
            gridViewTextBoxColumn10.HeaderText = "AÇIKLAMA";
            gridViewTextBoxColumn10.Name = "column9";
            gridViewTextBoxColumn11.DataType = typeof(decimal);
            gridViewTextBoxColumn11.FormatString = "{0:#,##0.00}";
            gridViewTextBoxColumn11.HeaderText = "TUTAR";
            gridViewTextBoxColumn11.Name = "column10";
            this.gvListe.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.gvListe.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.gvListe.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.gvListe.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.gvListe.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.gvListe.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.gvListe.MasterTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.gvListe.MasterTemplate.Columns.Add(gridViewTextBoxColumn8);
            this.gvListe.MasterTemplate.Columns.Add(gridViewTextBoxColumn9);
            this.gvListe.MasterTemplate.Columns.Add(gridViewTextBoxColumn10);
            this.gvListe.MasterTemplate.Columns.Add(gridViewTextBoxColumn11);
            this.gvListe.MasterTemplate.ShowFilteringRow = false;
            this.gvListe.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvListe.Name = "gvListe";
            this.gvListe.RootElement.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.gvListe.ShowGroupPanel = false;
            this.gvListe.Size = new System.Drawing.Size(1060, 528);
            this.gvListe.TabIndex = 0;
            // 
            // frmEdefterFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.ClientSize = new System.Drawing.Size(1060, 627);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.pnlInfo);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = global::selveLin.Properties.Resources.eDefter;
            this.MinimumSize = new System.Drawing.Size(1060, 627);
            this.Name = "frmEdefterFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = resources.GetString("$this.Text");
            ((System.ComponentModel.ISupportInitialize)(this.pnlInfo)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDokumanAciklamasi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefterFileKalanMB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefterHatalariniGoster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefterGonder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDosyaSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel52)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCsv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDebitTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCreditTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rsRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDosyaSec)).EndInit();
            this.gbDosyaSec.ResumeLayout(false);
            this.gbDosyaSec.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSatirSayisi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadPanel pnlInfo;
        private selveLin.Classes.GenisletilebilirRadGridView gvListe;
        private Telerik.WinControls.UI.RadLabel lblSatirSayisi;
        private Telerik.WinControls.UI.RadLabel lblCreditTotal;
        private Telerik.WinControls.UI.RadLabel lblDebitTotal;
        private Telerik.WinControls.UI.RadButton btnExcel;
        public Telerik.WinControls.UI.RadTextBox txtDokumanAciklamasi;
        private Telerik.WinControls.UI.RadLabel radLabel52;
        private Telerik.WinControls.UI.RadButton btnCsv;
        private Telerik.WinControls.UI.RadSeparator rsRefresh;
        private Telerik.WinControls.UI.RadGroupBox gbDosyaSec;
        private Telerik.WinControls.UI.RadTextBox txtFileName;
        private Telerik.WinControls.UI.RadButton btnDefterHatalariniGoster;
        private Telerik.WinControls.UI.RadButton btnDefterGonder;
        private Telerik.WinControls.UI.RadButton btnDosyaSec;
        private Telerik.WinControls.UI.RadButton btnDefterFileKalanMB;
    }
}
