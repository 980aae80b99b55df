/*
 * Runs a one-screen first-time setup. It connects the program to an ERP database and creates its
 * own SQL Server database, lanraVoDB, holding a firm, that firm's ERP connections, number series,
 * designs and an admin user. The constructor fills the ERP and product drop-downs and wires every
 * handler. The OK handler then drives the whole install as a fixed chain of steps, and an early
 * failure ends the chain with this form still open. Connection details live in form fields that
 * the text boxes, the advanced-settings dialog and the OK handler all read and write. The helpers
 * at the end build connection strings, run single SQL statements and queue setting rows on one
 * entity context, which is saved once for the new firm and again after the LTS registration.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.eFaturaService;
using selveLin.eFaturaVknTcknService;
using selveLin.LtsWS;

namespace selveLin.Forms
{
    public partial class frmKolayKurulum : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Set to true just before the form closes itself, either on a confirmed Cancel or after a
        /// finished install, so the FormClosing handler skips its own cancel question. Any other
        /// close, such as the title-bar button, leaves it false and triggers that question.
        /// </summary>
        private bool buttonClick = false;
        /// <summary>
        /// Becomes true only when the advanced-settings dialog is closed with OK. While it is
        /// false, the OK handler copies the ERP server and credentials from the text boxes into the
        /// connector fields, so both databases share one SQL Server login. Once it is true, the
        /// connector values from the dialog are kept as they are.
        /// </summary>
        private bool gelismisKurulumAyarlariYapildiMi = false;

        /// <summary>
        /// Chooses which ADO.NET connection class tests the ERP database and how
        /// ErpConnectionString shapes its string. Only SqlConnection gets date-format detection and
        /// the firm and period lookup. It is also the only type for which the advanced dialog
        /// pre-fills the connector fields from the text boxes.
        /// </summary>
        public BaglantiTipleri erpBaglantiTipi = BaglantiTipleri.SqlConnection;
        /// <summary>
        /// Set only through the advanced dialog. For OdbcConnection it is put in front of the ERP
        /// connection string, followed by a semicolon, and it is stored as the Dsn_Driver setting
        /// of each ERP connection.
        /// </summary>
        public string erpDsnDriver = null;
        /// <summary>
        /// Null unless the advanced dialog supplies a value. For a SqlConnection ERP an empty value
        /// is filled from the server language's date order, and the result is stored as
        /// Tarih_Formati.
        /// </summary>
        public string erpTarihFormati = null;
        /// <summary>
        /// The OK handler overwrites the ERP server, credentials and database name from the text
        /// boxes on every press, so the text boxes are the final source. Advanced-dialog values
        /// reach these fields only because the dialog handler writes them back into those boxes.
        /// The port number has no text box and comes only from the dialog.
        /// </summary>
        public string erpVeritabaniSunucuAdresi = null;
        public string erpVeritabaniPortNumarasi = null;
        public string erpVeritabaniKullaniciAdi = null;
        public string erpVeritabaniKullaniciSifre = null;
        public string erpVeritabani = null;

        /// <summary>
        /// These fields point at the SQL Server that hosts lanraVoDB. KonnektorConnectionString
        /// turns address and credentials into a server-level string, and callers append the
        /// database name. The port field is only passed to and from the advanced dialog.
        /// </summary>
        public string konnektorVeritabaniSunucuAdresi = null;
        public string konnektorVeritabaniPortNumarasi = null;
        public string konnektorVeritabaniKullaniciAdi = null;
        public string konnektorVeritabaniKullaniciSifre = null;

        /// <summary>
        /// LTS webservice credentials, which only the advanced dialog can replace. During LTS
        /// registration they are compared with these same initial literals: while both are
        /// unchanged the environment number sent is 2, otherwise it is 1.
        /// </summary>
        private string ltsWebserviceKullaniciAdi = "lts.webservice";
        private string ltsWebserviceKullaniciSifre = "<LTS_WEBSERVICE_SIFRE>";

        /// <summary>
        /// Builds the form in a fixed order. Controls come first because every later step touches
        /// them. Then come the environment flag, the event handlers and the data-bound drop-downs,
        /// and last the theme and title-bar styling.
        /// </summary>
        public frmKolayKurulum()
        {
            InitializeComponent();

            // Sets the shared environment type to live system before any handler or drop-down is
            // set up.
            Ayarlar.OrtamTipi = OrtamTipleri.LiveSystem;
            EventleriOlustur();
            DropDownListleriDoldur();

            ThemeName = Ayarlar.SilverTheme;
            drpErpTipleri.ThemeName = Ayarlar.SilverTheme;
            drpUrunTipleri.ThemeName = Ayarlar.SilverTheme;

            MaximizeBox = false;

            FormElement.TitleBar.Font = new Font("Arial", 10, FontStyle.Bold);
            FormElement.TitleBar.TitlePrimitive.StretchHorizontally = true;
            FormElement.TitleBar.TitlePrimitive.TextAlignment = ContentAlignment.MiddleCenter;

            // Only the product list gets a new suggest helper here. The ERP list's helper is used
            // as the control provides it. Both lists are then switched to match any part of the
            // typed text instead of only its start.
            drpUrunTipleri.DropDownListElement.AutoCompleteSuggest = new Telerik.WinControls.UI.AutoCompleteSuggestHelper(drpUrunTipleri.DropDownListElement);

            drpErpTipleri.DropDownListElement.AutoCompleteSuggest.SuggestMode = Telerik.WinControls.UI.SuggestMode.Contains;
            drpUrunTipleri.DropDownListElement.AutoCompleteSuggest.SuggestMode = Telerik.WinControls.UI.SuggestMode.Contains;

            // Gives initial focus to the ERP label rather than to an input control.
            lblErp.Select();
        }

        /// <summary>
        /// Fills both drop-downs. The ERP list gets one row per version string: for every
        /// ErpTipleri value it scans all ErpVersions members, keeps those whose ErpTipleriAttribute
        /// names that ERP type, and adds a row for each entry of the member's VersionListesi. The
        /// ERP type number is the value member, so several rows can share one value. Code that
        /// needs the exact version therefore reads the Version column of the selected row instead
        /// of SelectedValue.
        /// </summary>
        private void DropDownListleriDoldur()
        {
            DataTable erpler = new DataTable();
            erpler.Columns.Add("ErpId", typeof(int));
            erpler.Columns.Add("ErpAdi", typeof(string));
            erpler.Columns.Add("Version", typeof(string));
            erpler.Columns.Add("Aciklama", typeof(string));

            foreach (ErpTipleri erpTipi in Enum.GetValues(typeof(ErpTipleri)).Cast<ErpTipleri>())
            {
                foreach (ErpVersions erpVersion in Enum.GetValues(typeof(ErpVersions)).Cast<ErpVersions>())
                {
                    // Wrapping erpTipi in a one-item array and calling Contains is an equality
                    // test between the attribute's ERP type and the current enum value.
                    if (new[] { erpTipi }.Contains(GenelMethodlar.GetAttributeValue(erpVersion, (ErpTipleriAttribute c) => c.ErpType)))
                    {
                        // One ErpVersions member may list several version strings. All of them
                        // share the member name in the Version column and the attribute's
                        // description in Aciklama.
                        var erpVersionList = GenelMethodlar.GetAttributeValue(erpVersion, (ErpTipleriAttribute x) => x.VersionListesi);

                        foreach (var version in erpVersionList)
                        {
                            DataRow row = erpler.NewRow();
                            // ErpAdi holds the version string, which is the text the user sees.
                            // Version holds the enum member name, which later forms the embedded
                            // query resource name and the stored Erp_Versiyon.
                            row["ErpId"] = (int)erpTipi;
                            row["ErpAdi"] = version;
                            row["Version"] = erpVersion.ToString();
                            // Aciklama is carried in the table but is neither the value nor the
                            // display member.
                            row["Aciklama"] = GenelMethodlar.GetAttributeValue(erpVersion, (ErpTipleriAttribute x) => x.Aciklama);

                            erpler.Rows.Add(row);
                        }
                    }
                }
            }

            // The value member is the ERP type number, which the OK handler compares against
            // ErpTipleri members when it picks the firm and period query.
            drpErpTipleri.ValueMember = "ErpId";
            drpErpTipleri.DisplayMember = "ErpAdi";
            drpErpTipleri.DataSource = erpler;
            // Clearing the selection forces an explicit choice; the OK handler rejects a null
            // SelectedValue with its first validation message.
            drpErpTipleri.SelectedValue = null;

            // Product rows carry the UrunTipleri number as Id and a display name with a hyphen
            // after the first 'e', so eFatura becomes e-Fatura. That display text later becomes
            // the Baglanti_Adi of each created ERP connection.
            drpUrunTipleri.ValueMember = "Id";
            drpUrunTipleri.DisplayMember = "Name";
            drpUrunTipleri.DataSource = Enum.GetValues(typeof(UrunTipleri)).Cast<UrunTipleri>().Select(x => new { Id = (int)x, Name = ReplaceFirstOccurrence(x.ToString(), "e", "e-") }).CopyToDataTable();
            // With no product checked, the OK handler stops with a validation message, and a click
            // on the list opens it.
            drpUrunTipleri.SelectedValue = null;
        }

        /// <summary>
        /// Finds the first match of find, removes find.Length characters at that index and inserts
        /// replace there. Example: source eArsiv, find e and replace e- give index 0. Removing one
        /// character leaves Arsiv, and the insert yields e-Arsiv.
        /// </summary>
        public static string ReplaceFirstOccurrence(string source, string find, string replace)
        {
            int place = source.IndexOf(find);
            string result = source.Remove(place, find.Length).Insert(place, replace);
            return result;
        }

        /// <summary>
        /// Wires every handler of the form. Apart from button styling there are four groups: cancel
        /// and close confirmation, the password-protected advanced dialog, the SQL server and
        /// database pickers, and the OK handler that runs the whole installation.
        /// </summary>
        private void EventleriOlustur()
        {
            // Borders are hidden on the four buttons whose background colors the hover handlers
            // below manage.
            btnOk.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;
            btnSunucuAra.ButtonElement.ShowBorder = false;
            btnVeritabaniAra.ButtonElement.ShowBorder = false;

            // Two colors shared by the hover handlers. The first restores a button's normal
            // background on MouseLeave. The second is the highlight shown while the pointer moves
            // over the button, together with a hand cursor.
            var leave = Color.FromArgb(0, 27, 88);
            var move = Color.FromArgb(136, 23, 96);
            btnOk.MouseMove += (s, e) => { btnOk.BackColor = move; btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
            btnSunucuAra.MouseMove += (s, e) => { btnSunucuAra.BackColor = move; btnSunucuAra.Cursor = Cursors.Hand; };
            btnVeritabaniAra.MouseMove += (s, e) => { btnVeritabaniAra.BackColor = move; btnVeritabaniAra.Cursor = Cursors.Hand; };

            btnOk.MouseLeave += (s, e) => { btnOk.BackColor = leave; };
            btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };
            btnSunucuAra.MouseLeave += (s, e) => { btnSunucuAra.BackColor = leave; };
            btnVeritabaniAra.MouseLeave += (s, e) => { btnVeritabaniAra.BackColor = leave; };

            // Only a Yes answer closes the form. buttonClick is raised before DialogResult is set,
            // because setting DialogResult closes the form and FormClosing would otherwise ask the
            // same question again.
            btnCancel.Click += (s, e) =>
            {
                if (MessageBox.Show("Kurulum iptal edilecek emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    buttonClick = true;
                    DialogResult = DialogResult.Cancel;
                }
            };

            // Opens the advanced settings only after the admin password dialog returns OK. Both
            // dialogs are created and disposed on each click, so values survive between clicks
            // only through this form's fields.
            lblGelismisAyarlar.LinkClicked += (s, e) =>
            {
                using (frmYoneticiSifre frm = new frmYoneticiSifre())
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        using (frmGelismisKurulumAyarlari frmGelismisAyar = new frmGelismisKurulumAyarlari())
                        {
                            frmGelismisAyar.erpBaglantiTipi = erpBaglantiTipi;
                            frmGelismisAyar.erpDsnDriver = erpDsnDriver;
                            frmGelismisAyar.erpTarihFormati = erpTarihFormati;
                            // Each ERP value prefers what an earlier advanced session stored and
                            // falls back to the trimmed text box, so the dialog opens with what
                            // the user already typed. Port, driver, date format and connection
                            // type are passed as stored, without a text-box fallback.
                            frmGelismisAyar.erpVeritabaniSunucuAdresi = !string.IsNullOrEmpty(erpVeritabaniSunucuAdresi) ? erpVeritabaniSunucuAdresi : txtSunucuAdresi.Text.Trim();
                            frmGelismisAyar.erpVeritabaniPortNumarasi = erpVeritabaniPortNumarasi;
                            frmGelismisAyar.erpVeritabaniKullaniciAdi = !string.IsNullOrEmpty(erpVeritabaniKullaniciAdi) ? erpVeritabaniKullaniciAdi : txtVeritabaniKullaniciAdi.Text.Trim();
                            frmGelismisAyar.erpVeritabaniKullaniciSifre = !string.IsNullOrEmpty(erpVeritabaniKullaniciSifre) ? erpVeritabaniKullaniciSifre : txtVeritabaniKullaniciSifre.Text.Trim();
                            frmGelismisAyar.erpVeritabani = !string.IsNullOrEmpty(erpVeritabani) ? erpVeritabani : txtVeritabani.Text.Trim();
                            // Connector values fall back to the ERP text boxes only when the ERP
                            // connection type is SqlConnection. For any other type they stay null
                            // unless already set, and the dialog opens with an empty connector
                            // server.
                            frmGelismisAyar.konnektorVeritabaniSunucuAdresi = !string.IsNullOrEmpty(konnektorVeritabaniSunucuAdresi) ? konnektorVeritabaniSunucuAdresi : erpBaglantiTipi == BaglantiTipleri.SqlConnection ? txtSunucuAdresi.Text.Trim() : null;
                            frmGelismisAyar.konnektorVeritabaniPortNumarasi = konnektorVeritabaniPortNumarasi;
                            frmGelismisAyar.konnektorVeritabaniKullaniciAdi = !string.IsNullOrEmpty(konnektorVeritabaniKullaniciAdi) ? konnektorVeritabaniKullaniciAdi : erpBaglantiTipi == BaglantiTipleri.SqlConnection ? txtVeritabaniKullaniciAdi.Text.Trim() : null;
                            frmGelismisAyar.konnektorVeritabaniKullaniciSifre = !string.IsNullOrEmpty(konnektorVeritabaniKullaniciSifre) ? konnektorVeritabaniKullaniciSifre : erpBaglantiTipi == BaglantiTipleri.SqlConnection ? txtVeritabaniKullaniciSifre.Text.Trim() : null;

                            // On OK every value is copied back, the ERP text boxes are overwritten
                            // with the dialog's ERP values, and the LTS credentials are replaced.
                            // Closing the dialog any other way leaves all fields, text boxes and
                            // the flag untouched.
                            if (frmGelismisAyar.ShowDialog() == DialogResult.OK)
                            {
                                erpBaglantiTipi = frmGelismisAyar.erpBaglantiTipi;
                                erpDsnDriver = frmGelismisAyar.erpDsnDriver;
                                erpTarihFormati = frmGelismisAyar.erpTarihFormati;
                                erpVeritabaniSunucuAdresi = frmGelismisAyar.erpVeritabaniSunucuAdresi;
                                erpVeritabaniPortNumarasi = frmGelismisAyar.erpVeritabaniPortNumarasi;
                                erpVeritabaniKullaniciAdi = frmGelismisAyar.erpVeritabaniKullaniciAdi;
                                erpVeritabaniKullaniciSifre = frmGelismisAyar.erpVeritabaniKullaniciSifre;
                                erpVeritabani = frmGelismisAyar.erpVeritabani;

                                // This write-back matters because the OK handler reads ERP server,
                                // user, password and database from the text boxes, not from the
                                // fields.
                                txtSunucuAdresi.Text = erpVeritabaniSunucuAdresi;
                                txtVeritabaniKullaniciAdi.Text = erpVeritabaniKullaniciAdi;
                                txtVeritabaniKullaniciSifre.Text = erpVeritabaniKullaniciSifre;
                                txtVeritabani.Text = erpVeritabani;

                                konnektorVeritabaniSunucuAdresi = frmGelismisAyar.konnektorVeritabaniSunucuAdresi;
                                konnektorVeritabaniPortNumarasi = frmGelismisAyar.konnektorVeritabaniPortNumarasi;
                                konnektorVeritabaniKullaniciAdi = frmGelismisAyar.konnektorVeritabaniKullaniciAdi;
                                konnektorVeritabaniKullaniciSifre = frmGelismisAyar.konnektorVeritabaniKullaniciSifre;

                                ltsWebserviceKullaniciAdi = frmGelismisAyar.ltsWebserviceKullaniciAdi;
                                ltsWebserviceKullaniciSifre = frmGelismisAyar.ltsWebserviceKullaniciSifre;

                                // From now on the OK handler keeps the connector fields as the
                                // dialog set them instead of copying them from the ERP text boxes.
                                gelismisKurulumAyarlariYapildiMi = true;
                            }
                        }
                    }
                }
            };

            // Lists the SQL Server instances visible on the network in a picker and writes the
            // chosen row's IPv4 address into the server text box. The wait indicator is disposed
            // on both the success path and the error path.
            btnSunucuAra.Click += (s, e) =>
            {
                Classes.LutfenBekleyiniz lb = new Classes.LutfenBekleyiniz("Sql sunucu listesi getiriliyor, lütfen bekleyiniz...", this);
                DataTable sunucular = new DataTable();
                try
                {
                    // SqlDataSourceEnumerator returns a table with ServerName, InstanceName,
                    // IsClustered and Version columns.
                    SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
                    sunucular = instance.GetDataSources();

                    // Rows are processed only when the enumerator found something; an empty result
                    // falls through to the warning below.
                    if (sunucular != null && sunucular.Rows.Count > 0)
                    {
                        // An IpAdress column is added, and ServerName is made writable because
                        // each row's name is rewritten below.
                        sunucular.Columns.Add("IpAdress", typeof(string));
                        sunucular.Columns["ServerName"].ReadOnly = false;
                        foreach (DataRow row in sunucular.Rows)
                        {
                            // Each server name is resolved through DNS, and the first IPv4 address
                            // is stored. A lookup exception ends the whole search through the
                            // catch, so one unresolvable name leaves the user without any list.
                            var ipHostInfo = System.Net.Dns.GetHostEntry(row["ServerName"].ToString());
                            row["IpAdress"] = ipHostInfo.AddressList.FirstOrDefault(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToString();

                            // For a named instance the server column becomes server\instance: SRV
                            // with instance INST becomes SRV\INST. A default instance keeps its
                            // bare name.
                            if (!string.IsNullOrEmpty(row["InstanceName"].ToString()))
                            {
                                row["ServerName"] = $"{row["ServerName"]}\\{row["InstanceName"].ToString()}";
                            }
                        }

                        // Dropping these three columns leaves ServerName and IpAdress for the
                        // picker grid.
                        sunucular.Columns.Remove("InstanceName");
                        sunucular.Columns.Remove("IsClustered");
                        sunucular.Columns.Remove("Version");
                    }
                    lb.Dispose();
                }
                catch (Exception exc)
                {
                    lb.Dispose();
                    // The error is logged and the handler returns, so the empty-result warning is
                    // not shown on top of it.
                    Logger.WriteLineError(true, "Bağlantı Sağlanamadı!", exc);
                    return;
                }
                // An empty result only shows a warning, and no picker opens.
                if (sunucular == null || sunucular.Rows.Count == 0)
                {
                    MessageBox.Show("Herhangi bir sql sunucusu bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    using (frmKolayKurulumListe frm = new frmKolayKurulumListe("Sql Sunucusunu Seçiniz", sunucular))
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // The text box receives the IpAdress column of the chosen row, not its
                            // ServerName.
                            txtSunucuAdresi.Text = frm.secilenRow.Cells["IpAdress"].Value.ToString();
                        }
                    }
                }
            };

            // Lists the databases on the server typed in the text box and writes the chosen name
            // into the database text box. SQL authentication is used only when both user and
            // password are filled; otherwise Windows integrated security is used.
            btnVeritabaniAra.Click += (s, e) =>
            {
                if (string.IsNullOrEmpty(txtSunucuAdresi.Text))
                {
                    MessageBox.Show("Sunucu Adını veya Ip Adresini girmeniz gerekmektedir!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    Classes.LutfenBekleyiniz lb = new Classes.LutfenBekleyiniz("Sql veritabanı listesi getiriliyor, lütfen bekleyiniz...", this);
                    try
                    {
                        // The string names no database, so the query runs in the login's default
                        // database.
                        string connectionString = $"Data Source={txtSunucuAdresi.Text}";
                        if (!string.IsNullOrEmpty(txtVeritabaniKullaniciAdi.Text) && !string.IsNullOrEmpty(txtVeritabaniKullaniciSifre.Text))
                        {
                            connectionString += $";User ID={txtVeritabaniKullaniciAdi.Text};Password={txtVeritabaniKullaniciSifre.Text}";
                        }
                        else
                        {
                            connectionString += ";Integrated Security=True";
                        }

                        // The query aliases its only column as DatabaseName, and the picker row is
                        // read by that name afterwards.
                        var veritabanlari = DataTableGetir(connectionString, $"select name as DatabaseName from sysdatabases");
                        lb.Dispose();
                        if (veritabanlari == null || veritabanlari.Rows.Count == 0)
                        {
                            MessageBox.Show("Herhangi bir veritabanı bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            using (frmKolayKurulumListe frm = new frmKolayKurulumListe("Veritabanı Seçiniz", veritabanlari))
                            {
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    // The chosen row is read through the DatabaseName alias
                                    // defined in the query.
                                    txtVeritabani.Text = frm.secilenRow.Cells["DatabaseName"].Value.ToString();
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        lb.Dispose();
                        Logger.WriteLineError(true, "Bağlantı Sağlanamadı!", exc);
                    }
                }
            };

            // A click opens the product list only while nothing is checked. Once a product is
            // checked, a click gets only the control's own behavior.
            drpUrunTipleri.Click += (s, e) =>
            {
                if (drpUrunTipleri.CheckedItems.Count == 0)
                {
                    drpUrunTipleri.ShowDropDown();
                }
            };

            // Runs the whole installation after validation and a confirmation prompt. The steps
            // run in this order: portal login, webservice user registration, connector server
            // test, ERP database test, ERP firm and period lookup, and the lanraVoDB check or
            // creation. After that the firm is built with everything attached and saved, and the
            // LTS registration runs last. A failure in the early steps ends the handler, leaving
            // this form open so the user can correct the input and press OK again.
            btnOk.Click += (s, e) =>
            {
                // Without advanced settings, the connector database lives on the same server and
                // uses the same login as the ERP database typed in the text boxes.
                if (!gelismisKurulumAyarlariYapildiMi)
                {
                    konnektorVeritabaniSunucuAdresi = txtSunucuAdresi.Text;
                    konnektorVeritabaniKullaniciAdi = txtVeritabaniKullaniciAdi.Text;
                    konnektorVeritabaniKullaniciSifre = txtVeritabaniKullaniciSifre.Text;
                }

                // The text boxes take precedence over any stored ERP values, so edits made after
                // the advanced dialog still count.
                erpVeritabaniSunucuAdresi = txtSunucuAdresi.Text;
                erpVeritabaniKullaniciAdi = txtVeritabaniKullaniciAdi.Text;
                erpVeritabaniKullaniciSifre = txtVeritabaniKullaniciSifre.Text;
                erpVeritabani = txtVeritabani.Text;

                // firmaKodu and donemKodu stay null unless the SQL Server firm and period lookup
                // sets them. They are stored as ERP connection settings either way.
                string firmaKodu = null;
                string donemKodu = null;
                // Checks run in a fixed order, and only the first failing one sets the message; an
                // empty hata means every check passed. Most fields are trimmed before the length
                // test, so whitespace-only input counts as empty.
                string hata = "";

                if (drpErpTipleri.DataSource == null || drpErpTipleri.Items == null || drpErpTipleri.Items.Count == 0 || drpErpTipleri.SelectedValue == null)
                {
                    hata = "Erp Seçmelisiniz!";
                }
                else if (drpUrunTipleri.CheckedItems.Count == 0)
                {
                    hata = "Ürün Seçmelisiniz!";
                }
                else if (txtVknTckn.Text.Trim().Length == 0)
                {
                    hata = "Firma Vkn / Tckn girmelisiniz!!";
                }
                else if (txtPortalKullaniciAdi.Text.Trim().Length == 0)
                {
                    hata = "Portal kullanıcı adı girmelisiniz!";
                }
                else if (txtPortalKullaniciSifre.Text.Trim().Length == 0)
                {
                    hata = "Portal kullanıcı şifre girmelisiniz!";
                }
                else if (erpVeritabaniSunucuAdresi.Trim().Length == 0)
                {
                    hata = "Sunucu Adını veya Ip Adresini girmeniz gerekmektedir!";
                }
                else if (erpVeritabani.Trim().Length == 0)
                {
                    hata = "Veritabanı adını girmeniz gerekmektedir!";
                }

                if (hata.Length > 0)
                {
                    MessageBox.Show(hata, "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // The confirmation lists the ERP display text and all checked product names
                    // joined with commas. Only Yes continues.
                    string onayMesaji = "Kurulum işlemi aşağıda listelenen seçimlerle başlayacak emin misiniz ?\n\n\n";
                    onayMesaji += $"Erp : {drpErpTipleri.SelectedItem.Text}\n\n";
                    onayMesaji += $"Ürün : {string.Join(", ", drpUrunTipleri.CheckedItems.Select(x => x.DisplayValue.ToString()))}\n\n";

                    if (MessageBox.Show(onayMesaji, "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The progress form is owned by this form and gets a status text with a
                        // percentage before each step.
                        frmProgramAcilis frmAcilis = new frmProgramAcilis();
                        frmAcilis.Show(this);

                        connectorService connWs = null;
                        frmAcilis.UpdateStatusText("lanraVo portal kullanıcı bilgileri kontrol ediliyor, lütfen bekleyiniz...", 10);
                        try
                        {
                            // Any exception while creating the portal service client is reported
                            // as invalid portal credentials, whatever its cause.
                            connWs = GenelMethodlar.eFaturaServisGetir(txtPortalKullaniciAdi.Text.Trim(), txtPortalKullaniciSifre.Text.Trim());
                        }
                        catch (Exception exc)
                        {
                            frmAcilis.Dispose();
                            Logger.WriteLineError(true, "lanraVo portal kullanıcı bilgileri geçersiz!", exc);
                            return;
                        }

                        string webserviceKullaniciAdi = null;
                        string webservisSifre = null;

                        frmAcilis.UpdateStatusText("Webservice kullanıcısı oluşturuluyor, lütfen bekleyiniz...", 75);
                        try
                        {
                            // Registers a webservice user for the trimmed VKN/TCKN with six
                            // document types. The returned user code and password are saved later
                            // as the firm's WebserviceUserName setting and its encrypted
                            // WebserviceUserPassword setting. Nothing later in this handler undoes
                            // the registration when a later step fails.
                            var output = connWs.wsKullanicisiKaydet(txtVknTckn.Text.Trim(), new[] {
                                "EFATURA",
                                "EARSIV",
                                "EDEFTER",
                                "EIRSALIYE",
                                "MUSTAHSIL_MAKBUZU",
                                "SERBEST_MESLEK_MAKBUZU"
                            }, "<ERP_KODU>");
                            // A null result is turned into an exception so that it takes the same
                            // catch, log and return path as a service error.
                            if (output == null)
                            {
                                throw new Exception("Webservice kullanıcısı oluşturulamadı!");
                            }
                            // The credentials stay in locals until the firm settings are queued.
                            webserviceKullaniciAdi = output.kullaniciKodu;
                            webservisSifre = output.sifre;
                        }
                        catch (Exception exc)
                        {
                            frmAcilis.Dispose();
                            Logger.WriteLineError(true, "Webservice kullanıcısı oluşturulamadı!", exc);
                            return;
                        }

                        frmAcilis.UpdateStatusText("Konnektör sql sunucu bağlantısı kontrol ediliyor, lütfen bekleyiniz...", 20);
                        // Built once and reused below with ";database=..." appended, first for
                        // master and then for lanraVoDB.
                        string konnektorSunucConnStr = KonnektorConnectionString(konnektorVeritabaniSunucuAdresi, konnektorVeritabaniKullaniciAdi, konnektorVeritabaniKullaniciSifre);
                        try
                        {
                            // Opens a connection only to prove that the connector server and login
                            // work; no database is named yet.
                            using (var c = new SqlConnection(konnektorSunucConnStr))
                            {
                                c.Open();
                                c.Dispose();
                            }
                        }
                        catch (Exception exc)
                        {
                            frmAcilis.Dispose();
                            Logger.WriteLineError(true, "Konnektör sql sunucu bağlantısı sağlanamadı!", exc);
                            return;
                        }

                        frmAcilis.UpdateStatusText("Erp veritabanı bağlantısı kontrol ediliyor, lütfen bekleyiniz...", 30);
                        try
                        {
                            // ErpConnectionString builds the string, and it is adapted per
                            // connection type. OleDb gets the sqloledb provider in front, ODBC
                            // gets the driver text and a semicolon in front, and SqlClient and
                            // Firebird use it unchanged. A connection type outside these four
                            // skips the test.
                            var erpConnStr = ErpConnectionString(erpVeritabaniSunucuAdresi, erpVeritabaniKullaniciAdi, erpVeritabaniKullaniciSifre, erpVeritabani);
                            if (erpBaglantiTipi == BaglantiTipleri.SqlConnection)
                            {
                                using (var c = new SqlConnection(erpConnStr))
                                {
                                    c.Open();
                                    c.Dispose();
                                }
                            }
                            else if (erpBaglantiTipi == BaglantiTipleri.OleDbConnection)
                            {
                                using (var c = new System.Data.OleDb.OleDbConnection("Provider=sqloledb;" + erpConnStr))
                                {
                                    c.Open();
                                    c.Dispose();
                                }
                            }
                            else if (erpBaglantiTipi == BaglantiTipleri.FirebirdConnection)
                            {
                                using (var c = new FirebirdSql.Data.FirebirdClient.FbConnection(erpConnStr))
                                {
                                    c.Open();
                                    c.Dispose();
                                }
                            }
                            else if (erpBaglantiTipi == BaglantiTipleri.OdbcConnection)
                            {
                                using (var c = new System.Data.Odbc.OdbcConnection(erpDsnDriver + ";" + erpConnStr))
                                {
                                    c.Open();
                                    c.Dispose();
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            frmAcilis.Dispose();
                            Logger.WriteLineError(true, "Erp veritabanı bağlantısı sağlanamadı!", exc);
                            return;
                        }

                        frmAcilis.UpdateStatusText("Firma kodu, dönem kodu ve tarih formatı kontrol ediliyor, lütfen bekleyiniz...", 40);
                        try
                        {
                            // The date-format and firm/period lookups run only for a SqlConnection
                            // ERP. Any other type keeps the date format the advanced dialog gave
                            // and leaves both codes null.
                            if (erpBaglantiTipi == BaglantiTipleri.SqlConnection)
                            {
                                // Built from the same inputs as the connectivity test, then used
                                // for both the date-format query and the firm/period query.
                                var conStr = ErpConnectionString(erpVeritabaniSunucuAdresi, erpVeritabaniKullaniciAdi, erpVeritabaniKullaniciSifre, erpVeritabani);

                                if (string.IsNullOrEmpty(erpTarihFormati))
                                {
                                    // Reads the date order of the session language. dmy yields the
                                    // pattern yyyy-dd-MM HH:mm:ss, and every other order yields
                                    // yyyy-MM-dd HH:mm:ss. A format already supplied by the
                                    // advanced dialog is not replaced.
                                    erpTarihFormati = (string)ExecuteScalar(conStr, "select case when dateformat = 'dmy' then 'yyyy-dd-MM HH:mm:ss' else 'yyyy-MM-dd HH:mm:ss' end from sys.syslanguages where name = @@language");
                                }

                                var query = "";
                                // For ErpTipleri.Logo the codes are zero-padded numbers: firm NR 5
                                // and period NR 1 give FirmaKodu 005 and DonemKodu 01. FirmaAdi
                                // and DonemAdi only serve the picker, where style 104 prints the
                                // period dates as dd.mm.yyyy.
                                if ((int)drpErpTipleri.SelectedValue == (int)ErpTipleri.Logo)
                                {
                                    query = $"select right('000' + cast(firma.NR as varchar), 3) as FirmaKodu, right('00' + cast(donem.NR as varchar), 2) as DonemKodu, ('(' + right('000' + cast(firma.NR as varchar), 3) + ') ' + firma.NAME) as FirmaAdi, '(' + cast(donem.NR as varchar) + ')' + (case when donem.BEGDATE is not null and donem.ENDDATE is not null then ' (' + convert(varchar, donem.BEGDATE, 104) + '-' + convert(varchar, donem.ENDDATE, 104) + ')' else '' end) as DonemAdi from L_CAPIFIRM as firma inner join L_CAPIPERIOD as donem on firma.NR = donem.FIRMNR order by firma.NR, donem.NR";
                                }
                                else if ((int)drpErpTipleri.SelectedValue == (int)ErpTipleri.CratosPerakende)
                                {
                                    query = $"select 'F' + right('0000' + cast(firma.IND as varchar), 4) as FirmaKodu, 'D' + right('0000' + cast(donem.IND as varchar), 4) as DonemKodu, isnull(firma.KISAAD,'') as FirmaAdi, donem.DONEM as DonemAdi from TBLFIRMA as firma inner join TBLDONEM as donem on firma.IND = donem.FIND order by firma.IND, donem.IND";
                                }

                                // Any other ERP type leaves the query empty, so no lookup runs and
                                // both codes stay null.
                                if (query.Length > 0)
                                {
                                    DataTable dt = DataTableGetir(conStr, query);
                                    // An empty result stops setup with a warning instead of
                                    // continuing without codes.
                                    if (dt == null || dt.Rows.Count == 0)
                                    {
                                        frmAcilis.Dispose();
                                        MessageBox.Show("Firma ve dönem kodu bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }

                                    // A single firm/period row is taken without asking. Several
                                    // rows hide the progress form and let the user pick one, and
                                    // cancelling the picker ends the handler there.
                                    if (dt.Rows.Count == 1)
                                    {
                                        DataRow row = dt.Rows[0];
                                        firmaKodu = row["FirmaKodu"].ToString();
                                        donemKodu = row["DonemKodu"].ToString();
                                    }
                                    else
                                    {
                                        frmAcilis.Hide();
                                        using (frmKolayKurulumListe frm = new frmKolayKurulumListe("Firma ve Dönem Seçiniz", dt))
                                        {
                                            if (frm.ShowDialog() == DialogResult.OK)
                                            {
                                                Telerik.WinControls.UI.GridViewRowInfo row = frm.secilenRow;
                                                firmaKodu = row.Cells["FirmaKodu"].Value.ToString();
                                                donemKodu = row.Cells["DonemKodu"].Value.ToString();
                                            }
                                            else
                                            {
                                                return;
                                            }
                                        }
                                        // The progress form is shown again after a successful
                                        // pick.
                                        frmAcilis.Show();
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            frmAcilis.Dispose();
                            Logger.WriteLineError(true, "İşlem sırasında hata meydana geldi!", exc);
                            return;
                        }
                        try
                        {
                            frmAcilis.UpdateStatusText("Konnektör veritabanı kontrol ediliyor, lütfen bekleyiniz...", 50);
                            // The name lanraVoDB must stay the same as in CreateDatabase,
                            // UpdateDatabase and Ayarlar.ConnectorVeritabaniAdi. ExecuteScalar
                            // returns null when no row matches, which is the missing case.
                            string konnektorDB = (string)ExecuteScalar(konnektorSunucConnStr + ";database=master;", "select name as DatabaseName from sysdatabases where name = 'lanraVoDB'");
                            // UpdateDatabase follows the creation and fills the new, empty
                            // database from the embedded script.
                            if (string.IsNullOrEmpty(konnektorDB))
                            {
                                frmAcilis.UpdateStatusText("Konnektör veritabanı oluşturuluyor, lütfen bekleyiniz...", 60);
                                // Creation and the schema script run only when the database is
                                // missing. An existing lanraVoDB is used as it is, without running
                                // the script.
                                CreateDatabase();
                                UpdateDatabase();
                            }

                            frmAcilis.UpdateStatusText("Firma oluşturuluyor, lütfen bekleyiniz...", 70);

                            // One AES helper encrypts every secret stored by this run: the
                            // webservice password, the ERP database password, the admin password
                            // and the connector password written to the shared settings.
                            var sifrele = new AESSifreleyici();

                            // Client for the VKN-based firm information service, opened with the
                            // same trimmed portal credentials as the earlier service.
                            var ws = GenelMethodlar.eFaturaVknTcknServisGetir(txtPortalKullaniciAdi.Text.Trim(), txtPortalKullaniciSifre.Text.Trim());

                            // The shared connector settings are filled before
                            // Ayarlar.EntityConnectionString is called. Integrated security
                            // ('True') is chosen when the user or password is empty, and user and
                            // password are kept only when both are present. The password is plain
                            // text here and is swapped for its encrypted form just before
                            // Ayarlar.Save.
                            Ayarlar.ConnectorSunucuAdresi = konnektorVeritabaniSunucuAdresi;
                            Ayarlar.ConnectorVeritabaniAdi = "lanraVoDB";
                            Ayarlar.ConnectorGuvenlikTuru = (string.IsNullOrEmpty(konnektorVeritabaniKullaniciAdi) || string.IsNullOrEmpty(konnektorVeritabaniKullaniciSifre)) ? "True" : "";
                            Ayarlar.ConnectorVeritabaniKullaniciAdi = (!string.IsNullOrEmpty(konnektorVeritabaniKullaniciAdi) && !string.IsNullOrEmpty(konnektorVeritabaniKullaniciSifre)) ? konnektorVeritabaniKullaniciAdi : "";
                            Ayarlar.ConnectorVeritabaniKullaniciSifre = (!string.IsNullOrEmpty(konnektorVeritabaniKullaniciAdi) && !string.IsNullOrEmpty(konnektorVeritabaniKullaniciSifre)) ? konnektorVeritabaniKullaniciSifre : "";

                            // Every entity of the new firm is queued on this one context, and
                            // nothing is written until SaveChanges runs after the admin user is
                            // built.
                            var entities = new Tools.Entities(Ayarlar.EntityConnectionString("", true));

                            // Only active firms with the same trimmed VKN/TCKN count. If one
                            // exists, setup stops before anything is added.
                            var firmalar = entities.eF_Firmalar.Where(x => x.Vkn_Tckn == txtVknTckn.Text.Trim() && x.Durum_Kodu == (int)DurumTipleri.Normal).ToList();

                            if (firmalar == null || firmalar.Count == 0)
                            {
                                mukellefDTO output;
                                // The service fills output through an out parameter. A null output
                                // becomes an exception, which the general catch at the end
                                // reports.
                                ws.getFirmaBilgileriForSelveLinorByVkn(txtVknTckn.Text.Trim(), out output);
                                if (output == null)
                                {
                                    throw new Exception("Firma bilgileri alınamadı, girdiğiniz portal bilgilerini kontrol ediniz!");
                                }

                                selveLin.Tools.eF_Firmalar savedFirma = new Tools.eF_Firmalar();
                                selveLin.Tools.eF_Adresler savedAdres = new Tools.eF_Adresler();
                                // Both new entities are added to the context before their
                                // properties are set.
                                entities.eF_Firmalar.Add(savedFirma);
                                entities.eF_Adresler.Add(savedAdres);

                                savedAdres.Cadde_Sokak = output.sokak;
                                savedAdres.Bina_Adi = output.binaAdi;
                                savedAdres.Bina_Numarasi = output.binaNo;
                                savedAdres.Kapi_Numarasi = output.kapiNo;
                                savedAdres.Kasaba_Koy = output.kasaba;
                                savedAdres.Mahalle_Semt_Ilce = output.semt;
                                savedAdres.Posta_Kodu = output.postaKodu;
                                savedAdres.Telefon_Numarasi = output.tel;
                                savedAdres.Fax_Numarasi = output.fax;
                                // The service's city text is matched case-insensitively, first
                                // against city names and then against city codes. The matched list
                                // entry supplies both Sehir_Adi and Sehir_Kodu.
                                var sehir = Classes.Sehirler.Liste().FirstOrDefault(x => x.adi.ToLowerInvariant() == output.sehir.ToLowerInvariant());
                                if (sehir == null)
                                {
                                    sehir = Classes.Sehirler.Liste().FirstOrDefault(x => x.kodu.ToLowerInvariant() == output.sehir.ToLowerInvariant());
                                }
                                savedAdres.Sehir_Adi = sehir.adi;
                                savedAdres.Sehir_Kodu = sehir.kodu;
                                // The country is fixed here rather than taken from the service.
                                savedAdres.Ulke_Adi = "Türkiye";
                                savedAdres.Ulke_Kodu = "TR";

                                savedFirma.Durum_Kodu = (int)DurumTipleri.Normal;
                                // The firm type comes from the identifier length: 10 characters
                                // give Sirket, 11 give Sahis, and any other length gives Tanimsiz.
                                // For example, a 10-digit VKN makes a Sirket firm.
                                savedFirma.Firma_Tipi = (txtVknTckn.Text.Trim().Length == 10) ? (int)FirmaTipleri.Sirket : (txtVknTckn.Text.Trim().Length == 11) ? (int)FirmaTipleri.Sahis : (int)FirmaTipleri.Tanimsiz;
                                savedFirma.Vkn_Tckn = txtVknTckn.Text.Trim();
                                savedFirma.Unvan = output.unvani;
                                savedFirma.Mersis_Numarasi = output.mersisNo;
                                savedFirma.Ticaret_Sicil_Numarasi = output.sicilNo;
                                savedFirma.eF_Adresler = savedAdres;
                                savedFirma.E_Posta = output.eposta;
                                savedFirma.Web_Sitesi = output.webSitesiUrl;
                                savedFirma.Vergi_Dairesi = output.vergiDairesi;
                                savedFirma.Bayi_Numarasi = null;
                                // Branch and till codes start as DFLT. The license key stays empty
                                // until the LTS step may fill it.
                                savedFirma.Sube_Numarasi = "DFLT";
                                savedFirma.Sube_Unvani = null;
                                savedFirma.Kasa_Kodu = "DFLT";
                                savedFirma.Lisans_Anahtari = null;
                                // A new upper-case GUID identifies the firm, and the LTS step
                                // looks up the firm's account by it.
                                savedFirma.Firma_Guid = Guid.NewGuid().ToString().ToUpper();

                                #region Firma Ayarları Hazırlıkları

                                // Firm-level settings are queued as name/value strings. Booleans
                                // are written as bool.TrueString or bool.FalseString, and timers
                                // as counts of seconds.
                                FirmAyariEkle(entities, savedFirma, "InvoiceSyncIsActive", bool.TrueString);
                                FirmAyariEkle(entities, savedFirma, "SendedInvoiceSyncIsActive", bool.TrueString);
                                FirmAyariEkle(entities, savedFirma, "ReceivedInvoiceSyncIsActive", bool.FalseString);
                                FirmAyariEkle(entities, savedFirma, "InvoiceSyncTimerInSeconds", "600");
                                FirmAyariEkle(entities, savedFirma, "MukellefleriVeErpCariKartlariGuncelle", bool.TrueString);
                                FirmAyariEkle(entities, savedFirma, "EfaturaMukellefListesiniGuncelle", bool.TrueString);
                                FirmAyariEkle(entities, savedFirma, "EirsaliyeMukellefListesiniGuncelle", bool.TrueString);
                                FirmAyariEkle(entities, savedFirma, "EfaturaErpCariKartListesiniGuncelle", bool.TrueString);
                                FirmAyariEkle(entities, savedFirma, "EarsivErpCariKartListesiniGuncelle", bool.FalseString);
                                FirmAyariEkle(entities, savedFirma, "EirsaliyeErpCariKartListesiniGuncelle", bool.FalseString);
                                FirmAyariEkle(entities, savedFirma, "MukellefErpCariKartTimerInSeconds", "3600");
                                FirmAyariEkle(entities, savedFirma, "BelgeGonderildiktenSonraErpdeSorguCalistiMiKontroluAktifMi", bool.FalseString);
                                FirmAyariEkle(entities, savedFirma, "EfaturaGonderildiktenSonraErpdeSorguCalistiMiKontroluAktifMi", bool.FalseString);
                                FirmAyariEkle(entities, savedFirma, "EarsivGonderildiktenSonraErpdeSorguCalistiMiKontroluAktifMi", bool.FalseString);
                                FirmAyariEkle(entities, savedFirma, "BelgeGonderildiktenSonraErpdeSorguCalistiMiKontroluTimerInSeconds", "0");
                                FirmAyariEkle(entities, savedFirma, "EfaturaVeEarsivBirlikteKullanilsin", bool.FalseString);
                                FirmAyariEkle(entities, savedFirma, "ShowMessageBoxWhileInvoiceSellerSync", bool.TrueString);
                                FirmAyariEkle(entities, savedFirma, "SetInvoiceReadAfterPrint", bool.FalseString);
                                FirmAyariEkle(entities, savedFirma, "DespatchNoIsDocumentNo", bool.FalseString);
                                // The two sync timestamps start as null values.
                                FirmAyariEkle(entities, savedFirma, "InvoiceSyncLastStartTime", null);
                                FirmAyariEkle(entities, savedFirma, "InvoiceSyncLastFinishTime", null);
                                FirmAyariEkle(entities, savedFirma, "AutoDeleteTmpFileTimerInSeconds", "600");
                                FirmAyariEkle(entities, savedFirma, "LastModifiedTimeInMinutes", "1440");
                                FirmAyariEkle(entities, savedFirma, "WebserviceUserName", webserviceKullaniciAdi);
                                // The password is encrypted at this call. The last argument only
                                // marks the row as AES-encrypted, because FirmAyariEkle encrypts
                                // nothing itself.
                                FirmAyariEkle(entities, savedFirma, "WebserviceUserPassword", sifrele.Encrypt(webservisSifre), true);

                                // Only active labels (aktif 1) are copied, split by their tip. PK
                                // and GB become PK and GB labels for invoices, IRPK and IRGB
                                // become PK and GB labels for dispatch notes, and labels of any
                                // other tip are ignored.
                                if (output.mukellefEtiketListesi != null && output.mukellefEtiketListesi.Length > 0)
                                {
                                    foreach (var etiket in output.mukellefEtiketListesi.Where(x => x.aktif == 1 && x.tip == "PK"))
                                    {
                                        selveLin.Tools.eF_Firma_Etiketleri frmEtiket = new Tools.eF_Firma_Etiketleri();
                                        frmEtiket.eF_Firmalar = savedFirma;
                                        frmEtiket.Etiket_Tipi = (int)EtiketTipleri.PkEtiket;
                                        frmEtiket.Etiket = etiket.etiket;
                                        frmEtiket.Durum_Kodu = (int)DurumTipleri.Normal;
                                        frmEtiket.Belge_Tipi_Id = (int)BelgeTipleri.Fatura;
                                        entities.eF_Firma_Etiketleri.Add(frmEtiket);
                                    }

                                    foreach (var etiket in output.mukellefEtiketListesi.Where(x => x.aktif == 1 && x.tip == "GB"))
                                    {
                                        selveLin.Tools.eF_Firma_Etiketleri frmEtiket = new Tools.eF_Firma_Etiketleri();
                                        frmEtiket.eF_Firmalar = savedFirma;
                                        frmEtiket.Etiket_Tipi = (int)EtiketTipleri.GbEtiket;
                                        frmEtiket.Etiket = etiket.etiket;
                                        frmEtiket.Durum_Kodu = (int)DurumTipleri.Normal;
                                        frmEtiket.Belge_Tipi_Id = (int)BelgeTipleri.Fatura;
                                        entities.eF_Firma_Etiketleri.Add(frmEtiket);
                                    }

                                    // IRPK labels reuse the PK label type and differ from invoice
                                    // PK labels only by Belge_Tipi_Id.
                                    foreach (var etiket in output.mukellefEtiketListesi.Where(x => x.aktif == 1 && x.tip == "IRPK"))
                                    {
                                        selveLin.Tools.eF_Firma_Etiketleri frmEtiket = new Tools.eF_Firma_Etiketleri();
                                        frmEtiket.eF_Firmalar = savedFirma;
                                        frmEtiket.Etiket_Tipi = (int)EtiketTipleri.PkEtiket;
                                        frmEtiket.Etiket = etiket.etiket;
                                        frmEtiket.Durum_Kodu = (int)DurumTipleri.Normal;
                                        frmEtiket.Belge_Tipi_Id = (int)BelgeTipleri.Irsaliye;
                                        entities.eF_Firma_Etiketleri.Add(frmEtiket);
                                    }

                                    foreach (var etiket in output.mukellefEtiketListesi.Where(x => x.aktif == 1 && x.tip == "IRGB"))
                                    {
                                        selveLin.Tools.eF_Firma_Etiketleri frmEtiket = new Tools.eF_Firma_Etiketleri();
                                        frmEtiket.eF_Firmalar = savedFirma;
                                        frmEtiket.Etiket_Tipi = (int)EtiketTipleri.GbEtiket;
                                        frmEtiket.Etiket = etiket.etiket;
                                        frmEtiket.Durum_Kodu = (int)DurumTipleri.Normal;
                                        frmEtiket.Belge_Tipi_Id = (int)BelgeTipleri.Irsaliye;
                                        entities.eF_Firma_Etiketleri.Add(frmEtiket);
                                    }
                                }

                                // These helpers receive the same context and the new firm while
                                // nothing has been saved yet.
                                GenelMethodlar.SistemdeBirimKoduYoksaEkle(entities, savedFirma);
                                GenelMethodlar.SistemdeDovizKoduYoksaEkle(entities, savedFirma);
                                GenelMethodlar.SistemdeUlkeKoduYoksaEkle(entities, savedFirma);
                                GenelMethodlar.SistemdeErpFaturaTuruYoksaEkle(entities, savedFirma);
                                GenelMethodlar.SistemdeLogoErpAyarlariYoksaEkle(entities, savedFirma);

                                #endregion

                                frmAcilis.UpdateStatusText("Bağlantı, seri ve dizaynlar oluşturuluyor, lütfen bekleyiniz...", 80);

                                // The install date starts as the connector server's getdate() and
                                // is replaced by the LTS database date when that call succeeds. A
                                // failure there is only logged, and the server date stays. The
                                // date drives setting timestamps, the series year and the e-Defter
                                // fiscal year.
                                DateTime kurulumTarihi = (DateTime)ExecuteScalar(konnektorSunucConnStr + ";database=lanraVoDB;", "select getdate()");
                                #region Sunucu Tarihi
                                try
                                {
                                    kurulumTarihi = GenelMethodlar.LtsVeritabaniTarihiniGetir();
                                }
                                catch (Exception exc)
                                {
                                    Logger.WriteLineError(false, "", exc);
                                }
                                #endregion

                                // Maps the selected number back to its ErpTipleri member, whose
                                // name forms part of the query resource path.
                                var erpTipi = Enum.GetValues(typeof(ErpTipleri)).Cast<ErpTipleri>().FirstOrDefault(x => (int)x == (int)drpErpTipleri.SelectedValue);
                                // The executing assembly holds both the SelectQueries and the
                                // Xslts resources used below.
                                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                                // The resource name is built from ERP type and version, e.g.
                                // selveLin.Resources.SelectQueries.LOGO.<Version>.sql. If the
                                // resource is missing, GetManifestResourceStream returns null, the
                                // StreamReader constructor throws, and the outer catch ends setup.
                                StreamReader r = new StreamReader(assembly.GetManifestResourceStream($"selveLin.Resources.SelectQueries.{erpTipi}.{(drpErpTipleri.SelectedItem.DataBoundItem as DataRowView).Row["Version"].ToString()}.sql"));
                                if (r != null)
                                {
                                    var query = r.ReadToEnd();
                                    // Splits the resource into batches at GO followed by CRLF, a
                                    // space or a tab, and drops empty pieces. Later code addresses
                                    // batches by position, from 0 to 24. The resource must keep
                                    // every slot non-empty and in order, because one missing batch
                                    // would shift every later index.
                                    var lineArray = query.Split(new string[] { "GO\r\n", "GO ", "GO\t" }, StringSplitOptions.RemoveEmptyEntries);
                                    for (int i = 0; i < lineArray.Length; i++)
                                    {
                                        // Within each batch only the first line starting with --
                                        // is removed. When no such line exists, FirstOrDefault
                                        // yields null, IndexOf returns -1 and no line is dropped.
                                        // Example: the lines '-- title' and 'select 1' become
                                        // 'select 1'.
                                        var linesArray = lineArray[i].Split(new string[] { "\n" }, StringSplitOptions.None);
                                        int index = Array.IndexOf(linesArray, linesArray.FirstOrDefault(x => x.StartsWith("--")));
                                        linesArray = linesArray.Where((val, idx) => idx != index).ToArray();
                                        lineArray[i] = string.Join("\n", linesArray);
                                    }

                                    // Batches 0 to 3 hold the e-Fatura, e-Arsiv, e-MM and e-SMM
                                    // queries. A batch that contains #DETAYLAR# is split in two:
                                    // the part before the marker becomes the header query (the
                                    // DataSet variable) and the part after it the line query (the
                                    // TableName variable). Without the marker the whole batch is
                                    // the line query and the header query is empty. Example:
                                    // 'H#DETAYLAR#L' gives DataSet H and TableName L.
                                    string geneldurum = lineArray.Take(1).FirstOrDefault();
                                    string[] array = geneldurum.Split(new string[] { "#DETAYLAR#" }, StringSplitOptions.RemoveEmptyEntries);
                                    var eFaturaDataSet = (array.Length == 2) ? array.FirstOrDefault() : "";
                                    var eFaturaTableName = (array.Length == 2) ? array.Skip(1).Take(1).FirstOrDefault() : array.FirstOrDefault();

                                    // Batches 1, 2 and 3 go through the same split for e-Arsiv,
                                    // e-MM and e-SMM.
                                    geneldurum = lineArray.Skip(1).Take(1).FirstOrDefault();
                                    array = geneldurum.Split(new string[] { "#DETAYLAR#" }, StringSplitOptions.RemoveEmptyEntries);
                                    var eArsivDataSet = (array.Length == 2) ? array.FirstOrDefault() : "";
                                    var eArsivTableName = (array.Length == 2) ? array.Skip(1).Take(1).FirstOrDefault() : array.FirstOrDefault();

                                    geneldurum = lineArray.Skip(2).Take(1).FirstOrDefault();
                                    array = geneldurum.Split(new string[] { "#DETAYLAR#" }, StringSplitOptions.RemoveEmptyEntries);
                                    var eMmDataSet = (array.Length == 2) ? array.FirstOrDefault() : "";
                                    var eMmTableName = (array.Length == 2) ? array.Skip(1).Take(1).FirstOrDefault() : array.FirstOrDefault();

                                    geneldurum = lineArray.Skip(3).Take(1).FirstOrDefault();
                                    array = geneldurum.Split(new string[] { "#DETAYLAR#" }, StringSplitOptions.RemoveEmptyEntries);
                                    var eSmmDataSet = (array.Length == 2) ? array.FirstOrDefault() : "";
                                    var eSmmTableName = (array.Length == 2) ? array.Skip(1).Take(1).FirstOrDefault() : array.FirstOrDefault();

                                    // Batch 4 is the e-Defter query and batch 5 the e-Irsaliye
                                    // query, each used whole.
                                    var eDefterQuery = lineArray.Skip(4).Take(1).FirstOrDefault();
                                    var eIrsaliyeQuery = lineArray.Skip(5).Take(1).FirstOrDefault();

                                    // The 36 pairs of character and day count used to create
                                    // number series for every document product.
                                    var tmpSeriler = UcuncuKarakterleriVeGunSayilariniGetir();

                                    // One ERP connection row is created per checked product. All
                                    // of them point at the same ERP database and firm/period
                                    // codes, and only the product-specific settings, series and
                                    // design differ.
                                    foreach (Telerik.WinControls.UI.RadCheckedListDataItem item in drpUrunTipleri.CheckedItems)
                                    {
                                        // Id is the UrunTipleri number from the bound row of the
                                        // checked item.
                                        int urunId = (int)((item.DataBoundItem as DataRowView).Row["Id"]);

                                        // The connection entity is added to the context before its
                                        // properties and settings are set, so all of them are
                                        // saved together later.
                                        selveLin.Tools.eF_Erp_Baglantilari frm = new Tools.eF_Erp_Baglantilari();
                                        entities.eF_Erp_Baglantilari.Add(frm);
                                        frm.Durum_Kodu = (int)DurumTipleri.Normal;
                                        frm.Erp_Id = (int)drpErpTipleri.SelectedValue;
                                        // The exact version comes from the selected row's Version
                                        // column, because the drop-down's value is only the ERP
                                        // type number.
                                        frm.Erp_Versiyon = (drpErpTipleri.SelectedItem.DataBoundItem as DataRowView).Row["Version"].ToString();
                                        frm.eF_Firmalar = savedFirma;
                                        frm.Urun_Id = urunId;
                                        // The connection name is the product's display text, for
                                        // example e-Fatura.
                                        frm.Baglanti_Adi = item.Text;
                                        frm.Firma_Urun_Guid = Guid.NewGuid().ToString().ToUpper();

                                        // These settings are shared by every product. Each call
                                        // queues one eF_Erp_Baglanti_Ayarlari row stamped with the
                                        // install date, and null values are stored as null
                                        // settings.
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Baglanti_Tipi", erpBaglantiTipi.ToString());
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Dsn_Driver", erpDsnDriver);
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Sunucu_Adresi", erpVeritabaniSunucuAdresi);
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Port_Numarasi", erpVeritabaniPortNumarasi);
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Veritabani_Adi", erpVeritabani);
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Ag_Kitapligi", null);
                                        // The authentication settings follow ErpConnectionString.
                                        // Guvenlik_Turu is True only when both user and password
                                        // are empty, while the user and encrypted password are
                                        // stored only when both are filled. When exactly one is
                                        // filled, neither integrated security nor credentials are
                                        // stored.
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Guvenlik_Turu", (string.IsNullOrEmpty(erpVeritabaniKullaniciAdi) && string.IsNullOrEmpty(erpVeritabaniKullaniciSifre)) ? bool.TrueString : null);
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Veritabani_Kullanici_Adi", (!string.IsNullOrEmpty(erpVeritabaniKullaniciAdi) && !string.IsNullOrEmpty(erpVeritabaniKullaniciSifre)) ? erpVeritabaniKullaniciAdi : null);
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Veritabani_Kullanici_Sifre", (!string.IsNullOrEmpty(erpVeritabaniKullaniciAdi) && !string.IsNullOrEmpty(erpVeritabaniKullaniciSifre)) ? sifrele.Encrypt(erpVeritabaniKullaniciSifre) : null, true);
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Kullanici_Adi", null);
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Kullanici_Sifre", null, true);
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Firma_Kodu", firmaKodu);
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Donem_Kodu", donemKodu);
                                        // The same code string that was sent with the webservice
                                        // user registration.
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Kodu", "<ERP_KODU>");
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Tarih_Formati", erpTarihFormati);
                                        ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gonderilecek_Fatura_Xml_Klasor_Yolu", null);
                                        // Batch 24 is the ERP number query used by all document
                                        // products. The value is an empty string when the batch is
                                        // absent or empty.
                                        var sorguyuLogaGonder = !string.IsNullOrEmpty(lineArray.Skip(24).Take(1).FirstOrDefault()) ? lineArray.Skip(24).Take(1).FirstOrDefault().Trim() : "";

                                        if (urunId == (int)UrunTipleri.eFatura)
                                        {
                                            // For e-Fatura the line query goes to eBelge_Sorgusu
                                            // and the header query to eBelge_Header_Sorgusu. A
                                            // blank part is stored as null.
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Sorgusu", eFaturaTableName.Trim().Length > 0 ? eFaturaTableName.Trim() : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Header_Sorgusu", eFaturaDataSet.Trim().Length > 0 ? eFaturaDataSet.Trim() : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Sorgusu_TL", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Header_Sorgusu_TL", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Numaralarini_Konnektor_Ayarlasin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Seri_Takibi_Erpden_Alinsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Faturalari_Otomatik_Gonderme_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Otomatik_Gonderme_Sekli", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Otomatik_Gonderme_Timer_In_Seconds", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Email_Bilgilendirme_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Alici_Mail_Adresleri", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Sunucu_Adresi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Port_Numarasi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Kullanici_Adi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Kullanici_Sifre", null, true);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Ssl_Gerekli_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Coklu_Dizayn_Kullanimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Indirimleri_Konnektor_Hesaplasin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Vergiler_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Mal_Hizmet_Tutari_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Toplam_Iskonto_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Odenecek_Tutar_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Dovizli_Belgenin_TL_Belgesine_Donusturulmesi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Red_Edilen_Faturalar_Erpye_Alinsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Faturalari_Mukellef_Listesine_Gore_Ayir", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Muhasebe_Fis_Aktarimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eFaturalar_eArsiv_Webserviceden_Mi_Getirilecek", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Kayitli_Faturalari_Cikar", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gelen_Ticari_Faturalarin_Uygulama_Yanitlari_Otomatik_Gonderilsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Indirimler_Not_Alanina_Yazilsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Proje_Kodu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Dekont_Seri_Numarasi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Barkodlanacak_Bilgiler", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Tutar_Kontrol_Edilmeyecek_VknTcknler", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Muhasebe_Referans_Kodu_Secimi_Aktif_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gelen_Fatura_Erpye_Aktarilirken_Irsaliye_Aranacak_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Belgeler_Erpye_Aktarilirken_Belge_Tipi_Aranacak_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Belgeler_Erpye_Aktarilirken_Depo_Aranacak_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Belgeler_Erpye_Dekont_Olarak_Aktarilirken_Muhasebe_Referans_Kodu_Aranacak_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gelen_Belgeler_Icin_Is_Akisi_Kullanilsin_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Aktarim_Sirasinda_Tutar_Kontrolu_Aktif_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Xmllerine_Doviz_Kuru_Eklenecek_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eFaturalar_Sorgudan_Mi_Filtrelenecek", bool.FalseString);
                                            // The e-Fatura path reads batches 6 to 12, 20 and 21
                                            // and calls Trim on each, so it needs the resource to
                                            // contain at least 22 batches. Batch 11 feeds the
                                            // after-send query and batch 12 the after-cancel
                                            // query.
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(11).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(11).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(12).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(12).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Fatura_Numarasi_Cekme_Sorgusu", (sorguyuLogaGonder.Length > 0) ? sorguyuLogaGonder : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Pay_Payda_Cekme_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Varsayilan_Depo_Adi", null);
                                            // Batch 21 is the customer-card list query and batch
                                            // 20 the customer-information query. e-Arsiv, e-MM and
                                            // e-SMM use the same two batches.
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Listesi_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(21).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(21).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Sql_Row_Number_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Bilgileri_Cekme_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(20).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(20).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Belge_Numarasi_Degistirme_Sorgusu", null);
                                            // Batches 6 and 7 feed the two
                                            // Erp_Cari_Kart_Guncelleme settings, and batches 8, 9
                                            // and 10 the three settings that follow. All four
                                            // invoice-type products read these the same way, and
                                            // e-Irsaliye reads only 6 and 7.
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa", (!string.IsNullOrEmpty(lineArray.Skip(6).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(6).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa", (!string.IsNullOrEmpty(lineArray.Skip(7).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(7).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(8).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(8).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(9).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(9).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", (!string.IsNullOrEmpty(lineArray.Skip(10).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(10).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Vergi_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Sube_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Firma_Sube_Sorgusu", null);
                                            // The warning condition and message are stored as
                                            // literal text, and the message carries the
                                            // #FaturaNumarasi# token unchanged.
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Sql_Uyari_Kosulu", "len(TelefonNumarasi) > 20 or len(FaksNumarasi) > 20");
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Sql_Uyari_Mesaji", "#FaturaNumarasi# nolu faturanın carisinin, telefon veya faks numarası, 20 karakterden uzun olamaz!");
                                        }
                                        else if (urunId == (int)UrunTipleri.eArsiv)
                                        {
                                            // e-Arsiv uses batch 1, split the same way as
                                            // e-Fatura's. Unlike e-Fatura it takes its
                                            // after-cancel query from batch 13, while its
                                            // after-send query is the same batch 11.
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Sorgusu", eArsivTableName.Trim().Length > 0 ? eArsivTableName.Trim() : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Header_Sorgusu", eArsivDataSet.Trim().Length > 0 ? eArsivDataSet.Trim() : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Sorgusu_TL", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Header_Sorgusu_TL", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Numaralarini_Konnektor_Ayarlasin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Seri_Takibi_Erpden_Alinsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Faturalari_Otomatik_Gonderme_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Otomatik_Gonderme_Sekli", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Otomatik_Gonderme_Timer_In_Seconds", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Email_Bilgilendirme_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Alici_Mail_Adresleri", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Sunucu_Adresi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Port_Numarasi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Kullanici_Adi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Kullanici_Sifre", null, true);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Ssl_Gerekli_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Coklu_Dizayn_Kullanimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Muhasebe_Fis_Aktarimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Indirimleri_Konnektor_Hesaplasin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Vergiler_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Mal_Hizmet_Tutari_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Toplam_Iskonto_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Odenecek_Tutar_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Dovizli_Belgenin_TL_Belgesine_Donusturulmesi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Faturalari_Mukellef_Listesine_Gore_Ayir", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Kayitli_Faturalari_Cikar", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Indirimler_Not_Alanina_Yazilsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Barkodlanacak_Bilgiler", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Tutar_Kontrol_Edilmeyecek_VknTcknler", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(11).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(11).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(13).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(13).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Fatura_Numarasi_Cekme_Sorgusu", (sorguyuLogaGonder.Length > 0) ? sorguyuLogaGonder : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Listesi_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(21).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(21).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Sql_Row_Number_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Bilgileri_Cekme_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(20).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(20).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Belge_Numarasi_Degistirme_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa", (!string.IsNullOrEmpty(lineArray.Skip(6).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(6).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa", (!string.IsNullOrEmpty(lineArray.Skip(7).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(7).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(8).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(8).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(9).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(9).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", (!string.IsNullOrEmpty(lineArray.Skip(10).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(10).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Vergi_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Firma_Sube_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Sql_Uyari_Kosulu", "len(TelefonNumarasi) > 20 or len(FaksNumarasi) > 20");
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Sql_Uyari_Mesaji", "#FaturaNumarasi# nolu faturanın carisinin, telefon veya faks numarası, 20 karakterden uzun olamaz!");
                                        }
                                        else if (urunId == (int)UrunTipleri.eMM)
                                        {
                                            // e-MM uses batch 2, takes its after-send query from
                                            // batch 14 and its after-cancel query from batch 13.
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Sorgusu", eMmTableName.Trim().Length > 0 ? eMmTableName.Trim() : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Header_Sorgusu", eMmDataSet.Trim().Length > 0 ? eMmDataSet.Trim() : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Numaralarini_Konnektor_Ayarlasin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Seri_Takibi_Erpden_Alinsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Faturalari_Otomatik_Gonderme_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Otomatik_Gonderme_Sekli", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Otomatik_Gonderme_Timer_In_Seconds", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Email_Bilgilendirme_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Alici_Mail_Adresleri", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Sunucu_Adresi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Port_Numarasi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Kullanici_Adi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Kullanici_Sifre", null, true);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Ssl_Gerekli_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Coklu_Dizayn_Kullanimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Muhasebe_Fis_Aktarimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Indirimleri_Konnektor_Hesaplasin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Vergiler_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Mal_Hizmet_Tutari_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Toplam_Iskonto_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Odenecek_Tutar_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Faturalari_Mukellef_Listesine_Gore_Ayir", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Kayitli_Faturalari_Cikar", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Indirimler_Not_Alanina_Yazilsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Barkodlanacak_Bilgiler", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Tutar_Kontrol_Edilmeyecek_VknTcknler", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(14).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(14).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(13).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(13).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Fatura_Numarasi_Cekme_Sorgusu", (sorguyuLogaGonder.Length > 0) ? sorguyuLogaGonder : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Listesi_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(21).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(21).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Sql_Row_Number_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Bilgileri_Cekme_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(20).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(20).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Belge_Numarasi_Degistirme_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa", (!string.IsNullOrEmpty(lineArray.Skip(6).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(6).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa", (!string.IsNullOrEmpty(lineArray.Skip(7).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(7).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(8).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(8).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(9).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(9).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", (!string.IsNullOrEmpty(lineArray.Skip(10).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(10).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Vergi_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Firma_Sube_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Sql_Uyari_Kosulu", "len(TelefonNumarasi) > 20 or len(FaksNumarasi) > 20");
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Sql_Uyari_Mesaji", "#FaturaNumarasi# nolu faturanın carisinin, telefon veya faks numarası, 20 karakterden uzun olamaz!");
                                        }
                                        else if (urunId == (int)UrunTipleri.eSMM)
                                        {
                                            // e-SMM uses batch 3, takes its after-send query from
                                            // batch 16 and its after-cancel query from batch 13.
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Sorgusu", eSmmTableName.Trim().Length > 0 ? eSmmTableName.Trim() : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Header_Sorgusu", eSmmDataSet.Trim().Length > 0 ? eSmmDataSet.Trim() : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Numaralarini_Konnektor_Ayarlasin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Seri_Takibi_Erpden_Alinsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Faturalari_Otomatik_Gonderme_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Otomatik_Gonderme_Sekli", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Otomatik_Gonderme_Timer_In_Seconds", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Email_Bilgilendirme_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Alici_Mail_Adresleri", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Sunucu_Adresi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Port_Numarasi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Kullanici_Adi", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Kullanici_Sifre", null, true);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Smtp_Ssl_Gerekli_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Coklu_Dizayn_Kullanimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Muhasebe_Fis_Aktarimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Indirimleri_Konnektor_Hesaplasin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Vergiler_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Mal_Hizmet_Tutari_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Toplam_Iskonto_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Odenecek_Tutar_Erpden_Alinsin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Faturalari_Mukellef_Listesine_Gore_Ayir", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Kayitli_Faturalari_Cikar", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Indirimler_Not_Alanina_Yazilsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Barkodlanacak_Bilgiler", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Tutar_Kontrol_Edilmeyecek_VknTcknler", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(16).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(16).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(13).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(13).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Fatura_Numarasi_Cekme_Sorgusu", (sorguyuLogaGonder.Length > 0) ? sorguyuLogaGonder : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Listesi_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(21).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(21).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Sql_Row_Number_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Bilgileri_Cekme_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(20).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(20).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Belge_Numarasi_Degistirme_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa", (!string.IsNullOrEmpty(lineArray.Skip(6).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(6).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa", (!string.IsNullOrEmpty(lineArray.Skip(7).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(7).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(8).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(8).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(9).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(9).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", (!string.IsNullOrEmpty(lineArray.Skip(10).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(10).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Vergi_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Firma_Sube_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Sql_Uyari_Kosulu", "len(TelefonNumarasi) > 20 or len(FaksNumarasi) > 20");
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Sql_Uyari_Mesaji", "#FaturaNumarasi# nolu faturanın carisinin, telefon veya faks numarası, 20 karakterden uzun olamaz!");
                                        }
                                        else if (urunId == (int)UrunTipleri.eDefter)
                                        {
                                            // e-Defter stores batch 4 whole, plus fixed ledger
                                            // defaults; its language and currency values use
                                            // iso639 and iso4217 codes.
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Sorgusu", eDefterQuery.Trim().Length > 0 ? eDefterQuery.Trim() : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Defter_Sube_Kodu", "0000");
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Defteri_Hazirlayan_Adi", "lanraVo");
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Yevmiye_Defterinin_Dili", "iso639:tr");
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Yevmiye_Defterinin_Para_Birimi", "iso4217:TRY");
                                            // The fiscal year spans the install year: for an
                                            // install date in year Y the start is Y-01-01 00:00:00
                                            // and the end Y-12-31 00:00:00, both formatted as
                                            // yyyy-MM-dd HH:mm:ss.
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Dokuman_Mali_Yil_Baslangic_Tarihi", new DateTime(kurulumTarihi.Year, 1, 1, 0, 0, 0).ToString("yyyy-MM-dd HH:mm:ss"));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Dokuman_Mali_Yil_Bitis_Tarihi", new DateTime(kurulumTarihi.Year, 12, 31, 0, 0, 0).ToString("yyyy-MM-dd HH:mm:ss"));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Parcalanan_Defterler_Icerisindeki_Kayit_Sayisi", "10000");
                                        }
                                        else if (urunId == (int)UrunTipleri.eIrsaliye)
                                        {
                                            // e-Irsaliye stores batch 5 whole and takes its number
                                            // query from the shared batch 24. Batches 22 and 23
                                            // give customer information and the customer-card
                                            // list, and batches 18 and 19 the after-send and
                                            // after-cancel queries. This path needs the resource
                                            // to reach batch 23.
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "eBelge_Sorgusu", eIrsaliyeQuery.Trim().Length > 0 ? eIrsaliyeQuery.Trim() : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Irsaliye_Numaralarini_Konnektor_Ayarlasin", bool.TrueString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Coklu_Dizayn_Kullanimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Kayitli_Irsaliyeleri_Cikar", bool.FalseString);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Irsaliye_Numarasi_Cekme_Sorgusu", (sorguyuLogaGonder.Length > 0) ? sorguyuLogaGonder : null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Bilgileri_Cekme_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(22).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(22).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Listesi_Sorgusu", (!string.IsNullOrEmpty(lineArray.Skip(23).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(23).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Irsaliye_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(18).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(18).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Irsaliye_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu", (!string.IsNullOrEmpty(lineArray.Skip(19).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(19).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa", (!string.IsNullOrEmpty(lineArray.Skip(6).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(6).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa", (!string.IsNullOrEmpty(lineArray.Skip(7).Take(1).FirstOrDefault().Trim()) ? lineArray.Skip(7).Take(1).FirstOrDefault().Trim() : null));
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Cari_Eirsaliye_Mukellefi_Mi_Kosulu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Vergi_Sorgusu", null);
                                            ErpBaglantiAyariEkle(entities, frm, kurulumTarihi, "Erp_Firma_Sube_Sorgusu", null);
                                        }

                                        // Status and update time are set again after the settings;
                                        // the update time is the install date, as on every setting
                                        // row.
                                        frm.Durum_Kodu = (int)DurumTipleri.Normal;
                                        frm.Guncellenme_Tarihi = kurulumTarihi;

                                        try
                                        {
                                            // isController is true when either ERP credential is
                                            // missing, and isKullanici is always its opposite.
                                            bool isController = (string.IsNullOrEmpty(erpVeritabaniKullaniciAdi) || string.IsNullOrEmpty(erpVeritabaniKullaniciSifre)) ? true : false;
                                            bool isKullanici = (string.IsNullOrEmpty(erpVeritabaniKullaniciAdi) || string.IsNullOrEmpty(erpVeritabaniKullaniciSifre)) ? false : true;

                                            // Receives the version, the ERP type and connection
                                            // type names, the ERP server, port, database and
                                            // credentials, and the firm code.
                                            GenelMethodlar.ErpSorgulariniCalistir(frm.Erp_Versiyon, erpTipi.ToString(), erpBaglantiTipi.ToString(), frm, erpVeritabaniSunucuAdresi, erpVeritabaniPortNumarasi, erpVeritabani, erpVeritabani, "", isController, isKullanici, erpVeritabaniKullaniciAdi, erpVeritabaniKullaniciSifre, erpDsnDriver, firmaKodu);
                                        }
                                        catch (Exception exc)
                                        {
                                            // A failure here is only logged; setup continues with
                                            // the series, design and the remaining products.
                                            Logger.WriteLineError(false, Resource.Get("HaveAnError"), exc);
                                        }

                                        // e-Defter gets no number series. The other five products
                                        // get one series for each pair from
                                        // UcuncuKarakterleriVeGunSayilariniGetir, which is 36
                                        // each.
                                        if (urunId == (int)UrunTipleri.eFatura || urunId == (int)UrunTipleri.eArsiv || urunId == (int)UrunTipleri.eIrsaliye || urunId == (int)UrunTipleri.eMM || urunId == (int)UrunTipleri.eSMM)
                                        {
                                            string urunKodu = "";
                                            // The two-letter product code starts every series
                                            // prefix of this product.
                                            if (urunId == (int)UrunTipleri.eFatura)
                                            {
                                                urunKodu = "KF";
                                            }
                                            else if (urunId == (int)UrunTipleri.eArsiv)
                                            {
                                                urunKodu = "KA";
                                            }
                                            else if (urunId == (int)UrunTipleri.eIrsaliye)
                                            {
                                                urunKodu = "KI";
                                            }
                                            else if (urunId == (int)UrunTipleri.eMM)
                                            {
                                                urunKodu = "KM";
                                            }
                                            else if (urunId == (int)UrunTipleri.eSMM)
                                            {
                                                urunKodu = "KS";
                                            }

                                            // Series rows are added per product, so checking
                                            // e-Fatura and e-Arsiv yields 72 series, KFA through
                                            // KF9 and KAA through KA9 in list order.
                                            foreach (var seri in tmpSeriler)
                                            {
                                                selveLin.Tools.eF_Urun_Serileri frmSeri = new Tools.eF_Urun_Serileri();
                                                entities.eF_Urun_Serileri.Add(frmSeri);
                                                frmSeri.eF_Firmalar = savedFirma;
                                                frmSeri.Durum_Kodu = (int)DurumTipleri.Normal;
                                                frmSeri.Urun_Id = urunId;
                                                // Eklenme_Tarihi uses the local clock, while Yil
                                                // comes from the install date.
                                                frmSeri.Eklenme_Tarihi = DateTime.Now;
                                                // The prefix is the product code plus the pair's
                                                // character. KF with A gives KFA (day count 0), KF
                                                // with C gives KFC (day count 2), and KF with 0
                                                // gives KF0 (day count 26).
                                                frmSeri.On_Ek = urunKodu + seri.Item1;
                                                frmSeri.Yil = kurulumTarihi.Year;
                                                // Every series starts its counter at 1 in the
                                                // install year.
                                                frmSeri.Sayac = 1;
                                                frmSeri.Tum_Faturalar_Icin_Mi = (int)BelgeTipi.Hepsi;
                                                frmSeri.Urun_Senaryolari = null;
                                                frmSeri.Urun_Tipleri = null;
                                                frmSeri.Vkn_Tckn = null;
                                                // Only a day count of 0 sets
                                                // Gecmise_Donuk_Faturalar_Icin_Mi to passive, and
                                                // that happens only for the A series. Every other
                                                // series is active, with its own day count in
                                                // Gecmise_Donuk_Gun_Sayisi.
                                                frmSeri.Gecmise_Donuk_Faturalar_Icin_Mi = (seri.Item2 == 0) ? (int)IsActive.Passive : (int)IsActive.Active;
                                                frmSeri.Gecmise_Donuk_Gun_Sayisi = seri.Item2;
                                                // ERP-side series tracking is off for every created
                                                // series, and none is marked as copied to the next
                                                // year.
                                                frmSeri.Seri_Takibi_Erpden_Alinsin = 0;
                                                frmSeri.Bir_Sonraki_Yila_Kopyalandi_Mi = (int)IsActive.Passive;
                                            }
                                        }

                                        // Designs are created only for e-Fatura, e-Arsiv,
                                        // e-Irsaliye and e-MM, so e-SMM and e-Defter connections
                                        // get no design file.
                                        if (urunId == (int)UrunTipleri.eFatura || urunId == (int)UrunTipleri.eArsiv || urunId == (int)UrunTipleri.eIrsaliye || urunId == (int)UrunTipleri.eMM)
                                        {
                                            // The design name picks both the embedded XSLT
                                            // resource and the file name inside the zip.
                                            string dizaynAdi = "";
                                            if (urunId == (int)UrunTipleri.eFatura)
                                            {
                                                dizaynAdi = "efatura";
                                            }
                                            else if (urunId == (int)UrunTipleri.eArsiv)
                                            {
                                                dizaynAdi = "earsiv";
                                            }
                                            else if (urunId == (int)UrunTipleri.eIrsaliye)
                                            {
                                                dizaynAdi = "eirsaliye";
                                            }
                                            else if (urunId == (int)UrunTipleri.eMM)
                                            {
                                                dizaynAdi = "emustahsilmakbuzu";
                                            }

                                            // Resource name example:
                                            // selveLin.Resources.Xslts.efatura.xslt. The text is
                                            // re-encoded as UTF-8 before zipping.
                                            Stream xsltStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream($"selveLin.Resources.Xslts.{dizaynAdi}.xslt");
                                            // Encoding.UTF8.GetBytes adds no byte-order mark, so
                                            // any BOM in the resource, which StreamReader consumes
                                            // while reading, is not carried into the zipped bytes.
                                            byte[] xsltByte = Encoding.UTF8.GetBytes(new StreamReader(xsltStream).ReadToEnd());

                                            Tools.eF_Dosyalar frmDosya = new Tools.eF_Dosyalar();
                                            // XsltDosyasiniZiple receives the file name, for
                                            // example efatura.xslt, and the UTF-8 bytes. The
                                            // result is stored with the .zip extension.
                                            frmDosya.Dosya = GenelMethodlar.XsltDosyasiniZiple($"{dizaynAdi}.xslt", xsltByte);
                                            frmDosya.Uzanti = ".zip";
                                            frmDosya.Guncellenme_Tarihi = DateTime.Now;
                                            entities.eF_Dosyalar.Add(frmDosya);

                                            // Each connection gets its own eF_Dosyalar row through
                                            // this link, and SaveChanges inserts both together.
                                            frm.eF_Dosyalar = frmDosya;
                                        }
                                    }
                                }

                                // One administrator account is created for the firm. Its password
                                // is stored AES-encrypted, and the crypto flag and type are set to
                                // match.
                                frmAcilis.UpdateStatusText("Kullanıcı oluşturuluyor, lütfen bekleyiniz...", 90);
                                selveLin.Tools.eF_Firma_Kullanicilari kullanici = new Tools.eF_Firma_Kullanicilari();
                                entities.eF_Firma_Kullanicilari.Add(kullanici);
                                kullanici.Durum_Kodu = (int)DurumTipleri.Normal;
                                kullanici.Kullanici_Tipi = (int)YoneticiTipleri.Yonetici;

                                kullanici.eF_Firmalar = savedFirma;
                                kullanici.Eklenme_Tarihi = kurulumTarihi;
                                kullanici.Adi = "admin";
                                kullanici.Soyadi = "admin";
                                kullanici.Kullanici_Adi = "admin";
                                kullanici.Sifre = sifrele.Encrypt("Admin123!");
                                kullanici.Kullanici_Sifresi_Kriptolandi_Mi = (int)IsActive.Active;
                                kullanici.Sifre_Degistirilme_Tarihi = kurulumTarihi;
                                kullanici.Kripto_Tipi = (int)Cryptos.Aes;

                                // User settings are plain strings. All five series settings get
                                // '*', and the automatic-sending and series-visibility settings
                                // start as False.
                                KullaniciAyariEkle(entities, kullanici, "eFaturalariOtomatikGonderebilirMi", bool.FalseString);
                                KullaniciAyariEkle(entities, kullanici, "eArsivFaturalariOtomatikGonderebilirMi", bool.FalseString);
                                KullaniciAyariEkle(entities, kullanici, "EfaturaSeries", "*");
                                KullaniciAyariEkle(entities, kullanici, "EarsivSeries", "*");
                                KullaniciAyariEkle(entities, kullanici, "EirsaliyeSeries", "*");
                                KullaniciAyariEkle(entities, kullanici, "EmmSeries", "*");
                                KullaniciAyariEkle(entities, kullanici, "EsmmSeries", "*");
                                KullaniciAyariEkle(entities, kullanici, "GonderilenFaturaSekmesindenTanimliEfaturaSerileriniGorebilsin", bool.FalseString);
                                KullaniciAyariEkle(entities, kullanici, "GonderilenFaturaSekmesindenTanimliEarsivFaturaSerileriniGorebilsin", bool.FalseString);
                                KullaniciAyariEkle(entities, kullanici, "GonderilenIrsaliyeSekmesindenTanimliEirsaliyeSerileriniGorebilsin", bool.FalseString);
                                KullaniciAyariEkle(entities, kullanici, "GonderilenEmmSekmesindenTanimliEmmSerileriniGorebilsin", bool.FalseString);
                                KullaniciAyariEkle(entities, kullanici, "GonderilenEsmmSekmesindenTanimliEsmmSerileriniGorebilsin", bool.FalseString);
                                KullaniciAyariEkle(entities, kullanici, "Kullandigi_Bilgisayardaki_Dosya_Ve_Klasorleri_Kullansin", bool.FalseString);

                                // The remember-me row links the new admin to this program's
                                // per-user configuration file path.
                                selveLin.Tools.eF_Beni_Hatirla frmBH = new Tools.eF_Beni_Hatirla();
                                entities.eF_Beni_Hatirla.Add(frmBH);
                                // PerUserRoamingAndLocal gives the path of the current Windows
                                // user's local user.config for this executable.
                                string configPath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                                frmBH.eF_Firma_Kullanicilari = kullanici;
                                frmBH.Config_Dosya_Yolu = configPath;
                                frmBH.Beni_Hatirla = 1;

                                // One save for everything queued on the context: firm, address,
                                // labels, settings, connections, series, designs, user and
                                // remember-me. Entity Framework runs SaveChanges in one
                                // transaction, so a failure saves none of these rows. lanraVoDB
                                // and the webservice user exist regardless.
                                entities.SaveChanges();

                                // The plain connector password set earlier is replaced with its
                                // encrypted form just before the shared settings are saved.
                                selveLin.Classes.Ayarlar.ConnectorVeritabaniKullaniciSifre = (!string.IsNullOrEmpty(konnektorVeritabaniKullaniciAdi) && !string.IsNullOrEmpty(konnektorVeritabaniKullaniciSifre)) ? sifrele.Encrypt(konnektorVeritabaniKullaniciSifre) : "";
                                // This runs only after SaveChanges succeeded, so a failed database
                                // save leaves the stored settings untouched.
                                selveLin.Classes.Ayarlar.Save();

                                #region Lts Kaydı
                                // The LTS registration is best-effort. Any error is only logged,
                                // and the install still completes, with the firm already saved.
                                try
                                {
                                    frmAcilis.UpdateStatusText("Firma bilgileri LTS'ye işleniyor, lütfen bekleyiniz...", 100);
                                    // Both service-model sections are re-read from the
                                    // configuration file on their next access.
                                    ConfigurationManager.RefreshSection("system.serviceModel/bindings");
                                    ConfigurationManager.RefreshSection("system.serviceModel/client");

                                    // SessionUser is loaded by the Id that SaveChanges has just
                                    // assigned to the admin.
                                    selveLin.Classes.Ayarlar.SessionUser = entities.eF_Firma_Kullanicilari.FirstOrDefault(x => x.Id == kullanici.Id);
                                    // Environment 2 is chosen while both LTS credentials still
                                    // equal the field initializers. It becomes 1 once the advanced
                                    // dialog changed either of them.
                                    var ltsOrtami = (ltsWebserviceKullaniciAdi == "lts.webservice" && ltsWebserviceKullaniciSifre == "<LTS_WEBSERVICE_SIFRE>") ? 2 : 1;
                                    var macAdresi = GenelMethodlar.MacAdresi();
                                    // Reads the GuidAttribute of the assembly that declares
                                    // Program; indexing [0] requires that attribute to be present.
                                    var anaGuid = ((GuidAttribute)typeof(Classes.Program).Assembly.GetCustomAttributes(typeof(GuidAttribute), true)[0]).Value;
                                    // Sends the firm's identity, branch and till codes, its Id and
                                    // GUID, the machine's MAC address, and the LTS credentials and
                                    // environment. The context is passed along as well.
                                    var ltsOutput = GenelMethodlar.LtsBilgiGonderGetir(entities, anaGuid, macAdresi, savedFirma.Unvan, savedFirma.Vergi_Dairesi, savedFirma.Vkn_Tckn, savedFirma.E_Posta, savedFirma.Web_Sitesi, savedFirma.Mersis_Numarasi, savedFirma.Ticaret_Sicil_Numarasi, savedFirma.Bayi_Numarasi, savedFirma.Sube_Numarasi, savedFirma.Kasa_Kodu, null, savedFirma.Id, savedFirma.Firma_Guid, (int)AppOSTypes.Unknown, ltsWebserviceKullaniciAdi, ltsWebserviceKullaniciSifre, ltsOrtami, false, null);
                                    // The returned pair holds the token for later calls and the
                                    // client that makes them.
                                    var tokenKey = ltsOutput.Item1;
                                    var client = ltsOutput.Item2;

                                    // The LTS flag is set before the account query, and the
                                    // license key is filled only when an account comes back. Both
                                    // reach the database through the second SaveChanges.
                                    savedFirma.Firma_Bilgisi_Ltsye_Yazildi_Mi = (int)IsActive.Active;
                                    ClientAccountInfo aInfo = new ClientAccountInfo { FirmaGuid = savedFirma.Firma_Guid };

                                    // Looks up the account by firm GUID, using the received token.
                                    var account = client.GetAccountInfo(aInfo, tokenKey);
                                    if (account != null)
                                    {
                                        savedFirma.Lisans_Anahtari = account.LisansAnahtari;
                                    }

                                    entities.SaveChanges();
                                }
                                catch (Exception exc)
                                {
                                    Logger.WriteLineError(false, "", exc);
                                }
                                #endregion

                                // On success the progress form is disposed, buttonClick suppresses
                                // the close prompt, and setting DialogResult closes the form with
                                // OK.
                                frmAcilis.Dispose();
                                buttonClick = true;
                                MessageBox.Show("Kurulum tamamlandı", "Bilgilendirme!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                // An existing active firm with this VKN/TCKN stops setup before
                                // anything is queued, and the message names the identifier.
                                frmAcilis.Dispose();
                                MessageBox.Show($"Veritabanında VKN / TCKN si {txtVknTckn.Text.Trim()} olan firma mevcut olduğu için kuruluma devam edilemez!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        catch (SqlException exc)
                        {
                            // This catch must come before the general one. It handles
                            // SqlExceptions thrown directly, for example by CreateDatabase,
                            // UpdateDatabase or ExecuteScalar, and adds a hint about the
                            // database's security settings.
                            frmAcilis.Dispose();
                            Logger.WriteLineError(true, "Lütfen database üzerindeki 'security' sekmesinden bağlantı-yetki ayarlarınızı kontrol ediniz.", exc);
                        }
                        catch (Exception exc)
                        {
                            frmAcilis.Dispose();
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), exc);
                        }
                    }
                }
            };

            // Runs on every close. A close started by the Cancel button or a finished install
            // passes straight through. Any other close asks for confirmation and is cancelled
            // unless the user answers Yes.
            FormClosing += (s, e) =>
            {
                if (!buttonClick)
                {
                    if (MessageBox.Show("Kurulum iptal edilecek emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        // Cancelling the close keeps the form open with everything entered so far.
                        e.Cancel = true;
                    }
                }
            };
        }

        /// <summary>
        /// Queues one firm setting row stamped with the local time. The flag only marks the row as
        /// AES-encrypted, so the caller must pass a value that is already encrypted.
        /// </summary>
        private void FirmAyariEkle(Tools.Entities lanraVoEnt, selveLin.Tools.eF_Firmalar firma, string ayarAdi, string ayarDegeri, bool kriptolanacakMi = false)
        {
            var frmAyar = new Tools.eF_Firma_Ayarlari();
            frmAyar.eF_Firmalar = firma;
            frmAyar.Ayar_Adi = ayarAdi;
            frmAyar.Ayar_Degeri = ayarDegeri;
            frmAyar.Guncellenme_Tarihi = DateTime.Now;
            if (kriptolanacakMi)
            {
                frmAyar.Kripto_Tipi = (int)Cryptos.Aes;
                frmAyar.Kriptolandi_Mi = (int)IsActive.Active;
            }
            lanraVoEnt.eF_Firma_Ayarlari.Add(frmAyar);
        }

        /// <summary>
        /// Queues one connection setting row stamped with the given install date and marked as
        /// changed. As with firm settings, the flag only marks encryption: callers encrypt the
        /// value themselves, and a null value can be marked too.
        /// </summary>
        private void ErpBaglantiAyariEkle(Tools.Entities lanraVoEnt, selveLin.Tools.eF_Erp_Baglantilari baglanti, DateTime datetime, string ayarAdi, string ayarDegeri, bool kriptolanacakMi = false)
        {
            var frmAyar = new Tools.eF_Erp_Baglanti_Ayarlari();
            frmAyar.eF_Erp_Baglantilari = baglanti;
            frmAyar.Ayar_Adi = ayarAdi;
            frmAyar.Ayar_Degeri = ayarDegeri;
            frmAyar.Guncellenme_Tarihi = datetime;
            frmAyar.Degisiklik_Var_Mi = (int)IsActive.Active;
            if (kriptolanacakMi)
            {
                frmAyar.Kripto_Tipi = (int)Cryptos.Aes;
                frmAyar.Kriptolandi_Mi = (int)IsActive.Active;
            }
            lanraVoEnt.eF_Erp_Baglanti_Ayarlari.Add(frmAyar);
        }

        /// <summary>
        /// Queues one user setting row stamped with the local time. User settings have no
        /// encryption option.
        /// </summary>
        private void KullaniciAyariEkle(Tools.Entities lanraVoEnt, selveLin.Tools.eF_Firma_Kullanicilari kullanici, string ayarAdi, string ayarDegeri)
        {
            var frmAyar = new Tools.eF_Firma_Kullanici_Ayarlari();
            frmAyar.eF_Firma_Kullanicilari = kullanici;
            frmAyar.Ayar_Adi = ayarAdi;
            frmAyar.Ayar_Degeri = ayarDegeri;
            frmAyar.Guncellenme_Tarihi = DateTime.Now;
            lanraVoEnt.eF_Firma_Kullanici_Ayarlari.Add(frmAyar);
        }

        /// <summary>
        /// Runs against master because lanraVoDB does not exist yet. Turkish_CI_AS gives
        /// case-insensitive Turkish ordering. READ_COMMITTED_SNAPSHOT makes readers see the last
        /// committed row versions instead of waiting on writers.
        /// </summary>
        private void CreateDatabase()
        {
            // Builds the same server-level string as the connectivity test, pointed at master.
            var conStr = KonnektorConnectionString(konnektorVeritabaniSunucuAdresi, konnektorVeritabaniKullaniciAdi, konnektorVeritabaniKullaniciSifre);
            conStr += ";database=master";

            var createQuery = "CREATE DATABASE lanraVoDB COLLATE Turkish_CI_AS; ALTER DATABASE [lanraVoDB] SET READ_COMMITTED_SNAPSHOT ON;";

            ExecuteNonQuery(conStr, createQuery);
        }

        /// <summary>
        /// Runs the embedded creation script batch by batch on lanraVoDB, then seeds three program
        /// settings.
        /// </summary>
        private void UpdateDatabase()
        {
            var conStr = KonnektorConnectionString(konnektorVeritabaniSunucuAdresi, konnektorVeritabaniKullaniciAdi, konnektorVeritabaniKullaniciSifre);
            // Same server-level string, now pointed at the database CreateDatabase has just made.
            conStr += ";database=lanraVoDB;";

            var execQuery = "";

            // One connection and one command are reused for every batch; a CommandTimeout of 18000
            // seconds gives each batch up to five hours.
            var conn = new SqlConnection(conStr);
            var cmd = new SqlCommand(execQuery, conn)
            {
                CommandTimeout = 18000
            };
            conn.Open();
            var query = new StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("selveLin.Resources.Scripts.Creation.sql")).ReadToEnd();
            var sqlCommandText = string.Empty;
            // Splitting on both \n and \r with empty entries removed drops blank lines and CRLF
            // pairs alike, so each element is one non-empty source line.
            var lines = query.Split(new[] { "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
            // Lines accumulate until a line that equals GO once trimmed and upper-cased. The
            // accumulated text then runs as one batch. A GO with nothing accumulated is skipped,
            // and text after the last GO never runs, so the script has to end with GO.
            foreach (var line in lines)
            {
                if (sqlCommandText.Trim().Length > 0 && line.ToUpperInvariant().Trim() == "GO")
                {
                    cmd.CommandText = sqlCommandText;
                    cmd.ExecuteNonQuery();
                    sqlCommandText = string.Empty;
                }
                else if (line.ToUpperInvariant().Trim() != "GO")
                {
                    sqlCommandText += line + "\n";
                }
            }
            // Satir_Sayisi stores the count of non-empty script lines, GO lines included; a script
            // of 1000 non-blank lines stores 1000. The three inserts run as one command.
            cmd.CommandText = $"insert eF_Program_Ayarlari ([Ayar_Adi], [Ayar_Degeri]) values (N'Satir_Sayisi', {lines.Count()});";
            cmd.CommandText += "insert eF_Program_Ayarlari ([Ayar_Adi], [Ayar_Degeri]) values (N'MukellefCariKartSyncLastStartTime', NULL);";
            cmd.CommandText += "insert eF_Program_Ayarlari ([Ayar_Adi], [Ayar_Degeri]) values (N'MukellefCariKartSyncLastFinishTime', NULL)";
            cmd.ExecuteNonQuery();

            if (conn != null && conn.State != ConnectionState.Closed)
            {
                conn.Close();
            }
            conn = null;
        }

        /// <summary>
        /// Builds a server-level string without a database name, and callers append
        /// ';database=...'. Server SRV, user u and password p give Data Source=SRV;User
        /// ID=u;Password=p. With either credential empty the result is Data Source=SRV;Integrated
        /// Security=True.
        /// </summary>
        private string KonnektorConnectionString(string konnektorSunucuAdresi, string konnektorVeritabaniKullaniciAdi, string konnektorVeritabaniKullaniciSifre)
        {
            string konnektorSunucConnStr = $"Data Source={konnektorSunucuAdresi}";
            if (!string.IsNullOrEmpty(konnektorVeritabaniKullaniciAdi) && !string.IsNullOrEmpty(konnektorVeritabaniKullaniciSifre))
            {
                konnektorSunucConnStr += $";User ID={konnektorVeritabaniKullaniciAdi};Password={konnektorVeritabaniKullaniciSifre}";
            }
            else
            {
                konnektorSunucConnStr += ";Integrated Security=True";
            }
            return konnektorSunucConnStr;
        }

        /// <summary>
        /// Builds the ERP string in the syntax of the chosen connection type. SqlClient and OleDb
        /// give Data Source=SRV,PORT;Database=DB;User ID=u;Password=p;. Firebird gives Data
        /// Source=SRV;Port=PORT;Database=DB; followed by the same credential keys. ODBC gives
        /// Host=SRV;Port=PORT;Db=DB;Uid=u;Pwd=p;.
        /// </summary>
        private string ErpConnectionString(string erpSunucuAdresi, string erpVeritabaniKullaniciAdi, string erpVeritabaniKullaniciSifre, string erpVeritabani)
        {
            string erpConnStr = "";

            StringBuilder sb = new StringBuilder();
            // The server part is written only when an address is set; ODBC uses Host= and every
            // other type Data Source=.
            if (!string.IsNullOrEmpty(erpVeritabaniSunucuAdresi))
            {
                if (erpBaglantiTipi == BaglantiTipleri.OdbcConnection)
                {
                    sb.Append($"Host={erpVeritabaniSunucuAdresi}");
                }
                else
                {
                    sb.Append($"Data Source={erpVeritabaniSunucuAdresi}");
                }
            }

            // A port gets its own Port= key for Firebird and ODBC. For SqlClient and OleDb it is
            // appended to the data source after a comma, as in SRV,PORT.
            if (!string.IsNullOrEmpty(erpVeritabaniPortNumarasi))
            {
                if (erpBaglantiTipi == BaglantiTipleri.FirebirdConnection || erpBaglantiTipi == BaglantiTipleri.OdbcConnection)
                {
                    sb.Append($";Port={erpVeritabaniPortNumarasi}");
                }
                else
                {
                    sb.Append($",{erpVeritabaniPortNumarasi}");
                }
            }

            // The database key is Db= for ODBC and Database= otherwise, always followed by a
            // semicolon so that later parts need no leading separator.
            if (erpBaglantiTipi == BaglantiTipleri.OdbcConnection)
            {
                sb.Append($";Db={erpVeritabani};");
            }
            else
            {
                sb.Append($";Database={erpVeritabani};");
            }

            // Integrated security is added only for SqlClient and OleDb, and only when both
            // credentials are empty. Firebird and ODBC never get it.
            if (string.IsNullOrEmpty(erpVeritabaniKullaniciAdi) && string.IsNullOrEmpty(erpVeritabaniKullaniciSifre) && erpBaglantiTipi != BaglantiTipleri.FirebirdConnection && erpBaglantiTipi != BaglantiTipleri.OdbcConnection)
            {
                sb.Append("Integrated Security=True;");
            }
            else if (!string.IsNullOrEmpty(erpVeritabaniKullaniciAdi) && !string.IsNullOrEmpty(erpVeritabaniKullaniciSifre))
            {
                if (erpBaglantiTipi == BaglantiTipleri.OdbcConnection)
                {
                    sb.Append($"Uid={erpVeritabaniKullaniciAdi};");
                    sb.Append($"Pwd={erpVeritabaniKullaniciSifre};");
                }
                else
                {
                    sb.Append($"User ID={erpVeritabaniKullaniciAdi};");
                    sb.Append($"Password={erpVeritabaniKullaniciSifre};");
                }
            }

            // A database path whose extension is .gdb in any letter case, such as erp.GDB, gets an
            // ISO8859_1 character set.
            if (Path.GetExtension(erpVeritabani).ToLower() == ".gdb")
            {
                sb.Append($"character set=ISO8859_1;");
            }

            erpConnStr = sb.ToString();

            return erpConnStr;
        }

        /// <summary>
        /// Opens a connection, fills a new table with the query result and closes the connection
        /// again. The select command may run for up to 18000 seconds. A query without rows yields
        /// an empty table, not null.
        /// </summary>
        private DataTable DataTableGetir(string connectionString, string query)
        {
            DataTable dt = new DataTable();
            var conn = new SqlConnection(connectionString);

            conn.Open();
            var da = new SqlDataAdapter(query, conn)
            {
                SelectCommand = { CommandTimeout = 18000 }
            };
            da.Fill(dt);

            if (conn != null && conn.State != ConnectionState.Closed)
            {
                conn.Close();
            }
            conn = null;

            return dt;
        }

        /// <summary>
        /// Runs one statement with the default command timeout and then closes the connection;
        /// CreateDatabase uses it.
        /// </summary>
        private void ExecuteNonQuery(string connectionString, string query)
        {
            var conn = new SqlConnection(connectionString);
            var cmd = new SqlCommand(query, conn);

            conn.Open();
            cmd.ExecuteNonQuery();

            if (conn != null && conn.State != ConnectionState.Closed)
            {
                conn.Close();
            }
            conn = null;
        }

        /// <summary>
        /// Returns the first column of the first row. The result is null when the query returns no
        /// rows and DBNull when that value is SQL NULL. The initial -1 is overwritten once
        /// ExecuteScalar returns.
        /// </summary>
        private object ExecuteScalar(string connectionString, string query)
        {
            object dt = -1;
            var conn = new SqlConnection(connectionString);

            conn.Open();
            var cmd = conn.CreateCommand();
            cmd.CommandText = query;
            dt = cmd.ExecuteScalar();

            if (conn != null && conn.State != ConnectionState.Closed)
            {
                conn.Close();
            }
            conn = null;

            return dt;
        }

        /// <summary>
        /// Returns 36 pairs in fixed order: the letters A to Z with day counts 0 to 25, then the
        /// digits 0 to 9 with 26 to 35. The character follows the two-letter product code in a
        /// series prefix, and the count becomes Gecmise_Donuk_Gun_Sayisi.
        /// </summary>
        private List<Tuple<string, int>> UcuncuKarakterleriVeGunSayilariniGetir()
        {
            List<Tuple<string, int>> seriListesi = new List<Tuple<string, int>> {
                new Tuple<string, int>("A", 0),
                new Tuple<string, int>("B", 1),
                new Tuple<string, int>("C", 2),
                new Tuple<string, int>("D", 3),
                new Tuple<string, int>("E", 4),
                new Tuple<string, int>("F", 5),
                new Tuple<string, int>("G", 6),
                new Tuple<string, int>("H", 7),
                new Tuple<string, int>("I", 8),
                new Tuple<string, int>("J", 9),
                new Tuple<string, int>("K", 10),
                new Tuple<string, int>("L", 11),
                new Tuple<string, int>("M", 12),
                new Tuple<string, int>("N", 13),
                new Tuple<string, int>("O", 14),
                new Tuple<string, int>("P", 15),
                new Tuple<string, int>("Q", 16),
                new Tuple<string, int>("R", 17),
                new Tuple<string, int>("S", 18),
                new Tuple<string, int>("T", 19),
                new Tuple<string, int>("U", 20),
                new Tuple<string, int>("V", 21),
                new Tuple<string, int>("W", 22),
                new Tuple<string, int>("X", 23),
                new Tuple<string, int>("Y", 24),
                new Tuple<string, int>("Z", 25),
                new Tuple<string, int>("0", 26),
                new Tuple<string, int>("1", 27),
                new Tuple<string, int>("2", 28),
                new Tuple<string, int>("3", 29),
                new Tuple<string, int>("4", 30),
                new Tuple<string, int>("5", 31),
                new Tuple<string, int>("6", 32),
                new Tuple<string, int>("7", 33),
                new Tuple<string, int>("8", 34),
                new Tuple<string, int>("9", 35)
            };
            return seriListesi;
        }
    }
}
