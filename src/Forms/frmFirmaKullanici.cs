/*
 * Dialog that creates or edits a firm user account and the settings rows that belong to that user.
 * The constructor opens one entity context and looks up the user by the id passed in, where 0
 * means create. It then fills the firm drop-down and copies the user's fields and settings rows
 * into the controls. Both save buttons run the same validate, confirm and save routine, which
 * writes the user entity and upserts each setting through KullaniciAyariEkleYadaGuncelle into the
 * same context. Everything is committed with a single SaveChanges, and success is reported to the
 * caller only through DialogResult.OK.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using selveLin.Classes;
using selveLin.Tools;
using System.Drawing;
using System.Collections.Generic;
using System.Data;

namespace selveLin.Forms
{
    public partial class frmFirmaKullanici : RadForm
    {
        /// <summary>
        /// Id of the user being edited. 0 selects create mode: SayfaDiliniAyarla uses it to pick
        /// the title and the visible button, and the constructor uses it to switch the active
        /// toggle on.
        /// </summary>
        private int AccountUserId = 0;

        /// <summary>
        /// Tracked user entity loaded from lanraVoEnt, or null when no row matches.
        /// KullaniciEkleYadaGuncelle creates and adds one on the first save, and any later save in
        /// the same dialog updates that same instance.
        /// </summary>
        eF_Firma_Kullanicilari kullanici = null;
        /// <summary>
        /// One context serves both loading and saving, so changes to kullanici and any new settings
        /// rows are tracked together and committed by one SaveChanges call.
        /// </summary>
        Entities lanraVoEnt = null;

        private RadButton btnKullaniciEkle;
        private RadButton btnKullaniciGuncelle;
        private RadButton btnCancel;
        private RadLabel radLabel15;
        private RadLabel radLabel16;
        public RadTextBox txtName;
        public RadTextBox txtUserPasswordAgain;
        public RadTextBox txtUserName;
        public RadTextBox txtUserPassword;
        public RadTextBox txtSurName;
        private RadLabel radLabel17;
        private RadLabel radLabel18;
        private RadLabel radLabel19;
        private RadPageView rpvUserSettings;
        private RadPageViewPage pvpPermissions;
        private RadPageViewPage pvpAllowedSeries;
        private RadGroupBox gbAuthType;
        private RadRadioButton rbAdminUser;
        private RadRadioButton rbStandartUser;
        private RadLabel radLabel1;
        public RadTextBox txtEarsivSerileri;
        private RadLabel lblEarsivSeries;
        public RadTextBox txtEfaturaSerileri;
        private RadLabel lblEfaturaSeries;
        private RadLabel radLabel26;
        private RadDropDownList drpAccounts;
        private RadLabel radLabel5;
        private JCS.ToggleSwitch tsAccountUserIsActive;
        private JCS.ToggleSwitch tsEarsivFaturaSeri;
        private JCS.ToggleSwitch tsEfaturaSeri;
        private RadLabel radLabel2;
        private RadLabel radLabel3;
        private RadLabel radLabel6;
        private RadGroupBox radGroupBox1;
        private RadLabel radLabel4;
        private RadGroupBox gbSyncInvoice;
        private RadLabel radLabel7;
        private JCS.ToggleSwitch tsEfaturalariOtomatikGonderebilirMi;
        private RadLabel radLabel126;
        private JCS.ToggleSwitch tsEarsivFaturalariOtomatikGonderebilirMi;
        private RadLabel radLabel8;
        private JCS.ToggleSwitch tsKullandigiBilgisayardakiDosyaVeKlasorleriKullansin;
        private RadLabel radLabel9;
        private RadLabel radLabel10;
        private RadLabel radLabel11;
        private RadGroupBox radGroupBox2;
        private RadLabel radLabel12;
        private RadLabel radLabel13;
        public RadTextBox txtEirsaliyeSerileri;
        private JCS.ToggleSwitch tsEirsaliyeSeri;
        private RadLabel radLabel22;
        private RadGroupBox radGroupBox4;
        private RadLabel radLabel23;
        private RadLabel radLabel24;
        public RadTextBox txtEsmmSerileri;
        private JCS.ToggleSwitch tsEsmmSeri;
        private RadLabel radLabel14;
        private RadGroupBox radGroupBox3;
        private RadLabel radLabel20;
        private RadLabel radLabel21;
        public RadTextBox txtEmmSerileri;
        private JCS.ToggleSwitch tsEmmSeri;

        /// <summary>
        /// The steps run in a fixed order. kullanici must be loaded before FormuHazirla and
        /// SayfaDiliniAyarla read it, and LoadDropDownList must bind the data source before
        /// FormuHazirla sets SelectedValue, or the stored firm would not be selected.
        /// </summary>
        public frmFirmaKullanici(int AccountUserId = 0)
        {
            kullanici = null;
            lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));
            InitializeComponent();
            this.AccountUserId = AccountUserId;

            // New users start active. For an existing user, FormuHazirla later overwrites this
            // from Durum_Kodu.
            if (AccountUserId == 0)
                tsAccountUserIsActive.Checked = true;

            // With AccountUserId 0 this normally finds no row and leaves kullanici null, which the
            // rest of the form treats as create mode.
            kullanici = lanraVoEnt.eF_Firma_Kullanicilari.Where(x => x.Id == AccountUserId).FirstOrDefault();
            EventleriOlustur();
            LoadDropDownList();
            FormuHazirla();
            SayfaDiliniAyarla();
            this.ThemeName = Ayarlar.SilverTheme;
            btnKullaniciEkle.ThemeName = Ayarlar.SilverTheme;
            btnKullaniciGuncelle.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
            // The dialog opens on the series page rather than the permissions page.
            rpvUserSettings.SelectedPage = pvpAllowedSeries;
            // DropDownList style blocks free text, so SelectedValue always comes from a row of the
            // bound table.
            drpAccounts.DropDownStyle = RadDropDownStyle.DropDownList;
        }

        /// <summary>
        /// Binds the firm drop-down to active firms only. Each firm is labelled by its firm title
        /// or its branch title, depending on a program setting, and a placeholder row sits at index
        /// 0.
        /// </summary>
        private void LoadDropDownList()
        {
            drpAccounts.ValueMember = "Id";
            drpAccounts.DisplayMember = "Unvan";

            var firmaKullanicisiSecenekleri = lanraVoEnt
                                                .eF_Program_Ayarlari
                                                .FirstOrDefault(x => x.Ayar_Adi == "Comboboxlar_Ve_Ust_Tarafta_Gorunecek_Isim");

            // A missing settings row or an empty value becomes "", which is handled the same way
            // as "Firma".
            var secenek = (firmaKullanicisiSecenekleri != null && !string.IsNullOrEmpty(firmaKullanicisiSecenekleri.Ayar_Degeri)) ? firmaKullanicisiSecenekleri.Ayar_Degeri : "";

            DataTable dt = null;
            if (secenek == "" || secenek == "Firma")
            {
                // Rows are projected to Id and Unvan so the table's columns match ValueMember and
                // DisplayMember set above.
                dt = lanraVoEnt
                        .eF_Firmalar.Where(x => x.Durum_Kodu == (int)DurumKodu.Aktif)
                        .Select(x => new
                        {
                            x.Id,
                            x.Unvan
                        })
                        .CopyToDataTable();
            }
            else if (secenek == "Sube")
            {
                // Branch mode keeps the column name Unvan but fills it from Sube_Unvani, so the
                // drop-down binding stays the same.
                dt = lanraVoEnt
                        .eF_Firmalar.Where(x => x.Durum_Kodu == (int)DurumKodu.Aktif)
                        .Select(x => new
                        {
                            x.Id,
                            Unvan = x.Sube_Unvani
                        })
                        .CopyToDataTable();
            }
            // The placeholder row with Id -1 is inserted at index 0. Validation rejects
            // SelectedIndex 0, so this row can never be saved as the user's firm.
            var dr = dt.NewRow();
            dr["Id"] = -1;
            dr["Unvan"] = "Firma Seçiniz...";
            dt.Rows.InsertAt(dr, 0);
            drpAccounts.DataSource = dt;
        }

        /// <summary>
        /// Wires hover colours for the three buttons and a height adjustment on load. None of these
        /// handlers read or write data.
        /// </summary>
        private void EventleriOlustur()
        {
            #region Renk Degisimi
            btnKullaniciEkle.ButtonElement.ShowBorder = false;
            btnKullaniciGuncelle.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;
            // leave is the resting colour, restored on MouseLeave. move is the hover colour,
            // applied on every MouseMove together with the hand cursor.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnKullaniciEkle.MouseMove += (s, e) =>
            {
                btnKullaniciEkle.BackColor = move;
                btnKullaniciEkle.Cursor = Cursors.Hand;
            };
            btnKullaniciGuncelle.MouseMove += (s, e) =>
            {
                btnKullaniciGuncelle.BackColor = move;
                btnKullaniciGuncelle.Cursor = Cursors.Hand;
            };
            btnCancel.MouseMove += (s, e) =>
            {
                btnCancel.BackColor = move;
                btnCancel.Cursor = Cursors.Hand;
            };

            btnKullaniciEkle.MouseLeave += (s, e) =>
            {
                btnKullaniciEkle.BackColor = leave;
            };
            btnKullaniciGuncelle.MouseLeave += (s, e) =>
            {
                btnKullaniciGuncelle.BackColor = leave;
            };
            btnCancel.MouseLeave += (s, e) =>
            {
                btnCancel.BackColor = leave;
            };
            #endregion
            // The form grows by 35 pixels when it loads, after the designer size has been applied.
            this.Load += (s, e) =>
            {
                this.Height = this.Height + 35;
            };
        }

        /// <summary>
        /// Copies an existing user and its settings rows into the controls. In create mode only the
        /// two global switch locks at the top run.
        /// </summary>
        private void FormuHazirla()
        {
            // When automatic sending is turned off program-wide, the matching per-user switch is
            // disabled so it cannot be changed here.
            if (!Ayarlar.eFaturalariOtomatikGondermeAktifMi)
                tsEfaturalariOtomatikGonderebilirMi.Enabled = false;

            if (!Ayarlar.eArsivFaturalariOtomatikGondermeAktifMi)
                tsEarsivFaturalariOtomatikGonderebilirMi.Enabled = false;

            if (kullanici != null)
            {
                // This works because LoadDropDownList has already bound the table whose Id column
                // holds firm ids.
                drpAccounts.SelectedValue = kullanici.Firma_Id;

                // Kullanici_Tipi 0 marks a standard user. The admin button is checked only for the
                // Yonetici value, so any other type leaves both buttons unchecked.
                rbStandartUser.IsChecked = kullanici.Kullanici_Tipi == 0 ? true : false;
                rbAdminUser.IsChecked = kullanici.Kullanici_Tipi == (int)YoneticiTipleri.Yonetici ? true : false;
                txtName.Text = kullanici.Adi;
                txtSurName.Text = kullanici.Soyadi;
                txtUserName.Text = kullanici.Kullanici_Adi;

                var aes = new AESSifreleyici();
                // The stored password is AES-encrypted. Decrypting it fills both password boxes,
                // so validation passes when only other fields are edited.
                var sifre = aes.Decrypt(kullanici.Sifre);

                txtUserPassword.Text = sifre;
                txtUserPasswordAgain.Text = sifre;

                // With the global option off, the switch shows false whatever the settings row
                // holds.
                if (!Ayarlar.eFaturalariOtomatikGondermeAktifMi)
                {
                    tsEfaturalariOtomatikGonderebilirMi.Checked = false;
                }
                else
                {
                    try
                    {
                        // Settings are stored as text, such as "True" or "False". A missing row
                        // makes FirstOrDefault return null, so the .Ayar_Degeri access throws.
                        // That case, or text that bool.Parse rejects, lands in the catch and the
                        // switch shows false.
                        tsEfaturalariOtomatikGonderebilirMi.Checked = bool.Parse(
                                                                        lanraVoEnt
                                                                            .eF_Firma_Kullanici_Ayarlari
                                                                            .Where(x => x.Firma_Kullanici_Id == kullanici.Id && x.Ayar_Adi == "eFaturalariOtomatikGonderebilirMi")
                                                                            .FirstOrDefault()
                                                                            .Ayar_Degeri
                                                                        );
                    }
                    catch
                    {
                        tsEfaturalariOtomatikGonderebilirMi.Checked = false;
                    }
                }

                if (!Ayarlar.eArsivFaturalariOtomatikGondermeAktifMi)
                {
                    tsEarsivFaturalariOtomatikGonderebilirMi.Checked = false;
                }
                else
                {
                    try
                    {
                        tsEarsivFaturalariOtomatikGonderebilirMi.Checked = bool.Parse(
                                                                            lanraVoEnt
                                                                                .eF_Firma_Kullanici_Ayarlari
                                                                                .Where(x => x.Firma_Kullanici_Id == kullanici.Id && x.Ayar_Adi == "eArsivFaturalariOtomatikGonderebilirMi")
                                                                                .FirstOrDefault()
                                                                                .Ayar_Degeri
                                                                            );
                    }
                    catch
                    {
                        tsEarsivFaturalariOtomatikGonderebilirMi.Checked = false;
                    }
                }

                // This switch is read on its own, without any global option gating it.
                try
                {
                    tsKullandigiBilgisayardakiDosyaVeKlasorleriKullansin.Checked = bool.Parse(
                                                                                        lanraVoEnt
                                                                                            .eF_Firma_Kullanici_Ayarlari
                                                                                            .Where(x => x.Firma_Kullanici_Id == kullanici.Id &&
                                                                                                    x.Ayar_Adi == "Kullandigi_Bilgisayardaki_Dosya_Ve_Klasorleri_Kullansin")
                                                                                            .FirstOrDefault()
                                                                                            .Ayar_Degeri
                                                                                        );
                }
                catch
                {
                    tsKullandigiBilgisayardakiDosyaVeKlasorleriKullansin.Checked = false;
                }

                #region Seri Kisimlari

                // When a series row is missing, the empty catch leaves the text box with its
                // designer text. A row with a null value sets the box to empty.
                try
                {
                    txtEfaturaSerileri.Text = lanraVoEnt
                                                .eF_Firma_Kullanici_Ayarlari
                                                .Where(x => x.Firma_Kullanici_Id == kullanici.Id && x.Ayar_Adi == "EfaturaSeries")
                                                .FirstOrDefault()
                                                .Ayar_Degeri;
                }
                catch { }

                try
                {
                    txtEarsivSerileri.Text = lanraVoEnt
                                                .eF_Firma_Kullanici_Ayarlari
                                                .Where(x => x.Firma_Kullanici_Id == kullanici.Id && x.Ayar_Adi == "EarsivSeries")
                                                .FirstOrDefault()
                                                .Ayar_Degeri;
                }
                catch { }

                try
                {
                    txtEirsaliyeSerileri.Text = lanraVoEnt
                                                .eF_Firma_Kullanici_Ayarlari
                                                .Where(x => x.Firma_Kullanici_Id == kullanici.Id && x.Ayar_Adi == "EirsaliyeSeries")
                                                .FirstOrDefault()
                                                .Ayar_Degeri;
                }
                catch { }

                try
                {
                    txtEmmSerileri.Text = lanraVoEnt
                                                .eF_Firma_Kullanici_Ayarlari
                                                .Where(x => x.Firma_Kullanici_Id == kullanici.Id && x.Ayar_Adi == "EmmSeries")
                                                .FirstOrDefault()
                                                .Ayar_Degeri;
                }
                catch { }

                try
                {
                    txtEsmmSerileri.Text = lanraVoEnt
                                                .eF_Firma_Kullanici_Ayarlari
                                                .Where(x => x.Firma_Kullanici_Id == kullanici.Id && x.Ayar_Adi == "EsmmSeries")
                                                .FirstOrDefault()
                                                .Ayar_Degeri;
                }
                catch { }

                #endregion

                #region Serilere Göre Görebilir Kısımları

                // Each visibility switch follows the same pattern: parse the stored text, and fall
                // back to false on a missing row or a value that cannot be parsed.
                try
                {
                    tsEfaturaSeri.Checked = bool.Parse(lanraVoEnt
                                                .eF_Firma_Kullanici_Ayarlari
                                                .Where(x => x.Firma_Kullanici_Id == kullanici.Id && x.Ayar_Adi == "GonderilenFaturaSekmesindenTanimliEfaturaSerileriniGorebilsin")
                                                .FirstOrDefault()
                                                .Ayar_Degeri);
                }
                catch
                {
                    tsEfaturaSeri.Checked = false;
                }

                try
                {
                    tsEarsivFaturaSeri.Checked = bool.Parse(lanraVoEnt
                                                .eF_Firma_Kullanici_Ayarlari
                                                .Where(x => x.Firma_Kullanici_Id == kullanici.Id && x.Ayar_Adi == "GonderilenFaturaSekmesindenTanimliEarsivFaturaSerileriniGorebilsin")
                                                .FirstOrDefault()
                                                .Ayar_Degeri);
                }
                catch
                {
                    tsEarsivFaturaSeri.Checked = false;
                }



                try
                {
                    tsEirsaliyeSeri.Checked = bool.Parse(lanraVoEnt.eF_Firma_Kullanici_Ayarlari
                            .Where(x => x.Firma_Kullanici_Id == kullanici.Id &&
                                   x.Ayar_Adi == "GonderilenIrsaliyeSekmesindenTanimliEirsaliyeSerileriniGorebilsin")
                            .FirstOrDefault()
                            .Ayar_Degeri);
                }
                catch
                {
                    tsEirsaliyeSeri.Checked = false;
                }

                try
                {
                    tsEmmSeri.Checked = bool.Parse(lanraVoEnt.eF_Firma_Kullanici_Ayarlari
                            .Where(x => x.Firma_Kullanici_Id == kullanici.Id &&
                                   x.Ayar_Adi == "GonderilenEmmSekmesindenTanimliEmmSerileriniGorebilsin")
                            .FirstOrDefault()
                            .Ayar_Degeri);
                }
                catch
                {
                    tsEmmSeri.Checked = false;
                }

                try
                {
                    tsEsmmSeri.Checked = bool.Parse(lanraVoEnt.eF_Firma_Kullanici_Ayarlari
                            .Where(x => x.Firma_Kullanici_Id == kullanici.Id &&
                                   x.Ayar_Adi == "GonderilenEsmmSekmesindenTanimliEsmmSerileriniGorebilsin")
                            .FirstOrDefault()
                            .Ayar_Degeri);
                }
                catch
                {
                    tsEsmmSeri.Checked = false;
                }

                #endregion

                // Only DurumKodu.Aktif counts as active. Any other code, including the 2 written
                // for inactive users on save, turns the switch off.
                tsAccountUserIsActive.Checked = kullanici.Durum_Kodu == (int)DurumKodu.Aktif ? true : false;
            }
        }

        /// <summary>
        /// Sets the title and shows one of the two save buttons. In create mode the add button is
        /// moved into the update button's place.
        /// </summary>
        private void SayfaDiliniAyarla()
        {
            if (AccountUserId == 0)
            {
                this.Text = "Yeni Kullanıcı";
                btnKullaniciGuncelle.Visible = false;
                btnKullaniciEkle.Location = btnKullaniciGuncelle.Location;
            }
            else
            {
                // Reads kullanici for the title, so it relies on the constructor having found a
                // user for a non-zero id.
                this.Text = "Kullanıcı Düzenle - " + kullanici.Adi + " " + kullanici.Soyadi;
                btnKullaniciEkle.Visible = false;
            }
        }

        /// <summary>
        /// Both save handlers call the same routine. DialogResult is set only on success, so a
        /// failed validation, a declined confirmation or an error leaves the dialog open.
        /// </summary>
        private void btnAddAccountUser_Click(object sender, EventArgs e)
        {
            if (KullaniciEkleYadaGuncelle())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnUpdateAccountUser_Click(object sender, EventArgs e)
        {
            if (KullaniciEkleYadaGuncelle())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Closes the dialog with Cancel without reaching SaveChanges.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Validates the input, asks for confirmation, then writes the user and all settings rows
        /// in one SaveChanges. Returns true only when that save completes.
        /// </summary>
        private bool KullaniciEkleYadaGuncelle()
        {
            var donus = false;

            try
            {
                // Checks run in order, and hata keeps only the first failure. The e-Fatura and
                // e-Arşiv series are required while the other series are optional. The firm check
                // rejects the placeholder at index 0 and no selection at -1. The duplicate-name
                // check below runs afterwards and replaces hata if a clash is found.
                string hata = "";
                // Password rules, in order: non-empty after trimming, equal to the repeat box, at
                // least 8 characters, an ASCII lower-case letter, an ASCII upper-case letter, a
                // non-word character or underscore, a digit, and none of the listed Turkish
                // letters or a space. For example, "Abc12!xy" passes every check, while "abc12!xy"
                // stops at the upper-case rule.
                if (txtName.Text.Trim().Length == 0)
                    hata = "Adı alanı boş geçilemez!";
                else if (txtSurName.Text.Trim().Length == 0)
                    hata = "Soyadı alanı boş geçilemez!";
                else if (txtUserName.Text.Trim().Length == 0)
                    hata = "Kullanıcı Adı alanı boş geçilemez!";
                else if (txtUserPassword.Text.Trim().Length == 0)
                    hata = "Şifre alanı boş geçilemez!";
                else if (txtUserPassword.Text != txtUserPasswordAgain.Text)
                    hata = "Şifreler uyuşmuyor!";
                else if (!new Regex("^(?=.{8,}$)").Match(txtUserPassword.Text).Success)
                    hata = "Şifre en az 8 karakterli olmalıdır!";
                else if (!new Regex("^(?=.*[a-z])").Match(txtUserPassword.Text).Success)
                    hata = "Şifre en az bir küçük harf içermelidir!";
                else if (!new Regex("^(?=.*[A-Z])").Match(txtUserPassword.Text).Success)
                    hata = "Şifre en az bir büyük harf içermelidir!";
                else if (!new Regex("^(?=.*[\\W_])").Match(txtUserPassword.Text).Success)
                    hata = "Şifre en az bir özel karakter içermelidir!";
                else if (!new Regex("^(?=.*[0-9])").Match(txtUserPassword.Text).Success)
                    hata = "Şifre en az bir rakam içermelidir!";
                else if (txtUserPassword.Text.Any(new List<char> { 'ı', 'ğ', 'ü', 'ş', 'ö', 'ç', 'Ğ', 'Ü', 'Ş', 'İ', 'Ö', 'Ç', ' ' }.Contains))
                    hata = "Şifre, türkçe karakter ve boşluk içermemelidir!";
                else if (txtEfaturaSerileri.Text.Trim().Length == 0)
                    hata = "e-Fatura Seri alanı boş geçilemez!";
                else if (txtEarsivSerileri.Text.Trim().Length == 0)
                    hata = "e-Arşiv Fatura Seri alanı boş geçilemez!";
                else if (drpAccounts.DataSource == null || drpAccounts.Items == null || drpAccounts.Items.Count == 0 || drpAccounts.SelectedIndex == 0 || drpAccounts.SelectedIndex == -1)
                    hata = "Firma Seçmelisiniz!";

                // This is evaluated even when hata is already set. With the placeholder selected,
                // accountId is -1, which matches no firm.
                var accountId = drpAccounts.SelectedValue != null ? (int)drpAccounts.SelectedValue : -1;
                // Looks for an active user in the chosen firm with the same user name. The match
                // is exact on the text as typed, without trimming.
                var accountUser = lanraVoEnt
                    .eF_Firma_Kullanicilari
                    .Where(x => x.Firma_Id == accountId && x.Durum_Kodu == (int)DurumKodu.Aktif && x.Kullanici_Adi == txtUserName.Text)
                    .FirstOrDefault();

                // An update that keeps its own user name finds itself and passes. In create mode,
                // any match counts as a clash.
                if (accountUser != null && (kullanici == null || accountUser.Id != kullanici.Id))
                    hata = accountUser.eF_Firmalar.Unvan + " Firması için " + txtUserName.Text + " kullanıcı adı sistemde mevcut, farklı bir kullanıcı adı deneyin!";

                if (hata.Length > 0)
                {
                    MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // The confirmation wording depends on whether kullanici exists yet. Answering No
                // returns false without touching the entity.
                var process = kullanici == null ? "Kullanıcı oluşturulacak" : "Kullanıcı bilgileri güncellenecek";
                if (DialogResult.Yes == MessageBox.Show(process + ", emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    var dbIslemi = false;
                    // A new entity is added to the context here so that SaveChanges inserts it.
                    // dbIslemi records this for the password date below.
                    if (kullanici == null)
                    {
                        dbIslemi = true;
                        kullanici = new eF_Firma_Kullanicilari();
                        lanraVoEnt.eF_Firma_Kullanicilari.Add(kullanici);
                    }

                    // If the standard button is not checked, the user is saved as Yonetici. The
                    // radio buttons are the only source of the type.
                    kullanici.Kullanici_Tipi = rbStandartUser.IsChecked ? 0 : (int)YoneticiTipleri.Yonetici;
                    kullanici.Firma_Id = accountId;
                    kullanici.Eklenme_Tarihi = DateTime.Now;
                    kullanici.Adi = txtName.Text;
                    kullanici.Soyadi = txtSurName.Text;
                    kullanici.Kullanici_Adi = txtUserName.Text;
                    // The old ciphertext is kept so the password-change date is set for new users
                    // and whenever the newly encrypted value differs from the stored one.
                    var eskiSifre = kullanici.Sifre;
                    var aes = new AESSifreleyici();
                    kullanici.Sifre = aes.Encrypt(txtUserPassword.Text);
                    kullanici.Kripto_Tipi = 2; // AES
                    kullanici.Kullanici_Sifresi_Kriptolandi_Mi = 1;
                    if (dbIslemi || eskiSifre != kullanici.Sifre)
                    {
                        // The change date comes from the database's clock, not from DateTime.Now.
                        kullanici.Sifre_Degistirilme_Tarihi = GenelMethodlar.VeritabaniTarihiniGetir();
                    }
                    // Inactive users are written with status code 2.
                    kullanici.Durum_Kodu = tsAccountUserIsActive.Checked ? (int)DurumKodu.Aktif : 2;

                    // Each call upserts one settings row for kullanici. Booleans are stored
                    // through bool.ToString as "True" or "False", which bool.Parse in FormuHazirla
                    // reads back.
                    KullaniciAyariEkleYadaGuncelle("eFaturalariOtomatikGonderebilirMi", tsEfaturalariOtomatikGonderebilirMi.Checked.ToString());
                    KullaniciAyariEkleYadaGuncelle("eArsivFaturalariOtomatikGonderebilirMi", tsEarsivFaturalariOtomatikGonderebilirMi.Checked.ToString());

                    // Blank series are stored as null rather than as empty text, and FormuHazirla
                    // then shows an empty box for them.
                    KullaniciAyariEkleYadaGuncelle("EfaturaSeries", txtEfaturaSerileri.Text.Trim().Length > 0 ? txtEfaturaSerileri.Text.Trim() : null);
                    KullaniciAyariEkleYadaGuncelle("EarsivSeries", txtEarsivSerileri.Text.Trim().Length > 0 ? txtEarsivSerileri.Text.Trim() : null);
                    KullaniciAyariEkleYadaGuncelle("EirsaliyeSeries", txtEirsaliyeSerileri.Text.Trim().Length > 0 ? txtEirsaliyeSerileri.Text.Trim() : null);
                    KullaniciAyariEkleYadaGuncelle("EmmSeries", txtEmmSerileri.Text.Trim().Length > 0 ? txtEmmSerileri.Text.Trim() : null);
                    KullaniciAyariEkleYadaGuncelle("EsmmSeries", txtEsmmSerileri.Text.Trim().Length > 0 ? txtEsmmSerileri.Text.Trim() : null);
                    KullaniciAyariEkleYadaGuncelle("GonderilenFaturaSekmesindenTanimliEfaturaSerileriniGorebilsin", tsEfaturaSeri.Checked.ToString());
                    KullaniciAyariEkleYadaGuncelle("GonderilenFaturaSekmesindenTanimliEarsivFaturaSerileriniGorebilsin", tsEarsivFaturaSeri.Checked.ToString());
                    KullaniciAyariEkleYadaGuncelle("GonderilenIrsaliyeSekmesindenTanimliEirsaliyeSerileriniGorebilsin", tsEirsaliyeSeri.Checked.ToString());
                    KullaniciAyariEkleYadaGuncelle("GonderilenEmmSekmesindenTanimliEmmSerileriniGorebilsin", tsEmmSeri.Checked.ToString());
                    KullaniciAyariEkleYadaGuncelle("GonderilenEsmmSekmesindenTanimliEsmmSerileriniGorebilsin", tsEsmmSeri.Checked.ToString());

                    KullaniciAyariEkleYadaGuncelle("Kullandigi_Bilgisayardaki_Dosya_Ve_Klasorleri_Kullansin", tsKullandigiBilgisayardakiDosyaVeKlasorleriKullansin.Checked.ToString());

                    // Commits the user and every new or changed settings row together. If it
                    // throws, the catch below logs the error and the method returns false.
                    lanraVoEnt.SaveChanges();

                    // Reloads the user settings program-wide and reruns the automatic sending
                    // routines with the same context, so the saved values are picked up.
                    Ayarlar.KullaniciAyarlariniYukle();
                    Classes.Program.eFaturalariOtomatikGonder(lanraVoEnt);
                    Classes.Program.eArsivFaturalariOtomatikGonder(lanraVoEnt);

                    donus = true;
                    MessageBox.Show("İşlem başarılı", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception, from validation through saving, is logged, and the dialog stays
                // open because false is returned.
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
            }
            return donus;
        }

        /// <summary>
        /// Finds the settings row for kullanici with the given name, or creates one if none exists,
        /// then sets its value and update time. Nothing is written until the caller's SaveChanges.
        /// </summary>
        void KullaniciAyariEkleYadaGuncelle(string ayarAdi, string ayarDegeri)
        {
            bool yeni = false;
            // This query goes to the database, so it sees only rows that are already saved and not
            // rows added earlier in the same save. Each name must therefore be passed at most once
            // per save, or duplicate rows would be added.
            var ayarKaydi = lanraVoEnt.eF_Firma_Kullanici_Ayarlari
                .Where(x => x.Firma_Kullanici_Id == kullanici.Id && x.Ayar_Adi == ayarAdi)
                .FirstOrDefault();

            if (ayarKaydi == null)
            {
                yeni = true;
                ayarKaydi = new eF_Firma_Kullanici_Ayarlari();
            }

            // Linking through the navigation property lets Entity Framework fill
            // Firma_Kullanici_Id at save time. This matters when kullanici is new and has no
            // database id yet.
            ayarKaydi.eF_Firma_Kullanicilari = kullanici;
            ayarKaydi.Ayar_Adi = ayarAdi;
            ayarKaydi.Ayar_Degeri = ayarDegeri;
            ayarKaydi.Guncellenme_Tarihi = DateTime.Now;

            // Only new rows are added here. Existing rows are already tracked by the context, so
            // their changed properties are saved as updates.
            if (yeni)
            {
                lanraVoEnt.eF_Firma_Kullanici_Ayarlari.Add(ayarKaydi);
            }
        }
    }
}
