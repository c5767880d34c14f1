using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetLicenseDetailsResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLicenseDetailsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public tempuri.org.LicenseDetails LicenseDetails;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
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
