// Stand-in for NReco.PdfGenerator, which is not to be had here: GeneratePdf hands the HTML on to
// wkhtmltopdf (Debian package wkhtmltopdf) and returns the PDF it writes.
using System;
using System.Diagnostics;
using System.IO;

namespace NReco.PdfGenerator
{
    /// <summary>
    /// Uses a fresh temporary folder per call, deleted even on failure; wkhtmltopdf must be on the
    /// PATH, and only a missing PDF counts as failure.
    /// </summary>
    public class HtmlToPdfConverter
    {
        public byte[] GeneratePdf(string htmlContent)
        {
            string klasor = Path.Combine(Path.GetTempPath(), "htmltopdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(klasor);
            try
            {
                string html = Path.Combine(klasor, "belge.html"), pdf = Path.Combine(klasor, "belge.pdf");
                File.WriteAllText(html, htmlContent);
                var bilgi = new ProcessStartInfo("wkhtmltopdf", "--quiet \"" + html + "\" \"" + pdf + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };
                using (Process islem = Process.Start(bilgi))
                {
                    string hata = islem.StandardError.ReadToEnd();
                    islem.WaitForExit();
                    if (!File.Exists(pdf)) throw new InvalidOperationException("wkhtmltopdf failed: " + hata);
                }
                return File.ReadAllBytes(pdf);
            }
            finally
            {
                Directory.Delete(klasor, true);
            }
        }
    }
}

namespace NReco.CsvData
{
    internal static class CsvDataNamespace { }
}
