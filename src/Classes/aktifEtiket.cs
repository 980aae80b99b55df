/*
 * Holds one string, etiket, for XmlSerializer under the XML type name aktifEtiket; the setter
 * stores any value, null included.
 */
using System.Xml.Serialization; 
using System.Xml; 
namespace selveLin.Classes
{
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute("aktifEtiket")]
	public class aktifEtiket
	{ 
        private string _etiket;
        /// <remarks/>
        public string etiket
		{
			get{ 
				return _etiket;
			}
			set{ 
					_etiket = value; 
			} 
		} 
	} 
} 
