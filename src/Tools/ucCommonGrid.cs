/*
 * Hosts a paged document list built on a Telerik grid (gvListe), with a toolbar of action buttons,
 * a binding navigator with a page-size box, and right-click menus. The Show* properties are the
 * switches a host uses to tailor the toolbar and menus; each setter shows or hides a control, or
 * removes a menu item, at the moment it is assigned. The constructor seeds the paging state (page
 * 0, capacity 30, window 0 to 30), attaches the grid and navigator handlers in code, and applies
 * the silver theme. The grid handlers, paging fields, filter list and sort text are the state the
 * rest of the partial class shares.
 */
using selveLin.Classes;
using selveLin.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Tools
{
    public partial class ucCommonGrid : UserControl
    {
        object ilkHucreDegeri;
        /// <summary>
        /// Paging window bounds; the constructor sets them to 0 and sayfaKapasitesi, so with the
        /// default capacity the first window is 0 to 30.
        /// </summary>
        int baslangic;
        int bitis;
        ListeTipleri _BelgeListesiTipi;
        int dikeyScrollKonumu;
        int yatayScrollKonumu;

        /// <summary>
        /// Starts at -1, which no grid row index can take, until something assigns a real row.
        /// </summary>
        public int satirIndex = -1;
        Entities lanraVoEnt = null;
        bool ciftCagriyiEngelle = false;
        bool siralamaKolonumu = false;
        /// <summary>
        /// Created empty here so callers can add filters without a null check; public so a host can
        /// read or seed it.
        /// </summary>
        public List<KolonAdiFiltre> filtreListesi = new List<KolonAdiFiltre>();
        string processedFilterColumn = "";
        public string genelSiralamaSorgusu = "";
        /// <summary>
        /// Reset to 0 again in the constructor alongside baslangic and bitis.
        /// </summary>
        int sayfaNumarasi = 0;
        /// <summary>
        /// Default page size; the constructor copies it into nudListCapacity and derives bitis from
        /// it.
        /// </summary>
        int sayfaKapasitesi = 30;
        bool IsProcessed = false;

        #region Properties

        /// <summary>
        /// Hangi tip belgelerin listesi bu control üzerinde gösterileceği belirlenir.
        /// </summary>
        public ListeTipleri BelgeListesiTipi
        {
            get { return _BelgeListesiTipi; }
            set { _BelgeListesiTipi = value; }
        }

        /// <summary>
        /// Field defaults only feed the getters; a control's real visibility changes only when a
        /// setter runs, so a default like this true can disagree with the designer state until the
        /// property is assigned.
        /// </summary>
        bool _ShowProcessButton = true;
        /// <summary>
        /// Belgeleri Gönder butonu görünür mü?
        /// </summary>
        public bool ShowProcessButton
        {
            get { return _ShowProcessButton; }
            set
            {
                _ShowProcessButton = value;
                // Showing or hiding the button follows the flag both ways, but the separator is
                // only touched when the flag is false.
                btnIslemler.Visible = _ShowProcessButton;
                // Hiding the process button also hides rsKayitlariGuncelle; passing true leaves
                // that separator as it was.
                if (!_ShowProcessButton) rsKayitlariGuncelle.Visible = false;
            }
        }

        bool _ShowKayitlariGuncelleButton = false;
        /// <summary>
        /// Kayıtları Güncelle butonu görünür mü?
        /// </summary>
        public bool ShowKayitlariGuncelleButton
        {
            get { return _ShowKayitlariGuncelleButton; }
            set
            {
                _ShowKayitlariGuncelleButton = value;
                btnKayitlariGuncelle.Visible = _ShowKayitlariGuncelleButton;
                // Note the pairing: this property hides rsSayfayiYenile, not the separator named
                // after its own button.
                if (!_ShowKayitlariGuncelleButton) rsSayfayiYenile.Visible = false;
            }
        }

        bool _ShowYenidenGonderButton = false;
        /// <summary>
        /// Belgeleri Yeniden Gönder butonu görünür mü?
        /// </summary>
        public bool ShowYenidenGonderButton
        {
            get { return _ShowYenidenGonderButton; }
            set
            {
                _ShowYenidenGonderButton = value;
                btnYenidenGonder.Visible = _ShowYenidenGonderButton;
                // As in the other setters, true shows btnYenidenGonder but leaves
                // rsYenidenGonder's visibility unchanged.
                if (!_ShowYenidenGonderButton) rsYenidenGonder.Visible = false;
            }
        }

        bool _ShowErpDurumGuncelleButton = false;
        /// <summary>
        /// Erp durumlarını güncelle butonu görünür mü?
        /// </summary>
        public bool ShowErpDurumGuncelleButton
        {
            get { return _ShowErpDurumGuncelleButton; }
            set
            {
                _ShowErpDurumGuncelleButton = value;
                btnErpDurumGuncelle.Visible = _ShowErpDurumGuncelleButton;
                if (!_ShowErpDurumGuncelleButton) rsErpDurumGuncelle.Visible = false;
            }
        }

        bool _ShowOkunmamislariGosterCheckBox = false;
        /// <summary>
        /// Okunmamışları Göster CheckBox'ı görünür mü?
        /// </summary>
        public bool ShowOkunmamislariGosterCheckBox
        {
            get { return _ShowOkunmamislariGosterCheckBox; }
            set
            {
                _ShowOkunmamislariGosterCheckBox = value;
                cbOkunmamislariGoster.Visible = _ShowOkunmamislariGosterCheckBox;
                // Hides the separator next to the unread-only checkbox together with the checkbox
                // itself.
                if (!_ShowOkunmamislariGosterCheckBox) rsOkunmamislariGoster.Visible = false;
            }
        }

        Telerik.WinControls.ElementVisibility _ShowCancelDocumentContextMenuItem = ElementVisibility.Hidden;
        /// <summary>
        /// İptal Et menu item'i görünür mü?
        /// </summary>
        public Telerik.WinControls.ElementVisibility ShowCancelDocumentContextMenuItem
        {
            get { return _ShowCancelDocumentContextMenuItem; }
            set
            {
                _ShowCancelDocumentContextMenuItem = value;
                // Only Hidden acts: the item is removed from the context menu's Items. Visible or
                // Collapsed are just stored, so setting Collapsed leaves miCancelDocument in the
                // menu, and setting Visible after Hidden does not put it back.
                if (_ShowCancelDocumentContextMenuItem == ElementVisibility.Hidden)
                {
                    // Removal takes the item out of rcmBelgeIslemleri entirely, so it cannot
                    // appear when the menu opens.
                    rcmBelgeIslemleri.Items.Remove(miCancelDocument);
                }
            }
        }

        Telerik.WinControls.ElementVisibility _ShowSendDocumentResponseSplitButtonItem = ElementVisibility.Hidden;
        /// <summary>
        /// Belge Yanıtı Gönder split button item'i görünür mü?
        /// </summary>
        public Telerik.WinControls.ElementVisibility ShowSendDocumentResponseSplitButtonItem
        {
            get { return _ShowSendDocumentResponseSplitButtonItem; }
            set
            {
                _ShowSendDocumentResponseSplitButtonItem = value;
                // Same rule as the cancel item: Hidden removes rmiSendDocumentResponse from
                // btnIslemler's drop-down, and no other value re-adds it.
                if (_ShowSendDocumentResponseSplitButtonItem == ElementVisibility.Hidden)
                {
                    btnIslemler.Items.Remove(rmiSendDocumentResponse);
                }
            }
        }

        /// <summary>
        /// These all start as Hidden; no setter in this part of the class acts on them.
        /// </summary>
        Telerik.WinControls.ElementVisibility _ShowSendToErpSplitButtonItem = ElementVisibility.Hidden;
        Telerik.WinControls.ElementVisibility _ShowIrsaliyedenErpyeAktarSplitButtonItem = ElementVisibility.Hidden;
        Telerik.WinControls.ElementVisibility _ShowApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
        Telerik.WinControls.ElementVisibility _ShowKabulApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
        Telerik.WinControls.ElementVisibility _ShowRedApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
        Telerik.WinControls.ElementVisibility _ShowDuzenleApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
        Telerik.WinControls.ElementVisibility _ShowSilApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
        Telerik.WinControls.ElementVisibility _ShowOkunduSplitButtonItem = ElementVisibility.Hidden;
        Telerik.WinControls.ElementVisibility _ShowOkunmadiSplitButtonItem = ElementVisibility.Hidden;
        Telerik.WinControls.ElementVisibility _ShowDigerIslemlerSplitButtonItem = ElementVisibility.Hidden;
        Telerik.WinControls.ElementVisibility _ShowCancelDocumentSplitButtonItem = ElementVisibility.Hidden;
        Telerik.WinControls.ElementVisibility _ShowSendToArchiveSplitButtonItem = ElementVisibility.Hidden;
        Telerik.WinControls.ElementVisibility _ShowRemoveFromArchiveSplitButtonItem = ElementVisibility.Hidden;

        #endregion

        public ucCommonGrid()
        {
            InitializeComponent();
            // The value is set before ValueChanged is subscribed, so this initial assignment of 30
            // does not run nudListCapacity_ValueChanged.
            nudListCapacity.Value = sayfaKapasitesi;
            this.nudListCapacity.ValueChanged += new System.EventHandler(this.nudListCapacity_ValueChanged);
            // The page-size box also gets its own mouse-wheel handler besides ValueChanged.
            this.nudListCapacity.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.nudListCapacity_MouseWheel);
            // The page-size box and the navigator's position text box share one key-press handler.
            this.nudListCapacity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.component_KeyPress);
            this.bnPositionItem.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.component_KeyPress);
            // Grid events are attached here in code rather than in the designer; the handlers
            // carry gvDocumentList_ names although the grid field is gvListe.
            this.gvListe.ContextMenuOpening += new ContextMenuOpeningEventHandler(this.gvDocumentList_ContextMenuOpening);
            this.gvListe.FilterChanged += new GridViewCollectionChangedEventHandler(this.gvDocumentList_FilterChanged);
            this.gvListe.CellEditorInitialized += new GridViewCellEventHandler(this.gvDocumentList_CellEditorInitialized);
            this.gvListe.CellBeginEdit += new GridViewCellCancelEventHandler(this.gvDocumentList_CellBeginEdit);
            this.gvListe.CellEndEdit += new GridViewCellEventHandler(this.gvDocumentList_CellEndEdit);
            this.gvListe.SelectionChanged += new EventHandler(this.gvDocumentList_SelectionChanged);
            this.gvListe.SortChanged += new GridViewCollectionChangedEventHandler(this.gvDocumentList_SortChanged);
            this.gvListe.KeyDown += new KeyEventHandler(this.gvDocumentList_KeyDown);
            this.gvListe.CellClick += new GridViewCellEventHandler(gvDocumentList_CellClick);
            this.gvListe.ValueChanging += new ValueChangingEventHandler(gvDocumentList_ValueChanging);
            this.gvListe.MouseUp += new MouseEventHandler(gvListe_MouseUp);
            // Sets the paging state again after InitializeComponent, so the grid starts on page 0
            // with the window 0 to sayfaKapasitesi (0 to 30 by default).
            sayfaNumarasi = 0;
            baslangic = 0; bitis = sayfaKapasitesi;


            // The grid, both context menus and the branch and period drop-downs get the silver
            // theme one by one, since they are not covered by the panel loop below.
            this.gvListe.ThemeName = Ayarlar.SilverTheme;
            this.rcmBelgeIslemleri.ThemeName = Ayarlar.SilverTheme;
            this.rcmErpCariKartIslemleri.ThemeName = Ayarlar.SilverTheme;
            drpSube.ThemeName = Ayarlar.SilverTheme;
            drpDonem.ThemeName = Ayarlar.SilverTheme;

            // Only direct children of pnlProcessMain are visited; controls nested inside child
            // panels keep their own theme.
            foreach (var item in this.pnlProcessMain.Controls)
            {
                // Each type test is independent, so a control matching more than one type gets the
                // same theme more than once, which does no harm.
                var button = item as RadButton;
                if (button != null)
                {
                    button.ThemeName = Ayarlar.SilverTheme;
                }

                var dateTimePicker = item as RadDateTimePicker;
                if (dateTimePicker != null)
                {
                    dateTimePicker.ThemeName = Ayarlar.SilverTheme;
                }

                var splitButton = item as RadSplitButton;
                if (splitButton != null)
                {
                    splitButton.ThemeName = Ayarlar.SilverTheme;
                }
            }

            // Sets the grid's filter row to a fixed 25 pixels.
            gvListe.TableElement.FilterRowHeight = 25;
        }

        /// <summary>
        /// Designer container for components that need disposing with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RadSplitButton btnIslemler;
        private RadPanel pnlPageInfo;
        private NumericUpDown nudListCapacity;
        private BindingNavigator bnDocumentList;
        private ToolStripLabel bnCountItem;
        private ToolStripLabel lblCapacity;
        private ToolStripButton bnMoveFirstItem;
        private ToolStripButton bnMovePreviousItem;
        private ToolStripTextBox bnPositionItem;
        private ToolStripButton bnMoveNextItem;
        private ToolStripButton bnMoveLastItem;
        private ToolStripLabel lblPageInfo;
        private RadMenuItem rmiDownloadPdf;
        private RadMenuItem rmiPrint;
        private RadMenuItem rmiDownloadExcel;
        private RadMenuItem rmiCancelDocument;
        private BindingSource bsDocumentList;
        /// <summary>
        /// The main list grid; every gvDocumentList_* handler in the constructor is attached to
        /// this instance.
        /// </summary>
        private GenisletilebilirRadGridView gvListe;
        private RadMenuItem miBelgeyiAc;
        private RadMenuItem miBelgeyiYazdir;
        /// <summary>
        /// Public, so a host form can read or set the checkbox directly without going through
        /// ShowOkunmamislariGosterCheckBox.
        /// </summary>
        public CheckBox cbOkunmamislariGoster;
        private RadMenuItem rmiSendToErp;
        private RadMenuItem rmiDownloadXml;
        /// <summary>
        /// Public; ShowCancelDocumentContextMenuItem removes miCancelDocument from this menu's
        /// items.
        /// </summary>
        public RadContextMenu rcmBelgeIslemleri;
        private RadMenuItem miCancelDocument;
        private RadMenuItem rmiSendDocumentResponse;
        private RadButton btnKayitlariGuncelle;
        private RadButton btnSayfayiYenile;
        private RadButton btnGorunumuKaydet;
        private RadPanel pnlProcessMain;
        private RootRadElement object_e42fe6ac_c113_4195_bd94_2335b75e0e02;
        private RadSeparator rsKayitlariGuncelle;
        private RadSeparator rsOkunmamislariGoster;
        private RadSeparator rsGorunumuKaydet;
        private RadSeparator rsSayfayiYenile;
        private RadMenuItem rmiSendToArchive;
        private RadLabel lblBilgilendirme;
        private ProgressBar pbBilgilendirme;
        private RadButton btnYenidenGonder;
        private RadSeparator rsYenidenGonder;
        /// <summary>
        /// A second public context menu, themed in the constructor like rcmBelgeIslemleri.
        /// </summary>
        public RadContextMenu rcmErpCariKartIslemleri;
        private RadMenuItem miEtiketSec;
        private RadMenuItem miBelgeYanitiniAc;
        private RadDropDownList drpDonem;
        private RadLabel lblDonem;
        private RadPanel pnlDonem;
        private RadButton btnErpDurumGuncelle;
        private RadSeparator rsErpDurumGuncelle;
        private RadMenuItem miFaturaProfiliDegistir;
        private RadPanel pnlSplitter;
        private RadMenuItem rmiApplicationResponse;
        private RadMenuSeparatorItem radMenuSeparatorItem1;
        private RadMenuItem radMenuItem1;
        private RadMenuSeparatorItem radMenuSeparatorItem2;
        private RadDropDownMenu radMenuItem2;
        private RadMenuItem rmiKabul;
        private RadMenuItem rmiRed;
        private RadMenuItem rmiOtherIssues;
        private RadMenuItem rmiErpyeAktarildi;
        private RadMenuItem rmiErpyeAktarilmadi;
        private RadMenuItem rmiOkundu;
        private RadMenuItem rmiOkunmadi;
        private RadMenuItem rmiYazdirildi;
        private RadMenuItem rmiYazdirilmadi;
        private RadMenuItem rmiRemoveFromArchive;
        private RadMenuItem rmiDuzenle;
        private RadMenuItem rmiSil;
        private RadMenuItem radMenuItem3;
        private RadPanel pnlSube;
        private RadDropDownList drpSube;
        private RadLabel radLabel1;
        private RadMenuItem radMenuItem4;
        private RootRadElement object_dd1d9edd_b99e_43fb_bf52_904ee6f52dab;
        private RadMenuItem rmiIrsaliyedenErpyeAktar;
        private RadDropDownList islemTuruCmbBox;
        /// <summary>
        /// Checkbox column of the grid.
        /// </summary>
        private GridViewCheckBoxColumn cbKolon;
        // Toolbar hover colours; the same values the button handlers in ucCommonGrid.6 use.
        private System.Drawing.Color leave = System.Drawing.Color.FromArgb(0, 27, 88);
        private System.Drawing.Color move = System.Drawing.Color.FromArgb(136, 23, 96);
    }
}
