namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RepeaterConfiguration", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class RepeaterConfiguration : ControlConfigurationBase {
        
        private System.Nullable<long> ReadOnlyTemplateIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ReadOnlyTemplateId {
            get {
                return this.ReadOnlyTemplateIdField;
            }
            set {
                this.ReadOnlyTemplateIdField = value;
            }
        }
    }
}
