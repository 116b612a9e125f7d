namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TextControlConfiguration", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class TextControlConfiguration : ControlConfigurationBase {
        
        private string InitialDataField;
        
        private bool IsMultiLineField;
        
        private bool IsSensitiveDataField;
        
        private bool OptionalHintField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InitialData {
            get {
                return this.InitialDataField;
            }
            set {
                this.InitialDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool IsMultiLine {
            get {
                return this.IsMultiLineField;
            }
            set {
                this.IsMultiLineField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IsSensitiveData {
            get {
                return this.IsSensitiveDataField;
            }
            set {
                this.IsSensitiveDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool OptionalHint {
            get {
                return this.OptionalHintField;
            }
            set {
                this.OptionalHintField = value;
            }
        }
    }
}
