namespace selveLin.eMMService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.earsiv.uut.cs.com.tr/")]
    public partial class belge {
        
        private belgeFormatiEnum belgeFormatiField;
        
        private bool belgeFormatiFieldSpecified;
        
        private byte[] belgeIcerigiField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public belgeFormatiEnum belgeFormati {
            get {
                return this.belgeFormatiField;
            }
            set {
                this.belgeFormatiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool belgeFormatiSpecified {
            get {
                return this.belgeFormatiFieldSpecified;
            }
            set {
                this.belgeFormatiFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] belgeIcerigi {
            get {
                return this.belgeIcerigiField;
            }
            set {
                this.belgeIcerigiField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.earsiv.uut.cs.com.tr/")]
    public partial class mustahsilMakbuzTaslakSorgulaResponse {
        
        private earsivServiceResult returnField;
        
        private belgeDTO[] outputField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public earsivServiceResult @return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public belgeDTO[] output {
            get {
                return this.outputField;
            }
            set {
                this.outputField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.earsiv.uut.cs.com.tr/")]
    public partial class earsivServiceResult {
        
        private string resultCodeField;
        
        private earsivServiceResultEntry[] resultExtraField;
        
        private string resultTextField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string resultCode {
            get {
                return this.resultCodeField;
            }
            set {
                this.resultCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public earsivServiceResultEntry[] resultExtra {
            get {
                return this.resultExtraField;
            }
            set {
                this.resultExtraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string resultText {
            get {
                return this.resultTextField;
            }
            set {
                this.resultTextField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.earsiv.uut.cs.com.tr/")]
    public partial class earsivServiceResultEntry {
        
        private object keyField;
        
        private object valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.earsiv.uut.cs.com.tr/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgeDTO))]
    public partial class faturaDTO {
        
        private int arsivField;
        
        private string creationTimeField;
        
        private string currencyField;
        
        private string dokumanFormatiField;
        
        private int durumField;
        
        private bool durumFieldSpecified;
        
        private string duzenlenmeZamaniField;
        
        private int epostaGonderimDurumuField;
        
        private bool epostaGonderimDurumuFieldSpecified;
        
        private string erpKoduField;
        
        private int faturaSiraNoField;
        
        private bool faturaSiraNoFieldSpecified;
        
        private string faturaZamaniField;
        
        private string ilkKayitZmaniField;
        
        private int indirildiField;
        
        private bool indirildiFieldSpecified;
        
        private string invoiceIdField;
        
        private string invoiceTypeCodeField;
        
        private string iptalRaporTarihiField;
        
        private string iptalTarihiField;
        
        private string iptalTarihiExcelField;
        
        private string islemIdField;
        
        private string issueDateField;
        
        private bool kagitFaturaField;
        
        private bool kagitFaturaFieldSpecified;
        
        private string kasaField;
        
        private int kaynakField;
        
        private int kepDurumField;
        
        private bool kepDurumFieldSpecified;
        
        private int okunduField;
        
        private bool okunduFieldSpecified;
        
        private decimal payableAmountField;
        
        private bool payableAmountFieldSpecified;
        
        private string profileIdField;
        
        private string raporTarihiField;
        
        private string receiverContactField;
        
        private string receiverIdentifierField;
        
        private string receiverIdentifierTxtField;
        
        private string receiverNameField;
        
        private string senderContactField;
        
        private string senderNameField;
        
        private string sonGuncellemeZamaniField;
        
        private string subeField;
        
        private string tanimliSubeKodField;
        
        private string telNoField;
        
        private decimal toplamTutarField;
        
        private bool toplamTutarFieldSpecified;
        
        private string uuidField;
        
        private decimal vergilerToplamiField;
        
        private bool vergilerToplamiFieldSpecified;
        
        private int versiyonField;
        
        private bool versiyonFieldSpecified;
        
        private int yazdirildiField;
        
        private bool yazdirildiFieldSpecified;
        
        private string yerelFaturaNoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int arsiv {
            get {
                return this.arsivField;
            }
            set {
                this.arsivField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string creationTime {
            get {
                return this.creationTimeField;
            }
            set {
                this.creationTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dokumanFormati {
            get {
                return this.dokumanFormatiField;
            }
            set {
                this.dokumanFormatiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int durum {
            get {
                return this.durumField;
            }
            set {
                this.durumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool durumSpecified {
            get {
                return this.durumFieldSpecified;
            }
            set {
                this.durumFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string duzenlenmeZamani {
            get {
                return this.duzenlenmeZamaniField;
            }
            set {
                this.duzenlenmeZamaniField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int epostaGonderimDurumu {
            get {
                return this.epostaGonderimDurumuField;
            }
            set {
                this.epostaGonderimDurumuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool epostaGonderimDurumuSpecified {
            get {
                return this.epostaGonderimDurumuFieldSpecified;
            }
            set {
                this.epostaGonderimDurumuFieldSpecified = value;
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
        public int faturaSiraNo {
            get {
                return this.faturaSiraNoField;
            }
            set {
                this.faturaSiraNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool faturaSiraNoSpecified {
            get {
                return this.faturaSiraNoFieldSpecified;
            }
            set {
                this.faturaSiraNoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string faturaZamani {
            get {
                return this.faturaZamaniField;
            }
            set {
                this.faturaZamaniField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ilkKayitZmani {
            get {
                return this.ilkKayitZmaniField;
            }
            set {
                this.ilkKayitZmaniField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int indirildi {
            get {
                return this.indirildiField;
            }
            set {
                this.indirildiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indirildiSpecified {
            get {
                return this.indirildiFieldSpecified;
            }
            set {
                this.indirildiFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invoiceId {
            get {
                return this.invoiceIdField;
            }
            set {
                this.invoiceIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invoiceTypeCode {
            get {
                return this.invoiceTypeCodeField;
            }
            set {
                this.invoiceTypeCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iptalRaporTarihi {
            get {
                return this.iptalRaporTarihiField;
            }
            set {
                this.iptalRaporTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iptalTarihi {
            get {
                return this.iptalTarihiField;
            }
            set {
                this.iptalTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iptalTarihiExcel {
            get {
                return this.iptalTarihiExcelField;
            }
            set {
                this.iptalTarihiExcelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string islemId {
            get {
                return this.islemIdField;
            }
            set {
                this.islemIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string issueDate {
            get {
                return this.issueDateField;
            }
            set {
                this.issueDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool kagitFatura {
            get {
                return this.kagitFaturaField;
            }
            set {
                this.kagitFaturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kagitFaturaSpecified {
            get {
                return this.kagitFaturaFieldSpecified;
            }
            set {
                this.kagitFaturaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kasa {
            get {
                return this.kasaField;
            }
            set {
                this.kasaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int kaynak {
            get {
                return this.kaynakField;
            }
            set {
                this.kaynakField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int kepDurum {
            get {
                return this.kepDurumField;
            }
            set {
                this.kepDurumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kepDurumSpecified {
            get {
                return this.kepDurumFieldSpecified;
            }
            set {
                this.kepDurumFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int okundu {
            get {
                return this.okunduField;
            }
            set {
                this.okunduField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool okunduSpecified {
            get {
                return this.okunduFieldSpecified;
            }
            set {
                this.okunduFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal payableAmount {
            get {
                return this.payableAmountField;
            }
            set {
                this.payableAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool payableAmountSpecified {
            get {
                return this.payableAmountFieldSpecified;
            }
            set {
                this.payableAmountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string profileId {
            get {
                return this.profileIdField;
            }
            set {
                this.profileIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string raporTarihi {
            get {
                return this.raporTarihiField;
            }
            set {
                this.raporTarihiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string receiverContact {
            get {
                return this.receiverContactField;
            }
            set {
                this.receiverContactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string receiverIdentifier {
            get {
                return this.receiverIdentifierField;
            }
            set {
                this.receiverIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string receiverIdentifierTxt {
            get {
                return this.receiverIdentifierTxtField;
            }
            set {
                this.receiverIdentifierTxtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string receiverName {
            get {
                return this.receiverNameField;
            }
            set {
                this.receiverNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string senderContact {
            get {
                return this.senderContactField;
            }
            set {
                this.senderContactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string senderName {
            get {
                return this.senderNameField;
            }
            set {
                this.senderNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sonGuncellemeZamani {
            get {
                return this.sonGuncellemeZamaniField;
            }
            set {
                this.sonGuncellemeZamaniField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sube {
            get {
                return this.subeField;
            }
            set {
                this.subeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tanimliSubeKod {
            get {
                return this.tanimliSubeKodField;
            }
            set {
                this.tanimliSubeKodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string telNo {
            get {
                return this.telNoField;
            }
            set {
                this.telNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal toplamTutar {
            get {
                return this.toplamTutarField;
            }
            set {
                this.toplamTutarField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toplamTutarSpecified {
            get {
                return this.toplamTutarFieldSpecified;
            }
            set {
                this.toplamTutarFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal vergilerToplami {
            get {
                return this.vergilerToplamiField;
            }
            set {
                this.vergilerToplamiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vergilerToplamiSpecified {
            get {
                return this.vergilerToplamiFieldSpecified;
            }
            set {
                this.vergilerToplamiFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int versiyon {
            get {
                return this.versiyonField;
            }
            set {
                this.versiyonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool versiyonSpecified {
            get {
                return this.versiyonFieldSpecified;
            }
            set {
                this.versiyonFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int yazdirildi {
            get {
                return this.yazdirildiField;
            }
            set {
                this.yazdirildiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yazdirildiSpecified {
            get {
                return this.yazdirildiFieldSpecified;
            }
            set {
                this.yazdirildiFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yerelFaturaNo {
            get {
                return this.yerelFaturaNoField;
            }
            set {
                this.yerelFaturaNoField = value;
            }
        }
    }
}
