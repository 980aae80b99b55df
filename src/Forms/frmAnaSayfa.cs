/*
 * Main MDI shell window: each tree node on the Outlook-style page view opens a child form as a
 * tabbed document in the RadDock, or brings forward the tab already open for it. The constructor
 * order matters: InitializeComponent creates the controls, SpecialInitializeComponent sets up
 * docking and fills nodListesi from the tree nodes, EventleriOlustur subscribes the handlers, and
 * then the page language is applied. On a click, FormEkle checks the node's Name against
 * nodListesi and its Tag against a chain of literals. It then either activates a window whose form
 * Tag matches or builds a form into tempForm, which FormuAc parents to this window and shows.
 * Closing the program and switching the company both first ask
 * GenelMethodlar.BelgeGonderilirkenKullaniciCikisiniEngelle; a true result stops them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Microsoft.Win32;
using selveLin.Classes;
using selveLin.Tools;
using Telerik.WinControls.UI.Docking;
using selveLin.Fatura;
using selveLin.eFatura;
using selveLin.eDefter;
using selveLin.eIrsaliye;
using selveLin.Forms;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using selveLin.LtsWS;
using selveLin.eMM;
using selveLin.eSMM;

namespace selveLin.Forms
{
    public partial class frmAnaSayfa : RadForm
    {
        #region Variables
        /// <summary>
        /// Holds the child form that FormEkle built most recently. FormuAc reads it after the
        /// branch chain ends, so the two methods share it, and it keeps its previous value from one
        /// call to the next.
        /// </summary>
        private Form tempForm;
        #endregion Variables

        #region ToolWindows
        private ToolWindow twMenu;
        private ToolTabStrip ttsMain;
        private DocumentContainer DocContainer;
        /// <summary>
        /// RadDock that hosts the MDI children as document tabs. FormAciksaAktiflestir looks for
        /// already open forms in its DocumentWindows, and FormuAc activates new forms in it.
        /// </summary>
        public RadDock rdMainWindow;
        #endregion ToolWindows

        #region ToggleButtonElement
        public RadToggleButtonElement Status;

        #endregion ToggleButtonElement

        #region MenuItems
        RadMenuItem radMenuItem1;
        RadMenuItem radMenuItem2;
        RadMenuItem radMenuItem3;
        RadMenuItem radMenuItem4;
        RadMenuItem radMenuItem5;
        RadMenuItem radMenuItem6;
        RadMenuItem radMenuItem7;
        RadMenuItem radMenuItem8;
        RadMenuItem radMenuItem9;
        RadMenuItem radMenuItem10;
        RadMenuItem radMenuItem11;
        RadMenuItem radMenuItem12;
        DocumentContainer documentContainer1;
        RadMenuItem radMenuItem14;
        #endregion MenuItems

        private AquaTheme aquaTheme1;
        RadThemeManager radThemeManager1;
        RadButton btnLogout;
        public RadLabel lblRegisterNumber;
        public RadLabel lblAccount;
        public RadLabel lblUserName;
        RadButton btnFirmaDegistir;
        RadPanel pnlTopContext;
        /// <summary>
        /// Outlook-style page view with one page per module. Each page carries one of the
        /// RadTreeView menus below, and all of those trees report clicks to
        /// twDefinitions_NodeMouseUp.
        /// </summary>
        RadPageView rpvMainMenu;
        RadPageViewPage pvpFatura;
        RadTreeView twFatura;
        RadPageViewPage pvpeFatura;
        RadTreeView twEfatura;
        RadPageViewPage pvpeArsiv;
        RadTreeView twEarsiv;
        RadPageViewPage pvpeDefter;
        RadTreeView twEdefter;
        RadPageViewPage pvpeIrsaliye;
        RadTreeView twEirsaliye;
        RadPageViewPage pvpEmm;
        RadTreeView twEmm;
        RadPageViewPage pvpEsmm;
        RadTreeView twEsmm;
        RadPageViewPage pvpAyarlar;
        RadTreeView twAyarlar;
        RadPageViewPage pvpAraclar;
        RadTreeView twAraclar;

        /// <summary>
        /// Set to true by the logout button just before it calls Close. The FormClosing handler
        /// then skips its own check and confirmation, so the user is not asked twice. It stays
        /// false when the form is closed any other way, for example with the window's close box.
        /// </summary>
        private bool buttonClick = false;
        public bool allowToUpdateDocument = true;
        /// <summary>
        /// Maps a tree node's Name to the FullName of a form type. FormEkle acts only on nodes
        /// whose Name is a key here, and it checks only that the value is non-empty; the node's Tag
        /// decides which form is built. Dictionary.Add throws ArgumentException on a repeated key,
        /// so every registered node name must be unique across all nine trees.
        /// </summary>
        Dictionary<string, string> nodListesi = new Dictionary<string, string>();

        private System.ComponentModel.IContainer components = null;

        #region GenelMethodlar
        /// <summary>
        /// The constructor order is required. SpecialInitializeComponent and EventleriOlustur both
        /// use controls that InitializeComponent creates, and SpecialInitializeComponent looks tree
        /// nodes up by name, so those nodes must already exist.
        /// </summary>
        public frmAnaSayfa()
        {
            InitializeComponent();
            SpecialInitializeComponent();
            // Entity context built from Ayarlar.EntityConnectionString(""). It is used here only
            // to hand to SayfaDiliniAyarla for setting the page language.
            selveLin.Tools.Entities db = new Tools.Entities(Ayarlar.EntityConnectionString(""));

            EventleriOlustur();
            GenelMethodlar.SayfaDiliniAyarla(db, this);
        }

        /// <summary>
        /// e.Page is the page about to become selected, while rpvMainMenu.SelectedPage is still the
        /// outgoing one. The incoming item gets a local solid fill in a fixed colour, and the
        /// outgoing item has those same three local values cleared. As a result, only one page
        /// button carries the highlight at a time.
        /// </summary>
        private void rpvMainMenu_SelectedPageChanging(object sender, RadPageViewCancelEventArgs e)
        {
            e.Page.Item.BackColor = System.Drawing.ColorTranslator.FromHtml("#3D0741");
            e.Page.Item.DrawFill = true;
            e.Page.Item.GradientStyle = Telerik.WinControls.GradientStyles.Solid;

            // reset properties for previous page
            this.rpvMainMenu.SelectedPage.Item.ResetValue(RadPageViewItem.BackColorProperty, ValueResetFlags.Local);
            this.rpvMainMenu.SelectedPage.Item.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
            this.rpvMainMenu.SelectedPage.Item.ResetValue(LightVisualElement.GradientStyleProperty, ValueResetFlags.Local);
        }

        /// <summary>
        /// Applies the themes and the button looks, then subscribes every runtime handler: closing,
        /// logout, company switch, load-time background update, tree clicks and the overflow menu.
        /// </summary>
        private void EventleriOlustur()
        {
            this.ThemeName = Ayarlar.SilverTheme;
            rdMainWindow.ThemeName = Ayarlar.SilverTheme;
            // The page view takes its theme name from a new AquaTheme instance, while the form and
            // the dock use Ayarlar.SilverTheme.
            rpvMainMenu.ThemeName = new AquaTheme().ThemeName;

            #region WithoutBorder
            // Hides the logout button's border and fill, so only its content is drawn.
            this.btnLogout.ButtonElement.ShowBorder = false;
            this.btnLogout.ButtonElement.ButtonFillElement.Visibility = ElementVisibility.Collapsed;
            #endregion WithoutBorder

            #region MouseMove
            // Sets the cursor to Hand on every MouseMove over the button. The logout button below
            // does the same.
            btnFirmaDegistir.MouseMove += (s, e) => { btnFirmaDegistir.Cursor = System.Windows.Forms.Cursors.Hand; };
            btnFirmaDegistir.Click += btnFirmaDegistir_Click;
            btnLogout.MouseMove += (s, e) => { btnLogout.Cursor = System.Windows.Forms.Cursors.Hand; };
            #endregion MouseMove

            // After any page change, IsContentVisible is set to false on every page, including the
            // one just selected. The content area stays hidden and only the page buttons remain.
            rpvMainMenu.SelectedPageChanged += (s, e) =>
            {
                rpvMainMenu.Pages.ToList().ForEach(c => c.IsContentVisible = false);
            };

            btnLogout.Click += (s, e) =>
            {
                // The helper returns true when logout must be blocked. Only a false result goes on
                // to the yes/no confirmation.
                bool sonuc = GenelMethodlar.BelgeGonderilirkenKullaniciCikisiniEngelle("Belge gönderme işlemi devam ederken\nprogram kapatılamaz!");
                if (sonuc == false)
                    if (DialogResult.Yes == MessageBox.Show("Program kapanacak, emin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        // ERP DLLs are disposed before Close. buttonClick must be set before Close
                        // because Close raises FormClosing on this same call, and that handler
                        // reads the flag to skip a second confirmation.
                        GenelMethodlar.ErpDllleriniDisposeEt();
                        buttonClick = true;
                        this.Close();
                    }
            };

            // Runs for every close that did not come from the logout button. This overload of the
            // helper also receives e. When it returns true, this handler neither confirms nor
            // cancels anything itself.
            this.FormClosing += (s, e) =>
            {
                if (!buttonClick)
                {
                    bool sonuc = GenelMethodlar.BelgeGonderilirkenKullaniciCikisiniEngelle("Belge gönderme işlemi devam ederken\nprogram kapatılamaz!", e);
                    // The else belongs to the inner if. Answering No sets e.Cancel and the window
                    // stays open; answering Yes disposes the ERP DLLs and lets the close go ahead.
                    if (sonuc == false)
                        if (DialogResult.Yes == MessageBox.Show("Program kapanacak, emin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            GenelMethodlar.ErpDllleriniDisposeEt();
                        else
                            e.Cancel = true;
                }
            };

            this.Load += (s, e) =>
            {
                // The automatic update starts only when there is a session user, that user has a
                // company, and the environment is LiveSystem. Otherwise loading does nothing
                // extra.
                if (Ayarlar.SessionUser != null && Ayarlar.SessionUser.eF_Firmalar != null && Ayarlar.OrtamTipi == OrtamTipleri.LiveSystem)
                {
                    try
                    {
                        // StartNew returns as soon as the task is queued, so loading is not held
                        // up. The catch below only sees exceptions raised while starting the task,
                        // not those thrown inside it, because the task is never awaited.
                        Task.Factory.StartNew(() =>
                        {
                            // CheckForIllegalCrossThreadCalls is static on Control. Setting it
                            // from the worker turns off cross-thread checks for every control in
                            // the process. The update itself touches no control: it gives
                            // SistemiGuncelle no message control, so no progress is written.
                            CheckForIllegalCrossThreadCalls = false;
                            Program.MukellefVeErpCariKartOtomatikGuncelle();
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                    }
                }
            };

            #region MenuItems
            //menu list, sağ tarafdaki menülerde seçilen formların kod blogu
            twFatura.NodeMouseUp += twDefinitions_NodeMouseUp;
            // All nine trees share twDefinitions_NodeMouseUp. Which form opens depends only on the
            // clicked node's Name and Tag, not on which tree raised the event.
            twEfatura.NodeMouseUp += twDefinitions_NodeMouseUp;
            twEarsiv.NodeMouseUp += twDefinitions_NodeMouseUp;
            twEdefter.NodeMouseUp += twDefinitions_NodeMouseUp;
            twEirsaliye.NodeMouseUp += twDefinitions_NodeMouseUp;
            twEmm.NodeMouseUp += twDefinitions_NodeMouseUp;
            twEsmm.NodeMouseUp += twDefinitions_NodeMouseUp;
            twAyarlar.NodeMouseUp += twDefinitions_NodeMouseUp;
            twAraclar.NodeMouseUp += twDefinitions_NodeMouseUp;

            // The as cast needs the page view to use the Outlook view mode; any other view element
            // gives null, and reading OverflowItemsContainer then throws NullReferenceException.
            // AddRemoveButtonsItem is the overflow drop-down that lets the user show or hide page
            // buttons.
            RadMenuItem addRemoveButtonsItem = (rpvMainMenu.ViewElement as RadPageViewOutlookElement).OverflowItemsContainer.AddRemoveButtonsItem as RadMenuItem;
            addRemoveButtonsItem.DropDownOpening += (s, e) =>
            {
                // Menu entries are matched to pages through AccessibleDescription. FirstOrDefault
                // gives null when no entry matches, and setting Visibility on that null would
                // throw.
                RadItem rdi1 = addRemoveButtonsItem.Items.FirstOrDefault(x => x.AccessibleDescription == pvpFatura.AccessibleDescription);
                RadItem rdi2 = addRemoveButtonsItem.Items.FirstOrDefault(x => x.AccessibleDescription == pvpeFatura.AccessibleDescription);
                RadItem rdi3 = addRemoveButtonsItem.Items.FirstOrDefault(x => x.AccessibleDescription == pvpeArsiv.AccessibleDescription);

                // This runs each time the drop-down opens, so it always follows the current value
                // of Ayarlar.EfaturaVeEarsivBirlikteKullanilsin. When true, only the Fatura entry
                // is offered; when false, the eFatura and eArsiv entries are offered and Fatura is
                // hidden.
                if (Ayarlar.EfaturaVeEarsivBirlikteKullanilsin)
                {
                    rdi2.Visibility = ElementVisibility.Collapsed;
                    rdi3.Visibility = ElementVisibility.Collapsed;
                    rdi1.Visibility = ElementVisibility.Visible;
                }
                else
                {
                    rdi2.Visibility = ElementVisibility.Visible;
                    rdi3.Visibility = ElementVisibility.Visible;
                    rdi1.Visibility = ElementVisibility.Collapsed;
                }
            };
            #endregion MenuItems
        }

        /// <summary>
        /// AutoDetectMdiChildren makes the dock wrap any form whose MdiParent is this window in a
        /// HostWindow document tab. FormuAc and FormAciksaAktiflestir both depend on that.
        /// TabStripItemCreating is a static RadDockEvents event, so its square-cornered shape
        /// applies to tab items created by any RadDock in the process. The nodes are looked up by
        /// Name through nested collections. AnaSayfaItemVisibilityAyarla runs last, after the map
        /// is complete.
        /// </summary>
        private void SpecialInitializeComponent()
        {
            // Enable Auto Detect MdiChildren Mode for the DocumentsHost
            rdMainWindow.AutoDetectMdiChildren = true;
            rdMainWindow.ShowDocumentCloseButton = true; // mdi den gelme close butonunu aktif pasif eder
            rdMainWindow.TransactionCommitted += (s, e) =>
            {
                foreach (DockWindow W in e.Transaction.AssociatedWindows.Where(x => x.DockTabStrip != null))
                {
                    W.DockTabStrip.TabStripElement.BackColor = Color.FromArgb(136, 23, 96);
                }
            };

            RadDockEvents.TabStripItemCreating += (s, e) =>
            {
                e.TabItem.Shape = new Telerik.WinControls.RoundRectShape(0);
            };

            #region NodesCollection
            #region Fatura
            //GIDEN KUTUSU
            nodListesi.Add(twFatura.Nodes["GidenKutusu"].Nodes["GonderilecekFaturalar"].Name, typeof(frmFatura).FullName);
            nodListesi.Add(twFatura.Nodes["GidenKutusu"].Nodes["GonderilenFaturalar"].Name, typeof(frmFaturaGonderilenListe).FullName);
            nodListesi.Add(twFatura.Nodes["GidenKutusu"].Nodes["HataliFaturalar"].Name, typeof(eFatura.frmFaturaHataliListe).FullName);
            nodListesi.Add(twFatura.Nodes["GidenKutusu"].Nodes["ArsivlenmisGonderilenFaturalar"].Name, typeof(frmFaturaGonderilenListeArsiv).FullName);

            //GELEN KUTUSU
            nodListesi.Add(twFatura.Nodes["GelenKutusu"].Nodes["GelenFaturalar"].Name, typeof(frmEfaturaGelenListe).FullName);
            nodListesi.Add(twFatura.Nodes["GelenKutusu"].Nodes["FaturaUygulamaYanitlari"].Name, typeof(frmEfaturaUygulamaYanitlari).FullName);
            nodListesi.Add(twFatura.Nodes["GelenKutusu"].Nodes["ArsivlenmisGelenFaturalar"].Name, typeof(frmEfaturaGelenListeArsiv).FullName);
            #endregion Fatura

            #region eFatura
            //GIDEN KUTUSU
            nodListesi.Add(twEfatura.Nodes["GidenKutusu"].Nodes["GonderilecekEfaturalar"].Name, typeof(frmEfatura).FullName);
            nodListesi.Add(twEfatura.Nodes["GidenKutusu"].Nodes["GonderilenEfaturalar"].Name, typeof(frmEfaturaGonderilenListe).FullName);
            nodListesi.Add(twEfatura.Nodes["GidenKutusu"].Nodes["HataliEfaturalar"].Name, typeof(eFatura.frmEfaturaHataliListe).FullName);
            nodListesi.Add(twEfatura.Nodes["GidenKutusu"].Nodes["ArsivlenmisGonderilenEfaturalar"].Name, typeof(frmEfaturaGonderilenListeArsiv).FullName);

            //GELEN KUTUSU
            nodListesi.Add(twEfatura.Nodes["GelenKutusu"].Nodes["GelenEfaturalar"].Name, typeof(frmEfaturaGelenListe).FullName);
            nodListesi.Add(twEfatura.Nodes["GelenKutusu"].Nodes["EfaturaUygulamaYanitlari"].Name, typeof(frmEfaturaUygulamaYanitlari).FullName);
            nodListesi.Add(twEfatura.Nodes["GelenKutusu"].Nodes["ArsivlenmisGelenEfaturalar"].Name, typeof(frmEfaturaGelenListeArsiv).FullName);
            #endregion eFatura

            #region EArsiv
            //GIDEN KUTUSU
            nodListesi.Add(twEarsiv.Nodes["GonderilecekEarsivFaturalar"].Name, typeof(eArsiv.frmEarsiv).FullName);
            nodListesi.Add(twEarsiv.Nodes["GonderilenEarsivFaturalar"].Name, typeof(eArsiv.frmEarsivGonderilenListe).FullName);
            nodListesi.Add(twEarsiv.Nodes["HataliEarsivFaturalar"].Name, typeof(eFatura.frmEarsivHataliListe).FullName);
            nodListesi.Add(twEarsiv.Nodes["ArsivlenmisGonderilenEarsivFaturalar"].Name, typeof(eArsiv.frmEarsivGonderilenListeArsiv).FullName);
            #endregion EArsiv

            #region eDefter menu
            nodListesi.Add(twEdefter.Nodes["ErpEbook"].Name, typeof(eDefter.frmEdefterErp).FullName);
            nodListesi.Add(twEdefter.Nodes["FileEbook"].Name, typeof(eDefter.frmEdefterFile).FullName);
            #endregion eDefter

            #region eİrsaliye menu
            //GIDEN KUTUSU
            nodListesi.Add(twEirsaliye.Nodes["GidenKutusu"].Nodes["GonderilecekEirsaliyeler"].Name, typeof(eIrsaliye.frmEirsaliye).FullName);
            nodListesi.Add(twEirsaliye.Nodes["GidenKutusu"].Nodes["GonderilenEirsaliyeler"].Name, typeof(frmEirsaliyeGonderilenListe).FullName);
            nodListesi.Add(twEirsaliye.Nodes["GidenKutusu"].Nodes["HataliEirsaliyeler"].Name, typeof(eFatura.frmEirsaliyeHataliListe).FullName);
            nodListesi.Add(twEirsaliye.Nodes["GidenKutusu"].Nodes["ArsivlenmisGonderilenEirsaliyeler"].Name, typeof(frmEirsaliyeGonderilenListeArsiv).FullName);

            //GELEN KUTUSU
            nodListesi.Add(twEirsaliye.Nodes["GelenKutusu"].Nodes["GelenEirsaliyeler"].Name, typeof(eIrsaliye.frmEirsaliyeGelenListe).FullName);
            nodListesi.Add(twEirsaliye.Nodes["GelenKutusu"].Nodes["EirsaliyeUygulamaYanitlari"].Name, typeof(eIrsaliye.frmEirsaliyeUygulamaYanitlari).FullName);
            nodListesi.Add(twEirsaliye.Nodes["GelenKutusu"].Nodes["ArsivlenmisGelenEirsaliyeler"].Name, typeof(eIrsaliye.frmEirsaliyeGelenListeArsiv).FullName);
            #endregion eİrsaliye menu

            #region eMM menu
            nodListesi.Add(twEmm.Nodes["GonderilecekEmmFaturalar"].Name, typeof(eMM.frmEmm).FullName);
            nodListesi.Add(twEmm.Nodes["GonderilenEmmFaturalar"].Name, typeof(eMM.frmEmmGonderilenListe).FullName);
            nodListesi.Add(twEmm.Nodes["HataliEmmFaturalar"].Name, typeof(eMM.frmEmmGonderilenListe).FullName);
            nodListesi.Add(twEmm.Nodes["ArsivlenmisGonderilenEmmFaturalar"].Name, typeof(eMM.frmEmmGonderilenListeArsiv).FullName);
            #endregion eMM menu

            #region eSMM menu
            nodListesi.Add(twEsmm.Nodes["GonderilecekEsmmFaturalar"].Name, typeof(eSMM.frmEsmm).FullName);
            nodListesi.Add(twEsmm.Nodes["GonderilenEsmmFaturalar"].Name, typeof(eSMM.frmEsmmGonderilenListe).FullName);
            nodListesi.Add(twEsmm.Nodes["HataliEsmmFaturalar"].Name, typeof(eMM.frmEmmGonderilenListe).FullName);
            nodListesi.Add(twEsmm.Nodes["ArsivlenmisGonderilenEsmmFaturalar"].Name, typeof(eSMM.frmEsmmGonderilenListeArsiv).FullName);
            #endregion eSMM menu

            #region eSettings menu
            nodListesi.Add(twAyarlar.Nodes["AccountManagement"].Name, typeof(frmFirmalariYonet).FullName);
            nodListesi.Add(twAyarlar.Nodes["ErpManagement"].Name, typeof(frmUrunErpBaglantilariniYonet).FullName);
            nodListesi.Add(twAyarlar.Nodes["AccountUserManagement"].Name, typeof(frmFirmaKullanicilariniYonet).FullName);
            #endregion eSettings menu

            #region eTools menu
            nodListesi.Add(twAraclar.Nodes["UpdateErpCariKart"].Name, typeof(frmErpCariKartlariGuncelle).FullName);
            nodListesi.Add(twAraclar.Nodes["UpdateGlobalCustomerList"].Name, typeof(frmMukellefListesiniGuncelle).FullName);
            nodListesi.Add(twAraclar.Nodes["UpdateGlobalIrsaliyeCustomerList"].Name, typeof(frmIrsaliyeMukellefListesiniGuncelle).FullName);
            nodListesi.Add(twAraclar.Nodes["MultiKodProduct"].Name, typeof(frmErpMalzemeKoduEslestirmeleriniYonet).FullName);
            nodListesi.Add(twAraclar.Nodes["RunQuery"].Name, typeof(frmSorguCalistir).FullName);

            nodListesi.Add(twAraclar.Nodes["BirimKoduYonetimi"].Name, typeof(frmBirimKodlariniYonet).FullName);
            nodListesi.Add(twAraclar.Nodes["DovizKoduYonetimi"].Name, typeof(frmDovizKodlariniYonet).FullName);
            nodListesi.Add(twAraclar.Nodes["UlkeKoduYonetimi"].Name, typeof(frmUlkeKodlariniYonet).FullName);
            nodListesi.Add(twAraclar.Nodes["UrunSerileri"].Name, typeof(frmUrunSerileriniYonet).FullName);
            nodListesi.Add(twAraclar.Nodes["UrunDizaynlari"].Name, typeof(frmUrunDizaynlariniYonet).FullName);
            nodListesi.Add(twAraclar.Nodes["OturumAcanKullaniciListesi"].Name, typeof(frmOturumAcanKullaniciListesi).FullName);
            #endregion eTools menu
            #endregion NodesCollection

            GenelMethodlar.AnaSayfaItemVisibilityAyarla(this);
        }

        /// <summary>
        /// NodeMouseUp fires for any node, including group nodes. Those are not keys in nodListesi,
        /// so FormEkle ignores them.
        /// </summary>
        private void twDefinitions_NodeMouseUp(object sender, RadTreeViewMouseEventArgs e)
        {
            FormEkle(e.Node.Name, e.Node.Tag);
        }
        /// <summary>
        /// Stops when Tag is null and does nothing for a Name outside nodListesi. Otherwise it
        /// compares the Tag string with each literal in turn. A match either activates an already
        /// open window and returns, or builds the form into tempForm with a window key as its Tag.
        /// Example: a node with Name and Tag "GonderilenEfaturalar" first builds
        /// frmEfaturaGonderilenListe tagged "frmEfaturaGonderilenListe" and FormuAc shows it; a
        /// second click finds that Tag, activates the tab and returns early.
        /// </summary>
        private void FormEkle(string adi, object etiketDegeri)
        {
            try
            {
                // Processes queued window messages before any form is looked up or built.
                Application.DoEvents();
                // Nodes with no Tag open nothing, even when their Name is registered in
                // nodListesi.
                if (etiketDegeri == null)
                    return;

                if (nodListesi.ContainsKey(adi))
                {
                    #region Fatura menu
                    // The cast throws InvalidCastException for a non-string Tag, which the catch
                    // below logs. The tests are separate ifs, not else-if, so every test runs, but
                    // the literals are distinct and at most one can match.
                    if ((string)etiketDegeri == "GonderilecekFaturalar")
                    {
                        // The key passed here must stay equal to the Tag set on the new form two
                        // lines below. FormAciksaAktiflestir finds open windows only by that Tag,
                        // so a mismatch would open a new copy on every click.
                        if (FormAciksaAktiflestir("frmFatura"))
                        {
                            return;
                        }
                        tempForm = new frmFatura();
                        tempForm.Tag = "frmFatura";
                    }
                    if ((string)etiketDegeri == "GonderilenFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmFaturaGonderilenListe"))
                        {
                            return;
                        }
                        tempForm = new frmFaturaGonderilenListe();
                        tempForm.Tag = "frmFaturaGonderilenListe";
                    }
                    if ((string)etiketDegeri == "HataliFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmFaturaHataliListe"))
                        {
                            return;
                        }
                        tempForm = new eFatura.frmFaturaHataliListe();
                        tempForm.Tag = "frmFaturaHataliListe";
                    }
                    if ((string)etiketDegeri == "ArsivlenmisGonderilenFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmFaturaGonderilenListeArsiv"))
                        {
                            return;
                        }
                        tempForm = new frmFaturaGonderilenListeArsiv();
                        tempForm.Tag = "frmFaturaGonderilenListeArsiv";
                    }
                    //GELEN
                    if ((string)etiketDegeri == "GelenFaturalar")
                    {
                        // The Fatura and eFatura incoming nodes build the same form types under
                        // the same keys. A click in either tree reuses the one open window, for
                        // example "frmEfaturaGelenListe" for both GelenFaturalar and
                        // GelenEfaturalar.
                        if (FormAciksaAktiflestir("frmEfaturaGelenListe"))
                        {
                            return;
                        }
                        tempForm = new frmEfaturaGelenListe();
                        tempForm.Tag = "frmEfaturaGelenListe";
                    }
                    if ((string)etiketDegeri == "FaturaUygulamaYanitlari")
                    {
                        if (FormAciksaAktiflestir("frmEfaturaUygulamaYanitlari"))
                        {
                            return;
                        }
                        tempForm = new frmEfaturaUygulamaYanitlari();
                        tempForm.Tag = "frmEfaturaUygulamaYanitlari";
                    }
                    if ((string)etiketDegeri == "ArsivlenmisGelenFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEfaturaGelenListeArsiv"))
                        {
                            return;
                        }
                        tempForm = new frmEfaturaGelenListeArsiv();
                        tempForm.Tag = "frmEfaturaGelenListeArsiv";
                    }
                    #endregion Fatura menu

                    #region eFatura menu
                    //GIDEN
                    if ((string)etiketDegeri == "GonderilecekEfaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEfatura"))
                        {
                            return;
                        }
                        tempForm = new frmEfatura();
                        tempForm.Tag = "frmEfatura";
                    }
                    if ((string)etiketDegeri == "GonderilenEfaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEfaturaGonderilenListe"))
                        {
                            return;
                        }
                        tempForm = new frmEfaturaGonderilenListe();
                        tempForm.Tag = "frmEfaturaGonderilenListe";
                    }
                    if ((string)etiketDegeri == "HataliEfaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEfaturaHataliListe"))
                        {
                            return;
                        }
                        tempForm = new eFatura.frmEfaturaHataliListe();
                        tempForm.Tag = "frmEfaturaHataliListe";
                    }
                    if ((string)etiketDegeri == "ArsivlenmisGonderilenEfaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEfaturaGonderilenListeArsiv"))
                        {
                            return;
                        }
                        tempForm = new frmEfaturaGonderilenListeArsiv();
                        tempForm.Tag = "frmEfaturaGonderilenListeArsiv";
                    }

                    //GELEN
                    if ((string)etiketDegeri == "GelenEfaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEfaturaGelenListe"))
                        {
                            return;
                        }
                        tempForm = new frmEfaturaGelenListe();
                        tempForm.Tag = "frmEfaturaGelenListe";
                    }
                    if ((string)etiketDegeri == "EfaturaUygulamaYanitlari")
                    {
                        if (FormAciksaAktiflestir("frmEfaturaUygulamaYanitlari"))
                        {
                            return;
                        }
                        tempForm = new frmEfaturaUygulamaYanitlari();
                        tempForm.Tag = "frmEfaturaUygulamaYanitlari";
                    }
                    if ((string)etiketDegeri == "ArsivlenmisGelenEfaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEfaturaGelenListeArsiv"))
                        {
                            return;
                        }
                        tempForm = new frmEfaturaGelenListeArsiv();
                        tempForm.Tag = "frmEfaturaGelenListeArsiv";
                    }
                    #endregion eFatura menu

                    #region Earsiv menu
                    if ((string)etiketDegeri == "GonderilecekEarsivFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEarsiv"))
                        {
                            return;
                        }
                        tempForm = new eArsiv.frmEarsiv();
                        tempForm.Tag = "frmEarsiv";
                    }
                    if ((string)etiketDegeri == "GonderilenEarsivFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEarsivGonderilenListe"))
                        {
                            return;
                        }
                        tempForm = new eArsiv.frmEarsivGonderilenListe();
                        tempForm.Tag = "frmEarsivGonderilenListe";
                    }
                    if ((string)etiketDegeri == "HataliEarsivFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEarsivHataliListe"))
                        {
                            return;
                        }
                        tempForm = new eFatura.frmEarsivHataliListe();
                        tempForm.Tag = "frmEarsivHataliListe";
                    }
                    if ((string)etiketDegeri == "ArsivlenmisGonderilenEarsivFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEarsivGonderilenListeArsiv"))
                        {
                            return;
                        }
                        tempForm = new selveLin.eArsiv.frmEarsivGonderilenListeArsiv();
                        tempForm.Tag = "frmEarsivGonderilenListeArsiv";
                    }
                    #endregion Earsiv menu

                    #region eMM menu
                    if ((string)etiketDegeri == "GonderilecekEmmFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEmm"))
                        {
                            return;
                        }
                        tempForm = new eMM.frmEmm();
                        tempForm.Tag = "frmEmm";
                    }
                    if ((string)etiketDegeri == "GonderilenEmmFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEmmGonderilenListe"))
                        {
                            return;
                        }
                        tempForm = new eMM.frmEmmGonderilenListe();
                        tempForm.Tag = "frmEmmGonderilenListe";
                    }
                    if ((string)etiketDegeri == "HataliEmmFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEmmHataliListe"))
                        {
                            return;
                        }
                        tempForm = new eFatura.frmEmmHataliListe();
                        tempForm.Tag = "frmEmmHataliListe";
                    }
                    if ((string)etiketDegeri == "ArsivlenmisGonderilenEmmFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEmmGonderilenListeArsiv"))
                        {
                            return;
                        }
                        tempForm = new selveLin.eMM.frmEmmGonderilenListeArsiv();
                        tempForm.Tag = "frmEmmGonderilenListeArsiv";
                    }

                    #endregion eMM menu

                    #region eSMM menu
                    if ((string)etiketDegeri == "GonderilecekEsmmFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEsmm"))
                        {
                            return;
                        }
                        tempForm = new eSMM.frmEsmm();
                        tempForm.Tag = "frmEsmm";
                    }
                    if ((string)etiketDegeri == "GonderilenEsmmFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEsmmGonderilenListe"))
                        {
                            return;
                        }
                        tempForm = new eSMM.frmEsmmGonderilenListe();
                        tempForm.Tag = "frmEsmmGonderilenListe";
                    }
                    if ((string)etiketDegeri == "HataliEsmmFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEsmmHataliListe"))
                        {
                            return;
                        }
                        tempForm = new eFatura.frmEsmmHataliListe();
                        tempForm.Tag = "frmEsmmHataliListe";
                    }
                    if ((string)etiketDegeri == "ArsivlenmisGonderilenEsmmFaturalar")
                    {
                        if (FormAciksaAktiflestir("frmEsmmGonderilenListeArsiv"))
                        {
                            return;
                        }
                        tempForm = new selveLin.eSMM.frmEsmmGonderilenListeArsiv();
                        tempForm.Tag = "frmEsmmGonderilenListeArsiv";
                    }

                    #endregion eSMM menu

                    #region eDefter yönetimi
                    if ((string)etiketDegeri == "ErpEbook")
                    {
                        if (FormAciksaAktiflestir("frmEdefterErp"))
                        {
                            return;
                        }
                        tempForm = new eDefter.frmEdefterErp();
                        tempForm.Tag = "frmEdefterErp";
                    }
                    if ((string)etiketDegeri == "FileEbook")
                    {
                        if (FormAciksaAktiflestir("frmEdefterFile"))
                        {
                            return;
                        }
                        tempForm = new eDefter.frmEdefterFile();
                        tempForm.Tag = "frmEdefterFile";
                    }
                    #endregion eDefter yönetimi

                    # region eİrsaliye yönetimi
                    //GIDEN
                    if ((string)etiketDegeri == "GonderilecekEirsaliyeler")
                    {
                        if (FormAciksaAktiflestir("frmEirsaliye"))
                        {
                            return;
                        }
                        tempForm = new eIrsaliye.frmEirsaliye();
                        tempForm.Tag = "frmEirsaliye";
                    }
                    if ((string)etiketDegeri == "GonderilenEirsaliyeler")
                    {
                        if (FormAciksaAktiflestir("frmEirsaliyeGonderilenListe"))
                        {
                            return;
                        }
                        tempForm = new eIrsaliye.frmEirsaliyeGonderilenListe();
                        tempForm.Tag = "frmEirsaliyeGonderilenListe";
                    }
                    if ((string)etiketDegeri == "HataliEirsaliyeler")
                    {
                        if (FormAciksaAktiflestir("frmEirsaliyeHataliListe"))
                        {
                            return;
                        }
                        tempForm = new eFatura.frmEirsaliyeHataliListe();
                        tempForm.Tag = "frmEirsaliyeHataliListe";
                    }
                    if ((string)etiketDegeri == "ArsivlenmisGonderilenEirsaliyeler")
                    {
                        if (FormAciksaAktiflestir("frmEirsaliyeGonderilenListeArsiv"))
                        {
                            return;
                        }
                        tempForm = new eIrsaliye.frmEirsaliyeGonderilenListeArsiv();
                        tempForm.Tag = "frmEirsaliyeGonderilenListeArsiv";
                    }

                    //GELEN
                    if ((string)etiketDegeri == "GelenEirsaliyeler")
                    {
                        if (FormAciksaAktiflestir("frmEirsaliyeGelenListe"))
                        {
                            return;
                        }
                        tempForm = new eIrsaliye.frmEirsaliyeGelenListe();
                        tempForm.Tag = "frmEirsaliyeGelenListe";
                    }
                    if ((string)etiketDegeri == "EirsaliyeUygulamaYanitlari")
                    {
                        if (FormAciksaAktiflestir("frmEirsaliyeUygulamaYanitlari"))
                        {
                            return;
                        }
                        tempForm = new eIrsaliye.frmEirsaliyeUygulamaYanitlari();
                        tempForm.Tag = "frmEirsaliyeUygulamaYanitlari";
                    }
                    if ((string)etiketDegeri == "ArsivlenmisGelenEirsaliyeler")
                    {
                        if (FormAciksaAktiflestir("frmEirsaliyeGelenListeArsiv"))
                        {
                            return;
                        }
                        tempForm = new eIrsaliye.frmEirsaliyeGelenListeArsiv();
                        tempForm.Tag = "frmEirsaliyeGelenListeArsiv";
                    }
                    #endregion eİrsaliye yönetimi

                    #region eSettings
                    //Firma Yönetimi
                    if ((string)etiketDegeri == "AccountManagement")
                    {
                        // The window key does not have to match the class name; frmFirmalariYonet
                        // is stored under "frmManageAccount". The only requirement is that the
                        // lookup key and the assigned Tag are the same.
                        if (FormAciksaAktiflestir("frmManageAccount"))
                        {
                            return;
                        }
                        tempForm = new frmFirmalariYonet();
                        tempForm.Tag = "frmManageAccount";
                    }

                    //Erp Bağlantı Yönetimi
                    if ((string)etiketDegeri == "ErpManagement")
                    {
                        if (FormAciksaAktiflestir("frmManageErp"))
                        {
                            return;
                        }

                        // The connection manager sits behind a modal dialog. Any result other than
                        // OK returns without opening anything. On OK, the dialog's yoneticiTipiId
                        // is passed to the new form's constructor.
                        frmUrunErpEkraniSifre frm = new frmUrunErpEkraniSifre();
                        if (frm.ShowDialog() != DialogResult.OK)
                            return;

                        frm.Dispose();
                        tempForm = new frmUrunErpBaglantilariniYonet(frm.yoneticiTipiId);
                        tempForm.Tag = "frmManageErp";
                    }


                    //Ltslistener Sunucusunda Login Olmuş Kullanıcı Listesi 
                    if ((string)etiketDegeri == "OturumAcanKullaniciListesi")
                    {
                        // Here the window key is the node Tag itself, not a form-style name.
                        if (FormAciksaAktiflestir("OturumAcanKullaniciListesi"))
                        {
                            return;
                        }

                        tempForm = new frmOturumAcanKullaniciListesi();
                        tempForm.Tag = "OturumAcanKullaniciListesi";
                    }

                    //Firma Kullanıcı Yönetimi
                    if ((string)etiketDegeri == "AccountUserManagement")
                    {
                        if (FormAciksaAktiflestir("frmManageAccountUser"))
                        {
                            return;
                        }
                        tempForm = new frmFirmaKullanicilariniYonet();
                        tempForm.Tag = "frmManageAccountUser";
                    }
                    #endregion eSettings

                    #region eTools
                    if ((string)etiketDegeri == "UpdateErpCariKart")
                    {
                        if (FormAciksaAktiflestir("frmUpdateErpCariCards"))
                        {
                            return;
                        }
                        tempForm = new frmErpCariKartlariGuncelle(0);
                        tempForm.Tag = "frmUpdateErpCariCards";
                    }
                    if ((string)etiketDegeri == "UpdateGlobalCustomerList")
                    {
                        if (FormAciksaAktiflestir("frmUpdateGlobalCustomerList"))
                        {
                            return;
                        }
                        tempForm = new frmMukellefListesiniGuncelle(0);
                        tempForm.Tag = "frmUpdateGlobalCustomerList";
                    }
                    if ((string)etiketDegeri == "UpdateGlobalIrsaliyeCustomerList")
                    {
                        if (FormAciksaAktiflestir("frmUpdateGlobalIrsaliyeCustomerList"))
                        {
                            return;
                        }
                        tempForm = new frmIrsaliyeMukellefListesiniGuncelle(0);
                        tempForm.Tag = "frmUpdateGlobalIrsaliyeCustomerList";
                    }

                    if ((string)etiketDegeri == "MultiKodProduct")
                    {
                        if (FormAciksaAktiflestir("frmMultiKodProduct"))
                        {
                            return;
                        }
                        tempForm = new frmErpMalzemeKoduEslestirmeleriniYonet();
                        tempForm.Tag = "frmMultiKodProduct";
                    }
                    if ((string)etiketDegeri == "RunQuery")
                    {
                        if (FormAciksaAktiflestir("frmRunQuery"))
                        {
                            return;
                        }

                        // Like the ERP connection manager, the query form opens only after
                        // frmYoneticiSifre closes with DialogResult.OK.
                        frmYoneticiSifre frm = new frmYoneticiSifre();
                        if (frm.ShowDialog() != DialogResult.OK)
                            return;
                        frm.Dispose();

                        tempForm = new frmSorguCalistir();
                        tempForm.Tag = "frmRunQuery";
                    }
                    if ((string)etiketDegeri == "BirimKoduYonetimi")
                    {
                        if (FormAciksaAktiflestir("frmBirimKodlariniYonet"))
                        {
                            return;
                        }
                        tempForm = new frmBirimKodlariniYonet();
                        tempForm.Tag = "frmBirimKodlariniYonet";
                    }
                    if ((string)etiketDegeri == "DovizKoduYonetimi")
                    {
                        if (FormAciksaAktiflestir("frmDovizKodlariniYonet"))
                        {
                            return;
                        }
                        tempForm = new frmDovizKodlariniYonet();
                        tempForm.Tag = "frmDovizKodlariniYonet";
                    }
                    if ((string)etiketDegeri == "UlkeKoduYonetimi")
                    {
                        if (FormAciksaAktiflestir("frmUlkeKodlariniYonet"))
                        {
                            return;
                        }
                        tempForm = new frmUlkeKodlariniYonet();
                        tempForm.Tag = "frmUlkeKodlariniYonet";
                    }
                    if ((string)etiketDegeri == "UrunSerileri")
                    {
                        if (FormAciksaAktiflestir("frmUrunSerileriniYonet"))
                        {
                            return;
                        }
                        tempForm = new frmUrunSerileriniYonet();
                        tempForm.Tag = "frmUrunSerileriniYonet";
                    }
                    if ((string)etiketDegeri == "UrunDizaynlari")
                    {
                        if (FormAciksaAktiflestir("frmUrunDizaynlariniYonet"))
                        {
                            return;
                        }
                        tempForm = new frmUrunDizaynlariniYonet();
                        tempForm.Tag = "frmUrunDizaynlariniYonet";
                    }
                    #endregion eTools
                }
            }
            catch (Exception ex)
            {
                // An exception from a cast, a dialog or a form constructor is logged, and nothing
                // is shown because of this return.
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                return;
            }

            // This point is reached only when no branch returned early. FormuAc then shows
            // whatever tempForm holds, as long as the mapped type name is non-empty.
            if (nodListesi.ContainsKey(adi))
            {
                if (!string.IsNullOrEmpty(nodListesi[adi]))
                    FormuAc(tempForm.Tag as string);
            }
        }

        /// <summary>
        /// Returns true and brings the tab forward when an open document's form carries formTag as
        /// its Tag; otherwise returns false. Each document window is cast to HostWindow, which
        /// holds as long as every document came from an MDI child that AutoDetectMdiChildren
        /// wrapped; any other DockWindow type would make the cast throw. A form whose Tag is null
        /// or not a string never matches.
        /// </summary>
        bool FormAciksaAktiflestir(string formTag)
        {
            DockWindow dockWindow = rdMainWindow.DockWindows.DocumentWindows.Where(W => ((HostWindow)W).MdiChild.Tag as string == formTag).FirstOrDefault();
            if (dockWindow != null)
            {
                rdMainWindow.ActivateWindow(dockWindow);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Setting MdiParent is what makes the dock create the HostWindow tab, because
        /// AutoDetectMdiChildren is on. Show and ActivateMdiChild then bring that tab to the front.
        /// A null tempForm does nothing.
        /// </summary>
        private void FormuAc(string formTag)
        {
            if (tempForm != null)
            {
                tempForm.MdiParent = this;
                tempForm.Show();
                rdMainWindow.ActivateMdiChild(tempForm);
            }
        }

        /// <summary>
        /// Disposes the designer container when one was created, then lets RadForm dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion GenelMethodlar
        #region Methodlar
        /// <summary>
        /// Refuses to run while the helper reports that a send is in progress. After the user
        /// agrees, it closes every other open form, shows the login dialog, and on OK reports the
        /// newly selected company's details through LtsBilgiGonderGetir.
        /// </summary>
        void btnFirmaDegistir_Click(object s, EventArgs e)
        {
            bool sonuc = GenelMethodlar.BelgeGonderilirkenKullaniciCikisiniEngelle("Belge gönderme işlemi devam ederken firma değiştirilemez!");
            if (sonuc)
                return;

            // ToList takes a snapshot. Closing forms while enumerating Application.OpenForms
            // directly would change that collection and raise InvalidOperationException.
            // Cast<RadForm> throws InvalidCastException if any open form is not a RadForm.
            var openFormsList = (from RadForm x in Application.OpenForms.Cast<RadForm>()
                                 where x.Name != typeof(frmAnaSayfa).Name
                                 select x).ToList();
            // Confirmation is asked only when at least one other form is open. With none, the
            // login dialog appears straight away. Answering No ends the company switch.
            if (openFormsList != null && openFormsList.Count > 0)
            {
                if (DialogResult.Yes == MessageBox.Show("Açık olan tüm sayfalar kapatılacak, emin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    foreach (RadForm openForm in openFormsList)
                    {
                        openForm.Close();
                    }
                }
                else
                    return;
            }

            // The using block disposes the login dialog after it closes. It receives true and this
            // main window.
            using (frmKullaniciGirisi frm = new frmKullaniciGirisi(true, this))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        var db = new Entities(Ayarlar.EntityConnectionString(""));
                        // Reads the company whose Id belongs to the session user as it stands
                        // after login. FirstOrDefault gives null when no row matches, and the
                        // property reads below would then throw, ending in the catch.
                        eF_Firmalar firma = db.eF_Firmalar.FirstOrDefault(x => x.Id == Ayarlar.SessionUser.eF_Firmalar.Id);

                        string macAdresi = GenelMethodlar.MacAdresi();
                        // Folder name taken from the GuidAttribute on the program assembly. Index
                        // [0] requires that attribute to be present; without it an
                        // IndexOutOfRangeException is thrown and logged below.
                        string klasorAdi = ((GuidAttribute)typeof(Program).Assembly.GetCustomAttributes(typeof(System.Runtime.InteropServices.GuidAttribute), false)[0]).Value;

                        // Sends the MAC address, the assembly GUID and the company's stored
                        // fields, ending with its Id and Firma_Guid, in a fixed positional order.
                        // That order has to match the parameter order of LtsBilgiGonderGetir.
                        var ltsSonuc = GenelMethodlar.LtsBilgiGonderGetir(db, klasorAdi, macAdresi, firma.Unvan, firma.Vergi_Dairesi, firma.Vkn_Tckn, firma.E_Posta, firma.Web_Sitesi, firma.Mersis_Numarasi, firma.Ticaret_Sicil_Numarasi, firma.Bayi_Numarasi, firma.Sube_Numarasi, firma.Kasa_Kodu, firma.Lisans_Anahtari, firma.Id, firma.Firma_Guid);
                    }
                    catch (Exception ex)
                    {
                        // Any failure after a successful login is only logged, with an empty
                        // message. The login itself is not undone.
                        Logger.WriteLineError(true, "", ex);
                    }
                }
            }
        }
        #endregion Methodlar
    }
}
