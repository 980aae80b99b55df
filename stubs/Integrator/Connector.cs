// Stand-in for the e-document integrator's web services (and the licence server): the connector
// service (e-Fatura / e-Irsaliye documents), the user service login and the company look-up, answered
// from what Store.cs holds.
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using System.Xml.Xsl;
using static Integrator.Soap;

namespace Integrator;

class Connector
{
    readonly Store store;
    XElement cevap;

    public Connector(Store store) { this.store = store; }

    static XElement Cevap(XElement op, string ns) => new XElement(XName.Get(op.Name.LocalName + "Response", ns), new XAttribute(XNamespace.Xmlns + "ns2", ns));

    /// <summary>userService.wsLogin: checks the user and opens a session (cookie JSESSIONID).</summary>
    public static XElement UserService(Istek istek, HttpListenerContext ctx, Store store)
    {
        if (istek.Op.Name.LocalName != "wsLogin") throw new SoapFault("Bilinmeyen işlem: " + istek.Op.Name.LocalName);
        string ad = istek.Deger("kullaniciAdi");
        if (!store.Dogrula(ad, istek.Deger("sifre"))) throw new SoapFault("Kullanıcı adı veya şifre hatalı");
        ctx.Response.AppendHeader("Set-Cookie", "JSESSIONID=" + store.OturumAc(ad) + "; Path=/");
        return Cevap(istek.Op, ConnectorNs);
    }

    /// <summary>firmaService.getFirmaBilgileriForSelveLinorByVkn: the held company with that VKN.</summary>
    public XElement Firma(Istek istek)
    {
        if (istek.Op.Name.LocalName != "getFirmaBilgileriForSelveLinorByVkn") throw new SoapFault("Bilinmeyen işlem: " + istek.Op.Name.LocalName);
        cevap = Cevap(istek.Op, ConnectorNs);
        var f = store.FirmaBul(istek.Deger("vkn"));
        if (f != null)
            cevap.Add(new XElement("output",
                E("binaAdi", f.binaAdi), E("binaNo", f.binaNo), E("eposta", f.eposta), E("fax", f.fax), E("kapiNo", f.kapiNo),
                E("kasaba", f.kasaba), E("mersisNo", f.mersisNo),
                f.etiketler.Select(e => new XElement("mukellefEtiketListesi", E("aktif", e.aktif), E("etiket", e.etiket), E("tip", e.tip))),
                E("postaKodu", f.postaKodu), E("sehir", f.sehir), E("semt", f.semt), E("sicilNo", f.sicilNo), E("sokak", f.sokak),
                E("tel", f.tel), E("unvani", f.unvani), E("vergiDairesi", f.vergiDairesi), E("webSitesiUrl", f.webSitesiUrl)));
        return cevap;
    }

    public XElement Cevapla(Istek istek)
    {
        cevap = Cevap(istek.Op, ConnectorNs);
        string vkn = istek.Deger("vergiTcKimlikNo");
        var p = istek.Eleman("parametreler");
        switch (istek.Op.Name.LocalName)
        {
            case "belgeGonder":
                cevap.Add(E("belgeOid", Gonder(istek, istek.Op, vkn)));
                break;
            case "belgeGonderExt":
                cevap.Add(E("belgeOid", Gonder(istek, p, Istek.Deger(p, "vergiTcKimlikNo"))));
                break;
            case "belgeleriTekrarGonder":
                {
                    var liste = istek.Degerler("ettnListesi").Select(e => Giden(vkn, e)).ToList();
                    // Resending only raises each document's send count in this stub; nothing is
                    // delivered again, unlike the integrator's service, which sends the documents
                    // anew.
                    store.Guncelle(() => liste.ForEach(b => b.GonderimSayisi++));
                }
                break;
            case "belgelerAlindi":
                {
                    var liste = istek.Degerler("ettnListesi").Select(e => store.Bul(e)).Where(b => b != null).ToList();
                    store.Guncelle(() => liste.ForEach(b =>
                    {
                        if (b.Vkn == vkn) b.GonderenAldi = true;
                        if (Alan(b) == vkn) b.AliciAldi = true;
                    }));
                }
                break;
            case "csXmlOnizleme":
                cevap.Add(E("return", Onizleme(istek.Ikili(istek.Op, "veri"), istek.Deger("belgeFormati"))));
                break;
            case "efaturaKullaniciListesi":
                {
                    var vknler = istek.Degerler("vergiTcKimlikNoListesi").ToHashSet();
                    foreach (var k in Kullanicilar("EFATURA").Where(k => vknler.Contains(k.vkn)))
                        foreach (var e in k.etiketler)
                            cevap.Add(new XElement("return", E("etiket", e.etiket), E("etiketOlusturulmaZamani", e.olusturulmaZamani),
                                E("kamuKurulusu", k.tip == "KAMU"), E("kayitZamani", k.kayitZamani), E("unvan", k.unvan), E("vergiTcKimlikNo", k.vkn)));
                }
                break;
            case "faturaTarihcesiSorgula":
                Tarihce(istek, "FATURA", "faturaTarihcesiData", "faturaEttn", 3600);
                break;
            case "irsaliyeTarihcesiSorgula":
                Tarihce(istek, "IRSALIYE", "irsaliyeTarihcesiData", "irsaliyeEttn", 3400);
                break;
            case "gelenBelgeDurumSorgula":
                {
                    var b = Gelen(vkn, istek.Deger("ettn"));
                    // A despatch its receiver answered with a receipt advice sent here.
                    var y = b.YanitEttn == null ? null : store.Bul(b.YanitEttn);
                    // An invoice's application response: 2 accepted (KABUL), 1 rejected (RED).
                    int yanitDurumu = y == null ? 0 : y.Tur == "UYGULAMA_YANITI" && !Kabul(y) ? 1 : y.Tur == "UYGULAMA_YANITI" ? 2 : 1;
                    cevap.Add(new XElement("return", E("alimTarihi", Zaman(b.Zaman)), E("belgeNo", b.BelgeNo), E("ettn", b.Ettn),
                        E("yanitDetayi", y == null ? null : "Yanıt gönderildi"), E("yanitDurumu", yanitDurumu),
                        E("yanitGonderimCevabiDetayi", y == null ? null : "Başarıyla tamamlandı"), E("yanitGonderimCevabiKodu", y == null ? 0 : 1300),
                        E("yanitGonderimDurumu", y == null ? 0 : 4), E("yanitGonderimTarihi", y == null ? null : Zaman(y.Zaman))));
                }
                break;
            case "gelenBelgeleriAl":
                GelenListe(vkn, Tur(istek.Deger("belgeTuru")), Sira(istek.Deger("sonAlinanBelgeSiraNumarasi")), null, null, true);
                break;
            case "gelenBelgeleriAlExt":
                GelenListe(Istek.Deger(p, "vergiTcKimlikNo"), Tur(Istek.Deger(p, "belgeTuru")), Sira(Istek.Deger(p, "sonAlinanBelgeSiraNumarasi")), Istek.Degerler(p, "ettn").ToList(), p, true);
                break;
            case "gelenBelgeleriAlExt2":
                GelenListe(vkn, Tur(istek.Deger("belgeTuru")), Sira(Istek.Deger(p, "sonAlinanBelgeSiraNumarasi")), Istek.Degerler(p, "ettn").ToList(), p, true);
                break;
            case "gelenBelgeleriListeleExt":
                GelenListe(Istek.Deger(p, "vergiTcKimlikNo"), Tur(Istek.Deger(p, "belgeTuru")), Sira(Istek.Deger(p, "sonAlinanBelgeSiraNumarasi")), Istek.Degerler(p, "ettn").ToList(), p, false);
                break;
            case "gelenBelgeleriIndir":
            case "gelenTasinanBelgeleriIndir":
                cevap.Add(E("return", ZipGelen(vkn, istek.Degerler("ettnler"))));
                break;
            case "gelenBelgeleriIndirExt":
                {
                    string v = Istek.Deger(p, "vergiTcKimlikNo");
                    cevap.Add(E("return", ZipGelen(v, Istek.Degerler(p, "ettn"))));
                }
                break;
            case "gidenBelgeDurumSorgula":
            case "gidenBelgeDurumSorgulaEttn":
                cevap.Add(Durum(Giden(vkn, istek.Deger("belgeOid") ?? istek.Deger("ettn"))));
                break;
            case "gidenBelgeDurumSorgulaYerelBelgeNo":
                cevap.Add(Durum(GidenNo(vkn, istek.Deger("yerelBelgeNo"))));
                break;
            case "gidenBelgeDurumSorgulaExt":
                {
                    string no = Istek.Deger(p, "belgeNo");
                    cevap.Add(Durum(Istek.Deger(p, "belgeNoTipi") == "YEREL" ? GidenNo(vkn, no) : Giden(vkn, no)));
                }
                break;
            case "gidenBelgeleriIndir":
                cevap.Add(E("return", ZipGiden(vkn, istek.Degerler("belgeOidListesi"))));
                break;
            case "gidenTasinanBelgeleriIndir":
                cevap.Add(E("return", ZipGiden(vkn, istek.Degerler("ettnler"))));
                break;
            case "gidenBelgeleriIndirPortal":
                {
                    string v = Istek.Deger(p, "vergiTcKimlikNo");
                    cevap.Add(E("return", ZipGiden(v, Istek.Degerler(p, "belgeEttnListesi"))));
                }
                break;
            case "gidenBelgeleriListelePortal":
                GidenListe(p);
                break;
            case "kayitliKullaniciListeleExtended":
                cevap.Add(E("return", KayitliKullaniciZip(istek.Deger("urun"))));
                break;
            case "kontorBilgisiGetir":
                {
                    // Remaining credits: those bought less one for each document the company sent.
                    var f = store.FirmaBul(vkn) ?? throw new SoapFault("Bu VKN/TCKN ile kayıtlı firma bulunamadı: " + vkn);
                    cevap.Add(E("return", f.kontor - store.Belgeler(b => b.Vkn == vkn).Count));
                }
                break;
            case "wsKullanicisiKaydet":
                {
                    if (store.FirmaBul(vkn) == null) throw new SoapFault("Bu VKN/TCKN ile kayıtlı firma bulunamadı: " + vkn);
                    var h = store.HesapEkle(vkn);
                    cevap.Add(new XElement("return", E("kullaniciKodu", h.kullaniciAdi), E("sifre", h.sifre)));
                }
                break;
            default:
                throw new SoapFault("Bilinmeyen işlem: " + istek.Op.Name.LocalName);
        }
        return cevap;
    }

    /// <summary>FATURA_UBL -> FATURA, IRSALIYE_YANITI_UBL -> IRSALIYE_YANITI.</summary>
    static string Tur(string belgeTuru)
    {
        if (string.IsNullOrEmpty(belgeTuru)) return null;
        return belgeTuru.EndsWith("_UBL") ? belgeTuru.Substring(0, belgeTuru.Length - 4) : belgeTuru;
    }

    bool Kabul(Belge yanit)
    {
        XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        return XDocument.Load(new MemoryStream(store.Icerik(yanit))).Descendants(cbc + "ResponseCode").Any(x => x.Value == "KABUL");
    }

    static long Sira(string s) => long.TryParse(s, out var n) ? n : 0;

    static string Zaman(DateTime t) => t.ToString("yyyyMMddHHmmssfff");

    string Gonder(Istek istek, XElement p, string vkn)
    {
        byte[] veri = istek.Ikili(p, "veri") ?? throw new SoapFault("Belge verisi boş");
        string hash = Istek.Deger(p, "belgeHash");
        string hesap = Convert.ToHexString(MD5.HashData(veri));
        if (!string.IsNullOrEmpty(hash) && !string.Equals(hash, hesap, StringComparison.OrdinalIgnoreCase))
            throw new SoapFault("Belge özeti (belgeHash) belgeyle uyuşmuyor");
        string tur = Tur(Istek.Deger(p, "belgeTuru"));
        if (tur == "EDEFTER_CSV")
        {
            // A ledger part (a zip holding the journal CSV) is kept as it came, under its document
            // number, for a company the integrator holds.
            if (store.FirmaBul(vkn) == null) throw new SoapFault("Bu VKN/TCKN ile kayıtlı firma bulunamadı: " + vkn);
            var defter = new Belge { Ettn = Istek.Deger(p, "belgeNo"), BelgeNo = Istek.Deger(p, "belgeNo"), Tur = "EDEFTER", Vkn = vkn, Hash = hesap, Versiyon = Istek.Deger(p, "belgeVersiyon"), Kullanici = istek.Kullanici };
            if (string.IsNullOrEmpty(defter.Ettn)) throw new SoapFault("belgeNo boş");
            return store.Ekle(defter, veri).Ettn;
        }
        if (tur != "FATURA" && tur != "IRSALIYE" && tur != "IRSALIYE_YANITI" && tur != "UYGULAMA_YANITI") throw new SoapFault("Desteklenmeyen belge türü: " + Istek.Deger(p, "belgeTuru"));
        var b = new Belge
        {
            Ettn = Istek.Deger(p, "belgeNo"),
            Tur = tur,
            AlanEtiket = Istek.Deger(p, "alanEtiket"),
            Hash = hesap,
            Versiyon = Istek.Deger(p, "belgeVersiyon"),
            ErpKodu = Istek.Deger(p, "erpKodu"),
            Kullanici = istek.Kullanici
        };
        if (string.IsNullOrEmpty(b.Ettn)) throw new SoapFault("belgeNo (ETTN) boş");
        Ubl.Doldur(b, veri);
        if (b.Vkn != vkn) throw new SoapFault("Belgedeki gönderici VKN/TCKN (" + b.Vkn + ") istekteki ile (" + vkn + ") aynı değil");
        var firma = store.FirmaBul(vkn);
        string gonderenTip = tur == "FATURA" ? "GB" : "IRGB", alanTip = tur == "FATURA" ? "PK" : "IRPK";
        b.GonderenEtiket = firma?.etiketler.FirstOrDefault(e => e.tip == gonderenTip && e.aktif == 1)?.etiket;
        b.AlanEtiket ??= store.FirmaBul(b.AliciVkn)?.etiketler.FirstOrDefault(e => e.tip == alanTip && e.aktif == 1)?.etiket;
        Belge irsaliye = null;
        if (tur == "IRSALIYE_YANITI" && b.YanitVerilenEttn != null)
        {
            // The receipt advice names the despatch by its number or its ETTN; the despatch is the
            // one its receiver (the sender of this answer) got from the answer's receiver.
            irsaliye = store.Belgeler(x => x.Tur == "IRSALIYE" && (x.BelgeNo == b.YanitVerilenEttn || string.Equals(x.Ettn, b.YanitVerilenEttn, StringComparison.OrdinalIgnoreCase)) && x.Vkn == b.AliciVkn && x.AliciVkn == vkn).LastOrDefault();
            b.YanitVerilenEttn = irsaliye?.Ettn;
        }
        Belge fatura = null;
        if (tur == "UYGULAMA_YANITI")
        {
            // The application response names the invoice by its ETTN; it goes back to that
            // invoice's sender.
            fatura = store.Belgeler(x => x.Tur == "FATURA" && string.Equals(x.Ettn, b.YanitVerilenEttn, StringComparison.OrdinalIgnoreCase) && Alan(x) == vkn).LastOrDefault()
                ?? throw new SoapFault("Yanıt verilen fatura bulunamadı: " + b.YanitVerilenEttn);
            b.AliciVkn = fatura.Vkn;
            b.AlanEtiket = fatura.GonderenEtiket;
        }
        store.Ekle(b, veri);
        if (fatura != null) store.Guncelle(() => { fatura.YanitEttn = b.Ettn; fatura.YanitZamani = b.Zaman; });
        if (irsaliye != null) store.Guncelle(() => { irsaliye.YanitEttn = b.Ettn; irsaliye.YanitZamani = b.Zaman; });
        return b.Ettn;
    }

    string Alan(Belge b) => store.AlanFirma(b.AliciVkn, b.AlanEtiket);

    Belge Giden(string vkn, string ettn) =>
        store.Bul(ettn, "FATURA", "IRSALIYE", "IRSALIYE_YANITI", "UYGULAMA_YANITI") is Belge b && b.Vkn == vkn ? b : throw new SoapFault("Giden belge bulunamadı: " + ettn);

    Belge GidenNo(string vkn, string no) =>
        store.Belgeler(b => b.Vkn == vkn && (b.BelgeNo == no || b.Ettn == no) && b.Tur != "EARSIV" && b.Tur != "EMM" && b.Tur != "ESMM").LastOrDefault()
        ?? throw new SoapFault("Giden belge bulunamadı: " + no);

    Belge Gelen(string vkn, string ettn) =>
        store.Bul(ettn, "FATURA", "IRSALIYE", "IRSALIYE_YANITI") is Belge b && Alan(b) == vkn ? b : throw new SoapFault("Gelen belge bulunamadı: " + ettn);

    /// <summary>Status of a sent document: it was taken, put in an envelope and delivered.</summary>
    XElement Durum(Belge b)
    {
        bool cevapli = b.Tur == "IRSALIYE" || b.Tur == "FATURA" ? b.YanitEttn != null : false;
        // Every sent document comes back as delivered and finished in this stub (durum 3,
        // gonderimDurumu 4, code 1300), with one time, the moment it was stored, for taking,
        // sending and creating it, and never open to resending. In the integrator's service these
        // fields follow the envelope through its steps.
        return Tipli("return", "gidenBelgeDurumv6",
            E("aciklama", "Belge alıcıya ulaştırıldı"), E("alimTarihi", Zaman(b.Zaman)), E("belgeNo", b.BelgeNo),
            E("durum", 3), E("ettn", b.Ettn),
            E("gonderimCevabiDetayi", "Başarıyla tamamlandı"), E("gonderimCevabiKodu", 1300), E("gonderimDurumu", 4),
            E("gonderimTarihi", Zaman(b.Zaman)), E("olusturulmaTarihi", Zaman(b.Zaman)),
            E("yanitDetayi", cevapli ? "Yanıt geldi" : null), E("yanitDurumu", cevapli ? 1 : 0),
            E("yanitTarihi", b.YanitZamani is DateTime t ? Zaman(t) : null),
            E("ulastiMi", true), E("yenidenGonderilebilirMi", false), E("yerelBelgeOid", b.Ettn),
            E("gtbFiiliIhracatTarihi", ""), E("gtbGcbTescilNo", ""), E("gtbRefNo", ""),
            E("yanitEttn", b.YanitEttn), E("yanitVerilenBelgeEttn", b.YanitVerilenEttn), E("kepDurum", null));
    }

    void Tarihce(Istek istek, string tur, string tip, string ettnAlani, int zarfIslemi)
    {
        string vkn = istek.Deger("vergiTcKimlikNo"), ettn = istek.Deger("ettn");
        bool gelen = istek.Deger("yon") == "GELEN";
        var b = gelen ? Gelen(vkn, ettn) : Giden(vkn, ettn);
        // Each history entry in this stub carries the document's storing time, channel 1 and the
        // fixed address 127.0.0.1. A sent document gets a single entry. The integrator's service
        // logs each step of the envelope with its own time and source.
        XElement Kayit(int islem, string aciklama, string sonuc) => Tipli("return", tip,
            E("bagliKayitId", b.ZarfEttn), E(ettnAlani, b.Ettn), E("islem", islem), E("islemAciklama", aciklama), E("islemKanali", 1),
            E("islemKanaliAciklama", "Web servis"), E("islemSonucu", sonuc), E("islemZamani", Zaman(b.Zaman)), E("kullanici", b.Kullanici),
            E("kullaniciIp", "127.0.0.1"), E("zarfEttn", b.ZarfEttn));
        if (gelen)
        {
            cevap.Add(Kayit(100, "Zarf alındı", "1300 Başarıyla tamamlandı"));
            cevap.Add(Kayit(300, "Zarf işlendi", "1300 Başarıyla tamamlandı"));
            if (b.YanitEttn != null && store.Bul(b.YanitEttn) is Belge y)
                cevap.Add(Tipli("return", tip, E("bagliKayitId", y.ZarfEttn), E(ettnAlani, b.Ettn), E("islem", 1900), E("islemAciklama", "Yanıt zarfı eklendi"),
                    E("islemKanali", 1), E("islemKanaliAciklama", "Web servis"), E("islemSonucu", "1300 Başarıyla tamamlandı"), E("islemZamani", Zaman(y.Zaman)),
                    E("kullanici", y.Kullanici), E("kullaniciIp", "127.0.0.1"), E("zarfEttn", y.ZarfEttn)));
        }
        else
        {
            cevap.Add(Kayit(zarfIslemi, "Belge zarfa eklendi", "1300 Başarıyla tamamlandı"));
        }
    }

    void GelenListe(string vkn, string tur, long sonSira, List<string> ettnler, XElement p, bool veriyle)
    {
        string fBas = Istek.Deger(p, "faturaTarihiBaslangic"), fBit = Istek.Deger(p, "faturaTarihiBitis");
        string gBas = Istek.Deger(p, "gelisTarihiBaslangic"), gBit = Istek.Deger(p, "gelisTarihiBitis");
        bool? alindi = Istek.Deger(p, "belgelerAlindiMi") is string s ? s == "true" : null;
        var alanlar = Istek.Degerler(p, "alanEtiket").ToList();
        var gonderenler = Istek.Degerler(p, "gonderenEtiket").ToList();
        string Gun(string t) => t?.Length >= 8 ? t.Substring(0, 8) : t;
        var liste = store.Belgeler(b => (tur == null || b.Tur == tur) && (b.Tur is "FATURA" or "IRSALIYE" or "IRSALIYE_YANITI")
            && b.SiraNo > sonSira
            && (ettnler == null || ettnler.Count == 0 || ettnler.Contains(b.Ettn, StringComparer.OrdinalIgnoreCase))
            && (alindi == null || b.AliciAldi == alindi)
            && (alanlar.Count == 0 || alanlar.Contains(b.AlanEtiket))
            && (gonderenler.Count == 0 || gonderenler.Contains(b.GonderenEtiket))
            && (fBas == null || string.Compare(b.BelgeTarihi?.Replace("-", ""), Gun(fBas)) >= 0)
            && (fBit == null || string.Compare(b.BelgeTarihi?.Replace("-", ""), Gun(fBit)) <= 0)
            && (gBas == null || string.Compare(b.Zaman.ToString("yyyyMMddHHmmss"), gBas) >= 0)
            && (gBit == null || string.Compare(b.Zaman.ToString("yyyyMMddHHmmss"), gBit) <= 0));
        foreach (var b in liste.Where(b => Alan(b) == vkn))
            cevap.Add(Tipli("return", "belgev2",
                E("belgeNo", b.BelgeNo), E("belgeSiraNo", b.SiraNo), E("belgeTarihi", b.BelgeTarihi?.Replace("-", "")), E("belgeTuru", b.Tur),
                E("belgeVerisi", veriyle ? Convert.ToBase64String(store.Icerik(b)) : null), E("ettn", b.Ettn),
                E("gonderenEtiket", b.GonderenEtiket), E("gonderenVknTckn", b.Vkn),
                E("alanEtiket", b.AlanEtiket), E("aliciUnvan", b.AliciUnvan), E("belgeVersiyon", b.Versiyon),
                E("saticiUnvan", b.SaticiUnvan), E("zarfId", b.ZarfEttn)));
    }

    void GidenListe(XElement p)
    {
        string vkn = Istek.Deger(p, "vergiTcKimlikNo"), tur = Tur(Istek.Deger(p, "belgeTuru"));
        string bas = Istek.Deger(p, "baslangicGonderimTarihi"), bit = Istek.Deger(p, "bitisGonderimTarihi");
        // Everything this stand-in holds came through the web service (kaynak 1); nothing was
        // made on a portal (kaynak 0).
        if (Istek.Deger(p, "kaynak") == "0") return;
        foreach (var b in store.Belgeler(b => b.Vkn == vkn && (tur == null || b.Tur == tur) && (b.Tur is "FATURA" or "IRSALIYE" or "IRSALIYE_YANITI")
            && (bas == null || string.Compare(b.Zaman.ToString("yyyyMMddHHmmss"), bas) >= 0)
            && (bit == null || string.Compare(b.Zaman.ToString("yyyyMMddHHmmss"), bit) <= 0)))
            cevap.Add(Tipli("return", "gidenBelgeleriListelePortalData",
                E("alanEtiket", b.AlanEtiket), E("belgeNo", b.BelgeNo), E("ettn", b.Ettn), E("gonderenEtiket", b.GonderenEtiket),
                E("gonderimKanali", 1), E("gonderimZamani", Zaman(b.Zaman)), E("kaynak", "1")));
    }

    /// <summary>A zip with one &lt;ETTN&gt;.xml per document.</summary>
    public static byte[] Zip(IEnumerable<(string ad, byte[] veri)> dosyalar)
    {
        var ms = new MemoryStream();
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            foreach (var (ad, veri) in dosyalar)
                using (var s = zip.CreateEntry(ad).Open())
                    s.Write(veri, 0, veri.Length);
        return ms.ToArray();
    }

    byte[] Zip(IEnumerable<Belge> belgeler) => Zip(belgeler.ToList().Select(b => (b.Ettn + ".xml", store.Icerik(b))));

    /// <summary>Zip of the asked documents this company sent / received; ETTNs it does not hold are left out.</summary>
    byte[] ZipGiden(string vkn, IEnumerable<string> ettnler) =>
        Zip(ettnler.Select(e => store.Bul(e, "FATURA", "IRSALIYE", "IRSALIYE_YANITI")).Where(b => b != null && b.Vkn == vkn));

    byte[] ZipGelen(string vkn, IEnumerable<string> ettnler) =>
        Zip(ettnler.Select(e => store.Bul(e, "FATURA", "IRSALIYE", "IRSALIYE_YANITI")).Where(b => b != null && Alan(b) == vkn));

    IEnumerable<KayitliKullanici> Kullanicilar(string urun)
    {
        var liste = store.KayitliKullanicilar().Select(k => new KayitliKullanici
        {
            vkn = k.vkn, unvan = k.unvan, tip = k.tip ?? "OZEL", kayitZamani = k.kayitZamani,
            etiketler = k.etiketler.Where(e => e.urun == null || e.urun == urun).ToList()
        }).ToList();
        // The companies it holds are registered users too, with their receiving labels.
        string tip = urun == "EIRSALIYE" ? "IRPK" : "PK";
        foreach (var f in store.Firmalar())
        {
            var etiketler = f.etiketler.Where(e => e.tip == tip && e.aktif == 1 && !liste.Any(k => k.vkn == f.vkn && k.etiketler.Any(x => x.etiket == e.etiket))).ToList();
            if (etiketler.Count > 0)
                liste.Add(new KayitliKullanici { vkn = f.vkn, unvan = f.unvani, tip = "OZEL", etiketler = etiketler });
        }
        return liste.Where(k => k.etiketler.Count > 0);
    }

    byte[] KayitliKullaniciZip(string urun)
    {
        if (urun != "EFATURA" && urun != "EIRSALIYE") throw new SoapFault("Bilinmeyen ürün: " + urun);
        string simdi = DateTime.Now.ToString("yyyyMMddHHmmss");
        var xml = new XElement("UserList",
            Kullanicilar(urun).SelectMany(k => k.etiketler.Select(e => new XElement("User",
                new XElement("Identifier", k.vkn), new XElement("Alias", e.etiket), new XElement("Title", k.unvan),
                new XElement("Type", k.tip), new XElement("FirstCreationTime", k.kayitZamani ?? e.olusturulmaZamani ?? simdi),
                new XElement("AliasCreationTime", e.olusturulmaZamani ?? k.kayitZamani ?? simdi)))));
        var veri = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml.ToString());
        return Zip(new[] { (urun + "_KayitliKullanicilar.xml", veri) });
    }

    /// <summary>
    /// Preview of a UBL document: its embedded XSLT applied (HTML); a PDF of its text when belgeFormati
    /// asks for PDF.
    /// </summary>
    static byte[] Onizleme(byte[] veri, string belgeFormati)
    {
        if (veri == null) throw new SoapFault("Belge verisi boş");
        var doc = XDocument.Load(new MemoryStream(veri));
        if (string.Equals(belgeFormati, "PDF", StringComparison.OrdinalIgnoreCase)) return Pdf.Metinden(Pdf.Satirlar(doc));
        XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        var xslt = doc.Descendants(cbc + "EmbeddedDocumentBinaryObject")
            .FirstOrDefault(x => ((string)x.Attribute("filename") ?? "").EndsWith(".xslt", StringComparison.OrdinalIgnoreCase));
        if (xslt == null)
            return Encoding.UTF8.GetBytes(new XElement("html", new XElement("body", Pdf.Satirlar(doc).Select(s => new XElement("div", s)))).ToString());
        var t = new XslCompiledTransform();
        t.Load(System.Xml.XmlReader.Create(new MemoryStream(Convert.FromBase64String(xslt.Value))));
        var cikti = new MemoryStream();
        t.Transform(System.Xml.XmlReader.Create(new MemoryStream(veri)), null, cikti);
        return cikti.ToArray();
    }
}
