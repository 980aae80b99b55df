/*
 * Checks the ERP connection form, then creates or updates one connection record and its name/value
 * settings in the lanraVoEnt context, and returns true only when the save path finishes.
 * Validation runs in stages: general fields, ERP-specific codes, database connection fields, then
 * the fields of the chosen product. It stops at the first failing rule and shows that rule's
 * warning. After a duplicate check and a Yes/No confirmation, it shows a progress form, test-sends
 * mail where enabled, tests the ERP database, writes all settings with one shared timestamp,
 * prunes rule and tax rows, saves, and then reloads settings and triggers the automatic sending
 * routines. The baglanti field is both input and output: null means "create", and after a create
 * it holds the new entity.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Tools;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Application = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : RadForm
    {
        #region ERP BAĞLANTI

        /// <summary>
        /// Returns false after a validation warning, a duplicate, a "No" answer, a failed mail
        /// test, a failed connection test, or an exception raised before the end. result is set to
        /// true only after SaveChanges and the follow-up reload and auto-send calls have run.
        /// </summary>
        private bool ErpBaglantiEkleYadaGuncelle()
        {
            // Stays false unless the confirmed save path reaches its end. Answering "No" in the
            // confirmation leaves it false without showing any message.
            var result = false;
            // Declared outside the try so the catch block can dispose the progress form if an
            // exception occurs after it was shown. It stays null during validation, so the early
            // returns there have nothing to close.
            frmProgramAcilis programAcilisForm = null;
            try
            {
                // Each check below writes at most one message, and later checks run only while it
                // is still empty, so the user sees just the first failing rule. An empty string
                // means "valid so far", and the final test uses message.Length.
                var message = "";
                // Because of the Trim, a name made only of spaces counts as empty. In the dropdown
                // checks that follow, index 0 is treated as "nothing selected": a list must be
                // bound, non-empty, have a selection past the first item and a non-null value. The
                // chain ends with the version grid, which needs at least one row whose Secili cell
                // is true. That cell is cast to bool for every row while counting.
                if (txtConnectionName.Text.Trim().Length == 0) message = "Bağlantı adını girmelisiniz!";
                else if (drpFirmalar.DataSource == null || drpFirmalar.Items == null || drpFirmalar.Items.Count == 0 || drpFirmalar.SelectedIndex == 0 || drpFirmalar.SelectedValue == null) message = "Firma Seçmelisiniz!";
                else if (drpUrunTipleri.DataSource == null || drpUrunTipleri.Items == null || drpUrunTipleri.Items.Count == 0 || drpUrunTipleri.SelectedIndex == 0 || drpUrunTipleri.SelectedValue == null) message = "Ürün Seçmelisiniz!";
                else if (drpErpTipleri.DataSource == null || drpErpTipleri.Items == null || drpErpTipleri.Items.Count == 0 || drpErpTipleri.SelectedIndex == 0 || drpErpTipleri.SelectedValue == null) message = "Erp Seçmelisiniz!";
                else if (gvVersion.DataSource == null || gvVersion.Rows.Count == 0 || gvVersion.Rows.Where(x => (bool)x.Cells["Secili"].Value).Count() == 0) message = "Versiyon Seçmelisiniz!";

                // The ERP code checks run only after the general fields pass. This also guarantees
                // that drpErpTipleri.SelectedValue is non-null before it is cast to int.
                if (string.IsNullOrEmpty(message))
                {
                    // Firma kodu is required for three ERP types: Luca, Datasoft and Ezdata.
                    // IsNullOrEmpty does not trim here, unlike most text checks in this method, so
                    // a value made of spaces passes. The code is saved trimmed later, and a
                    // trimmed empty value becomes null.
                    if ((int)drpErpTipleri.SelectedValue == (int)ErpTipleri.Luca || (int)drpErpTipleri.SelectedValue == (int)ErpTipleri.Datasoft || (int)drpErpTipleri.SelectedValue == (int)ErpTipleri.Ezdata)
                    {
                        if (string.IsNullOrEmpty(txtFirmaKodu.Text)) message = "Firma Kodu boş geçilemez!";
                    }
                }
                // Runs only if the firm code check passed, so at most one of the two ERP code
                // messages appears.
                if (string.IsNullOrEmpty(message))
                {
                    // Dönem kodu is required only for Luca and Datasoft. Ezdata therefore needs a
                    // firm code but no period code.
                    if ((int)drpErpTipleri.SelectedValue == (int)ErpTipleri.Luca || (int)drpErpTipleri.SelectedValue == (int)ErpTipleri.Datasoft)
                    {
                        if (string.IsNullOrEmpty(txtDonemKodu.Text)) message = "Dönem Kodu boş geçilemez!";
                    }
                }
                // The connection checks run only when every earlier rule passed. The product
                // checks are nested in this block's final else, so they are reached only when the
                // connection fields are also complete.
                if (string.IsNullOrEmpty(message))
                {
                    // Connection types are recognised by comparing the selected item's display
                    // text with BaglantiTipleri member names, so the dropdown text must equal
                    // those names. Every connection type, Firebird and ODBC included, needs a
                    // server address and one of the two authentication buttons. Firebird and ODBC
                    // take a typed database path or name from txtVeritabani. Every other type must
                    // pick a database from drpDatabases past its placeholder item.
                    if (drpBaglantiTipleri.DataSource == null || drpBaglantiTipleri.Items == null || drpBaglantiTipleri.Items.Count == 0 || drpBaglantiTipleri.SelectedIndex == 0 || drpBaglantiTipleri.SelectedValue == null) message = "Bağlantı tipini seçmeniz gerekmektedir!";
                    else if (txtErpDatabaseServerAddress.Text.Trim().Length == 0) message = "Sunucunun adını veya ip'sini girmeniz gerekmektedir!";
                    else if (!rbWindowsAuth.IsChecked && !rbSqlServerAuth.IsChecked) message = "Bağlantı şeklini seçmeniz gerekmektedir!";
                    else if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.FirebirdConnection.ToString() && txtVeritabani.Text.Trim().Length == 0) message = "Veritabanı dosya yolunu girmeniz gerekmektedir!";
                    else if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.OdbcConnection.ToString() && txtVeritabani.Text.Trim().Length == 0) message = "Veritabanı adını girmeniz gerekmektedir!";
                    else if (drpBaglantiTipleri.SelectedItem.Text != BaglantiTipleri.FirebirdConnection.ToString() && drpBaglantiTipleri.SelectedItem.Text != BaglantiTipleri.OdbcConnection.ToString() && (drpDatabases.DataSource == null || drpDatabases.Items == null || drpDatabases.Items.Count == 0 || drpDatabases.SelectedIndex == 0 || drpDatabases.SelectedValue == null)) message = "Veritabanı Seçmelisiniz!";
                    else
                    {
                        // This switch selects on the product's integer value. The saving part
                        // further down selects the same product by comparing item text instead.
                        switch ((int)drpUrunTipleri.SelectedValue)
                        {
                            // The four invoice-like products (eFatura, eArsiv, eMM, eSMM) follow
                            // one pattern. Each has an automatic-send block, a required detail
                            // query, SMTP fields required only with e-mail notification, and rule
                            // checks when accounting transfer is on. Each reads its own set of
                            // controls.
                            case (int)UrunTipleri.eFatura:
                                // The sending-method and timer rules apply only while automatic
                                // sending is switched on. With it off, the method and timer are
                                // not checked, although they are still stored later.
                                if (tsEfaturaFaturalariOtomatikGondermeAktifMi.Checked)
                                {
                                    // The method dropdown must be bound, non-empty and past its
                                    // placeholder at index 0.
                                    if (drpEfaturaOtomatikGondermeSekilleri.DataSource == null || drpEfaturaOtomatikGondermeSekilleri.Items == null || drpEfaturaOtomatikGondermeSekilleri.Items.Count == 0 || drpEfaturaOtomatikGondermeSekilleri.SelectedIndex == 0)
                                    {
                                        message = "Otomatik Gönderme Şeklini Seçmelisiniz!";
                                    }
                                    else if (drpEfaturaOtomatikGondermeSekilleri.SelectedIndex == 1 && nudEfaturaTimerInSeconds.Value <= 0)
                                    {
                                        message = "Timer İçin Sıfırdan Büyük Değer Girmelisiniz!";
                                    }
                                    else if (drpEfaturaOtomatikGondermeSekilleri.SelectedIndex == 1 && nudEfaturaTimerInSeconds.Value < 600)
                                    {
                                        message = "Timer 10 Dakikadan Az Bir Zamana Ayarlanamaz!";
                                    }
                                }
                                if (string.IsNullOrEmpty(message))
                                {
                                    // The detail query is required whether or not automatic
                                    // sending is on. A whitespace-only query counts as empty here.
                                    if (txtEfaturaDetayQuery.Text.Trim().Length == 0) message = "e-Fatura Sorgusu Boş Olamaz!";
                                }
                                // The SMTP fields are required only with e-mail notification on,
                                // and are checked in the order recipients, server, port, user,
                                // password. These checks do not trim, so spaces alone pass. The
                                // port is parsed with Convert.ToInt32 only later, during the mail
                                // test.
                                if (string.IsNullOrEmpty(message) && tsEfaturaEmailBilgilendirmeAktifMi.Checked)
                                {
                                    if (string.IsNullOrEmpty(txtEfaturaAliciMailAdresleri.Text)) message = "Alıcı Mail Adresleri bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEfaturaSmtpSunucuAdresi.Text)) message = "Smtp Sunucu Adresi bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEfaturaSmtpPortNumarasi.Text)) message = "Smtp Port Numarası bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEfaturaSmtpKullaniciAdi.Text)) message = "Smtp Kullanıcı Adı bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEfaturaSmtpKullaniciSifre.Text)) message = "Smtp Kullanıcı Şifre bilgisi boş geçilemez!";
                                }
                                // With accounting voucher transfer on, eFatura checks both its
                                // purchase (Alis) and sales (Satis) rule grids.
                                // KurallariKontrolEt's return value becomes the message.
                                if (string.IsNullOrEmpty(message) && tsEfaturaMuhasebeFisAktarimiAktifMi.Checked)
                                {
                                    message = KurallariKontrolEt(gvEfaturaKurallarAlis);
                                    // The sales grid is checked only when the purchase grid
                                    // produced an empty result, so only the first grid's problem
                                    // is reported.
                                    if (string.IsNullOrEmpty(message)) message = KurallariKontrolEt(gvEfaturaKurallarSatis);
                                }
                                break;
                            // eArsiv applies the same sending, timer, query and SMTP rules to its
                            // own controls.
                            case (int)UrunTipleri.eArsiv:
                                // Same 600-second minimum as eFatura when index 1 of the eArsiv
                                // method list is chosen.
                                if (tsEarsivFaturalariOtomatikGondermeAktifMi.Checked)
                                {
                                    if (drpEarsivOtomatikGondermeSekilleri.DataSource == null || drpEarsivOtomatikGondermeSekilleri.Items == null || drpEarsivOtomatikGondermeSekilleri.Items.Count == 0 || drpEarsivOtomatikGondermeSekilleri.SelectedIndex == 0)
                                    {
                                        message = "Otomatik Gönderme Şeklini Seçmelisiniz!";
                                    }
                                    else if (drpEarsivOtomatikGondermeSekilleri.SelectedIndex == 1 && nudEarsivTimerInSeconds.Value <= 0)
                                    {
                                        message = "Timer İçin Sıfırdan Büyük Değer Girmelisiniz!";
                                    }
                                    else if (drpEarsivOtomatikGondermeSekilleri.SelectedIndex == 1 && nudEarsivTimerInSeconds.Value < 600)
                                    {
                                        message = "Timer 10 Dakikadan Az Bir Zamana Ayarlanamaz!";
                                    }
                                }
                                if (string.IsNullOrEmpty(message))
                                {
                                    if (txtEarsivDetayQuery.Text.Trim().Length == 0) message = "e-Arşiv Sorgusu Boş Olamaz!";
                                }
                                // SMTP fields are untrimmed and required only when eArsiv e-mail
                                // notification is on.
                                if (string.IsNullOrEmpty(message) && tsEarsivEmailBilgilendirmeAktifMi.Checked)
                                {
                                    if (string.IsNullOrEmpty(txtEarsivAliciMailAdresleri.Text)) message = "Alıcı Mail Adresleri bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEarsivSmtpSunucuAdresi.Text)) message = "Smtp Sunucu Adresi bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEarsivSmtpPortNumarasi.Text)) message = "Smtp Port Numarası bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEarsivSmtpKullaniciAdi.Text)) message = "Smtp Kullanıcı Adı bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEarsivSmtpKullaniciSifre.Text)) message = "Smtp Kullanıcı Şifre bilgisi boş geçilemez!";
                                }
                                // eArsiv has only a sales rule grid, so only that grid is checked.
                                if (string.IsNullOrEmpty(message) && tsEarsivMuhasebeFisAktarimiAktifMi.Checked)
                                {
                                    message = KurallariKontrolEt(gvEarsivKurallarSatis);
                                }
                                break;
                            // eMM follows the same pattern with its own controls and has only a
                            // sales rule grid.
                            case (int)UrunTipleri.eMM:
                                // Same 600-second minimum when index 1 of the eMM method list is
                                // chosen.
                                if (tsEmmFaturalariOtomatikGondermeAktifMi.Checked)
                                {
                                    if (drpEmmOtomatikGondermeSekilleri.DataSource == null || drpEmmOtomatikGondermeSekilleri.Items == null || drpEmmOtomatikGondermeSekilleri.Items.Count == 0 || drpEmmOtomatikGondermeSekilleri.SelectedIndex == 0)
                                    {
                                        message = "Otomatik Gönderme Şeklini Seçmelisiniz!";
                                    }
                                    else if (drpEmmOtomatikGondermeSekilleri.SelectedIndex == 1 && nudEmmTimerInSeconds.Value <= 0)
                                    {
                                        message = "Timer İçin Sıfırdan Büyük Değer Girmelisiniz!";
                                    }
                                    else if (drpEmmOtomatikGondermeSekilleri.SelectedIndex == 1 && nudEmmTimerInSeconds.Value < 600)
                                    {
                                        message = "Timer 10 Dakikadan Az Bir Zamana Ayarlanamaz!";
                                    }
                                }
                                if (string.IsNullOrEmpty(message))
                                {
                                    if (txtEmmDetayQuery.Text.Trim().Length == 0) message = "e-MM Sorgusu Boş Olamaz!";
                                }
                                if (string.IsNullOrEmpty(message) && tsEmmEmailBilgilendirmeAktifMi.Checked)
                                {
                                    if (string.IsNullOrEmpty(txtEmmAliciMailAdresleri.Text)) message = "Alıcı Mail Adresleri bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEmmSmtpSunucuAdresi.Text)) message = "Smtp Sunucu Adresi bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEmmSmtpPortNumarasi.Text)) message = "Smtp Port Numarası bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEmmSmtpKullaniciAdi.Text)) message = "Smtp Kullanıcı Adı bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEmmSmtpKullaniciSifre.Text)) message = "Smtp Kullanıcı Şifre bilgisi boş geçilemez!";
                                }
                                // Only the eMM sales rule grid is checked.
                                if (string.IsNullOrEmpty(message) && tsEmmMuhasebeFisAktarimiAktifMi.Checked)
                                {
                                    message = KurallariKontrolEt(gvEmmKurallarSatis);
                                }
                                break;
                            // eSMM repeats the eMM checks against its own controls.
                            case (int)UrunTipleri.eSMM:
                                // Same 600-second minimum when index 1 of the eSMM method list is
                                // chosen.
                                if (tsEsmmFaturalariOtomatikGondermeAktifMi.Checked)
                                {
                                    if (drpEsmmOtomatikGondermeSekilleri.DataSource == null || drpEsmmOtomatikGondermeSekilleri.Items == null || drpEsmmOtomatikGondermeSekilleri.Items.Count == 0 || drpEsmmOtomatikGondermeSekilleri.SelectedIndex == 0)
                                    {
                                        message = "Otomatik Gönderme Şeklini Seçmelisiniz!";
                                    }
                                    else if (drpEsmmOtomatikGondermeSekilleri.SelectedIndex == 1 && nudEsmmTimerInSeconds.Value <= 0)
                                    {
                                        message = "Timer İçin Sıfırdan Büyük Değer Girmelisiniz!";
                                    }
                                    else if (drpEsmmOtomatikGondermeSekilleri.SelectedIndex == 1 && nudEsmmTimerInSeconds.Value < 600)
                                    {
                                        message = "Timer 10 Dakikadan Az Bir Zamana Ayarlanamaz!";
                                    }
                                }
                                if (string.IsNullOrEmpty(message))
                                {
                                    // eSMM's required detail query is txtEsmmDetayQuery. The
                                    // warning text reused here is the one shown for eMM.
                                    if (txtEsmmDetayQuery.Text.Trim().Length == 0) message = "e-MM Sorgusu Boş Olamaz!";
                                }
                                if (string.IsNullOrEmpty(message) && tsEsmmEmailBilgilendirmeAktifMi.Checked)
                                {
                                    if (string.IsNullOrEmpty(txtEsmmAliciMailAdresleri.Text)) message = "Alıcı Mail Adresleri bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEsmmSmtpSunucuAdresi.Text)) message = "Smtp Sunucu Adresi bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEsmmSmtpPortNumarasi.Text)) message = "Smtp Port Numarası bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEsmmSmtpKullaniciAdi.Text)) message = "Smtp Kullanıcı Adı bilgisi boş geçilemez!";
                                    else if (string.IsNullOrEmpty(txtEsmmSmtpKullaniciSifre.Text)) message = "Smtp Kullanıcı Şifre bilgisi boş geçilemez!";
                                }
                                // Only the eSMM sales rule grid is checked.
                                if (string.IsNullOrEmpty(message) && tsEsmmMuhasebeFisAktarimiAktifMi.Checked)
                                {
                                    message = KurallariKontrolEt(gvEsmmKurallarSatis);
                                }
                                break;
                            // eDefter uses no automatic sending, mail or rule grids. It needs a
                            // query, a branch code, a preparer name and both fiscal-year dates,
                            // checked in that order.
                            case (int)UrunTipleri.eDefter:
                                if (txtEdefterQuery.Text.Trim().Length == 0)
                                {
                                    message = "e-Defter Sorgusu Boş Olamaz!";
                                }
                                else if (txtDefterSubeKodu.Text.Trim().Length == 0)
                                {
                                    message = "Defter Şube Kodu Bilgisi Boş Olamaz!";
                                }
                                else if (txtDefterSubeKodu.Text.Trim().Length > 4)
                                {
                                    message = "Defter Şube Kodu Bilgisi 4 Haneli Olmalı!";
                                }
                                else if (txtDefteriHazirlayan.Text.Trim().Length == 0)
                                {
                                    message = "Defteri Hazırlayan Bilgisi Boş Olamaz!";
                                }
                                else if (dtpDokumanMaliYilBaslangic.Value == DateTime.MinValue)
                                {
                                    message = "Döküman Mali Yıl Başlangıç Tarihini Girmeniz Gerekmektedir!";
                                }
                                else if (dtpDokumanMaliYilBitis.Value == DateTime.MinValue)
                                {
                                    message = "Döküman Mali Yıl Bitiş Tarihini Girmeniz Gerekmektedir!";
                                }
                                break;
                            // eIrsaliye needs only its query. A product value with no case in this
                            // switch gets no product-specific checks at all.
                            case (int)UrunTipleri.eIrsaliye:
                                if (txtEirsaliyeQuery.Text.Trim().Length == 0) message = "e-İrsaliye Sorgusu Boş Olamaz!";
                                break;
                        }
                    }
                }

                // Stops here when any rule failed, before the database is touched. No progress
                // form exists yet, so nothing needs disposing.
                if (message.Length > 0)
                {
                    // The warning is modal, so the method returns only after the user closes it.
                    MessageBox.Show(message, "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // Looks for an existing connection with the same firm and product whose Durum_Kodu
                // equals DurumKodu.Aktif. FirstOrDefault examines only one match even if several
                // exist.
                var erpBaglanti = (from x in lanraVoEnt.eF_Erp_Baglantilari
                                   where
                                          x.Firma_Id == (int)drpFirmalar.SelectedValue &&
                                          x.Urun_Id == (int)drpUrunTipleri.SelectedValue &&
                                          x.Durum_Kodu == (int)DurumKodu.Aktif
                                   select x).FirstOrDefault();

                // && binds tighter than ||, so this reads: a match exists, and either the form is
                // creating (baglanti is null) or the match is a different record while the active
                // toggle is on. Creating with any active match is blocked. Editing the same record
                // is allowed. Editing another record with the toggle off is allowed, because that
                // record is then saved with Durum_Kodu 2 rather than 1.
                if (erpBaglanti != null && (baglanti == null || erpBaglanti.Id != baglanti.Id && tsErpProcessIsActive.Checked))
                {
                    // The warning names the firm and product by their displayed text, one per
                    // line.
                    message = "Firma : " + drpFirmalar.SelectedItem.Text + "\n";
                    message += "Ürün : " + drpUrunTipleri.SelectedItem.Text + "\n";
                    message += "Özelliklerine sahip bağlantı mevcut, yenisi eklenemez!";
                    MessageBox.Show(message, "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // The confirmation wording depends only on whether baglanti is null. Any answer
                // other than Yes skips the whole save, and the method returns false.
                var process = baglanti == null ? "Bağlantı oluşturulacak" : "Bağlantı bilgileri güncellenecek";
                if (DialogResult.Yes == MessageBox.Show(process + ", emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Show(this) is non-modal and owned by this form, so execution continues at
                    // once. The status bar shows 50 during the mail test and 100 during the
                    // database test.
                    programAcilisForm = new frmProgramAcilis();
                    programAcilisForm.Show(this);
                    programAcilisForm.UpdateStatusText("İşleminiz yapılıyor, lütfen bekleyiniz...", 50);
                    // The mail test runs before the database test and only for products with
                    // e-mail notification on. eDefter and eIrsaliye never reach a mail test.
                    switch ((int)drpUrunTipleri.SelectedValue)
                    {
                        case (int)UrunTipleri.eFatura:
                            if (tsEfaturaEmailBilgilendirmeAktifMi.Checked)
                            {
                                programAcilisForm.UpdateStatusText("e-mail bilgileri kontrol ediliyor, lütfen bekleyiniz...", 50);
                                // Sends a real test message with the form's eFatura SMTP values
                                // and SSL flag. The code treats a null or empty return as success
                                // and any other string as the error to display. A non-numeric port
                                // makes Convert.ToInt32 throw, which lands in the outer catch,
                                // where the progress form is disposed and the error logged.
                                message = MailHelper.MailGonder("e-Mail Test", "lanraVo e-Mail Test", lanraVoEnt, null, true, txtEfaturaAliciMailAdresleri.Text, txtEfaturaSmtpSunucuAdresi.Text, Convert.ToInt32(txtEfaturaSmtpPortNumarasi.Text), txtEfaturaSmtpKullaniciAdi.Text, txtEfaturaSmtpKullaniciSifre.Text, cbEfaturaSmtpSslGerekliMi.Checked);
                                if (!string.IsNullOrEmpty(message))
                                {
                                    // The progress form is disposed before the warning is shown.
                                    // Returning false here leaves baglanti and the database
                                    // unchanged.
                                    programAcilisForm.Dispose();
                                    MessageBox.Show(message, "e-mail gönderilemedi!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return false;
                                }
                            }
                            break;
                        case (int)UrunTipleri.eArsiv:
                            if (tsEarsivEmailBilgilendirmeAktifMi.Checked)
                            {
                                programAcilisForm.UpdateStatusText("e-mail bilgileri kontrol ediliyor, lütfen bekleyiniz...", 50);
                                // Same mail test with the eArsiv SMTP controls.
                                message = MailHelper.MailGonder("e-Mail Test", "lanraVo e-Mail Test", lanraVoEnt, null, true, txtEarsivAliciMailAdresleri.Text, txtEarsivSmtpSunucuAdresi.Text, Convert.ToInt32(txtEarsivSmtpPortNumarasi.Text), txtEarsivSmtpKullaniciAdi.Text, txtEarsivSmtpKullaniciSifre.Text, cbEarsivSmtpSslGerekliMi.Checked);
                                if (!string.IsNullOrEmpty(message))
                                {
                                    programAcilisForm.Dispose();
                                    MessageBox.Show(message, "e-mail gönderilemedi!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return false;
                                }
                            }
                            break;
                        case (int)UrunTipleri.eMM:
                            if (tsEmmEmailBilgilendirmeAktifMi.Checked)
                            {
                                programAcilisForm.UpdateStatusText("e-mail bilgileri kontrol ediliyor, lütfen bekleyiniz...", 50);
                                // Same mail test with the eMM SMTP controls.
                                message = MailHelper.MailGonder("e-Mail Test", "lanraVo e-Mail Test", lanraVoEnt, null, true, txtEmmAliciMailAdresleri.Text, txtEmmSmtpSunucuAdresi.Text, Convert.ToInt32(txtEmmSmtpPortNumarasi.Text), txtEmmSmtpKullaniciAdi.Text, txtEmmSmtpKullaniciSifre.Text, cbEmmSmtpSslGerekliMi.Checked);
                                if (!string.IsNullOrEmpty(message))
                                {
                                    programAcilisForm.Dispose();
                                    MessageBox.Show(message, "e-mail gönderilemedi!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return false;
                                }
                            }
                            break;
                        case (int)UrunTipleri.eSMM:
                            if (tsEsmmEmailBilgilendirmeAktifMi.Checked)
                            {
                                programAcilisForm.UpdateStatusText("e-mail bilgileri kontrol ediliyor, lütfen bekleyiniz...", 50);
                                // Same mail test with the eSMM SMTP controls.
                                message = MailHelper.MailGonder("e-Mail Test", "lanraVo e-Mail Test", lanraVoEnt, null, true, txtEsmmAliciMailAdresleri.Text, txtEsmmSmtpSunucuAdresi.Text, Convert.ToInt32(txtEsmmSmtpPortNumarasi.Text), txtEsmmSmtpKullaniciAdi.Text, txtEsmmSmtpKullaniciSifre.Text, cbEsmmSmtpSslGerekliMi.Checked);
                                if (!string.IsNullOrEmpty(message))
                                {
                                    programAcilisForm.Dispose();
                                    MessageBox.Show(message, "e-mail gönderilemedi!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return false;
                                }
                            }
                            break;
                    }
                    programAcilisForm.UpdateStatusText("Erp veritabanı bağlantısı kontrol ediliyor, lütfen bekleyiniz...", 100);
                    // TestConnection returns an exception when the ERP database cannot be reached
                    // and null on success. It runs after the mail test, so a bad SMTP setup is
                    // reported first.
                    var exception = TestConnection();
                    if (exception != null)
                    {
                        programAcilisForm.Dispose();
                        // On failure the error is logged with the first flag true, the same flag
                        // the outer catch uses. The method returns before any entity is created or
                        // changed.
                        Logger.WriteLineError(true, "Erp veritabanı bağlantısı sağlanamadı!", exception, false);
                        return false;
                    }
                    // A new entity is created only when the form is in create mode. It is added to
                    // the context here and persisted only by the SaveChanges call further down.
                    if (baglanti == null)
                    {
                        baglanti = new eF_Erp_Baglantilari();
                        lanraVoEnt.eF_Erp_Baglantilari.Add(baglanti);
                    }
                    // Set to active here, then overwritten near the end from tsErpProcessIsActive,
                    // so the toggle decides the stored status.
                    baglanti.Durum_Kodu = (int)DurumKodu.Aktif;
                    baglanti.Erp_Id = (int)drpErpTipleri.SelectedValue;
                    // Uses the first grid row whose Secili cell is true. Validation guaranteed at
                    // least one such row, and when several are checked only the first counts. The
                    // same expression is evaluated again when calling ErpSorgulariniCalistir.
                    baglanti.Erp_Versiyon = gvVersion.Rows.Where(x => (bool)x.Cells["Secili"].Value).FirstOrDefault().Cells["Version"].Value.ToString();
                    baglanti.Firma_Id = (int)drpFirmalar.SelectedValue;
                    baglanti.Urun_Id = (int)drpUrunTipleri.SelectedValue;
                    baglanti.Baglanti_Adi = txtConnectionName.Text;
                    // The GUID is generated only once, in uppercase default "D" text. On update
                    // the existing value is kept unchanged.
                    if (string.IsNullOrEmpty(baglanti.Firma_Urun_Guid))
                    {
                        baglanti.Firma_Urun_Guid = Guid.NewGuid().ToString().ToUpper();
                    }
                    // The server date is read first as a fallback. The LTS date replaces it when
                    // that call succeeds, and a failure is only logged. The same now value is
                    // passed to every setting call and becomes Guncellenme_Tarihi.
                    var now = GenelMethodlar.VeritabaniTarihiniGetir();
                    try
                    {
                        now = GenelMethodlar.LtsVeritabaniTarihiniGetir();
                    }
                    catch (Exception ltsEx)
                    {
                        Logger.WriteLineError(false, "", ltsEx, false);
                    }
                    // One encryptor instance is reused for every password value below. Those
                    // calls, and only those, pass the extra true argument to
                    // ErpBaglantiAyariEkleYadaGuncelle.
                    var sifreleyici = new AESSifreleyici();
                    // The settings written next are common to all products. Each call passes the
                    // timestamp, a setting name and a value, and empty inputs become null rather
                    // than empty strings. Baglanti_Tipi stores the dropdown's display text, which
                    // the validation above also compares against BaglantiTipleri names.
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Baglanti_Tipi", drpBaglantiTipleri.SelectedItem.Text);
                    // The DSN driver is stored only for ODBC. Every other connection type passes
                    // null.
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Dsn_Driver", drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.OdbcConnection.ToString() ? txtDsnDriver.Text : null);
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Sunucu_Adresi", txtErpDatabaseServerAddress.Text);
                    // Port and network library are optional. Blank text, after trimming, becomes
                    // null.
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Port_Numarasi", txtErpDatabasePort.Text.Trim().Length > 0 ? txtErpDatabasePort.Text.Trim() : null);
                    // Mirrors the validation rule. Firebird and ODBC store the trimmed typed path
                    // or name, and every other type stores the selected database's text.
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Veritabani_Adi", drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.FirebirdConnection.ToString() || drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.OdbcConnection.ToString() ? txtVeritabani.Text.Trim() : drpDatabases.SelectedItem.Text);
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Ag_Kitapligi", txtErpDatabaseNetworkLibrary.Text.Trim().Length > 0 ? txtErpDatabaseNetworkLibrary.Text.Trim() : null);
                    // Windows authentication stores the text "True". SQL Server authentication
                    // stores null here but passes the database user name and encrypted password;
                    // with Windows authentication those two receive null.
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Guvenlik_Turu", rbWindowsAuth.IsChecked ? rbWindowsAuth.IsChecked.ToString() : null);
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Veritabani_Kullanici_Adi", rbSqlServerAuth.IsChecked ? txtErpVeritabaniKullaniciAdi.Text : null);
                    // The database password is encrypted without trimming. The ERP password two
                    // lines below is trimmed first.
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Veritabani_Kullanici_Sifre", rbSqlServerAuth.IsChecked ? sifreleyici.Encrypt(txtErpVeritabaniKullaniciSifre.Text) : null, true);
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Kullanici_Adi", txtErpKullaniciAdi.Text.Trim().Length > 0 ? txtErpKullaniciAdi.Text.Trim() : null);
                    // A blank ERP password, after trimming, is stored as null instead of being
                    // encrypted.
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Kullanici_Sifre", txtErpKullaniciSifre.Text.Trim().Length > 0 ? sifreleyici.Encrypt(txtErpKullaniciSifre.Text.Trim()) : null, true);
                    // Firma and dönem codes are stored whenever typed, even for ERP types whose
                    // validation does not require them.
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Firma_Kodu", txtFirmaKodu.Text.Trim().Length > 0 ? txtFirmaKodu.Text.Trim() : null);
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Donem_Kodu", txtDonemKodu.Text.Trim().Length > 0 ? txtDonemKodu.Text.Trim() : null);
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Kodu", txtErpKodu.Text.Trim().Length > 0 ? txtErpKodu.Text.Trim() : null);
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Tarih_Formati", txtErpTarihFormati.Text.Trim().Length > 0 ? txtErpTarihFormati.Text.Trim() : null);
                    // The XML folder path is stored only when text is present and the ERP dropdown
                    // text is Luca or Datasoft. For any other ERP, null is passed even when the
                    // box has text.
                    ErpBaglantiAyariEkleYadaGuncelle(now, "Gonderilecek_Fatura_Xml_Klasor_Yolu", txtGonderilecekFaturaXmlKlasorYolu.Text.Trim().Length > 0 && (drpErpTipleri.SelectedItem.Text == ErpTipleri.Luca.ToString() || drpErpTipleri.SelectedItem.Text == ErpTipleri.Datasoft.ToString()) ? txtGonderilecekFaturaXmlKlasorYolu.Text.Trim() : null);
                    // The product branches compare the display text with UrunTipleri member names,
                    // not SelectedValue as validation does. If the text differs from the enum
                    // name, no branch runs and only the common settings are written.
                    if (drpUrunTipleri.SelectedItem.Text == UrunTipleri.eFatura.ToString())
                    {
                        // eFatura stores detail and header queries, plus separate TL variants of
                        // both. Each is trimmed and becomes null when blank.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Sorgusu", txtEfaturaDetayQuery.Text.Trim().Length > 0 ? txtEfaturaDetayQuery.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Header_Sorgusu", txtEfaturaHeaderQuery.Text.Trim().Length > 0 ? txtEfaturaHeaderQuery.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Sorgusu_TL", txtEfaturaDetayQueryTL.Text.Trim().Length > 0 ? txtEfaturaDetayQueryTL.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Header_Sorgusu_TL", txtEfaturaHeaderQueryTL.Text.Trim().Length > 0 ? txtEfaturaHeaderQueryTL.Text.Trim() : null);
                        // Toggle states are stored as bool.ToString(), "True" or "False", and are
                        // passed whether on or off. Text fields, by contrast, become null when
                        // blank.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin", tsEfaturaHeaderVeKalemBilgileriAyriSorgulardanAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin", tsEfaturaFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Numaralarini_Konnektor_Ayarlasin", tsEfaturaFaturaNumaralariniKonnektorAyarlasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Seri_Takibi_Erpden_Alinsin", tsEfaturaSeriTakibiErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi", tsEfaturaGecmiseDonukFaturaNumarasiVermeAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Faturalari_Otomatik_Gonderme_Aktif_Mi", tsEfaturaFaturalariOtomatikGondermeAktifMi.Checked.ToString());
                        // The sending method stores the selected item's text once past the
                        // placeholder. The timer seconds are stored as the spin value's text only
                        // when index 1 is chosen, and picking another method passes null.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Otomatik_Gonderme_Sekli", drpEfaturaOtomatikGondermeSekilleri.SelectedIndex > 0 ? drpEfaturaOtomatikGondermeSekilleri.SelectedItem.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Otomatik_Gonderme_Timer_In_Seconds", drpEfaturaOtomatikGondermeSekilleri.SelectedIndex == 1 ? nudEfaturaTimerInSeconds.Value.ToString() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Email_Bilgilendirme_Aktif_Mi", tsEfaturaEmailBilgilendirmeAktifMi.Checked.ToString());
                        // Recipients and SMTP values are saved trimmed even when notification is
                        // off, so typed values are kept for later use.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Alici_Mail_Adresleri", txtEfaturaAliciMailAdresleri.Text.Trim().Length > 0 ? txtEfaturaAliciMailAdresleri.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Sunucu_Adresi", txtEfaturaSmtpSunucuAdresi.Text.Trim().Length > 0 ? txtEfaturaSmtpSunucuAdresi.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Port_Numarasi", txtEfaturaSmtpPortNumarasi.Text.Trim().Length > 0 ? txtEfaturaSmtpPortNumarasi.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Kullanici_Adi", txtEfaturaSmtpKullaniciAdi.Text.Trim().Length > 0 ? txtEfaturaSmtpKullaniciAdi.Text.Trim() : null);
                        // The SMTP password is trimmed and then encrypted, and a blank password is
                        // stored as null.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Kullanici_Sifre", txtEfaturaSmtpKullaniciSifre.Text.Trim().Length > 0 ? sifreleyici.Encrypt(txtEfaturaSmtpKullaniciSifre.Text.Trim()) : null, true);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Ssl_Gerekli_Mi", cbEfaturaSmtpSslGerekliMi.Checked.ToString());
                        // The flags stored from here through the invoice-numbering and amount
                        // options are written as "True" or "False" regardless of other toggles.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Coklu_Dizayn_Kullanimi_Aktif_Mi", tsEfaturaCokluDizaynKullanimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi", tsEfaturaGecmiseDonukCokluDizaynKullanimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Indirimleri_Konnektor_Hesaplasin", tsEfaturaIndirimleriKonnektorHesaplasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Vergiler_Erpden_Alinsin", tsEfaturaVergilerErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Mal_Hizmet_Tutari_Erpden_Alinsin", tsEfaturaMalHizmetTutariErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin", tsEfaturaMalHizmetToplamTutariErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Toplam_Iskonto_Erpden_Alinsin", tsEfaturaToplamIskontoErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin", tsEfaturaVergilerDahilToplamTutarErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Odenecek_Tutar_Erpden_Alinsin", tsEfaturaOdenecekTutarErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Dovizli_Belgenin_TL_Belgesine_Donusturulmesi_Aktif_Mi", tsEfaturaErpDovizliFaturalarinTLFaturasinaDonusturulmesiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Red_Edilen_Faturalar_Erpye_Alinsin", tsEfaturaRedEdilenFaturalarErpyeAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi", tsEfaturaErpyeAktarilmaAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Faturalari_Mukellef_Listesine_Gore_Ayir", tsEfaturaFaturalariMukellefListesineGoreAyir.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Muhasebe_Fis_Aktarimi_Aktif_Mi", tsEfaturaMuhasebeFisAktarimiAktifMi.Checked.ToString());
                        // This setting name and several below, such as
                        // Red_Edilen_Faturalar_Erpye_Alinsin and Erp_Proje_Kodu, are written only
                        // in the eFatura branch.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eFaturalar_eArsiv_Webserviceden_Mi_Getirilecek", tsEfaturalarEarsivWebservicedenMiGetirilecek.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Kayitli_Faturalari_Cikar", tsEfaturaKayitliFaturalariCikar.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gelen_Ticari_Faturalarin_Uygulama_Yanitlari_Otomatik_Gonderilsin", tsEfaturaGelenTicariFaturalarinUygulamaYanitlariOtomatikGonderilsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Indirimler_Not_Alanina_Yazilsin", tsEfaturaIndirimlerNotAlaninaYazilsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin", tsEfaturaNotAlaninaDovizliFaturalarinTlTutariYazilsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Proje_Kodu", txtEfaturaErpProjeKodu.Text.Trim().Length > 0 ? txtEfaturaErpProjeKodu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Dekont_Seri_Numarasi", txtEfaturaErpDekontSeriNumarasi.Text.Trim().Length > 0 ? txtEfaturaErpDekontSeriNumarasi.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Barkodlanacak_Bilgiler", txtEfaturaBarkodlanacakBilgiler.Text.Trim().Length > 0 ? txtEfaturaBarkodlanacakBilgiler.Text.Trim() : null);
                        // The list is normalised before storage: single and double quotes, CRLF
                        // pairs, bare line feeds, spaces and tabs are removed, then empty pieces
                        // are dropped when splitting on commas. For example "'123',
                        // \"456\"\n,,789" becomes "123,456,789".
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Tutar_Kontrol_Edilmeyecek_VknTcknler", txtEfaturaTutarKontrolEdilmeyecekVknTcknler.Text.Trim().Length > 0 ? string.Join(",", txtEfaturaTutarKontrolEdilmeyecekVknTcknler.Text.Replace("'", "").Replace("\"", "").Replace("\r\n", "").Replace("\n", "").Replace(" ", "").Replace("\t", "").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList()) : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi", tsEfaturaErpyeAktarildiktanSonraArsiveKaldirilsinMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Muhasebe_Referans_Kodu_Secimi_Aktif_Mi", tsEfaturaMuhasebeReferansKoduSecimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gelen_Fatura_Erpye_Aktarilirken_Irsaliye_Aranacak_Mi", tsEfaturaGelenFaturaErpyeAktarilirkenIrsaliyeAranacakMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Belgeler_Erpye_Aktarilirken_Belge_Tipi_Aranacak_Mi", tsBelgelerErpyeAktarilirkenBelgeTipiAranacakMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Belgeler_Erpye_Aktarilirken_Depo_Aranacak_Mi", tsBelgelerErpyeAktarilirkenDepoAranacakMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Belgeler_Erpye_Dekont_Olarak_Aktarilirken_Muhasebe_Referans_Kodu_Aranacak_Mi", tsBelgelerErpyeDekontOlarakAktarilirkenMuhasebeReferansKoduAranacakMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gelen_Belgeler_Icin_Is_Akisi_Kullanilsin_Mi", tsEfaturaGelenFaturalarIcinIsAkisiKullanilsinMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Aktarim_Sirasinda_Tutar_Kontrolu_Aktif_Mi", tsEfaturaAktarimSirasindaTutarKontrolüAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Xmllerine_Doviz_Kuru_Eklenecek_Mi", tsEfaturaFaturaXmllerineDovizKuruEklenecekMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eFaturalar_Sorgudan_Mi_Filtrelenecek", tsEfaturalarSorgudanMiFiltrelenecek.Checked.ToString());
                        // The query fields from here down are each trimmed and stored as null when
                        // blank.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", txtEfaturaGonderildiktenSonraErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEfaturaGonderildiktenSonraErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu", txtEfaturaIptalEdildiktenSonraErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEfaturaIptalEdildiktenSonraErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Fatura_Numarasi_Cekme_Sorgusu", txtEfaturaErpFaturaNumarasiCekmeSorgusu.Text.Trim().Length > 0 ? txtEfaturaErpFaturaNumarasiCekmeSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Pay_Payda_Cekme_Sorgusu", txtEfaturaErpPayPaydaCekmeSorgusu.Text.Trim().Length > 0 ? txtEfaturaErpPayPaydaCekmeSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Varsayilan_Depo_Adi", txtEfaturaErpVarsayilanDepoAdi.Text.Trim().Length > 0 ? txtEfaturaErpVarsayilanDepoAdi.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Listesi_Sorgusu", txtEfaturaErpCariKartListesiSorgusu.Text.Trim().Length > 0 ? txtEfaturaErpCariKartListesiSorgusu.Text.Trim() : null);
                        // Unlike its neighbours, this query is stored without trimming.
                        // Surrounding whitespace is kept, and text of only spaces is stored as
                        // typed rather than as null.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Sql_Row_Number_Sorgusu", txtEfaturaSqlRowNumberSorgusu.Text.Length > 0 ? txtEfaturaSqlRowNumberSorgusu.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Bilgileri_Cekme_Sorgusu", txtEfaturaErpCariBilgileriCekmeSorgusu.Text.Trim().Length > 0 ? txtEfaturaErpCariBilgileriCekmeSorgusu.Text.Trim() : null);
                        // This one is also stored untrimmed, with the same effect on whitespace.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Belge_Numarasi_Degistirme_Sorgusu", txtEfaturaErpBelgeNumarasiDegistirmeSorgusu.Text.Length > 0 ? txtEfaturaErpBelgeNumarasiDegistirmeSorgusu.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa", txtEfaturaErpCariKartBirKayitEslesiyorsa.Text.Trim().Length > 0 ? txtEfaturaErpCariKartBirKayitEslesiyorsa.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa", txtEfaturaErpCariKartBirdenFazlaKayitEslesiyorsa.Text.Trim().Length > 0 ? txtEfaturaErpCariKartBirdenFazlaKayitEslesiyorsa.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu", txtEfaturaIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text.Trim().Length > 0 ? txtEfaturaIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu", txtEfaturaCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEfaturaCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", txtEfaturaErpCariEfaturaMukellefiMiKosulu.Text.Trim().Length > 0 ? txtEfaturaErpCariEfaturaMukellefiMiKosulu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Vergi_Sorgusu", txtEfaturaErpVergiSorgusu.Text.Trim().Length > 0 ? txtEfaturaErpVergiSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Sube_Sorgusu", txtEfaturaErpSubeSorgusu.Text.Trim().Length > 0 ? txtEfaturaErpSubeSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Firma_Sube_Sorgusu", txtEfaturaErpFirmaSubeSorgusu.Text.Trim().Length > 0 ? txtEfaturaErpFirmaSubeSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Sql_Uyari_Kosulu", txtEfaturaErpSqlUyariKosulu.Text.Trim().Length > 0 ? txtEfaturaErpSqlUyariKosulu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Sql_Uyari_Mesaji", txtEfaturaErpSqlUyariMesaji.Text.Trim().Length > 0 ? txtEfaturaErpSqlUyariMesaji.Text.Trim() : null);
                        // Account codes for accounting transfer are passed only while the toggle
                        // is on. With it off these names are not passed at all, and the cleanup
                        // further down does not cover them.
                        if (tsEfaturaMuhasebeFisAktarimiAktifMi.Checked)
                        {
                            // The purchase side stores deductible VAT and purchase accounts for
                            // the rate suffixes 0, 1, 8 and 18, plus its own discount account. The
                            // sales side below stores calculated VAT and domestic sales accounts
                            // for the same suffixes, plus a sales discount account.
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Indirilecek_Kdv0", txtEfaturaIndirilecekKdv0.Text.Trim().Length > 0 ? txtEfaturaIndirilecekKdv0.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Indirilecek_Kdv1", txtEfaturaIndirilecekKdv1.Text.Trim().Length > 0 ? txtEfaturaIndirilecekKdv1.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Indirilecek_Kdv8", txtEfaturaIndirilecekKdv8.Text.Trim().Length > 0 ? txtEfaturaIndirilecekKdv8.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Indirilecek_Kdv18", txtEfaturaIndirilecekKdv18.Text.Trim().Length > 0 ? txtEfaturaIndirilecekKdv18.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Mal_Alis0", txtEfaturaMalAlis0.Text.Trim().Length > 0 ? txtEfaturaMalAlis0.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Mal_Alis1", txtEfaturaMalAlis1.Text.Trim().Length > 0 ? txtEfaturaMalAlis1.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Mal_Alis8", txtEfaturaMalAlis8.Text.Trim().Length > 0 ? txtEfaturaMalAlis8.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Mal_Alis18", txtEfaturaMalAlis18.Text.Trim().Length > 0 ? txtEfaturaMalAlis18.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Toplam_Iskonto_Hesabi_Alis", txtEfaturaToplamIskontoHesabiAlis.Text.Trim().Length > 0 ? txtEfaturaToplamIskontoHesabiAlis.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv0", txtEfaturaHesaplananKdv0.Text.Trim().Length > 0 ? txtEfaturaHesaplananKdv0.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv1", txtEfaturaHesaplananKdv1.Text.Trim().Length > 0 ? txtEfaturaHesaplananKdv1.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv8", txtEfaturaHesaplananKdv8.Text.Trim().Length > 0 ? txtEfaturaHesaplananKdv8.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv18", txtEfaturaHesaplananKdv18.Text.Trim().Length > 0 ? txtEfaturaHesaplananKdv18.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar0", txtEfaturaYurticiSatislar0.Text.Trim().Length > 0 ? txtEfaturaYurticiSatislar0.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar1", txtEfaturaYurticiSatislar1.Text.Trim().Length > 0 ? txtEfaturaYurticiSatislar1.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar8", txtEfaturaYurticiSatislar8.Text.Trim().Length > 0 ? txtEfaturaYurticiSatislar8.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar18", txtEfaturaYurticiSatislar18.Text.Trim().Length > 0 ? txtEfaturaYurticiSatislar18.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Toplam_Iskonto_Hesabi_Satis", txtEfaturaToplamIskontoHesabiSatis.Text.Trim().Length > 0 ? txtEfaturaToplamIskontoHesabiSatis.Text.Trim() : null);
                            // eFatura passes both its purchase and sales rule and tax grids. The
                            // other invoice products pass null for the purchase side.
                            AlisVeSatisMuhasebeFisKurallariniVeVergileriniEkleYadaGuncelle(now, gvEfaturaKurallarAlis, gvEfaturaKurallarSatis, gvEfaturaVergilerAlis, gvEfaturaVergilerSatis);
                        }
                    }
                    else if(drpUrunTipleri.SelectedItem.Text == UrunTipleri.eArsiv.ToString())
                    {
                        // eArsiv stores the same kind of queries, flags and SMTP values as eFatura
                        // from its own controls. It omits the eFatura-only names such as
                        // Red_Edilen_Faturalar_Erpye_Alinsin, Erp_Proje_Kodu, Erp_Sube_Sorgusu and
                        // the purchase accounts.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Sorgusu", txtEarsivDetayQuery.Text.Trim().Length > 0 ? txtEarsivDetayQuery.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Header_Sorgusu", txtEarsivHeaderQuery.Text.Trim().Length > 0 ? txtEarsivHeaderQuery.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Sorgusu_TL", txtEarsivDetayQueryTL.Text.Trim().Length > 0 ? txtEarsivDetayQueryTL.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Header_Sorgusu_TL", txtEarsivHeaderQueryTL.Text.Trim().Length > 0 ? txtEarsivHeaderQueryTL.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin", tsEarsivHeaderVeKalemBilgileriAyriSorgulardanAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin", tsEarsivFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Numaralarini_Konnektor_Ayarlasin", tsEarsivFaturaNumaralariniKonnektorAyarlasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Seri_Takibi_Erpden_Alinsin", tsEarsivSeriTakibiErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi", tsEarsivGecmiseDonukFaturaNumarasiVermeAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Faturalari_Otomatik_Gonderme_Aktif_Mi", tsEarsivFaturalariOtomatikGondermeAktifMi.Checked.ToString());
                        // Stores the eArsiv sending method when past the placeholder, and the
                        // timer only when index 1 is chosen.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Otomatik_Gonderme_Sekli", drpEarsivOtomatikGondermeSekilleri.SelectedIndex > 0 ? drpEarsivOtomatikGondermeSekilleri.SelectedItem.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Otomatik_Gonderme_Timer_In_Seconds", drpEarsivOtomatikGondermeSekilleri.SelectedIndex == 1 ? nudEarsivTimerInSeconds.Value.ToString() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Email_Bilgilendirme_Aktif_Mi", tsEarsivEmailBilgilendirmeAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Alici_Mail_Adresleri", txtEarsivAliciMailAdresleri.Text.Trim().Length > 0 ? txtEarsivAliciMailAdresleri.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Sunucu_Adresi", txtEarsivSmtpSunucuAdresi.Text.Trim().Length > 0 ? txtEarsivSmtpSunucuAdresi.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Port_Numarasi", txtEarsivSmtpPortNumarasi.Text.Trim().Length > 0 ? txtEarsivSmtpPortNumarasi.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Kullanici_Adi", txtEarsivSmtpKullaniciAdi.Text.Trim().Length > 0 ? txtEarsivSmtpKullaniciAdi.Text.Trim() : null);
                        // The eArsiv SMTP password is trimmed and encrypted, with the extra true
                        // argument.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Kullanici_Sifre", txtEarsivSmtpKullaniciSifre.Text.Trim().Length > 0 ? sifreleyici.Encrypt(txtEarsivSmtpKullaniciSifre.Text.Trim()) : null, true);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Ssl_Gerekli_Mi", cbEarsivSmtpSslGerekliMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Coklu_Dizayn_Kullanimi_Aktif_Mi", tsEarsivCokluDizaynKullanimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi", tsEarsivGecmiseDonukCokluDizaynKullanimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Muhasebe_Fis_Aktarimi_Aktif_Mi", tsEarsivMuhasebeFisAktarimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Indirimleri_Konnektor_Hesaplasin", tsEarsivIndirimleriKonnektorHesaplasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Vergiler_Erpden_Alinsin", tsEarsivVergilerErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Mal_Hizmet_Tutari_Erpden_Alinsin", tsEarsivMalHizmetTutariErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin", tsEarsivMalHizmetToplamTutariErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Toplam_Iskonto_Erpden_Alinsin", tsEarsivToplamIskontoErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin", tsEarsivVergilerDahilToplamTutarErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Odenecek_Tutar_Erpden_Alinsin", tsEarsivOdenecekTutarErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Dovizli_Belgenin_TL_Belgesine_Donusturulmesi_Aktif_Mi", tsEarsivErpDovizliFaturalarinTLFaturasinaDonusturulmesiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Faturalari_Mukellef_Listesine_Gore_Ayir", tsEarsivFaturalariMukellefListesineGoreAyir.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi", tsEarsivErpyeAktarilmaAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Kayitli_Faturalari_Cikar", tsEarsivKayitliFaturalariCikar.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Indirimler_Not_Alanina_Yazilsin", tsEarsivIndirimlerNotAlaninaYazilsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin", tsEarsivNotAlaninaDovizliFaturalarinTlTutariYazilsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Barkodlanacak_Bilgiler", txtEarsivBarkodlanacakBilgiler.Text.Trim().Length > 0 ? txtEarsivBarkodlanacakBilgiler.Text.Trim() : null);
                        // Uses the same normalisation as eFatura: quotes and whitespace are
                        // removed and empty comma pieces dropped.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Tutar_Kontrol_Edilmeyecek_VknTcknler", txtEarsivTutarKontrolEdilmeyecekVknTcknler.Text.Trim().Length > 0 ? string.Join(",", txtEarsivTutarKontrolEdilmeyecekVknTcknler.Text.Replace("'", "").Replace("\"", "").Replace("\r\n", "").Replace("\n", "").Replace(" ", "").Replace("\t", "").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList()) : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", txtEarsivGonderildiktenSonraErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEarsivGonderildiktenSonraErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu", txtEarsivIptalEdildiktenSonraErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEarsivIptalEdildiktenSonraErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Fatura_Numarasi_Cekme_Sorgusu", txtEarsivErpFaturaNumarasiCekmeSorgusu.Text.Trim().Length > 0 ? txtEarsivErpFaturaNumarasiCekmeSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Listesi_Sorgusu", txtEarsivErpCariKartListesiSorgusu.Text.Trim().Length > 0 ? txtEarsivErpCariKartListesiSorgusu.Text.Trim() : null);
                        // Stored untrimmed, as in eFatura.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Sql_Row_Number_Sorgusu", txtEarsivSqlRowNumberSorgusu.Text.Length > 0 ? txtEarsivSqlRowNumberSorgusu.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Bilgileri_Cekme_Sorgusu", txtEarsivErpCariBilgileriCekmeSorgusu.Text.Trim().Length > 0 ? txtEarsivErpCariBilgileriCekmeSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi", tsEarsivErpyeAktarildiktanSonraArsiveKaldirilsinMi.Checked.ToString());
                        // Also stored untrimmed.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Belge_Numarasi_Degistirme_Sorgusu", txtEarsivErpBelgeNumarasiDegistirmeSorgusu.Text.Length > 0 ? txtEarsivErpBelgeNumarasiDegistirmeSorgusu.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa", txtEarsivErpCariKartBirKayitEslesiyorsa.Text.Trim().Length > 0 ? txtEarsivErpCariKartBirKayitEslesiyorsa.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa", txtEarsivErpCariKartBirdenFazlaKayitEslesiyorsa.Text.Trim().Length > 0 ? txtEarsivErpCariKartBirdenFazlaKayitEslesiyorsa.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu", txtEarsivIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text.Trim().Length > 0 ? txtEarsivIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu", txtEarsivCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEarsivCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", txtEarsivErpCariEfaturaMukellefiMiKosulu.Text.Trim().Length > 0 ? txtEarsivErpCariEfaturaMukellefiMiKosulu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Vergi_Sorgusu", txtEarsivErpVergiSorgusu.Text.Trim().Length > 0 ? txtEarsivErpVergiSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Firma_Sube_Sorgusu", txtEarsivErpFirmaSubeSorgusu.Text.Trim().Length > 0 ? txtEarsivErpFirmaSubeSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Sql_Uyari_Kosulu", txtEarsivErpSqlUyariKosulu.Text.Trim().Length > 0 ? txtEarsivErpSqlUyariKosulu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Sql_Uyari_Mesaji", txtEarsivErpSqlUyariMesaji.Text.Trim().Length > 0 ? txtEarsivErpSqlUyariMesaji.Text.Trim() : null);
                        // eArsiv stores only sales-side accounts, and only while its
                        // accounting-transfer toggle is on.
                        if (tsEarsivMuhasebeFisAktarimiAktifMi.Checked)
                        {
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv0", txtEarsivHesaplananKdv0.Text.Trim().Length > 0 ? txtEarsivHesaplananKdv0.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv1", txtEarsivHesaplananKdv1.Text.Trim().Length > 0 ? txtEarsivHesaplananKdv1.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv8", txtEarsivHesaplananKdv8.Text.Trim().Length > 0 ? txtEarsivHesaplananKdv8.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv18", txtEarsivHesaplananKdv18.Text.Trim().Length > 0 ? txtEarsivHesaplananKdv18.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar0", txtEarsivYurticiSatislar0.Text.Trim().Length > 0 ? txtEarsivYurticiSatislar0.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar1", txtEarsivYurticiSatislar1.Text.Trim().Length > 0 ? txtEarsivYurticiSatislar1.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar8", txtEarsivYurticiSatislar8.Text.Trim().Length > 0 ? txtEarsivYurticiSatislar8.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar18", txtEarsivYurticiSatislar18.Text.Trim().Length > 0 ? txtEarsivYurticiSatislar18.Text.Trim() : null);
                            // The discount account name here has no _Alis or _Satis suffix, unlike
                            // the two names eFatura uses.
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Toplam_Iskonto_Hesabi", txtEarsivToplamIskontoHesabi.Text.Trim().Length > 0 ? txtEarsivToplamIskontoHesabi.Text.Trim() : null);
                            // Null is passed for the purchase rule and tax grids, because eArsiv
                            // validates and stores only the sales side.
                            AlisVeSatisMuhasebeFisKurallariniVeVergileriniEkleYadaGuncelle(now, null, gvEarsivKurallarSatis, null, gvEarsivVergilerSatis);
                        }
                    }
                    else if (drpUrunTipleri.SelectedItem.Text == UrunTipleri.eMM.ToString())
                    {
                        // eMM stores detail and header queries but has no TL query variants and no
                        // Dovizli_Belgenin_TL_Belgesine_Donusturulmesi_Aktif_Mi setting.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Sorgusu", txtEmmDetayQuery.Text.Trim().Length > 0 ? txtEmmDetayQuery.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Header_Sorgusu", txtEmmHeaderQuery.Text.Trim().Length > 0 ? txtEmmHeaderQuery.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin", tsEmmHeaderVeKalemBilgileriAyriSorgulardanAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin", tsEmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Numaralarini_Konnektor_Ayarlasin", tsEmmFaturaNumaralariniKonnektorAyarlasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Seri_Takibi_Erpden_Alinsin", tsEmmSeriTakibiErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi", tsEmmGecmiseDonukFaturaNumarasiVermeAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Faturalari_Otomatik_Gonderme_Aktif_Mi", tsEmmFaturalariOtomatikGondermeAktifMi.Checked.ToString());
                        // Stores the eMM sending method past the placeholder, and the timer only
                        // when index 1 is chosen.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Otomatik_Gonderme_Sekli", drpEmmOtomatikGondermeSekilleri.SelectedIndex > 0 ? drpEmmOtomatikGondermeSekilleri.SelectedItem.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Otomatik_Gonderme_Timer_In_Seconds", drpEmmOtomatikGondermeSekilleri.SelectedIndex == 1 ? nudEmmTimerInSeconds.Value.ToString() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Email_Bilgilendirme_Aktif_Mi", tsEmmEmailBilgilendirmeAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Alici_Mail_Adresleri", txtEmmAliciMailAdresleri.Text.Trim().Length > 0 ? txtEmmAliciMailAdresleri.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Sunucu_Adresi", txtEmmSmtpSunucuAdresi.Text.Trim().Length > 0 ? txtEmmSmtpSunucuAdresi.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Port_Numarasi", txtEmmSmtpPortNumarasi.Text.Trim().Length > 0 ? txtEmmSmtpPortNumarasi.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Kullanici_Adi", txtEmmSmtpKullaniciAdi.Text.Trim().Length > 0 ? txtEmmSmtpKullaniciAdi.Text.Trim() : null);
                        // The eMM SMTP password is trimmed and encrypted before storage.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Kullanici_Sifre", txtEmmSmtpKullaniciSifre.Text.Trim().Length > 0 ? sifreleyici.Encrypt(txtEmmSmtpKullaniciSifre.Text.Trim()) : null, true);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Ssl_Gerekli_Mi", cbEmmSmtpSslGerekliMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Coklu_Dizayn_Kullanimi_Aktif_Mi", tsEmmCokluDizaynKullanimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi", tsEmmGecmiseDonukCokluDizaynKullanimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Muhasebe_Fis_Aktarimi_Aktif_Mi", tsEmmMuhasebeFisAktarimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Indirimleri_Konnektor_Hesaplasin", tsEmmIndirimleriKonnektorHesaplasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Vergiler_Erpden_Alinsin", tsEmmVergilerErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Mal_Hizmet_Tutari_Erpden_Alinsin", tsEmmMalHizmetTutariErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin", tsEmmMalHizmetToplamTutariErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Toplam_Iskonto_Erpden_Alinsin", tsEmmToplamIskontoErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin", tsEmmVergilerDahilToplamTutarErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Odenecek_Tutar_Erpden_Alinsin", tsEmmOdenecekTutarErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Faturalari_Mukellef_Listesine_Gore_Ayir", tsEmmFaturalariMukellefListesineGoreAyir.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi", tsEmmErpyeAktarilmaAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Kayitli_Faturalari_Cikar", tsEmmKayitliFaturalariCikar.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Indirimler_Not_Alanina_Yazilsin", tsEmmIndirimlerNotAlaninaYazilsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin", tsEmmNotAlaninaDovizliFaturalarinTlTutariYazilsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Barkodlanacak_Bilgiler", txtEmmBarkodlanacakBilgiler.Text.Trim().Length > 0 ? txtEmmBarkodlanacakBilgiler.Text.Trim() : null);
                        // Same quote and whitespace normalisation of the comma-separated list.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Tutar_Kontrol_Edilmeyecek_VknTcknler", txtEmmTutarKontrolEdilmeyecekVknTcknler.Text.Trim().Length > 0 ? string.Join(",", txtEmmTutarKontrolEdilmeyecekVknTcknler.Text.Replace("'", "").Replace("\"", "").Replace("\r\n", "").Replace("\n", "").Replace(" ", "").Replace("\t", "").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList()) : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", txtEmmGonderildiktenSonraErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEmmGonderildiktenSonraErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu", txtEmmIptalEdildiktenSonraErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEmmIptalEdildiktenSonraErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Fatura_Numarasi_Cekme_Sorgusu", txtEmmErpFaturaNumarasiCekmeSorgusu.Text.Trim().Length > 0 ? txtEmmErpFaturaNumarasiCekmeSorgusu.Text.Trim() : null);
                        // Unlike eFatura and eArsiv, eMM stores its cari card list query and, two
                        // lines below, its cari details query without trimming.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Listesi_Sorgusu", txtEmmErpCariKartListesiSorgusu.Text.Length > 0 ? txtEmmErpCariKartListesiSorgusu.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Sql_Row_Number_Sorgusu", txtEmmSqlRowNumberSorgusu.Text.Length > 0 ? txtEmmSqlRowNumberSorgusu.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Bilgileri_Cekme_Sorgusu", txtEmmErpCariBilgileriCekmeSorgusu.Text.Length > 0 ? txtEmmErpCariBilgileriCekmeSorgusu.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi", tsEmmErpyeAktarildiktanSonraArsiveKaldirilsinMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Belge_Numarasi_Degistirme_Sorgusu", txtEmmErpBelgeNumarasiDegistirmeSorgusu.Text.Length > 0 ? txtEmmErpBelgeNumarasiDegistirmeSorgusu.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa", txtEmmErpCariKartBirKayitEslesiyorsa.Text.Trim().Length > 0 ? txtEmmErpCariKartBirKayitEslesiyorsa.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa", txtEmmErpCariKartBirdenFazlaKayitEslesiyorsa.Text.Trim().Length > 0 ? txtEmmErpCariKartBirdenFazlaKayitEslesiyorsa.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu", txtEmmIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text.Trim().Length > 0 ? txtEmmIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu", txtEmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", txtEmmErpCariEfaturaMukellefiMiKosulu.Text.Trim().Length > 0 ? txtEmmErpCariEfaturaMukellefiMiKosulu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Vergi_Sorgusu", txtEmmErpVergiSorgusu.Text.Trim().Length > 0 ? txtEmmErpVergiSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Firma_Sube_Sorgusu", txtEmmErpFirmaSubeSorgusu.Text.Trim().Length > 0 ? txtEmmErpFirmaSubeSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Sql_Uyari_Kosulu", txtEmmErpSqlUyariKosulu.Text.Trim().Length > 0 ? txtEmmErpSqlUyariKosulu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Sql_Uyari_Mesaji", txtEmmErpSqlUyariMesaji.Text.Trim().Length > 0 ? txtEmmErpSqlUyariMesaji.Text.Trim() : null);
                        // eMM sales-side accounts are passed only while its accounting-transfer
                        // toggle is on.
                        if (tsEmmMuhasebeFisAktarimiAktifMi.Checked)
                        {
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv0", txtEmmHesaplananKdv0.Text.Trim().Length > 0 ? txtEmmHesaplananKdv0.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv1", txtEmmHesaplananKdv1.Text.Trim().Length > 0 ? txtEmmHesaplananKdv1.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv8", txtEmmHesaplananKdv8.Text.Trim().Length > 0 ? txtEmmHesaplananKdv8.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv18", txtEmmHesaplananKdv18.Text.Trim().Length > 0 ? txtEmmHesaplananKdv18.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar0", txtEmmYurticiSatislar0.Text.Trim().Length > 0 ? txtEmmYurticiSatislar0.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar1", txtEmmYurticiSatislar1.Text.Trim().Length > 0 ? txtEmmYurticiSatislar1.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar8", txtEmmYurticiSatislar8.Text.Trim().Length > 0 ? txtEmmYurticiSatislar8.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar18", txtEmmYurticiSatislar18.Text.Trim().Length > 0 ? txtEmmYurticiSatislar18.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Toplam_Iskonto_Hesabi", txtEmmToplamIskontoHesabi.Text.Trim().Length > 0 ? txtEmmToplamIskontoHesabi.Text.Trim() : null);
                            // Null is passed for the purchase grids, matching the sales-only
                            // validation for eMM.
                            AlisVeSatisMuhasebeFisKurallariniVeVergileriniEkleYadaGuncelle(now, null, gvEmmKurallarSatis, null, gvEmmVergilerSatis);
                        }
                    }
                    else if (drpUrunTipleri.SelectedItem.Text == UrunTipleri.eSMM.ToString())
                    {
                        // eSMM mirrors the eMM branch with its own controls, including the
                        // untrimmed cari list and cari details queries.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Sorgusu", txtEsmmDetayQuery.Text.Trim().Length > 0 ? txtEsmmDetayQuery.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Header_Sorgusu", txtEsmmHeaderQuery.Text.Trim().Length > 0 ? txtEsmmHeaderQuery.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin", tsEsmmHeaderVeKalemBilgileriAyriSorgulardanAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin", tsEsmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Numaralarini_Konnektor_Ayarlasin", tsEsmmFaturaNumaralariniKonnektorAyarlasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Seri_Takibi_Erpden_Alinsin", tsEsmmSeriTakibiErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi", tsEsmmGecmiseDonukFaturaNumarasiVermeAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Faturalari_Otomatik_Gonderme_Aktif_Mi", tsEsmmFaturalariOtomatikGondermeAktifMi.Checked.ToString());
                        // Stores the eSMM sending method past the placeholder, and the timer only
                        // when index 1 is chosen.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Otomatik_Gonderme_Sekli", drpEsmmOtomatikGondermeSekilleri.SelectedIndex > 0 ? drpEsmmOtomatikGondermeSekilleri.SelectedItem.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Otomatik_Gonderme_Timer_In_Seconds", drpEsmmOtomatikGondermeSekilleri.SelectedIndex == 1 ? nudEsmmTimerInSeconds.Value.ToString() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Email_Bilgilendirme_Aktif_Mi", tsEsmmEmailBilgilendirmeAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Alici_Mail_Adresleri", txtEsmmAliciMailAdresleri.Text.Trim().Length > 0 ? txtEsmmAliciMailAdresleri.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Sunucu_Adresi", txtEsmmSmtpSunucuAdresi.Text.Trim().Length > 0 ? txtEsmmSmtpSunucuAdresi.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Port_Numarasi", txtEsmmSmtpPortNumarasi.Text.Trim().Length > 0 ? txtEsmmSmtpPortNumarasi.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Kullanici_Adi", txtEsmmSmtpKullaniciAdi.Text.Trim().Length > 0 ? txtEsmmSmtpKullaniciAdi.Text.Trim() : null);
                        // The eSMM SMTP password is trimmed and encrypted before storage.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Kullanici_Sifre", txtEsmmSmtpKullaniciSifre.Text.Trim().Length > 0 ? sifreleyici.Encrypt(txtEsmmSmtpKullaniciSifre.Text.Trim()) : null, true);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Smtp_Ssl_Gerekli_Mi", cbEsmmSmtpSslGerekliMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Coklu_Dizayn_Kullanimi_Aktif_Mi", tsEsmmCokluDizaynKullanimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi", tsEsmmGecmiseDonukCokluDizaynKullanimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Muhasebe_Fis_Aktarimi_Aktif_Mi", tsEsmmMuhasebeFisAktarimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Indirimleri_Konnektor_Hesaplasin", tsEsmmIndirimleriKonnektorHesaplasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Vergiler_Erpden_Alinsin", tsEsmmVergilerErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Mal_Hizmet_Tutari_Erpden_Alinsin", tsEsmmMalHizmetTutariErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin", tsEsmmMalHizmetToplamTutariErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Toplam_Iskonto_Erpden_Alinsin", tsEsmmToplamIskontoErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin", tsEsmmVergilerDahilToplamTutarErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Odenecek_Tutar_Erpden_Alinsin", tsEsmmOdenecekTutarErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Faturalari_Mukellef_Listesine_Gore_Ayir", tsEsmmFaturalariMukellefListesineGoreAyir.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi", tsEsmmErpyeAktarilmaAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Kayitli_Faturalari_Cikar", tsEsmmKayitliFaturalariCikar.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Indirimler_Not_Alanina_Yazilsin", tsEsmmIndirimlerNotAlaninaYazilsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin", tsEsmmNotAlaninaDovizliFaturalarinTlTutariYazilsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Barkodlanacak_Bilgiler", txtEsmmBarkodlanacakBilgiler.Text.Trim().Length > 0 ? txtEsmmBarkodlanacakBilgiler.Text.Trim() : null);
                        // Same quote and whitespace normalisation of the comma-separated list.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Tutar_Kontrol_Edilmeyecek_VknTcknler", txtEsmmTutarKontrolEdilmeyecekVknTcknler.Text.Trim().Length > 0 ? string.Join(",", txtEsmmTutarKontrolEdilmeyecekVknTcknler.Text.Replace("'", "").Replace("\"", "").Replace("\r\n", "").Replace("\n", "").Replace(" ", "").Replace("\t", "").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList()) : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", txtEsmmGonderildiktenSonraErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEsmmGonderildiktenSonraErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu", txtEsmmIptalEdildiktenSonraErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEsmmIptalEdildiktenSonraErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Fatura_Numarasi_Cekme_Sorgusu", txtEsmmErpFaturaNumarasiCekmeSorgusu.Text.Trim().Length > 0 ? txtEsmmErpFaturaNumarasiCekmeSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Listesi_Sorgusu", txtEsmmErpCariKartListesiSorgusu.Text.Length > 0 ? txtEsmmErpCariKartListesiSorgusu.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Sql_Row_Number_Sorgusu", txtEsmmSqlRowNumberSorgusu.Text.Length > 0 ? txtEsmmSqlRowNumberSorgusu.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Bilgileri_Cekme_Sorgusu", txtEsmmErpCariBilgileriCekmeSorgusu.Text.Length > 0 ? txtEsmmErpCariBilgileriCekmeSorgusu.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi", tsEsmmErpyeAktarildiktanSonraArsiveKaldirilsinMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Belge_Numarasi_Degistirme_Sorgusu", txtEsmmErpBelgeNumarasiDegistirmeSorgusu.Text.Length > 0 ? txtEsmmErpBelgeNumarasiDegistirmeSorgusu.Text : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa", txtEsmmErpCariKartBirKayitEslesiyorsa.Text.Trim().Length > 0 ? txtEsmmErpCariKartBirKayitEslesiyorsa.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa", txtEsmmErpCariKartBirdenFazlaKayitEslesiyorsa.Text.Trim().Length > 0 ? txtEsmmErpCariKartBirdenFazlaKayitEslesiyorsa.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu", txtEsmmIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text.Trim().Length > 0 ? txtEsmmIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu", txtEsmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEsmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", txtEsmmErpCariEfaturaMukellefiMiKosulu.Text.Trim().Length > 0 ? txtEsmmErpCariEfaturaMukellefiMiKosulu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Vergi_Sorgusu", txtEsmmErpVergiSorgusu.Text.Trim().Length > 0 ? txtEsmmErpVergiSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Firma_Sube_Sorgusu", txtEsmmErpFirmaSubeSorgusu.Text.Trim().Length > 0 ? txtEsmmErpFirmaSubeSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Sql_Uyari_Kosulu", txtEsmmErpSqlUyariKosulu.Text.Trim().Length > 0 ? txtEsmmErpSqlUyariKosulu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Sql_Uyari_Mesaji", txtEsmmErpSqlUyariMesaji.Text.Trim().Length > 0 ? txtEsmmErpSqlUyariMesaji.Text.Trim() : null);
                        // eSMM sales-side accounts are passed only while its accounting-transfer
                        // toggle is on.
                        if (tsEsmmMuhasebeFisAktarimiAktifMi.Checked)
                        {
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv0", txtEsmmHesaplananKdv0.Text.Trim().Length > 0 ? txtEsmmHesaplananKdv0.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv1", txtEsmmHesaplananKdv1.Text.Trim().Length > 0 ? txtEsmmHesaplananKdv1.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv8", txtEsmmHesaplananKdv8.Text.Trim().Length > 0 ? txtEsmmHesaplananKdv8.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Hesaplanan_Kdv18", txtEsmmHesaplananKdv18.Text.Trim().Length > 0 ? txtEsmmHesaplananKdv18.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar0", txtEsmmYurticiSatislar0.Text.Trim().Length > 0 ? txtEsmmYurticiSatislar0.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar1", txtEsmmYurticiSatislar1.Text.Trim().Length > 0 ? txtEsmmYurticiSatislar1.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar8", txtEsmmYurticiSatislar8.Text.Trim().Length > 0 ? txtEsmmYurticiSatislar8.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Yurtici_Satislar18", txtEsmmYurticiSatislar18.Text.Trim().Length > 0 ? txtEsmmYurticiSatislar18.Text.Trim() : null);
                            ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Toplam_Iskonto_Hesabi", txtEsmmToplamIskontoHesabi.Text.Trim().Length > 0 ? txtEsmmToplamIskontoHesabi.Text.Trim() : null);
                            // Null is passed for the purchase grids, as for eArsiv and eMM.
                            AlisVeSatisMuhasebeFisKurallariniVeVergileriniEkleYadaGuncelle(now, null, gvEsmmKurallarSatis, null, gvEsmmVergilerSatis);
                        }
                    }
                    else if (drpUrunTipleri.SelectedItem.Text == UrunTipleri.eDefter.ToString())
                    {
                        // eDefter stores its query and ledger fields only.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Sorgusu", txtEdefterQuery.Text.Trim().Length > 0 ? txtEdefterQuery.Text.Trim() : null);
                        // The branch code is left-padded with zeros to four characters. For
                        // example, " 7 " trims to "7" and is stored as "0007". Since validation
                        // rejects codes longer than four, the stored code is always four
                        // characters.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Defter_Sube_Kodu", txtDefterSubeKodu.Text.Trim().Length > 0 ? txtDefterSubeKodu.Text.Trim().PadLeft(4, '0') : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Defteri_Hazirlayan_Adi", txtDefteriHazirlayan.Text.Trim().Length > 0 ? txtDefteriHazirlayan.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Yevmiye_Defterinin_Dili", txtYevmiyeDefterDili.Text.Trim().Length > 0 ? txtYevmiyeDefterDili.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Yevmiye_Defterinin_Para_Birimi", txtYevmiyeDefterParaBirimi.Text.Trim().Length > 0 ? txtYevmiyeDefterParaBirimi.Text.Trim() : null);
                        // Both fiscal-year dates are stored with the custom format "yyyy-MM-dd
                        // HH:mm:ss", so the picker's time part is kept as well.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Dokuman_Mali_Yil_Baslangic_Tarihi", dtpDokumanMaliYilBaslangic.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Dokuman_Mali_Yil_Bitis_Tarihi", dtpDokumanMaliYilBitis.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                        // The record count is stored as trimmed text and is not parsed as a number
                        // here.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Parcalanan_Defterler_Icerisindeki_Kayit_Sayisi", txtParcalananDefterlerdekiKayitSayisi.Text.Trim().Length > 0 ? txtParcalananDefterlerdekiKayitSayisi.Text.Trim() : null);
                    }
                    else if (drpUrunTipleri.SelectedItem.Text == UrunTipleri.eIrsaliye.ToString())
                    {
                        // eIrsaliye uses irsaliye-specific setting names for numbering, post-send
                        // and cancel queries, and its taxpayer condition. It shares the generic
                        // names used by the invoice branches, such as the cari queries and
                        // Erp_Vergi_Sorgusu.
                        ErpBaglantiAyariEkleYadaGuncelle(now, "eBelge_Sorgusu", txtEirsaliyeQuery.Text.Trim().Length > 0 ? txtEirsaliyeQuery.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Irsaliye_Numaralarini_Konnektor_Ayarlasin", tsEirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Seri_Takibi_Erpden_Alinsin", tsEirsaliyeSeriTakibiErpdenAlinsin.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gecmise_Donuk_Irsaliye_Numarasi_Verme_Aktif_Mi", tsEirsaliyeGecmiseDonukIrsaliyeNumarasiVermeAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Coklu_Dizayn_Kullanimi_Aktif_Mi", tsEirsaliyeCokluDizaynKullanimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi", tsEirsaliyeGecmiseDonukCokluDizaynKullanimiAktifMi.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Kayitli_Irsaliyeleri_Cikar", tsEirsaliyeKayitliIrsaliyeleriCikar.Checked.ToString());
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Barkodlanacak_Bilgiler", txtEirsaliyeBarkodlanacakBilgiler.Text.Trim().Length > 0 ? txtEirsaliyeBarkodlanacakBilgiler.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Irsaliye_Numarasi_Cekme_Sorgusu", txtEirsaliyeErpIrsaliyeNumarasiCekmeSorgusu.Text.Trim().Length > 0 ? txtEirsaliyeErpIrsaliyeNumarasiCekmeSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Bilgileri_Cekme_Sorgusu", txtEirsaliyeErpCariBilgileriCekmeSorgusu.Text.Trim().Length > 0 ? txtEirsaliyeErpCariBilgileriCekmeSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Listesi_Sorgusu", txtEirsaliyeErpCariKartListesiSorgusu.Text.Trim().Length > 0 ? txtEirsaliyeErpCariKartListesiSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Irsaliye_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", txtEirsaliyeGonderildiktenSonraErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEirsaliyeGonderildiktenSonraErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Irsaliye_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu", txtEirsaliyeIptalEdildiktenSonraErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEirsaliyeIptalEdildiktenSonraErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa", txtEirsaliyeErpCariKartBirKayitEslesiyorsa.Text.Trim().Length > 0 ? txtEirsaliyeErpCariKartBirKayitEslesiyorsa.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa", txtEirsaliyeErpCariKartBirdenFazlaKayitEslesiyorsa.Text.Trim().Length > 0 ? txtEirsaliyeErpCariKartBirdenFazlaKayitEslesiyorsa.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu", txtEirsaliyeCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text.Trim().Length > 0 ? txtEirsaliyeCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Cari_Eirsaliye_Mukellefi_Mi_Kosulu", txtEirsaliyeErpCariEirsaliyeMukellefiMiKosulu.Text.Trim().Length > 0 ? txtEirsaliyeErpCariEirsaliyeMukellefiMiKosulu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Vergi_Sorgusu", txtEirsaliyeErpVergiSorgusu.Text.Trim().Length > 0 ? txtEirsaliyeErpVergiSorgusu.Text.Trim() : null);
                        ErpBaglantiAyariEkleYadaGuncelle(now, "Erp_Firma_Sube_Sorgusu", txtEirsaliyeErpFirmaSubeSorgusu.Text.Trim().Length > 0 ? txtEirsaliyeErpFirmaSubeSorgusu.Text.Trim() : null);
                    }
                    // This final status replaces the earlier Aktif assignment: 1 when the toggle
                    // is on, 2 otherwise. The update timestamp is set on both create and update.
                    baglanti.Durum_Kodu = tsErpProcessIsActive.Checked ? 1 : 2;
                    baglanti.Guncellenme_Tarihi = now;
                    try
                    {
                        // Runs ERP-side queries for the chosen version, ERP and connection type.
                        // It uses the raw form values, including untrimmed texts and the
                        // unencrypted database password, and runs before SaveChanges. An exception
                        // is only logged, and the save continues.
                        GenelMethodlar.ErpSorgulariniCalistir(gvVersion.Rows.Where(x => (bool)x.Cells["Secili"].Value).FirstOrDefault().Cells["Version"].Value.ToString(), drpErpTipleri.SelectedItem.Text, drpBaglantiTipleri.SelectedItem.Text, baglanti, txtErpDatabaseServerAddress.Text, txtErpDatabasePort.Text, txtVeritabani.Text, drpDatabases.Text, txtErpDatabaseNetworkLibrary.Text, rbWindowsAuth.IsChecked, rbSqlServerAuth.IsChecked, txtErpVeritabaniKullaniciAdi.Text, txtErpVeritabaniKullaniciSifre.Text, txtDsnDriver.Text, Ayarlar.EfaturaFirmaKodu);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                    }
                    // Deletes this connection's stored rule and tax settings (names starting with
                    // Vergi_Alis_, Vergi_Satis_, #Kural_Alis_ or #Kural_Satis_) whose names are
                    // missing from kuralVergiListe. The query is materialised with ToList before
                    // the removal loop, so the loop does not iterate a live query.
                    var ayarlarToDelete = lanraVoEnt.eF_Erp_Baglanti_Ayarlari.Where(x => x.Erp_Baglanti_Id == baglanti.Id && (x.Ayar_Adi.StartsWith("Vergi_Alis_") || x.Ayar_Adi.StartsWith("Vergi_Satis_") || x.Ayar_Adi.StartsWith("#Kural_Alis_") || x.Ayar_Adi.StartsWith("#Kural_Satis_")) && !kuralVergiListe.Contains(x.Ayar_Adi)).ToList();
                    ayarlarToDelete.ForEach(x => lanraVoEnt.eF_Erp_Baglanti_Ayarlari.Remove(x));
                    // A single SaveChanges persists the pending changes in lanraVoEnt, including
                    // the connection entity and the removals above.
                    lanraVoEnt.SaveChanges();
                    // The firm is loaded after the save. FirstOrDefault yields null when no row
                    // matches, and in that case the property reads below throw inside the
                    // following try.
                    var firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == baglanti.Firma_Id).FirstOrDefault();
                    try
                    {
                        // The MAC address, the GuidAttribute of the assembly containing Program,
                        // and the firm's details are sent to LtsBilgiGonderGetir. Any exception in
                        // this block, such as a missing attribute at index 0 or a null firm, is
                        // logged and does not undo the save.
                        var macAdresi = GenelMethodlar.MacAdresi();
                        var guid = ((GuidAttribute)typeof(Classes.Program).Assembly.GetCustomAttributes(typeof(GuidAttribute), true)[0]).Value;
                        GenelMethodlar.LtsBilgiGonderGetir(lanraVoEnt, guid, macAdresi, firma.Unvan, firma.Vergi_Dairesi, firma.Vkn_Tckn, firma.E_Posta, firma.Web_Sitesi, firma.Mersis_Numarasi, firma.Ticaret_Sicil_Numarasi, firma.Bayi_Numarasi, firma.Sube_Numarasi, firma.Kasa_Kodu, firma.Lisans_Anahtari, firma.Id, firma.Firma_Guid, 0);
                    }
                    catch (Exception ltsEx)
                    {
                        Logger.WriteLineError(false, "", ltsEx, false);
                    }
                    // Settings are reloaded and both automatic-sending routines, for eFatura and
                    // for eArsiv, are called after the save, whichever product was edited.
                    selveLin.Classes.Ayarlar.UrunErpAyarlariniYukle();
                    Classes.Program.eFaturalariOtomatikGonder(lanraVoEnt);
                    Classes.Program.eArsivFaturalariOtomatikGonder(lanraVoEnt);
                    // result becomes true before the progress form closes and the success message
                    // appears.
                    result = true;
                    programAcilisForm.Dispose();
                    MessageBox.Show("İşlem başarılı", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Disposes the progress form only if it was created, then logs with the first flag
                // true. result keeps its current value, which is false unless the exception came
                // after it was set.
                if (programAcilisForm != null) programAcilisForm.Dispose();
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
            // Every path that does not return early reaches here, including the "No" answer and
            // the catch block.
            return result;
        }

        #endregion ERP BAĞLANTI
    }
}
