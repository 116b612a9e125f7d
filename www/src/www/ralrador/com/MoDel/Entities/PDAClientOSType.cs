namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PDAClientOSType", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum PDAClientOSType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WindowsMobile = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Android = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AndroidXamarin = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        iOSXamarin = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IOS = 4,
    }
}
