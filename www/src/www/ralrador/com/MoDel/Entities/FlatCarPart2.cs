namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlatCarPart2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class FlatCarPart2 : BusinessEntity2 {
        
        private System.Nullable<long> FlatCarRegionIdField;
        
        private System.Nullable<long> ParentPartIdField;
        
        private string CodeField;
        
        private string DamageGroupField;
        
        private string TranslationKeyField;
        
        private int SortOrderField;
        
        private int ColorARGBField;
        
        private System.Collections.Generic.ICollection<FlatCarPart2> PartsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> FlatCarRegionId {
            get {
                return this.FlatCarRegionIdField;
            }
            set {
                this.FlatCarRegionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Nullable<long> ParentPartId {
            get {
                return this.ParentPartIdField;
            }
            set {
                this.ParentPartIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string DamageGroup {
            get {
                return this.DamageGroupField;
            }
            set {
                this.DamageGroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string TranslationKey {
            get {
                return this.TranslationKeyField;
            }
            set {
                this.TranslationKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int SortOrder {
            get {
                return this.SortOrderField;
            }
            set {
                this.SortOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int ColorARGB {
            get {
                return this.ColorARGBField;
            }
            set {
                this.ColorARGBField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public FlatCarPart2[] Parts {
            get {
                return this.PartsField == null ? null : System.Linq.Enumerable.ToArray(this.PartsField);
            }
            set {
                this.PartsField = value == null ? null : new System.Collections.Generic.List<FlatCarPart2>(value);
            }
        }
        
        /// <summary>
        /// EF navigation over the same items as Parts (FlatCarPart2.ParentPart); not part of the contract.
        /// </summary>
        public System.Collections.Generic.ICollection<FlatCarPart2> Parts_BF {
            get {
                return this.PartsField;
            }
            set {
                this.PartsField = value;
            }
        }
        
        /// <summary>
        /// EF navigation to the region of FlatCarRegionId; not part of the contract.
        /// </summary>
        public FlatCarRegion2 FlatCarRegion { get; set; }
        
        /// <summary>
        /// EF navigation to the part of ParentPartId; not part of the contract.
        /// </summary>
        public FlatCarPart2 ParentPart { get; set; }
    }
}
