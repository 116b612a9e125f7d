namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MobileAccountFormOrder", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class MobileAccountFormOrder : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string FormTypeField;
        
        private int FormOrderField;
        
        private bool IsFinalField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FormType {
            get {
                return this.FormTypeField;
            }
            set {
                this.FormTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int FormOrder {
            get {
                return this.FormOrderField;
            }
            set {
                this.FormOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IsFinal {
            get {
                return this.IsFinalField;
            }
            set {
                this.IsFinalField = value;
            }
        }
    }
}
