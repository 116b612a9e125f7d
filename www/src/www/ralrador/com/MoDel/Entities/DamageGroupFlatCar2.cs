namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DamageGroupFlatCar2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DamageGroupFlatCar2 : EntityBase {
        
        private System.Nullable<long> DamageGroupIdField;
        
        private string FlatCarCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> DamageGroupId {
            get {
                return this.DamageGroupIdField;
            }
            set {
                this.DamageGroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string FlatCarCode {
            get {
                return this.FlatCarCodeField;
            }
            set {
                this.FlatCarCodeField = value;
            }
        }
        
        /// <summary>
        /// EF navigation to the group of DamageGroupId; not part of the contract.
        /// </summary>
        public DamageTreeGroup2 DamageGroup { get; set; }
    }
}
