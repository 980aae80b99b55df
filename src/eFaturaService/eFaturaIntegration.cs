namespace selveLin.eFaturaService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gidenBelgeDurumv4))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gidenBelgeDurumv5))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gidenBelgeDurumv6))]
    public class gidenBelgeDurumv3 : gidenBelgeDurumv2 {
        
        private string yerelBelgeOidField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yerelBelgeOid {
            get {
                return this.yerelBelgeOidField;
            }
            set {
                this.yerelBelgeOidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gidenBelgeDurumv5))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gidenBelgeDurumv6))]
    public class gidenBelgeDurumv4 : gidenBelgeDurumv3 {
        
        private string gtbFiiliIhracatTarihiField;
        
        private string gtbGcbTescilNoField;
        
        private string gtbRefNoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gtbFiiliIhracatTarihi {
            get {
                return this.gtbFiiliIhracatTarihiField;
            }
            set {
                this.gtbFiiliIhracatTarihiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gtbGcbTescilNo {
            get {
                return this.gtbGcbTescilNoField;
            }
            set {
                this.gtbGcbTescilNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gtbRefNo {
            get {
                return this.gtbRefNoField;
            }
            set {
                this.gtbRefNoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gidenBelgeDurumv6))]
    public class gidenBelgeDurumv5 : gidenBelgeDurumv4 {
        
        private string yanitEttnField;
        
        private string yanitVerilenBelgeEttnField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yanitEttn {
            get {
                return this.yanitEttnField;
            }
            set {
                this.yanitEttnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string yanitVerilenBelgeEttn {
            get {
                return this.yanitVerilenBelgeEttnField;
            }
            set {
                this.yanitVerilenBelgeEttnField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    public class gidenBelgeDurumv6 : gidenBelgeDurumv5 {
        
        private string kepDurumField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kepDurum {
            get {
                return this.kepDurumField;
            }
            set {
                this.kepDurumField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    public class eFaturaKullaniciExtended : serviceReturnType {
        
        private string etiketField;
        
        private string etiketOlusturulmaZamaniField;
        
        private int hesapTipiField;
        
        private bool hesapTipiFieldSpecified;
        
        private bool kamuKurulusuField;
        
        private string kayitZamaniField;
        
        private int tipField;
        
        private bool tipFieldSpecified;
        
        private string unvanField;
        
        private string vergiTcKimlikNoField;
        
        private eFaturaKayitliKullaniciHistory[] eFaturaKayitliKullaniciHistoryListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string etiket {
            get {
                return this.etiketField;
            }
            set {
                this.etiketField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string etiketOlusturulmaZamani {
            get {
                return this.etiketOlusturulmaZamaniField;
            }
            set {
                this.etiketOlusturulmaZamaniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int hesapTipi {
            get {
                return this.hesapTipiField;
            }
            set {
                this.hesapTipiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hesapTipiSpecified {
            get {
                return this.hesapTipiFieldSpecified;
            }
            set {
                this.hesapTipiFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool kamuKurulusu {
            get {
                return this.kamuKurulusuField;
            }
            set {
                this.kamuKurulusuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kayitZamani {
            get {
                return this.kayitZamaniField;
            }
            set {
                this.kayitZamaniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int tip {
            get {
                return this.tipField;
            }
            set {
                this.tipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tipSpecified {
            get {
                return this.tipFieldSpecified;
            }
            set {
                this.tipFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string unvan {
            get {
                return this.unvanField;
            }
            set {
                this.unvanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vergiTcKimlikNo {
            get {
                return this.vergiTcKimlikNoField;
            }
            set {
                this.vergiTcKimlikNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("eFaturaKayitliKullaniciHistoryList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public eFaturaKayitliKullaniciHistory[] eFaturaKayitliKullaniciHistoryList {
            get {
                return this.eFaturaKayitliKullaniciHistoryListField;
            }
            set {
                this.eFaturaKayitliKullaniciHistoryListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    public class eFaturaKayitliKullaniciHistory {
        
        private string etiketField;
        
        private string etiketOlusturulmaZamaniField;
        
        private string silinmeZamaniField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string etiket {
            get {
                return this.etiketField;
            }
            set {
                this.etiketField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string etiketOlusturulmaZamani {
            get {
                return this.etiketOlusturulmaZamaniField;
            }
            set {
                this.etiketOlusturulmaZamaniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string silinmeZamani {
            get {
                return this.silinmeZamaniField;
            }
            set {
                this.silinmeZamaniField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev2))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev3))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev4))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev5))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev6))]
    public class belge : serviceReturnType {
        
        private string belgeNoField;
        
        private string belgeSiraNoField;
        
        private string belgeTarihiField;
        
        private string belgeTuruField;
        
        private string belgeVerisiField;
        
        private string ettnField;
        
        private string gonderenEtiketField;
        
        private string gonderenVknTcknField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeNo {
            get {
                return this.belgeNoField;
            }
            set {
                this.belgeNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeSiraNo {
            get {
                return this.belgeSiraNoField;
            }
            set {
                this.belgeSiraNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeTarihi {
            get {
                return this.belgeTarihiField;
            }
            set {
                this.belgeTarihiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeTuru {
            get {
                return this.belgeTuruField;
            }
            set {
                this.belgeTuruField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeVerisi {
            get {
                return this.belgeVerisiField;
            }
            set {
                this.belgeVerisiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ettn {
            get {
                return this.ettnField;
            }
            set {
                this.ettnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gonderenEtiket {
            get {
                return this.gonderenEtiketField;
            }
            set {
                this.gonderenEtiketField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gonderenVknTckn {
            get {
                return this.gonderenVknTcknField;
            }
            set {
                this.gonderenVknTcknField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev3))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev4))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev5))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev6))]
    public class belgev2 : belge {
        
        private string alanEtiketField;
        
        private string aliciUnvanField;
        
        private string belgeVersiyonField;
        
        private byte[] belgeXmlZippedField;
        
        private belgev2Entry[] ekBilgilerField;
        
        private string saticiUnvanField;
        
        private string subeKoduField;
        
        private string zarfIdField;
        
        private byte[] zarfVerisiField;
        
        private string zarfXmlField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string alanEtiket {
            get {
                return this.alanEtiketField;
            }
            set {
                this.alanEtiketField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string aliciUnvan {
            get {
                return this.aliciUnvanField;
            }
            set {
                this.aliciUnvanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeVersiyon {
            get {
                return this.belgeVersiyonField;
            }
            set {
                this.belgeVersiyonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] belgeXmlZipped {
            get {
                return this.belgeXmlZippedField;
            }
            set {
                this.belgeXmlZippedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public belgev2Entry[] ekBilgiler {
            get {
                return this.ekBilgilerField;
            }
            set {
                this.ekBilgilerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string saticiUnvan {
            get {
                return this.saticiUnvanField;
            }
            set {
                this.saticiUnvanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subeKodu {
            get {
                return this.subeKoduField;
            }
            set {
                this.subeKoduField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string zarfId {
            get {
                return this.zarfIdField;
            }
            set {
                this.zarfIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] zarfVerisi {
            get {
                return this.zarfVerisiField;
            }
            set {
                this.zarfVerisiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string zarfXml {
            get {
                return this.zarfXmlField;
            }
            set {
                this.zarfXmlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.connector.uut.cs.com.tr/")]
    public class belgev2Entry {
        
        private string keyField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev4))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev5))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev6))]
    public class belgev3 : belgev2 {
        
        private string odenecekTutarField;
        
        private string odenecekTutarDovizCinsiField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string odenecekTutar {
            get {
                return this.odenecekTutarField;
            }
            set {
                this.odenecekTutarField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string odenecekTutarDovizCinsi {
            get {
                return this.odenecekTutarDovizCinsiField;
            }
            set {
                this.odenecekTutarDovizCinsiField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev5))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev6))]
    public class belgev4 : belgev3 {
        
        private string arsivlenmisField;
        
        private string belgeHashField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arsivlenmis {
            get {
                return this.arsivlenmisField;
            }
            set {
                this.arsivlenmisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeHash {
            get {
                return this.belgeHashField;
            }
            set {
                this.belgeHashField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(belgev6))]
    public class belgev5 : belgev4 {
        
        private string faturaGelisTarihiField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string faturaGelisTarihi {
            get {
                return this.faturaGelisTarihiField;
            }
            set {
                this.faturaGelisTarihiField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    public class belgev6 : belgev5 {
        
        private string profileIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string profileId {
            get {
                return this.profileIdField;
            }
            set {
                this.profileIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    public class gidenBelgeleriIndirPortalParametreleri {
        
        private string baslangicGonderimTarihiField;
        
        private string[] belgeEttnListesiField;
        
        private string belgeFormatiField;
        
        private string belgeTuruField;
        
        private string bitisGonderimTarihiField;
        
        private string faturaBaslangicTarihiField;
        
        private string faturaBitisTarihiField;
        
        private string kaynakField;
        
        private string pageCountField;
        
        private string vergiTcKimlikNoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string baslangicGonderimTarihi {
            get {
                return this.baslangicGonderimTarihiField;
            }
            set {
                this.baslangicGonderimTarihiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("belgeEttnListesi", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string[] belgeEttnListesi {
            get {
                return this.belgeEttnListesiField;
            }
            set {
                this.belgeEttnListesiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeFormati {
            get {
                return this.belgeFormatiField;
            }
            set {
                this.belgeFormatiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belgeTuru {
            get {
                return this.belgeTuruField;
            }
            set {
                this.belgeTuruField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bitisGonderimTarihi {
            get {
                return this.bitisGonderimTarihiField;
            }
            set {
                this.bitisGonderimTarihiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string faturaBaslangicTarihi {
            get {
                return this.faturaBaslangicTarihiField;
            }
            set {
                this.faturaBaslangicTarihiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string faturaBitisTarihi {
            get {
                return this.faturaBitisTarihiField;
            }
            set {
                this.faturaBitisTarihiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kaynak {
            get {
                return this.kaynakField;
            }
            set {
                this.kaynakField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pageCount {
            get {
                return this.pageCountField;
            }
            set {
                this.pageCountField = value;
            }
        }
        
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
}
