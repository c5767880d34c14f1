using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetLIC_LicenseDetailsResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLIC_LicenseDetailsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public tempuri.org.LIC_LicenseDetails LicenseDetails;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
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
