/*
 * Model classes that XmlSerializer maps to the reference parts of a UBL document: document, order
 * and line references, attachments, signatures and the extension block. Each property names its
 * own element and namespace, so cbc simple values and cac aggregates sit side by side in one
 * class, whatever the class's XmlType namespace says. A property left null writes no element. An
 * element missing on reading leaves its property null.
 */
using System.Xml;
using System.Xml.Serialization;

namespace selveLin.Classes
{
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class DocumentReference
    {
        /// <summary>
        /// CombineId writes the schemeID attribute and the identifier text of one cbc:ID element.
        /// </summary>
        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId ID { get; set; }

        /// <summary>
        /// The date is kept as a string, so it is written exactly as set and read back without
        /// parsing.
        /// </summary>
        [XmlElement("IssueDate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string IssueDate { get; set; }

        [XmlElement("DocumentTypeCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string DocumentTypeCode { get; set; }

        [XmlElement("DocumentType", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string DocumentType { get; set; }

        /// <summary>
        /// The attachment is a cac element that can carry the content inline, a link, or both if
        /// both are set.
        /// </summary>
        [XmlElement("Attachment", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Attachment Attachment { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class Attachment
    {
        [XmlElement("EmbeddedDocumentBinaryObject", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public EmbeddedDocumentBinaryObject EmbeddedDocumentBinaryObject { get; set; }

        [XmlElement("ExternalReference", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public ExternalReference ExternalReference { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class EmbeddedDocumentBinaryObject
    {
        /// <summary>
        /// No namespace is given for these attributes, so they are written unprefixed on the
        /// element.
        /// </summary>
        [XmlAttribute("characterSetCode")]
        public string CharacterSetCode { get; set; }

        [XmlAttribute("encodingCode")]
        public string EncodingCode { get; set; }

        [XmlAttribute("filename")]
        public string Filename { get; set; }

        [XmlAttribute("mimeCode")]
        public string MimeCode { get; set; }

        /// <summary>
        /// This holds the element's text content, that is the embedded data itself. The file name
        /// goes in the filename attribute.
        /// </summary>
        [XmlText]
        public string Name { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class ExternalReference
    {
        /// <summary>
        /// The link is written as plain text, with no check of its form.
        /// </summary>
        [XmlElement("URI", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string URI { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class OrderReference
    {
        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId ID { get; set; }

        [XmlElement("IssueDate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string IssueDate { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class OrderLineReference
    {
        /// <summary>
        /// A string line ID, written as given.
        /// </summary>
        [XmlElement("LineID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string LineID { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class LineReference
    {
        /// <summary>
        /// Unlike OrderLineReference.LineID, this is an int. It is always written, as 0 when never
        /// set, and reading fails on text that is not a whole number.
        /// </summary>
        [XmlElement("LineID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public int LineID { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class CustomSignature
    {
        /// <summary>
        /// The signature's own identifier, with an optional schemeID.
        /// </summary>
        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId ID { get; set; }

        [XmlElement("SignatoryParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Party SignatoryParty { get; set; }

        /// <summary>
        /// This reuses Attachment, so the signature can be embedded inline or referred to by URI.
        /// </summary>
        [XmlElement("DigitalSignatureAttachment", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Attachment DigitalSignatureAttachment { get; set; }
    }

    /// <summary>ext:UBLExtensions; içindeki ext:UBLExtension elemanları (imza vb.) olduğu gibi taşınır.</summary>
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class UBLExtensions
    {
        /// <summary>
        /// Only children matching this name and namespace are gathered. They are kept as raw
        /// XmlElement nodes, so their content is not mapped to model classes. A null array writes
        /// no UBLExtension element.
        /// </summary>
        [XmlAnyElement("UBLExtension", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2")]
        public XmlElement[] UBLExtension { get; set; }
    }
}
