namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlatCarRecord", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class FlatCarRecord : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ControlPathField;
        
        private long FlatCarIdField;
        
        private string TypeField;
        
        private bool IsSkippedField;
        
        private long[] SectionMarksField;
        
        private DamageFieldValue2[] DamagesField;
        
        private System.Nullable<long> CopiedFromFlatCarIdField;
        
        private string CopiedFromFormField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ControlPath {
            get {
                return this.ControlPathField;
            }
            set {
                this.ControlPathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long FlatCarId {
            get {
                return this.FlatCarIdField;
            }
            set {
                this.FlatCarIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool IsSkipped {
            get {
                return this.IsSkippedField;
            }
            set {
                this.IsSkippedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public long[] SectionMarks {
            get {
                return this.SectionMarksField;
            }
            set {
                this.SectionMarksField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public DamageFieldValue2[] Damages {
            get {
                return this.DamagesField;
            }
            set {
                this.DamagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<long> CopiedFromFlatCarId {
            get {
                return this.CopiedFromFlatCarIdField;
            }
            set {
                this.CopiedFromFlatCarIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string CopiedFromForm {
            get {
                return this.CopiedFromFormField;
            }
            set {
                this.CopiedFromFormField = value;
            }
        }
    }
}
