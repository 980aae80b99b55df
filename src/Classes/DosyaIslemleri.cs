/*
 * Exports the rows ticked in a Telerik RadGridView as Excel, as a zip of PDFs or as a zip of XML
 * files, and saves a single HTML file as PDF or HTML. Each grid method keeps the rows whose
 * "Secili" cell is true, warns and returns when there are none, and then asks for a target path
 * through a SaveFileDialog. For PDFs, each row's XML path comes from the grid or, when that is
 * empty, from GenelMethodlar.XmlDosyalariniGetir. XsltIceriginiGetir supplies the stylesheet, the
 * transform writes HTML under the Tmp folder, and HtmliPdfeDonustur turns that HTML into PDF bytes
 * before ZipPackage bundles the files. UrunTipiniGetir and BelgeYonunuGetir map a ListeTipleri
 * value to a nullable product type and to a nullable direction, and errors are logged through
 * Logger rather than rethrown.
 */
using selveLin.Tools;
using System;
using System.Collections.Generic;
using selveLin.Forms;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using Telerik.WinControls.UI;
using NReco.PdfGenerator;

namespace selveLin.Classes
{
    public static partial class DosyaIslemleri
    {
        /// <summary>
        /// The selected-row list only decides whether to go on: Download receives the whole grid,
        /// so which rows it writes is left to Download.
        /// </summary>
        public static void DownloadExcel(RadGridView _Radgridview)
        {
            // Each row's "Secili" cell is cast to bool, so this filter needs that column to hold a
            // bool value in every row.
            var SelectedRows = _Radgridview.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();
            // With no ticked row the user is warned and nothing is exported.
            if (SelectedRows == null || SelectedRows.Count == 0)
            {
                MessageBox.Show("Excel için indirilecek kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                Download(DosyaTipleri.Excel, _Radgridview);
                MessageBox.Show("Excel indirme işlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any exception from Download is logged here, so the success message appears only
                // when Download returns normally.
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
            }
        }

        /// <summary>
        /// Builds one PDF per ticked row and zips them to a path the user picks. listeTipi selects
        /// the product type, which decides both the fallback stylesheet and the grid column used in
        /// each PDF's file name.
        /// </summary>
        public static void DownloadPdf(RadGridView gvDocumentList, ListeTipleri listeTipi)
        {
            var SelectedRows = gvDocumentList.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

            if (SelectedRows == null || SelectedRows.Count == 0)
            {
                MessageBox.Show("Pdf'i indirilecek kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            System.Windows.Forms.SaveFileDialog sfADialog = new System.Windows.Forms.SaveFileDialog();
            sfADialog.Filter = "Zip Files|*.zip|All Files|*.*";
            // Cancelling the dialog leaves the method without creating the progress form or
            // touching any file.
            if(sfADialog.ShowDialog()==DialogResult.OK)
            {
                // The progress form is created before the try so that the catch can dispose it on
                // failure too.
                var frmIslemBilgisi = new frmIslemBilgisi();

                List<string> PdfDosyaYollari = new List<string>();

                try
                {
                    var ItemCounter = 0;

                    frmIslemBilgisi.SetValues("Pdf indiriliyor", 0, true);

                    // One entity context serves every row whose XML has to be looked up by id.
                    selveLin.Tools.Entities entities = new selveLin.Tools.Entities(Ayarlar.EntityConnectionString());

                    var UrunTipi = UrunTipiniGetir(listeTipi);
                    // Only eIrsaliye lists name their PDFs by "IrsaliyeNumarasi"; every other
                    // type, a null type included, uses "FaturaNumarasi".
                    var FileName = (UrunTipi == UrunTipleri.eIrsaliye) ? "IrsaliyeNumarasi" : "FaturaNumarasi";

                    foreach (var row in SelectedRows)
                    {
                        ItemCounter++;

                        // Progress is an integer percentage of rows done: row 3 of 8 gives 3*100/8
                        // = 37. Multiplying before dividing keeps it from truncating to 0 on every
                        // row but the last.
                        frmIslemBilgisi.SetValues("Pdf indiriliyor  " + ItemCounter + "/" + SelectedRows.Count(), (ItemCounter * 100 / SelectedRows.Count()), true);

                        // A new transform is loaded for each row because each XML may carry its
                        // own embedded stylesheet.
                        var transform = new System.Xml.Xsl.XslCompiledTransform();

                        var XmlPath = row.Cells["XmlDosyaYolu"].Value.ToString();

                        // When the grid has no path but has an XmlDosyaId, the file is fetched by
                        // the id and EttnNumarasi pair, and Item2 of the first result is taken as
                        // the path.
                        if (string.IsNullOrEmpty(XmlPath) && !string.IsNullOrEmpty(row.Cells["XmlDosyaId"].Value.ToString()))
                        {
                            var EttnNo = row.Cells["EttnNumarasi"].Value.ToString();
                            var XmlDosyaId = (int)row.Cells["XmlDosyaId"].Value;

                            var XmlDosyaIds = new List<Tuple<int, string>>() { new Tuple<int, string>(XmlDosyaId, EttnNo) };

                            var Dosyalar = GenelMethodlar.XmlDosyalariniGetir(entities, XmlDosyaIds);
                            XmlPath = Dosyalar[0].Item2;
                        }

                        // Yields the stylesheet embedded in the XML or, failing that, the
                        // application's file for UrunTipi.
                        string xslt = XsltIceriginiGetir(XmlPath, UrunTipi);

                        // Fix Olası Namespace Hatalarında Xslt dosyasının baş kısmında kalan saçma sapan şeyleri temizliyor
                        try
                        {
                            // Drops any characters before the first '<' so the text starts at
                            // markup. With no '<', IndexOf gives -1, Substring throws, and the
                            // empty catch keeps the text as it was.
                            xslt = xslt.Substring(xslt.IndexOf("<"));
                        }
                        catch { }
                        System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();

                        // DTDs in the stylesheet are parsed, while the null XmlResolver keeps
                        // external entities and references from being fetched.
                        settings.DtdProcessing = System.Xml.DtdProcessing.Parse;
                        settings.XmlResolver = null;

                        using (var SchemaReader = XmlReader.Create(new StringReader(xslt),settings))
                        {
                            transform.Load(SchemaReader);
                        }

                        // The current tick count gives each row's intermediate HTML file its own
                        // name in the Tmp folder under efeSistemKlasorYolu.
                        var outputFilePath = Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + DateTime.Now.Ticks + ".html";

                        // Reads the XML from XmlPath and writes the transformed HTML to
                        // outputFilePath.
                        transform.Transform(XmlPath, outputFilePath);

                        TextReader reader;
                        reader = new StreamReader(outputFilePath);

                        // The PDF name is MusteriAdi, "_" and the number column, with invalid
                        // file-name characters turned into '_'. Rows with the same name and number
                        // share one path, so the later row overwrites the earlier one.
                        var HtmlFilePath = Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + DosyaAdiniDuzenle(row.Cells["MusteriAdi"].Value.ToString() + "_" + row.Cells[FileName].Value.ToString()) + ".pdf";

                        HtmliPdfeDonustur convertor = new HtmliPdfeDonustur();
                        convertor.html = reader.ReadToEnd();
                        File.WriteAllBytes(HtmlFilePath, convertor.PdfeCevir());

                        // Only the PDF paths are collected for the zip; the HTML files stay in
                        // Tmp.
                        PdfDosyaYollari.Add(HtmlFilePath);
                    }

                    var zip = new ZipPackage();

                    var zipPath = zip.CompressFile(PdfDosyaYollari, sfADialog.FileName);

                    frmIslemBilgisi.Dispose();

                    MessageBox.Show("Pdf indirme işlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // A failure on any row ends the loop, so no later row is converted. The
                    // progress form is closed and the error is logged.
                    frmIslemBilgisi.Dispose();

                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                }
            }
            
        }

        /// <summary>
        /// Converts an existing HTML file into one PDF at a path the user picks. A missing source
        /// file is reported before any dialog opens.
        /// </summary>
        public static void DownloadPdf(string htmlDosyaYolu)
        {
            if (!File.Exists(htmlDosyaYolu))
            {
                MessageBox.Show("Pdf'i indirilecek dosya bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            System.Windows.Forms.SaveFileDialog sfADialog = new System.Windows.Forms.SaveFileDialog();
            sfADialog.Filter = "Pdf Dosyaları|*.pdf";
            if(sfADialog.ShowDialog()==DialogResult.OK)
            {
                try
                {
                    HtmliPdfeDonustur convertor = new HtmliPdfeDonustur();
                    // The whole HTML text must be set on the converter's html field before
                    // PdfeCevir runs.
                    convertor.html = new StreamReader(htmlDosyaYolu).ReadToEnd();

                    // File.WriteAllBytes replaces any existing file at the chosen path.
                    File.WriteAllBytes(sfADialog.FileName, convertor.PdfeCevir());

                    MessageBox.Show("Pdf indirme işlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                }
            }
            
        }

        /// <summary>
        /// Copies the HTML file unchanged. The overwrite flag lets the copy replace an existing
        /// file at the chosen path.
        /// </summary>
        public static void DownloadHtml(string htmlDosyaYolu)
        {
            if (!File.Exists(htmlDosyaYolu))
            {
                MessageBox.Show("Html dosyası bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            System.Windows.Forms.SaveFileDialog sfADialog = new System.Windows.Forms.SaveFileDialog();
            sfADialog.Filter = "Html Dosyaları|*.html";
            if (sfADialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    File.Copy(htmlDosyaYolu, sfADialog.FileName, true);
                    MessageBox.Show("Html indirme işlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                }
            }
        }

        /// <summary>
        /// Collects each ticked row's XML path with the same id fallback as the PDF export, then
        /// zips the source XML files as they are, without any transform.
        /// </summary>
        public static void DownloadXml(RadGridView gvDocumentList)
        {
            var SelectedRows = gvDocumentList.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

            if (SelectedRows == null || SelectedRows.Count == 0)
            {
                MessageBox.Show("Xml'i indirilecek kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            System.Windows.Forms.SaveFileDialog sfADialog = new System.Windows.Forms.SaveFileDialog();
            sfADialog.Filter = "Zip Files|*.zip|All Files|*.*";
            if (sfADialog.ShowDialog() == DialogResult.OK)
            {
                var frmIslemBilgisi = new frmIslemBilgisi();

                List<string> XmlDosyaYollari = new List<string>();

                try
                {
                    // The progress text is set once and not updated per row here.
                    frmIslemBilgisi.SetValues("Xml indiriliyor", 0, true);

                    selveLin.Tools.Entities entities = new selveLin.Tools.Entities(Ayarlar.EntityConnectionString());

                    foreach (var row in SelectedRows)
                    {
                        var XmlPath = row.Cells["XmlDosyaYolu"].Value.ToString();

                        if (string.IsNullOrEmpty(XmlPath) && !string.IsNullOrEmpty(row.Cells["XmlDosyaId"].Value.ToString()))
                        {
                            var EttnNo = row.Cells["EttnNumarasi"].Value.ToString();
                            var XmlDosyaId = (int)row.Cells["XmlDosyaId"].Value;

                            var XmlDosyaIds = new List<Tuple<int, string>>() { new Tuple<int, string>(XmlDosyaId, EttnNo) };

                            var Dosyalar = GenelMethodlar.XmlDosyalariniGetir(entities, XmlDosyaIds);
                            XmlPath = Dosyalar[0].Item2;
                        }

                        XmlDosyaYollari.Add(XmlPath);
                    }

                    var zip = new ZipPackage();

                    var zipPath = zip.CompressFile(XmlDosyaYollari, sfADialog.FileName);

                    frmIslemBilgisi.Dispose();

                    MessageBox.Show("Xml indirme işlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    frmIslemBilgisi.Dispose();

                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                }
            }
        }

        /// <summary>
        /// Returns the stylesheet text for an XML document. It first looks for an attachment whose
        /// filename contains ".xslt" and base64-decodes it as UTF-8. If there is none, or the
        /// lookup throws, it reads efatura, earsiv or eirsaliye.xslt from the application folder by
        /// urunTipi, and for any other type or null it returns an empty string.
        /// </summary>
        public static string XsltIceriginiGetir(string xmlDosyaYolu, UrunTipleri? urunTipi, bool belgeYanitiMiGoruntulenecek = false)
        {
            string xslt = string.Empty;

            try
            {
                // Belgenin içinde xslt var mı
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlDosyaYolu);
                var mgr = new XmlNamespaceManager(xmlDoc.NameTable);
                // These are the UBL CommonAggregateComponents and CommonBasicComponents namespaces
                // that the cac and cbc prefixes in the XPath need.
                mgr.AddNamespace("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
                mgr.AddNamespace("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
                // translate lowers the letters X, S, L and T in the filename, so "Invoice.XSLT"
                // and "a.Xslt" both match. SelectSingleNode returns only the first match.
                var nodeXslt = xmlDoc.SelectSingleNode("//cac:AdditionalDocumentReference/cac:Attachment/cbc:EmbeddedDocumentBinaryObject[contains(translate(@filename, 'XSLT', 'xslt'),'.xslt')]", mgr);
                if (nodeXslt != null)
                {
                    // The node's text holds the stylesheet as base64, and the decoded bytes are
                    // read as UTF-8.
                    xslt = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(nodeXslt.InnerText));
                }
            }
            catch { }

            if (xslt == string.Empty)
            {
                if (urunTipi == UrunTipleri.eFatura)
                {
                    xslt = System.IO.File.ReadAllText(Ayarlar.uygulamaKlasorYolu + @"\efatura.xslt");
                }
                else if (urunTipi == UrunTipleri.eArsiv)
                {
                    xslt = System.IO.File.ReadAllText(Ayarlar.uygulamaKlasorYolu + @"\earsiv.xslt");
                }
                else if (urunTipi == UrunTipleri.eIrsaliye)
                {
                    xslt = System.IO.File.ReadAllText(Ayarlar.uygulamaKlasorYolu + @"\eirsaliye.xslt");
                }

            }
            return xslt;
        }

        /// <summary>
        /// Replaces each character from Path.GetInvalidFileNameChars with '_' and keeps the length.
        /// On Windows, "A/B:C" becomes "A_B_C".
        /// </summary>
        private static string DosyaAdiniDuzenle(string ad)
        {
            var gecersizKarakterler = Path.GetInvalidFileNameChars();
            return new string(ad.Select(c => gecersizKarakterler.Contains(c) ? '_' : c).ToArray());
        }

        /// <summary>
        /// Maps each group of list types to one product type. eDefter is reached only through
        /// EdefterErpListe, and any list type not named here returns null.
        /// </summary>
        public static UrunTipleri? UrunTipiniGetir(ListeTipleri listeTipi)
        {
            UrunTipleri? urunTipi = null;

            if (listeTipi == ListeTipleri.EarsivErpListe || listeTipi == ListeTipleri.EarsivGonderilenListe || listeTipi == ListeTipleri.EarsivGonderilenListeArsiv || listeTipi == ListeTipleri.EarsivErpCariKartListe)
            {
                urunTipi = UrunTipleri.eArsiv;
            }
            else if (listeTipi == ListeTipleri.EmmErpListe || listeTipi == ListeTipleri.EmmGonderilenListe || listeTipi == ListeTipleri.EmmGonderilenListeArsiv || listeTipi == ListeTipleri.EmmErpCariKartListe)
            {
                urunTipi = UrunTipleri.eMM;
            }
            else if (listeTipi == ListeTipleri.EsmmErpListe || listeTipi == ListeTipleri.EsmmGonderilenListe || listeTipi == ListeTipleri.EsmmGonderilenListeArsiv || listeTipi == ListeTipleri.EsmmErpCariKartListe)
            {
                urunTipi = UrunTipleri.eSMM;
            }
            else if (listeTipi == ListeTipleri.EfaturaErpListe || listeTipi == ListeTipleri.EfaturaGonderilenListe || listeTipi == ListeTipleri.EfaturaGonderilenListeArsiv || listeTipi == ListeTipleri.EfaturaUygulamaYanitlariGelenListe || listeTipi == ListeTipleri.EfaturaGelenListe || listeTipi == ListeTipleri.EfaturaGelenListeArsiv || listeTipi == ListeTipleri.EfaturaUygulamaYanitlariGidenListe || listeTipi == ListeTipleri.EfaturaErpCariKartListe)
            {
                urunTipi = UrunTipleri.eFatura;
            }
            else if (listeTipi == ListeTipleri.EirsaliyeErpListe || listeTipi == ListeTipleri.EirsaliyeGonderilenListe || listeTipi == ListeTipleri.EirsaliyeGonderilenListeArsiv || listeTipi == ListeTipleri.EirsaliyeUygulamaYanitlariGelenListe || listeTipi == ListeTipleri.EirsaliyeGelenListe || listeTipi == ListeTipleri.EirsaliyeGelenListeArsiv || listeTipi == ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe || listeTipi == ListeTipleri.EirsaliyeErpCariKartListe)
            {
                urunTipi = UrunTipleri.eIrsaliye;
            }
            else if (listeTipi == ListeTipleri.EdefterErpListe)
            {
                urunTipi = UrunTipleri.eDefter;
            }

            return urunTipi;
        }

        /// <summary>
        /// Returns Giden for the sent lists of every product, and Gelen only for the received
        /// e-fatura and e-irsaliye lists. ERP, application-response and any other lists give null.
        /// </summary>
        public static BelgeYonu? BelgeYonunuGetir(ListeTipleri BelgeListesiTipi)
        {
            BelgeYonu? belgeyonu = null;

            if (BelgeListesiTipi == ListeTipleri.EarsivGonderilenListe || BelgeListesiTipi == ListeTipleri.EarsivGonderilenListeArsiv || BelgeListesiTipi == ListeTipleri.EmmGonderilenListe || BelgeListesiTipi == ListeTipleri.EmmGonderilenListeArsiv || BelgeListesiTipi == ListeTipleri.EsmmGonderilenListe || BelgeListesiTipi == ListeTipleri.EsmmGonderilenListeArsiv || BelgeListesiTipi == ListeTipleri.EfaturaGonderilenListe || BelgeListesiTipi == ListeTipleri.EfaturaGonderilenListeArsiv || BelgeListesiTipi == ListeTipleri.EirsaliyeGonderilenListe || BelgeListesiTipi == ListeTipleri.EirsaliyeGonderilenListeArsiv)
            {
                belgeyonu = BelgeYonu.Giden;
            }
            else if (BelgeListesiTipi == ListeTipleri.EfaturaGelenListe || BelgeListesiTipi == ListeTipleri.EfaturaGelenListeArsiv || BelgeListesiTipi == ListeTipleri.EirsaliyeGelenListe || BelgeListesiTipi == ListeTipleri.EirsaliyeGelenListeArsiv)
            {
                belgeyonu = BelgeYonu.Gelen;
            }

            return belgeyonu;
        }
    }

    /// <summary>
    /// Holds HTML text in the public html field. PdfeCevir hands it to NReco's
    /// HtmlToPdfConverter.GeneratePdf and returns the PDF bytes, so html has to be set first.
    /// </summary>
    public class HtmliPdfeDonustur
    {
        public string html;

        public byte[] PdfeCevir()
        {
            var pdf = new HtmlToPdfConverter().GeneratePdf(html);

            return pdf;
        }

        
    }
}
