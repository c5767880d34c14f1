#pragma warning disable 1591

namespace Melnotro.Designer.Mechatronic.Platform.McadService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class McadServiceClient : System.ServiceModel.ClientBase<Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService>, Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService {
        
        public McadServiceClient() {
        }
        
        public McadServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public McadServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public McadServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public McadServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountResponse Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService.GetRevisionsCount(Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountRequest request) {
            return base.Channel.GetRevisionsCount(request);
        }
        
        public Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountResponseBody GetRevisionsCount(Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountRequestBody GetRevisionsCount1) {
            Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountRequest inValue = new Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountRequest();
            inValue.GetRevisionsCount = GetRevisionsCount1;
            Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountResponse retVal = ((Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService)(this)).GetRevisionsCount(inValue);
            return retVal.GetRevisionsCountResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountResponse> Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService.GetRevisionsCountAsync(Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountRequest request) {
            return base.Channel.GetRevisionsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountResponse> GetRevisionsCountAsync(Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountRequestBody GetRevisionsCount) {
            Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountRequest inValue = new Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsCountRequest();
            inValue.GetRevisionsCount = GetRevisionsCount;
            return ((Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService)(this)).GetRevisionsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Melnotro.Designer.Mechatronic.Platform.McadService.PullResponse Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService.Pull(Melnotro.Designer.Mechatronic.Platform.McadService.PullRequest request) {
            return base.Channel.Pull(request);
        }
        
        public Melnotro.Designer.Mechatronic.Platform.McadService.PullResponseBody Pull(Melnotro.Designer.Mechatronic.Platform.McadService.PullRequestBody Pull1) {
            Melnotro.Designer.Mechatronic.Platform.McadService.PullRequest inValue = new Melnotro.Designer.Mechatronic.Platform.McadService.PullRequest();
            inValue.Pull = Pull1;
            Melnotro.Designer.Mechatronic.Platform.McadService.PullResponse retVal = ((Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService)(this)).Pull(inValue);
            return retVal.PullResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Melnotro.Designer.Mechatronic.Platform.McadService.PullResponse> Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService.PullAsync(Melnotro.Designer.Mechatronic.Platform.McadService.PullRequest request) {
            return base.Channel.PullAsync(request);
        }
        
        public System.Threading.Tasks.Task<Melnotro.Designer.Mechatronic.Platform.McadService.PullResponse> PullAsync(Melnotro.Designer.Mechatronic.Platform.McadService.PullRequestBody Pull) {
            Melnotro.Designer.Mechatronic.Platform.McadService.PullRequest inValue = new Melnotro.Designer.Mechatronic.Platform.McadService.PullRequest();
            inValue.Pull = Pull;
            return ((Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService)(this)).PullAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsResponse Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService.GetRevisions(Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsRequest request) {
            return base.Channel.GetRevisions(request);
        }
        
        public Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsResponseBody GetRevisions(Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsRequestBody GetRevisions1) {
            Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsRequest inValue = new Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsRequest();
            inValue.GetRevisions = GetRevisions1;
            Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsResponse retVal = ((Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService)(this)).GetRevisions(inValue);
            return retVal.GetRevisionsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsResponse> Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService.GetRevisionsAsync(Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsRequest request) {
            return base.Channel.GetRevisionsAsync(request);
        }
        
        public System.Threading.Tasks.Task<Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsResponse> GetRevisionsAsync(Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsRequestBody GetRevisions) {
            Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsRequest inValue = new Melnotro.Designer.Mechatronic.Platform.McadService.GetRevisionsRequest();
            inValue.GetRevisions = GetRevisions;
            return ((Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService)(this)).GetRevisionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResponse Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService.ApplyChanges(Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesRequest request) {
            return base.Channel.ApplyChanges(request);
        }
        
        public Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResponseResponseBody ApplyChanges(Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesRequestBody ApplyChanges1) {
            Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesRequest inValue = new Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesRequest();
            inValue.ApplyChanges = ApplyChanges1;
            Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResponse retVal = ((Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService)(this)).ApplyChanges(inValue);
            return retVal.ApplyChangesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResponse> Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService.ApplyChangesAsync(Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesRequest request) {
            return base.Channel.ApplyChangesAsync(request);
        }
        
        public System.Threading.Tasks.Task<Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResponse> ApplyChangesAsync(Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesRequestBody ApplyChanges) {
            Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesRequest inValue = new Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesRequest();
            inValue.ApplyChanges = ApplyChanges;
            return ((Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService)(this)).ApplyChangesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationResponse Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService.GetChangesApplication(Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationRequest request) {
            return base.Channel.GetChangesApplication(request);
        }
        
        public Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationResponseBody GetChangesApplication(Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationRequestBody GetChangesApplication1) {
            Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationRequest inValue = new Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationRequest();
            inValue.GetChangesApplication = GetChangesApplication1;
            Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationResponse retVal = ((Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService)(this)).GetChangesApplication(inValue);
            return retVal.ChangesApplicationResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationResponse> Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService.GetChangesApplicationAsync(Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationRequest request) {
            return base.Channel.GetChangesApplicationAsync(request);
        }
        
        public System.Threading.Tasks.Task<Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationResponse> GetChangesApplicationAsync(Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationRequestBody GetChangesApplication) {
            Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationRequest inValue = new Melnotro.Designer.Mechatronic.Platform.McadService.ChangesApplicationRequest();
            inValue.GetChangesApplication = GetChangesApplication;
            return ((Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService)(this)).GetChangesApplicationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultResponse Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService.GetApplyChangeResult(Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultRequest request) {
            return base.Channel.GetApplyChangeResult(request);
        }
        
        public Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultResponseBody GetApplyChangeResult(Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultRequestBody GetApplyChangeResult1) {
            Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultRequest inValue = new Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultRequest();
            inValue.GetApplyChangeResult = GetApplyChangeResult1;
            Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultResponse retVal = ((Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService)(this)).GetApplyChangeResult(inValue);
            return retVal.ApplyChangesResultResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultResponse> Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService.GetApplyChangeResultAsync(Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultRequest request) {
            return base.Channel.GetApplyChangeResultAsync(request);
        }
        
        public System.Threading.Tasks.Task<Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultResponse> GetApplyChangeResultAsync(Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultRequestBody GetApplyChangeResult) {
            Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultRequest inValue = new Melnotro.Designer.Mechatronic.Platform.McadService.ApplyChangesResultRequest();
            inValue.GetApplyChangeResult = GetApplyChangeResult;
            return ((Melnotro.Designer.Mechatronic.Platform.McadService.IMcadService)(this)).GetApplyChangeResultAsync(inValue);
        }
    }
}

#pragma warning restore 1591
