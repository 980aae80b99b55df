using System.Xml.Serialization;

namespace selveLin.Classes
{
    public class BaseCurrency
    {
        [XmlAttribute("currencyID")]
        public string CurrencyID { get; set; }

        [XmlText]
        public decimal Value { get; set; }
    }

    public class CombineId
    {
        [XmlAttribute("schemeID")]
        public string SchemeId { get; set; }

        [XmlText]
        public string Id { get; set; }
    }

    public class BaseUnit
    {
        [XmlAttribute("unitCode")]
        public string UnitCode { get; set; }

        [XmlText]
        public decimal Value { get; set; }
    }
}
