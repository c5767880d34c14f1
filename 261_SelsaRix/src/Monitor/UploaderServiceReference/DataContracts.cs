#pragma warning disable 1591

// The data contracts of the uploader service (part 228, DataModels.cs) that IUploaderService in
// Reference.cs names, with the members the monitor reads. The request contracts the monitor never
// sends keep what they carry in ExtensionData.
namespace SelsaRix.Monitor.UploaderServiceReference {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadConfiguration", Namespace="http://schemas.datacontract.org/2004/07/SelsaRix.UploaderWcfServiceLibrary")]
    public class UploadConfiguration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <remarks/>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadFile", Namespace="http://schemas.datacontract.org/2004/07/SelsaRix.UploaderWcfServiceLibrary")]
    public class UploadFile : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <remarks/>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadFilesRequest", Namespace="http://schemas.datacontract.org/2004/07/SelsaRix.UploaderWcfServiceLibrary")]
    public class UploadFilesRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <remarks/>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetUploadsState", Namespace="http://schemas.datacontract.org/2004/07/SelsaRix.UploaderWcfServiceLibrary")]
    public class GetUploadsState : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serviceVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelsaRix.Monitor.UploaderServiceReference.UploadDataInfo[] dataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelsaRix.Monitor.UploaderServiceReference.UploadFileInfo[] filesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string selsaRixUrlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string bomTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int warnMessageCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int errorMessageCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int fatalMessageCountField;
        
        /// <remarks/>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string serviceVersion {
            get {
                return this.serviceVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.serviceVersionField, value) != true)) {
                    this.serviceVersionField = value;
                    this.RaisePropertyChanged("serviceVersion");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelsaRix.Monitor.UploaderServiceReference.UploadDataInfo[] data {
            get {
                return this.dataField;
            }
            set {
                if ((object.ReferenceEquals(this.dataField, value) != true)) {
                    this.dataField = value;
                    this.RaisePropertyChanged("data");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelsaRix.Monitor.UploaderServiceReference.UploadFileInfo[] files {
            get {
                return this.filesField;
            }
            set {
                if ((object.ReferenceEquals(this.filesField, value) != true)) {
                    this.filesField = value;
                    this.RaisePropertyChanged("files");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string selsaRixUrl {
            get {
                return this.selsaRixUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.selsaRixUrlField, value) != true)) {
                    this.selsaRixUrlField = value;
                    this.RaisePropertyChanged("selsaRixUrl");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string bomType {
            get {
                return this.bomTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.bomTypeField, value) != true)) {
                    this.bomTypeField = value;
                    this.RaisePropertyChanged("bomType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int warnMessageCount {
            get {
                return this.warnMessageCountField;
            }
            set {
                if ((this.warnMessageCountField.Equals(value) != true)) {
                    this.warnMessageCountField = value;
                    this.RaisePropertyChanged("warnMessageCount");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int errorMessageCount {
            get {
                return this.errorMessageCountField;
            }
            set {
                if ((this.errorMessageCountField.Equals(value) != true)) {
                    this.errorMessageCountField = value;
                    this.RaisePropertyChanged("errorMessageCount");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fatalMessageCount {
            get {
                return this.fatalMessageCountField;
            }
            set {
                if ((this.fatalMessageCountField.Equals(value) != true)) {
                    this.fatalMessageCountField = value;
                    this.RaisePropertyChanged("fatalMessageCount");
                }
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadDataInfo", Namespace="http://schemas.datacontract.org/2004/07/SelsaRix.UploaderWcfServiceLibrary")]
    public class UploadDataInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelsaRix.Monitor.UploaderServiceReference.DataType typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelsaRix.Monitor.UploaderServiceReference.DataStatus stateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string toolTipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long dateAddedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string idField;
        
        /// <remarks/>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelsaRix.Monitor.UploaderServiceReference.DataType type {
            get {
                return this.typeField;
            }
            set {
                if ((this.typeField.Equals(value) != true)) {
                    this.typeField = value;
                    this.RaisePropertyChanged("type");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelsaRix.Monitor.UploaderServiceReference.DataStatus state {
            get {
                return this.stateField;
            }
            set {
                if ((this.stateField.Equals(value) != true)) {
                    this.stateField = value;
                    this.RaisePropertyChanged("state");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string toolTip {
            get {
                return this.toolTipField;
            }
            set {
                if ((object.ReferenceEquals(this.toolTipField, value) != true)) {
                    this.toolTipField = value;
                    this.RaisePropertyChanged("toolTip");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long dateAdded {
            get {
                return this.dateAddedField;
            }
            set {
                if ((this.dateAddedField.Equals(value) != true)) {
                    this.dateAddedField = value;
                    this.RaisePropertyChanged("dateAdded");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                if ((object.ReferenceEquals(this.idField, value) != true)) {
                    this.idField = value;
                    this.RaisePropertyChanged("id");
                }
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadFileInfo", Namespace="http://schemas.datacontract.org/2004/07/SelsaRix.UploaderWcfServiceLibrary")]
    public class UploadFileInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelsaRix.Monitor.UploaderServiceReference.EStorageType storageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelsaRix.Monitor.UploaderServiceReference.EUploadStatus statusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime dateAddedField;
        
        /// <remarks/>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelsaRix.Monitor.UploaderServiceReference.EStorageType storage {
            get {
                return this.storageField;
            }
            set {
                if ((this.storageField.Equals(value) != true)) {
                    this.storageField = value;
                    this.RaisePropertyChanged("storage");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelsaRix.Monitor.UploaderServiceReference.EUploadStatus status {
            get {
                return this.statusField;
            }
            set {
                if ((this.statusField.Equals(value) != true)) {
                    this.statusField = value;
                    this.RaisePropertyChanged("status");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime dateAdded {
            get {
                return this.dateAddedField;
            }
            set {
                if ((this.dateAddedField.Equals(value) != true)) {
                    this.dateAddedField = value;
                    this.RaisePropertyChanged("dateAdded");
                }
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
