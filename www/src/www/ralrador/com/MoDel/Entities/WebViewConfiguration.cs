namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebViewConfiguration", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class WebViewConfiguration : ControlConfigurationBase {
        
        private string ContentField;
        
        private bool CommentWithCheckboxField;
        
        private string CommentField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Content {
            get {
                return this.ContentField;
            }
            set {
                this.ContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool CommentWithCheckbox {
            get {
                return this.CommentWithCheckboxField;
            }
            set {
                this.CommentWithCheckboxField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
    }
}
