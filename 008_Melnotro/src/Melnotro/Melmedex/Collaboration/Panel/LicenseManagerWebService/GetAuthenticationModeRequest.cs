using System.ComponentModel;
using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped = false)]
    public class GetAuthenticationModeRequest
    {
        public GetAuthenticationModeRequest()
        {
        }
    }
}
