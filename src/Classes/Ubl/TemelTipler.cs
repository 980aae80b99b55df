/*
 * Three simple UBL value types, each an element whose text is the value and whose single attribute
 * qualifies it: an amount with its currencyID, an identifier with its schemeID, and a quantity
 * with its unitCode.
 */
using System.Xml.Serialization;

namespace selveLin.Classes
{
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class BaseCurrency
    {
        [XmlAttribute("currencyID")]
        public string CurrencyID { get; set; }

        /// <summary>
        /// XmlSerializer writes decimals independent of culture, with a dot, as in 1180.50.
        /// </summary>
        [XmlText]
        public decimal Value { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class CombineId
    {
        [XmlAttribute("schemeID")]
        public string SchemeId { get; set; }

        [XmlText]
        public string Id { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class BaseUnit
    {
        [XmlAttribute("unitCode")]
        public string UnitCode { get; set; }

        [XmlText]
        public decimal Value { get; set; }
    }
}
