/*
 * Immutable answer to whether a user has access; the constructor fixes all three values.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public class UserPermission
    {
        public UserPermission(string userID, string userName, bool hasAccess)
        {
            UserId = userID;
            UserName = userName;
            HasAccess = hasAccess;
        }

        public string UserId { get; }
        public string UserName { get; }
        public bool HasAccess { get; }
    }
}
