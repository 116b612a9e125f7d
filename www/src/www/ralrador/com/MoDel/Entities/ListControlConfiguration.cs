namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListControlConfiguration", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class ListControlConfiguration : ControlConfigurationBase {
        
        private ControlValue[] InitialDataField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ControlValue[] InitialData {
            get {
                return this.InitialDataField;
            }
            set {
                this.InitialDataField = value;
            }
        }
    }
}
