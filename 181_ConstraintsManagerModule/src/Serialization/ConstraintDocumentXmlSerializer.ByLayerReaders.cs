/*
 * Rebuilds three kinds of rule data from XML: differential-pair routing rules, single-ended width
 * rules, and clearance matrix entries with their per-scope set assignments and per-layer
 * overrides. Each reader starts on its element, takes attributes first, then walks child elements
 * through ReadChildElements. The class-level maps impedancesMap, layerStackMap, layersMap and
 * clearanceConstraintSets turn the ids written in the XML back into shared objects. Those maps
 * therefore need to hold the document's profiles, stacks, layers and sets before these readers
 * run; otherwise references go unresolved or get new placeholder stacks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.ConstraintSets;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.Serilization;

namespace ConstraintsManager.Module.Serialization
{
    /// <summary>
    /// XML-based serializer for constraint documents that handles reading and writing
    /// constraint data to/from XML format, supporting all constraint types including
    /// routing rules, electrical rules, constraint sets, and scopes.
    /// </summary>
    internal partial class ConstraintDocumentXmlSerializer : IDocumentSerializer
    {
   

        /// <summary>
        /// Returns null when the current element is not a diff-pair rule (name compared
        /// case-insensitively), so a caller can try several rule readers in turn.
        /// </summary>
        private DiffPairsRoutingData? ReadDifferentialPairsRoutingRule(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, DiffPairRuleKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var ruleData = new DiffPairsRoutingData();
            // The impedance map is keyed by (Guid, profile type), so filtering on Item2 offers
            // only differential-pair profiles as choices for this rule.
            ruleData.Impedances.AddRange(impedancesMap.Where(x => x.Key.Item2 == ImpedanceProfileType.DifferentialPairs).Select(x => x.Value));
            ruleData.LayerStacks.AddRange(layerStackMap.Values);

            // The attributes are read before ReadChildElements moves the reader, since they are
            // only reachable while it sits on the rule's start element.
            var xmlImpedanceId = reader.GetAttribute(ImpedanceIdKey);

            if (!string.IsNullOrEmpty(xmlImpedanceId))
            {
                // A non-empty id that is not a valid GUID makes Guid.Parse throw FormatException;
                // an id with no differential-pair profile in the map just leaves the profile
                // unassigned here.
                var guid = Guid.Parse(xmlImpedanceId);
                var key = (guid, ImpedanceProfileType.DifferentialPairs);
                if (impedancesMap.TryGetValue(key, out var impedanceData))
                {
                    ruleData.UpdateImpedanceProfile(impedanceData, reader.ReadOptionalAttribute<bool>(UseImpedanceProfileKey, bool.Parse));
                }
            }
            // This runs for every rule, whether or not an id matched, passing the rule's current
            // Impedance together with the same use-profile flag.
            ruleData.UpdateImpedanceProfile(ruleData.Impedance, reader.ReadOptionalAttribute<bool>(UseImpedanceProfileKey, bool.Parse));
            ruleData.MaximumUncoupledLength = reader.ReadOptionalAttribute(MaximumUncoupledLengthKey, x => Melnotro.Data.Dimensional.LengthValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture));

            reader.ReadChildElements(() =>
            {
                if (string.Equals(reader.LocalName, RoutingByLayerKey, StringComparison.OrdinalIgnoreCase))
                {
                    var item = new DiffPairsRoutingByLayerData(ruleData);
                    // A missing stack id becomes Guid.Empty; a present but malformed one throws.
                    var stackId = Guid.Parse(reader.GetAttribute(LayerStackIdKey) ?? Guid.Empty.ToString());
                    // A missing name falls back to the text form of Guid.Empty, unlike the width
                    // reader, which uses an empty string.
                    var stackName = reader.GetAttribute(LayerStackNameKey) ?? Guid.Empty.ToString();

                    // Stacks resolve by id first, then by case-insensitive name, and only then
                    // become a new LayerStackData. That new stack is not stored in layerStackMap,
                    // so two unresolved elements yield two separate instances.
                    if (!layerStackMap.TryGetValue(stackId, out var layerStackData))
                    {
                        layerStackData = layerStackMap.Values.FirstOrDefault(stack => stack.Name.Equals(stackName, StringComparison.OrdinalIgnoreCase))
                                   ?? new LayerStackData(stackId, stackName);
                    }

                    // A fresh layer dictionary is built for each element but kept only when the
                    // stack has no entry yet; otherwise the existing dictionary is fetched below.
                    var layerMap = new Dictionary<uint, IDiffPairsRoutingByLayerData>();

                    if (!ruleData.LayerStackToLayerDataMap.ContainsKey(layerStackData))
                    {
                        ruleData.LayerStackToLayerDataMap.Add(layerStackData, layerMap);
                    }

                    var layerId = reader.ReadOptionalAttribute(LayerIdKey, x => uint.Parse(x, CultureInfo.InvariantCulture));
                    item.LayerId = layerId;
                    item.LayerName = reader.ReadOptionalAttribute(LayerNameKey, x => x);
                    item.MinimumWidth = reader.ReadOptionalAttribute(MinimumWidthKey, x => Melnotro.Data.Dimensional.LengthValue.Parse(x, CultureInfo.InvariantCulture));
                    item.PreferredWidth = reader.ReadOptionalAttribute(PreferredWidthKey, x => Melnotro.Data.Dimensional.LengthValue.Parse(x, CultureInfo.InvariantCulture));
                    item.MaximumWidth = reader.ReadOptionalAttribute(MaximumWidthKey, x => Melnotro.Data.Dimensional.LengthValue.Parse(x, CultureInfo.InvariantCulture));
                    item.MinimumGap = reader.ReadOptionalAttribute(MinimumGapKey, x => Melnotro.Data.Dimensional.LengthValue.Parse(x, CultureInfo.InvariantCulture));
                    item.PreferredGap = reader.ReadOptionalAttribute(PreferredGapKey, x => Melnotro.Data.Dimensional.LengthValue.Parse(x, CultureInfo.InvariantCulture));
                    item.MaximumGap = reader.ReadOptionalAttribute(MaximumGapKey, x => Melnotro.Data.Dimensional.LengthValue.Parse(x, CultureInfo.InvariantCulture));

                    // The cast assumes the map value is a concrete Dictionary, which it is when
                    // built above. Add throws ArgumentException if one stack lists the same layer
                    // id twice.
                    item.LayerStackData = layerStackData;
                    ((Dictionary<uint, IDiffPairsRoutingByLayerData>)ruleData.LayerStackToLayerDataMap[layerStackData]).Add(layerId, item);

                    // Each branch moves the reader off the current child (Read here, Skip below),
                    // so the callback always moves forward.
                    reader.Read();
                }
                else
                {
                    // Unknown child elements are passed over with their whole subtree.
                    reader.Skip();
                }
            });

            return ruleData;
        }

        /// <summary>
        /// Same pattern as the diff-pair reader, for single-ended widths. Differences: it reads
        /// Connected, keeps only single-ended profiles, makes no second UpdateImpedanceProfile
        /// call, reads no uncoupled length, and has no gap values.
        /// </summary>
        private WidthData? ReadWidthRule(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, WidthRuleKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var ruleData = new WidthData();
            // Read from the rule element itself, before any child is visited.
            ruleData.Connected = reader.ReadOptionalAttribute(ConnectedKey, bool.Parse);
            ruleData.Impedances.AddRange(impedancesMap.Where(x => x.Key.Item2 == ImpedanceProfileType.SingleEnded).Select(x => x.Value));
            ruleData.LayerStacks.AddRange(layerStackMap.Values);

            var xmlImpedanceId = reader.GetAttribute(ImpedanceIdKey);

            if (!string.IsNullOrEmpty(xmlImpedanceId))
            {
                var guid = Guid.Parse(xmlImpedanceId);
                var key = (guid, ImpedanceProfileType.SingleEnded);
                if (impedancesMap.TryGetValue(key, out var impedanceData))
                {
                    ruleData.UpdateImpedanceProfile(impedanceData, reader.ReadOptionalAttribute<bool>(UseImpedanceProfileKey, bool.Parse));
                }
            }

            reader.ReadChildElements(() =>
            {
                if (string.Equals(reader.LocalName, RoutingByLayerKey, StringComparison.OrdinalIgnoreCase))
                {
                    var item = new WidthByLayerData(ruleData);
                    var stackId = Guid.Parse(reader.GetAttribute(LayerStackIdKey) ?? Guid.Empty.ToString());
                    // A missing stack name becomes an empty string.
                    var stackName = reader.GetAttribute(LayerStackNameKey) ?? string.Empty;

                    if (!layerStackMap.TryGetValue(stackId, out var layerStackData))
                    {
                        layerStackData = layerStackMap.Values.FirstOrDefault(stack => stack.Name.Equals(stackName, StringComparison.OrdinalIgnoreCase))
                                   ?? new LayerStackData(stackId, stackName);
                    }

                    // TryGetValue plus an indexer store means layerMap is always the dictionary
                    // held in the map, whether it already existed or was just created.
                    if (!ruleData.LayerStackToLayerDataMap.TryGetValue(layerStackData, out var layerMap))
                    {
                        layerMap = ruleData.LayerStackToLayerDataMap[layerStackData] = new Dictionary<uint, IWidthByLayerData>();
                    }

                    var layerId = reader.ReadOptionalAttribute(LayerIdKey, x => uint.Parse(x, CultureInfo.InvariantCulture));
                    item.LayerId = layerId;
                    item.LayerName = reader.ReadOptionalAttribute(LayerNameKey, x => x);
                    item.Minimum = reader.ReadOptionalAttribute(MinimumWidthKey, x => Melnotro.Data.Dimensional.LengthValue.Parse(x, CultureInfo.InvariantCulture));
                    item.Preferred = reader.ReadOptionalAttribute(PreferredWidthKey, x => Melnotro.Data.Dimensional.LengthValue.Parse(x, CultureInfo.InvariantCulture));
                    item.Maximum = reader.ReadOptionalAttribute(MaximumWidthKey, x => Melnotro.Data.Dimensional.LengthValue.Parse(x, CultureInfo.InvariantCulture));

                    // Add throws if a layer id repeats within one stack.
                    item.LayerStackData = layerStackData;
                    ((Dictionary<uint, IWidthByLayerData>)layerMap).Add(layerId, item);
                    reader.Read();
                }
                else
                {
                    reader.Skip();
                }
            });

            return ruleData;
        }

        /// <summary>
        /// The matrix element's own scope keys the new ClearanceConstraintData in the document; Add
        /// throws if that scope is already present.
        /// </summary>
        private void ReadClearanceMatrixItems(XmlReader reader, ConstraintsDocument documentData)
        {
            var scope = ReadScope(reader);
            var clearanceItem = new ClearanceConstraintData(scope);
            documentData.ClearanceConstraints.Add(scope, clearanceItem);

            reader.ReadChildElements(() =>
            {
                if (string.Equals(reader.LocalName, ClearanceConstraintSetItemKey, StringComparison.OrdinalIgnoreCase))
                {
                    // The captured scope variable is reused for each child's scope. The top-level
                    // entry is unaffected, because clearanceItem was already built and stored with
                    // the first value.
                    scope = ReadScope(reader);
                    // The set id is required: when the attribute is missing,
                    // Guid.Parse(string.Empty) throws FormatException.
                    var id = Guid.Parse(reader.GetAttribute(ClearanceConstraintSetIdentityKey) ?? string.Empty);

                    // Ids with no matching clearance constraint set are dropped without error.
                    if (clearanceConstraintSets.TryGetValue(id, out var setItem))
                    {
                        clearanceItem.AssignedConstraintsSets.Add(scope, setItem);
                    }

                    reader.Read();
                }
                else if (string.Equals(reader.LocalName, ClearanceConstraintOverriddenKey, StringComparison.OrdinalIgnoreCase))
                {
                    scope = ReadScope(reader);

                    // Several overridden elements with an equal scope merge into one layer
                    // dictionary instead of replacing it.
                    if (!clearanceItem.ScopesToClearanceRulesMap.ContainsKey(scope))
                    {
                        clearanceItem.ScopesToClearanceRulesMap.Add(scope, new Dictionary<ILayerData, IRuleData>());
                    }

                    reader.ReadChildElements(() =>
                    {
                        // The scope here is the one read for this overridden element, because the
                        // nested callbacks do not reassign it.
                        var scopeItem = (Dictionary<ILayerData, IRuleData>)clearanceItem.ScopesToClearanceRulesMap[scope];

                        var layerId = reader.ReadOptionalAttribute(LayerIdKey, x => uint.Parse(x, CultureInfo.InvariantCulture));
                        // Layer type is parsed by name with case-sensitive Enum.Parse and paired
                        // with the id to match the (id, type) keys of layersMap.
                        var layerType = reader.ReadOptionalAttribute(LayerTypeKey, x => (LayerType)Enum.Parse(typeof(LayerType), x));

                        // A layer missing from layersMap is skipped along with all of its
                        // overrides, and the early return leaves the reader past it.
                        if (!layersMap.TryGetValue((layerId, layerType), out var layerData))
                        {
                            reader.Skip();
                            return;
                        }

                        // Repeated elements for the same layer add to one ClearanceData instead of
                        // replacing it.
                        if (!scopeItem.ContainsKey(layerData))
                        {
                            scopeItem.Add(layerData, new ClearanceData());
                        }

                        var clearanceRule = (ClearanceData)scopeItem[layerData];

                        reader.ReadChildElements(() =>
                        {
                            if (string.Equals(reader.LocalName, OverriddenClearanceKey, StringComparison.OrdinalIgnoreCase))
                            {
                                // From and to object types together form the matrix key; for
                                // example, a from value and a to value parsed here identify one
                                // cell of ClearanceByObjectTypeMatrix.
                                var from = reader.ReadOptionalAttribute(ClearanceFromKey, x => (ObjectClearanceType)Enum.Parse(typeof(ObjectClearanceType), x));
                                var to = reader.ReadOptionalAttribute(ClearanceToKey, x => (ObjectClearanceType)Enum.Parse(typeof(ObjectClearanceType), x));
                                var key = new ClearanceKey(from, to);
                                // Cells read from the file are flagged as overridden.
                                var fromToItem = new ClearanceByTypeData(key, clearanceRule) { IsOverridden = true };
                                clearanceRule.ClearanceByObjectTypeMatrix.Add(key, fromToItem);
                                reader.Read();
                            }
                            else
                            {
                                // Other children of a layer element are ignored.
                                reader.Skip();
                            }
                        });

                    });
                }
                else
                {
                    // Children other than set assignments and overrides are skipped.
                    reader.Skip();
                }
            });
        }
    }
}
