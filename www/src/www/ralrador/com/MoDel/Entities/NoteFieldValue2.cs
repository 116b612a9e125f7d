namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NoteFieldValue2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class NoteFieldValue2 : FieldValueBase2 {
        
        private string ValueField;
        
        private string FormNameField;
        
        private string SectionNameField;
        
        private string UserNameField;
        
        private DateTimeLocal CaptureDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string FormName {
            get {
                return this.FormNameField;
            }
            set {
                this.FormNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string SectionName {
            get {
                return this.SectionNameField;
            }
            set {
                this.SectionNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public DateTimeLocal CaptureDate {
            get {
                return this.CaptureDateField;
            }
            set {
                this.CaptureDateField = value;
            }
        }
    }
}
