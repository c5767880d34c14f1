using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLicense_NotificationContact", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpdateLicense_NotificationContactRequest
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string APIVersion;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string Handle;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string LicenseGUID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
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
