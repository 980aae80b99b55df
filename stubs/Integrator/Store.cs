// Stand-in for the e-document integrator's web services (and the licence server): what the stand-in
// holds, in its data folder.
//   accounts.json   portal / web service logins it accepts: [{"kullaniciAdi":"..","sifre":".."}]
//                   (wsKullanicisiKaydet adds the web service users it creates to this file)
//   companies.json  the companies it knows (company look-up, sender/receiver labels, incoming documents):
//                   [{"vkn":"..","unvani":"..","vergiDairesi":"..","sehir":"..", ...address fields...,
//                     "kontor":1000 (credits bought),
//                     "etiketler":[{"etiket":"urn:mail:..","tip":"PK|GB|IRPK|IRGB","aktif":1}]}]
//   users.json      registered e-document users (registered-user list download):
//                   [{"vkn":"..","unvan":"..","tip":"OZEL|KAMU","kayitZamani":"yyyyMMddHHmmss",
//                     "etiketler":[{"etiket":"..","urun":"EFATURA|EIRSALIYE","olusturulmaZamani":"yyyyMMddHHmmss"}]}]
//   documents.json  index of the documents it received (written by the stand-in)
//   belgeler/<ETTN>.xml  the document bytes as received
// sample-data/ beside this file holds example accounts, companies and users; copy it to a work folder
// first, since the stand-in writes into its data folder.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Linq;

namespace Integrator;

class Hesap
{
    public string kullaniciAdi { get; set; }
    public string sifre { get; set; }
    public string vkn { get; set; }
}

class Etiket
{
    public string etiket { get; set; }
    public string tip { get; set; }
    public int aktif { get; set; } = 1;
    public string urun { get; set; }
    public string olusturulmaZamani { get; set; }
}

class Firma
{
    public string vkn { get; set; }
    public string unvani { get; set; }
    public string vergiDairesi { get; set; }
    public string sehir { get; set; }
    public string semt { get; set; }
    public string sokak { get; set; }
    public string binaAdi { get; set; }
    public string binaNo { get; set; }
    public string kapiNo { get; set; }
    public string kasaba { get; set; }
    public string postaKodu { get; set; }
    public string tel { get; set; }
    public string fax { get; set; }
    public string eposta { get; set; }
    public string webSitesiUrl { get; set; }
    /// <summary>Credits bought; each document the company sends uses one (kontorBilgisiGetir).</summary>
    public int kontor { get; set; }
    public string mersisNo { get; set; }
    public string sicilNo { get; set; }
    public List<Etiket> etiketler { get; set; } = new();
}

class KayitliKullanici
{
    public string vkn { get; set; }
    public string unvan { get; set; }
    public string tip { get; set; }
    public string kayitZamani { get; set; }
    public List<Etiket> etiketler { get; set; } = new();
}

/// <summary>One received document.</summary>
class Belge
{
    public string Ettn { get; set; }
    public long SiraNo { get; set; }
    /// <summary>FATURA, IRSALIYE, IRSALIYE_YANITI (connector), EARSIV, EMM, ESMM.</summary>
    public string Tur { get; set; }
    public string BelgeNo { get; set; }
    public string Vkn { get; set; }
    public string AliciVkn { get; set; }
    public string AlanEtiket { get; set; }
    public string GonderenEtiket { get; set; }
    public string SaticiUnvan { get; set; }
    public string AliciUnvan { get; set; }
    public string Profil { get; set; }
    public string BelgeTarihi { get; set; }
    public DateTime Zaman { get; set; }
    public string ZarfEttn { get; set; }
    public string Hash { get; set; }
    public string Versiyon { get; set; }
    public string ErpKodu { get; set; }
    public string Kasa { get; set; }
    public string Sube { get; set; }
    public string Kullanici { get; set; }
    public bool Iptal { get; set; }
    public DateTime? IptalZamani { get; set; }
    public bool GonderenAldi { get; set; }
    public bool AliciAldi { get; set; }
    /// <summary>ETTN of the receipt advice answering this despatch, if one came.</summary>
    public string YanitEttn { get; set; }
    public DateTime? YanitZamani { get; set; }
    /// <summary>For a receipt advice: ETTN of the despatch it answers.</summary>
    public string YanitVerilenEttn { get; set; }
    public int GonderimSayisi { get; set; } = 1;
}

class Store
{
    readonly string klasor;
    readonly object kilit = new();
    readonly Dictionary<string, string> oturumlar = new();
    List<Belge> belgeler;
    static readonly JsonSerializerOptions ayar = new() { WriteIndented = true, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public Store(string klasor)
    {
        this.klasor = klasor;
        Directory.CreateDirectory(Path.Combine(klasor, "belgeler"));
        belgeler = Oku<List<Belge>>("documents.json") ?? new List<Belge>();
    }

    T Oku<T>(string dosya) where T : class
    {
        string yol = Path.Combine(klasor, dosya);
        return File.Exists(yol) ? JsonSerializer.Deserialize<T>(File.ReadAllText(yol)) : null;
    }

    void Yaz<T>(string dosya, T deger) => File.WriteAllText(Path.Combine(klasor, dosya), JsonSerializer.Serialize(deger, ayar));

    public List<Hesap> Hesaplar() { lock (kilit) return Oku<List<Hesap>>("accounts.json") ?? new List<Hesap>(); }
    public List<Firma> Firmalar() => Oku<List<Firma>>("companies.json") ?? new List<Firma>();
    public List<KayitliKullanici> KayitliKullanicilar() => Oku<List<KayitliKullanici>>("users.json") ?? new List<KayitliKullanici>();

    public Firma FirmaBul(string vkn) => vkn == null ? null : Firmalar().FirstOrDefault(f => f.vkn == vkn);

    public bool Dogrula(string ad, string sifre) => Hesaplar().Any(h => h.kullaniciAdi == ad && h.sifre == sifre);

    public Hesap HesapEkle(string vkn)
    {
        lock (kilit)
        {
            var liste = Oku<List<Hesap>>("accounts.json") ?? new List<Hesap>();
            var h = new Hesap
            {
                kullaniciAdi = "ws" + vkn + "_" + (liste.Count(x => x.vkn == vkn) + 1),
                sifre = Guid.NewGuid().ToString("N").Substring(0, 12),
                vkn = vkn
            };
            liste.Add(h);
            Yaz("accounts.json", liste);
            return h;
        }
    }

    public string OturumAc(string ad)
    {
        string kimlik = Guid.NewGuid().ToString("N");
        lock (kilit) oturumlar[kimlik] = ad;
        return kimlik;
    }

    public string OturumKullanicisi(string kimlik)
    {
        if (kimlik == null) return null;
        lock (kilit) return oturumlar.TryGetValue(kimlik, out var ad) ? ad : null;
    }

    public List<Belge> Belgeler(Func<Belge, bool> kosul)
    {
        lock (kilit) return belgeler.Where(kosul).OrderBy(b => b.SiraNo).ToList();
    }

    public Belge Bul(string ettn, params string[] turler)
    {
        lock (kilit) return belgeler.FirstOrDefault(b => string.Equals(b.Ettn, ettn, StringComparison.OrdinalIgnoreCase) && (turler.Length == 0 || turler.Contains(b.Tur)));
    }

    public byte[] Icerik(Belge b) => File.ReadAllBytes(Path.Combine(klasor, "belgeler", b.Ettn + ".xml"));

    /// <summary>Stores a new document (or, for the same ETTN and kind not cancelled, refuses it).</summary>
    public Belge Ekle(Belge b, byte[] veri)
    {
        lock (kilit)
        {
            if (belgeler.Any(x => string.Equals(x.Ettn, b.Ettn, StringComparison.OrdinalIgnoreCase)))
                throw new SoapFault("Bu ETTN ile daha önce belge gönderilmiş: " + b.Ettn);
            b.SiraNo = belgeler.Count == 0 ? 1 : belgeler.Max(x => x.SiraNo) + 1;
            b.Zaman = DateTime.Now;
            b.ZarfEttn = Guid.NewGuid().ToString().ToUpperInvariant();
            File.WriteAllBytes(Path.Combine(klasor, "belgeler", b.Ettn + ".xml"), veri);
            belgeler.Add(b);
            Kaydet();
            return b;
        }
    }

    /// <summary>Changes documents under the lock and writes the index.</summary>
    public void Guncelle(Action degistir)
    {
        lock (kilit)
        {
            degistir();
            Kaydet();
        }
    }

    void Kaydet() => Yaz("documents.json", belgeler);

    /// <summary>The VKN of the held company a document with this label / receiver VKN goes to, or null.</summary>
    public string AlanFirma(string aliciVkn, string alanEtiket)
    {
        var firmalar = Firmalar();
        if (aliciVkn != null && firmalar.Any(f => f.vkn == aliciVkn)) return aliciVkn;
        if (alanEtiket != null) return firmalar.FirstOrDefault(f => f.etiketler.Any(e => e.etiket == alanEtiket))?.vkn;
        return null;
    }
}

/// <summary>Reads the fields the stand-in keeps from a UBL-TR document.</summary>
static class Ubl
{
    static readonly XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
    static readonly XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";

    public static void Doldur(Belge b, byte[] veri)
    {
        XElement kok;
        try { kok = XDocument.Load(new MemoryStream(veri)).Root; }
        catch (Exception ex) { throw new SoapFault("Belge XML olarak okunamadı: " + ex.Message); }
        b.BelgeNo = (string)kok.Element(cbc + "ID");
        b.Profil = (string)kok.Element(cbc + "ProfileID");
        b.BelgeTarihi = (string)kok.Element(cbc + "IssueDate");
        string gonderen, alan;
        switch (kok.Name.LocalName)
        {
            case "DespatchAdvice": gonderen = "DespatchSupplierParty"; alan = "DeliveryCustomerParty"; break;
            case "ReceiptAdvice": gonderen = "DeliveryCustomerParty"; alan = "DespatchSupplierParty"; break;
            case "ApplicationResponse": gonderen = "SenderParty"; alan = "ReceiverParty"; break;
            default: gonderen = "AccountingSupplierParty"; alan = "AccountingCustomerParty"; break;
        }
        // An application response's parties hold their identification directly.
        var gp = kok.Name.LocalName == "ApplicationResponse" ? kok.Element(cac + gonderen) : kok.Element(cac + gonderen)?.Element(cac + "Party");
        var ap = kok.Name.LocalName == "ApplicationResponse" ? kok.Element(cac + alan) : kok.Element(cac + alan)?.Element(cac + "Party");
        b.Vkn ??= Kimlik(gp);
        b.AliciVkn = Kimlik(ap);
        b.SaticiUnvan = Unvan(gp);
        b.AliciUnvan = Unvan(ap);
        if (kok.Name.LocalName == "ApplicationResponse")
            b.YanitVerilenEttn = (string)kok.Element(cac + "DocumentResponse")?.Element(cac + "DocumentReference")?.Element(cbc + "ID");
        if (kok.Name.LocalName == "ReceiptAdvice")
            b.YanitVerilenEttn = (string)kok.Element(cac + "DespatchDocumentReference")?.Element(cbc + "ID");
    }

    static string Kimlik(XElement party) => party?.Elements(cac + "PartyIdentification").Select(x => x.Element(cbc + "ID"))
        .FirstOrDefault(x => x != null && ((string)x.Attribute("schemeID") == "VKN" || (string)x.Attribute("schemeID") == "TCKN"))?.Value;

    static string Unvan(XElement party)
    {
        string ad = (string)party?.Element(cac + "PartyName")?.Element(cbc + "Name");
        if (!string.IsNullOrEmpty(ad)) return ad;
        var kisi = party?.Element(cac + "Person");
        return kisi == null ? null : ((string)kisi.Element(cbc + "FirstName") + " " + (string)kisi.Element(cbc + "FamilyName")).Trim();
    }
}
