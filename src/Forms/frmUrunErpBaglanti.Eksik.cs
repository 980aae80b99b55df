/*
 * Declares the form's controls that are built in code and lays them out. EksikKontrolleriEkle
 * calls Ekle once per field. Ekle names each new control, adds it to the pvpConnectionInfo page
 * and places it by the shared counter eksikKontrolSayisi, so the order of the calls fixes each
 * control's slot. Four properties give the connection box's database fields a second name without
 * creating new controls. The rest holds the two TL switch flags, the form's language text helper,
 * the OnEvent event and the digit-only key filter of the split-ledger record count.
 */
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    /// <summary>
    /// Controls and fields that the form's code uses (mostly EventleriOlustur in part 4) and that
    /// no other part declares. InitializeComponent creates them through EksikKontrolleriEkle.
    /// </summary>
    public partial class frmUrunErpBaglanti : Telerik.WinControls.UI.RadForm
    {
        // Connection box of the REST / web service connection kinds.
        private RadCollapsiblePanel RadCollapsiblePanel1;
        private RadCollapsiblePanel rcpVersion;
        private RadCollapsiblePanel rcpIpBilgilendirmesi;
        private RadCollapsiblePanel rcpResultinCalismaSekli;
        private RadCollapsiblePanel rcpKodlamalar;
        private RadLabel lblErpTipi;
        private RadButton btnRefreshErpTipi;
        private RadLabel lblDatabaseAddress;
        private RadLabel lblDbBaskaPortlarda;
        private RadLabel lblWindowsAuth;
        private RadLabel lblSqlServerAuth;
        private RadCheckBox cbPricesIncludesTax;
        private RadCheckBox chkEncryptDb;
        private RadLabel lblCekKeyAdi;
        private RadLabel lblCekKeyAdiDegeri;
        private RadLabel lblCekFaturaTipi;
        private RadLabel lblCekFaturaTipleriDegeri;
        private RadLabel lblFaturalarinHangiTipteCekilecegi;
        private RadCheckBox ckbFaturalarinHangiTipteCekilecegi;
        private RadLabel lblAktariminHangiKeyildenYapilacagi;
        private RadCheckBox ckbAktariminHangiKeyildenYapilacagi;
        /// <summary>
        /// A WinForms NumericUpDown among Telerik controls. Ekle accepts it because Ekle only needs
        /// a Control type with a parameterless constructor.
        /// </summary>
        private NumericUpDown radNumericUpDown1;
        private RadGridView gvModuls;
        private RadTextBox txtDllLisansKey;

        // Notes shown while the foreign-currency-to-TL conversion is on.
        private RadLabel lblTlBasinaEfaturaAyarlarininSecilmesiGerekiyor;
        private RadLabel lblTlbasinaEarsivAyarlarininSecilmesiGerekiyor;

        // Automatic sending: timing label, scheduled intervals, integration service settings and
        // the e-mail choice (every sending / only failed ones) per product.
        private RadLabel lblEfaturaGondermeZaamani;
        private RadLabel lblEarsivBelgeGondermeZamani;
        private RadLabel lblMaliyetBedeliGondermeZamani;
        private RadLabel lblSmmmBelgeGondermeZamani;
        private RadDropDownList drpEfaturaZamanlanmisAraliklar;
        private RadDropDownList drpEarsivZamanlanmisAraliklar;
        private RadDropDownList drpEmmZamanlanmisAraliklar;
        private RadDropDownList drpEsmmZamanlanmisAraliklar;
        private RadPanel pnlEfaturaIssAyarlari;
        private RadPanel pnlEarsivIssAyarlari;
        private RadPanel pnlEmmIssAyarlari;
        private RadPanel pnlEsmmIssAyarlari;
        private RadRadioButton rbEfaturaHerGondermeyeMailAt;
        private RadRadioButton rbEfaturaSadeceHataliOlanlaraMailAt;
        private RadRadioButton rbEarsivHerGondermeyeMailAt;
        private RadRadioButton rbEarsivSadeceHataliOlanlaraMailAt;
        private RadRadioButton rbEmmHerGondermeyeMailAt;
        private RadRadioButton rbEmmSadeceHataliOlanlaraMailAt;
        private RadRadioButton rbEsmmHerGondermeyeMailAt;
        private RadRadioButton rbEsmmSadeceHataliOlanlaraMailAt;

        // Default record values of the accounting voucher transfer.
        private RadPanel rpnlEfaturaMuhasebeFisVarsayilanKayitDegerleri;
        private RadPanel rpnlEarsivMuhasebeFisVarsayilanKayitDegerleri;

        // The database credentials and server address of the connection box, under the names the
        // connection-kind layout and the TL switches use for them.
        private RadTextBox txtUserName => txtErpVeritabaniKullaniciAdi;
        /// <summary>
        /// These are expression-bodied properties, so each read returns the designer field itself.
        /// Text set through txtPassword lands in txtErpVeritabaniKullaniciSifre, and Ekle creates
        /// no extra control for these names.
        /// </summary>
        private RadTextBox txtPassword => txtErpVeritabaniKullaniciSifre;
        private RadLabel lblPassword => lblUserPassword;
        private RadTextBox txtDatabaseAddress => txtErpDatabaseServerAddress;

        /// <summary>
        /// State of the foreign-currency-to-TL switches, written back by ToggleSwitchClass.
        /// </summary>
        bool efaturaTLBasina;
        /// <summary>
        /// Both flags start false, the default for bool fields, until the switches write them.
        /// </summary>
        bool earsivTLBasina;

        /// <summary>
        /// Language texts of the form (GlobalResMan.lanraVoResMan.GetString).
        /// </summary>
        GlobalResMan GlobalResMan = new GlobalResMan();

        /// <summary>
        /// Raised when a record chosen on the form was handled (deleted) successfully.
        /// </summary>
        public event FormOlayiEventHandler OnEvent = delegate { };

        /// <summary>
        /// The split ledgers' record count takes digits and control keys only.
        /// </summary>
        private void txtParcalananDefterlerdekiKayitSayisi_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the typed character, so only digits reach the box.
            // Control characters such as Backspace stay allowed so the text can still be edited.
            // Text set from code does not pass through KeyPress.
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Creates the controls above and puts them beside the connection page's fields (called by InitializeComponent).
        /// </summary>
        private void EksikKontrolleriEkle()
        {
            // The call order below is the layout. This first call takes slot 0 at (800, 10), and
            // each later call takes the next slot down the column.
            RadCollapsiblePanel1 = Ekle<RadCollapsiblePanel>(nameof(RadCollapsiblePanel1));
            rcpVersion = Ekle<RadCollapsiblePanel>(nameof(rcpVersion));
            rcpIpBilgilendirmesi = Ekle<RadCollapsiblePanel>(nameof(rcpIpBilgilendirmesi));
            rcpResultinCalismaSekli = Ekle<RadCollapsiblePanel>(nameof(rcpResultinCalismaSekli));
            rcpKodlamalar = Ekle<RadCollapsiblePanel>(nameof(rcpKodlamalar));
            lblErpTipi = Ekle<RadLabel>(nameof(lblErpTipi));
            btnRefreshErpTipi = Ekle<RadButton>(nameof(btnRefreshErpTipi));
            lblDatabaseAddress = Ekle<RadLabel>(nameof(lblDatabaseAddress));
            lblDbBaskaPortlarda = Ekle<RadLabel>(nameof(lblDbBaskaPortlarda));
            lblWindowsAuth = Ekle<RadLabel>(nameof(lblWindowsAuth));
            lblSqlServerAuth = Ekle<RadLabel>(nameof(lblSqlServerAuth));
            cbPricesIncludesTax = Ekle<RadCheckBox>(nameof(cbPricesIncludesTax));
            chkEncryptDb = Ekle<RadCheckBox>(nameof(chkEncryptDb));
            lblCekKeyAdi = Ekle<RadLabel>(nameof(lblCekKeyAdi));
            lblCekKeyAdiDegeri = Ekle<RadLabel>(nameof(lblCekKeyAdiDegeri));
            lblCekFaturaTipi = Ekle<RadLabel>(nameof(lblCekFaturaTipi));
            // Slot 15 is the last of the first column, at y = 10 + 28 × 15 = 430. The next call
            // wraps to the top of the second column at x = 990.
            lblCekFaturaTipleriDegeri = Ekle<RadLabel>(nameof(lblCekFaturaTipleriDegeri));
            lblFaturalarinHangiTipteCekilecegi = Ekle<RadLabel>(nameof(lblFaturalarinHangiTipteCekilecegi));
            ckbFaturalarinHangiTipteCekilecegi = Ekle<RadCheckBox>(nameof(ckbFaturalarinHangiTipteCekilecegi));
            lblAktariminHangiKeyildenYapilacagi = Ekle<RadLabel>(nameof(lblAktariminHangiKeyildenYapilacagi));
            ckbAktariminHangiKeyildenYapilacagi = Ekle<RadCheckBox>(nameof(ckbAktariminHangiKeyildenYapilacagi));
            radNumericUpDown1 = Ekle<NumericUpDown>(nameof(radNumericUpDown1));
            gvModuls = Ekle<RadGridView>(nameof(gvModuls));
            txtDllLisansKey = Ekle<RadTextBox>(nameof(txtDllLisansKey));
            lblTlBasinaEfaturaAyarlarininSecilmesiGerekiyor = Ekle<RadLabel>(nameof(lblTlBasinaEfaturaAyarlarininSecilmesiGerekiyor));
            lblTlbasinaEarsivAyarlarininSecilmesiGerekiyor = Ekle<RadLabel>(nameof(lblTlbasinaEarsivAyarlarininSecilmesiGerekiyor));
            lblEfaturaGondermeZaamani = Ekle<RadLabel>(nameof(lblEfaturaGondermeZaamani));
            lblEarsivBelgeGondermeZamani = Ekle<RadLabel>(nameof(lblEarsivBelgeGondermeZamani));
            lblMaliyetBedeliGondermeZamani = Ekle<RadLabel>(nameof(lblMaliyetBedeliGondermeZamani));
            lblSmmmBelgeGondermeZamani = Ekle<RadLabel>(nameof(lblSmmmBelgeGondermeZamani));
            drpEfaturaZamanlanmisAraliklar = Ekle<RadDropDownList>(nameof(drpEfaturaZamanlanmisAraliklar));
            drpEarsivZamanlanmisAraliklar = Ekle<RadDropDownList>(nameof(drpEarsivZamanlanmisAraliklar));
            drpEmmZamanlanmisAraliklar = Ekle<RadDropDownList>(nameof(drpEmmZamanlanmisAraliklar));
            drpEsmmZamanlanmisAraliklar = Ekle<RadDropDownList>(nameof(drpEsmmZamanlanmisAraliklar));
            // Choosing the scheduled mode selects the first interval; the interval itself is the seconds of the timer box.
            foreach (var drp in new[] { drpEfaturaZamanlanmisAraliklar, drpEarsivZamanlanmisAraliklar, drpEmmZamanlanmisAraliklar, drpEsmmZamanlanmisAraliklar })
                drp.Items.Add("Saniye");
            // Counting on from slot 34, these panels start the third column at row 2 (34 / 16 = 2,
            // 34 % 16 = 2), so the first one sits at (1180, 66).
            pnlEfaturaIssAyarlari = Ekle<RadPanel>(nameof(pnlEfaturaIssAyarlari));
            pnlEarsivIssAyarlari = Ekle<RadPanel>(nameof(pnlEarsivIssAyarlari));
            pnlEmmIssAyarlari = Ekle<RadPanel>(nameof(pnlEmmIssAyarlari));
            pnlEsmmIssAyarlari = Ekle<RadPanel>(nameof(pnlEsmmIssAyarlari));
            rbEfaturaHerGondermeyeMailAt = Ekle<RadRadioButton>(nameof(rbEfaturaHerGondermeyeMailAt));
            rbEfaturaSadeceHataliOlanlaraMailAt = Ekle<RadRadioButton>(nameof(rbEfaturaSadeceHataliOlanlaraMailAt));
            rbEarsivHerGondermeyeMailAt = Ekle<RadRadioButton>(nameof(rbEarsivHerGondermeyeMailAt));
            rbEarsivSadeceHataliOlanlaraMailAt = Ekle<RadRadioButton>(nameof(rbEarsivSadeceHataliOlanlaraMailAt));
            rbEmmHerGondermeyeMailAt = Ekle<RadRadioButton>(nameof(rbEmmHerGondermeyeMailAt));
            rbEmmSadeceHataliOlanlaraMailAt = Ekle<RadRadioButton>(nameof(rbEmmSadeceHataliOlanlaraMailAt));
            rbEsmmHerGondermeyeMailAt = Ekle<RadRadioButton>(nameof(rbEsmmHerGondermeyeMailAt));
            rbEsmmSadeceHataliOlanlaraMailAt = Ekle<RadRadioButton>(nameof(rbEsmmSadeceHataliOlanlaraMailAt));
            rpnlEfaturaMuhasebeFisVarsayilanKayitDegerleri = Ekle<RadPanel>(nameof(rpnlEfaturaMuhasebeFisVarsayilanKayitDegerleri));
            // Slot 47 is row 15 of the third column, so the 48 controls fill exactly three columns
            // of sixteen.
            rpnlEarsivMuhasebeFisVarsayilanKayitDegerleri = Ekle<RadPanel>(nameof(rpnlEarsivMuhasebeFisVarsayilanKayitDegerleri));
        }

        /// <summary>
        /// Number of controls placed so far, which is also the slot the next Ekle call takes. It
        /// starts at 0 and nothing here resets it, so a second pass would continue into a fourth
        /// column instead of reusing the slots.
        /// </summary>
        int eksikKontrolSayisi;

        /// <summary>
        /// Creates one control of type T, gives it the field's name and a slot on the connection
        /// page, and returns it so the caller can store it in that field.
        /// </summary>
        private T Ekle<T>(string ad) where T : Control, new()
        {
            T kontrol = new T();
            kontrol.Name = ad;
            // The column is eksikKontrolSayisi / 16 and the row is eksikKontrolSayisi++ % 16. C#
            // evaluates the x argument first, so both use the same old count and the counter rises
            // once. With a count of 17 the control goes to column 1, row 1, at x = 990, y = 38.
            // Every box is 180 by 24, which leaves 10 pixels between columns and 4 between rows.
            kontrol.SetBounds(800 + 190 * (eksikKontrolSayisi / 16), 10 + 28 * (eksikKontrolSayisi++ % 16), 180, 24);
            // pvpConnectionInfo must already exist when this runs, so EksikKontrolleriEkle has to
            // be called after that page is created. The added controls then belong to, and are
            // shown on, that page.
            pvpConnectionInfo.Controls.Add(kontrol);
            return kontrol;
        }
    }
}
