namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Damage2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class Damage2 : EntityBase {
        
        private System.Nullable<long> DamageGroupIdField;
        
        private System.Nullable<long> ParentDamageIdField;
        
        private string CodeField;
        
        private string DescriptionField;
        
        private string TranslationKeyField;
        
        private System.Nullable<decimal> CostField;
        
        private System.Nullable<long> EmbeddedFormIdField;
        
        private int SortOrderField;
        
        private System.Collections.Generic.ICollection<Damage2> DamagesField;
        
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
        public System.Nullable<decimal> Cost {
            get {
                return this.CostField;
            }
            set {
                this.CostField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<long> EmbeddedFormId {
            get {
                return this.EmbeddedFormIdField;
            }
            set {
                this.EmbeddedFormIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int SortOrder {
            get {
                return this.SortOrderField;
            }
            set {
                this.SortOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public Damage2[] Damages {
            get {
                return this.DamagesField == null ? null : System.Linq.Enumerable.ToArray(this.DamagesField);
            }
            set {
                this.DamagesField = value == null ? null : new System.Collections.Generic.List<Damage2>(value);
            }
        }
        
        /// <summary>
        /// EF navigation over the same items as Damages (Damage2.ParentDamage); not part of the contract.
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
        /// EF navigation to the group of DamageGroupId; not part of the contract.
        /// </summary>
        public DamageGroup2 DamageGroup { get; set; }
        
        /// <summary>
        /// EF navigation to the damage of ParentDamageId; not part of the contract.
        /// </summary>
        public Damage2 ParentDamage { get; set; }
        
        /// <summary>
        /// Description, or Code when there is no description.
        /// </summary>
        public string GetDescription() {
            return string.IsNullOrEmpty(this.Description) ? this.Code : this.Description;
        }
    }
}
