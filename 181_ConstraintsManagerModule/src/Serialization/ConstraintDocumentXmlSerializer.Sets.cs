/*
 * Rebuilds the physical, electrical nets and differential pairs constraint sets from XML, together
 * with the rule readers that only these sets use. Each set reader takes the set's id and name from
 * its element's attributes and hands the rest to ReadSetRules, passing the element names it
 * expects and a dispatch function for its kind. ReadSetRules walks the rule wrappers, parses each
 * wrapper's rule type and calls that dispatch function on the inner element. Most rule readers
 * build their data from attributes alone; the neck-down and return path readers also read child
 * elements or the board repository. A rule that cannot be read is reported through AddError and
 * left out of the set's RuleByTypeMap.
 */
using System.Globalization;
using System.Xml;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.ConstraintSets;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.HighSpeed;
using ConstraintsManager.Module.DataModels.Rules.Plane;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.Serilization;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.Serialization
{
    /// <summary>
    /// The physical, electrical nets and differential pairs constraint sets read back as their
    /// writers wrote them (one rule element per rule type, the rule's own element inside), and the
    /// rules only those sets hold.
    /// </summary>
    internal partial class ConstraintDocumentXmlSerializer
    {
        /// <summary>
        /// Expects the reader to be on the physical set's element. A missing id attribute reaches
        /// Guid.Parse as an empty string, which throws a FormatException, so the set is not
        /// returned.
        /// </summary>
        private PhysicalConstraintSetData ReadPhysicalConstraintSetImpl(XmlReader reader)
        {
            var constraintSet = new PhysicalConstraintSetData(Guid.Parse(reader.GetAttribute(IdKey) ?? string.Empty))
            {
                Name = reader.GetAttribute(NameKey)
            };
            // Fills the set's own RuleByTypeMap in place, so the set is complete only after this
            // call returns.
            ReadSetRules(reader, PhysicalRuleKey, PhysicalRuleTypeKey, ReadPhysicalConstraintSetRule, constraintSet.RuleByTypeMap);
            return constraintSet;
        }

        private ElectricalNetsConstraintSetData ReadElectricalNetsConstraintSetImpl(XmlReader reader)
        {
            var constraintSet = new ElectricalNetsConstraintSetData(Guid.Parse(reader.GetAttribute(IdKey) ?? string.Empty))
            {
                Name = reader.GetAttribute(NameKey)
            };
            // Same shape as the physical set, with the electrical nets element names and
            // dispatcher.
            ReadSetRules(reader, ElectricalNetsRuleKey, ElectricalNetsRuleTypeKey, ReadElectricalNetsRule, constraintSet.RuleByTypeMap);
            return constraintSet;
        }

        private ElectricalDiffPairsConstraintSetData ReadElectricalDiffPairsConstraintSetImpl(XmlReader reader)
        {
            var constraintSet = new ElectricalDiffPairsConstraintSetData(Guid.Parse(reader.GetAttribute(IdKey) ?? string.Empty))
            {
                Name = reader.GetAttribute(NameKey)
            };
            // Same shape again, with the diff pairs element names and a dispatcher that knows only
            // three rule types.
            ReadSetRules(reader, ElectricalDiffPairsRuleKey, ElectricalDiffPairsRuleTypeKey, ReadElectricalDiffPairsRule, constraintSet.RuleByTypeMap);
            return constraintSet;
        }

        /// <summary>
        /// Each rule element names its rule type; the rule inside is read by the set's reader, and a
        /// type it cannot read is reported and left out.
        /// </summary>
        private void ReadSetRules(XmlReader reader, string ruleKey, string ruleTypeKey, Func<RuleType, XmlReader, RuleData?> readRule, Dictionary<RuleType, IRuleData> rules)
        {
            // Every child of the set element is visited. Anything other than a rule wrapper is
            // skipped whole, so its content cannot be mistaken for a rule.
            reader.ReadChildElements(() =>
            {
                if (!string.Equals(reader.LocalName, ruleKey, StringComparison.OrdinalIgnoreCase))
                {
                    reader.Skip();
                    return;
                }

                // Enum.Parse is case-sensitive here and also accepts numeric strings. A name that
                // is not a RuleType throws an ArgumentException, which ends reading of the whole
                // set.
                var ruleType = reader.ReadOptionalAttribute(ruleTypeKey, value => (RuleType)Enum.Parse(typeof(RuleType), value));
                reader.ReadChildElements(() =>
                {
                    // Depth and name are captured before the rule reader runs, so the check below
                    // can tell whether the reader is still on this element.
                    var depth = reader.Depth;
                    var name = reader.LocalName;
                    // The dispatcher returns null for a rule type outside its switch. A rule
                    // reader also returns null when the element name is not the one it expects,
                    // for example a Width rule wrapped around some other element.
                    var rule = readRule(ruleType, reader);
                    if (rule == null)
                    {
                        AddError($"Failed to read rule: {ruleType}");
                    }
                    else
                    {
                        // Keyed by rule type, so a second wrapper of the same type overwrites the
                        // first; the last one in the document wins.
                        rules[ruleType] = rule;
                    }
                    // Rules read from attributes leave the reader on their element.
                    if (reader.NodeType == XmlNodeType.Element && reader.Depth == depth && reader.LocalName == name)
                    {
                        // The reader is skipped only while it is still on the same element at the
                        // same depth. A reader that already moved past its element is not skipped
                        // again; a second Skip would consume the following sibling.
                        reader.Skip();
                    }
                });
            });
        }

        /// <summary>
        /// Maps a rule type to its element reader for physical sets. DifferentialPairs shares its
        /// reader with the diff pairs set's DiffPairsRouting. Any other type yields null and is
        /// reported by ReadSetRules.
        /// </summary>
        private RuleData? ReadPhysicalConstraintSetRule(RuleType ruleType, XmlReader reader) => ruleType switch
        {
            RuleType.Width => ReadWidthRule(reader),
            RuleType.DifferentialPairs => ReadDifferentialPairsRoutingRule(reader),
            RuleType.RoutingVias => ReadRoutingViaStyleRule(reader),
            RuleType.PolygonConnectStyle => ReadPolygonConnectStyleRule(reader),
            RuleType.SameNetClearance => ReadSameNetClearance(reader),
            RuleType.Clearance => ReadPhysicalClearance(reader),
            RuleType.RoutingNeckDown => ReadRoutingNeckDown(reader),
            _ => null
        };

        /// <summary>
        /// MaxMinImpedance uses the same reader as in diff pairs sets. Types outside this list,
        /// such as Width, are rejected for electrical nets sets even if the XML names them.
        /// </summary>
        private RuleData? ReadElectricalNetsRule(RuleType ruleType, XmlReader reader) => ruleType switch
        {
            RuleType.RoutingTopology => ReadRoutingTopologyRule(reader),
            RuleType.MaxMinImpedance => ReadMaxMinImpedanceRule(reader),
            RuleType.RoutingLayers => ReadRoutingLayersRule(reader),
            RuleType.MaximumViaCount => ReadMaximumViaCount(reader),
            RuleType.Length => ReadMaxMinLength(reader),
            RuleType.StubLength => ReadStubLength(reader),
            RuleType.BackDrilling => ReadBackDrilling(reader),
            _ => null
        };

        /// <summary>
        /// Only impedance, matched lengths and diff pairs routing are accepted in a diff pairs set.
        /// </summary>
        private RuleData? ReadElectricalDiffPairsRule(RuleType ruleType, XmlReader reader) => ruleType switch
        {
            RuleType.MaxMinImpedance => ReadMaxMinImpedanceRule(reader),
            RuleType.MatchedLengths => ReadMatchedLengths(reader),
            RuleType.DiffPairsRouting => ReadDifferentialPairsRoutingRule(reader),
            _ => null
        };

        /// <summary>
        /// The only rule reader here that reads child elements. It collects one entry per layer and
        /// ignores any attributes on the rule element itself.
        /// </summary>
        private RoutingNeckDownData? ReadRoutingNeckDown(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, RoutingNeckDownKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var ruleData = new RoutingNeckDownData();
            reader.ReadChildElements(() =>
            {
                // Only per-layer elements are read. Any other child falls through to the Skip
                // below untouched.
                if (string.Equals(reader.LocalName, RoutingByLayerKey, StringComparison.OrdinalIgnoreCase))
                {
                    // uint.Parse with the invariant culture rejects negative numbers and a
                    // culture-specific digit grouping, and throws on either.
                    var layerId = reader.ReadOptionalAttribute(LayerIdKey, x => uint.Parse(x, CultureInfo.InvariantCulture));
                    // Entries are keyed by layer id, so two elements for the same layer leave only
                    // the later one. Each entry is given the rule data it belongs to.
                    ruleData.LayersDataMap[layerId] = new RoutingNeckDownByLayerData(ruleData)
                    {
                        LayerId = layerId,
                        LayerName = reader.GetAttribute(LayerNameKey),
                        Length = reader.ReadOptionalAttribute(LengthKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
                    };
                }
                // Reached for every child, read or not. The per-layer data lives in attributes, so
                // the element is skipped afterwards to move on to the next sibling.
                reader.Skip();
            });
            return ruleData;
        }

        /// <summary>
        /// The count is parsed with the invariant culture as an int, so a fractional value such as
        /// 2.5 throws instead of being rounded.
        /// </summary>
        private MaximumViaCountData? ReadMaximumViaCount(XmlReader reader) =>
            !string.Equals(reader.LocalName, MaximumViaCountKey, StringComparison.OrdinalIgnoreCase) ? null : new MaximumViaCountData
            {
                ViaCount = reader.ReadOptionalAttribute(MaximumKey, x => int.Parse(x, CultureInfo.InvariantCulture))
            };

        /// <summary>
        /// Length bounds and delay bounds are both read. UseDelayUnits records which pair is meant,
        /// and the reader does not check it against the values present.
        /// </summary>
        private LengthData? ReadMaxMinLength(XmlReader reader) =>
            !string.Equals(reader.LocalName, MaxMinLengthKey, StringComparison.OrdinalIgnoreCase) ? null : new LengthData
            {
                Minimum = reader.ReadOptionalAttribute(MinimumKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                Maximum = reader.ReadOptionalAttribute(MaximumKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                MaximumDelay = reader.ReadOptionalAttribute(MaximumDelayKey, x => TimePicosecondValue.Parse(x, CultureInfo.InvariantCulture)),
                MinimumDelay = reader.ReadOptionalAttribute(MinimumDelayKey, x => TimePicosecondValue.Parse(x, CultureInfo.InvariantCulture)),
                UseDelayUnits = reader.ReadOptionalAttribute(UseDelayUnitsKey, bool.Parse)
            };

        private StubLengthData? ReadStubLength(XmlReader reader) =>
            !string.Equals(reader.LocalName, StubLengthKey, StringComparison.OrdinalIgnoreCase) ? null : new StubLengthData
            {
                Length = reader.ReadOptionalAttribute(LengthKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
            };

        /// <summary>
        /// The stub length comes from the same attribute name that StubLength and neck-down use for
        /// their length.
        /// </summary>
        private BackDrillingData? ReadBackDrilling(XmlReader reader) =>
            !string.Equals(reader.LocalName, BackDrillingKey, StringComparison.OrdinalIgnoreCase) ? null : new BackDrillingData
            {
                StubLength = reader.ReadOptionalAttribute(LengthKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                OverSize = reader.ReadOptionalAttribute(OverSizeKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                TolerancePlus = reader.ReadOptionalAttribute(TolerancePlusKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                ToleranceMinus = reader.ReadOptionalAttribute(ToleranceMinusKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                UseTopLayer = reader.ReadOptionalAttribute(UseTopLayerKey, bool.Parse),
                UseBottomLayer = reader.ReadOptionalAttribute(UseBottomLayerKey, bool.Parse)
            };

        /// <summary>
        /// Reads lengths as LengthValue and delays as TimePicosecondValue, both with the invariant
        /// culture. SourceTarget is kept as the raw attribute string.
        /// </summary>
        private MatchedLengthsData? ReadMatchedLengths(XmlReader reader) =>
            !string.Equals(reader.LocalName, MatchedLengthsKey, StringComparison.OrdinalIgnoreCase) ? null : new MatchedLengthsData
            {
                Tolerance = reader.ReadOptionalAttribute(ToleranceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                Delay = reader.ReadOptionalAttribute(DelayKey, x => TimePicosecondValue.Parse(x, CultureInfo.InvariantCulture)),
                WithinDiffPairLength = reader.ReadOptionalAttribute(WithinDiffPairLengthKey, bool.Parse),
                UseDelayUnits = reader.ReadOptionalAttribute(UseDelayUnitsKey, bool.Parse),
                SourceTarget = reader.GetAttribute(SourceTargetKey),
                PhaseMatching = reader.ReadOptionalAttribute(PhaseMatchingKey, bool.Parse),
                PhaseTolerance = reader.ReadOptionalAttribute(PhaseToleranceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                PhaseDelayTolerance = reader.ReadOptionalAttribute(PhaseDelayToleranceKey, x => TimePicosecondValue.Parse(x, CultureInfo.InvariantCulture)),
                PhaseDistance = reader.ReadOptionalAttribute(PhaseDistanceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
            };

        /// <summary>
        /// Builds plane clearance data from a single clearance attribute, and returns null when the
        /// element is not a power plane clearance.
        /// </summary>
        private PlaneClearanceData? ReadPowerPlaneClearance(XmlReader reader) =>
            !string.Equals(reader.LocalName, PowerPlaneClearanceKey, StringComparison.OrdinalIgnoreCase) ? null : new PlaneClearanceData
            {
                Clearance = reader.ReadOptionalAttribute(ClearanceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
            };

        /// <summary>
        /// The linked impedance profile is looked up among the board's profiles by its id.
        /// </summary>
        private ReturnPathData? ReadReturnPath(XmlReader reader, IBoardInformationRepository boardInformation)
        {
            // Returns null before any attribute is read, so the board repository is queried only
            // for a matching element.
            if (!string.Equals(reader.LocalName, ReturnPathKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // ReferenceNetKind is parsed case-sensitively into the board's reference net kind
            // enum. A name outside it throws.
            var ruleData = new ReturnPathData
            {
                Gap = reader.ReadOptionalAttribute(GapKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                ExcludePadOrViasVoids = reader.ReadOptionalAttribute(ExcludePadOrViasVoidsKey, bool.Parse),
                MaxStitchViaDistanceEnabled = reader.ReadOptionalAttribute(MaxStitchViaDistanceEnabledKey, bool.Parse),
                MaxStitchViaDistance = reader.ReadOptionalAttribute(MaxStitchViaDistanceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                ReferenceNetName = reader.GetAttribute(ReferenceNetNameKey),
                ReferenceNetKind = reader.ReadOptionalAttribute(ReferenceNetKindKey, x => (RT_PCB.TReferenceNetKind)Enum.Parse(typeof(RT_PCB.TReferenceNetKind), x))
            };
            // Every profile the repository returns is copied into the rule's Impedances, so the
            // rule carries the full list of candidates. The same sequence is then searched for the
            // linked profile.
            var impedances = boardInformation.GetImpedances(null);
            ruleData.Impedances.AddRange(impedances);
            // The id is converted to a nullable Guid so it can be compared with each profile's Id
            // below.
            var impedanceId = reader.ReadOptionalAttribute(ImpedanceKey, x => (Guid?)Guid.Parse(x));
            // Matching is by id only. When no profile's id equals it, FirstOrDefault leaves
            // Impedance at its default and no error is reported.
            ruleData.Impedance = impedances.FirstOrDefault(impedance => impedance.Id == impedanceId);
            return ruleData;
        }
    }
}
