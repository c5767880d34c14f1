using System;
using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateStandaloneLicense", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ActivateStandaloneLicenseRequest
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string APIVersion;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string Handle;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string ProductLineGUID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string LicenseGUID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string Version;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public string ActivatingSoftware;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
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
