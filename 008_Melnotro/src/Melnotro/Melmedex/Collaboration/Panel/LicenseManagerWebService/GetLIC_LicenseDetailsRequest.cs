using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "GetLIC_LicenseDetails", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLIC_LicenseDetailsRequest
    {
        [global::System.ServiceModel.MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string APIVersion;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string Handle;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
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
