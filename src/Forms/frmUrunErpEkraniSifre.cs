using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using selveLin.Tools;

namespace selveLin.Forms
{
    /// <summary>
    /// Password gate of the ERP connection screens. It returns OK only for an active
    /// administrator of the program's user table (checked as frmYoneticiSifre checks it) and
    /// leaves the administrator type in yoneticiTipiId for frmUrunErpBaglantilariniYonet.
    /// </summary>
    public partial class frmUrunErpEkraniSifre : RadForm
    {
        /// <summary>
        /// Set on OK and read after Dispose, so it is a plain field.
        /// </summary>
        public int yoneticiTipiId = 0;

        public frmUrunErpEkraniSifre()
        {
            InitializeComponent();
            EventleriOlustur();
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
                eF_Firma_Kullanicilari yonetici = frmYoneticiSifre.YoneticiyiGetir(txtKullaniciAdi.Text, txtSifre.Text);
                if (yonetici != null)
                {
                    yoneticiTipiId = yonetici.Kullanici_Tipi;
                    this.DialogResult = DialogResult.OK;
                }
            };
        }
    }
}
