// The licence service's faults that its contract names (in no file; nothing reads a member of them).
namespace LicenseManager.Contracts.Faults {
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/LicenseManager.Contracts.Faults")]
    public partial class AuthenticationFault {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/LicenseManager.Contracts.Faults")]
    public partial class ParameterFault {
    }
}
