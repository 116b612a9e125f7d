namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfoLabelConfiguration", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class InfoLabelConfiguration : ControlConfigurationBase {
        
        private string InitialDataField;
        
        private bool DynamicConfigurationField;
        
        private bool ShowPictureField;
        
        private bool CenterHorizontalField;
        
        private bool BoldField;
        
        private bool ItalicField;
        
        private int TextSizeField;
        
        private string ForeColorField;
        
        private string BackColorField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InitialData {
            get {
                return this.InitialDataField;
            }
            set {
                this.InitialDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool DynamicConfiguration {
            get {
                return this.DynamicConfigurationField;
            }
            set {
                this.DynamicConfigurationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool ShowPicture {
            get {
                return this.ShowPictureField;
            }
            set {
                this.ShowPictureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool CenterHorizontal {
            get {
                return this.CenterHorizontalField;
            }
            set {
                this.CenterHorizontalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool Bold {
            get {
                return this.BoldField;
            }
            set {
                this.BoldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool Italic {
            get {
                return this.ItalicField;
            }
            set {
                this.ItalicField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int TextSize {
            get {
                return this.TextSizeField;
            }
            set {
                this.TextSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string ForeColor {
            get {
                return this.ForeColorField;
            }
            set {
                this.ForeColorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string BackColor {
            get {
                return this.BackColorField;
            }
            set {
                this.BackColorField = value;
            }
        }
    }
}
