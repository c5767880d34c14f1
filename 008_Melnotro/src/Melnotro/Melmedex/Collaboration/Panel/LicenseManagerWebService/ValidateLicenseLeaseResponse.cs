using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateLicenseLeaseResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ValidateLicenseLeaseResponse
    {
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public bool SeatCountStillExceeded;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public bool ForceReleaseSeat;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public bool ReacquireSeat;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string ForceReleasedByName;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public string ForceReleasedComment;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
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
