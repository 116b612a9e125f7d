namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubmitStatus", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum SubmitStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fail = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stored = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlreadySent = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProcess = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rejected = 5,
    }
}
