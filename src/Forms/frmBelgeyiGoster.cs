/*
 * Shows one electronic document as HTML in an embedded browser and offers the actions that apply
 * to it: printing, saving the XML, HTML or PDF, and answering the document. The caller builds the
 * form, sets the public fields, and then shows it. The constructor decides which buttons are
 * visible and wires every handler through EventleriOlustur. When the form loads, the stored XML is
 * run through an XSLT into a temporary HTML file, and the browser opens that file. The accept,
 * reject and reply actions store the outcome in kabulRedDurumu before closing, so it can be read
 * after the form is gone.
 */
using selveLin.Classes;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Resolvers;
using System.Xml.Xsl;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    public class frmBelgeyiGoster : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Database id of the document. The accept, reject and reply handlers use it to look up the
        /// stored invoice or dispatch record.
        /// </summary>
        public int belgeId;
        /// <summary>
        /// ERP-side id. It fills the #ErpFaturaId# placeholder in the numbering query and is used
        /// to find the matching rows in the list grid.
        /// </summary>
        public string erpBelgeId;
        /// <summary>
        /// Path of the document XML. It must be set before the form is shown, because the Load
        /// handler checks that this file exists to choose between rendering it and showing a
        /// placeholder.
        /// </summary>
        public string xmlDosyaYolu = "";
        /// <summary>
        /// Filled by the Load handler with the generated temporary HTML file. The PDF and HTML
        /// download buttons read it.
        /// </summary>
        public string htmlDosyaYolu = "";
        /// <summary>
        /// Left as "" unless an answer is completed. It becomes "Accept" or "Reject" after
        /// CevapOlustur, or takes the value returned by the dispatch reply form.
        /// </summary>
        public string kabulRedDurumu = "";
        /// <summary>
        /// Data context shared by all handlers for lookups, the series counter update and creating
        /// the answer.
        /// </summary>
        public Tools.Entities lanraVoEnt;
        public UrunTipleri? urunTipi;
        public bool belgeYanitiMiGoruntulenecek = false;

        private System.Windows.Forms.WebBrowser wbFatura;
        private RadPanel pnlViewInvoiceButtons;
        private RadButton btnYazdir;
        private RadButton btnKapat;
        private RadButton btnReddet;
        private RadButton btnKabulEt;
        private RadButton btnXmlIndir;
        private RadButton btnPdfIndir;
        private RadButton btnYanitla;
        private RadButton btnHtmlIndir;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the accept and reject buttons are explicitly hidden here. Every other button keeps
        /// its designer visibility unless the reply rule below turns btnYanitla on. The theme is
        /// applied only to panel children that are RadButtons.
        /// </summary>
        public frmBelgeyiGoster(ListeTipleri listeTipi, string belgeProfili = null, string cevap = null, bool belgeYanitiMiGoruntulenecek = false, eF_Urun_Serileri belgeSeri = null, string faturaNumarasi = "", RadForm frmListe = null)
        {
            InitializeComponent();
            urunTipi = DosyaIslemleri.UrunTipiniGetir(listeTipi);
            this.belgeYanitiMiGoruntulenecek = belgeYanitiMiGoruntulenecek;
            // Accept and reject are offered only for a TICARIFATURA profile that has no answer
            // yet; an empty or null cevap counts as unanswered.
            if (belgeProfili == eFaturaSenaryolari.TICARIFATURA.ToString() && string.IsNullOrEmpty(cevap))
            {
                btnKabulEt.Visible = true;
                btnReddet.Visible = true;
            }
            else
            {
                btnKabulEt.Visible = false;
                btnReddet.Visible = false;
            }

            // The reply button appears for an unanswered TEMELIRSALIYE document, or always in the
            // outgoing dispatch-reply list, where its caption changes to editing the existing
            // reply.
            if ((belgeProfili == eIrsaliyeSenaryolari.TEMELIRSALIYE.ToString() && string.IsNullOrEmpty(cevap)) || (listeTipi == ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe))
            {
                btnYanitla.Visible = true;
                if (listeTipi == ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe)
                    btnYanitla.Text = "Yanıtı Düzenle";
            }
            // The series and invoice number are captured by the print handler's closure, so they
            // stay tied to this form instance.
            EventleriOlustur(belgeSeri, faturaNumarasi, frmListe);
            ThemeName = Ayarlar.SilverTheme;
            foreach (var item in pnlViewInvoiceButtons.Controls)
            {
                var ctl = item as RadButton;
                if (ctl != null)
                {
                    ctl.ThemeName = Ayarlar.SilverTheme;
                }               
            }
        }

        /// <summary>
        /// Attaches the hover styling and click logic to every button. Each lambda captures its
        /// arguments and the two colours.
        /// </summary>
        void EventleriOlustur(eF_Urun_Serileri belgeSeri, string faturaNumarasi, RadForm frmListe)
        {
            #region Buton Ayarlar
            btnXmlIndir.ButtonElement.ShowBorder = false;
            btnPdfIndir.ButtonElement.ShowBorder = false;
            btnHtmlIndir.ButtonElement.ShowBorder = false;
            btnYazdir.ButtonElement.ShowBorder = false;
            btnKapat.ButtonElement.ShowBorder = false;
            btnKabulEt.ButtonElement.ShowBorder = false;
            btnReddet.ButtonElement.ShowBorder = false;
            btnYanitla.ButtonElement.ShowBorder = false;
            // leave matches the designer's BackColor for every button, so MouseLeave returns a
            // button to its starting colour, and move is the hover colour.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            #endregion
            #region Mouse Event

            btnXmlIndir.MouseMove += (s, e) =>
            {
                btnXmlIndir.BackColor = move;
                btnXmlIndir.Cursor = Cursors.Hand;
            };
            btnPdfIndir.MouseMove += (s, e) =>
            {
                btnPdfIndir.BackColor = move;
                btnPdfIndir.Cursor = Cursors.Hand;

            };
            btnHtmlIndir.MouseMove += (s, e) =>
            {
                btnHtmlIndir.BackColor = move;
                btnHtmlIndir.Cursor = Cursors.Hand;
            };
            btnYazdir.MouseMove += (s, e) =>
            {
                btnYazdir.BackColor = move;
                btnYazdir.Cursor = Cursors.Hand;

            };
            btnKapat.MouseMove += (s, e) =>
            {
                btnKapat.BackColor = move;
                btnKapat.Cursor = Cursors.Hand;
            };
            btnKabulEt.MouseMove += (s, e) =>
            {
                btnKabulEt.BackColor = move;
                btnKabulEt.Cursor = Cursors.Hand;

            };
            btnReddet.MouseMove += (s, e) =>
            {
                btnReddet.BackColor = move;
                btnReddet.Cursor = Cursors.Hand;
            };
            btnYanitla.MouseMove += (s, e) =>
            {
                btnYanitla.BackColor = move;
                btnYanitla.Cursor = Cursors.Hand;
            };
            btnXmlIndir.MouseLeave += (s, e) =>
            {
                btnXmlIndir.BackColor = leave;
            };
            btnPdfIndir.MouseLeave += (s, e) =>
            {
                btnPdfIndir.BackColor = leave;
            };
            btnHtmlIndir.MouseLeave += (s, e) =>
            {
                btnHtmlIndir.BackColor = leave;
            };
            btnYazdir.MouseLeave += (s, e) =>
            {
                btnYazdir.BackColor = leave;
            };
            btnKapat.MouseLeave += (s, e) =>
            {
                btnKapat.BackColor = leave;
            };
            btnKabulEt.MouseLeave += (s, e) =>
            {
                btnKabulEt.BackColor = leave;
            };
            btnReddet.MouseLeave += (s, e) =>
            {
                btnReddet.BackColor = leave;
            };
            btnYanitla.MouseLeave += (s, e) =>
            {
                btnYanitla.BackColor = leave;
            };
            #endregion
            #region Click Event
            btnXmlIndir.Click += (s, e) =>
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "Xml Dosyaları|*.xml";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The third argument allows an existing file at the chosen path to be
                    // overwritten.
                    File.Copy(xmlDosyaYolu, dialog.FileName, true);
                    MessageBox.Show("Xml indirme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            };
            btnPdfIndir.Click += (s, e) =>
            {
                // Uses the HTML produced in the Load handler, so the downloads depend on that step
                // having filled htmlDosyaYolu.
                DosyaIslemleri.DownloadPdf(htmlDosyaYolu);
            };
            btnHtmlIndir.Click += (s, e) =>
            {
                DosyaIslemleri.DownloadHtml(htmlDosyaYolu);
            };
            btnYazdir.Click += (s, e) =>
            {
                // When a series is present, the invoice number is written to the ERP before
                // printing. Without a series, printing starts at once.
                bool printingShouldStart = false;
                // Belge seri varsa
                if (belgeSeri != null)
                {
                    if (MessageBox.Show("Fatura numarası erp'ye yazılacak ve ardından\nfatura yazdırılacaktır. Emin misiniz ?", "İşlemi Onayla", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DBHelper bd = new DBHelper();
                        // Only eFatura and eArsiv have an ERP connection type and connection
                        // string; any other product type gets "" for both.
                        bd.baglantiTipi = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaErpBaglantiTipi : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivErpBaglantiTipi : "";
                        bd.connectionString = urunTipi == UrunTipleri.eFatura ? Ayarlar.ErpEfaturaSQLConnectionString() : urunTipi == UrunTipleri.eArsiv ? Ayarlar.ErpEarsivSQLConnectionString() : "";
                        var aktifBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)urunTipi.Value);
                        // The UPDATE statement comes from the active connection's setting of this
                        // name. If the setting is missing or empty, the query is "".
                        var ayar = aktifBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Belge_Numarasi_Degistirme_Sorgusu");
                        string sorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        // Both values have every single quote doubled before substitution, and
                        // only the invoice number is wrapped in quotes. For example,
                        // faturaNumarasi AB'12 becomes 'AB''12' in the query.
                        bd.sorgu = sorgu.Replace("#FaturaNumarasi#", "'" + (faturaNumarasi ?? "").Replace("'", "''") + "'").Replace("#ErpFaturaId#", (erpBelgeId ?? "").Replace("'", "''"));
                        // Only a positive affected-row count counts as success. A zero result
                        // shows the warning and returns without printing.
                        if (bd.ErpExecuteNonQuery() > 0)
                        {
                            printingShouldStart = true;
                            // The series counter is advanced and saved only after the ERP accepted
                            // the number.
                            belgeSeri.Sayac++;
                            lanraVoEnt.SaveChanges();
                            (frmListe.Controls["gvListe"] as RadGridView).Rows.FirstOrDefault(c => c.Cells["ErpFaturaId"].Value.ToString() == erpBelgeId).
                                Cells["FaturaNumarasi"].Value = faturaNumarasi;
                            (frmListe.Controls["gvListe"] as RadGridView).Rows.FirstOrDefault(c => c.Cells["ErpFaturaId"].Value.ToString() == erpBelgeId).
                                Cells["ErpBelgeNumarasi"].Value = faturaNumarasi;
                            // Besides the visible rows, the DataTable behind the grid's first
                            // template is updated for every row with the same ERP id, so the new
                            // number also appears there.
                            List<DataRow> drGelenFatura = ((frmListe.Controls["gvListe"] as RadGridView).Templates[0].DataSource as DataTable).AsEnumerable().Where(x => x["ErpFaturaId"].ToString() == erpBelgeId).ToList();
                            drGelenFatura.ForEach(x => x["FaturaNumarasi"] = faturaNumarasi);
                            // Clearing the captured series means a later click on this button
                            // skips the ERP write and goes straight to the print dialog.
                            belgeSeri = null;
                        }
                        else
                        {
                            MessageBox.Show("Fatura numarası erp'ye yazılamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                else
                {
                    printingShouldStart = true;
                }
                if (printingShouldStart)
                {
                    wbFatura.ShowPrintDialog();
                }
            };
            btnKabulEt.Click += (s, e) =>
            {
                // Reloads the incoming invoice so the check uses the stored envelope date.
                DateTime now = DateTime.Now; var item = lanraVoEnt.eF_Gelen_Faturalar.FirstOrDefault(x => x.Id == belgeId);
                // Sekiz gün
                if (item.Zarf_Eklenme_Tarihi != null)
                {
                    // TimeSpan.Days counts whole days only. For example, 8 days and 23 hours gives
                    // 8 and is still allowed, while 9 days gives 9 and is refused.
                    if ((now - item.Zarf_Eklenme_Tarihi.Value).Days > 8)
                    {
                        MessageBox.Show("Cevap verilme süresi dolmuştur!", Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Faturanın zarf eklenme tarihi bulunmamaktadır!", Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The note form opens prefilled with a default text. Cancelling it, or answering
                // No to the confirmation, leaves the invoice untouched.
                frmUygulamaYanitiNotu form = new frmUygulamaYanitiNotu("Kabul edildi.");
                if (DialogResult.OK == form.ShowDialog())
                {
                    if (DialogResult.Yes == MessageBox.Show("Fatura Kabul edilecektir. Emin misiniz ?", "İşlemi Onayla", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        this.CevapOlustur(eFaturaCevapKodlari.KabulEdildi, form.uygulamaYanitiNotu);
                    }
                }
            };
            btnReddet.Click += (s, e) =>
            {
                DateTime now = DateTime.Now; var item = lanraVoEnt.eF_Gelen_Faturalar.FirstOrDefault(x => x.Id == belgeId);
                // Sekiz gün
                if (item.Zarf_Eklenme_Tarihi != null)
                {
                    if ((now - item.Zarf_Eklenme_Tarihi.Value).Days > 8)
                    {
                        MessageBox.Show("Cevap verilme süresi dolmuştur!", Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Faturanın zarf eklenme tarihi bulunmamaktadır!", Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Same flow as accept: window check, note, confirmation, and then CevapOlustur
                // with the reject code.
                frmUygulamaYanitiNotu form = new frmUygulamaYanitiNotu("Red edildi.");
                if (DialogResult.OK == form.ShowDialog())
                {
                    if (DialogResult.Yes == MessageBox.Show("Fatura Reddedilecektir. Emin misiniz ?", "İşlemi Onayla", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        this.CevapOlustur(eFaturaCevapKodlari.Reddedildi, form.uygulamaYanitiNotu);
                    }
                }
            };
            btnYanitla.Click += (s, e) =>
            {
                // Looks up the record in the dispatch table, not the invoice table, because this
                // button serves dispatch documents.
                var item = lanraVoEnt.eF_Gelen_Irsaliyeler.FirstOrDefault(x => x.Id == belgeId);
                var yanitFormu = new frmEirsaliyeYanitiDuzenle(item, lanraVoEnt);
                if (yanitFormu.ShowDialog() == DialogResult.OK)
                {
                    // The status is copied and the form closes only when the reply form returns
                    // OK. The reply form is disposed in either case.
                    kabulRedDurumu = yanitFormu.kabulRedDurumu;
                    this.Close();
                }
                yanitFormu.Dispose();
            };
            btnKapat.Click += (s, e) =>
            {
                this.Close();
            };
            #endregion
        }

        /// <summary>
        /// Creates the answer for this one invoice through GenelMethodlar.FaturaCevabiOlustur,
        /// showing progress in a separate window. The out flag tells whether the answer was also
        /// sent automatically, which selects the message shown. The form is disabled during the
        /// work, re-enabled, and then closed with kabulRedDurumu set.
        /// </summary>
        void CevapOlustur(eFaturaCevapKodlari cevapKodu, string uygulamaYanitiNotu)
        {
            this.Enabled = false;
            var formIslemBilgisi = new frmIslemBilgisi();
            formIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
            #region eFatura Cevap Oluştur
            bool otomatikGonder = false;
            // A list holding only the current record, since the helper takes a list of invoices.
            var kayitListesi = lanraVoEnt.eF_Gelen_Faturalar.Where(x => x.Id == this.belgeId).ToList();
            GenelMethodlar.FaturaCevabiOlustur(lanraVoEnt, kayitListesi, cevapKodu, uygulamaYanitiNotu, formIslemBilgisi, out otomatikGonder);
            string message = "";
            if (otomatikGonder)
            {
                message = "Belgenin cevabı oluşturuldu ve otomatik gönderildi.";
            }
            else
            {
                message = "Belgenin cevabı oluşturuldu" + Environment.NewLine + "Bu cevabın uygulama yanıtlarından gönderilmesi gerekmektedir.";
            }
            #endregion
            formIslemBilgisi.SetValues("İşlem tamamlandı", 100);
            MessageBox.Show(message, Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            formIslemBilgisi.Dispose();
            this.Enabled = true;
            // Any code other than accept or reject leaves the status as "".
            kabulRedDurumu = cevapKodu == eFaturaCevapKodlari.KabulEdildi ? "Accept" : cevapKodu == eFaturaCevapKodlari.Reddedildi ? "Reject" : "";
            this.Close();
        }

        private void frmFaturayiGoster_Load(object sender, EventArgs e)
        {
            // A missing XML file skips rendering and goes to the fallback view in the else branch.
            if (File.Exists(this.xmlDosyaYolu))
            {
                // The tick count makes the file name differ on each load; the file goes into the
                // Tmp folder under the system folder.
                this.htmlDosyaYolu = Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + DateTime.Now.Ticks.ToString() + ".html";
                XslCompiledTransform myXslTrans = new XslCompiledTransform();
                // The helper returns the stylesheet text for this document, chosen by product type
                // and by whether the document's reply is being viewed.
                string result = DosyaIslemleri.XsltIceriginiGetir(this.xmlDosyaYolu, urunTipi, belgeYanitiMiGoruntulenecek);
                try
                {
                    // Drops anything before the first '<' so the text starts at markup. If there
                    // is no '<', IndexOf gives -1, Substring throws, and the exception is caught,
                    // leaving result unchanged.
                    result = result.Substring(result.IndexOf("<"));
                }
                catch (Exception) { }
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are parsed, but with a null resolver no external entity or DTD is fetched.
                settings.DtdProcessing = DtdProcessing.Parse;
                settings.XmlResolver = null;
                XmlReader reader = XmlReader.Create(new StringReader(result), settings);
                using (XmlReader xmlReader = reader)
                {
                    myXslTrans.Load(xmlReader);
                }
                try
                {
                    // First attempt: a plain transform from the XML path to the HTML path. Any
                    // exception moves to the second attempt below.
                    myXslTrans.Transform(this.xmlDosyaYolu, this.htmlDosyaYolu);
                }
                catch (Exception)
                {
                    // A fresh tick-based name is taken for the HTML output, and the stylesheet is
                    // written to its own temporary .xslt file.
                    this.htmlDosyaYolu = Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + DateTime.Now.Ticks.ToString() + ".html";
                    var xsltTempDosyaAdi = Path.GetFullPath(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + DateTime.Now.Ticks.ToString() + ".xslt");
                    File.WriteAllText(xsltTempDosyaAdi, result);
                    var xsltCozumleyici = new XmlPreloadedResolver(null);
                    // The resolver is preloaded with the stylesheet bytes under the file's own
                    // URI, so loads and document() calls for that URI are answered from memory.
                    xsltCozumleyici.Add(new Uri(xsltTempDosyaAdi), File.ReadAllBytes(xsltTempDosyaAdi));
                    myXslTrans = new XslCompiledTransform();
                    // XsltSettings(true, false) enables the document() function and leaves
                    // embedded script disabled.
                    myXslTrans.Load(xsltTempDosyaAdi, new XsltSettings(true, false), xsltCozumleyici);
                    using (XmlReader girdi = XmlReader.Create(this.xmlDosyaYolu, settings))
                    using (XmlWriter cikti = XmlWriter.Create(this.htmlDosyaYolu, myXslTrans.OutputSettings))
                    {
                        // The input is read with the same DTD settings as above, and the output
                        // follows the stylesheet's own output settings.
                        myXslTrans.Transform(girdi, null, cikti, xsltCozumleyici);
                    }

                }
                this.wbFatura.Navigate(htmlDosyaYolu);
            }
            else
            {
                // With no XML, every RadButton in the panel is hidden, then Kapat is shown again
                // so the form can still be closed.
                foreach (var item in pnlViewInvoiceButtons.Controls)
                {
                    var ctl = item as RadButton;
                    if (ctl != null)
                    {
                        ctl.Visible = false;
                    }
                }
                this.btnKapat.Visible = true;
                // Integer division halves the height; for example, 698 becomes 349.
                this.Height = this.Height / 2;
                this.wbFatura.Refresh();

                // The placeholder page is given directly as DocumentText, so no temporary file is
                // written.
                this.wbFatura.DocumentText = "<html><head></head><body><div style='position: absolute;top: 40%;'>Belge'nin xml'ine ulaşılamadığı için önizlemesi oluşturulamadı!</div></body></html>";
            }
        }

        /// <summary>
        /// Releases the designer container when one was created; it stays null here because the
        /// designer code never assigns it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a browser filling the form above a 47-pixel button panel docked to
        /// the bottom. It also subscribes the Load handler that renders the document. btnYanitla
        /// starts hidden; the other buttons start visible until the constructor changes them.
        /// </summary>
        private void InitializeComponent()
        {
            this.wbFatura = new System.Windows.Forms.WebBrowser();
            this.pnlViewInvoiceButtons = new Telerik.WinControls.UI.RadPanel();
            this.btnHtmlIndir = new Telerik.WinControls.UI.RadButton();
            this.btnYanitla = new Telerik.WinControls.UI.RadButton();
            this.btnPdfIndir = new Telerik.WinControls.UI.RadButton();
            this.btnXmlIndir = new Telerik.WinControls.UI.RadButton();
            this.btnReddet = new Telerik.WinControls.UI.RadButton();
            this.btnKabulEt = new Telerik.WinControls.UI.RadButton();
            this.btnKapat = new Telerik.WinControls.UI.RadButton();
            this.btnYazdir = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlViewInvoiceButtons)).BeginInit();
            this.pnlViewInvoiceButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHtmlIndir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYanitla)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPdfIndir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnXmlIndir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReddet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKabulEt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKapat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYazdir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // wbFatura
            // 
            this.wbFatura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbFatura.Location = new System.Drawing.Point(0, 0);
            this.wbFatura.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbFatura.Name = "wbFatura";
            this.wbFatura.Size = new System.Drawing.Size(992, 651);
            this.wbFatura.TabIndex = 0;
            // 
            // pnlViewInvoiceButtons
            // 
            this.pnlViewInvoiceButtons.Controls.Add(this.btnHtmlIndir);
            this.pnlViewInvoiceButtons.Controls.Add(this.btnYanitla);
            this.pnlViewInvoiceButtons.Controls.Add(this.btnPdfIndir);
            this.pnlViewInvoiceButtons.Controls.Add(this.btnXmlIndir);
            this.pnlViewInvoiceButtons.Controls.Add(this.btnReddet);
            this.pnlViewInvoiceButtons.Controls.Add(this.btnKabulEt);
            this.pnlViewInvoiceButtons.Controls.Add(this.btnKapat);
            this.pnlViewInvoiceButtons.Controls.Add(this.btnYazdir);
            this.pnlViewInvoiceButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlViewInvoiceButtons.Location = new System.Drawing.Point(0, 651);
            this.pnlViewInvoiceButtons.Name = "pnlViewInvoiceButtons";
            this.pnlViewInvoiceButtons.Size = new System.Drawing.Size(992, 47);
            this.pnlViewInvoiceButtons.TabIndex = 1;
            // 
            // btnHtmlIndir
            // 
            this.btnHtmlIndir.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnHtmlIndir.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnHtmlIndir.ForeColor = System.Drawing.Color.White;
            this.btnHtmlIndir.Image = global::selveLin.Properties.Resources.Hhtml;
            this.btnHtmlIndir.Location = new System.Drawing.Point(366, 6);
            this.btnHtmlIndir.Name = "btnHtmlIndir";
            this.btnHtmlIndir.Size = new System.Drawing.Size(110, 33);
            this.btnHtmlIndir.TabIndex = 7;
            this.btnHtmlIndir.Text = "Html İndir";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnHtmlIndir.GetChildAt(0))).Image = global::selveLin.Properties.Resources.Hhtml;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnHtmlIndir.GetChildAt(0))).Text = "Html İndir";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnHtmlIndir.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // 
            // btnYanitla
            // 
            this.btnYanitla.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnYanitla.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnYanitla.ForeColor = System.Drawing.Color.White;
            this.btnYanitla.Location = new System.Drawing.Point(489, 7);
            this.btnYanitla.Name = "btnYanitla";
            this.btnYanitla.Size = new System.Drawing.Size(110, 33);
            this.btnYanitla.TabIndex = 6;
            this.btnYanitla.Text = "Yanıt Oluştur";
            this.btnYanitla.Visible = false;
            // 
            // btnPdfIndir
            // 
            this.btnPdfIndir.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnPdfIndir.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnPdfIndir.ForeColor = System.Drawing.Color.White;
            this.btnPdfIndir.Image = global::selveLin.Properties.Resources.Pdf;
            this.btnPdfIndir.Location = new System.Drawing.Point(249, 7);
            this.btnPdfIndir.Name = "btnPdfIndir";
            this.btnPdfIndir.Size = new System.Drawing.Size(110, 33);
            this.btnPdfIndir.TabIndex = 5;
            this.btnPdfIndir.Text = "Pdf İndir";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPdfIndir.GetChildAt(0))).Image = global::selveLin.Properties.Resources.Pdf;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPdfIndir.GetChildAt(0))).Text = "Pdf İndir";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPdfIndir.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // 
            // btnXmlIndir
            // 
            this.btnXmlIndir.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnXmlIndir.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnXmlIndir.ForeColor = System.Drawing.Color.White;
            this.btnXmlIndir.Image = global::selveLin.Properties.Resources.Xml;
            this.btnXmlIndir.Location = new System.Drawing.Point(128, 7);
            this.btnXmlIndir.Name = "btnXmlIndir";
            this.btnXmlIndir.Size = new System.Drawing.Size(110, 33);
            this.btnXmlIndir.TabIndex = 4;
            this.btnXmlIndir.Text = "Xml İndir";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnXmlIndir.GetChildAt(0))).Image = global::selveLin.Properties.Resources.Xml;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnXmlIndir.GetChildAt(0))).Text = "Xml İndir";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnXmlIndir.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // 
            // btnReddet
            // 
            this.btnReddet.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnReddet.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnReddet.ForeColor = System.Drawing.Color.White;
            this.btnReddet.Location = new System.Drawing.Point(743, 7);
            this.btnReddet.Name = "btnReddet";
            this.btnReddet.Size = new System.Drawing.Size(110, 33);
            this.btnReddet.TabIndex = 3;
            this.btnReddet.Text = "Reddet";
            // 
            // btnKabulEt
            // 
            this.btnKabulEt.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnKabulEt.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnKabulEt.ForeColor = System.Drawing.Color.White;
            this.btnKabulEt.Location = new System.Drawing.Point(616, 7);
            this.btnKabulEt.Name = "btnKabulEt";
            this.btnKabulEt.Size = new System.Drawing.Size(110, 33);
            this.btnKabulEt.TabIndex = 2;
            this.btnKabulEt.Text = "Kabul Et";
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnKapat.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnKapat.ForeColor = System.Drawing.Color.White;
            this.btnKapat.Location = new System.Drawing.Point(870, 7);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(110, 33);
            this.btnKapat.TabIndex = 1;
            this.btnKapat.Text = "Kapat";
            // 
            // btnYazdir
            // 
            this.btnYazdir.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnYazdir.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnYazdir.ForeColor = System.Drawing.Color.White;
            this.btnYazdir.Image = global::selveLin.Properties.Resources.Printer;
            this.btnYazdir.Location = new System.Drawing.Point(9, 7);
            this.btnYazdir.Name = "btnYazdir";
            this.btnYazdir.Size = new System.Drawing.Size(110, 33);
            this.btnYazdir.TabIndex = 0;
            this.btnYazdir.Text = "Yazdır";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYazdir.GetChildAt(0))).Image = global::selveLin.Properties.Resources.Printer;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYazdir.GetChildAt(0))).Text = "Yazdır";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYazdir.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // 
            // frmBelgeyiGoster
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(992, 698);
            this.Controls.Add(this.wbFatura);
            this.Controls.Add(this.pnlViewInvoiceButtons);
            this.Name = "frmBelgeyiGoster";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Belge Önizleme";
            this.ThemeName = "ControlDefault";
            this.Load += new System.EventHandler(this.frmFaturayiGoster_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlViewInvoiceButtons)).EndInit();
            this.pnlViewInvoiceButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnHtmlIndir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYanitla)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPdfIndir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnXmlIndir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReddet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKabulEt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKapat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYazdir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
