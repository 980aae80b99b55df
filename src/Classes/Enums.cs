/*
 * Defines the enumerations the program shares: ERP variants with attribute metadata, e-document
 * types, directions and status codes, file, connection, product, list, environment and user types,
 * and MIME codes for attachments. Several of them document their numbers as stored column values,
 * so the numbers, not the member names, are what must stay stable. Two pairs are tied by value:
 * each ErpVersions number holds its ErpTipleri number in its hundreds, and MimeKodlari repeats
 * DosyaUzantilari member for member with the same implicit values.
 */
namespace selveLin.Classes
{
    /// <summary>
    /// Each value is the vendor's ErpTipleri number times 100 plus a running index within that
    /// vendor: vendor 2 gives 201, 202 and 203, vendor 22 gives 2201. Integer division by 100
    /// therefore recovers the vendor number (2201 / 100 = 22). The attribute's ErpType names the
    /// same vendor, and every member here keeps the two in agreement. ErpTipleri values 23 and 24
    /// have no member in this enum.
    /// </summary>
    public enum ErpVersions
    {
        /// <summary>
        /// One value carries six display labels, so finding a member from a label means searching
        /// inside each VersionListesi, not matching member names.
        /// </summary>
        [ErpTipleri(ErpType = ErpTipleri.Logo, VersionListesi = new string[] { "Logo Start", "Logo Go 3", "Logo Tiger Plus", "Logo Tiger 3", "Logo Tiger Enterprise", "Logo Tiger 3 Enterprise" })]
        LogoGenel = 101,
        [ErpTipleri(ErpType = ErpTipleri.Logo, VersionListesi = new string[] { "Logo Jaguar" })]
        LogoJaguar = 102,
        /// <summary>
        /// The three vendor-2 members are numbered 201, 202, 203, an order that does not follow the
        /// version numbers in their labels, so sorting by value is not sorting by version; their
        /// Aciklama texts show 201 and 203 sharing one join form and 202 using another.
        /// </summary>
        [ErpTipleri(ErpType = ErpTipleri.Mikro, VersionListesi = new string[] { "Mikro V15" }, Aciklama = "V15 cha_RECno inner join")]
        MikroGenel = 201,
        [ErpTipleri(ErpType = ErpTipleri.Mikro, VersionListesi = new string[] { "Mikro V16" }, Aciklama = "V16 GUID inner join")]
        MikroV16 = 202,
        [ErpTipleri(ErpType = ErpTipleri.Mikro, VersionListesi = new string[] { "Mikro V14" }, Aciklama = "V14 cha_RECno inner join")]
        MikroV14 = 203,
        [ErpTipleri(ErpType = ErpTipleri.Netsis, VersionListesi = new string[] { "Netsis" })]
        NetsisGenel = 301,
        [ErpTipleri(ErpType = ErpTipleri.Zirve, VersionListesi = new string[] { "Zirve Finansman" }, Aciklama = "FATURA_ALT ( P_ID ) inner join")]
        ZirveGenel = 401,
        [ErpTipleri(ErpType = ErpTipleri.Eta, VersionListesi = new string[] { "Eta" })]
        EtaGenel = 501,
        [ErpTipleri(ErpType = ErpTipleri.Akinsoft, VersionListesi = new string[] { "Akınsoft" })]
        AkinsoftGenel = 601,
        /// <summary>
        /// 602 shares vendor 6 with 601 and differs only in its label, so code that must tell the
        /// two apart has to compare the member itself, not ErpType.
        /// </summary>
        [ErpTipleri(ErpType = ErpTipleri.Akinsoft, VersionListesi = new string[] { "Akınsoft Firebird" })]
        FirebirdGenel = 602,
        [ErpTipleri(ErpType = ErpTipleri.Asist, VersionListesi = new string[] { "Asist" })]
        AsistGenel = 701,
        [ErpTipleri(ErpType = ErpTipleri.Luca, VersionListesi = new string[] { "Luca Koza", "Luca Net", "Luca Müşavir"})]
        LucaGenel = 801,
        [ErpTipleri(ErpType = ErpTipleri.Datasoft, VersionListesi = new string[] { "Datasoft" })]
        DatasoftGenel = 901,
        [ErpTipleri(ErpType = ErpTipleri.Orka, VersionListesi = new string[] { "Orka" })]
        OrkaGenel = 1001,
        [ErpTipleri(ErpType = ErpTipleri.Nebim, VersionListesi = new string[] { "Nebim" })]
        NebimGenel = 1101,
        [ErpTipleri(ErpType = ErpTipleri.Atiker, VersionListesi = new string[] { "Atiker" })]
        AtikerGenel = 1201,
        [ErpTipleri(ErpType = ErpTipleri.Cpm, VersionListesi = new string[] { "Cpm Master" })]
        CpmGenel = 1301,
        [ErpTipleri(ErpType = ErpTipleri.Vega, VersionListesi = new string[] { "Vega" })]
        VegaGenel = 1401,
        [ErpTipleri(ErpType = ErpTipleri.Hitit, VersionListesi = new string[] { "Hitit" })]
        HititGenel = 1501,
        [ErpTipleri(ErpType = ErpTipleri.Mikrokom, VersionListesi = new string[] { "Mikrokom" })]
        MikrokomGenel = 1601,
        [ErpTipleri(ErpType = ErpTipleri.Medisis, VersionListesi = new string[] { "Medisis" })]
        MedisisGenel = 1701,
        [ErpTipleri(ErpType = ErpTipleri.MK, VersionListesi = new string[] { "MK" })]
        MkGenel = 1801,
        [ErpTipleri(ErpType = ErpTipleri.Codes, VersionListesi = new string[] { "Codes" })]
        CodesGenel = 1901,
        [ErpTipleri(ErpType = ErpTipleri.Link, VersionListesi = new string[] { "Link Yeni Nesil" }, Aciklama = "Yeni Nesil")]
        YeniNesilGenel = 2001,
        [ErpTipleri(ErpType = ErpTipleri.Link, VersionListesi = new string[] { "Link Güneş Sistemi" }, Aciklama = "Güneş Sistemi")]
        GunesSistemiGenel = 2002,
        [ErpTipleri(ErpType = ErpTipleri.Uyumsoft, VersionListesi = new string[] { "Uyumsoft" })]
        UyumsoftGenel = 2101,
        [ErpTipleri(ErpType = ErpTipleri.Uyumsoft, VersionListesi = new string[] { "Uyumsoft Web" })]
        UyumsoftWeb = 2102,
        [ErpTipleri(ErpType = ErpTipleri.Theos, VersionListesi = new string[] { "Theos" })]
        TheosGenel = 2201
    }

    /// <summary>
    /// No explicit values: CodeA is 0, the value of an unset field, and CodeB is 1.
    /// </summary>
    public enum CodeSet
    {
        CodeA,
        CodeB
    }

    /// <summary>
    /// Members are declared out of numeric order, but only the numbers count: Enum.GetValues
    /// returns them sorted as Stoklar 1, HizmetHesaplari 2, MasrafHesaplari 3, Demirbaslar 4,
    /// MuhasebeHesaplari 5. No member is 0, so an unset field holds no named value.
    /// </summary>
    public enum ErpFaturaTurleri
    {
        Stoklar = 1,
        Demirbaslar = 4,
        MasrafHesaplari = 3,
        MuhasebeHesaplari = 5,
        HizmetHesaplari = 2
    }

    /// <summary>
    /// ERP üreticileri ve enum değerleri
    /// </summary>
    public enum ErpTipleri
    {
        /// <summary>
        /// Numbering runs from 1 to 24 without gaps; ErpVersions values divide by 100 into these
        /// numbers, so renumbering a vendor here breaks that link.
        /// </summary>
        Logo = 1,
        Mikro = 2,
        Netsis = 3,
        Zirve = 4,
        Eta = 5,
        Akinsoft = 6,
        Asist = 7,
        Luca = 8,
        Datasoft = 9,
        Orka = 10,
        Nebim = 11,
        Atiker = 12,
        Cpm = 13,
        Vega = 14,
        Hitit = 15,
        Mikrokom = 16,
        Medisis = 17,
        MK = 18,
        Codes = 19,
        Link = 20,
        Uyumsoft = 21,
        Theos = 22,
        CratosPerakende = 23,
        Ezdata = 24
    }

    public enum FirmaTipleri
    {
        Tanimsiz = 0,
        Sirket = 1,
        Sahis = 2
    }

    /// <summary>
    /// Excel is 0, so an unset DosyaTipleri field reads as Excel rather than as no choice.
    /// </summary>
    public enum DosyaTipleri
    {
        Excel = 0,
        PDF = 1,
        HTML = 2,
        CSV = 3,
        Print = 4
    }

    public enum AyarTipleri
    {
        FirmaAyarlari = 0,
        FirmaKullaniciAyarlari = 1,
        LogoAyarlari = 2
    }

    public enum EtiketTipleri
    {
        Tanimsiz = 0,
        PkEtiket = 1,
        GbEtiket = 2,
        /// <summary>
        /// Alici is an alias of PkEtiket, both 1; turning 1 into a string may give either name, so
        /// compare values, not ToString results.
        /// </summary>
        Alici = PkEtiket
    }

    public enum BelgeTipleri
    {
        Fatura = 1,
        Irsaliye = 2,
        /// <summary>
        /// EIrsaliye is an alias of Irsaliye (2), with the same ToString ambiguity.
        /// </summary>
        EIrsaliye = Irsaliye
    }

    public enum BelgeYonu
    {
        Giden = 1,
        Gelen = 2
    }

    /// <summary>
    /// Same numbers as GidenFaturaYanitDurumu but a separate type; moving a value between the two
    /// needs a cast through int, which keeps -1 to 2 unchanged.
    /// </summary>
    public enum GelenFaturaYanitDurumu
    {
        TemelFatura = -1,
        YanitBekliyor = 0,
        Red = 1,
        Kabul = 2
    }

    public enum GidenFaturaYanitDurumu
    {
        TemelFatura = -1,
        YanitBekliyor = 0,
        Red = 1,
        Kabul = 2
    }
    /// <summary>
    /// No member is 0 or 1: default(GidenBelgeGonderimDurumu) is 0, which has no name, and the
    /// values jump from -1 to 2.
    /// </summary>
    public enum GidenBelgeGonderimDurumu
    {
        Taslakta = -1,
        GibeGonderildi = 2,
        GibSistemYanitiGeldi = 3,
        AliciSistemYanitiGeldi = 4
    }

    /// <summary>
    /// The values are distinct bits (1 to 64, then 512), but the enum has no Flags attribute, so a
    /// combined value such as 18 prints as the number 18 rather than as names. No member uses 128
    /// or 256.
    /// </summary>
    public enum GonderilmeDurumKodlari
    {
        /// <summary>
        /// Tanımsız
        /// </summary>
        Tanimsiz = 0,
        /// <summary>
        /// Düzenlenen belgenin kayıt sırasında gönderilmeyi bekleme durumudur. Belge ilgili işvereninin gönderilmeyi bekleyen kuyruğuna yazılmıştır.
        /// </summary>
        Bekliyor = 1,
        /// <summary>
        /// Düzenlenen belgenin gönderim aşamalarının tamamlanmasını sağlar.
        /// </summary>
        Onaylandi = 2,
        /// <summary>
        /// Asenkron gönderimler için belgenin gönderileceğini ifade eder.
        /// </summary>
        Gonderilecek = 4,
        /// <summary>
        /// Aktif olan belgenin sadece zaman aşımı oluşması durumunda set edilecek durumdur.
        /// </summary>
        Gonderiliyor = 8,
        /// <summary>
        /// Belgeniz başarılı şekliyle gönderilmiş durumdadır.
        /// </summary>
        Gonderildi = 16,
        /// <summary>
        /// Gönderilen belgenin gönderim hatası söz konusudur.
        /// </summary>
        Hatali = 32,
        /// <summary>
        /// Belgenin Gib sisteminden geçmiş olduğunu ifade eder.
        /// </summary>
        Tamamlandi = 64,
        /// <summary>
        /// Aktif belgenin entegrasyonlar uzerınde tekrar gonderılmesını saglar.
        /// </summary>
        YenidenGonderilecek = 512
    }

    /// <summary>
    /// Implicit values 0 to 12 in this order; MimeKodlari lists the same names in the same order,
    /// so a cast between the two keeps the extension, and inserting a member in only one of them
    /// breaks that.
    /// </summary>
    public enum DosyaUzantilari
    {
        Tanimsiz,
        xml,
        doc,
        docx,
        xls,
        xlsx,
        txt,
        pdf,
        html,
        csv,
        png,
        jpg,
        jpeg
    }

    /// <summary>
    /// Numbering starts at 1, so 0, the value of an unset field, is no connection type.
    /// </summary>
    public enum BaglantiTipleri
    {
        /// <summary>
        /// MS SQL Server yada Express
        /// </summary>
        SqlConnection = 1,
        /// <summary>
        /// Access bağlantıları
        /// </summary>
        OleDbConnection = 2,
        /// <summary>
        /// Firebird aracılığıyla çekilecek veriler
        /// </summary>
        FirebirdConnection = 3,
        OdbcConnection = 4
    }

    /// <summary>
    /// Hayir is 0, so an unset field reads as Hayir, and GetValues lists Hayir before Evet whatever
    /// the declaration order.
    /// </summary>
    public enum BooleanDegerler
    {
        Evet = 1,
        Hayir = 0
    }

    public enum GidenBelgeDurumu : int
    {
        Alindi = 1,
        Hatali = 2,
        BasariylaIslendi = 3
    }

    /// <summary>
    /// Product ids as stored in Urun_Id: 1 e-Fatura, 2 e-Arsiv, 3 e-Defter, 4 e-Irsaliye, 5 e-MM,
    /// 6 e-SMM.
    /// </summary>
    public enum UrunTipleri
    {
        eFatura = 1,
        eArsiv = 2,
        eDefter = 3,
        eIrsaliye = 4,
        eMM = 5,
        eSMM = 6
    }

    /// <summary>
    /// The document list a grid shows; TanimsizListe is 0, the default.
    /// </summary>
    public enum ListeTipleri
    {
        TanimsizListe,
        /// <summary>
        /// Values are positional: EfaturaErpListe is 1, EarsivErpListe 11, EdefterErpListe 36.
        /// Adding a member mid-list renumbers everything after it, so any stored number would then
        /// name a different list.
        /// </summary>
        EfaturaErpListe, EfaturaGonderilenListe, EfaturaGonderilenListeArsiv, EfaturaHataliListe, EfaturaGelenListe, EfaturaGelenListeArsiv,
        EfaturaMukellefListe, EfaturaErpCariKartListe, EfaturaUygulamaYanitlariGelenListe, EfaturaUygulamaYanitlariGidenListe,
        EarsivErpListe, EarsivGonderilenListe, EarsivGonderilenListeArsiv, EarsivHataliListe, EarsivErpCariKartListe,
        EirsaliyeErpListe, EirsaliyeGonderilenListe, EirsaliyeGonderilenListeArsiv, EirsaliyeHataliListe, EirsaliyeGelenListe, EirsaliyeGelenListeArsiv,
        EirsaliyeMukellefListe, EirsaliyeErpCariKartListe, EirsaliyeUygulamaYanitlariGelenListe, EirsaliyeUygulamaYanitlariGidenListe,
        EmmErpListe, EmmGonderilenListe, EmmGonderilenListeArsiv, EmmHataliListe, EmmErpCariKartListe,
        EsmmErpListe, EsmmGonderilenListe, EsmmGonderilenListeArsiv, EsmmHataliListe, EsmmErpCariKartListe,
        EdefterErpListe,
        FaturaGonderilenListe, FaturaGonderilenListeArsiv, FaturaHataliListe,
        /// <summary>
        /// These four are 40 to 43, not the 1, 2, 5, 6 the same names have in UrunTipleri, so a
        /// cast between the two enums does not keep the product.
        /// </summary>
        eFatura, eArsiv, eMM, eSMM
    }

    /// <summary>
    /// Ortam_Tipi of the stored documents: 1 is the live system, 2 the integrator's test system.
    /// </summary>
    public enum OrtamTipleri
    {
        LiveSystem = 1,
        TestSystem = 2
    }

    /// <summary>
    /// Kullanici_Tipi of a user: 1 is the administrator.
    /// </summary>
    public enum YoneticiTipleri
    {
        Yonetici = 1,
        lanraVoMusterisi = 2
    }

    public enum eFaturaCevapKodlari
    {
        KabulEdildi = 1,
        Reddedildi = 2
    }

    public enum eFaturaKullaniciTipleri
    {
        Ozel = 1,
        Kamu = 2
    }

    /// <summary>
    /// Where a document was sent from, as stored in the Kaynak column.
    /// </summary>
    public enum Kaynak
    {
        WebService = 1,
        Portal = 2,
        Efe = 3
    }

    /// <summary>
    /// Attachment types an e-document may carry: the name is the file extension, the attribute
    /// gives its MIME code. 0 means no match.
    /// </summary>
    public enum MimeKodlari
    {
        Tanimsiz = 0,
        /// <summary>
        /// xml to jpeg take the implicit values 1 to 12, matching DosyaUzantilari; jpg and jpeg
        /// carry the same MIME code, so a lookup from MIME code back to a member finds two
        /// candidates.
        /// </summary>
        [DosyaUzantilari(FileExtension = DosyaUzantilari.xml, MimeCode = "application/xml")] xml,
        [DosyaUzantilari(FileExtension = DosyaUzantilari.doc, MimeCode = "application/msword")] doc,
        [DosyaUzantilari(FileExtension = DosyaUzantilari.docx, MimeCode = "application/vnd.openxmlformats-officedocument.wordprocessingml.document")] docx,
        [DosyaUzantilari(FileExtension = DosyaUzantilari.xls, MimeCode = "application/vnd.ms-excel")] xls,
        [DosyaUzantilari(FileExtension = DosyaUzantilari.xlsx, MimeCode = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")] xlsx,
        [DosyaUzantilari(FileExtension = DosyaUzantilari.txt, MimeCode = "text/plain")] txt,
        [DosyaUzantilari(FileExtension = DosyaUzantilari.pdf, MimeCode = "application/pdf")] pdf,
        [DosyaUzantilari(FileExtension = DosyaUzantilari.html, MimeCode = "text/html")] html,
        [DosyaUzantilari(FileExtension = DosyaUzantilari.csv, MimeCode = "text/csv")] csv,
        [DosyaUzantilari(FileExtension = DosyaUzantilari.png, MimeCode = "image/png")] png,
        [DosyaUzantilari(FileExtension = DosyaUzantilari.jpg, MimeCode = "image/jpeg")] jpg,
        [DosyaUzantilari(FileExtension = DosyaUzantilari.jpeg, MimeCode = "image/jpeg")] jpeg
    }
}
