using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLicense_NotificationContact", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpdateLicense_NotificationContactRequest
    {
        [global::System.ServiceModel.MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string APIVersion;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string Handle;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string LicenseGUID;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string ContactGUID;
        
        public UpdateLicense_NotificationContactRequest()
        {
        }
        
        public UpdateLicense_NotificationContactRequest(string APIVersion, string Handle, string LicenseGUID, string ContactGUID)
        {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LicenseGUID = LicenseGUID;
            this.ContactGUID = ContactGUID;
        }
    }
}
