/*
 * Kinds of trustee, from public and a single user up to organization and owner, with Undefined
 * last.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum TrusteeType
    {
        Public,
        User,
        Group,
        Organization,
        Owner,
        Undefined
    }
}
