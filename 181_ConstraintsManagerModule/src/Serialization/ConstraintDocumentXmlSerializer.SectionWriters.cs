/*
 * Writes the sections of a constraint document as XML: net groups with their members, overrides,
 * per-layer clearance rules, creepage and Z-axis clearance entries; advanced rule ids and names
 * grouped by rule type; default and per-scope assignments of physical, differential-pair and net
 * electrical constraint sets; clearance matrix assignments; and physical constraint sets with
 * their typed rules. Each writer opens its element, writes its attributes, nests children and
 * closes it, so the caller must have the XmlWriter where such an element may appear. Scopes are
 * written either as one packed string from scopesRepository or as separate attributes by
 * WriteScopeItem. GUIDs use the "D" format with the invariant culture, and distances use
 * ToInvariantAsIsString. WritePhysicalConstraintSet passes each rule through WritePhysicalRule,
 * which picks one writer per rule type.
 */
#region using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Melnotro.Dxp.Utilities;
using Autofac;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Repositories;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Module.DataModels.ConstraintSets;
using ConstraintsManager.Module.DataModels.Groups;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Plane;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.PcbIntegrations;
using ConstraintsManager.Module.PcbIntegrations.Mapping;
using ConstraintsManager.Module.Repositories;
using PCBInterfaces;
using RT_ParameterList;
using RT_PCB;

#endregion

namespace ConstraintsManager.Module.Serialization;

internal partial class ConstraintDocumentXmlSerializer : IDocumentSerializer
{
    /// <summary>
    /// Writes one NetGroup element per NetGroupData among the clearance constraint values. Each
    /// NetGroup holds, in order, a name attribute and then the members, overrides, rules, creepages
    /// and Z-axis clearances containers. Each container is written even when it is empty.
    /// </summary>
    private void WriteNetGroups(XmlWriter writer, IConstraintDocument document)
    {
        // When the source board is not an IPCB_Board4, including when it is null, the method
        // returns before writing anything, so net groups leave no trace in the output.
        if (dataProviderRepository.GetSourceBoard() is not IPCB_Board4 board)
        {
            return;
        }

        // The server module is fetched once per call and then used to create a fresh parameter
        // list for every exported rule.
        IPCBServerModule pcbServerModule = PcbHelper.GetServerModule(board);

        // OfType keeps only the NetGroupData values and drops any other clearance constraint
        // types; ToList takes a snapshot before writing starts.
        IReadOnlyList<NetGroupData> netGroups = document.ClearanceConstraints.Values.OfType<NetGroupData>().ToList();
        foreach (NetGroupData netGroup in netGroups)
        {
            writer.WriteStartElement(NetGroupKey);
            // The scope is cast to IScopeData to read its name. Later it is also cast to
            // NetGroupScopeData, so a scope of another type throws InvalidCastException partway
            // through the element.
            writer.WriteAttributeString(NameKey, ((IScopeData)netGroup.Scope).Name);

            writer.WriteStartElement(NetGroupMembersKey);
            foreach (IScopeData group in netGroup.Scope.Scopes)
            {
                writer.WriteStartElement(NetGroupMemberKey);
                writer.WriteAttributeString(NameKey, scopesRepository.PackScopeData(group));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteStartElement(NetGroupOverridesKey);
            // Each override key maps to a list, and one element is written per (from, to) pair. A
            // key with an empty list writes nothing. For example, key A with [B, null] gives two
            // elements: from=A to=B, and a second one with only from=A, because a null target
            // leaves out the ClearanceTo attribute.
            foreach (KeyValuePair<IScopeData, List<IScopeData>> scopeOverride in ((NetGroupScopeData)netGroup.Scope).Overrides)
            {
                IScopeData overrideFrom = scopeOverride.Key;
                foreach (IScopeData overrideTo in scopeOverride.Value)
                {
                    writer.WriteStartElement(NetGroupOverrideKey);
                    writer.WriteAttributeString(ClearanceFromKey, scopesRepository.PackScopeData(overrideFrom));
                    if (overrideTo is not null)
                    {
                        writer.WriteAttributeString(ClearanceToKey, scopesRepository.PackScopeData(overrideTo));
                    }

                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();

            writer.WriteStartElement(NetGroupRulesKey);
            // For each scope and each layer, a temporary PCB rule of the matching kind is created
            // on the board and attached to it. The rule data is mapped into it, and its exported
            // parameters are stored as one string attribute. The rule text in the XML is therefore
            // whatever the PCB rule object exports, not a field-by-field copy of IRuleData.
            foreach (KeyValuePair<IScopeData, IReadOnlyDictionary<ILayerData, IRuleData>> scopesToClearanceRule in netGroup.ScopesToClearanceRulesMap)
            {
                // The packed scope string is computed once per scope and reused as the ClearanceTo
                // attribute of every layer entry under it.
                string packedScopes = scopesRepository.PackScopeData(scopesToClearanceRule.Key);
                foreach (KeyValuePair<ILayerData, IRuleData> layerToClearanceData in scopesToClearanceRule.Value)
                {
                    ILayerData key = layerToClearanceData.Key;
                    IRuleData value = layerToClearanceData.Value;
                    IPCB_Rule pcbRule = board.CreateRuleObject(RuleTypeHelper.ToRuleKind(value.RuleType));
                    pcbRule.SetState_Board(board);
                    PcbIntegrationMapper.MapDataToPcbRule(value, pcbRule, boardInformationRepository);

                    IWideParameterList parameters = pcbServerModule.CreateParameterList();
                    // If no parameter list can be created, that layer's rule is skipped, and no
                    // NetGroupRule element is written for it.
                    if (parameters is not null)
                    {
                        // This cast throws if the created rule object does not implement
                        // IPCB_PrimitiveSerialize.
                        IPCB_PrimitiveSerialize serializableRule = (IPCB_PrimitiveSerialize)pcbRule;
                        serializableRule.ExportToParameters(parameters);
                        // A null export string becomes an empty attribute value rather than a
                        // missing attribute.
                        string rulePerLayerAttributes = parameters.AsWideString() ?? string.Empty;

                        writer.WriteStartElement(NetGroupRuleKey);
                        writer.WriteAttributeString(LayerTypeKey, key.LayerType.ToString());
                        writer.WriteAttributeString(LayerIdKey, key.LayerId.ToString());
                        writer.WriteAttributeString(ClearanceToKey, packedScopes);
                        writer.WriteAttributeString(NetGroupRuleAttributesKey, rulePerLayerAttributes);
                        writer.WriteEndElement();
                    }
                }
            }

            writer.WriteEndElement();

            writer.WriteStartElement(NetGroupCreepagesKey);
            // Only values that are CreepageData are written; an entry holding any other rule type
            // is skipped. The element name "Creepage" is a literal here, not one of the key
            // constants.
            foreach (KeyValuePair<IScopeData, IRuleData> scopesToCreepageRullPair in netGroup.ScopesToCreepageRulesMap)
            {
                IScopeData scope = scopesToCreepageRullPair.Key;
                if (scopesToCreepageRullPair.Value is CreepageData creepageRuleData)
                {
                    writer.WriteStartElement("Creepage");
                    // Distance uses invariant formatting here, like the formatting used for
                    // routing values.
                    writer.WriteAttributeString(DistanceKey, creepageRuleData.Distance.ToInvariantAsIsString());
                    writer.WriteAttributeString(ClearanceToKey, scopesRepository.PackScopeData(scope));
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();

            writer.WriteStartElement(NetGroupZAxisClearancesKey);
            foreach (KeyValuePair<IScopeData, IRuleData> scopesToZAxisClearanceRuleData in netGroup.ScopesToZAxisClearanceRulesMap)
            {
                IScopeData scope = scopesToZAxisClearanceRuleData.Key;
                // Same pattern as the creepage loop, for ZAxisClearanceData values; the local
                // named creepageRuleData holds the Z-axis clearance data.
                if (scopesToZAxisClearanceRuleData.Value is ZAxisClearanceData creepageRuleData)
                {
                    writer.WriteStartElement("ZAxisClearance");
                    writer.WriteAttributeString(DistanceKey, creepageRuleData.Distance.ToInvariantAsIsString());
                    writer.WriteAttributeString(ClearanceToKey, scopesRepository.PackScopeData(scope));
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();

            // Closes the NetGroup element opened at the top of the loop, after all five
            // containers.
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes one AdvancedRuleType element per rule type in the map, with the type name as its id.
    /// A type none of whose rules qualify still gets an empty element.
    /// </summary>
    private void WriteAdvancedRulesIdAndName(XmlWriter writer, IConstraintDocument document)
    {
        foreach (KeyValuePair<RuleType, IReadOnlyList<IRuleData>> rulesByType in document.RulesByTypesMap)
        {
            writer.WriteStartElement(AdvancedRuleTypeKey);
            writer.WriteAttributeString(IdKey, rulesByType.Key.ToString());

            foreach (IRuleData ruleData in rulesByType.Value)
            {
                // A rule is listed only when it has a non-empty UniqueId and is marked advanced.
                // Rules without an id cannot be listed by id.
                if (!string.IsNullOrEmpty(ruleData.UniqueId) && ruleData.IsAdvanced)
                {
                    writer.WriteStartElement(AdvancedRuleItemKey);
                    writer.WriteAttributeString(IdKey, ruleData.UniqueId);
                    writer.WriteAttributeString(NameKey, ruleData.Name);
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes the default physical assignment first, and only when its assigned constraint is an
    /// IPhysicalConstraintSetData. Then it writes one item per scope that has a set assigned. Each
    /// item carries the scope attributes and the set identity in "D" form, 32 hex digits in
    /// hyphenated groups 8-4-4-4-12.
    /// </summary>
    private void WritePhysicalItems(XmlWriter writer, IConstraintDocument document)
    {
        if (document.DefaultPhysicalConstraint?.AssignedConstraint is IPhysicalConstraintSetData defaultConstraint)
        {
            writer.WriteStartElement(PhysicalDefaultConstraintItemKey);
            writer.WriteAttributeString(ConstraintSetIdentityKey, defaultConstraint.Identity.ToString("D", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        foreach (KeyValuePair<IScopeData, IPhysicalConstraintData> keyValuePair in document.PhysicalConstraints)
        {
            IPhysicalConstraintData constraintData = keyValuePair.Value;
            // Scopes with no assigned constraint set are left out entirely rather than written
            // with an empty identity.
            if (constraintData.AssignedConstraint is null)
            {
                continue;
            }

            IScopeData key = keyValuePair.Key;

            writer.WriteStartElement(PhysicalConstraintItemKey);
            // The scope attributes must be written right after WriteStartElement, before any child
            // content, because XmlWriter accepts attributes only at that point.
            WriteScopeItem(writer, key);
            writer.WriteAttributeString(ConstraintSetIdentityKey, constraintData.AssignedConstraint.Identity.ToString("D", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Same layout as WritePhysicalItems for differential-pair electrical assignments: the default
    /// item first, when it is an IElectricalDiffPairsConstraintSetData, then one item per scope
    /// with an assigned set.
    /// </summary>
    private void WriteElectricalDiffPairsItems(XmlWriter writer, IConstraintDocument document)
    {
        if (document.DefaultElectricalDiffPairsConstraint?.AssignedConstraint is IElectricalDiffPairsConstraintSetData defaultConstraint)
        {
            writer.WriteStartElement(ElectricalDiffPairsDefaultConstraintItemKey);
            writer.WriteAttributeString(ConstraintSetIdentityKey, defaultConstraint.Identity.ToString("D", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        foreach (KeyValuePair<IScopeData, IElectricalDiffPairsConstraintData> keyValuePair in document.ElectricalDiffPairsConstraints)
        {
            IElectricalDiffPairsConstraintData constraintData = keyValuePair.Value;
            if (constraintData.AssignedConstraint is null)
            {
                continue;
            }

            IScopeData key = keyValuePair.Key;

            writer.WriteStartElement(ElectricalDiffPairsConstraintItemKey);
            WriteScopeItem(writer, key);
            writer.WriteAttributeString(ConstraintSetIdentityKey, constraintData.AssignedConstraint.Identity.ToString("D", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Same layout as WritePhysicalItems for net electrical assignments: the default item first,
    /// when it is an IElectricalNetsConstraintSetData, then one item per scope with an assigned
    /// set.
    /// </summary>
    private void WriteElectricalNetsItems(XmlWriter writer, IConstraintDocument document)
    {
        if (document.DefaultElectricalNetsConstraint?.AssignedConstraint is IElectricalNetsConstraintSetData defaultConstraint)
        {
            writer.WriteStartElement(ElectricalNetsDefaultConstraintItemKey);
            writer.WriteAttributeString(ConstraintSetIdentityKey, defaultConstraint.Identity.ToString("D", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        foreach (KeyValuePair<IScopeData, IElectricalNetsConstraintData> keyValuePair in document.ElectricalNetsConstraints)
        {
            IElectricalNetsConstraintData constraintData = keyValuePair.Value;
            if (constraintData.AssignedConstraint is null)
            {
                continue;
            }

            IScopeData key = keyValuePair.Key;

            writer.WriteStartElement(ElectricalNetsConstraintItemKey);
            WriteScopeItem(writer, key);
            writer.WriteAttributeString(ConstraintSetIdentityKey, constraintData.AssignedConstraint.Identity.ToString("D", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes the clearance matrix row by row. Each scope that has assigned sets becomes a
    /// ClearanceConstraintItem. Under it, one ClearanceConstraintSetItem per assigned entry carries
    /// the other scope's attributes and the set identity. A row with two assigned column scopes
    /// thus produces one parent element with two children.
    /// </summary>
    private static void WriteMatrixItems(XmlWriter writer, IConstraintDocument document)
    {
        foreach (KeyValuePair<IScopeData, IClearanceConstraintData> keyValuePair in document.ClearanceConstraints)
        {
            bool writtenItem = false;
            IClearanceConstraintData constraintData = keyValuePair.Value;
            // Rows with no assigned sets are skipped, so no empty ClearanceConstraintItem elements
            // appear.
            if (constraintData.AssignedConstraintsSets.Count == 0)
            {
                continue;
            }

            IScopeData scope = keyValuePair.Key;

            if (constraintData.AssignedConstraintsSets.Count != 0)
            {
                writer.WriteStartElement(ClearanceConstraintItemKey);
                WriteScopeItem(writer, scope);
                writtenItem = true;

                foreach (KeyValuePair<IScopeData, IClearanceConstraintSetData> assignedConstraint in constraintData.AssignedConstraintsSets)
                {
                    IScopeData key = assignedConstraint.Key;
                    IClearanceConstraintSetData assignedConstraintValue = assignedConstraint.Value;

                    writer.WriteStartElement(ClearanceConstraintSetItemKey);
                    WriteScopeItem(writer, key);
                    writer.WriteAttributeString(ClearanceConstraintSetIdentityKey, assignedConstraintValue.Identity.ToString("D", CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
            }

            // The row element is closed only when it was opened, after all of its set items, which
            // keeps start and end elements paired.
            if (writtenItem)
            {
                writer.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Writes five attributes describing a scope onto the element that is currently open: id, name,
    /// class flag, predefined flag and scope type. It writes no element of its own, so it must run
    /// before any child element or text is written. Booleans formatted with the invariant culture
    /// come out as "True" or "False".
    /// </summary>
    private static void WriteScopeItem(XmlWriter writer, IScopeData scope)
    {
        writer.WriteAttributeString(IdKey, scope.Identity);
        writer.WriteAttributeString(NameKey, scope.Name);
        writer.WriteAttributeString(IsClassKey, scope.IsClass.ToString(CultureInfo.InvariantCulture));
        writer.WriteAttributeString(IsPredefinedKey, scope.IsPredefined.ToString(CultureInfo.InvariantCulture));
        writer.WriteAttributeString(ScopeTypeKey, scope.ScopeType.ToString());
    }

    /// <summary>
    /// Writes one PhysicalConstraintSet element with its identity and name, plus one PhysicalRule
    /// element per rule-type entry. The return value of WritePhysicalRule is ignored, so a rule
    /// type it does not handle leaves a PhysicalRule element with only its type attribute.
    /// </summary>
    private void WritePhysicalConstraintSet(XmlWriter writer, IPhysicalConstraintSetData constraintSet)
    {
        writer.WriteStartElement(PhysicalConstraintSetKey);
        writer.WriteAttributeString(IdKey, constraintSet.Identity.ToString("D", CultureInfo.InvariantCulture));
        writer.WriteAttributeString(NameKey, constraintSet.Name);

        foreach (KeyValuePair<RuleType, IRuleData> namedRulePair in constraintSet.RulesByTypeMap)
        {
            writer.WriteStartElement(PhysicalRuleKey);
            writer.WriteAttributeString(PhysicalRuleTypeKey, namedRulePair.Key.ToString());
            WritePhysicalRule(writer, namedRulePair.Value);
            writer.WriteEndElement();
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Dispatches on RuleType and casts the rule to the matching data interface. It returns false
    /// without writing anything for the other types. A rule whose RuleType does not match its
    /// actual interface throws InvalidCastException at the cast.
    /// </summary>
    private bool WritePhysicalRule(XmlWriter writer, IRuleData rule)
    {
        switch (rule.RuleType)
        {
            case RuleType.Width:
                WriteWidthRule(writer, (IWidthData)rule);
                return true;
            case RuleType.DiffPairsRouting:
                WriteDiffPairRule(writer, (IDiffPairsRoutingData)rule);
                return true;
            case RuleType.RoutingVias:
                WriteRoutingViaStyle(writer, (IRoutingViasData)rule);
                return true;
            case RuleType.PolygonConnectStyle:
                WritePolygonConnectStyle(writer, (IPolygonConnectStyleData)rule);
                return true;
            case RuleType.SameNetClearance:
                WriteSameNetClearance(writer, (ISameNetClearanceData)rule);
                return true;
            case RuleType.Clearance:
                WritePhysicalClearance(writer, (IPhysicalClearanceData)rule);
                return true;
            case RuleType.RoutingNeckDown:
                WriteRoutingNeckDown(writer, (IRoutingNeckDownData)rule);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Writes a RoutingNeckDown element containing one RoutingByLayer child per layer whose Length
    /// has a value. Layers with a null length are omitted, not written as empty.
    /// </summary>
    private void WriteRoutingNeckDown(XmlWriter writer, IRoutingNeckDownData value)
    {
        writer.WriteStartElement(RoutingNeckDownKey);

        foreach (IRoutingNeckDownByLayerData layerData in value.LayersDataMap.Values)
        {
            if (layerData.Length is not null)
            {
                writer.WriteStartElement(RoutingByLayerKey);
                writer.WriteAttributeString(LayerIdKey, layerData.LayerId.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString(LayerNameKey, layerData.LayerName.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString(LengthKey, layerData.Length.Value.ToInvariantAsIsString());

                writer.WriteEndElement();
            }
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Wraps the per-layer clearance entries in a PhysicalClearance element, writing one entry per
    /// layer key through WriteClearanceByLayer.
    /// </summary>
    private void WritePhysicalClearance(XmlWriter writer, IPhysicalClearanceData physicalClearanceData)
    {
        writer.WriteStartElement(PhysicalClearanceKey);
        foreach (KeyValuePair<ILayerData, IClearanceData> layerToClearanceData in physicalClearanceData.LayerToClearancePrimitivesMap)
        {
            WriteClearanceByLayer(writer, layerToClearanceData.Key, layerToClearanceData.Value);
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Same structure as WritePhysicalClearance, but the per-layer clearance entries go under a
    /// SameNetClearance element.
    /// </summary>
    private void WriteSameNetClearance(XmlWriter writer, ISameNetClearanceData sameNetClearanceData)
    {
        writer.WriteStartElement(SameNetClearanceKey);

        foreach (KeyValuePair<ILayerData, IClearanceData> layerToClearanceData in sameNetClearanceData.LayerToClearancePrimitivesMap)
        {
            WriteClearanceByLayer(writer, layerToClearanceData.Key, layerToClearanceData.Value);
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the Advanced flag, then exactly three ConnectType children in a fixed order:
    /// through-hole pad, SMD pad, via. Air gap and conductor width use invariant formatting; style,
    /// rotation and conductor count use their default ToString.
    /// </summary>
    private void WritePolygonConnectStyle(XmlWriter writer, IPolygonConnectStyleData polygonConnectStyle)
    {
        writer.WriteStartElement(PolygonConnectStyleKey);
        writer.WriteAttributeString(AdvancedKey, polygonConnectStyle.Advanced.ToString(CultureInfo.InvariantCulture));

        foreach (IPolygonConnectStyleByTypeData singlePolygonType in new[] { polygonConnectStyle.THPad, polygonConnectStyle.SMDPad, polygonConnectStyle.Via })
        {
            writer.WriteStartElement(ConnectTypeKey);
            writer.WriteAttributeString(TypeKey, singlePolygonType.Type.ToString());
            writer.WriteAttributeString(AirGapKey, singlePolygonType.AirGap.ToInvariantAsIsString());
            writer.WriteAttributeString(ConductorWidthKey, singlePolygonType.ConductorWidth.ToInvariantAsIsString());
            writer.WriteAttributeString(ConnectStyleKey, singlePolygonType.ConnectStyle.ToString());
            writer.WriteAttributeString(RotationKey, singlePolygonType.Rotation.ToString());
            writer.WriteAttributeString(ConductorsCountKey, singlePolygonType.ConductorsCount.ToString());
            writer.WriteEndElement();
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the via type, then a Data child with the minimum, preferred and maximum via diameter
    /// and hole size, then a Templates child with one Template per template. The two inner blocks
    /// only scope the Data and Templates elements.
    /// </summary>
    private void WriteRoutingViaStyle(XmlWriter writer, IRoutingViasData routingVias)
    {
        writer.WriteStartElement(RoutingViaStyleKey);
        writer.WriteAttributeString(ViaTypeKey, routingVias.ViaType.ToString());

        {
            writer.WriteStartElement(DataKey);
            writer.WriteAttributeString(ViaDiameterMinKey, routingVias.ViaDiameterMin.ToInvariantAsIsString());
            writer.WriteAttributeString(ViaDiameterPreferredKey, routingVias.ViaDiameterPreferred.ToInvariantAsIsString());
            writer.WriteAttributeString(ViaDiameterMaxKey, routingVias.ViaDiameterMax.ToInvariantAsIsString());
            writer.WriteAttributeString(ViaHoleSizeMinKey, routingVias.ViaHoleSizeMin.ToInvariantAsIsString());
            writer.WriteAttributeString(ViaHoleSizePreferredKey, routingVias.ViaHoleSizePreferred.ToInvariantAsIsString());
            writer.WriteAttributeString(ViaHoleSizeMaxKey, routingVias.ViaHoleSizeMax.ToInvariantAsIsString());

            writer.WriteEndElement();
        }

        {
            writer.WriteStartElement(TemplatesKey);

            foreach (IRoutingViasTemplateData viaTemplate in routingVias.Templates)
            {
                writer.WriteStartElement(TemplateKey);
                writer.WriteAttributeString(TemplateIdKey, viaTemplate.TemplateId.ToString(CultureInfo.InvariantCulture));
                // Null name, description or library values are written as empty strings, because
                // WriteAttributeString is given a non-null value.
                writer.WriteAttributeString(NameKey, (viaTemplate.Name ?? string.Empty).ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString(DescriptionKey, (viaTemplate.Description ?? string.Empty).ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString(IsEnabledKey, viaTemplate.IsEnabled.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString(LibraryKey, (viaTemplate.Library ?? string.Empty).ToString(CultureInfo.InvariantCulture));

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the connected flag, the impedance id (empty when no impedance is set) and the profile
    /// flag. It then writes one RoutingByLayer element per layer-stack and layer pair, repeating
    /// the stack id and name on each; two stacks of four layers give eight elements. The layer id
    /// comes from the inner dictionary key.
    /// </summary>
    private void WriteWidthRule(XmlWriter writer, IWidthData widthData)
    {
        writer.WriteStartElement(WidthRuleKey);

        writer.WriteAttributeString(ConnectedKey, widthData.Connected.ToString());
        writer.WriteAttributeString(ImpedanceIdKey, widthData.Impedance?.Id.ToString("D", CultureInfo.InvariantCulture) ?? string.Empty);
        writer.WriteAttributeString(UseImpedanceProfileKey, widthData.UseImpedanceProfile.ToString(CultureInfo.InvariantCulture));

        foreach (KeyValuePair<ILayerStackData, IReadOnlyDictionary<uint, IWidthByLayerData>> layerStackToLayerDataMap in widthData.LayerStackToLayerDataMap)
        {
            ILayerStackData layerStack = layerStackToLayerDataMap.Key;
            foreach (KeyValuePair<uint, IWidthByLayerData> layerDataMap in layerStackToLayerDataMap.Value)
            {
                writer.WriteStartElement(RoutingByLayerKey);
                writer.WriteAttributeString(LayerStackIdKey, layerStack.Id.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString(LayerStackNameKey, layerStack.Name);
                writer.WriteAttributeString(LayerIdKey, layerDataMap.Key.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString(LayerNameKey, layerDataMap.Value.LayerName.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString(MinimumWidthKey, layerDataMap.Value.Minimum.ToInvariantAsIsString());
                writer.WriteAttributeString(PreferredWidthKey, layerDataMap.Value.Preferred.ToInvariantAsIsString());
                writer.WriteAttributeString(MaximumWidthKey, layerDataMap.Value.Maximum.ToInvariantAsIsString());
                writer.WriteEndElement();
            }
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the impedance id (empty when none is set), the profile flag and the maximum uncoupled
    /// length, then one RoutingByLayer element per layer-stack and layer pair with width and gap
    /// triples. Unlike WriteWidthRule, the layer id here is read from the layer data's own LayerId,
    /// not from the dictionary key.
    /// </summary>
    private void WriteDiffPairRule(XmlWriter writer, IDiffPairsRoutingData diffPairData)
    {
        writer.WriteStartElement(DiffPairRuleKey);
        writer.WriteAttributeString(ImpedanceIdKey, diffPairData.Impedance?.Id.ToString("D", CultureInfo.InvariantCulture) ?? string.Empty);
        writer.WriteAttributeString(UseImpedanceProfileKey, diffPairData.UseImpedanceProfile.ToString(CultureInfo.InvariantCulture));
        writer.WriteAttributeString(MaximumUncoupledLengthKey, diffPairData.MaximumUncoupledLength.ToInvariantAsIsString());

        foreach (KeyValuePair<ILayerStackData, IReadOnlyDictionary<uint, IDiffPairsRoutingByLayerData>> layerStackToLayerDataMap in diffPairData.LayerStackToLayerDataMap)
        {
            ILayerStackData layerStack = layerStackToLayerDataMap.Key;
            foreach (KeyValuePair<uint, IDiffPairsRoutingByLayerData> subKeyValuePair in layerStackToLayerDataMap.Value)
            {
                writer.WriteStartElement(RoutingByLayerKey);
                writer.WriteAttributeString(LayerStackIdKey, layerStack.Id.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString(LayerStackNameKey, layerStack.Name);
                writer.WriteAttributeString(LayerIdKey, subKeyValuePair.Value.LayerId.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString(LayerNameKey, subKeyValuePair.Value.LayerName.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString(MinimumWidthKey, subKeyValuePair.Value.MinimumWidth.ToInvariantAsIsString());
                writer.WriteAttributeString(PreferredWidthKey, subKeyValuePair.Value.PreferredWidth.ToInvariantAsIsString());
                writer.WriteAttributeString(MaximumWidthKey, subKeyValuePair.Value.MaximumWidth.ToInvariantAsIsString());
                writer.WriteAttributeString(MinimumGapKey, subKeyValuePair.Value.MinimumGap.ToInvariantAsIsString());
                writer.WriteAttributeString(PreferredGapKey, subKeyValuePair.Value.PreferredGap.ToInvariantAsIsString());
                writer.WriteAttributeString(MaximumGapKey, subKeyValuePair.Value.MaximumGap.ToInvariantAsIsString());
                writer.WriteEndElement();
            }
        }

        writer.WriteEndElement();
    }
}
