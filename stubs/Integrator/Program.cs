// Stand-in for the e-document integrator's web services (connectorService, userService,
// EarsivWebService, MustahsilWebService, SerbestMeslekWebService, firmaService) and for the licence
// server (/lts). A small SOAP 1.1 server on 127.0.0.1: it reads the request envelope, runs the
// operation against what it stores in the data folder (Store.cs) and writes the answer in the shapes
// the program's client proxies read.
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Integrator;

/// <summary>A SOAP fault to answer with (HTTP 500).</summary>
class SoapFault : Exception
{
    public SoapFault(string message) : base(message) { }
}

/// <summary>What an operation sees of its request.</summary>
class Istek
{
    public XElement Op;
    public string Kullanici;

    /// <summary>Text of the first child element with this local name, or null.</summary>
    public string Deger(string ad) => Deger(Op, ad);

    public static string Deger(XElement e, string ad)
    {
        var c = e?.Elements().FirstOrDefault(x => x.Name.LocalName == ad);
        return c == null || IsNil(c) ? null : c.Value;
    }

    public static bool IsNil(XElement e) => (string)e.Attribute(Soap.Xsi + "nil") == "true";

    public IEnumerable<string> Degerler(string ad) => Degerler(Op, ad);

    public static IEnumerable<string> Degerler(XElement e, string ad) =>
        e == null ? Enumerable.Empty<string>() : e.Elements().Where(x => x.Name.LocalName == ad && !IsNil(x)).Select(x => x.Value);

    public XElement Eleman(string ad) => Op.Elements().FirstOrDefault(x => x.Name.LocalName == ad);

    public byte[] Ikili(XElement e, string ad)
    {
        var s = Deger(e, ad);
        return string.IsNullOrEmpty(s) ? null : Convert.FromBase64String(s);
    }
}

static class Soap
{
    public static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";
    public static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
    public static readonly XNamespace Xs = "http://www.w3.org/2001/XMLSchema";
    public const string ConnectorNs = "http://service.connector.uut.cs.com.tr/";
    public const string EarsivNs = "http://service.earsiv.uut.cs.com.tr/";

    /// <summary>An unqualified child element; null values are left out.</summary>
    public static XElement E(string ad, object deger)
    {
        if (deger == null) return null;
        if (deger is byte[] b) return new XElement(ad, Convert.ToBase64String(b));
        if (deger is bool v) return new XElement(ad, v ? "true" : "false");
        if (deger is XElement || deger is IEnumerable<XElement> || deger is object[]) return new XElement(ad, deger);
        return new XElement(ad, deger.ToString());
    }

    /// <summary>An element carrying xsi:type of a type in the given namespace (prefix ns2, declared on the response).</summary>
    public static XElement Tipli(string ad, string tip, params object[] icerik) =>
        new XElement(ad, new XAttribute(Xsi + "type", "ns2:" + tip), icerik);

    public static string Zarf(XElement govde)
    {
        var env = new XElement(Env + "Envelope",
            new XAttribute(XNamespace.Xmlns + "soap", Env),
            new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
            new XAttribute(XNamespace.Xmlns + "xs", Xs),
            new XElement(Env + "Body", govde));
        return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + env.ToString(SaveOptions.DisableFormatting);
    }

    public static string Hata(string mesaj) => Zarf(new XElement(Env + "Fault",
        new XElement("faultcode", "soap:Server"),
        new XElement("faultstring", mesaj)));
}

static class Program
{
    static Store store;

    static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
        string klasor = args.Length > 1 ? args[1] : Path.Combine(Directory.GetCurrentDirectory(), "integrator-data");
        store = new Store(klasor);
        var dinleyici = new HttpListener();
        dinleyici.Prefixes.Add("http://127.0.0.1:" + port + "/");
        dinleyici.Start();
        Console.WriteLine("Integrator stand-in listening on http://127.0.0.1:" + port + "/ (data: " + Path.GetFullPath(klasor) + ")");
        while (true)
        {
            var ctx = dinleyici.GetContext();
            Task.Run(() => Isle(ctx));
        }
    }

    static void Isle(HttpListenerContext ctx)
    {
        string yol = ctx.Request.Url.AbsolutePath.TrimEnd('/');
        string servis = yol.Substring(yol.LastIndexOf('/') + 1);
        string yanit;
        int kod = 200;
        string opAdi = "?";
        try
        {
            if (ctx.Request.HttpMethod != "POST") throw new SoapFault("Only SOAP POST requests are served");
            XDocument doc = XDocument.Load(ctx.Request.InputStream);
            var op = doc.Root?.Element(Soap.Env + "Body")?.Elements().FirstOrDefault() ?? throw new SoapFault("No SOAP body");
            opAdi = op.Name.LocalName;
            var istek = new Istek { Op = op };
            XElement govde;
            switch (servis)
            {
                case "lts":
                    govde = Lts.Cevapla(op);
                    break;
                case "userService":
                    govde = Connector.UserService(istek, ctx, store);
                    break;
                case "connectorService":
                    istek.Kullanici = store.OturumKullanicisi(ctx.Request.Cookies["JSESSIONID"]?.Value)
                        ?? throw new SoapFault("Oturum açılmamış: önce userService.wsLogin çağrılmalı");
                    govde = new Connector(store).Cevapla(istek);
                    break;
                case "firmaService":
                case "EarsivWebService":
                case "MustahsilWebService":
                case "SerbestMeslekWebService":
                    istek.Kullanici = TemelKimlik(ctx);
                    if (istek.Kullanici == null)
                    {
                        ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"integrator\"");
                        Yaz(ctx, 401, "");
                        return;
                    }
                    govde = servis == "firmaService" ? new Connector(store).Firma(istek) : new Earsiv(store, servis).Cevapla(istek);
                    break;
                default:
                    kod = 404;
                    throw new SoapFault("Bilinmeyen servis: " + yol);
            }
            yanit = Soap.Zarf(govde);
        }
        catch (SoapFault f)
        {
            if (kod == 200) kod = 500;
            yanit = Soap.Hata(f.Message);
        }
        catch (Exception ex)
        {
            kod = 500;
            yanit = Soap.Hata(opAdi + ": " + ex.Message);
            Console.Error.WriteLine(servis + "." + opAdi + ": " + ex);
        }
        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + servis + "." + opAdi + " -> " + kod);
        Yaz(ctx, kod, yanit);
    }

    /// <summary>User name of a valid HTTP Basic login, or null.</summary>
    static string TemelKimlik(HttpListenerContext ctx)
    {
        string h = ctx.Request.Headers["Authorization"];
        if (h == null || !h.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return null;
        string s = Encoding.UTF8.GetString(Convert.FromBase64String(h.Substring(6).Trim()));
        int i = s.IndexOf(':');
        if (i < 0) return null;
        string ad = s.Substring(0, i);
        return store.Dogrula(ad, s.Substring(i + 1)) ? ad : null;
    }

    static void Yaz(HttpListenerContext ctx, int kod, string metin)
    {
        try
        {
            var b = Encoding.UTF8.GetBytes(metin);
            ctx.Response.StatusCode = kod;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = b.Length;
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("write: " + ex.Message);
        }
    }
}
