/*
 * Maps an e-Arsiv freelance receipt document onto classes that XmlSerializer can read and write,
 * and converts between those classes and XML text. eArsivVeri is the root: it holds a header with
 * taxpayer and preparer identifiers, and a receipt with amounts, taxes, withholdings, recipient
 * and line items. Many complex-typed and list properties share one rule: their setters replace
 * null with a fresh empty object, while their backing fields start out null.
 * SerbestMeslekMakbuzuDonusturucu validates the receipt number, serializes the root with an ns2
 * prefix and strips the XML declaration, or deserializes text into the model and optionally runs
 * the same validation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;


namespace selveLin.Classes
{
    /// <summary>
    /// eArsivVeri sınıfı, eArsiv schema(xsd) dosyası eşliğinde oluşturulmuştur ve gekli eklemeler ile dayanıklı kılınmıştır.
    /// Schema değiştiğinde
    /// kodlarında düzenlenmesi gerekir.
    /// </summary>
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("eArsivVeri", Namespace = "http://earsiv.efatura.gov.tr")]
    public class eArsivVeri
    {
        /// <summary>
        /// Backing field that starts null and stays null until the setter runs, because the setter
        /// below never stores null.
        /// </summary>
        private baslik _baslik;
        private serbestMeslekMakbuz _serbestMeslekMakbuz;

        /// <remarks/>
        [XmlElement("baslik")]
        public virtual baslik baslik
        {
            get { return _baslik; }
            // Assigning null stores a new empty baslik instead, so once the property has been set
            // at all the getter never returns null; the null check in ModeliKontrolEt therefore
            // only catches a header that was never assigned.
            set
            {
                if (value != null)
                    _baslik = value;
                else
                    _baslik = new baslik();
            }
        }

        /// <remarks/>
        [XmlElement("serbestMeslekMakbuz")]
        public virtual serbestMeslekMakbuz serbestMeslekMakbuz
        {
            get { return _serbestMeslekMakbuz; }
            // Same null-to-empty rule as baslik; ModeliKontrolEt reads makbuzNo through this
            // property, so the receipt must have been assigned before validation runs.
            set
            {
                if (value != null)
                    _serbestMeslekMakbuz = value;
                else
                    _serbestMeslekMakbuz = new serbestMeslekMakbuz();
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("baslik")]
    public class baslik
    {
        /// <summary>
        /// Both header parts start null and use the same null-replacing setter; mukellef and
        /// hazirlayan are separate types with identical vkn and tckn fields.
        /// </summary>
        private mukellef _mukellef;
        private hazirlayan _hazirlayan;

        /// <remarks/>
        [XmlElement("mukellef")]
        public virtual mukellef mukellef
        {
            get { return _mukellef; }
            set
            {
                if (value != null)
                    _mukellef = value;
                else
                    _mukellef = new mukellef();
            }
        }

        /// <remarks/>
        [XmlElement("hazirlayan")]
        public virtual hazirlayan hazirlayan
        {
            get { return _hazirlayan; }
            set
            {
                if (value != null)
                    _hazirlayan = value;
                else
                    _hazirlayan = new hazirlayan();
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("mukellef")]
    public class mukellef
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vkn")]
        public string vkn { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tckn")]
        public string tckn { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("hazirlayan")]
    public class hazirlayan
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vkn")]
        public string vkn { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tckn")]
        public string tckn { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("serbestMeslekMakbuz")]
    public class serbestMeslekMakbuz
    {
        /// <summary>
        /// Backing fields for the three nested parts, reached only through setters that turn null
        /// into an empty object; the decimal amounts and rate declared next are value types, so
        /// XmlSerializer writes them even when unset, as 0.
        /// </summary>
        private vergiBilgisi _vergiBilgisi;

        private aliciBilgileri _aliciBilgileri;

        private malHizmetBilgisi _malHizmetBilgisi;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("makbuzNo")]
        public string makbuzNo { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ETTN")]
        public string ETTN { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("gonderimSekli")]
        public string gonderimSekli { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dosyaAdi")]
        public string dosyaAdi { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("belgeTarihi")]
        public string belgeTarihi { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("belgeZamani")]
        public string belgeZamani { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("toplamTutar")]
        public decimal toplamTutar { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("odenecekTutar")]
        public decimal odenecekTutar { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("paraBirimi")]
        public string paraBirimi { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("kur")]
        public decimal kur { get; set; }

        /// <remarks/>
        [XmlElement("vergiBilgisi")]
        public virtual vergiBilgisi vergiBilgisi
        {
            get { return _vergiBilgisi; }
            set
            {
                if (value != null)
                    _vergiBilgisi = value;
                else
                    _vergiBilgisi = new vergiBilgisi();
            }
        }

        /// <remarks/>
        [XmlElement("aliciBilgileri")]
        public virtual aliciBilgileri aliciBilgileri
        {
            get { return _aliciBilgileri; }
            set
            {
                if (value != null)
                    _aliciBilgileri = value;
                else
                    _aliciBilgileri = new aliciBilgileri();
            }
        }

        /// <remarks/>
        [XmlElement("malHizmetBilgisi")]
        public virtual malHizmetBilgisi malHizmetBilgisi
        {
            get { return _malHizmetBilgisi; }
            set
            {
                if (value != null)
                    _malHizmetBilgisi = value;
                else
                    _malHizmetBilgisi = new malHizmetBilgisi();
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("vergiBilgisi")]
    public class vergiBilgisi
    {
        /// <summary>
        /// Both lists start null. Because the list properties carry XmlElement rather than
        /// XmlArray, each item is written as a repeated vergi or tevkifat element directly inside
        /// vergiBilgisi, with no wrapper element.
        /// </summary>
        private List<vergi> _vergiler;
        private List<tevkifat> _tevkifatlar;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vergilerToplami")]
        public decimal vergilerToplami { get; set; }

        /// <remarks/>
        [XmlElement("vergi", Type = typeof(vergi))]
        public virtual List<vergi> vergiler
        {
            get { return _vergiler; }
            set
            {
                // Null becomes an empty list, so code that has assigned the property can add items
                // without a null check.
                if (value != null)
                    _vergiler = value;
                else
                    _vergiler = new List<vergi>();
            }
        }

        /// <remarks/>
        [XmlElement("tevkifat", Type = typeof(tevkifat))]
        public virtual List<tevkifat> tevkifatlar
        {
            get { return _tevkifatlar; }
            set
            {
                if (value != null)
                    _tevkifatlar = value;
                else
                    _tevkifatlar = new List<tevkifat>();
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("aliciBilgileri")]
    public class aliciBilgileri
    {
        /// <summary>
        /// The recipient can be described as a legal entity, a natural person, or both, plus an
        /// address; nothing here enforces that only one of the two is filled, and each starts null.
        /// </summary>
        private tuzelKisi _tuzelKisi;

        private gercekKisi _gercekKisi;

        private adres _adres;

        /// <remarks/>
        [XmlElement("tuzelKisi")]
        public virtual tuzelKisi tuzelKisi
        {
            get { return _tuzelKisi; }
            set
            {
                if (value != null)
                    _tuzelKisi = value;
                else
                    _tuzelKisi = new tuzelKisi();
            }
        }

        /// <remarks/>
        [XmlElement("gercekKisi")]
        public virtual gercekKisi gercekKisi
        {
            get { return _gercekKisi; }
            set
            {
                if (value != null)
                    _gercekKisi = value;
                else
                    _gercekKisi = new gercekKisi();
            }
        }

        /// <remarks/>
        [XmlElement("adres")]
        public virtual adres adres
        {
            get { return _adres; }
            set
            {
                if (value != null)
                    _adres = value;
                else
                    _adres = new adres();
            }
        }

    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("adres")]
    public class adres
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("caddeSokak")]
        public string caddeSokak { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("binaAd")]
        public string binaAd { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("binaNo")]
        public string binaNo { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("kapiNo")]
        public string kapiNo { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("kasabaKoy")]
        public string kasabaKoy { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("semt")]
        public string semt { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sehir")]
        public string sehir { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("postaKod")]
        public string postaKod { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ulke")]
        public string ulke { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vDaire")]
        public string vDaire { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("tuzelKisi")]
    public class tuzelKisi
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vkn")]
        public string vkn { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("unvan")]
        public string unvan { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("gercekKisi")]
    public class gercekKisi
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tckn")]
        public string tckn { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("adiSoyadi")]
        public string adiSoyadi { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("vergi")]
    public class vergi
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("matrah")]
        public decimal matrah { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vergiKodu")]
        public string vergiKodu { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vergiTutari")]
        public decimal vergiTutari { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vergiOrani")]
        public decimal vergiOrani { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("tevkifat")]
    public class tevkifat
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tevkifatKodu")]
        public string tevkifatKodu { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tevkifatTutari")]
        public decimal tevkifatTutari { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tevkifatOrani")]
        public decimal tevkifatOrani { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("malHizmetBilgisi")]
    public class malHizmetBilgisi
    {
        /// <summary>
        /// Line items; each malHizmet holds its own vergiBilgisi, the same type used at receipt
        /// level, so per-line taxes and withholdings nest one level deeper.
        /// </summary>
        private List<malHizmet> _malHizmetler;

        /// <remarks/>
        [XmlElement("malHizmet", Type = typeof(malHizmet))]
        public virtual List<malHizmet> malHizmetler
        {
            get { return _malHizmetler; }
            set
            {
                if (value != null)
                    _malHizmetler = value;
                else
                    _malHizmetler = new List<malHizmet>();
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("malHizmet")]
    public class malHizmet
    {
        /// <summary>
        /// Per-line tax block with the same null-to-empty setter as the receipt-level one.
        /// </summary>
        private vergiBilgisi _vergiBilgisi;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ad")]
        public string ad { get; set; }

        /// <remarks/>
        [XmlElement("vergiBilgisi")]
        public virtual vergiBilgisi vergiBilgisi
        {
            get { return _vergiBilgisi; }
            set
            {
                if (value != null)
                    _vergiBilgisi = value;
                else
                    _vergiBilgisi = new vergiBilgisi();
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("burutUcret")]
        public decimal burutUcret { get; set; }
    }

    /// <summary>
    /// serbest meslek makbuzu modelini xml'e, xml'ini modele cevirir
    /// </summary>
    public class SerbestMeslekMakbuzuDonusturucu
    {
        /// <summary>
        /// serbest meslek makbuzu modelinden xml oluşturur
        /// </summary>
        /// <param name="model">serbest meslek makbuzu modeli</param>
        /// <returns>serbest meslek makbuzu xml'i</returns>
        public string ModeliXmleCevir(eArsivVeri model)
        {
            // A missing model is rejected before validation, which would otherwise dereference it.
            if (model == null)
                throw new ArgumentNullException("serbestMeslekMakbuzuModeli", "fatura modeli bir referansa sahip olmalı");

            string hataMesaji = string.Empty;
            // Validation runs before any serialization, so a missing or malformed receipt number
            // stops here with the message from ModeliKontrolEt, wrapped in a plain Exception.
            if (!ModeliKontrolEt(model, out hataMesaji))
                throw new Exception(hataMesaji);

            string serbestMeslekMakbuzuXml = string.Empty;
            try
            {
                // Maps the prefix ns2 to the namespace declared on eArsivVeri's XmlRoot, so the
                // root element is written as ns2:eArsivVeri instead of carrying a default xmlns
                // declaration.
                XmlSerializerNamespaces cevreIsimUzaylari = new XmlSerializerNamespaces();
                cevreIsimUzaylari.Add("ns2", "http://earsiv.efatura.gov.tr");

                //olusturulacak xml'in alt bilesenleri cevre-isimuzayindaki referanslari kullanacaktir
                XmlSerializer seri = new XmlSerializer(typeof(eArsivVeri));
                // A StringWriter reports UTF-16 as its encoding, so the declaration XmlSerializer
                // writes names utf-16; that declaration is removed after this block.
                StringWriter yaziyaAkitici = new StringWriter();
                seri.Serialize(yaziyaAkitici, model, cevreIsimUzaylari);
                serbestMeslekMakbuzuXml = yaziyaAkitici.ToString();
            }
            catch (Exception ex)
            {
                // XmlSerializer wraps serialization errors in an InvalidOperationException whose
                // inner exception names the failing member, so the outer and the first inner
                // message are joined as "outer (inner)"; deeper inner exceptions are dropped.
                string message = ex.Message.ToString();
                if (ex.InnerException != null)
                    message += " (" + ex.InnerException.Message.ToString() + ")";

                throw new Exception("Serbest meslek makbuzu modeli xml'e çevrilemedi : " + message);
            }

            //serbest meslek makbuzu xml'inin dogrulamalari gecebilmesi icin headeri (?xml version) temizlenecektir
            int ilkSatirBaslangici = serbestMeslekMakbuzuXml.IndexOf("<?");
            // Stays -1 when no declaration start was found; the end marker is searched only from
            // the first "<?" onward, so a "?>" earlier in the text is ignored.
            int ilkSatirBitimi = -1;
            if (ilkSatirBaslangici >= 0) //header varsa
                ilkSatirBitimi = serbestMeslekMakbuzuXml.IndexOf("?>", ilkSatirBaslangici);

            string eofh = string.Empty;
            // Example: for a declaration followed by a line break and the root element,
            // ilkSatirBitimi is the index of "?>" and the substring starts two characters later,
            // keeping everything after the declaration, including that line break. If either
            // marker is missing, the text is returned unchanged.
            if (ilkSatirBaslangici >= 0 && ilkSatirBitimi >= 0) //header varsa
                eofh = serbestMeslekMakbuzuXml.Substring(ilkSatirBitimi + 2, serbestMeslekMakbuzuXml.Length - (ilkSatirBitimi + 2));
            else //header yoksa
                eofh = serbestMeslekMakbuzuXml;

            // A trailing newline is appended to the result in both cases.
            return eofh + Environment.NewLine;
        }

        /// <summary>
        /// serbest meslek makbuzu xml'inden model oluşturur
        /// </summary>
        /// <param name="modeliKontrolEt">true ise serbest meslek makbuzu modelinde eksik bırakılmış özellik olup olmadığını kontrol eder</param>
        /// <param name="xml">serbest meslek makbuzu xml'i</param>
        /// <returns>serbest meslek makbuzu modeli</returns>
        public eArsivVeri XmliModeleCevir(bool modeliKontrolEt, string xml)
        {
            // Null and empty text both raise ArgumentNullException.
            if (string.IsNullOrEmpty(xml))
                throw new ArgumentNullException("serbestMeslekMakbuzuXml", "serbest meslek makbuzu xmli bir referansa sahip olmalı");

            eArsivVeri model = null;
            try
            {
                // Deserialization is handed to XmlManager; any exception it throws is caught and
                // rewrapped with its first inner message, the same way as in ModeliXmleCevir.
                model = new XmlManager().XmlDeserialize<eArsivVeri>(xml);
            }
            catch (Exception ex)
            {
                string message = ex.Message.ToString();
                if (ex.InnerException != null)
                    message += " (" + ex.InnerException.Message.ToString() + ")";

                throw new Exception("Serbest meslek makbuzu xml'i modele çevrilemedi : " + message);
            }

            string hataMesaji = string.Empty;
            // Validation is optional here, unlike in ModeliXmleCevir; with modeliKontrolEt false,
            // a model without a header or receipt number is returned as is.
            if (modeliKontrolEt && !ModeliKontrolEt(model, out hataMesaji))
                throw new Exception(hataMesaji);

            return model;
        }

        /// <summary>
        /// Checks only that the header exists and the receipt number is well formed; returns true
        /// with an empty hataMesaji on success, otherwise false with the message of the first
        /// failing rule. Amounts, taxes and recipient data are not checked.
        /// </summary>
        private bool ModeliKontrolEt(eArsivVeri model, out string hataMesaji)
        {
            hataMesaji = string.Empty;

            // Since the baslik setter never stores null, this is true only when the header was
            // never assigned, for example when the element is absent from parsed XML.
            if (model.baslik == null)
            {
                hataMesaji = "Mükellef ve hazırlayan etiketleri boş olamaz!";
                return false;
            }

            if (!string.IsNullOrEmpty(model.serbestMeslekMakbuz.makbuzNo))
            {
                // The length check comes first so a wrong length gets its own message; the regex
                // below would also reject it, since its parts add up to 3 + 2 + 2 + 9 = 16
                // characters.
                if (model.serbestMeslekMakbuz.makbuzNo.Length != 16)
                {
                    hataMesaji = "Fatura numarası 16 haneli olmalı";
                    return false;
                }

                // Pattern: three uppercase letters or digits, the literal 20, two digits, then
                // nine digits. Example "ABC2009123456789" splits as ABC, 20, 09, 123456789 and
                // matches; "abc2009123456789" fails because lowercase letters are not allowed.
                System.Text.RegularExpressions.Regex regMakbuzNo = new System.Text.RegularExpressions.Regex("^[A-Z0-9]{3}20[0-9]{2}[0-9]{9}$");
                System.Text.RegularExpressions.Match matMakbuzNo = regMakbuzNo.Match(model.serbestMeslekMakbuz.makbuzNo);
                if (!matMakbuzNo.Success)
                {
                    hataMesaji = "Fatura numarası, (ABC2009123456789) formatında olmalıdır";
                    return false;
                }
            }
            else
            {
                // A null or empty receipt number is rejected outright rather than skipped.
                hataMesaji = "Fatura numarası etiketi boş olamaz!";
                return false;
            }

            return true;
        }
    }
}
