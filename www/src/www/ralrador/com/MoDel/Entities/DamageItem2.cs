namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DamageItem2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DamageItem2 : EntityBase {
        
        private System.Nullable<long> DamageGroupIdField;
        
        private System.Nullable<long> ParentDamageIdField;
        
        private string CodeField;
        
        private string DescriptionField;
        
        private string TranslationKeyField;
        
        private int SortOrderField;
        
        private System.Collections.Generic.ICollection<DamageItem2> DamagesField;
        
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
        public System.Nullable<long> ParentDamageId {
            get {
                return this.ParentDamageIdField;
            }
            set {
                this.ParentDamageIdField = value;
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
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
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
        public DamageItem2[] Damages {
            get {
                return this.DamagesField == null ? null : System.Linq.Enumerable.ToArray(this.DamagesField);
            }
            set {
                this.DamagesField = value == null ? null : new System.Collections.Generic.List<DamageItem2>(value);
            }
        }
        
        /// <summary>
        /// EF navigation over the same items as Damages (DamageItem2.ParentDamage); not part of the contract.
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
        /// EF navigation to the group of DamageGroupId; not part of the contract.
        /// </summary>
        public DamageTreeGroup2 DamageGroup { get; set; }
        
        /// <summary>
        /// EF navigation to the damage of ParentDamageId; not part of the contract.
        /// </summary>
        public DamageItem2 ParentDamage { get; set; }
    }
}
