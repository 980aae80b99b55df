/*
 * Maps a UBL DespatchAdvice and its lines onto classes for XmlSerializer, in the same way as the
 * credit note classes. The header carries the parties, the order and document references and a
 * single Shipment. DespatchLines holds one DespatchLine per line element, each with its delivered
 * quantity, item and order-line references. Unlike CreditNote, there are no currency, tax,
 * allowance or monetary total elements, and no amounts on lines.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace selveLin.Classes
{
    /// <summary>UBL-TR 2.1 DespatchAdvice belgesi; kök eleman DespatchAdvice, alt elemanlar cbc/cac/ext isim uzaylarında.</summary>
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    [XmlRoot("DespatchAdvice", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:DespatchAdvice-2")]
    public class DespatchAdvice
    {
        /// <summary>
        /// XmlSerializer calls this constructor before filling properties from the XML. The
        /// CustomizationID default here is not the one CreditNote sets, so each document type
        /// writes its own value.
        /// </summary>
        public DespatchAdvice()
        {
            // UBL-TR sürüm ve özelleştirme bilgileri sabittir, okunan belgede başka değer varsa o yazılır.
            this.UBLVersionID = "2.1";
            this.CustomizationID = "TR1.2.1";
        }

        [XmlElement("UBLVersionID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string UBLVersionID { get; set; }

        [XmlElement("CustomizationID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string CustomizationID { get; set; }

        [XmlElement("ProfileID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string ProfileID { get; set; }

        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string ID { get; set; }

        /// <summary>
        /// Always written, as false when never set.
        /// </summary>
        [XmlElement("CopyIndicator", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public bool CopyIndicator { get; set; }

        [XmlElement("UUID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string UUID { get; set; }

        [XmlElement("IssueDate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string IssueDate { get; set; }

        [XmlElement("IssueTime", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string IssueTime { get; set; }

        [XmlElement("DespatchAdviceTypeCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string DespatchAdviceTypeCode { get; set; }

        [XmlElement("Note", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public List<string> Notes { get; set; }

        /// <summary>
        /// Written as 0 when never set. Nothing here keeps it equal to the number of DespatchLines.
        /// </summary>
        [XmlElement("LineCountNumeric", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public int LineCountNumeric { get; set; }

        [XmlElement("OrderReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public OrderReference OrderReference { get; set; }

        [XmlElement("AdditionalDocumentReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<DocumentReference> AdditionalDocumentReferences { get; set; }

        /// <summary>
        /// The five party roles reuse two types: SupplierParty for the despatching and selling
        /// sides, and CustomerParty for delivery, buyer and originator. Only the element name
        /// distinguishes a role, and a role left null is omitted from the XML.
        /// </summary>
        [XmlElement("DespatchSupplierParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public SupplierParty DespatchSupplierParty { get; set; }

        [XmlElement("DeliveryCustomerParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public CustomerParty DeliveryCustomerParty { get; set; }

        [XmlElement("BuyerCustomerParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public CustomerParty BuyerCustomerParty { get; set; }

        [XmlElement("SellerSupplierParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public SupplierParty SellerSupplierParty { get; set; }

        [XmlElement("OriginatorCustomerParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public CustomerParty OriginatorCustomerParty { get; set; }

        /// <summary>
        /// The header holds a single Shipment, while each DespatchLine holds a list of them in
        /// Shipments. Both use the same Shipment type.
        /// </summary>
        [XmlElement("Shipment", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Shipment Shipment { get; set; }

        /// <summary>
        /// Each DespatchLine is written as its own element directly under the root, with no
        /// wrapper. A null list writes none.
        /// </summary>
        [XmlElement("DespatchLine", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<DespatchLine> DespatchLines { get; set; }
    }

    /// <summary>
    /// The line's element name and namespace come from DespatchAdvice.DespatchLines. Its ID is a
    /// CombineId, as on credit note lines.
    /// </summary>
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class DespatchLine
    {
        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId ID { get; set; }

        [XmlElement("Note", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public List<string> Notes { get; set; }

        /// <summary>
        /// Uses the same BaseUnit type as CreditNoteLine.CreditedQuantity, under its own element
        /// name.
        /// </summary>
        [XmlElement("DeliveredQuantity", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseUnit DeliveredQuantity { get; set; }

        /// <summary>
        /// Each entry becomes its own OrderLineReference element inside the line. A null list
        /// writes none.
        /// </summary>
        [XmlElement("OrderLineReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<OrderLineReference> OrderLineReferences { get; set; }

        [XmlElement("Item", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Item Item { get; set; }

        [XmlElement("Shipment", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<Shipment> Shipments { get; set; }
    }
}
