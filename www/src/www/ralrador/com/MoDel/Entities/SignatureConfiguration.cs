namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignatureConfiguration", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class SignatureConfiguration : ControlConfigurationBase {
        
        private string PersonNameField;
        
        private string PersonNameHintField;
        
        private bool IsPersonNameEditableField;
        
        private bool ShowPersonFullNameField;
        
        private string SignedForByField;
        
        private bool ShowSignedForByField;
        
        private bool ShowOnBehalfOfField;
        
        private bool ClearOnPreviousChangesField;
        
        private EmailControlConfiguration EmailControlField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonName {
            get {
                return this.PersonNameField;
            }
            set {
                this.PersonNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string PersonNameHint {
            get {
                return this.PersonNameHintField;
            }
            set {
                this.PersonNameHintField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IsPersonNameEditable {
            get {
                return this.IsPersonNameEditableField;
            }
            set {
                this.IsPersonNameEditableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool ShowPersonFullName {
            get {
                return this.ShowPersonFullNameField;
            }
            set {
                this.ShowPersonFullNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string SignedForBy {
            get {
                return this.SignedForByField;
            }
            set {
                this.SignedForByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool ShowSignedForBy {
            get {
                return this.ShowSignedForByField;
            }
            set {
                this.ShowSignedForByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool ShowOnBehalfOf {
            get {
                return this.ShowOnBehalfOfField;
            }
            set {
                this.ShowOnBehalfOfField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool ClearOnPreviousChanges {
            get {
                return this.ClearOnPreviousChangesField;
            }
            set {
                this.ClearOnPreviousChangesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public EmailControlConfiguration EmailControl {
            get {
                return this.EmailControlField;
            }
            set {
                this.EmailControlField = value;
            }
        }
    }
}
