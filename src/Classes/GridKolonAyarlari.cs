/*
 * Stores each grid's column visibility and order in a per-user XML file, grouped under a Document
 * entry keyed by a list type, and applies the stored layout to a grid.
 * SaveAndGetColumnArrangementXmlFile does all the file work in one of three modes: "OpenDocument"
 * restores the saved layout, "SaveArrangement" writes the current layout, and "FormClosing"
 * reports through its out value whether the grid differs from what was saved. SaveColumn asks the
 * user to confirm and then runs the save mode. If the file does not exist yet, a call only creates
 * it with an empty ColumnSettings root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Telerik.WinControls.UI;
using System.IO;
using System.Windows;
using System.Windows.Forms;

namespace selveLin.Classes
{
    public class GridKolonAyarlari
    {
        private static string FilePath = (Ayarlar.uygulamaKlasorYolu + "\\" + Ayarlar.SessionUser.Kullanici_Adi + "_COLUMN_SETTING.CLS");

        /// <summary>
        /// Returns false only when an exception is caught and logged. Change stays -1 unless the
        /// "FormClosing" mode finds a column whose visibility or position differs from the file,
        /// which sets it to 1. An unrecognised OperationType changes nothing but still re-saves the
        /// file.
        /// </summary>
        public static bool SaveAndGetColumnArrangementXmlFile(string OperationType, out int Change, ref GenisletilebilirRadGridView Grid, string DocumentListType)
        {
            bool Success = false;
            int Changes = -1;

            try
            {
                if (File.Exists(FilePath))
                {
                    var xDoc = XDocument.Load(FilePath);

                    var Document = xDoc.Descendants("Document").Where(O => O.Element("DocumentType").Value == DocumentListType).FirstOrDefault();

                    // Adds the Document entry the first time this list type is seen, so the column
                    // loops below always have a parent to add to.
                    if (Document == null)
                    {
                        Document = new XElement("Document", new XElement("DocumentType", DocumentListType));
                        xDoc.Element("ColumnSettings").Add(Document);
                    }

                    // Pairs of column name and target position, filled and used only by the
                    // "OpenDocument" mode.
                    var ArrangedColumns = new List<Tuple<string, int>>();

                    var Columns = Grid.Columns.ToList();

                    switch (OperationType)
                    {
                        case "OpenDocument":
                            {
                                foreach (var Col in Columns)
                                {
                                    // Columns are matched by Name, so renaming a column makes it
                                    // look new and orphans its old entry.
                                    var Element = Document.Descendants("Column").Where(O => O.Element("ColumnName").Value == Col.Name).FirstOrDefault();

                                    if (Element == null)
                                    {
                                        Document.Add(new XElement("Column",
                                        new XElement("ColumnName", Col.Name),
                                        new XElement("Visible", Col.IsVisible == true ? 1 : 0),
                                        new XElement("Order", Col.Index)
                                        ));

                                        // A column with no saved entry keeps its current index as
                                        // its target position.
                                        ArrangedColumns.Add(new Tuple<string, int>(Col.Name, Col.Index));
                                    }
                                    else
                                    {
                                        // The XElement-to-bool cast accepts both the 1/0 written
                                        // here and true/false.
                                        Col.IsVisible = (bool)Element.Element("Visible");
                                        ArrangedColumns.Add(new Tuple<string, int>(Col.Name, (int)Element.Element("Order")));
                                    }
                                }

                                break;
                            }
                        case "SaveArrangement":
                            {

                                foreach (var Col in Columns)
                                {
                                    // Unlike the open mode, this only records state and never
                                    // changes the grid.
                                    var Element = Document.Descendants("Column").Where(O => O.Element("ColumnName").Value == Col.Name).FirstOrDefault();

                                    if (Element == null)
                                    {
                                        Document.Add(new XElement("Column",
                                        new XElement("ColumnName", Col.Name),
                                        new XElement("Visible", Col.IsVisible == true ? 1 : 0),
                                        new XElement("Order", Col.Index)
                                        ));
                                    }
                                    else
                                    {
                                        // Visibility is written as 1 or 0 to match the format used
                                        // when an entry is first created.
                                        Element.Element("Visible").Value = (Col.IsVisible == true ? 1 : 0).ToString();
                                        Element.Element("Order").Value = Col.Index.ToString();
                                    }
                                }

                                break;
                            }
                        case "FormClosing":
                            {
                                foreach (var Col in Columns)
                                {
                                    var Element = Document.Descendants("Column").Where(O => O.Element("ColumnName").Value == Col.Name).FirstOrDefault();

                                    if (Element == null)
                                    {
                                        Document.Add(new XElement("Column",
                                                    new XElement("ColumnName", Col.Name),
                                                    new XElement("Visible", Col.IsVisible == true ? 1 : 0),
                                                    new XElement("Order", Col.Index)
                                                    ));
                                    }
                                    else
                                    {
                                        // Compares saved and current state without changing the
                                        // grid.
                                        var Visible = Element.Element("Visible");
                                        var Order = Element.Element("Order");

                                        bool Gorunum = (bool)Visible;
                                        int Sira = (int)Order;

                                        // Example: saved Order 2 while the column now sits at
                                        // index 0 sets Changes to 1.
                                        if (Col.IsVisible != Gorunum || Col.Index != Sira)
                                        {
                                            Changes = 1;
                                            // This leaves only the foreach, so columns after the
                                            // first difference are neither compared nor added to
                                            // the file.
                                            break;
                                        }
                                    }
                                }

                                break;
                            }
                    }

                    // The file is written in every mode, so entries added for new columns persist
                    // even in the "FormClosing" mode.
                    xDoc.Save(FilePath);

                    // Sorts by stored position; OrderBy is stable, so equal positions keep grid
                    // order. Example: A=2, B=0, C=1 gives B, C, A.
                    if (OperationType == "OpenDocument")
                    ReorderGridviewColumn(ArrangedColumns.OrderBy(X=>X.Item2).Select(X=>X.Item1).ToList(), ref Grid);
                }
                else
                {
                    // First run: only the empty root is written, the grid is left as it is, and
                    // the call still reports success.
                    CreateFileWithDefaultValues(FilePath, ref Grid);
                }

                Success = true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, Resource.Get("ErrorOccuredWhileSavingGridviewColumn"), ex);
            }

            Change = Changes;
            return Success;
        }

        private static void CreateFileWithDefaultValues(string FilePath, ref GenisletilebilirRadGridView Grid)
        {
            // Overwrites any existing file; the grid argument is not read.
            using (XmlTextWriter textWriter = new XmlTextWriter(FilePath, Encoding.UTF8))
            {
                textWriter.WriteStartDocument();
                textWriter.Formatting = Formatting.Indented;
                textWriter.Indentation = 2;
                textWriter.WriteStartElement("ColumnSettings");
                textWriter.WriteEndElement();
                textWriter.WriteEndDocument();
                textWriter.Close();
            }
        }

        /// <summary>
        /// Moves the column named at position i into index i, in increasing i, so each move only
        /// shifts columns that have not been placed yet.
        /// </summary>
        private static void ReorderGridviewColumn(List<string> Columns, ref GenisletilebilirRadGridView Grid)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                // Takes the first column with that name; names come from this grid's own columns
                // in the open mode.
                var Col = Grid.Columns.Where(O => O.Name == Columns[i]).FirstOrDefault();
                Grid.Columns.Move(Col.Index, i);
            }
        }

        public static void SaveColumn(ref GenisletilebilirRadGridView Grid, string DocumentListType)
        {
            // Nothing is written if the user answers No.
            if (MessageBox.Show(Resource.Get("AreYouSureToSaveColumnArrangements"), Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                int ChangeState;
                // The change flag is not used in this mode, where it always stays -1.
                var Result = SaveAndGetColumnArrangementXmlFile("SaveArrangement", out ChangeState, ref Grid, DocumentListType);

                if (Result)
                {
                    MessageBox.Show(Resource.Get("ColumnArrangementsSaved"), Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(Resource.Get("ErrorOccuredWhileSavingGridviewColumn"), Resource.Get("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Only acts on menus opened from a column header cell.
        /// </summary>
        public static void HideConditionalFormattingMenuItem(ref Telerik.WinControls.UI.ContextMenuOpeningEventArgs e)
        {
            if (e.ContextMenuProvider.GetType() == typeof(GridHeaderCellElement))
            {
                // Menu items are matched by their displayed text, so the lookup uses the same
                // localized resource string the grid shows.
                string ConditionalFormattingText = Resource.Get("RadGridStringId.ConditionalFormattingMenuItem");

                for (int i = 0; i < e.ContextMenu.Items.Count; i++)
                {
                    if (e.ContextMenu.Items[i].Text == ConditionalFormattingText)
                    {
                        // Collapses the matching item together with the item right after it.
                        e.ContextMenu.Items[i].Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                        e.ContextMenu.Items[i + 1].Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Custom format strings for DateTime formatting and exact parsing.
    /// </summary>
    public sealed class TarihFormatlari
    {
        public static readonly string DateTimeSQLFormatLong = "yyyyMMdd HH:mm:ss";
        public static readonly string DateTimeSQLFormatShort = "yyyyMMdd";
        public static readonly string DateTimeTRFormatShort = "dd-MM-yyyy";
        public static readonly string DateTimeTRFormatLong = "dd-MM-yyyy HH:mm:ss";
        /// <summary>
        /// No separators, so the result is a fixed 14-digit string.
        /// </summary>
        public static readonly string DateTimeUniqueFormat = "yyyyMMddHHmmss";
        public static readonly string DateTimeGIBFormatShort = "yyyy-MM-dd";
        /// <summary>
        /// The T is not a format specifier, so it is copied literally between the date and the
        /// time.
        /// </summary>
        public static readonly string DateTimeGIBFormatLong = "yyyy-MM-ddTHH:mm:ss";
        public static readonly string DateTimeGIBFormatTime = "HH:mm:ss";
        public static readonly string DateTimeLucaFormatShort = "dd/MM/yyyy";
    }
}
