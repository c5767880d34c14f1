using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "GetLicenseDetailsResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLicenseDetailsResponse
    {
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public tempuri.org.LicenseDetails LicenseDetails;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string Message;

        public GetLicenseDetailsResponse()
        {
        }

        public GetLicenseDetailsResponse(tempuri.org.LicenseDetails LicenseDetails, string Message)
        {
            this.LicenseDetails = LicenseDetails;
            this.Message = Message;
        }
    }
}
