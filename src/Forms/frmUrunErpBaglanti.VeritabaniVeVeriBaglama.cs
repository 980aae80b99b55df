/*
 * Runs read queries and write statements against an external database, choosing the ADO.NET
 * provider from the text of the selected connection type and building the connection string from
 * the form's current control values. GetDataTable fills a DataTable with rows, and ExecuteNonQuery
 * returns an affected-row count. Both rebuild the connection string and open a new connection on
 * every call, so the connection controls must be filled in before either is called. Static helpers
 * turn enum values into id/name pairs for binding and test a saved setting row's Ayar_Adi against
 * fixed key names, which suits their use as predicates.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using selveLin.Classes;
using selveLin.Tools;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : RadForm
    {
        /// <summary>
        /// Returns a DataTable typed as object. If the query fails at any step, including building
        /// the string or opening the connection, the error is logged and the table comes back empty
        /// or partly filled. If the selected type matches none of the four branches, the table
        /// comes back empty.
        /// </summary>
        private object GetDataTable(string query)
        {
            // The variable is dynamic so that one variable can hold any of the four provider
            // connection types and the shared close step below can work on each of them.
            dynamic connection = null; DataTable DT = new DataTable();
            try
            {
                string baglantiStr = GenelMethodlar.PrepareConnectionString(drpBaglantiTipleri.SelectedItem.Text, baglanti, txtErpDatabaseServerAddress.Text, txtErpDatabasePort.Text, txtVeritabani.Text, drpDatabases.Text, txtErpDatabaseNetworkLibrary.Text, rbWindowsAuth.IsChecked, rbSqlServerAuth.IsChecked, txtErpVeritabaniKullaniciAdi.Text, txtErpVeritabaniKullaniciSifre.Text, true);

                if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.OdbcConnection.ToString())
                {
                    // Only the ODBC branch uses the DSN/driver box. Its text is joined to the
                    // shared connection string with a semicolon between them.
                    connection = new System.Data.Odbc.OdbcConnection(txtDsnDriver.Text + ";" + baglantiStr);
                    connection.Open();
                    System.Data.Odbc.OdbcDataAdapter da = new System.Data.Odbc.OdbcDataAdapter(query, connection);
                    // ADO.NET timeouts are in seconds, so 18000 allows a query up to five hours.
                    // The same value is set in every branch.
                    da.SelectCommand.CommandTimeout = 18000;
                    da.Fill(DT);
                }
                else if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.FirebirdConnection.ToString())
                {
                    connection = new FbConnection(baglantiStr);
                    connection.Open();
                    FbDataAdapter da = new FbDataAdapter(query, connection);
                    da.SelectCommand.CommandTimeout = 18000;
                    da.Fill(DT);
                }
                else if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.OleDbConnection.ToString())
                {
                    // The OLE DB branch always names the sqloledb provider ahead of the built
                    // connection string.
                    connection = new System.Data.OleDb.OleDbConnection("Provider=sqloledb;" + baglantiStr);
                    connection.Open();
                    System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(query, connection);
                    da.SelectCommand.CommandTimeout = 18000;
                    da.Fill(DT);
                }
                else if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.SqlConnection.ToString())
                {
                    connection = new System.Data.SqlClient.SqlConnection(baglantiStr);
                    connection.Open();
                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, connection);
                    da.SelectCommand.CommandTimeout = 18000;
                    da.Fill(DT);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, not rethrown, so control falls through to the close
                // step and the return below.
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }

            // This runs after the try/catch whether or not Fill threw. The null check covers a
            // failure that happens before any connection object was assigned.
            if (connection != null && connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }

            connection = null;
            return DT;
        }

        /// <summary>
        /// Uses the same four-way dispatch as GetDataTable but has no catch, so connection and
        /// command exceptions reach the caller. Returns the provider's affected-row count, or -1
        /// when no branch matches the selected type.
        /// </summary>
        private int ExecuteNonQuery(string sorgu)
        {
            int result = -1;
            string baglantiStr = GenelMethodlar.PrepareConnectionString(drpBaglantiTipleri.SelectedItem.Text, baglanti, txtErpDatabaseServerAddress.Text, txtErpDatabasePort.Text, txtVeritabani.Text, drpDatabases.Text, txtErpDatabaseNetworkLibrary.Text, rbWindowsAuth.IsChecked, rbSqlServerAuth.IsChecked, txtErpVeritabaniKullaniciAdi.Text, txtErpVeritabaniKullaniciSifre.Text, true);

            if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.OdbcConnection.ToString())
            {
                // As in GetDataTable, the ODBC connection string is the DSN/driver text, a
                // semicolon, then the built string.
                System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection(txtDsnDriver.Text + ";" + baglantiStr);
                System.Data.Odbc.OdbcCommand sqlComm = new System.Data.Odbc.OdbcCommand();
                sqlComm.Connection = conn;
                // The connection is opened before the command text is assigned. The order is
                // harmless because both are in place before ExecuteNonQuery runs.
                conn.Open();
                sqlComm.CommandText = sorgu;
                result = sqlComm.ExecuteNonQuery();

                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }

                conn = null;
            }
            else if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.FirebirdConnection.ToString())
            {
                FbConnection conn = new FbConnection(baglantiStr);
                FbCommand sqlComm = new FbCommand();
                sqlComm.Connection = conn;
                conn.Open();
                sqlComm.CommandText = sorgu;
                result = sqlComm.ExecuteNonQuery();

                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }

                conn = null;
            }
            else if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.SqlConnection.ToString())
            {
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(baglantiStr);
                System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand();
                sqlComm.Connection = conn;
                conn.Open();
                sqlComm.CommandText = sorgu;
                result = sqlComm.ExecuteNonQuery();

                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }

                conn = null;
            }
            else if (drpBaglantiTipleri.SelectedItem.Text == BaglantiTipleri.OleDbConnection.ToString())
            {
                // The OLE DB branch is checked last here but builds the same sqloledb-prefixed
                // string as in GetDataTable.
                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection("Provider=sqloledb;" + baglantiStr);
                System.Data.OleDb.OleDbCommand sqlComm = new System.Data.OleDb.OleDbCommand();
                sqlComm.Connection = conn;
                conn.Open();
                sqlComm.CommandText = sorgu;
                result = sqlComm.ExecuteNonQuery();

                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }

                conn = null;
            }

            return result;
        }

        #region Databinding methods

        /// <summary>
        /// The id is the enum's underlying int and the name is its identifier. For example, a
        /// member with value 2 becomes the pair (2, its member name).
        /// </summary>
        private static IdAdCifti<int, string> ToUrunTipiItem(UrunTipleri x)
        {
            return new IdAdCifti<int, string>((int)x, x.ToString());
        }

        private static IdAdCifti<int, string> ToErpTipiItem(ErpTipleri x)
        {
            return new IdAdCifti<int, string>((int)x, x.ToString());
        }

        private static IdAdCifti<int, string> ToBaglantiTipiItem(BaglantiTipleri x)
        {
            return new IdAdCifti<int, string>((int)x, x.ToString());
        }

        /// <summary>
        /// Each matcher compares Ayar_Adi with a fixed key using C# string equality, which is
        /// ordinal and case-sensitive, so "baglanti_tipi" would not match. A null Ayar_Adi simply
        /// yields false.
        /// </summary>
        private static Boolean IsBaglantiTipiAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Baglanti_Tipi";
        }

        /// <summary>
        /// Matches the row that holds the ODBC DSN/driver text, which only the ODBC branches above
        /// prepend.
        /// </summary>
        private static Boolean IsDsnDriverAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Dsn_Driver";
        }

        private static Boolean IsSunucuAdresiAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Sunucu_Adresi";
        }

        private static Boolean IsPortNumarasiAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Port_Numarasi";
        }

        private static Boolean IsAgKitapligiAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Ag_Kitapligi";
        }

        private static Boolean IsVeritabaniKullaniciAdiAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Veritabani_Kullanici_Adi";
        }

        private static Boolean IsVeritabaniKullaniciSifreAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Veritabani_Kullanici_Sifre";
        }

        private static Boolean IsVeritabaniAdiAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Veritabani_Adi";
        }

        /// <summary>
        /// Matches the row whose value decides between the Windows and SQL Server authentication
        /// radio buttons passed to PrepareConnectionString.
        /// </summary>
        private static Boolean IsGuvenlikTuruAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Guvenlik_Turu";
        }

        private static Boolean IsSeciliVeritabaniAdiAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Veritabani_Adi";
        }

        /// <summary>
        /// The Erp_Kullanici_* keys are separate from the Veritabani_Kullanici_* keys matched
        /// above, so these two credential pairs are stored as different setting rows.
        /// </summary>
        private static Boolean IsErpKullaniciAdiAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Erp_Kullanici_Adi";
        }

        private static Boolean IsErpKullaniciSifreAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Erp_Kullanici_Sifre";
        }

        /// <summary>
        /// Matches the Firma_Kodu row. As with the other matchers, the key must match exactly.
        /// </summary>
        private static Boolean IsFirmaKoduAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            return x.Ayar_Adi == "Firma_Kodu";
        }

        #endregion
    }
}
