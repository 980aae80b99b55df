using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using selveLin.Tools;

namespace selveLin.Forms
{
    /// <summary>
    /// Administrator password gate opened before protected screens. It returns OK only when the
    /// user name and password belong to an active administrator (Kullanici_Tipi 1) of the
    /// program's own user table, checked the way the login checks them.
    /// </summary>
    public partial class frmYoneticiSifre : RadForm
    {
        public frmYoneticiSifre()
        {
            InitializeComponent();
            EventleriOlustur();
            // The session user's name is offered; the wizard has no session yet.
            if (Ayarlar.SessionUser != null)
                txtKullaniciAdi.Text = Ayarlar.SessionUser.Kullanici_Adi;
            this.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        private void EventleriOlustur()
        {
            btnOk.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnOk.MouseMove += (s, e) => { btnOk.BackColor = move; btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
            btnOk.MouseLeave += (s, e) => { btnOk.BackColor = leave; };
            btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };
            btnCancel.Click += (s, e) => { this.DialogResult = DialogResult.Cancel; };
            btnOk.Click += (s, e) =>
            {
                if (YoneticiyiGetir(txtKullaniciAdi.Text, txtSifre.Text) != null)
                    this.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// The active administrator with this user name and password, or null after telling the
        /// user why not. The password is compared in its AES-encrypted form through
        /// GenelMethodlar.AktifKullanicilariGetir, as the login does.
        /// </summary>
        internal static eF_Firma_Kullanicilari YoneticiyiGetir(string kullaniciAdi, string sifre)
        {
            try
            {
                using (Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString()))
                {
                    AESSifreleyici aes = new AESSifreleyici();
                    List<eF_Firma_Kullanicilari> kullanicilar = GenelMethodlar.AktifKullanicilariGetir(lanraVoEnt, kullaniciAdi.Trim(), aes.Encrypt(sifre));
                    eF_Firma_Kullanicilari yonetici = kullanicilar.FirstOrDefault(x => x.Kullanici_Tipi == (int)YoneticiTipleri.Yonetici);
                    if (yonetici == null)
                        MessageBox.Show(kullanicilar.Count > 0 ? "Yönetici rolüne sahip değilsiniz!" : "Kullanıcı adı veya şifre hatalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return yonetici;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, "Yönetici bilgileri doğrulanamadı!", ex, false);
                return null;
            }
        }
    }
}
