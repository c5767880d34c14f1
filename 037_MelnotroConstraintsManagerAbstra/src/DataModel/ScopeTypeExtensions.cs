/*
 * Maps a scope group kind plus an is-class flag to the matching rule scope kind, and back. For the
 * six listed groups the two methods are inverses: Custom with isClass true gives PadClass, and
 * PadClass gives Custom with isClass true. IsScopeGroup builds on the reverse mapping.
 */
namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// Between the scope kinds of rules and the scope group kinds of constraints: each group kind
    /// has a kind for its objects and one for its classes (pads belong to the Custom group).
    /// </summary>
    public static class ScopeTypeExtensions
    {
        /// <summary>
        /// Returns null for UnknownGroup and for any group kind not listed, so callers must handle
        /// a missing scope kind.
        /// </summary>
        public static ScopeType? ToScopeType(this ScopeGroupType groupType, bool isClass = false)
        {
            switch (groupType)
            {
                case ScopeGroupType.Net: return isClass ? ScopeType.NetClass : ScopeType.Net;
                case ScopeGroupType.DiffPair: return isClass ? ScopeType.DiffPairClass : ScopeType.DiffPair;
                case ScopeGroupType.Xsignal: return isClass ? ScopeType.XsignalClass : ScopeType.Xsignal;
                case ScopeGroupType.Polygon: return isClass ? ScopeType.PolygonClass : ScopeType.Polygon;
                case ScopeGroupType.Component: return isClass ? ScopeType.ComponentClass : ScopeType.Component;
                case ScopeGroupType.Custom: return isClass ? ScopeType.PadClass : ScopeType.Pad;
                default: return null;
            }
        }

        /// <summary>
        /// A kind that belongs to no group gives UnknownGroup.
        /// </summary>
        public static ScopeGroupType ToScopeGroupType(this ScopeType scopeType, out bool isClass)
        {
            // Set before the switch so the out value is false on every path that does not mark a
            // class, the default path included.
            isClass = false;
            switch (scopeType)
            {
                case ScopeType.NetClass: isClass = true; return ScopeGroupType.Net;
                case ScopeType.Net: return ScopeGroupType.Net;
                case ScopeType.DiffPairClass: isClass = true; return ScopeGroupType.DiffPair;
                case ScopeType.DiffPair: return ScopeGroupType.DiffPair;
                case ScopeType.XsignalClass: isClass = true; return ScopeGroupType.Xsignal;
                case ScopeType.Xsignal: return ScopeGroupType.Xsignal;
                case ScopeType.PolygonClass: isClass = true; return ScopeGroupType.Polygon;
                case ScopeType.Polygon: return ScopeGroupType.Polygon;
                case ScopeType.ComponentClass: isClass = true; return ScopeGroupType.Component;
                case ScopeType.Component: return ScopeGroupType.Component;
                case ScopeType.PadClass: isClass = true; return ScopeGroupType.Custom;
                case ScopeType.Pad: return ScopeGroupType.Custom;
                default: return ScopeGroupType.UnknownGroup;
            }
        }

        /// <summary>
        /// True for exactly the twelve scope kinds listed in ToScopeGroupType.
        /// </summary>
        public static bool IsScopeGroup(this ScopeType scopeType) => scopeType.ToScopeGroupType(out _) != ScopeGroupType.UnknownGroup;
    }
}
