namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DateControlConfiguration", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DateControlConfiguration : ControlConfigurationBase {
        
        private DatePickerType DatePickerTypeField;
        
        private object InitialDataField;
        
        private bool OptionalHintField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DatePickerType DatePickerType {
            get {
                return this.DatePickerTypeField;
            }
            set {
                this.DatePickerTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public object InitialData {
            get {
                return this.InitialDataField;
            }
            set {
                this.InitialDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
