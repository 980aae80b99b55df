using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace selveLin.Classes
{
    /// <summary>Modelleri XmlSerializer ile xml'e çevirir ve xml'den geri okur.</summary>
    public class XmlManager
    {
        /// <summary>
        /// Modeli UTF-8 xml metnine çevirir (xml bildirimi dahil). isimUzaylari null ise UBL-TR'nin
        /// cbc, cac, ext ve xsi önekleri kullanılır.
        /// </summary>
        public string XmlSerialize<T>(T model, XmlSerializerNamespaces isimUzaylari = null)
        {
            if (isimUzaylari == null)
            {
                isimUzaylari = new XmlSerializerNamespaces();
                isimUzaylari.Add("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
                isimUzaylari.Add("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
                isimUzaylari.Add("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");
                isimUzaylari.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            }

            XmlSerializer serilestirici = new XmlSerializer(typeof(T));
            using (MemoryStream akis = new MemoryStream())
            {
                using (XmlWriter yazici = XmlWriter.Create(akis, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
                {
                    serilestirici.Serialize(yazici, model, isimUzaylari);
                }
                return Encoding.UTF8.GetString(akis.ToArray());
            }
        }

        /// <summary>xml metnini T modeline çevirir; çevrilemezse XmlSerializer'ın hatası fırlatılır.</summary>
        public T XmlDeserialize<T>(string xml)
        {
            XmlSerializer serilestirici = new XmlSerializer(typeof(T));
            using (StringReader okuyucu = new StringReader(xml))
            {
                return (T)serilestirici.Deserialize(okuyucu);
            }
        }
    }
}
