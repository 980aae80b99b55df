/*
 * Holds fixed lookup tables of coded entries. Two sealed classes expose a closed set of scenario
 * values as static readonly instances built through a private constructor, together with a list of
 * their names and a list of the instances. Three further classes each fill a private list of
 * code/name pairs from a static constructor that calls ListeyiOlustur, which appends every entry
 * and then derives a public list of just the code strings. Callers read a table through Liste() or
 * the public string list; both are filled before first use because the runtime runs a static
 * constructor before any static member of its class is accessed.
 */
using System.Collections.Generic;
using System.Linq;

namespace selveLin.Classes
{
    /// <summary>
    /// Closed set of values: the constructor is private and the class is sealed, so EARSIVBELGE is
    /// the only instance that can exist, and two values can be compared by reference.
    /// </summary>
    public sealed class eSMMSenaryolari
    {
        /// <summary>
        /// Number returned by Id(); 1 for EARSIVBELGE.
        /// </summary>
        private readonly int id;
        /// <summary>
        /// Returned by both ToString() and Adi(), so each entry of Liste1 equals the Adi() of the
        /// matching instance in Liste2.
        /// </summary>
        private readonly string adi;
        /// <summary>
        /// Only read back through Aciklamasi(); nothing else in the class uses it.
        /// </summary>
        private readonly string aciklamasi;

        /// <summary>
        /// Must stay declared above Liste1 and Liste2, since static field initializers run in
        /// textual order; if it were moved below them, EARSIVBELGE.ToString() in Liste1 would throw
        /// NullReferenceException and Liste2 would hold null.
        /// </summary>
        public static readonly eSMMSenaryolari EARSIVBELGE
           = new eSMMSenaryolari(1, "EARSIVBELGE", "E-smm Fatura Profili");

        /// <summary>
        /// Names in the same order as Liste2, here { "EARSIVBELGE" }, so index i in one list
        /// matches index i in the other. readonly fixes only the reference; Add or Remove on the
        /// list changes what every caller sees.
        /// </summary>
        public static readonly List<string> Liste1 = new List<string>() { EARSIVBELGE.ToString() };
        /// <summary>
        /// A new value must be added both here and to Liste1 to appear in either list; neither is
        /// built from the declared fields automatically.
        /// </summary>
        public static readonly List<eSMMSenaryolari> Liste2 = new List<eSMMSenaryolari>() { EARSIVBELGE};

        /// <summary>
        /// Private so no code outside the class can create values beyond the static fields above.
        /// </summary>
        private eSMMSenaryolari(int id, string adi, string aciklamasi)
        {
            this.id = id;
            this.adi = adi;
            this.aciklamasi = aciklamasi;
        }
        /// <summary>
        /// Returns the short name, not the description; Liste1 is built from this.
        /// </summary>
        public override string ToString()
        {
            return adi;
        }
        public int Id()
        {
            return id;
        }
        public string Adi()
        {
            return adi;
        }
        public string Aciklamasi()
        {
            return aciklamasi;
        }
    }

    /// <summary>
    /// Same closed-value pattern as eSMMSenaryolari, with two values whose Id() results are 1 and
    /// 2.
    /// </summary>
    public sealed class eIrsaliyeSenaryolari
    {
        private readonly int id;
        private readonly string adi;
        private readonly string aciklamasi;

        /// <summary>
        /// Declared before Liste1 and Liste2 for the same initialization-order reason; both values
        /// must exist before the lists read them.
        /// </summary>
        public static readonly eIrsaliyeSenaryolari TEMELIRSALIYE
           = new eIrsaliyeSenaryolari(1, "TEMELIRSALIYE", "Temel İrsaliye Profili");
        public static readonly eIrsaliyeSenaryolari HKSIRSALIYE
           = new eIrsaliyeSenaryolari(2, "HKSIRSALIYE", "Hal Tipi İrsaliye Profili");

        /// <summary>
        /// Holds { "TEMELIRSALIYE", "HKSIRSALIYE" }; its order matches Liste2, so the name at index
        /// 1 belongs to HKSIRSALIYE.
        /// </summary>
        public static readonly List<string> Liste1 = new List<string>() { TEMELIRSALIYE.ToString(), HKSIRSALIYE.ToString() };
        /// <summary>
        /// Lists the instances in declaration order; a new value must be added here and to Liste1
        /// by hand.
        /// </summary>
        public static readonly List<eIrsaliyeSenaryolari> Liste2 = new List<eIrsaliyeSenaryolari>() { TEMELIRSALIYE, HKSIRSALIYE };

        /// <summary>
        /// Private so the two static fields remain the only instances.
        /// </summary>
        private eIrsaliyeSenaryolari(int id, string adi, string aciklamasi)
        {
            this.id = id;
            this.adi = adi;
            this.aciklamasi = aciklamasi;
        }
        public override string ToString()
        {
            return adi;
        }
        public int Id()
        {
            return id;
        }
        public string Adi()
        {
            return adi;
        }
        public string Aciklamasi()
        {
            return aciklamasi;
        }
    }

    /// <summary>
    /// Serves both as one code/name entry and as the holder of the whole table. Unlike the scenario
    /// classes it has a public parameterless constructor and settable properties, so entries are
    /// built with object initializers and can be changed after creation.
    /// </summary>
    public class IstisnaKodlari
    {
        /// <summary>
        /// These initializers run before the static constructor body, so both fields exist before
        /// the list is built. They are separate objects from the list entries with codes "350" and
        /// "351", so comparing them to list items by reference fails; compare kodu instead.
        /// </summary>
        public static readonly IstisnaKodlari istisna350 = new IstisnaKodlari() { kodu = "350", adi = "Diğerleri" };
        public static readonly IstisnaKodlari istisna351 = new IstisnaKodlari() { kodu = "351", adi = "KDV - İstisna Olmayan Diğer" };

        /// <summary>
        /// Codes only, in insertion order, starting with "101". It is null until ListeyiOlustur
        /// finishes, and as a plain public field any caller can replace it.
        /// </summary>
        public static List<string> istisnaKodlari;
        /// <summary>
        /// Private backing list, exposed only through Liste().
        /// </summary>
        private static List<IstisnaKodlari> _istisnaKodlari;

        /// <summary>
        /// The code is kept as a string, so lookups match text such as "301". Match on kodu rather
        /// than adi, because "250" and "350" share the name "Diğerleri".
        /// </summary>
        public string kodu { get; set; }
        public string adi { get; set; }

        /// <summary>
        /// Created by its field initializer, which runs before the static constructor body that
        /// locks on it.
        /// </summary>
        private static object lockSys = new object();
        /// <summary>
        /// Returns the shared list itself, not a copy, so Add or Remove by a caller changes the
        /// table for everyone, including later calls here.
        /// </summary>
        public static List<IstisnaKodlari> Liste()
        {
            return _istisnaKodlari;
        }
        /// <summary>
        /// The runtime runs this once, before the first access to any static member, so Liste() and
        /// istisnaKodlari are filled by the time a caller reads them.
        /// </summary>
        static IstisnaKodlari()
        {
            lock (lockSys)
            {
                // Must come before ListeyiOlustur, which calls Add on this list and would throw
                // NullReferenceException if it were still null.
                _istisnaKodlari = new List<IstisnaKodlari>();
                ListeyiOlustur();
            }
        }
        /// <summary>
        /// Appends every entry to whatever the list already holds, then rebuilds istisnaKodlari
        /// from the whole list. It does not clear first, so each call after the static constructor
        /// adds another copy of every code.
        /// </summary>
        public static void ListeyiOlustur()
        {
            // Entries are added in ascending code order with gaps, e.g. "202" is followed by
            // "204", so a code's position in the list cannot be worked out from its number.
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "101", adi = "İhracat İstisnası" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "102", adi = "Diplomatik İstisna" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "103", adi = "Askeri Amaçlı İstisna" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "104", adi = "Petrol Arama Faaliyetlerinde Bulunanlara Yapılan Teslimler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "105", adi = "Uluslararası Anlaşmadan Doğan İstisna" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "106", adi = "Diğer İstisnalar" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "107", adi = "7/a Maddesi Kapsamında Yapılan Teslimler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "108", adi = "Geçici 5. Madde Kapsamında Yapılan Teslimler" });
            // A "151" entry sits between the 10x and 2xx groups, keeping the ascending order of
            // codes.
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "151", adi = "ÖTV - İstisna Olmayan Diğer" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "201", adi = "17/1 Kültür ve Eğitim Amacı Taşıyan İşlemler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "202", adi = "17/2-a Sağlık, Çevre Ve Sosyal Yardım Amaçlı İşlemler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "204", adi = "17/2-c Yabancı Diplomatik Organ Ve Hayır Kurumlarının Yapacakları Bağışlarla İlgili Mal Ve Hizmet Alışları" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "205", adi = "17/2-d Taşınmaz Kültür Varlıklarına İlişkin Teslimler ve Mimarlık Hizmetleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "206", adi = "17/2-e Mesleki Kuruluşların İşlemleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "207", adi = "17/3 Askeri Fabrika, Tersane ve Atölyelerin İşlemleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "208", adi = "17/4-c Birleşme, Devir, Dönüşüm ve Bölünme İşlemleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "209", adi = "17/4-e Banka ve Sigorta Muameleleri Vergisi Kapsamına Giren İşlemler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "211", adi = "17/4-h Zirai Amaçlı Su Teslimleri İle Köy Tüzel Kişiliklerince Yapılan İçme Suyu teslimleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "212", adi = "17/4-ı Serbest Bölgelerde Verilen Hizmetler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "213", adi = "17/4-j Boru Hattı İle Yapılan Petrol Ve Gaz Taşımacılığı" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "214", adi = "17/4-k Organize Sanayi Bölgelerindeki Arsa ve İşyeri Teslimleri İle Konut Yapı Kooperatiflerinin Üyelerine Konut Teslimleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "215", adi = "17/4-l Varlık Yönetim Şirketlerinin İşlemleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "216", adi = "17/4-m Tasarruf Mevduatı Sigorta Fonunun İşlemleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "217", adi = "17/4-n Basın-Yayın ve Enformasyon Genel Müdürlüğüne Verilen Haber Hizmetleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "218", adi = "17/4-o Gümrük Antrepoları, Geçici Depolama Yerleri, Gümrüklü Sahalar ve Vergisiz Satış Yapılan Mağazalarla İlgili Hizmetler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "219", adi = "17/4-p Hazine ve Arsa Ofisi Genel Müdürlüğünün işlemleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "220", adi = "17/4-r İki Tam Yıl Süreyle Sahip Olunan Taşınmaz ve İştirak Hisseleri Satışları" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "221", adi = "Geçici 15 Konut Yapı Kooperatifleri, Belediyeler ve Sosyal Güvenlik Kuruluşlarına Verilen İnşaat Taahhüt Hizmeti" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "223", adi = "Geçici 20/1 Teknoloji Geliştirme Bölgelerinde Yapılan İşlemler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "225", adi = "Geçici 23 Milli Eğitim Bakanlığına Yapılan Bilgisayar Bağışları İle İlgili Teslimler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "226", adi = "17/2-b Özel Okulları, Üniversite ve Yüksekokullar Tarafından Verilen Bedelsiz Eğitim Ve Öğretim Hizmetleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "227", adi = "17/2-b Kanunların Gösterdiği Gerek Üzerine Bedelsiz Olarak Yapılan Teslim ve Hizmetler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "228", adi = "17/2-b Kanunun (17/1) Maddesinde Sayılan Kurum ve Kuruluşlara Bedelsiz Olarak Yapılan Teslimler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "229", adi = "17/2-b Gıda Bankacılığı Faaliyetinde Bulunan Dernek ve Vakıflara Bağışlanan Gıda, Temizlik, Giyecek ve Yakacak Maddeleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "230", adi = "17/4-g Külçe Altın, Külçe Gümüş Ve Kiymetli Taşlarin Teslimi" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "231", adi = "17/4-g Metal Plastik, Lastik, Kauçuk, Kağit, Cam Hurda Ve Atıkların Teslimi" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "232", adi = "17/4-g Döviz, Para, Damga Pulu, Değerli Kağıtlar, Hisse Senedi ve Tahvil Teslimleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "234", adi = "17/4-ş Konut Finansmanı Amacıyla Teminat Gösterilen ve İpotek Konulan Konutların Teslimi" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "235", adi = "16/1-c Transit ve Gümrük Antrepo Rejimleri İle Geçici Depolama ve Serbest Bölge Hükümlerinin Uygulandığiı Malların Teslimi" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "236", adi = "19/2 Usulüne Göre Yürürlüğe Girmiş Uluslararası Anlaşmalar Kapsamındaki İstisnalar (İade Hakkı Tanınmayan)" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "237", adi = "17/4-t 5300 Sayılı Kanuna Göre Düzenlenen Ürün Senetlerinin İhtisas/Ticaret Borsaları Aracılığıyla İlk Teslimlerinden Sonraki Teslim" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "238", adi = "17/4-u Varlıkların Varlık Kiralama Şirketlerine Devri İle Bu Varlıkların Varlık Kiralama Şirketlerince Kiralanması ve Devralınan Kuruma Devri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "239", adi = "17/4-y Taşınmazların Finansal Kiralama Şirketlerine Devri, Finansal Kiralama Şirketi Tarafından Devredene Kiralanması ve Devri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "240", adi = "17/4-z Patentli Veya Faydalı Model Belgeli Buluşa İlişkin Gayri Maddi Hakların Kiralanması, Devri ve Satışı" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "241", adi = "TürkAkım Gaz Boru Hattı Projesine İlişkin Anlaşmanın (9/b) Maddesinde Yer Alan Hizmetler" });
            // Shares the name "Diğerleri" with the "350" entry below, so searching by name finds
            // this one first.
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "250", adi = "Diğerleri" });
            // The 3xx group starts here, also ascending with gaps; "329" is absent, so "328" is
            // followed by "330".
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "301", adi = "11/1-a Mal İhracatı" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "302", adi = "11/1-a Hizmet İhracatı" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "303", adi = "11/1-a Roaming Hizmetleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "304", adi = "13/a Deniz Hava ve Demiryolu Taşıma Araçlarının Teslimi İle İnşa, Tadil, Bakım ve Onarımları" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "305", adi = "13/b Deniz ve Hava Taşıma Araçları İçin Liman Ve Hava Meydanlarında Yapılan Hizmetler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "306", adi = "13/c Petrol Aramaları ve Petrol Boru Hatlarının İnşa ve Modernizasyonuna İlişkin Yapılan Teslim ve Hizmetler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "307", adi = "13/c Maden Arama, Altın, Gümüş, ve Platin Madenleri İçin İşletme, Zenginleştirme Ve Rafinaj Faaliyetlerine İlişkin Teslim Ve Hizmetler*KDVGUT- (II/8-4)]" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "308", adi = "13/d Teşvikli Yatırım Mallarının Teslimi" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "309", adi = "13/e Liman Ve Hava Meydanlarının İnşası, Yenilenmesi Ve Genişletilmesi" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "310", adi = "13/f Ulusal Güvenlik Amaçlı Teslim ve Hizmetler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "311", adi = "14/1 Uluslararası Taşımacılık" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "312", adi = "15/a Diplomatik Organ Ve Misyonlara Yapılan Teslim ve Hizmetler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "313", adi = "15/b Uluslararası Kuruluşlara Yapılan Teslim ve Hizmetler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "314", adi = "19/2 Usulüne Göre Yürürlüğe Girmiş Uluslar Arası Anlaşmalar Kapsamındaki İstisnalar" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "315", adi = "14/3 İhraç Konusu Eşyayı Taşıyan Kamyon, Çekici ve Yarı Romorklara Yapılan Motorin Teslimleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "316", adi = "11/1-a Serbest Bölgelerdeki Müşteriler İçin Yapılan Fason Hizmetler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "317", adi = "17/4-s Engellilerin Eğitimleri, Meslekleri ve Günlük Yaşamlarına İlişkin Araç-Gereç ve Bilgisayar Programları" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "318", adi = "Geçici 29 3996 Sayılı Kanuna Göre Yap-İşlet-Devret Modeli Çerçevesinde Gerçekleştirilecek Projeler, 3359 Sayılı Kanuna Göre Kiralama Karşılığı Yaptırılan Sağlık Tesislerine İlişkin Projeler ve 652 Sayılı Kanun Hükmünde Kararnameye Göre Kiralama Karşılığı Yaptırılan Eğitim Öğretim Tesislerine İlişkin Projelere İlişkin Teslim ve Hizmetler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "319", adi = "13/g Başbakanlık Merkez Teşkilatına Yapılan Araç Teslimleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "320", adi = "Geçici 16 (6111 sayılı K.) İSMEP Kapsamında İstanbul İl Özel İdaresi'ne Bağlı Olarak Faaliyet Gösteren İstanbul Proje Koordinasyon Birimi ne Yapılacak Teslim ve Hizmetler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "321", adi = "Geçici 26 Birleşmiş Milletler (BM) ile Kuzey Atlantik Antlaşması Teşkilatı (NATO) Temsilcilikleri ve Bu Teşkilatlara Bağlı Program, Fon ve Özel İhtisas Kuruluşları ile İktisadi İşbirliği ve Kalkınma Teşkilatına (OECD) Resmi Kullanımları İçin Yapılacak Mal Teslimi ve Hizmet İfaları, Bunların Sosyal ve Ekonomik Yardım Amacıyla Bedelsiz Olarak Yapacakları Mal Teslimi ve Hizmet İfaları İle İlgili Bunlara Yapılan Mal Teslimi ve Hizmet İfaları" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "322", adi = "11/1-a Türkiye'de İkamet Etmeyenlere Özel Fatura ile Yapılan Teslimler (Bavul Ticareti)" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "323", adi = "13/ğ 5300 Sayılı Kanuna Göre Düzenlenen Ürün Senetlerinin İhtisas/Ticaret Borsaları Aracılığıyla İlk Teslimi" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "324", adi = "13/h Türkiye Kızılay Derneğine Yapılan Teslim ve Hizmetler ile Türkiye Kızılay Derneğinin Teslim ve Hizmetleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "325", adi = "13/ı Yem Teslimleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "326", adi = "13/ı Gıda, Tarım ve Hayvancılık Bakanlığı Tarafından Tescil Edilmiş Gübrelerin Teslimi" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "327", adi = "13/ı Gıda, Tarım ve Hayvancılık Bakanlığı Tarafından Tescil Edilmiş Gübrelerin İçeriğinde Bulunan Hammaddelerin Gübre Üreticilerine Teslimi" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "328", adi = "13/i Konut veya İşyeri Teslimleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "330", adi = "KDV 13/j md. Organize Sanayi Bölgeleri ile Küçük Sanayi Sitelerinin İnşasına İlişkin Teslim ve Hizmetler" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "331", adi = "KDV 13/m md. Ar-Ge, Yenilik ve Tasarım Faaliyetlerinde Kullanılmak Üzere Yapılan Yeni Makina ve Teçhizat Teslimlerinde İstisna" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "332", adi = "KDV Geçici 39. Md. İmalat Sanayiinde Kullanılmak Üzere Yapılan Yeni Makina ve Teçhizat Teslimlerinde İstisna" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "333", adi = "KDV 13/k md. Genel ve Özel Bütçeli Kamu İdarelerine, İl Özel İdarelerine, Belediyelere ve Köylere Bağışlanan Tesislerin İnşasına İlişkin İstisn" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "334", adi = "KDV 13/l md. Kapsamında Yabancılara Verilen Sağlık Hizmetlerinde İstisna" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "335", adi = "KDV 13/n Basılı Kitap ve Süreli Yayınların Teslimleri" });
            // Same codes and names as the static istisna350 and istisna351 fields, but created as
            // new objects here.
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "350", adi = "Diğerleri" });
            _istisnaKodlari.Add(new IstisnaKodlari() { kodu = "351", adi = "KDV - İstisna Olmayan Diğer" });

            // Runs last so the derived list includes every Add above. Select with ToList builds a
            // separate list, so later changes to _istisnaKodlari do not appear in istisnaKodlari
            // until this method runs again.
            istisnaKodlari = _istisnaKodlari.Select(x => x.kodu).ToList();
        }
    }

    /// <summary>
    /// Same table pattern as IstisnaKodlari, holding twelve contiguous codes from "801" to "812".
    /// It has no static shortcut fields for single entries.
    /// </summary>
    public class OzelMatrahKodlari
    {
        /// <summary>
        /// Code strings in insertion order, from "801" to "812"; null until ListeyiOlustur
        /// completes, and replaceable by any caller because it is a public field.
        /// </summary>
        public static List<string> ozelMatrahKodlari;
        /// <summary>
        /// Private backing list, reachable from outside only through Liste().
        /// </summary>
        private static List<OzelMatrahKodlari> _ozelMatrahKodlari;

        public string kodu { get; set; }
        public string adi { get; set; }

        private static object lockSys = new object();
        /// <summary>
        /// Returns the shared list instance, so changes a caller makes are visible to every other
        /// caller.
        /// </summary>
        public static List<OzelMatrahKodlari> Liste()
        {
            return _ozelMatrahKodlari;
        }

        /// <summary>
        /// Runs once, before first access to a static member, so the table is filled before it is
        /// read.
        /// </summary>
        static OzelMatrahKodlari()
        {
            lock (lockSys)
            {
                // Created first because ListeyiOlustur adds to this list directly.
                _ozelMatrahKodlari = new List<OzelMatrahKodlari>();
                ListeyiOlustur();
            }
        }
        /// <summary>
        /// Adds to the existing contents without clearing them, then rebuilds ozelMatrahKodlari; a
        /// second call would duplicate all twelve entries.
        /// </summary>
        public static void ListeyiOlustur()
        {
            // Codes run without gaps here, so "801" is at index 0 and "812" at index 11 after the
            // first build.
            _ozelMatrahKodlari.Add(new OzelMatrahKodlari() { kodu = "801", adi = "Milli Piyango, spor toto vb. devletçe org. edilen organizasyonlar" });
            _ozelMatrahKodlari.Add(new OzelMatrahKodlari() { kodu = "802", adi = "At yarışları ve diğer müşterek bahis ve talih oyunları" });
            _ozelMatrahKodlari.Add(new OzelMatrahKodlari() { kodu = "803", adi = "Profesyonel sanatçıların yer aldığı gösteriler, konserler, katıldığı sportif faaliyetler, maçlar, yarışlar ve yarışmalar" });
            _ozelMatrahKodlari.Add(new OzelMatrahKodlari() { kodu = "804", adi = "Gümrük depolarında ve müzayede salonlarında yapılan satışlar" });
            _ozelMatrahKodlari.Add(new OzelMatrahKodlari() { kodu = "805", adi = "Altından mamül veya altın içeren ziynet eşyaları ile sikke altınların teslim ve ithali" });
            _ozelMatrahKodlari.Add(new OzelMatrahKodlari() { kodu = "806", adi = "Tütün mamülleri ve bazı alkollü içkiler" });
            _ozelMatrahKodlari.Add(new OzelMatrahKodlari() { kodu = "807", adi = "Gazete, dergi vb. periyodik yayınlar" });
            _ozelMatrahKodlari.Add(new OzelMatrahKodlari() { kodu = "808", adi = "Külçe gümüş ve gümüşten mamül eşya teslimleri" });
            _ozelMatrahKodlari.Add(new OzelMatrahKodlari() { kodu = "809", adi = "Belediyeler taraf. yap. şehiriçi yolcu taşımacılığında kullanılan biletlerin ve kartların bayiler tarafından satışı" });
            _ozelMatrahKodlari.Add(new OzelMatrahKodlari() { kodu = "810", adi = "Telefon kartı ve jeton satışları" });
            _ozelMatrahKodlari.Add(new OzelMatrahKodlari() { kodu = "811", adi = "ŞOF tarafından araç plakaları ile sürücü kurslarında kullanılan bir kısım evrakın basımı" });
            _ozelMatrahKodlari.Add(new OzelMatrahKodlari() { kodu = "812", adi = "İkinci el motorlu kara taşıtı veya taşınmaz ticaretiyle iştigal eden mükelleflerce, KDV mükellefi olmayanlardan (mükellef olanlardan istisna kapsamında yapılan alımlar dâhil) alınarak vasfında esaslı değişiklik yapılmaksızın ikinci el motorlu kara taşıtı veya taşınmaz teslimi" });

            // Built after the last Add so it covers all twelve codes; it is a separate list and
            // does not track later changes to _ozelMatrahKodlari.
            ozelMatrahKodlari = _ozelMatrahKodlari.Select(x => x.kodu).ToList();
        }
    }

    /// <summary>
    /// Same table pattern again, holding three codes: "701", "702" and "703".
    /// </summary>
    public class IhracKayitliKodlari
    {
        /// <summary>
        /// Code strings in insertion order, { "701", "702", "703" } after construction; null until
        /// ListeyiOlustur has run.
        /// </summary>
        public static List<string> ihracKayitliKodlari;
        /// <summary>
        /// Private backing list returned by Liste().
        /// </summary>
        private static List<IhracKayitliKodlari> _ihracKayitliKodlari;

        public string kodu { get; set; }
        public string adi { get; set; }

        private static object lockSys = new object();
        /// <summary>
        /// Returns the list itself rather than a copy, so edits made through it reach every caller.
        /// </summary>
        public static List<IhracKayitliKodlari> Liste()
        {
            return _ihracKayitliKodlari;
        }

        /// <summary>
        /// Runs once, before first static access, so Liste() never returns null to a caller.
        /// </summary>
        static IhracKayitliKodlari()
        {
            lock (lockSys)
            {
                // Must exist before ListeyiOlustur runs, since that method adds to it directly.
                _ihracKayitliKodlari = new List<IhracKayitliKodlari>();
                ListeyiOlustur();
            }
        }
        /// <summary>
        /// Appends the three entries to the current contents and then rebuilds ihracKayitliKodlari;
        /// calling it again would leave six entries and six codes.
        /// </summary>
        public static void ListeyiOlustur()
        {
            // Entries go in ascending order, so "701" is at index 0 of both Liste() and
            // ihracKayitliKodlari.
            _ihracKayitliKodlari.Add(new IhracKayitliKodlari() { kodu = "701", adi = "3065 s. KDV Kanununun 11/1-c md. Kapsamındaki İhraç Kayıtlı Satış" });
            _ihracKayitliKodlari.Add(new IhracKayitliKodlari() { kodu = "702", adi = "DİİB ve Geçici Kabul Rejimi Kapsamındaki Satışlar" });
            _ihracKayitliKodlari.Add(new IhracKayitliKodlari() { kodu = "703", adi = "4760 s. ÖTV Kanununun 8/2 Md. Kapsamındaki İhraç Kayıtlı Satış" });

            // Last step, so the code list matches the entries added above; as a separate list it
            // stays unchanged if _ihracKayitliKodlari is edited later.
            ihracKayitliKodlari = _ihracKayitliKodlari.Select(x => x.kodu).ToList();
        }
    }
}
