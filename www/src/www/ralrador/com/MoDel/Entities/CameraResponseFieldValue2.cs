namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CameraResponseFieldValue2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class CameraResponseFieldValue2 : FieldValueBase2 {
        
        private System.Nullable<System.Guid> PhotoGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> PhotoGuid {
            get {
                return this.PhotoGuidField;
            }
            set {
                this.PhotoGuidField = value;
            }
        }
    }
}
