using System;
using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetLIC_LicenseKinds", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLIC_LicenseKindsRequest
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string APIVersion;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string Handle;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public System.DateTime LastExecuted;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string Filter;
        
        public GetLIC_LicenseKindsRequest()
        {
        }
        
        public GetLIC_LicenseKindsRequest(string APIVersion, string Handle, System.DateTime LastExecuted, string Filter)
        {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LastExecuted = LastExecuted;
            this.Filter = Filter;
        }
    }
}
