namespace selveLin.eSMMService
{
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SerbestMeslekWebServicePortBinding", Namespace="http://service.csap.cs.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(rapordaBelgeSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzTaslakSilResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzTaslakSil))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzTaslakOlusturResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzTaslakOlustur))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgeOutputWrapper))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumAl))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumSilResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumSil))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(doubleStringOutputWrapper))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ePostaDurumSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzListeSorgulaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzListeSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumListesiDetayliSorgulaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumListesiDetayliSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smsDurumSorgulaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smsDurumSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumleriOlusturResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumleriOlustur))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(rapordaBelgeSorgulaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smmMakbuzTaslakSorgulaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smmMakbuzTaslakSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzIptalEtResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzIptalEt))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ePostaGonderResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ePostaGonder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgeZipiAlResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgeZipiAl))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumBilgisiAlResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumBilgisiAl))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporGonderResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporGonder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faturaDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzListeSorgulaPortalResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzListeSorgulaPortal))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzTaslakOnizlemeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzTaslakOnizleme))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzOlustur))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzIptaliKaldirResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzIptaliKaldir))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumRaporNoGuncelleImzalaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumRaporNoGuncelleImzala))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(stringOutputWrapper))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporBolumListesiSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smMakbuzOnizleme))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporDurumSorgulaResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(raporDurumSorgula))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smsGonderResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(smsGonder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgeSmmOutPutWrapper))]
    public class SerbestMeslekWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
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
        
        private System.Threading.SendOrPostCallback rapordaBelgeSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback smMakbuzSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback belgeZipiAlOperationCompleted;
        
        private System.Threading.SendOrPostCallback smMakbuzOlusturOperationCompleted;
        
        private System.Threading.SendOrPostCallback smMakbuzIptaliKaldirOperationCompleted;
        
        private System.Threading.SendOrPostCallback smMakbuzListeSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback smMakbuzListeSorgulaPortalOperationCompleted;
        
        private System.Threading.SendOrPostCallback smMakbuzTaslakOlusturOperationCompleted;
        
        private System.Threading.SendOrPostCallback smMakbuzTaslakOnizlemeOperationCompleted;
        
        private System.Threading.SendOrPostCallback smMakbuzTaslakSilOperationCompleted;
        
        private System.Threading.SendOrPostCallback smmMakbuzTaslakSorgulaOperationCompleted;
        
        private System.Threading.SendOrPostCallback smMakbuzOnizlemeOperationCompleted;
        
        private System.Threading.SendOrPostCallback smMakbuzIptalEtOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public SerbestMeslekWebService() {
            this.Url = global::selveLin.Properties.Settings.Default.selveLin_eSMMService_SerbestMeslekWebService;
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
        
        public event rapordaBelgeSorgulaCompletedEventHandler rapordaBelgeSorgulaCompleted;
        
        public event smMakbuzSorgulaCompletedEventHandler smMakbuzSorgulaCompleted;
        
        public event belgeZipiAlCompletedEventHandler belgeZipiAlCompleted;
        
        public event smMakbuzOlusturCompletedEventHandler smMakbuzOlusturCompleted;
        
        public event smMakbuzIptaliKaldirCompletedEventHandler smMakbuzIptaliKaldirCompleted;
        
        public event smMakbuzListeSorgulaCompletedEventHandler smMakbuzListeSorgulaCompleted;
        
        public event smMakbuzListeSorgulaPortalCompletedEventHandler smMakbuzListeSorgulaPortalCompleted;
        
        public event smMakbuzTaslakOlusturCompletedEventHandler smMakbuzTaslakOlusturCompleted;
        
        public event smMakbuzTaslakOnizlemeCompletedEventHandler smMakbuzTaslakOnizlemeCompleted;
        
        public event smMakbuzTaslakSilCompletedEventHandler smMakbuzTaslakSilCompleted;
        
        public event smmMakbuzTaslakSorgulaCompletedEventHandler smmMakbuzTaslakSorgulaCompleted;
        
        public event smMakbuzOnizlemeCompletedEventHandler smMakbuzOnizlemeCompleted;
        
        public event smMakbuzIptalEtCompletedEventHandler smMakbuzIptalEtCompleted;
        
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
        
        [return: System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public belgeSmm smMakbuzSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out earsivServiceResult @return) {
            object[] results = this.Invoke("smMakbuzSorgula", new object[] {
                        input});
            @return = ((earsivServiceResult)(results[1]));
            return ((belgeSmm)(results[0]));
        }
        
        public void smMakbuzSorgulaAsync(string input) {
            this.smMakbuzSorgulaAsync(input, null);
        }
        
        public void smMakbuzSorgulaAsync(string input, object userState) {
            if ((this.smMakbuzSorgulaOperationCompleted == null)) {
                this.smMakbuzSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmMakbuzSorgulaOperationCompleted);
            }
            this.InvokeAsync("smMakbuzSorgula", new object[] {
                        input}, this.smMakbuzSorgulaOperationCompleted, userState);
        }
        
        private void OnsmMakbuzSorgulaOperationCompleted(object arg) {
            if ((this.smMakbuzSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smMakbuzSorgulaCompleted(this, new smMakbuzSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult belgeZipiAl([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out byte[] output) {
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
        public belgeSmm smMakbuzOlustur([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] belgeSmm belge, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out earsivServiceResult @return) {
            object[] results = this.Invoke("smMakbuzOlustur", new object[] {
                        input,
                        belge});
            @return = ((earsivServiceResult)(results[1]));
            return ((belgeSmm)(results[0]));
        }
        
        public void smMakbuzOlusturAsync(string input, belgeSmm belge) {
            this.smMakbuzOlusturAsync(input, belge, null);
        }
        
        public void smMakbuzOlusturAsync(string input, belgeSmm belge, object userState) {
            if ((this.smMakbuzOlusturOperationCompleted == null)) {
                this.smMakbuzOlusturOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmMakbuzOlusturOperationCompleted);
            }
            this.InvokeAsync("smMakbuzOlustur", new object[] {
                        input,
                        belge}, this.smMakbuzOlusturOperationCompleted, userState);
        }
        
        private void OnsmMakbuzOlusturOperationCompleted(object arg) {
            if ((this.smMakbuzOlusturCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smMakbuzOlusturCompleted(this, new smMakbuzOlusturCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult smMakbuzIptaliKaldir([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input) {
            object[] results = this.Invoke("smMakbuzIptaliKaldir", new object[] {
                        input});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void smMakbuzIptaliKaldirAsync(string input) {
            this.smMakbuzIptaliKaldirAsync(input, null);
        }
        
        public void smMakbuzIptaliKaldirAsync(string input, object userState) {
            if ((this.smMakbuzIptaliKaldirOperationCompleted == null)) {
                this.smMakbuzIptaliKaldirOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmMakbuzIptaliKaldirOperationCompleted);
            }
            this.InvokeAsync("smMakbuzIptaliKaldir", new object[] {
                        input}, this.smMakbuzIptaliKaldirOperationCompleted, userState);
        }
        
        private void OnsmMakbuzIptaliKaldirOperationCompleted(object arg) {
            if ((this.smMakbuzIptaliKaldirCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smMakbuzIptaliKaldirCompleted(this, new smMakbuzIptaliKaldirCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult smMakbuzListeSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out belgeDTO[] output) {
            object[] results = this.Invoke("smMakbuzListeSorgula", new object[] {
                        input});
            output = ((belgeDTO[])(results[1]));
            return ((earsivServiceResult)(results[0]));
        }
        
        public void smMakbuzListeSorgulaAsync(string input) {
            this.smMakbuzListeSorgulaAsync(input, null);
        }
        
        public void smMakbuzListeSorgulaAsync(string input, object userState) {
            if ((this.smMakbuzListeSorgulaOperationCompleted == null)) {
                this.smMakbuzListeSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmMakbuzListeSorgulaOperationCompleted);
            }
            this.InvokeAsync("smMakbuzListeSorgula", new object[] {
                        input}, this.smMakbuzListeSorgulaOperationCompleted, userState);
        }
        
        private void OnsmMakbuzListeSorgulaOperationCompleted(object arg) {
            if ((this.smMakbuzListeSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smMakbuzListeSorgulaCompleted(this, new smMakbuzListeSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult smMakbuzListeSorgulaPortal([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out belgeDTO[] output) {
            object[] results = this.Invoke("smMakbuzListeSorgulaPortal", new object[] {
                        input});
            output = ((belgeDTO[])(results[1]));
            return ((earsivServiceResult)(results[0]));
        }
        
        public void smMakbuzListeSorgulaPortalAsync(string input) {
            this.smMakbuzListeSorgulaPortalAsync(input, null);
        }
        
        public void smMakbuzListeSorgulaPortalAsync(string input, object userState) {
            if ((this.smMakbuzListeSorgulaPortalOperationCompleted == null)) {
                this.smMakbuzListeSorgulaPortalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmMakbuzListeSorgulaPortalOperationCompleted);
            }
            this.InvokeAsync("smMakbuzListeSorgulaPortal", new object[] {
                        input}, this.smMakbuzListeSorgulaPortalOperationCompleted, userState);
        }
        
        private void OnsmMakbuzListeSorgulaPortalOperationCompleted(object arg) {
            if ((this.smMakbuzListeSorgulaPortalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smMakbuzListeSorgulaPortalCompleted(this, new smMakbuzListeSorgulaPortalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult smMakbuzTaslakOlustur([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] belgeSmm belge) {
            object[] results = this.Invoke("smMakbuzTaslakOlustur", new object[] {
                        input,
                        belge});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void smMakbuzTaslakOlusturAsync(string input, belgeSmm belge) {
            this.smMakbuzTaslakOlusturAsync(input, belge, null);
        }
        
        public void smMakbuzTaslakOlusturAsync(string input, belgeSmm belge, object userState) {
            if ((this.smMakbuzTaslakOlusturOperationCompleted == null)) {
                this.smMakbuzTaslakOlusturOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmMakbuzTaslakOlusturOperationCompleted);
            }
            this.InvokeAsync("smMakbuzTaslakOlustur", new object[] {
                        input,
                        belge}, this.smMakbuzTaslakOlusturOperationCompleted, userState);
        }
        
        private void OnsmMakbuzTaslakOlusturOperationCompleted(object arg) {
            if ((this.smMakbuzTaslakOlusturCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smMakbuzTaslakOlusturCompleted(this, new smMakbuzTaslakOlusturCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult smMakbuzTaslakOnizleme([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out belgeSmm output) {
            object[] results = this.Invoke("smMakbuzTaslakOnizleme", new object[] {
                        input});
            output = ((belgeSmm)(results[1]));
            return ((earsivServiceResult)(results[0]));
        }
        
        public void smMakbuzTaslakOnizlemeAsync(string input) {
            this.smMakbuzTaslakOnizlemeAsync(input, null);
        }
        
        public void smMakbuzTaslakOnizlemeAsync(string input, object userState) {
            if ((this.smMakbuzTaslakOnizlemeOperationCompleted == null)) {
                this.smMakbuzTaslakOnizlemeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmMakbuzTaslakOnizlemeOperationCompleted);
            }
            this.InvokeAsync("smMakbuzTaslakOnizleme", new object[] {
                        input}, this.smMakbuzTaslakOnizlemeOperationCompleted, userState);
        }
        
        private void OnsmMakbuzTaslakOnizlemeOperationCompleted(object arg) {
            if ((this.smMakbuzTaslakOnizlemeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smMakbuzTaslakOnizlemeCompleted(this, new smMakbuzTaslakOnizlemeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult smMakbuzTaslakSil([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input) {
            object[] results = this.Invoke("smMakbuzTaslakSil", new object[] {
                        input});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void smMakbuzTaslakSilAsync(string input) {
            this.smMakbuzTaslakSilAsync(input, null);
        }
        
        public void smMakbuzTaslakSilAsync(string input, object userState) {
            if ((this.smMakbuzTaslakSilOperationCompleted == null)) {
                this.smMakbuzTaslakSilOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmMakbuzTaslakSilOperationCompleted);
            }
            this.InvokeAsync("smMakbuzTaslakSil", new object[] {
                        input}, this.smMakbuzTaslakSilOperationCompleted, userState);
        }
        
        private void OnsmMakbuzTaslakSilOperationCompleted(object arg) {
            if ((this.smMakbuzTaslakSilCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smMakbuzTaslakSilCompleted(this, new smMakbuzTaslakSilCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult smmMakbuzTaslakSorgula([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out belgeDTO[] output) {
            object[] results = this.Invoke("smmMakbuzTaslakSorgula", new object[] {
                        input});
            output = ((belgeDTO[])(results[1]));
            return ((earsivServiceResult)(results[0]));
        }
        
        public void smmMakbuzTaslakSorgulaAsync(string input) {
            this.smmMakbuzTaslakSorgulaAsync(input, null);
        }
        
        public void smmMakbuzTaslakSorgulaAsync(string input, object userState) {
            if ((this.smmMakbuzTaslakSorgulaOperationCompleted == null)) {
                this.smmMakbuzTaslakSorgulaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmmMakbuzTaslakSorgulaOperationCompleted);
            }
            this.InvokeAsync("smmMakbuzTaslakSorgula", new object[] {
                        input}, this.smmMakbuzTaslakSorgulaOperationCompleted, userState);
        }
        
        private void OnsmmMakbuzTaslakSorgulaOperationCompleted(object arg) {
            if ((this.smmMakbuzTaslakSorgulaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smmMakbuzTaslakSorgulaCompleted(this, new smmMakbuzTaslakSorgulaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public belgeSmm smMakbuzOnizleme([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] belgeSmm belge, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out earsivServiceResult @return) {
            object[] results = this.Invoke("smMakbuzOnizleme", new object[] {
                        input,
                        belge});
            @return = ((earsivServiceResult)(results[1]));
            return ((belgeSmm)(results[0]));
        }
        
        public void smMakbuzOnizlemeAsync(string input, belgeSmm belge) {
            this.smMakbuzOnizlemeAsync(input, belge, null);
        }
        
        public void smMakbuzOnizlemeAsync(string input, belgeSmm belge, object userState) {
            if ((this.smMakbuzOnizlemeOperationCompleted == null)) {
                this.smMakbuzOnizlemeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmMakbuzOnizlemeOperationCompleted);
            }
            this.InvokeAsync("smMakbuzOnizleme", new object[] {
                        input,
                        belge}, this.smMakbuzOnizlemeOperationCompleted, userState);
        }
        
        private void OnsmMakbuzOnizlemeOperationCompleted(object arg) {
            if ((this.smMakbuzOnizlemeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smMakbuzOnizlemeCompleted(this, new smMakbuzOnizlemeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.earsiv.uut.cs.com.tr/", ResponseNamespace="http://service.earsiv.uut.cs.com.tr/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public earsivServiceResult smMakbuzIptalEt([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string input) {
            object[] results = this.Invoke("smMakbuzIptalEt", new object[] {
                        input});
            return ((earsivServiceResult)(results[0]));
        }
        
        public void smMakbuzIptalEtAsync(string input) {
            this.smMakbuzIptalEtAsync(input, null);
        }
        
        public void smMakbuzIptalEtAsync(string input, object userState) {
            if ((this.smMakbuzIptalEtOperationCompleted == null)) {
                this.smMakbuzIptalEtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsmMakbuzIptalEtOperationCompleted);
            }
            this.InvokeAsync("smMakbuzIptalEt", new object[] {
                        input}, this.smMakbuzIptalEtOperationCompleted, userState);
        }
        
        private void OnsmMakbuzIptalEtOperationCompleted(object arg) {
            if ((this.smMakbuzIptalEtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.smMakbuzIptalEtCompleted(this, new smMakbuzIptalEtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
