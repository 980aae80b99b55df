/*
 * Sets up the ERP connection editor form and lets a series grid be configured for a product type.
 * The constructor opens an entity context, loads the connection row matching baglantiId and turns
 * yoneticiTipiId into a YoneticiTipleri value. It then runs EventleriOlustur, FormuHazirla,
 * SayfaDiliniAyarla and DropDownListleriDoldur in that order and applies the silver theme, default
 * tab pages, dropdown styles and splitter widths. For the lanraVoMusterisi manager type it then
 * calls EkranlariLanravoMusterisineGoreAyarla, which locks identity fields and leaves only one
 * parameter page per product. The formLoad flag is false while all of this runs and becomes true
 * only as the last step.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using selveLin.Classes;
using selveLin.Tools;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : RadForm
    {
        /// <summary>
        /// Both parameters default to 0. The connection row and the manager type are looked up from
        /// these ids, and neither lookup throws when nothing matches.
        /// </summary>
        public frmUrunErpBaglanti(int baglantiId = 0, int yoneticiTipiId = 0)
        {
            // formLoad stays false for the whole constructor and is set true only as its final
            // statement. Code that reads it can tell whether construction has finished.
            formLoad = false;
            baglanti = null;
            // Keeps the entity context in the lanraVoEnt field. It has to exist before the
            // eF_Erp_Baglantilari query further down.
            lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));
            kuralVergiListe = new List<string>();
            // InitializeComponent creates the controls. Every page, grid and dropdown used below
            // is touched only after this call.
            InitializeComponent();
            // Collapsing a page's Item hides only its tab header. The page stays in its Pages
            // collection, so loops over Pages still find it.
            pvpEfatura.Item.Visibility = ElementVisibility.Collapsed;
            pvpEfaturaDetaySelectQueryTL.Item.Visibility = ElementVisibility.Collapsed;
            pvpEfaturaHeaderSelectQueryTL.Item.Visibility = ElementVisibility.Collapsed;
            pvpEarsiv.Item.Visibility = ElementVisibility.Collapsed;
            pvpEarsivDetaySelectQueryTL.Item.Visibility = ElementVisibility.Collapsed;
            pvpEarsivHeaderSelectQueryTL.Item.Visibility = ElementVisibility.Collapsed;
            pvpEmm.Item.Visibility = ElementVisibility.Collapsed;
            pvpEsmm.Item.Visibility = ElementVisibility.Collapsed;
            pvpEdefter.Item.Visibility = ElementVisibility.Collapsed;
            pvpEirsaliye.Item.Visibility = ElementVisibility.Collapsed;

            // FirstOrDefault leaves baglanti null when no row has the given Id. The null assigned
            // earlier is simply overwritten here.
            baglanti = lanraVoEnt.eF_Erp_Baglantilari.Where(x => x.Id == baglantiId).FirstOrDefault();
            // When no enum member equals yoneticiTipiId, FirstOrDefault returns
            // default(YoneticiTipleri), which is the value 0 cast to the enum. For example, an id
            // of 99 that matches no member yields (YoneticiTipleri)0.
            this.yoneticiTipi = Enum.GetValues(typeof(YoneticiTipleri)).Cast<YoneticiTipleri>().Where(x => (int)x == yoneticiTipiId).FirstOrDefault();

            EventleriOlustur();

            // The four availability flags start false. FormuHazirla receives them by ref and may
            // set them, and their final values then go by value to DropDownListleriDoldur.
            bool eFaturaMevcutmu = false;
            bool eArsivMevcutmu = false;
            bool eMmMevcutmu = false;
            bool eSmmMevcutmu = false;

            FormuHazirla(ref eFaturaMevcutmu, ref eArsivMevcutmu, ref eMmMevcutmu, ref eSmmMevcutmu);

            SayfaDiliniAyarla();

            // This must run before EkranlariLanravoMusterisineGoreAyarla, which reads
            // SelectedValue of drpUrunTipleri and drpErpTipleri to decide what to lock and show.
            DropDownListleriDoldur(eFaturaMevcutmu, eArsivMevcutmu, eMmMevcutmu, eSmmMevcutmu);

            // Applies the same theme to the form and to each named panel, page view, button, grid
            // and checkbox. A control that is not listed here keeps its designer theme.
            this.ThemeName = Ayarlar.SilverTheme;
            this.pnlButtons.ThemeName = Ayarlar.SilverTheme;
            cbEfaturaSmtpSslGerekliMi.ThemeName = Ayarlar.SilverTheme;
            cbEarsivSmtpSslGerekliMi.ThemeName = Ayarlar.SilverTheme;
            cbEmmSmtpSslGerekliMi.ThemeName = Ayarlar.SilverTheme;
            cbEsmmSmtpSslGerekliMi.ThemeName = Ayarlar.SilverTheme;
            this.rpvErp.ThemeName = Ayarlar.SilverTheme;
            this.rpvEfatura.ThemeName = Ayarlar.SilverTheme;
            this.rpvEfaturaSelectQuery.ThemeName = Ayarlar.SilverTheme;
            this.rpvEarsiv.ThemeName = Ayarlar.SilverTheme;
            this.rpvEarsivSelectQuery.ThemeName = Ayarlar.SilverTheme;
            this.rpvEmm.ThemeName = Ayarlar.SilverTheme;
            this.rpvEmmSelectQuery.ThemeName = Ayarlar.SilverTheme;
            this.rpvEsmm.ThemeName = Ayarlar.SilverTheme;
            this.rpvEsmmSelectQuery.ThemeName = Ayarlar.SilverTheme;
            this.rpvEdefter.ThemeName = Ayarlar.SilverTheme;
            this.rpvEirsaliye.ThemeName = Ayarlar.SilverTheme;
            this.rpvEfaturaMuhasebeFisi.ThemeName = Ayarlar.SilverTheme;
            this.rpvEfaturaDigerSorgular.ThemeName = Ayarlar.SilverTheme;
            this.rpvEarsivDigerSorgular.ThemeName = Ayarlar.SilverTheme;
            this.rpvEmmDigerSorgular.ThemeName = Ayarlar.SilverTheme;
            this.rpvEsmmDigerSorgular.ThemeName = Ayarlar.SilverTheme;
            this.rpvEirsaliyeDigerSorgular.ThemeName = Ayarlar.SilverTheme;
            this.btnTestConnection.ThemeName = Ayarlar.SilverTheme;
            this.btnAddErp.ThemeName = Ayarlar.SilverTheme;
            this.btnUpdateErp.ThemeName = Ayarlar.SilverTheme;
            this.btnCancel.ThemeName = Ayarlar.SilverTheme;
            this.btnEfaturaDetayCalistir.ThemeName = Ayarlar.SilverTheme;
            this.btnEfaturaHeaderCalistir.ThemeName = Ayarlar.SilverTheme;
            this.btnEarsivDetayCalistir.ThemeName = Ayarlar.SilverTheme;
            this.btnEarsivHeaderCalistir.ThemeName = Ayarlar.SilverTheme;
            this.btnEmmDetayCalistir.ThemeName = Ayarlar.SilverTheme;
            this.btnEmmHeaderCalistir.ThemeName = Ayarlar.SilverTheme;
            this.btnEsmmDetayCalistir.ThemeName = Ayarlar.SilverTheme;
            this.btnEsmmHeaderCalistir.ThemeName = Ayarlar.SilverTheme;
            this.btnEdefterCalistir.ThemeName = Ayarlar.SilverTheme;
            this.btnEirsaliyeCalistir.ThemeName = Ayarlar.SilverTheme;
            this.gvVersion.ThemeName = Ayarlar.SilverTheme;
            this.gvListEfaturaDetay.ThemeName = Ayarlar.SilverTheme;
            this.gvListEfaturaHeader.ThemeName = Ayarlar.SilverTheme;
            this.gvListEarsivDetay.ThemeName = Ayarlar.SilverTheme;
            this.gvListEarsivHeader.ThemeName = Ayarlar.SilverTheme;
            this.gvListEmmDetay.ThemeName = Ayarlar.SilverTheme;
            this.gvListEmmHeader.ThemeName = Ayarlar.SilverTheme;
            this.gvListEsmmDetay.ThemeName = Ayarlar.SilverTheme;
            this.gvListEsmmHeader.ThemeName = Ayarlar.SilverTheme;
            this.gvListEdefter.ThemeName = Ayarlar.SilverTheme;
            this.gvListEirsaliye.ThemeName = Ayarlar.SilverTheme;
            this.gvEfaturaKurallarAlis.ThemeName = Ayarlar.SilverTheme;
            this.gvEfaturaKurallarSatis.ThemeName = Ayarlar.SilverTheme;
            this.gvEarsivKurallarSatis.ThemeName = Ayarlar.SilverTheme;
            this.gvEmmKurallarSatis.ThemeName = Ayarlar.SilverTheme;
            this.gvEsmmKurallarSatis.ThemeName = Ayarlar.SilverTheme;
            this.gvEfaturaVergilerAlis.ThemeName = Ayarlar.SilverTheme;
            this.gvEfaturaVergilerSatis.ThemeName = Ayarlar.SilverTheme;
            this.gvEarsivVergilerSatis.ThemeName = Ayarlar.SilverTheme;
            this.gvEmmVergilerSatis.ThemeName = Ayarlar.SilverTheme;
            this.gvEsmmVergilerSatis.ThemeName = Ayarlar.SilverTheme;
            this.gvEfaturaSerileri.ThemeName = Ayarlar.SilverTheme;
            this.gvEarsivSerileri.ThemeName = Ayarlar.SilverTheme;
            this.gvEirsaliyeSerileri.ThemeName = Ayarlar.SilverTheme;

            // The mm and smm series grids get the same theme as the other series grids above.
            this.gvEmmSerileri.ThemeName = Ayarlar.SilverTheme;
            this.gvEsmmSerileri.ThemeName = Ayarlar.SilverTheme;

            // Selects a starting page in each page view so that the form always opens on the same
            // tabs. That includes the header query page inside each select-query view.
            rpvErp.SelectedPage = pvpErpParams;
            rpvEfatura.SelectedPage = pvpEfaturaSelectQuery;
            rpvEfaturaSelectQuery.SelectedPage = pvpEfaturaHeaderSelectQuery;
            rpvEarsiv.SelectedPage = pvpEarsivSelectQuery;
            rpvEarsivSelectQuery.SelectedPage = pvpEarsivHeaderSelectQuery;
            rpvEmm.SelectedPage = pvpEmmSelectQuery;
            rpvEmmSelectQuery.SelectedPage = pvpEmmHeaderSelectQuery;
            rpvEsmm.SelectedPage = pvpEsmmSelectQuery;
            rpvEsmmSelectQuery.SelectedPage = pvpEsmmHeaderSelectQuery;
            rpvEdefter.SelectedPage = pvpEdefterSelectQuery;
            rpvEirsaliye.SelectedPage = pvpEirsaliyeSelectQuery;
            rpvEfaturaMuhasebeFisi.SelectedPage = pvpEfaturaAlis;
            rpvEfaturaDigerSorgular.SelectedPage = pvpEfaturaDigerSorgular1;
            rpvEarsivDigerSorgular.SelectedPage = pvpEarsivDigerSorgular1;
            rpvEmmDigerSorgular.SelectedPage = pvpEmmDigerSorgular1;
            rpvEsmmDigerSorgular.SelectedPage = pvpEsmmDigerSorgular1;
            rpvEirsaliyeDigerSorgular.SelectedPage = pvpEirsaliyeSorgular1;
            drpFirmalar.ThemeName = Ayarlar.SilverTheme;
            // DropDown style lets the user type in the box. With SuggestMode.Contains, suggestions
            // are items containing the typed text anywhere, so typing "kro" offers "Mikro".
            drpFirmalar.DropDownStyle = RadDropDownStyle.DropDown;
            drpFirmalar.DropDownListElement.AutoCompleteSuggest.SuggestMode = SuggestMode.Contains;
            drpUrunTipleri.ThemeName = Ayarlar.SilverTheme;
            drpUrunTipleri.DropDownStyle = RadDropDownStyle.DropDown;
            drpUrunTipleri.DropDownListElement.AutoCompleteSuggest.SuggestMode = SuggestMode.Contains;
            drpErpTipleri.ThemeName = Ayarlar.SilverTheme;
            drpErpTipleri.DropDownStyle = RadDropDownStyle.DropDown;
            drpErpTipleri.DropDownListElement.AutoCompleteSuggest.SuggestMode = SuggestMode.Contains;
            drpBaglantiTipleri.ThemeName = Ayarlar.SilverTheme;
            drpBaglantiTipleri.DropDownStyle = RadDropDownStyle.DropDown;
            drpBaglantiTipleri.DropDownListElement.AutoCompleteSuggest.SuggestMode = SuggestMode.Contains;
            drpDatabases.ThemeName = Ayarlar.SilverTheme;
            drpDatabases.DropDownStyle = RadDropDownStyle.DropDown;
            drpDatabases.DropDownListElement.AutoCompleteSuggest.SuggestMode = SuggestMode.Contains;
            drpEfaturaOtomatikGondermeSekilleri.ThemeName = Ayarlar.SilverTheme;
            // The automatic sending-method dropdowns use DropDownList style, so only items from
            // their lists can be chosen and free text is not allowed.
            drpEfaturaOtomatikGondermeSekilleri.DropDownStyle = RadDropDownStyle.DropDownList;
            drpEarsivOtomatikGondermeSekilleri.ThemeName = Ayarlar.SilverTheme;
            drpEarsivOtomatikGondermeSekilleri.DropDownStyle = RadDropDownStyle.DropDownList;
            drpEmmOtomatikGondermeSekilleri.ThemeName = Ayarlar.SilverTheme;
            drpEmmOtomatikGondermeSekilleri.DropDownStyle = RadDropDownStyle.DropDownList;
            drpEsmmOtomatikGondermeSekilleri.ThemeName = Ayarlar.SilverTheme;
            drpEsmmOtomatikGondermeSekilleri.DropDownStyle = RadDropDownStyle.DropDownList;
            // Gives each query splitter container a 20-pixel splitter.
            scEfaturaDetay.SplitterWidth = 20;
            scEfaturaHeader.SplitterWidth = 20;
            scEfaturaDetayTL.SplitterWidth = 20;
            scEfaturaHeaderTL.SplitterWidth = 20;
            scEarsivDetay.SplitterWidth = 20;
            scEarsivHeader.SplitterWidth = 20;
            scEarsivDetayTL.SplitterWidth = 20;
            scEarsivHeaderTL.SplitterWidth = 20;
            scEmmDetay.SplitterWidth = 20;
            scEmmHeader.SplitterWidth = 20;
            scEsmmDetay.SplitterWidth = 20;
            scEsmmHeader.SplitterWidth = 20;
            scEdefter.SplitterWidth = 20;
            scEirsaliye.SplitterWidth = 20;

            // Only the lanraVoMusterisi manager type gets the reduced, locked screen. Every other
            // value, including (YoneticiTipleri)0 from an unmatched id, leaves the full form
            // editable.
            if (yoneticiTipi == YoneticiTipleri.lanraVoMusterisi)
            {
                EkranlariLanravoMusterisineGoreAyarla();
            }

            // Set last, after all control setup and the optional lock-down, so that formLoad is
            // true only once the form is fully prepared.
            formLoad = true;
        }

        /// <summary>
        /// Restricts the form for the lanraVoMusterisi manager type. It disables the
        /// connection-identity fields, hides the extra rpvErp tabs and reduces the selected
        /// product's page view to its parameter page. It reads SelectedValue of drpErpTipleri and
        /// drpUrunTipleri, which must be boxed int values because the casts below unbox them
        /// directly.
        /// </summary>
        private void EkranlariLanravoMusterisineGoreAyarla()
        {
            txtConnectionName.Enabled = false;
            drpFirmalar.Enabled = false;
            drpUrunTipleri.Enabled = false;
            drpErpTipleri.Enabled = false;
            gvVersion.Enabled = false;
            txtErpKullaniciAdi.Enabled = false;
            txtErpKullaniciSifre.Enabled = false;
            btnDllLisansiniTestEt.Visible = false;
            // With no ERP type selected, the username and password fields stay disabled.
            if (drpErpTipleri.SelectedValue != null)
            {
                // Only the Mikro and Logo ERP types get the ERP username and password fields back.
                // For any other type they remain disabled.
                if ((int)drpErpTipleri.SelectedValue == (int)ErpTipleri.Mikro
                 || (int)drpErpTipleri.SelectedValue == (int)ErpTipleri.Logo)
                {
                    txtErpKullaniciAdi.Enabled = true;
                    txtErpKullaniciSifre.Enabled = true;
                }
            }
            txtErpTarihFormati.Enabled = false;

            // Pages are matched by Name. Every rpvErp page except these eight gets its tab
            // collapsed. The eight excluded pages are not touched here and keep whatever
            // visibility earlier steps gave them.
            foreach (var item in rpvErp.Pages.Where(x => x.Name != pvpErpParams.Name &&
                                                         x.Name != pvpConnectionInfo.Name &&
                                                         x.Name != pvpEfatura.Name &&
                                                         x.Name != pvpEarsiv.Name &&
                                                         x.Name != pvpEdefter.Name &&
                                                         x.Name != pvpEirsaliye.Name &&
                                                         x.Name != pvpEmm.Name &&
                                                         x.Name != pvpEsmm.Name))
            {
                item.Item.Visibility = ElementVisibility.Collapsed;
            }

            // With no product type selected, none of the product-specific adjustments below run,
            // and every product page view keeps its pages.
            if (drpUrunTipleri.SelectedValue != null)
            {
                // Exactly one branch can match. Each branch first collapses every tab in that
                // product's page view, then shows its first parameter page and selects it, so the
                // user sees only that page.
                if ((int)drpUrunTipleri.SelectedValue == (int)UrunTipleri.eFatura)
                {
                    foreach (var item in rpvEfatura.Pages)
                    {
                        item.Item.Visibility = ElementVisibility.Collapsed;
                    }
                    pvpEfaturaParametreleri1.Item.Visibility = ElementVisibility.Visible;
                    rpvEfatura.SelectedPage = pvpEfaturaParametreleri1;
                    // Disables the series-tracking-from-ERP switch. A restricted user therefore
                    // cannot change where e-fatura series numbers come from.
                    tsEfaturaSeriTakibiErpdenAlinsin.Enabled = false;
                }
                else if ((int)drpUrunTipleri.SelectedValue == (int)UrunTipleri.eArsiv)
                {
                    foreach (var item in rpvEarsiv.Pages)
                    {
                        item.Item.Visibility = ElementVisibility.Collapsed;
                    }
                    pvpEarsivParametreleri1.Item.Visibility = ElementVisibility.Visible;
                    rpvEarsiv.SelectedPage = pvpEarsivParametreleri1;
                    tsEarsivSeriTakibiErpdenAlinsin.Enabled = false;
                }
                else if ((int)drpUrunTipleri.SelectedValue == (int)UrunTipleri.eDefter)
                {
                    // The e-defter branch has no series-tracking switch, so it only reduces the
                    // page view to pvpEdefterParams.
                    foreach (var item in rpvEdefter.Pages)
                    {
                        item.Item.Visibility = ElementVisibility.Collapsed;
                    }
                    pvpEdefterParams.Item.Visibility = ElementVisibility.Visible;
                    rpvEdefter.SelectedPage = pvpEdefterParams;
                }
                else if ((int)drpUrunTipleri.SelectedValue == (int)UrunTipleri.eIrsaliye)
                {
                    // Same pattern as e-fatura. The switch disabled here is the e-irsaliye
                    // series-tracking one.
                    foreach (var item in rpvEirsaliye.Pages)
                    {
                        item.Item.Visibility = ElementVisibility.Collapsed;
                    }
                    pvpEirsaliyeParametreleri1.Item.Visibility = ElementVisibility.Visible;
                    rpvEirsaliye.SelectedPage = pvpEirsaliyeParametreleri1;
                    tsEirsaliyeSeriTakibiErpdenAlinsin.Enabled = false;
                }
                else if ((int)drpUrunTipleri.SelectedValue == (int)UrunTipleri.eMM)
                {
                    // Same pattern for eMM: only pvpEmmParametreleri1 stays visible, and its
                    // series-tracking switch is disabled.
                    foreach (var item in rpvEmm.Pages)
                    {
                        item.Item.Visibility = ElementVisibility.Collapsed;
                    }
                    pvpEmmParametreleri1.Item.Visibility = ElementVisibility.Visible;
                    rpvEmm.SelectedPage = pvpEmmParametreleri1;
                    tsEmmSeriTakibiErpdenAlinsin.Enabled = false;
                }
                else if ((int)drpUrunTipleri.SelectedValue == (int)UrunTipleri.eSMM)
                {
                    // Same pattern for eSMM: only pvpEsmmParametreleri1 stays visible, and its
                    // series-tracking switch is disabled.
                    foreach (var item in rpvEsmm.Pages)
                    {
                        item.Item.Visibility = ElementVisibility.Collapsed;
                    }
                    pvpEsmmParametreleri1.Item.Visibility = ElementVisibility.Visible;
                    rpvEsmm.SelectedPage = pvpEsmmParametreleri1;
                    tsEsmmSeriTakibiErpdenAlinsin.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Fills seriGrid with series rows for urunTipi and relabels its columns. It makes every
        /// column read-only so that editing goes through the command columns. The columns Id,
        /// ApplicationName, UrunOnEki, Yil and Sayac are expected to exist after
        /// PopulateSeriGridView, because they are reached by name.
        /// </summary>
        private void SeriGridleriniAyarla(RadGridView seriGrid, UrunTipleri urunTipi)
        {
            PopulateSeriGridView(seriGrid, urunTipi);
            // Hides the Id column from the user but keeps it in the grid.
            seriGrid.Columns["Id"].IsVisible = false;
            seriGrid.Columns["ApplicationName"].HeaderText = "Ürün Adı";
            seriGrid.Columns["UrunOnEki"].HeaderText = "Ürün Ön Eki";
            seriGrid.Columns["Yil"].HeaderText = "Yıl";
            seriGrid.Columns["Sayac"].HeaderText = "Sayaç";
            // Every column, including command columns added on an earlier call, is marked
            // read-only, so cells cannot be edited in place.
            foreach (GridViewDataColumn column in seriGrid.Columns)
            {
                column.ReadOnly = true;
            }

            string columnName = "EditColumn";
            // Looks the column up by name first, so calling this method again for the same grid
            // does not add a second Düzenle column. For example, a second call finds EditColumn
            // already present and skips the block.
            if (seriGrid.Columns.FirstOrDefault(p => p.Name == columnName) == null)
            {
                GridViewCommandColumn commandColumn1 = new GridViewCommandColumn();
                commandColumn1.Name = columnName;
                commandColumn1.HeaderText = "Düzenle";
                commandColumn1.ImageAlignment = ContentAlignment.MiddleCenter;
                seriGrid.Columns.Add(commandColumn1);
            }

            columnName = "DeleteColumn";
            // The same name check keeps the Sil column to a single instance across repeated calls.
            if (seriGrid.Columns.FirstOrDefault(p => p.Name == columnName) == null)
            {
                GridViewCommandColumn commandColumn2 = new GridViewCommandColumn();
                commandColumn2.Name = columnName;
                commandColumn2.HeaderText = "Sil";
                commandColumn2.ImageAlignment = ContentAlignment.MiddleCenter;
                seriGrid.Columns.Add(commandColumn2);
            }

            // Column widths are set only after both command columns exist, so the calculation
            // includes them.
            ArrangeColumnWidth(seriGrid);
        }
    }
}
