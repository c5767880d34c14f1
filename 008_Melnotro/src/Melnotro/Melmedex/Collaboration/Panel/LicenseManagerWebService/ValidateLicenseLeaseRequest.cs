using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateLicenseLease", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ValidateLicenseLeaseRequest
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string APIVersion;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string Handle;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string LicenseAssignmentGUID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string NodeDetails;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public bool SeatCountWasExceeded;
        
        public ValidateLicenseLeaseRequest()
        {
        }
        
        public ValidateLicenseLeaseRequest(string APIVersion, string Handle, string LicenseAssignmentGUID, string NodeDetails, bool SeatCountWasExceeded)
        {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LicenseAssignmentGUID = LicenseAssignmentGUID;
            this.NodeDetails = NodeDetails;
            this.SeatCountWasExceeded = SeatCountWasExceeded;
        }
    }
}
