/*
 * Reads one month of journal rows into a DataTable through BelgeIslemleri, checks them with
 * GenelMethodlar.Control, and binds them to the grid with Turkish column headers and credit and
 * debit totals. A read that returns rows stores the period in the two date fields and the check
 * result in hataMesajlari. Sending, the errors dialog and CSV export all read that stored state,
 * so a successful read must come before any of them. The remaining-credit button is refreshed once
 * on a background task at Load, again before each read, and whenever it is clicked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using selveLin.Tools;

namespace selveLin.eDefter
{
    /// <summary>
    /// e-Defter from the ERP: reads the journal of one month through the ledger connection's
    /// query (BelgeIslemleri.ErpdenYevmiyeDefteriniAl), checks it, and sends it or exports it as
    /// CSV or Excel. It follows frmEdefterFile, which reads the journal from an Excel file.
    /// </summary>
    public partial class frmEdefterErp : RadForm
    {
        /// <summary>
        /// The period of the last accepted read, passed to DefterGonder.
        /// </summary>
        private DateTime? enteredDateStartTime = null;
        /// <summary>
        /// Set and cleared together with the start field. CSV export checks only the start for null
        /// and then reads .Value on both, so the two must always change as a pair.
        /// </summary>
        private DateTime? enteredDateEndTime = null;
        /// <summary>
        /// Replaced on each read and cleared when the period yields no rows. The errors dialog
        /// reads it.
        /// </summary>
        public DataTable hataMesajlari = null;

        public frmEdefterErp()
        {
            InitializeComponent();
            TakvimleriAyarla();
            EventleriOlustur();
            ThemeName = Ayarlar.SilverTheme;
            pnlInfo.ThemeName = Ayarlar.SilverTheme;
            btnAra.ThemeName = Ayarlar.SilverTheme;
            btnCsv.ThemeName = Ayarlar.SilverTheme;
            btnExcel.ThemeName = Ayarlar.SilverTheme;
            btnDefterGonder.ThemeName = Ayarlar.SilverTheme;
            btnDefterHatalariniGoster.ThemeName = Ayarlar.SilverTheme;
            gvListe.ThemeName = Ayarlar.SilverTheme;
        }

        /// <summary>
        /// The first and the last moment of the current month.
        /// </summary>
        private void TakvimleriAyarla()
        {
            DateTime bugun = DateTime.Now.Date;
            dtpBaslangicTarihi.Value = new DateTime(bugun.Year, bugun.Month, 1);
            // The start is midnight on day 1. The end is one millisecond before the first day of
            // the next month, so it falls on the month's last day at 23:59:59.999 and still passes
            // the same-month check in ErpdenOku.
            dtpBitisTarihi.Value = dtpBaslangicTarihi.Value.AddMonths(1).AddMilliseconds(-1);
        }

        private void EventleriOlustur()
        {
            btnAra.ButtonElement.ShowBorder = false;
            btnDefterGonder.ButtonElement.ShowBorder = false;
            btnDefterHatalariniGoster.ButtonElement.ShowBorder = false;
            btnCsv.ButtonElement.ShowBorder = false;
            btnExcel.ButtonElement.ShowBorder = false;
            btnDefterErpKalanMB.ButtonElement.ShowBorder = false;

            // leave is the resting back colour that is restored when the pointer leaves. move is
            // applied on every mouse move over the button.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            foreach (RadButton btn in new[] { btnAra, btnDefterGonder, btnDefterHatalariniGoster, btnCsv, btnExcel, btnDefterErpKalanMB })
            {
                // Each pair of lambdas captures its own button through this local, so the hover
                // handlers recolour the button they belong to.
                RadButton b = btn;
                b.MouseMove += (s, e) => { b.BackColor = move; b.Cursor = Cursors.Hand; };
                b.MouseLeave += (s, e) => b.BackColor = leave;
            }

            this.Load += (s, e) =>
            {
                // The credit lookup runs on a thread-pool task so the form can show without
                // waiting for it. The helper gets the button and the form from that background
                // thread.
                Task.Factory.StartNew(() =>
                {
                    // This static flag is process-wide. Turning it off stops Windows Forms from
                    // throwing when controls are touched from a thread other than the one that
                    // created them.
                    Control.CheckForIllegalCrossThreadCalls = false;
                    GenelMethodlar.KontorMbBilgisiGetir(btnDefterErpKalanMB, this);
                });
            };
            btnDefterErpKalanMB.Click += (s, e) => GenelMethodlar.KontorMbBilgisiGetir(btnDefterErpKalanMB, this);
            btnAra.Click += (s, e) => ErpdenOku();
            // Sending uses the period saved by the last read that returned rows, not the current
            // picker values. Moving the pickers without reading again still sends the old period.
            btnDefterGonder.Click += (s, e) => GenelMethodlar.DefterGonder(gvListe, enteredDateStartTime, enteredDateEndTime, txtDokumanAciklamasi);
            btnDefterHatalariniGoster.Click += (s, e) =>
            {
                // The button is only visible when hataMesajlari has rows, so the dialog normally
                // receives a non-empty table. The dialog is disposed once it closes.
                var frm = new Forms.frmDefterHatalariniGoster(hataMesajlari);
                frm.ShowDialog();
                frm.Dispose();
            };
            btnCsv.Click += btnCsv_Click;
            btnExcel.Click += btnExcel_Click;
        }

        /// <summary>
        /// Reads the chosen month's journal from the ERP, checks it and shows it. A period must lie
        /// within one month, as a ledger part covers one month.
        /// </summary>
        private void ErpdenOku()
        {
            DateTime baslangic = dtpBaslangicTarihi.Value;
            DateTime bitis = dtpBitisTarihi.Value;
            if (bitis < baslangic)
            {
                MessageBox.Show("Bitiş tarihi başlangıç tarihinden önce olamaz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Year is compared as well as Month, so a range whose two ends share a month number
            // but lie in different years is rejected.
            if (baslangic.Year != bitis.Year || baslangic.Month != bitis.Month)
            {
                MessageBox.Show("Başlangıç ve bitiş tarihi aynı ayda olmalıdır!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            LutfenBekleyiniz bekle = null;
            try
            {
                bekle = new LutfenBekleyiniz("Erp'den yevmiye defteri alınıyor, lütfen bekleyiniz...");
                GenelMethodlar.KontorMbBilgisiGetir(btnDefterErpKalanMB, this);
                BelgeIslemleri belgeIslemleri = new BelgeIslemleri();
                // Each read builds a fresh Entities context from the configured connection string.
                belgeIslemleri.lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
                belgeIslemleri.urunTipi = UrunTipleri.eDefter;
                belgeIslemleri.baslangicZamani = baslangic;
                belgeIslemleri.bitisZamani = bitis;
                belgeIslemleri.frmPleaseWait = bekle;
                // Only the first tuple item, the rows, is used. A null table and an empty table
                // both fall through to the else branch below.
                DataTable dt = belgeIslemleri.ErpdenYevmiyeDefteriniAl().Item1;

                if (dt != null && dt.Rows.Count > 0)
                {
                    bekle.SetValues("Hata kontrolü yapılıyor, lütfen bekleyiniz...");
                    hataMesajlari = GenelMethodlar.Control(dt);
                    // Only one of the send and errors buttons is visible at a time.
                    btnDefterHatalariniGoster.Visible = hataMesajlari != null && hataMesajlari.Rows.Count > 0;
                    btnDefterGonder.Visible = !btnDefterHatalariniGoster.Visible;
                    // The period is stored only here, after rows arrived, so export and send never
                    // see a period that produced no rows.
                    enteredDateStartTime = baslangic;
                    enteredDateEndTime = bitis;

                    gvListe.DataSource = dt;
                    Dictionary<string, string> basliklar = new Dictionary<string, string>
                    {
                        { "ORDER_NO", "YEVMİYE NO" }, { "ENTERED_BY", "GİRİŞ YAPAN KULLANICI" }, { "ENTERED_DATE", "GİRİŞ TARİHİ" },
                        { "ENTRY_NUMBER", "FİŞ NUMARASI" }, { "ENTRY_COMMENT", "FİŞ AÇIKLAMASI" }, { "TOTAL_DEBIT", "TOPLAM BORÇ" },
                        { "TOTAL_CREDIT", "TOPLAM ALACAK" }, { "ACCOUNT_MAIN_ID", "ANA HESAP KODU" }, { "ACCOUNT_MAIN_DESCRIPTION", "ANA HESAP AÇIKLAMASI" },
                        { "ACCOUNT_SUB_DESCRIPTION", "ALT HESAP AÇIKLAMASI" }, { "ACCOUNT_SUB_ID", "ALT HESAP KODU" }, { "AMOUNT", "TUTAR" },
                        { "DEBIT_CREDIT_CODE", "BORÇ-ALACAK KODU" }, { "POSTING_DATE", "GÖNDERİM TARİHİ" }, { "DOCUMENT_REFERENCE", "BELGE FİŞ REFERANS NUMARASI" },
                        { "DETAIL_COMMENT", "DETAY AÇIKLAMASI" }, { "DOCUMENT_TYPE", "BELGE TİPİ" }, { "DOCUMENT_TYPE_DESCRIPTION", "BELGE TİPİ AÇIKLAMASI" },
                        { "DOCUMENT_NUMBER", "BELGE NUMARASI" }, { "DOCUMENT_DATE", "BELGE TARİHİ" }, { "PAYMENT_METHOD", "ÖDEME ŞEKLİ" }
                    };
                    // Every column is made read-only. Columns missing from the dictionary keep
                    // their own names as headers.
                    foreach (GridViewDataColumn col in gvListe.MasterTemplate.Columns)
                    {
                        if (basliklar.ContainsKey(col.Name))
                            col.HeaderText = basliklar[col.Name];
                        col.ReadOnly = true;
                    }
                    gvListe.MasterTemplate.BestFitColumns();

                    // Each total sums AMOUNT over the rows whose DEBIT_CREDIT_CODE is exactly "C"
                    // or "D"; rows with any other code fall in neither total. For example, rows C
                    // 100, D 60 and D 40 show 100.00 on both labels. An AMOUNT that
                    // Convert.ToDecimal cannot convert throws and lands in the catch, leaving the
                    // labels as they were.
                    lblCreditTotal.Text = "Alacak Toplamı : " + dt.AsEnumerable().Where(x => x["DEBIT_CREDIT_CODE"].ToString() == "C").Sum(x => Convert.ToDecimal(x["AMOUNT"])).ToString("N2");
                    lblDebitTotal.Text = "Borç Toplamı : " + dt.AsEnumerable().Where(x => x["DEBIT_CREDIT_CODE"].ToString() == "D").Sum(x => Convert.ToDecimal(x["AMOUNT"])).ToString("N2");
                    lblSatirSayisi.Text = dt.Rows.Count + " kayıt listelendi.";
                }
                else
                {
                    // A period without rows can be neither sent nor exported.
                    btnDefterGonder.Visible = false;
                    btnDefterHatalariniGoster.Visible = false;
                    hataMesajlari = null;
                    enteredDateStartTime = null;
                    enteredDateEndTime = null;
                    gvListe.DataSource = null;
                    lblCreditTotal.Text = "";
                    lblDebitTotal.Text = "";
                    lblSatirSayisi.Text = "Listelenecek kayıt bulunamadı!";
                }
                // The success path disposes the wait form here, and the catch disposes it on
                // failure. Anything already assigned earlier in the try stays on the form after an
                // exception.
                bekle.Dispose();
            }
            catch (Exception ex)
            {
                if (bekle != null)
                    bekle.Dispose();
                // Errors are logged and shown through Logger rather than rethrown, so a failed
                // read leaves the form usable.
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
            }
        }

        private void btnCsv_Click(object sender, EventArgs e)
        {
            string err = "", file = "";
            DataTable dtResult = gvListe.DataSource as DataTable;
            // Export needs the grid to be bound to a DataTable with rows and a stored period. A
            // grid bound by a read that later failed can still pass this check.
            if (dtResult == null || dtResult.Rows.Count == 0 || enteredDateStartTime == null)
            {
                MessageBox.Show("Csv'ye alınacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The question changes when the errors button is visible, so the user must confirm
            // exporting a journal that failed the check.
            if (MessageBox.Show((btnDefterHatalariniGoster.Visible ? "Defterde hata tespit edildi! Yine de CSV'ye aktarmak ister misiniz? " : "Kayıtlar csv'ye alınacak emin misiniz ?"),
                Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            string selectedPath;
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                // The dialog result is not checked. Cancelling leaves SelectedPath empty, and the
                // next line returns on that.
                folderBrowserDialog.ShowDialog();
                if (string.IsNullOrEmpty(folderBrowserDialog.SelectedPath)) return;
                selectedPath = folderBrowserDialog.SelectedPath;
            }

            LutfenBekleyiniz bekle = null;
            try
            {
                bekle = new LutfenBekleyiniz("Kayıtlar csv'ye alınıyor, lütfen bekleyiniz...");
                // A separate context is built with these arguments to look up the active eDefter
                // ERP connection. That connection is handed to the CSV and zip builder.
                Entities entities = new Entities(Ayarlar.EntityConnectionString("", false));
                eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(entities, (int)UrunTipleri.eDefter, 0);
                // The rows go in as a list together with the stored period, not the picker values,
                // and the description text.
                GenelMethodlar.YevmiyeCsvZipOlustur(bekle, dtResult.AsEnumerable().ToList(), enteredDateStartTime.Value, enteredDateEndTime.Value, txtDokumanAciklamasi.Text, selectedPath, 1, erpBaglanti, ref err, ref file);
                bekle.Dispose();
                MessageBox.Show("Csv'ye aktarma işlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                if (bekle != null) bekle.Dispose();
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
            }
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Unlike CSV, this check looks only at the grid's rows and does not require a stored
            // period.
            if (gvListe.DataSource == null || gvListe.Rows.Count == 0)
            {
                MessageBox.Show("Excel'e alınacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show((btnDefterHatalariniGoster.Visible ? "Defterde hata tespit edildi! Yine de excel'e aktarmak ister misiniz? " : "Kayıtlar excel'e alınacak emin misiniz ?"),
                Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The export works from the grid control itself, so it takes whatever is currently
                // bound to it.
                GenelMethodlar.YevmiyeExcelIndir(gvListe);
            }
        }
    }
}
