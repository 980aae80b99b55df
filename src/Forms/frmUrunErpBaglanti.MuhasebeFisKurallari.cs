/*
 * Sets up and persists the accounting voucher rule grids and tax-code grids of the product ERP
 * connection form, with a purchase (Alis) grid pair and a sales (Satis) grid pair. Loading gives
 * each rule grid's combo columns fixed id/name lists and binds an empty four-column DataTable to
 * each tax grid. It then rebuilds rows from the entries in baglanti.eF_Erp_Baglanti_Ayarlari whose
 * names start with a matching prefix. Saving walks the same grids and turns each row back into a
 * name/value string pair for ErpBaglantiAyariEkleYadaGuncelle, so the formats written there must
 * match the parsing done on load. The tax grid layout method and the tax add method look up the
 * DataTable columns, so they only work once the fill method has bound those tables.
 */
using selveLin.Classes;
using selveLin.Properties;
using selveLin.Tools;
using Telerik.WinControls.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Does two passes: first it prepares the four grids (combo sources for the rule grids,
        /// empty bound tables for the tax grids), then, only when baglanti is set, it adds one row
        /// per stored setting. The first pass must come first, because the loading pass adds rows
        /// to the DataTables bound there and writes combo values that only display properly against
        /// the lists built there. Each setup block skips its grid when that grid is null.
        /// </summary>
        private void MuhasebeFisKuralComboboxlariniVeVergiGriedViewleriniDoldur(RadGridView gvKurallarAlis, RadGridView gvKurallarSatis, RadGridView gvVergilerAlis, RadGridView gvVergilerSatis)
        {
            #region gvVergilerAlis
            if (gvVergilerAlis != null)
            {
                // Clears any earlier binding so that each call rebinds a fresh empty table, and
                // rows from a previous load do not carry over.
                gvVergilerAlis.DataSource = null;
                DataTable dtForGvVergilerAlis = new DataTable();
                // These four column names are the ones the layout, load, save and add methods look
                // up. Renaming one here means renaming it in each of those places.
                dtForGvVergilerAlis.Columns.Add("Id", typeof(int));
                dtForGvVergilerAlis.Columns.Add("VergiKodu", typeof(string));
                dtForGvVergilerAlis.Columns.Add("VergiKoduAdi", typeof(string));
                dtForGvVergilerAlis.Columns.Add("MuhasebeKodu", typeof(string));

                gvVergilerAlis.DataSource = dtForGvVergilerAlis;
            }
            #endregion
            #region gvKurallarAlis
            if (gvKurallarAlis != null)
            {
                #region Sutun
                {
                    // The grid must already contain a combo column named "Sutun". If the column is
                    // missing or is not a GridViewComboBoxColumn, the cast yields null and the
                    // next line throws.
                    GridViewComboBoxColumn col = gvKurallarAlis.Columns["Sutun"] as GridViewComboBoxColumn;
                    col.ValueMember = "Id";
                    col.DisplayMember = "Name";

                    DataTable dtComboSource = new DataTable();
                    dtComboSource.Columns.Add("Id", typeof(string));
                    dtComboSource.Columns.Add("Name", typeof(string));

                    DataRow drYeni;
                    drYeni = dtComboSource.NewRow();
                    // "-1" marks the "Seçiniz..." placeholder entry. YeniKuralEkle puts this id
                    // into each combo cell of a new rule, so the list needs this row to show it.
                    drYeni["Id"] = "-1";
                    drYeni["Name"] = "Seçiniz...";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    // The Sutun id is stored as the first '#'-separated field of a saved rule, so
                    // these ids must stay stable or saved rules will no longer match an entry.
                    drYeni["Id"] = "Fatura_Tipi";
                    drYeni["Name"] = "Fatura Tipi";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Gonderen_Vkn_Tckn";
                    drYeni["Name"] = "Gönderen VKN / TCKN";
                    dtComboSource.Rows.Add(drYeni);

                    col.DataSource = dtComboSource;
                }
                #endregion

                #region Kosul
                {
                    // The only real condition offered is equality, and its id "Esit" is what lands
                    // in the second field of a stored rule.
                    GridViewComboBoxColumn col = gvKurallarAlis.Columns["Kosul"] as GridViewComboBoxColumn;
                    col.ValueMember = "Id";
                    col.DisplayMember = "Name";

                    DataTable dtComboSource = new DataTable();
                    dtComboSource.Columns.Add("Id", typeof(string));
                    dtComboSource.Columns.Add("Name", typeof(string));


                    DataRow drYeni;
                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "-1";
                    drYeni["Name"] = "Seçiniz...";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Esit";
                    drYeni["Name"] = "Eşit";
                    dtComboSource.Rows.Add(drYeni);

                    col.DataSource = dtComboSource;
                }
                #endregion

                #region VeriKolonu
                {
                    // VeriKolonu ids become the first field after the '|' in a stored rule. Each
                    // id ends in the same number the display name shows as a percentage: 0, 1, 8
                    // and 18.
                    GridViewComboBoxColumn col = gvKurallarAlis.Columns["VeriKolonu"] as GridViewComboBoxColumn;
                    col.ValueMember = "Id";
                    col.DisplayMember = "Name";

                    DataTable dtComboSource = new DataTable();
                    dtComboSource.Columns.Add("Id", typeof(string));
                    dtComboSource.Columns.Add("Name", typeof(string));

                    DataRow drYeni;
                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "-1";
                    drYeni["Name"] = "Seçiniz...";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Erp_Mal_Alis0";
                    drYeni["Name"] = "%0 Mat. Hsp. Kodu";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Erp_Mal_Alis1";
                    drYeni["Name"] = "%1 Mat. Hsp. Kodu";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Erp_Mal_Alis8";
                    drYeni["Name"] = "%8 Mat. Hsp. Kodu";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Erp_Mal_Alis18";
                    drYeni["Name"] = "%18 Mat. Hsp. Kodu";
                    dtComboSource.Rows.Add(drYeni);

                    col.DataSource = dtComboSource;
                }
                #endregion

                #region Islem
                {
                    // Islem offers a single real operation, "Uzerine_Yaz", stored as the middle
                    // field after the '|'.
                    GridViewComboBoxColumn col = gvKurallarAlis.Columns["Islem"] as GridViewComboBoxColumn;
                    col.ValueMember = "Id";
                    col.DisplayMember = "Name";

                    DataTable dtComboSource = new DataTable();
                    dtComboSource.Columns.Add("Id", typeof(string));
                    dtComboSource.Columns.Add("Name", typeof(string));

                    DataRow drYeni;
                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "-1";
                    drYeni["Name"] = "Seçiniz...";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Uzerine_Yaz";
                    drYeni["Name"] = "Üzerine Yaz";
                    dtComboSource.Rows.Add(drYeni);

                    col.DataSource = dtComboSource;
                }
                #endregion
            }
            #endregion

            #region gvVergilerSatis
            if (gvVergilerSatis != null)
            {
                // Same reset-and-bind as the purchase tax grid, with the same four columns, so the
                // shared layout and add methods work on either grid.
                gvVergilerSatis.DataSource = null;
                DataTable dtForGvVergilerSatis = new DataTable();
                dtForGvVergilerSatis.Columns.Add("Id", typeof(int));
                dtForGvVergilerSatis.Columns.Add("VergiKodu", typeof(string));
                dtForGvVergilerSatis.Columns.Add("VergiKoduAdi", typeof(string));
                dtForGvVergilerSatis.Columns.Add("MuhasebeKodu", typeof(string));

                gvVergilerSatis.DataSource = dtForGvVergilerSatis;
            }
            #endregion
            #region gvKurallarSatis
            if (gvKurallarSatis != null)
            {
                #region Sutun
                {
                    // Mirrors the purchase rule setup. The differences are the second Sutun choice
                    // (Alici_Vkn_Tckn instead of Gonderen_Vkn_Tckn) and the VeriKolonu ids, which
                    // use the Erp_Yurtici_Satislar prefix.
                    GridViewComboBoxColumn col = gvKurallarSatis.Columns["Sutun"] as GridViewComboBoxColumn;
                    col.ValueMember = "Id";
                    col.DisplayMember = "Name";

                    DataTable dtComboSource = new DataTable();
                    dtComboSource.Columns.Add("Id", typeof(string));
                    dtComboSource.Columns.Add("Name", typeof(string));

                    DataRow drYeni;
                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "-1";
                    drYeni["Name"] = "Seçiniz...";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Fatura_Tipi";
                    drYeni["Name"] = "Fatura Tipi";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Alici_Vkn_Tckn";
                    drYeni["Name"] = "Alıcı VKN / TCKN";
                    dtComboSource.Rows.Add(drYeni);

                    col.DataSource = dtComboSource;
                }
                #endregion

                #region Kosul
                {
                    GridViewComboBoxColumn col = gvKurallarSatis.Columns["Kosul"] as GridViewComboBoxColumn;
                    col.ValueMember = "Id";
                    col.DisplayMember = "Name";

                    DataTable dtComboSource = new DataTable();
                    dtComboSource.Columns.Add("Id", typeof(string));
                    dtComboSource.Columns.Add("Name", typeof(string));


                    DataRow drYeni;
                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "-1";
                    drYeni["Name"] = "Seçiniz...";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Esit";
                    drYeni["Name"] = "Eşit";
                    dtComboSource.Rows.Add(drYeni);

                    col.DataSource = dtComboSource;
                }
                #endregion

                #region VeriKolonu
                {
                    GridViewComboBoxColumn col = gvKurallarSatis.Columns["VeriKolonu"] as GridViewComboBoxColumn;
                    col.ValueMember = "Id";
                    col.DisplayMember = "Name";

                    DataTable dtComboSource = new DataTable();
                    dtComboSource.Columns.Add("Id", typeof(string));
                    dtComboSource.Columns.Add("Name", typeof(string));

                    DataRow drYeni;
                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "-1";
                    drYeni["Name"] = "Seçiniz...";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Erp_Yurtici_Satislar0";
                    drYeni["Name"] = "%0 Mat. Hsp. Kodu";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Erp_Yurtici_Satislar1";
                    drYeni["Name"] = "%1 Mat. Hsp. Kodu";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Erp_Yurtici_Satislar8";
                    drYeni["Name"] = "%8 Mat. Hsp. Kodu";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Erp_Yurtici_Satislar18";
                    drYeni["Name"] = "%18 Mat. Hsp. Kodu";
                    dtComboSource.Rows.Add(drYeni);

                    col.DataSource = dtComboSource;
                }
                #endregion

                #region Islem
                {
                    GridViewComboBoxColumn col = gvKurallarSatis.Columns["Islem"] as GridViewComboBoxColumn;
                    col.ValueMember = "Id";
                    col.DisplayMember = "Name";

                    DataTable dtComboSource = new DataTable();
                    dtComboSource.Columns.Add("Id", typeof(string));
                    dtComboSource.Columns.Add("Name", typeof(string));

                    DataRow drYeni;
                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "-1";
                    drYeni["Name"] = "Seçiniz...";
                    dtComboSource.Rows.Add(drYeni);

                    drYeni = dtComboSource.NewRow();
                    drYeni["Id"] = "Uzerine_Yaz";
                    drYeni["Name"] = "Üzerine Yaz";
                    dtComboSource.Rows.Add(drYeni);

                    col.DataSource = dtComboSource;
                }
                #endregion
            }
            #endregion

            #region Veri Doldurma İşlemleri
            // With no baglanti, the grids stay configured but empty.
            if (baglanti != null)
            {
                #region gvVergiler
                if (gvVergilerAlis != null)
                {
                    // Takes only the settings of this connection whose name begins with
                    // "Vergi_Alis_". The save method writes these names as "Vergi_Alis_#" followed
                    // by the tax code.
                    List<eF_Erp_Baglanti_Ayarlari> erpBaglantiAyarlari = baglanti.eF_Erp_Baglanti_Ayarlari
                        .Where(x => x.Erp_Baglanti_Id == baglanti.Id && x.Ayar_Adi.StartsWith("Vergi_Alis_")).ToList();

                    // An empty result leaves the bound table untouched.
                    if (erpBaglantiAyarlari != null && erpBaglantiAyarlari.Count > 0)
                    {
                        // Rows are added to the bound DataTable rather than to the grid directly,
                        // so the hidden VergiKodu column is kept for duplicate checks and saving.
                        DataTable dtGrid = gvVergilerAlis.DataSource as DataTable;
                        foreach (eF_Erp_Baglanti_Ayarlari item in erpBaglantiAyarlari)
                        {
                            var ayar = item;

                            // Takes the text after the first '#'. For the name "Vergi_Alis_#K",
                            // the split gives ["Vergi_Alis_", "K"], and Skip(1) yields "K". A name
                            // without '#' gives null.
                            string vergiKodu = (ayar.Ayar_Adi.Split(new char[] { '#' })).Skip(1).FirstOrDefault();
                            // Looks up the display name in the tax list by Id. The [0] index
                            // throws when the code is not in that list, so a stored code that has
                            // been dropped from the list stops the load at this row.
                            var vergiKoduAdi = (GenelMethodlar.VergiListesiniGetir()).Select("Id = '" + vergiKodu + "'")[0]["Name"];

                            DataRow drYeniVergi = dtGrid.NewRow();
                            // Numbers the row one past the rows the grid shows at that moment, so
                            // an empty grid gives the first loaded row 1.
                            drYeniVergi["Id"] = gvVergilerAlis.Rows.Count + 1;
                            drYeniVergi["VergiKodu"] = vergiKodu;
                            drYeniVergi["VergiKoduAdi"] = vergiKoduAdi;
                            // The setting's value is the accounting code itself, unchanged.
                            drYeniVergi["MuhasebeKodu"] = ayar.Ayar_Degeri;
                            dtGrid.Rows.Add(drYeniVergi);
                        }
                    }
                }
                #endregion

                #region gvKururllar
                if (gvKurallarAlis != null)
                {
                    // The save method names rule settings "#Kural_Alis_<n>#", so this prefix
                    // matches them whatever their number. Rows are added in the order this list
                    // returns them.
                    List<eF_Erp_Baglanti_Ayarlari> erpBaglantiAyarlari = baglanti.eF_Erp_Baglanti_Ayarlari
                        .Where(x => x.Erp_Baglanti_Id == baglanti.Id && x.Ayar_Adi.StartsWith("#Kural_Alis_")).ToList();

                    if (erpBaglantiAyarlari != null && erpBaglantiAyarlari.Count > 0)
                    {
                        foreach (var item in erpBaglantiAyarlari)
                        {
                            var ayar = item;

                            // A stored value has the form
                            // "Sutun#Kosul#Deger1|VeriKolonu#Islem#Deger". For
                            // "Fatura_Tipi#Esit#X|Erp_Mal_Alis18#Uzerine_Yaz#Y", the part before
                            // '|' gives kural1 = ["Fatura_Tipi", "Esit", "X"].
                            var ayarDegeri1 = (ayar.Ayar_Degeri.Split(new char[] { '|' })).FirstOrDefault();
                            var kural1 = (ayarDegeri1.Split(new char[] { '#' }));

                            // The part after '|' gives kural2 = ["Erp_Mal_Alis18", "Uzerine_Yaz",
                            // "Y"]. A value without '|' leaves ayarDegeri2 null, and the Split on
                            // the next line then throws.
                            var ayarDegeri2 = (ayar.Ayar_Degeri.Split(new char[] { '|' })).Skip(1).FirstOrDefault();
                            var kural2 = (ayarDegeri2.Split(new char[] { '#' }));

                            var newGridRow = gvKurallarAlis.Rows.NewRow();
                            // Loaded rules always start unselected.
                            newGridRow.Cells["Secili"].Value = 0;
                            newGridRow.Cells["Sutun"].Value = (kural1.FirstOrDefault());
                            newGridRow.Cells["Kosul"].Value = (kural1.Skip(1).FirstOrDefault());
                            // An empty Deger1 is saved as nothing between '#' and '|', so it comes
                            // back here as "" rather than null.
                            newGridRow.Cells["Deger1"].Value = (kural1.Skip(2).FirstOrDefault());
                            newGridRow.Cells["VeriKolonu"].Value = (kural2.FirstOrDefault());
                            newGridRow.Cells["Islem"].Value = (kural2.Skip(1).FirstOrDefault());
                            newGridRow.Cells["Deger"].Value = (kural2.Skip(2).FirstOrDefault());

                            gvKurallarAlis.Rows.Add(newGridRow);
                        }
                    }
                }
                #endregion

                #region gvVergiler
                if (gvVergilerSatis != null)
                {
                    // Same loading as the purchase tax grid, using the "Vergi_Satis_" prefix and
                    // the sales tax grid.
                    List<eF_Erp_Baglanti_Ayarlari> erpBaglantiAyarlari = baglanti.eF_Erp_Baglanti_Ayarlari
                        .Where(x => x.Erp_Baglanti_Id == baglanti.Id && x.Ayar_Adi.StartsWith("Vergi_Satis_")).ToList();

                    if (erpBaglantiAyarlari != null && erpBaglantiAyarlari.Count > 0)
                    {
                        DataTable dtGrid = gvVergilerSatis.DataSource as DataTable;
                        foreach (eF_Erp_Baglanti_Ayarlari item in erpBaglantiAyarlari)
                        {
                            var ayar = item;

                            string vergiKodu = (ayar.Ayar_Adi.Split(new char[] { '#' })).Skip(1).FirstOrDefault();
                            var vergiKoduAdi = (GenelMethodlar.VergiListesiniGetir()).Select("Id = '" + vergiKodu + "'")[0]["Name"];

                            DataRow drYeniVergi = dtGrid.NewRow();
                            drYeniVergi["Id"] = gvVergilerSatis.Rows.Count + 1;
                            drYeniVergi["VergiKodu"] = vergiKodu;
                            drYeniVergi["VergiKoduAdi"] = vergiKoduAdi;
                            drYeniVergi["MuhasebeKodu"] = ayar.Ayar_Degeri;
                            dtGrid.Rows.Add(drYeniVergi);
                        }
                    }
                }
                #endregion

                #region gvKururllar
                {
                    // Sales rules use the "#Kural_Satis_" prefix written by the save method, and
                    // are parsed with the same '|' and '#' layout as purchase rules.
                    List<eF_Erp_Baglanti_Ayarlari> erpBaglantiAyarlari = baglanti.eF_Erp_Baglanti_Ayarlari
                        .Where(x => x.Erp_Baglanti_Id == baglanti.Id && x.Ayar_Adi.StartsWith("#Kural_Satis_")).ToList();

                    if (erpBaglantiAyarlari != null && erpBaglantiAyarlari.Count > 0)
                    {
                        foreach (var item in erpBaglantiAyarlari)
                        {
                            var ayar = item;

                            var ayarDegeri1 = (ayar.Ayar_Degeri.Split(new char[] { '|' })).FirstOrDefault();
                            var kural1 = (ayarDegeri1.Split(new char[] { '#' }));

                            var ayarDegeri2 = (ayar.Ayar_Degeri.Split(new char[] { '|' })).Skip(1).FirstOrDefault();
                            var kural2 = (ayarDegeri2.Split(new char[] { '#' }));

                            var newGridRow = gvKurallarSatis.Rows.NewRow();
                            newGridRow.Cells["Secili"].Value = 0;
                            newGridRow.Cells["Sutun"].Value = (kural1.FirstOrDefault());
                            newGridRow.Cells["Kosul"].Value = (kural1.Skip(1).FirstOrDefault());
                            newGridRow.Cells["Deger1"].Value = (kural1.Skip(2).FirstOrDefault());
                            newGridRow.Cells["VeriKolonu"].Value = (kural2.FirstOrDefault());
                            newGridRow.Cells["Islem"].Value = (kural2.Skip(1).FirstOrDefault());
                            newGridRow.Cells["Deger"].Value = (kural2.Skip(2).FirstOrDefault());

                            gvKurallarSatis.Rows.Add(newGridRow);
                        }
                    }
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Writes every row of the four grids back as connection settings, one call to
        /// ErpBaglantiAyariEkleYadaGuncelle per row, all with the same datetime. Each name and
        /// value built here must keep the exact layout the fill method parses. Rows deleted from a
        /// grid are not handled here.
        /// </summary>
        private void AlisVeSatisMuhasebeFisKurallariniVeVergileriniEkleYadaGuncelle(DateTime datetime, RadGridView gvKurallarAlis, RadGridView gvKurallarSatis, RadGridView gvVergilerAlis, RadGridView gvVergilerSatis)
        {
            #region gvVergilerAlis
            if (gvVergilerAlis != null)
            {
                foreach (var item in gvVergilerAlis.Rows)
                {
                    // The accounting code cell is converted with ToString without a null check, so
                    // each tax row needs a value there.
                    string ayarDegeri = (item.Cells["Muhasebekodu"].Value).ToString();
                    // Builds "Vergi_Alis_#" plus the tax code, which is the form the loader splits
                    // on '#' to get the code back.
                    ErpBaglantiAyariEkleYadaGuncelle(datetime, "Vergi_Alis_#" + (item.Cells["VergiKodu"].Value).ToString(), ayarDegeri, false);
                }
            }
            #endregion

            #region gvKurallarAlis
            if (gvKurallarAlis != null)
            {
                foreach (var item in gvKurallarAlis.Rows)
                {
                    // Names the setting by grid position: the row at index 0 becomes
                    // "#Kural_Alis_1#". Moving a row therefore changes the name it is saved under.
                    string ayarAdi = "#Kural_Alis_" + (item.Index + 1) + "#";

                    string ayarDegeri = "";
                    // Sutun, Kosul, VeriKolonu and Islem are converted without null checks, so
                    // each rule row needs values in them. New rows get "-1" from YeniKuralEkle.
                    ayarDegeri += (item.Cells["Sutun"].Value).ToString() + "#";
                    ayarDegeri += (item.Cells["Kosul"].Value).ToString() + "#";
                    // Deger1 is the only field before '|' that may be null, in which case it is
                    // written as "". A '#' or '|' typed into Deger1 or Deger would split into
                    // extra fields when the rule is loaded.
                    ayarDegeri += (item.Cells["Deger1"].Value == null ? "" : (item.Cells["Deger1"].Value).ToString()) + "|";
                    ayarDegeri += (item.Cells["VeriKolonu"].Value).ToString() + "#";
                    ayarDegeri += (item.Cells["Islem"].Value).ToString() + "#";
                    // The full result looks like "Fatura_Tipi#Esit#|Erp_Mal_Alis0#Uzerine_Yaz#"
                    // when both free-text values are empty.
                    ayarDegeri += (item.Cells["Deger"].Value == null ? "" : (item.Cells["Deger"].Value).ToString());

                    ErpBaglantiAyariEkleYadaGuncelle(datetime, ayarAdi, ayarDegeri, false);
                }
            }
            #endregion

            #region gvVergilerSatis
            // Same conversion as the purchase tax grid, under the "Vergi_Satis_#" prefix.
            foreach (var item in gvVergilerSatis.Rows)
            {
                string ayarDegeri = (item.Cells["Muhasebekodu"].Value).ToString();
                ErpBaglantiAyariEkleYadaGuncelle(datetime, "Vergi_Satis_#" + (item.Cells["VergiKodu"].Value).ToString(), ayarDegeri, false);
            }
            #endregion

            #region gvKurallarSatis
            foreach (var item in gvKurallarSatis.Rows)
            {
                // Sales rules are numbered from 1 by grid position, like purchase rules, under
                // their own prefix.
                string ayarAdi = "#Kural_Satis_" + (item.Index + 1) + "#";

                string ayarDegeri = "";
                ayarDegeri += (item.Cells["Sutun"].Value).ToString() + "#";
                ayarDegeri += (item.Cells["Kosul"].Value).ToString() + "#";
                ayarDegeri += (item.Cells["Deger1"].Value == null ? "" : (item.Cells["Deger1"].Value).ToString()) + "|";
                ayarDegeri += (item.Cells["VeriKolonu"].Value).ToString() + "#";
                ayarDegeri += (item.Cells["Islem"].Value).ToString() + "#";
                // Uses the same six-field, '|'-split layout the fill method expects for sales
                // rules.
                ayarDegeri += (item.Cells["Deger"].Value == null ? "" : (item.Cells["Deger"].Value).ToString());

                ErpBaglantiAyariEkleYadaGuncelle(datetime, ayarAdi, ayarDegeri, false);
            }
            #endregion
        }

        /// <summary>
        /// Sets the display of the tax grids. It needs the Id, VergiKodu, VergiKoduAdi and
        /// MuhasebeKodu columns that binding the fill method's DataTables creates, so it must run
        /// after that binding. Each call adds another pair of command columns.
        /// </summary>
        private void MuhasebeFisVergilerGridViewiDuzenle(RadGridView gvVergilerAlis, RadGridView gvVergilerSatis)
        {
            #region gvVergilerAlis
            if (gvVergilerAlis != null)
            {
                // Id and VergiKodu are hidden but stay in the DataTable, where the duplicate check
                // in YeniVergiEkle and the save method still read VergiKodu.
                gvVergilerAlis.Columns["Id"].IsVisible = false;
                gvVergilerAlis.Columns["VergiKodu"].IsVisible = false;
                gvVergilerAlis.Columns["VergiKoduAdi"].HeaderText = "Vergi Kodu";
                gvVergilerAlis.Columns["MuhasebeKodu"].HeaderText = "Muhasebe Kodu";
                // Makes the data columns read-only, so the grid is not edited in place.
                foreach (GridViewDataColumn col in gvVergilerAlis.Columns)
                {
                    col.ReadOnly = true;
                }

                // Adds "Düzenle" and "Sil" command columns after the read-only loop, so each row
                // shows edit and delete buttons.
                GridViewCommandColumn editColumn = new GridViewCommandColumn();
                editColumn.Name = "EditColumn";
                editColumn.HeaderText = "Düzenle";
                editColumn.ImageAlignment = ContentAlignment.MiddleCenter;
                gvVergilerAlis.Columns.Add(editColumn);

                GridViewCommandColumn deleteColumn = new GridViewCommandColumn();
                deleteColumn.Name = "DeleteColumn";
                deleteColumn.HeaderText = "Sil";
                deleteColumn.ImageAlignment = ContentAlignment.MiddleCenter;
                gvVergilerAlis.Columns.Add(deleteColumn);
                // Widths are set by name, after the columns exist.
                gvVergilerAlis.Columns["VergiKoduAdi"].Width = 265;
                gvVergilerAlis.Columns["MuhasebeKodu"].Width = 120;
            }
            #endregion

            #region gvVergilerSatis
            if (gvVergilerSatis != null)
            {
                // Same layout as the purchase tax grid, so both grids look and behave alike.
                gvVergilerSatis.Columns["Id"].IsVisible = false;
                gvVergilerSatis.Columns["VergiKodu"].IsVisible = false;
                gvVergilerSatis.Columns["VergiKoduAdi"].HeaderText = "Vergi Kodu";
                gvVergilerSatis.Columns["MuhasebeKodu"].HeaderText = "Muhasebe Kodu";
                foreach (GridViewDataColumn col in gvVergilerSatis.Columns)
                {
                    col.ReadOnly = true;
                }

                GridViewCommandColumn editColumn = new GridViewCommandColumn();
                editColumn.Name = "EditColumn";
                editColumn.HeaderText = "Düzenle";
                editColumn.ImageAlignment = ContentAlignment.MiddleCenter;
                gvVergilerSatis.Columns.Add(editColumn);

                GridViewCommandColumn deleteColumn = new GridViewCommandColumn();
                deleteColumn.Name = "DeleteColumn";
                deleteColumn.HeaderText = "Sil";
                deleteColumn.ImageAlignment = ContentAlignment.MiddleCenter;
                gvVergilerSatis.Columns.Add(deleteColumn);
                gvVergilerSatis.Columns["VergiKoduAdi"].Width = 265;
                gvVergilerSatis.Columns["MuhasebeKodu"].Width = 120;
            }
            #endregion
        }

        /// <summary>
        /// Appends a blank rule row. The "-1" values select the "Seçiniz..." entry in each combo
        /// list, and they also keep the save method's unchecked ToString calls from meeting null.
        /// The empty strings become empty Deger1 and Deger fields in the saved value.
        /// </summary>
        private void YeniKuralEkle(RadGridView gvKurallar)
        {
            var newGridRow = gvKurallar.Rows.NewRow();
            newGridRow.Cells["Secili"].Value = 0;
            newGridRow.Cells["Sutun"].Value = "-1";
            newGridRow.Cells["Kosul"].Value = "-1";
            newGridRow.Cells["VeriKolonu"].Value = "-1";
            newGridRow.Cells["Islem"].Value = "-1";
            newGridRow.Cells["Deger1"].Value = "";
            newGridRow.Cells["Deger"].Value = "";

            gvKurallar.Rows.Add(newGridRow);
        }

        /// <summary>
        /// Lets the user pick a tax code and accounting code in frmVergiSec, then adds them as a
        /// row to the given tax grid's bound DataTable, unless that code is already listed. If the
        /// dialog is not confirmed, nothing is added and no message appears.
        /// </summary>
        private void YeniVergiEkle(RadGridView gvEVergiler)
        {
            // Records a duplicate so the warning can be shown after the dialog has been disposed.
            bool vergiBlunuyor = false;

            var frm = new frmVergiSec("", "");
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The grid must be bound to a DataTable, as the fill method does. Otherwise the
                // user is warned and the method returns.
                DataTable dtGrid = gvEVergiler.DataSource as DataTable;
                if (dtGrid != null)
                {
                    // Compares codes as strings against every row of the table, including the
                    // hidden VergiKodu column.
                    if (((dtGrid.AsEnumerable().FirstOrDefault(x => x["VergiKodu"].ToString() == frm.vergiKodu)) == null))
                    {
                        DataRow drYeniVergi = dtGrid.NewRow();
                        // Numbers the new row one past the rows the grid currently shows.
                        drYeniVergi["Id"] = gvEVergiler.Rows.Count + 1;
                        drYeniVergi["VergiKodu"] = frm.vergiKodu;
                        // Looks up the display name the same way the loader does, so a code
                        // missing from the tax list throws here too.
                        drYeniVergi["VergiKoduAdi"] = (GenelMethodlar.VergiListesiniGetir()).Select("Id = '" + frm.vergiKodu + "'")[0]["Name"];
                        drYeniVergi["MuhasebeKodu"] = frm.muhasebeKodu;
                        dtGrid.Rows.Add(drYeniVergi);
                    }
                    else
                    {
                        vergiBlunuyor = true;
                    }
                }
                else
                {
                    MessageBox.Show("Ürün ERP bağlantısını kaydettikten sonra Vergi Kodu ekleyebilirsiniz!", "Uyari", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            frm.Dispose();

            // Shows the duplicate warning only when a confirmed choice matched an existing code.
            if (vergiBlunuyor)
            {
                MessageBox.Show(frm.vergiKodu + " listede var!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
