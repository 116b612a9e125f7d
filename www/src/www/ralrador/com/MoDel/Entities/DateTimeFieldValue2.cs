namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DateTimeFieldValue2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DateTimeFieldValue2 : FieldValueBase2 {
        
        private System.DateTime ValueField;
        
        private int OffsetField;
        
        private bool UnknownDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int Offset {
            get {
                return this.OffsetField;
            }
            set {
                this.OffsetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool UnknownDate {
            get {
                return this.UnknownDateField;
            }
            set {
                this.UnknownDateField = value;
            }
        }
    }
}
