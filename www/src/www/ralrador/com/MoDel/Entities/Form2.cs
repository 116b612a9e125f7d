namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Form2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class Form2 : BusinessEntity2 {
        
        private string CodeField;
        
        private string TypeNameField;
        
        private int VersionCodeField;
        
        private int SortOrderField;
        
        private bool IsEmbeddedField;
        
        private bool ArePicturesReadonlyField;
        
        private FormSection2[] SectionsField;
        
        private int FormOrderField;
        
        private bool IsFinalField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string TypeName {
            get {
                return this.TypeNameField;
            }
            set {
                this.TypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int VersionCode {
            get {
                return this.VersionCodeField;
            }
            set {
                this.VersionCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int SortOrder {
            get {
                return this.SortOrderField;
            }
            set {
                this.SortOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool IsEmbedded {
            get {
                return this.IsEmbeddedField;
            }
            set {
                this.IsEmbeddedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool ArePicturesReadonly {
            get {
                return this.ArePicturesReadonlyField;
            }
            set {
                this.ArePicturesReadonlyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public FormSection2[] Sections {
            get {
                return this.SectionsField;
            }
            set {
                this.SectionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int FormOrder {
            get {
                return this.FormOrderField;
            }
            set {
                this.FormOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsFinal {
            get {
                return this.IsFinalField;
            }
            set {
                this.IsFinalField = value;
            }
        }
    }
}
