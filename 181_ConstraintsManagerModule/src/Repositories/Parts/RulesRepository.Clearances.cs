/*
 * Edits clearance-related rules in place: a clearance rule's object-type matrix, the physical
 * clearance's per-layer clearance rules, the board outline minimum, and the short-circuit and
 * unrouted-net flags. Each write casts the contract interface to its module data class and throws
 * InvalidCastException for any other implementation. Most edits end by calling SetSourceBoard on
 * the rule they changed. The physical clearance edits first run the clearance methods on the
 * layer's rule, then call SetSourceBoard again on the physical rule. Cloning gives each matrix
 * entry a new item built for the clone, so editing one rule's entry leaves the other's untouched.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Constants;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Manufacturing;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.Helpers;

namespace ConstraintsManager.Module.Repositories.Parts
{
    /// <summary>
    /// The clearance rules' edits: a rule's object-type matrix (an entry not overridden takes the
    /// rule's minimum), the physical clearance's rule per layer, the board outline clearance, short
    /// circuit and unrouted net flags.
    /// </summary>
    public partial class RulesRepository
    {
        public bool IsCopperClearanceType(ObjectClearanceType type) => Rules.CopperClearanceTypes.Contains(type);

        public bool IsTrackClearanceType(ObjectClearanceType type) => Rules.TrackClearanceTypes.Contains(type);

        /// <summary>
        /// The key is the pair in the order given. A pair absent from the matrix yields
        /// default(LengthValue) rather than throwing.
        /// </summary>
        public LengthValue ClearanceItemGetValue(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType) =>
            ruleData.ClearanceByObjectTypeMatrix.TryGetValue(new ClearanceKey(fromType, toType), out var item) ? item.Minimum : default;

        /// <summary>
        /// An absent pair reads as not overridden, because &amp;&amp; stops before item is used.
        /// </summary>
        public bool ClearanceItemGetOverridden(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType) =>
            ruleData.ClearanceByObjectTypeMatrix.TryGetValue(new ClearanceKey(fromType, toType), out var item) && item.IsOverridden;

        /// <summary>
        /// Sets every pair of copper kinds (polygons, fills, regions) to the value.
        /// </summary>
        public void ClearanceItemSetCopperItem(IClearanceData ruleData, LengthValue value)
        {
            // Both loops run over the same set, so with n copper kinds all n×n ordered pairs are
            // tried, self-pairs included; three kinds give nine lookups. Pairs missing from the
            // matrix are skipped. Overridden flags are not consulted, so overridden pairs take the
            // value too.
            foreach (var from in Rules.CopperClearanceTypes)
            {
                foreach (var to in Rules.CopperClearanceTypes)
                {
                    if (ruleData.ClearanceByObjectTypeMatrix.TryGetValue(new ClearanceKey(from, to), out var item))
                    {
                        ((ClearanceByTypeData)item).Minimum = value;
                    }
                }
            }
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// A simple rule takes the value on every pair; an advanced one on the pairs not overridden.
        /// </summary>
        public void ClearanceSetMinimum(IClearanceData ruleData, LengthValue lengthValue, bool isSimpleRule)
        {
            // Example: in an advanced rule (isSimpleRule false) with pair A overridden at 0.3 and
            // pair B not overridden, only B takes the new value and A keeps 0.3, while a simple
            // rule writes both. The IsOverridden flags themselves are never changed here.
            foreach (var item in ruleData.ClearanceByObjectTypeMatrix.Values)
            {
                if (isSimpleRule || !item.IsOverridden)
                {
                    ((ClearanceByTypeData)item).Minimum = lengthValue;
                }
            }
            // IsPartial is recomputed after the loop so ClearanceDataHelper sees the new minimums.
            // A rule of another IClearanceData class keeps its flag as it was.
            if (ruleData is ClearanceData clearanceData)
            {
                clearanceData.IsPartial = ClearanceDataHelper.GetIsClearancePartialState(clearanceData);
            }
            SetSourceBoard(ruleData);
        }

        public void ClearanceSetComment(IClearanceData ruleData, string comment)
        {
            ((ClearanceData)ruleData).Comment = comment;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// A new clearance rule with the source's matrix, net scope, pad-to-pad and mode; it keeps
        /// the source's board unless overrideSourceBoard stamps the current one.
        /// </summary>
        public IRuleData CloneClearanceRule(IRuleData ruleData, bool overrideSourceBoard)
        {
            // Both casts throw InvalidCastException unless the source and the rule CreateRule
            // returns are ClearanceData.
            var source = (ClearanceData)ruleData;
            var clone = (ClearanceData)CreateRule(RuleType.Clearance);
            clone.Comment = source.Comment;
            clone.NetScope = source.NetScope;
            clone.IgnorePadToPadClearance = source.IgnorePadToPadClearance;
            clone.IsAdvancedMode = source.IsAdvancedMode;
            // The fresh rule's matrix is emptied first, so no Add below can meet a key CreateRule
            // already put there, which would throw.
            clone.ClearanceByObjectTypeMatrix.Clear();
            foreach (var pair in source.ClearanceByObjectTypeMatrix)
            {
                // Each entry is a new ClearanceByTypeData constructed with the clone rather than a
                // reuse of the source's item, so later edits on either rule stay apart.
                clone.ClearanceByObjectTypeMatrix.Add(pair.Key, new ClearanceByTypeData(pair.Key, clone)
                {
                    Minimum = pair.Value.Minimum,
                    IsOverridden = pair.Value.IsOverridden
                });
            }
            // IsPartial is copied rather than recomputed, since the matrix now holds the source's
            // values and flags.
            clone.IsPartial = source.IsPartial;
            // With overrideSourceBoard set, SrcBoardName keeps whatever CreateRule gave the new
            // rule.
            if (!overrideSourceBoard)
            {
                clone.SrcBoardName = source.SrcBoardName;
            }
            return clone;
        }

        /// <summary>
        /// A plane or physical clearance rule: the per-layer clearances are cloned one by one
        /// (as CloneClearanceRule does), a plane clearance copies its single value. The source
        /// board follows the same flag as for clearances.
        /// </summary>
        private IRuleData ClonePhysicalClearanceRule(IRuleData ruleData, bool overrideSourceBoard)
        {
            DataModels.Rules.RuleData clone;
            switch (ruleData)
            {
                case PhysicalClearanceData source:
                {
                    var physicalClone = new PhysicalClearanceData();
                    // Layer keys are shared with the source. Each layer's clearance rule is a full
                    // clone made with the same overrideSourceBoard flag, so the per-layer rules
                    // follow the outer rule's board choice.
                    foreach (var pair in source.LayerToClearancePrimitivesMap)
                    {
                        physicalClone.LayerToClearancePrimitivesMap.Add(pair.Key,
                            (IClearanceData)CloneClearanceRule(pair.Value, overrideSourceBoard));
                    }

                    clone = physicalClone;
                    break;
                }
                case DataModels.Rules.Plane.PlaneClearanceData source:
                    clone = new DataModels.Rules.Plane.PlaneClearanceData { Clearance = source.Clearance };
                    break;
                // Any other rule kind returns null before the comment and board are handled, so
                // callers get null rather than a partial clone.
                default:
                    return null;
            }

            clone.Comment = ruleData.Comment;
            // Here the flag calls SetSourceBoard on the new rule, whereas CloneClearanceRule
            // leaves the name that CreateRule set.
            if (overrideSourceBoard)
            {
                SetSourceBoard(clone);
            }
            else
            {
                clone.SrcBoardName = ruleData.SrcBoardName;
            }

            return clone;
        }

        /// <summary>
        /// The rules that pair with the scope on the layer take the value on the object-type pair
        /// where they do not override it.
        /// </summary>
        public void UpdateInheritedClearanceRules(IConstraintDocument document, IScopeData scope, ILayerData layer, ObjectClearanceType fromType, ObjectClearanceType toType, LengthValue value)
        {
            // The key is built once for all constraints. A constraint is skipped when it lacks the
            // scope, lacks the layer under that scope, holds a rule that is not ClearanceData,
            // lacks the pair, or overrides it. With two constraints holding the scope on the
            // layer, one overriding the pair, only the other's minimum changes.
            var key = new ClearanceKey(fromType, toType);
            foreach (var constraint in document.ClearanceConstraints.Values)
            {
                if (constraint.ScopesToClearanceRulesMap.TryGetValue(scope, out var layerRules)
                    && layerRules.TryGetValue(layer, out var rule)
                    && rule is ClearanceData clearanceData
                    && clearanceData.ClearanceByObjectTypeMatrix.TryGetValue(key, out var item)
                    && !item.IsOverridden)
                {
                    ((ClearanceByTypeData)item).Minimum = value;
                }
            }
        }

        /// <summary>
        /// The indexer assignment either adds the layer or replaces its existing rule with a fresh
        /// clearance rule from CreateRule.
        /// </summary>
        public void PhysicalClearanceAddLayerScope(IPhysicalClearanceData ruleData, ILayerData layerData) =>
            ((PhysicalClearanceData)ruleData).LayerToClearancePrimitivesMap[layerData] = (IClearanceData)CreateRule(RuleType.Clearance);

        /// <summary>
        /// The given rule is cloned with overrideSourceBoard true, so the map never holds the
        /// caller's instance.
        /// </summary>
        public void PhysicalClearanceAddLayerScope(IPhysicalClearanceData ruleData, ILayerData layerData, IClearanceData clearanceData) =>
            ((PhysicalClearanceData)ruleData).LayerToClearancePrimitivesMap[layerData] = (IClearanceData)CloneClearanceRule(clearanceData, true);

        public void PhysicalClearanceRemoveLayerScope(IPhysicalClearanceData ruleData, ILayerData layerData)
        {
            ((PhysicalClearanceData)ruleData).LayerToClearancePrimitivesMap.Remove(layerData);
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// A layer absent from the map yields default(LengthValue), the same fallback as an absent
        /// pair.
        /// </summary>
        public LengthValue PhysicalClearanceItemGetValue(IPhysicalClearanceData ruleData, ILayerData layerData, ObjectClearanceType fromType, ObjectClearanceType toType) =>
            ruleData.LayerToClearancePrimitivesMap.TryGetValue(layerData, out var clearance) ? ClearanceItemGetValue(clearance, fromType, toType) : default;

        public void PhysicalClearanceItemSetValue(IPhysicalClearanceData ruleData, ILayerData layerData, ObjectClearanceType fromType, ObjectClearanceType toType, LengthValue value)
        {
            // The layer must already be in the map, because this indexer read has no fallback,
            // unlike the getter above.
            ClearanceItemSetValue(ruleData.LayerToClearancePrimitivesMap[layerData], fromType, toType, value, true);
            SetSourceBoard(ruleData);
        }

        public void PhysicalClearanceSetMinimum(IPhysicalClearanceData ruleData, ILayerData layerData, LengthValue lengthValue)
        {
            // Passing true as isSimpleRule makes every pair on that layer take the value,
            // overridden ones included. The inner call marks the layer's rule, and the next line
            // marks the physical rule.
            ClearanceSetMinimum(ruleData.LayerToClearancePrimitivesMap[layerData], lengthValue, true);
            SetSourceBoard(ruleData);
        }

        public void PhysicalClearanceSetComment(IPhysicalClearanceData ruleData, ILayerData layerData, string comment)
        {
            // The comment lands on the layer's clearance rule, not on the physical rule, though
            // both are then passed to SetSourceBoard.
            ClearanceSetComment(ruleData.LayerToClearancePrimitivesMap[layerData], comment);
            SetSourceBoard(ruleData);
        }

        public void BoardOutlineClearanceSetMinimum(IBoardOutlineClearanceData ruleData, LengthValue value)
        {
            ((BoardOutlineClearanceData)ruleData).Minimum = value;
            SetSourceBoard(ruleData);
        }

        public void BoardOutlineClearanceItemSetItem(IClearanceByTypeData clearanceByTypeData, LengthValue value)
        {
            ((ClearanceByTypeData)clearanceByTypeData).Minimum = value;
            // The item is not a rule, so its owning rule, read from its Rule property, is what
            // SetSourceBoard receives.
            SetSourceBoard(clearanceByTypeData.Rule);
        }

        public void ShortCircuitSetAllowShortCircuit(IShortCircuitData ruleData, bool value)
        {
            ((ShortCircuitData)ruleData).AllowShortCircuit = value;
            SetSourceBoard(ruleData);
        }

        public void UnRoutedNetSetChkForIncomplete(IUnRoutedNetData ruleData, bool value)
        {
            ((UnRoutedNetData)ruleData).ChkForIncompleteConnections = value;
            SetSourceBoard(ruleData);
        }
    }
}
