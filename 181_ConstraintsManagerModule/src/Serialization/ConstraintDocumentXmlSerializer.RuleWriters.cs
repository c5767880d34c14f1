/*
 * Turns individual design-rule data objects into XML elements on an XmlWriter, as one part of the
 * constraint document serializer. Each Write method opens one element named by a key constant,
 * writes the rule's properties as attributes in a fixed order, and closes the element. That leaves
 * the writer's nesting balanced for the caller. Measurements go through ToInvariantAsIsString, and
 * most other values are formatted with the invariant culture, so the attribute text does not
 * depend on the current thread culture. A few writers hand nested parts to helpers, and the
 * WriteXml overloads forward each constraint-set interface to its own writer, so every method must
 * be called while the writer can start an element.
 */
namespace ConstraintsManager.Module.Serialization
{
    using ConstraintsManager.Contracts.DataModels;
    using ConstraintsManager.Contracts.DataModels.ConstraintSets;
    using ConstraintsManager.Contracts.DataModels.Graph;
    using ConstraintsManager.Contracts.DataModels.References;
    using ConstraintsManager.Contracts.DataModels.Rules;
    using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
    using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
    using ConstraintsManager.Contracts.DataModels.Rules.Mask;
    using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
    using ConstraintsManager.Contracts.DataModels.Rules.Placement;
    using ConstraintsManager.Contracts.DataModels.Rules.Plane;
    using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
    using ConstraintsManager.Contracts.DataModels.Rules.Routing;
    using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
    using ConstraintsManager.Contracts.DataModels.Rules.SMT;
    using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
    using ConstraintsManager.Contracts.Serialization;

    using System.Globalization;
    using System.Linq;
    using System.Xml;

    using DomainObjectHierarchyInfoTable = System.Collections.Generic.IReadOnlyDictionary<System.Guid, (System.Guid?, int)>;

    internal partial class ConstraintDocumentXmlSerializer : IDocumentSerializer
    {
        /// <summary>
        /// Writes a routing-layers element with one child per enabled layer; disabled layers leave
        /// no trace. For example, with three layers of which two are enabled, exactly two child
        /// elements come out, and if no layer is enabled the element is empty.
        /// </summary>
        private void WriteRoutingLayersRule(XmlWriter writer, IRoutingLayersData routingLayers)
        {
            writer.WriteStartElement(RoutingLayersKey);
            // The Where filter runs lazily as the loop advances, so each layer's IsEnabled is read
            // at write time, in list order.
            foreach (var layerInfo in routingLayers.RoutingLayers.Where(x => x.IsEnabled))
            {
                writer.WriteStartElement(RoutingByLayerKey);
                // The identity is formatted with the invariant culture, so the attribute text does
                // not change with the current thread culture.
                writer.WriteAttributeString(LayerIdKey, layerInfo.Identity.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString(LayerNameKey, layerInfo.Name.ToString(CultureInfo.InvariantCulture));
                // Closes the per-layer element before the next iteration opens another, so layers
                // come out as siblings rather than nested inside each other.
                writer.WriteEndElement();
            }

            // Closes the routing-layers element opened before the loop; this also runs when no
            // layer passed the filter.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the minimum and the maximum impedance as two attributes of one element, exactly
        /// as the data object holds them; this method does not compare or reorder the pair.
        /// </summary>
        private void WriteMaxMinImpedanceRule(
            XmlWriter writer,
            IMaxMinImpedanceData maxMinImpedance)
        {
            writer.WriteStartElement(MaxMinImpedanceKey);
            writer.WriteAttributeString(MinimumKey, maxMinImpedance.Minimum.ToInvariantAsIsString());
            writer.WriteAttributeString(MaximumKey, maxMinImpedance.Maximum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes every matched-lengths setting as an attribute of a single element: tolerance and
        /// delay values, the within-pair, delay-unit and phase-matching settings, the phase
        /// tolerances and distance, and the source-target text.
        /// </summary>
        private void WriteMatchedLengthsRule(
            XmlWriter writer,
            IMatchedLengthsData matchedLengths)
        {
            writer.WriteStartElement(MatchedLengthsKey);
            writer.WriteAttributeString(ToleranceKey, matchedLengths.Tolerance.ToInvariantAsIsString());
            writer.WriteAttributeString(DelayKey, matchedLengths.Delay.ToInvariantAsIsString());
            writer.WriteAttributeString(WithinDiffPairLengthKey, matchedLengths.WithinDiffPairLength.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(UseDelayUnitsKey, matchedLengths.UseDelayUnits.ToString(CultureInfo.InvariantCulture));
            // SourceTarget is passed straight through as text, with no formatting step, unlike the
            // attributes around it.
            writer.WriteAttributeString(SourceTargetKey, matchedLengths.SourceTarget);
            // The phase attributes that follow are written whatever PhaseMatching holds, so the
            // element always carries the full set.
            writer.WriteAttributeString(PhaseMatchingKey, matchedLengths.PhaseMatching.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(PhaseToleranceKey, matchedLengths.PhaseTolerance.ToInvariantAsIsString());
            writer.WriteAttributeString(PhaseDelayToleranceKey, matchedLengths.PhaseDelayTolerance.ToInvariantAsIsString());
            writer.WriteAttributeString(PhaseDistanceKey, matchedLengths.PhaseDistance.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Topology is written with the parameterless ToString, so its text is whatever that
        /// value's own ToString returns.
        /// </summary>
        private void WriteRoutingTopologyRule(
            XmlWriter writer,
            IRoutingTopologyData routingTopology)
        {
            writer.WriteStartElement(RoutingTopologyKey);
            writer.WriteAttributeString(TopologyKey, routingTopology.Topology.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// The WriteXml overloads are picked by the static type of the constraint-set argument.
        /// Each forwards the same writer and set, unchanged, to the matching Write...ConstraintSet
        /// method, so a set typed only as a broader interface cannot reach one of them.
        /// </summary>
        private void WriteXml(XmlWriter writer, IClearanceConstraintSetData constraintSet)
        {
            WriteClearanceConstraintSet(writer, constraintSet);
        }

        private void WriteXml(XmlWriter writer, IPhysicalConstraintSetData constraintSet)
        {
            WritePhysicalConstraintSet(writer, constraintSet);
        }

        private void WriteXml(XmlWriter writer, IElectricalNetsConstraintSetData constraintSet)
        {
            WriteElectricalNetsConstraintSet(writer, constraintSet);
        }

        private void WriteXml(XmlWriter writer, IElectricalDiffPairsConstraintSetData constraintSet)
        {
            WriteElectricalDiffPairsConstraintSet(writer, constraintSet);
        }

        private void WriteXml(XmlWriter writer, IAdvancedConstraintSetData constraintSet)
        {
            WriteAdvancedConstraintSet(writer, constraintSet);
        }

        /// <summary>
        /// Writes one element whose only attribute is the short-circuit permission.
        /// </summary>
        private void WriteShortCircuit(
            XmlWriter writer,
            IShortCircuitData ruleData)
        {
            writer.WriteStartElement(ShortCircuitKey);
            writer.WriteAttributeString(AllowShortCircuitKey, ruleData.AllowShortCircuit.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the connect-style element with the Advanced attribute, then two child elements,
        /// pad first and via second, both built by WritePowerPlaneConnectStyleByType.
        /// </summary>
        private void WritePowerPlaneConnectStyle(
            XmlWriter writer,
            IPowerPlaneConnectStyleData ruleData)
        {
            writer.WriteStartElement(PowerPlaneConnectStyleKey);
            // This must come before the child elements. Once a child starts, XmlWriter closes the
            // parent's start tag and rejects further attributes on it with an
            // InvalidOperationException.
            writer.WriteAttributeString(AdvancedKey, ruleData.Advanced.ToString(CultureInfo.InvariantCulture));
            // The caller passes the element name, so one helper writes pad and via settings into
            // differently named siblings that have the same attribute set.
            WritePowerPlaneConnectStyleByType(writer, PadKey, ruleData.Pad);
            WritePowerPlaneConnectStyleByType(writer, ViaKey, ruleData.Via);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one connect-style block under the element name it is given, and opens and closes
        /// that element itself, so the caller's nesting is unchanged when it returns.
        /// </summary>
        private void WritePowerPlaneConnectStyleByType(
            XmlWriter writer,
            string key,
            IPowerPlaneConnectStyleByTypeData data)
        {
            writer.WriteStartElement(key);
            writer.WriteAttributeString(ExpansionKey, data.Expansion.ToInvariantAsIsString());
            writer.WriteAttributeString(AirGapKey, data.AirGap.ToInvariantAsIsString());
            writer.WriteAttributeString(ConductorWidthKey, data.ConductorWidth.ToInvariantAsIsString());
            // ConnectStyle and ConductorsCount are written with the parameterless ToString, while
            // the three measurements before them use the invariant helper.
            writer.WriteAttributeString(ConnectStyleKey, data.ConnectStyle.ToString());
            writer.WriteAttributeString(ConductorsCountKey, data.ConductorsCount.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the two permissions, shelved and modified, as separate attributes of one element.
        /// </summary>
        private void WriteUnpouredPolygon(
            XmlWriter writer,
            IUnpouredPolygonData ruleData)
        {
            writer.WriteStartElement(UnpouredPolygonKey);
            writer.WriteAttributeString(AllowShelvedKey, ruleData.AllowShelved.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(AllowModifiedKey, ruleData.AllowModified.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes Kind with the parameterless ToString and AllowMultiple with the invariant
        /// culture. WriteFabricationTestPointUsage writes the same two attribute names under a
        /// different element.
        /// </summary>
        private void WriteAssemblyTestPointUsage(
            XmlWriter writer,
            IAssemblyTestPointUsageData ruleData)
        {
            writer.WriteStartElement(AssemblyTestPointUsageKey);
            writer.WriteAttributeString(KindKey, ruleData.Kind.ToString());
            writer.WriteAttributeString(AllowMultipleKey, ruleData.AllowMultiple.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the assembly test-point rule as one flat element with nineteen attributes: size
        /// and hole limits, grid settings, side and placement flags, and clearances.
        /// WriteFabricationTestpoint writes the same attribute keys in the same order, so the two
        /// lists match attribute for attribute.
        /// </summary>
        private void WriteAssemblyTestPoint(
            XmlWriter writer,
            IAssemblyTestpointData ruleData)
        {
            writer.WriteStartElement(AssemblyTestpointKey);
            writer.WriteAttributeString(MinSizeKey, ruleData.MinSize.ToInvariantAsIsString());
            writer.WriteAttributeString(MinHoleKey, ruleData.MinHole.ToInvariantAsIsString());
            writer.WriteAttributeString(MaxSizeKey, ruleData.MaxSize.ToInvariantAsIsString());
            writer.WriteAttributeString(MaxHoleKey, ruleData.MaxHole.ToInvariantAsIsString());
            writer.WriteAttributeString(PreferredSizeKey, ruleData.PreferredSize.ToInvariantAsIsString());
            writer.WriteAttributeString(PreferredHoleKey, ruleData.PreferredHole.ToInvariantAsIsString());
            // UseGrid comes before the grid origin, size and tolerance attributes, and all of them
            // are written whatever value UseGrid has.
            writer.WriteAttributeString(UseGridKey, ruleData.UseGrid.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(GridOriginXKey, ruleData.GridOriginX.ToInvariantAsIsString());
            writer.WriteAttributeString(GridOriginYKey, ruleData.GridOriginY.ToInvariantAsIsString());
            writer.WriteAttributeString(GridSizeKey, ruleData.GridSize.ToInvariantAsIsString());
            writer.WriteAttributeString(GridToleranceKey, ruleData.GridTolerance.ToInvariantAsIsString());
            writer.WriteAttributeString(UnderComponentKey, ruleData.UnderComponent.ToString(CultureInfo.InvariantCulture));
            // Both side flags are written on their own, so the element records top and bottom use
            // as two independent values.
            writer.WriteAttributeString(UseTopSideKey, ruleData.UseTopSide.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(UseBottomSideKey, ruleData.UseBottomSide.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(MinInterSpacingKey, ruleData.MinInterSpacing.ToInvariantAsIsString());
            writer.WriteAttributeString(ComponentBodyClearanceKey, ruleData.ComponentBodyClearance.ToInvariantAsIsString());
            writer.WriteAttributeString(BoardEdgeClearanceKey, ruleData.BoardEdgeClearance.ToInvariantAsIsString());
            writer.WriteAttributeString(DistanceToPadHoleKey, ruleData.DistanceToPadHole.ToInvariantAsIsString());
            writer.WriteAttributeString(DistanceToViaHoleKey, ruleData.DistanceToViaHole.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an element whose only attribute is the net antennae tolerance.
        /// </summary>
        private void WriteNetAntennae(
            XmlWriter writer,
            INetAntennaeData ruleData)
        {
            writer.WriteStartElement(NetAntennaeKey);
            writer.WriteAttributeString(ToleranceKey, ruleData.Tolerance.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// The clearance goes under ClearanceKey, an attribute name several rules in this file
        /// share; only the element name tells these rules apart.
        /// </summary>
        private void WriteSilkToSilkClearance(
            XmlWriter writer,
            ISilkToSilkClearanceData ruleData)
        {
            writer.WriteStartElement(SilkToSilkClearanceKey);
            writer.WriteAttributeString(ClearanceKey, ruleData.Clearance.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Adds a Mode attribute next to the clearance, formatted with the parameterless ToString.
        /// </summary>
        private void WriteSilkToSolderMaskClearance(
            XmlWriter writer,
            ISilkToSolderMaskClearanceData ruleData)
        {
            writer.WriteStartElement(SilkToSolderMaskClearanceKey);
            writer.WriteAttributeString(ClearanceKey, ruleData.Clearance.ToInvariantAsIsString());
            writer.WriteAttributeString(ModeKey, ruleData.Mode.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an element whose only attribute is the minimum sliver.
        /// </summary>
        private void WriteMinimumSolderMaskSliver(
            XmlWriter writer,
            IMinimumSolderMaskSliverData ruleData)
        {
            writer.WriteStartElement(MinimumSolderMaskSliverKey);
            writer.WriteAttributeString(SliverKey, ruleData.Sliver.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the stacked micro-via permission and the clearance on one element. An XML reader
        /// finds attributes by name, so their order here only affects the output text.
        /// </summary>
        private void WriteHoleToHoleClearance(
            XmlWriter writer,
            IHoleToHoleClearanceData ruleData)
        {
            writer.WriteStartElement(HoleToHoleClearanceKey);
            writer.WriteAttributeString(AllowStackedMicroViaKey, ruleData.AllowStackedMicroVia.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(ClearanceKey, ruleData.Clearance.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the minimum, preferred and maximum height exactly as held; this method keeps no
        /// ordering between the three.
        /// </summary>
        private void WriteHeight(
            XmlWriter writer,
            IHeightData ruleData)
        {
            writer.WriteStartElement(HeightKey);
            writer.WriteAttributeString(MinimumKey, ruleData.Minimum.ToInvariantAsIsString());
            writer.WriteAttributeString(PreferredKey, ruleData.Preferred.ToInvariantAsIsString());
            writer.WriteAttributeString(MaximumKey, ruleData.Maximum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// All four fanout settings use the parameterless ToString, so each attribute's text comes
        /// straight from that value's own ToString.
        /// </summary>
        private void WriteFanoutControl(
            XmlWriter writer,
            IFanoutControlData ruleData)
        {
            writer.WriteStartElement(FanoutControlKey);
            writer.WriteAttributeString(StyleKey, ruleData.Style.ToString());
            writer.WriteAttributeString(DirectionKey, ruleData.Direction.ToString());
            writer.WriteAttributeString(BgaDirectionKey, ruleData.BgaDirection.ToString());
            writer.WriteAttributeString(BgaFanoutViaModeKey, ruleData.BgaFanoutViaMode.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an element whose only attribute is the layer-pair enforcement setting.
        /// </summary>
        private void WriteLayerPairs(
            XmlWriter writer,
            ILayerPairsData ruleData)
        {
            writer.WriteStartElement(LayerPairsKey);
            writer.WriteAttributeString(EnforceLayerPairSettingsKey, ruleData.EnforceLayerPairSettings.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Works the same way as WriteAssemblyTestPointUsage, with the same Kind and AllowMultiple
        /// attributes under the fabrication usage element.
        /// </summary>
        private void WriteFabricationTestPointUsage(
            XmlWriter writer,
            IFabricationTestPointUsageData ruleData)
        {
            writer.WriteStartElement(FabricationTestPointUsageKey);
            writer.WriteAttributeString(KindKey, ruleData.Kind.ToString());
            writer.WriteAttributeString(AllowMultipleKey, ruleData.AllowMultiple.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the same nineteen attributes, in the same order, as WriteAssemblyTestPoint, under
        /// the fabrication test-point element.
        /// </summary>
        private void WriteFabricationTestpoint(
            XmlWriter writer,
            IFabricationTestpointData ruleData)
        {
            writer.WriteStartElement(FabricationTestpointKey);
            writer.WriteAttributeString(MinSizeKey, ruleData.MinSize.ToInvariantAsIsString());
            writer.WriteAttributeString(MinHoleKey, ruleData.MinHole.ToInvariantAsIsString());
            writer.WriteAttributeString(MaxSizeKey, ruleData.MaxSize.ToInvariantAsIsString());
            writer.WriteAttributeString(MaxHoleKey, ruleData.MaxHole.ToInvariantAsIsString());
            writer.WriteAttributeString(PreferredSizeKey, ruleData.PreferredSize.ToInvariantAsIsString());
            writer.WriteAttributeString(PreferredHoleKey, ruleData.PreferredHole.ToInvariantAsIsString());
            writer.WriteAttributeString(UseGridKey, ruleData.UseGrid.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(GridOriginXKey, ruleData.GridOriginX.ToInvariantAsIsString());
            writer.WriteAttributeString(GridOriginYKey, ruleData.GridOriginY.ToInvariantAsIsString());
            writer.WriteAttributeString(GridSizeKey, ruleData.GridSize.ToInvariantAsIsString());
            writer.WriteAttributeString(GridToleranceKey, ruleData.GridTolerance.ToInvariantAsIsString());
            writer.WriteAttributeString(UnderComponentKey, ruleData.UnderComponent.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(UseTopSideKey, ruleData.UseTopSide.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(UseBottomSideKey, ruleData.UseBottomSide.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(MinInterSpacingKey, ruleData.MinInterSpacing.ToInvariantAsIsString());
            writer.WriteAttributeString(ComponentBodyClearanceKey, ruleData.ComponentBodyClearance.ToInvariantAsIsString());
            writer.WriteAttributeString(BoardEdgeClearanceKey, ruleData.BoardEdgeClearance.ToInvariantAsIsString());
            writer.WriteAttributeString(DistanceToPadHoleKey, ruleData.DistanceToPadHole.ToInvariantAsIsString());
            writer.WriteAttributeString(DistanceToViaHoleKey, ruleData.DistanceToViaHole.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the absolute and the percentage bounds side by side; all four are written
        /// whatever MeasurementMethod holds, and MeasurementMethod itself comes last.
        /// </summary>
        private void WriteHoleSize(
            XmlWriter writer,
            IHoleSizeData ruleData)
        {
            writer.WriteStartElement(HoleSizeKey);
            writer.WriteAttributeString(MinimumKey, ruleData.Minimum.ToInvariantAsIsString());
            writer.WriteAttributeString(MaximumKey, ruleData.Maximum.ToInvariantAsIsString());
            writer.WriteAttributeString(MinimumPercentsKey, ruleData.MinimumPercents.ToInvariantAsIsString());
            writer.WriteAttributeString(MaximumPercentsKey, ruleData.MaximumPercents.ToInvariantAsIsString());
            writer.WriteAttributeString(MeasurementMethodKey, ruleData.MeasurementMethod.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the vertical and horizontal clearances, three checking flags and the vertical
        /// mode; only VerticalMode uses the parameterless ToString.
        /// </summary>
        private void WriteComponentClearance(
            XmlWriter writer,
            IComponentClearanceData ruleData)
        {
            writer.WriteStartElement(ComponentClearanceKey);
            writer.WriteAttributeString(VerticalKey, ruleData.Vertical.ToInvariantAsIsString());
            writer.WriteAttributeString(HorizontalKey, ruleData.Horizontal.ToInvariantAsIsString());
            writer.WriteAttributeString(ShowActualKey, ruleData.ShowActual.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(DontCheckWithout3DBodyKey, ruleData.DontCheckWithout3DBody.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(CheckByBoundaryKey, ruleData.CheckByBoundary.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(VerticalModeKey, ruleData.VerticalMode.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an element whose only attribute is the incomplete-connection check setting.
        /// </summary>
        private void WriteUnRoutedNet(
            XmlWriter writer,
            IUnRoutedNetData ruleData)
        {
            writer.WriteStartElement(UnRoutedNetKey);
            writer.WriteAttributeString(ChkForIncompleteConnectionsKey, ruleData.ChkForIncompleteConnections.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an absolute expansion and a percentage on the same element, along with the
        /// paste-usage flags; both numbers are written whatever the flag values are.
        /// </summary>
        private void WritePasteMaskExpansion(
            XmlWriter writer,
            IPasteMaskExpansionData ruleData)
        {
            writer.WriteStartElement(PasteMaskExpansionKey);
            writer.WriteAttributeString(ExpansionKey, ruleData.Expansion.ToInvariantAsIsString());
            writer.WriteAttributeString(UsePasteKey, ruleData.UsePaste.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(UsePercentsKey, ruleData.UsePercents.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(UseTopPasteKey, ruleData.UseTopPaste.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(UseBottomPasteKey, ruleData.UseBottomPaste.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(PercentsKey, ruleData.Percents.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Both top and bottom expansions are written even when TopAndBottomLinked is set, so the
        /// element always holds two values next to the link flag.
        /// </summary>
        private void WriteSolderMaskExpansion(
            XmlWriter writer,
            ISolderMaskExpansionData ruleData)
        {
            writer.WriteStartElement(SolderMaskExpansionKey);
            writer.WriteAttributeString(TopKey, ruleData.Top.ToInvariantAsIsString());
            writer.WriteAttributeString(BottomKey, ruleData.Bottom.ToInvariantAsIsString());
            writer.WriteAttributeString(FromHoleEdgeKey, ruleData.FromHoleEdge.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(TopAndBottomLinkedKey, ruleData.TopAndBottomLinked.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(TentingTopKey, ruleData.TentingTop.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(TentingBottomKey, ruleData.TentingBottom.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the plane clearance under PowerPlaneClearanceKey, using the shared ClearanceKey
        /// attribute name.
        /// </summary>
        private void WritePowerPlaneClearance(
            XmlWriter writer,
            IPlaneClearanceData ruleData)
        {
            writer.WriteStartElement(PowerPlaneClearanceKey);
            writer.WriteAttributeString(ClearanceKey, ruleData.Clearance.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the set-back bounds as measurements, then the corner type with the parameterless
        /// ToString.
        /// </summary>
        private void WriteRoutingCorners(
            XmlWriter writer,
            IRoutingCornersData ruleData)
        {
            writer.WriteStartElement(RoutingCornersKey);
            writer.WriteAttributeString(MinSetBackKey, ruleData.MinSetBack.ToInvariantAsIsString());
            writer.WriteAttributeString(MaxSetBackKey, ruleData.MaxSetBack.ToInvariantAsIsString());
            writer.WriteAttributeString(CornerTypeKey, ruleData.CornerType.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// RoutingPriorityKey names both the element and its single attribute, so the output
        /// carries an attribute with the same name as its element.
        /// </summary>
        private void WriteRoutingPriority(
            XmlWriter writer,
            IRoutingPriorityData ruleData)
        {
            writer.WriteStartElement(RoutingPriorityKey);
            // The priority is formatted with the invariant culture, like the other non-measurement
            // values that pass a culture.
            writer.WriteAttributeString(RoutingPriorityKey, ruleData.RoutingPriority.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the gap, the void-exclusion and stitch-via settings, an optional impedance
        /// reference and the reference net name and kind, all on one element.
        /// </summary>
        private void WriteReturnPath(
            XmlWriter writer,
            IReturnPathData ruleData)
        {
            writer.WriteStartElement(ReturnPathKey);
            writer.WriteAttributeString(GapKey, ruleData.Gap.ToInvariantAsIsString());
            writer.WriteAttributeString(ExcludePadOrViasVoidsKey, ruleData.ExcludePadOrViasVoids.ToString(CultureInfo.InvariantCulture));
            // The stitch-via distance in the next line is written whatever this enabled flag
            // holds.
            writer.WriteAttributeString(MaxStitchViaDistanceEnabledKey, ruleData.MaxStitchViaDistanceEnabled.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(MaxStitchViaDistanceKey, ruleData.MaxStitchViaDistance.ToInvariantAsIsString());
            // When no impedance is attached, the null-conditional access gives null instead of
            // throwing; otherwise Id is formatted with the "D" specifier under the invariant
            // culture.
            writer.WriteAttributeString(ImpedanceKey, ruleData.Impedance?.Id.ToString("D", CultureInfo.InvariantCulture));
            // The reference net name is passed through as held, with no formatting step.
            writer.WriteAttributeString(ReferenceNetNameKey, ruleData.ReferenceNetName);
            writer.WriteAttributeString(ReferenceNetKindKey, ruleData.ReferenceNetKind.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// The element name here is a string literal, not a key constant, so renaming key constants
        /// leaves it unchanged.
        /// </summary>
        private void WriteCreepage(
            XmlWriter writer,
            ICreepageData ruleData)
        {
            writer.WriteStartElement("Creepage");
            // Writes the distance, then two flags that say whether internal layers are ignored and
            // whether polygon pour is included.
            writer.WriteAttributeString(DistanceKey, ruleData.Distance.ToInvariantAsIsString());
            writer.WriteAttributeString(IgnoreInternalLayersKey, ruleData.IgnoreInternalLayers.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(ApplyToPolygonPourKey, ruleData.ApplyToPolygonPour.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        private void WriteZAxisClearance(
            XmlWriter writer,
            IZAxisClearanceData ruleData)
        {
            // This element name is also a literal rather than a key constant.
            writer.WriteStartElement("ZAxisClearance");
            writer.WriteAttributeString(DistanceKey, ruleData.Distance.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the minimum clearance as an attribute, then hands the per-object-type matrix to
        /// WriteClearanceByObjectTypeMatrix inside the same element.
        /// </summary>
        private void WriteBoardOutlineClearance(
            XmlWriter writer,
            IBoardOutlineClearanceData ruleData)
        {
            writer.WriteStartElement(BoardOutlineClearanceKey);
            // Must be written before the matrix helper runs, because XmlWriter only accepts
            // attributes while this element's start tag is still open.
            writer.WriteAttributeString(MinimumKey, ruleData.Minimum.ToInvariantAsIsString());
            // The helper runs before this method's WriteEndElement, so whatever it writes stays
            // inside the board-outline element.
            WriteClearanceByObjectTypeMatrix(writer, ruleData.ClearanceByObjectTypeMatrix);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes three entry settings as attributes of the element named by SMDPADEntryKey, each
        /// formatted with the invariant culture.
        /// </summary>
        private void WriteSMDEntry(
            XmlWriter writer,
            ISMDEntryData ruleData)
        {
            writer.WriteStartElement(SMDPADEntryKey);
            writer.WriteAttributeString(AnyAngelKey, ruleData.AnyAngel.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(CornerKey, ruleData.Corner.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(SideKey, ruleData.Side.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes five wire-bond measurements, finger spacing and margin, wire-to-wire distance and
        /// the wire-length bounds, exactly as held.
        /// </summary>
        private void WriteWirebond(
            XmlWriter writer,
            IWirebondData ruleData)
        {
            writer.WriteStartElement(WirebondKey);
            writer.WriteAttributeString(BondFingerSpaceKey, ruleData.BondFingerSpace.ToInvariantAsIsString());
            writer.WriteAttributeString(BondFingerMarginKey, ruleData.BondFingerMargin.ToInvariantAsIsString());
            writer.WriteAttributeString(WireToWireKey, ruleData.WireToWire.ToInvariantAsIsString());
            writer.WriteAttributeString(MinWireLengthKey, ruleData.MinWireLength.ToInvariantAsIsString());
            writer.WriteAttributeString(MaxWireLengthKey, ruleData.MaxWireLength.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an element whose only attribute is the neck-down value.
        /// </summary>
        private void WriteSMDNeckDown(
            XmlWriter writer,
            ISMDNeckDownData ruleData)
        {
            writer.WriteStartElement(SMDNeckDownKey);
            writer.WriteAttributeString(NeckDownKey, ruleData.NeckDown.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an element whose only attribute is the SMD-to-plane distance.
        /// </summary>
        private void WriteSMDToPlane(
            XmlWriter writer,
            ISMDToPlaneData ruleData)
        {
            writer.WriteStartElement(SMDToPlaneKey);
            writer.WriteAttributeString(DistanceKey, ruleData.Distance.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an element with no attributes; nothing from ruleData is read, so the output is
        /// the same for every instance.
        /// </summary>
        private void WriteUnConnectedPin(
            XmlWriter writer,
            IUnConnectedPinData ruleData)
        {
            writer.WriteStartElement(UnconnectedPinKey);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Voltage is written with the parameterless ToString rather than the invariant helper used
        /// for measurements.
        /// </summary>
        private void WriteSupplyNets(
            XmlWriter writer,
            ISupplyNetsData ruleData)
        {
            writer.WriteStartElement(SupplyNetsKey);
            writer.WriteAttributeString(VoltageKey, ruleData.Voltage.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// SlopeFalling, SlopeRising and FlightTimeFalling each write MaximumKey as their only
        /// attribute and differ only in the element name.
        /// </summary>
        private void WriteSlopeFalling(
            XmlWriter writer,
            ISlopeFallingData ruleData)
        {
            writer.WriteStartElement(SlopeFallingKey);
            writer.WriteAttributeString(MaximumKey, ruleData.Maximum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        private void WriteSlopeRising(
            XmlWriter writer,
            ISlopeRisingData ruleData)
        {
            writer.WriteStartElement(SlopeRisingKey);
            writer.WriteAttributeString(MaximumKey, ruleData.Maximum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Like the two slope writers above, this writes only the maximum, under the
        /// flight-time-falling element.
        /// </summary>
        private void WriteFlightTimeFalling(
            XmlWriter writer,
            IFlightTimeFallingData ruleData)
        {
            writer.WriteStartElement(FlightTimeFallingKey);
            writer.WriteAttributeString(MaximumKey, ruleData.Maximum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }
    }
}
