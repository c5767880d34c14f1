#pragma warning disable 1591

// The client of the uploader service (IUploaderService in Reference.cs) that the monitor's
// ServiceManager opens over a named pipe.
namespace SelsaRix.Monitor.UploaderServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UploaderServiceClient : System.ServiceModel.ClientBase<SelsaRix.Monitor.UploaderServiceReference.IUploaderService>, SelsaRix.Monitor.UploaderServiceReference.IUploaderService {
        
        public UploaderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void SendData(SelsaRix.Monitor.UploaderServiceReference.UploadConfiguration configuration, System.Collections.Generic.Dictionary<string, SelsaRix.Monitor.UploaderServiceReference.UploadFile[]> uploadFiles, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> linkMapping) {
            base.Channel.SendData(configuration, uploadFiles, linkMapping);
        }
        
        public System.Threading.Tasks.Task SendDataAsync(SelsaRix.Monitor.UploaderServiceReference.UploadConfiguration configuration, System.Collections.Generic.Dictionary<string, SelsaRix.Monitor.UploaderServiceReference.UploadFile[]> uploadFiles, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> linkMapping) {
            return base.Channel.SendDataAsync(configuration, uploadFiles, linkMapping);
        }
        
        public bool UploadFiles(SelsaRix.Monitor.UploaderServiceReference.UploadFilesRequest data) {
            return base.Channel.UploadFiles(data);
        }
        
        public System.Threading.Tasks.Task<bool> UploadFilesAsync(SelsaRix.Monitor.UploaderServiceReference.UploadFilesRequest data) {
            return base.Channel.UploadFilesAsync(data);
        }
        
        public SelsaRix.Monitor.UploaderServiceReference.GetUploadsState GetUploads() {
            return base.Channel.GetUploads();
        }
        
        public System.Threading.Tasks.Task<SelsaRix.Monitor.UploaderServiceReference.GetUploadsState> GetUploadsAsync() {
            return base.Channel.GetUploadsAsync();
        }
        
        public void ClearUploadsData() {
            base.Channel.ClearUploadsData();
        }
        
        public System.Threading.Tasks.Task ClearUploadsDataAsync() {
            return base.Channel.ClearUploadsDataAsync();
        }
        
        public void SetActiveState(bool state) {
            base.Channel.SetActiveState(state);
        }
        
        public System.Threading.Tasks.Task SetActiveStateAsync(bool state) {
            return base.Channel.SetActiveStateAsync(state);
        }
    }
}

#pragma warning restore 1591
