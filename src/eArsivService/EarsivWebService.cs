namespace selveLin.eArsivService {
    
    
    /// <summary>
    /// Client side of the integrator's e-Arsiv web service, in the shapes of the e-MM service
    /// (eMMService): document literal, wrapped, XML namespace http://service.earsiv.uut.cs.com.tr/,
    /// empty SOAPAction; the input parameter is a JSON text. Types are in EarsivTypes.cs. The address
    /// comes from the settings; callers may set Url.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EarsivWebServicePortBinding", Namespace="http://service.csap.cs.com/")]
    public partial class EarsivWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public EarsivWebService() {
            this.Url = global::selveLin.Properties.Settings.Default.selveLin_eArsivService_EarsivWebService;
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
        

        [return: System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public belge faturaOlusturExt([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] belge belge, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out earsivServiceResult @return) {
            object[] results = this.Invoke("faturaOlusturExt", new object[] {
                        input,
                        belge});
            @return = ((earsivServiceResult)(results[1]));
            return ((belge)(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public belge faturaSorgulaExt([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out earsivServiceResult @return) {
            object[] results = this.Invoke("faturaSorgulaExt", new object[] {
                        input});
            @return = ((earsivServiceResult)(results[1]));
            return ((belge)(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult faturaIptalEt([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input) {
            object[] results = this.Invoke("faturaIptalEt", new object[] {
                        input});
            return ((earsivServiceResult)(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult faturaListeSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out faturaDTO[] output) {
            object[] results = this.Invoke("faturaListeSorgula", new object[] {
                        input});
            output = ((faturaDTO[])(results[1]));
            return ((earsivServiceResult)(results[0]));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult faturaZipiAl([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)] out byte[] output) {
            object[] results = this.Invoke("faturaZipiAl", new object[] {
                        input});
            output = ((byte[])(results[1]));
            return ((earsivServiceResult)(results[0]));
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
    
}
