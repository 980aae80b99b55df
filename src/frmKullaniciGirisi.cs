/*
 * A login dialog where the user picks a test or live environment, enters a user name and password,
 * and can have both prefilled from a stored remember-me record. On load, that record is found by
 * the per-user config file path. If the path has changed, the record is matched by its parent
 * folders and its path is rewritten. Pressing OK, or Enter in either text box, encrypts the
 * password and looks up active users; several matches open a company picker. Once one user is set
 * in Ayarlar.SessionUser, session setup runs with the chosen environment and the dialog returns
 * OK, while any failure shows a warning and keeps the dialog open.
 */
using selveLin.Classes;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin
{
    public partial class frmKullaniciGirisi : RadForm
    {
        /// <summary>
        /// Host form, handed on to session setup after a successful login.
        /// </summary>
        RadForm frmMain;
        RadButton btnCancel;
        RadButton btnOK;
        RadLabel label2;
        RadLabel label1;
        RadCheckBox cbRemember;
        RadTextBox txtPassword;
        RadTextBox txtUserName;
        RadDropDownList drpEnvironment;
        RadLabel radLabel5;
        RadPanel pnlLeft;
        RadLabel radLabel1;
        RadLabel radLabel3;
        RadLabel radLabel2;
        /// <summary>
        /// Passed unchanged to GenelMethodlar.FirmaOturumBilgileriniAyarla when the login succeeds.
        /// </summary>
        bool oturumBilgileriniAyarlaCalisacakMi = false;
        System.ComponentModel.IContainer components = null;
        public frmKullaniciGirisi(bool oturumBilgileriniAyarlaCalisacakMi,RadForm frmMain)
        {
            InitializeComponent();
            this.frmMain = frmMain;
            this.oturumBilgileriniAyarlaCalisacakMi = oturumBilgileriniAyarlaCalisacakMi;
            SetLanguage();
            CreateEvents();
            LoadEnvironment();
            this.ThemeName = Ayarlar.SilverTheme;
            btnOK.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
            cbRemember.ThemeName = Ayarlar.SilverTheme;
            drpEnvironment.ThemeName = Ayarlar.SilverTheme;
            drpEnvironment.DropDownStyle = RadDropDownStyle.DropDownList;
            // Puts the caret in the user name box so typing can start at once.
            txtUserName.Select();
        }
          /// <summary>
          /// Field initializers run before the constructor body, so this context exists by the time
          /// Load and OK use it; Load may replace it with a fresh one.
          /// </summary>
          Entities eFinansEnt = new Entities(Ayarlar.EntityConnectionString("",false));
      void  LoadEnvironment()
        {
            drpEnvironment.Items.Add(new RadListDataItem("TEST ORTAMI", "TestSystem"));
            drpEnvironment.Items.Add(new RadListDataItem("CANLI ORTAM", "LiveSystem"));
            foreach (var item in drpEnvironment.Items)
            {
                item.ForeColor = System.Drawing.Color.Red;
                item.Font = new Font(item.Font, FontStyle.Bold);
            }

            // A positive Ayarlar.OrtamTipi is converted to its string and used as the selected
            // value; otherwise the "LiveSystem" item is preselected.
            if (Ayarlar.OrtamTipi > 0)
                drpEnvironment.SelectedValue = Ayarlar.OrtamTipi.ToString();
            else
                drpEnvironment.SelectedValue = "LiveSystem";
        }
        void CreateEvents()
        {
            btnOK.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;
            // leave is the resting colour restored on MouseLeave, and move is the hover colour set
            // on MouseMove.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnOK.MouseMove += (s, e) => { btnOK.BackColor = move; btnOK.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
            btnOK.MouseLeave += (s, e) => { btnOK.BackColor = leave; };
            btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };
            // Enter in either text box submits the form through the OK button's click handler.
            txtUserName.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) btnOK.PerformClick(); };
            txtPassword.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) btnOK.PerformClick(); };
        }
        void SetLanguage()
        {
            this.Text = " EFE " + Ayarlar.uygulamaVersiyonu + " " + this.Text;
        }
        private void frmLogin_Load(object sender, EventArgs e)
        {
            // Path of the user.config file for the per-user local level, used as the key of the
            // remember-me record.
            string configPath = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
            eF_Beni_Hatirla hatirla = eFinansEnt.eF_Beni_Hatirla.FirstOrDefault(x => x.Config_Dosya_Yolu == configPath);
            if (hatirla == null)
            {
                var exePath = string.Join("\\",configPath.Split('\\').AsEnumerable().Reverse().Skip(2).Reverse());
                foreach (var item in eFinansEnt.eF_Beni_Hatirla)
                {
                    var configExePath = string.Join("\\", item.Config_Dosya_Yolu.Split('\\').AsEnumerable().Reverse().Skip(2).Reverse());
                    if (exePath.ToLowerInvariant() == configExePath.ToLowerInvariant())
                    {
                        // A fresh context loads the record by Id so its path can be updated and
                        // saved; the loop does not stop at the first hit, so every matching record
                        // is rewritten and hatirla ends up as the last match.
                        eFinansEnt = new Entities(Ayarlar.EntityConnectionString("",false));
                        hatirla = eFinansEnt.eF_Beni_Hatirla.FirstOrDefault(x => x.Id == item.Id);
                        hatirla.Config_Dosya_Yolu = configPath;
                        eFinansEnt.SaveChanges();
                    }
                }
            }

            //Beni Hatırla
            if (hatirla != null && hatirla.Beni_Hatirla == 1)
            {
                // Only a flag value of 1 prefills the form; the stored password is decrypted back
                // into the password box.
                cbRemember.Checked = true;
                this.txtUserName.Text = hatirla.eF_Firma_Kullanicilari.Kullanici_Adi;
                AESSifreleyici aesFinans = new AESSifreleyici();
                this.txtPassword.Text = aesFinans.Decrypt(hatirla.eF_Firma_Kullanicilari.Sifre);
            }
            else
                cbRemember.Checked = false;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown with ShowDialog.
            this.DialogResult = DialogResult.Cancel;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                AESSifreleyici aesFinans = new AESSifreleyici();
                // The lookup below receives the encrypted text, not the typed password.
                string pass = aesFinans.Encrypt(this.txtPassword.Text);
                List<eF_Firma_Kullanicilari> getKullanici = GenelMethodlar.AktifKullanicilariGetir(eFinansEnt,txtUserName.Text, pass);
                if (getKullanici != null && getKullanici.Count==1)
                {
                    Ayarlar.SessionUser = getKullanici.FirstOrDefault();
                }
                else if (getKullanici != null && getKullanici.Count > 1)
                {
                    // Several active accounts share these credentials, so the user picks a
                    // company; cancelling returns early and leaves the login dialog open.
                    var loginAccount = new Forms.frmKullaniciGirisiFirmaSec(getKullanici, eFinansEnt);
                    if (loginAccount.ShowDialog() == DialogResult.OK)
                    {
                        Ayarlar.SessionUser = getKullanici.FirstOrDefault(x => x.Firma_Id == loginAccount.FirmaId);
                    }
                    else
                    {
                        return;
                    }
                }
                // Covers no match at all, and a company choice whose FirmaId matched none of the
                // accounts; the message thrown here appears in the warning below.
                if (getKullanici == null || getKullanici.Count == 0 || Ayarlar.SessionUser == null)
                {
                    throw new Exception("Kullanıcı bulunamadı!");
                }
                // Reached only with a session user set; a failure inside is caught as well, so
                // DialogResult stays unset.
                GenelMethodlar.FirmaOturumBilgileriniAyarla(eFinansEnt, frmMain, cbRemember, this.drpEnvironment.SelectedValue.ToString(),oturumBilgileriniAyarlaCalisacakMi);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception err)
            {
                // Shows the exception's message and leaves the dialog open for another try.
                MessageBox.Show("Hatalı Giriş\n" + err.Message, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Releases the designer component container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
