namespace SelsaRix.Importer.UploaderServiceReference {
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadConfiguration", Namespace="http://schemas.datacontract.org/2004/07/SelsaRix.UploaderWcfServiceLibrary")]
    public class UploadConfiguration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string selsaRixLoginField;
        
        private string selsaRixPasswordField;
        
        private string selsaRixUrlField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string folderPathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string storageSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string bomTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cloudTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool viewsGenerationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string viewColumnFilterField;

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
        public string selsaRixLogin {
            get {
                return this.selsaRixLoginField;
            }
            set {
                if ((object.ReferenceEquals(this.selsaRixLoginField, value) != true)) {
                    this.selsaRixLoginField = value;
                    this.RaisePropertyChanged("selsaRixLogin");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string selsaRixPassword {
            get {
                return this.selsaRixPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.selsaRixPasswordField, value) != true)) {
                    this.selsaRixPasswordField = value;
                    this.RaisePropertyChanged("selsaRixPassword");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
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
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string storageSettings {
            get {
                return this.storageSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.storageSettingsField, value) != true)) {
                    this.storageSettingsField = value;
                    this.RaisePropertyChanged("storageSettings");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string folderPath {
            get {
                return this.folderPathField;
            }
            set {
                if ((object.ReferenceEquals(this.folderPathField, value) != true)) {
                    this.folderPathField = value;
                    this.RaisePropertyChanged("folderPath");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string cloudType {
            get {
                return this.cloudTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.cloudTypeField, value) != true)) {
                    this.cloudTypeField = value;
                    this.RaisePropertyChanged("cloudType");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool viewsGeneration {
            get {
                return this.viewsGenerationField;
            }
            set {
                if ((this.viewsGenerationField.Equals(value) != true)) {
                    this.viewsGenerationField = value;
                    this.RaisePropertyChanged("viewsGeneration");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string viewColumnFilter {
            get {
                return this.viewColumnFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.viewColumnFilterField, value) != true)) {
                    this.viewColumnFilterField = value;
                    this.RaisePropertyChanged("viewColumnFilter");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadFile", Namespace="http://schemas.datacontract.org/2004/07/SelsaRix.UploaderWcfServiceLibrary")]
    public class UploadFile : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool deleteField;
        
        private string filePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fileTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string parentIdField;
        
        private string sourceIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameIdField;
        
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
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool delete {
            get {
                return this.deleteField;
            }
            set {
                if ((this.deleteField.Equals(value) != true)) {
                    this.deleteField = value;
                    this.RaisePropertyChanged("delete");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string filePath {
            get {
                return this.filePathField;
            }
            set {
                if ((object.ReferenceEquals(this.filePathField, value) != true)) {
                    this.filePathField = value;
                    this.RaisePropertyChanged("filePath");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string fileType {
            get {
                return this.fileTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.fileTypeField, value) != true)) {
                    this.fileTypeField = value;
                    this.RaisePropertyChanged("fileType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string parentId {
            get {
                return this.parentIdField;
            }
            set {
                if ((object.ReferenceEquals(this.parentIdField, value) != true)) {
                    this.parentIdField = value;
                    this.RaisePropertyChanged("parentId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string sourceId {
            get {
                return this.sourceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.sourceIdField, value) != true)) {
                    this.sourceIdField = value;
                    this.RaisePropertyChanged("sourceId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string nameId {
            get {
                return this.nameIdField;
            }
            set {
                if ((object.ReferenceEquals(this.nameIdField, value) != true)) {
                    this.nameIdField = value;
                    this.RaisePropertyChanged("nameId");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="GetUploadsState", Namespace="http://schemas.datacontract.org/2004/07/SelsaRix.UploaderWcfServiceLibrary")]
    public class GetUploadsState : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool activeStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UploadFileInfo[] filesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serviceVersionField;

        /// <remarks/>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool activeStatus
        {
            get
            {
                return this.activeStatusField;
            }
            set
            {
                if ((this.activeStatusField.Equals(value) != true))
                {
                    this.activeStatusField = value;
                    this.RaisePropertyChanged("activeStatus");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UploadFileInfo[] files
        {
            get
            {
                return this.filesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.filesField, value) != true))
                {
                    this.filesField = value;
                    this.RaisePropertyChanged("files");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string serviceVersion
        {
            get
            {
                return this.serviceVersionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.serviceVersionField, value) != true))
                {
                    this.serviceVersionField = value;
                    this.RaisePropertyChanged("serviceVersion");
                }
            }
        }
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
