using System.ComponentModel;
using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetAuthenticationModeResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetAuthenticationModeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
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
