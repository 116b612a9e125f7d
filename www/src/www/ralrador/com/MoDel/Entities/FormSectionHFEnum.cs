namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FormSectionHFEnum", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum FormSectionHFEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Header = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Footer = 2,
    }
}
