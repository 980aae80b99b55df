/*
 * Defines XmlSerializer-mapped classes for a document whose root object holds a donemId attribute
 * and three repeated child element lists: f_section, s_section and hp. Each f_section carries
 * scalar child elements plus repeated det entries. Each s_section carries an id, an ad value and
 * repeated donem entries. Every list property follows one pattern: setting null stores a new empty
 * list, while the getter returns the field as it is. Properties without an attribute map to child
 * elements named after the property.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace selveLin.ErpClasses
{
    public class all
    {
        /// <summary>
        /// Backing fields start null and only the list setters substitute an empty list. A freshly
        /// constructed instance therefore returns null from f_sections, s_sections and hps until
        /// each one is assigned.
        /// </summary>
        string _donemId;
        List<f_section> _f_sections;
        List<s_section> _s_sections;
        List<hp> _hps;

        [System.Xml.Serialization.XmlAttributeAttribute("donemId")]
        public string donemId {
            get { return this._donemId; }
            set { this._donemId = value; }
        }

        /// <summary>
        /// XmlElement on a list puts each item as a sibling f_section element directly under the
        /// root, with no wrapping element, so an empty list writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("f_section")]
        public virtual List<f_section> f_sections
        {
            get
            {
                return this._f_sections;
            }

            set
            {
                // Null is swapped for an empty list so that reads after any assignment never see
                // null; for example, assigning null and then calling Add works on the new list.
                if ((value != null))
                    this._f_sections = value;
                else
                    this._f_sections = new List<f_section>();
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("s_section")]
        public virtual List<s_section> s_sections
        {
            get
            {
                return this._s_sections;
            }

            set
            {
                if ((value != null))
                    this._s_sections = value;
                else
                    this._s_sections = new List<s_section>();
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("hp")]
        public virtual List<hp> hps
        {
            get
            {
                return this._hps;
            }

            set
            {
                if ((value != null))
                    this._hps = value;
                else
                    this._hps = new List<hp>();
            }
        }
    }
    /// <summary>
    /// XmlType sets the type name the serializer uses for this class; the element name for items
    /// comes from the XmlElement on the owning list.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("f_section")]
    public class f_section
    {
        string _id;
        string _tar;
        int _tip;
        string _ack;
        string _bt;
        string _at;
        List<det> _dets;

        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public string id {
            get { return this._id; }
            set { this._id = value; }
        }

        public string tar {
            get { return this._tar; }
            set { this._tar = value; }
        }

        /// <summary>
        /// Because tip is an int, element text that is not a whole number makes deserialization
        /// fail, and a missing element leaves it at 0.
        /// </summary>
        public int tip {
            get { return this._tip; }
            set { this._tip = value; }
        }

        public string ack {
            get { return this._ack; }
            set { this._ack = value; }
        }

        public string bt {
            get { return this._bt; }
            set { this._bt = value; }
        }

        public string at {
            get { return this._at; }
            set { this._at = value; }
        }

        /// <summary>
        /// Same null-to-empty rule as the root lists; det entries repeat inline inside each
        /// f_section element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("det")]
        public virtual List<det> dets
        {
            get
            {
                return this._dets;
            }

            set
            {
                if ((value != null))
                    this._dets = value;
                else
                    this._dets = new List<det>();
            }
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute("s_section")]
    public class s_section
    {
        string _id;
        string _ad;
        List<donem> _donems;

        /// <summary>
        /// Here id is an XML attribute of s_section, while ad, having no attribute, is read from a
        /// child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public string id {
            get { return this._id; }
            set { this._id = value; }
        }

        public string ad {
            get { return this._ad; }
            set { this._ad = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("donem")]
        public virtual List<donem> donems
        {
            get
            {
                return this._donems;
            }

            set
            {
                if ((value != null))
                    this._donems = value;
                else
                    this._donems = new List<donem>();
            }
        }
    }
    /// <summary>
    /// Holds only scalar values, all of them strings except b_a, which is an int, and adt, which is
    /// a decimal.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("det")]
    public class det
    {
        string _hno;
        string _had;
        string _ack;
        int _b_a;
        string _mik;
        decimal _adt;
        string _evno;
        string _evtar;
        string _bt;
        string _carikd;
        string _istur;
        string _babs;

        public string hno {
            get { return this._hno; }
            set { this._hno = value; }
        }

        public string had {
            get { return this._had; }
            set { this._had = value; }
        }

        public string ack {
            get { return this._ack; }
            set { this._ack = value; }
        }

        /// <summary>
        /// Non-numeric text for b_a fails deserialization, just as it does for tip.
        /// </summary>
        public int b_a {
            get { return this._b_a; }
            set { this._b_a = value; }
        }

        public string mik {
            get { return this._mik; }
            set { this._mik = value; }
        }

        /// <summary>
        /// The decimal is read and written in XML schema form with a dot separator regardless of
        /// culture, for example 1234.50.
        /// </summary>
        public decimal adt {
            get { return this._adt; }
            set { this._adt = value; }
        }

        public string evno {
            get { return this._evno; }
            set { this._evno = value; }
        }

        public string evtar {
            get { return this._evtar; }
            set { this._evtar = value; }
        }

        public string bt {
            get { return this._bt; }
            set { this._bt = value; }
        }

        public string carikd {
            get { return this._carikd; }
            set { this._carikd = value; }
        }

        public string istur {
            get { return this._istur; }
            set { this._istur = value; }
        }

        public string babs {
            get { return this._babs; }
            set { this._babs = value; }
        }
    }
}
