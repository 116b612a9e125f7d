namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceActivityType", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum DeviceActivityType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DriverKnownToUseDevice = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobPulledToDevice = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VehicleDownloaded = JobPulledToDevice,
    }
}
