namespace invitation.melnotro.com {
    
    /// <summary>
    /// A named value an invitation carries (in no file; written from DTOInvite.Parameters and the
    /// SDK's invitation parameter, Name and Value).
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DTOInviteParameter", Namespace="http://invitation.melnotro.com/")]
    public class DTOInviteParameter {
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
    }
}
