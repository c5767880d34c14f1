using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateLicenseLeaseResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ValidateLicenseLeaseResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public bool SeatCountStillExceeded;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public bool ForceReleaseSeat;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public bool ReacquireSeat;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string ForceReleasedByName;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public string ForceReleasedComment;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
        public string Message;

        public ValidateLicenseLeaseResponse()
        {
        }

        public ValidateLicenseLeaseResponse(bool SeatCountStillExceeded, bool ForceReleaseSeat, bool ReacquireSeat, string ForceReleasedByName, string ForceReleasedComment, string Message)
        {
            this.SeatCountStillExceeded = SeatCountStillExceeded;
            this.ForceReleaseSeat = ForceReleaseSeat;
            this.ReacquireSeat = ReacquireSeat;
            this.ForceReleasedByName = ForceReleasedByName;
            this.ForceReleasedComment = ForceReleasedComment;
            this.Message = Message;
        }
    }
}
