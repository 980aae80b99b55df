/*
 * Maps the product described by a line, together with its helper types, for XmlSerializer. Item
 * groups names, identification slots, origin country and classifications. The identification and
 * classification types wrap a single coded value, and Price wraps one currency amount. InvoiceLine
 * and ReceiptLine both point to Item, so a change here alters both documents' output.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace selveLin.Classes
{
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class Item
    {
        [XmlElement("Description", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string Description { get; set; }

        [XmlElement("Name", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string Name { get; set; }

        [XmlElement("BrandName", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string BrandName { get; set; }

        [XmlElement("ModelName", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string ModelName { get; set; }

        /// <summary>
        /// Buyer, seller and manufacturer identifications share ItemIdentification and differ only
        /// by element name. The additional ones form a repeatable list with no wrapper element.
        /// </summary>
        [XmlElement("BuyersItemIdentification", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public ItemIdentification BuyersItemIdentification { get; set; }

        [XmlElement("SellersItemIdentification", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public ItemIdentification SellersItemIdentification { get; set; }

        [XmlElement("ManufacturersItemIdentification", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public ItemIdentification ManufacturersItemIdentification { get; set; }

        [XmlElement("AdditionalItemIdentification", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<ItemIdentification> AdditionalItemIdentifications { get; set; }

        [XmlElement("OriginCountry", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Country OriginCountry { get; set; }

        [XmlElement("CommodityClassification", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<CommodityClassification> CommodityClassifications { get; set; }
    }

    /// <summary>
    /// Holds only a CombineId. An ItemIdentification whose ID is null serializes as an empty
    /// element.
    /// </summary>
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class ItemIdentification
    {
        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId ID { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class CommodityClassification
    {
        [XmlElement("ItemClassificationCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public ItemClassificationCode ItemClassificationCode { get; set; }
    }

    /// <summary>
    /// Written as one element whose text is Code. listVersionID and listName become unqualified
    /// attributes because their XmlAttribute has no namespace, and a null attribute is left off.
    /// </summary>
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class ItemClassificationCode
    {
        [XmlAttribute("listVersionID")]
        public string ListVersionID { get; set; }

        [XmlAttribute("listName")]
        public string ListName { get; set; }

        [XmlText]
        public string Code { get; set; }
    }

    /// <summary>
    /// Only the amount is mapped. A Price whose PriceAmount is null still writes an empty Price
    /// element.
    /// </summary>
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class Price
    {
        [XmlElement("PriceAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency PriceAmount { get; set; }
    }
}
