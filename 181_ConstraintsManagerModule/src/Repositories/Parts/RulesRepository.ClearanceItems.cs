/*
 * Edits clearance, fanout-control and differential-pair rule data in place for the repository.
 * Each setter casts the interface it receives to its concrete data class, writes the new value
 * and, for clearance matrix, fanout and diff-pair edits, then calls SetSourceBoard on the rule.
 * Clearance matrix cells are changed either one cell at a time (advanced mode) or across whole
 * groups of object types (simple mode), and the partial state is then recomputed from the whole
 * matrix. The ignore-pad-to-pad flag can be set per rule or across a document, and a shared change
 * marker records that it was set until a caller reads and resets it. The default keep-out rule is
 * always removed before it is optionally added again.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Interfaces.Document;
using Melnotro.Edp.Interfaces.Extenstions;
using ConstraintsManager.Contracts.Constants;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Extensions;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.DataModels.StackManager;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.Repositories.Parts.Configuration;
using ConstraintsManager.Module.Repositories.Parts.Scopes;
using ConstraintsManager.Module.Services.Base;
using ConstraintsManager.Module.ViewModels.SelectAssignRule;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.Module.Repositories.Parts
{
    public partial class RulesRepository : IRulesRepository
    {
        /// <summary>
        /// Change marker for the ignore-pad-to-pad setting, shared by every document this
        /// repository instance edits. It becomes true on every call to the single-rule setter, even
        /// if the value is the same, and only ClearanceResetIgnorePadToPadIsChanged clears it.
        /// </summary>
        bool clearanceIgnorePadToPadIsChanged = false;

        /// <summary>
        /// Sets IsOverridden on matrix cells. Anything that is not a ClearanceData returns at once
        /// with nothing changed. Each cell is cast to ClearanceByTypeData, so a cell of another
        /// type throws InvalidCastException.
        /// </summary>
        public void ClearanceItemSetOverridden(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType, bool value, bool isAdvanced)
        {
            if (ruleData is not ClearanceData clearanceData)
            {
                return;
            }
            if (isAdvanced)
            {
                // Advanced mode touches exactly the single (fromType, toType) cell.
                var clearanceByCopperTypeDataItem = (ClearanceByTypeData)ruleData.ClearanceByObjectTypeMatrix[new ClearanceKey(fromType, toType)];
                clearanceByCopperTypeDataItem.IsOverridden = value;
            }
            else
            {
                // Simple mode expands each side into its group. For example, if fromType is a
                // copper type whose group has three entries and toType belongs to neither group,
                // fromTypes has 3 items and toTypes has 1, so 3 cells are updated.
                var fromTypes = GetClearanceSimpleTypes(fromType);
                var toTypes = GetClearanceSimpleTypes(toType);
                foreach (var from in fromTypes)
                {
                    foreach (var to in toTypes)
                    {
                        var clearanceByCopperTypeDataItem = (ClearanceByTypeData)ruleData.ClearanceByObjectTypeMatrix[new ClearanceKey(from, to)];
                        clearanceByCopperTypeDataItem.IsOverridden = value;
                    }
                }
            }

            // Recomputed after both modes so the flag reflects the entire matrix, not just the
            // cells edited here.
            clearanceData.IsPartial = ClearanceDataHelper.GetIsClearancePartialState(clearanceData);
            SetSourceBoard(ruleData);
        }
        /// <summary>
        /// Forwards to ClearanceItemSetOverridden with the same arguments, so it has the same
        /// effects, including the SetSourceBoard call.
        /// </summary>
        public void ClearanceItemSetOverriddenWithoutModification(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType, bool value, bool isAdvanced)
        {
            ClearanceItemSetOverridden(ruleData, fromType, toType, value, isAdvanced);
        }
        /// <summary>
        /// Returns a new list on every call, so callers can't alter the Rules group lists through
        /// it. The copper check runs first, so a type that matched both predicates would expand to
        /// the copper group. Any other type yields a one-item list containing itself.
        /// </summary>
        private List<ObjectClearanceType> GetClearanceSimpleTypes(ObjectClearanceType clearanceType)
        {
            var types = new List<ObjectClearanceType>();
            if (IsCopperClearanceType(clearanceType))
            {
                types.AddRange(Rules.CopperClearanceTypes);
            }
            else if (IsTrackClearanceType(clearanceType))
            {
                types.AddRange(Rules.TrackClearanceTypes);
            }
            else
            {
                types.Add(clearanceType);
            }
            return types;
        }

        /// <summary>
        /// Same cell selection as ClearanceItemSetOverridden, but writes Minimum instead of
        /// IsOverridden. Non-ClearanceData input returns with nothing changed.
        /// </summary>
        public void ClearanceItemSetValue(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType, LengthValue value, bool isAdvanced)
        {
            if (ruleData is not ClearanceData clearanceData)
            {
                return;
            }
            if (isAdvanced)
            {
                var clearanceByCopperTypeDataItem = (ClearanceByTypeData)ruleData.ClearanceByObjectTypeMatrix[new ClearanceKey(fromType, toType)];
                clearanceByCopperTypeDataItem.Minimum = value;
            }
            else
            {
                var fromTypes = GetClearanceSimpleTypes(fromType);
                var toTypes = GetClearanceSimpleTypes(toType);
                foreach (var from in fromTypes)
                {
                    foreach (var to in toTypes)
                    {
                        var clearanceByCopperTypeDataItem = (ClearanceByTypeData)ruleData.ClearanceByObjectTypeMatrix[new ClearanceKey(from, to)];
                        clearanceByCopperTypeDataItem.Minimum = value;
                    }
                }
                // Only the simple path recomputes IsPartial here. An advanced single-cell edit
                // leaves the flag as it was.
                clearanceData.IsPartial = ClearanceDataHelper.GetIsClearancePartialState(clearanceData);

            }
            SetSourceBoard(ruleData);
        }
        /// <summary>
        /// A plain cast and assignment. Other IClearanceData implementations throw
        /// InvalidCastException, and SetSourceBoard is not called.
        /// </summary>
        public void ClearanceSetAdvancedMode(IClearanceData ruleData, bool value)
        {
            ((ClearanceData)ruleData).IsAdvancedMode = value;
        }

        /// <summary>
        /// Same pattern as the advanced-mode setter: cast, assign, no SetSourceBoard call.
        /// </summary>
        public void ClearanceSetNetScope(IClearanceData ruleData, NetScope value)
        {
            ((ClearanceData)ruleData).NetScope = value;
        }

        /// <summary>
        /// Writes the flag without calling SetSourceBoard.
        /// </summary>
        public void ClearanceSetIgnorePadToPadClearance(IClearanceData ruleData, bool value)
        {
            ((ClearanceData)ruleData).IgnorePadToPadClearance = value;

            // Marked as changed whether or not the value actually differs.
            clearanceIgnorePadToPadIsChanged = true;
        }

        /// <summary>
        /// Applies the flag document-wide, but only to non-advanced rules: clearance rules, every
        /// per-layer clearance primitive of physical rules, and the default physical constraint's
        /// rules. Calls go through repositories.Rules, so the registered rules repository receives
        /// them and its change marker is the one set. Empty collections simply contribute no calls.
        /// </summary>
        public void ClearanceSetIgnorePadToPadClearance(IConstraintDocument document, bool value, IRepository repositories)
        {
            foreach (var item in document.ClearanceConstraints)
            {
                foreach (var rule in item.Value.Rules.OfType<IClearanceData>())
                {
                    if (rule.IsAdvanced == false)
                    {
                        repositories.Rules.ClearanceSetIgnorePadToPadClearance(rule, value);
                    }
                }
            }

            foreach (var item in document.PhysicalConstraints)
            {
                foreach (var rule in item.Value.Rules.OfType<IPhysicalClearanceData>())
                {
                    if (rule.IsAdvanced == false)
                    {
                        // Each layer's clearance primitive gets the same value, so every layer of
                        // a simple physical rule stays in step.
                        rule.LayerToClearancePrimitivesMap.ForEach(map =>
                        {
                            repositories.Rules.ClearanceSetIgnorePadToPadClearance(map.Value, value);
                        });
                    }
                }
            }

            foreach (var rule in document.DefaultPhysicalConstraint.Rules.OfType<IPhysicalClearanceData>())
            {
                if (rule.IsAdvanced == false)
                {
                    // Same per-layer update as above, for the document's default physical
                    // constraint.
                    rule.LayerToClearancePrimitivesMap.ForEach(map => 
                    {
                        repositories.Rules.ClearanceSetIgnorePadToPadClearance(map.Value, value);
                    });
                }
            }
        }

        /// <summary>
        /// Callers read this marker after edits; it stays true until
        /// ClearanceResetIgnorePadToPadIsChanged is called.
        /// </summary>
        public bool ClearanceGetIgnorePadToPadIsChanged() => clearanceIgnorePadToPadIsChanged;

        public void ClearanceResetIgnorePadToPadIsChanged() => clearanceIgnorePadToPadIsChanged = false;

        /// <summary>
        /// Scans the same three collections in the same order as the document-wide setter and
        /// returns true at the first non-advanced rule or layer primitive with the flag set.
        /// Returns false if none has it, including when every rule is advanced or the collections
        /// are empty.
        /// </summary>
        public bool ClearanceGetIgnorePadToPadClearance(IConstraintDocument document)
        {
            foreach (var item in document.ClearanceConstraints)
            {
                foreach (var rule in item.Value.Rules.OfType<IClearanceData>())
                {
                    if (rule.IsAdvanced == false && rule.IgnorePadToPadClearance is true)
                    {
                        return true;
                    }
                }
            }

            foreach (var item in document.PhysicalConstraints)
            {
                foreach (var rule in item.Value.Rules.OfType<IPhysicalClearanceData>())
                {
                    if (rule.IsAdvanced == false)
                    {
                        // Each map value is cast to ClearanceData to read the flag, so a value of
                        // another type throws InvalidCastException.
                        if (rule.LayerToClearancePrimitivesMap.Values.Any(clearanceData => ((ClearanceData)clearanceData).IgnorePadToPadClearance is true))
                        {
                            return true;
                        }
                    }
                }
            }

            foreach (var rule in document.DefaultPhysicalConstraint.Rules.OfType<IPhysicalClearanceData>())
            {
                if (rule.IsAdvanced == false)
                {
                    if (rule.LayerToClearancePrimitivesMap.Values.Any(clearanceData => ((ClearanceData)clearanceData).IgnorePadToPadClearance is true))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Removing first means a call with true leaves exactly one default keep-out rule however
        /// often it runs, and a call with false only removes it.
        /// </summary>
        public void AddOrRemoveDefaultKeepOutRule(IConstraintDocument document, bool value)
        {
            RemoveDefaultKeepOutRule(document);
            if (value)
            {
                // add
                var rule = (ClearanceData)CreateRule(RuleType.Clearance);
                rule.Name = "Clearance_KeepOut";
                rule.IsAdvanced = false;
                rule.IsEnabled = true;
                // The two scope expressions are stored as literal query strings: keep-out objects
                // against all objects.
                rule.ScopeExpressionValue = "IsKeepOut";
                rule.ScopeExpression2Value = "All";
                // A zero minimum clearance is used for the keep-out pair.
                rule.Minimum = LengthValue.Zero;
                AddRule(document, rule);
            }
        }

        /// <summary>
        /// Requires the concrete ConstraintsDocument; any other IConstraintDocument throws
        /// InvalidCastException.
        /// </summary>
        public bool IsDefaultKeepOutRuleApplied(IConstraintDocument document)
        {
            return ((ConstraintsDocument)document).IsKeepOutRuleApplied();
        }

        private void RemoveDefaultKeepOutRule(IConstraintDocument document)
        {
            ((ConstraintsDocument)document).RemoveDefaultKeepOutRule();

        }

        #region Routing - Simple rules

        /// <summary>
        /// Delegates each rule, in enumeration order, to the single-rule overload with the same
        /// value and flag. An empty sequence changes nothing.
        /// </summary>
        public void ClearanceSetMinimum(IEnumerable<IClearanceData> rules, LengthValue lengthValue, bool isSimpleRule)
        {
            foreach (var item in rules)
            {
                ClearanceSetMinimum(item, lengthValue, isSimpleRule);
            }
        }

        /// <summary>
        /// Applies the same comment to every rule through the single-rule overload.
        /// </summary>
        public void ClearanceSetComment(IEnumerable<IClearanceData> rules, string comment)
        {
            foreach (var item in rules)
            {
                ClearanceSetComment(item, comment);
            }
        }

        /// <summary>
        /// The four fanout setters share one pattern: cast to FanoutControlData, write one
        /// property, then call SetSourceBoard.
        /// </summary>
        public void FanoutControlSetStyle(IFanoutControlData ruleData, FanoutStyle value)
        {
            ((FanoutControlData)ruleData).Style = value;
            SetSourceBoard(ruleData);
        }

        public void FanoutControlSetDirection(IFanoutControlData ruleData, FanoutDirectionStyle value)
        {
            ((FanoutControlData)ruleData).Direction = value;
            SetSourceBoard(ruleData);
        }

        public void FanoutControlSetBgaDirection(IFanoutControlData ruleData, BGAFanoutDirection value)
        {
            ((FanoutControlData)ruleData).BgaDirection = value;
            SetSourceBoard(ruleData);
        }

        public void FanoutControlSetBgaFanoutViaMode(IFanoutControlData ruleData, BGAFanoutViaMode value)
        {
            ((FanoutControlData)ruleData).BgaFanoutViaMode = value;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// Builds a new diff-pair rule from CreateRule and copies the layer stack, the impedance
        /// settings, the uncoupled length and the source board name from the given rule. Per-layer
        /// widths and gaps are copied only where the new rule already holds the same stack key and
        /// layer key. Source entries missing from the new rule are skipped, and entries only in the
        /// new rule keep their CreateRule values.
        /// </summary>
        private IRuleData CloneDiffPairRule(IRuleData ruleData)
        {
            var rule = (DiffPairsRoutingData)ruleData;
            var newRule = (DiffPairsRoutingData)CreateRule(RuleType.DiffPairsRouting);
            newRule.LayerStack = rule.LayerStack;
            // Impedance and the use-profile flag are passed together through
            // UpdateImpedanceProfile rather than set as separate properties.
            newRule.UpdateImpedanceProfile(rule.Impedance, rule.UseImpedanceProfile);
            newRule.MaximumUncoupledLength = rule.MaximumUncoupledLength;

            foreach (var item in rule.LayerStackToLayerDataMap)
            {
                // Looks up the matching stack in the new rule with its value typed as the concrete
                // Dictionary, so its layer entries can be written.
                if (newRule.LayerStackToLayerDataMap.TryGetValueOfType<ILayerStackData, IReadOnlyDictionary<uint, IDiffPairsRoutingByLayerData>, Dictionary<uint, IDiffPairsRoutingByLayerData>>(
                        item.Key, out var newRuleDict))
                {
                    foreach (var layerData in item.Value)
                    {
                        // Each matching layer entry is fetched as the concrete
                        // DiffPairsRoutingByLayerData so its six width and gap values can be
                        // assigned.
                        if (newRuleDict.TryGetValueOfType<uint, IDiffPairsRoutingByLayerData, DiffPairsRoutingByLayerData>(layerData.Key, out var diffPairRule))
                        {
                            diffPairRule.MinimumWidth = layerData.Value.MinimumWidth;
                            diffPairRule.PreferredWidth = layerData.Value.PreferredWidth;
                            diffPairRule.MaximumWidth = layerData.Value.MaximumWidth;
                            diffPairRule.MinimumGap = layerData.Value.MinimumGap;
                            diffPairRule.PreferredGap = layerData.Value.PreferredGap;
                            diffPairRule.MaximumGap = layerData.Value.MaximumGap;
                        }
                    }
                }
            }

            // Copied at the end, after all layer values, so the clone reports the same source
            // board as the original.
            newRule.SrcBoardName = ruleData.SrcBoardName;
            return newRule;
        }

        /// <summary>
        /// The six diff-pair width and gap setters share one pattern: flatten every layer of every
        /// stack and write the same value to each, then call SetSourceBoard once. For example, two
        /// stacks with 4 and 6 layers give 10 updated entries. An empty map updates nothing, but
        /// SetSourceBoard still runs.
        /// </summary>
        public void DiffPairsSetMinimumWidth(IDiffPairsRoutingData ruleData, LengthValue value)
        {
            foreach (var layerData in ruleData.LayerStackToLayerDataMap.Values.SelectMany(map => map.Values))
            {
                ((DiffPairsRoutingByLayerData)layerData).MinimumWidth = value;
            }
            SetSourceBoard(ruleData);
        }

        public void DiffPairsSetPreferredWidth(IDiffPairsRoutingData ruleData, LengthValue value)
        {
            foreach (var layerData in ruleData.LayerStackToLayerDataMap.Values.SelectMany(map => map.Values))
            {
                ((DiffPairsRoutingByLayerData)layerData).PreferredWidth = value;
            }
            SetSourceBoard(ruleData);
        }

        public void DiffPairsSetMaximumWidth(IDiffPairsRoutingData ruleData, LengthValue value)
        {
            foreach (var layerData in ruleData.LayerStackToLayerDataMap.Values.SelectMany(map => map.Values))
            {
                ((DiffPairsRoutingByLayerData)layerData).MaximumWidth = value;
            }
            SetSourceBoard(ruleData);
        }

        public void DiffPairsSetMinimumGap(IDiffPairsRoutingData ruleData, LengthValue value)
        {
            foreach (var layerData in ruleData.LayerStackToLayerDataMap.Values.SelectMany(map => map.Values))
            {
                ((DiffPairsRoutingByLayerData)layerData).MinimumGap = value;
            }
            SetSourceBoard(ruleData);
        }

        public void DiffPairsSetPreferredGap(IDiffPairsRoutingData ruleData, LengthValue value)
        {
            foreach (var layerData in ruleData.LayerStackToLayerDataMap.Values.SelectMany(map => map.Values))
            {
                ((DiffPairsRoutingByLayerData)layerData).PreferredGap = value;
            }
            SetSourceBoard(ruleData);
        }

        public void DiffPairsSetMaximumGap(IDiffPairsRoutingData ruleData, LengthValue value)
        {
            foreach (var layerData in ruleData.LayerStackToLayerDataMap.Values.SelectMany(map => map.Values))
            {
                ((DiffPairsRoutingByLayerData)layerData).MaximumGap = value;
            }
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// Unlike the width and gap setters, this is a single rule-level value, not a per-layer
        /// one.
        /// </summary>
        public void DiffPairsSetMaximumUncoupledLength(IDiffPairsRoutingData ruleData, LengthValue value)
        {
            ((DiffPairsRoutingData)ruleData).MaximumUncoupledLength = value;
            SetSourceBoard(ruleData);
        }



        #endregion
    }
}
