using System.Xml.Serialization;

namespace selveLin.Classes
{
    /// <summary>XAdES Reference içindeki ds:Transforms elemanı.</summary>
    [XmlType(TypeName = "Transforms")]
    public class Transforms
    {
    }

    /// <summary>Yalnızca Algorithm niteliği taşıyan ds yöntem elemanı (ör. DigestMethod).</summary>
    [XmlType(TypeName = "XAdESMethod")]
    public class XAdESMethod
    {
        [XmlAttribute(AttributeName = "Algorithm")]
        public string Algorithm { get; set; }
    }

    /// <summary>XAdES SignedProperties içindeki SignedSignatureProperties elemanı.</summary>
    [XmlType(TypeName = "SignedSignatureProperties")]
    public class SignedSignatureProperties
    {
    }
}
