/*
 * Fills the company, product type, ERP type and connection type drop-down lists and sets the
 * form's title and buttons according to whether a connection is being created or edited. Each list
 * is bound to a DataTable whose first row is a prompt with Id -1. Saved selections from the
 * existing connection are restored only when formLoad is false. Rule and tax grids for accounting
 * slips are filled only for the transfer types whose flags are passed as true.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using selveLin.Tools;
using selveLin.Classes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : Telerik.WinControls.UI.RadForm
    {
        #region Methodlar

        private void DropDownListleriDoldur(bool efaturaMuhasebeFisAktarimiAktifMi,bool earsivMuhasebeFisAktarimiAktifMi, bool emmMuhasebeFisAktarimiAktifMi,bool esmmMuhasebeFisAktarimiAktifMi)
        {


            drpFirmalar.ValueMember = "Id";
            drpFirmalar.DisplayMember = "Unvan";


            // This setting decides whether companies are listed by their title or by their branch
            // title; a missing row or empty value is treated as an empty string.
            eF_Program_Ayarlari ealerjiliCbSubeSeciliGelsin = lanraVoEnt.eF_Program_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Comboboxlar_Ve_Ust_Tarafta_Gorunecek_Isim");
            string ealerjiliCbSubeSeciliGelsinDegeri = ealerjiliCbSubeSeciliGelsin != null && !string.IsNullOrEmpty(ealerjiliCbSubeSeciliGelsin.Ayar_Degeri) ? ealerjiliCbSubeSeciliGelsin.Ayar_Degeri : "";


            DataTable firmaDataSource = null;
            // An empty value or "Firma" lists companies by title, and "Sube" lists them by branch
            // title. The branch title is aliased to Unvan so the DisplayMember set above still
            // finds its column. Only active companies are listed in both cases.
            if (ealerjiliCbSubeSeciliGelsinDegeri == "" || ealerjiliCbSubeSeciliGelsinDegeri == "Firma")
                firmaDataSource = (from x in lanraVoEnt.eF_Firmalar
                                   where x.Durum_Kodu == (int)DurumKodu.Aktif
                                   select new { x.Id, x.Unvan }).CopyToDataTable();
            else if (ealerjiliCbSubeSeciliGelsinDegeri == "Sube")
                firmaDataSource = (from x in lanraVoEnt.eF_Firmalar
                                   where x.Durum_Kodu == (int)DurumKodu.Aktif
                                   select new { x.Id, Unvan = x.Sube_Unvani }).CopyToDataTable();





            // A prompt row with Id -1 is inserted at index 0, so it is the first item the list
            // shows.
            DataRow firmaSecDR = firmaDataSource.NewRow();
            firmaSecDR["Id"] = -1;
            firmaSecDR["Unvan"] = "Firma Seçiniz...";
            firmaDataSource.Rows.InsertAt(firmaSecDR, 0);
            drpFirmalar.DataSource = firmaDataSource;

            drpUrunTipleri.ValueMember = "Id";
            drpUrunTipleri.DisplayMember = "Name";

            // Each UrunTipleri member becomes a row whose Id is its integer value and whose Name
            // is its member name. For example, a member with value 2 displays its name and gives
            // SelectedValue 2.
            DataTable urunTipleriDataSource = (from x in
                                                   Enum.GetValues(typeof(UrunTipleri)).Cast<UrunTipleri>()
                                               select new { Id = (int)x, Name = x.ToString() }).CopyToDataTable();

            DataRow urunSecDR = urunTipleriDataSource.NewRow();
            urunSecDR["Id"] = -1;
            urunSecDR["Name"] = "Ürün Seçiniz...";
            urunTipleriDataSource.Rows.InsertAt(urunSecDR, 0);
            drpUrunTipleri.DataSource = urunTipleriDataSource;

            drpErpTipleri.ValueMember = "Id";
            drpErpTipleri.DisplayMember = "Name";

            DataTable erpTipleriDataSource = (from x in
                                                  Enum.GetValues(typeof(ErpTipleri)).Cast<ErpTipleri>()
                                              select new { Id = (int)x, Name = x.ToString() }).CopyToDataTable();
            DataRow erpSecDR = erpTipleriDataSource.NewRow();
            erpSecDR["Id"] = -1;
            erpSecDR["Name"] = "Erp Seçiniz...";
            erpTipleriDataSource.Rows.InsertAt(erpSecDR, 0);
            drpErpTipleri.DataSource = erpTipleriDataSource;

            drpBaglantiTipleri.ValueMember = "Id";
            drpBaglantiTipleri.DisplayMember = "Name";

            DataTable baglantiTipleriDataSource = (from x in Enum.GetValues(typeof(BaglantiTipleri)).Cast<BaglantiTipleri>()
                                                   select new { Id = (int)x, Name = x.ToString() }).CopyToDataTable();

            DataRow baglantitipiSecDR = baglantiTipleriDataSource.NewRow();
            baglantitipiSecDR["Id"] = -1;
            baglantitipiSecDR["Name"] = "Bağlantı Tipini Seçiniz...";
            baglantiTipleriDataSource.Rows.InsertAt(baglantitipiSecDR, 0);
            drpBaglantiTipleri.DataSource = baglantiTipleriDataSource;

            // Saved values are applied only when editing an existing connection. Each one is
            // matched against the Id column through ValueMember.
            if (!formLoad && baglanti != null)
            {
                drpFirmalar.SelectedValue = baglanti.Firma_Id;
                drpUrunTipleri.SelectedValue = baglanti.Urun_Id;
                drpErpTipleri.SelectedValue = baglanti.Erp_Id;

                eF_Erp_Baglanti_Ayarlari baglantiAyari = baglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Baglanti_Tipi");
                if (baglantiAyari != null && !string.IsNullOrEmpty(baglantiAyari.Ayar_Degeri))
                {
                    // The connection type is saved as text in the connection's settings. It is
                    // matched against each item's displayed Text, which is the enum member name.
                    // BaglantiTipiDropDownAyarla runs only after that item has been selected.
                    drpBaglantiTipleri.Items.Where(x => x.Text == baglantiAyari.Ayar_Degeri).FirstOrDefault().Selected = true;
                    BaglantiTipiDropDownAyarla();
                }
            }


            // For e-invoices, both the purchase and the sales rule grids and tax grids are filled.
            // The tax grids are adjusted after they are filled.
            if (efaturaMuhasebeFisAktarimiAktifMi == true)
            {
                MuhasebeFisKuralComboboxlariniVeVergiGriedViewleriniDoldur(gvEfaturaKurallarAlis,gvEfaturaKurallarSatis, gvEfaturaVergilerAlis, gvEfaturaVergilerSatis);
                MuhasebeFisVergilerGridViewiDuzenle(gvEfaturaVergilerAlis, gvEfaturaVergilerSatis);
            }

            if (earsivMuhasebeFisAktarimiAktifMi == true)
            {
                // For e-archive, null is passed for the purchase grids, so only the sales grids
                // are filled and adjusted.
                MuhasebeFisKuralComboboxlariniVeVergiGriedViewleriniDoldur(null, gvEarsivKurallarSatis,null, gvEarsivVergilerSatis);
                MuhasebeFisVergilerGridViewiDuzenle(null, gvEarsivVergilerSatis);
            }
        }

        /// <summary>
        /// A null baglanti means a new connection, which hides the update button. An existing
        /// connection puts its name in the title and hides the add button.
        /// </summary>
        private void SayfaDiliniAyarla()
        {
            if (this.baglanti == null)
            {
                this.Text = "Yeni Bağlantı";
                this.btnUpdateErp.Visible = false;
            }
            else
            {
                this.Text = "Bağlantı Düzenle - " + baglanti.Baglanti_Adi;
                this.btnAddErp.Visible = false;
            }

        }

        #endregion
    }
}
