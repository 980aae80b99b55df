// Stand-in for the e-document integrator's web services (and the licence server): the e-Arsiv
// (EarsivWebService), e-MM (MustahsilWebService) and e-SMM (SerbestMeslekWebService) services. Their
// input is a JSON text; documents are stored in Store.cs and every answer carries an
// earsivServiceResult (resultCode, resultExtra entries, resultText).
using System.Text.Json;
using System.Xml.Linq;
using static Integrator.Soap;

namespace Integrator;

class Earsiv
{
    readonly Store store;
    readonly string tur, noAnahtari, uuidAnahtari, format;
    XElement cevap;
    Dictionary<string, JsonElement> girdi;

    public Earsiv(Store store, string servis)
    {
        this.store = store;
        switch (servis)
        {
            case "EarsivWebService": tur = "EARSIV"; noAnahtari = "faturaNo"; uuidAnahtari = "faturaUuid"; format = "UBL"; break;
            case "MustahsilWebService": tur = "EMM"; noAnahtari = "belgeNo"; uuidAnahtari = "uuid"; format = "UBL"; break;
            default: tur = "ESMM"; noAnahtari = "belgeNo"; uuidAnahtari = "uuid"; format = "XML"; break;
        }
    }

    string J(string anahtar) => girdi != null && girdi.TryGetValue(anahtar, out var v) && v.ValueKind != JsonValueKind.Null
        ? (v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText()) : null;

    public XElement Cevapla(Istek istek)
    {
        string op = istek.Op.Name.LocalName;
        cevap = new XElement(XName.Get(op + "Response", EarsivNs), new XAttribute(XNamespace.Xmlns + "ns2", EarsivNs));
        string metin = istek.Deger("input");
        if (metin != null)
        {
            try { girdi = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(metin); }
            catch (JsonException ex) { throw new SoapFault("input JSON okunamadı: " + ex.Message); }
        }
        switch ((tur, op))
        {
            case ("EARSIV", "faturaOlusturExt"):
            case ("EMM", "mustahsilMakbuzOlustur"):
            case ("ESMM", "smMakbuzOlustur"):
                Olustur(istek);
                break;
            case ("ESMM", "smMakbuzOnizleme"):
                {
                    var veri = istek.Ikili(istek.Eleman("belge"), "belgeIcerigi") ?? throw new SoapFault("Belge içeriği boş");
                    cevap.Add(Cikti(veri, J("donenBelgeFormati") ?? "3"));
                    cevap.Add(Sonuc("Önizleme oluşturuldu", ("uuid", J(uuidAnahtari))));
                }
                break;
            case ("EARSIV", "faturaSorgulaExt"):
            case ("EMM", "mustahsilMakbuzSorgula"):
            case ("ESMM", "smMakbuzSorgula"):
                {
                    var b = Bul();
                    if (b == null)
                    {
                        cevap.Add(Sonuc("Belge bulunamadı: " + (J(uuidAnahtari) ?? J(noAnahtari)), hata: true));
                        break;
                    }
                    cevap.Add(Cikti(store.Icerik(b), J("donenBelgeFormati")));
                    cevap.Add(Sonuc(b.Iptal ? "Belge iptal edilmiş" : "Belge başarıyla oluşturulmuş", Bilgi(b)));
                }
                break;
            case ("EARSIV", "faturaIptalEt"):
            case ("EMM", "mustahsilMakbuzIptalEt"):
            case ("ESMM", "smMakbuzIptalEt"):
                {
                    var b = Bul() ?? throw new SoapFault("İptal edilecek belge bulunamadı: " + J(uuidAnahtari));
                    if (b.Iptal) throw new SoapFault("Belge zaten iptal edilmiş: " + b.Ettn);
                    store.Guncelle(() => { b.Iptal = true; b.IptalZamani = DateTime.Now; });
                    cevap.Add(Sonuc("Belge iptal edildi", Bilgi(b)));
                }
                break;
            case ("EARSIV", "faturaListeSorgula"):
            case ("EMM", "mustahsilMakbuzListeSorgula"):
            case ("ESMM", "smMakbuzListeSorgula"):
                Liste();
                break;
            case ("EARSIV", "faturaZipiAl"):
            case ("EMM", "belgeZipiAl"):
            case ("ESMM", "belgeZipiAl"):
                {
                    var uuidler = girdi != null && girdi.TryGetValue("uuidList", out var l) && l.ValueKind == JsonValueKind.Array
                        ? l.EnumerateArray().Select(x => x.GetString()).ToList() : new List<string>();
                    var belgeler = uuidler.Select(u => store.Bul(u, tur)).Where(b => b != null).ToList();
                    cevap.Add(Sonuc(belgeler.Count + " belge ziplendi", ("belgeSayisi", belgeler.Count.ToString())));
                    cevap.Add(E("output", Connector.Zip(belgeler.Select(b => (b.Ettn + ".xml", store.Icerik(b))))));
                }
                break;
            default:
                throw new SoapFault("Bilinmeyen işlem: " + op);
        }
        return cevap;
    }

    Belge Bul()
    {
        string uuid = J(uuidAnahtari), no = J(noAnahtari), vkn = J("vkn");
        if (!string.IsNullOrEmpty(uuid)) return store.Bul(uuid, tur);
        return string.IsNullOrEmpty(no) ? null : store.Belgeler(b => b.Tur == tur && b.BelgeNo == no && (vkn == null || b.Vkn == vkn)).LastOrDefault();
    }

    void Olustur(Istek istek)
    {
        var veri = istek.Ikili(istek.Eleman("belge"), "belgeIcerigi");
        var b = new Belge
        {
            Ettn = J(uuidAnahtari),
            Tur = tur,
            Vkn = J("vkn"),
            Kasa = J("kasa"),
            Sube = J("sube"),
            ErpKodu = J("erpKodu"),
            Kullanici = istek.Kullanici
        };
        try
        {
            if (veri == null) throw new SoapFault("Belge içeriği boş");
            if (string.IsNullOrEmpty(b.Ettn)) throw new SoapFault(uuidAnahtari + " boş");
            Ubl.Doldur(b, veri);
            b.BelgeNo = J(noAnahtari) ?? b.BelgeNo;
            store.Ekle(b, veri);
        }
        catch (SoapFault f)
        {
            cevap.Add(Sonuc(f.Message, hata: true));
            return;
        }
        cevap.Add(Cikti(veri, J("donenBelgeFormati")));
        cevap.Add(Sonuc("Belge başarıyla oluşturuldu", Bilgi(b)));
    }

    void Liste()
    {
        string vkn = J("mukellefVkn"), bas = J("creationTimeBaslangic"), bit = J("creationTimeBitis");
        int limit = int.TryParse(J("pagingLimit"), out var n) && n > 0 ? n : int.MaxValue;
        var liste = store.Belgeler(b => b.Tur == tur && (vkn == null || b.Vkn == vkn)
            && (bas == null || string.Compare(b.Zaman.ToString("yyyyMMddHHmmss"), bas) >= 0)
            && (bit == null || string.Compare(b.Zaman.ToString("yyyyMMddHHmmss"), bit) <= 0));
        liste = (J("siralamaYonu") == "DESC" ? liste.OrderByDescending(b => b.Zaman) : liste.OrderBy(b => b.Zaman)).Take(limit).ToList();
        cevap.Add(Sonuc(liste.Count + " belge bulundu", ("kayitSayisi", liste.Count.ToString())));
        foreach (var b in liste)
            cevap.Add(new XElement("output",
                E("creationTime", b.Zaman.ToString("yyyyMMddHHmmss")), E("invoiceId", tur == "EARSIV" ? b.BelgeNo : null),
                E("kasa", b.Kasa), E("uuid", b.Ettn), E("belgeNo", tur == "EARSIV" ? null : b.BelgeNo)));
    }

    (string, string)[] Bilgi(Belge b)
    {
        var l = new List<(string, string)> { ("uuid", b.Ettn), (noAnahtari, b.BelgeNo), ("olusturulmaTarihi", b.Zaman.ToString("yyyyMMddHHmmss")) };
        if (b.Iptal) l.Add(("iptalTarihi", b.IptalZamani?.ToString("yyyyMMddHHmmss")));
        return l.ToArray();
    }

    /// <summary>The document as donenBelgeFormati asks: 3 a PDF, 9 none, otherwise the stored XML.</summary>
    XElement Cikti(byte[] veri, string donenBelgeFormati)
    {
        if (donenBelgeFormati == "9") return null;
        if (donenBelgeFormati == "3")
            return new XElement("output", E("belgeIcerigi", Pdf.Metinden(Pdf.Satirlar(XDocument.Load(new MemoryStream(veri))))));
        return new XElement("output", E("belgeFormati", format), E("belgeIcerigi", veri));
    }

    static XElement Sonuc(string metin, params (string anahtar, string deger)[] ekler) => Sonuc(metin, false, ekler);

    static XElement Sonuc(string metin, bool hata, params (string anahtar, string deger)[] ekler) =>
        new XElement("return",
            E("resultCode", hata ? "AE00001" : "AE00000"),
            new XElement("resultExtra", ekler.Where(e => e.deger != null).Select(e => new XElement("entry",
                new XElement("key", new XAttribute(Xsi + "type", "xs:string"), e.anahtar),
                new XElement("value", new XAttribute(Xsi + "type", "xs:string"), e.deger)))),
            E("resultText", metin));

    static XElement Sonuc(string metin, bool hata) => Sonuc(metin, hata, Array.Empty<(string, string)>());
}
