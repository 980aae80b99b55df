/*
 * Fills a grid with the current company's active product series and lets the user list, pick and
 * test an ERP database connection. The connection-type dropdown decides the path. Firebird and
 * ODBC take a typed database name, and BaglantiTipiDropDownAyarla switches the panels to match.
 * SQL and OleDb types get their list from FillDropDownList, which queries the server.
 * btnTestConnection_Click checks the inputs, then TestConnection opens a connection built by
 * GenelMethodlar.PrepareConnectionString. The methods share the form's controls plus the formLoad
 * flag and the baglanti record, which mark when a saved connection is being edited after load.
 */
using selveLin.Classes;
using selveLin.Tools;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : Telerik.WinControls.UI.RadForm
    {
        #region Methods

        /// <summary>
        /// Reads the series rows for the session user's company, the active status and the given
        /// product type, then reshapes them into display rows. UrunOnEki joins prefix, year and
        /// counter with dashes: On_Ek "AB", Yil 5, Sayac 42 gives "AB-5-42". The "#######" format
        /// has no zero padding, and a Sayac of 0 prints as an empty string, giving "AB-5-".
        /// </summary>
        private void PopulateSeriGridView(Telerik.WinControls.UI.RadGridView seriGrid, Classes.UrunTipleri urunTipi)
        {
            // Resolved once outside the projection, so every row carries the same product name.
            string urunAdi = UrunAdiniGetir((int)urunTipi);

            seriGrid.DataSource = (from x in lanraVoEnt.eF_Urun_Serileri
                                   where x.Firma_Id == Ayarlar.SessionUser.Firma_Id && x.Durum_Kodu == (int)DurumKodu.Aktif && x.Urun_Id == (int)urunTipi
                                   select new { x.Id, x.Urun_Id, x.On_Ek, x.Yil, x.Sayac }).CopyToDataTable().AsEnumerable().Select(dRow => new
                                   {
                                       Id = dRow.Field<int>("Id"),
                                       ApplicationName = urunAdi,
                                       UrunOnEki = string.Format("{0}-{1}-{2}", dRow.Field<string>("On_Ek"), dRow.Field<int>("Yil"), dRow.Field<int>("Sayac").ToString("#######")),
                                       Sayac = dRow.Field<int>("Sayac"),
                                       Yil = dRow.Field<int>("Yil")
                                   }).CopyToDataTable();
        }

        private string UrunAdiniGetir(int urunId)
        {
            string retVal = String.Empty;
            // Finds the enum member whose numeric value equals urunId. If none matches,
            // FirstOrDefault yields the enum's default value 0. ToString then returns the name of
            // the member with value 0, or "0" if there is none.
            retVal = Enum.GetValues(typeof(Classes.UrunTipleri)).Cast<Classes.UrunTipleri>().Where(x => (int)x == urunId).FirstOrDefault().ToString();
            return retVal;
        }

        /// <summary>
        /// Sizes all columns to their content first, then pins the edit and delete button columns
        /// to 80. The fixed widths must come after BestFitColumns or the best fit would replace
        /// them.
        /// </summary>
        private void ArrangeColumnWidth(Telerik.WinControls.UI.RadGridView seriGrid)
        {
            //Tüm kolonların Genişliğini ayarlar
            seriGrid.MasterTemplate.BestFitColumns();
            seriGrid.Columns["EditColumn"].Width = 80;
            seriGrid.Columns["DeleteColumn"].Width = 80;
        }

        private void BaglantiTipiDropDownAyarla()
        {
            // The DSN/driver box is only editable for ODBC, because only TestConnection's ODBC
            // branch prefixes its text to the connection string.
            if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.OdbcConnection.ToString())
            {
                txtDsnDriver.Enabled = true;
            }
            else
            {
                txtDsnDriver.Enabled = false;
            }

            // Firebird and ODBC take a typed database name, so the dropdown panel is hidden and
            // its data source dropped. This matters because PrepareConnectionString receives both
            // txtVeritabani.Text and drpDatabases.Text.
            if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.FirebirdConnection.ToString() || drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.OdbcConnection.ToString())
            {
                pnlDbTextBox.Visible = true;
                pnlDbDrop.Visible = false;
                drpDatabases.DataSource = null;

                if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.FirebirdConnection.ToString()) lblVeritabani.Text = "Veritabanı Dosya Yolu :";
                else if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.OdbcConnection.ToString()) lblVeritabani.Text = "Veritabanı Adı :";
            }
            else
            {
                pnlDbDrop.Visible = true;
                pnlDbTextBox.Visible = false;
                // Clears the typed name when switching to a dropdown-based type, so a leftover
                // value is not passed to PrepareConnectionString.
                txtVeritabani.Text = "";
            }
        }

        /// <summary>
        /// Returns true when listing succeeds or is skipped. It returns false only when an
        /// exception was caught and logged.
        /// </summary>
        private bool FillDropDownList()
        {
            bool retVal = false;

            // Created before the try so both the success path and the catch path can dispose it.
            LutfenBekleyiniz frmWait = new LutfenBekleyiniz("Bağlantı kontrol ediliyor, lütfen bekleyiniz...");

            try
            {
                drpDatabases.DataSource = null;

                // With nothing selected, it falls back to treating the connection as SQL Server.
                string baglantiTipi = (drpBaglantiTipleri.SelectedItem != null) ? drpBaglantiTipleri.SelectedItem.Text : BaglantiTipleri.SqlConnection.ToString();

                // When an existing connection is being edited after load, the saved Baglanti_Tipi
                // setting overrides the dropdown. A missing or empty setting gives "", which
                // enters the listing block but matches neither the SQL nor the OleDb branch, so
                // the list stays empty.
                if (!formLoad && baglanti != null)
                {
                    eF_Erp_Baglanti_Ayarlari baglantiTipiAyar = baglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Baglanti_Tipi");
                    baglantiTipi = (baglantiTipiAyar != null && !String.IsNullOrEmpty(baglantiTipiAyar.Ayar_Degeri)) ? baglantiTipiAyar.Ayar_Degeri : "";
                }

                // Firebird and ODBC have no server-side database list, so they skip this block and
                // still return true.
                if (baglantiTipi != BaglantiTipleri.FirebirdConnection.ToString() && baglantiTipi != BaglantiTipleri.OdbcConnection.ToString())
                {
                    System.Data.DataTable dtDatabaseList = new System.Data.DataTable();

                    string baglantiStringi = Classes.GenelMethodlar.PrepareConnectionString((drpBaglantiTipleri.SelectedItem != null) ? drpBaglantiTipleri.SelectedItem.Text : null, baglanti, txtErpDatabaseServerAddress.Text, txtErpDatabasePort.Text, txtVeritabani.Text, drpDatabases.Text, txtErpDatabaseNetworkLibrary.Text, rbWindowsAuth.IsChecked, rbSqlServerAuth.IsChecked, txtErpVeritabaniKullaniciAdi.Text, txtErpVeritabaniKullaniciSifre.Text, false);

                    if (baglantiTipi == BaglantiTipleri.SqlConnection.ToString())
                    {
                        System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(baglantiStringi);

                        conn.Open();
                        // sysdatabases returns one row per database on the server, and the column
                        // is aliased to DatabaseName to match DisplayMember below.
                        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("SELECT name as DatabaseName from sysdatabases", conn);
                        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                        da.Fill(dtDatabaseList);
                        conn.Dispose();
                    }
                    else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString())
                    {
                        // The OleDb branch reuses the same connection string and only adds the SQL
                        // Server OLE DB provider in front.
                        System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection("Provider=sqloledb;" + baglantiStringi);

                        conn.Open();
                        System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("SELECT name as DatabaseName from sysdatabases", conn);
                        System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(cmd);
                        da.Fill(dtDatabaseList);
                        conn.Dispose();
                    }

                    // The placeholder row goes at index 0 only when real databases exist.
                    // btnTestConnection_Click rejects SelectedIndex 0, so this placeholder can
                    // never be tested as a database.
                    if (dtDatabaseList != null && dtDatabaseList.Rows.Count > 0)
                    {
                        System.Data.DataRow dRow = dtDatabaseList.NewRow();
                        dRow["DatabaseName"] = "Veritabanı Seçiniz...";
                        dtDatabaseList.Rows.InsertAt(dRow, 0);
                    }

                    drpDatabases.DisplayMember = "DatabaseName";
                    drpDatabases.DataSource = dtDatabaseList;

                    // When editing, reselects the saved Veritabani_Adi by matching item text. If
                    // the saved name is not on the server, the selection is left unchanged.
                    if (!formLoad && baglanti != null && dtDatabaseList != null && dtDatabaseList.Rows.Count > 0)
                    {
                        eF_Erp_Baglanti_Ayarlari baglantiAyari = baglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Veritabani_Adi");

                        if (baglantiAyari != null && !String.IsNullOrEmpty(baglantiAyari.Ayar_Degeri))
                        {
                            var kayitliVeritabani = drpDatabases.Items.Where(item => item.Text == baglantiAyari.Ayar_Degeri).FirstOrDefault();
                            if (kayitliVeritabani != null) kayitliVeritabani.Selected = true;
                        }
                    }
                }

                retVal = true;

                frmWait.Dispose();
            }
            catch (Exception ex)
            {
                frmWait.Dispose();
                Logger.WriteLineError(true, "Bağlantı Sağlanamadı!", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Sets DialogResult to OK only when ErpBaglantiEkleYadaGuncelle reports success, which
        /// closes the modal form. On failure the form stays open.
        /// </summary>
        private void btnAddErp_Click(object sender, EventArgs e)
        {
            if (ErpBaglantiEkleYadaGuncelle())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            // The checks run in order: the Firebird path, then the ODBC name, then a real dropdown
            // selection for the other types. The first failure warns and stops before any
            // connection is attempted.
            if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.FirebirdConnection.ToString() && txtVeritabani.Text.Trim().Length == 0)
            {
                MessageBox.Show("Veritabanı dosya yolunu girmeniz gerekmektedir!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.OdbcConnection.ToString() && txtVeritabani.Text.Trim().Length == 0)
            {
                MessageBox.Show("Veritabanı adını girmeniz gerekmektedir!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // SelectedIndex 0 is the "Veritabanı Seçiniz..." placeholder inserted by
            // FillDropDownList.
            if ((drpBaglantiTipleri.SelectedItem.Text != BaglantiTipleri.FirebirdConnection.ToString() && drpBaglantiTipleri.SelectedItem.Text != BaglantiTipleri.OdbcConnection.ToString()) && (drpDatabases.DataSource == null || drpDatabases.Items == null || drpDatabases.Items.Count == 0 || drpDatabases.SelectedIndex == 0 || drpDatabases.SelectedValue == null))
            {
                MessageBox.Show("Veritabanı Seçmelisiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            LutfenBekleyiniz frmWait = new LutfenBekleyiniz("Bağlantı kontrol ediliyor, lütfen bekleyiniz...");

            // TestConnection returns the exception instead of throwing it, so the wait form is
            // disposed on both outcomes before the result is shown or logged.
            Exception ex = TestConnection();

            frmWait.Dispose();

            if (ex == null)
                MessageBox.Show("Bağlantı Başarılı", Classes.Resource.Get("CommunicationServer"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                Logger.WriteLineError(true, "Bağlantı Sağlanamadı!", ex);


        }

        /// <summary>
        /// Returns null on success, or the exception raised while building or opening the
        /// connection. A type matching none of the four branches opens nothing and also returns
        /// null, which the caller reports as success.
        /// </summary>
        private Exception TestConnection()
        {
            Exception retVal = null;

            try
            {
                // Unlike FillDropDownList, this always uses the dropdown's current type, not the
                // saved Baglanti_Tipi.
                string baglantiStringi = Classes.GenelMethodlar.PrepareConnectionString(drpBaglantiTipleri.SelectedItem.Text, baglanti, txtErpDatabaseServerAddress.Text, txtErpDatabasePort.Text, txtVeritabani.Text, drpDatabases.Text, txtErpDatabaseNetworkLibrary.Text, rbWindowsAuth.IsChecked, rbSqlServerAuth.IsChecked, txtErpVeritabaniKullaniciAdi.Text, txtErpVeritabaniKullaniciSifre.Text, true);
                string baglantiTipi = drpBaglantiTipleri.SelectedItem.Text;

                if (baglantiTipi == BaglantiTipleri.SqlConnection.ToString())
                {
                    System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(baglantiStringi);
                    conn.Open();
                    conn.Dispose();
                }
                else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString())
                {
                    System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection("Provider=sqloledb;" + baglantiStringi);
                    conn.Open();
                    conn.Dispose();
                }
                else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                {
                    FbConnection conn = new FbConnection(baglantiStringi);
                    conn.Open();
                    conn.Dispose();
                }
                else if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                {
                    // The DSN/driver text from the ODBC-only box is prefixed, separated by a
                    // semicolon, to the prepared string.
                    System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection(txtDsnDriver.Text + ";" + baglantiStringi);
                    conn.Open();
                    conn.Dispose();
                }
            }
            catch (Exception ex)
            {
                retVal = ex;
            }

            return retVal;
        }

        /// <summary>
        /// Same flow as btnAddErp_Click: the shared save routine decides whether the dialog closes
        /// with OK.
        /// </summary>
        private void btnUpdateErp_Click(object sender, EventArgs e)
        {
            if (ErpBaglantiEkleYadaGuncelle())
            {
                DialogResult = DialogResult.OK;
            }
        }

        #endregion Methods
    }
}
