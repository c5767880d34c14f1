using System.ComponentModel;
using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "GetAuthenticationModeResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetAuthenticationModeResponse
    {
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string AuthenticationMode;

        public GetAuthenticationModeResponse()
        {
        }

        public GetAuthenticationModeResponse(string AuthenticationMode)
        {
            this.AuthenticationMode = AuthenticationMode;
        }
    }
}
