/*
 * Describes one scope with a string identity, a name, a type and attached data, and supplies
 * default scopes per type. Equality and hashing use only Name and Type, so Identity, Data and the
 * BaseScopeData flags do not affect them. GetDefaultScopeData returns a shared Entire Board scope
 * for Board, a new predefined All scope for each binary type in GetDefaultAvailableBinaryScopes,
 * and the cached entry for any other type.
 */
namespace Melnotro.ConstraintsManager.Implementation.Scopes
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using Abstractions.DataModel;

    public class ScopeData : BaseScopeData, IScopeData
    {
        /// <summary>
        /// A process-wide cache shared across threads; apart from the Board entry, lookups for
        /// other non-binary types store null here.
        /// </summary>
        private static readonly ConcurrentDictionary<ScopeType, ScopeData> DefaultScopeData =
            new ConcurrentDictionary<ScopeType, ScopeData>();

        private static List<ScopeType> availableBinaryScopes;

        public ScopeData(string id, string name, ScopeType type, bool isPredefined = false, object data = null)
            : base(isPredefined)
        {
            this.Identity = id;
            this.Name = name;
            this.Type = type;
            this.Data = data;
        }

        /// <summary>
        /// The name also becomes the Identity until UpdateIdentity changes it.
        /// </summary>
        public ScopeData(string name, ScopeType type, bool isPredefined = false, object data = null)
            : this(name, name, type, isPredefined, data)
        {
        }

        public string Identity { get; private set; }
        public string Name { get; }
        public ScopeType Type { get; }
        public object Data { get; set; }

        public void UpdateIdentity(string newIdentity)
        {
            this.Identity = newIdentity;
        }

        public void UpdateData(object newData)
        {
            this.Data = newData;
        }

        public override bool Equals(object obj) => this.Equals(obj as ScopeData);

        protected bool Equals(ScopeData other)
        {
            return string.Equals(this.Name, other?.Name) && this.Type == other?.Type;
        }

        public override int GetHashCode()
        {
            return ((this.Name != null ? this.Name.GetHashCode() : 0) * 397) ^ (int)this.Type;
        }

        public override string ToString() => this.Name;

        /// <summary>
        /// The copy takes its Identity from the name rather than from the current Identity, and it
        /// adds the same child member objects instead of copies of them.
        /// </summary>
        public IScopeData Copy()
        {
            var copy = new ScopeData(this.Name, this.Type, this.IsPredefined, this.Data)
            {
                IsAliveOnPcb = this.IsAliveOnPcb
            };

            foreach (var childScopeData in this.Members)
            {
                copy.AddMember(childScopeData);
            }

            return copy;
        }

        public static ScopeData GetDefaultScopeData(ScopeType scopeType)
        {
            if (scopeType == ScopeType.Board)
            {
                return DefaultScopeData.GetOrAdd(ScopeType.Board, new ScopeData("Entire Board", ScopeType.Board, true));
            }

            if (GetDefaultAvailableBinaryScopes().Contains(scopeType))
            {
                return new ScopeData("All", scopeType, true);
            }

            // The factory returns null, so a type first requested here stays mapped to null.
            return DefaultScopeData.GetOrAdd(scopeType, t => null);
        }

        public static List<ScopeType> GetDefaultAvailableBinaryScopes()
        {
            // The list is built on the first call and the same list is returned afterwards, so a
            // change made by one caller is seen by every later caller.
            return availableBinaryScopes ??= new List<ScopeType>
            {
                ScopeType.Component,
                ScopeType.ComponentClass,
                ScopeType.Polygon,
                ScopeType.PolygonClass,
                ScopeType.Via,
                ScopeType.Via2ViaClass,
                ScopeType.UnspecifiedRegion,
                ScopeType.UnspecifiedRegionClass,
                ScopeType.SameNetObjects,
                ScopeType.SameNetObjectsClass,
                ScopeType.DifferentNetObjects,
                ScopeType.DifferentNetObjectsClass
            };
        }
    }
}
