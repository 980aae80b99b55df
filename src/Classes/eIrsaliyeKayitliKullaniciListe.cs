/*
 * Maps, for XmlSerializer, a wrapper holding one eIrsaliyeKayitliKullanici element, which holds a
 * repeated aktifEtiket element list. Its shape matches the eFatura wrapper, but the element names
 * differ.
 */
using System.Xml.Serialization; 
using System.Xml; 
namespace selveLin.Classes
{
	/// <remarks/>
	public class eIrsaliyeKayitliKullaniciListe {
		
		private eIrsaliyeKayitliKullanici _eIrsaliyeKayitliKullanici;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("eIrsaliyeKayitliKullanici")]
		public virtual eIrsaliyeKayitliKullanici eIrsaliyeKayitliKullanici {
			get {
				return _eIrsaliyeKayitliKullanici;
			}
			set {
					_eIrsaliyeKayitliKullanici = value;
			}
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute("eIrsaliyeKayitliKullanici")]
	public class eIrsaliyeKayitliKullanici {
		
		private System.Collections.Generic.List<aktifEtiket> _aktifEtiketler;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("aktifEtiket")]
		public virtual System.Collections.Generic.List<aktifEtiket> AktifEtiketler
		{
			get
			{
				// Yields null before any assignment, since the field starts unset.
				return this._aktifEtiketler;
			}
			set
			{
				// Null is swapped for a new empty list, so after any set the list can be
				// enumerated without a null check.
				if ((value != null))
				{
					this._aktifEtiketler = value;
				}
				else
				{
					this._aktifEtiketler = new System.Collections.Generic.List<aktifEtiket>();
				}
			}
		}
	}
}
