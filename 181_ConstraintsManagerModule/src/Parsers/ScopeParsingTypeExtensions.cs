/*
 * Classifies parsing types: IsClass tests membership in a fixed set of class kinds, and
 * ToScopeGroupType maps a parsing type back to the ScopeType it belongs to, reversing the pairs
 * that GetParsingPartTypes produces.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.Parsers
{
    internal static class ScopeParsingTypeExtensions
    {
        /// <summary>
        /// Eight class kinds, including the Pad, Layer, Component and Polygon classes that have no
        /// ScopeType mapping.
        /// </summary>
        private static readonly HashSet<ScopeParsingType> ScopeClasses = new HashSet<ScopeParsingType>()
        {
            ScopeParsingType.ComponentClass,
            ScopeParsingType.DiffPairClass,
            ScopeParsingType.LayerClass,
            ScopeParsingType.NetClass,
            ScopeParsingType.PadClass,
            ScopeParsingType.PolygonClass,
            ScopeParsingType.XsignalClass,
            ScopeParsingType.xNetClass
        };

        public static bool IsClass(this ScopeParsingType kind) => ScopeClasses.Contains(kind);

        /// <summary>
        /// Object and class kinds collapse to one ScopeType, and isClass tells them apart: NetClass
        /// gives Net and true. Kinds with no case, such as Pad, Layer or ComponentClass, give
        /// default(ScopeType), while isClass still reports class membership, so ComponentClass
        /// gives true.
        /// </summary>
        public static ScopeType ToScopeGroupType(this ScopeParsingType type, out bool isClass)
        {
            isClass = type.IsClass();
            switch (type)
            {
                case ScopeParsingType.All:
                    return ScopeType.All;
                case ScopeParsingType.NetClass:
                case ScopeParsingType.Net:
                    return ScopeType.Net;
                case ScopeParsingType.DiffPair:
                case ScopeParsingType.DiffPairClass:
                    return ScopeType.DifferentialPair;
                case ScopeParsingType.xNet:
                case ScopeParsingType.xNetClass:
                    return ScopeType.xNet;
                case ScopeParsingType.Xsignal:
                case ScopeParsingType.XsignalClass:
                    return ScopeType.Xsignal;
                case ScopeParsingType.Room:
                    return ScopeType.Room;
                default:
                    return default(ScopeType);
            }
        }
    }
}
