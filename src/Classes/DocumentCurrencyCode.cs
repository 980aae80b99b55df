/*
 * Serializes a currency code as an XML element whose text is the code itself and whose four
 * attributes describe the code list. The constructor fills those attributes with fixed ISO 4217
 * values, so a caller normally sets only Name.
 */
using System.Xml.Serialization;
namespace selveLin.Classes
{
    /// <summary>Dil markasına göre "listAgencyName" ve "listName" bilgileri farklıdır.</summary>
    [XmlType("DocumentCurrencyCode")]
    public class DocumentCurrencyCode
    {
        public DocumentCurrencyCode()
        {
            //  listID="ISO 4217 Alpha" listAgencyName="United Nations Economic Commission for Europe" listName="Currency" listVersionID="2001">EUR</cbc:DocumentCurrencyCode
            this.ListID = "ISO 4217 Alpha";
            this.ListAgencyName = "United Nations Economic Commission for Europe";
            this.ListName = "Currency";
            this.ListVersionID = "2001";
        }

        /// <summary>
        /// Name is written as the element's text content, for example EUR, rather than as a child
        /// element.
        /// </summary>
        [XmlText]
        public string Name { get; set; }

        [XmlAttribute("listID")]
        public string ListID { get; set; }

        [XmlAttribute("listAgencyName")]
        public string ListAgencyName { get; set; }

        [XmlAttribute("listName")]
        public string ListName { get; set; }

        [XmlAttribute("listVersionID")]
        public string ListVersionID { get; set; }

    }
}
