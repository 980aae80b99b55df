using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    /// <summary>
    /// Behaviour of the ERP connection screen's switches and buttons, shared by all products.
    /// </summary>
    public static class ToggleSwitchClass
    {
        /// <summary>
        /// Normal colour of the screen's buttons, the one the hover colour is undone to.
        /// </summary>
        static readonly Color normalRenk = Color.FromArgb(0, 27, 88);

        public static void ButtonStyle(RadButton btn, Color leave, Color move)
        {
            btn.BackColor = move;
            btn.Cursor = Cursors.Hand;
        }

        public static void ButtonNormalStyle(RadButton btn)
        {
            btn.BackColor = normalRenk;
            btn.Cursor = Cursors.Default;
        }

        #region Dövizli belgeyi TL belgesine dönüştürme
        /// <summary>
        /// Keeps the switch's state in tlBasina and shows the note that the TL queries have to be
        /// chosen while the switch is on.
        /// </summary>
        public static void EfaturaTLBasina(JCS.ToggleSwitch ts, RadRadioButton rbWindowsAuth, RadRadioButton rbSqlServerAuth, Control txtUserName, Control txtPassword, Control txtDatabaseAddress, RadDropDownList drpBaglantiTipleri, Control cbPricesIncludesTax, Control chkEncryptDb, Control lblUyari, ref bool tlBasina)
        {
            TLBasina(ts, lblUyari, ref tlBasina);
        }

        public static void EarsivTLBasina(JCS.ToggleSwitch ts, RadRadioButton rbWindowsAuth, RadRadioButton rbSqlServerAuth, Control txtUserName, Control txtPassword, Control txtDatabaseAddress, RadDropDownList drpBaglantiTipleri, Control cbPricesIncludesTax, Control chkEncryptDb, Control lblUyari, ref bool tlBasina)
        {
            TLBasina(ts, lblUyari, ref tlBasina);
        }

        static void TLBasina(JCS.ToggleSwitch ts, Control lblUyari, ref bool tlBasina)
        {
            tlBasina = ts.Checked;
            if (lblUyari != null)
                lblUyari.Visible = ts.Checked;
        }
        #endregion

        #region Belge numaraları
        /// <summary>
        /// Numbering at print time and numbering by the connector exclude each other: turning on
        /// the print-time switch while the other is on is refused.
        /// </summary>
        static void YazdirmaAnindaAyarla(JCS.ToggleSwitch tsYazdirmaAninda, JCS.ToggleSwitch tsKonnektor)
        {
            if (tsYazdirmaAninda.Checked && tsKonnektor.Checked)
            {
                MessageBox.Show("Bu ayar, ( Fatura Numaralarını Konnektör Ayarlasın ) ayarı ile birlikte kullanılamaz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tsYazdirmaAninda.Checked = false;
            }
        }

        static void KonnektorAyarla(JCS.ToggleSwitch tsKonnektor, JCS.ToggleSwitch tsYazdirmaAninda)
        {
            if (tsKonnektor.Checked && tsYazdirmaAninda.Checked)
            {
                MessageBox.Show("Bu ayar, ( Fatura Numaralarını Konnektör Yazdırma Anında Ayarlasın ) ayarı ile birlikte kullanılamaz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tsKonnektor.Checked = false;
            }
        }

        public static void EfaturaFaturaNumarasinaGoreSiralansin(JCS.ToggleSwitch tsYazdirmaAninda, JCS.ToggleSwitch tsKonnektor) { YazdirmaAnindaAyarla(tsYazdirmaAninda, tsKonnektor); }
        public static void EarsivFaturaNumarasinaGoreSiralansin(JCS.ToggleSwitch tsYazdirmaAninda, JCS.ToggleSwitch tsKonnektor) { YazdirmaAnindaAyarla(tsYazdirmaAninda, tsKonnektor); }
        public static void EmmFaturaNumarasinaGoreSiralansin(JCS.ToggleSwitch tsYazdirmaAninda, JCS.ToggleSwitch tsKonnektor) { YazdirmaAnindaAyarla(tsYazdirmaAninda, tsKonnektor); }
        public static void EsmmFaturaNumarasinaGoreSiralansin(JCS.ToggleSwitch tsYazdirmaAninda, JCS.ToggleSwitch tsKonnektor) { YazdirmaAnindaAyarla(tsYazdirmaAninda, tsKonnektor); }

        public static void EfaturaKonnektordeFaturaNumarasiniAyarla(JCS.ToggleSwitch tsKonnektor, JCS.ToggleSwitch tsYazdirmaAninda) { KonnektorAyarla(tsKonnektor, tsYazdirmaAninda); }
        public static void EArsivKonnektordeFaturaNumarasiniAyarla(JCS.ToggleSwitch tsKonnektor, JCS.ToggleSwitch tsYazdirmaAninda) { KonnektorAyarla(tsKonnektor, tsYazdirmaAninda); }
        public static void EmmKonnektordeFaturaNumarasiniAyarla(JCS.ToggleSwitch tsKonnektor, JCS.ToggleSwitch tsYazdirmaAninda) { KonnektorAyarla(tsKonnektor, tsYazdirmaAninda); }
        public static void EsmmKonnektordeFaturaNumarasiniAyarla(JCS.ToggleSwitch tsKonnektor, JCS.ToggleSwitch tsYazdirmaAninda) { KonnektorAyarla(tsKonnektor, tsYazdirmaAninda); }

        /// <summary>
        /// Despatches have no print-time numbering, so the connector's numbering has no partner
        /// switch to exclude; the form's own handler opens the series settings.
        /// </summary>
        public static void IrsaliyeIrsaliyeNumarasiniAyarla(JCS.ToggleSwitch tsKonnektor)
        {
        }
        #endregion

        #region Otomatik gönderim ve e-posta
        /// <summary>
        /// The timing label and mode list follow the switch; turning it off resets the mode to its
        /// first row and turns off the e-mail notification.
        /// </summary>
        static void OtomatikGonderme(JCS.ToggleSwitch ts, JCS.ToggleSwitch tsEmail, Control lblZaman, RadDropDownList drpSekiller)
        {
            lblZaman.Enabled = ts.Checked;
            drpSekiller.Enabled = ts.Checked;
            if (!ts.Checked)
            {
                if (drpSekiller.Items.Count > 0)
                    drpSekiller.SelectedIndex = 0;
                tsEmail.Checked = false;
            }
        }

        public static void EfaturaFaturalariOtomatikGondermekAktifMi(JCS.ToggleSwitch ts, JCS.ToggleSwitch tsEmail, Control lblZaman, RadDropDownList drpSekiller) { OtomatikGonderme(ts, tsEmail, lblZaman, drpSekiller); }
        public static void EarsivFaturalariOtomatikGondermekAktifMi(JCS.ToggleSwitch ts, JCS.ToggleSwitch tsEmail, Control lblZaman, RadDropDownList drpSekiller) { OtomatikGonderme(ts, tsEmail, lblZaman, drpSekiller); }
        public static void EmmFaturalariOtomatikGondermekAktifMi(JCS.ToggleSwitch ts, JCS.ToggleSwitch tsEmail, Control lblZaman, RadDropDownList drpSekiller) { OtomatikGonderme(ts, tsEmail, lblZaman, drpSekiller); }
        public static void EsmmFaturalariOtomatikGondermekAktifMi(JCS.ToggleSwitch ts, JCS.ToggleSwitch tsEmail, Control lblZaman, RadDropDownList drpSekiller) { OtomatikGonderme(ts, tsEmail, lblZaman, drpSekiller); }

        /// <summary>
        /// The two mail choices follow the switch; turning it on picks "every sending" when neither
        /// is chosen, turning it off clears both.
        /// </summary>
        static void EmailBilgilendirme(JCS.ToggleSwitch ts, RadRadioButton rbHerGonderim, RadRadioButton rbSadeceHatalilar)
        {
            rbHerGonderim.Enabled = ts.Checked;
            rbSadeceHatalilar.Enabled = ts.Checked;
            if (ts.Checked)
            {
                if (!rbHerGonderim.IsChecked && !rbSadeceHatalilar.IsChecked)
                    rbHerGonderim.IsChecked = true;
            }
            else
            {
                rbHerGonderim.IsChecked = false;
                rbSadeceHatalilar.IsChecked = false;
            }
        }

        public static void EFaturaEmailBilgilendirmeAktifMi(JCS.ToggleSwitch ts, RadRadioButton rbHerGonderim, RadRadioButton rbSadeceHatalilar) { EmailBilgilendirme(ts, rbHerGonderim, rbSadeceHatalilar); }
        public static void EarsivEmailBilgilendirmeAktifMi(JCS.ToggleSwitch ts, RadRadioButton rbHerGonderim, RadRadioButton rbSadeceHatalilar) { EmailBilgilendirme(ts, rbHerGonderim, rbSadeceHatalilar); }
        public static void EmmEmailBilgilendirmeAktifMi(JCS.ToggleSwitch ts, RadRadioButton rbHerGonderim, RadRadioButton rbSadeceHatalilar) { EmailBilgilendirme(ts, rbHerGonderim, rbSadeceHatalilar); }
        public static void EsmmEmailBilgilendirmeAktifMi(JCS.ToggleSwitch ts, RadRadioButton rbHerGonderim, RadRadioButton rbSadeceHatalilar) { EmailBilgilendirme(ts, rbHerGonderim, rbSadeceHatalilar); }
        #endregion

        #region Muhasebe fişi
        /// <summary>
        /// The voucher default values can be edited only while voucher transfer is on.
        /// </summary>
        public static void EfaturaMuhasebeFisAktarimiAktifMi(JCS.ToggleSwitch ts, Control pnlVarsayilanDegerler)
        {
            pnlVarsayilanDegerler.Enabled = ts.Checked;
        }

        public static void EarsivMuhasebeFisAktarimiAktifMi(JCS.ToggleSwitch ts, Control pnlVarsayilanDegerler)
        {
            pnlVarsayilanDegerler.Enabled = ts.Checked;
        }
        #endregion
    }
}
