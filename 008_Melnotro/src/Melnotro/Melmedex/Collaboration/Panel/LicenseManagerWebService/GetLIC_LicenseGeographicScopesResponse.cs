using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "GetLIC_LicenseGeographicScopesResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLIC_LicenseGeographicScopesResponse
    {
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public tempuri.org.Result_GetLIC_LicenseGeographicScopes WebResult;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string Message;

        public GetLIC_LicenseGeographicScopesResponse()
        {
        }

        public GetLIC_LicenseGeographicScopesResponse(tempuri.org.Result_GetLIC_LicenseGeographicScopes WebResult, string Message)
        {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }
}
