namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DamageTreeGroup2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DamageTreeGroup2 : EntityBase {
        
        private System.Nullable<long> DamageTreeIdField;
        
        private string KeyField;
        
        private System.Collections.Generic.ICollection<DamageItem2> DamagesField;
        
        private System.Collections.Generic.ICollection<DamageGroupFlatCar2> FlatCarsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> DamageTreeId {
            get {
                return this.DamageTreeIdField;
            }
            set {
                this.DamageTreeIdField = value;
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
        public DamageItem2[] Damages {
            get {
                return this.DamagesField == null ? null : System.Linq.Enumerable.ToArray(this.DamagesField);
            }
            set {
                this.DamagesField = value == null ? null : new System.Collections.Generic.List<DamageItem2>(value);
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public DamageGroupFlatCar2[] FlatCars {
            get {
                return this.FlatCarsField == null ? null : System.Linq.Enumerable.ToArray(this.FlatCarsField);
            }
            set {
                this.FlatCarsField = value == null ? null : new System.Collections.Generic.List<DamageGroupFlatCar2>(value);
            }
        }
        
        /// <summary>
        /// EF navigation over the same items as Damages (DamageItem2.DamageGroup); not part of the contract.
        /// </summary>
        public System.Collections.Generic.ICollection<DamageItem2> Damages_2 {
            get {
                return this.DamagesField;
            }
            set {
                this.DamagesField = value;
            }
        }
        
        /// <summary>
        /// EF navigation over the same items as FlatCars (DamageGroupFlatCar2.DamageGroup); not part of the contract.
        /// </summary>
        public System.Collections.Generic.ICollection<DamageGroupFlatCar2> FlatCars_2 {
            get {
                return this.FlatCarsField;
            }
            set {
                this.FlatCarsField = value;
            }
        }
        
        /// <summary>
        /// EF navigation to the tree of DamageTreeId; not part of the contract.
        /// </summary>
        public DamageTree2 DamageTree { get; set; }
    }
}
