/*
 * Describes a UBL-TR invoice as a tree of properties mapped for XmlSerializer. Serializing an
 * Invoice gives an Invoice root in the Invoice-2 namespace. Each child element lands in the
 * namespace its own XmlElement names: CommonBasicComponents-2 for simple values,
 * CommonAggregateComponents-2 for nested blocks and CommonExtensionComponents-2 for extensions.
 * Parties, totals, payments and lines come from the sibling model files and are mapped the same
 * way. Reference-typed members left null are omitted from the output, while the bool and int
 * members are written whether or not they were set.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace selveLin.Classes
{
    /// <summary>UBL-TR 2.1 Invoice belgesi; kök eleman Invoice, alt elemanlar cbc/cac/ext isim uzaylarında.</summary>
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    [XmlRoot("Invoice", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2")]
    public class Invoice
    {
        /// <summary>
        /// XmlSerializer calls this parameterless constructor before filling in values from the
        /// input. A freshly built Invoice that is serialized therefore carries these two values
        /// even if the caller never assigns them.
        /// </summary>
        public Invoice()
        {
            // UBL-TR sürüm ve özelleştirme bilgileri sabittir, okunan belgede başka değer varsa o yazılır.
            this.UBLVersionID = "2.1";
            this.CustomizationID = "TR1.2";
        }

        /// <summary>
        /// Written as the xsi:schemaLocation attribute on the root element, in the
        /// XMLSchema-instance namespace. It is left off when null.
        /// </summary>
        [XmlAttribute("schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string schemaLocation { get; set; }

        /// <summary>
        /// The extension block is the only member in the extension namespace. The serializer writes
        /// elements in member order, so keeping it first puts it ahead of UBLVersionID in the
        /// output.
        /// </summary>
        [XmlElement("UBLExtensions", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2")]
        public UBLExtensions UBLExtensions { get; set; }

        [XmlElement("UBLVersionID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string UBLVersionID { get; set; }

        [XmlElement("CustomizationID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string CustomizationID { get; set; }

        [XmlElement("ProfileID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string ProfileID { get; set; }

        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string ID { get; set; }

        /// <summary>
        /// A plain bool with no Specified companion, so the element is always emitted and reads
        /// false when never set.
        /// </summary>
        [XmlElement("CopyIndicator", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public bool CopyIndicator { get; set; }

        [XmlElement("UUID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string UUID { get; set; }

        /// <summary>
        /// Issue date and time are kept as strings. The serializer writes the text unchanged, so
        /// the caller must supply them already in the expected format.
        /// </summary>
        [XmlElement("IssueDate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string IssueDate { get; set; }

        [XmlElement("IssueTime", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string IssueTime { get; set; }

        [XmlElement("InvoiceTypeCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string InvoiceTypeCode { get; set; }

        /// <summary>
        /// XmlElement on a list flattens it: each string becomes its own Note element with no
        /// wrapper, and a null list emits nothing.
        /// </summary>
        [XmlElement("Note", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public List<string> Notes { get; set; }

        [XmlElement("DocumentCurrencyCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public DocumentCurrencyCode DocumentCurrencyCode { get; set; }

        /// <summary>
        /// Always emitted, as 0 if never set. Nothing here keeps it in step with the number of
        /// entries in InvoiceLines.
        /// </summary>
        [XmlElement("LineCountNumeric", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public int LineCountNumeric { get; set; }

        [XmlElement("OrderReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public OrderReference OrderReference { get; set; }

        /// <summary>
        /// The despatch, receipt and additional references share the DocumentReference type and
        /// differ only by element name. Each list repeats its element once per entry.
        /// </summary>
        [XmlElement("DespatchDocumentReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<DocumentReference> DespatchDocumentReferences { get; set; }

        [XmlElement("ReceiptDocumentReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<DocumentReference> ReceiptDocumentReferences { get; set; }

        [XmlElement("AdditionalDocumentReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<DocumentReference> AdditionalDocumentReferences { get; set; }

        [XmlElement("Signature", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<CustomSignature> Signatures { get; set; }

        [XmlElement("AccountingSupplierParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public SupplierParty AccountingSupplierParty { get; set; }

        [XmlElement("AccountingCustomerParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public CustomerParty AccountingCustomerParty { get; set; }

        [XmlElement("BuyerCustomerParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public CustomerParty BuyerCustomerParty { get; set; }

        /// <summary>
        /// Uses Party directly, without the SupplierParty or CustomerParty wrapper, so no inner
        /// Party element is nested here.
        /// </summary>
        [XmlElement("TaxRepresentativeParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Party TaxRepresentativeParty { get; set; }

        [XmlElement("Delivery", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<Delivery> Deliveries { get; set; }

        [XmlElement("PaymentMeans", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<PaymentMeans> PaymentMeans { get; set; }

        [XmlElement("AllowanceCharge", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<AllowanceCharge> AllowanceCharges { get; set; }

        /// <summary>
        /// Pricing and payment rates share ExchangeRate and are written under different element
        /// names. Each one is omitted when null.
        /// </summary>
        [XmlElement("PricingExchangeRate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public ExchangeRate PricingExchangeRate { get; set; }

        [XmlElement("PaymentExchangeRate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public ExchangeRate PaymentExchangeRate { get; set; }

        /// <summary>
        /// Ordinary and withholding tax totals share the TaxTotal type; only the element name tells
        /// them apart in the output.
        /// </summary>
        [XmlElement("TaxTotal", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<TaxTotal> TaxTotals { get; set; }

        [XmlElement("WithholdingTaxTotal", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<TaxTotal> WithholdingTaxTotals { get; set; }

        [XmlElement("LegalMonetaryTotal", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public MonetaryTotal LegalMonetaryTotal { get; set; }

        /// <summary>
        /// Lines are the last member, so they follow the document-level totals in the serialized
        /// invoice.
        /// </summary>
        [XmlElement("InvoiceLine", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<InvoiceLine> InvoiceLines { get; set; }
    }
}
