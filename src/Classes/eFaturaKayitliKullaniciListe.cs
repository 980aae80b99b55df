/*
 * Maps, for XmlSerializer, a wrapper holding one eFaturaKayitliKullanici element, which holds a
 * repeated aktifEtiket element list. The wrapper keeps a single child object, not a collection.
 */
using System.Xml.Serialization; 
using System.Xml; 
namespace selveLin.Classes
{
	/// <remarks/>
	public class eFaturaKayitliKullaniciListe {
		
		private eFaturaKayitliKullanici _eFaturaKayitliKullanici;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("eFaturaKayitliKullanici")]
		public virtual eFaturaKayitliKullanici eFaturaKayitliKullanici {
			get {
				return _eFaturaKayitliKullanici;
			}
			set {
					_eFaturaKayitliKullanici = value;
			}
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute("eFaturaKayitliKullanici")]
	public class eFaturaKayitliKullanici {
		
		private System.Collections.Generic.List<aktifEtiket> _aktifEtiketler;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("aktifEtiket")]
		public virtual System.Collections.Generic.List<aktifEtiket> AktifEtiketler
		{
			get
			{
				// Returns null until the setter has run, because the field has no initializer.
				return this._aktifEtiketler;
			}
			set
			{
				// A null assignment becomes a new empty list, so once set, the getter never
				// returns null.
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
