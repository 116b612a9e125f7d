namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JobProfileType", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum JobProfileType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Movement = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnSiteInspection = 1,
    }
}
