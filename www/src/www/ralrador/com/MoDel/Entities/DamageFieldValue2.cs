namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DamageFieldValue2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DamageFieldValue2 : FieldValueBase2 {
        
        private string DamageIdField;
        
        private long DamagePrototypeIdField;
        
        private long FlatCarIdField;
        
        private long FlatCarRegionIdField;
        
        private long FlatCarPartIdField;
        
        private float PositionXField;
        
        private float PositionYField;
        
        private bool IsCopyField;
        
        private PictureFieldValue2[] PicturesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DamageId {
            get {
                return this.DamageIdField;
            }
            set {
                this.DamageIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long DamagePrototypeId {
            get {
                return this.DamagePrototypeIdField;
            }
            set {
                this.DamagePrototypeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long FlatCarId {
            get {
                return this.FlatCarIdField;
            }
            set {
                this.FlatCarIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long FlatCarRegionId {
            get {
                return this.FlatCarRegionIdField;
            }
            set {
                this.FlatCarRegionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public long FlatCarPartId {
            get {
                return this.FlatCarPartIdField;
            }
            set {
                this.FlatCarPartIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public float PositionX {
            get {
                return this.PositionXField;
            }
            set {
                this.PositionXField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public float PositionY {
            get {
                return this.PositionYField;
            }
            set {
                this.PositionYField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool IsCopy {
            get {
                return this.IsCopyField;
            }
            set {
                this.IsCopyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public PictureFieldValue2[] Pictures {
            get {
                return this.PicturesField;
            }
            set {
                this.PicturesField = value;
            }
        }
    }
}
