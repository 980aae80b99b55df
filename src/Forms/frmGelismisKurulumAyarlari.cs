/*
 * Edits the wizard's advanced connection settings: the ERP connection type and its details, a
 * separate connector database server, and the LTS web service user. Fields that the caller sets
 * after construction are copied into the boxes on Load. On OK they are read back, and a blank box
 * becomes null. The labels and boxes are created in code and placed row by row inside three group
 * boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    /// <summary>
    /// Advanced settings of the setup wizard: ERP connection kind and its details, a separate
    /// connector database server and the LTS web service user. The wizard fills the public fields
    /// before ShowDialog and reads them back after OK; an empty box gives null.
    /// </summary>
    public class frmGelismisKurulumAyarlari : RadForm
    {
        /// <summary>
        /// SqlConnection is the type shown when the caller sets no other value.
        /// </summary>
        public BaglantiTipleri erpBaglantiTipi = BaglantiTipleri.SqlConnection;
        public string erpDsnDriver = null;
        public string erpTarihFormati = null;
        public string erpVeritabaniSunucuAdresi = null;
        public string erpVeritabaniPortNumarasi = null;
        public string erpVeritabaniKullaniciAdi = null;
        public string erpVeritabaniKullaniciSifre = null;
        public string erpVeritabani = null;

        public string konnektorVeritabaniSunucuAdresi = null;
        public string konnektorVeritabaniPortNumarasi = null;
        public string konnektorVeritabaniKullaniciAdi = null;
        public string konnektorVeritabaniKullaniciSifre = null;

        /// <summary>
        /// Start with the wizard's own initial values, so accepting the dialog unchanged keeps them.
        /// </summary>
        public string ltsWebserviceKullaniciAdi = "lts.webservice";
        public string ltsWebserviceKullaniciSifre = "<LTS_WEBSERVICE_SIFRE>";

        /// <summary>
        /// Created and laid out in InitializeComponent through Satir.
        /// </summary>
        private RadGroupBox gbErp;
        private RadDropDownList drpBaglantiTipi;
        private RadTextBox txtDsnDriver;
        private RadTextBox txtTarihFormati;
        private RadTextBox txtErpSunucuAdresi;
        private RadTextBox txtErpPortNumarasi;
        private RadTextBox txtErpKullaniciAdi;
        private RadTextBox txtErpKullaniciSifre;
        private RadTextBox txtErpVeritabani;
        private RadGroupBox gbKonnektor;
        private RadTextBox txtKonnektorSunucuAdresi;
        private RadTextBox txtKonnektorPortNumarasi;
        private RadTextBox txtKonnektorKullaniciAdi;
        private RadTextBox txtKonnektorKullaniciSifre;
        private RadGroupBox gbLts;
        private RadTextBox txtLtsKullaniciAdi;
        private RadTextBox txtLtsKullaniciSifre;
        private Panel pnlButton;
        private RadButton btnOk;
        private RadButton btnCancel;
        private IContainer components = null;

        public frmGelismisKurulumAyarlari()
        {
            InitializeComponent();
            MaximizeBox = false;
            ThemeName = Ayarlar.SilverTheme;
            drpBaglantiTipi.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
            drpBaglantiTipi.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // Each item shows the enum member's name and carries the member itself as its value,
            // so Load can select an item by value and OK can cast the value back.
            foreach (BaglantiTipleri tip in Enum.GetValues(typeof(BaglantiTipleri)).Cast<BaglantiTipleri>())
                drpBaglantiTipi.Items.Add(new RadListDataItem(tip.ToString(), tip));
            EventleriOlustur();
        }

        private void EventleriOlustur()
        {
            btnOk.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;
            // The leave colour matches the designer BackColor, so moving off a button restores its
            // first look.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnOk.MouseMove += (s, e) => { btnOk.BackColor = move; btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
            btnOk.MouseLeave += (s, e) => { btnOk.BackColor = leave; };
            btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };

            // Copying happens on Load rather than in the constructor so that values the caller
            // assigns before ShowDialog are shown.
            Load += (s, e) =>
            {
                drpBaglantiTipi.SelectedValue = erpBaglantiTipi;
                txtDsnDriver.Text = erpDsnDriver;
                txtTarihFormati.Text = erpTarihFormati;
                txtErpSunucuAdresi.Text = erpVeritabaniSunucuAdresi;
                txtErpPortNumarasi.Text = erpVeritabaniPortNumarasi;
                txtErpKullaniciAdi.Text = erpVeritabaniKullaniciAdi;
                txtErpKullaniciSifre.Text = erpVeritabaniKullaniciSifre;
                txtErpVeritabani.Text = erpVeritabani;
                txtKonnektorSunucuAdresi.Text = konnektorVeritabaniSunucuAdresi;
                txtKonnektorPortNumarasi.Text = konnektorVeritabaniPortNumarasi;
                txtKonnektorKullaniciAdi.Text = konnektorVeritabaniKullaniciAdi;
                txtKonnektorKullaniciSifre.Text = konnektorVeritabaniKullaniciSifre;
                txtLtsKullaniciAdi.Text = ltsWebserviceKullaniciAdi;
                txtLtsKullaniciSifre.Text = ltsWebserviceKullaniciSifre;
            };

            btnOk.Click += (s, e) =>
            {
                // Only the connection type is required; every text box may be left blank.
                if (drpBaglantiTipi.SelectedItem == null)
                {
                    MessageBox.Show("Bağlantı tipi seçmelisiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                erpBaglantiTipi = (BaglantiTipleri)drpBaglantiTipi.SelectedItem.Value;
                erpDsnDriver = Deger(txtDsnDriver);
                erpTarihFormati = Deger(txtTarihFormati);
                erpVeritabaniSunucuAdresi = Deger(txtErpSunucuAdresi);
                erpVeritabaniPortNumarasi = Deger(txtErpPortNumarasi);
                erpVeritabaniKullaniciAdi = Deger(txtErpKullaniciAdi);
                erpVeritabaniKullaniciSifre = Deger(txtErpKullaniciSifre);
                erpVeritabani = Deger(txtErpVeritabani);
                konnektorVeritabaniSunucuAdresi = Deger(txtKonnektorSunucuAdresi);
                konnektorVeritabaniPortNumarasi = Deger(txtKonnektorPortNumarasi);
                konnektorVeritabaniKullaniciAdi = Deger(txtKonnektorKullaniciAdi);
                konnektorVeritabaniKullaniciSifre = Deger(txtKonnektorKullaniciSifre);
                // The LTS fields also become null if their boxes are cleared, so their initial
                // values survive only while the boxes are left as filled.
                ltsWebserviceKullaniciAdi = Deger(txtLtsKullaniciAdi);
                ltsWebserviceKullaniciSifre = Deger(txtLtsKullaniciSifre);
                DialogResult = DialogResult.OK;
            };
            // On Cancel the public fields keep the values the caller set.
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; };
        }

        /// <summary>
        /// Example: "  abc " gives "abc", and "   " or "" gives null; password boxes are trimmed
        /// the same way.
        /// </summary>
        private static string Deger(RadTextBox txt)
        {
            return string.IsNullOrWhiteSpace(txt.Text) ? null : txt.Text.Trim();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// One label and its box on a row of a group box.
        /// </summary>
        private static void Satir(RadGroupBox grup, string etiket, Control kutu, string ad, int sira)
        {
            // Rows are 26 pixels apart, and each box sits 2 pixels above its label; row 7 puts the
            // label at y 206 and the box at y 204, inside the 236-pixel-high gbErp.
            RadLabel lbl = new RadLabel();
            lbl.Location = new Point(10, 24 + sira * 26);
            lbl.Name = "lbl" + ad;
            lbl.Size = new Size(150, 18);
            lbl.Text = etiket;
            // TabIndex equals the row number, so tabbing inside a group goes from top to bottom.
            kutu.Location = new Point(170, 22 + sira * 26);
            kutu.Name = ad;
            kutu.Size = new Size(270, 20);
            kutu.TabIndex = sira;
            grup.Controls.Add(lbl);
            grup.Controls.Add(kutu);
        }

        private void InitializeComponent()
        {
            this.gbErp = new RadGroupBox();
            this.drpBaglantiTipi = new RadDropDownList();
            this.txtDsnDriver = new RadTextBox();
            this.txtTarihFormati = new RadTextBox();
            this.txtErpSunucuAdresi = new RadTextBox();
            this.txtErpPortNumarasi = new RadTextBox();
            this.txtErpKullaniciAdi = new RadTextBox();
            this.txtErpKullaniciSifre = new RadTextBox();
            this.txtErpVeritabani = new RadTextBox();
            this.gbKonnektor = new RadGroupBox();
            this.txtKonnektorSunucuAdresi = new RadTextBox();
            this.txtKonnektorPortNumarasi = new RadTextBox();
            this.txtKonnektorKullaniciAdi = new RadTextBox();
            this.txtKonnektorKullaniciSifre = new RadTextBox();
            this.gbLts = new RadGroupBox();
            this.txtLtsKullaniciAdi = new RadTextBox();
            this.txtLtsKullaniciSifre = new RadTextBox();
            this.pnlButton = new Panel();
            this.btnOk = new RadButton();
            this.btnCancel = new RadButton();
            this.gbErp.SuspendLayout();
            this.gbKonnektor.SuspendLayout();
            this.gbLts.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            //
            // gbErp
            //
            Satir(this.gbErp, "Bağlantı Tipi", this.drpBaglantiTipi, "drpBaglantiTipi", 0);
            Satir(this.gbErp, "Dsn / Driver", this.txtDsnDriver, "txtDsnDriver", 1);
            Satir(this.gbErp, "Tarih Formatı", this.txtTarihFormati, "txtTarihFormati", 2);
            Satir(this.gbErp, "Sunucu Adresi", this.txtErpSunucuAdresi, "txtErpSunucuAdresi", 3);
            Satir(this.gbErp, "Port Numarası", this.txtErpPortNumarasi, "txtErpPortNumarasi", 4);
            Satir(this.gbErp, "Kullanıcı Adı", this.txtErpKullaniciAdi, "txtErpKullaniciAdi", 5);
            Satir(this.gbErp, "Şifre", this.txtErpKullaniciSifre, "txtErpKullaniciSifre", 6);
            Satir(this.gbErp, "Veritabanı", this.txtErpVeritabani, "txtErpVeritabani", 7);
            this.txtErpKullaniciSifre.PasswordChar = '*';
            this.gbErp.HeaderText = "Erp Veritabanı";
            this.gbErp.Text = "Erp Veritabanı";
            this.gbErp.Location = new Point(12, 12);
            this.gbErp.Name = "gbErp";
            this.gbErp.Size = new Size(456, 236);
            this.gbErp.TabIndex = 0;
            //
            // gbKonnektor
            //
            Satir(this.gbKonnektor, "Sunucu Adresi", this.txtKonnektorSunucuAdresi, "txtKonnektorSunucuAdresi", 0);
            Satir(this.gbKonnektor, "Port Numarası", this.txtKonnektorPortNumarasi, "txtKonnektorPortNumarasi", 1);
            Satir(this.gbKonnektor, "Kullanıcı Adı", this.txtKonnektorKullaniciAdi, "txtKonnektorKullaniciAdi", 2);
            Satir(this.gbKonnektor, "Şifre", this.txtKonnektorKullaniciSifre, "txtKonnektorKullaniciSifre", 3);
            this.txtKonnektorKullaniciSifre.PasswordChar = '*';
            this.gbKonnektor.HeaderText = "Konnektör Veritabanı";
            this.gbKonnektor.Text = "Konnektör Veritabanı";
            this.gbKonnektor.Location = new Point(12, 254);
            this.gbKonnektor.Name = "gbKonnektor";
            this.gbKonnektor.Size = new Size(456, 132);
            this.gbKonnektor.TabIndex = 1;
            //
            // gbLts
            //
            Satir(this.gbLts, "Kullanıcı Adı", this.txtLtsKullaniciAdi, "txtLtsKullaniciAdi", 0);
            Satir(this.gbLts, "Şifre", this.txtLtsKullaniciSifre, "txtLtsKullaniciSifre", 1);
            this.txtLtsKullaniciSifre.PasswordChar = '*';
            this.gbLts.HeaderText = "Lts Webservice";
            this.gbLts.Text = "Lts Webservice";
            this.gbLts.Location = new Point(12, 392);
            this.gbLts.Name = "gbLts";
            this.gbLts.Size = new Size(456, 80);
            this.gbLts.TabIndex = 2;
            //
            // pnlButton
            //
            this.pnlButton.Controls.Add(this.btnOk);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Dock = DockStyle.Bottom;
            this.pnlButton.Location = new Point(0, 482);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new Size(480, 24);
            this.pnlButton.TabIndex = 3;
            //
            // btnOk
            //
            this.btnOk.BackColor = Color.FromArgb(0, 27, 88);
            this.btnOk.Dock = DockStyle.Right;
            this.btnOk.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(90, 24);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Tamam";
            //
            // btnCancel
            //
            this.btnCancel.BackColor = Color.FromArgb(0, 27, 88);
            this.btnCancel.Dock = DockStyle.Right;
            this.btnCancel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "İptal";
            //
            // frmGelismisKurulumAyarlari
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 506);
            this.Controls.Add(this.gbErp);
            this.Controls.Add(this.gbKonnektor);
            this.Controls.Add(this.gbLts);
            this.Controls.Add(this.pnlButton);
            this.Name = "frmGelismisKurulumAyarlari";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Gelişmiş Kurulum Ayarları";
            this.gbErp.ResumeLayout(false);
            this.gbKonnektor.ResumeLayout(false);
            this.gbLts.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
