// Stand-in for the e-document integrator's web services (and the licence server): the PDF view of a
// document that the preview and query calls return, one text line per filled field of its XML.
using System.Text;
using System.Xml.Linq;

namespace Integrator;

static class Pdf
{
    /// <summary>"Field: value" for every leaf element with text (long binary contents left out).</summary>
    public static List<string> Satirlar(XDocument doc) =>
        doc.Descendants().Where(e => !e.HasElements && !string.IsNullOrWhiteSpace(e.Value) && e.Value.Length <= 200)
            .Select(e => e.Name.LocalName + ": " + e.Value.Trim()).ToList();

    /// <summary>A plain PDF (Helvetica, A4) with the given lines, as many pages as they need.</summary>
    public static byte[] Metinden(List<string> satirlar)
    {
        const int sayfaBasina = 60;
        var sayfalar = satirlar.Chunk(sayfaBasina).ToList();
        if (sayfalar.Count == 0) sayfalar.Add(Array.Empty<string>());
        var nesneler = new List<string>();
        // 1 catalog, 2 pages, 3 font, then page + content per page.
        nesneler.Add("<< /Type /Catalog /Pages 2 0 R >>");
        nesneler.Add("<< /Type /Pages /Kids [" + string.Join(" ", sayfalar.Select((_, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + sayfalar.Count + " >>");
        nesneler.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
        foreach (var sayfa in sayfalar)
        {
            int no = nesneler.Count + 1;
            var icerik = new StringBuilder("BT /F1 9 Tf 40 800 Td 12 TL\n");
            foreach (var s in sayfa) icerik.Append('(').Append(Kacis(s)).Append(") Tj T*\n");
            icerik.Append("ET");
            nesneler.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (no + 1) + " 0 R >>");
            nesneler.Add("<< /Length " + Latin(icerik.ToString()).Length + " >>\nstream\n" + icerik + "\nendstream");
        }
        var ms = new MemoryStream();
        void Yaz(string s) { var b = Latin(s); ms.Write(b, 0, b.Length); }
        Yaz("%PDF-1.4\n");
        var konumlar = new List<long>();
        for (int i = 0; i < nesneler.Count; i++)
        {
            konumlar.Add(ms.Position);
            Yaz((i + 1) + " 0 obj\n" + nesneler[i] + "\nendobj\n");
        }
        long xref = ms.Position;
        Yaz("xref\n0 " + (nesneler.Count + 1) + "\n0000000000 65535 f \n");
        foreach (var k in konumlar) Yaz(k.ToString("D10") + " 00000 n \n");
        Yaz("trailer\n<< /Size " + (nesneler.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
        return ms.ToArray();
    }

    static string Kacis(string s)
    {
        // Turkish letters outside WinAnsi are written as their plain Latin letters.
        s = s.Replace('ğ', 'g').Replace('Ğ', 'G').Replace('ş', 's').Replace('Ş', 'S').Replace('ı', 'i').Replace('İ', 'I');
        if (s.Length > 110) s = s.Substring(0, 110);
        return s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
    }

    static byte[] Latin(string s) => Encoding.Latin1.GetBytes(s);
}
