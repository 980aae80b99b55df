/*
 * Builds SQL text for a per-customer tag table used by the e-invoice (Erp_eFatura_Carileri) and
 * e-waybill (Erp_eIrsaliye_Carileri) features in an ERP database, and prepares user-configured
 * follow-up queries for e-Fatura, e-Arsiv and e-MM documents. Each builder emits Firebird PSQL
 * when the connection type is FirebirdConnection and SQL Server T-SQL for any other value. The
 * schema builders check before they create a table, unique index or column, so they can be run
 * again. Upsert templates carry #Name# tokens that the caller must replace before running them.
 * The follow-up methods read a query from Ayarlar, fill in the firm and period codes, then pass
 * the current document's fields to SorguyuDuzenle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using selveLin.Tools;
using System.Data;
using System.Windows.Forms;
using selveLin.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace selveLin.Classes
{
    public partial class DBHelper
    {
        public ListeTipleri belgeListesiTipi;
        public int baslangic;
        public int bitis;
        public string genelSiralamaSorgusu;
        public string genelSorgu;

        static Func<eF_Erp_Baglanti_Ayarlari, bool> baglantiAyarlariFiltresi;

        #region ErpEfaturaCariTablosuniOlusturSorgulari
        /// <summary>
        /// Insert template for the pub-schema table, which CariEklemeYadaGuncellemeSorgusunuBelirle
        /// picks for the Uyumsoft ERP. Id comes from the table's sequence and Durum_Kodu is fixed
        /// at 1. #CariKodu# and #VknTckn# sit inside quotes, so they are replaced with raw text.
        /// #Etiket#, #EtiketOlusturulmaTarihi# and #KayitTarihi# are bare, so each must be replaced
        /// with a complete SQL literal, such as a quoted string or null.
        /// </summary>
        public string ErpEfaturaCariEklemeSorgusunuGetir()
        {
            string sorgu = "";
            sorgu += "insert into pub.Erp_eFatura_Carileri ";
            sorgu += "( ";
            sorgu += "Id, ";
            sorgu += "Durum_Kodu, ";
            sorgu += "Cari_Kodu, ";
            sorgu += "Vkn_Tckn, ";
            sorgu += "Etiket, ";
            sorgu += "Etiket_Olusturulma_Tarihi, ";
            sorgu += "Kayit_Tarihi ";
            sorgu += ") ";
            sorgu += "values ";
            sorgu += "( ";
            sorgu += "pub.Erp_eFatura_Carileri_Sequence.NEXTVAL, ";
            sorgu += "1, ";
            sorgu += "'#CariKodu#', ";
            sorgu += "'#VknTckn#', ";
            sorgu += "#Etiket#, ";
            sorgu += "#EtiketOlusturulmaTarihi#, ";
            sorgu += "#KayitTarihi# ";
            sorgu += ") ";

            return sorgu;
        }
        /// <summary>
        /// Update template for a row that already exists, chosen when ErpEfaturaCariIdGetir found
        /// an Id. Only the tag, its creation date and the record date change. The three tokens are
        /// bare, as in the insert template.
        /// </summary>
        public string ErpEfaturaCariGuncellemeSorgusunuGetir(int erpeFaturaCariId)
        {
            string sorgu = "";
            sorgu += "update pub.Erp_eFatura_Carileri ";
            sorgu += "set Etiket = #Etiket#, ";
            sorgu += "Etiket_Olusturulma_Tarihi = #EtiketOlusturulmaTarihi#, ";
            sorgu += "Kayit_Tarihi = #KayitTarihi# ";
            // The id is an int, so it is appended as digits with no quoting. For example, 42 gives
            // "where Id = 42".
            sorgu += "where Id = " + erpeFaturaCariId;

            return sorgu;
        }
        /// <summary>
        /// Sets only Fatura_Profili on a pub-schema row whose Id is already known. #FaturaProfili#
        /// is bare, so the caller supplies the quotes or null.
        /// </summary>
        public string UyumsoftErpEfaturaProfiliniGuncellemeSorgusunuGetir(int erpeFaturaCariId)
        {
            string sorgu = "";
            sorgu += "update pub.Erp_eFatura_Carileri set Fatura_Profili = #FaturaProfili# ";
            sorgu += "where Id = " + erpeFaturaCariId;

            return sorgu;
        }
        /// <summary>
        /// Finds the row by cari code plus VKN/TCKN and then sets its invoice profile, all in one
        /// batch. No insert happens here. If no row matches, the id variable stays null, "Id =
        /// null" matches nothing, and the batch updates zero rows without raising an error.
        /// </summary>
        public string ErpEfaturaProfiliniGuncellemeSorgusunuGetir(string baglantiTipi)
        {
            string sorgu = "";
            if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
            {
                sorgu += "execute block ";
                sorgu += "as ";
                sorgu += "declare variable CariKodu varchar(100) = '#CariKodu#'; ";
                sorgu += "declare variable VknTckn varchar(100) = '#VknTckn#'; ";
                sorgu += "declare variable FaturaProfili varchar(20) = #FaturaProfili#; ";
                sorgu += "declare variable ErpeFaturaCariId integer; ";
                sorgu += "begin ";
                // "first 1" keeps the select-into to a single value. The unique index covers
                // Durum_Kodu as well, so the same code and number pair can in principle appear
                // once per Durum_Kodu.
                sorgu += "select first 1 Id from Erp_eFatura_Carileri where Cari_Kodu = :CariKodu and Vkn_Tckn = :VknTckn into :ErpeFaturaCariId; ";
                sorgu += "update Erp_eFatura_Carileri set Fatura_Profili = :FaturaProfili where Id = :ErpeFaturaCariId; ";
                sorgu += "end";
            }
            else
            {
                // SQL Server form of the same lookup-then-update. Here the lookup is a scalar
                // subquery, which yields null when there are no rows.
                sorgu += "declare @CariKodu nvarchar(100) set @CariKodu = '#CariKodu#' ";
                sorgu += "declare @VknTckn nvarchar(100) set @VknTckn = '#VknTckn#' ";
                sorgu += "declare @FaturaProfili nvarchar (20) set @FaturaProfili = #FaturaProfili# ";
                sorgu += "declare @ErpeFaturaCariId int set @ErpeFaturaCariId = (select top 1 Id from Erp_eFatura_Carileri where Cari_Kodu = @CariKodu and Vkn_Tckn = @VknTckn) ";
                sorgu += "update Erp_eFatura_Carileri set Fatura_Profili = @FaturaProfili where Id = @ErpeFaturaCariId";
            }

            return sorgu;
        }
        #endregion

        #region ErpEfaturaCariTablosunaKayitEklemeVeyaGuncellemeSorgusunuGetir
        /// <summary>
        /// Picks the pub-schema template for the Uyumsoft ERP: the update when erpeFaturaCariId is
        /// positive, the insert otherwise. For any other ERP name, the sorgu passed in is returned
        /// unchanged. The id normally comes from ErpEfaturaCariIdGetir, where 0 means not found.
        /// </summary>
        public string CariEklemeYadaGuncellemeSorgusunuBelirle(string erpAdi, string sorgu, string cariKodu, DataRow mukellef, int erpeFaturaCariId)
        {
            if (erpAdi == ErpTipleri.Uyumsoft.ToString())
            {
                if (erpeFaturaCariId > 0)
                {
                    sorgu = ErpEfaturaCariGuncellemeSorgusunuGetir(erpeFaturaCariId);
                }
                else
                {
                    sorgu = ErpEfaturaCariEklemeSorgusunuGetir();
                }
            }

            return sorgu;
        }

        /// <summary>
        /// Looks up an existing Id only for the Uyumsoft ERP. Every other ERP gets 0, which steers
        /// CariEklemeYadaGuncellemeSorgusunuBelirle to its fallback.
        /// </summary>
        public int ErpEfaturaCariIdGetir(string erpAdi, string vknTckn, string cariKod)
        {
            int erpeFaturaCariId = 0;
            if (erpAdi == ErpTipleri.Uyumsoft.ToString())
            {
                // Writes the shared sorgu member before ErpExecuteScalar is called, so the order
                // of these two lines matters. A null input becomes an empty string, and each
                // single quote is doubled to stay inside the SQL literal; for example, O'Neil
                // becomes O''Neil.
                this.sorgu = "select top 1 Id from pub.Erp_eFatura_Carileri where Cari_Kodu = '" + (cariKod ?? "").Replace("'", "''") + "' and Vkn_Tckn = '" + (vknTckn ?? "").Replace("'", "''") + "'";
                // Convert.ToInt32 turns a null result into 0. A DBNull result throws
                // InvalidCastException instead.
                erpeFaturaCariId = Convert.ToInt32(ErpExecuteScalar());
            }

            return erpeFaturaCariId;
        }

        /// <summary>
        /// Single-batch upsert for the unprefixed table: it looks the row up by cari code and
        /// VKN/TCKN, updates it if found, and inserts it if not. This keeps the decision inside the
        /// database instead of needing a separate Id lookup.
        /// </summary>
        public string ErpEfaturaCariEklemeYadaGuncellemeSorgusunuGetir(string baglantiTipi)
        {
            string sorgu = "";
            if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
            {

                sorgu += "execute block ";
                sorgu += "as ";
                sorgu += "declare variable CariKodu varchar(100) = '#CariKodu#'; ";
                sorgu += "declare variable VknTckn varchar(100) = '#VknTckn#'; ";
                sorgu += "declare variable Etiket varchar(100) = #Etiket#; ";
                sorgu += "declare variable EtiketOlusturulmaTarihi timestamp = #EtiketOlusturulmaTarihi#; ";
                sorgu += "declare variable KayitTarihi timestamp = #KayitTarihi#; ";
                sorgu += "declare variable ErpeFaturaCariId integer; ";
                sorgu += "begin ";
                sorgu += "select first 1 Id from Erp_eFatura_Carileri where Cari_Kodu = :CariKodu and Vkn_Tckn = :VknTckn into :ErpeFaturaCariId; ";
                // When the select found no row, ErpeFaturaCariId is still null. "null > 0" is not
                // true, so control falls to the insert branch.
                sorgu += "if (ErpeFaturaCariId > 0) then ";
                sorgu += "update Erp_eFatura_Carileri set Etiket = :Etiket, Etiket_Olusturulma_Tarihi = :EtiketOlusturulmaTarihi, Kayit_Tarihi = :KayitTarihi where Id = :ErpeFaturaCariId; ";
                sorgu += "else ";
                sorgu += "insert into Erp_eFatura_Carileri ";
                sorgu += "( ";
                sorgu += "Id, ";
                sorgu += "Durum_Kodu, ";
                sorgu += "Cari_Kodu, ";
                sorgu += "Vkn_Tckn, ";
                sorgu += "Etiket, ";
                sorgu += "Etiket_Olusturulma_Tarihi, ";
                sorgu += "Kayit_Tarihi ";
                sorgu += ") ";
                sorgu += "values ";
                sorgu += "( ";
                // Firebird has no identity column here, so the next Id is computed. An empty table
                // gives coalesce(null,0)+1 = 1; a maximum Id of 41 gives 42.
                sorgu += "coalesce((select max(Id) from Erp_eFatura_Carileri),0) + 1, ";
                sorgu += "1, ";
                sorgu += ":CariKodu, ";
                sorgu += ":VknTckn, ";
                sorgu += ":Etiket, ";
                sorgu += ":EtiketOlusturulmaTarihi, ";
                sorgu += ":KayitTarihi ";
                sorgu += "); ";
                sorgu += "end";
            }
            else
            {
                sorgu += "declare @CariKodu nvarchar(100) set @CariKodu = '#CariKodu#' ";
                sorgu += "declare @VknTckn nvarchar(100) set @VknTckn = '#VknTckn#' ";
                sorgu += "declare @Etiket nvarchar(100) set @Etiket = #Etiket# ";
                sorgu += "declare @EtiketOlusturulmaTarihi datetime set @EtiketOlusturulmaTarihi = #EtiketOlusturulmaTarihi# ";
                sorgu += "declare @KayitTarihi datetime set @KayitTarihi = #KayitTarihi# ";
                // If the subquery finds no row, @ErpeFaturaCariId is null. The following "> 0"
                // test is then not true, and the else branch inserts.
                sorgu += "declare @ErpeFaturaCariId int set @ErpeFaturaCariId = (select top 1 Id from Erp_eFatura_Carileri where Cari_Kodu = @CariKodu and Vkn_Tckn = @VknTckn) ";
                sorgu += "if @ErpeFaturaCariId > 0 ";
                sorgu += "begin ";
                sorgu += "update Erp_eFatura_Carileri set Etiket = @Etiket, Etiket_Olusturulma_Tarihi = @EtiketOlusturulmaTarihi, Kayit_Tarihi = @KayitTarihi where Id = @ErpeFaturaCariId ";
                sorgu += "end ";
                sorgu += "else ";
                sorgu += "begin ";
                // Id is omitted because the SQL Server table defines it as IDENTITY(1,1), and the
                // database fills it.
                sorgu += "insert into Erp_eFatura_Carileri ";
                sorgu += "( ";
                sorgu += "Durum_Kodu, ";
                sorgu += "Cari_Kodu, ";
                sorgu += "Vkn_Tckn, ";
                sorgu += "Etiket, ";
                sorgu += "Etiket_Olusturulma_Tarihi, ";
                sorgu += "Kayit_Tarihi ";
                sorgu += ") ";
                sorgu += "values ";
                sorgu += "( ";
                sorgu += "1, ";
                sorgu += "@CariKodu, ";
                sorgu += "@VknTckn, ";
                sorgu += "@Etiket, ";
                sorgu += "@EtiketOlusturulmaTarihi, ";
                sorgu += "@KayitTarihi ";
                sorgu += ") ";
                sorgu += "end";
            }

            return sorgu;
        }

        /// <summary>
        /// Creates Erp_eFatura_Carileri only when it is absent, so the text can be run every time.
        /// The Firebird table takes explicit Ids, while the SQL Server table uses IDENTITY.
        /// Fatura_Profili is varchar(20) in the Firebird create and nvarchar(50) in SQL Server.
        /// </summary>
        public string ErpEfaturaCariTablosuYoksaOlusturSorgusunuGetir(string baglantiTipi)
        {
            string sorgu = "";
            if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
            {
                sorgu += "execute block ";
                sorgu += "as ";
                sorgu += "begin ";
                // Firebird stores unquoted names in upper case, so the system-table check must use
                // the upper-case name.
                sorgu += "if (not exists (select * from rdb$relations where rdb$relation_name = 'ERP_EFATURA_CARILERI')) then ";
                // PSQL cannot run DDL directly, so the CREATE goes through execute statement. The
                // DDL is a single-quoted string, so any quote added inside it must be doubled.
                sorgu += "execute statement ";
                sorgu += "'create table Erp_eFatura_Carileri ";
                sorgu += "( ";
                sorgu += "Id integer not null,";
                sorgu += "Durum_Kodu integer not null,";
                sorgu += "Cari_Kodu varchar(100) not null,";
                sorgu += "Vkn_Tckn varchar(100) not null,";
                sorgu += "Etiket varchar(100),";
                sorgu += "Etiket_Olusturulma_Tarihi timestamp,";
                sorgu += "Fatura_Profili varchar(20),";
                sorgu += "Kayit_Tarihi timestamp,";
                sorgu += "primary key(Id)";
                sorgu += ");';";
                sorgu += "end;";
            }
            else
            {
                // This matches on TABLE_NAME alone, in any schema. The CREATE itself targets dbo.
                sorgu += "IF NOT EXISTS (select * from INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'Erp_eFatura_Carileri') ";
                sorgu += "BEGIN ";
                sorgu += "CREATE TABLE [dbo].[Erp_eFatura_Carileri](";
                sorgu += "[Id] [int] IDENTITY(1,1) NOT NULL,";
                sorgu += "[Durum_Kodu] [int] NOT NULL,";
                sorgu += "[Cari_Kodu] [nvarchar](100) NOT NULL,";
                sorgu += "[Vkn_Tckn] [nvarchar](100) NOT NULL,";
                sorgu += "[Etiket] [nvarchar](100) NULL,";
                sorgu += "[Etiket_Olusturulma_Tarihi] [datetime] NULL,";
                sorgu += "[Fatura_Profili] [nvarchar](50) NULL,";
                sorgu += "[Kayit_Tarihi] [datetime] NULL,";
                sorgu += "CONSTRAINT [PK_Erp_eFatura_Carileri] PRIMARY KEY CLUSTERED ([Id] ASC)) ON [PRIMARY] ";
                sorgu += "END;";
                // These run even when the table already existed, so Etiket and
                // Etiket_Olusturulma_Tarihi are made nullable on an existing table too.
                sorgu += "ALTER TABLE dbo.Erp_eFatura_Carileri ALTER COLUMN [Etiket] [nvarchar](100) NULL;";
                sorgu += "ALTER TABLE dbo.Erp_eFatura_Carileri ALTER COLUMN [Etiket_Olusturulma_Tarihi] [datetime] NULL;";
                // This alter is guarded by a column check, so the batch does not fail on a table
                // that has no Kayit_Tarihi column.
                // ErpeFaturaCariTablosundaKayitTarihiKolonuYoksaOlusturSorgusunuGetir adds that
                // column.
                sorgu += "IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = N'Kayit_Tarihi' AND TABLE_NAME = 'Erp_eFatura_Carileri') ALTER TABLE dbo.Erp_eFatura_Carileri ALTER COLUMN [Kayit_Tarihi] [datetime] NULL;";
            }

            return sorgu;
        }

        /// <summary>
        /// Adds a unique index on (Durum_Kodu, Cari_Kodu, Vkn_Tckn) when it is missing. Every
        /// insert shown sets Durum_Kodu to 1, so in practice the index rejects a second row for the
        /// same cari code and VKN/TCKN. The table must exist first, so this runs after the table
        /// builder.
        /// </summary>
        public string AyniErpEfaturaCarisininEklenmesiniEngelleIndexiYoksaOlusturSorgusunuGetir(string baglantiTipi)
        {
            string sorgu = "";
            if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
            {
                sorgu += "execute block as begin ";
                // The index is created unquoted as eFatura_Ayni_Cari_Engelle, which Firebird
                // stores as EFATURA_AYNI_CARI_ENGELLE. That is the name this check looks for.
                sorgu += "if (not exists (select * from rdb$indices where rdb$index_name = 'EFATURA_AYNI_CARI_ENGELLE')) then ";
                sorgu += "execute statement ";
                sorgu += "'create unique index eFatura_Ayni_Cari_Engelle on Erp_eFatura_Carileri";
                sorgu += "(";
                sorgu += "Durum_Kodu,";
                sorgu += "Cari_Kodu,";
                sorgu += "Vkn_Tckn";
                sorgu += ")';";
                sorgu += "end;";
            }
            else
            {
                // sysindexes is searched by index name only, not by table.
                sorgu += "IF NOT EXISTS (select * from sysindexes where name = 'NDX_Ayni_Erp_eFatura_Carisinin_Eklenmesini_Engelle') ";
                // The CREATE is wrapped in EXEC, so it is compiled only when the existence check
                // passes.
                sorgu += "BEGIN EXEC('";
                sorgu += "CREATE UNIQUE NONCLUSTERED INDEX [NDX_Ayni_Erp_eFatura_Carisinin_Eklenmesini_Engelle] ON [dbo].[Erp_eFatura_Carileri]";
                sorgu += "(";
                sorgu += "[Durum_Kodu] ASC,";
                sorgu += "[Cari_Kodu] ASC,";
                sorgu += "[Vkn_Tckn] ASC";
                sorgu += ") ";
                sorgu += "') END";
            }

            return sorgu;

        }

        /// <summary>
        /// Adds Fatura_Profili when the column is absent, so profile updates work on tables created
        /// without it. On Firebird the column name and table name are both checked in upper case.
        /// </summary>
        public string ErpeFaturaCariTablosundaFaturaProfiliKolonuYoksaOlusturSorgusunuGetir(string baglantiTipi)
        {
            string sorgu = "";
            if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
            {
                sorgu += "execute block as begin ";
                sorgu += "if (not exists(select * from rdb$relation_fields where rdb$field_name = 'FATURA_PROFILI' and rdb$relation_name = 'ERP_EFATURA_CARILERI')) then ";
                sorgu += "execute statement ";
                sorgu += "'alter table Erp_eFatura_Carileri add Fatura_Profili varchar(50)'; ";
                sorgu += "end;";
            }
            else
            {
                sorgu += "IF NOT EXISTS(SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = N'Fatura_Profili' AND TABLE_NAME = 'Erp_eFatura_Carileri') ";
                sorgu += "BEGIN EXEC ('";
                sorgu += "ALTER TABLE Erp_eFatura_Carileri ADD Fatura_Profili nvarchar(50) NULL') END";
            }

            return sorgu;
        }

        /// <summary>
        /// Adds Kayit_Tarihi when the column is absent. The upsert templates write this column, so
        /// this should run before they do.
        /// </summary>
        public string ErpeFaturaCariTablosundaKayitTarihiKolonuYoksaOlusturSorgusunuGetir(string baglantiTipi)
        {
            string sorgu = "";
            if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
            {
                sorgu += "execute block as begin ";
                sorgu += "if (not exists(select * from rdb$relation_fields where rdb$field_name = 'KAYIT_TARIHI' and rdb$relation_name = 'ERP_EFATURA_CARILERI')) then ";
                sorgu += "execute statement ";
                sorgu += "'alter table Erp_eFatura_Carileri add Kayit_Tarihi timestamp'; ";
                sorgu += "end;";
            }
            else
            {
                sorgu += "IF NOT EXISTS(SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = N'Kayit_Tarihi' AND TABLE_NAME = 'Erp_eFatura_Carileri') ";
                sorgu += "BEGIN EXEC ('";
                sorgu += "ALTER TABLE Erp_eFatura_Carileri ADD Kayit_Tarihi DATETIME NULL') END";
            }

            return sorgu;
        }
        #endregion

        #region ErpEirsaliyeCariTablosunaKayitEklemeVeyaGuncellemeSorgusunuGetir
        /// <summary>
        /// E-waybill version of the single-batch upsert. Unlike the e-invoice builders, it takes no
        /// parameter and branches on the instance member baglantiTipi, so that member must be set
        /// before the call. The tokens follow the same quoting rules: the code and number are
        /// quoted, while the tag and dates are bare literals.
        /// </summary>
        public string ErpEirsaliyeCariEklemeYadaGuncellemeSorgusunuGetir()
        {
            string sorgu = "";
            if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
            {

                sorgu += "execute block ";
                sorgu += "as ";
                sorgu += "declare variable CariKodu varchar(100) = '#CariKodu#'; ";
                sorgu += "declare variable VknTckn varchar(100) = '#VknTckn#'; ";
                sorgu += "declare variable Etiket varchar(100) = #Etiket#; ";
                sorgu += "declare variable EtiketOlusturulmaTarihi timestamp = #EtiketOlusturulmaTarihi#; ";
                sorgu += "declare variable KayitTarihi timestamp = #KayitTarihi#; ";
                sorgu += "declare variable ErpeIrsaliyeCariId integer; ";
                sorgu += "begin ";
                sorgu += "select first 1 Id from Erp_eIrsaliye_Carileri where Cari_Kodu = :CariKodu and Vkn_Tckn = :VknTckn into :ErpeIrsaliyeCariId; ";
                // As in the e-invoice block, a missing row leaves the id null, the test fails, and
                // the row is inserted.
                sorgu += "if (ErpeIrsaliyeCariId > 0) then ";
                sorgu += "update Erp_eIrsaliye_Carileri set Etiket = :Etiket, Etiket_Olusturulma_Tarihi = :EtiketOlusturulmaTarihi, Kayit_Tarihi = :KayitTarihi where Id = :ErpeIrsaliyeCariId; ";
                sorgu += "else ";
                sorgu += "insert into Erp_eIrsaliye_Carileri ";
                sorgu += "( ";
                sorgu += "Id, ";
                sorgu += "Durum_Kodu, ";
                sorgu += "Cari_Kodu, ";
                sorgu += "Vkn_Tckn, ";
                sorgu += "Etiket, ";
                sorgu += "Etiket_Olusturulma_Tarihi, ";
                sorgu += "Kayit_Tarihi ";
                sorgu += ") ";
                sorgu += "values ";
                sorgu += "( ";
                // The next Id is the maximum plus 1, or 1 on an empty table.
                sorgu += "coalesce((select max(Id) from Erp_eIrsaliye_Carileri),0) + 1, ";
                sorgu += "1, ";
                sorgu += ":CariKodu, ";
                sorgu += ":VknTckn, ";
                sorgu += ":Etiket, ";
                sorgu += ":EtiketOlusturulmaTarihi, ";
                sorgu += ":KayitTarihi ";
                sorgu += "); ";
                sorgu += "end";
            }
            else
            {
                sorgu += "declare @CariKodu nvarchar(100) set @CariKodu = '#CariKodu#' ";
                sorgu += "declare @VknTckn nvarchar(100) set @VknTckn = '#VknTckn#' ";
                sorgu += "declare @Etiket nvarchar(100) set @Etiket = #Etiket# ";
                sorgu += "declare @EtiketOlusturulmaTarihi datetime set @EtiketOlusturulmaTarihi = #EtiketOlusturulmaTarihi# ";
                sorgu += "declare @KayitTarihi datetime set @KayitTarihi = #KayitTarihi# ";
                // A subquery with no rows gives null, which sends control to the insert in the
                // else branch.
                sorgu += "declare @ErpEirsaliyeCariId int set @ErpEirsaliyeCariId = (select top 1 Id from Erp_eIrsaliye_Carileri where cari_Kodu = @CariKodu and Vkn_Tckn = @VknTckn) ";
                sorgu += "if @ErpEirsaliyeCariId > 0 ";
                sorgu += "begin ";
                sorgu += "update Erp_eIrsaliye_Carileri set Etiket = @Etiket, Etiket_Olusturulma_Tarihi = @EtiketOlusturulmaTarihi, Kayit_Tarihi = @KayitTarihi where Id = @ErpEirsaliyeCariId ";
                sorgu += "end ";
                sorgu += "else ";
                sorgu += "begin ";
                // Id is filled by the IDENTITY column on SQL Server.
                sorgu += "insert into Erp_eIrsaliye_Carileri ";
                sorgu += "( ";
                sorgu += "Durum_Kodu, ";
                sorgu += "Cari_Kodu, ";
                sorgu += "Vkn_Tckn, ";
                sorgu += "Etiket, ";
                sorgu += "Etiket_Olusturulma_Tarihi, ";
                sorgu += "Kayit_Tarihi ";
                sorgu += ") ";
                sorgu += "values ";
                sorgu += "( ";
                sorgu += "1, ";
                sorgu += "@CariKodu, ";
                sorgu += "@VknTckn, ";
                sorgu += "@Etiket, ";
                sorgu += "@EtiketOlusturulmaTarihi, ";
                sorgu += "@KayitTarihi ";
                sorgu += ") ";
                sorgu += "end";
            }

            return sorgu;
        }
        #endregion

        #region ErpEirsaliyeCariTablosuniOlusturSorgulari
        /// <summary>
        /// Creates Erp_eIrsaliye_Carileri only when it is absent. This table has no Fatura_Profili
        /// column.
        /// </summary>
        public string ErpEirsaliyeCariTablosuYoksaOlusturSorgusunuGetir(string baglantiTipi)
        {
            string sorgu = "";
            if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
            {
                sorgu += "execute block ";
                sorgu += "as ";
                sorgu += "begin ";
                sorgu += "if (not exists (select * from rdb$relations where rdb$relation_name = 'ERP_EIRSALIYE_CARILERI')) then ";
                sorgu += "execute statement ";
                sorgu += "'create table Erp_eIrsaliye_Carileri ";
                sorgu += "( ";
                sorgu += "Id integer not null,";
                sorgu += "Durum_Kodu integer not null,";
                sorgu += "Cari_Kodu varchar(100) not null,";
                sorgu += "Vkn_Tckn varchar(100) not null,";
                sorgu += "Etiket varchar(100),";
                sorgu += "Etiket_Olusturulma_Tarihi timestamp,";
                sorgu += "Kayit_Tarihi timestamp,";
                sorgu += "primary key(Id)";
                sorgu += ");';";
                sorgu += "end;";
            }
            else
            {
                // OBJECT_ID with type 'U' returns null when no user table has this dbo name, so
                // the create runs only then.
                sorgu += "IF OBJECT_ID (N'dbo.Erp_eIrsaliye_Carileri',N'U') IS NULL ";
                sorgu += "BEGIN ";
                sorgu += "CREATE TABLE [dbo].[Erp_eIrsaliye_Carileri](";
                sorgu += "[Id] [int] IDENTITY(1,1) NOT NULL,";
                sorgu += "[Durum_Kodu] [int] NOT NULL,";
                sorgu += "[Cari_Kodu] [nvarchar](100) NOT NULL,";
                sorgu += "[Vkn_Tckn] [nvarchar](100) NOT NULL,";
                sorgu += "[Etiket] [nvarchar](100) NULL,";
                sorgu += "[Etiket_Olusturulma_Tarihi] [datetime] NULL,";
                sorgu += "[Kayit_Tarihi] [datetime] NULL,";
                sorgu += "CONSTRAINT [PK_Erp_eIrsaliye_Carileri] PRIMARY KEY CLUSTERED ";
                sorgu += "(";
                sorgu += "[Id] ASC";
                sorgu += ")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                sorgu += ") ON [PRIMARY] ";
                sorgu += "END;";
                // These three alters run unconditionally. On SQL Server, Kayit_Tarihi is part of
                // the create here, so the alter assumes it exists.
                sorgu += "ALTER TABLE dbo.Erp_eIrsaliye_Carileri ALTER COLUMN [Etiket] [nvarchar](100) NULL;";
                sorgu += "ALTER TABLE dbo.Erp_eIrsaliye_Carileri ALTER COLUMN [Etiket_Olusturulma_Tarihi] [datetime] NULL;";
                sorgu += "ALTER TABLE dbo.Erp_eIrsaliye_Carileri ALTER COLUMN [Kayit_Tarihi] [datetime] NULL;";
            }

            return sorgu;
        }

        /// <summary>
        /// Unique index for the e-waybill table, on the same three columns as the e-invoice index.
        /// Like the e-waybill upsert, it reads the instance member baglantiTipi rather than taking
        /// a parameter.
        /// </summary>
        public string AyniErpEirsaliyeCarisininEklenmesiniEngelleIndexiYoksaOlusturSorgusunuGetir()
        {
            string sorgu = "";
            if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
            {
                sorgu += "execute block as begin ";
                // The unquoted index name is stored as EIRSALIYE_AYNI_CARI_ENGELLE, which this
                // check matches.
                sorgu += "if (not exists (select * from rdb$indices where rdb$index_name = 'EIRSALIYE_AYNI_CARI_ENGELLE')) then ";
                sorgu += "execute statement ";
                sorgu += "'create unique index eIrsaliye_Ayni_Cari_Engelle on Erp_eIrsaliye_Carileri";
                sorgu += "(";
                sorgu += "Durum_Kodu,";
                sorgu += "Cari_Kodu,";
                sorgu += "Vkn_Tckn";
                sorgu += ")';";
                sorgu += "end;";
            }
            else
            {
                // The check is scoped to this table's object id and the index name. The subquery
                // returns null when the index is missing, which triggers the create.
                sorgu += "IF (SELECT i.object_id FROM sys.indexes i WHERE i.object_id = OBJECT_ID('Erp_eIrsaliye_Carileri') AND i.name = 'NDX_Ayni_Erp_eIrsaliye_Carisinin_Eklenmesini_Engelle') IS NULL ";
                sorgu += "BEGIN EXEC('";
                sorgu += "CREATE UNIQUE NONCLUSTERED INDEX [NDX_Ayni_Erp_eIrsaliye_Carisinin_Eklenmesini_Engelle] ON [dbo].[Erp_eIrsaliye_Carileri]";
                sorgu += "(";
                sorgu += "[Durum_Kodu] ASC,";
                sorgu += "[Cari_Kodu] ASC,";
                sorgu += "[Vkn_Tckn] ASC";
                sorgu += ") ";
                sorgu += "WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ";
                sorgu += "') END";
            }

            return sorgu;
        }

        #endregion

        #region eFatura
        /// <summary>
        /// Returns the user-configured post-send query for e-Fatura with its tokens filled in. A
        /// null or empty setting is returned as is, with no substitution and no SorguyuDuzenle
        /// call. It reads this.eFatura, so the current document must be set first.
        /// </summary>
        public string eFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir()
        {
            string sorgu = Ayarlar.EfaturaGonderildiktenSonraErpdeCalisacakSorgu;

            if (!string.IsNullOrEmpty(sorgu))
            {
                // Replace already does nothing when the token is absent, so the Contains test only
                // skips that call. Firm and period codes are inserted as raw text, with no quotes
                // added.
                if (sorgu.Contains("#FirmaKodu#"))
                {
                    sorgu = sorgu.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                }
                if (sorgu.Contains("#DonemKodu#"))
                {
                    sorgu = sorgu.Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu);
                }

                string veritabaniAdi = Ayarlar.EfaturaVeritabaniAdi;
                // For the Zirve ERP, the last character of the database name is dropped; for
                // example, a 6-character name becomes 5 characters. An empty name makes Remove
                // throw ArgumentOutOfRangeException, and a null name throws
                // NullReferenceException.
                if (Ayarlar.EfaturaErpAdi == ErpTipleri.Zirve.ToString()) veritabaniAdi = veritabaniAdi.Remove(veritabaniAdi.Length - 1);
                // The remaining document-specific substitutions are delegated to SorguyuDuzenle.
                // The argument order is invoice number, ERP invoice number, ETTN, profile, ERP id,
                // response code, response note, send status, database name, then the query.
                sorgu = SorguyuDuzenle(this.eFatura.Fatura_Numarasi, this.eFatura.Erp_Fatura_Numarasi, this.eFatura.Ettn_Numarasi, this.eFatura.Fatura_Profili, this.eFatura.Erp_Fatura_Id, this.eFatura.Cevap_Kodu, this.eFatura.Cevap_Notu, this.eFatura.Gonderilme_Durum_Kodu, veritabaniAdi, sorgu);
            }

            return sorgu;
        }

        /// <summary>
        /// Same steps as the post-send method, but it reads the cancellation query setting. It
        /// still uses the e-Fatura firm, period and database settings and the current this.eFatura
        /// fields.
        /// </summary>
        public string eFaturaIptalEdildiktenSonraErpdeCalisacakSorguyuGetir()
        {
            string sorgu = Ayarlar.EfaturaIptalEdildiktenSonraErpdeCalisacakSorgu;

            if (!string.IsNullOrEmpty(sorgu))
            {
                if (sorgu.Contains("#FirmaKodu#"))
                {
                    sorgu = sorgu.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                }
                if (sorgu.Contains("#DonemKodu#"))
                {
                    sorgu = sorgu.Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu);
                }

                string veritabaniAdi = Ayarlar.EfaturaVeritabaniAdi;
                if (Ayarlar.EfaturaErpAdi == ErpTipleri.Zirve.ToString()) veritabaniAdi = veritabaniAdi.Remove(veritabaniAdi.Length - 1);
                sorgu = SorguyuDuzenle(this.eFatura.Fatura_Numarasi, this.eFatura.Erp_Fatura_Numarasi, this.eFatura.Ettn_Numarasi, this.eFatura.Fatura_Profili, this.eFatura.Erp_Fatura_Id, this.eFatura.Cevap_Kodu, this.eFatura.Cevap_Notu, this.eFatura.Gonderilme_Durum_Kodu, veritabaniAdi, sorgu);
            }

            return sorgu;
        }
        #endregion

        #region eArsiv
        /// <summary>
        /// e-Arsiv counterpart of the post-send builder. It uses the Earsiv settings and
        /// this.eArsiv, and applies the same trimming of the last character for Zirve.
        /// </summary>
        public string eArsivFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir()
        {
            string sorgu = Ayarlar.EarsivFaturaGonderildiktenSonraErpdeCalisacakSorgu;

            if (!string.IsNullOrEmpty(sorgu))
            {
                if (sorgu.Contains("#FirmaKodu#"))
                {
                    sorgu = sorgu.Replace("#FirmaKodu#", Ayarlar.EarsivFirmaKodu);
                }
                if (sorgu.Contains("#DonemKodu#"))
                {
                    sorgu = sorgu.Replace("#DonemKodu#", Ayarlar.EarsivDonemKodu);
                }

                string veritabaniAdi = Ayarlar.EarsivVeritabaniAdi;
                if (Ayarlar.EarsivErpAdi == ErpTipleri.Zirve.ToString()) veritabaniAdi = veritabaniAdi.Remove(veritabaniAdi.Length - 1);
                sorgu = SorguyuDuzenle(this.eArsiv.Fatura_Numarasi, this.eArsiv.Erp_Fatura_Numarasi, this.eArsiv.Ettn_Numarasi, this.eArsiv.Fatura_Profili, this.eArsiv.Erp_Fatura_Id, this.eArsiv.Cevap_Kodu, this.eArsiv.Cevap_Notu, this.eArsiv.Gonderilme_Durum_Kodu, veritabaniAdi, sorgu);
            }

            return sorgu;
        }

        /// <summary>
        /// e-Arsiv cancellation query. Unlike the post-send variants, it also fills #DurumKodu#
        /// before calling SorguyuDuzenle.
        /// </summary>
        public string eArsivFaturaIptalEdildiktenSonraErpdeCalisacakSorguyuGetir()
        {
            string sorgu = Ayarlar.EarsivFaturaIptalEdildiktenSonraErpdeCalisacakSorgu;

            if (!string.IsNullOrEmpty(sorgu))
            {
                if (sorgu.Contains("#FirmaKodu#"))
                {
                    sorgu = sorgu.Replace("#FirmaKodu#", Ayarlar.EarsivFirmaKodu);
                }
                if (sorgu.Contains("#DonemKodu#"))
                {
                    sorgu = sorgu.Replace("#DonemKodu#", Ayarlar.EarsivDonemKodu);
                }
                if (sorgu.Contains("#DurumKodu#"))
                {
                    // The status is wrapped in single quotes, so it lands as a string literal; for
                    // example, Durum_Kodu 3 becomes '3'. The token in the configured query should
                    // therefore not be quoted again.
                    sorgu = sorgu.Replace("#DurumKodu#", "'" + this.eArsiv.Durum_Kodu + "'");
                }

                string veritabaniAdi = Ayarlar.EarsivVeritabaniAdi;
                if (Ayarlar.EarsivErpAdi == ErpTipleri.Zirve.ToString()) veritabaniAdi = veritabaniAdi.Remove(veritabaniAdi.Length - 1);
                sorgu = SorguyuDuzenle(this.eArsiv.Fatura_Numarasi, this.eArsiv.Erp_Fatura_Numarasi, this.eArsiv.Ettn_Numarasi, this.eArsiv.Fatura_Profili, this.eArsiv.Erp_Fatura_Id, this.eArsiv.Cevap_Kodu, this.eArsiv.Cevap_Notu, this.eArsiv.Gonderilme_Durum_Kodu, veritabaniAdi, sorgu);
            }

            return sorgu;
        }
        #endregion

        #region eMM
        /// <summary>
        /// e-MM counterpart of the post-send builder. It uses the Emm settings and this.eMM, and
        /// trims the last character of the database name for Zirve.
        /// </summary>
        public string eMMFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir()
        {
            string sorgu = Ayarlar.EmmFaturaGonderildiktenSonraErpdeCalisacakSorgu;

            if (!string.IsNullOrEmpty(sorgu))
            {
                if (sorgu.Contains("#FirmaKodu#"))
                {
                    sorgu = sorgu.Replace("#FirmaKodu#", Ayarlar.EmmFirmaKodu);
                }
                if (sorgu.Contains("#DonemKodu#"))
                {
                    sorgu = sorgu.Replace("#DonemKodu#", Ayarlar.EmmDonemKodu);
                }

                string veritabaniAdi = Ayarlar.EmmVeritabaniAdi;
                if (Ayarlar.EmmErpAdi == ErpTipleri.Zirve.ToString()) veritabaniAdi = veritabaniAdi.Remove(veritabaniAdi.Length - 1);
                sorgu = SorguyuDuzenle(this.eMM.Fatura_Numarasi, this.eMM.Erp_Fatura_Numarasi, this.eMM.Ettn_Numarasi, this.eMM.Fatura_Profili, this.eMM.Erp_Fatura_Id, this.eMM.Cevap_Kodu, this.eMM.Cevap_Notu, this.eMM.Gonderilme_Durum_Kodu, veritabaniAdi, sorgu);
            }

            return sorgu;
        }

        /// <summary>
        /// e-MM cancellation query. Like the e-Arsiv version, it also substitutes #DurumKodu#, from
        /// this.eMM.
        /// </summary>
        public string eMMFaturaIptalEdildiktenSonraErpdeCalisacakSorguyuGetir()
        {
            string sorgu = Ayarlar.EmmFaturaIptalEdildiktenSonraErpdeCalisacakSorgu;

            if (!string.IsNullOrEmpty(sorgu))
            {
                if (sorgu.Contains("#FirmaKodu#"))
                {
                    sorgu = sorgu.Replace("#FirmaKodu#", Ayarlar.EmmFirmaKodu);
                }
                if (sorgu.Contains("#DonemKodu#"))
                {
                    sorgu = sorgu.Replace("#DonemKodu#", Ayarlar.EmmDonemKodu);
                }
                if (sorgu.Contains("#DurumKodu#"))
                {
                    // The quoting matches the e-Arsiv cancellation method: a status of 2 becomes
                    // '2'.
                    sorgu = sorgu.Replace("#DurumKodu#", "'" + this.eMM.Durum_Kodu + "'");
                }

                string veritabaniAdi = Ayarlar.EmmVeritabaniAdi;
                if (Ayarlar.EmmErpAdi == ErpTipleri.Zirve.ToString()) veritabaniAdi = veritabaniAdi.Remove(veritabaniAdi.Length - 1);
                sorgu = SorguyuDuzenle(this.eMM.Fatura_Numarasi, this.eMM.Erp_Fatura_Numarasi, this.eMM.Ettn_Numarasi, this.eMM.Fatura_Profili, this.eMM.Erp_Fatura_Id, this.eMM.Cevap_Kodu, this.eMM.Cevap_Notu, this.eMM.Gonderilme_Durum_Kodu, veritabaniAdi, sorgu);
            }

            return sorgu;
        }
        #endregion
    }
}
