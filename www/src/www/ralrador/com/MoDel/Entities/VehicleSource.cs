namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VehicleSource", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum VehicleSource : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OpenAPI = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Portal = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Incubator = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobProvider = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Leaselink = 5,
    }
}
