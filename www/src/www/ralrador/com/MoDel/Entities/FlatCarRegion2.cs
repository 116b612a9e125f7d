namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlatCarRegion2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class FlatCarRegion2 : BusinessEntity2 {
        
        private long FlatCarIdField;
        
        private string TranslationKeyField;
        
        private int SortOrderField;
        
        private int ColorARGBField;
        
        private int XField;
        
        private int YField;
        
        private int WidthField;
        
        private int HeightField;
        
        private string ImageGuidField;
        
        private string ImageKeyField;
        
        private string ImageHashField;
        
        private string ImageHashKeyField;
        
        private string MaskGuidField;
        
        private string MaskKeyField;
        
        private string MaskHashField;
        
        private string MaskHashKeyField;
        
        private System.Collections.Generic.ICollection<FlatCarPart2> PartsField;
        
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
        public string TranslationKey {
            get {
                return this.TranslationKeyField;
            }
            set {
                this.TranslationKeyField = value;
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
        public int ColorARGB {
            get {
                return this.ColorARGBField;
            }
            set {
                this.ColorARGBField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int X {
            get {
                return this.XField;
            }
            set {
                this.XField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int Y {
            get {
                return this.YField;
            }
            set {
                this.YField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int Width {
            get {
                return this.WidthField;
            }
            set {
                this.WidthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int Height {
            get {
                return this.HeightField;
            }
            set {
                this.HeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string ImageGuid {
            get {
                return this.ImageGuidField;
            }
            set {
                this.ImageGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string ImageKey {
            get {
                return this.ImageKeyField;
            }
            set {
                this.ImageKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string ImageHash {
            get {
                return this.ImageHashField;
            }
            set {
                this.ImageHashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string ImageHashKey {
            get {
                return this.ImageHashKeyField;
            }
            set {
                this.ImageHashKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string MaskGuid {
            get {
                return this.MaskGuidField;
            }
            set {
                this.MaskGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string MaskKey {
            get {
                return this.MaskKeyField;
            }
            set {
                this.MaskKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string MaskHash {
            get {
                return this.MaskHashField;
            }
            set {
                this.MaskHashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string MaskHashKey {
            get {
                return this.MaskHashKeyField;
            }
            set {
                this.MaskHashKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public FlatCarPart2[] Parts {
            get {
                return this.PartsField == null ? null : System.Linq.Enumerable.ToArray(this.PartsField);
            }
            set {
                this.PartsField = value == null ? null : new System.Collections.Generic.List<FlatCarPart2>(value);
            }
        }
        
        /// <summary>
        /// EF navigation over the same items as Parts (FlatCarPart2.FlatCarRegion); not part of the contract.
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
        /// EF navigation to the flat car of FlatCarId; not part of the contract.
        /// </summary>
        public FlatCarOverall2 FlatCar { get; set; }
    }
}
