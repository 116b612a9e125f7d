namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmailFieldValue2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class EmailFieldValue2 : FieldValueBase2 {
        
        private string EmailField;
        
        private string EmailCCField;
        
        private string DefaultCCEmailField;
        
        private bool DisabledField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                this.EmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string EmailCC {
            get {
                return this.EmailCCField;
            }
            set {
                this.EmailCCField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string DefaultCCEmail {
            get {
                return this.DefaultCCEmailField;
            }
            set {
                this.DefaultCCEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool Disabled {
            get {
                return this.DisabledField;
            }
            set {
                this.DisabledField = value;
            }
        }
    }
}
