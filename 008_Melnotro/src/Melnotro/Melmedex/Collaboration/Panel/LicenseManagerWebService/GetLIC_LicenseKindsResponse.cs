using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "GetLIC_LicenseKindsResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLIC_LicenseKindsResponse
    {
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public tempuri.org.Result_GetLIC_LicenseKinds WebResult;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string Message;

        public GetLIC_LicenseKindsResponse()
        {
        }

        public GetLIC_LicenseKindsResponse(tempuri.org.Result_GetLIC_LicenseKinds WebResult, string Message)
        {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }
}
