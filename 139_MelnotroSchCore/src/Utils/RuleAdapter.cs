/*
 * RuleAdapter wraps a clearance matrix rule for reports. Its constructor copies the description,
 * the two scopes' names and item types, the layer id, the layer type and the attributes, with any
 * DOC= entry removed. It then builds a display layer name from the layer type. Equality treats two
 * rules as the same when their layer names match and their scope pairs match in either order, and
 * the hash code ignores scope order to agree with that. The nested Comparer orders rules by scope
 * type priority, then by scope names, then by layer name.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using Melnotro.Sch.Data.PCB;

namespace Melnotro.Sch.Core.Utils
{
    /// <summary>
    /// Adapter for clearance matrix rules used in reports.
    /// class is also used to compare two rules and determine whether they are the same
    /// </summary>
    internal class RuleAdapter : IEquatable<RuleAdapter>
    {
        /// <summary>
        /// Sort order used for report listings. It compares from and to separately, so unlike
        /// Equals, swapped scopes give a nonzero result.
        /// </summary>
        public class Comparer : IComparer<RuleAdapter>
        {
            public int Compare(RuleAdapter x, RuleAdapter y)
            {
                // When both are null, ReferenceEquals returns true, so the result is 0. When only
                // one is null, that one sorts first.
                if (ReferenceEquals(x, y))
                    return 0;
                if (y == null)
                    return 1;
                if (x == null)
                    return -1;

                #region FromScopeType
                // A lower priority number sorts earlier, so a Solder scope (1) comes before a Pad
                // scope (6).
                var fromScopeCompareResult = GetScopeTypePriority(x.fromScopeType).CompareTo(GetScopeTypePriority(y.fromScopeType));
                if (fromScopeCompareResult != 0)
                    return fromScopeCompareResult;
                #endregion

                #region ToScopeType
                var toScopeCompareResult = GetScopeTypePriority(x.toScopeType).CompareTo(GetScopeTypePriority(y.toScopeType));
                if (toScopeCompareResult != 0)
                    return toScopeCompareResult;
                #endregion

                #region FromScope name
                // Ordinal comparison is case-sensitive and culture-independent, so "GND" and "gnd"
                // are distinct and their order is stable.
                var fromScopeNameCompareResult = string.Compare(x.fromScope, y.fromScope, StringComparison.Ordinal);
                if (fromScopeNameCompareResult != 0)
                    return fromScopeNameCompareResult;
                #endregion

                #region ToScope name
                var toScopeNameCompareResult = string.Compare(x.toScope, y.toScope, StringComparison.Ordinal);
                if (toScopeNameCompareResult != 0)
                    return toScopeNameCompareResult;
                #endregion

                #region Layer name
                return string.Compare(x.layerName, y.layerName, StringComparison.Ordinal);
                #endregion
            }

            /// <summary>
            /// Priority is used to sort items in some order: solder > multi-layer > top > bottom > internal
            /// </summary>
            public static int GetScopeTypePriority(RT_PCB.TMatrixItemType scopeType)
            {
                // Every type not listed maps to 8, so such types sort after all known types and
                // tie with each other at this step.
                switch (scopeType)
                {
                    case RT_PCB.TMatrixItemType.Solder:
                        return 1;
                    case RT_PCB.TMatrixItemType.MultiLayer:
                        return 2;
                    case RT_PCB.TMatrixItemType.TopPhysLayer:
                        return 3;
                    case RT_PCB.TMatrixItemType.BottomPhysLayer:
                        return 4;
                    case RT_PCB.TMatrixItemType.InternalLayer:
                        return 5;
                    case RT_PCB.TMatrixItemType.Pad:
                        return 6;
                    case RT_PCB.TMatrixItemType.AllObjects:
                        return 7;
                    default:
                        return 8;
                }
            }
        }

        private readonly string description;
        private readonly string fromScope;
        private readonly string toScope;
        private readonly RT_PCB.TMatrixItemType fromScopeType;
        private readonly RT_PCB.TMatrixItemType toScopeType;
        private readonly uint layerId;
        private readonly RT_PCB.TGapByLayerLayerEnum layerType;
        private readonly string layerName;

        public string Attributes { get; }

        /// <summary>
        /// For example, this yields "Clearance A - B (Outer Layers)". When no layer case applied,
        /// layerName is empty and the text ends in "()".
        /// </summary>
        public string Description => $"{description} {fromScope} - {toScope} ({layerName})";

        /// <summary>
        /// Main constructor that also converts IClearancesMatrixRule and reads all required fields from it
        /// </summary>
        public RuleAdapter(RT_Workspace.IClearancesMatrixRule clearanceRule)
        {
            description = clearanceRule.DM_Description();
            fromScope = clearanceRule.DM_FromScope().DM_Name();
            toScope = clearanceRule.DM_ToScope().DM_Name();
            fromScopeType = (RT_PCB.TMatrixItemType)clearanceRule.DM_FromScope().DM_ItemType();
            toScopeType = (RT_PCB.TMatrixItemType)clearanceRule.DM_ToScope().DM_ItemType();

            layerId = clearanceRule.DM_LayerId();
            layerType = (RT_PCB.TGapByLayerLayerEnum)clearanceRule.DM_LayerType();
            // This stays empty for layer types other than the three handled below.
            layerName = string.Empty;

            Attributes = RemoveUnsupportedParams(clearanceRule.DM_Attributes());

            if (layerType == RT_PCB.TGapByLayerLayerEnum.eSpecificLayer)
            {
                // The lazy group stops at the first "')", so each ExistsOnLayer('...') term in the
                // expression is a separate match. A null expression is treated as empty and gives
                // zero matches.
                var layerExistsMatches = Regex.Matches(
                    clearanceRule.DM_Scope1Expression() ?? string.Empty,
                    "ExistsOnLayer\\('(?<layerName>.+?)'\\)");

                // Exactly one match with layer id 3 and name Top gives "[3] Top". Zero or several
                // matches give "Layer [3]".
                layerName = layerExistsMatches.Count == 1
                    ? $"[{layerId}] {layerExistsMatches[0].Groups["layerName"].Value}"
                    : $"Layer [{layerId}]";
            }
            else if (layerType == RT_PCB.TGapByLayerLayerEnum.eOuterLayers)
            {
                layerName = "Outer Layers";
            }
            else if (layerType == RT_PCB.TGapByLayerLayerEnum.eInnerLayers)
            {
                layerName = "Inner Layers";
            }
        }

        private string RemoveUnsupportedParams(string allAttributes)
        {
            //DOC parameter is not supported in HTML Report
            var list = allAttributes?.Split('|').ToList() ?? new List<string>();
            // The match ignores case, so "A=1|doc=x|B=2" becomes "A=1|B=2". Null attributes
            // produce an empty string.
            list.RemoveAll(a => a.StartsWith("DOC=", StringComparison.OrdinalIgnoreCase));
            return string.Join("|", list);
        }

        public bool Equals(RuleAdapter other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;

            //Rule can be exported not only for current layer but for inner or outer layer or comma separated layers list
            //we should compare layerName to ensure rule is for the same layer or set of layers
            if (!string.Equals(layerName, other.layerName))
                return false;

            // Scope pairs match in either order, so a rule A-B on a layer equals a rule B-A on the
            // same layer. The description, item types and layer id do not take part in equality.
            return
                string.Equals(fromScope, other.fromScope) && string.Equals(toScope, other.toScope) ||
                string.Equals(fromScope, other.toScope) && string.Equals(toScope, other.fromScope);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The runtime types must match exactly, so an instance of a subclass never equals a
            // RuleAdapter.
            if (obj.GetType() != GetType())
                return false;
            return Equals((RuleAdapter)obj);
        }

        public override int GetHashCode()
        {
            var lower = fromScope.GetHashCode();
            var upper = toScope.GetHashCode();

            // Sorting the two scope hashes makes the result independent of scope order, which
            // keeps it consistent with the symmetric Equals.
            if (lower > upper)
            {
                var tmp = upper;
                upper = lower;
                lower = tmp;
            }

            unchecked
            {
                // The unchecked block lets the multiplications wrap on overflow instead of
                // throwing when checked arithmetic is enabled.
                return ((upper * 397) ^ lower) * 397 ^ layerName.GetHashCode();
            }
        }
    }
}
