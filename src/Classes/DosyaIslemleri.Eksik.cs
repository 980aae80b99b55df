/*
 * Exports the grid's checked rows to an Excel 2003 XML spreadsheet. Download picks the columns and
 * rows, asks for a path, builds the whole workbook as text in memory and writes it as UTF-8 in one
 * call.
 */
using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    public static partial class DosyaIslemleri
    {
        /// <summary>
        /// Saves the selected rows of the grid, with its visible columns, to a file the user
        /// picks. Excel writes an Excel 2003 XML workbook (.xls). Nothing is written when the
        /// dialog is cancelled.
        /// </summary>
        public static void Download(DosyaTipleri dosyaTipi, RadGridView _Radgridview)
        {
            // Only Excel is handled; any other type throws before the dialog opens.
            if (dosyaTipi != DosyaTipleri.Excel)
                throw new ArgumentException("Desteklenmeyen dosya tipi : " + dosyaTipi);

            // Secili is the checkbox column: it is left out of the output but decides which rows
            // go in.
            var kolonlar = _Radgridview.Columns.Where(c => c.IsVisible && c.Name != "Secili").ToList();
            var satirlar = _Radgridview.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

            SaveFileDialog sfDialog = new SaveFileDialog();
            sfDialog.Filter = "Excel Files|*.xls|All Files|*.*";
            // A cancelled dialog leaves no file behind.
            if (sfDialog.ShowDialog() != DialogResult.OK)
                return;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            sb.AppendLine("<Worksheet ss:Name=\"Liste\"><Table>");
            sb.Append("<Row>");
            foreach (var kolon in kolonlar)
                sb.Append("<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(kolon.HeaderText ?? kolon.Name) + "</Data></Cell>");
            sb.AppendLine("</Row>");
            foreach (var satir in satirlar)
            {
                sb.Append("<Row>");
                foreach (var kolon in kolonlar)
                {
                    object deger = satir.Cells[kolon.Name].Value;
                    // Only these numeric types are written as Number cells; every other value
                    // becomes a String cell.
                    bool sayi = deger is decimal || deger is int || deger is long || deger is double || deger is float;
                    // Numbers use the invariant culture so Excel reads the decimal point: 1234.5
                    // is written as "1234.5", not "1234,5". Null and DBNull become empty cells.
                    string metin = deger == null || deger == DBNull.Value ? ""
                        : sayi ? Convert.ToString(deger, System.Globalization.CultureInfo.InvariantCulture)
                        : deger is DateTime ? ((DateTime)deger).ToString(TarihFormatlari.DateTimeTRFormatLong) : deger.ToString();
                    sb.Append("<Cell><Data ss:Type=\"" + (sayi ? "Number" : "String") + "\">" + SecurityElement.Escape(metin) + "</Data></Cell>");
                }
                sb.AppendLine("</Row>");
            }
            sb.AppendLine("</Table></Worksheet></Workbook>");
            // An existing file at the chosen path is overwritten.
            File.WriteAllText(sfDialog.FileName, sb.ToString(), Encoding.UTF8);
        }
    }
}
