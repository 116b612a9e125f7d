namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PushRequestAttachment", Namespace="http://www.ralrador.com/MoDel/Entities")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PushRequestJobAttachment))]
    public class PushRequestAttachment : EntityBase {
        
        private System.Guid GuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }
    }
}
