using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLicense_NotificationContactResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpdateLicense_NotificationContactResponse
    {
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public global::LicenseManager.Contracts.Data.Result_AddUpdate UpdateResult;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string Message;

        public UpdateLicense_NotificationContactResponse()
        {
        }

        public UpdateLicense_NotificationContactResponse(global::LicenseManager.Contracts.Data.Result_AddUpdate UpdateResult, string Message)
        {
            this.UpdateResult = UpdateResult;
            this.Message = Message;
        }
    }
}
