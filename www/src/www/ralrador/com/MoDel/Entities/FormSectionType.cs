namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FormSectionType", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum FormSectionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mandatory = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Handover = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProfileReference = 3,
    }
}
