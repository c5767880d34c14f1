using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;

namespace SelsaRix.Importer.UploaderServiceReference {
    
    /// <summary>
    /// Data container of uploading file metadata
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadFileInfo", Namespace="http://schemas.datacontract.org/2004/07/SelsaRix.UploaderWcfServiceLibrary")]
    [Serializable()]
    public partial class UploadFileInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalField()]
        private string commentField;
        
        [OptionalField()]
        private System.DateTime dateAddedField;
        
        [OptionalField()]
        private string nameField;
        
        [OptionalField()]
        private EUploadStatus statusField;
        
        [OptionalField()]
        private EStorageType storageField;
        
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
        public string comment {
            get {
                return this.commentField;
            }
            set {
                if ((object.ReferenceEquals(this.commentField, value) != true)) {
                    this.commentField = value;
                    this.RaisePropertyChanged("comment");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EUploadStatus status {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EStorageType storage {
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
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public partial class UploaderServiceClient : System.ServiceModel.ClientBase<IUploaderService>, IUploaderService {
        
        public UploaderServiceClient() {
        }
        
        public UploaderServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UploaderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UploaderServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UploaderServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public void SendData(global::SelsaRix.Importer.UploaderServiceReference.UploadConfiguration configuration, global::System.Collections.Generic.Dictionary<string, global::SelsaRix.Importer.UploaderServiceReference.UploadFile[]> uploadFiles, global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>> linkMapping) {
            base.Channel.SendData(configuration, uploadFiles, linkMapping);
        }
        
        public System.Threading.Tasks.Task SendDataAsync(global::SelsaRix.Importer.UploaderServiceReference.UploadConfiguration configuration, global::System.Collections.Generic.Dictionary<string, global::SelsaRix.Importer.UploaderServiceReference.UploadFile[]> uploadFiles, global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>> linkMapping) {
            return base.Channel.SendDataAsync(configuration, uploadFiles, linkMapping);
        }
        
        public bool UploadFiles(global::SelsaRix.Importer.UploaderServiceReference.UploadFilesRequest data) {
            return base.Channel.UploadFiles(data);
        }
        
        public System.Threading.Tasks.Task<bool> UploadFilesAsync(global::SelsaRix.Importer.UploaderServiceReference.UploadFilesRequest data) {
            return base.Channel.UploadFilesAsync(data);
        }
        
        public global::SelsaRix.Importer.UploaderServiceReference.GetUploadsState GetUploads() {
            return base.Channel.GetUploads();
        }
        
        public System.Threading.Tasks.Task<global::SelsaRix.Importer.UploaderServiceReference.GetUploadsState> GetUploadsAsync() {
            return base.Channel.GetUploadsAsync();
        }
        
        public void ClearUploadsData() {
            base.Channel.ClearUploadsData();
        }
        
        public void SetActiveState(bool state) {
            base.Channel.SetActiveState(state);
        }
        
        public System.Threading.Tasks.Task SetActiveStateAsync(bool state) {
            return base.Channel.SetActiveStateAsync(state);
        }
    }
}
