using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetLIC_LicenseDetails", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLIC_LicenseDetailsRequest
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string APIVersion;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string Handle;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string Filter;
        
        public GetLIC_LicenseDetailsRequest()
        {
        }
        
        public GetLIC_LicenseDetailsRequest(string APIVersion, string Handle, string Filter)
        {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.Filter = Filter;
        }
    }
}
