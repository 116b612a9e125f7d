namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FormControl2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class FormControl2 : BusinessEntity2 {
        
        private long FormSectionIdField;
        
        private string TitleField;
        
        private FormControlType TypeField;
        
        private int SortOrderField;
        
        private bool IsMandatoryField;
        
        private bool AllowCopyField;
        
        private string ControlLinkField;
        
        private string VehicleXPathField;
        
        private ControlConfigurationBase ConfigurationField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FormSectionId {
            get {
                return this.FormSectionIdField;
            }
            set {
                this.FormSectionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                this.TitleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public FormControlType Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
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
        public bool IsMandatory {
            get {
                return this.IsMandatoryField;
            }
            set {
                this.IsMandatoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool AllowCopy {
            get {
                return this.AllowCopyField;
            }
            set {
                this.AllowCopyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string ControlLink {
            get {
                return this.ControlLinkField;
            }
            set {
                this.ControlLinkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string VehicleXPath {
            get {
                return this.VehicleXPathField;
            }
            set {
                this.VehicleXPathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public ControlConfigurationBase Configuration {
            get {
                return this.ConfigurationField;
            }
            set {
                this.ConfigurationField = value;
            }
        }
    }
}
