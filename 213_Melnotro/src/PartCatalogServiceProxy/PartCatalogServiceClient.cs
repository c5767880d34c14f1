namespace PartCatalogServiceProxy
{
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class PartCatalogServiceClient : System.ServiceModel.ClientBase<IPartCatalogService>, IPartCatalogService
    {
        public enum EndpointConfiguration
        {
            EndpointHttp,
            
            EndpointHttps,
        }
        
        public PartCatalogServiceClient(PartCatalogServiceClient.EndpointConfiguration endpointConfiguration) : 
                base(PartCatalogServiceClient.GetBindingForEndpoint(endpointConfiguration), PartCatalogServiceClient.GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public PartCatalogServiceClient(PartCatalogServiceClient.EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(PartCatalogServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public PartCatalogServiceClient(PartCatalogServiceClient.EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(PartCatalogServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public PartCatalogServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public System.Threading.Tasks.Task<PartSourceOptions[]> GetPartSourceOptionsAsync(string sessionId)
        {
            return base.Channel.GetPartSourceOptionsAsync(sessionId);
        }
        
        public System.Threading.Tasks.Task<PartSource[]> GetActiveSuppliersAsync(string sessionId)
        {
            return base.Channel.GetActiveSuppliersAsync(sessionId);
        }
        
        public System.Threading.Tasks.Task<PartSource[]> GetPartSourcesAsync(string sessionId)
        {
            return base.Channel.GetPartSourcesAsync(sessionId);
        }
        
        public System.Threading.Tasks.Task<PartSourceOptions> GetPartSourceOptionsByPartSourceAsync(string sessionId, string partSourceGuid)
        {
            return base.Channel.GetPartSourceOptionsByPartSourceAsync(sessionId, partSourceGuid);
        }
        
        public System.Threading.Tasks.Task UpsertPartSourceOptionsAsync(string sessionId, PartSourceOptions supplierOption)
        {
            return base.Channel.UpsertPartSourceOptionsAsync(sessionId, supplierOption);
        }
        
        public System.Threading.Tasks.Task<PartSource> GetPartSourceAsync(string sessionId, string partSourceGuid)
        {
            return base.Channel.GetPartSourceAsync(sessionId, partSourceGuid);
        }
        
        public System.Threading.Tasks.Task<string> UpsertPartSourceAsync(string sessionId, PartSource partSource)
        {
            return base.Channel.UpsertPartSourceAsync(sessionId, partSource);
        }
        
        public System.Threading.Tasks.Task RemovePartSourceAsync(string sessionId, string partSourceGuid)
        {
            return base.Channel.RemovePartSourceAsync(sessionId, partSourceGuid);
        }
        
        public System.Threading.Tasks.Task ChangeStatePartSourceAsync(string sessionId, string partSourceGuid, bool activeState)
        {
            return base.Channel.ChangeStatePartSourceAsync(sessionId, partSourceGuid, activeState);
        }
        
        public System.Threading.Tasks.Task RebuildSearchIndexByComponentGuidsAsync(string sessionId, string[] componentGuids)
        {
            return base.Channel.RebuildSearchIndexByComponentGuidsAsync(sessionId, componentGuids);
        }
        
        public System.Threading.Tasks.Task<PartSearchResponse[]> SearchPartByKeyWordAsync(string sessionId, PartSearchRequest searchRequest)
        {
            return base.Channel.SearchPartByKeyWordAsync(sessionId, searchRequest);
        }
        
        public System.Threading.Tasks.Task<PartSearchResponse[]> SearchPartBySupplierPartNumberAsync(string sessionId, PartSearchRequest searchRequest)
        {
            return base.Channel.SearchPartBySupplierPartNumberAsync(sessionId, searchRequest);
        }
        
        public System.Threading.Tasks.Task<PartSearchResponse[]> SearchPartByManufacturerPartNumberAsync(string sessionId, PartSearchRequest searchRequest)
        {
            return base.Channel.SearchPartByManufacturerPartNumberAsync(sessionId, searchRequest);
        }
        
        public System.Threading.Tasks.Task UpsertPartChoicesAsync(string sessionId, PartChoiceChange[] changesPartChoices)
        {
            return base.Channel.UpsertPartChoicesAsync(sessionId, changesPartChoices);
        }
        
        public System.Threading.Tasks.Task<PartChoice[]> GetPartChoicesInfoAsync(string sessionId, PartIdentifier partIdentifier)
        {
            return base.Channel.GetPartChoicesInfoAsync(sessionId, partIdentifier);
        }
        
        public System.Threading.Tasks.Task<PartChoice[]> GetMultiplePartChoicesInfoAsync(string sessionId, PartIdentifier[] listOfIdentifier)
        {
            return base.Channel.GetMultiplePartChoicesInfoAsync(sessionId, listOfIdentifier);
        }
        
        public System.Threading.Tasks.Task RemovePartChoicesByComponentAsync(string sessionId, string componentGuid)
        {
            return base.Channel.RemovePartChoicesByComponentAsync(sessionId, componentGuid);
        }
        
        public System.Threading.Tasks.Task RemovePartChoicesByMultipleComponentsAsync(string sessionId, string[] componentGuids)
        {
            return base.Channel.RemovePartChoicesByMultipleComponentsAsync(sessionId, componentGuids);
        }
        
        public System.Threading.Tasks.Task<PartChoice[]> GetPartChoicesByComponentAsync(string sessionId, string componentGuid)
        {
            return base.Channel.GetPartChoicesByComponentAsync(sessionId, componentGuid);
        }
        
        public System.Threading.Tasks.Task<string[]> GetItemGuidsWithPartChoicesModifiedAfterDateAsync(string sessionId, System.DateTime dateTime)
        {
            return base.Channel.GetItemGuidsWithPartChoicesModifiedAfterDateAsync(sessionId, dateTime);
        }
        
        public System.Threading.Tasks.Task<PartChoice[]> GetPartChoicesByMultipleComponentsAsync(string sessionId, string[] componentGuids)
        {
            return base.Channel.GetPartChoicesByMultipleComponentsAsync(sessionId, componentGuids);
        }
        
        public System.Threading.Tasks.Task<ComponentDynamicData[]> GetComponentDynamicDataAsync(string sessionId, string[] componentGuids, string[] options)
        {
            return base.Channel.GetComponentDynamicDataAsync(sessionId, componentGuids, options);
        }
        
        public System.Threading.Tasks.Task<int> GetPartChoicesCountAsync(string sessionId)
        {
            return base.Channel.GetPartChoicesCountAsync(sessionId);
        }
        
        public System.Threading.Tasks.Task<ComponentPartChoiceAccess[]> CanChangePartChoicesAsync(string sessionId, string[] components)
        {
            return base.Channel.CanChangePartChoicesAsync(sessionId, components);
        }
        
        public System.Threading.Tasks.Task<bool> HasOperationPartChoiceManagementAsync(string sessionId)
        {
            return base.Channel.HasOperationPartChoiceManagementAsync(sessionId);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.EndpointHttp))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.EndpointHttps))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.EndpointHttp))
            {
                return new System.ServiceModel.EndpointAddress("http://localhost:9780/catalog2/PartCatalogService.svc");
            }
            if ((endpointConfiguration == EndpointConfiguration.EndpointHttps))
            {
                return new System.ServiceModel.EndpointAddress("https://localhost:9785/catalog2/PartCatalogService.svc");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }

        public PartCatalogServiceClient(string serviceUrl) :
                base(Melnotro.Sdk.DxpAppServer.WcfUtils.CreateBindingByUrl(serviceUrl), new System.ServiceModel.EndpointAddress(serviceUrl))
        {
            if (Endpoint.Binding is System.ServiceModel.BasicHttpBinding basicBinding)
                Melnotro.Sdk.DxpAppServer.ClientUtils.SetupClientProxy(this, basicBinding, new System.Uri(serviceUrl), null);
            Melnotro.Sdk.DxpAppServer.ClientUtils.SetDefaultBehaviours(Endpoint, "PartCatalogServiceClient");
        }
    }
}
