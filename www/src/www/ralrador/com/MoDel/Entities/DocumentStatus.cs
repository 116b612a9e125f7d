namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentStatus", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum DocumentStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = -3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Archived = -2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deleted = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProcess = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoTCardFound = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TransferedToPDA = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SubmittedWithoutPictures = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Submitted = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rendered = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stored = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Confirmed = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Complete = 11,
    }
}
