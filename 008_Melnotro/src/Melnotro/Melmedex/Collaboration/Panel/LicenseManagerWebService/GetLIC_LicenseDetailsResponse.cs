using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "GetLIC_LicenseDetailsResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLIC_LicenseDetailsResponse
    {
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public tempuri.org.LIC_LicenseDetails LicenseDetails;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string Message;

        public GetLIC_LicenseDetailsResponse()
        {
        }

        public GetLIC_LicenseDetailsResponse(tempuri.org.LIC_LicenseDetails LicenseDetails, string Message)
        {
            this.LicenseDetails = LicenseDetails;
            this.Message = Message;
        }
    }
}
