namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ControlConfigurationBase", Namespace="http://www.ralrador.com/MoDel/Entities")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TextControlConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DateControlConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailControlConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SignatureConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RepeaterConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FlatCarConfiguration2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InfoLabelConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ListControlConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebViewConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CameraResponseControlConfiguration))]
    public class ControlConfigurationBase : EntityBase {
        
        private string LinkedFormControlField;
        
        private bool ReadOnlyField;
        
        private bool IsFocusedField;
        
        private ControlEvent[] EventsField;
        
        private System.Collections.Generic.Dictionary<string, string> ExtraPropertiesField;
        
        private PropertyMapping DependantPropertiesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkedFormControl {
            get {
                return this.LinkedFormControlField;
            }
            set {
                this.LinkedFormControlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool ReadOnly {
            get {
                return this.ReadOnlyField;
            }
            set {
                this.ReadOnlyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IsFocused {
            get {
                return this.IsFocusedField;
            }
            set {
                this.IsFocusedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public ControlEvent[] Events {
            get {
                return this.EventsField;
            }
            set {
                this.EventsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Collections.Generic.Dictionary<string, string> ExtraProperties {
            get {
                return this.ExtraPropertiesField;
            }
            set {
                this.ExtraPropertiesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public PropertyMapping DependantProperties {
            get {
                return this.DependantPropertiesField;
            }
            set {
                this.DependantPropertiesField = value;
            }
        }
    }
}
