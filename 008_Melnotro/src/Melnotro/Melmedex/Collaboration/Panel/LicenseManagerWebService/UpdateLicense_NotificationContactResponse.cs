using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLicense_NotificationContactResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpdateLicense_NotificationContactResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public LicenseManager.Contracts.Data.Result_AddUpdate UpdateResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string Message;

        public UpdateLicense_NotificationContactResponse()
        {
        }

        public UpdateLicense_NotificationContactResponse(LicenseManager.Contracts.Data.Result_AddUpdate UpdateResult, string Message)
        {
            this.UpdateResult = UpdateResult;
            this.Message = Message;
        }
    }
}
