/*
 * Handles the events of the shared document grid and its pager: the navigator buttons, the
 * page-number box and the page-size box call SayfalamaIslemleri with an action key, and sorting
 * and filtering prepare the ORDER BY text and per-column filter expressions that this paging step
 * uses. Several handlers share state. CellClick, CellBeginEdit and ContextMenuOpening record
 * processedFilterColumn and satirIndex, which the sort, filter, double-click and right-click
 * handlers read later. A filter change stores its expression in the column's filtreListesi entry
 * before paging runs. Double-click and right-click open preview forms and context menus chosen by
 * BelgeListesiTipi, and the menu items write form results back into the selected row.
 */
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Data;
using System.Windows.Forms;
using System;
using selveLin.Classes;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using selveLin.eSMMService;
using selveLin.Forms;
using System.ComponentModel;
using System.Xml.Linq;
using selveLin.eSMM;
using Telerik.WinControls.Data;
using Action = System.Action;

namespace selveLin.Tools
{
    public partial class ucCommonGrid : UserControl
    {
        #region grid uzerindeki buttonlarin eventleri

        /// <summary>
        /// Each navigator button passes a fixed action key to SayfalamaIslemleri, which does the
        /// actual page move and reload.
        /// </summary>
        private void bnMoveFirstItem_Click(object sender, EventArgs e)
        {
            SayfalamaIslemleri("MoveFirst");
        }

        private void bnMovePreviousItem_Click(object sender, EventArgs e)
        {
            SayfalamaIslemleri("MovePrevious");
        }

        /// <summary>
        /// Only Enter acts. An empty box is refilled with the current page, shown 1-based as
        /// Position + 1, so for Position 0 it shows 1.
        /// </summary>
        private void bnPositionItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (bnPositionItem.Text.Length == 0)
                {
                    bnPositionItem.Text = (bsDocumentList.Position + 1).ToString();
                }
                else
                {
                    int sayfaNo;
                    // TryParse leaves sayfaNo at 0 when the text is not a number, so the range
                    // check below treats that like an explicit 0.
                    int.TryParse(bnPositionItem.Text, out sayfaNo);
                    // Page numbers run from 1 to the binding source's Count. Zero, text that is not
                    // a number, or a value past the end puts back the current page, which is
                    // Position + 1.
                    if (sayfaNo == 0 || sayfaNo > bsDocumentList.Count)
                    {
                        bnPositionItem.Text = (bsDocumentList.Position + 1).ToString();
                    }
                    else
                        SayfalamaIslemleri("PositionItem");
                }
            }
        }

        private void bnMoveNextItem_Click(object sender, EventArgs e)
        {
            SayfalamaIslemleri("MoveNext");
        }

        private void bnMoveLastItem_Click(object sender, EventArgs e)
        {
            SayfalamaIslemleri("MoveLast");
        }

        /// <summary>
        /// A positive page size reloads the list unless ciftCagriyiEngelle is set. A value of 0 or
        /// less is replaced with sayfaKapasitesi.
        /// </summary>
        private void nudListCapacity_ValueChanged(object sender, EventArgs e)
        {
            if (nudListCapacity.Value > 0 && !ciftCagriyiEngelle)
            {
                SayfalamaIslemleri("NumericValueChanged");
            }
            else if (nudListCapacity.Value <= 0)
            {
                // The guard is raised before writing Value because that write fires this handler
                // again. For example, with sayfaKapasitesi 50 the re-entry sees 50 > 0 but the
                // flag is true, so no extra paging call is made.
                ciftCagriyiEngelle = true;
                nudListCapacity.Value = sayfaKapasitesi;
                ciftCagriyiEngelle = false;
            }
        }

        /// <summary>
        /// Marking the wheel event as handled stops the wheel from stepping the page size, so the
        /// size only changes by typing or by the arrows. The cast assumes WinForms passes
        /// HandledMouseEventArgs here.
        /// </summary>
        private void nudListCapacity_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Lets through only digits and control characters such as Backspace, so a box using this
        /// handler cannot take letters, signs or separators.
        /// </summary>
        private void component_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #endregion grid uzerindeki buttonlarin eventleri

        #region common grid

        /// <summary>
        /// Reacts only when the grid's sort descriptors include one on processedFilterColumn, the
        /// column last clicked or edited. Sorts on any other column change nothing here.
        /// </summary>
        private void gvDocumentList_SortChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            SortDescriptor aktifSiralamaKriteri = e.GridViewTemplate.SortDescriptors.Where(O => O.PropertyName == processedFilterColumn).FirstOrDefault();
            if (aktifSiralamaKriteri != null)
            {
                siralamaKolonumu = true;
                // Builds the ORDER BY fragment with the column name in double quotes. An ascending
                // sort on a column named Tarih gives: ORDER BY "Tarih" ASC.
                genelSiralamaSorgusu = aktifSiralamaKriteri.Direction == ListSortDirection.Ascending ? " ORDER BY \"" + aktifSiralamaKriteri.PropertyName + "\" ASC" : " ORDER BY \"" + aktifSiralamaKriteri.PropertyName + "\" DESC";
                // siralamaKolonumu is true only for the length of this call, so SayfalamaIslemleri
                // can tell that a sort, not a filter, started this reload.
                SayfalamaIslemleri("FilterChanged");
                siralamaKolonumu = false;
            }
        }

        #region Gridde Kullanıcıya Yardımcı Olan Kısayollar
        /// <summary>
        /// Keyboard shortcuts: F5 clicks the refresh button, F2 saves the column layout under the
        /// list type's name, Space toggles the row's check mark, and F3 clicks the update-records
        /// button.
        /// </summary>
        private void gvDocumentList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                this.btnSayfayiYenile.PerformClick();
            }
            else if (e.KeyCode == Keys.F2)
            {
                GridKolonAyarlari.SaveColumn(ref gvListe, BelgeListesiTipi.ToString());
            }
            else if (e.KeyCode == Keys.Space && gvListe.CurrentRow.Index != -1)
            {
                // The check mark is flipped in the bound DataTable row, found by matching its Id
                // to the current grid row's Id, not in the grid cell. The grid picks up the change
                // through data binding. This assumes the DataSource is a DataTable with an int Id
                // column.
                var query = (gvListe.DataSource as DataTable).AsEnumerable().Where(c => c.Field<int>("Id") == (int)gvListe.CurrentRow.Cells["Id"].Value);
                DataRow dr = query.FirstOrDefault();
                if ((bool)dr["Secili"]) // Checkbox değeri
                {
                    dr["Secili"] = false;
                }
                else
                {
                    dr["Secili"] = true;
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                btnKayitlariGuncelle.PerformClick();
            }
        }
        #endregion Gridde Kullanıcıya Yardımcı Olan Kısayollar

        /// <summary>
        /// Rewrites the filter expression of processedFilterColumn for Boolean and DateTime columns
        /// and stores it in that column's filtreListesi entry. Other column types, and DateTime
        /// expressions without # delimiters, are left unstored.
        /// </summary>
        void PrepareCustomFilterExpression()
        {
            if (processedFilterColumn.Length > 0)
            {
                bool IsProcessed = false;
                FilterDescriptor filter = gvListe.Columns[processedFilterColumn].FilterDescriptor;
                string filterExpression = filter != null ? filter.Expression : "";

                string columntype = gvListe.Columns[processedFilterColumn].DataType.Name;
                switch (columntype)
                {
                    case "Boolean":
                        IsProcessed = true;
                        // Boolean literals become numbers, so an expression such as [Secili] =
                        // True turns into [Secili] = 1.
                        filterExpression = filterExpression.Replace("True", "1").Replace("False", "0");
                        break;
                    case "DateTime":
                        if (filterExpression.Contains("#"))//ilgili tarihlerde expression formatı
                        {
                            IsProcessed = true;
                            // Splitting on # puts the date literals at odd indices. For an
                            // expression of the form [Tarih] = #09/12/2021 00:00:00#, index 0 is
                            // "[Tarih] = ", index 1 is the date and index 2 is the text after it.
                            string[] substrings = filterExpression.Split('#');
                            List<DateTime> tarihListesi = new List<DateTime>();

                            DateTime kolonDegeri = new DateTime();
                            // kolonDegeri stays at midnight of the default DateTime when there is
                            // no filter or when the filter is composite. In that case every date
                            // is parsed from the expression text below.
                            if (filter != null && filter.GetType().Name != "CompositeFilterDescriptor")
                            {
                                kolonDegeri = (System.DateTime)filter.Value;
                            }

                            for (int i = 1; i < substrings.Length; i += 2)
                            {
                                // When the filter value has a time of day, every date slot gets
                                // that same value. The dates written in the expression are not
                                // read in this case.
                                if (kolonDegeri.Hour != 0 || kolonDegeri.Minute != 0 || kolonDegeri.Second != 0)
                                {
                                    tarihListesi.Add(new DateTime(kolonDegeri.Year, kolonDegeri.Month, kolonDegeri.Day, kolonDegeri.Hour, kolonDegeri.Minute, kolonDegeri.Second));
                                }
                                else // saat yok ise (örn: 09/12/2021 00:00:00)
                                {
                                    // Date text is read as month/day/year. From 09/12/2021 this
                                    // gives month 9, day 12, year 2021, at midnight.
                                    string[] incomingDateArray = substrings[i].Split(' ')[0].Split('/');
                                    int month = Convert.ToInt32(incomingDateArray[0]);
                                    int day = Convert.ToInt32(incomingDateArray[1]);
                                    int year = Convert.ToInt32(incomingDateArray[2]);
                                    tarihListesi.Add(new DateTime(year, month, day, 0, 0, 0));
                                }
                            }

                            List<FilterOperator> isEittirmeyenOperatorler = new List<FilterOperator>()
                            {
                                FilterOperator.IsEqualTo,
                                FilterOperator.IsNotEqualTo,
                                FilterOperator.IsLessThanOrEqualTo,
                                FilterOperator.IsGreaterThan
                            };

                            // For a timed value with one of these four operators, one second is
                            // added to the only date, or to the second one when there are two. For
                            // example, 09:12:00 becomes 09:12:01.
                            if ((kolonDegeri.Hour != 0 || kolonDegeri.Minute != 0 || kolonDegeri.Second != 0) && isEittirmeyenOperatorler.Contains(filter.Operator))
                            {
                                if (tarihListesi.Count == 1)
                                {
                                    tarihListesi[0] = tarihListesi[0].AddSeconds(1);
                                }
                                else
                                {
                                    tarihListesi[1] = tarihListesi[1].AddSeconds(1);
                                }
                            }

                            filterExpression = "";
                            int indexS = 0;
                            for (int i = 1; i < substrings.Length; i += 2)
                            {
                                // Rebuilds the expression by putting each text piece back in front
                                // of its date, now quoted in TarihFormatlari.DateTimeSQLFormatLong
                                // format. The text after the last date is dropped, except for a
                                // lone closing parenthesis, which is appended below.
                                filterExpression += substrings[i - 1] + "'" + tarihListesi[indexS].ToString(TarihFormatlari.DateTimeSQLFormatLong) + "'";
                                indexS++;
                            }
                            if (substrings[substrings.Length - 1] == ")")
                            {
                                filterExpression += ")";
                            }
                        }
                        break;
                    default:
                        break;
                }
                if (IsProcessed)
                {
                    // The lookup assumes filtreListesi already holds an entry for
                    // processedFilterColumn.
                    filtreListesi.Where(F => F.FilterColumnName == processedFilterColumn).FirstOrDefault().ExpressionOfFilter = filterExpression;
                }
            }
        }
        private void gvDocumentList_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            GridFilterCellElement filterCell = e.ContextMenuProvider as GridFilterCellElement;
            if (filterCell != null)
            {
                //Filter menusundeki boolean seçenekte gösterilen ismi triger etmek için
                processedFilterColumn = filterCell.ColumnInfo.FieldName;
            }

            // The event args are passed by reference so GridKolonAyarlari can change the menu
            // before it opens.
            GridKolonAyarlari.HideConditionalFormattingMenuItem(ref e);
        }

        /// <summary>
        /// Stores the new filter expression for processedFilterColumn and reloads the list. It does
        /// nothing when no column has been recorded yet.
        /// </summary>
        private void gvDocumentList_FilterChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (processedFilterColumn.Length == 0) return;

            bool IsProcessed = false;
            string expressionOfFilter = "";
            FilterDescriptor filter = gvListe.Columns[processedFilterColumn].FilterDescriptor; //gridin kolonunu seçerek yaptığımız filterin referansı

            if (filter != null)
            {
                if (filter.GetType() == typeof(DateFilterDescriptor))
                {
                    // The time of day in the filter value decides whether the date filter compares
                    // the time too. A midnight value compares whole days.
                    DateTime test = Convert.ToDateTime(filter.Value);
                    if (test.TimeOfDay > new TimeSpan(0))
                    {
                        ((DateFilterDescriptor)filter).IgnoreTimePart = false; // Örn: 09/12/2021 09:12:00
                    }
                    else
                    {
                        ((DateFilterDescriptor)filter).IgnoreTimePart = true; // Not Equal (Does not equal DateTime.Now.Date) : Örn: 09/12/2021 09:03:15 yazınca bu tarihteki bütün saatleri hariç tutar ignnoreTimePart true olunca
                    }
                }

                expressionOfFilter = filter.Expression;
            }

            // Boolean filters are applied at once. Other types are applied only when the grid is
            // not in edit mode, because while the filter cell is being typed into, CellEndEdit
            // applies the filter instead.
            if (gvListe.Columns[processedFilterColumn].DataType.Name == "Boolean")
            {
                // An empty expression means a filter was removed. It triggers a reload only if an
                // expression was stored before, so clearing an already empty filter does not
                // reload.
                if (expressionOfFilter == "") //filtre kendisi silinirken boş gönderiyr
                {
                    if (filtreListesi.Where(F => F.FilterColumnName == processedFilterColumn).FirstOrDefault().ExpressionOfFilter != "")
                    {
                        IsProcessed = true;
                    }
                }
                else
                {
                    IsProcessed = true;
                }
            }
            else
            {
                if (!gvListe.IsInEditMode)
                {
                    if (expressionOfFilter == "") //filtre kendisi silinirken boş gönderiyr
                    {
                        if (filtreListesi.Where(F => F.FilterColumnName == processedFilterColumn).FirstOrDefault().ExpressionOfFilter != "")
                        {
                            IsProcessed = true;
                        }
                    }
                    else
                    {
                        IsProcessed = true;
                    }
                }
            }
            if (IsProcessed)
            {
                filtreListesi.Where(F => F.FilterColumnName == processedFilterColumn).FirstOrDefault().ExpressionOfFilter = expressionOfFilter;
                SayfalamaIslemleri("FilterChanged");
            }
        }

        /// <summary>
        /// For the filter row (RowIndex -1) of a date column, the editor shows a short date format
        /// and starts at today's date when it has no value yet.
        /// </summary>
        private void gvDocumentList_CellEditorInitialized(object sender, GridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 && e.Column.GetType() == typeof(GridViewDateTimeColumn)) // Filterde Listelemede Sadece Tarih Aralığında Ara Seçildiğinde Tetikleniyor
            {
                RadDateTimeEditor radDateTimeEditor = gvListe.ActiveEditor as RadDateTimeEditor;
                if (radDateTimeEditor != null)
                {
                    RadDateTimeEditorElement radDateTimeElement = ((RadDateTimeEditor)gvListe.ActiveEditor).EditorElement as RadDateTimeEditorElement;
                    if (radDateTimeElement != null)
                    {
                        radDateTimeElement.Format = DateTimePickerFormat.Short;
                        if (!radDateTimeElement.Value.HasValue)
                        {
                            // The default value is set between BeginEdit and EndEdit on the editor
                            // so that it is committed as the editor's value.
                            radDateTimeEditor.BeginEdit();
                            radDateTimeElement.Value = DateTime.Now.Date;
                            radDateTimeEditor.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the field name and the starting value of the filter cell so that CellEndEdit can
        /// tell whether the value changed.
        /// </summary>
        private void gvDocumentList_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                //Hücredeki değerin triger edilmesi için yardımcı olur.
                processedFilterColumn = e.Column.FieldName;
                ilkHucreDegeri = gvListe.MasterView.TableFilteringRow.Cells[processedFilterColumn].Value;
            }
        }

        private void gvDocumentList_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            //Hücredeki değerin triger edilmesi için yardımcı olur.
            processedFilterColumn = e.Column.Name;

            // Uses satirIndex from the last CellClick, not the event's row, so this runs only
            // after a click on a filter or header cell. Boolean columns are skipped because
            // FilterChanged already handles them.
            if (satirIndex == -1 && gvListe.Columns[processedFilterColumn].DataType.Name != "Boolean")
            {
                Object son = gvListe.MasterView.TableFilteringRow.Cells[processedFilterColumn].Value;
                // The end value is compared as an object with the value saved in CellBeginEdit.
                // Only when they differ is the stored expression replaced, with an empty string if
                // the column has no filter.
                if (ilkHucreDegeri != son)
                {
                    FilterDescriptor filter = gvListe.Columns[processedFilterColumn].FilterDescriptor;
                    filtreListesi.Where(F => F.FilterColumnName == processedFilterColumn).FirstOrDefault().ExpressionOfFilter = filter != null ? filter.Expression : "";
                    SayfalamaIslemleri("FilterChanged");
                    // This is the IsProcessed field, not a local. Setting it makes the next
                    // SelectionChanged put the scroll bars back.
                    IsProcessed = true;
                }
            }
        }

        /// <summary>
        /// Sortlama işleminden focus scroll barlarını kaybediyor sıfır noktasına set ediyordu
        /// </summary>
        private void gvDocumentList_SelectionChanged(object sender, EventArgs e)
        {
            // Runs once after a filter edit: it writes back the saved scroll positions and then
            // clears the flag. Each bar is set in its own try, so a failure on the vertical bar
            // does not stop the horizontal one.
            if (IsProcessed)
            {
                try
                {
                    gvListe.TableElement.VScrollBar.Value = dikeyScrollKonumu;
                }
                catch { }

                try
                {
                    gvListe.TableElement.HScrollBar.Value = yatayScrollKonumu;
                }
                catch { }

                IsProcessed = false;
            }
        }

        private void gvDocumentList_CellClick(object sender, GridViewCellEventArgs e)
        {
            //Hücredeki değerin triger edilmesi için yardımcı olur.
            processedFilterColumn = e.Column.Name;

            // satirIndex holds the clicked data row, or -1 for the header or filter row. The
            // double-click, right-click and filter-end handlers read it.
            if (e.RowIndex >= 0) satirIndex = e.RowIndex;
            else satirIndex = -1;
        }

        #region grid uzerindeki sağ tık işlemleri
        private void gvDocumentList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //gridin ilk yüklendiğinde eventin çalışmaması için kontrol
            if (satirIndex > -1)
            {
                // Works on the first selected row, not necessarily the row under the cursor.
                GridViewRowInfo satir = gvListe.SelectedRows[0];

                if (BelgeListesiTipi == ListeTipleri.EsmmGonderilenListe || BelgeListesiTipi == ListeTipleri.EsmmGonderilenListeArsiv)
                {
                    // The LutfenBekleyiniz object is disposed on both the success path and the
                    // error path, before the preview dialog opens or the error is logged.
                    selveLin.Classes.LutfenBekleyiniz x = new selveLin.Classes.LutfenBekleyiniz("Belge önizleme oluşturuluyor, lütfen bekleyiniz");
                    try
                    {
                        selveLin.eSMMService.SerbestMeslekWebService dHizmeti = GenelMethodlar.eSMMServisGetir();
                        string pdfDosyaYolu = BelgeleriGonder.eSMMGonderilenFaturaOnizleme(lanraVoEnt, dHizmeti, satir.Cells["FaturaNumarasi"].Value.ToString(), satir.Cells["EttnNumarasi"].Value.ToString());

                        frmEsmmyiGoster eSmmPreview = new frmEsmmyiGoster();
                        string xmlDosyaYolu = satir.Cells["XmlDosyaYolu"].Value.ToString();
                        // When the row has no XML path but does have an XmlDosyaId, the path is
                        // looked up by Id and ETTN, and the first result's path is used.
                        if (String.IsNullOrEmpty(xmlDosyaYolu) && !String.IsNullOrEmpty(satir.Cells["XmlDosyaId"].Value.ToString()))
                        {
                            List<Tuple<int, string>> xmlDosyasi = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> { new Tuple<int, string>((int)satir.Cells["XmlDosyaId"].Value, satir.Cells["EttnNumarasi"].Value.ToString()) });
                            xmlDosyaYolu = xmlDosyasi[0].Item2;
                        }
                        eSmmPreview.xmlDosyaYolu = xmlDosyaYolu;
                        eSmmPreview.pdfDosyaYolu = pdfDosyaYolu;

                        x.Dispose();
                        eSmmPreview.ShowDialog();
                        eSmmPreview.Dispose();
                    }
                    catch (Exception exc)
                    {
                        x.Dispose();
                        // Errors are logged with the invoice number, and no preview is shown.
                        Logger.WriteLineError(true, "FaturaNumarası : " + satir.Cells["FaturaNumarasi"].Value.ToString(), exc, false);
                    }
                }
                else
                {
                    //e-fatura sender pdf buton bakıyor İNVOCIE değilse ARSIV diyor..
                    ListeTipleri secilmisTip = BelgeListesiTipi;
                    // For rows whose FaturaTuru column is present, the list type is narrowed by
                    // invoice type. E-FATURA in FaturaGonderilenListe becomes
                    // EfaturaGonderilenListe, and in its archive list it becomes
                    // EfaturaGonderilenListeArsiv. Other invoice types map to the Earsiv lists in
                    // the same way, and all other list types stay unchanged.
                    if (gvListe.Columns.Contains("FaturaTuru"))
                    {
                        if (satir.Cells["FaturaTuru"].Value.ToString() == "E-FATURA")
                        {
                            secilmisTip = BelgeListesiTipi == ListeTipleri.FaturaGonderilenListe ? ListeTipleri.EfaturaGonderilenListe : BelgeListesiTipi == ListeTipleri.FaturaGonderilenListeArsiv ? ListeTipleri.EfaturaGonderilenListeArsiv : BelgeListesiTipi;
                        }
                        else // E-ARSIV
                        {
                            secilmisTip = BelgeListesiTipi == ListeTipleri.FaturaGonderilenListe ? ListeTipleri.EarsivGonderilenListe : BelgeListesiTipi == ListeTipleri.FaturaGonderilenListeArsiv ? ListeTipleri.EarsivGonderilenListeArsiv : BelgeListesiTipi;
                        }
                    }


                    frmBelgeyiGoster ff = new frmBelgeyiGoster(secilmisTip, null);
                    ff.lanraVoEnt = lanraVoEnt;
                    ff.belgeId = (int)satir.Cells["Id"].Value;

                    string xmlDosyaYolu = satir.Cells["XmlDosyaYolu"].Value.ToString();
                    if (String.IsNullOrEmpty(xmlDosyaYolu) && !String.IsNullOrEmpty(satir.Cells["XmlDosyaId"].Value.ToString()))
                    {
                        List<Tuple<int, string>> xmlDosyasi = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> { new Tuple<int, string>((int)satir.Cells["XmlDosyaId"].Value, satir.Cells["EttnNumarasi"].Value.ToString()) });
                        xmlDosyaYolu = xmlDosyasi[0].Item2;
                    }
                    ff.xmlDosyaYolu = xmlDosyaYolu;

                    ff.ShowDialog();

                    ff.Dispose();
                }
            }
        }
        #endregion grid uzerindeki sağ tık işlemleri

        /// <summary>
        /// Seçili kolonunu değiştirebilmeyi sağlıyor
        /// </summary>
        private void gvDocumentList_ValueChanging(object sender, ValueChangingEventArgs e)
        {
            // When the check box in the Secili column is toggled, the new value is written
            // straight to the matching DataTable row, found by Id, as in the Space shortcut.
            if (sender is RadCheckBoxEditor && gvListe.CurrentColumn.FieldName == "Secili")
            {
                if (gvListe.CurrentRow.Index != -1)
                {
                    var query = (gvListe.DataSource as DataTable).AsEnumerable().Where(c => c.Field<int>("Id") == (int)gvListe.CurrentRow.Cells["Id"].Value);
                    DataRow dr = query.FirstOrDefault();
                    dr["Secili"] = (bool)e.NewValue;
                }
            }
        }
        #endregion common grid

        #region Seçili Satır Üzerindeki İşlemler

        #region Belge Profili Değiştirme Alanları

        /// <summary>
        /// Right-click opens a menu only after a data row has been clicked. Taxpayer lists and ERP
        /// account-card lists do not get the document menu. Among the ERP lists, only the e-fatura
        /// and e-irsaliye ones get the account-card menu, and only under the conditions below.
        /// </summary>
        private void gvListe_MouseUp(object sender, MouseEventArgs e)
        {
            //gridin ilk yüklendiğinde eventin çalışmaması için kontrol
            if (satirIndex > -1)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (BelgeListesiTipi != ListeTipleri.EfaturaMukellefListe && BelgeListesiTipi != ListeTipleri.EirsaliyeMukellefListe && BelgeListesiTipi != ListeTipleri.EfaturaErpCariKartListe && BelgeListesiTipi != ListeTipleri.EarsivErpCariKartListe && BelgeListesiTipi != ListeTipleri.EirsaliyeErpCariKartListe)
                    {
                        // For list types outside the e-irsaliye lists, the document-response item
                        // is collapsed before the document menu opens.
                        if (BelgeListesiTipi != ListeTipleri.EirsaliyeGonderilenListe && BelgeListesiTipi != ListeTipleri.EirsaliyeGonderilenListeArsiv && BelgeListesiTipi != ListeTipleri.EirsaliyeGelenListe && BelgeListesiTipi != ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe && BelgeListesiTipi != ListeTipleri.EirsaliyeGelenListeArsiv)
                        {
                            miBelgeYanitiniAc.Visibility = ElementVisibility.Collapsed;
                        }

                        // The menu opens 60 pixels left of and 17 pixels above the cursor, the
                        // same offset used for the account-card menu.
                        rcmBelgeIslemleri.Show(Control.MousePosition.X - 60, Control.MousePosition.Y - 17);
                    }
                    else if (BelgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe && gvListe.SelectedRows.Count == 1)
                    {
                        // For an e-fatura ERP account card with exactly one selected row, the
                        // profile item is shown. The label item is shown only for e-fatura
                        // taxpayers whose profile is neither IHRACAT nor YOLCUBERABERFATURA.
                        miEtiketSec.Visibility = ElementVisibility.Collapsed;
                        miFaturaProfiliDegistir.Visibility = ElementVisibility.Visible;

                        //sadece e-fatura tipindeki cariler düzenlenebiliyor
                        if (gvListe.SelectedRows[0].Cells["eFaturaMukellefiMi"].Value.ToString() == "EVET")
                        {
                            string faturaprofili = gvListe.SelectedRows[0].Cells["FaturaProfili"].Value.ToString();
                            if (faturaprofili != eFaturaSenaryolari.IHRACAT.ToString() && faturaprofili != eFaturaSenaryolari.YOLCUBERABERFATURA.ToString())
                            {
                                miEtiketSec.Visibility = ElementVisibility.Visible;
                            }
                        }
                        rcmErpCariKartIslemleri.Show(Control.MousePosition.X - 60, Control.MousePosition.Y - 17);
                    }
                    else if (BelgeListesiTipi == ListeTipleri.EirsaliyeErpCariKartListe && gvListe.SelectedRows.Count == 1 && gvListe.SelectedRows[0].Cells["eIrsaliyeMukellefiMi"].Value.ToString() == "EVET")
                    {
                        miEtiketSec.Visibility = ElementVisibility.Visible;
                        miFaturaProfiliDegistir.Visibility = ElementVisibility.Collapsed;
                        rcmErpCariKartIslemleri.Show(Control.MousePosition.X - 60, Control.MousePosition.Y - 17);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the label form for the selected account. On OK it copies the chosen label and the
        /// record date into the row's cells, and the form is disposed either way.
        /// </summary>
        private void miEtiketSec_Click(object sender, EventArgs e)
        {
            string vknTckn = gvListe.SelectedRows[0].Cells["VknTckn"].Value.ToString();
            string cariKod = gvListe.SelectedRows[0].Cells["CariKod"].Value.ToString();

            frmErpEtiketSec frm = new frmErpEtiketSec(cariKod, vknTckn, BelgeListesiTipi);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                gvListe.SelectedRows[0].Cells["Etiket"].Value = frm.etiket;
                gvListe.SelectedRows[0].Cells["KayitTarihi"].Value = frm.kayitTarihi;

                MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            frm.Dispose();
        }

        private void miFaturaProfiliDegistir_Click(object sender, EventArgs e)
        {
            // Finds the account's DataRow by VKN/TCKN and account code. Single quotes are doubled
            // to escape them in the DataTable filter, so a code such as AB'C is matched as
            // 'AB''C'.
            var query = (gvListe.DataSource as DataTable)
                .Select("VknTckn = '" + Convert.ToString(gvListe.SelectedRows[0].Cells["VknTckn"].Value).Replace("'", "''") + "' and CariKod = '" + Convert.ToString(gvListe.SelectedRows[0].Cells["CariKod"].Value).Replace("'", "''") + "'");
            DataRow dr = query.FirstOrDefault();

            frmCariFaturaProfiliDegistir f = new frmCariFaturaProfiliDegistir(dr, BelgeListesiTipi);

            string hata = "";

            // An e-fatura taxpayer without a label gets a warning, and the profile form is not
            // shown.
            if (string.IsNullOrEmpty(dr["Etiket"].ToString()) && GenelMethodlar.eFaturaMukellefiMi(dr["VknTckn"].ToString()) == 1)
            {
                hata = "Fatura profili seçmeden önce etiket seçmeniz gerekmektedir!";
            }

            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // On OK the taxpayer flag and the invoice profile returned by the form are
                    // written back into the selected row's cells.
                    gvListe.SelectedRows[0].Cells["eFaturaMukellefiMi"].Value = f.eFaturaMukellefiMi;
                    gvListe.SelectedRows[0].Cells["FaturaProfili"].Value = f.faturaProfili;

                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                f.Dispose();
            }
        }
        #endregion Belge Profili Değiştirme Alanları

        #endregion Seçili Satır Üzerindeki İşlemler
    }
}
