/*
 * Compares VCS revision infos by value. Two objects are equal when they have the same runtime type
 * and their revision, user name, comment, date, checked-out flag and life-cycle phase all match,
 * with strings compared ordinally.
 */
using System.Collections.Generic;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices.Background
{
    internal sealed class VcsRevisionInfoEqualityComparer : IEqualityComparer<IVcsRevisionInfo>
    {
        public bool Equals(IVcsRevisionInfo x, IVcsRevisionInfo y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (ReferenceEquals(x, null))
            {
                return false;
            }

            if (ReferenceEquals(y, null))
            {
                return false;
            }

            // Different implementing types never compare equal, even when every field matches.
            if (x.GetType() != y.GetType())
            {
                return false;
            }

            return
                string.Equals(x.GetRevision(), y.GetRevision()) && string.Equals(x.GetUserName(), y.GetUserName())
                    && string.Equals(x.GetComment(), y.GetComment()) && x.GetDateTime().Equals(y.GetDateTime())
                    && x.GetCheckedOut() == y.GetCheckedOut() && string.Equals(x.GetLifeCyclePhase(), y.GetLifeCyclePhase());
        }

        public int GetHashCode(IVcsRevisionInfo obj)
        {
            // Mixes the same six fields that Equals compares, multiplying by 397 before each XOR,
            // so equal objects always hash alike. unchecked lets the multiplication wrap, and null
            // strings contribute 0.
            unchecked
            {
                var hashCode = (obj.GetRevision() != null ? obj.GetRevision().GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (obj.GetUserName() != null ? obj.GetUserName().GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (obj.GetComment() != null ? obj.GetComment().GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ obj.GetDateTime().GetHashCode();
                hashCode = (hashCode * 397) ^ obj.GetCheckedOut().GetHashCode();
                hashCode = (hashCode * 397) ^ (obj.GetLifeCyclePhase() != null ? obj.GetLifeCyclePhase().GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
