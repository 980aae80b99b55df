namespace selveLin.Classes {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="gidenBelgeDurumSorgulaResponse", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
    public class gidenBelgeDurumSorgulaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public selveLin.eFaturaService.gidenBelgeDurum @return;
        
        public gidenBelgeDurumSorgulaResponse() {
        }
        
        public gidenBelgeDurumSorgulaResponse(selveLin.eFaturaService.gidenBelgeDurum @return) {
            this.@return = @return;
        }
    }
}
