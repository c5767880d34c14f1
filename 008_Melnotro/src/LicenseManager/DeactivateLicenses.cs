// Written from the licence manager client's calls (LicenseManagerServiceClient): the
// operation's message types, which no file of the first commit holds.
namespace LicenseManager {
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeactivateLicensesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class DeactivateLicensesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Result;
    }
}
