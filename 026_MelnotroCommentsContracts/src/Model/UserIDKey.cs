using Melnotro.Comments.Helpers;
using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Information about User identity
    /// </summary>
    public struct UserIDKey
    {
        public UserIDKey(string globalUserID, string tennantUserID, string emailAddress)
        {
            GlobalUserID = globalUserID;
            TennantUserID = tennantUserID;
            EmailAddress = emailAddress;
        }

        /// <summary>
        /// The ID of the User that owns the Comment.
        /// </summary>
        public string GlobalUserID { get; set; }

        /// <summary>
        /// Tennant-level ID for the User.
        /// </summary>
        /// <remarks>
        /// Supports password-less logins
        /// </remarks>
        public string TennantUserID { get; set; }

        /// <summary>
        /// <para>
        /// The email address of the <see cref="Model.User"/>.
        /// </para>
        /// <para>
        /// This is the intended identifier for a User user
        /// </para>
        /// </summary>
        public string EmailAddress { get; set; }

        /// <inherits />
        public override bool Equals(object obj)
        {
            UserIDKey other;
            if (obj is UserIDKey)
            {
                other = (UserIDKey)obj;
            }
            else
            {
                return false;
            }

            // Keys match on the first ID both sides have, checked tenant, then global, then email.
            // A mismatch at that level returns false without trying the later IDs.
            if (!string.IsNullOrEmpty(TennantUserID) && !string.IsNullOrEmpty(other.TennantUserID))
            {
                return CommonHelper.SameText(TennantUserID, other.TennantUserID);
            }

            if (!string.IsNullOrEmpty(GlobalUserID) && !string.IsNullOrEmpty(other.GlobalUserID))
            {
                return CommonHelper.SameText(GlobalUserID, other.GlobalUserID);
            }

            // Reached only when neither tenant nor global IDs are set on both keys.
            return CommonHelper.SameTextNotEmpty(EmailAddress, other.EmailAddress);
        }

        /// <inherits />
        public override int GetHashCode()
        {
            // Equals matches on whichever ID both keys have, ignoring case, so no ID can feed the
            // hash: all keys hash alike and Equals decides.
            return -102258539;
        }

        /// <summary>
        /// Merges the ids of two keys
        /// </summary>
        /// <param name="key">The other key</param>
        /// <returns>A merged key</returns>
        public UserIDKey MergeWith(UserIDKey key)
        {
            // Only blank fields of this key are filled from the other key, so existing values win.
            // The struct itself is changed and a copy of it returned.
            GlobalUserID = CommonHelper.AsNullIfEmpty(GlobalUserID) ?? key.GlobalUserID;
            TennantUserID = CommonHelper.AsNullIfEmpty(TennantUserID) ?? key.TennantUserID;
            EmailAddress = CommonHelper.AsNullIfEmpty(EmailAddress) ?? key.EmailAddress;
            return this;
        }

        /// <summary>
        /// The query is matched against any of the three IDs. A null or empty query never matches.
        /// </summary>
        public bool IsUser(string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                return false;
            }

            return CommonHelper.SameTextNotEmpty(TennantUserID, query)
                || CommonHelper.SameTextNotEmpty(GlobalUserID, query)
                || CommonHelper.SameTextNotEmpty(EmailAddress, query);
        }

        /// <inherits />
        public override string ToString()
        {
            // The email address is not part of this text. A key with no IDs gives just "-".
            return GlobalUserID + "-" + TennantUserID;
        }
    }
}
