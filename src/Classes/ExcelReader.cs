using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace selveLin.Classes
{
    /// <summary>
    /// Opens an Excel workbook through the ACE OLE DB provider (the same provider the ledger
    /// import reads the sheet with) and lists its sheet names. Open reports why it failed as an
    /// OpenResult value; GetExcelSheetNames works on the opened workbook.
    /// </summary>
    public class ExcelReader
    {
        public enum OpenResult
        {
            Success = 0,
            FileNotFound = 1,
            ProviderError = 2
        }

        public string ExcelFilename { get; set; }

        /// <summary>The sheet the caller chose; kept here for the later read.</summary>
        public string SheetName { get; set; }

        private string sheetNamesCache;
        private readonly List<string> sheetNames = new List<string>();

        public int Open()
        {
            sheetNames.Clear();
            if (string.IsNullOrEmpty(ExcelFilename) || !System.IO.File.Exists(ExcelFilename))
                return (int)OpenResult.FileNotFound;
            try
            {
                string baglanti = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + ExcelFilename + @";Extended Properties=""Excel 12.0;IMEX=1;HDR=NO""";
                using (OleDbConnection excelBaglantisi = new OleDbConnection(baglanti))
                {
                    excelBaglantisi.Open();
                    DataTable tablolar = excelBaglantisi.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    foreach (DataRow tablo in tablolar.Rows)
                    {
                        // Sheets come back as "Name$" or "'Name 1$'"; named ranges have no "$".
                        string ad = tablo["TABLE_NAME"].ToString();
                        if (!ad.TrimEnd('\'').EndsWith("$"))
                            continue;
                        sheetNames.Add(ad.TrimEnd('\'').TrimEnd('$'));
                    }
                }
                sheetNamesCache = ExcelFilename;
                return (int)OpenResult.Success;
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, "Excel dosyası açılamadı: " + ExcelFilename, ex);
                return (int)OpenResult.ProviderError;
            }
        }

        public string[] GetExcelSheetNames()
        {
            if (sheetNamesCache != ExcelFilename)
                Open();
            return sheetNames.ToArray();
        }
    }
}
