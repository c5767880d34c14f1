namespace invitation.melnotro.com {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Invite", Namespace="http://schemas.datacontract.org/2004/07/Melnotro.Melmedex.Collaboration.Comm" +
        "on.Operations.InviteOperations.Dtos")]
    [System.SerializableAttribute()]
    public partial class DTOInvite : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DesignWorkspaceIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InviteIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCreateInvitationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SimulationTypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DesignWorkspaceId {
            get {
                return this.DesignWorkspaceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DesignWorkspaceIdField, value) != true)) {
                    this.DesignWorkspaceIdField = value;
                    this.RaisePropertyChanged("DesignWorkspaceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InviteId {
            get {
                return this.InviteIdField;
            }
            set {
                if ((object.ReferenceEquals(this.InviteIdField, value) != true)) {
                    this.InviteIdField = value;
                    this.RaisePropertyChanged("InviteId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCreateInvitation {
            get {
                return this.IsCreateInvitationField;
            }
            set {
                if ((this.IsCreateInvitationField.Equals(value) != true)) {
                    this.IsCreateInvitationField = value;
                    this.RaisePropertyChanged("IsCreateInvitation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SimulationType {
            get {
                return this.SimulationTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.SimulationTypeField, value) != true)) {
                    this.SimulationTypeField = value;
                    this.RaisePropertyChanged("SimulationType");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
