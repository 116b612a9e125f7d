namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DamageTree2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DamageTree2 : EntityBase {
        
        private int VersionField;
        
        private System.Collections.Generic.ICollection<DamageTreeGroup2> DamageGroupsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public DamageTreeGroup2[] DamageGroups {
            get {
                return this.DamageGroupsField == null ? null : System.Linq.Enumerable.ToArray(this.DamageGroupsField);
            }
            set {
                this.DamageGroupsField = value == null ? null : new System.Collections.Generic.List<DamageTreeGroup2>(value);
            }
        }
        
        /// <summary>
        /// EF navigation over the same items as DamageGroups (DamageTreeGroup2.DamageTree); not part of the contract.
        /// </summary>
        public System.Collections.Generic.ICollection<DamageTreeGroup2> DamageGroups_2 {
            get {
                return this.DamageGroupsField;
            }
            set {
                this.DamageGroupsField = value;
            }
        }
    }
}
