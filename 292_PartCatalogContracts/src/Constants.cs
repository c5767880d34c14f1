/*
 * Holds the namespace string that every data and fault contract here uses, plus the default texts
 * that the fault types fall back on.
 */
namespace PartCatalog.Contracts;

// Constants used by contract
public class Constants
{
    public const string ContractNamespace = "http://PartCatalog2.melnotro.example/";


    public const string InvalidSessionId = "Invalid session";
    public const string InvalidAccessRight = "Access Denied! The user has insufficient access rights.";
    public const string ValidateSessionOperation = "Validate session";
    public const string InvalidParameter = "Checking parameters";
}
