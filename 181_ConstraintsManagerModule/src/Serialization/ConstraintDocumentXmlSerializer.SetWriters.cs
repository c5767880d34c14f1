/*
 * Writes the XML for constraint sets and their rules. Clearance sets are written with per-layer
 * clearance matrices and optional creepage and z-axis children. Advanced sets hold a single rule
 * with its scope expressions. Electrical nets and differential-pair sets are keyed by rule type.
 * Every writer opens an element, adds its attributes and children, and closes it again, so each
 * call leaves the XmlWriter at the same nesting depth it found. Rule bodies go through a chain of
 * writers that each return true for the rule types they handle and false otherwise.
 * Inconsistencies are recorded through AddError while writing goes on, so the output stays well
 * formed.
 */
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Filters;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Mask;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.Routing.PolyLines;
using ConstraintsManager.Contracts.DataModels.Rules.Routing.PolyLines.Presets;
using ConstraintsManager.Contracts.DataModels.Rules.Routing.Topology;
using ConstraintsManager.Contracts.DataModels.Rules.Routing.Topology.Presets;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.ConstraintSets;
using ConstraintsManager.Module.DataModels.Filters;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.HighSpeed;
using ConstraintsManager.Module.DataModels.Rules.Manufacturing;
using ConstraintsManager.Module.DataModels.Rules.Mask;
using ConstraintsManager.Module.DataModels.Rules.Placement;
using ConstraintsManager.Module.DataModels.Rules.Plane;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.Routing.PolyLines;
using ConstraintsManager.Module.DataModels.Rules.Routing.PolyLines.Presets;
using ConstraintsManager.Module.DataModels.Rules.Routing.Topology;
using ConstraintsManager.Module.DataModels.Rules.Routing.Topology.Presets;
using ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Module.DataModels.Rules.SMT;
using ConstraintsManager.Module.DataModels.Rules.Testpoints;
using ConstraintsManager.Module.DataModels.Scopes;

namespace ConstraintsManager.Module.Serialization;

/// <summary>
/// <see cref="IDocumentSerializer"/> XML implementation.
/// </summary>
internal partial class ConstraintDocumentXmlSerializer : IDocumentSerializer
{
    /// <summary>
    /// Writes one clearance constraint set: its identity and name as attributes, a clearances
    /// container with one entry per layer, then the optional creepage and z-axis elements, all
    /// inside one set element that is closed at the end.
    /// </summary>
    private void WriteClearanceConstraintSet(XmlWriter writer, IClearanceConstraintSetData constraintSet)
    {
        writer.WriteStartElement(ClearanceConstraintSetKey);
        // The "D" format with the invariant culture keeps the identity text the same whatever the
        // machine locale is.
        writer.WriteAttributeString(IdKey, constraintSet.Identity.ToString("D", CultureInfo.InvariantCulture));
        writer.WriteAttributeString(NameKey, constraintSet.Name);

        // The container is written even when the layer map is empty, so readers find an empty
        // clearances element rather than none.
        writer.WriteStartElement(ClearancesKey);
        // Each map entry pairs a layer with its clearance rule, and the enumeration order of the
        // map sets the order of the per-layer elements.
        foreach (var item in constraintSet.ClearanceRulesMap)
        {
            WriteClearanceByLayer(writer, item.Key, item.Value);
        }

        writer.WriteEndElement();

        // The `is { }` pattern binds only a non-null value, so the creepage element is left out
        // entirely when there is no creepage rule.
        if (constraintSet.CreepageRule is { } creepageRule)
        {
            // The cast to the concrete CreepageData throws InvalidCastException if the rule is
            // some other implementation of the interface.
            var creepage = (CreepageData)creepageRule;
            writer.WriteStartElement("Creepage");
            writer.WriteAttributeString(DistanceKey, creepage.Distance.ToInvariantAsIsString());
            // bool.ToString ignores the format provider and writes "True" or "False".
            writer.WriteAttributeString(IgnoreInternalLayersKey, creepage.IgnoreInternalLayers.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        // Same pattern as creepage: the z-axis element appears only when a rule is present, and it
        // carries only a distance.
        if (constraintSet.ZAxisClearanceRule is { } zAxisClearanceRule)
        {
            // The cast requires the concrete ZAxisClearanceData type, just as the creepage branch
            // requires CreepageData.
            var zAxisClearance = (ZAxisClearanceData)zAxisClearanceRule;
            writer.WriteStartElement("ZAxisClearance");
            writer.WriteAttributeString(DistanceKey, zAxisClearance.Distance.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        // Closes the set element opened at the start of the method, after the optional children.
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one named clearance filter. The expression goes into an attribute, where XmlWriter
    /// escapes quotes, ampersands and angle brackets.
    /// </summary>
    private void WriteClearanceFilters(XmlWriter writer, IClearanceFilterData filterData)
    {
        writer.WriteStartElement(ClearanceFilterKey);
        writer.WriteAttributeString(NameKey, filterData.Name);
        writer.WriteAttributeString(ClearanceFilterExpressionKey, filterData.Expression);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one layer's clearance entry with the layer id and type, the rule's net scope, then
    /// the object-type matrix cells as child elements. ruleData must be a ClearanceData, or either
    /// cast throws.
    /// </summary>
    private void WriteClearanceByLayer(XmlWriter writer, ILayerData layerData, IRuleData ruleData)
    {
        writer.WriteStartElement(ClearanceByLayerKey);
        writer.WriteAttributeString(LayerIdKey, layerData.LayerId.ToString());
        writer.WriteAttributeString(LayerTypeKey, layerData.LayerType.ToString());
        // The net scope comes from the rule, not from the layer, so every layer entry repeats its
        // own rule's scope.
        writer.WriteAttributeString(ScopeTypeKey, ((ClearanceData)ruleData).NetScope.ToString());
        WriteClearanceByObjectTypeMatrix(writer, ((ClearanceData)ruleData).ClearanceByObjectTypeMatrix);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one element per matrix cell with its from/to object types as attributes and its
    /// minimum as text. Each value carries its own key. When that key equals the cell key, nothing
    /// extra is written. When it equals the cell key's GetInverted result, an IsInverted attribute
    /// set to "True" is added. Any other key is recorded as an error.
    /// </summary>
    private void WriteClearanceByObjectTypeMatrix(XmlWriter writer, IReadOnlyDictionary<ClearanceKey, IClearanceByTypeData> matrix)
    {
        foreach (var item in matrix)
        {
            writer.WriteStartElement(ClearanceMapKey);
            writer.WriteAttributeString(ClearanceFromKey, item.Key.ClearanceType1.ToString());
            writer.WriteAttributeString(ClearanceToKey, item.Key.ClearanceType2.ToString());

            // The ClearanceKey comparison decides whether the stored value belongs to this cell
            // directly or needs further checking.
            if (item.Key != item.Value.Key)
            {
                if (item.Key.GetInverted() == item.Value.Key)
                {
                    // This attribute must be written before WriteString further down, because
                    // XmlWriter rejects attributes once element content has started.
                    writer.WriteAttributeString(IsInvertedKey, true.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    // The cell is still written, with no inverted flag, so the document keeps its
                    // shape despite the mismatch.
                    AddError($"Mismatched clearance matrix key: {item.Key} != {item.Value.Key}");
                }
            }

            // Element text is written after all attributes, which keeps the attribute writes above
            // valid.
            writer.WriteString(item.Value.Minimum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes a scope expression with its identity, name and user-defined flag as attributes. The
    /// expression itself is the element text, which XmlWriter escapes.
    /// </summary>
    private void WriteScopeExpression(XmlWriter writer, IExpressionScopeData data)
    {
        writer.WriteStartElement(ScopeExpressionKey);
        writer.WriteAttributeString(IdKey, data.Identity.ToString("D", CultureInfo.InvariantCulture));
        writer.WriteAttributeString(NameKey, data.Name);
        writer.WriteAttributeString(IsUserDefinedKey, data.IsUserDefined.ToString(CultureInfo.InvariantCulture));
        writer.WriteString(data.Expression);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Handles only RuleType.Clearance. For any other type it returns false before writing
    /// anything, so callers can chain it with the other rule writers.
    /// </summary>
    private bool WriteClearanceRule(XmlWriter writer, IRuleData ruleData)
    {
        if (ruleData.RuleType != RuleType.Clearance)
        {
            return false;
        }

        // The cast to the concrete ClearanceData assumes the module's own implementation backs
        // every clearance rule.
        var typedData = (ClearanceData)ruleData;
        writer.WriteStartElement(ClearanceKey);
        writer.WriteAttributeString(NetScopeKey, typedData.NetScope.ToString());
        // Unlike the per-layer entry, this form also records the pad-to-pad, advanced-mode and
        // partial flags. Parameterless bool.ToString gives the same "True"/"False" text as the
        // invariant overload.
        writer.WriteAttributeString(IgnorePadToPadClearanceKey, typedData.IgnorePadToPadClearance.ToString());
        writer.WriteAttributeString(IsAdvancedModeKey, typedData.IsAdvancedMode.ToString());
        writer.WriteAttributeString(IsPartialKey, typedData.IsPartial.ToString());
        // The matrix is written through the same writer used by the per-layer entries, so
        // inverted-key handling and mismatch errors work the same here.
        WriteClearanceByObjectTypeMatrix(writer, typedData.ClearanceByObjectTypeMatrix);
        writer.WriteEndElement();
        return true;
    }

    /// <summary>
    /// Maps each advanced rule type to its writer, casting to the matching interface. A cast throws
    /// InvalidCastException if an object's RuleType disagrees with its runtime type. Unlisted types
    /// return false with nothing written, so the caller can report them.
    /// </summary>
    private bool WriteAdvancedRule(XmlWriter writer, IRuleData ruleData)
    {
        switch (ruleData.RuleType)
        {
            case RuleType.ShortCircuit:
                WriteShortCircuit(writer, (IShortCircuitData)ruleData);
                return true;
            case RuleType.PowerPlaneConnectStyle:
                WritePowerPlaneConnectStyle(writer, (IPowerPlaneConnectStyleData)ruleData);
                return true;
            case RuleType.RoutingPriority:
                WriteRoutingPriority(writer, (IRoutingPriorityData)ruleData);
                return true;
            case RuleType.RoutingCorners:
                WriteRoutingCorners(writer, (IRoutingCornersData)ruleData);
                return true;
            case RuleType.PlaneClearance:
                WritePowerPlaneClearance(writer, (IPlaneClearanceData)ruleData);
                return true;
            case RuleType.SolderMaskExpansion:
                WriteSolderMaskExpansion(writer, (ISolderMaskExpansionData)ruleData);
                return true;
            case RuleType.PasteMaskExpansion:
                WritePasteMaskExpansion(writer, (IPasteMaskExpansionData)ruleData);
                return true;
            case RuleType.UnRoutedNet:
                WriteUnRoutedNet(writer, (IUnRoutedNetData)ruleData);
                return true;
            case RuleType.ComponentClearance:
                WriteComponentClearance(writer, (IComponentClearanceData)ruleData);
                return true;
            case RuleType.HoleSize:
                WriteHoleSize(writer, (IHoleSizeData)ruleData);
                return true;
            case RuleType.FabricationTestpoint:
                WriteFabricationTestpoint(writer, (IFabricationTestpointData)ruleData);
                return true;
            case RuleType.FabricationTestPointUsage:
                WriteFabricationTestPointUsage(writer, (IFabricationTestPointUsageData)ruleData);
                return true;
            case RuleType.LayerPairs:
                WriteLayerPairs(writer, (ILayerPairsData)ruleData);
                return true;
            case RuleType.FanoutControl:
                WriteFanoutControl(writer, (IFanoutControlData)ruleData);
                return true;
            case RuleType.Height:
                WriteHeight(writer, (IHeightData)ruleData);
                return true;
            case RuleType.HoleToHoleClearance:
                WriteHoleToHoleClearance(writer, (IHoleToHoleClearanceData)ruleData);
                return true;
            case RuleType.MinimumSolderMaskSliver:
                WriteMinimumSolderMaskSliver(writer, (IMinimumSolderMaskSliverData)ruleData);
                return true;
            case RuleType.SilkToSolderMaskClearance:
                WriteSilkToSolderMaskClearance(writer, (ISilkToSolderMaskClearanceData)ruleData);
                return true;
            case RuleType.SilkToSilkClearance:
                WriteSilkToSilkClearance(writer, (ISilkToSilkClearanceData)ruleData);
                return true;
            case RuleType.NetAntennae:
                WriteNetAntennae(writer, (INetAntennaeData)ruleData);
                return true;
            case RuleType.AssemblyTestPoint:
                WriteAssemblyTestPoint(writer, (IAssemblyTestpointData)ruleData);
                return true;
            case RuleType.AssemblyTestPointUsage:
                WriteAssemblyTestPointUsage(writer, (IAssemblyTestPointUsageData)ruleData);
                return true;
            case RuleType.UnpouredPolygon:
                WriteUnpouredPolygon(writer, (IUnpouredPolygonData)ruleData);
                return true;
            case RuleType.ParallelSegment:
                WriteParallelSegment(writer, (IParallelSegmentData)ruleData);
                return true;
            case RuleType.ViasUnderSMD:
                WriteViasUnderSMD(writer, (IViasUnderSMDData)ruleData);
                return true;
            case RuleType.MinimumAnnularRing:
                WriteMinimumAnnularRing(writer, (IMinimumAnnularRingData)ruleData);
                return true;
            case RuleType.AcuteAngle:
                WriteAcuteAngle(writer, (IAcuteAngleData)ruleData);
                return true;
            case RuleType.RoomDefinition:
                WriteRoomDefinition(writer, (IRoomDefinitionData)ruleData);
                return true;
            case RuleType.SMDToCorner:
                WriteSMDToCorner(writer, (ISMDToCornerData)ruleData);
                return true;
            case RuleType.ComponentOrientations:
                WriteComponentOrientations(writer, (IComponentOrientationsData)ruleData);
                return true;
            case RuleType.PermittedLayers:
                WritePermittedLayers(writer, (IPermittedLayersData)ruleData);
                return true;
            case RuleType.NetsToIgnore:
                WriteNetsToIgnore(writer, (INetsToIgnoreData)ruleData);
                return true;
            case RuleType.SignalStimulus:
                WriteSignalStimulus(writer, (ISignalStimulusData)ruleData);
                return true;
            case RuleType.OvershootFalling:
                WriteOvershootFalling(writer, (IOvershootFallingData)ruleData);
                return true;
            case RuleType.OvershootRising:
                WriteOvershootRising(writer, (IOvershootRisingData)ruleData);
                return true;
            case RuleType.UndershootFalling:
                WriteUndershootFalling(writer, (IUndershootFallingData)ruleData);
                return true;
            case RuleType.UndershootRising:
                WriteUndershootRising(writer, (IUndershootRisingData)ruleData);
                return true;
            case RuleType.SignalTopValue:
                WriteSignalTopValue(writer, (ISignalTopValueData)ruleData);
                return true;
            case RuleType.SignalBaseValue:
                WriteSignalBaseValue(writer, (ISignalBaseValueData)ruleData);
                return true;
            case RuleType.FlightTimeRising:
                WriteFlightTimeRising(writer, (IFlightTimeRisingData)ruleData);
                return true;
            case RuleType.FlightTimeFalling:
                WriteFlightTimeFalling(writer, (IFlightTimeFallingData)ruleData);
                return true;
            case RuleType.SlopeRising:
                WriteSlopeRising(writer, (ISlopeRisingData)ruleData);
                return true;
            case RuleType.SlopeFalling:
                WriteSlopeFalling(writer, (ISlopeFallingData)ruleData);
                return true;
            case RuleType.SupplyNets:
                WriteSupplyNets(writer, (ISupplyNetsData)ruleData);
                return true;
            case RuleType.UnConnectedPin:
                WriteUnConnectedPin(writer, (IUnConnectedPinData)ruleData);
                return true;
            case RuleType.SMDToPlane:
                WriteSMDToPlane(writer, (ISMDToPlaneData)ruleData);
                return true;
            case RuleType.SMDNeckDown:
                WriteSMDNeckDown(writer, (ISMDNeckDownData)ruleData);
                return true;
            case RuleType.Wirebond:
                WriteWirebond(writer, (IWirebondData)ruleData);
                return true;
            case RuleType.SMDEntry:
                WriteSMDEntry(writer, (ISMDEntryData)ruleData);
                return true;
            case RuleType.BoardOutlineClearance:
                WriteBoardOutlineClearance(writer, (IBoardOutlineClearanceData)ruleData);
                return true;
            case RuleType.Creepage:
                WriteCreepage(writer, (ICreepageData)ruleData);
                return true;
            case RuleType.ZAxisClearance:
                WriteZAxisClearance(writer, (IZAxisClearanceData)ruleData);
                return true;
            case RuleType.ReturnPath:
                WriteReturnPath(writer, (IReturnPathData)ruleData);
                return true;
            // These two types are recognised but have no writer. An error is recorded, and true is
            // still returned, so the caller does not also add its generic unsupported-type error.
            // No rule body element is written.
            case RuleType.RoutingVias:
            case RuleType.PollLineStyle:
                AddError($"Advanced rule not supported: {ruleData.RuleType}");
                return true;
            // Returning false here lets the caller treat the rule as unhandled by any writer in
            // its chain.
            default:
                return false;
        }
    }

    /// <summary>
    /// True only for a non-null scope that is user-defined and not the default. NotNullWhen(true)
    /// lets callers pass the scope on without a null check after a true result.
    /// </summary>
    private static bool IsScopeCustom([NotNullWhen(true)] IExpressionScopeData? scope) => scope is { IsUserDefined: true, IsDefault: false };

    /// <summary>
    /// Writes an advanced set with at most one rule. The rule header attributes come first, then a
    /// ScopeExpressions container, then the rule body chosen through the writer chain.
    /// </summary>
    private void WriteAdvancedConstraintSet(XmlWriter writer, IAdvancedConstraintSetData data)
    {
        writer.WriteStartElement(AdvancedConstraintSetKey);
        writer.WriteAttributeString(IdKey, data.Identity.ToString("D", CultureInfo.InvariantCulture));
        writer.WriteAttributeString(NameKey, data.Name);
        if (data.Rule is { } rule)
        {
            writer.WriteStartElement(AdvancedRuleItemKey);
            writer.WriteAttributeString(TypeKey, rule.RuleType.ToString());
            // The rule's own UniqueId is reused under IdKey, so the set element and the nested
            // rule item each carry an id attribute.
            writer.WriteAttributeString(IdKey, rule.UniqueId);
            writer.WriteAttributeString(NameKey, rule.Name);
            writer.WriteAttributeString(ScopeExpressionKey, rule.ScopeExpressionValue);
            writer.WriteAttributeString(ScopeExpression2Key, rule.ScopeExpression2Value);
            writer.WriteAttributeString(IsEnabledKey, rule.IsEnabled.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(PriorityKey, rule.Priority.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(CommentKey, rule.Comment);

            // The container is written even when neither scope is custom, so it may be empty.
            writer.WriteStartElement(ScopeExpressionsKey);
            // Built-in and default scopes are not written here; only their attribute values
            // written above stay in the output.
            if (IsScopeCustom(rule.ExpressionScopeData))
            {
                WriteScopeExpression(writer, rule.ExpressionScopeData);
            }

            // The second scope is written only if it is custom and its expression text differs
            // from the first scope's. If the first scope is null, the `?.` yields null, which
            // differs from any expression, so the second is written. For example, two custom
            // scopes with the same expression produce one ScopeExpression element.
            if (IsScopeCustom(rule.ExpressionScopeData2) && rule.ExpressionScopeData?.Expression != rule.ExpressionScopeData2.Expression)
            {
                WriteScopeExpression(writer, rule.ExpressionScopeData2);
            }

            writer.WriteEndElement(); // ScopeExpressions

            // The && chain stops at the first writer that returns true. MaxMinImpedance is handled
            // by both the diff-pairs and nets writers, and because diff-pairs comes first it
            // claims that type. Both paths call the same WriteMaxMinImpedanceRule, so the output
            // is the same either way.
            if (!WriteElectricalDiffPairsRule(writer, rule)
                && !WriteElectricalNetsRule(writer, rule)
                && !WriteClearanceRule(writer, rule)
                && !WritePhysicalRule(writer, rule)
                && !WriteAdvancedRule(writer, rule))
            {
                // Reached only when every writer returned false. The rule item then keeps its
                // header and scopes but has no body element.
                AddError($"Unsupported rule type: {rule.RuleType}");
            }

            // Closes the AdvancedRuleItem element. The set element is closed below whether or not
            // a rule was present.
            writer.WriteEndElement();
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes an electrical nets set with one wrapper element per RulesByTypeMap entry. The wrapper
    /// carries the map key as the rule type and holds the rule body.
    /// </summary>
    private void WriteElectricalNetsConstraintSet(XmlWriter writer, IElectricalNetsConstraintSetData constraintSet)
    {
        writer.WriteStartElement(ElectricalNetsConstraintSetKey);
        writer.WriteAttributeString(IdKey, constraintSet.Identity.ToString("D", CultureInfo.InvariantCulture));
        writer.WriteAttributeString(NameKey, constraintSet.Name);

        foreach (var item in constraintSet.RulesByTypeMap)
        {
            writer.WriteStartElement(ElectricalNetsRuleKey);
            // The wrapper's type attribute comes from the map key, not from the rule object.
            writer.WriteAttributeString(ElectricalNetsRuleTypeKey, item.Key.ToString());
            if (item.Key != item.Value.RuleType)
            {
                // A mismatch is recorded but not corrected. The body below is still chosen by the
                // value's own RuleType, so the wrapper's type and the body may disagree.
                AddError($"Rule type mismatch: {item.Key} != {item.Value.RuleType}");
            }

            // The return value is not checked. If the value's type is outside the nets switch, the
            // wrapper element is left empty.
            WriteElectricalNetsRule(writer, item.Value);
            writer.WriteEndElement();
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Handles the seven net-level rule types by casting to the matching interface. Any other type
    /// returns false without writing, which lets the advanced set writer try the next writer in its
    /// chain.
    /// </summary>
    private bool WriteElectricalNetsRule(XmlWriter writer, IRuleData rule)
    {
        switch (rule.RuleType)
        {
            case RuleType.RoutingTopology:
                WriteRoutingTopologyRule(writer, (IRoutingTopologyData)rule);
                return true;
            case RuleType.MaxMinImpedance:
                WriteMaxMinImpedanceRule(writer, (IMaxMinImpedanceData)rule);
                return true;
            case RuleType.RoutingLayers:
                WriteRoutingLayersRule(writer, (IRoutingLayersData)rule);
                return true;
            case RuleType.MaximumViaCount:
                WriteMaximumViaCountRule(writer, (IMaximumViaCountData)rule);
                return true;
            case RuleType.Length:
                WriteMaxMinLengthRule(writer, (ILengthData)rule);
                return true;
            case RuleType.StubLength:
                WriteStubLengthRule(writer, (IStubLengthData)rule);
                return true;
            case RuleType.BackDrilling:
                WriteBackDrillingRule(writer, (IBackDrillingData)rule);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Writes a differential-pair set in the same layout as the nets set, but without checking the
    /// map key against the rule's own type.
    /// </summary>
    private void WriteElectricalDiffPairsConstraintSet(XmlWriter writer, IElectricalDiffPairsConstraintSetData constraintSet)
    {
        writer.WriteStartElement(ElectricalDiffPairsConstraintSetKey);
        writer.WriteAttributeString(IdKey, constraintSet.Identity.ToString("D", CultureInfo.InvariantCulture));
        writer.WriteAttributeString(NameKey, constraintSet.Name);

        foreach (var item in constraintSet.RulesByTypeMap)
        {
            writer.WriteStartElement(ElectricalDiffPairsRuleKey);
            writer.WriteAttributeString(ElectricalDiffPairsRuleTypeKey, item.Key.ToString());
            // The body is chosen by the value's RuleType. A type outside the diff-pairs switch
            // leaves the wrapper empty.
            WriteElectricalDiffPairsRule(writer, item.Value);
            writer.WriteEndElement();
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Handles the three differential-pair rule types and returns false for all others.
    /// MaxMinImpedance shares its writer with the nets switch.
    /// </summary>
    private bool WriteElectricalDiffPairsRule(XmlWriter writer, IRuleData rule)
    {
        switch (rule.RuleType)
        {
            case RuleType.MaxMinImpedance:
                WriteMaxMinImpedanceRule(writer, (IMaxMinImpedanceData)rule);
                return true;
            case RuleType.MatchedLengths:
                WriteMatchedLengthsRule(writer, (IMatchedLengthsData)rule);
                return true;
            case RuleType.DiffPairsRouting:
                WriteDiffPairRule(writer, (IDiffPairsRoutingData)rule);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Writes a back-drilling rule element. Distances and tolerances go through
    /// ToInvariantAsIsString, and the top/bottom layer flags are written as "True"/"False".
    /// </summary>
    private void WriteBackDrillingRule(XmlWriter writer, IBackDrillingData backDrilling)
    {
        writer.WriteStartElement(BackDrillingKey);
        // The stub length is stored under the generic LengthKey attribute name, the same name the
        // stub-length rule uses for its length.
        writer.WriteAttributeString(LengthKey, backDrilling.StubLength.ToInvariantAsIsString());
        writer.WriteAttributeString(OverSizeKey, backDrilling.OverSize.ToInvariantAsIsString());
        writer.WriteAttributeString(TolerancePlusKey, backDrilling.TolerancePlus.ToInvariantAsIsString());
        writer.WriteAttributeString(ToleranceMinusKey, backDrilling.ToleranceMinus.ToInvariantAsIsString());
        writer.WriteAttributeString(UseTopLayerKey, backDrilling.UseTopLayer.ToString(CultureInfo.InvariantCulture));
        writer.WriteAttributeString(UseBottomLayerKey, backDrilling.UseBottomLayer.ToString(CultureInfo.InvariantCulture));
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a stub-length rule as a single element with only its length attribute.
    /// </summary>
    private void WriteStubLengthRule(XmlWriter writer, IStubLengthData stubLength)
    {
        writer.WriteStartElement(StubLengthKey);
        writer.WriteAttributeString(LengthKey, stubLength.Length.ToInvariantAsIsString());
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes both the length bounds and the delay bounds together with the UseDelayUnits flag. All
    /// four values are written whatever the flag's value, so a reader gets both pairs.
    /// </summary>
    private void WriteMaxMinLengthRule(XmlWriter writer, ILengthData length)
    {
        writer.WriteStartElement(MaxMinLengthKey);
        writer.WriteAttributeString(MinimumKey, length.Minimum.ToInvariantAsIsString());
        writer.WriteAttributeString(MaximumKey, length.Maximum.ToInvariantAsIsString());
        writer.WriteAttributeString(MaximumDelayKey, length.MaximumDelay.ToInvariantAsIsString());
        writer.WriteAttributeString(MinimumDelayKey, length.MinimumDelay.ToInvariantAsIsString());
        writer.WriteAttributeString(UseDelayUnitsKey, length.UseDelayUnits.ToString(CultureInfo.InvariantCulture));
        writer.WriteEndElement();
    }

    /// <summary>
    /// The via count is written under MaximumKey with parameterless ToString, so its text follows
    /// the current culture's formatting for the count's type.
    /// </summary>
    private void WriteMaximumViaCountRule(XmlWriter writer, IMaximumViaCountData maximumViaCount)
    {
        writer.WriteStartElement(MaximumViaCountKey);
        writer.WriteAttributeString(MaximumKey, maximumViaCount.ViaCount.ToString());
        writer.WriteEndElement();
    }
}
