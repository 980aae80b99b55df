namespace selveLin.eMMService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MustahsilWebServicePortBinding", Namespace="http://service.csap.cs.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzTaslakSilResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzIptalEtResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzIptalEt))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgeZipiAlResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzListeSorgulaPortal))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumSilResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumSil))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgeZipiAl))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzTaslakSorgulaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzTaslakSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzOlustur))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ePostaGonderResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ePostaGonder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smsDurumSorgulaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smsDurumSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzIptaliKaldirResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzIptaliKaldir))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumListesiDetayliSorgulaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumListesiDetayliSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(rapordaBelgeSorgulaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(rapordaBelgeSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumleriOlusturResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumleriOlustur))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzTaslaktanOlustur))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzOnizleme))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(doubleStringOutputWrapper))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ePostaDurumSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgeOutputWrapper))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumAl))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzTaslakOlusturResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzTaslakOlustur))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzTaslakOnizlemeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzTaslakOnizleme))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(stringOutputWrapper))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumListesiSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporDurumSorgulaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporDurumSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smsGonderResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smsGonder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzTaslakSil))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumRaporNoGuncelleImzalaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumRaporNoGuncelleImzala))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporGonderResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporGonder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumBilgisiAlResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumBilgisiAl))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzListeSorgulaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzListeSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faturaDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mustahsilMakbuzListeSorgulaPortalResponse))]
    public class MustahsilWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback raporBolumAlOperationCompleted;
        
        private System.Threading.SendOrPostCallback raporBolumRaporNoGuncelleImzalaOperationCompleted;
        
        private System.Threading.SendOrPostCallback smsDurumSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ePostaGonderOperationCompleted;
        
        private System.Threading.SendOrPostCallback smsGonderOperationCompleted;
        
        private System.Threading.SendOrPostCallback raporGonderOperationCompleted;
        
        private System.Threading.SendOrPostCallback raporBolumleriOlusturOperationCompleted;
        
        private System.Threading.SendOrPostCallback raporDurumSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback raporBolumListesiSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback raporBolumListesiDetayliSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ePostaDurumSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback raporBolumBilgisiAlOperationCompleted;
        
        private System.Threading.SendOrPostCallback raporBolumSilOperationCompleted;
        
        private System.Threading.SendOrPostCallback mustahsilMakbuzIptalEtOperationCompleted;
        
        private System.Threading.SendOrPostCallback mustahsilMakbuzOlusturOperationCompleted;
        
        private System.Threading.SendOrPostCallback mustahsilMakbuzSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback mustahsilMakbuzIptaliKaldirOperationCompleted;
        
        private System.Threading.SendOrPostCallback mustahsilMakbuzListeSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback mustahsilMakbuzListeSorgulaPortalOperationCompleted;
        
        private System.Threading.SendOrPostCallback mustahsilMakbuzOnizlemeOperationCompleted;
        
        private System.Threading.SendOrPostCallback rapordaBelgeSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback mustahsilMakbuzTaslakOlusturOperationCompleted;
        
        private System.Threading.SendOrPostCallback belgeZipiAlOperationCompleted;
        
        private System.Threading.SendOrPostCallback mustahsilMakbuzTaslaktanOlusturOperationCompleted;
        
        private System.Threading.SendOrPostCallback mustahsilMakbuzTaslakOnizlemeOperationCompleted;
        
        private System.Threading.SendOrPostCallback mustahsilMakbuzTaslakSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback mustahsilMakbuzTaslakSilOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public MustahsilWebService() {
            this.Url = global::selveLin.Properties.Settings.Default.selveLin_eMMService_MustahsilWebService;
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
        
        public event raporBolumAlCompletedEventHandler raporBolumAlCompleted;
        
        public event raporBolumRaporNoGuncelleImzalaCompletedEventHandler raporBolumRaporNoGuncelleImzalaCompleted;
        
        public event smsDurumSorgulaCompletedEventHandler smsDurumSorgulaCompleted;
        
        public event ePostaGonderCompletedEventHandler ePostaGonderCompleted;
        
        public event smsGonderCompletedEventHandler smsGonderCompleted;
        
        public event raporGonderCompletedEventHandler raporGonderCompleted;
        
        public event raporBolumleriOlusturCompletedEventHandler raporBolumleriOlusturCompleted;
        
        public event raporDurumSorgulaCompletedEventHandler raporDurumSorgulaCompleted;
        
        public event raporBolumListesiSorgulaCompletedEventHandler raporBolumListesiSorgulaCompleted;
        
        public event raporBolumListesiDetayliSorgulaCompletedEventHandler raporBolumListesiDetayliSorgulaCompleted;
        
        public event ePostaDurumSorgulaCompletedEventHandler ePostaDurumSorgulaCompleted;
        
        public event raporBolumBilgisiAlCompletedEventHandler raporBolumBilgisiAlCompleted;
        
        public event raporBolumSilCompletedEventHandler raporBolumSilCompleted;
        
        public event mustahsilMakbuzIptalEtCompletedEventHandler mustahsilMakbuzIptalEtCompleted;
        
        public event mustahsilMakbuzOlusturCompletedEventHandler mustahsilMakbuzOlusturCompleted;
        
        public event mustahsilMakbuzSorgulaCompletedEventHandler mustahsilMakbuzSorgulaCompleted;
        
        public event mustahsilMakbuzIptaliKaldirCompletedEventHandler mustahsilMakbuzIptaliKaldirCompleted;
        
        public event mustahsilMakbuzListeSorgulaCompletedEventHandler mustahsilMakbuzListeSorgulaCompleted;
        
        public event mustahsilMakbuzListeSorgulaPortalCompletedEventHandler mustahsilMakbuzListeSorgulaPortalCompleted;
        
        public event mustahsilMakbuzOnizlemeCompletedEventHandler mustahsilMakbuzOnizlemeCompleted;
        
        public event rapordaBelgeSorgulaCompletedEventHandler rapordaBelgeSorgulaCompleted;
        
        public event mustahsilMakbuzTaslakOlusturCompletedEventHandler mustahsilMakbuzTaslakOlusturCompleted;
        
        public event belgeZipiAlCompletedEventHandler belgeZipiAlCompleted;
        
        public event mustahsilMakbuzTaslaktanOlusturCompletedEventHandler mustahsilMakbuzTaslaktanOlusturCompleted;
        
        public event mustahsilMakbuzTaslakOnizlemeCompletedEventHandler mustahsilMakbuzTaslakOnizlemeCompleted;
        
        public event mustahsilMakbuzTaslakSorgulaCompletedEventHandler mustahsilMakbuzTaslakSorgulaCompleted;
        
        public event mustahsilMakbuzTaslakSilCompletedEventHandler mustahsilMakbuzTaslakSilCompleted;
        
        [return: System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public belge raporBolumAl([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string bolumRaporNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out earsivServiceResult @return) {
            object[] results = this.Invoke("raporBolumAl", new object[] {
                        bolumRaporNo});
            @return = ((earsivServiceResult)(results[1]));
            return ((belge)(results[0]));
        }
        
        public void raporBolumAlAsync(string bolumRaporNo) {
            this.raporBolumAlAsync(bolumRaporNo, null);
        }
        
        public void raporBolumAlAsync(string bolumRaporNo, object userState) {
            if ((this.raporBolumAlOperationCompleted == null)) {
                this.raporBolumAlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnraporBolumAlOperationCompleted);
            }
            this.InvokeAsync("raporBolumAl", new object[] {
                        bolumRaporNo}, this.raporBolumAlOperationCompleted, userState);
        }
        
        private void OnraporBolumAlOperationCompleted(object arg) {
            if ((this.raporBolumAlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.raporBolumAlCompleted(this, new raporBolumAlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult raporBolumRaporNoGuncelleImzala([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string bolumRaporNo) {
            object[] results = this.Invoke("raporBolumRaporNoGuncelleImzala", new object[] {
                        bolumRaporNo});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void raporBolumRaporNoGuncelleImzalaAsync(string bolumRaporNo) {
            this.raporBolumRaporNoGuncelleImzalaAsync(bolumRaporNo, null);
        }
        
        public void raporBolumRaporNoGuncelleImzalaAsync(string bolumRaporNo, object userState) {
            if ((this.raporBolumRaporNoGuncelleImzalaOperationCompleted == null)) {
                this.raporBolumRaporNoGuncelleImzalaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnraporBolumRaporNoGuncelleImzalaOperationCompleted);
            }
            this.InvokeAsync("raporBolumRaporNoGuncelleImzala", new object[] {
                        bolumRaporNo}, this.raporBolumRaporNoGuncelleImzalaOperationCompleted, userState);
        }
        
        private void OnraporBolumRaporNoGuncelleImzalaOperationCompleted(object arg) {
            if ((this.raporBolumRaporNoGuncelleImzalaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.raporBolumRaporNoGuncelleImzalaCompleted(this, new raporBolumRaporNoGuncelleImzalaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult smsDurumSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string outputDurum) {
            object[] results = this.Invoke("smsDurumSorgula", new object[] {
                        input});
            outputDurum = ((string)(results[1]));
            return ((earsivServiceResult)(results[0]));
        }
        
        public void smsDurumSorgulaAsync(string input) {
            this.smsDurumSorgulaAsync(input, null);
        }
        
        public void smsDurumSorgulaAsync(string input, object userState) {
            if ((this.smsDurumSorgulaOperationCompleted == null)) {
                this.smsDurumSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmsDurumSorgulaOperationCompleted);
            }
            this.InvokeAsync("smsDurumSorgula", new object[] {
                        input}, this.smsDurumSorgulaOperationCompleted, userState);
        }
        
        private void OnsmsDurumSorgulaOperationCompleted(object arg) {
            if ((this.smsDurumSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smsDurumSorgulaCompleted(this, new smsDurumSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult ePostaGonder([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ilaveEposta, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int tanimliEpostayaGonder) {
            object[] results = this.Invoke("ePostaGonder", new object[] {
                        input,
                        ilaveEposta,
                        tanimliEpostayaGonder});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void ePostaGonderAsync(string input, string ilaveEposta, int tanimliEpostayaGonder) {
            this.ePostaGonderAsync(input, ilaveEposta, tanimliEpostayaGonder, null);
        }
        
        public void ePostaGonderAsync(string input, string ilaveEposta, int tanimliEpostayaGonder, object userState) {
            if ((this.ePostaGonderOperationCompleted == null)) {
                this.ePostaGonderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnePostaGonderOperationCompleted);
            }
            this.InvokeAsync("ePostaGonder", new object[] {
                        input,
                        ilaveEposta,
                        tanimliEpostayaGonder}, this.ePostaGonderOperationCompleted, userState);
        }
        
        private void OnePostaGonderOperationCompleted(object arg) {
            if ((this.ePostaGonderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ePostaGonderCompleted(this, new ePostaGonderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult smsGonder([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ilaveTelefonNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int tanimliTelefonNoyaGonder) {
            object[] results = this.Invoke("smsGonder", new object[] {
                        input,
                        ilaveTelefonNo,
                        tanimliTelefonNoyaGonder});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void smsGonderAsync(string input, string ilaveTelefonNo, int tanimliTelefonNoyaGonder) {
            this.smsGonderAsync(input, ilaveTelefonNo, tanimliTelefonNoyaGonder, null);
        }
        
        public void smsGonderAsync(string input, string ilaveTelefonNo, int tanimliTelefonNoyaGonder, object userState) {
            if ((this.smsGonderOperationCompleted == null)) {
                this.smsGonderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmsGonderOperationCompleted);
            }
            this.InvokeAsync("smsGonder", new object[] {
                        input,
                        ilaveTelefonNo,
                        tanimliTelefonNoyaGonder}, this.smsGonderOperationCompleted, userState);
        }
        
        private void OnsmsGonderOperationCompleted(object arg) {
            if ((this.smsGonderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smsGonderCompleted(this, new smsGonderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult raporGonder([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string donem) {
            object[] results = this.Invoke("raporGonder", new object[] {
                        donem});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void raporGonderAsync(string donem) {
            this.raporGonderAsync(donem, null);
        }
        
        public void raporGonderAsync(string donem, object userState) {
            if ((this.raporGonderOperationCompleted == null)) {
                this.raporGonderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnraporGonderOperationCompleted);
            }
            this.InvokeAsync("raporGonder", new object[] {
                        donem}, this.raporGonderOperationCompleted, userState);
        }
        
        private void OnraporGonderOperationCompleted(object arg) {
            if ((this.raporGonderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.raporGonderCompleted(this, new raporGonderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult raporBolumleriOlustur([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string donem, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string sonGun) {
            object[] results = this.Invoke("raporBolumleriOlustur", new object[] {
                        input,
                        donem,
                        sonGun});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void raporBolumleriOlusturAsync(string input, string donem, string sonGun) {
            this.raporBolumleriOlusturAsync(input, donem, sonGun, null);
        }
        
        public void raporBolumleriOlusturAsync(string input, string donem, string sonGun, object userState) {
            if ((this.raporBolumleriOlusturOperationCompleted == null)) {
                this.raporBolumleriOlusturOperationCompleted = new System.Threading.SendOrPostCallback(this.OnraporBolumleriOlusturOperationCompleted);
            }
            this.InvokeAsync("raporBolumleriOlustur", new object[] {
                        input,
                        donem,
                        sonGun}, this.raporBolumleriOlusturOperationCompleted, userState);
        }
        
        private void OnraporBolumleriOlusturOperationCompleted(object arg) {
            if ((this.raporBolumleriOlusturCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.raporBolumleriOlusturCompleted(this, new raporBolumleriOlusturCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult raporDurumSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string donem) {
            object[] results = this.Invoke("raporDurumSorgula", new object[] {
                        donem});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void raporDurumSorgulaAsync(string donem) {
            this.raporDurumSorgulaAsync(donem, null);
        }
        
        public void raporDurumSorgulaAsync(string donem, object userState) {
            if ((this.raporDurumSorgulaOperationCompleted == null)) {
                this.raporDurumSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnraporDurumSorgulaOperationCompleted);
            }
            this.InvokeAsync("raporDurumSorgula", new object[] {
                        donem}, this.raporDurumSorgulaOperationCompleted, userState);
        }
        
        private void OnraporDurumSorgulaOperationCompleted(object arg) {
            if ((this.raporDurumSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.raporDurumSorgulaCompleted(this, new raporDurumSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string raporBolumListesiSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string donem, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out earsivServiceResult @return) {
            object[] results = this.Invoke("raporBolumListesiSorgula", new object[] {
                        donem});
            @return = ((earsivServiceResult)(results[1]));
            return ((string)(results[0]));
        }
        
        public void raporBolumListesiSorgulaAsync(string donem) {
            this.raporBolumListesiSorgulaAsync(donem, null);
        }
        
        public void raporBolumListesiSorgulaAsync(string donem, object userState) {
            if ((this.raporBolumListesiSorgulaOperationCompleted == null)) {
                this.raporBolumListesiSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnraporBolumListesiSorgulaOperationCompleted);
            }
            this.InvokeAsync("raporBolumListesiSorgula", new object[] {
                        donem}, this.raporBolumListesiSorgulaOperationCompleted, userState);
        }
        
        private void OnraporBolumListesiSorgulaOperationCompleted(object arg) {
            if ((this.raporBolumListesiSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.raporBolumListesiSorgulaCompleted(this, new raporBolumListesiSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult raporBolumListesiDetayliSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string donem, [System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out raporBolumDTO[] output) {
            object[] results = this.Invoke("raporBolumListesiDetayliSorgula", new object[] {
                        donem});
            output = ((raporBolumDTO[])(results[1]));
            return ((earsivServiceResult)(results[0]));
        }
        
        public void raporBolumListesiDetayliSorgulaAsync(string donem) {
            this.raporBolumListesiDetayliSorgulaAsync(donem, null);
        }
        
        public void raporBolumListesiDetayliSorgulaAsync(string donem, object userState) {
            if ((this.raporBolumListesiDetayliSorgulaOperationCompleted == null)) {
                this.raporBolumListesiDetayliSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnraporBolumListesiDetayliSorgulaOperationCompleted);
            }
            this.InvokeAsync("raporBolumListesiDetayliSorgula", new object[] {
                        donem}, this.raporBolumListesiDetayliSorgulaOperationCompleted, userState);
        }
        
        private void OnraporBolumListesiDetayliSorgulaOperationCompleted(object arg) {
            if ((this.raporBolumListesiDetayliSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.raporBolumListesiDetayliSorgulaCompleted(this, new raporBolumListesiDetayliSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("outputDurum", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ePostaDurumSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string outputEposta, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out earsivServiceResult @return) {
            object[] results = this.Invoke("ePostaDurumSorgula", new object[] {
                        input});
            outputEposta = ((string)(results[1]));
            @return = ((earsivServiceResult)(results[2]));
            return ((string)(results[0]));
        }
        
        public void ePostaDurumSorgulaAsync(string input) {
            this.ePostaDurumSorgulaAsync(input, null);
        }
        
        public void ePostaDurumSorgulaAsync(string input, object userState) {
            if ((this.ePostaDurumSorgulaOperationCompleted == null)) {
                this.ePostaDurumSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnePostaDurumSorgulaOperationCompleted);
            }
            this.InvokeAsync("ePostaDurumSorgula", new object[] {
                        input}, this.ePostaDurumSorgulaOperationCompleted, userState);
        }
        
        private void OnePostaDurumSorgulaOperationCompleted(object arg) {
            if ((this.ePostaDurumSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ePostaDurumSorgulaCompleted(this, new ePostaDurumSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult raporBolumBilgisiAl([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string bolumRaporNo) {
            object[] results = this.Invoke("raporBolumBilgisiAl", new object[] {
                        bolumRaporNo});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void raporBolumBilgisiAlAsync(string bolumRaporNo) {
            this.raporBolumBilgisiAlAsync(bolumRaporNo, null);
        }
        
        public void raporBolumBilgisiAlAsync(string bolumRaporNo, object userState) {
            if ((this.raporBolumBilgisiAlOperationCompleted == null)) {
                this.raporBolumBilgisiAlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnraporBolumBilgisiAlOperationCompleted);
            }
            this.InvokeAsync("raporBolumBilgisiAl", new object[] {
                        bolumRaporNo}, this.raporBolumBilgisiAlOperationCompleted, userState);
        }
        
        private void OnraporBolumBilgisiAlOperationCompleted(object arg) {
            if ((this.raporBolumBilgisiAlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.raporBolumBilgisiAlCompleted(this, new raporBolumBilgisiAlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult raporBolumSil([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string bolumRaporNo) {
            object[] results = this.Invoke("raporBolumSil", new object[] {
                        bolumRaporNo});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void raporBolumSilAsync(string bolumRaporNo) {
            this.raporBolumSilAsync(bolumRaporNo, null);
        }
        
        public void raporBolumSilAsync(string bolumRaporNo, object userState) {
            if ((this.raporBolumSilOperationCompleted == null)) {
                this.raporBolumSilOperationCompleted = new System.Threading.SendOrPostCallback(this.OnraporBolumSilOperationCompleted);
            }
            this.InvokeAsync("raporBolumSil", new object[] {
                        bolumRaporNo}, this.raporBolumSilOperationCompleted, userState);
        }
        
        private void OnraporBolumSilOperationCompleted(object arg) {
            if ((this.raporBolumSilCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.raporBolumSilCompleted(this, new raporBolumSilCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult mustahsilMakbuzIptalEt([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input) {
            object[] results = this.Invoke("mustahsilMakbuzIptalEt", new object[] {
                        input});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void mustahsilMakbuzIptalEtAsync(string input) {
            this.mustahsilMakbuzIptalEtAsync(input, null);
        }
        
        public void mustahsilMakbuzIptalEtAsync(string input, object userState) {
            if ((this.mustahsilMakbuzIptalEtOperationCompleted == null)) {
                this.mustahsilMakbuzIptalEtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmustahsilMakbuzIptalEtOperationCompleted);
            }
            this.InvokeAsync("mustahsilMakbuzIptalEt", new object[] {
                        input}, this.mustahsilMakbuzIptalEtOperationCompleted, userState);
        }
        
        private void OnmustahsilMakbuzIptalEtOperationCompleted(object arg) {
            if ((this.mustahsilMakbuzIptalEtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mustahsilMakbuzIptalEtCompleted(this, new mustahsilMakbuzIptalEtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public belge mustahsilMakbuzOlustur([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] belge belge, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out earsivServiceResult @return) {
            object[] results = this.Invoke("mustahsilMakbuzOlustur", new object[] {
                        input,
                        belge});
            @return = ((earsivServiceResult)(results[1]));
            return ((belge)(results[0]));
        }
        
        public void mustahsilMakbuzOlusturAsync(string input, belge belge) {
            this.mustahsilMakbuzOlusturAsync(input, belge, null);
        }
        
        public void mustahsilMakbuzOlusturAsync(string input, belge belge, object userState) {
            if ((this.mustahsilMakbuzOlusturOperationCompleted == null)) {
                this.mustahsilMakbuzOlusturOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmustahsilMakbuzOlusturOperationCompleted);
            }
            this.InvokeAsync("mustahsilMakbuzOlustur", new object[] {
                        input,
                        belge}, this.mustahsilMakbuzOlusturOperationCompleted, userState);
        }
        
        private void OnmustahsilMakbuzOlusturOperationCompleted(object arg) {
            if ((this.mustahsilMakbuzOlusturCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mustahsilMakbuzOlusturCompleted(this, new mustahsilMakbuzOlusturCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public belge mustahsilMakbuzSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out earsivServiceResult @return) {
            object[] results = this.Invoke("mustahsilMakbuzSorgula", new object[] {
                        input});
            @return = ((earsivServiceResult)(results[1]));
            return ((belge)(results[0]));
        }
        
        public void mustahsilMakbuzSorgulaAsync(string input) {
            this.mustahsilMakbuzSorgulaAsync(input, null);
        }
        
        public void mustahsilMakbuzSorgulaAsync(string input, object userState) {
            if ((this.mustahsilMakbuzSorgulaOperationCompleted == null)) {
                this.mustahsilMakbuzSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmustahsilMakbuzSorgulaOperationCompleted);
            }
            this.InvokeAsync("mustahsilMakbuzSorgula", new object[] {
                        input}, this.mustahsilMakbuzSorgulaOperationCompleted, userState);
        }
        
        private void OnmustahsilMakbuzSorgulaOperationCompleted(object arg) {
            if ((this.mustahsilMakbuzSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mustahsilMakbuzSorgulaCompleted(this, new mustahsilMakbuzSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult mustahsilMakbuzIptaliKaldir([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input) {
            object[] results = this.Invoke("mustahsilMakbuzIptaliKaldir", new object[] {
                        input});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void mustahsilMakbuzIptaliKaldirAsync(string input) {
            this.mustahsilMakbuzIptaliKaldirAsync(input, null);
        }
        
        public void mustahsilMakbuzIptaliKaldirAsync(string input, object userState) {
            if ((this.mustahsilMakbuzIptaliKaldirOperationCompleted == null)) {
                this.mustahsilMakbuzIptaliKaldirOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmustahsilMakbuzIptaliKaldirOperationCompleted);
            }
            this.InvokeAsync("mustahsilMakbuzIptaliKaldir", new object[] {
                        input}, this.mustahsilMakbuzIptaliKaldirOperationCompleted, userState);
        }
        
        private void OnmustahsilMakbuzIptaliKaldirOperationCompleted(object arg) {
            if ((this.mustahsilMakbuzIptaliKaldirCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mustahsilMakbuzIptaliKaldirCompleted(this, new mustahsilMakbuzIptaliKaldirCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult mustahsilMakbuzListeSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out belgeDTO[] output) {
            object[] results = this.Invoke("mustahsilMakbuzListeSorgula", new object[] {
                        input});
            output = ((belgeDTO[])(results[1]));
            return ((earsivServiceResult)(results[0]));
        }
        
        public void mustahsilMakbuzListeSorgulaAsync(string input) {
            this.mustahsilMakbuzListeSorgulaAsync(input, null);
        }
        
        public void mustahsilMakbuzListeSorgulaAsync(string input, object userState) {
            if ((this.mustahsilMakbuzListeSorgulaOperationCompleted == null)) {
                this.mustahsilMakbuzListeSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmustahsilMakbuzListeSorgulaOperationCompleted);
            }
            this.InvokeAsync("mustahsilMakbuzListeSorgula", new object[] {
                        input}, this.mustahsilMakbuzListeSorgulaOperationCompleted, userState);
        }
        
        private void OnmustahsilMakbuzListeSorgulaOperationCompleted(object arg) {
            if ((this.mustahsilMakbuzListeSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mustahsilMakbuzListeSorgulaCompleted(this, new mustahsilMakbuzListeSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult mustahsilMakbuzListeSorgulaPortal([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out belgeDTO[] output) {
            object[] results = this.Invoke("mustahsilMakbuzListeSorgulaPortal", new object[] {
                        input});
            output = ((belgeDTO[])(results[1]));
            return ((earsivServiceResult)(results[0]));
        }
        
        public void mustahsilMakbuzListeSorgulaPortalAsync(string input) {
            this.mustahsilMakbuzListeSorgulaPortalAsync(input, null);
        }
        
        public void mustahsilMakbuzListeSorgulaPortalAsync(string input, object userState) {
            if ((this.mustahsilMakbuzListeSorgulaPortalOperationCompleted == null)) {
                this.mustahsilMakbuzListeSorgulaPortalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmustahsilMakbuzListeSorgulaPortalOperationCompleted);
            }
            this.InvokeAsync("mustahsilMakbuzListeSorgulaPortal", new object[] {
                        input}, this.mustahsilMakbuzListeSorgulaPortalOperationCompleted, userState);
        }
        
        private void OnmustahsilMakbuzListeSorgulaPortalOperationCompleted(object arg) {
            if ((this.mustahsilMakbuzListeSorgulaPortalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mustahsilMakbuzListeSorgulaPortalCompleted(this, new mustahsilMakbuzListeSorgulaPortalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public belge mustahsilMakbuzOnizleme([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] belge belge, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out earsivServiceResult @return) {
            object[] results = this.Invoke("mustahsilMakbuzOnizleme", new object[] {
                        input,
                        belge});
            @return = ((earsivServiceResult)(results[1]));
            return ((belge)(results[0]));
        }
        
        public void mustahsilMakbuzOnizlemeAsync(string input, belge belge) {
            this.mustahsilMakbuzOnizlemeAsync(input, belge, null);
        }
        
        public void mustahsilMakbuzOnizlemeAsync(string input, belge belge, object userState) {
            if ((this.mustahsilMakbuzOnizlemeOperationCompleted == null)) {
                this.mustahsilMakbuzOnizlemeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmustahsilMakbuzOnizlemeOperationCompleted);
            }
            this.InvokeAsync("mustahsilMakbuzOnizleme", new object[] {
                        input,
                        belge}, this.mustahsilMakbuzOnizlemeOperationCompleted, userState);
        }
        
        private void OnmustahsilMakbuzOnizlemeOperationCompleted(object arg) {
            if ((this.mustahsilMakbuzOnizlemeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mustahsilMakbuzOnizlemeCompleted(this, new mustahsilMakbuzOnizlemeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult rapordaBelgeSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input) {
            object[] results = this.Invoke("rapordaBelgeSorgula", new object[] {
                        input});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void rapordaBelgeSorgulaAsync(string input) {
            this.rapordaBelgeSorgulaAsync(input, null);
        }
        
        public void rapordaBelgeSorgulaAsync(string input, object userState) {
            if ((this.rapordaBelgeSorgulaOperationCompleted == null)) {
                this.rapordaBelgeSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrapordaBelgeSorgulaOperationCompleted);
            }
            this.InvokeAsync("rapordaBelgeSorgula", new object[] {
                        input}, this.rapordaBelgeSorgulaOperationCompleted, userState);
        }
        
        private void OnrapordaBelgeSorgulaOperationCompleted(object arg) {
            if ((this.rapordaBelgeSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.rapordaBelgeSorgulaCompleted(this, new rapordaBelgeSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult mustahsilMakbuzTaslakOlustur([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] belge belge) {
            object[] results = this.Invoke("mustahsilMakbuzTaslakOlustur", new object[] {
                        input,
                        belge});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void mustahsilMakbuzTaslakOlusturAsync(string input, belge belge) {
            this.mustahsilMakbuzTaslakOlusturAsync(input, belge, null);
        }
        
        public void mustahsilMakbuzTaslakOlusturAsync(string input, belge belge, object userState) {
            if ((this.mustahsilMakbuzTaslakOlusturOperationCompleted == null)) {
                this.mustahsilMakbuzTaslakOlusturOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmustahsilMakbuzTaslakOlusturOperationCompleted);
            }
            this.InvokeAsync("mustahsilMakbuzTaslakOlustur", new object[] {
                        input,
                        belge}, this.mustahsilMakbuzTaslakOlusturOperationCompleted, userState);
        }
        
        private void OnmustahsilMakbuzTaslakOlusturOperationCompleted(object arg) {
            if ((this.mustahsilMakbuzTaslakOlusturCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mustahsilMakbuzTaslakOlusturCompleted(this, new mustahsilMakbuzTaslakOlusturCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult belgeZipiAl([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)] out byte[] output) {
            object[] results = this.Invoke("belgeZipiAl", new object[] {
                        input});
            output = ((byte[])(results[1]));
            return ((earsivServiceResult)(results[0]));
        }
        
        public void belgeZipiAlAsync(string input) {
            this.belgeZipiAlAsync(input, null);
        }
        
        public void belgeZipiAlAsync(string input, object userState) {
            if ((this.belgeZipiAlOperationCompleted == null)) {
                this.belgeZipiAlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbelgeZipiAlOperationCompleted);
            }
            this.InvokeAsync("belgeZipiAl", new object[] {
                        input}, this.belgeZipiAlOperationCompleted, userState);
        }
        
        private void OnbelgeZipiAlOperationCompleted(object arg) {
            if ((this.belgeZipiAlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.belgeZipiAlCompleted(this, new belgeZipiAlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public belge mustahsilMakbuzTaslaktanOlustur([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out earsivServiceResult @return) {
            object[] results = this.Invoke("mustahsilMakbuzTaslaktanOlustur", new object[] {
                        input});
            @return = ((earsivServiceResult)(results[1]));
            return ((belge)(results[0]));
        }
        
        public void mustahsilMakbuzTaslaktanOlusturAsync(string input) {
            this.mustahsilMakbuzTaslaktanOlusturAsync(input, null);
        }
        
        public void mustahsilMakbuzTaslaktanOlusturAsync(string input, object userState) {
            if ((this.mustahsilMakbuzTaslaktanOlusturOperationCompleted == null)) {
                this.mustahsilMakbuzTaslaktanOlusturOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmustahsilMakbuzTaslaktanOlusturOperationCompleted);
            }
            this.InvokeAsync("mustahsilMakbuzTaslaktanOlustur", new object[] {
                        input}, this.mustahsilMakbuzTaslaktanOlusturOperationCompleted, userState);
        }
        
        private void OnmustahsilMakbuzTaslaktanOlusturOperationCompleted(object arg) {
            if ((this.mustahsilMakbuzTaslaktanOlusturCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mustahsilMakbuzTaslaktanOlusturCompleted(this, new mustahsilMakbuzTaslaktanOlusturCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult mustahsilMakbuzTaslakOnizleme([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out belge output) {
            object[] results = this.Invoke("mustahsilMakbuzTaslakOnizleme", new object[] {
                        input});
            output = ((belge)(results[1]));
            return ((earsivServiceResult)(results[0]));
        }
        
        public void mustahsilMakbuzTaslakOnizlemeAsync(string input) {
            this.mustahsilMakbuzTaslakOnizlemeAsync(input, null);
        }
        
        public void mustahsilMakbuzTaslakOnizlemeAsync(string input, object userState) {
            if ((this.mustahsilMakbuzTaslakOnizlemeOperationCompleted == null)) {
                this.mustahsilMakbuzTaslakOnizlemeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmustahsilMakbuzTaslakOnizlemeOperationCompleted);
            }
            this.InvokeAsync("mustahsilMakbuzTaslakOnizleme", new object[] {
                        input}, this.mustahsilMakbuzTaslakOnizlemeOperationCompleted, userState);
        }
        
        private void OnmustahsilMakbuzTaslakOnizlemeOperationCompleted(object arg) {
            if ((this.mustahsilMakbuzTaslakOnizlemeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mustahsilMakbuzTaslakOnizlemeCompleted(this, new mustahsilMakbuzTaslakOnizlemeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult mustahsilMakbuzTaslakSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out belgeDTO[] output) {
            object[] results = this.Invoke("mustahsilMakbuzTaslakSorgula", new object[] {
                        input});
            output = ((belgeDTO[])(results[1]));
            return ((earsivServiceResult)(results[0]));
        }
        
        public void mustahsilMakbuzTaslakSorgulaAsync(string input) {
            this.mustahsilMakbuzTaslakSorgulaAsync(input, null);
        }
        
        public void mustahsilMakbuzTaslakSorgulaAsync(string input, object userState) {
            if ((this.mustahsilMakbuzTaslakSorgulaOperationCompleted == null)) {
                this.mustahsilMakbuzTaslakSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmustahsilMakbuzTaslakSorgulaOperationCompleted);
            }
            this.InvokeAsync("mustahsilMakbuzTaslakSorgula", new object[] {
                        input}, this.mustahsilMakbuzTaslakSorgulaOperationCompleted, userState);
        }
        
        private void OnmustahsilMakbuzTaslakSorgulaOperationCompleted(object arg) {
            if ((this.mustahsilMakbuzTaslakSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mustahsilMakbuzTaslakSorgulaCompleted(this, new mustahsilMakbuzTaslakSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult mustahsilMakbuzTaslakSil([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input) {
            object[] results = this.Invoke("mustahsilMakbuzTaslakSil", new object[] {
                        input});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void mustahsilMakbuzTaslakSilAsync(string input) {
            this.mustahsilMakbuzTaslakSilAsync(input, null);
        }
        
        public void mustahsilMakbuzTaslakSilAsync(string input, object userState) {
            if ((this.mustahsilMakbuzTaslakSilOperationCompleted == null)) {
                this.mustahsilMakbuzTaslakSilOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmustahsilMakbuzTaslakSilOperationCompleted);
            }
            this.InvokeAsync("mustahsilMakbuzTaslakSil", new object[] {
                        input}, this.mustahsilMakbuzTaslakSilOperationCompleted, userState);
        }
        
        private void OnmustahsilMakbuzTaslakSilOperationCompleted(object arg) {
            if ((this.mustahsilMakbuzTaslakSilCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mustahsilMakbuzTaslakSilCompleted(this, new mustahsilMakbuzTaslakSilCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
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
