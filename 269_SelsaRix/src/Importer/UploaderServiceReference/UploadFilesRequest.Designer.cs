namespace SelsaRix.Importer.UploaderServiceReference {
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadFilesRequest", Namespace="http://schemas.datacontract.org/2004/07/SelsaRix.UploaderWcfServiceLibrary")]
    public class UploadFilesRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string bomDocumentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string bomDocumentTypeField;

        private UploadConfiguration configurationField;
        
        private UploadFile[] filesField;
        
        private string projectNameField;
        
        private string requestIdField;
        
        private EStorageType storageTypeField;
        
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
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string bomDocumentId {
            get {
                return this.bomDocumentIdField;
            }
            set {
                if ((object.ReferenceEquals(this.bomDocumentIdField, value) != true)) {
                    this.bomDocumentIdField = value;
                    this.RaisePropertyChanged("bomDocumentId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string bomDocumentType {
            get {
                return this.bomDocumentTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.bomDocumentTypeField, value) != true)) {
                    this.bomDocumentTypeField = value;
                    this.RaisePropertyChanged("bomDocumentType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public UploadConfiguration configuration {
            get {
                return this.configurationField;
            }
            set {
                if ((object.ReferenceEquals(this.configurationField, value) != true)) {
                    this.configurationField = value;
                    this.RaisePropertyChanged("configuration");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public UploadFile[] files {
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
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string projectName {
            get {
                return this.projectNameField;
            }
            set {
                if ((object.ReferenceEquals(this.projectNameField, value) != true)) {
                    this.projectNameField = value;
                    this.RaisePropertyChanged("projectName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string requestId {
            get {
                return this.requestIdField;
            }
            set {
                if ((object.ReferenceEquals(this.requestIdField, value) != true)) {
                    this.requestIdField = value;
                    this.RaisePropertyChanged("requestId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EStorageType storageType {
            get {
                return this.storageTypeField;
            }
            set {
                if ((this.storageTypeField.Equals(value) != true)) {
                    this.storageTypeField = value;
                    this.RaisePropertyChanged("storageType");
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
