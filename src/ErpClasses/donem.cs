/*
 * Maps an XML element named donem for XmlSerializer: the element's text content binds to Name, and
 * its id, dt, ds and s attributes bind to same-named string properties. Each property is backed by
 * a private field with no conversion or checks.
 */
using System.Xml.Serialization;

namespace selveLin.ErpClasses
{
  [System.Xml.Serialization.XmlType("donem")]
  public class donem
  {
    private string nameField;
    private string idField;
    private string dtField;
    private string dsField;
    private string sField;

    [System.Xml.Serialization.XmlTextAttribute()]
    public string Name
    {
      get { return nameField; }
      set { nameField = value; }
    }

    /// <summary>
    /// An attribute absent from the input leaves its property null, and a null value is left out
    /// when writing.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("id")]
    public string id
    {
      get { return idField; }
      set { idField = value; }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("dt")]
    public string dt
    {
      get { return dtField; }
      set { dtField = value; }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("ds")]
    public string ds
    {
      get { return dsField; }
      set { dsField = value; }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("s")]
    public string s
    {
      get { return sField; }
      set { sField = value; }
    }
  }
}
