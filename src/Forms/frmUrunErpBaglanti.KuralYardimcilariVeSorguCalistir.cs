/*
 * Holds the rule-grid helpers, the connection-setting writer and the query runners for the ERP
 * connection form. KurallariKontrolEt checks the rule rows and returns the first problem it finds.
 * KuralSil removes the rows the user has checked. ErpBaglantiAyariEkleYadaGuncelle inserts or
 * updates one setting in the lanraVoEnt context and copies any replaced value into the history
 * table; nothing here saves the context. The tax-grid handlers set the icons on the edit and
 * delete buttons and handle clicks on them. Each Calistir click handler fills the #FirmaKodu# and
 * #DonemKodu# placeholders in a query, runs it through GetDataTable and binds the result to its
 * grid; the e-fatura and e-irsaliye handlers may first run a create-table statement.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Tools;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls.Primitives;
using Telerik.WinControls;
using selveLin.Classes;
using System.Management;
using Ionic.Zip;
using System.Media;
using Telerik.WinControls.UI.Export;
using Telerik.Data;
using System.Linq.Expressions;
using Telerik.WinControls.XmlSerialization;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml.Linq;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : RadForm
    {
        private void KuralSil(RadGridView gvKurallar)
        {
            // Assumes every row's Secili cell holds a bool, because the cast throws otherwise.
            // ToList copies the matches before the loop, so rows can be removed from the
            // collection without changing a sequence that is still being enumerated.
            List<GridViewRowInfo> selected = gvKurallar.Rows.Where(x => (bool)x.Cells["Secili"].Value).ToList();
            // When no row is checked, the user gets a warning and the grid is left as it was.
            if (selected == null || selected.Count == 0)
            {
                MessageBox.Show("Seçili kural bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            foreach (var item in selected)
            {
                gvKurallar.Rows.Remove(item);
            }
        }

        /// <summary>
        /// Looks up the setting by the current connection's Id and the setting name. If no row
        /// exists, it creates one and adds it to the context. The datetime argument stamps both the
        /// history copy and the update time, so one save batch can share a single timestamp.
        /// </summary>
        private void ErpBaglantiAyariEkleYadaGuncelle(DateTime datetime, string ayarAdi, string ayarDegeri, bool kriptolanacakMi = false)
        {
            //eski ayar getirilip guncelleniyor yada bu ayar daha once eklenmemisse yeni bir kayıt girilecek
            eF_Erp_Baglanti_Ayarlari currentRow = lanraVoEnt.eF_Erp_Baglanti_Ayarlari.Where(x => x.Erp_Baglanti_Id == baglanti.Id && x.Ayar_Adi == ayarAdi).FirstOrDefault();
            // Records whether this call created the row, so that a new setting gets no history
            // entry.
            bool yeniEklendi = false;
            if (currentRow == null)
            {
                yeniEklendi = true;
                currentRow = new eF_Erp_Baglanti_Ayarlari();
                // The new row is added to the context at once, so it is tracked even though its
                // fields are only filled in further down.
                lanraVoEnt.eF_Erp_Baglanti_Ayarlari.Add(currentRow);
            }

            // The update timestamp and Degisiklik_Var_Mi = 1 are set only for a new row or a
            // changed value. Writing the same value again leaves both fields as they were.
            if (yeniEklendi || currentRow.Ayar_Degeri != ayarDegeri)
            {
                //eski degeri gecmisini kaydediyor
                if (!yeniEklendi)
                {
                    // The history row must be built before Ayar_Degeri is overwritten below;
                    // otherwise it would record the new value instead of the old one.
                    eF_Erp_Baglanti_Ayarlari_Gecmis currentRowGecmis = new eF_Erp_Baglanti_Ayarlari_Gecmis();
                    currentRowGecmis.Erp_Baglanti_Id = baglanti.Id;
                    currentRowGecmis.Ayar_Adi = currentRow.Ayar_Adi;
                    currentRowGecmis.Ayar_Degeri = currentRow.Ayar_Degeri;
                    currentRowGecmis.Eklenme_Tarihi = datetime;
                    currentRowGecmis.Guncelleyen_Kullanici_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                    lanraVoEnt.eF_Erp_Baglanti_Ayarlari_Gecmis.Add(currentRowGecmis);
                }

                //yeni verileri guncelliyor
                currentRow.Guncellenme_Tarihi = datetime;
                currentRow.Degisiklik_Var_Mi = 1;
            }

            // These three fields are written on every call, changed or not. For a new row this is
            // where its key columns get their values.
            currentRow.Erp_Baglanti_Id = baglanti.Id;
            currentRow.Ayar_Adi = ayarAdi;
            currentRow.Ayar_Degeri = ayarDegeri;
            // Encryption flags are only ever set, never cleared. Calling again with false leaves
            // Kripto_Tipi 2 and Kriptolandi_Mi 1 on a row that was marked before.
            if (kriptolanacakMi)
            {
                currentRow.Kripto_Tipi = 2;
                currentRow.Kriptolandi_Mi = 1;
            }

            // A setting whose name begins with any of the four tax or rule prefixes has its name
            // appended to kuralVergiListe, whether or not its value changed.
            if
            (
                ayarAdi.StartsWith(EnumHelper.GetDescription(EnumHelper.EntKuralAyarAdi.Vergi_Alis_))
                ||
                ayarAdi.StartsWith(EnumHelper.GetDescription(EnumHelper.EntKuralAyarAdi.Vergi_Satis_))
                ||
                ayarAdi.StartsWith(EnumHelper.GetDescription(EnumHelper.EntKuralAyarAdi.Kural_Alis_))
                ||
                ayarAdi.StartsWith(EnumHelper.GetDescription(EnumHelper.EntKuralAyarAdi.Kural_Satis_))
            )
            {
                kuralVergiListe.Add(ayarAdi);
            }
        }

        /// <summary>
        /// Returns an empty string when the rules are valid, or else one message for the first
        /// problem found. The checks run in this order: blank fields, then duplicate rules, then
        /// forbidden characters, and the character check runs only when there are no duplicates.
        /// </summary>
        private string KurallariKontrolEt(RadGridView gvKurallar)
        {
            string errorMessage = "";

            // In Sutun, Kosul, VeriKolonu and Islem the value "-1" counts as unselected. Deger1
            // and Deger count as empty when they are null or only whitespace. The four selector
            // cells must not be null, because ToString is called on them directly.
            var empty = gvKurallar.Rows.FirstOrDefault
            (
                x => x.Cells["Sutun"].Value.ToString() == "-1" || x.Cells["Kosul"].Value.ToString() == "-1" || x.Cells["VeriKolonu"].Value.ToString() == "-1" || x.Cells["Islem"].Value.ToString() == "-1" || string.IsNullOrEmpty((x.Cells["Deger1"].Value == null ? "" : x.Cells["Deger1"].Value as string).Trim()) || string.IsNullOrEmpty((x.Cells["Deger"].Value == null ? "" : x.Cells["Deger"].Value as string).Trim())
            );
            if (empty != null)
            {
                // Index is zero-based, so the message shows it plus one. For example, a blank
                // field in the third row (Index 2) gives "3. satırdaki…".
                errorMessage = $"{empty.Index + 1}. satırdaki kural değerleri boş geçilemez!";
                return errorMessage;
            }

            //fazladan eklenen kurallar var mi
            var grups =
            gvKurallar.Rows.GroupBy(x => new { Sutun = x.Cells["Sutun"].Value.ToString(), Kosul = x.Cells["Kosul"].Value.ToString(), Deger = x.Cells["Deger1"].Value == null ? "" : x.Cells["Deger1"].Value.ToString(), VeriKolonu = x.Cells["VeriKolonu"].Value.ToString() })
            .Where(x => x.Count() > 1)
            .ToList();
            // Duplicates are grouped on Sutun, Kosul, Deger1 and VeriKolonu only. Two rows that
            // differ just in Islem or Deger still count as duplicates. A null Deger1 would be
            // keyed as "", but the blank check above has already rejected such rows.
            if (grups != null && grups.Count > 0)
            {
                // Only the first duplicate group is reported, and the message points to the first
                // row that matches its key. Deger1 can safely be converted with ToString here
                // because the blank check guarantees it is not null.
                var first = gvKurallar.Rows.FirstOrDefault(x => x.Cells["Sutun"].Value.ToString() == grups[0].Key.Sutun && x.Cells["Kosul"].Value.ToString() == grups[0].Key.Kosul && x.Cells["Deger1"].Value.ToString() == grups[0].Key.Deger && x.Cells["VeriKolonu"].Value.ToString() == grups[0].Key.VeriKolonu);
                errorMessage = $"{first.Index + 1}. satırdaki kural birden fazla tanımlanmış!";
            }
            else
            {
                //kuralda deger alanlarina | veya # karakteri kondugu icin hata veriyordu, buna izin verilmiyor artik
                var first = gvKurallar.Rows.FirstOrDefault(x => (x.Cells["Deger1"].Value == null ? "" : x.Cells["Deger1"].Value.ToString()).Contains("|") || (x.Cells["Deger"].Value == null ? "" : x.Cells["Deger"].Value.ToString()).Contains("|") || (x.Cells["Deger1"].Value == null ? "" : x.Cells["Deger1"].Value.ToString()).Contains("#") || (x.Cells["Deger"].Value == null ? "" : x.Cells["Deger"].Value.ToString()).Contains("#"));
                // Finds the first row with a | or # in either Deger1 or Deger. A null cell is
                // treated as "" and so never matches.
                if (first != null)
                {
                    errorMessage = $"{first.Index + 1}. satırda geçersiz | veya # karakteri bulundu\n\nDeğer kolonlarında | veya # karakterini kullanmayınız!";
                }
            }

            return errorMessage;
        }

        /// <summary>
        /// Sets every command button in the tax grid to show an image only: the edit icon in
        /// EditColumn and the delete icon in DeleteColumn. Cells in other command columns get the
        /// image style but keep whatever image they had.
        /// </summary>
        private void GuncelleSilViewCell(RadGridView gvVergiler, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridCommandCellElement)
            {
                (((GridCommandCellElement)e.CellElement).CommandButton).DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
                if (e.CellElement.ColumnInfo.Name == "EditColumn")
                {
                    (((GridCommandCellElement)e.CellElement).CommandButton).Image = Properties.Resources.Edit;
                }

                if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                {
                    (((GridCommandCellElement)e.CellElement).CommandButton).Image = Properties.Resources.Delete;
                }
            }
        }

        /// <summary>
        /// Handles a click on an edit or delete button in the tax grid. It always acts on the first
        /// selected row, which is expected to be the row whose button was clicked. With no selected
        /// row, SelectedRows[0] throws.
        /// </summary>
        private void GuncelleSilCommandCell(RadGridView gvVergiler, object s)
        {
            GridCommandCellElement sender = (GridCommandCellElement)s;
            // The Id is read before the dialog opens so the same row can be found again afterwards
            // by Id, not by position.
            int id = (int)gvVergiler.SelectedRows[0].Cells["Id"].Value;
            if (sender.ColumnInfo.Name == "EditColumn")
            {
                string vergiTipiAdi = gvVergiler.SelectedRows[0].Cells["VergiKodu"].Value.ToString();
                // The dialog opens with the row's current tax code and accounting code filled in.
                frmVergiSec frm = new frmVergiSec(vergiTipiAdi, gvVergiler.SelectedRows[0].Cells["MuhasebeKodu"].Value.ToString());
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The row is found again by the Id saved earlier before its cells are updated.
                    var first = gvVergiler.Rows.FirstOrDefault(x => (int)x.Cells["Id"].Value == id);
                    first.Cells["VergiKodu"].Value = frm.vergiKodu;
                    // The display name comes from filtering the tax list DataTable with the
                    // expression "Id = '<chosen code>'". Indexing [0] requires exactly one match
                    // or at least one; if no row matches, an exception is thrown.
                    first.Cells["VergiKoduAdi"].Value = GenelMethodlar.VergiListesiniGetir().Select("Id = '" + frm.vergiKodu + "'")[0]["Name"];
                    first.Cells["MuhasebeKodu"].Value = frm.muhasebeKodu;
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here whether the user pressed OK or not.
                frm.Dispose();
            }
            else if (sender.ColumnInfo.Name == "DeleteColumn")
            {
                // The row is removed only after the user confirms; the prompt shows the tax name
                // from VergiKoduAdi.
                if (MessageBox.Show($"{gvVergiler.SelectedRows[0].Cells["VergiKoduAdi"].Value} silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    var first = gvVergiler.Rows.FirstOrDefault(x => (int)x.Cells["Id"].Value == id);
                    gvVergiler.Rows.Remove(first);
                }
            }

            (gvVergiler.Columns["EditColumn"]).Width = 50;
            (gvVergiler.Columns["DeleteColumn"]).Width = 50;
        }

        #region Tablolar

        /// <summary>
        /// Runs the e-fatura detail query and shows the result in its grid. A blank query box does
        /// nothing. The previous binding is cleared before the new result is bound.
        /// </summary>
        private void btnEfaturaDetayCalistir_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEfaturaDetayQuery.Text.Trim().Length > 0)
                {
                    string query = "";
                    if (drpBaglantiTipleri.SelectedItem.Text != BaglantiTipleri.OdbcConnection.ToString())
                    {
                        // Unless the connection type is ODBC, the statement that creates the
                        // e-fatura table if it is missing runs first. That statement is chosen by
                        // the connection type's text, and ";" is appended to it.
                        query = new DBHelper().ErpEfaturaCariTablosuYoksaOlusturSorgusunuGetir(drpBaglantiTipleri.SelectedItem.Text) + ";";
                        this.ExecuteNonQuery(query);
                    }

                    // The placeholders are replaced as plain text with the trimmed box values. For
                    // example, with firm code "001", "WHERE F=#FirmaKodu#" becomes "WHERE F=001".
                    // Any quoting must already be in the query text.
                    query = txtEfaturaDetayQuery.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim());
                    gvListEfaturaDetay.DataSource = null;
                    // GetDataTable runs the query; if it fails, the exception goes to the catch
                    // below, and the grid stays empty because its DataSource has already been set
                    // to null.
                    gvListEfaturaDetay.DataSource = this.GetDataTable(query);
                    gvListEfaturaDetay.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                // Failures in table creation, in the query or in binding are logged here and not
                // rethrown, so the form stays open.
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Same steps as the detail handler, using the e-fatura header query box and grid.
        /// </summary>
        private void btnEfaturaHeaderCalistir_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEfaturaHeaderQuery.Text.Trim().Length > 0)
                {
                    string query = "";
                    if (drpBaglantiTipleri.SelectedItem.Text != BaglantiTipleri.OdbcConnection.ToString())
                    {
                        query = new DBHelper().ErpEfaturaCariTablosuYoksaOlusturSorgusunuGetir(drpBaglantiTipleri.SelectedItem.Text) + ";";
                        this.ExecuteNonQuery(query);
                    }

                    query = txtEfaturaHeaderQuery.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim());
                    gvListEfaturaHeader.DataSource = null;
                    gvListEfaturaHeader.DataSource = this.GetDataTable(query);
                    gvListEfaturaHeader.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Same steps as the e-fatura detail handler, using the TL query box and TL grid.
        /// </summary>
        private void btnEfaturaDetayCalistirTL_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEfaturaDetayQueryTL.Text.Trim().Length > 0)
                {
                    string query = "";
                    if (drpBaglantiTipleri.SelectedItem.Text != BaglantiTipleri.OdbcConnection.ToString())
                    {
                        query = new DBHelper().ErpEfaturaCariTablosuYoksaOlusturSorgusunuGetir(drpBaglantiTipleri.SelectedItem.Text) + ";";
                        this.ExecuteNonQuery(query);
                    }

                    query = txtEfaturaDetayQueryTL.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim());
                    gvListEfaturaDetayTL.DataSource = null;
                    gvListEfaturaDetayTL.DataSource = this.GetDataTable(query);
                    gvListEfaturaDetayTL.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Same steps as the e-fatura header handler, using the TL query box and TL grid.
        /// </summary>
        private void btnEfaturaHeaderCalistirTL_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEfaturaHeaderQueryTL.Text.Trim().Length > 0)
                {
                    string query = "";
                    if (drpBaglantiTipleri.SelectedItem.Text != BaglantiTipleri.OdbcConnection.ToString())
                    {
                        query = new DBHelper().ErpEfaturaCariTablosuYoksaOlusturSorgusunuGetir(drpBaglantiTipleri.SelectedItem.Text) + ";";
                        this.ExecuteNonQuery(query);
                    }

                    query = txtEfaturaHeaderQueryTL.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim());
                    gvListEfaturaHeaderTL.DataSource = null;
                    gvListEfaturaHeaderTL.DataSource = this.GetDataTable(query);
                    gvListEfaturaHeaderTL.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Unlike the e-fatura handlers, the e-arşiv handlers run no create-table step; the query
        /// runs directly for every connection type.
        /// </summary>
        private void btnEarsivDetayCalistir_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEarsivDetayQuery.Text.Trim().Length > 0)
                {
                    gvListEarsivDetay.DataSource = null;
                    // The trimmed query with its firm and period placeholders filled in goes
                    // straight to GetDataTable.
                    gvListEarsivDetay.DataSource = this.GetDataTable(txtEarsivDetayQuery.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim()));
                    gvListEarsivDetay.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Runs the e-arşiv header query and binds the result the same way as the detail handler.
        /// </summary>
        private void btnEarsivHeaderCalistir_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEarsivHeaderQuery.Text.Trim().Length > 0)
                {
                    gvListEarsivHeader.DataSource = null;
                    gvListEarsivHeader.DataSource = this.GetDataTable(txtEarsivHeaderQuery.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim()));
                    gvListEarsivHeader.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Runs the e-arşiv detail TL query and fills the TL grid.
        /// </summary>
        private void btnEarsivDetayCalistirTL_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEarsivDetayQueryTL.Text.Trim().Length > 0)
                {
                    gvListEarsivDetayTL.DataSource = null;
                    gvListEarsivDetayTL.DataSource = this.GetDataTable(txtEarsivDetayQueryTL.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim()));
                    gvListEarsivDetayTL.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Runs the e-arşiv header TL query and fills the TL grid.
        /// </summary>
        private void btnEarsivHeaderCalistirTL_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEarsivHeaderQueryTL.Text.Trim().Length > 0)
                {
                    gvListEarsivHeaderTL.DataSource = null;
                    gvListEarsivHeaderTL.DataSource = this.GetDataTable(txtEarsivHeaderQueryTL.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim()));
                    gvListEarsivHeaderTL.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Runs the EMM detail query after placeholder substitution, with no create-table step.
        /// </summary>
        private void btnEmmDetayCalistir_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEmmDetayQuery.Text.Trim().Length > 0)
                {
                    gvListEmmDetay.DataSource = null;
                    gvListEmmDetay.DataSource = this.GetDataTable(txtEmmDetayQuery.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim()));
                    gvListEmmDetay.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Runs the EMM header query the same way.
        /// </summary>
        private void btnEmmHeaderCalistir_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEmmHeaderQuery.Text.Trim().Length > 0)
                {
                    gvListEmmHeader.DataSource = null;
                    gvListEmmHeader.DataSource = this.GetDataTable(txtEmmHeaderQuery.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim()));
                    gvListEmmHeader.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Runs the ESMM detail query after placeholder substitution, with no create-table step.
        /// </summary>
        private void btnEsmmDetayCalistir_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEsmmDetayQuery.Text.Trim().Length > 0)
                {
                    gvListEsmmDetay.DataSource = null;
                    gvListEsmmDetay.DataSource = this.GetDataTable(txtEsmmDetayQuery.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim()));
                    gvListEsmmDetay.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Runs the ESMM header query the same way.
        /// </summary>
        private void btnEsmmHeaderCalistir_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEsmmHeaderQuery.Text.Trim().Length > 0)
                {
                    gvListEsmmHeader.DataSource = null;
                    gvListEsmmHeader.DataSource = this.GetDataTable(txtEsmmHeaderQuery.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim()));
                    gvListEsmmHeader.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Runs the e-defter query after placeholder substitution, with no create-table step.
        /// </summary>
        private void btnEdefterCalistir_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEdefterQuery.Text.Trim().Length > 0)
                {
                    gvListEdefter.DataSource = null;
                    gvListEdefter.DataSource = this.GetDataTable(txtEdefterQuery.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim()));
                    gvListEdefter.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }

        /// <summary>
        /// Follows the e-fatura pattern, but for non-ODBC connections it first runs the
        /// create-if-missing statement for the e-irsaliye table.
        /// </summary>
        private void btnEirsaliyeCalistir_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEirsaliyeQuery.Text.Trim().Length > 0)
                {
                    string query = "";
                    if (drpBaglantiTipleri.SelectedItem.Text != BaglantiTipleri.OdbcConnection.ToString())
                    {
                        // The statement text comes from the e-irsaliye variant of the DBHelper
                        // method, chosen by the connection type's text.
                        query = new DBHelper().ErpEirsaliyeCariTablosuYoksaOlusturSorgusunuGetir(drpBaglantiTipleri.SelectedItem.Text) + ";";
                        this.ExecuteNonQuery(query);
                    }

                    query = txtEirsaliyeQuery.Text.Trim().Replace("#FirmaKodu#", txtFirmaKodu.Text.Trim()).Replace("#DonemKodu#", txtDonemKodu.Text.Trim());
                    gvListEirsaliye.DataSource = null;
                    gvListEirsaliye.DataSource = this.GetDataTable(query);
                    gvListEirsaliye.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                // Any failure in table creation or in the query is logged and not rethrown.
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }
        #endregion
    }
}
