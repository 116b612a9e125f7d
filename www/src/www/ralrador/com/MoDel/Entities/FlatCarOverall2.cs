namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlatCarOverall2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class FlatCarOverall2 : BusinessEntity2 {
        
        private string TypeField;
        
        private string TranslationKeyField;
        
        private string ImageNameField;
        
        private string ImageMaskNameField;
        
        private string ImageGuidField;
        
        private string ImageKeyField;
        
        private string ImageHashField;
        
        private string ImageHashKeyField;
        
        private string MaskGuidField;
        
        private string MaskKeyField;
        
        private string MaskHashField;
        
        private string MaskHashKeyField;
        
        private string HiResImageHashField;
        
        private string HiResImageHashKeyField;
        
        private string HiResMaskHashField;
        
        private string HiResMaskHashKeyField;
        
        private System.Collections.Generic.ICollection<FlatCarRegion2> RegionsField;
        
        private System.Collections.Generic.ICollection<DamageGroup2> DamageGroupsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string TranslationKey {
            get {
                return this.TranslationKeyField;
            }
            set {
                this.TranslationKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string ImageName {
            get {
                return this.ImageNameField;
            }
            set {
                this.ImageNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string ImageMaskName {
            get {
                return this.ImageMaskNameField;
            }
            set {
                this.ImageMaskNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string ImageGuid {
            get {
                return this.ImageGuidField;
            }
            set {
                this.ImageGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string ImageKey {
            get {
                return this.ImageKeyField;
            }
            set {
                this.ImageKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string ImageHash {
            get {
                return this.ImageHashField;
            }
            set {
                this.ImageHashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string ImageHashKey {
            get {
                return this.ImageHashKeyField;
            }
            set {
                this.ImageHashKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string MaskGuid {
            get {
                return this.MaskGuidField;
            }
            set {
                this.MaskGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string MaskKey {
            get {
                return this.MaskKeyField;
            }
            set {
                this.MaskKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string MaskHash {
            get {
                return this.MaskHashField;
            }
            set {
                this.MaskHashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string MaskHashKey {
            get {
                return this.MaskHashKeyField;
            }
            set {
                this.MaskHashKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string HiResImageHash {
            get {
                return this.HiResImageHashField;
            }
            set {
                this.HiResImageHashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string HiResImageHashKey {
            get {
                return this.HiResImageHashKeyField;
            }
            set {
                this.HiResImageHashKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string HiResMaskHash {
            get {
                return this.HiResMaskHashField;
            }
            set {
                this.HiResMaskHashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string HiResMaskHashKey {
            get {
                return this.HiResMaskHashKeyField;
            }
            set {
                this.HiResMaskHashKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public FlatCarRegion2[] Regions {
            get {
                return this.RegionsField == null ? null : System.Linq.Enumerable.ToArray(this.RegionsField);
            }
            set {
                this.RegionsField = value == null ? null : new System.Collections.Generic.List<FlatCarRegion2>(value);
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public DamageGroup2[] DamageGroups {
            get {
                return this.DamageGroupsField == null ? null : System.Linq.Enumerable.ToArray(this.DamageGroupsField);
            }
            set {
                this.DamageGroupsField = value == null ? null : new System.Collections.Generic.List<DamageGroup2>(value);
            }
        }
        
        /// <summary>
        /// EF navigation over the same items as Regions (FlatCarRegion2.FlatCar); not part of the contract.
        /// </summary>
        public System.Collections.Generic.ICollection<FlatCarRegion2> Regions_BF {
            get {
                return this.RegionsField;
            }
            set {
                this.RegionsField = value;
            }
        }
        
        /// <summary>
        /// EF navigation over the same items as DamageGroups (DamageGroup2.FlatCar); not part of the contract.
        /// </summary>
        public System.Collections.Generic.ICollection<DamageGroup2> DamageGroups_BF {
            get {
                return this.DamageGroupsField;
            }
            set {
                this.DamageGroupsField = value;
            }
        }
    }
}
