using System;
using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateStandaloneLicense", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ActivateStandaloneLicenseRequest
    {
        [global::System.ServiceModel.MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string APIVersion;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string Handle;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string ProductLineGUID;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string LicenseGUID;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string Version;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public string ActivatingSoftware;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
        public string NodeDetails;
        
        public ActivateStandaloneLicenseRequest()
        {
        }
        
        public ActivateStandaloneLicenseRequest(string APIVersion, string Handle, string ProductLineGUID, string LicenseGUID, string Version, string ActivatingSoftware, string NodeDetails)
        {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ProductLineGUID = ProductLineGUID;
            this.LicenseGUID = LicenseGUID;
            this.Version = Version;
            this.ActivatingSoftware = ActivatingSoftware;
            this.NodeDetails = NodeDetails;
        }
    }
}
