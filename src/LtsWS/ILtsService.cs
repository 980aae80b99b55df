namespace selveLin.LtsWS
{
    // The licence service contract that LtsServiceClient (LtsService.Client.cs) implements, with
    // its message and data types. Operations use the contract namespace http://tempuri.org/ and
    // the SOAPAction http://tempuri.org/ILtsService/<operation>.
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LtsWS.ILtsService")]
    public interface ILtsService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/Login", ReplyAction="http://tempuri.org/ILtsService/LoginResponse")]
        LoginResponse Login(LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/Login", ReplyAction="http://tempuri.org/ILtsService/LoginResponse")]
        System.Threading.Tasks.Task<LoginResponse> LoginAsync(LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/Logout", ReplyAction="http://tempuri.org/ILtsService/LogoutResponse")]
        void Logout(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/Logout", ReplyAction="http://tempuri.org/ILtsService/LogoutResponse")]
        System.Threading.Tasks.Task LogoutAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/GetAccountInfo", ReplyAction="http://tempuri.org/ILtsService/GetAccountInfoResponse")]
        ServerAccountInfo GetAccountInfo(ClientAccountInfo clientAccountInfo, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/GetAccountInfo", ReplyAction="http://tempuri.org/ILtsService/GetAccountInfoResponse")]
        System.Threading.Tasks.Task<ServerAccountInfo> GetAccountInfoAsync(ClientAccountInfo clientAccountInfo, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/GetInstallationInfo", ReplyAction="http://tempuri.org/ILtsService/GetInstallationInfoResponse")]
        ServerInstallationInfo GetInstallationInfo(ClientInstallationInfo clientInstallationInfo, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/GetInstallationInfo", ReplyAction="http://tempuri.org/ILtsService/GetInstallationInfoResponse")]
        System.Threading.Tasks.Task<ServerInstallationInfo> GetInstallationInfoAsync(ClientInstallationInfo clientInstallationInfo, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/SetInstallationInfo", ReplyAction="http://tempuri.org/ILtsService/SetInstallationInfoResponse")]
        bool SetInstallationInfo(ClientInstallationInfo clientInstallationInfo, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/SetInstallationInfo", ReplyAction="http://tempuri.org/ILtsService/SetInstallationInfoResponse")]
        System.Threading.Tasks.Task<bool> SetInstallationInfoAsync(ClientInstallationInfo clientInstallationInfo, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/GetSettingInfo", ReplyAction="http://tempuri.org/ILtsService/GetSettingInfoResponse")]
        ServerSettingInfo GetSettingInfo(ClientSettingInfo clientSettingInfo, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/GetSettingInfo", ReplyAction="http://tempuri.org/ILtsService/GetSettingInfoResponse")]
        System.Threading.Tasks.Task<ServerSettingInfo> GetSettingInfoAsync(ClientSettingInfo clientSettingInfo, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/SetSettingInfo", ReplyAction="http://tempuri.org/ILtsService/SetSettingInfoResponse")]
        bool SetSettingInfo(ClientSettingInfo clientSettingInfo, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/SetSettingInfo", ReplyAction="http://tempuri.org/ILtsService/SetSettingInfoResponse")]
        System.Threading.Tasks.Task<bool> SetSettingInfoAsync(ClientSettingInfo clientSettingInfo, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/GetApplicationFileContent", ReplyAction="http://tempuri.org/ILtsService/GetApplicationFileContentResponse")]
        GetApplicationFileContentResponse GetApplicationFileContent(GetApplicationFileContentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/GetApplicationFileContent", ReplyAction="http://tempuri.org/ILtsService/GetApplicationFileContentResponse")]
        System.Threading.Tasks.Task<GetApplicationFileContentResponse> GetApplicationFileContentAsync(GetApplicationFileContentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/GetApplicationFileContentZip", ReplyAction="http://tempuri.org/ILtsService/GetApplicationFileContentZipResponse")]
        GetApplicationFileContentZipResponse GetApplicationFileContentZip(GetApplicationFileContentZipRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/GetApplicationFileContentZip", ReplyAction="http://tempuri.org/ILtsService/GetApplicationFileContentZipResponse")]
        System.Threading.Tasks.Task<GetApplicationFileContentZipResponse> GetApplicationFileContentZipAsync(GetApplicationFileContentZipRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/LtsFirmaUrunGuncellenmeTarihiniGetir", ReplyAction="http://tempuri.org/ILtsService/LtsFirmaUrunGuncellenmeTarihiniGetirResponse")]
        System.DateTime LtsFirmaUrunGuncellenmeTarihiniGetir(string firmaUrunGuid, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/LtsFirmaUrunGuncellenmeTarihiniGetir", ReplyAction="http://tempuri.org/ILtsService/LtsFirmaUrunGuncellenmeTarihiniGetirResponse")]
        System.Threading.Tasks.Task<System.DateTime> LtsFirmaUrunGuncellenmeTarihiniGetirAsync(string firmaUrunGuid, string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/LtsVeritabaniTarihiniGetir", ReplyAction="http://tempuri.org/ILtsService/LtsVeritabaniTarihiniGetirResponse")]
        System.DateTime LtsVeritabaniTarihiniGetir(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILtsService/LtsVeritabaniTarihiniGetir", ReplyAction="http://tempuri.org/ILtsService/LtsVeritabaniTarihiniGetirResponse")]
        System.Threading.Tasks.Task<System.DateTime> LtsVeritabaniTarihiniGetirAsync(string sessionId);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Login", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class LoginRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string password;
        
        public LoginRequest()
        {
        }
        
        public LoginRequest(string userName, string password)
        {
            this.userName = userName;
            this.password = password;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoginResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class LoginResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool LoginResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string sessionId;
        
        public LoginResponse()
        {
        }
        
        public LoginResponse(bool LoginResult, string sessionId)
        {
            this.LoginResult = LoginResult;
            this.sessionId = sessionId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetApplicationFileContent", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetApplicationFileContentRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string ltsGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int startPoint;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int chunkSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string sessionId;
        
        public GetApplicationFileContentRequest()
        {
        }
        
        public GetApplicationFileContentRequest(string ltsGuid, int startPoint, int chunkSize, string sessionId)
        {
            this.ltsGuid = ltsGuid;
            this.startPoint = startPoint;
            this.chunkSize = chunkSize;
            this.sessionId = sessionId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetApplicationFileContentResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetApplicationFileContentResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] GetApplicationFileContentResult;
        
        public GetApplicationFileContentResponse()
        {
        }
        
        public GetApplicationFileContentResponse(byte[] GetApplicationFileContentResult)
        {
            this.GetApplicationFileContentResult = GetApplicationFileContentResult;
        }
    }
    
    /// <summary>
    /// The company whose account the licence service is asked about, by its GUID.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientAccountInfo", Namespace="http://schemas.datacontract.org/2004/07/Lts")]
    public partial class ClientAccountInfo : object
    {
        
        private string FirmaGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirmaGuid
        {
            get
            {
                return this.FirmaGuidField;
            }
            set
            {
                this.FirmaGuidField = value;
            }
        }
    }
    
    /// <summary>
    /// The licence service's answer about a company account: its licence key.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerAccountInfo", Namespace="http://schemas.datacontract.org/2004/07/Lts")]
    public partial class ServerAccountInfo : object
    {
        
        private string LisansAnahtariField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LisansAnahtari
        {
            get
            {
                return this.LisansAnahtariField;
            }
            set
            {
                this.LisansAnahtariField = value;
            }
        }
    }
    
    /// <summary>
    /// Installation data sent to the licence service.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientInstallationInfo", Namespace="http://schemas.datacontract.org/2004/07/Lts")]
    public partial class ClientInstallationInfo : object
    {
        private string ProgramGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProgramGuid
        {
            get
            {
                return this.ProgramGuidField;
            }
            set
            {
                this.ProgramGuidField = value;
            }
        }
        
        private string MacAdresiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MacAdresi
        {
            get
            {
                return this.MacAdresiField;
            }
            set
            {
                this.MacAdresiField = value;
            }
        }
        
        private string UnvanField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Unvan
        {
            get
            {
                return this.UnvanField;
            }
            set
            {
                this.UnvanField = value;
            }
        }
        
        private string VergiDairesiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VergiDairesi
        {
            get
            {
                return this.VergiDairesiField;
            }
            set
            {
                this.VergiDairesiField = value;
            }
        }
        
        private string VknTcknField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VknTckn
        {
            get
            {
                return this.VknTcknField;
            }
            set
            {
                this.VknTcknField = value;
            }
        }
        
        private string EPostaField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EPosta
        {
            get
            {
                return this.EPostaField;
            }
            set
            {
                this.EPostaField = value;
            }
        }
        
        private string WebSitesiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebSitesi
        {
            get
            {
                return this.WebSitesiField;
            }
            set
            {
                this.WebSitesiField = value;
            }
        }
        
        private string MersisNumarasiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MersisNumarasi
        {
            get
            {
                return this.MersisNumarasiField;
            }
            set
            {
                this.MersisNumarasiField = value;
            }
        }
        
        private string TicaretSicilNumarasiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TicaretSicilNumarasi
        {
            get
            {
                return this.TicaretSicilNumarasiField;
            }
            set
            {
                this.TicaretSicilNumarasiField = value;
            }
        }
        
        private string BayiNumarasiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BayiNumarasi
        {
            get
            {
                return this.BayiNumarasiField;
            }
            set
            {
                this.BayiNumarasiField = value;
            }
        }
        
        private string SubeNumarasiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubeNumarasi
        {
            get
            {
                return this.SubeNumarasiField;
            }
            set
            {
                this.SubeNumarasiField = value;
            }
        }
        
        private string KasaKoduField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KasaKodu
        {
            get
            {
                return this.KasaKoduField;
            }
            set
            {
                this.KasaKoduField = value;
            }
        }
        
        private string LisansAnahtariField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LisansAnahtari
        {
            get
            {
                return this.LisansAnahtariField;
            }
            set
            {
                this.LisansAnahtariField = value;
            }
        }
        
        private string FirmaGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirmaGuid
        {
            get
            {
                return this.FirmaGuidField;
            }
            set
            {
                this.FirmaGuidField = value;
            }
        }
        
        private int IsletimSistemiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IsletimSistemi
        {
            get
            {
                return this.IsletimSistemiField;
            }
            set
            {
                this.IsletimSistemiField = value;
            }
        }
        
        private int LtsOrtamiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LtsOrtami
        {
            get
            {
                return this.LtsOrtamiField;
            }
            set
            {
                this.LtsOrtamiField = value;
            }
        }
        
        private bool YeniKurulumField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool YeniKurulum
        {
            get
            {
                return this.YeniKurulumField;
            }
            set
            {
                this.YeniKurulumField = value;
            }
        }
        
        private string AciklamaField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Aciklama
        {
            get
            {
                return this.AciklamaField;
            }
            set
            {
                this.AciklamaField = value;
            }
        }
    }
    
    /// <summary>
    /// Installation data returned by the licence service. The program's own code reads none of its
    /// members yet.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerInstallationInfo", Namespace="http://schemas.datacontract.org/2004/07/Lts")]
    public partial class ServerInstallationInfo : object
    {
    }
    
    /// <summary>
    /// Settings sent to the licence service. The program's own code sets none of its members yet.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientSettingInfo", Namespace="http://schemas.datacontract.org/2004/07/Lts")]
    public partial class ClientSettingInfo : object
    {
    }
    
    /// <summary>
    /// Settings returned by the licence service. The program's own code reads none of its members
    /// yet.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerSettingInfo", Namespace="http://schemas.datacontract.org/2004/07/Lts")]
    public partial class ServerSettingInfo : object
    {
    }
}
