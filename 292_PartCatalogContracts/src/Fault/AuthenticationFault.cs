/*
 * Carries an authentication failure message, which defaults to the invalid-session text.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Fault;

[DataContract(Namespace = Constants.ContractNamespace)]
public class AuthenticationFault : BaseFault
{
    public AuthenticationFault(string message = Constants.InvalidSessionId)
    {
        Message = message;
    }

    /// <summary>
    /// Gets Message from the one-argument constructor, then sets Operation. The one-argument
    /// constructor leaves Operation null.
    /// </summary>
    public AuthenticationFault(string message = Constants.InvalidSessionId, string operation = Constants.ValidateSessionOperation) : this(message)
    {
        Operation = operation;
    }
}
