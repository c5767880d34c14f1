using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateStandaloneLicenseResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ActivateStandaloneLicenseResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public tempuri.org.LIC_LeasedLicense LeasedLicense;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string Message;

        public ActivateStandaloneLicenseResponse()
        {
        }

        public ActivateStandaloneLicenseResponse(tempuri.org.LIC_LeasedLicense LeasedLicense, string Message)
        {
            this.LeasedLicense = LeasedLicense;
            this.Message = Message;
        }
    }
}
