/*
 * Reads constraint documents and standalone advanced constraint sets from XML streams, and checks
 * the root element's name and namespace before reading further. Deserialize sends each top-level
 * section of the document to a reader method that fills a ConstraintsDocument. Constraint sets are
 * stored in per-kind lookup maps keyed by their identity, so later constraint items and default
 * items can attach to them through a Guid attribute. Layer, layer-stack and impedance maps are
 * filled from the board information repository at the start of each read. Like the constraint-set
 * maps, they are cleared in a finally block, so they hold data only during one call.
 */
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.ConstraintSets;
using ConstraintsManager.Module.DataModels.Groups;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.Serilization;
using ConstraintsManager.UI.Properties;
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using Unit = Melnotro.Data.Dimensional.LengthValue;
using UnitSystem = Melnotro.Data.Dimensional.UnitSystem;

namespace ConstraintsManager.Module.Serialization
{
    internal partial class ConstraintDocumentXmlSerializer : IDocumentSerializer
    {
        /// <summary>
        /// Returns null, rather than throwing, when the root element is not the advanced item
        /// element in the expected namespace. The lookup maps are still cleared on that path,
        /// because the early return runs the finally block.
        /// </summary>
        public IAdvancedConstraintSetData DeserializeAdvancedConstraintSet(Stream stream)
        {
            // The three maps are filled before the reader is created, so the set reader can
            // resolve layer, stack-up and impedance references by id. The call order among the
            // three does not matter here, because each fill method reads only the repository.
            FillLayersMap();
            FillLayerStackMap();
            FillImpedanceMap();

            try
            {
                using var reader = XmlReader.Create(stream);
                reader.MoveToContent();
                // Both the name and the namespace comparisons ignore case, so a root element that
                // differs only in letter case is still accepted.
                if (!string.Equals(reader.LocalName, AdvancedItemElementName, StringComparison.OrdinalIgnoreCase) ||
                    !string.Equals(reader.NamespaceURI, XmlNamespace, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }

                IAdvancedConstraintSetData result = null;
                // The lambda overwrites result for each child it is called for. If the root holds
                // more than one child element, the set from the last one is returned. If it holds
                // none, null is returned.
                reader.ReadChildElements(() => result = ReadAdvancedConstraintSetImpl(reader, boardInformationRepository));

                return result;
            }
            finally
            {
                // Clearing in finally keeps board data from one call out of the next, whether the
                // read succeeded, returned null or threw.
                layersMap.Clear();
                layerStackMap.Clear();
                impedancesMap.Clear();
            }
        }

        /// <summary>
        /// Unlike DeserializeAdvancedConstraintSet, a wrong root element here is an error and
        /// throws SerializationException with the localized message. The lookup maps are filled and
        /// cleared inside ReadXml, not here.
        /// </summary>
        public IConstraintDocument Deserialize(Stream stream)
        {
            using var reader = XmlReader.Create(stream);
            reader.MoveToContent();
            if (!string.Equals(reader.LocalName, DocumentElementName, StringComparison.OrdinalIgnoreCase) ||
                !string.Equals(reader.NamespaceURI, XmlNamespace, StringComparison.OrdinalIgnoreCase))
            {
                throw new SerializationException(Resources.System_Serialization_Error);
            }

            var result = new ConstraintsDocument();
            ReadXml(reader, result);

            return result;
        }

        /// <summary>
        /// Appends the message to the errors collection held by this instance. Nothing in the read
        /// path shown calls it.
        /// </summary>
        protected void AddError(string message)
        {
            errors.Add(message);
        }

        /// <summary>
        /// The document is read in a single forward pass. Items reference sets by identity through
        /// maps that are filled only as set elements are read. So the ConstraintSets section must
        /// come before the clearance, physical and electrical sections in the file. If it does not,
        /// TryGetValue misses and AssignedConstraint stays unset.
        /// </summary>
        private void ReadXml(XmlReader reader, ConstraintsDocument documentData)
        {
            FillLayerStackMap();
            FillImpedanceMap();
            FillLayersMap();

            try
            {
                reader.ReadChildElements(() =>
                {
                    // The switch compares names exactly, including case. The nested element checks
                    // below use OrdinalIgnoreCase instead.
                    switch (reader.LocalName)
                    {
                        case SettingsKey:
                            // A missing attribute yields default(UnitSystem). Enum.Parse is
                            // case-sensitive here, and an unknown name throws ArgumentException,
                            // which ends the whole read.
                            var unit = reader.ReadOptionalAttribute(UnitSystemKey, x => (UnitSystem)Enum.Parse(typeof(UnitSystem), x), default(UnitSystem));
                            // The unit-system change is applied to the settings repository as soon
                            // as the element is read, before the rest of the document is parsed.
                            settingsRepository.ChangeUnitSystem(unit);
                            // Only attributes were read, so Skip is needed to move the reader past
                            // the settings element and any content it holds.
                            reader.Skip();
                            break;
                        case ScopeExpressionsKey:
                            reader.ReadChildElements(() =>
                            {
                                if (string.Equals(reader.LocalName, ScopeExpressionKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    ReadScopeExpression(reader, documentData.ExpressionScopes);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });

                            break;
                        case ConstraintSetsKey:
                            reader.ReadChildElements(() =>
                            {
                                switch (reader.LocalName)
                                {
                                    // Each constraint-set kind goes to its own reader, which also
                                    // stores the sets in the matching identity map used by the
                                    // item readers.
                                    case ClearanceConstraintSetsKey: ReadClearanceConstraintSets(reader, documentData); break;
                                    case PhysicalConstraintSetsKey: ReadPhysicalConstraintSets(reader, documentData); break;
                                    case ElectricalNetsConstraintSetsKey: ReadElectricalNetsConstraintSet(reader, documentData); break;
                                    case ElectricalDiffPairsConstraintSetsKey: ReadElectricalDiffPairsConstraintSet(reader, documentData); break;
                                    default: reader.Skip(); break;
                                }
                            });
                            break;
                        case ClearanceMatrixKey:
                            reader.ReadChildElements(() =>
                            {
                                if (string.Equals(reader.LocalName, ClearanceConstraintItemKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    ReadClearanceMatrixItems(reader, documentData);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        case PhysicalKey:
                            reader.ReadChildElements(() =>
                            {
                                if (string.Equals(reader.LocalName, PhysicalDefaultConstraintItemKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    // A default physical item is applied only if its set identity
                                    // was already read. Otherwise the document's default physical
                                    // constraint keeps its earlier value.
                                    ReadDefaultPhysicalConstraint(reader, documentData);
                                }
                                else if (string.Equals(reader.LocalName, PhysicalConstraintItemKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    ReadPhysicalConstraintItems(reader, documentData);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        case ElectricalNetsKey:
                            reader.ReadChildElements(() =>
                            {
                                if (string.Equals(reader.LocalName, ElectricalNetsDefaultConstraintItemKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    ReadElectricalNetsDefaultConstraintItem(reader, documentData);
                                }
                                else if (string.Equals(reader.LocalName, ElectricalNetsConstraintItemKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    ReadElectricalNetsConstraintItems(reader, documentData);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        case ElectricalDiffPairsKey:
                            reader.ReadChildElements(() =>
                            {
                                if (string.Equals(reader.LocalName, ElectricalDiffPairsDefaultConstraintItemKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    ReadElectricalDiffPairsDefaultConstraintItem(reader, documentData);
                                }
                                else if (string.Equals(reader.LocalName, ElectricalDiffPairsConstraintItemKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    ReadElectricalDiffPairsConstraintItems(reader, documentData);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        case AdvancedRulesKey:
                            reader.ReadChildElements(() =>
                            {
                                if (string.Equals(reader.LocalName, AdvancedRuleTypeKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Each rule-type group names its rule type in an attribute.
                                    // The rules inside it are created through the rules repository
                                    // and carry only a name and a unique id.
                                    ReadAdvancedConstraintItems(reader, documentData);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        case NetGroupsKey:
                            reader.ReadChildElements(() =>
                            {
                                if (string.Equals(reader.LocalName, NetGroupKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    ReadNetGroup(reader, documentData);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        case ClearanceFiltersKey:
                            // The clearance filters element is handed over whole, so the called
                            // method must advance the reader past it.
                            ReadClearanceFilters(reader, documentData);
                            break;
                        default:
                            reader.Skip();
                            break;
                    }
                });
            }
            finally
            {
                // Clearing every map in finally means an exception partway through leaves no sets
                // or board data behind. It also means stale identities from an earlier document
                // cannot match items in the next one.
                clearanceConstraintSets.Clear();
                physicalConstraintSets.Clear();
                electricalNetsConstraintSets.Clear();
                electricalDiffPairsConstraintSets.Clear();
                layerStackMap.Clear();
                impedancesMap.Clear();
                layersMap.Clear();
            }
        }

        /// <summary>
        /// Builds one net group from five optional child sections: overrides, members, rules,
        /// creepages and Z-axis clearances. The group is added to the document only after all of
        /// its children are read. If parsing throws partway through, the group is not added at all.
        /// </summary>
        private void ReadNetGroup(XmlReader reader, ConstraintsDocument documentData)
        {
            var groupScopeData = new NetGroupScopeData();
            // GetAttribute returns null when the name attribute is absent, so the group name may
            // be null.
            groupScopeData.Name = reader.GetAttribute(NameKey);

            reader.ReadChildElements(() =>
            {
                if (string.Equals(reader.LocalName, NetGroupOverridesKey, StringComparison.OrdinalIgnoreCase))
                {
                    reader.ReadChildElements(() =>
                    {
                        if (string.Equals(reader.LocalName, NetGroupOverrideKey, StringComparison.OrdinalIgnoreCase))
                        {
                            // Missing from or to attributes give null scope data. The null is
                            // still passed to AddOverride rather than the override being dropped.
                            var fromScopeData = reader.ReadOptionalAttribute(ClearanceFromKey, scopesRepository.UnpackScopeData, null as IScopeData);
                            var toScopeData = reader.ReadOptionalAttribute(ClearanceToKey, scopesRepository.UnpackScopeData, null as IScopeData);
                            groupScopeData.AddOverride(fromScopeData, toScopeData);
                            // Everything needed comes from attributes, so Read just moves past
                            // this element's start tag.
                            reader.Read();
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });
                }
                else if (string.Equals(reader.LocalName, NetGroupMembersKey, StringComparison.OrdinalIgnoreCase))
                {
                    reader.ReadChildElements(() =>
                    {
                        if (string.Equals(reader.LocalName, NetGroupMemberKey, StringComparison.OrdinalIgnoreCase))
                        {
                            var memberScopeData = reader.ReadOptionalAttribute(NameKey, scopesRepository.UnpackScopeData, null as IScopeData);
                            // A member without a name attribute adds a null entry to Scopes.
                            groupScopeData.Scopes.Add(memberScopeData);
                            reader.Read();
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });
                }
                else if (string.Equals(reader.LocalName, NetGroupRulesKey, StringComparison.OrdinalIgnoreCase))
                {
                    reader.ReadChildElements(() =>
                    {
                        if (string.Equals(reader.LocalName, NetGroupRuleKey, StringComparison.OrdinalIgnoreCase))
                        {
                            // Defaults are layer type Signal and layer id 0. uint.Parse throws on
                            // negative or non-numeric ids, and Enum.Parse throws on an unknown
                            // layer type.
                            var layerType = reader.ReadOptionalAttribute(LayerTypeKey, x => (LayerType)Enum.Parse(typeof(LayerType), x), LayerType.Signal);
                            var layerId = reader.ReadOptionalAttribute(LayerIdKey, uint.Parse, 0u);
                            var toScopeData = reader.ReadOptionalAttribute(ClearanceToKey, scopesRepository.UnpackScopeData, null as IScopeData);
                            // The rule attributes string is kept verbatim, with null when it is
                            // absent.
                            var attributes = reader.ReadOptionalAttribute(NetGroupRuleAttributesKey, x => x, null as string);
                            groupScopeData.AddRule(toScopeData, layerType, layerId, attributes);
                            reader.Read();
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });
                }
                else if (string.Equals(reader.LocalName, NetGroupCreepagesKey, StringComparison.OrdinalIgnoreCase))
                {
                    reader.ReadChildElements(() =>
                    {
                        // The element name is matched against a literal here, unlike the other
                        // sections, which use named key constants.
                        if (string.Equals(reader.LocalName, "Creepage", StringComparison.OrdinalIgnoreCase))
                        {
                            var toScopeData = reader.ReadOptionalAttribute(ClearanceToKey, scopesRepository.UnpackScopeData, null as IScopeData);
                            // A missing distance gives default(Unit). An unparsable one throws
                            // from Unit.Parse.
                            var distance = reader.ReadOptionalAttribute(DistanceKey, Unit.Parse, default(Unit));
                            groupScopeData.AddCreepageRule(toScopeData, distance);
                            reader.Read();
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });
                }
                else if (string.Equals(reader.LocalName, NetGroupZAxisClearancesKey, StringComparison.OrdinalIgnoreCase))
                {
                    reader.ReadChildElements(() =>
                    {
                        if (string.Equals(reader.LocalName, "ZAxisClearance", StringComparison.OrdinalIgnoreCase))
                        {
                            var toScopeData = reader.ReadOptionalAttribute(ClearanceToKey, scopesRepository.UnpackScopeData, null as IScopeData);
                            var distance = reader.ReadOptionalAttribute(DistanceKey, Unit.Parse, default(Unit));
                            groupScopeData.AddZAxisClearanceRule(toScopeData, distance);
                            reader.Read();
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });
                }
                else
                {
                    reader.Skip();
                }
            });

            documentData.Groups.Add(groupScopeData);
        }

        /// <summary>
        /// The constraint is added under its scope before the set is looked up. So an item whose
        /// set identity is unknown still appears in the document, just with no assigned set.
        /// </summary>
        private void ReadElectricalDiffPairsConstraintItems(XmlReader reader, ConstraintsDocument documentData)
        {
            var scopeData = ReadScope(reader);
            var constraintData = new ElectricalDiffPairsConstraintData(scopeData);
            documentData.ElectricalDiffPairsConstraints.Add(scopeData, constraintData);

            // A missing identity attribute becomes an empty string, which Guid.Parse rejects with
            // FormatException. That happens after the constraint was already added.
            var constraintIdentity = Guid.Parse(reader.GetAttribute(ConstraintSetIdentityKey) ?? string.Empty);
            if (electricalDiffPairsConstraintSets.TryGetValue(constraintIdentity, out var constraintSet))
            {
                constraintData.AssignedConstraint = constraintSet;
            }

            reader.Read();
        }

        /// <summary>
        /// Default diff-pair item: it is created only if the referenced set was already read, and
        /// it is always bound to the repository's default InsideDesign scope, not to a scope read
        /// from the file.
        /// </summary>
        private void ReadElectricalDiffPairsDefaultConstraintItem(XmlReader reader, ConstraintsDocument documentData)
        {
            var constraintIdentity = Guid.Parse(reader.GetAttribute(ConstraintSetIdentityKey) ?? string.Empty);
            if (electricalDiffPairsConstraintSets.TryGetValue(constraintIdentity, out var constraintSet))
            {
                var defaultConstraint = new ElectricalDiffPairsConstraintData(scopesRepository.GetDefaultScope(ScopeType.InsideDesign));
                defaultConstraint.AssignedConstraint = constraintSet;
                documentData.DefaultElectricalDiffPairsConstraint = defaultConstraint;
            }

            reader.Read();
        }

        /// <summary>
        /// Same pattern as the diff-pair default, applied to the electrical nets set map and the
        /// document's default nets constraint.
        /// </summary>
        private void ReadElectricalNetsDefaultConstraintItem(XmlReader reader, ConstraintsDocument documentData)
        {
            var constraintIdentity = Guid.Parse(reader.GetAttribute(ConstraintSetIdentityKey) ?? string.Empty);
            if (electricalNetsConstraintSets.TryGetValue(constraintIdentity, out var constraintSet))
            {
                var defaultConstraint = new ElectricalNetsConstraintData(scopesRepository.GetDefaultScope(ScopeType.InsideDesign));
                defaultConstraint.AssignedConstraint = constraintSet;
                documentData.DefaultElectricalNetsConstraint = defaultConstraint;
            }

            reader.Read();
        }

        /// <summary>
        /// Same pattern again, for the physical set map and the document's default physical
        /// constraint.
        /// </summary>
        private void ReadDefaultPhysicalConstraint(XmlReader reader, ConstraintsDocument documentData)
        {
            var constraintIdentity = Guid.Parse(reader.GetAttribute(ConstraintSetIdentityKey) ?? string.Empty);
            if (physicalConstraintSets.TryGetValue(constraintIdentity, out var constraintSet))
            {
                var defaultConstraint = new PhysicalConstraintData(scopesRepository.GetDefaultScope(ScopeType.InsideDesign));
                defaultConstraint.AssignedConstraint = constraintSet;
                documentData.DefaultPhysicalConstraint = defaultConstraint;
            }

            reader.Read();
        }

        /// <summary>
        /// Rebuilds the stack-up lookup keyed by each stack-up's Id. It clears first, so calling it
        /// again replaces the contents rather than adding to them.
        /// </summary>
        private void FillLayerStackMap()
        {
            layerStackMap.Clear();

            foreach (var layerStake in boardInformationRepository.GetLayerStakups())
            {
                layerStackMap.Add(layerStake.Id, layerStake);
            }
        }

        /// <summary>
        /// Keys pair the impedance id with its profile type. So a single-ended and a differential
        /// impedance with the same id are stored as separate entries, e.g. (3, Single) and (3,
        /// Diff).
        /// </summary>
        private void FillImpedanceMap()
        {
            impedancesMap.Clear();

            foreach (var impedance in boardInformationRepository.GetImpedances(ImpedanceProfileType.Single))
            {
                impedancesMap.Add((impedance.Id, ImpedanceProfileType.Single), impedance);
            }

            foreach (var impedance in boardInformationRepository.GetImpedances(ImpedanceProfileType.Diff))
            {
                impedancesMap.Add((impedance.Id, ImpedanceProfileType.Diff), impedance);
            }
        }

        private void ReadAdvancedConstraintItems(XmlReader reader, ConstraintsDocument documentData)
        {
            // The rule type is read from the group element's id attribute and defaults to Physical
            // when absent. Every rule created below uses this one type.
            var ruleType = reader.ReadOptionalAttribute(IdKey, x => (RuleType)Enum.Parse(typeof(RuleType), x), RuleType.Physical);

            reader.ReadChildElements(() =>
            {
                // The name and id are reset for each child. A skipped non-item element keeps an
                // empty id and so creates no rule.
                var name = string.Empty;
                var uniqueId = string.Empty;

                if (string.Equals(reader.LocalName, AdvancedRuleItemKey, StringComparison.OrdinalIgnoreCase))
                {
                    uniqueId = reader.ReadOptionalAttribute(IdKey, data => data, null as string);
                    name = reader.ReadOptionalAttribute(NameKey, data => data, null as string);
                    reader.Read();
                }
                else
                {
                    reader.Skip();
                }

                // An item with a missing or empty id is ignored. A missing name still yields a
                // rule, with a null Name.
                if (!string.IsNullOrEmpty(uniqueId))
                {
                    // The cast assumes CreateRule returns a RuleData for every RuleType, and it
                    // throws InvalidCastException otherwise.
                    var ruleData = (RuleData)rulesRepository.CreateRule(ruleType);
                    ruleData.IsAdvanced = true;
                    ruleData.Name = name;
                    ruleData.UniqueId = uniqueId;
                    documentData.AddRule(ruleData);
                }
            });
        }

        /// <summary>
        /// Reads a scope entirely from the current element's attributes without moving the reader.
        /// The callers advance past the element afterwards.
        /// </summary>
        private ScopeData ReadScope(XmlReader reader)
        {
            var uniqueId = reader.GetAttribute(IdKey);
            var displayString = reader.GetAttribute(NameKey);
            // bool.Parse accepts only true or false, in any letter case. Any other text throws
            // FormatException, and a missing attribute gives false.
            var isClass = reader.ReadOptionalAttribute(IsClassKey, bool.Parse, false);
            var isPredefined = reader.ReadOptionalAttribute(IsPredefinedKey, bool.Parse, false);

            // The scope type attribute is parsed here, after the other attributes. A missing scope
            // type takes the enum default. Scopes read from the file are never missing.
            return new ScopeData(
                reader.ReadOptionalAttribute(ScopeTypeKey, x => (ScopeType)Enum.Parse(typeof(ScopeType), x), default(ScopeType)),
                uniqueId: uniqueId,
                displayString: displayString,
                isClass: isClass,
                isPredefined: isPredefined,
                isMissing: false);
        }

        /// <summary>
        /// Physical item: the constraint is registered under its scope first, then linked to a
        /// previously read physical set when the identity matches.
        /// </summary>
        private void ReadPhysicalConstraintItems(XmlReader reader, ConstraintsDocument documentData)
        {
            var scopeData = ReadScope(reader);
            var constraintData = new PhysicalConstraintData(scopeData);
            documentData.PhysicalConstraints.Add(scopeData, constraintData);

            var constraintIdentity = Guid.Parse(reader.GetAttribute(ConstraintSetIdentityKey) ?? string.Empty);
            if (physicalConstraintSets.TryGetValue(constraintIdentity, out var constraintSet))
            {
                constraintData.AssignedConstraint = constraintSet;
            }

            reader.Read();
        }

        /// <summary>
        /// Electrical nets item: the same order as the physical item, using the nets set map.
        /// </summary>
        private void ReadElectricalNetsConstraintItems(XmlReader reader, ConstraintsDocument documentData)
        {
            var scopeData = ReadScope(reader);
            var constraintData = new ElectricalNetsConstraintData(scopeData);
            documentData.ElectricalNetsConstraints.Add(scopeData, constraintData);

            var constraintIdentity = Guid.Parse(reader.GetAttribute(ConstraintSetIdentityKey) ?? string.Empty);
            if (electricalNetsConstraintSets.TryGetValue(constraintIdentity, out var constraintSet))
            {
                constraintData.AssignedConstraint = constraintSet;
            }

            reader.Read();
        }

        /// <summary>
        /// Reads each physical set child of the section and skips anything else. Each set read here
        /// becomes available to the physical items read later in the document.
        /// </summary>
        private void ReadPhysicalConstraintSets(XmlReader reader, ConstraintsDocument documentData)
        {
            reader.ReadChildElements(() =>
            {
                if (string.Equals(reader.LocalName, PhysicalConstraintSetKey, StringComparison.OrdinalIgnoreCase))
                {
                    ReadReadPhysicalConstraintSet(reader, documentData);
                }
                else
                {
                    reader.Skip();
                }
            });
        }

        /// <summary>
        /// Same child loop as the physical sets, for diff-pair sets.
        /// </summary>
        private void ReadElectricalDiffPairsConstraintSet(XmlReader reader, ConstraintsDocument documentData)
        {
            reader.ReadChildElements(() =>
            {
                if (string.Equals(reader.LocalName, ElectricalDiffPairsConstraintSetKey, StringComparison.OrdinalIgnoreCase))
                {
                    ReadReadElectricalDiffPairsConstraintSet(reader, documentData);
                }
                else
                {
                    reader.Skip();
                }
            });
        }

        /// <summary>
        /// A set is stored twice: in the identity map used for linking during this read, and in the
        /// document's own list, which outlives the read.
        /// </summary>
        private void ReadReadElectricalDiffPairsConstraintSet(XmlReader reader, ConstraintsDocument documentData)
        {
            var constraintSet = ReadElectricalDiffPairsConstraintSetImpl(reader);
            electricalDiffPairsConstraintSets.Add(constraintSet.Identity, constraintSet);
            documentData.ElectricalDiffPairsConstraintSets.Add(constraintSet);
        }

        /// <summary>
        /// Same child loop as the physical sets, for electrical nets sets.
        /// </summary>
        private void ReadElectricalNetsConstraintSet(XmlReader reader, ConstraintsDocument documentData)
        {
            reader.ReadChildElements(() =>
            {
                if (string.Equals(reader.LocalName, ElectricalNetsConstraintSetKey, StringComparison.OrdinalIgnoreCase))
                {
                    ReadReadElectricalNetsConstraintSet(reader, documentData);
                }
                else
                {
                    reader.Skip();
                }
            });
        }

        /// <summary>
        /// Nets sets are registered by identity for later item lookup and are also added to the
        /// document.
        /// </summary>
        private void ReadReadElectricalNetsConstraintSet(XmlReader reader, ConstraintsDocument documentData)
        {
            var constraintSet = ReadElectricalNetsConstraintSetImpl(reader);
            electricalNetsConstraintSets.Add(constraintSet.Identity, constraintSet);
            documentData.ElectricalNetsConstraintSets.Add(constraintSet);
        }

        /// <summary>
        /// Physical sets are registered by identity for later item lookup and are also added to the
        /// document.
        /// </summary>
        private void ReadReadPhysicalConstraintSet(XmlReader reader, ConstraintsDocument documentData)
        {
            var constraintSet = ReadPhysicalConstraintSetImpl(reader);
            physicalConstraintSets.Add(constraintSet.Identity, constraintSet);
            documentData.PhysicalConstraintSets.Add(constraintSet);
        }
    }
}
