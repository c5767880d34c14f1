/*
 * Carries an access-denied message, which defaults to the insufficient-rights text.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Fault;

[DataContract(Namespace = Constants.ContractNamespace)]
public class AuthorizationFault : BaseFault
{
    public AuthorizationFault(string message = Constants.InvalidAccessRight)
    {
        Message = message;
    }
}
