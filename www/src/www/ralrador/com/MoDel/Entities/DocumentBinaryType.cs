namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentBinaryType", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum DocumentBinaryType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DamagePicture = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Signature = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Picture = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDF = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Thumbnail = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DriverProfilePhoto = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProblemPicture = Picture,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserProfile = DriverProfilePhoto,
    }
}
