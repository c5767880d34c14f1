using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLIC_Licenses", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpdateLIC_LicensesRequest
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string APIVersion;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string Handle;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public tempuri.org.MorfikListOfLIC_LicenseN9IXULyb Records;
        
        public UpdateLIC_LicensesRequest()
        {
        }
        
        public UpdateLIC_LicensesRequest(string APIVersion, string Handle, tempuri.org.MorfikListOfLIC_LicenseN9IXULyb Records)
        {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.Records = Records;
        }
    }
}
