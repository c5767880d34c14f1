using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateStandaloneLicenseResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ActivateStandaloneLicenseResponse
    {
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public tempuri.org.LIC_LeasedLicense LeasedLicense;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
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
