/*
 * Declares the DTOInvite data contract and, after the namespace block, InvitationService1p0Client,
 * which forwards every IInvitationService1p0 operation through its ClientBase channel. A caller
 * fills a DTOInvite and sends it with CreateInvite, which returns a string. GetInvite, CloseInvite
 * and FinalizeWorkspacesInvite each take a requestId string. The client passes all values through
 * unchanged.
 */
namespace invitation.melnotro.com {
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DTOInvite", Namespace="http://invitation.melnotro.com/")]
    public class DTOInvite : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// Keeps incoming elements that DTOInvite has no member for. Serializing the same instance
        /// again writes them back, so a read-modify-send round trip does not drop data added by a
        /// newer sender.
        /// </summary>
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string InviteeEmailField;
        
        private string MessageField;
        
        /// <summary>
        /// Null and an empty array are different on the wire: null is written as a nil element,
        /// while an empty array is written as an element with no items.
        /// </summary>
        private DTOInviteParameter[] ParametersField;
        
        private string RequestIdField;
        
        private string TemplateField;
        
        /// <summary>
        /// Nullable, so null means no expiry value was given. With EmitDefaultValue left true, a
        /// null ValidUntil is still written, as a nil element.
        /// </summary>
        private System.Nullable<System.DateTime> ValidUntilField;
        
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string InviteeEmail {
            get {
                return this.InviteeEmailField;
            }
            set {
                this.InviteeEmailField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DTOInviteParameter[] Parameters {
            get {
                return this.ParametersField;
            }
            set {
                this.ParametersField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestId {
            get {
                return this.RequestIdField;
            }
            set {
                this.RequestIdField = value;
            }
        }
        
        /// <summary>
        /// The wire name comes from the property, so this member travels as Type; the backing
        /// field's name, TemplateField, has no effect on serialization.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TemplateField;
            }
            set {
                this.TemplateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ValidUntil {
            get {
                return this.ValidUntilField;
            }
            set {
                this.ValidUntilField = value;
            }
        }
    }
}

/// <summary>
/// Lives in the global namespace like the routing client. After a faulted call, the instance is
/// aborted and replaced rather than reused.
/// </summary>
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class InvitationService1p0Client : global::System.ServiceModel.ClientBase<IInvitationService1p0>, IInvitationService1p0 {
    
    public InvitationService1p0Client() {
    }
    
    public InvitationService1p0Client(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public InvitationService1p0Client(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public InvitationService1p0Client(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public InvitationService1p0Client(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public string CreateInvite(invitation.melnotro.com.DTOInvite invite) {
        return base.Channel.CreateInvite(invite);
    }
    
    public global::System.Threading.Tasks.Task<string> CreateInviteAsync(invitation.melnotro.com.DTOInvite invite) {
        return base.Channel.CreateInviteAsync(invite);
    }
    
    /// <summary>
    /// Returns nothing; any failure reaches the caller only as an exception from the channel.
    /// </summary>
    public void CloseInvite(string requestId) {
        base.Channel.CloseInvite(requestId);
    }
    
    public global::System.Threading.Tasks.Task CloseInviteAsync(string requestId) {
        return base.Channel.CloseInviteAsync(requestId);
    }
    
    public invitation.melnotro.com.DTOInvite GetInvite(string requestId) {
        return base.Channel.GetInvite(requestId);
    }
    
    public global::System.Threading.Tasks.Task<invitation.melnotro.com.DTOInvite> GetInviteAsync(string requestId) {
        return base.Channel.GetInviteAsync(requestId);
    }
    
    /// <summary>
    /// Takes only a requestId, the same as CloseInvite; nothing in this client checks that the id
    /// came from an earlier CreateInvite.
    /// </summary>
    public void FinalizeWorkspacesInvite(string requestId) {
        base.Channel.FinalizeWorkspacesInvite(requestId);
    }
    
    public global::System.Threading.Tasks.Task FinalizeWorkspacesInviteAsync(string requestId) {
        return base.Channel.FinalizeWorkspacesInviteAsync(requestId);
    }
}
