/*
 * Dialog that edits a traveller's identity, bank and intermediary-institution details through
 * public string fields shared with the caller. The caller fills the fields before showing the
 * form, the Load handler copies them into the controls and fills the drop-down lists, and the OK
 * handler checks the input, writes the values back into the same fields and closes the dialog with
 * OK. When the dialog closes with Cancel, the fields keep whatever the caller set.
 */
using selveLin.Classes;
using selveLin.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    public class frmYolcuBeraber : RadForm
    {
        /// <summary>
        /// The public string fields are both the form's input, read on Load, and its output,
        /// written only when OK passes validation.
        /// </summary>
        public string adi;
        public string soyadi;
        public string uyrukUlkeAdi;
        public string ulkeAdi;
        public string sehir;
        public string ilce;
        public string pasaportNumarasi;
        public string pasaportTarihi;
        public string hesapNumarasi;
        public string bankaSubesi;
        public string odemeNotu;
        public string bankaAdi;
        public string dovizCinsi;
        /// <summary>
        /// Holds the Id value of the chosen intermediary institution, not its display name.
        /// </summary>
        public string araciKurumVknTckn;
        private Panel pnlButton;
        public RadButton btnOk;
        public RadButton btnCancel;
        private RadGroupBox gbTuristBilgileri;
        private RadGroupBox gbTuristBankaBilgileri;
        private RadLabel radLabel8;
        private RadLabel radLabel7;
        private RadLabel radLabel6;
        private RadLabel radLabel5;
        private RadLabel radLabel4;
        private RadLabel radLabel3;
        private RadLabel radLabel1;
        private RadLabel radLabel2;
        private RadMaskedEditBox txtAdi;
        private RadMaskedEditBox txtSoyadi;
        private RadMaskedEditBox txtPasaportNumarasi;
        private RadMaskedEditBox txtIlce;
        private RadMaskedEditBox txtSehir;
        private RadMaskedEditBox txtBankaAdi;
        private RadMaskedEditBox txtOdemeNotu;
        private RadMaskedEditBox txtBankaSubesi;
        private RadMaskedEditBox txtHesapNumarasi;
        private RadLabel radLabel13;
        private RadLabel radLabel11;
        private RadLabel radLabel12;
        private RadLabel radLabel10;
        private RadLabel radLabel9;
        private RadDropDownList drpDovizCinsi;
        private RadDateTimePicker dtpPasaportTarihi;
        private RadDropDownList drpUlke;
        private RadDropDownList drpUyruk;
        private RadGroupBox gbAraciKurumBilgileri;
        private RadDropDownList drpAraciKurumlar;
        private RadLabel radLabel14;
        private IContainer components = null;

        public frmYolcuBeraber()
        {
            InitializeComponent();
            // CreateEvents subscribes the Load handler, so it must run before the form is shown.
            CreateEvents();
            ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
            // DropDownList style blocks free typing, so a selection can only be a list item, and
            // SelectedIndex stays -1 until the user picks one.
            drpUyruk.DropDownStyle = RadDropDownStyle.DropDownList;
            drpUlke.DropDownStyle = RadDropDownStyle.DropDownList;
            drpDovizCinsi.DropDownStyle = RadDropDownStyle.DropDownList;
            drpAraciKurumlar.DropDownStyle = RadDropDownStyle.DropDownList;
            gbTuristBilgileri.ThemeName = Ayarlar.SilverTheme;
            gbTuristBankaBilgileri.ThemeName = Ayarlar.SilverTheme;
            gbAraciKurumBilgileri.ThemeName = Ayarlar.SilverTheme;
        }
        private void CreateEvents()
        {
            btnOk.MouseMove += (s, e) => { btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.Cursor = Cursors.Hand; };
            Load += frmYolcuBeraber_Load;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Checks run in order and only the first failure is shown; because DialogResult is not
            // set on failure, the modal dialog stays open for correction. Surname and payment note
            // are not among the required fields.
            if (drpUyruk.SelectedIndex == -1)
            {
                MessageBox.Show("Uyruk bilgisini seçmelisiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (drpUlke.SelectedIndex == -1)
            {
                MessageBox.Show("Yaşadığı ülke bilgisini seçmelisiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (drpDovizCinsi.SelectedIndex == -1)
            {
                MessageBox.Show("Para birimini seçmelisiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (drpAraciKurumlar.SelectedIndex == -1)
            {
                MessageBox.Show("Aracı kurum bilgisini seçmelisiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (string.IsNullOrEmpty(txtAdi.Text) || string.IsNullOrEmpty(txtSehir.Text) || string.IsNullOrEmpty(txtIlce.Text) || string.IsNullOrEmpty(txtPasaportNumarasi.Text) || string.IsNullOrEmpty(dtpPasaportTarihi.Text) || string.IsNullOrEmpty(txtHesapNumarasi.Text) || string.IsNullOrEmpty(txtBankaSubesi.Text) || string.IsNullOrEmpty(txtBankaAdi.Text))
            {
                MessageBox.Show("Lütfen tüm alanları doldurunuz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                adi = txtAdi.Text;
                soyadi = txtSoyadi.Text;
                uyrukUlkeAdi = drpUyruk.Text;
                ulkeAdi = drpUlke.Text;
                sehir = txtSehir.Text;
                ilce = txtIlce.Text;
                pasaportNumarasi = txtPasaportNumarasi.Text;
                // The date is stored with the current culture's default format, and Load reads it
                // back with DateTime.Parse in the same culture.
                pasaportTarihi = dtpPasaportTarihi.Value.ToString();
                hesapNumarasi = txtHesapNumarasi.Text;
                bankaSubesi = txtBankaSubesi.Text;
                odemeNotu = txtOdemeNotu.Text != "" ? txtOdemeNotu.Text : "";
                bankaAdi = txtBankaAdi.Text;
                dovizCinsi = drpDovizCinsi.SelectedItem.ToString();
                // SelectedValue comes from the Id column bound in the Load handler.
                araciKurumVknTckn = drpAraciKurumlar.SelectedValue.ToString();
                // Setting DialogResult closes a form shown with ShowDialog and returns OK to the
                // caller.
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three stacked group boxes and a bottom button panel. The passport date picker
        /// uses a Turkish culture with a dd-MM-yyyy custom format and starts at DateTime(0). The
        /// Cancel button also carries DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            pnlButton = new Panel();
            btnOk = new RadButton();
            btnCancel = new RadButton();
            gbTuristBilgileri = new RadGroupBox();
            drpUlke = new RadDropDownList();
            drpUyruk = new RadDropDownList();
            dtpPasaportTarihi = new RadDateTimePicker();
            txtPasaportNumarasi = new RadMaskedEditBox();
            txtIlce = new RadMaskedEditBox();
            txtSehir = new RadMaskedEditBox();
            txtSoyadi = new RadMaskedEditBox();
            txtAdi = new RadMaskedEditBox();
            radLabel8 = new RadLabel();
            radLabel7 = new RadLabel();
            radLabel6 = new RadLabel();
            radLabel5 = new RadLabel();
            radLabel4 = new RadLabel();
            radLabel3 = new RadLabel();
            radLabel1 = new RadLabel();
            radLabel2 = new RadLabel();
            gbTuristBankaBilgileri = new RadGroupBox();
            drpDovizCinsi = new RadDropDownList();
            txtBankaAdi = new RadMaskedEditBox();
            txtOdemeNotu = new RadMaskedEditBox();
            txtBankaSubesi = new RadMaskedEditBox();
            txtHesapNumarasi = new RadMaskedEditBox();
            radLabel13 = new RadLabel();
            radLabel12 = new RadLabel();
            radLabel11 = new RadLabel();
            radLabel10 = new RadLabel();
            radLabel9 = new RadLabel();
            gbAraciKurumBilgileri = new RadGroupBox();
            drpAraciKurumlar = new RadDropDownList();
            radLabel14 = new RadLabel();
            pnlButton.SuspendLayout();
            ((ISupportInitialize)btnOk).BeginInit();
            ((ISupportInitialize)btnCancel).BeginInit();
            ((ISupportInitialize)gbTuristBilgileri).BeginInit();
            gbTuristBilgileri.SuspendLayout();
            ((ISupportInitialize)drpUlke).BeginInit();
            ((ISupportInitialize)drpUyruk).BeginInit();
            ((ISupportInitialize)dtpPasaportTarihi).BeginInit();
            ((ISupportInitialize)txtPasaportNumarasi).BeginInit();
            ((ISupportInitialize)txtIlce).BeginInit();
            ((ISupportInitialize)txtSehir).BeginInit();
            ((ISupportInitialize)txtSoyadi).BeginInit();
            ((ISupportInitialize)txtAdi).BeginInit();
            ((ISupportInitialize)radLabel8).BeginInit();
            ((ISupportInitialize)radLabel7).BeginInit();
            ((ISupportInitialize)radLabel6).BeginInit();
            ((ISupportInitialize)radLabel5).BeginInit();
            ((ISupportInitialize)radLabel4).BeginInit();
            ((ISupportInitialize)radLabel3).BeginInit();
            ((ISupportInitialize)radLabel1).BeginInit();
            ((ISupportInitialize)radLabel2).BeginInit();
            ((ISupportInitialize)gbTuristBankaBilgileri).BeginInit();
            gbTuristBankaBilgileri.SuspendLayout();
            ((ISupportInitialize)drpDovizCinsi).BeginInit();
            ((ISupportInitialize)txtBankaAdi).BeginInit();
            ((ISupportInitialize)txtOdemeNotu).BeginInit();
            ((ISupportInitialize)txtBankaSubesi).BeginInit();
            ((ISupportInitialize)txtHesapNumarasi).BeginInit();
            ((ISupportInitialize)radLabel13).BeginInit();
            ((ISupportInitialize)radLabel12).BeginInit();
            ((ISupportInitialize)radLabel11).BeginInit();
            ((ISupportInitialize)radLabel10).BeginInit();
            ((ISupportInitialize)radLabel9).BeginInit();
            ((ISupportInitialize)gbAraciKurumBilgileri).BeginInit();
            gbAraciKurumBilgileri.SuspendLayout();
            ((ISupportInitialize)drpAraciKurumlar).BeginInit();
            ((ISupportInitialize)radLabel14).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // pnlButton
            pnlButton.Controls.Add(btnOk);
            pnlButton.Controls.Add(btnCancel);
            pnlButton.Dock = DockStyle.Bottom;
            pnlButton.Location = new Point(0, 367);
            pnlButton.Name = "pnlButton";
            pnlButton.Size = new Size(814, 30);
            pnlButton.TabIndex = 6;
            // btnOk
            btnOk.Dock = DockStyle.Right;
            btnOk.Location = new Point(634, 0);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(90, 30);
            btnOk.TabIndex = 1;
            btnOk.Text = "Tamam";
            btnOk.Click += btnOk_Click;
            // btnCancel
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Dock = DockStyle.Right;
            btnCancel.Location = new Point(724, 0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(90, 30);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "İptal";
            btnCancel.Click += btnCancel_Click;
            // gbTuristBilgileri
            gbTuristBilgileri.AccessibleRole = AccessibleRole.Grouping;
            gbTuristBilgileri.Controls.Add(drpUlke);
            gbTuristBilgileri.Controls.Add(drpUyruk);
            gbTuristBilgileri.Controls.Add(dtpPasaportTarihi);
            gbTuristBilgileri.Controls.Add(txtPasaportNumarasi);
            gbTuristBilgileri.Controls.Add(txtIlce);
            gbTuristBilgileri.Controls.Add(txtSehir);
            gbTuristBilgileri.Controls.Add(txtSoyadi);
            gbTuristBilgileri.Controls.Add(txtAdi);
            gbTuristBilgileri.Controls.Add(radLabel8);
            gbTuristBilgileri.Controls.Add(radLabel7);
            gbTuristBilgileri.Controls.Add(radLabel6);
            gbTuristBilgileri.Controls.Add(radLabel5);
            gbTuristBilgileri.Controls.Add(radLabel4);
            gbTuristBilgileri.Controls.Add(radLabel3);
            gbTuristBilgileri.Controls.Add(radLabel1);
            gbTuristBilgileri.Controls.Add(radLabel2);
            gbTuristBilgileri.Font = new Font("Arial Narrow", 9F, FontStyle.Bold, GraphicsUnit.Point, 162);
            gbTuristBilgileri.ForeColor = Color.Black;
            gbTuristBilgileri.HeaderText = "Turist Bilgileri";
            gbTuristBilgileri.Location = new Point(12, 12);
            gbTuristBilgileri.Name = "gbTuristBilgileri";
            gbTuristBilgileri.Size = new Size(786, 154);
            gbTuristBilgileri.TabIndex = 7;
            gbTuristBilgileri.Text = "Turist Bilgileri";
            // drpUlke
            drpUlke.Location = new Point(114, 114);
            drpUlke.Name = "drpUlke";
            drpUlke.Size = new Size(235, 20);
            drpUlke.TabIndex = 96;
            drpUlke.Text = "Seçiniz";
            // drpUyruk
            drpUyruk.Location = new Point(114, 83);
            drpUyruk.Name = "drpUyruk";
            drpUyruk.Size = new Size(235, 20);
            drpUyruk.TabIndex = 95;
            drpUyruk.Text = "Seçiniz";
            // dtpPasaportTarihi
            dtpPasaportTarihi.Culture = new CultureInfo("tr");
            dtpPasaportTarihi.CustomFormat = "dd-MM-yyyy";
            dtpPasaportTarihi.Format = DateTimePickerFormat.Custom;
            dtpPasaportTarihi.Location = new Point(524, 114);
            dtpPasaportTarihi.Name = "dtpPasaportTarihi";
            dtpPasaportTarihi.Size = new Size(235, 20);
            dtpPasaportTarihi.TabIndex = 94;
            dtpPasaportTarihi.TabStop = false;
            dtpPasaportTarihi.Value = new DateTime(0L);
            // txtPasaportNumarasi
            txtPasaportNumarasi.Location = new Point(524, 83);
            txtPasaportNumarasi.Name = "txtPasaportNumarasi";
            txtPasaportNumarasi.Size = new Size(235, 20);
            txtPasaportNumarasi.TabIndex = 50;
            txtPasaportNumarasi.TabStop = false;
            // txtIlce
            txtIlce.Location = new Point(524, 53);
            txtIlce.Name = "txtIlce";
            txtIlce.Size = new Size(235, 20);
            txtIlce.TabIndex = 49;
            txtIlce.TabStop = false;
            // txtSehir
            txtSehir.Location = new Point(524, 25);
            txtSehir.Name = "txtSehir";
            txtSehir.Size = new Size(235, 20);
            txtSehir.TabIndex = 48;
            txtSehir.TabStop = false;
            // txtSoyadi
            txtSoyadi.Location = new Point(114, 54);
            txtSoyadi.Name = "txtSoyadi";
            txtSoyadi.Size = new Size(235, 20);
            txtSoyadi.TabIndex = 45;
            txtSoyadi.TabStop = false;
            // txtAdi
            txtAdi.Location = new Point(114, 25);
            txtAdi.Name = "txtAdi";
            txtAdi.Size = new Size(235, 20);
            txtAdi.TabIndex = 44;
            txtAdi.TabStop = false;
            // radLabel8
            radLabel8.Location = new Point(394, 118);
            radLabel8.Name = "radLabel8";
            radLabel8.Size = new Size(86, 18);
            radLabel8.TabIndex = 42;
            radLabel8.Text = "Pasaport Tarihi :";
            // radLabel7
            radLabel7.Location = new Point(394, 87);
            radLabel7.Name = "radLabel7";
            radLabel7.Size = new Size(106, 18);
            radLabel7.TabIndex = 42;
            radLabel7.Text = "Pasaport Numarası :";
            // radLabel6
            radLabel6.Location = new Point(394, 59);
            radLabel6.Name = "radLabel6";
            radLabel6.Size = new Size(73, 18);
            radLabel6.TabIndex = 42;
            radLabel6.Text = "Yaşadığı İlçe :";
            // radLabel5
            radLabel5.Location = new Point(394, 30);
            radLabel5.Name = "radLabel5";
            radLabel5.Size = new Size(81, 18);
            radLabel5.TabIndex = 43;
            radLabel5.Text = "Yaşadığı Şehir :";
            // radLabel4
            radLabel4.Location = new Point(16, 117);
            radLabel4.Name = "radLabel4";
            radLabel4.Size = new Size(78, 18);
            radLabel4.TabIndex = 42;
            radLabel4.Text = "Yaşadığı Ülke :";
            // radLabel3
            radLabel3.Location = new Point(16, 88);
            radLabel3.Name = "radLabel3";
            radLabel3.Size = new Size(48, 18);
            radLabel3.TabIndex = 42;
            radLabel3.Text = "Uyruğu :";
            // radLabel1
            radLabel1.Location = new Point(16, 58);
            radLabel1.Name = "radLabel1";
            radLabel1.Size = new Size(45, 18);
            radLabel1.TabIndex = 42;
            radLabel1.Text = "Soyadı :";
            // radLabel2
            radLabel2.Location = new Point(16, 30);
            radLabel2.Name = "radLabel2";
            radLabel2.Size = new Size(28, 18);
            radLabel2.TabIndex = 42;
            radLabel2.Text = "Adı :";
            // gbTuristBankaBilgileri
            gbTuristBankaBilgileri.AccessibleRole = AccessibleRole.Grouping;
            gbTuristBankaBilgileri.Controls.Add(drpDovizCinsi);
            gbTuristBankaBilgileri.Controls.Add(txtBankaAdi);
            gbTuristBankaBilgileri.Controls.Add(txtOdemeNotu);
            gbTuristBankaBilgileri.Controls.Add(txtBankaSubesi);
            gbTuristBankaBilgileri.Controls.Add(txtHesapNumarasi);
            gbTuristBankaBilgileri.Controls.Add(radLabel13);
            gbTuristBankaBilgileri.Controls.Add(radLabel12);
            gbTuristBankaBilgileri.Controls.Add(radLabel11);
            gbTuristBankaBilgileri.Controls.Add(radLabel10);
            gbTuristBankaBilgileri.Controls.Add(radLabel9);
            gbTuristBankaBilgileri.Font = new Font("Arial Narrow", 9F, FontStyle.Bold, GraphicsUnit.Point, 162);
            gbTuristBankaBilgileri.HeaderText = "Turist Banka Bilgileri";
            gbTuristBankaBilgileri.Location = new Point(12, 172);
            gbTuristBankaBilgileri.Name = "gbTuristBankaBilgileri";
            gbTuristBankaBilgileri.Size = new Size(786, 117);
            gbTuristBankaBilgileri.TabIndex = 8;
            gbTuristBankaBilgileri.Text = "Turist Banka Bilgileri";
            // drpDovizCinsi
            drpDovizCinsi.Location = new Point(524, 56);
            drpDovizCinsi.Name = "drpDovizCinsi";
            drpDovizCinsi.Size = new Size(235, 20);
            drpDovizCinsi.TabIndex = 65;
            drpDovizCinsi.Text = "Seçiniz";
            // txtBankaAdi
            txtBankaAdi.Location = new Point(524, 21);
            txtBankaAdi.Name = "txtBankaAdi";
            txtBankaAdi.Size = new Size(235, 20);
            txtBankaAdi.TabIndex = 64;
            txtBankaAdi.TabStop = false;
            // txtOdemeNotu
            txtOdemeNotu.Location = new Point(114, 80);
            txtOdemeNotu.Name = "txtOdemeNotu";
            txtOdemeNotu.Size = new Size(235, 20);
            txtOdemeNotu.TabIndex = 62;
            txtOdemeNotu.TabStop = false;
            // txtBankaSubesi
            txtBankaSubesi.Location = new Point(114, 50);
            txtBankaSubesi.Name = "txtBankaSubesi";
            txtBankaSubesi.Size = new Size(235, 20);
            txtBankaSubesi.TabIndex = 61;
            txtBankaSubesi.TabStop = false;
            // txtHesapNumarasi
            txtHesapNumarasi.Location = new Point(114, 21);
            txtHesapNumarasi.Name = "txtHesapNumarasi";
            txtHesapNumarasi.Size = new Size(235, 20);
            txtHesapNumarasi.TabIndex = 60;
            txtHesapNumarasi.TabStop = false;
            // radLabel13
            radLabel13.Location = new Point(394, 57);
            radLabel13.Name = "radLabel13";
            radLabel13.Size = new Size(66, 18);
            radLabel13.TabIndex = 54;
            radLabel13.Text = "Döviz Cinsi :";
            // radLabel12
            radLabel12.Location = new Point(394, 25);
            radLabel12.Name = "radLabel12";
            radLabel12.Size = new Size(62, 18);
            radLabel12.TabIndex = 59;
            radLabel12.Text = "Banka Adı :";
            // radLabel11
            radLabel11.Location = new Point(16, 83);
            radLabel11.Name = "radLabel11";
            radLabel11.Size = new Size(80, 18);
            radLabel11.TabIndex = 56;
            radLabel11.Text = "Ödeme Notu : ";
            // radLabel10
            radLabel10.Location = new Point(16, 53);
            radLabel10.Name = "radLabel10";
            radLabel10.Size = new Size(81, 18);
            radLabel10.TabIndex = 57;
            radLabel10.Text = "Banka Şubesi : ";
            // radLabel9
            radLabel9.Location = new Point(16, 24);
            radLabel9.Name = "radLabel9";
            radLabel9.Size = new Size(97, 18);
            radLabel9.TabIndex = 58;
            radLabel9.Text = "Hesap Numarası : ";
            // gbAraciKurumBilgileri
            gbAraciKurumBilgileri.AccessibleRole = AccessibleRole.Grouping;
            gbAraciKurumBilgileri.Controls.Add(drpAraciKurumlar);
            gbAraciKurumBilgileri.Controls.Add(radLabel14);
            gbAraciKurumBilgileri.Font = new Font("Arial Narrow", 9F, FontStyle.Bold, GraphicsUnit.Point, 162);
            gbAraciKurumBilgileri.HeaderText = "Aracı Kurum Bilgileri";
            gbAraciKurumBilgileri.Location = new Point(12, 295);
            gbAraciKurumBilgileri.Name = "gbAraciKurumBilgileri";
            gbAraciKurumBilgileri.Size = new Size(786, 55);
            gbAraciKurumBilgileri.TabIndex = 9;
            gbAraciKurumBilgileri.Text = "Aracı Kurum Bilgileri";
            // drpAraciKurumlar
            drpAraciKurumlar.Location = new Point(114, 22);
            drpAraciKurumlar.Name = "drpAraciKurumlar";
            drpAraciKurumlar.Size = new Size(235, 20);
            drpAraciKurumlar.TabIndex = 65;
            // radLabel14
            radLabel14.Location = new Point(15, 22);
            radLabel14.Name = "radLabel14";
            radLabel14.Size = new Size(73, 18);
            radLabel14.TabIndex = 54;
            radLabel14.Text = "Aracı Kurum :";
            // frmYolcuBeraber
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(814, 397);
            Controls.Add(gbAraciKurumBilgileri);
            Controls.Add(gbTuristBankaBilgileri);
            Controls.Add(gbTuristBilgileri);
            Controls.Add(pnlButton);
            Name = "frmYolcuBeraber";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Yolcu Beraber Fatura Bilgileri";
            ThemeName = "ControlDefault";
            pnlButton.ResumeLayout(false);
            ((ISupportInitialize)btnOk).EndInit();
            ((ISupportInitialize)btnCancel).EndInit();
            ((ISupportInitialize)gbTuristBilgileri).EndInit();
            gbTuristBilgileri.ResumeLayout(false);
            gbTuristBilgileri.PerformLayout();
            ((ISupportInitialize)drpUlke).EndInit();
            ((ISupportInitialize)drpUyruk).EndInit();
            ((ISupportInitialize)dtpPasaportTarihi).EndInit();
            ((ISupportInitialize)txtPasaportNumarasi).EndInit();
            ((ISupportInitialize)txtIlce).EndInit();
            ((ISupportInitialize)txtSehir).EndInit();
            ((ISupportInitialize)txtSoyadi).EndInit();
            ((ISupportInitialize)txtAdi).EndInit();
            ((ISupportInitialize)radLabel8).EndInit();
            ((ISupportInitialize)radLabel7).EndInit();
            ((ISupportInitialize)radLabel6).EndInit();
            ((ISupportInitialize)radLabel5).EndInit();
            ((ISupportInitialize)radLabel4).EndInit();
            ((ISupportInitialize)radLabel3).EndInit();
            ((ISupportInitialize)radLabel1).EndInit();
            ((ISupportInitialize)radLabel2).EndInit();
            ((ISupportInitialize)gbTuristBankaBilgileri).EndInit();
            gbTuristBankaBilgileri.ResumeLayout(false);
            gbTuristBankaBilgileri.PerformLayout();
            ((ISupportInitialize)drpDovizCinsi).EndInit();
            ((ISupportInitialize)txtBankaAdi).EndInit();
            ((ISupportInitialize)txtOdemeNotu).EndInit();
            ((ISupportInitialize)txtBankaSubesi).EndInit();
            ((ISupportInitialize)txtHesapNumarasi).EndInit();
            ((ISupportInitialize)radLabel13).EndInit();
            ((ISupportInitialize)radLabel12).EndInit();
            ((ISupportInitialize)radLabel11).EndInit();
            ((ISupportInitialize)radLabel10).EndInit();
            ((ISupportInitialize)radLabel9).EndInit();
            ((ISupportInitialize)gbAraciKurumBilgileri).EndInit();
            gbAraciKurumBilgileri.ResumeLayout(false);
            gbAraciKurumBilgileri.PerformLayout();
            ((ISupportInitialize)drpAraciKurumlar).EndInit();
            ((ISupportInitialize)radLabel14).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }

        private void frmYolcuBeraber_Load(object s, EventArgs e)
        {
            // Both the nationality and the country-of-residence lists get the same country names,
            // so a selection is later matched by name.
            foreach (Ulke uy in GenelMethodlar.ulkeListesi)
            {
                drpUyruk.Items.Add(uy.adi);
            }
            foreach (Ulke ulk in GenelMethodlar.ulkeListesi)
            {
                drpUlke.Items.Add(ulk.adi);
            }
            // Display and value members are set before DataSource so the binding uses the name and
            // Id columns of the projected rows.
            drpAraciKurumlar.DisplayMember = "name";
            drpAraciKurumlar.ValueMember = "Id";
            drpAraciKurumlar.DataSource = GenisletilebilirMethodlar.CopyToDataTable(GenelMethodlar.araciKurumlar.Select(x => new { Id = x.Id, name = x.name }));
            // When no institution was passed in, a fixed default value is selected instead.
            drpAraciKurumlar.SelectedValue = string.IsNullOrEmpty(araciKurumVknTckn) ? "3810044287" : araciKurumVknTckn;
            txtAdi.Text = adi;
            txtSoyadi.Text = soyadi;
            // FindStringExact returns -1 when the stored name is missing or not in the list, which
            // leaves the list unselected and makes OK ask for a choice.
            drpUyruk.SelectedIndex = drpUyruk.FindStringExact(uyrukUlkeAdi);
            drpUlke.SelectedIndex = drpUlke.FindStringExact(ulkeAdi);
            txtSehir.Text = sehir;
            txtIlce.Text = ilce;
            txtPasaportNumarasi.Text = pasaportNumarasi;
            // An empty date falls back to DateTime.MinValue; a non-empty string that the current
            // culture cannot parse makes DateTime.Parse throw.
            dtpPasaportTarihi.Value = !string.IsNullOrEmpty(pasaportTarihi) ? DateTime.Parse(pasaportTarihi) : DateTime.MinValue;
            txtHesapNumarasi.Text = hesapNumarasi;
            txtBankaSubesi.Text = bankaSubesi;
            txtOdemeNotu.Text = odemeNotu;
            txtBankaAdi.Text = bankaAdi;
            Entities db = new Entities(Ayarlar.EntityConnectionString("", false));
            drpDovizCinsi.DisplayMember = "Doviz_Adi";
            drpDovizCinsi.ValueMember = "Doviz_Kodu";
            // Only the currency codes of the logged-in user's firm are offered.
            drpDovizCinsi.DataSource = GenisletilebilirMethodlar.CopyToDataTable(db.ef_Firma_Doviz_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).Select(x => new { Doviz_Kodu = x.Doviz_Kodu, Doviz_Adi = x.Doviz_Adi }));
            // The stored currency is matched against the Doviz_Kodu values bound as ValueMember.
            drpDovizCinsi.SelectedValue = dovizCinsi;
        }
    }
}
