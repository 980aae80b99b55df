/*
 * Shows a read-only grid of the logins recorded in eF_Beni_Hatirla, with each one's user, firm,
 * admin flag, remember-me flag and profile path. The constructor wires the refresh button and
 * fills the grid at once. The button repeats the same fill, each time in a new entity context that
 * is disposed afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using selveLin.Tools;

namespace selveLin.Forms
{
    /// <summary>
    /// Lists the users who have logged in to the program. Each login records its user against the
    /// configuration file of the Windows profile it ran under (eF_Beni_Hatirla, written by
    /// GenelMethodlar.FirmaOturumBilgileriniAyarla), so there is one row per profile with the
    /// user who logged in there last.
    /// </summary>
    public partial class frmOturumAcanKullaniciListesi : RadForm
    {
        public frmOturumAcanKullaniciListesi()
        {
            InitializeComponent();
            EventleriOlustur();
            GridiDoldur();
            this.ThemeName = Ayarlar.SilverTheme;
            pnlUst.ThemeName = Ayarlar.SilverTheme;
            gvListe.ThemeName = Ayarlar.SilverTheme;
            btnYenile.ThemeName = Ayarlar.SilverTheme;
        }

        private void EventleriOlustur()
        {
            btnYenile.ButtonElement.ShowBorder = false;
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnYenile.MouseMove += (s, e) => { btnYenile.BackColor = move; btnYenile.Cursor = Cursors.Hand; };
            btnYenile.MouseLeave += (s, e) => { btnYenile.BackColor = leave; };
            btnYenile.Click += (s, e) => GridiDoldur();
        }

        private void GridiDoldur()
        {
            try
            {
                // A new context per fill means Yenile rereads the database rather than reusing
                // entities loaded by an earlier fill.
                using (Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString()))
                {
                    DataTable dt = new DataTable();
                    dt.Columns.Add("KullaniciAdi", typeof(string));
                    dt.Columns.Add("AdiSoyadi", typeof(string));
                    dt.Columns.Add("Firma", typeof(string));
                    dt.Columns.Add("YoneticiMi", typeof(bool));
                    dt.Columns.Add("BeniHatirla", typeof(bool));
                    dt.Columns.Add("ConfigDosyaYolu", typeof(string));
                    // Rows whose user link is null are skipped. ToList loads the rows before the
                    // loop reads navigation properties, while the context is still open.
                    foreach (eF_Beni_Hatirla oturum in lanraVoEnt.eF_Beni_Hatirla.Where(x => x.eF_Firma_Kullanicilari != null).ToList())
                    {
                        eF_Firma_Kullanicilari kullanici = oturum.eF_Firma_Kullanicilari;
                        // A user without a firm gets an empty Firma cell. Beni Hatırla is ticked
                        // only when Beni_Hatirla equals 1, and Yönetici only when Kullanici_Tipi
                        // equals the Yonetici value.
                        dt.Rows.Add(kullanici.Kullanici_Adi, kullanici.Adi + " " + kullanici.Soyadi,
                            kullanici.eF_Firmalar != null ? kullanici.eF_Firmalar.Unvan : "",
                            kullanici.Kullanici_Tipi == (int)YoneticiTipleri.Yonetici, oturum.Beni_Hatirla == 1, oturum.Config_Dosya_Yolu);
                    }
                    gvListe.DataSource = dt;
                    // Columns are looked up by the names given to the DataTable above, so renaming
                    // a DataTable column means renaming it here too.
                    gvListe.Columns["KullaniciAdi"].HeaderText = "Kullanıcı Adı";
                    gvListe.Columns["AdiSoyadi"].HeaderText = "Adı Soyadı";
                    gvListe.Columns["Firma"].HeaderText = "Firma";
                    gvListe.Columns["YoneticiMi"].HeaderText = "Yönetici";
                    gvListe.Columns["BeniHatirla"].HeaderText = "Beni Hatırla";
                    gvListe.Columns["ConfigDosyaYolu"].HeaderText = "Oturum Açılan Profil";
                    gvListe.MasterTemplate.BestFitColumns();
                    // The count is the number of DataTable rows, so logins skipped for having no
                    // user are not counted.
                    pnlUst.Text = dt.Rows.Count + " kullanıcı listelendi";
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading or binding is logged rather than thrown, so the form
                // stays open.
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
            }
        }
    }
}
