namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FormSection2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class FormSection2 : BusinessEntity2 {
        
        private long FormIdField;
        
        private string TitleField;
        
        private int SortOrderField;
        
        private FormSectionType SectionTypeField;
        
        private FormSectionHFEnum HeaderFooterField;
        
        private bool HasPageBreakField;
        
        private bool LandscapeOrientationField;
        
        private bool NotesEnabledField;
        
        private System.Nullable<long> EmbeddedFormIdField;
        
        private Tabs TabField;
        
        private FormControl2[] ControlsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FormId {
            get {
                return this.FormIdField;
            }
            set {
                this.FormIdField = value;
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
        public int SortOrder {
            get {
                return this.SortOrderField;
            }
            set {
                this.SortOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public FormSectionType SectionType {
            get {
                return this.SectionTypeField;
            }
            set {
                this.SectionTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public FormSectionHFEnum HeaderFooter {
            get {
                return this.HeaderFooterField;
            }
            set {
                this.HeaderFooterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool HasPageBreak {
            get {
                return this.HasPageBreakField;
            }
            set {
                this.HasPageBreakField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool LandscapeOrientation {
            get {
                return this.LandscapeOrientationField;
            }
            set {
                this.LandscapeOrientationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool NotesEnabled {
            get {
                return this.NotesEnabledField;
            }
            set {
                this.NotesEnabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<long> EmbeddedFormId {
            get {
                return this.EmbeddedFormIdField;
            }
            set {
                this.EmbeddedFormIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public Tabs Tab {
            get {
                return this.TabField;
            }
            set {
                this.TabField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public FormControl2[] Controls {
            get {
                return this.ControlsField;
            }
            set {
                this.ControlsField = value;
            }
        }
    }
}
