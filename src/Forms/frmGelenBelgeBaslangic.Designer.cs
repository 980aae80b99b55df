namespace selveLin.Forms
{
    public partial class frmGelenBelgeBaslangic
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Selected start date for fetching documents.
        /// </summary>
        public System.DateTime belgeCekmeTarihi;
        /// <summary>
        /// Selected start document sequence number.
        /// </summary>
        public string belgeSiraNumarasi = "";
        /// <summary>
        /// Selected date type.
        /// </summary>
        public BelgeCekmeTarihiTipi tarihTipi;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pnlButton = new System.Windows.Forms.Panel();
            btnOk = new Telerik.WinControls.UI.RadButton();
            rsOk = new Telerik.WinControls.UI.RadSeparator();
            btnCancel = new Telerik.WinControls.UI.RadButton();
            gbFaturaCekmeTarihi = new Telerik.WinControls.UI.RadGroupBox();
            dtpFaturaCekmeTarihi = new Telerik.WinControls.UI.RadDateTimePicker();
            rbFaturaTarihineGore = new Telerik.WinControls.UI.RadRadioButton();
            rbGelisTarihineGore = new Telerik.WinControls.UI.RadRadioButton();
            rbBelgeSiraNumarasinaGore = new Telerik.WinControls.UI.RadRadioButton();
            rbTariheGore = new Telerik.WinControls.UI.RadRadioButton();
            txtBelgeSiraNumarasi = new Telerik.WinControls.UI.RadMaskedEditBox();
            pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnOk).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rsOk).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gbFaturaCekmeTarihi).BeginInit();
            gbFaturaCekmeTarihi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dtpFaturaCekmeTarihi).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rbFaturaTarihineGore).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rbGelisTarihineGore).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rbBelgeSiraNumarasinaGore).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rbTariheGore).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBelgeSiraNumarasi).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // pnlButton
            // 
            pnlButton.Controls.Add(btnOk);
            pnlButton.Controls.Add(rsOk);
            pnlButton.Controls.Add(btnCancel);
            pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlButton.Location = new System.Drawing.Point(0, 250);
            pnlButton.Name = "pnlButton";
            pnlButton.Size = new System.Drawing.Size(621, 30);
            pnlButton.TabIndex = 6;
            // 
            // btnOk
            // 
            btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            btnOk.Location = new System.Drawing.Point(426, 0);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(90, 30);
            btnOk.TabIndex = 1;
            btnOk.Text = "Tamam";
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // rsOk
            // 
            rsOk.Dock = System.Windows.Forms.DockStyle.Right;
            rsOk.Location = new System.Drawing.Point(516, 0);
            rsOk.Name = "rsOk";
            rsOk.Orientation = System.Windows.Forms.Orientation.Vertical;
            rsOk.Size = new System.Drawing.Size(15, 30);
            rsOk.TabIndex = 61;
            rsOk.Text = "radSeparator2";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            btnCancel.Location = new System.Drawing.Point(531, 0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(90, 30);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "İptal";
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // gbFaturaCekmeTarihi
            // 
            gbFaturaCekmeTarihi.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            gbFaturaCekmeTarihi.BackColor = System.Drawing.Color.White;
            gbFaturaCekmeTarihi.Controls.Add(dtpFaturaCekmeTarihi);
            gbFaturaCekmeTarihi.Controls.Add(rbFaturaTarihineGore);
            gbFaturaCekmeTarihi.Controls.Add(rbGelisTarihineGore);
            gbFaturaCekmeTarihi.Enabled = false;
            gbFaturaCekmeTarihi.HeaderText = "";
            gbFaturaCekmeTarihi.Location = new System.Drawing.Point(205, 90);
            gbFaturaCekmeTarihi.Name = "gbFaturaCekmeTarihi";
            gbFaturaCekmeTarihi.Size = new System.Drawing.Size(412, 68);
            gbFaturaCekmeTarihi.TabIndex = 53;
            // 
            // dtpFaturaCekmeTarihi
            // 
            dtpFaturaCekmeTarihi.Culture = new System.Globalization.CultureInfo("tr");
            dtpFaturaCekmeTarihi.CustomFormat = "dd-MM-yyyy HH:mm:ss";
            dtpFaturaCekmeTarihi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpFaturaCekmeTarihi.Location = new System.Drawing.Point(169, 21);
            dtpFaturaCekmeTarihi.Name = "dtpFaturaCekmeTarihi";
            dtpFaturaCekmeTarihi.Size = new System.Drawing.Size(235, 24);
            dtpFaturaCekmeTarihi.TabIndex = 94;
            dtpFaturaCekmeTarihi.TabStop = false;
            dtpFaturaCekmeTarihi.Value = new System.DateTime(0L);
            // 
            // rbFaturaTarihineGore
            // 
            rbFaturaTarihineGore.Location = new System.Drawing.Point(8, 36);
            rbFaturaTarihineGore.Name = "rbFaturaTarihineGore";
            rbFaturaTarihineGore.Size = new System.Drawing.Size(122, 18);
            rbFaturaTarihineGore.TabIndex = 40;
            rbFaturaTarihineGore.Text = "Fatura Tarihine Göre";
            // 
            // rbGelisTarihineGore
            // 
            rbGelisTarihineGore.Location = new System.Drawing.Point(8, 8);
            rbGelisTarihineGore.Name = "rbGelisTarihineGore";
            rbGelisTarihineGore.Size = new System.Drawing.Size(115, 18);
            rbGelisTarihineGore.TabIndex = 39;
            rbGelisTarihineGore.Text = "Geliş Tarihine Göre";
            // 
            // rbBelgeSiraNumarasinaGore
            // 
            rbBelgeSiraNumarasinaGore.Location = new System.Drawing.Point(16, 50);
            rbBelgeSiraNumarasinaGore.Name = "rbBelgeSiraNumarasinaGore";
            rbBelgeSiraNumarasinaGore.Size = new System.Drawing.Size(160, 18);
            rbBelgeSiraNumarasinaGore.TabIndex = 58;
            rbBelgeSiraNumarasinaGore.TabStop = false;
            rbBelgeSiraNumarasinaGore.Text = "Belge Sıra Numarasına Göre";
            // 
            // rbTariheGore
            // 
            rbTariheGore.Location = new System.Drawing.Point(16, 112);
            rbTariheGore.Name = "rbTariheGore";
            rbTariheGore.Size = new System.Drawing.Size(78, 18);
            rbTariheGore.TabIndex = 59;
            rbTariheGore.TabStop = false;
            rbTariheGore.Text = "Tarihe Göre";
            // 
            // txtBelgeSiraNumarasi
            // 
            txtBelgeSiraNumarasi.Enabled = false;
            txtBelgeSiraNumarasi.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            txtBelgeSiraNumarasi.Location = new System.Drawing.Point(205, 50);
            txtBelgeSiraNumarasi.MaskType = Telerik.WinControls.UI.MaskType.NumericMask;
            txtBelgeSiraNumarasi.Name = "txtBelgeSiraNumarasi";
            txtBelgeSiraNumarasi.Size = new System.Drawing.Size(235, 24);
            txtBelgeSiraNumarasi.TabIndex = 72;
            txtBelgeSiraNumarasi.TabStop = false;
            txtBelgeSiraNumarasi.Text = "0";
            txtBelgeSiraNumarasi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtBelgeSiraNumarasi.ThemeName = "ControlDefault";
            // 
            // frmGelenFaturaBaslangic
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(621, 280);
            Controls.Add(txtBelgeSiraNumarasi);
            Controls.Add(rbTariheGore);
            Controls.Add(rbBelgeSiraNumarasinaGore);
            Controls.Add(gbFaturaCekmeTarihi);
            Controls.Add(pnlButton);
            Name = "frmGelenFaturaBaslangic";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Gelen fatura başlangıç ayarları";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)btnOk).EndInit();
            ((System.ComponentModel.ISupportInitialize)rsOk).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbFaturaCekmeTarihi).EndInit();
            gbFaturaCekmeTarihi.ResumeLayout(false);
            gbFaturaCekmeTarihi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dtpFaturaCekmeTarihi).EndInit();
            ((System.ComponentModel.ISupportInitialize)rbFaturaTarihineGore).EndInit();
            ((System.ComponentModel.ISupportInitialize)rbGelisTarihineGore).EndInit();
            ((System.ComponentModel.ISupportInitialize)rbBelgeSiraNumarasinaGore).EndInit();
            ((System.ComponentModel.ISupportInitialize)rbTariheGore).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBelgeSiraNumarasi).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
