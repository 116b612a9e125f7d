namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ControlEvent", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class ControlEvent : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string NameField;
        
        private string ScopeField;
        
        private string ClassField;
        
        private ControlEventAction[] ActionsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Scope {
            get {
                return this.ScopeField;
            }
            set {
                this.ScopeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Class {
            get {
                return this.ClassField;
            }
            set {
                this.ClassField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public ControlEventAction[] Actions {
            get {
                return this.ActionsField;
            }
            set {
                this.ActionsField = value;
            }
        }
    }
}
