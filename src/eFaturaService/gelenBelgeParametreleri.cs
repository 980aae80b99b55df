namespace selveLin.eFaturaService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.connector.uut.cs.com.tr/")]
    public partial class gelenBelgeParametreleri {
        
        private string[] alanEtiketField;
        
        private string belgeFormatiField;
        
        private string belgeTuruField;
        
        private string belgeVersiyonField;
        
        private bool belgelerAlindiMiField;
        
        private bool belgelerAlindiMiFieldSpecified;
        
        private string donusTipiVersiyonField;
        
        private string entegrasyonHedefiField;
        
        private string erpKoduField;
        
        private string[] ettnField;
        
        private string faturaTarihiBaslangicField;
        
        private string faturaTarihiBitisField;
        
        private string gelisTarihiBaslangicField;
        
        private string gelisTarihiBitisField;
        
        private string[] gonderenEtiketField;
        
        private string onayDurumField;
        
        private string sonAlinanBelgeSiraNumarasiField;
        
        private string subeKoduField;
        
        private string vergiTcKimlikNoField;
        
        [System.Xml.Serialization.XmlElementAttribute("alanEtiket", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string[] alanEtiket {
            get {
                return this.alanEtiketField;
            }
            set {
                this.alanEtiketField = value;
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
        public string belgeVersiyon {
            get {
                return this.belgeVersiyonField;
            }
            set {
                this.belgeVersiyonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool belgelerAlindiMi {
            get {
                return this.belgelerAlindiMiField;
            }
            set {
                this.belgelerAlindiMiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool belgelerAlindiMiSpecified {
            get {
                return this.belgelerAlindiMiFieldSpecified;
            }
            set {
                this.belgelerAlindiMiFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string donusTipiVersiyon {
            get {
                return this.donusTipiVersiyonField;
            }
            set {
                this.donusTipiVersiyonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string entegrasyonHedefi {
            get {
                return this.entegrasyonHedefiField;
            }
            set {
                this.entegrasyonHedefiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string erpKodu {
            get {
                return this.erpKoduField;
            }
            set {
                this.erpKoduField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ettn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string[] ettn {
            get {
                return this.ettnField;
            }
            set {
                this.ettnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string faturaTarihiBaslangic {
            get {
                return this.faturaTarihiBaslangicField;
            }
            set {
                this.faturaTarihiBaslangicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string faturaTarihiBitis {
            get {
                return this.faturaTarihiBitisField;
            }
            set {
                this.faturaTarihiBitisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gelisTarihiBaslangic {
            get {
                return this.gelisTarihiBaslangicField;
            }
            set {
                this.gelisTarihiBaslangicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string gelisTarihiBitis {
            get {
                return this.gelisTarihiBitisField;
            }
            set {
                this.gelisTarihiBitisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("gonderenEtiket", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string[] gonderenEtiket {
            get {
                return this.gonderenEtiketField;
            }
            set {
                this.gonderenEtiketField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string onayDurum {
            get {
                return this.onayDurumField;
            }
            set {
                this.onayDurumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sonAlinanBelgeSiraNumarasi {
            get {
                return this.sonAlinanBelgeSiraNumarasiField;
            }
            set {
                this.sonAlinanBelgeSiraNumarasiField = value;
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
