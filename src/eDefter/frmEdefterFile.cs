/*
 * Loads a journal Excel export into the grid, checks it, and lets the user send it or export it to
 * CSV or Excel. Choosing a file runs DosyaSec, which calls GetYevmiyeDataTable; that method reads
 * the sheet through GetExcelDataTable and fills a CreateTemplate table. The result must fall
 * within one month, and GenelMethodlar.Control checks it before it is bound to gvListe. DosyaSec
 * sets the date fields and hataMesajlari, which the send and error-list buttons read later. The
 * CSV and Excel handlers export whatever table gvListe holds. Which of the send or error buttons
 * is visible shows whether the checks found errors, and both export prompts read that state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using selveLin.Classes;
using selveLin.Forms;
using Ionic.Zip;
using selveLin.Tools;
using System.Threading.Tasks;
using NReco.PdfGenerator;

namespace selveLin.eDefter
{
    public partial class frmEdefterFile : RadForm
    {
        /// <summary>
        /// Earliest ENTERED_DATE of the last accepted file. It stays null until DosyaSec accepts a
        /// file and is passed, with the end date below, to GenelMethodlar.DefterGonder.
        /// </summary>
        private DateTime? enteredDateStartTime = null;
        /// <summary>
        /// Latest ENTERED_DATE of the last accepted file. DosyaSec sets it only after the same-year
        /// and same-month checks pass.
        /// </summary>
        private DateTime? enteredDateEndTime = null;
        /// <summary>
        /// Error rows returned by GenelMethodlar.Control for the loaded file. It is null before any
        /// load and after a load that yields no rows, and it is handed unchanged to the error-list
        /// form.
        /// </summary>
        public DataTable hataMesajlari = null;

        /// <summary>
        /// The designer gives the buttons the "Fluent" theme; the assignments below replace it with
        /// Ayarlar.SilverTheme.
        /// </summary>
        public frmEdefterFile()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the handlers capture controls that are
            // created there.
            EventleriOlustur();
            ThemeName = Ayarlar.SilverTheme;
            pnlInfo.ThemeName = Ayarlar.SilverTheme;
            btnCsv.ThemeName = Ayarlar.SilverTheme;
            btnExcel.ThemeName = Ayarlar.SilverTheme;
            btnDosyaSec.ThemeName = Ayarlar.SilverTheme;
            btnDefterGonder.ThemeName = Ayarlar.SilverTheme;
            btnDefterHatalariniGoster.ThemeName = Ayarlar.SilverTheme;
            gvListe.ThemeName = Ayarlar.SilverTheme;
        }

        #region COMPONENTS
        #region BUTTONS

        #region Excel&CSV&SelectFile
        /// <summary>
        /// Hooks up hover colours, the credit/MB refresh, file selection, sending and the error
        /// list. The CSV and EXCEL clicks are wired in the designer instead.
        /// </summary>
        private void EventleriOlustur()
        {
            btnDosyaSec.ButtonElement.ShowBorder = false;
            btnDefterGonder.ButtonElement.ShowBorder = false;
            btnDefterHatalariniGoster.ButtonElement.ShowBorder = false;
            btnCsv.ButtonElement.ShowBorder = false;
            btnExcel.ButtonElement.ShowBorder = false;
            btnDefterFileKalanMB.ButtonElement.ShowBorder = false;

            // `leave` is the same colour the designer uses for btnDefterFileKalanMB's text.
            // MouseMove sets each button's background to `move`, and MouseLeave puts `leave` back.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);

            btnDosyaSec.MouseMove += (s, e) => { btnDosyaSec.BackColor = move; btnDosyaSec.Cursor = Cursors.Hand; };
            btnCsv.MouseMove += (s, e) => { btnCsv.BackColor = move; btnCsv.Cursor = Cursors.Hand; };
            btnExcel.MouseMove += (s, e) => { btnExcel.BackColor = move; btnExcel.Cursor = Cursors.Hand; };
            btnDefterFileKalanMB.MouseMove += (s, e) => { btnDefterFileKalanMB.BackColor = move; btnDefterFileKalanMB.Cursor = Cursors.Hand; };
            btnDosyaSec.MouseLeave += (s, e) => btnDosyaSec.BackColor = leave;
            btnCsv.MouseLeave += (s, e) => btnCsv.BackColor = leave;
            btnExcel.MouseLeave += (s, e) => btnExcel.BackColor = leave;
            btnDefterFileKalanMB.MouseLeave += (s, e) => btnDefterFileKalanMB.BackColor = leave;

            // The Load handler returns at once, and the credit/MB info is fetched on a thread-pool
            // task.
            this.Load += (s, e) =>
            {
                Task.Factory.StartNew(() =>
                {
                    // This static switch turns off the cross-thread control check for the whole
                    // process, not just this form. The helper can then set the button from the
                    // task's thread, and the check stays off afterwards.
                    Control.CheckForIllegalCrossThreadCalls = false;
                    GenelMethodlar.KontorMbBilgisiGetir(btnDefterFileKalanMB, this);
                });
            };
            // A click fetches the info again, this time on the UI thread.
            btnDefterFileKalanMB.Click += (s, e) => GenelMethodlar.KontorMbBilgisiGetir(btnDefterFileKalanMB, this);
            btnDosyaSec.Click += (s, e) =>
            {
                DosyaSec();
            };

            btnDefterGonder.MouseMove += (s, e) => { btnDefterGonder.BackColor = move; btnDefterGonder.Cursor = Cursors.Hand; };
            btnDefterGonder.MouseLeave += (s, e) => btnDefterGonder.BackColor = leave;
            // The dates are null until a file is accepted. After a rejected load they still hold
            // the previous file's range.
            btnDefterGonder.Click += (s, e) => GenelMethodlar.DefterGonder(gvListe, enteredDateStartTime, enteredDateEndTime, txtDokumanAciklamasi);

            btnDefterHatalariniGoster.MouseMove += (s, e) => { btnDefterHatalariniGoster.BackColor = move; btnDefterHatalariniGoster.Cursor = Cursors.Hand; };
            btnDefterHatalariniGoster.MouseLeave += (s, e) => btnDefterHatalariniGoster.BackColor = leave;
            // Shows the current hataMesajlari modally and disposes the form once it closes. This
            // button is made visible only when that table has rows.
            btnDefterHatalariniGoster.Click += (s, e) =>
            {
                var frm = new Forms.frmDefterHatalariniGoster(hataMesajlari);
                frm.ShowDialog();
                frm.Dispose();
            };
        }

        /// <summary>
        /// Lets the user pick a workbook and sheet, builds the journal table, checks it and binds
        /// it. An exception inside the try, including the month and year checks, is only logged. If
        /// it is thrown before binding, the grid, fields and buttons keep the previous load's
        /// state.
        /// </summary>
        private void DosyaSec()
        {
            System.Windows.Forms.OpenFileDialog dosyaAc = new System.Windows.Forms.OpenFileDialog();
            dosyaAc.Filter = "Geçerli Dosyalar|*.xlsx;*.xls";
            if (dosyaAc.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LutfenBekleyiniz bekle = null;
                // Tests for the text "xls" anywhere in the full path, not only in the extension.
                if (dosyaAc.FileName.Contains("xls") || dosyaAc.FileName.Contains("xlsx"))
                {
                    ExcelReader excelreader = new ExcelReader();
                    txtFileName.Text = excelreader.ExcelFilename = dosyaAc.FileName;
                    // If the workbook cannot be opened, only the message at the end is shown and
                    // nothing else changes.
                    if (excelreader.Open() == (int)ExcelReader.OpenResult.Success)
                    {
                        string[] excelSheetNames = excelreader.GetExcelSheetNames();
                        // Groups identical sheet names so each is offered only once in the
                        // selection list.
                        var namelist = excelSheetNames.ToList().GroupBy(x => x).Select(d => new { d.Key });
                        if (excelSheetNames.GetLength(0) > 0)
                        {
                            // With more than one sheet the user picks one row. Cancelling returns
                            // before anything is loaded or any state is changed.
                            if (excelSheetNames.GetLength(0) > 1)
                            {
                                using (frmSelection frmSelection = new frmSelection("Lütfen Excel Kitaplığını Seçiniz.", true))
                                {
                                    frmSelection.gvSelection.MultiSelect = false;
                                    frmSelection.gvSelection.AllowEditRow = false;

                                    foreach (var item in namelist)
                                    {
                                        frmSelection.AddItem(new object[] { item.Key });
                                    }

                                    if (frmSelection.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        // Leading apostrophes are stripped from the chosen name;
                                        // GetExcelDataTable later queries it as [name$].
                                        excelreader.SheetName = frmSelection.gvSelection.SelectedRows[0].Cells[0].Value.ToString().TrimStart(Convert.ToChar("'"));
                                    }
                                    else return;
                                }
                            }
                            else
                            {
                                excelreader.SheetName = excelSheetNames[0].TrimStart(Convert.ToChar("'"));
                            }

                            try
                            {
                                bekle = new LutfenBekleyiniz("Yevmiye defteri oluşturuluyor, lütfen bekleyiniz...");
                                // Refreshes the credit/MB button synchronously before the table is
                                // built.
                                GenelMethodlar.KontorMbBilgisiGetir(btnDefterFileKalanMB, this);
                                DataTable dt = GetYevmiyeDataTable(excelreader.SheetName, dosyaAc.FileName);

                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    // ENTERED_DATE is stored as a string, so Convert.ToDateTime
                                    // parses it back with the current culture before Min and Max
                                    // are taken.
                                    var startTime = dt.AsEnumerable().Min(x => Convert.ToDateTime(x["ENTERED_DATE"]));
                                    var endTime = dt.AsEnumerable().Max(x => Convert.ToDateTime(x["ENTERED_DATE"]));
                                    var control_yil = (endTime.Year - startTime.Year);
                                    var control_ay = (endTime.Month - startTime.Month);
                                    // The year is checked before the month. A range spanning year
                                    // end gets the year message; the 3rd and 28th of one month
                                    // pass both checks. Both throws land in the catch below before
                                    // the fields are assigned.
                                    if (control_yil != 0)
                                    {
                                        throw new Exception("Başlangıç ve bitiş yılı aynı olmalıdır!");
                                    }
                                    if (control_ay != 0)
                                    {
                                        throw new Exception("Başlangıç ve bitiş ayı aynı olmalıdır!");
                                    }
                                    enteredDateStartTime = startTime;
                                    enteredDateEndTime = endTime;

                                    bekle.SetValues("Hata kontrolü yapılıyor, lütfen bekleyiniz...");
                                    // The result decides which of the two buttons is shown in the
                                    // shared slot.
                                    hataMesajlari = GenelMethodlar.Control(dt);

                                    if (hataMesajlari != null && hataMesajlari.Rows.Count > 0)
                                    {
                                        btnDefterGonder.Visible = false;
                                        btnDefterHatalariniGoster.Visible = true;
                                        // Places the button just right of SEÇ: x = 167 + 73 + 5 =
                                        // 245, at the same y. GÖNDER and GÖSTER share this slot,
                                        // and only one is visible at a time.
                                        btnDefterHatalariniGoster.Location = new System.Drawing.Point(btnDosyaSec.Width + btnDosyaSec.Location.X + 5, btnDosyaSec.Location.Y);
                                    }
                                    else
                                    {
                                        btnDefterHatalariniGoster.Visible = false;
                                        btnDefterGonder.Visible = true;
                                        btnDefterGonder.Location = new System.Drawing.Point(btnDosyaSec.Width + btnDosyaSec.Location.X + 5, btnDosyaSec.Location.Y);
                                    }

                                    gvListe.DataSource = dt;

                                    // The table from CreateTemplate has no SIRA_NO field. The
                                    // column is therefore added once at index 0 and reused on
                                    // later loads.
                                    if (gvListe.Columns.FirstOrDefault(x => x.Name == "SIRA_NO") == null)
                                    {
                                        var newColumn = new GridViewDecimalColumn();
                                        newColumn.Name = "SIRA_NO";
                                        newColumn.FieldName = "SIRA_NO";
                                        newColumn.HeaderText = "SIRA_NO";
                                        gvListe.Columns.Insert(0, newColumn);
                                    }

                                    // Numbers rows in grid order starting at 1; three rows get 1,
                                    // 2 and 3.
                                    var sira_no = 1;
                                    foreach (GridViewRowInfo item in gvListe.Rows)
                                    {
                                        item.Cells["SIRA_NO"].Value = sira_no;
                                        sira_no++;
                                    }

                                    // These lookups rely on the column names that CreateTemplate
                                    // produces.
                                    gvListe.Columns["ORDER_NO"].HeaderText = "YEVMİYE NO";
                                    gvListe.Columns["ENTERED_BY"].HeaderText = "GİRİŞ YAPAN KULLANICI";
                                    gvListe.Columns["ENTERED_DATE"].HeaderText = "GİRİŞ TARİHİ";
                                    gvListe.Columns["ENTRY_NUMBER"].HeaderText = "FİŞ NUMARASI";
                                    gvListe.Columns["ENTRY_COMMENT"].HeaderText = "FİŞ AÇIKLAMASI";
                                    gvListe.Columns["TOTAL_DEBIT"].HeaderText = "TOPLAM BORÇ";
                                    gvListe.Columns["TOTAL_CREDIT"].HeaderText = "TOPLAM ALACAK";
                                    gvListe.Columns["ACCOUNT_MAIN_ID"].HeaderText = "ANA HESAP KODU";
                                    gvListe.Columns["ACCOUNT_MAIN_DESCRIPTION"].HeaderText = "ANA HESAP AÇIKLAMASI";
                                    gvListe.Columns["ACCOUNT_SUB_DESCRIPTION"].HeaderText = "ALT HESAP AÇIKLAMASI";
                                    gvListe.Columns["ACCOUNT_SUB_ID"].HeaderText = "ALT HESAP KODU";
                                    gvListe.Columns["AMOUNT"].HeaderText = "TUTAR";
                                    gvListe.Columns["DEBIT_CREDIT_CODE"].HeaderText = "BORÇ-ALACAK KODU";
                                    gvListe.Columns["POSTING_DATE"].HeaderText = "GÖNDERİM TARİHİ";
                                    gvListe.Columns["DOCUMENT_REFERENCE"].HeaderText = "BELGE FİŞ REFERANS NUMARASI";
                                    gvListe.Columns["DETAIL_COMMENT"].HeaderText = "DETAY AÇIKLAMASI";
                                    gvListe.Columns["DOCUMENT_TYPE"].HeaderText = "BELGE TİPİ";
                                    gvListe.Columns["DOCUMENT_TYPE_DESCRIPTION"].HeaderText = "BELGE TİPİ AÇIKLAMASI";
                                    gvListe.Columns["DOCUMENT_NUMBER"].HeaderText = "BELGE NUMARASI";
                                    gvListe.Columns["DOCUMENT_DATE"].HeaderText = "BELGE TARİHİ";
                                    gvListe.Columns["PAYMENT_METHOD"].HeaderText = "ÖDEME ŞEKLİ";

                                    // Every column becomes read-only, on top of the template's
                                    // AllowEditRow = false.
                                    foreach (GridViewDataColumn col in gvListe.MasterTemplate.Columns)
                                    {
                                        col.ReadOnly = true;
                                    }

                                    gvListe.MasterTemplate.BestFitColumns();

                                    // Sums AMOUNT by DEBIT_CREDIT_CODE; the cast needs AMOUNT to
                                    // be decimal. For rows D 100, D 50 and C 150 this shows 150.00
                                    // debit and 150.00 credit, formatted by N2 with the current
                                    // culture's separators.
                                    lblCreditTotal.Text = "Alacak Toplamı : " + dt.AsEnumerable().Where(x => x["DEBIT_CREDIT_CODE"].ToString() == "C").Sum(x => (decimal)x["AMOUNT"]).ToString("N2");
                                    lblDebitTotal.Text = "Borç Toplamı : " + dt.AsEnumerable().Where(x => x["DEBIT_CREDIT_CODE"].ToString() == "D").Sum(x => (decimal)x["AMOUNT"]).ToString("N2");
                                    lblSatirSayisi.Text = dt.Rows.Count + " kayıt listelendi.";
                                }
                                else
                                {
                                    // An empty result hides both action buttons, drops SIRA_NO and
                                    // clears the error table and the grid. The date fields keep
                                    // their earlier values.
                                    if (btnDefterGonder.Visible || btnDefterHatalariniGoster.Visible)
                                    {
                                        btnDefterGonder.Visible = false;
                                        btnDefterHatalariniGoster.Visible = false;
                                    }

                                    if (gvListe.Columns.FirstOrDefault(x => x.Name == "SIRA_NO") != null)
                                    {
                                        gvListe.Columns.Remove("SIRA_NO");
                                    }

                                    hataMesajlari = null;

                                    gvListe.DataSource = null;
                                    lblSatirSayisi.Text = "Listelenecek kayıt bulunamadı!";
                                }

                                // The catch block also disposes the wait form, so it closes
                                // whether or not the build succeeds.
                                bekle.Dispose();
                            }
                            catch (Exception ex)
                            {
                                if (bekle != null)
                                    bekle.Dispose();
                                // Failures are logged through Logger with the HaveAnError resource
                                // text.
                                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Excel dosyanız açılamadı! Lütfen Excel dosyanızın versiyonunu veya bilgisayarınızda kurulu olan Excel versiyonunu inceleyiniz.", "Uyarı", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Exports the bound rows to a CSV zip in a folder the user chooses. The grid source must
        /// be a DataTable with rows; otherwise the user is warned and nothing is exported.
        /// </summary>
        private void btnCsv_Click(object sender, EventArgs e)
        {
            string err = "", file = "";
            DataTable dtResult = gvListe.DataSource as DataTable;

            if (dtResult == null || dtResult.Rows.Count == 0)
            {
                MessageBox.Show("Csv'ye alınacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The question changes when the error button is visible, so exporting a book with
            // errors needs an explicit Yes.
            if (MessageBox.Show((btnDefterHatalariniGoster.Visible ? "Defterde hata tespit edildi! Yine de CSV'ye aktarmak ister misiniz? " : "Kayıtlar csv'ye alınacak emin misiniz ?"),
                Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The date range is taken again from the bound table, not from the enteredDate
                // fields.
                DateTime? baslangicTarihi = dtResult.AsEnumerable().Min(x => Convert.ToDateTime(x["ENTERED_DATE"]));
                DateTime? bitisTarihi = dtResult.AsEnumerable().Max(x => Convert.ToDateTime(x["ENTERED_DATE"]));

                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.ShowDialog();
                // An empty SelectedPath, as when no folder is chosen, ends the export here.
                if (string.IsNullOrEmpty(folderBrowserDialog.SelectedPath)) return;
                string selectedPath = folderBrowserDialog.SelectedPath;

                LutfenBekleyiniz bekle = null;
                try
                {
                    bekle = new LutfenBekleyiniz("Kayıtlar csv'ye alınıyor, lütfen bekleyiniz...");
                    // Builds an entity context and looks up the active ERP connection for the
                    // eDefter product type, which is passed on to the zip helper.
                    Entities entities = new Entities(Ayarlar.EntityConnectionString("", false));
                    eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(entities, (int)UrunTipleri.eDefter, 0);
                    //CSV HAZIRLAMA
                    GenelMethodlar.YevmiyeCsvZipOlustur(bekle, dtResult.AsEnumerable().ToList(), (DateTime)baslangicTarihi, (DateTime)bitisTarihi, txtDokumanAciklamasi.Text, selectedPath, 1, erpBaglanti, ref err, ref file);
                    bekle.Dispose();
                    MessageBox.Show("Csv'ye aktarma işlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    if (bekle != null) bekle.Dispose();
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                }
            }
        }
        /// <summary>
        /// Unlike the CSV path, this only needs a non-null source and at least one grid row; any
        /// source type is accepted.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            if (gvListe.DataSource == null || gvListe.Rows.Count == 0)
            {
                MessageBox.Show("Excel'e alınacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show((btnDefterHatalariniGoster.Visible ? "Defterde hata tespit edildi! Yine de excel'e aktarmak ister misiniz? " : "Kayıtlar excel'e alınacak emin misiniz ?"),
                Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                GenelMethodlar.YevmiyeExcelIndir(gvListe);
            }
        }

        #endregion
        #endregion

        #region Helpers
        /// <summary>
        /// Turns the cleaned sheet into journal rows. Each entry starts with a header row whose
        /// HESAPKODU contains "Fiş Tipi/ No", and the next header or the end of the sheet closes
        /// the block. Each detail row becomes one debit or credit line. Afterwards the rows are
        /// sorted and each entry's totals are stamped on all of its lines.
        /// </summary>
        public static DataTable GetYevmiyeDataTable(string workSheetName, string fileName)
        {
            DataTable yevmiyeDataTable = CreateTemplate();
            DataTable excelDataTable = GetExcelDataTable(workSheetName, fileName);
            int orderNo = 0, entryNumber = 0;

            // i always points at a header row. The inner loop moves i to the next header, or to
            // Rows.Count, which ends the outer loop.
            for (var i = 0; i < excelDataTable.Rows.Count; entryNumber++)
            {
                // The order number and the entry number both come from the token after the last
                // "-" in the header's HESAPKODU; a header code ending "-57" gives 57. Text that is
                // not a number throws and aborts the whole load.
                orderNo = Convert.ToInt32(excelDataTable.Rows[i]["HESAPKODU"].ToString().Split(new[] { "-" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault());
                entryNumber = Convert.ToInt32(excelDataTable.Rows[i]["HESAPKODU"].ToString().Split(new[] { "-" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault());
                // The entry date is the text after the last ":" in the header's ACIKLAMA, trimmed
                // and parsed with the current culture.
                var enteredDate = Convert.ToDateTime(excelDataTable.Rows[i]["ACIKLAMA"].ToString().Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault().Trim());
                var rows = new List<DataRow>();

                // Starts at i + 2, so the row right after the header is never collected. Math.Min
                // stops the start from passing Count. With a header at 0 and the next at 6, rows 2
                // to 5 are collected and i becomes 6.
                for (int r = Math.Min(i + 2, excelDataTable.Rows.Count); r <= (excelDataTable.Rows.Count); r++)
                {
                    // The r == Count test comes first, so row r is never read past the end.
                    if (r == excelDataTable.Rows.Count || excelDataTable.Rows[r]["HESAPKODU"].ToString().Contains("Fiş Tipi/ No"))
                    {
                        i = r;
                        break;
                    }
                    else
                    {
                        rows.Add(excelDataTable.Rows[r]);
                    }

                }

                // The main account is the first three characters of each code, so a code shorter
                // than three characters throws. Codes starting "120" and "120.01" both map to
                // "120".
                List<string> codes = rows.Select(x => x["HESAPKODU"].ToString().Substring(0, 3)).Distinct().ToList();

                // Skips blank prefixes and the "Fiş" prefix that header-like rows carry.
                foreach (string anaHesapKod in codes.Where(x => x.Trim().Length > 0 && x != "Fiş"))
                {
                    // A row matches only the code equal to its own first three characters, so each
                    // row is taken under exactly one main account.
                    List<DataRow> records = rows.Where(x => x["HESAPKODU"].ToString().StartsWith(anaHesapKod)).ToList();

                    foreach (DataRow rec in records)
                    {
                        // BORC and ALACAK are read as text and converted with the current culture;
                        // an empty cell throws.
                        decimal debit = Convert.ToDecimal(rec["BORC"].ToString());
                        decimal credit = Convert.ToDecimal(rec["ALACAK"].ToString());

                        var row = yevmiyeDataTable.NewRow();

                        row["ORDER_NO"] = orderNo;
                        row["ENTERED_BY"] = "lanraVo";
                        // The date is stored as text in the TarihFormatlari.DateTimeGIBFormatShort
                        // format, and POSTING_DATE copies it.
                        row["ENTERED_DATE"] = enteredDate.ToString(TarihFormatlari.DateTimeGIBFormatShort);
                        row["POSTING_DATE"] = row["ENTERED_DATE"];
                        row["ENTRY_NUMBER"] = entryNumber;
                        // The document reference repeats the entry number.
                        row["DOCUMENT_REFERENCE"] = entryNumber;
                        row["ENTRY_COMMENT"] = rec["ACIKLAMA"].ToString();
                        row["ACCOUNT_MAIN_ID"] = anaHesapKod;
                        row["ACCOUNT_MAIN_DESCRIPTION"] = rec["HESAPADI"].ToString();
                        row["ACCOUNT_SUB_ID"] = rec["HESAPKODU"].ToString();
                        row["ACCOUNT_SUB_DESCRIPTION"] = rec["HESAPADI"].ToString();
                        // A positive debit wins, so BORC 200 gives AMOUNT 200 with code D. BORC 0
                        // and ALACAK 150 give AMOUNT 150 with code C, and a row with both zero
                        // becomes C 0.
                        row["AMOUNT"] = debit > 0 ? debit : credit;
                        row["DEBIT_CREDIT_CODE"] = debit > 0 ? "D" : "C";
                        row["DETAIL_COMMENT"] = rec["ACIKLAMA"].ToString();

                        yevmiyeDataTable.Rows.Add(row);
                        // records is a separate list, so removing from rows does not disturb this
                        // foreach.
                        rows.Remove(rec);
                    }
                }
            }

            // ENTERED_DATE is a string column, so within an entry it sorts as text. ToTable
            // returns a new table in this order, and that table is the one returned.
            yevmiyeDataTable.DefaultView.Sort = "ORDER_NO, ENTERED_DATE";
            yevmiyeDataTable = yevmiyeDataTable.DefaultView.ToTable();

            // Every line of an entry gets the same totals: entry 5 with D 100, D 50 and C 150 gets
            // TOTAL_DEBIT 150 and TOTAL_CREDIT 150 on all three lines.
            foreach (var item in yevmiyeDataTable.AsEnumerable().Select(x => (int)x["ORDER_NO"]).Distinct())
            {
                orderNo = item;

                var totalDebit = 0.0m;
                var totalCredit = 0.0m;
                // The filter is built from an int, so no quoting is needed.
                var data = yevmiyeDataTable.Select("ORDER_NO = " + orderNo).ToList();
                totalDebit = data.Where(x => x["DEBIT_CREDIT_CODE"].ToString() == "D").Sum(x => ((decimal)x["AMOUNT"]));
                totalCredit = data.Where(x => x["DEBIT_CREDIT_CODE"].ToString() == "C").Sum(x => ((decimal)x["AMOUNT"]));

                data.ForEach(x =>
                {
                    x["TOTAL_DEBIT"] = totalDebit;
                    x["TOTAL_CREDIT"] = totalCredit;
                });
            }

            return yevmiyeDataTable;
        }

        /// <summary>
        /// Reads one sheet through the ACE OLE DB provider. HDR=NO makes the first row data and
        /// names the columns F1, F2 and so on. IMEX=1 with ImportMixedTypes=Text reads mixed
        /// columns as text, and the provider must be installed.
        /// </summary>
        public static DataTable GetExcelDataTable(string workSheetName, string fileName)
        {
            var con_string = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileName + @";Extended Properties=""Excel 12.0;IMEX=1;HDR=NO;TypeGuessRows=0;ImportMixedTypes=Text""";
            var excelConnection = new System.Data.OleDb.OleDbConnection(con_string);
            DataTable data = new DataTable();
            using (excelConnection)
            {
                excelConnection.Open();
                var cmd = excelConnection.CreateCommand();
                // The sheet name is wrapped as [name$], so it must not already end with "$".
                cmd.CommandText = "SELECT * FROM [" + workSheetName + "$] ";
                var oda = new System.Data.OleDb.OleDbDataAdapter(cmd);
                oda.Fill(data);
            }

            // ANOMALİ TESPİTİ : BÜTÜN SÜTUNU NULL Veya BOŞ OLAN SATIRLARI SİLME İŞLEMİ
            var deletedRows = data.Rows.Cast<DataRow>().Where(O => O.ItemArray.All(x => x == null || (x != null && string.IsNullOrWhiteSpace(x.ToString())))).ToList();
            // The rows are collected first and removed afterwards, so the Rows collection is not
            // changed while it is being enumerated.
            foreach (DataRow row in deletedRows)
            {
                data.Rows.Remove(row);
            }
            //----------------------------------------------------------------------------------------------------------

            // ANOMALİ TESPİTİ : Belirli kolonları ve tamamen boş olan kolonları datatable'dan silme işlemi
            List<string> colNames = new List<string>() { "F6", "F7", "F8", "F9", "F10", "F11", "F12", "F14", "F15" };
            // Drops the listed default-named columns plus any column that is null or blank in
            // every row. With zero rows every column matches, because 0 equals Rows.Count.
            var deleteColumns = data.Columns.Cast<DataColumn>().Where(O => colNames.Contains(O.ColumnName) || data.Select(O.ColumnName + " IS NULL OR LEN(TRIM(" + O.ColumnName + ")) = 0").Length == data.Rows.Count).ToList();

            foreach (DataColumn col in deleteColumns)
            {
                data.Columns.Remove(col);
            }
            //----------------------------------------------------------------------------------------------------------

            // İLK İKİ SATIRI SİLME
            var delete_rows = new List<DataRow>();
            // Removes the first two remaining rows. Fewer than two rows throws
            // IndexOutOfRangeException.
            for (var x = 0; x <= 1; x++)
            {
                delete_rows.Add(data.Rows[x]);
            }
            foreach (var dl_row in delete_rows)
            {
                data.Rows.Remove(dl_row);
            }
            //----------------------------------------------------------------------------------------------------------

            // Kolonların İsimleri Tanımlanması
            data.Columns[0].ColumnName = "HESAPKODU";
            // Renaming is by position over the columns that survive the drops, so the sheet must
            // leave at least five, in this order.
            data.Columns[1].ColumnName = "HESAPADI";
            data.Columns[2].ColumnName = "ACIKLAMA";
            data.Columns[3].ColumnName = "BORC";
            data.Columns[4].ColumnName = "ALACAK";
            //----------------------------------------------------------------------------------------------------------

            var emptyRows = data.Select("isnull(HESAPKODU,'') = '' and isnull(HESAPADI,'') = '' and isnull(ACIKLAMA,'') = ''");
            // Removes rows whose code, name and description are all null or empty, whatever their
            // BORC and ALACAK hold.
            foreach (var emptyRow in emptyRows)
            {
                data.Rows.Remove(emptyRow);
            }

            return data;
        }

        /// <summary>
        /// Builds an empty table with 21 columns. ORDER_NO is Int32, TOTAL_DEBIT, TOTAL_CREDIT and
        /// AMOUNT are Decimal, and all the others are String. The casts in DosyaSec and
        /// GetYevmiyeDataTable depend on these types. GetYevmiyeDataTable leaves the DOCUMENT_TYPE,
        /// DOCUMENT_TYPE_DESCRIPTION, DOCUMENT_NUMBER, DOCUMENT_DATE and PAYMENT_METHOD columns
        /// DBNull, but DosyaSec still needs them to exist to set their headers.
        /// </summary>
        private static DataTable CreateTemplate()
        {
            DataTable table = new DataTable();

            DataColumn orderNoColumn = new DataColumn()
            {
                DataType = System.Type.GetType("System.Int32"),
                ColumnName = "ORDER_NO",
                Caption = "ORDER_NO",
                AllowDBNull = true
            };
            // The (int) cast used for the per-entry totals needs this column to stay Int32.
            table.Columns.Add(orderNoColumn);

            DataColumn enteredBy = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "ENTERED_BY",
                Caption = "ENTERED_BY",
                AllowDBNull = true
            };
            table.Columns.Add(enteredBy);

            DataColumn enteredDate = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "ENTERED_DATE",
                Caption = "ENTERED_DATE",
                AllowDBNull = true
            };
            // Kept as text, so the Min and Max in DosyaSec and btnCsv_Click parse it back to
            // DateTime.
            table.Columns.Add(enteredDate);

            DataColumn entryNumber = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "ENTRY_NUMBER",
                Caption = "ENTRY_NUMBER",
                AllowDBNull = true
            };
            // An int is assigned here, and the row stores it converted to this column's String
            // type.
            table.Columns.Add(entryNumber);

            DataColumn entryComment = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "ENTRY_COMMENT",
                Caption = "ENTRY_COMMENT",
                AllowDBNull = true
            };
            table.Columns.Add(entryComment);

            DataColumn totalDebit = new DataColumn()
            {
                DataType = System.Type.GetType("System.Decimal"),
                ColumnName = "TOTAL_DEBIT",
                Caption = "TOTAL_DEBIT",
                AllowDBNull = true
            };
            // This and TOTAL_CREDIT are filled only in the final totals pass of
            // GetYevmiyeDataTable.
            table.Columns.Add(totalDebit);

            DataColumn totalCredit = new DataColumn()
            {
                DataType = System.Type.GetType("System.Decimal"),
                ColumnName = "TOTAL_CREDIT",
                Caption = "TOTAL_CREDIT",
                AllowDBNull = true
            };
            table.Columns.Add(totalCredit);

            DataColumn accountMainId = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "ACCOUNT_MAIN_ID",
                Caption = "ACCOUNT_MAIN_ID",
                AllowDBNull = true
            };
            table.Columns.Add(accountMainId);

            DataColumn accountMainDescription = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "ACCOUNT_MAIN_DESCRIPTION",
                Caption = "ACCOUNT_MAIN_DESCRIPTION",
                AllowDBNull = true
            };
            table.Columns.Add(accountMainDescription);

            DataColumn accountSubDescription = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "ACCOUNT_SUB_DESCRIPTION",
                Caption = "ACCOUNT_SUB_DESCRIPTION",
                AllowDBNull = true
            };
            table.Columns.Add(accountSubDescription);

            DataColumn accountSubId = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "ACCOUNT_SUB_ID",
                Caption = "ACCOUNT_SUB_ID",
                AllowDBNull = true
            };
            table.Columns.Add(accountSubId);

            DataColumn amount = new DataColumn()
            {
                DataType = System.Type.GetType("System.Decimal"),
                ColumnName = "AMOUNT",
                Caption = "AMOUNT",
                AllowDBNull = true
            };
            // Holds the single positive side of each line, with the side given by
            // DEBIT_CREDIT_CODE.
            table.Columns.Add(amount);

            DataColumn debitCreditCode = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "DEBIT_CREDIT_CODE",
                Caption = "DEBIT_CREDIT_CODE",
                AllowDBNull = true
            };
            table.Columns.Add(debitCreditCode);

            DataColumn postingDate = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "POSTING_DATE",
                Caption = "POSTING_DATE",
                AllowDBNull = true
            };
            table.Columns.Add(postingDate);

            DataColumn documentReference = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "DOCUMENT_REFERENCE",
                Caption = "DOCUMENT_REFERENCE",
                AllowDBNull = true
            };
            table.Columns.Add(documentReference);

            DataColumn detailComment = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "DETAIL_COMMENT",
                Caption = "DETAIL_COMMENT",
                AllowDBNull = true
            };
            table.Columns.Add(detailComment);

            DataColumn documentType = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "DOCUMENT_TYPE",
                Caption = "DOCUMENT_TYPE",
                AllowDBNull = true
            };
            table.Columns.Add(documentType);

            DataColumn documentTypeDescription = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "DOCUMENT_TYPE_DESCRIPTION",
                Caption = "DOCUMENT_TYPE_DESCRIPTION",
                AllowDBNull = true
            };
            table.Columns.Add(documentTypeDescription);

            DataColumn documentNumber = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "DOCUMENT_NUMBER",
                Caption = "DOCUMENT_NUMBER",
                AllowDBNull = true
            };
            table.Columns.Add(documentNumber);

            DataColumn documentDate = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "DOCUMENT_DATE",
                Caption = "DOCUMENT_DATE",
                AllowDBNull = true
            };
            table.Columns.Add(documentDate);

            DataColumn paymentMethod = new DataColumn()
            {
                DataType = System.Type.GetType("System.String"),
                ColumnName = "PAYMENT_METHOD",
                Caption = "PAYMENT_METHOD",
                AllowDBNull = true
            };
            table.Columns.Add(paymentMethod);

            // Each call returns a new table, so loads share no rows.
            return table;
        }
        #endregion
        #endregion
    }
}
