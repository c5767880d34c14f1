using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateLicenseLease", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ValidateLicenseLeaseRequest
    {
        [global::System.ServiceModel.MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string APIVersion;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string Handle;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string LicenseAssignmentGUID;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string NodeDetails;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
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
