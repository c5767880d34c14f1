/*
 * Holds REST route constants; Applications is rooted with a leading slash.
 */
namespace Melnotro.Sdk.Ids.Contracts;

public class IDSEndpoints
{
    public const string Applications = "/applications";
}
