using System.Xml;

namespace selveLin.ErpClasses
{
    /// <summary>
    /// Helpers for the ERP import XML files that the ERP classes build by hand.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Appends an element named name with the text value under parent. A null value gives an
        /// empty element.
        /// </summary>
        public static void AddNode(XmlDocument document, XmlNode parent, string name, string value)
        {
            XmlNode node = document.CreateNode(XmlNodeType.Element, name, "");
            node.InnerText = value;
            parent.AppendChild(node);
        }
    }
}
