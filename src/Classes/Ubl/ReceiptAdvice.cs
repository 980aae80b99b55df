/*
 * Models a UBL-TR receipt advice for XmlSerializer. ReceiptAdvice is the root, in the
 * ReceiptAdvice-2 namespace, and ReceiptLine describes each received line. Both reuse CombineId,
 * BaseUnit, Item, party wrappers and DocumentReference from the sibling files.
 * IrsaliyeCevabiDonusturucu turns a filled model into XML text. Reference-typed members left null
 * are omitted, while the bool and int members are always written.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace selveLin.Classes
{
    /// <summary>UBL-TR 2.1 ReceiptAdvice belgesi; kök eleman ReceiptAdvice, alt elemanlar cbc/cac/ext isim uzaylarında.</summary>
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    [XmlRoot("ReceiptAdvice", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:ReceiptAdvice-2")]
    public class ReceiptAdvice
    {
        /// <summary>
        /// The CustomizationID default differs from Invoice's "TR1.2", so each document type starts
        /// with its own value. XmlSerializer runs this constructor before applying values from the
        /// input.
        /// </summary>
        public ReceiptAdvice()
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
        /// A plain bool, so it is written as false when never set.
        /// </summary>
        [XmlElement("CopyIndicator", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public bool CopyIndicator { get; set; }

        [XmlElement("UUID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string UUID { get; set; }

        [XmlElement("IssueDate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string IssueDate { get; set; }

        [XmlElement("IssueTime", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string IssueTime { get; set; }

        /// <summary>
        /// A free string: no list of allowed type codes is enforced here.
        /// </summary>
        [XmlElement("ReceiptAdviceTypeCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string ReceiptAdviceTypeCode { get; set; }

        [XmlElement("Note", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public List<string> Notes { get; set; }

        /// <summary>
        /// Written as 0 if never set. Nothing here ties it to the number of entries in
        /// ReceiptLines.
        /// </summary>
        [XmlElement("LineCountNumeric", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public int LineCountNumeric { get; set; }

        /// <summary>
        /// A single reference, unlike Invoice's list of despatch references; a null value omits the
        /// element.
        /// </summary>
        [XmlElement("DespatchDocumentReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public DocumentReference DespatchDocumentReference { get; set; }

        [XmlElement("AdditionalDocumentReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<DocumentReference> AdditionalDocumentReferences { get; set; }

        [XmlElement("Signature", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<CustomSignature> Signatures { get; set; }

        /// <summary>
        /// The delivery customer and despatch supplier use the same wrappers as the invoice
        /// parties, so each is written as a role element holding a Party.
        /// </summary>
        [XmlElement("DeliveryCustomerParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public CustomerParty DeliveryCustomerParty { get; set; }

        [XmlElement("DespatchSupplierParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public SupplierParty DespatchSupplierParty { get; set; }

        [XmlElement("Shipment", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Shipment Shipment { get; set; }

        /// <summary>
        /// Flattened into repeated ReceiptLine elements at the end of the document; a null list
        /// writes no lines.
        /// </summary>
        [XmlElement("ReceiptLine", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<ReceiptLine> ReceiptLines { get; set; }
    }

    /// <summary>
    /// One line of the receipt, keyed by a CombineId. It reports received, short, rejected and
    /// oversupplied amounts of an Item.
    /// </summary>
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class ReceiptLine
    {
        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId ID { get; set; }

        /// <summary>
        /// Received, short, rejected and oversupply quantities are separate BaseUnit members.
        /// Nothing here checks that they add up, and each is omitted when null.
        /// </summary>
        [XmlElement("ReceivedQuantity", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseUnit ReceivedQuantity { get; set; }

        [XmlElement("ShortQuantity", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseUnit ShortQuantity { get; set; }

        [XmlElement("RejectedQuantity", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseUnit RejectedQuantity { get; set; }

        /// <summary>
        /// Each reason string becomes its own RejectReason element; a null list writes none.
        /// </summary>
        [XmlElement("RejectReason", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public List<string> RejectReasons { get; set; }

        [XmlElement("OversupplyQuantity", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseUnit OversupplyQuantity { get; set; }

        /// <summary>
        /// A plain string written verbatim when set.
        /// </summary>
        [XmlElement("TimingComplaint", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string TimingComplaint { get; set; }

        /// <summary>
        /// Repeatable: each LineReference becomes a DespatchLineReference element with no wrapper.
        /// </summary>
        [XmlElement("DespatchLineReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<LineReference> DespatchLineReferences { get; set; }

        [XmlElement("Item", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Item Item { get; set; }
    }
}
