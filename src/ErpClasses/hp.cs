/*
 * Maps an XML element named hp for XmlSerializer, binding its text content to Name and its t, k
 * and id attributes to string properties that keep values unparsed.
 */
using System.Xml.Serialization;

namespace selveLin.ErpClasses
{
  [System.Xml.Serialization.XmlType("hp")]
  public class hp
  {
    private string nameField;
    private string tField;
    private string kField;
    private string idField;

    /// <summary>
    /// Missing attributes stay null when reading; null ones are omitted when writing.
    /// </summary>
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Name
    {
      get { return nameField; }
      set { nameField = value; }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("t")]
    public string t
    {
      get { return tField; }
      set { tField = value; }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("k")]
    public string k
    {
      get { return kField; }
      set { kField = value; }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("id")]
    public string id
    {
      get { return idField; }
      set { idField = value; }
    }
  }
}
