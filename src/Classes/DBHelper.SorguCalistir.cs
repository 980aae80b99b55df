/*
 * Runs the SQL text in sorgu against one of four providers (ODBC, Firebird, OLE DB or SQL Server),
 * chosen by matching baglantiTipi to a BaglantiTipleri name. Every call opens a fresh connection
 * and closes it before returning. Callers set baglantiTipi, connectionString and sorgu first, then
 * call DataTableGetir for a filled table, ErpExecuteNonQuery for an affected-row count inside a
 * committed transaction, or ErpExecuteScalar for one value. For ODBC the driver part of the
 * connection string comes from Ayarlar, picked by the product type derived from belgeListesiTipi.
 * DataTableGetir rethrows failures, while the two Erp methods log them and return -1.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using selveLin.Tools;
using System.Xml.Serialization;
using System.Data.Odbc;
using System.Xml.Xsl;
using System.Security.Cryptography;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using Ionic.Zip;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Schema;
using System.Data.OleDb;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.Diagnostics.Eventing.Reader;
using NReco.PdfGenerator;

namespace selveLin.Classes
{
    public partial class DBHelper
    {
        public selveLin.Tools.Entities lanraVoEnt = null;
        public selveLin.Tools.eF_Gonderilen_Faturalar eFatura = null;
        public selveLin.Tools.eF_Gonderilen_Faturalar eArsiv = null;
        public selveLin.Tools.eF_Gonderilen_Faturalar eMM = null;
        public selveLin.Tools.eF_Gonderilen_Faturalar eSMM = null;
        public selveLin.Tools.eF_Gonderilen_Irsaliyeler eIrsaliye = null;

        public DateTime veritabaniTarihi = DateTime.MinValue;
        public bool kayitSayisiniGetir = false;

        /// <summary>
        /// Compared against BaglantiTipleri enum names via ToString, so it must match a name
        /// exactly, such as "SqlConnection". Any other value, including the empty default, matches
        /// no branch: DataTableGetir then returns an empty table, and both Erp methods return -1
        /// without touching a database.
        /// </summary>
        public string baglantiTipi = "";
        /// <summary>
        /// Not always used verbatim. ODBC calls prefix it with the selected driver string and a
        /// semicolon, and OLE DB calls prefix it with "Provider=sqloledb;", so it should hold only
        /// the remaining keywords for those two types.
        /// </summary>
        public string connectionString = "";
        /// <summary>
        /// Executed as plain text with no parameters. It must not be null, because both Erp methods
        /// read its Length before entering their try blocks. An empty string makes those methods
        /// return -1 at once, but DataTableGetir has no such check.
        /// </summary>
        public string sorgu = "";

        /// <summary>
        /// Fills and returns a new DataTable from sorgu on the provider named by baglantiTipi. The
        /// connection is always closed in the finally block, and any failure is rethrown
        /// afterwards, so callers never get a partial table silently.
        /// </summary>
        public DataTable DataTableGetir()
        {
            object baglanti = null;
            Exception exc = null;
            DataTable dt = new DataTable();

            try
            {
                if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                {
                    // Chooses the ODBC driver text by product type: eFatura gives
                    // EfaturaDsnDriver, eArsiv gives EarsivDsnDriver, and eDefter overrides both
                    // with EdefterDsnDriver. A null or any other type leaves it empty.
                    UrunTipleri? urunTipi = DosyaIslemleri.UrunTipiniGetir(belgeListesiTipi);
                    string drvConnStr = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaDsnDriver : (urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivDsnDriver : "");
                    drvConnStr = urunTipi == UrunTipleri.eDefter ? Ayarlar.EdefterDsnDriver : drvConnStr;

                    // With an empty driver string this yields ";" followed by connectionString;
                    // for example "DSN=x" becomes ";DSN=x".
                    baglanti = new OdbcConnection(drvConnStr + ";" + connectionString);
                    ((OdbcConnection)baglanti).Open();

                    OdbcDataAdapter ad = new OdbcDataAdapter(sorgu, (OdbcConnection)baglanti);
                    // ADO.NET CommandTimeout is in seconds, so 18000 allows a query to run up to
                    // five hours before the provider aborts it. The same value is used in every
                    // branch.
                    ad.SelectCommand.CommandTimeout = 18000;
                    ad.Fill(dt);
                }
                else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                {
                    baglanti = new FbConnection(connectionString);
                    ((FbConnection)baglanti).Open();

                    FbDataAdapter ad = new FbDataAdapter(sorgu, (FbConnection)baglanti);
                    ad.SelectCommand.CommandTimeout = 18000;
                    ad.Fill(dt);
                }
                else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString())
                {
                    // Hard-codes the sqloledb provider, so this branch only reaches SQL Server
                    // through OLE DB.
                    baglanti = new OleDbConnection("Provider=sqloledb;" + connectionString);
                    ((OleDbConnection)baglanti).Open();

                    OleDbDataAdapter ad = new OleDbDataAdapter(sorgu, (OleDbConnection)baglanti);
                    ad.SelectCommand.CommandTimeout = 18000;
                    ad.Fill(dt);
                }
                else if (baglantiTipi == BaglantiTipleri.SqlConnection.ToString())
                {
                    baglanti = new SqlConnection(connectionString);
                    ((SqlConnection)baglanti).Open();

                    SqlDataAdapter ad = new SqlDataAdapter(sorgu, (SqlConnection)baglanti);
                    ad.SelectCommand.CommandTimeout = 18000;
                    ad.Fill(dt);
                }
            }
            catch (Exception exc1)
            {
                // The exception is held rather than thrown here so the finally block can close the
                // connection first.
                exc = exc1;
            }
            finally
            {
                // All four connection classes derive from DbConnection, so one cast covers every
                // branch. The null check covers a failure before any connection was created or an
                // unmatched baglantiTipi.
                if (baglanti != null && (baglanti as DbConnection).State != ConnectionState.Closed)
                    (baglanti as DbConnection).Close();

                baglanti = null;
            }

            if (exc != null)
            {
                // Rethrown only after cleanup, so the caller receives the provider's original
                // exception object.
                throw exc;
            }

            return dt;
        }

        /// <summary>
        /// Runs sorgu as a non-query inside a transaction and returns the affected-row count. It
        /// returns -1 when sorgu is empty, baglantiTipi matches nothing, or any step fails. Errors
        /// are logged, never thrown; hatayiGoster is passed straight to Logger.WriteLineError.
        /// </summary>
        public int ErpExecuteNonQuery(bool hatayiGoster = false)
        {
            int result = -1;
            OdbcTransaction odbcTrx = null;
            FbTransaction firebirdTrx = null;
            OleDbTransaction oledbTrx = null;
            SqlTransaction adoTrx = null;
            DbConnection baglanti = null;

            // An empty query skips all work, leaving result at -1.
            if (sorgu.Length > 0)
            {
                try
                {
                    if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                    {
                        UrunTipleri? urunTipi = DosyaIslemleri.UrunTipiniGetir(belgeListesiTipi);
                        string drvConnStr = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaDsnDriver : (urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivDsnDriver : "");
                        drvConnStr = urunTipi == UrunTipleri.eDefter ? Ayarlar.EdefterDsnDriver : drvConnStr;

                        OdbcConnection cnn = new OdbcConnection(drvConnStr + ";" + connectionString);
                        baglanti = cnn;
                        cnn.Open();
                        // Each provider branch wraps its single command in its own transaction, so
                        // the statement either commits as a whole or is rolled back in the catch
                        // block below.
                        odbcTrx = cnn.BeginTransaction();

                        OdbcCommand cmd = cnn.CreateCommand();
                        cmd.CommandText = sorgu;
                        cmd.Transaction = odbcTrx;
                        // For SqlClient, statements other than INSERT, UPDATE or DELETE also
                        // report -1, so -1 alone does not prove a failure.
                        result = cmd.ExecuteNonQuery();

                        // Commit must come before the connection is closed; closing first would
                        // leave the work uncommitted.
                        odbcTrx.Commit();
                        odbcTrx.Dispose();

                        if (cnn != null && cnn.State != ConnectionState.Closed)
                            cnn.Close();

                        cnn = null;
                    }
                    else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                    {
                        FbConnection cnn = new FbConnection(connectionString);
                        baglanti = cnn;
                        cnn.Open();
                        firebirdTrx = cnn.BeginTransaction();

                        FbCommand cmd = cnn.CreateCommand();
                        cmd.CommandText = sorgu;
                        cmd.Transaction = firebirdTrx;
                        result = cmd.ExecuteNonQuery();

                        firebirdTrx.Commit();
                        firebirdTrx.Dispose();

                        if (cnn != null && cnn.State != ConnectionState.Closed)
                            cnn.Close();

                        cnn = null;
                    }
                    else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString())
                    {
                        OleDbConnection cnn = new OleDbConnection("Provider=sqloledb;" + connectionString);
                        baglanti = cnn;
                        cnn.Open();
                        oledbTrx = cnn.BeginTransaction();

                        OleDbCommand cmd = cnn.CreateCommand();
                        cmd.CommandText = sorgu;
                        cmd.Transaction = oledbTrx;
                        result = cmd.ExecuteNonQuery();

                        oledbTrx.Commit();
                        oledbTrx.Dispose();

                        if (cnn != null && cnn.State != ConnectionState.Closed)
                            cnn.Close();

                        cnn = null;
                    }
                    else if (baglantiTipi == BaglantiTipleri.SqlConnection.ToString())
                    {
                        SqlConnection cnn = new SqlConnection(connectionString);
                        baglanti = cnn;
                        cnn.Open();
                        adoTrx = cnn.BeginTransaction();

                        SqlCommand cmd = cnn.CreateCommand();
                        cmd.CommandText = sorgu;
                        cmd.Transaction = adoTrx;
                        result = cmd.ExecuteNonQuery();

                        adoTrx.Commit();
                        adoTrx.Dispose();

                        if (cnn != null && cnn.State != ConnectionState.Closed)
                            cnn.Close();

                        cnn = null;
                    }
                }
                catch (Exception exc)
                {
                    // At most one of the four transaction variables is set, because only one
                    // branch runs, so only that provider's transaction is rolled back.
                    if (oledbTrx != null)
                    {
                        oledbTrx.Rollback();
                        oledbTrx.Dispose();
                    }

                    if (adoTrx != null)
                    {
                        adoTrx.Rollback();
                        adoTrx.Dispose();
                    }

                    if (firebirdTrx != null)
                    {
                        firebirdTrx.Rollback();
                        firebirdTrx.Dispose();
                    }

                    if (odbcTrx != null)
                    {
                        odbcTrx.Rollback();
                        odbcTrx.Dispose();
                    }

                    if (baglanti != null && baglanti.State != ConnectionState.Closed)
                        baglanti.Close();

                    // Overwrites any count already obtained, so a failure after ExecuteNonQuery
                    // still reports -1.
                    result = -1;

                    // The message text is fixed; the exception object carries the provider
                    // details.
                    Logger.WriteLineError(hatayiGoster, "ErpExecuteNonQuery methodu hata aldı!", exc, false);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs sorgu with ExecuteScalar and returns the first column of the first row, without a
        /// transaction. On an empty query, an unmatched baglantiTipi or a failure, it returns the
        /// boxed integer -1 and logs the error instead of throwing.
        /// </summary>
        public object ErpExecuteScalar()
        {
            // Boxed int, so callers comparing the result must unbox or use Equals; a plain
            // reference comparison with -1 will not match.
            object result = -1;
            DbConnection baglanti = null;

            if (sorgu.Length > 0)
            {
                try
                {
                    if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                    {
                        UrunTipleri? urunTipi = DosyaIslemleri.UrunTipiniGetir(belgeListesiTipi);
                        string drvConnStr = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaDsnDriver : (urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivDsnDriver : "");
                        drvConnStr = urunTipi == UrunTipleri.eDefter ? Ayarlar.EdefterDsnDriver : drvConnStr;

                        OdbcConnection cnn = new OdbcConnection(drvConnStr + ";" + connectionString);
                        baglanti = cnn;
                        cnn.Open();
                        OdbcCommand cmd = cnn.CreateCommand();
                        cmd.CommandText = sorgu;

                        // Returns null when the query yields no rows and DBNull.Value when the
                        // first cell is NULL. Either one replaces the initial -1.
                        result = cmd.ExecuteScalar();

                        if (cnn != null && cnn.State != ConnectionState.Closed)
                            cnn.Close();

                        cnn = null;
                    }
                    else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                    {
                        FbConnection cnn = new FbConnection(connectionString);
                        baglanti = cnn;
                        cnn.Open();
                        FbCommand cmd = cnn.CreateCommand();
                        cmd.CommandText = sorgu;

                        result = cmd.ExecuteScalar();

                        if (cnn != null && cnn.State != ConnectionState.Closed)
                            cnn.Close();

                        cnn = null;
                    }
                    else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString())
                    {
                        OleDbConnection cnn = new OleDbConnection("Provider=sqloledb;" + connectionString);
                        baglanti = cnn;
                        cnn.Open();
                        OleDbCommand cmd = cnn.CreateCommand();
                        cmd.CommandText = sorgu;

                        result = cmd.ExecuteScalar();

                        if (cnn != null && cnn.State != ConnectionState.Closed)
                            cnn.Close();

                        cnn = null;
                    }
                    else if (baglantiTipi == BaglantiTipleri.SqlConnection.ToString())
                    {
                        SqlConnection cnn = new SqlConnection(connectionString);
                        baglanti = cnn;
                        cnn.Open();
                        SqlCommand cmd = cnn.CreateCommand();
                        cmd.CommandText = sorgu;

                        result = cmd.ExecuteScalar();

                        if (cnn != null && cnn.State != ConnectionState.Closed)
                            cnn.Close();

                        cnn = null;
                    }
                }
                catch (Exception exc)
                {
                    // Closes the connection left open by the failing branch, matching the cleanup
                    // in the other two methods.
                    if (baglanti != null && baglanti.State != ConnectionState.Closed)
                        baglanti.Close();

                    // Always logs with false as the first argument, unlike ErpExecuteNonQuery,
                    // which lets the caller choose. The result keeps whatever was assigned before
                    // the failure, normally the initial -1.
                    Logger.WriteLineError(false, "ErpExecuteScalar methodu hata aldı!", exc, false);
                }
            }

            return result;
        }
    }
}
