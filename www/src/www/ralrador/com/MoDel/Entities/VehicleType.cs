namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VehicleType", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum VehicleType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Car = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LCV = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HGV = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Van = LCV,
    }
}
