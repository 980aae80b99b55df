namespace selveLin.Classes
{
	// Message contracts of the IEfeService443/8043/8443 operations (Reference.cs), the same shapes as
	// csXmlOnizlemeRequest/csXmlOnizlemeResponse in EfeService.cs: each wraps the parameters of the
	// connector operation of the same name.

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="belgeGonderExt", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class belgeGonderExtRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public selveLin.eFaturaService.gidenBelgeParametreleri parametreler;
		
		public belgeGonderExtRequest()
		{
		}
		
		public belgeGonderExtRequest(selveLin.eFaturaService.gidenBelgeParametreleri parametreler)
		{
			this.parametreler = parametreler;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="belgeGonderExtResponse", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class belgeGonderExtResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeOid;
		
		public belgeGonderExtResponse()
		{
		}
		
		public belgeGonderExtResponse(string belgeOid)
		{
			this.belgeOid = belgeOid;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="belgeGonder", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class belgeGonderRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string vergiTcKimlikNo;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=1)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeTuru;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=2)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeNo;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=3)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
		public byte[] veri;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=4)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeHash;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=5)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string mimeType;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=6)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeVersiyon;
		
		public belgeGonderRequest()
		{
		}
		
		public belgeGonderRequest(string vergiTcKimlikNo, string belgeTuru, string belgeNo, byte[] veri, string belgeHash, string mimeType, string belgeVersiyon)
		{
			this.vergiTcKimlikNo = vergiTcKimlikNo;
			this.belgeTuru = belgeTuru;
			this.belgeNo = belgeNo;
			this.veri = veri;
			this.belgeHash = belgeHash;
			this.mimeType = mimeType;
			this.belgeVersiyon = belgeVersiyon;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="belgeGonderResponse", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class belgeGonderResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeOid;
		
		public belgeGonderResponse()
		{
		}
		
		public belgeGonderResponse(string belgeOid)
		{
			this.belgeOid = belgeOid;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gelenBelgeleriAl", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gelenBelgeleriAlRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string vergiTcKimlikNo;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=1)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string sonAlinanBelgeSiraNumarasi;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=2)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeTuru;
		
		public gelenBelgeleriAlRequest()
		{
		}
		
		public gelenBelgeleriAlRequest(string vergiTcKimlikNo, string sonAlinanBelgeSiraNumarasi, string belgeTuru)
		{
			this.vergiTcKimlikNo = vergiTcKimlikNo;
			this.sonAlinanBelgeSiraNumarasi = sonAlinanBelgeSiraNumarasi;
			this.belgeTuru = belgeTuru;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gelenBelgeleriAlResponse", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gelenBelgeleriAlResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public selveLin.eFaturaService.belge[] @return;
		
		public gelenBelgeleriAlResponse()
		{
		}
		
		public gelenBelgeleriAlResponse(selveLin.eFaturaService.belge[] @return)
		{
			this.@return = @return;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gelenBelgeleriAlExt", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gelenBelgeleriAlExtRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public selveLin.eFaturaService.gelenBelgeParametreleri parametreler;
		
		public gelenBelgeleriAlExtRequest()
		{
		}
		
		public gelenBelgeleriAlExtRequest(selveLin.eFaturaService.gelenBelgeParametreleri parametreler)
		{
			this.parametreler = parametreler;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gelenBelgeleriAlExtResponse", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gelenBelgeleriAlExtResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public selveLin.eFaturaService.belge[] @return;
		
		public gelenBelgeleriAlExtResponse()
		{
		}
		
		public gelenBelgeleriAlExtResponse(selveLin.eFaturaService.belge[] @return)
		{
			this.@return = @return;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gelenBelgeleriAlExt2", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gelenBelgeleriAlExt2Request
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string vergiTcKimlikNo;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=1)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeTuru;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=2)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public selveLin.eFaturaService.gelenBelgeParametreleri parametreler;
		
		public gelenBelgeleriAlExt2Request()
		{
		}
		
		public gelenBelgeleriAlExt2Request(string vergiTcKimlikNo, string belgeTuru, selveLin.eFaturaService.gelenBelgeParametreleri parametreler)
		{
			this.vergiTcKimlikNo = vergiTcKimlikNo;
			this.belgeTuru = belgeTuru;
			this.parametreler = parametreler;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gelenBelgeleriAlExt2Response", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gelenBelgeleriAlExt2Response
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public selveLin.eFaturaService.belge[] @return;
		
		public gelenBelgeleriAlExt2Response()
		{
		}
		
		public gelenBelgeleriAlExt2Response(selveLin.eFaturaService.belge[] @return)
		{
			this.@return = @return;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gelenBelgeleriIndir", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gelenBelgeleriIndirRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string vergiTcKimlikNo;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=1)]
		[System.Xml.Serialization.XmlElementAttribute("ettnler", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string[] ettnler;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=2)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeTuru;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=3)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeFormati;
		
		public gelenBelgeleriIndirRequest()
		{
		}
		
		public gelenBelgeleriIndirRequest(string vergiTcKimlikNo, string[] ettnler, string belgeTuru, string belgeFormati)
		{
			this.vergiTcKimlikNo = vergiTcKimlikNo;
			this.ettnler = ettnler;
			this.belgeTuru = belgeTuru;
			this.belgeFormati = belgeFormati;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gelenBelgeleriIndirResponse", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gelenBelgeleriIndirResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
		public byte[] @return;
		
		public gelenBelgeleriIndirResponse()
		{
		}
		
		public gelenBelgeleriIndirResponse(byte[] @return)
		{
			this.@return = @return;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gelenTasinanBelgeleriIndir", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gelenTasinanBelgeleriIndirRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string vergiTcKimlikNo;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=1)]
		[System.Xml.Serialization.XmlElementAttribute("ettnler", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string[] ettnler;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=2)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeFormati;
		
		public gelenTasinanBelgeleriIndirRequest()
		{
		}
		
		public gelenTasinanBelgeleriIndirRequest(string vergiTcKimlikNo, string[] ettnler, string belgeFormati)
		{
			this.vergiTcKimlikNo = vergiTcKimlikNo;
			this.ettnler = ettnler;
			this.belgeFormati = belgeFormati;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gelenTasinanBelgeleriIndirResponse", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gelenTasinanBelgeleriIndirResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
		public byte[] @return;
		
		public gelenTasinanBelgeleriIndirResponse()
		{
		}
		
		public gelenTasinanBelgeleriIndirResponse(byte[] @return)
		{
			this.@return = @return;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="kayitliKullaniciListeleExtended", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class kayitliKullaniciListeleExtendedRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string urun;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=1)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int gecmisEklensin;
		
		public kayitliKullaniciListeleExtendedRequest()
		{
		}
		
		public kayitliKullaniciListeleExtendedRequest(string urun, int gecmisEklensin)
		{
			this.urun = urun;
			this.gecmisEklensin = gecmisEklensin;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="kayitliKullaniciListeleExtendedResponse", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class kayitliKullaniciListeleExtendedResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
		public byte[] @return;
		
		public kayitliKullaniciListeleExtendedResponse()
		{
		}
		
		public kayitliKullaniciListeleExtendedResponse(byte[] @return)
		{
			this.@return = @return;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="efaturaKullaniciListesi", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class efaturaKullaniciListesiRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute("vergiTcKimlikNoListesi", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string[] vergiTcKimlikNoListesi;
		
		public efaturaKullaniciListesiRequest()
		{
		}
		
		public efaturaKullaniciListesiRequest(string[] vergiTcKimlikNoListesi)
		{
			this.vergiTcKimlikNoListesi = vergiTcKimlikNoListesi;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="efaturaKullaniciListesiResponse", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class efaturaKullaniciListesiResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public selveLin.eFaturaService.eFaturaKullaniciExtended[] @return;
		
		public efaturaKullaniciListesiResponse()
		{
		}
		
		public efaturaKullaniciListesiResponse(selveLin.eFaturaService.eFaturaKullaniciExtended[] @return)
		{
			this.@return = @return;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gidenBelgeleriIndir", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gidenBelgeleriIndirRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string vergiTcKimlikNo;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=1)]
		[System.Xml.Serialization.XmlElementAttribute("belgeOidListesi", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string[] belgeOidListesi;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=2)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeTuru;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=3)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeFormati;
		
		public gidenBelgeleriIndirRequest()
		{
		}
		
		public gidenBelgeleriIndirRequest(string vergiTcKimlikNo, string[] belgeOidListesi, string belgeTuru, string belgeFormati)
		{
			this.vergiTcKimlikNo = vergiTcKimlikNo;
			this.belgeOidListesi = belgeOidListesi;
			this.belgeTuru = belgeTuru;
			this.belgeFormati = belgeFormati;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gidenBelgeleriIndirResponse", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gidenBelgeleriIndirResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
		public byte[] @return;
		
		public gidenBelgeleriIndirResponse()
		{
		}
		
		public gidenBelgeleriIndirResponse(byte[] @return)
		{
			this.@return = @return;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gidenTasinanBelgeleriIndir", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gidenTasinanBelgeleriIndirRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string vergiTcKimlikNo;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=1)]
		[System.Xml.Serialization.XmlElementAttribute("ettnler", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string[] ettnler;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=2)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeFormati;
		
		public gidenTasinanBelgeleriIndirRequest()
		{
		}
		
		public gidenTasinanBelgeleriIndirRequest(string vergiTcKimlikNo, string[] ettnler, string belgeFormati)
		{
			this.vergiTcKimlikNo = vergiTcKimlikNo;
			this.ettnler = ettnler;
			this.belgeFormati = belgeFormati;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gidenTasinanBelgeleriIndirResponse", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gidenTasinanBelgeleriIndirResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
		public byte[] @return;
		
		public gidenTasinanBelgeleriIndirResponse()
		{
		}
		
		public gidenTasinanBelgeleriIndirResponse(byte[] @return)
		{
			this.@return = @return;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="gidenBelgeDurumSorgula", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class gidenBelgeDurumSorgulaRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string vergiTcKimlikNo;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=1)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeOid;
		
		public gidenBelgeDurumSorgulaRequest()
		{
		}
		
		public gidenBelgeDurumSorgulaRequest(string vergiTcKimlikNo, string belgeOid)
		{
			this.vergiTcKimlikNo = vergiTcKimlikNo;
			this.belgeOid = belgeOid;
		}
	}
}

namespace selveLin.Dtos
{
	// EfeService.cs opens this namespace with a using directive; none of its types is used.
}
