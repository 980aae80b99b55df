/*
 * Shows a small Telerik dialog that creates or edits one country name and code row for the session
 * user's firm, using an Entity Framework context. The constructor looks the row up by the given
 * id. If no row matches, the form works in insert mode and hides the update button; otherwise it
 * fills the text boxes and hides the add button. Both action buttons call one shared method that
 * validates the input, checks the firm for a duplicate name, asks for confirmation, saves, and
 * then calls GenelMethodlar.UlkeListesiniDoldur with the same context. On success the dialog
 * result becomes OK.
 */
using selveLin.Classes;
using selveLin.Tools;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace selveLin
{
    public class frmUlkeKodu : RadForm
    {
        /// <summary>
        /// Zero means insert mode. The constructor forces it to zero when the id matches no row,
        /// and SetLanguage reads it to pick the title and the visible button.
        /// </summary>
        private int UlkeKodId;
        #region Nesneler
        /// <summary>
        /// Holds the row being edited, or null in insert mode. After a successful insert it holds
        /// the new entity, so a second save on the same form updates that row rather than adding
        /// another.
        /// </summary>
        eF_Firma_Ulke_Kodlari ulkeKodu = null;
        /// <summary>
        /// Created together with the form and shared by the lookup, the duplicate check and the
        /// save, so the loaded row stays tracked and edits to it are saved in place.
        /// </summary>
        Entities eFinansEnt = new Entities(Ayarlar.EntityConnectionString());
        #endregion
        private IContainer components = null;
        public RadButton btnUlkeKodunuGuncelle;
        public RadButton btnCancel;
        private Panel pnlButton;
        private RadTextBox txtUlkeAdi;
        private RadLabel radLabel1;
        private RadLabel radLabel2;
        private RadTextBox txtUlkeKodu;
        public RadButton btnUlkeKoduEkle;
        private RadSeparator radSeparator2;
        private RadSeparator radSeparator1;

        public frmUlkeKodu(int UlkeKodId = 0)
        {
            InitializeComponent();
            EventleriOlustur();
            this.UlkeKodId = UlkeKodId; ;

            //Ülke kodu bilgisi getirilce Id'lerden birine veri set et
            ulkeKodu = eFinansEnt.eF_Firma_Ulke_Kodlari.Where(x => x.Id == UlkeKodId).FirstOrDefault();
            // Example: called with 5 when no row 5 exists, both the field and the parameter become
            // 0. UlkeKodunuGetir is then skipped and SetLanguage takes the insert branch instead
            // of reading a null ulkeKodu.
            if (ulkeKodu == null)
                this.UlkeKodId = UlkeKodId = 0;
            if (UlkeKodId > 0)
            {
                UlkeKodunuGetir();
            }

            // Must run after the lookup, because its edit branch reads ulkeKodu.Ulke_Adi.
            SetLanguage();

            this.MaximizeBox = false;
            this.ThemeName = Ayarlar.SilverTheme;
            btnUlkeKoduEkle.ThemeName = Ayarlar.SilverTheme;
            btnUlkeKodunuGuncelle.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        private void UlkeKodunuGetir()
        {
            txtUlkeAdi.Text = ulkeKodu.Ulke_Adi;
            txtUlkeKodu.Text = ulkeKodu.Ulke_Kodu;
        }

        #region Dil

        private void SetLanguage()
        {
            if (UlkeKodId == 0)
            {
                this.Text = "Yeni Ülke Kodu";
                btnUlkeKodunuGuncelle.Visible = false;
            }
            else
            {
                this.Text = "Ülke Kodu Düzenle - " + ulkeKodu.Ulke_Adi;
                btnUlkeKoduEkle.Visible = false;
            }
        }
        #endregion
        #region Eventler

        private void EventleriOlustur()
        {
            #region Buton Hover Olayları
            btnUlkeKoduEkle.ButtonElement.ShowBorder = false;
            btnUlkeKodunuGuncelle.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;
            // The leave colour equals the BackColor set in InitializeComponent, so leaving a
            // button restores its starting look.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);

            this.btnUlkeKoduEkle.MouseMove += (s, e) => { btnUlkeKoduEkle.BackColor = move; btnUlkeKoduEkle.Cursor = Cursors.Hand; };
            this.btnUlkeKodunuGuncelle.MouseMove += (s, e) => { btnUlkeKodunuGuncelle.BackColor = move; btnUlkeKodunuGuncelle.Cursor = Cursors.Hand; };
            this.btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
            this.btnUlkeKoduEkle.MouseLeave += (s, e) => { btnUlkeKoduEkle.BackColor = leave; };
            this.btnUlkeKodunuGuncelle.MouseLeave += (s, e) => { btnUlkeKodunuGuncelle.BackColor = leave; };
            this.btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };
            #endregion
            #region Keypress

            // Replaces each typed character with its upper-case form using the current culture.
            // Text that arrives without a KeyPress, such as pasted text, is not converted.
            txtUlkeAdi.KeyPress += (object s, KeyPressEventArgs e) => { e.KeyChar = e.KeyChar.ToString().ToUpper().ToCharArray()[0]; };
            txtUlkeKodu.KeyPress += (object s, KeyPressEventArgs e) => { e.KeyChar = e.KeyChar.ToString().ToUpper().ToCharArray()[0]; };

            #endregion
        }
        #endregion

        #region Buttons

        private void btnUlkeKoduEkle_Click(object sender, EventArgs e)
        {
            if (ulkeKodunuGuncelleYadaEkle())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnUlkeKodunuGuncelle_Click(object sender, EventArgs e)
        {
            if (ulkeKodunuGuncelleYadaEkle())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Returns true only when the user confirmed and SaveChanges finished. It returns false on
        /// a validation warning, a No answer, or an exception, which is logged instead of thrown.
        /// </summary>
        private bool ulkeKodunuGuncelleYadaEkle()
        {
            bool Islem = false;
            try
            {
                #region Kontrol
                string KontrolMesaji = "";
                // Whitespace-only input counts as empty here. The text compared and saved below is
                // used untrimmed.
                if (txtUlkeAdi.Text.Trim().Length == 0)
                {
                    KontrolMesaji = "Ülke Adı Girmelisiniz!";
                }
                else if (txtUlkeKodu.Text.Trim().Length == 0)
                {
                    KontrolMesaji = "Ülke Kodu Girmelisiniz!";
                }

                //Firmada aynı ülke adı kontrolü.
                eF_Firma_Ulke_Kodlari Kontrol = eFinansEnt.eF_Firma_Ulke_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id
                && x.Ulke_Adi == txtUlkeAdi.Text).FirstOrDefault();

                // The duplicate query runs even when a field is empty, and its message replaces
                // the earlier one. In edit mode, finding the row itself is not a conflict.
                // Example: editing Id 7 and finding Id 7 gives no warning, while finding Id 9
                // does.
                if (Kontrol != null && (ulkeKodu == null || Kontrol.Id != ulkeKodu.Id))
                {
                    KontrolMesaji = "Ülke adı " + Kontrol.Ulke_Adi + " ve ülke Kodu " + Kontrol.Ulke_Kodu + " olan ülke sistemde mevcut, farklı bir ülke adı ve kodu deneyin!";
                }

                if (KontrolMesaji.Length > 0)
                {
                    MessageBox.Show(KontrolMesaji, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                #endregion

                string YazilacakMesaj = ulkeKodu == null ? "Ülke kodu oluşturulacak" : "Ülke kodu bilgileri güncellenecek";
                if (DialogResult.Yes == MessageBox.Show(YazilacakMesaj + ", emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // A new entity must be added to the set explicitly. An existing one is already
                    // tracked, so setting its properties is enough.
                    bool InsertMi = false;
                    //UlkeKodId==0 kaydetsin değilse güncellesin.
                    if (ulkeKodu == null)
                    {
                        InsertMi = true;
                        ulkeKodu = new eF_Firma_Ulke_Kodlari();

                    }

                    // Value throws when the session user has no firm id. The catch below logs it
                    // and the method returns false.
                    ulkeKodu.Firma_Id = Ayarlar.SessionUser.Firma_Id.Value;
                    ulkeKodu.Ulke_Adi = txtUlkeAdi.Text;
                    ulkeKodu.Ulke_Kodu = txtUlkeKodu.Text;
                    ulkeKodu.Guncellenme_Tarihi = DateTime.Now;
                    if (InsertMi) eFinansEnt.eF_Firma_Ulke_Kodlari.Add(ulkeKodu);
                    eFinansEnt.SaveChanges();

                    Islem = true;
                    MessageBox.Show("İşlem başarılı", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Islem is already true at this point, so a failure here is logged but the
                    // method still reports success.
                    GenelMethodlar.UlkeListesiniDoldur(eFinansEnt);
                }
            }
            catch (Exception Err)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), Err, false);
            }
            return Islem; 
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also sets btnCancel.DialogResult to Cancel, so the form closes with
            // Cancel either way.
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region NetCode

        /// <summary>
        /// Builds and places the controls. The buttons are docked right inside pnlButton, and the
        /// order of the Controls.Add calls decides their order from the right edge.
        /// </summary>
        private void InitializeComponent()
        {
            btnUlkeKodunuGuncelle = new RadButton();
            btnCancel = new RadButton();
            pnlButton = new Panel();
            btnUlkeKoduEkle = new RadButton();
            radSeparator2 = new RadSeparator();
            radSeparator1 = new RadSeparator();
            txtUlkeAdi = new RadTextBox();
            radLabel1 = new RadLabel();
            radLabel2 = new RadLabel();
            txtUlkeKodu = new RadTextBox();
            ((System.ComponentModel.ISupportInitialize)btnUlkeKodunuGuncelle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnCancel).BeginInit();
            pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnUlkeKoduEkle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radSeparator2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radSeparator1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUlkeAdi).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUlkeKodu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // btnUlkeKodunuGuncelle
            // 
            btnUlkeKodunuGuncelle.BackColor = Color.FromArgb(0, 27, 88);
            btnUlkeKodunuGuncelle.Dock = DockStyle.Right;
            btnUlkeKodunuGuncelle.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 162);
            btnUlkeKodunuGuncelle.ForeColor = Color.White;
            btnUlkeKodunuGuncelle.Location = new Point(180, 0);
            btnUlkeKodunuGuncelle.Name = "btnUlkeKodunuGuncelle";
            btnUlkeKodunuGuncelle.Size = new Size(90, 24);
            btnUlkeKodunuGuncelle.TabIndex = 1;
            btnUlkeKodunuGuncelle.Text = @"Güncelle";
            btnUlkeKodunuGuncelle.Click += btnUlkeKodunuGuncelle_Click;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.FromArgb(0, 27, 88);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Dock = DockStyle.Right;
            btnCancel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 162);
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(275, 0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(90, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = @"İptal";
            btnCancel.Click += btnCancel_Click;
            // 
            // pnlButton
            // 
            pnlButton.Controls.Add(btnUlkeKoduEkle);
            pnlButton.Controls.Add(radSeparator2);
            pnlButton.Controls.Add(btnUlkeKodunuGuncelle);
            pnlButton.Controls.Add(radSeparator1);
            pnlButton.Controls.Add(btnCancel);
            pnlButton.Dock = DockStyle.Bottom;
            pnlButton.Location = new Point(0, 34);
            pnlButton.Name = "pnlButton";
            pnlButton.Size = new Size(365, 24);
            pnlButton.TabIndex = 8;
            // 
            // btnUlkeKoduEkle
            // 
            btnUlkeKoduEkle.BackColor = Color.FromArgb(0, 27, 88);
            btnUlkeKoduEkle.Dock = DockStyle.Right;
            btnUlkeKoduEkle.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 162);
            btnUlkeKoduEkle.ForeColor = Color.White;
            btnUlkeKoduEkle.Location = new Point(85, 0);
            btnUlkeKoduEkle.Name = "btnUlkeKoduEkle";
            btnUlkeKoduEkle.Size = new Size(90, 24);
            btnUlkeKoduEkle.TabIndex = 3;
            btnUlkeKoduEkle.Text = @"Ekle";
            btnUlkeKoduEkle.Click += btnUlkeKoduEkle_Click;
            // 
            // radSeparator2
            // 
            radSeparator2.Dock = DockStyle.Right;
            radSeparator2.Location = new Point(175, 0);
            radSeparator2.Name = "radSeparator2";
            radSeparator2.Orientation = Orientation.Vertical;
            radSeparator2.Size = new Size(5, 24);
            radSeparator2.TabIndex = 56;
            radSeparator2.Visible = false;
            // 
            // radSeparator1
            // 
            radSeparator1.Dock = DockStyle.Right;
            radSeparator1.Location = new Point(270, 0);
            radSeparator1.Name = "radSeparator1";
            radSeparator1.Orientation = Orientation.Vertical;
            radSeparator1.Size = new Size(5, 24);
            radSeparator1.TabIndex = 55;
            // 
            // txtUlkeAdi
            // 
            txtUlkeAdi.Location = new Point(74, 4);
            txtUlkeAdi.Name = "txtUlkeAdi";
            txtUlkeAdi.Size = new Size(100, 20);
            txtUlkeAdi.TabIndex = 9;
            // 
            // radLabel1
            // 
            radLabel1.Location = new Point(0, 6);
            radLabel1.Name = "radLabel1";
            radLabel1.Size = new Size(48, 18);
            radLabel1.TabIndex = 10;
            radLabel1.Text = @"Ülke Adi";
            // 
            // radLabel2
            // 
            radLabel2.Location = new Point(176, 6);
            radLabel2.Name = "radLabel2";
            radLabel2.Size = new Size(58, 18);
            radLabel2.TabIndex = 12;
            radLabel2.Text = @"Ülke Kodu";
            // 
            // txtUlkeKodu
            // 
            txtUlkeKodu.Location = new Point(259, 4);
            txtUlkeKodu.Name = "txtUlkeKodu";
            txtUlkeKodu.Size = new Size(106, 20);
            txtUlkeKodu.TabIndex = 11;
            // 
            // frmUlkeKodu
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(365, 58);
            Controls.Add(radLabel2);
            Controls.Add(txtUlkeKodu);
            Controls.Add(radLabel1);
            Controls.Add(txtUlkeAdi);
            Controls.Add(pnlButton);
            Name = "frmUlkeKodu";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "";
            ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)btnUlkeKodunuGuncelle).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnCancel).EndInit();
            pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)btnUlkeKoduEkle).EndInit();
            ((System.ComponentModel.ISupportInitialize)radSeparator2).EndInit();
            ((System.ComponentModel.ISupportInitialize)radSeparator1).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUlkeAdi).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel1).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel2).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUlkeKodu).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
