/*
 * Merges a list of PDF files into one output PDF, and shows a borderless "please wait" form on its
 * own thread. Callers set hedefDosya and kaynakDosyalar before calling DosyalariBirlestir, which
 * copies every page of each source in array order. LutfenBekleyiniz starts a background STA thread
 * in its constructor, and that thread builds the form and runs its message loop. Dispose waits
 * until the form has been shown, then closes it on that thread. Hide, Show and SetValues marshal
 * their work onto the form's thread whenever another thread calls them.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using Telerik.WinControls.UI;
using System.Data.OleDb;
using TelerikData;

namespace selveLin.Classes
{
    public class PdfleriBirlestir
    {
        public string hedefDosya;
        public string[] kaynakDosyalar;

        public PdfleriBirlestir()
        {
        }

        /// <summary>
        /// Returns the page count that iTextSharp reads from the file at the given path.
        /// </summary>
        public int DosyaSayfaSayisi(string dosyaYolu)
        {
            iTextSharp.text.pdf.PdfReader okuyucu = new iTextSharp.text.pdf.PdfReader(dosyaYolu);
            return okuyucu.NumberOfPages;
        }

        /// <summary>
        /// Both fields must be set first, and an empty kaynakDosyalar fails at index 0 before any
        /// output is created.
        /// </summary>
        public void DosyalariBirlestir()
        {
            try
            {
                int i = 0;
                iTextSharp.text.pdf.PdfReader okuyucu = new iTextSharp.text.pdf.PdfReader(kaynakDosyalar[i]);
                int kaynakSayfaSayisi = okuyucu.NumberOfPages;

                // The document starts with the first page size of the first source, and each page
                // then resets the size before NewPage so that every output page matches its source
                // page.
                iTextSharp.text.Document dokuman = new iTextSharp.text.Document(okuyucu.GetPageSizeWithRotation(1));
                PdfWriter yaz = PdfWriter.GetInstance(dokuman, new FileStream(this.hedefDosya, FileMode.Create));
                dokuman.Open();
                PdfContentByte cb = yaz.DirectContent;

                while (i < kaynakDosyalar.Length)
                {
                    int sayfa = 0;
                    // sayfa is incremented before use because iTextSharp pages are 1-based, so a
                    // 3-page file imports pages 1, 2 and 3.
                    while (sayfa < kaynakSayfaSayisi)
                    {
                        sayfa = sayfa + 1;
                        dokuman.SetPageSize(okuyucu.GetPageSizeWithRotation(sayfa));
                        dokuman.NewPage();
                        PdfImportedPage ıceAktarilanSayfa = yaz.GetImportedPage(okuyucu, sayfa);
                        int sayfaRotasyonu = okuyucu.GetPageRotation(sayfa);
                        // For 90 or 270 rotation, the matrix (0, -1, 1, 0) turns the page a
                        // quarter turn, and shifting it up by the rotated height keeps it inside
                        // the page box.
                        if (sayfaRotasyonu == 90 || sayfaRotasyonu == 270)
                        {
                            cb.AddTemplate(ıceAktarilanSayfa, 0, -1f, 1f, 0, 0, okuyucu.GetPageSizeWithRotation(sayfa).Height);
                        }
                        else
                        {
                            // The identity matrix places unrotated pages at the origin unchanged.
                            cb.AddTemplate(ıceAktarilanSayfa, 1F, 0, 0, 1F, 0, 0);
                        }
                    }
                    // The next reader is opened only while files remain, so the outer loop ends
                    // without indexing past the array.
                    i = i + 1;
                    //Burada if blogu başlar
                    if (i < kaynakDosyalar.Length)
                    {
                        okuyucu = new iTextSharp.text.pdf.PdfReader(kaynakDosyalar[i]);
                        kaynakSayfaSayisi = okuyucu.NumberOfPages;
                    }
                }
                dokuman.Close();
            }
            catch (Exception hata)
            {
                string geciciDeger = hata.Message;
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }
    }

    /// <summary>
    /// Create this with a using block so that Dispose closes the form and ends its thread's message
    /// loop.
    /// </summary>
    public class LutfenBekleyiniz: IDisposable
    {
        private RadForm parentForm;
        private RadForm frm = new RadForm();
        private System.Windows.Forms.PictureBox pbLogo = new System.Windows.Forms.PictureBox();
        public RadLabel lblInfo = new RadLabel();
        private string text = "";
        /// <summary>
        /// This flag is volatile because the form thread sets it while Dispose polls it from the
        /// caller's thread.
        /// </summary>
        private volatile bool shown;

        public LutfenBekleyiniz(string text, Telerik.WinControls.UI.RadForm parentForm = null)
        {
            this.parentForm = parentForm;
            this.text = text;
            System.Threading.Thread t = new System.Threading.Thread(StartThread);
            t.IsBackground = true;
            t.Priority = System.Threading.ThreadPriority.AboveNormal;
            // WinForms requires an STA thread to host a form and its message loop.
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            t.Start();
        }

        public void StartThread()
        {
            frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            frm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            frm.ControlBox = false;
            frm.ShowInTaskbar = false;
            frm.Text = "";
            frm.BackColor = System.Drawing.Color.White;

            pbLogo.Image = selveLin.Properties.Resources.LoadEffeck;
            pbLogo.Size = new System.Drawing.Size(300, 30);
            frm.Size = new System.Drawing.Size(300, 70);
            pbLogo.Location = new System.Drawing.Point(0, 0);

            lblInfo.Location = new System.Drawing.Point(5, 35);
            lblInfo.Text = text;
            lblInfo.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));



            frm.Controls.Add(pbLogo);
            frm.Controls.Add(lblInfo);

            if (parentForm != null)
            {
                frm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                // Centers the form over the parent, so a parent at X 100 with width 800 and a form
                // width of 300 gives X = 100 + 400 - 150 = 350.
                frm.Location = new System.Drawing.Point((parentForm.Location.X + (parentForm.Width / 2)) - (frm.Width / 2), (parentForm.Location.Y + (parentForm.Height / 2)) - (frm.Height / 2));
            }

            frm.Shown += delegate { shown = true; };
            // Application.Run blocks this thread in the form's message loop until the form is
            // disposed.
            System.Windows.Forms.Application.Run(frm);
        }

        private void StopThread()
        {
            frm.Dispose();
        }

        /// <summary>
        /// Waits until the form has been shown (so its handle exists, which Invoke needs), because Mono runs a queued
        /// Invoke while it shows the form; disposing the form on its own thread ends Application.Run there.
        /// </summary>
        public void Dispose()
        {
            while (!shown)
            {
                // DoEvents keeps the caller's own UI pumping messages while it waits.
                System.Windows.Forms.Application.DoEvents();
            }

            frm.Invoke(new System.Windows.Forms.MethodInvoker(StopThread));
        }


        public void Hide()
        {
            // InvokeRequired is true when the caller is not on the form's thread, so the call is
            // marshalled there synchronously.
            if (frm.InvokeRequired)
            {
                frm.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                {
                    frm.Hide();
                }));
            }
            else
            {
                frm.Hide();
            }
        }

        public void Show()
        {
            if (frm.InvokeRequired)
            {
                frm.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                {
                    frm.Show();
                }));
            }
            else
            {
                frm.Show();
            }
        }

        private delegate void StringParameterDelegate(string text);
        public void SetValues(string text)
        {
            if (frm.InvokeRequired)
            {
                // BeginInvoke queues the call without waiting, and the re-entered SetValues then
                // runs the else branch on the form's thread.
                frm.BeginInvoke(new StringParameterDelegate(SetValues), new object[] { text });
            }
            else
            {
                lblInfo.Text = text;
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }
}
