namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DamageGroup2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DamageGroup2 : EntityBase {
        
        private long FlatCarIdField;
        
        private string KeyField;
        
        private int SortOrderField;
        
        private System.Collections.Generic.ICollection<Damage2> DamagesField;
        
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
        public string Key {
            get {
                return this.KeyField;
            }
            set {
                this.KeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int SortOrder {
            get {
                return this.SortOrderField;
            }
            set {
                this.SortOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public Damage2[] Damages {
            get {
                return this.DamagesField == null ? null : System.Linq.Enumerable.ToArray(this.DamagesField);
            }
            set {
                this.DamagesField = value == null ? null : new System.Collections.Generic.List<Damage2>(value);
            }
        }
        
        /// <summary>
        /// EF navigation over the same items as Damages (Damage2.DamageGroup); not part of the contract.
        /// </summary>
        public System.Collections.Generic.ICollection<Damage2> Damages_BF {
            get {
                return this.DamagesField;
            }
            set {
                this.DamagesField = value;
            }
        }
        
        /// <summary>
        /// EF navigation to the flat car of FlatCarId; not part of the contract.
        /// </summary>
        public FlatCarOverall2 FlatCar { get; set; }
    }
}
