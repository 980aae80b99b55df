/*
 * Maps a UBL CreditNote and its lines onto classes for XmlSerializer, so that one object graph can
 * be written to the credit note XML or read back from it. Each property becomes a child element
 * whose name and namespace come from its XmlElement attribute. Simple values go to the
 * basic-components namespace and nested structures to the aggregate-components one. CreditNote
 * holds the header, parties, references and totals, and its CreditNoteLines list carries one
 * CreditNoteLine per line element. Nothing here computes or checks amounts or counts; every value
 * is written as the caller set it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace selveLin.Classes
{
    /// <summary>UBL-TR 2.1 CreditNote belgesi; kök eleman CreditNote, alt elemanlar cbc/cac/ext isim uzaylarında.</summary>
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    [XmlRoot("CreditNote", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2")]
    public class CreditNote
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object when
        /// reading. A document with no UBLVersionID or CustomizationID element therefore still ends
        /// up holding the two values set here.
        /// </summary>
        public CreditNote()
        {
            // UBL-TR sürüm ve özelleştirme bilgileri sabittir, okunan belgede başka değer varsa o yazılır.
            this.UBLVersionID = "2.1";
            this.CustomizationID = "TR1.2";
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
        /// A bool cannot be null, so this element is always written, as false when never set.
        /// </summary>
        [XmlElement("CopyIndicator", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public bool CopyIndicator { get; set; }

        [XmlElement("UUID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string UUID { get; set; }

        /// <summary>
        /// Date and time are kept as text and written exactly as given. The serializer applies no
        /// date format, so the caller supplies the final text.
        /// </summary>
        [XmlElement("IssueDate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string IssueDate { get; set; }

        [XmlElement("IssueTime", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string IssueTime { get; set; }

        [XmlElement("CreditNoteTypeCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string CreditNoteTypeCode { get; set; }

        /// <summary>
        /// Each string in the list is written as its own Note element, with no wrapper element
        /// around them. A null or empty list writes no Note at all.
        /// </summary>
        [XmlElement("Note", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public List<string> Notes { get; set; }

        [XmlElement("DocumentCurrencyCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public DocumentCurrencyCode DocumentCurrencyCode { get; set; }

        /// <summary>
        /// An int is always written, as 0 when never set. Nothing here keeps it equal to the number
        /// of CreditNoteLines.
        /// </summary>
        [XmlElement("LineCountNumeric", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public int LineCountNumeric { get; set; }

        [XmlElement("OrderReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public OrderReference OrderReference { get; set; }

        /// <summary>
        /// The three reference lists share the DocumentReference type. Only the element name tells
        /// a despatch, receipt or additional reference apart in the XML.
        /// </summary>
        [XmlElement("DespatchDocumentReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<DocumentReference> DespatchDocumentReferences { get; set; }

        [XmlElement("ReceiptDocumentReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<DocumentReference> ReceiptDocumentReferences { get; set; }

        [XmlElement("AdditionalDocumentReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<DocumentReference> AdditionalDocumentReferences { get; set; }

        [XmlElement("AccountingSupplierParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public SupplierParty AccountingSupplierParty { get; set; }

        [XmlElement("AccountingCustomerParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public CustomerParty AccountingCustomerParty { get; set; }

        [XmlElement("PaymentMeans", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<PaymentMeans> PaymentMeans { get; set; }

        [XmlElement("PricingExchangeRate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public ExchangeRate PricingExchangeRate { get; set; }

        [XmlElement("AllowanceCharge", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<AllowanceCharge> AllowanceCharges { get; set; }

        /// <summary>
        /// TaxTotals and WithholdingTaxTotals use the same TaxTotal type and differ only in element
        /// name. A withholding subtotal is written as WithholdingTaxTotal only when it sits in the
        /// second list.
        /// </summary>
        [XmlElement("TaxTotal", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<TaxTotal> TaxTotals { get; set; }

        [XmlElement("WithholdingTaxTotal", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<TaxTotal> WithholdingTaxTotals { get; set; }

        [XmlElement("LegalMonetaryTotal", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public MonetaryTotal LegalMonetaryTotal { get; set; }

        /// <summary>
        /// The lines follow all header elements because XmlSerializer writes elements in the order
        /// the properties are declared. Moving a property therefore changes the element order of
        /// the output.
        /// </summary>
        [XmlElement("CreditNoteLine", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<CreditNoteLine> CreditNoteLines { get; set; }
    }

    /// <summary>
    /// The name and namespace of each line element come from the XmlElement attribute on
    /// CreditNote.CreditNoteLines, not from this XmlType attribute.
    /// </summary>
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class CreditNoteLine
    {
        /// <summary>
        /// The line ID is a CombineId object, not a plain string like the document ID.
        /// </summary>
        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId ID { get; set; }

        [XmlElement("Note", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public List<string> Notes { get; set; }

        [XmlElement("CreditedQuantity", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseUnit CreditedQuantity { get; set; }

        [XmlElement("LineExtensionAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency LineExtensionAmount { get; set; }

        [XmlElement("AllowanceCharge", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<AllowanceCharge> AllowanceCharges { get; set; }

        /// <summary>
        /// A line holds at most one TaxTotal but any number of WithholdingTaxTotal elements, unlike
        /// the header, where both are lists.
        /// </summary>
        [XmlElement("TaxTotal", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public TaxTotal TaxTotal { get; set; }

        [XmlElement("WithholdingTaxTotal", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<TaxTotal> WithholdingTaxTotals { get; set; }

        [XmlElement("Item", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Item Item { get; set; }

        [XmlElement("Price", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Price Price { get; set; }
    }
}
