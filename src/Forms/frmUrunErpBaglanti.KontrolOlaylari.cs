/*
 * Event handlers for the ERP connection form. They check the entered ERP credentials and open a
 * Logo or Netsis session, storing it in the shared Ayarlar fields so later checks reuse it. They
 * switch database authentication between Windows and SQL Server, and show or hide fields and
 * timers to match toggles and dropdowns. When an ERP type is chosen, they load its version list
 * and set the hint labels and, while formLoad is set, the default total and tax toggles. The
 * formLoad and baglanti fields decide which handlers act and whether a saved version is
 * reselected.
 */
using selveLin.Classes;
using NetOpenX50;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : Telerik.WinControls.UI.RadForm
    {
        #region Methodlar
        /// <summary>
        /// Validates the ERP fields, then logs in through the SDK of the selected ERP type. A
        /// success message appears only when a session exists or was just created. Validation
        /// problems return early with a warning, and login failures are logged rather than shown as
        /// a box.
        /// </summary>
        private void ErpBaglantisiKontrolEt(object s, EventArgs e)
        {
            // Each failing check overwrites this message, so only the last failing check is shown.
            // For example, with Logo selected and both the user name and firm code empty, the firm
            // code message wins.
            string errorFlag = "";
            if (string.IsNullOrEmpty(txtErpKullaniciAdi.Text.Trim())) errorFlag = "Erp kullanıcı adı boş geçilemez!";
            else if (string.IsNullOrEmpty(txtErpKullaniciSifre.Text.Trim())) errorFlag = "Erp kullanıcı şifre boş geçilemez!";
            // Logo is the only type that also needs the firm and period codes, because its login
            // call takes both as integers.
            if ((int)drpErpTipleri.SelectedValue == (int)ErpTipleri.Logo)
            {
                if (string.IsNullOrEmpty(txtFirmaKodu.Text.Trim())) errorFlag = "Firma kodu boş geçilemez!";
                else if (string.IsNullOrEmpty(txtDonemKodu.Text.Trim())) errorFlag = "Dönem kodu boş geçilemez!";
            }
            // A non-empty message means at least one check failed, so nothing is sent to the ERP.
            if (!string.IsNullOrEmpty(errorFlag))
            {
                MessageBox.Show(errorFlag, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Stays false for ERP types other than Logo and Netsis, so those types run no
                // login and get no message.
                bool loggenIn = false;
                if ((int)drpErpTipleri.SelectedValue == (int)ErpTipleri.Logo)
                {
                    // An existing Logo session is reused as is; the credentials typed now are not
                    // checked against it.
                    if (Ayarlar.unityApp != null) loggenIn = true;
                    else
                    {
                        UnityObjects.UnityApplication unityApplication = new UnityObjects.UnityApplication();
                        // Convert.ToInt32 throws FormatException for non-numeric codes, and that
                        // exception is logged by the catch below like a failed login.
                        if (unityApplication.Login(txtErpKullaniciAdi.Text.Trim(), txtErpKullaniciSifre.Text.Trim(), Convert.ToInt32(txtFirmaKodu.Text.Trim()), Convert.ToInt32(txtDonemKodu.Text.Trim())))
                        {
                            // The session is stored only after a successful login, so a failed
                            // attempt leaves Ayarlar.unityApp null and the next click tries again.
                            Ayarlar.unityApp = unityApplication;
                            loggenIn = true;
                        }
                        else throw new Exception(unityApplication.GetLastErrorString());
                    }
                }
                else if ((int)drpErpTipleri.SelectedValue == (int)ErpTipleri.Netsis)
                {
                    // As with Logo, an existing Netsis company object is reused and no new
                    // connection is made.
                    if (Ayarlar.sirket != null) loggenIn = true;
                    else
                    {
                        NetOpenX50.Sirket sirket;
                        NetOpenX50.Kernel netsisKernel = new NetOpenX50.Kernel();
                        // Opens the company on MSSQL using the database name from drpDatabases and
                        // the ERP user and password from the text boxes.
                        sirket = netsisKernel.yeniSirket(NetOpenX50.TVTTipi.vtMSSQL, drpDatabases.Text, "TEMELSET", "", txtErpKullaniciAdi.Text.Trim(), txtErpKullaniciSifre.Text.Trim(), 0);
                        // These assignments run only after yeniSirket returns, so an exception
                        // from it leaves both shared fields unchanged.
                        Ayarlar.kernel = netsisKernel;
                        Ayarlar.sirket = sirket;
                        loggenIn = true;
                    }
                }
                if (loggenIn) MessageBox.Show("Dll lisansı aktif\n\nErp'ye login işlemi başarılı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any exception from either SDK ends up here, including the one built from Logo's
                // last error string.
                Logger.WriteLineError(true, "Erp'ye login olunamadı!\n", ex);
            }
        }

        /// <summary>
        /// Switches database login to Windows authentication and reloads the database list, then
        /// rolls back if the list cannot be filled.
        /// </summary>
        private void rbWindowsAuth_StateChanged(object s, StateChangedEventArgs e)
        {
            // Does nothing before the form has a connection or formLoad is set, so programmatic
            // state changes in other phases leave the fields alone.
            if ((baglanti != null || formLoad) && rbWindowsAuth.IsChecked)
            {
                // The SQL user and password fields are disabled first so FillDropDownList runs
                // without them.
                lblUserName.Enabled = false;
                lblUserPassword.Enabled = false;
                txtErpVeritabaniKullaniciAdi.Enabled = false;
                txtErpVeritabaniKullaniciSifre.Enabled = false;
                // FillDropDownList reports success as a bool.
                var fillFlag = FillDropDownList();
                if (!fillFlag)
                {
                    lblUserName.Enabled = true;
                    lblUserPassword.Enabled = true;
                    txtErpVeritabaniKullaniciAdi.Enabled = true;
                    txtErpVeritabaniKullaniciSifre.Enabled = true;
                    // Unchecking raises this event again, but IsChecked is then false, so the
                    // guard above skips the handler and no loop occurs.
                    rbWindowsAuth.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Switches to SQL Server authentication. It refuses to continue without both database
        /// credentials, and unchecks itself if the database list cannot be loaded.
        /// </summary>
        private void rbSqlServerAuth_StateChanged(object s, StateChangedEventArgs e)
        {
            if ((baglanti != null || formLoad) && rbSqlServerAuth.IsChecked)
            {
                lblUserName.Enabled = true;
                lblUserPassword.Enabled = true;
                txtErpVeritabaniKullaniciAdi.Enabled = true;
                txtErpVeritabaniKullaniciSifre.Enabled = true;
                // These checks use the raw text, unlike the ERP checks above, so a value of only
                // spaces passes here.
                if (string.IsNullOrEmpty(txtErpVeritabaniKullaniciAdi.Text) || string.IsNullOrEmpty(txtErpVeritabaniKullaniciSifre.Text))
                {
                    // Unchecked before the warning is shown; the re-raised event has IsChecked
                    // false and is skipped by the guard.
                    rbSqlServerAuth.IsChecked = false;
                    MessageBox.Show("Veritabanı kullanıcı adını ve şifresini girmeniz gerekmektedir!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    var fillFlag = FillDropDownList();
                    if (!fillFlag)
                    {
                        // Leaves the credential fields enabled so the user can correct them and
                        // try again.
                        rbSqlServerAuth.IsChecked = false;
                    }
                }
            }
        }

        private void BaglantiTipleri_PositionChanged(object s, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Only reacts while formLoad is set and an item is selected, so a cleared selection
            // does not reconfigure the dropdowns.
            if (formLoad && drpBaglantiTipleri.SelectedItem != null)
            {
                BaglantiTipiDropDownAyarla();
            }
        }

        /// <summary>
        /// Keeps the page's tab item in step with its toggle: whenever the page's visibility
        /// changes, the item is shown only if the toggle is on.
        /// </summary>
        private void pvpEfaturaMuhasebeFisi_VisibilityChanged(object s, EventArgs e)
        {
            if (tsEfaturaMuhasebeFisAktarimiAktifMi.Checked)
            {
                pvpEfaturaMuhasebeFisi.Item.Visibility = ElementVisibility.Visible;
            }
            else
            {
                pvpEfaturaMuhasebeFisi.Item.Visibility = ElementVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Same rule as the e-fatura page, driven by the e-arşiv toggle.
        /// </summary>
        private void pvpEarsivMuhasebeFisi_VisibilityChanged(object s, EventArgs e)
        {
            if (tsEarsivMuhasebeFisAktarimiAktifMi.Checked)
            {
                pvpEarsivMuhasebeFisi.Item.Visibility = ElementVisibility.Visible;
            }
            else
            {
                pvpEarsivMuhasebeFisi.Item.Visibility = ElementVisibility.Collapsed;
            }
        }

        private void drpEfaturaOtomatikGondermeSekilleri_PositionChanged(object s, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Only the option at index 1 uses the seconds value; the order of the dropdown items
            // decides which option that is.
            if (drpEfaturaOtomatikGondermeSekilleri.SelectedIndex == 1)
            {
                nudEfaturaTimerInSeconds.Enabled = true;
            }
            else
            {
                nudEfaturaTimerInSeconds.Enabled = false;
                // Any other option resets the interval to 0, so a stale value from the timed
                // option is not kept.
                nudEfaturaTimerInSeconds.Value = 0;
            }
        }

        /// <summary>
        /// Same index-1 rule, repeated for the e-arşiv, Emm and Esmm dropdowns and their own
        /// seconds fields.
        /// </summary>
        private void drpEarsivOtomatikGondermeSekilleri_PositionChanged(object s, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (drpEarsivOtomatikGondermeSekilleri.SelectedIndex == 1)
            {
                nudEarsivTimerInSeconds.Enabled = true;
            }
            else
            {
                nudEarsivTimerInSeconds.Enabled = false;
                nudEarsivTimerInSeconds.Value = 0;
            }
        }

        private void drpEmmOtomatikGondermeSekilleri_PositionChanged(object s, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (drpEmmOtomatikGondermeSekilleri.SelectedIndex == 1)
            {
                nudEmmTimerInSeconds.Enabled = true;
            }
            else
            {
                nudEmmTimerInSeconds.Enabled = false;
                nudEmmTimerInSeconds.Value = 0;
            }
        }

        private void drpEsmmOtomatikGondermeSekilleri_PositionChanged(object s, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (drpEsmmOtomatikGondermeSekilleri.SelectedIndex == 1)
            {
                nudEsmmTimerInSeconds.Enabled = true;
            }
            else
            {
                nudEsmmTimerInSeconds.Enabled = false;
                nudEsmmTimerInSeconds.Value = 0;
            }
        }

        /// <summary>
        /// The three tax grids share one formatting helper and one click helper, and each handler
        /// passes its own grid.
        /// </summary>
        private void gvEfaturaVergilerAlis_CellFormatting(object s, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            GuncelleSilViewCell(gvEfaturaVergilerAlis, e);
        }

        private void gvEfaturaVergilerSatis_CellFormatting(object s, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            GuncelleSilViewCell(gvEfaturaVergilerSatis, e);
        }

        private void gvEarsivVergilerSatis_CellFormatting(object s, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            GuncelleSilViewCell(gvEarsivVergilerSatis, e);
        }

        /// <summary>
        /// The click helpers receive the sender, not the cell event args.
        /// </summary>
        private void gvEfaturaVergilerAlis_CellClick(object s, GridViewCellEventArgs e)
        {
            GuncelleSilCommandCell(gvEfaturaVergilerAlis, s);
        }

        private void gvEfaturaVergilerSatis_CellClick(object s, GridViewCellEventArgs e)
        {
            GuncelleSilCommandCell(gvEfaturaVergilerSatis, s);
        }

        private void gvEarsivVergilerSatis_CellClick(object s, GridViewCellEventArgs e)
        {
            GuncelleSilCommandCell(gvEarsivVergilerSatis, s);
        }

        /// <summary>
        /// Reconfigures the form for the chosen ERP type: it enables the fields that type needs,
        /// loads its version grid and sets the hint labels. While formLoad is set, it also sets the
        /// default toggle values for each of the four document groups.
        /// </summary>
        private void drpErpTipleri_PositionChanged_1(object s, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Index 0 only clears the version grid and leaves every other field as it was.
            if(drpErpTipleri.SelectedIndex == 0)
            {
                gvVersion.DataSource = null;
            }
            else if (drpErpTipleri.SelectedIndex > 0)
            {
                // Maps the selected value back to an ErpTipleri member by its integer value; if no
                // member matches, FirstOrDefault yields the enum's zero value.
                var errorType = Enum.GetValues(typeof(ErpTipleri)).Cast<ErpTipleri>().Where(x => (int)x == (int)drpErpTipleri.SelectedValue).FirstOrDefault();
                // Both code fields are disabled first, and each type then enables only what it
                // needs. For example, Link gets the firm code but not the period code, with the
                // XML folder disabled and the DLL test button hidden.
                txtFirmaKodu.Enabled = false;
                txtDonemKodu.Enabled = false;
                if (errorType == ErpTipleri.Logo || errorType == ErpTipleri.Vega || errorType == ErpTipleri.Link) txtFirmaKodu.Enabled = true;
                if (errorType == ErpTipleri.Logo || errorType == ErpTipleri.Vega) txtDonemKodu.Enabled = true;
                if (errorType == ErpTipleri.Luca || errorType == ErpTipleri.Datasoft) txtGonderilecekFaturaXmlKlasorYolu.Enabled = true;
                else txtGonderilecekFaturaXmlKlasorYolu.Enabled = false;
                // The DLL licence test button is shown for Logo and Netsis only, the two types
                // ErpBaglantisiKontrolEt logs into.
                if (errorType == ErpTipleri.Logo || errorType == ErpTipleri.Netsis) btnDllLisansiniTestEt.Visible = true;
                else btnDllLisansiniTestEt.Visible = false;
                gvVersion.DataSource = GenelMethodlar.ErpVersionsList(errorType);
                // Columns are looked up by name, so the rows from ErpVersionsList must expose Id,
                // Secili, Version and Aciklama properties.
                gvVersion.Columns["Id"].IsVisible = false;
                gvVersion.Columns["Secili"].HeaderText = "";
                gvVersion.Columns["Version"].HeaderText = "Versiyon";
                gvVersion.Columns["Aciklama"].HeaderText = "Açıklama";
                // Every column is made read-only and Secili is then reopened, so the checkbox is
                // the only editable cell.
                foreach (GridViewDataColumn column in gvVersion.Columns) column.ReadOnly = true;
                gvVersion.Columns["Secili"].ReadOnly = false;
                gvVersion.Columns["Secili"].Width = 20;
                gvVersion.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
                gvVersion.TableElement.TableHeaderHeight = 20;
                // Reselects the saved version when not in the formLoad phase and a connection is
                // loaded.
                if (!formLoad && baglanti != null)
                {
                    var rowInfo = gvVersion.Rows.Where(x => x.Cells["Version"].Value.ToString() == baglanti.Erp_Versiyon).FirstOrDefault();
                    // If the saved version string matches no row, the first row is ticked instead.
                    if(rowInfo==null) rowInfo = gvVersion.Rows.FirstOrDefault();
                    rowInfo.Cells["Secili"].Value = true;
                }

                // All twenty-eight hint labels are cleared first, so for Luca and Datasoft, which
                // the next block skips, they stay empty.
                lblEfaturaIndirimleriKonnektorHesaplasin.Text = "";
                lblEfaturaVergilerErpdenAlinsin.Text = "";
                lblEfaturaMalHizmetTutariErpdenAlinsin.Text = "";
                lblEfaturaMalHizmetToplamTutariErpdenAlinsin.Text = "";
                lblEfaturaToplamIskontoErpdenAlinsin.Text = "";
                lblEfaturaVergilerDahilToplamTutarErpdenAlinsin.Text = "";
                lblEfaturaOdenecekTutarErpdenAlinsin.Text = "";

                lblEarsivIndirimleriKonnektorHesaplasin.Text = "";
                lblEarsivVergilerErpdenAlinsin.Text = "";
                lblEarsivMalHizmetTutariErpdenAlinsin.Text = "";
                lblEarsivMalHizmetToplamTutariErpdenAlinsin.Text = "";
                lblEarsivToplamIskontoErpdenAlinsin.Text = "";
                lblEarsivVergilerDahilToplamTutarErpdenAlinsin.Text = "";
                lblEarsivOdenecekTutarErpdenAlinsin.Text = "";

                lblEmmIndirimleriKonnektorHesaplasin.Text = "";
                lblEmmVergilerErpdenAlinsin.Text = "";
                lblEmmMalHizmetTutariErpdenAlinsin.Text = "";
                lblEmmMalHizmetToplamTutariErpdenAlinsin.Text = "";
                lblEmmToplamIskontoErpdenAlinsin.Text = "";
                lblEmmVergilerDahilToplamTutarErpdenAlinsin.Text = "";
                lblEmmOdenecekTutarErpdenAlinsin.Text = "";

                lblEsmmIndirimleriKonnektorHesaplasin.Text = "";
                lblEsmmVergilerErpdenAlinsin.Text = "";
                lblEsmmMalHizmetTutariErpdenAlinsin.Text = "";
                lblEsmmMalHizmetToplamTutariErpdenAlinsin.Text = "";
                lblEsmmToplamIskontoErpdenAlinsin.Text = "";
                lblEsmmVergilerDahilToplamTutarErpdenAlinsin.Text = "";
                lblEsmmOdenecekTutarErpdenAlinsin.Text = "";

                // The enum name is interpolated, so for Logo the text names "Logo" in the message.
                var trueMessage = $"( Bu ayarın {errorType} erp'si için açık olması gerekmektedir. )";
                var falseMessage = $"( Bu ayarın {errorType} erp'si için kapalı olması gerekmektedir. )";

                // In every document group, the discount label gets the "must be off" hint and the
                // other six labels get the "must be on" hint.
                if (errorType != ErpTipleri.Luca && errorType != ErpTipleri.Datasoft)
                {
                    lblEfaturaIndirimleriKonnektorHesaplasin.Text = falseMessage;
                    lblEfaturaVergilerErpdenAlinsin.Text = trueMessage;
                    lblEfaturaMalHizmetTutariErpdenAlinsin.Text = trueMessage;
                    lblEfaturaMalHizmetToplamTutariErpdenAlinsin.Text = trueMessage;
                    lblEfaturaToplamIskontoErpdenAlinsin.Text = trueMessage;
                    lblEfaturaVergilerDahilToplamTutarErpdenAlinsin.Text = trueMessage;
                    lblEfaturaOdenecekTutarErpdenAlinsin.Text = trueMessage;

                    lblEarsivIndirimleriKonnektorHesaplasin.Text = falseMessage;
                    lblEarsivVergilerErpdenAlinsin.Text = trueMessage;
                    lblEarsivMalHizmetTutariErpdenAlinsin.Text = trueMessage;
                    lblEarsivMalHizmetToplamTutariErpdenAlinsin.Text = trueMessage;
                    lblEarsivToplamIskontoErpdenAlinsin.Text = trueMessage;
                    lblEarsivVergilerDahilToplamTutarErpdenAlinsin.Text = trueMessage;
                    lblEarsivOdenecekTutarErpdenAlinsin.Text = trueMessage;

                    lblEmmIndirimleriKonnektorHesaplasin.Text = falseMessage;
                    lblEmmVergilerErpdenAlinsin.Text = trueMessage;
                    lblEmmMalHizmetTutariErpdenAlinsin.Text = trueMessage;
                    lblEmmMalHizmetToplamTutariErpdenAlinsin.Text = trueMessage;
                    lblEmmToplamIskontoErpdenAlinsin.Text = trueMessage;
                    lblEmmVergilerDahilToplamTutarErpdenAlinsin.Text = trueMessage;
                    lblEmmOdenecekTutarErpdenAlinsin.Text = trueMessage;

                    lblEsmmIndirimleriKonnektorHesaplasin.Text = falseMessage;
                    lblEsmmVergilerErpdenAlinsin.Text = trueMessage;
                    lblEsmmMalHizmetTutariErpdenAlinsin.Text = trueMessage;
                    lblEsmmMalHizmetToplamTutariErpdenAlinsin.Text = trueMessage;
                    lblEsmmToplamIskontoErpdenAlinsin.Text = trueMessage;
                    lblEsmmVergilerDahilToplamTutarErpdenAlinsin.Text = trueMessage;
                    lblEsmmOdenecekTutarErpdenAlinsin.Text = trueMessage;
                }

                // Default toggle values are written only while formLoad is set; otherwise the
                // user's current toggle choices are kept.
                if (formLoad)
                {
                    // For ERP types other than Luca and Datasoft, the discount toggle is off and
                    // the tax-inclusive total toggle is off, and the other five toggles in each
                    // group are on.
                    if (errorType != ErpTipleri.Luca && errorType != ErpTipleri.Datasoft)
                    {
                        tsEfaturaIndirimleriKonnektorHesaplasin.Checked = false;
                        tsEfaturaVergilerErpdenAlinsin.Checked = true;
                        tsEfaturaMalHizmetTutariErpdenAlinsin.Checked = true;
                        tsEfaturaMalHizmetToplamTutariErpdenAlinsin.Checked = true;
                        tsEfaturaToplamIskontoErpdenAlinsin.Checked = true;
                        // This default is off although its label above says it must be on for this
                        // ERP type.
                        tsEfaturaVergilerDahilToplamTutarErpdenAlinsin.Checked = false;
                        tsEfaturaOdenecekTutarErpdenAlinsin.Checked = true;

                        tsEarsivIndirimleriKonnektorHesaplasin.Checked = false;
                        tsEarsivVergilerErpdenAlinsin.Checked = true;
                        tsEarsivMalHizmetTutariErpdenAlinsin.Checked = true;
                        tsEarsivMalHizmetToplamTutariErpdenAlinsin.Checked = true;
                        tsEarsivToplamIskontoErpdenAlinsin.Checked = true;
                        tsEarsivVergilerDahilToplamTutarErpdenAlinsin.Checked = false;
                        tsEarsivOdenecekTutarErpdenAlinsin.Checked = true;

                        tsEmmIndirimleriKonnektorHesaplasin.Checked = false;
                        tsEmmVergilerErpdenAlinsin.Checked = true;
                        tsEmmMalHizmetTutariErpdenAlinsin.Checked = true;
                        tsEmmMalHizmetToplamTutariErpdenAlinsin.Checked = true;
                        tsEmmToplamIskontoErpdenAlinsin.Checked = true;
                        tsEmmVergilerDahilToplamTutarErpdenAlinsin.Checked = false;
                        tsEmmOdenecekTutarErpdenAlinsin.Checked = true;

                        tsEsmmIndirimleriKonnektorHesaplasin.Checked = false;
                        tsEsmmVergilerErpdenAlinsin.Checked = true;
                        tsEsmmMalHizmetTutariErpdenAlinsin.Checked = true;
                        tsEsmmMalHizmetToplamTutariErpdenAlinsin.Checked = true;
                        tsEsmmToplamIskontoErpdenAlinsin.Checked = true;
                        tsEsmmVergilerDahilToplamTutarErpdenAlinsin.Checked = false;
                        tsEsmmOdenecekTutarErpdenAlinsin.Checked = true;
                    }
                    else
                    {
                        // For Luca and Datasoft the pattern is reversed: only the discount toggle
                        // is on, and all totals and taxes come from the connector rather than the
                        // ERP.
                        tsEfaturaIndirimleriKonnektorHesaplasin.Checked = true;
                        tsEfaturaVergilerErpdenAlinsin.Checked = false;
                        tsEfaturaMalHizmetTutariErpdenAlinsin.Checked = false;
                        tsEfaturaMalHizmetToplamTutariErpdenAlinsin.Checked = false;
                        tsEfaturaToplamIskontoErpdenAlinsin.Checked = false;
                        tsEfaturaVergilerDahilToplamTutarErpdenAlinsin.Checked = false;
                        tsEfaturaOdenecekTutarErpdenAlinsin.Checked = false;

                        tsEarsivIndirimleriKonnektorHesaplasin.Checked = true;
                        tsEarsivVergilerErpdenAlinsin.Checked = false;
                        tsEarsivMalHizmetTutariErpdenAlinsin.Checked = false;
                        tsEarsivMalHizmetToplamTutariErpdenAlinsin.Checked = false;
                        tsEarsivToplamIskontoErpdenAlinsin.Checked = false;
                        tsEarsivVergilerDahilToplamTutarErpdenAlinsin.Checked = false;
                        tsEarsivOdenecekTutarErpdenAlinsin.Checked = false;

                        tsEmmIndirimleriKonnektorHesaplasin.Checked = true;
                        tsEmmVergilerErpdenAlinsin.Checked = false;
                        tsEmmMalHizmetTutariErpdenAlinsin.Checked = false;
                        tsEmmMalHizmetToplamTutariErpdenAlinsin.Checked = false;
                        tsEmmToplamIskontoErpdenAlinsin.Checked = false;
                        tsEmmVergilerDahilToplamTutarErpdenAlinsin.Checked = false;
                        tsEmmOdenecekTutarErpdenAlinsin.Checked = false;

                        tsEsmmIndirimleriKonnektorHesaplasin.Checked = true;
                        tsEsmmVergilerErpdenAlinsin.Checked = false;
                        tsEsmmMalHizmetTutariErpdenAlinsin.Checked = false;
                        tsEsmmMalHizmetToplamTutariErpdenAlinsin.Checked = false;
                        tsEsmmToplamIskontoErpdenAlinsin.Checked = false;
                        tsEsmmVergilerDahilToplamTutarErpdenAlinsin.Checked = false;
                        tsEsmmOdenecekTutarErpdenAlinsin.Checked = false;
                    }
                }
            }
        }

        #endregion
    }
}
