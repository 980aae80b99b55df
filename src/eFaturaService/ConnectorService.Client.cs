namespace selveLin.eFaturaService {
    
    
    /// <summary>
    /// Client side of the integrator's connector web service (document literal, wrapped, XML
    /// namespace http://service.connector.uut.cs.com.tr/, empty SOAPAction). Only the operations
    /// the program calls are here. The address comes from the settings; callers may set Url, and
    /// share a CookieContainer with the user service after its wsLogin so the session cookie is
    /// sent with every call. ConnectorService.cs holds the Completed events.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ConnectorServicePortBinding", Namespace="http://service.connector.uut.cs.com.tr/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(serviceReturnType))]
    public partial class connectorService {
        
        private efaturaKullaniciListesiCompletedEventHandler jhc;
        
        private belgelerAlindiCompletedEventHandler jhd;
        
        private belgeleriTekrarGonderCompletedEventHandler jhe;
        
        private belgeleriTekrarGonderBelgeOidCompletedEventHandler jhf;
        
        private belgeleriTekrarGonderYerelBelgeNoCompletedEventHandler jhg;
        
        private gidenBelgeleriIndirEttnCompletedEventHandler jhh;
        
        private gelenFaturalariArsiveKaldirCompletedEventHandler jhi;
        
        private gidenFaturalariArsiveKaldirCompletedEventHandler jhj;
        
        private kontorBilgisiGetirCompletedEventHandler jhk;
        
        private temelKontrollerIleBelgeGonderCompletedEventHandler jhl;
        
        private csXmlOnizlemeCompletedEventHandler jhm;
        
        private csXmlToUblCompletedEventHandler jhn;
        
        private ublOnizlemeCompletedEventHandler jho;
        
        private erpBilgileriBelirleCompletedEventHandler jhp;
        
        private gelenTasinanBelgeleriIndirCompletedEventHandler jhq;
        
        private gidenTasinanBelgeleriIndirCompletedEventHandler jhr;
        
        private gelenIrsaliyeleriArsiveKaldirCompletedEventHandler jhs;
        
        private gidenIrsaliyeleriArsiveKaldirCompletedEventHandler jht;
        
        private gidenBelgeTutarBilgileriSorgulaCompletedEventHandler jhu;
        
        private gelenBelgeTutarBilgileriSorgulaCompletedEventHandler jhv;
        
        private faturaMailGonderCompletedEventHandler jhw;
        
        private irsaliyeMailGonderCompletedEventHandler jhx;
        
        private yolcuBeraberFaturaIptalEtCompletedEventHandler jhy;
        
        private belgelerAlindiEntegrasyonSiparisNoGuncelleCompletedEventHandler jhz;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public connectorService() {
            this.Url = global::selveLin.Properties.Settings.Default.selveLin_eFaturaService_connectorService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        

        [return: System.Xml.Serialization.XmlElementAttribute("belgeOid", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string belgeGonder([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeTuru, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)] byte[] veri, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeHash, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string mimeType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeVersiyon) {
            object[] results = this.Invoke("belgeGonder", new object[] {
                        vergiTcKimlikNo,
                        belgeTuru,
                        belgeNo,
                        veri,
                        belgeHash,
                        mimeType,
                        belgeVersiyon});
            return ((string)(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("belgeOid", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string belgeGonderExt([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] gidenBelgeParametreleri parametreler) {
            object[] results = this.Invoke("belgeGonderExt", new object[] {
                        parametreler});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void belgeleriTekrarGonder([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute("ettnListesi", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)] string[] ettnListesi, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeTuru) {
            this.Invoke("belgeleriTekrarGonder", new object[] {
                        vergiTcKimlikNo,
                        ettnListesi,
                        belgeTuru});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void belgelerAlindi([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute("ettnListesi", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)] string[] ettnListesi, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeTuru) {
            this.Invoke("belgelerAlindi", new object[] {
                        vergiTcKimlikNo,
                        ettnListesi,
                        belgeTuru});
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] csXmlOnizleme([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeVersiyon, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)] byte[] veri, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeFormati, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string xsltAdi, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeTuru) {
            object[] results = this.Invoke("csXmlOnizleme", new object[] {
                        vergiTcKimlikNo,
                        belgeVersiyon,
                        veri,
                        belgeFormati,
                        xsltAdi,
                        belgeTuru});
            return ((byte[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eFaturaKullaniciExtended[] efaturaKullaniciListesi([System.Xml.Serialization.XmlElementAttribute("vergiTcKimlikNoListesi", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)] string[] vergiTcKimlikNoListesi) {
            object[] results = this.Invoke("efaturaKullaniciListesi", new object[] {
                        vergiTcKimlikNoListesi});
            return ((eFaturaKullaniciExtended[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public serviceReturnType[] faturaTarihcesiSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ettn, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string yon, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo) {
            object[] results = this.Invoke("faturaTarihcesiSorgula", new object[] {
                        ettn,
                        yon,
                        vergiTcKimlikNo});
            return ((serviceReturnType[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public serviceReturnType[] irsaliyeTarihcesiSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ettn, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string yon, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo) {
            object[] results = this.Invoke("irsaliyeTarihcesiSorgula", new object[] {
                        ettn,
                        yon,
                        vergiTcKimlikNo});
            return ((serviceReturnType[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public gelenBelgeDurum gelenBelgeDurumSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ettn, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeTuru) {
            object[] results = this.Invoke("gelenBelgeDurumSorgula", new object[] {
                        vergiTcKimlikNo,
                        ettn,
                        belgeTuru});
            return ((gelenBelgeDurum)(results[0]));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string kontorBilgisiGetir([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo) {
            object[] results = this.Invoke("kontorBilgisiGetir", new object[] {
                        vergiTcKimlikNo});
            return ((string)(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public belge[] gelenBelgeleriAl([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sonAlinanBelgeSiraNumarasi, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeTuru) {
            object[] results = this.Invoke("gelenBelgeleriAl", new object[] {
                        vergiTcKimlikNo,
                        sonAlinanBelgeSiraNumarasi,
                        belgeTuru});
            return ((belge[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public belge[] gelenBelgeleriAlExt([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] gelenBelgeParametreleri parametreler) {
            object[] results = this.Invoke("gelenBelgeleriAlExt", new object[] {
                        parametreler});
            return ((belge[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public belge[] gelenBelgeleriAlExt2([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeTuru, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] gelenBelgeParametreleri parametreler) {
            object[] results = this.Invoke("gelenBelgeleriAlExt2", new object[] {
                        vergiTcKimlikNo,
                        belgeTuru,
                        parametreler});
            return ((belge[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] gelenBelgeleriIndir([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute("ettnler", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)] string[] ettnler, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeTuru, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeFormati) {
            object[] results = this.Invoke("gelenBelgeleriIndir", new object[] {
                        vergiTcKimlikNo,
                        ettnler,
                        belgeTuru,
                        belgeFormati});
            return ((byte[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] gelenBelgeleriIndirExt([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] gelenBelgeParametreleri parametreler) {
            object[] results = this.Invoke("gelenBelgeleriIndirExt", new object[] {
                        parametreler});
            return ((byte[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public serviceReturnType[] gelenBelgeleriListeleExt([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] gelenBelgeParametreleri parametreler) {
            object[] results = this.Invoke("gelenBelgeleriListeleExt", new object[] {
                        parametreler});
            return ((serviceReturnType[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] gelenTasinanBelgeleriIndir([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute("ettnler", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)] string[] ettnler, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeFormati) {
            object[] results = this.Invoke("gelenTasinanBelgeleriIndir", new object[] {
                        vergiTcKimlikNo,
                        ettnler,
                        belgeFormati});
            return ((byte[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public gidenBelgeDurum gidenBelgeDurumSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeOid) {
            object[] results = this.Invoke("gidenBelgeDurumSorgula", new object[] {
                        vergiTcKimlikNo,
                        belgeOid});
            return ((gidenBelgeDurum)(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public gidenBelgeDurum gidenBelgeDurumSorgulaEttn([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ettn) {
            object[] results = this.Invoke("gidenBelgeDurumSorgulaEttn", new object[] {
                        vergiTcKimlikNo,
                        ettn});
            return ((gidenBelgeDurum)(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public gidenBelgeDurum gidenBelgeDurumSorgulaYerelBelgeNo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string yerelBelgeNo) {
            object[] results = this.Invoke("gidenBelgeDurumSorgulaYerelBelgeNo", new object[] {
                        vergiTcKimlikNo,
                        yerelBelgeNo});
            return ((gidenBelgeDurum)(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public gidenBelgeDurum gidenBelgeDurumSorgulaExt([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] gidenBelgeDurumParametreleri parametreler) {
            object[] results = this.Invoke("gidenBelgeDurumSorgulaExt", new object[] {
                        vergiTcKimlikNo,
                        parametreler});
            return ((gidenBelgeDurum)(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] gidenBelgeleriIndir([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute("belgeOidListesi", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)] string[] belgeOidListesi, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeTuru, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeFormati) {
            object[] results = this.Invoke("gidenBelgeleriIndir", new object[] {
                        vergiTcKimlikNo,
                        belgeOidListesi,
                        belgeTuru,
                        belgeFormati});
            return ((byte[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] gidenBelgeleriIndirPortal([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] gidenBelgeleriIndirPortalParametreleri parametreler) {
            object[] results = this.Invoke("gidenBelgeleriIndirPortal", new object[] {
                        parametreler});
            return ((byte[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public serviceReturnType[] gidenBelgeleriListelePortal([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] gidenBelgeleriListelePortalParametreleri parametreler) {
            object[] results = this.Invoke("gidenBelgeleriListelePortal", new object[] {
                        parametreler});
            return ((serviceReturnType[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] gidenTasinanBelgeleriIndir([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute("ettnler", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)] string[] ettnler, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string belgeFormati) {
            object[] results = this.Invoke("gidenTasinanBelgeleriIndir", new object[] {
                        vergiTcKimlikNo,
                        ettnler,
                        belgeFormati});
            return ((byte[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] kayitliKullaniciListeleExtended([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string urun, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int gecmisEklensin, [System.Xml.Serialization.XmlIgnoreAttribute()] bool gecmisEklensinSpecified) {
            object[] results = this.Invoke("kayitliKullaniciListeleExtended", new object[] {
                        urun,
                        gecmisEklensin,
                        gecmisEklensinSpecified});
            return ((byte[])(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.connector.uut.cs.com.tr/", ResponseNamespace="http://service.connector.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public wsKullanicisi wsKullanicisiKaydet([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vergiTcKimlikNo, [System.Xml.Serialization.XmlElementAttribute("belgeTurleri", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)] string[] belgeTurleri, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string erpKodu) {
            object[] results = this.Invoke("wsKullanicisiKaydet", new object[] {
                        vergiTcKimlikNo,
                        belgeTurleri,
                        erpKodu});
            return ((wsKullanicisi)(results[0]));
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }

    }
    
    /// <summary>
    /// Common base of the connector service's result types. Operations that return it (or an
    /// array of it) answer with elements carrying xsi:type of the concrete type.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gelenBelgeDurum))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gidenBelgeDurum))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faturaTarihcesiData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(irsaliyeTarihcesiData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gelenBelgeTutarBilgileri))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gidenBelgeTutarBilgileri))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(kontorAzaltResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gidenBelgeleriListeleData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gidenBelgeleriListelePortalData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(eFaturaKullaniciExtended))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belge))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    public partial class serviceReturnType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    public partial class gidenBelgeParametreleri {
        
        private string alanEtiketField;
        
        private string belgeHashField;
        
        private string belgeNoField;
        
        private string belgeTuruField;
        
        private string belgeVersiyonField;
        
        private string erpKoduField;
        
        private string mimeTypeField;
        
        private string vergiTcKimlikNoField;
        
        private byte[] veriField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string alanEtiket {
            get {
                return this.alanEtiketField;
            }
            set {
                this.alanEtiketField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeHash {
            get {
                return this.belgeHashField;
            }
            set {
                this.belgeHashField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeNo {
            get {
                return this.belgeNoField;
            }
            set {
                this.belgeNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeTuru {
            get {
                return this.belgeTuruField;
            }
            set {
                this.belgeTuruField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeVersiyon {
            get {
                return this.belgeVersiyonField;
            }
            set {
                this.belgeVersiyonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string erpKodu {
            get {
                return this.erpKoduField;
            }
            set {
                this.erpKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mimeType {
            get {
                return this.mimeTypeField;
            }
            set {
                this.mimeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vergiTcKimlikNo {
            get {
                return this.vergiTcKimlikNoField;
            }
            set {
                this.vergiTcKimlikNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] veri {
            get {
                return this.veriField;
            }
            set {
                this.veriField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    public partial class gidenBelgeDurumParametreleri {
        
        private string belgeNoField;
        
        private string belgeNoTipiField;
        
        private string belgeTuruField;
        
        private string donusTipiVersiyonField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeNo {
            get {
                return this.belgeNoField;
            }
            set {
                this.belgeNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeNoTipi {
            get {
                return this.belgeNoTipiField;
            }
            set {
                this.belgeNoTipiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeTuru {
            get {
                return this.belgeTuruField;
            }
            set {
                this.belgeTuruField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string donusTipiVersiyon {
            get {
                return this.donusTipiVersiyonField;
            }
            set {
                this.donusTipiVersiyonField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    public partial class gidenBelgeleriListelePortalParametreleri {
        
        private string baslangicGonderimTarihiField;
        
        private string belgeTuruField;
        
        private string belgeVersiyonField;
        
        private string bitisGonderimTarihiField;
        
        private string kaynakField;
        
        private string vergiTcKimlikNoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string baslangicGonderimTarihi {
            get {
                return this.baslangicGonderimTarihiField;
            }
            set {
                this.baslangicGonderimTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeTuru {
            get {
                return this.belgeTuruField;
            }
            set {
                this.belgeTuruField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeVersiyon {
            get {
                return this.belgeVersiyonField;
            }
            set {
                this.belgeVersiyonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bitisGonderimTarihi {
            get {
                return this.bitisGonderimTarihiField;
            }
            set {
                this.bitisGonderimTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kaynak {
            get {
                return this.kaynakField;
            }
            set {
                this.kaynakField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vergiTcKimlikNo {
            get {
                return this.vergiTcKimlikNoField;
            }
            set {
                this.vergiTcKimlikNoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    public partial class gidenBelgeleriListelePortalData : serviceReturnType {
        
        private string alanEtiketField;
        
        private string belgeNoField;
        
        private string ettnField;
        
        private string gonderenEtiketField;
        
        private int gonderimKanaliField;
        
        private string gonderimZamaniField;
        
        private string kaynakField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string alanEtiket {
            get {
                return this.alanEtiketField;
            }
            set {
                this.alanEtiketField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeNo {
            get {
                return this.belgeNoField;
            }
            set {
                this.belgeNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ettn {
            get {
                return this.ettnField;
            }
            set {
                this.ettnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gonderenEtiket {
            get {
                return this.gonderenEtiketField;
            }
            set {
                this.gonderenEtiketField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int gonderimKanali {
            get {
                return this.gonderimKanaliField;
            }
            set {
                this.gonderimKanaliField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gonderimZamani {
            get {
                return this.gonderimZamaniField;
            }
            set {
                this.gonderimZamaniField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kaynak {
            get {
                return this.kaynakField;
            }
            set {
                this.kaynakField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    public partial class wsKullanicisi {
        
        private string kullaniciKoduField;
        
        private string sifreField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kullaniciKodu {
            get {
                return this.kullaniciKoduField;
            }
            set {
                this.kullaniciKoduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sifre {
            get {
                return this.sifreField;
            }
            set {
                this.sifreField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void efaturaKullaniciListesiCompletedEventHandler(object sender, efaturaKullaniciListesiCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class efaturaKullaniciListesiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal efaturaKullaniciListesiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void belgelerAlindiCompletedEventHandler(object sender, belgelerAlindiCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class belgelerAlindiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal belgelerAlindiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void belgeleriTekrarGonderCompletedEventHandler(object sender, belgeleriTekrarGonderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class belgeleriTekrarGonderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal belgeleriTekrarGonderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void belgeleriTekrarGonderBelgeOidCompletedEventHandler(object sender, belgeleriTekrarGonderBelgeOidCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class belgeleriTekrarGonderBelgeOidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal belgeleriTekrarGonderBelgeOidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void belgeleriTekrarGonderYerelBelgeNoCompletedEventHandler(object sender, belgeleriTekrarGonderYerelBelgeNoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class belgeleriTekrarGonderYerelBelgeNoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal belgeleriTekrarGonderYerelBelgeNoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void gidenBelgeleriIndirEttnCompletedEventHandler(object sender, gidenBelgeleriIndirEttnCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class gidenBelgeleriIndirEttnCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal gidenBelgeleriIndirEttnCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void gelenFaturalariArsiveKaldirCompletedEventHandler(object sender, gelenFaturalariArsiveKaldirCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class gelenFaturalariArsiveKaldirCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal gelenFaturalariArsiveKaldirCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void gidenFaturalariArsiveKaldirCompletedEventHandler(object sender, gidenFaturalariArsiveKaldirCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class gidenFaturalariArsiveKaldirCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal gidenFaturalariArsiveKaldirCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void kontorBilgisiGetirCompletedEventHandler(object sender, kontorBilgisiGetirCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class kontorBilgisiGetirCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal kontorBilgisiGetirCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void temelKontrollerIleBelgeGonderCompletedEventHandler(object sender, temelKontrollerIleBelgeGonderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class temelKontrollerIleBelgeGonderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal temelKontrollerIleBelgeGonderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void csXmlOnizlemeCompletedEventHandler(object sender, csXmlOnizlemeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class csXmlOnizlemeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal csXmlOnizlemeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void csXmlToUblCompletedEventHandler(object sender, csXmlToUblCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class csXmlToUblCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal csXmlToUblCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void ublOnizlemeCompletedEventHandler(object sender, ublOnizlemeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ublOnizlemeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ublOnizlemeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void erpBilgileriBelirleCompletedEventHandler(object sender, erpBilgileriBelirleCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class erpBilgileriBelirleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal erpBilgileriBelirleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void gelenTasinanBelgeleriIndirCompletedEventHandler(object sender, gelenTasinanBelgeleriIndirCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class gelenTasinanBelgeleriIndirCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal gelenTasinanBelgeleriIndirCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void gidenTasinanBelgeleriIndirCompletedEventHandler(object sender, gidenTasinanBelgeleriIndirCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class gidenTasinanBelgeleriIndirCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal gidenTasinanBelgeleriIndirCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void gelenIrsaliyeleriArsiveKaldirCompletedEventHandler(object sender, gelenIrsaliyeleriArsiveKaldirCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class gelenIrsaliyeleriArsiveKaldirCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal gelenIrsaliyeleriArsiveKaldirCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void gidenIrsaliyeleriArsiveKaldirCompletedEventHandler(object sender, gidenIrsaliyeleriArsiveKaldirCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class gidenIrsaliyeleriArsiveKaldirCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal gidenIrsaliyeleriArsiveKaldirCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void gidenBelgeTutarBilgileriSorgulaCompletedEventHandler(object sender, gidenBelgeTutarBilgileriSorgulaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class gidenBelgeTutarBilgileriSorgulaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal gidenBelgeTutarBilgileriSorgulaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void gelenBelgeTutarBilgileriSorgulaCompletedEventHandler(object sender, gelenBelgeTutarBilgileriSorgulaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class gelenBelgeTutarBilgileriSorgulaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal gelenBelgeTutarBilgileriSorgulaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void faturaMailGonderCompletedEventHandler(object sender, faturaMailGonderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class faturaMailGonderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal faturaMailGonderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void irsaliyeMailGonderCompletedEventHandler(object sender, irsaliyeMailGonderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class irsaliyeMailGonderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal irsaliyeMailGonderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void yolcuBeraberFaturaIptalEtCompletedEventHandler(object sender, yolcuBeraberFaturaIptalEtCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class yolcuBeraberFaturaIptalEtCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal yolcuBeraberFaturaIptalEtCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void belgelerAlindiEntegrasyonSiparisNoGuncelleCompletedEventHandler(object sender, belgelerAlindiEntegrasyonSiparisNoGuncelleCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class belgelerAlindiEntegrasyonSiparisNoGuncelleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal belgelerAlindiEntegrasyonSiparisNoGuncelleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
}
