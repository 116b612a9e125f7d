namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlatCarConfiguration2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class FlatCarConfiguration2 : ControlConfigurationBase {
        
        private long FlatCarIdField;
        
        private long FlatCarDefinitionIdField;
        
        private string SelectorField;
        
        private bool AllowCopyDamagesField;
        
        private bool IsReviewField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FlatCarId {
            get {
                return this.FlatCarIdField;
            }
            set {
                this.FlatCarIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long FlatCarDefinitionId {
            get {
                return this.FlatCarDefinitionIdField;
            }
            set {
                this.FlatCarDefinitionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Selector {
            get {
                return this.SelectorField;
            }
            set {
                this.SelectorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool AllowCopyDamages {
            get {
                return this.AllowCopyDamagesField;
            }
            set {
                this.AllowCopyDamagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool IsReview {
            get {
                return this.IsReviewField;
            }
            set {
                this.IsReviewField = value;
            }
        }
    }
}
