/*
 * Wraps a server revision naming scheme, reading its GUID and display value from the wrapped
 * object each time they are asked for. Two wrappers are equal when Utils.IsSameText matches their
 * GUIDs, and the hash code is taken from the GUID string. Null and objects of any other type never
 * compare equal.
 */
using Rt_EDMS;

namespace LibraryMigrator.Contracts
{
    public class RevisionNamingScheme
    {
        private IULB_RevisionNamingScheme revisionNamingScheme;
        public IULB_RevisionNamingScheme Inner => revisionNamingScheme;

        /// <summary>
        /// Equal to the Revision Naming Scheme GUID in the server 
        /// </summary>
        public string Guid => revisionNamingScheme.GetGUID();

        public string DisplayValue => revisionNamingScheme.GetHRID();

        public RevisionNamingScheme(IULB_RevisionNamingScheme revisionNamingScheme)
        {
            this.revisionNamingScheme = revisionNamingScheme;
        }

        /// <summary>
        /// Shows the scheme by its display value, so lists of schemes read as those values.
        /// </summary>
        public override string ToString()
        {
            return DisplayValue;
        }

        public override bool Equals(object obj)
        {
            if (obj is not RevisionNamingScheme input)
            {
                return false;

            }
            return Utils.IsSameText(revisionNamingScheme.GetGUID(), input.Guid);
        }

        public override int GetHashCode()
        {
            return revisionNamingScheme.GetGUID().GetHashCode();
        }
    }
}
