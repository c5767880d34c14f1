using System;
using Melnotro.Sdk.Ids.Contracts.Models.Dto.Events;

namespace Melnotro.Sdk.Ids.Models.ValueObjects
{
    /// <summary>
    /// Value-type key for cached session data that identifies either one token by its Jti or one
    /// user by user id plus tenant id. Each constructor sets exactly one of the two references.
    /// Equality, hashing and text all use the token when present and otherwise the user pair.
    /// </summary>
    public readonly struct SessionDataKey : IEquatable<SessionDataKey>
    {
        public SessionDataKey(UserReference userReference)
        {
            UserReference = userReference;
            TokenSession = null;
        }

        public SessionDataKey(TokenReference reference)
        {
            UserReference = null;
            TokenSession = reference;
        }

        public UserReference UserReference { get; }
        public TokenReference TokenSession { get; }

        public override bool Equals(object obj)
        {
            return obj is SessionDataKey key && Equals(key);
        }

        public bool Equals(SessionDataKey other)
        {
            // A token key never equals a user key; token keys compare only Jti, and user keys
            // compare both UserId and TenantId.
            return TokenSession != null
                ? other.TokenSession != null && TokenSession.Jti == other.TokenSession.Jti
                : other.TokenSession == null &&
                  UserReference.UserId == other.UserReference.UserId &&
                  UserReference.TenantId == other.UserReference.TenantId;
        }

        public override int GetHashCode()
        {
            // Follows the same branch as Equals, so keys that compare equal also hash equal.
            int? tokenHashCode = TokenSession?.Jti?.GetHashCode();
            return tokenHashCode ?? (UserReference.UserId, UserReference.TenantId).GetHashCode();
        }

        public override string ToString()
        {
            // Yields the Jti, or the tuple text with tenant first, for example "(tenant, user)".
            return TokenSession?.Jti ?? (UserReference.TenantId, UserReference.UserId).ToString();
        }

        public static bool operator ==(SessionDataKey obj1, SessionDataKey obj2) => obj1.Equals(obj2);

        public static bool operator !=(SessionDataKey obj1, SessionDataKey obj2) => !obj1.Equals(obj2);
    }
}
