/*
 * A dialog for adding or editing one currency code record (name and code) for the session user's
 * company, through an Entity Framework context. The constructor looks up the record by id and
 * chooses a mode: edit if the record is found, add if it is not. The mode decides the title and
 * which of the two save buttons is hidden. Both buttons run the same validate, confirm and save
 * routine, which sets DialogResult OK to close the dialog only when the save succeeds.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using selveLin.Tools;

namespace selveLin
{
    public class frmDovizKodu : RadForm
    {
        /// <summary>
        /// Becomes 0 when no record matches the given id, so 0 means add mode from then on.
        /// </summary>
        int DovizKodId = 0;

        /// <summary>
        /// Null in add mode until a save creates the record. Once a save succeeds it holds the new
        /// entity, so a later save updates that record instead of adding another.
        /// </summary>
        ef_Firma_Doviz_Kodlari dovizKodu = null;
        /// <summary>
        /// The form keeps this one context for its whole life, so the loaded entity stays tracked
        /// and changes to its properties are written by SaveChanges.
        /// </summary>
        Entities eFinansEnt = new Entities(Ayarlar.EntityConnectionString());

        public frmDovizKodu(int DovizKodId = 0)
        {
            this.DovizKodId = DovizKodId;

            InitializeComponent();

            EventleriOlustur();

            // For example, passing id 0 or an id that no longer exists gives null here, and the
            // form opens in add mode.
            dovizKodu = eFinansEnt.ef_Firma_Doviz_Kodlari.Where(x => x.Id == this.DovizKodId).FirstOrDefault();
            if (dovizKodu == null)
                this.DovizKodId = 0;


            if (this.DovizKodId > 0)
                dovizKodunuGetir();


            // Must run after the lookup, because in edit mode it reads the loaded record's name
            // for the title.
            SetLanguage();

            MaximizeBox = false;
            this.ThemeName = Ayarlar.SilverTheme;

            btnDovizKoduEkle.ThemeName = Ayarlar.SilverTheme;
            btnDovizKodunuGuncelle.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
            
        }
        void dovizKodunuGetir()
        {
            this.txtDovizAdi.Text = dovizKodu.Doviz_Adi;
            this.txtDovizKodu.Text = dovizKodu.Doviz_Kodu;
           
      
        }

        void SetLanguage()
        {
            if (DovizKodId == 0)
            {
                this.Text = "Yeni Doviz Kodu";
                this.btnDovizKodunuGuncelle.Visible = false;
            }
            else
            {
                this.Text = "Doviz Kodu Düzenle - " + dovizKodu.Doviz_Adi;
                this.btnDovizKoduEkle.Visible = false;
                
            }

        }
        void EventleriOlustur()
        {
            btnDovizKoduEkle.ButtonElement.ShowBorder = false;
            btnDovizKodunuGuncelle.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;


            // The leave color equals the BackColor the designer gives all three buttons, so
            // leaving a button restores its starting look.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);

            btnDovizKoduEkle.MouseMove += (s, e) => { btnDovizKoduEkle.BackColor = move; btnDovizKoduEkle.Cursor = Cursors.Hand; };
            btnDovizKodunuGuncelle.MouseMove += (s, e) => { btnDovizKodunuGuncelle.BackColor = move; btnDovizKodunuGuncelle.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };

            btnDovizKoduEkle.MouseLeave += (s, e) => { btnDovizKoduEkle.BackColor = leave; };
            btnDovizKodunuGuncelle.MouseLeave += (s, e) => { btnDovizKodunuGuncelle.BackColor = leave; };
            btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };


            // Upper-cases each typed character through string.ToUpper, which uses the current
            // culture. Text that is not typed does not pass through this handler.
            this.txtDovizAdi.KeyPress += delegate (object s, KeyPressEventArgs e) { e.KeyChar = e.KeyChar.ToString().ToUpper().ToCharArray()[0]; };
            this.txtDovizKodu.KeyPress += delegate (object s, KeyPressEventArgs e) { e.KeyChar = e.KeyChar.ToString().ToUpper().ToCharArray()[0]; };
         

        }

        private void btnDovizKoduEkle_Click(object sender, EventArgs e)
        {
            if (dovizKodunuGuncelleYadaEkle())
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnDovizKodunuGuncelle_Click(object sender, EventArgs e)
        {
            if (dovizKodunuGuncelleYadaEkle())
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
       

        /// <summary>
        /// Returns true only when the user confirms and SaveChanges completes. A validation
        /// warning, a No answer or an exception all return false, and an exception is logged
        /// instead of being thrown.
        /// </summary>
        bool dovizKodunuGuncelleYadaEkle()
        {
            bool basarili = false;
            try
            {

                string hataMesaj = "";
                if (this.txtDovizAdi.Text.Trim().Length == 0)
                {
                    hataMesaj = "Doviz Adı Girmelisiniz!";
                }
                else if (this.txtDovizKodu.Text.Trim().Length == 0)
                {
                    hataMesaj = "Doviz Kodu Girmelisiniz!";
                }

                // The name is compared without trimming, and the code text plays no part. This
                // check runs even when a field is empty, and a match replaces the empty-field
                // message.
                ef_Firma_Doviz_Kodlari Duser = eFinansEnt.ef_Firma_Doviz_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id && x.Doviz_Adi == this.txtDovizAdi.Text).FirstOrDefault();

                // A match on the record being edited is ignored, so saving a record with its own
                // name unchanged passes.
                if (Duser != null && (dovizKodu == null || Duser.Id != dovizKodu.Id))
                    hataMesaj = "Doviz adı " + Duser.Doviz_Adi + " ve Doviz Kodu " + Duser.Doviz_Kodu+ " olan Doviz sistemde mevcut, farklı bir Doviz adı ve kodu deneyin!";

                if (hataMesaj.Length > 0)
                {
                    MessageBox.Show(hataMesaj, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }


                if (hataMesaj.Length > 0)
                {
                    MessageBox.Show(hataMesaj, "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                string msg = dovizKodu == null ? "Doviz kodu oluşturulacak" : "Doviz kodu bilgileri güncellenecek";
                // Answering No returns false with no message, and the dialog stays open.
                if (DialogResult.Yes == MessageBox.Show(msg + ", emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    bool yeniKayitMi = false;
                    if (dovizKodu == null)
                    {
                        yeniKayitMi = true;
                        // The entity is created only after confirmation, so a cancelled add leaves
                        // dovizKodu null.
                        dovizKodu = new ef_Firma_Doviz_Kodlari();
                    }

                    // Value throws if the session user has no company id. The catch below logs the
                    // error, and the method returns false.
                    dovizKodu.Firma_Id = Ayarlar.SessionUser.Firma_Id.Value;
                    dovizKodu.Doviz_Adi = this.txtDovizAdi.Text;
                    dovizKodu.Doviz_Kodu = this.txtDovizKodu.Text;
                    dovizKodu.Guncellenme_Tarihi = DateTime.Now;

                    if (yeniKayitMi)
                        eFinansEnt.ef_Firma_Doviz_Kodlari.Add(dovizKodu);

                    eFinansEnt.SaveChanges();

                    basarili = true;
                    MessageBox.Show("İşlem başarılı", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), exc);
            }
            return basarili;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both save buttons and the cancel button are docked right in a bottom panel with
        /// separators between them. The constructor hides one of the save buttons, depending on the
        /// mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDovizKodunuGuncelle = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnDovizKoduEkle = new Telerik.WinControls.UI.RadButton();
            this.radSeparator2 = new Telerik.WinControls.UI.RadSeparator();
            this.radSeparator1 = new Telerik.WinControls.UI.RadSeparator();
            this.txtDovizAdi = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.txtDovizKodu = new Telerik.WinControls.UI.RadTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnDovizKodunuGuncelle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDovizKoduEkle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDovizAdi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDovizKodu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDovizKodunuGuncelle
            // 
            this.btnDovizKodunuGuncelle.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnDovizKodunuGuncelle.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDovizKodunuGuncelle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnDovizKodunuGuncelle.ForeColor = System.Drawing.Color.White;
            this.btnDovizKodunuGuncelle.Location = new System.Drawing.Point(180, 0);
            this.btnDovizKodunuGuncelle.Name = "btnDovizKodunuGuncelle";
            this.btnDovizKodunuGuncelle.Size = new System.Drawing.Size(90, 24);
            this.btnDovizKodunuGuncelle.TabIndex = 1;
            this.btnDovizKodunuGuncelle.Text = "Güncelle";
            this.btnDovizKodunuGuncelle.Click += new System.EventHandler(this.btnDovizKodunuGuncelle_Click);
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
            this.pnlButton.Controls.Add(this.btnDovizKoduEkle);
            this.pnlButton.Controls.Add(this.radSeparator2);
            this.pnlButton.Controls.Add(this.btnDovizKodunuGuncelle);
            this.pnlButton.Controls.Add(this.radSeparator1);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 34);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(365, 24);
            this.pnlButton.TabIndex = 8;
            // 
            // btnDovizKoduEkle
            // 
            this.btnDovizKoduEkle.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnDovizKoduEkle.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDovizKoduEkle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnDovizKoduEkle.ForeColor = System.Drawing.Color.White;
            this.btnDovizKoduEkle.Location = new System.Drawing.Point(85, 0);
            this.btnDovizKoduEkle.Name = "btnDovizKoduEkle";
            this.btnDovizKoduEkle.Size = new System.Drawing.Size(90, 24);
            this.btnDovizKoduEkle.TabIndex = 3;
            this.btnDovizKoduEkle.Text = "Ekle";
            this.btnDovizKoduEkle.Click += new System.EventHandler(this.btnDovizKoduEkle_Click);
            // 
            // radSeparator2
            // 
            this.radSeparator2.Dock = System.Windows.Forms.DockStyle.Right;
            this.radSeparator2.Location = new System.Drawing.Point(175, 0);
            this.radSeparator2.Name = "radSeparator2";
            this.radSeparator2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.radSeparator2.Size = new System.Drawing.Size(5, 24);
            this.radSeparator2.TabIndex = 56;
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
            // 
            // txtDovizAdi
            // 
            this.txtDovizAdi.Location = new System.Drawing.Point(74, 4);
            this.txtDovizAdi.Name = "txtDovizAdi";
            this.txtDovizAdi.Size = new System.Drawing.Size(100, 20);
            this.txtDovizAdi.TabIndex = 9;
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(0, 6);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(54, 18);
            this.radLabel1.TabIndex = 10;
            this.radLabel1.Text = "Döviz Adi";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(176, 6);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(63, 18);
            this.radLabel2.TabIndex = 12;
            this.radLabel2.Text = "Döviz Kodu";
            // 
            // txtDovizKodu
            // 
            this.txtDovizKodu.Location = new System.Drawing.Point(259, 4);
            this.txtDovizKodu.Name = "txtDovizKodu";
            this.txtDovizKodu.Size = new System.Drawing.Size(106, 20);
            this.txtDovizKodu.TabIndex = 11;
            // 
            // frmDovizKodu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 58);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.txtDovizKodu);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.txtDovizAdi);
            this.Controls.Add(this.pnlButton);
            this.Name = "frmDovizKodu";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.btnDovizKodunuGuncelle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDovizKoduEkle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDovizAdi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDovizKodu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public Telerik.WinControls.UI.RadButton btnDovizKodunuGuncelle;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Panel pnlButton;
        private Telerik.WinControls.UI.RadTextBox txtDovizAdi;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadTextBox txtDovizKodu;
        public Telerik.WinControls.UI.RadButton btnDovizKoduEkle;
        private Telerik.WinControls.UI.RadSeparator radSeparator2;
        private Telerik.WinControls.UI.RadSeparator radSeparator1;
    }
}
