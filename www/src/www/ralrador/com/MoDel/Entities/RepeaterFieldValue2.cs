namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RepeaterFieldValue2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class RepeaterFieldValue2 : FieldValueBase2 {
        
        private DocumentDataSet2[] ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentDataSet2[] Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
}
