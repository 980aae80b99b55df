	/*
	 * Brings a table of registered e-invoice taxpayers in an external ERP database into line with
	 * an incoming DataTable. The single method opens one of four connection kinds, chosen by a
	 * string. In one transaction it creates the EFATURA_KAYITLI_KULLANICILAR table and its unique
	 * index on Vkn_Tckn when the catalog shows they are missing, then commits. When asked to, it
	 * then reads the stored rows and matches them to the incoming rows by Vkn_Tckn. It inserts new
	 * rows, updates changed registration dates and deletes stored rows no longer present, running
	 * each statement by itself. The SQL text differs per connection kind and, for ODBC, per ERP
	 * version.
	 */
	using selveLin.Tools;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	
	namespace selveLin.Classes {
		public partial class SistemiGuncelle {
			/// <summary>
			/// The mukellefler rows must have a Vkn_Tckn column and a Kayit_Tarihi column holding
			/// DateTime values, because both are read and cast below. The erpTarihFormati value is
			/// used only for Firebird, dsnDriver only for ODBC, and tabloGuncellenecekMi decides
			/// whether anything beyond creating the table and index happens.
			/// </summary>
			private void ErpBaglantisiUzerindenEfaturaMukellefleriTablosunuGuncelle(Entities lanraVoEnt, DataTable mukellefler, bool tabloGuncellenecekMi, string erpTarihFormati, string erpVersiyon, string dsnDriver, string baglantiTipi, string connectionString) {
				string      sql         = "";
				// These are typed dynamic so that the same calls below work on whichever
				// provider's connection, adapter and command object the branches create.
				dynamic     baglanti    = null;
				dynamic     dataAdapter = null;
				dynamic     komut       = null;
				dynamic     transaction = null;
	
				if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString()) {
					// The ODBC connection string is the driver or DSN part, a semicolon, then the
					// rest of the given string.
					baglanti     = new System.Data.Odbc.OdbcConnection(dsnDriver + ";" + connectionString);
					baglanti.Open();
					dataAdapter  = new System.Data.Odbc.OdbcDataAdapter { SelectCommand = new System.Data.Odbc.OdbcCommand() };
				}
				else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString()) {
					baglanti     = new FirebirdSql.Data.FirebirdClient.FbConnection(connectionString);
					baglanti.Open();
					dataAdapter  = new FirebirdSql.Data.FirebirdClient.FbDataAdapter { SelectCommand = new FirebirdSql.Data.FirebirdClient.FbCommand() };
				}
				else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString()) {
					// The sqloledb provider targets SQL Server, so OleDb shares the SQL Server
					// catalog queries and DDL below.
					baglanti     = new System.Data.OleDb.OleDbConnection("Provider=sqloledb;" + connectionString);
					baglanti.Open();
					dataAdapter  = new System.Data.OleDb.OleDbDataAdapter { SelectCommand = new System.Data.OleDb.OleDbCommand() };
				}
				else if (baglantiTipi == BaglantiTipleri.SqlConnection.ToString()) {
					baglanti     = new System.Data.SqlClient.SqlConnection(connectionString);
					baglanti.Open();
					dataAdapter  = new System.Data.SqlClient.SqlDataAdapter { SelectCommand = new System.Data.SqlClient.SqlCommand() };
				}
	
				// Only the table and index creation runs inside this transaction; it is committed
				// before any row is synchronised.
				transaction      = baglanti.BeginTransaction();
	
				// This one command object is reused for every statement in the method, including
				// the later inserts, updates and deletes.
				komut            = baglanti.CreateCommand();
				komut.Transaction = transaction;
	
				if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString()) {
					if (erpVersiyon == ErpVersions.UyumsoftGenel.ToString()) {
						// Each catalog query returns the table name when the table exists and no
						// row otherwise.
						sql   = "select tbl from systables where tbl = 'EFATURA_KAYITLI_KULLANICILAR'";
					}
					else if (erpVersiyon == ErpVersions.UyumsoftWeb.ToString()) {
						sql   = "select table_name from information_schema.tables where table_name = 'efatura_kayitli_kullanicilar'";
					}
				}
				else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString()) {
					sql          = "select rdb$relation_name from rdb$relations where rdb$relation_name = 'EFATURA_KAYITLI_KULLANICILAR'";
				}
				else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString() || baglantiTipi == BaglantiTipleri.SqlConnection.ToString()) {
					sql   = "select name from sys.tables where name = 'EFATURA_KAYITLI_KULLANICILAR'";
				}
	
				// The schema prefix is put only into ODBC statements and is empty for ERP versions
				// other than the two named.
				string         numaratorOnEki      = erpVersiyon == ErpVersions.UyumsoftGenel.ToString() ? "pub." : erpVersiyon == ErpVersions.UyumsoftWeb.ToString() ? "uyumsoft." : "";
	
				string         efaturaKayitliKullanicilarVarMi = "";
				komut.CommandText   = sql;
				// ExecuteScalar gives null when no row matches, and casting null to string is
				// allowed, so a null or empty result means the table is missing.
				efaturaKayitliKullanicilarVarMi = (string)komut.ExecuteScalar();
	
				if (string.IsNullOrEmpty(efaturaKayitliKullanicilarVarMi)) {
					if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString()) {
						sql              = "create table " + numaratorOnEki + "EFATURA_KAYITLI_KULLANICILAR (Vkn_Tckn varchar(100) not null, Kayit_Tarihi timestamp not null)";
					}
					else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString()) {
						// The Firebird DDL is wrapped in an execute block with execute statement,
						// so the create runs as a dynamic statement.
						sql              = "execute block as begin execute statement 'create table EFATURA_KAYITLI_KULLANICILAR (Vkn_Tckn varchar(100) not null, Kayit_Tarihi timestamp not null);';end;";
					}
					else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString() || baglantiTipi == BaglantiTipleri.SqlConnection.ToString()) {
						sql              = "create table EFATURA_KAYITLI_KULLANICILAR (Vkn_Tckn varchar(100) not null, Kayit_Tarihi datetime not null)";
					}
					komut.CommandText   = sql;
					komut.ExecuteNonQuery();
				}
	
				if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString()) {
					if (erpVersiyon == ErpVersions.UyumsoftGenel.ToString()) {
						sql   = "select idxname from sysindexes where idxname = 'AYNI_VKN_TCKN_ENGELLE' and tbl = 'EFATURA_KAYITLI_KULLANICILAR'";
					}
					else if (erpVersiyon == ErpVersions.UyumsoftWeb.ToString()) {
						sql   = "select indexname from pg_indexes where indexname = 'ayni_vkn_tckn_engelle' and tablename = 'efatura_kayitli_kullanicilar'";
					}
				}
				else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString()) {
					sql          = "select rdb$index_name from rdb$indices where rdb$index_name = 'AYNI_VKN_TCKN_ENGELLE' and rdb$relation_name = 'EFATURA_KAYITLI_KULLANICILAR'";
				}
				else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString() || baglantiTipi == BaglantiTipleri.SqlConnection.ToString()) {
					// The subquery limits the index lookup to this table, so an index of the same
					// name on another table does not count.
					sql   = "select name from sys.indexes where name = 'AYNI_VKN_TCKN_ENGELLE' and object_id = (select object_id from sys.tables where name = 'EFATURA_KAYITLI_KULLANICILAR')";
				}
	
				string         efaturaKayitliKullanicilarTablosuIndexiVarMi = "";
				komut.CommandText      = sql;
				efaturaKayitliKullanicilarTablosuIndexiVarMi = (string)komut.ExecuteScalar();
	
				if (string.IsNullOrEmpty(efaturaKayitliKullanicilarTablosuIndexiVarMi)) {
					if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString()) {
						// Because the index is unique, an insert for a Vkn_Tckn that is already
						// stored fails, and the per-row catch below skips it.
						sql                   = "create unique index AYNI_VKN_TCKN_ENGELLE on " + numaratorOnEki + "EFATURA_KAYITLI_KULLANICILAR (Vkn_Tckn asc)";
					}
					else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString()) {
						sql                   = "execute block as begin execute statement 'create unique index AYNI_VKN_TCKN_ENGELLE on EFATURA_KAYITLI_KULLANICILAR (Vkn_Tckn)';end;";
					}
					else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString() || baglantiTipi == BaglantiTipleri.SqlConnection.ToString()) {
						sql                   = "create unique nonclustered index AYNI_VKN_TCKN_ENGELLE on EFATURA_KAYITLI_KULLANICILAR (Vkn_Tckn asc)";
					}
					komut.CommandText        = sql;
					komut.ExecuteNonQuery();
				}
	
				transaction.Commit();
				transaction.Dispose();
	
				// The transaction is finished, so it is detached here and the later statements
				// each run on their own outside it.
				komut.Transaction      = null;
	
				if (tabloGuncellenecekMi) {
					DataTable      firmaninKullaniciIseDataTable = new DataTable();
					dataAdapter.SelectCommand.Connection         = baglanti;
					// The double-quoted aliases return the columns under exactly the names the
					// joins read, whatever case the engine uses for unquoted names. The schema
					// prefix is added only for ODBC.
					dataAdapter.SelectCommand.CommandText        = "select Vkn_Tckn as \"Vkn_Tckn\", Kayit_Tarihi as \"Kayit_Tarihi\" from " + (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString() ? numaratorOnEki : "") + "EFATURA_KAYITLI_KULLANICILAR";
					// 18000 seconds is five hours.
					dataAdapter.SelectCommand.CommandTimeout     = 18000;
					dataAdapter.Fill(firmaninKullaniciIseDataTable);
	
					// The join keys are the boxed column values compared with Equals, so a key
					// matches only when the value and its type are the same on both sides.
					var            ortakKullanicilar     = mukellefler.AsEnumerable().Join(firmaninKullaniciIseDataTable.AsEnumerable(), R1 => R1["Vkn_Tckn"], R2 => R2["Vkn_Tckn"], (R1, R2) => R1).ToList(); // ortaklar bulunduktan sonra farkli guncellenmis olanlari tekrar guncelliyor
					// DataRow is compared by reference here, so this leaves the incoming rows that
					// have no stored counterpart, with duplicates removed; these are the rows to
					// insert.
					List<DataRow>  saadetBilgileriniYenilenenKullanicilar = mukellefler.AsEnumerable().Except(ortakKullanicilar).ToList();
					// For example, incoming VKN 123 dated 2024-03-05 14:07:09 against stored 123
					// dated 2024-03-01 09:00:00 lands here, and the incoming row is kept for the
					// update.
					List<DataRow>  kayitTarihiDegisen                     = mukellefler.AsEnumerable().Join(firmaninKullaniciIseDataTable.AsEnumerable(), R1 => R1["Vkn_Tckn"], R2 => R2["Vkn_Tckn"], (R1, R2) => new { R1, R2 }).Where(a => (DateTime) a.R1["Kayit_Tarihi"] != (DateTime) a.R2["Kayit_Tarihi"]).Select(a => a.R1).ToList();
					// This holds the stored rows whose Vkn_Tckn still appears in the incoming
					// table.
					List<DataRow>  silinenKullanicilar                    = firmaninKullaniciIseDataTable.AsEnumerable().Join(mukellefler.AsEnumerable(), R1 => R1["Vkn_Tckn"], R2 => R2["Vkn_Tckn"], (R1, R2) => R1).ToList();
					// This leaves the stored rows missing from the incoming table; they are the
					// ones deleted below.
					List<DataRow>  ozetlestirilmisMukellefler             = firmaninKullaniciIseDataTable.AsEnumerable().Except(silinenKullanicilar).ToList();
	
					FirebirdSql.Data.FirebirdClient.FbParameter     firebirdKayitTarihParameter   = null;
	
					// For Firebird a single DateTime parameter is attached once and feeds the ?
					// placeholder of both the insert and the update statements; its value is reset
					// for each row.
					if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString()) {
						firebirdKayitTarihParameter                                                      = new FirebirdSql.Data.FirebirdClient.FbParameter();
						firebirdKayitTarihParameter.ParameterName                                        = "@KayitTarihi";
						firebirdKayitTarihParameter.DbType                                               = DbType.DateTime;
						komut.Parameters.Add(firebirdKayitTarihParameter);
					}
	
					foreach (DataRow yeniMukellef in saadetBilgileriniYenilenenKullanicilar) {
						try {
							if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString()) {
								// The C# format writes a 24-hour hour, which the hh24 pattern in
								// TO_TIMESTAMP must accept. For example 5 March 2024 14:07:09
								// becomes '05.03.2024 14:07:09'.
								sql  = "insert into " + numaratorOnEki + "EFATURA_KAYITLI_KULLANICILAR values ('" + yeniMukellef["Vkn_Tckn"].ToString().Replace("'", "''") + "', TO_TIMESTAMP('" + ((DateTime) yeniMukellef["Kayit_Tarihi"]).ToString("dd.MM.yyyy HH:mm:ss") + "', 'dd.MM.yyyy hh24:mi:ss'))";
							}
							else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString()) {
								sql  = "insert into EFATURA_KAYITLI_KULLANICILAR values ('" + yeniMukellef["Vkn_Tckn"].ToString().Replace("'", "''") + "', ?)";
							}
							else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString() || baglantiTipi == BaglantiTipleri.SqlConnection.ToString()) {
								// The date is built with nested dateadd calls starting from 0, the
								// datetime base of 1900-01-01, so no date string is parsed and the
								// server's language and date format have no effect. For 2024-03-05
								// 14:07:09: Year 2024-1900 gives 2024-01-01, month '03'-1=2 gives
								// 2024-03-01, day '05'-1=4 gives 2024-03-05, then 14 hours, 7
								// minutes and 9 seconds are added.
								DateTime      guncellenekSaat   = (DateTime) yeniMukellef["Kayit_Tarihi"];
								string        guncellenecekSure = "";
								guncellenecekSure   = guncellenecekSure + "dateadd(second, " + guncellenekSaat.Second + ",";
								guncellenecekSure   = guncellenecekSure + "dateadd(minute, " + guncellenekSaat.Minute + ",";
								guncellenecekSure   = guncellenecekSure + "dateadd(hour, " + guncellenekSaat.Hour + ",";
								// SQL Server converts the quoted '05' to the integer 5 before
								// subtracting, so the padding has no effect on the result.
								guncellenecekSure   = guncellenecekSure + "dateadd(day, '" + guncellenekSaat.Day.ToString().PadLeft(2, '0') + "' - 1,";
								guncellenecekSure   = guncellenecekSure + "dateadd(month, '" + guncellenekSaat.Month.ToString().PadLeft(2, '0') + "' - 1,";
								guncellenecekSure   = guncellenecekSure + "dateadd(Year, '" + guncellenekSaat.Year + "' - 1900, 0))))))";
								sql  = "insert into EFATURA_KAYITLI_KULLANICILAR values ('" + yeniMukellef["Vkn_Tckn"].ToString().Replace("'", "''") + "', " + guncellenecekSure + ")";
							}
	
							if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString()) {
								// The date is passed to the parameter as text formatted with
								// erpTarihFormati, not as a DateTime value.
								firebirdKayitTarihParameter.Value                                     = ((DateTime) yeniMukellef["Kayit_Tarihi"]).ToString(erpTarihFormati);
							}
	
							komut.CommandText                        = sql;
							// Any failure, such as a duplicate key or a bad value, lands in the
							// empty catch, so that row is skipped and the loop goes on with the
							// next.
							komut.ExecuteNonQuery();
						}
						catch { }
					}
	
					// Only Kayit_Tarihi is changed, and the row is found by its Vkn_Tckn; a
					// failing row is skipped in the same way as the inserts.
					foreach (DataRow kayitTarihiGuncellenecekMukellef in kayitTarihiDegisen) {
						try {
							if (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString()) {
								sql  = "update " + numaratorOnEki + "EFATURA_KAYITLI_KULLANICILAR set Kayit_Tarihi = TO_TIMESTAMP('" + ((DateTime) kayitTarihiGuncellenecekMukellef["Kayit_Tarihi"]).ToString("dd.MM.yyyy HH:mm:ss") + "', 'dd.MM.yyyy hh24:mi:ss') where Vkn_Tckn = '" + kayitTarihiGuncellenecekMukellef["Vkn_Tckn"].ToString().Replace("'", "''") + "'";
							}
							else if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString()) {
								sql  = "update EFATURA_KAYITLI_KULLANICILAR set Kayit_Tarihi = ? where Vkn_Tckn = '" + kayitTarihiGuncellenecekMukellef["Vkn_Tckn"].ToString().Replace("'", "''") + "'";
							}
							else if (baglantiTipi == BaglantiTipleri.OleDbConnection.ToString() || baglantiTipi == BaglantiTipleri.SqlConnection.ToString()) {
								DateTime      guncellenekSaat   = (DateTime) kayitTarihiGuncellenecekMukellef["Kayit_Tarihi"];
								string        guncellenecekSure = "";
								guncellenecekSure   = guncellenecekSure + "dateadd(second, " + guncellenekSaat.Second + ",";
								guncellenecekSure   = guncellenecekSure + "dateadd(minute, " + guncellenekSaat.Minute + ",";
								guncellenecekSure   = guncellenecekSure + "dateadd(hour, " + guncellenekSaat.Hour + ",";
								guncellenecekSure   = guncellenecekSure + "dateadd(day, '" + guncellenekSaat.Day.ToString().PadLeft(2, '0') + "' - 1,";
								guncellenecekSure   = guncellenecekSure + "dateadd(month, '" + guncellenekSaat.Month.ToString().PadLeft(2, '0') + "' - 1,";
								guncellenecekSure   = guncellenecekSure + "dateadd(Year, '" + guncellenekSaat.Year + "' - 1900, 0))))))";
								sql  = "update EFATURA_KAYITLI_KULLANICILAR set Kayit_Tarihi = " + guncellenecekSure + " where Vkn_Tckn = '" + kayitTarihiGuncellenecekMukellef["Vkn_Tckn"].ToString().Replace("'", "''") + "'";
							}
	
							if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString()) {
								firebirdKayitTarihParameter.Value                                     = ((DateTime) kayitTarihiGuncellenecekMukellef["Kayit_Tarihi"]).ToString(erpTarihFormati);
							}
	
							komut.CommandText                        = sql;
							komut.ExecuteNonQuery();
						}
						catch { }
					}
	
					// The Firebird parameter is removed here so that the delete statements, which
					// have no placeholder, carry no extra parameter.
					komut.Parameters.Clear();
	
					foreach (DataRow silinenMukellef in ozetlestirilmisMukellefler) {
						try {
							// For example, a stored VKN O'Brien becomes the literal 'O''Brien',
							// because doubling the quote keeps it inside the SQL string.
							sql                                      = "delete from " + (baglantiTipi == BaglantiTipleri.OdbcConnection.ToString() ? numaratorOnEki : "") + "EFATURA_KAYITLI_KULLANICILAR where Vkn_Tckn = '" + silinenMukellef["Vkn_Tckn"].ToString().Replace("'", "''") + "'";
							komut.CommandText                        = sql;
							komut.ExecuteNonQuery();
						}
						catch { }
					}
				}
	
				// The connection is closed only on this normal path, once every statement has run.
				if (baglanti != null && baglanti.State != ConnectionState.Closed) {
					baglanti.Close();
				}
	
				baglanti         = null;
			}
		}
	}
