// Written from the licence manager client's calls (LicenseManagerServiceClient): the
// operation's message types, which no file of the first commit holds.
namespace LicenseManager {
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SafeLogin", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SafeLoginRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Username;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Password;
    }
}
