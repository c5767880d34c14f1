using System.ComponentModel;
using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)]
    public class GetAuthenticationModeRequest
    {
        public GetAuthenticationModeRequest()
        {
        }
    }
}
