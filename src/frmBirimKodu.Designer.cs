namespace selveLin
{
    partial class frmBirimKodu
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
            this.btnBirimKodunuGuncelle = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnBirimKoduEkle = new Telerik.WinControls.UI.RadButton();
            this.radSeparator2 = new Telerik.WinControls.UI.RadSeparator();
            this.radSeparator1 = new Telerik.WinControls.UI.RadSeparator();
            this.txtBirimAdi = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.txtBirimKodu = new Telerik.WinControls.UI.RadTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnBirimKodunuGuncelle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBirimKoduEkle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBirimAdi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBirimKodu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBirimKodunuGuncelle
            // 
            this.btnBirimKodunuGuncelle.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnBirimKodunuGuncelle.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnBirimKodunuGuncelle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnBirimKodunuGuncelle.ForeColor = System.Drawing.Color.White;
            this.btnBirimKodunuGuncelle.Location = new System.Drawing.Point(180, 0);
            this.btnBirimKodunuGuncelle.Name = "btnBirimKodunuGuncelle";
            this.btnBirimKodunuGuncelle.Size = new System.Drawing.Size(90, 24);
            this.btnBirimKodunuGuncelle.TabIndex = 1;
            this.btnBirimKodunuGuncelle.Text = "Güncelle";
            this.btnBirimKodunuGuncelle.Click += new System.EventHandler(this.btnBirimKodunuGuncelle_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(275, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "İptal";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnBirimKoduEkle);
            this.pnlButton.Controls.Add(this.radSeparator2);
            this.pnlButton.Controls.Add(this.btnBirimKodunuGuncelle);
            this.pnlButton.Controls.Add(this.radSeparator1);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 34);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(365, 24);
            this.pnlButton.TabIndex = 8;
            // 
            // btnBirimKoduEkle
            // 
            this.btnBirimKoduEkle.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnBirimKoduEkle.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnBirimKoduEkle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnBirimKoduEkle.ForeColor = System.Drawing.Color.White;
            this.btnBirimKoduEkle.Location = new System.Drawing.Point(85, 0);
            this.btnBirimKoduEkle.Name = "btnBirimKoduEkle";
            this.btnBirimKoduEkle.Size = new System.Drawing.Size(90, 24);
            this.btnBirimKoduEkle.TabIndex = 3;
            this.btnBirimKoduEkle.Text = "Ekle";
            this.btnBirimKoduEkle.Click += new System.EventHandler(this.btnBirimKoduEkle_Click);
            // 
            // radSeparator2
            // 
            this.radSeparator2.Dock = System.Windows.Forms.DockStyle.Right;
            this.radSeparator2.Location = new System.Drawing.Point(175, 0);
            this.radSeparator2.Name = "radSeparator2";
            this.radSeparator2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.radSeparator2.Size = new System.Drawing.Size(5, 24);
            this.radSeparator2.TabIndex = 56;
            this.radSeparator2.Text = "radSeparator2";
            this.radSeparator2.Visible = false;
            // 
            // radSeparator1
            // 
            this.radSeparator1.Dock = System.Windows.Forms.DockStyle.Right;
            this.radSeparator1.Location = new System.Drawing.Point(270, 0);
            this.radSeparator1.Name = "radSeparator1";
            this.radSeparator1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.radSeparator1.Size = new System.Drawing.Size(5, 24);
            this.radSeparator1.TabIndex = 55;
            this.radSeparator1.Text = "radSeparator1";
            // 
            // txtBirimAdi
            // 
            this.txtBirimAdi.Location = new System.Drawing.Point(74, 4);
            this.txtBirimAdi.Name = "txtBirimAdi";
            this.txtBirimAdi.Size = new System.Drawing.Size(100, 24);
            this.txtBirimAdi.TabIndex = 9;
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(0, 6);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(52, 18);
            this.radLabel1.TabIndex = 10;
            this.radLabel1.Text = "Birim Adi";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(176, 6);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(61, 18);
            this.radLabel2.TabIndex = 12;
            this.radLabel2.Text = "Birim Kodu";
            // 
            // txtBirimKodu
            // 
            this.txtBirimKodu.Location = new System.Drawing.Point(259, 4);
            this.txtBirimKodu.Name = "txtBirimKodu";
            this.txtBirimKodu.Size = new System.Drawing.Size(106, 24);
            this.txtBirimKodu.TabIndex = 11;
            // 
            // frmBirimKodu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 58);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.txtBirimKodu);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.txtBirimAdi);
            this.Controls.Add(this.pnlButton);
            this.Name = "frmBirimKodu";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.btnBirimKodunuGuncelle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnBirimKoduEkle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBirimAdi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBirimKodu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Telerik.WinControls.UI.RadButton btnBirimKodunuGuncelle;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private Telerik.WinControls.UI.RadTextBox txtBirimAdi;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadTextBox txtBirimKodu;
        public Telerik.WinControls.UI.RadButton btnBirimKoduEkle;
        private Telerik.WinControls.UI.RadSeparator radSeparator2;
        private Telerik.WinControls.UI.RadSeparator radSeparator1;
    }
}
