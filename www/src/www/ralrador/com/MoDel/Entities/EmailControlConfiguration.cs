namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmailControlConfiguration", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class EmailControlConfiguration : ControlConfigurationBase {
        
        private string InitialEmailField;
        
        private string InitialEmailCCField;
        
        private bool InitialEmailOptionalHintField;
        
        private bool CCEmailOptionalHintField;
        
        private bool HiddenField;
        
        private bool DefaultAnswerNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InitialEmail {
            get {
                return this.InitialEmailField;
            }
            set {
                this.InitialEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string InitialEmailCC {
            get {
                return this.InitialEmailCCField;
            }
            set {
                this.InitialEmailCCField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool InitialEmailOptionalHint {
            get {
                return this.InitialEmailOptionalHintField;
            }
            set {
                this.InitialEmailOptionalHintField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool CCEmailOptionalHint {
            get {
                return this.CCEmailOptionalHintField;
            }
            set {
                this.CCEmailOptionalHintField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool Hidden {
            get {
                return this.HiddenField;
            }
            set {
                this.HiddenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool DefaultAnswerNo {
            get {
                return this.DefaultAnswerNoField;
            }
            set {
                this.DefaultAnswerNoField = value;
            }
        }
    }
}
