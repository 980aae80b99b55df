/*
 * Plain data classes that XmlSerializer maps to and from XML signature markup. Reference describes
 * one signed item, with its URI, optional transforms, digest algorithm and digest value.
 * SignatureValue carries the signature text with an optional Id, and SignedProperties wraps the
 * signed signature properties under an Id. No method computes or checks any digest or signature;
 * callers fill the properties and the serializer turns them into attributes, child elements or
 * element text.
 */
using System;
using System.Xml.Serialization;

namespace selveLin.Classes
{
    /// <summary>
    /// Reference is bound to the xmldsig namespace, so its element and children serialize under
    /// that namespace.
    /// </summary>
    [XmlType(TypeName = "Reference", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class Reference
    {
        private string _id;
        private string _type;
        private string _uRI;
        private Transforms _transforms;
        private XAdESMethod _digestMethod;
        private string _digestValue;

        /// <summary>
        /// XmlSerializer also runs this constructor when reading, so a document without a
        /// DigestMethod element still gets the SHA-256 default, while one that has it replaces the
        /// default.
        /// </summary>
        public Reference()
        {
            DigestMethod = new XAdESMethod { Algorithm = "http://www.w3.org/2001/04/xmlenc#sha256" };
        }

        [XmlAttribute(AttributeName = "Id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [XmlAttribute(AttributeName = "Type")]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [XmlAttribute(AttributeName = "URI")]
        public string URI
        {
            get { return _uRI; }
            set { _uRI = value; }
        }

        [XmlElement(ElementName = "Transforms")]
        public virtual Transforms Transforms
        {
            get { return _transforms; }
            set { _transforms = value; }
        }

        [XmlElement(ElementName = "DigestMethod")]
        public virtual XAdESMethod DigestMethod
        {
            get { return _digestMethod; }
            set { _digestMethod = value; }
        }

        [XmlElement(ElementName = "DigestValue")]
        public string DigestValue
        {
            get { return _digestValue; }
            set { _digestValue = value; }
        }
    }

    [XmlType(TypeName = "SignatureValue")]
    public class SignatureValue
    {
        private string _id;

        [XmlAttribute(AttributeName = "Id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// XmlText makes Name the element's text content rather than a child element, so it holds
        /// the signature value itself.
        /// </summary>
        [XmlText]
        public string Name { get; set; }
    }

    [XmlType(TypeName = "SignedProperties")]
    public class SignedProperties
    {
        private string _id;
        private SignedSignatureProperties _signedSignatureProperties;

        [XmlAttribute(AttributeName = "Id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// A null value here leaves the SignedSignatureProperties element out of the output.
        /// </summary>
        [XmlElement(ElementName = "SignedSignatureProperties")]
        public virtual SignedSignatureProperties SignedSignatureProperties
        {
            get { return _signedSignatureProperties; }
            set { _signedSignatureProperties = value; }
        }
    }

}
