/*
 * Describes a scope group: a name, a group type, class, set, default and predefined flags, and
 * optional from and to expression scopes. Equality compares the name and all the flags but not the
 * expression scopes or IsAliveOnPcb, and the hash is built from the same fields.
 */
namespace Melnotro.ConstraintsManager.Implementation.Scopes
{
    using Abstractions;
    using Abstractions.DataModel;

    public class ScopeGroupData : BaseScopeData, IScopeGroupData
    {
        public ScopeGroupData(string name, ScopeGroupType groupType, bool isClass = false, bool isSet = false, bool isPredefined = false)
            : base(isPredefined)
        {
            this.Name = name;
            this.GroupType = groupType;
            this.IsClass = isClass;
            this.IsDefault = false;
            this.IsSet = isSet;
        }

        /// <summary>
        /// A group built from a name alone is a Board set that is neither a class nor predefined.
        /// </summary>
        public ScopeGroupData(string name)
            : this(name, ScopeGroupType.Board, false, true, false)
        {
        }

        public string Name { get; set; }
        public ScopeGroupType GroupType { get; }
        public bool IsClass { get; }
        public bool IsSet { get; }
        public bool IsCustom => this.GroupType == ScopeGroupType.Custom;

        public IExpressionScopeData ScopeDataFrom { get; set; }

        public IExpressionScopeData ScopeDataTo { get; set; }

        public bool IsDefault { get; set; }

        /// <summary>
        /// The same reference is always equal; otherwise a null Name on either side makes the
        /// groups unequal, even when every other field matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            var other = obj as ScopeGroupData;
            if (other == null)
            {
                return false;
            }

            if (this.Name == null || other.Name == null)
            {
                return false;
            }

            return this.Name == other.Name
                && this.GroupType == other.GroupType
                && this.IsClass == other.IsClass
                && this.IsSet == other.IsSet
                && this.IsDefault == other.IsDefault
                && this.IsPredefined == other.IsPredefined;
        }

        /// <summary>
        /// The four flags fill the low bits (class 1, set 2, default 4, predefined 8, so a
        /// predefined class group starts at 9), and then the type and name hashes are mixed in by
        /// XOR. Name and IsDefault can be set, so changing them alters the hash of a group already
        /// stored in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 0;
            if (this.IsClass)
            {
                hashCode |= 1 << 0;
            }

            if (this.IsSet)
            {
                hashCode |= 1 << 1;
            }

            if (this.IsDefault)
            {
                hashCode |= 1 << 2;
            }

            if (this.IsPredefined)
            {
                hashCode |= 1 << 3;
            }

            hashCode ^= 13 * this.GroupType.GetHashCode();

            if (this.Name != null)
            {
                hashCode ^= 21 * this.Name.GetHashCode();
            }

            return hashCode;
        }

        public override string ToString() => this.Name;
    }
}
