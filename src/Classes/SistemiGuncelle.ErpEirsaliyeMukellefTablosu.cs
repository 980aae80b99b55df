/*
 * Makes sure an external database, reached over ODBC, Firebird, OLE DB or SqlClient, has an
 * EIRSALIYE_KAYITLI_KULLANICILAR table with a unique index on Vkn_Tckn. When asked, it then makes
 * that table match the rows of a given DataTable. The method opens one connection chosen by a type
 * string and checks or creates the table and index inside a transaction, which it commits. If the
 * update flag is set, it reads the table back, works out inserts, date updates and deletes by
 * Vkn_Tckn, and runs them one statement per row. One dynamic connection, command and adapter are
 * shared by every step, and the SQL text is rebuilt in each provider's dialect before each
 * execution.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        private void ErpBaglantisiUzerindenEirsaliyeMukellefleriTablosunuGuncelle(Tools.Entities lanraVoEnt, DataTable mukellefler, bool tabloGuncellenecekMi, string erpTarihFormati, string dsnDriver, string baglantiTipi, string connectionString)
        {
            // The variables are dynamic so that one code path can drive whichever provider's
            // connection, adapter and command types were created below; member calls are resolved
            // at run time.
            string kmt = ""; dynamic baglanti = null; dynamic adaptor = null; dynamic islem = null; dynamic komut = null;
            // The type is compared as a string against the BaglantiTipleri names. A value that
            // matches no branch leaves baglanti null, so the BeginTransaction call below fails at
            // run time.
            if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
            {
                baglanti = new System.Data.Odbc.OdbcConnection(dsnDriver + ";" + connectionString);
                baglanti.Open();
                adaptor = new System.Data.Odbc.OdbcDataAdapter { SelectCommand = new System.Data.Odbc.OdbcCommand() };
            }
            else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
            {
                baglanti = new FirebirdSql.Data.FirebirdClient.FbConnection(connectionString);
                baglanti.Open();
                adaptor = new FirebirdSql.Data.FirebirdClient.FbDataAdapter { SelectCommand = new FirebirdSql.Data.FirebirdClient.FbCommand() };
            }
            else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString())
            {
                // The OLE DB branch prepends the sqloledb provider, so connectionString only has
                // to supply the server, database and credential parts.
                baglanti = new System.Data.OleDb.OleDbConnection("Provider=sqloledb;" + connectionString);
                baglanti.Open();
                adaptor = new System.Data.OleDb.OleDbDataAdapter { SelectCommand = new System.Data.OleDb.OleDbCommand() };
            }
            else if (baglantiTipi == BaglantiTipleri.SqlConnection.ToString())
            {
                baglanti = new System.Data.SqlClient.SqlConnection(connectionString);
                baglanti.Open();
                adaptor = new System.Data.SqlClient.SqlDataAdapter { SelectCommand = new System.Data.SqlClient.SqlCommand() };
            }
            // The existence checks and any CREATE statements run in this transaction, so the
            // schema work is committed as one unit before any data is touched.
            islem = baglanti.BeginTransaction();
            komut = baglanti.CreateCommand();
            komut.Transaction = islem;
            if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                kmt = "select tbl from systables where tbl = 'EIRSALIYE_KAYITLI_KULLANICILAR'";
            else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                kmt = "select rdb$relation_name from rdb$relations where rdb$relation_name = 'EIRSALIYE_KAYITLI_KULLANICILAR'";
            else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString() || baglantiTipi == BaglantiTipleri.SqlConnection.ToString())
                kmt = "select name from sys.tables where name = 'EIRSALIYE_KAYITLI_KULLANICILAR'";
            string sonuc = "";
            komut.CommandText = kmt;
            // ExecuteScalar returns null when the catalog query finds no row, and the string cast
            // turns that into a null string, so the IsNullOrEmpty test then means "table missing".
            sonuc = (string)komut.ExecuteScalar();
            if (string.IsNullOrEmpty(sonuc))
            {
                // Each dialect gets its own DDL. The ODBC path qualifies the table with the pub.
                // schema everywhere, and the Firebird path wraps the CREATE in an execute block.
                if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                    kmt = "create table pub.EIRSALIYE_KAYITLI_KULLANICILAR (Vkn_Tckn varchar(100) not null, Kayit_Tarihi timestamp not null)";
                else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                    kmt = "execute block as begin execute statement 'create table EIRSALIYE_KAYITLI_KULLANICILAR (Vkn_Tckn varchar(100) not null, Kayit_Tarihi timestamp not null);';end;";
                else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString() || baglantiTipi == BaglantiTipleri.SqlConnection.ToString())
                    kmt = "create table EIRSALIYE_KAYITLI_KULLANICILAR (Vkn_Tckn varchar(100) not null, Kayit_Tarihi datetime not null)";
                komut.CommandText = kmt;
                komut.ExecuteNonQuery();
            }
            // The unique index is checked separately from the table, so a table that already
            // exists without the index still gets it. After this, a duplicate Vkn_Tckn insert
            // fails in the database.
            if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                kmt = "select idxname from sysindexes where idxname = 'EIRSALIYE_AYNI_VKN_TCKN_ENGELLE' and tbl = 'EIRSALIYE_KAYITLI_KULLANICILAR'";
            else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                kmt = "select rdb$index_name from rdb$indices where rdb$index_name = 'EIRSALIYE_AYNI_VKN_TCKN_ENGELLE' and rdb$relation_name = 'EIRSALIYE_KAYITLI_KULLANICILAR'";
            else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString() || baglantiTipi == BaglantiTipleri.SqlConnection.ToString())
                kmt = "select name from sys.indexes where name = 'EIRSALIYE_AYNI_VKN_TCKN_ENGELLE' and object_id = (select object_id from sys.tables where name = 'EIRSALIYE_KAYITLI_KULLANICILAR')";
            komut.CommandText = kmt;
            sonuc = (string)komut.ExecuteScalar();
            if (string.IsNullOrEmpty(sonuc))
            {
                if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                    kmt = "create unique index EIRSALIYE_AYNI_VKN_TCKN_ENGELLE on pub.EIRSALIYE_KAYITLI_KULLANICILAR (Vkn_Tckn asc)";
                else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                    kmt = "execute block as begin execute statement 'create unique index EIRSALIYE_AYNI_VKN_TCKN_ENGELLE on EIRSALIYE_KAYITLI_KULLANICILAR (Vkn_Tckn)';end;";
                else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString() || baglantiTipi == BaglantiTipleri.SqlConnection.ToString())
                    kmt = "create unique nonclustered index EIRSALIYE_AYNI_VKN_TCKN_ENGELLE on EIRSALIYE_KAYITLI_KULLANICILAR (Vkn_Tckn asc)";
                komut.CommandText = kmt;
                komut.ExecuteNonQuery();
            }
            // The transaction is committed and detached from the command, so every later insert,
            // update and delete runs on its own with no enclosing transaction.
            islem.Commit();
            islem.Dispose();
            komut.Transaction = null;
            DataTable erpKayitlari;
            // When the flag is false the method only ensures the schema and then closes the
            // connection.
            if (tabloGuncellenecekMi)
            {
                erpKayitlari = new DataTable();
                adaptor.SelectCommand.Connection = baglanti;
                // The quoted aliases make the returned DataTable columns exactly Vkn_Tckn and
                // Kayit_Tarihi, which the joins below index by name, whatever case the database
                // reports.
                adaptor.SelectCommand.CommandText = "select Vkn_Tckn as \"Vkn_Tckn\", Kayit_Tarihi as \"Kayit_Tarihi\" from " + (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString() ? "pub." : "") + "EIRSALIYE_KAYITLI_KULLANICILAR";
                // The timeout is 18000 seconds, which is five hours, for reading the whole table.
                adaptor.SelectCommand.CommandTimeout = 18000;
                adaptor.Fill(erpKayitlari);
                // Join matches on the boxed Vkn_Tckn values through object.Equals, so keys match
                // only when both values have the same type and value. The result is the input rows
                // whose key already exists in the table.
                List<DataRow> ortakKayitlar = mukellefler.AsEnumerable().Join(erpKayitlari.AsEnumerable(), R1 => R1["Vkn_Tckn"], R2 => R2["Vkn_Tckn"], (R1, R2) => R1).ToList();
                // Except compares DataRow instances by reference. It removes exactly the row
                // objects collected above and leaves the new keys to insert.
                List<DataRow> eklenecekler = mukellefler.AsEnumerable().Except(ortakKayitlar).ToList();
                // These are keys present on both sides whose Kayit_Tarihi differs. Only the input
                // row is kept, because its date is the one written to the table.
                List<DataRow> guncellenecekler = mukellefler.AsEnumerable().Join(erpKayitlari.AsEnumerable(), R1 => R1["Vkn_Tckn"], R2 => R2["Vkn_Tckn"], (R1, R2) => new
                {
                    R1,
                    R2
                }).Where(eslesme => ((DateTime)eslesme.R1["Kayit_Tarihi"]) != ((DateTime)eslesme.R2["Kayit_Tarihi"])).Select(eslesme => eslesme.R1).ToList();
                // This mirror join runs from the database side, so silinecekler holds table rows
                // whose key no longer appears in the input.
                List<DataRow> erpOrtakKayitlar = erpKayitlari.AsEnumerable().Join(mukellefler.AsEnumerable(), R1 => R1["Vkn_Tckn"], R2 => R2["Vkn_Tckn"], (R1, R2) => R1).ToList();
                List<DataRow> silinecekler = erpKayitlari.AsEnumerable().Except(erpOrtakKayitlar).ToList();
                dynamic tarihParametresi = null;
                // Only Firebird sends the date as a parameter. A single parameter object is added
                // once and its Value is reassigned for each row.
                if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                {
                    tarihParametresi = new FirebirdSql.Data.FirebirdClient.FbParameter();
                    tarihParametresi.ParameterName = "@KayitTarihi";
                    tarihParametresi.DbType = DbType.DateTime;
                    komut.Parameters.Add(tarihParametresi);
                }
                DataRow satir;
                foreach (DataRow kayit in eklenecekler)
                {
                    satir = kayit;
                    try
                    {
                        // Single quotes are doubled so that a quote inside the key stays within
                        // the SQL string literal it is concatenated into.
                        string vkn = Convert.ToString(satir["Vkn_Tckn"]).Replace("'", "''");
                        if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                            kmt = "insert into pub.EIRSALIYE_KAYITLI_KULLANICILAR values ('" + vkn + "', TO_TIMESTAMP('" + ((DateTime)satir["Kayit_Tarihi"]).ToString("dd.MM.yyyy HH:mm:ss") + "', 'dd.MM.yyyy hh24:mi:ss'))";
                        else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                            kmt = "insert into EIRSALIYE_KAYITLI_KULLANICILAR values ('" + vkn + "', ?)";
                        else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString() || baglantiTipi == BaglantiTipleri.SqlConnection.ToString())
                        {
                            // The datetime is built from parts so that no date-string format is
                            // involved. dateadd(year, 'Y' - 1900, 0) starts from the zero
                            // datetime, whose year is 1900, and the text-minus-number expressions
                            // convert implicitly to int. For Year 2024, Month 3 and Day 5, the
                            // expression adds 124 years, 2 months and 4 days, then the hour,
                            // minute and second.
                            DateTime tarih = (DateTime)(satir["Kayit_Tarihi"]);
                            string tarihIfadesi = "";
                            tarihIfadesi += "dateadd(second, " + tarih.Second + ",";
                            tarihIfadesi += "dateadd(minute, " + tarih.Minute + ",";
                            tarihIfadesi += "dateadd(hour, " + tarih.Hour + ",";
                            tarihIfadesi += "dateadd(day, '" + tarih.Day.ToString().PadLeft(2, '0') + "' - 1,";
                            tarihIfadesi += "dateadd(month, '" + tarih.Month.ToString().PadLeft(2, '0') + "' - 1,";
                            tarihIfadesi += "dateadd(Year, '" + tarih.Year + "' - 1900, 0))))))";
                            kmt = "insert into EIRSALIYE_KAYITLI_KULLANICILAR values ('" + vkn + "', " + tarihIfadesi + ")";
                        }
                        // For Firebird the placeholder receives the date as text formatted with
                        // erpTarihFormati.
                        if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                            tarihParametresi.Value = ((DateTime)satir["Kayit_Tarihi"]).ToString(erpTarihFormati);
                        komut.CommandText = kmt;
                        // An exception from any single row, such as a unique-index violation on a
                        // duplicate key, is caught, so the loop moves on to the next row.
                        komut.ExecuteNonQuery();
                    }
                    catch { }
                }
                foreach (DataRow kayit in guncellenecekler)
                {
                    satir = kayit;
                    try
                    {
                        string vkn = Convert.ToString(satir["Vkn_Tckn"]).Replace("'", "''");
                        if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                            kmt = "update pub.EIRSALIYE_KAYITLI_KULLANICILAR set Kayit_Tarihi = TO_TIMESTAMP('" + ((DateTime)satir["Kayit_Tarihi"]).ToString("dd.MM.yyyy HH:mm:ss") + "', 'dd.MM.yyyy hh24:mi:ss') where Vkn_Tckn = '" + vkn + "'";
                        else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                            kmt = "update EIRSALIYE_KAYITLI_KULLANICILAR set Kayit_Tarihi = ? where Vkn_Tckn = '" + vkn + "'";
                        else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString() || baglantiTipi == BaglantiTipleri.SqlConnection.ToString())
                        {
                            DateTime tarih = (DateTime)(satir["Kayit_Tarihi"]);
                            string tarihIfadesi = "";
                            tarihIfadesi += "dateadd(second, " + tarih.Second + ",";
                            tarihIfadesi += "dateadd(minute, " + tarih.Minute + ",";
                            tarihIfadesi += "dateadd(hour, " + tarih.Hour + ",";
                            tarihIfadesi += "dateadd(day, '" + tarih.Day.ToString().PadLeft(2, '0') + "' - 1,";
                            tarihIfadesi += "dateadd(month, '" + tarih.Month.ToString().PadLeft(2, '0') + "' - 1,";
                            tarihIfadesi += "dateadd(Year, '" + tarih.Year + "' - 1900, 0))))))";
                            kmt = "update EIRSALIYE_KAYITLI_KULLANICILAR set Kayit_Tarihi = " + tarihIfadesi + " where Vkn_Tckn = '" + vkn + "'";
                        }
                        if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                            tarihParametresi.Value = ((DateTime)satir["Kayit_Tarihi"]).ToString(erpTarihFormati);
                        komut.CommandText = kmt;
                        komut.ExecuteNonQuery();
                    }
                    catch { }
                }
                // The Firebird date parameter is removed here so it is not attached to the delete
                // statements, which have no placeholder.
                komut.Parameters.Clear();
                foreach (DataRow kayit in silinecekler)
                {
                    satir = kayit;
                    try
                    {
                        string vkn = Convert.ToString(satir["Vkn_Tckn"]).Replace("'", "''");
                        // Rows are deleted one at a time by key. The ODBC path again needs the
                        // pub. prefix.
                        kmt = "delete from " + (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString() ? "pub." : "") + "EIRSALIYE_KAYITLI_KULLANICILAR where Vkn_Tckn = '" + vkn + "'";
                        komut.CommandText = kmt;
                        komut.ExecuteNonQuery();
                    }
                    catch { }
                }
            }
            // The connection is closed only if it is still open.
            if (baglanti != null && baglanti.State != ConnectionState.Closed)
                baglanti.Close();
            baglanti = null;
        }
    }
}
