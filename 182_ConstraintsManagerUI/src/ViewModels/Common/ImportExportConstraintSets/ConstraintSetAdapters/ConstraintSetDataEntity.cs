/*
 * Converts constraint-set data into display entities and builds label/value detail rows that
 * describe individual rules. Create looks at the runtime interface of the incoming set data and
 * returns one of five specialised entities, or a plain base entity when nothing matches.
 * CreateDetails is a protected static helper reachable from derived entities. It tests one rule
 * against a long ordered list of rule-data interfaces and appends rows to a list owned by the
 * caller. Most rows pair a localized resource label or a property name from nameof with the
 * value's interpolated text. A few rows instead summarise collections into a range or a count.
 */
using Melnotro.Data.Dimensional;

using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Mask;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;

using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Common.ImportExportConstraintSets.ConstraintSetAdapters
{
	/// <summary>
	/// Base display entity for a constraint set. A bare instance of this class is what Create
	/// returns when the set data matches none of the specialised interfaces, so it must remain
	/// constructible on its own.
	/// </summary>
	public class ConstraintSetDataEntity
	{
		/// <summary>
		/// Factory that picks an entity by testing the data against each interface in turn; the
		/// first arm that matches wins. If one object implements several of these interfaces, the
		/// earlier arm decides, so physical takes precedence over electrical nets, then diff pairs,
		/// then clearance, then advanced. Each specialised entity receives the same object, already
		/// cast to its matched interface. A null argument matches none of the type patterns and
		/// falls through to the discard arm, so it yields a base entity rather than throwing.
		/// </summary>
		public static ConstraintSetDataEntity Create(IConstraintSetData constraintSetData) => constraintSetData switch
		{
			IPhysicalConstraintSetData physicalConstraintSetData               => new PhysicalConstraintSetDataEntity(physicalConstraintSetData),
			IElectricalNetsConstraintSetData electricalConstraintSetData       => new ElectricalNetConstraintSetDataEntity(electricalConstraintSetData),
			IElectricalDiffPairsConstraintSetData diffPairsConstraintSetData   => new ElectricalDiffPairsConstraintSetDataEntity(diffPairsConstraintSetData),
			IClearanceConstraintSetData clearanceConstraintSetData             => new ClearanceConstraintSetDataEntity(clearanceConstraintSetData),
			IAdvancedConstraintSetData advancedConstraintSetData               => new AdvancedConstraintSetDataEntity(advancedConstraintSetData),
			_                                                                  => new ConstraintSetDataEntity(),
		};

		/// <summary>
		/// Appends zero or more ConstraintSetDetailsItem rows describing one rule to the caller's
		/// list; the list is only added to, never cleared or reordered. A null rule matches no type
		/// pattern, so nothing is added. The same happens for any rule whose type is not listed.
		/// Cases are tried top to bottom, and only the first matching case runs. A rule
		/// implementing two listed interfaces therefore produces only the rows of the earlier case.
		/// Reordering cases can change which rows appear for such types.
		/// </summary>
		protected static void CreateDetails(IRuleData? rule, List<ConstraintSetDetailsItem> details)
		{
			// The order of cases is significant because interfaces cannot be checked for overlap
			// at compile time. For example, IClearanceData is tested before ISameNetClearanceData
			// and IPhysicalClearanceData, so a type implementing both would be summarised by the
			// earlier, flat case.
			switch (rule)
			{
				// Flat clearance rule: one collection of per-object-type entries, reduced to a
				// single range row.
				case IClearanceData physicalClearanceData:
					{
						// Both the lower and the upper bound read each entry's Minimum, so the row
						// shows the spread of minimum clearances across entries rather than a
						// min-to-max limit. For example, entries with minimums 5, 8 and 10 give
						// minClearance 5 and maxClearance 10. If the element type is a
						// non-nullable value type, Min and Max throw on an empty collection.
						var minClearance = physicalClearanceData.ClearanceByObjectTypeIgnoreHoleScope.Min(item => item.Value.Minimum);
						var maxClearance = physicalClearanceData.ClearanceByObjectTypeIgnoreHoleScope.Max(item => item.Value.Minimum);

						// Both ends of the range are handed to the shared formatter, which
						// produces the displayed text.
						string clearanceString = RuleFormatterHelper.GetRangeValue(minClearance, maxClearance);

						details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_Clearance, clearanceString));
					}
					break;
				// Impedance produces two rows, minimum then maximum. Both are formatted through
				// the ToInvariantAsIsString extension instead of the interpolation used by most
				// other cases, where IFormattable values format with the current culture.
				case IMaxMinImpedanceData maxMinImpedanceData:
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MinImpedance, maxMinImpedanceData.Minimum.ToInvariantAsIsString()));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MaxImpedance, maxMinImpedanceData.Maximum.ToInvariantAsIsString()));
					break;
				// Diff-pair routing summarises widths and gaps over every layer of every layer
				// stack, plus one uncoupled-length row.
				case IDiffPairsRoutingData diffPairsRoutingData:
					// Flattens the map of layer stacks, each holding per-layer entries, into one
					// list, so each range below spans all stacks at once. For example, two stacks
					// with 3 and 2 layers give a five-entry list. The list is materialised once
					// and reused by the six selector-based range calls.
					var layerToLayerWidthsRangeList = diffPairsRoutingData.LayerStackToLayerDataMap.SelectMany(x => x.Value.Values).ToList();

					// This GetRangeValue overload takes the list and a selector. Each of the six
					// rows projects a different field: minimum, preferred and maximum width, then
					// minimum, preferred and maximum gap.
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MinDiffPairWidth, RuleFormatterHelper.GetRangeValue(layerToLayerWidthsRangeList, (x => x.MinimumWidth))));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_PreferredDiffPairWidth, RuleFormatterHelper.GetRangeValue(layerToLayerWidthsRangeList, (x => x.PreferredWidth))));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MaxDiffPairWidth, RuleFormatterHelper.GetRangeValue(layerToLayerWidthsRangeList, (x => x.MaximumWidth))));

					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MinDiffPairGap, RuleFormatterHelper.GetRangeValue(layerToLayerWidthsRangeList, (x => x.MinimumGap))));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_PreferredDiffPairGap, RuleFormatterHelper.GetRangeValue(layerToLayerWidthsRangeList, (x => x.PreferredGap))));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MaxDiffPairGap, RuleFormatterHelper.GetRangeValue(layerToLayerWidthsRangeList, (x => x.MaximumGap))));

					// A single value, not a range, formatted by plain interpolation.
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MaxUncoupledLength, $"{diffPairsRoutingData.MaximumUncoupledLength}"));
					break;
				// Matched lengths shows exactly one tolerance row, whose value depends on the unit
				// mode.
				case IMatchedLengthsData matchedLengthsData:
					// When UseDelayUnits is false the row shows Tolerance; when it is true it
					// shows Delay. The label is the same in both cases, so the row text does not
					// say which unit mode was used.
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_Tolerance, $"{(!matchedLengthsData.UseDelayUnits ? $"{matchedLengthsData.Tolerance}" : $"{matchedLengthsData.Delay}")}"));
					break;
				case IRoutingTopologyData routingTopologyData:
					// The topology enum value is looked up in a shared dictionary of display
					// strings. A value missing from that dictionary makes the indexer throw
					// KeyNotFoundException instead of producing a row.
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_Topology, $"{EnumToStringDictionaries.RoutingTopologyTypesWithCustom[routingTopologyData.Topology]}"));
					break;
				// Routing layers collapse to one row: either the all-layers text or a count of
				// enabled layers.
				case IRoutingLayersData routingLayersData:
					// All returns true for an empty layer collection, so a rule with no routing
					// layers is shown as all layers.
					if (routingLayersData.RoutingLayers.All(item => item.IsEnabled))
					{
						details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_AllLayerSets, Resources.ViewModel_Rule_AllLayers));
					}
					else
					{
						// Counts only enabled layers. The count is at least 0 and is lower than
						// the total, because this branch runs only when some layer is disabled.
						int enabledLayersCount = routingLayersData.RoutingLayers.Count(item => item.IsEnabled);

						// Picks the singular resource only for exactly one layer. For example, a
						// count of 1 gives "1" followed by ViewModel_Layer, and a count of 3 gives
						// "3" followed by ViewModel_Layers.
						details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_AllLayerSets, $"{enabledLayersCount} {(enabledLayersCount == 1 ? Resources.ViewModel_Layer : Resources.ViewModel_Layers)}"));
					}
					break;
				case IMaximumViaCountData maximumViaCountData:
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MaxViaCount, maximumViaCountData.ViaCount.ToString()));
					break;
				// Length rules always emit all five rows, both lengths and delays plus the unit
				// flag, unlike matched lengths, which shows only the value for the active unit.
				case ILengthData lengthData:
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_MinTotalLength, $"{lengthData.Minimum}"));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_MaxTotalLength, $"{lengthData.Maximum}"));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MinTotalDelay, $"{lengthData.MinimumDelay}"));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MaxTotalDelay, $"{lengthData.MaximumDelay}"));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_UseDelayUnit, $"{lengthData.UseDelayUnits}"));
					break;
				// Back-drilling shows stub length, oversize, the two tolerances and the two layer
				// flags, always in this order.
				case IBackDrillingData backDrillingData:
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MaxViaStubLength, $"{backDrillingData.StubLength}"));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_BackDrillOverSize, $"{backDrillingData.OverSize}"));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MinusTolerance, $"{backDrillingData.ToleranceMinus}"));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_PlusTolerance, $"{backDrillingData.TolerancePlus}"));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_UseTopLayer, $"{backDrillingData.UseTopLayer}"));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_UseBottomLayer, $"{backDrillingData.UseBottomLayer}"));
					break;
				case IStubLengthData stubLengthData:
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MaxStubLength, $"{stubLengthData.Length}"));
					break;
				// Width rules use the same flattening as diff pairs, so each range spans every
				// layer of every layer stack.
				case IWidthData widthData:
					// The flattened list is built once and shared by the three selector calls for
					// minimum, preferred and maximum width.
					var widthsRangeList = widthData.LayerStackToLayerDataMap.SelectMany(x => x.Value.Values).ToList();
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MinWidth, RuleFormatterHelper.GetRangeValue(widthsRangeList, (x => x.Minimum))));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_PreferredWidth, RuleFormatterHelper.GetRangeValue(widthsRangeList, (x => x.Preferred))));
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_MaxWidth, RuleFormatterHelper.GetRangeValue(widthsRangeList, (x => x.Maximum))));
					break;
				case IRoutingViasData routingViasData:
					// Via style and, below, polygon connect and neck-down collapse a whole rule
					// into one descriptive string built by RuleFormatterHelper.
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_ViaStyle, RuleFormatterHelper.GetRoutingViaStyleDescription(routingViasData)));
					break;
				case IPolygonConnectStyleData polygonConnectStyleData:
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_PolygonConnect, RuleFormatterHelper.GetPolygonConnectDescription(polygonConnectStyleData)));
					break;
				// Same-net clearance is stored per layer, so it is reduced in two stages before
				// formatting.
				case ISameNetClearanceData sameNetClearanceData:
					{
						// First takes the smallest entry Minimum within each layer, then the
						// smallest of those across layers. For example, layer A with minimums {4,
						// 6} and layer B with {5, 9} give per-layer values 4 and 5, so
						// minClearance is 4.
						var minClearance = sameNetClearanceData.LayerToClearancePrimitivesMap.Values
							.Select((clearanceData) => clearanceData.ClearanceByObjectTypeIgnoreHoleScope.Min((item) => item.Value.Minimum))
							.Min(item => item);

						// The mirror reduction: the largest entry Minimum per layer, then the
						// largest across layers. With the same example, the per-layer values are 6
						// and 9, so maxClearance is 9. As in the flat case, both bounds read
						// Minimum.
						var maxClearance = sameNetClearanceData.LayerToClearancePrimitivesMap.Values
							.Select((clearanceData) => clearanceData.ClearanceByObjectTypeIgnoreHoleScope.Max((item) => item.Value.Minimum))
							.Max(item => item);

						// A separate block scope lets this case reuse the names minClearance and
						// clearanceString from the IClearanceData case without a clash.
						string clearanceString = RuleFormatterHelper.GetRangeValue(minClearance, maxClearance);

						details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_SameNetClearance, clearanceString));
					}
					break;
				case IRoutingNeckDownData routingNeckDownData:
					details.Add(new ConstraintSetDetailsItem(Resources.ViewModel_Rule_NeckDown, RuleFormatterHelper.GetNeckDownDescription(routingNeckDownData)));
					break;
				// From this case onward most labels come from nameof, so the row shows the raw
				// property name, such as MinSize, rather than localized resource text.
				case IAssemblyTestpointData assemblyTestpointData:
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.MinSize), $"{assemblyTestpointData.MinSize}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.MinHole), $"{assemblyTestpointData.MinHole}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.MaxSize), $"{assemblyTestpointData.MaxSize}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.MaxHole), $"{assemblyTestpointData.MaxHole}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.PreferredHole), $"{assemblyTestpointData.PreferredHole}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.PreferredSize), $"{assemblyTestpointData.PreferredSize}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.MinInterSpacing), $"{assemblyTestpointData.MinInterSpacing}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.ComponentBodyClearance), $"{assemblyTestpointData.ComponentBodyClearance}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.BoardEdgeClearance), $"{assemblyTestpointData.BoardEdgeClearance}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.DistanceToPadHole), $"{assemblyTestpointData.DistanceToPadHole}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.DistanceToViaHole), $"{assemblyTestpointData.DistanceToViaHole}"));
					// The UseGrid row itself is always emitted, so the grid rows that follow can
					// be read against it.
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.UseGrid), $"{assemblyTestpointData.UseGrid}"));
					// Grid size and origin are added only when the grid is in use. When UseGrid is
					// false they are omitted entirely rather than shown with their values.
					if (assemblyTestpointData.UseGrid)
					{
						details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.GridSize), $"{assemblyTestpointData.GridSize}"));
						details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.GridOriginX), $"{assemblyTestpointData.GridOriginX}"));
						details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.GridOriginY), $"{assemblyTestpointData.GridOriginY}"));
					}
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.UnderComponent), $"{assemblyTestpointData.UnderComponent}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.UseTopSide), $"{assemblyTestpointData.UseTopSide}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestpointData.UseBottomSide), $"{assemblyTestpointData.UseBottomSide}"));
					break;
				// Testpoint usage emits the kind and the multiple-allowed flag.
				case IAssemblyTestPointUsageData assemblyTestPointUsageData:
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestPointUsageData.Kind), $"{assemblyTestPointUsageData.Kind}"));
					details.Add(new ConstraintSetDetailsItem(nameof(assemblyTestPointUsageData.AllowMultiple), $"{assemblyTestPointUsageData.AllowMultiple}"));
					break;
				case IUnRoutedNetData unRoutedNetData:
					// The label is a literal string that differs from the property name
					// ChkForIncompleteConnections, so renaming the property does not change this
					// label.
					details.Add(new ConstraintSetDetailsItem("CheckForIncompleteConnections", $"{unRoutedNetData.ChkForIncompleteConnections}"));
					break;
				case IComponentClearanceData componentClearanceData:
					details.Add(new ConstraintSetDetailsItem(nameof(componentClearanceData.Vertical), $"{componentClearanceData.Vertical}"));
					details.Add(new ConstraintSetDetailsItem(nameof(componentClearanceData.Horizontal), $"{componentClearanceData.Horizontal}"));
					break;
				// Fanout control shows style and direction for both general and BGA fanout,
				// including the BGA via mode.
				case IFanoutControlData fanoutControlData:
					details.Add(new ConstraintSetDetailsItem(nameof(fanoutControlData.Style), $"{fanoutControlData.Style}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fanoutControlData.Direction), $"{fanoutControlData.Direction}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fanoutControlData.BgaDirection), $"{fanoutControlData.BgaDirection}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fanoutControlData.BgaFanoutViaMode), $"{fanoutControlData.BgaFanoutViaMode}"));
					break;
				case IHoleToHoleClearanceData holeToHoleClearanceData:
					details.Add(new ConstraintSetDetailsItem(nameof(holeToHoleClearanceData.AllowStackedMicroVia), $"{holeToHoleClearanceData.AllowStackedMicroVia}"));
					details.Add(new ConstraintSetDetailsItem(nameof(holeToHoleClearanceData.Clearance), $"{holeToHoleClearanceData.Clearance}"));
					break;
				case ILayerPairsData layerPairsData:
					details.Add(new ConstraintSetDetailsItem(nameof(layerPairsData.EnforceLayerPairSettings), $"{layerPairsData.EnforceLayerPairSettings}"));
					break;
				// Height emits minimum, maximum and preferred, in that order.
				case IHeightData heightData:
					details.Add(new ConstraintSetDetailsItem(nameof(heightData.Minimum), $"{heightData.Minimum}"));
					details.Add(new ConstraintSetDetailsItem(nameof(heightData.Maximum), $"{heightData.Maximum}"));
					details.Add(new ConstraintSetDetailsItem(nameof(heightData.Preferred), $"{heightData.Preferred}"));
					break;
				// Hole size always shows both the absolute limits and the percentage limits,
				// together with the measurement method, whichever method is selected.
				case IHoleSizeData holeSizeData:
					details.Add(new ConstraintSetDetailsItem(nameof(holeSizeData.Minimum), $"{holeSizeData.Minimum}"));
					details.Add(new ConstraintSetDetailsItem(nameof(holeSizeData.Maximum), $"{holeSizeData.Maximum}"));
					details.Add(new ConstraintSetDetailsItem(nameof(holeSizeData.MinimumPercents), $"{holeSizeData.MinimumPercents}"));
					details.Add(new ConstraintSetDetailsItem(nameof(holeSizeData.MaximumPercents), $"{holeSizeData.MaximumPercents}"));
					details.Add(new ConstraintSetDetailsItem(nameof(holeSizeData.MeasurementMethod), $"{holeSizeData.MeasurementMethod}"));
					break;
				case IMinimumSolderMaskSliverData minimumSolderMaskSliverData:
					details.Add(new ConstraintSetDetailsItem(nameof(minimumSolderMaskSliverData.Sliver), $"{minimumSolderMaskSliverData.Sliver}"));
					break;
				case IUnpouredPolygonData unpouredPolygonData:
					details.Add(new ConstraintSetDetailsItem(nameof(unpouredPolygonData.AllowModified), $"{unpouredPolygonData.AllowModified}"));
					details.Add(new ConstraintSetDetailsItem(nameof(unpouredPolygonData.AllowShelved), $"{unpouredPolygonData.AllowShelved}"));
					break;
				case INetAntennaeData netAntennaeData:
					details.Add(new ConstraintSetDetailsItem(nameof(netAntennaeData.Tolerance), $"{netAntennaeData.Tolerance}"));
					break;
				// Both Expansion and Percents are shown regardless of UsePercents, so the reader
				// must use the UsePercents row to know which one applies.
				case IPasteMaskExpansionData pasteMaskExpansionData:
					details.Add(new ConstraintSetDetailsItem(nameof(pasteMaskExpansionData.Expansion), $"{pasteMaskExpansionData.Expansion}"));
					details.Add(new ConstraintSetDetailsItem(nameof(pasteMaskExpansionData.UsePaste), $"{pasteMaskExpansionData.UsePaste}"));
					details.Add(new ConstraintSetDetailsItem(nameof(pasteMaskExpansionData.UsePercents), $"{pasteMaskExpansionData.UsePercents}"));
					details.Add(new ConstraintSetDetailsItem(nameof(pasteMaskExpansionData.UseTopPaste), $"{pasteMaskExpansionData.UseTopPaste}"));
					details.Add(new ConstraintSetDetailsItem(nameof(pasteMaskExpansionData.UseBottomPaste), $"{pasteMaskExpansionData.UseBottomPaste}"));
					details.Add(new ConstraintSetDetailsItem(nameof(pasteMaskExpansionData.Percents), $"{pasteMaskExpansionData.Percents}"));
					break;
				case IPlaneClearanceData planeClearanceData:
					details.Add(new ConstraintSetDetailsItem(nameof(planeClearanceData.Clearance), $"{planeClearanceData.Clearance}"));
					break;
				// All power-plane connect values are shown whatever the Advanced flag or connect
				// style.
				case IPowerPlaneConnectStyleData powerPlaneConnectStyleData:
					details.Add(new ConstraintSetDetailsItem(nameof(powerPlaneConnectStyleData.Advanced), $"{powerPlaneConnectStyleData.Advanced}"));
					details.Add(new ConstraintSetDetailsItem(nameof(powerPlaneConnectStyleData.Expansion), $"{powerPlaneConnectStyleData.Expansion}"));
					details.Add(new ConstraintSetDetailsItem(nameof(powerPlaneConnectStyleData.AirGap), $"{powerPlaneConnectStyleData.AirGap}"));
					details.Add(new ConstraintSetDetailsItem(nameof(powerPlaneConnectStyleData.ConductorWidth), $"{powerPlaneConnectStyleData.ConductorWidth}"));
					details.Add(new ConstraintSetDetailsItem(nameof(powerPlaneConnectStyleData.ConnectStyle), $"{powerPlaneConnectStyleData.ConnectStyle}"));
					details.Add(new ConstraintSetDetailsItem(nameof(powerPlaneConnectStyleData.ConductorsCount), $"{powerPlaneConnectStyleData.ConductorsCount}"));
					break;
				// Corners show the set-back limits and the corner type.
				case IRoutingCornersData routingCornersData:
					details.Add(new ConstraintSetDetailsItem(nameof(routingCornersData.MinSetBack), $"{routingCornersData.MinSetBack}"));
					details.Add(new ConstraintSetDetailsItem(nameof(routingCornersData.MaxSetBack), $"{routingCornersData.MaxSetBack}"));
					details.Add(new ConstraintSetDetailsItem(nameof(routingCornersData.CornerType), $"{routingCornersData.CornerType}"));
					break;
				case IRoutingPriorityData routingPriorityData:
					details.Add(new ConstraintSetDetailsItem(nameof(routingPriorityData.RoutingPriority), $"{routingPriorityData.RoutingPriority}"));
					break;
				case IShortCircuitData shortCircuitData:
					details.Add(new ConstraintSetDetailsItem(nameof(shortCircuitData.AllowShortCircuit), $"{shortCircuitData.AllowShortCircuit}"));
					break;
				case ISilkToSilkClearanceData silkToSilkClearanceData:
					details.Add(new ConstraintSetDetailsItem(nameof(silkToSilkClearanceData.Clearance), $"{silkToSilkClearanceData.Clearance}"));
					break;
				case ISilkToSolderMaskClearanceData silkToSolderMaskClearanceData:
					details.Add(new ConstraintSetDetailsItem(nameof(silkToSolderMaskClearanceData.Clearance), $"{silkToSolderMaskClearanceData.Clearance}"));
					details.Add(new ConstraintSetDetailsItem(nameof(silkToSolderMaskClearanceData.Mode), $"{silkToSolderMaskClearanceData.Mode}"));
					break;
				// Solder mask expansion lists the top and bottom values, hole-edge and link flags,
				// then the tenting flags.
				case ISolderMaskExpansionData solderMaskExpansionData:
					details.Add(new ConstraintSetDetailsItem(nameof(solderMaskExpansionData.Top), $"{solderMaskExpansionData.Top}"));
					details.Add(new ConstraintSetDetailsItem(nameof(solderMaskExpansionData.Bottom), $"{solderMaskExpansionData.Bottom}"));
					details.Add(new ConstraintSetDetailsItem(nameof(solderMaskExpansionData.FromHoleEdge), $"{solderMaskExpansionData.FromHoleEdge}"));
					details.Add(new ConstraintSetDetailsItem(nameof(solderMaskExpansionData.TopAndBottomLinked), $"{solderMaskExpansionData.TopAndBottomLinked}"));
					details.Add(new ConstraintSetDetailsItem(nameof(solderMaskExpansionData.TentingTop), $"{solderMaskExpansionData.TentingTop}"));
					details.Add(new ConstraintSetDetailsItem(nameof(solderMaskExpansionData.TentingBottom), $"{solderMaskExpansionData.TentingBottom}"));
					break;
				// Fabrication testpoints mirror the assembly case. The preferred size and hole
				// rows come in the opposite order, and the grid block adds GridTolerance, with the
				// origin placed before the size.
				case IFabricationTestpointData fabricationTestpointData:
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.MinSize), $"{fabricationTestpointData.MinSize}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.MinHole), $"{fabricationTestpointData.MinHole}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.MaxSize), $"{fabricationTestpointData.MaxSize}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.MaxHole), $"{fabricationTestpointData.MaxHole}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.PreferredSize), $"{fabricationTestpointData.PreferredSize}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.PreferredHole), $"{fabricationTestpointData.PreferredHole}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.MinInterSpacing), $"{fabricationTestpointData.MinInterSpacing}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.ComponentBodyClearance), $"{fabricationTestpointData.ComponentBodyClearance}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.BoardEdgeClearance), $"{fabricationTestpointData.BoardEdgeClearance}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.DistanceToPadHole), $"{fabricationTestpointData.DistanceToPadHole}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.DistanceToViaHole), $"{fabricationTestpointData.DistanceToViaHole}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.UseGrid), $"{fabricationTestpointData.UseGrid}"));
					// As in the assembly case, the grid rows depend on UseGrid, but here there are
					// four of them.
					if (fabricationTestpointData.UseGrid)
					{
						details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.GridOriginX), $"{fabricationTestpointData.GridOriginX}"));
						details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.GridOriginY), $"{fabricationTestpointData.GridOriginY}"));
						details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.GridSize), $"{fabricationTestpointData.GridSize}"));
						details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.GridTolerance), $"{fabricationTestpointData.GridTolerance}"));
					}
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.UnderComponent), $"{fabricationTestpointData.UnderComponent}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.UseTopSide), $"{fabricationTestpointData.UseTopSide}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestpointData.UseBottomSide), $"{fabricationTestpointData.UseBottomSide}"));
					break;
				case IFabricationTestPointUsageData fabricationTestPointUsageData:
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestPointUsageData.Kind), $"{fabricationTestPointUsageData.Kind}"));
					details.Add(new ConstraintSetDetailsItem(nameof(fabricationTestPointUsageData.AllowMultiple), $"{fabricationTestPointUsageData.AllowMultiple}"));
					break;
				// Physical clearance uses the same two-stage per-layer reduction as same-net
				// clearance.
				case IPhysicalClearanceData physicalClearanceData:
					{
						var minPhysicalClearance = physicalClearanceData.LayerToClearancePrimitivesMap.Values
							.Select((clearanceData) => clearanceData.ClearanceByObjectTypeIgnoreHoleScope.Min((item) => item.Value.Minimum))
							.Min(item => item);

						var maxPhysicalClearance = physicalClearanceData.LayerToClearancePrimitivesMap.Values
							.Select((clearanceData) => clearanceData.ClearanceByObjectTypeIgnoreHoleScope.Max((item) => item.Value.Minimum))
							.Max(item => item);

						var physicalClearanceString = RuleFormatterHelper.GetRangeValue(minPhysicalClearance, maxPhysicalClearance);

						// The label is the literal "Clearance", not the localized resource used by
						// the flat clearance case, so the two clearance kinds display differently.
						details.Add(new ConstraintSetDetailsItem("Clearance", physicalClearanceString));
					}
					break;
				// Parallel segments show the gap, the limit and the checking type.
				case IParallelSegmentData parallelSegmentData:
					details.Add(new ConstraintSetDetailsItem(nameof(parallelSegmentData.Gap), $"{parallelSegmentData.Gap}"));
					details.Add(new ConstraintSetDetailsItem(nameof(parallelSegmentData.Limit), $"{parallelSegmentData.Limit}"));
					details.Add(new ConstraintSetDetailsItem(nameof(parallelSegmentData.CheckingType), $"{parallelSegmentData.CheckingType}"));
					break;
				case IViasUnderSMDData viasUnderSMDData:
					details.Add(new ConstraintSetDetailsItem(nameof(viasUnderSMDData.Allow), $"{viasUnderSMDData.Allow}"));
					break;
				case IMinimumAnnularRingData minimumAnnularRingData:
					details.Add(new ConstraintSetDetailsItem(nameof(minimumAnnularRingData.Thickness), $"{minimumAnnularRingData.Thickness}"));
					break;
				case IAcuteAngleData acuteAngleData:
					details.Add(new ConstraintSetDetailsItem(nameof(acuteAngleData.MinimumAngle), $"{acuteAngleData.MinimumAngle}"));
					details.Add(new ConstraintSetDetailsItem(nameof(acuteAngleData.CheckTracksOnly), $"{acuteAngleData.CheckTracksOnly}"));
					break;
				// Room definitions show both lock flags, the corner coordinates in the order X1,
				// X2, Y1, Y2, then placement and style.
				case IRoomDefinitionData roomDefinitionData:
					details.Add(new ConstraintSetDetailsItem(nameof(roomDefinitionData.RoomLocked), $"{roomDefinitionData.RoomLocked}"));
					details.Add(new ConstraintSetDetailsItem(nameof(roomDefinitionData.ComponentLocked), $"{roomDefinitionData.ComponentLocked}"));
					details.Add(new ConstraintSetDetailsItem(nameof(roomDefinitionData.X1), $"{roomDefinitionData.X1}"));
					details.Add(new ConstraintSetDetailsItem(nameof(roomDefinitionData.X2), $"{roomDefinitionData.X2}"));
					details.Add(new ConstraintSetDetailsItem(nameof(roomDefinitionData.Y1), $"{roomDefinitionData.Y1}"));
					details.Add(new ConstraintSetDetailsItem(nameof(roomDefinitionData.Y2), $"{roomDefinitionData.Y2}"));
					details.Add(new ConstraintSetDetailsItem(nameof(roomDefinitionData.Placement), $"{roomDefinitionData.Placement}"));
					details.Add(new ConstraintSetDetailsItem(nameof(roomDefinitionData.Style), $"{roomDefinitionData.Style}"));
					break;
				case ISMDToCornerData smdToCornerData:
					details.Add(new ConstraintSetDetailsItem(nameof(smdToCornerData.Distance), $"{smdToCornerData.Distance}"));
					break;
				case IComponentOrientationsData componentOrientationsData:
					details.Add(new ConstraintSetDetailsItem(nameof(componentOrientationsData.Orientation), $"{componentOrientationsData.Orientation}"));
					break;
				case IPermittedLayersData permittedLayersData:
					details.Add(new ConstraintSetDetailsItem(nameof(permittedLayersData.UseTopLayer), $"{permittedLayersData.UseTopLayer}"));
					details.Add(new ConstraintSetDetailsItem(nameof(permittedLayersData.UseBottomLayer), $"{permittedLayersData.UseBottomLayer}"));
					break;
				// An explicit case that adds nothing: a rule of this type yields no rows, and
				// because the case matches, no later case is tried for it.
				case INetsToIgnoreData:
					break;
				// Signal stimulus shows the kind, the start level and the three timing values.
				case ISignalStimulusData signalStimulusData:
					details.Add(new ConstraintSetDetailsItem(nameof(signalStimulusData.Kind), $"{signalStimulusData.Kind}"));
					details.Add(new ConstraintSetDetailsItem(nameof(signalStimulusData.StartLevel), $"{signalStimulusData.StartLevel}"));
					details.Add(new ConstraintSetDetailsItem(nameof(signalStimulusData.StartTime), $"{signalStimulusData.StartTime}"));
					details.Add(new ConstraintSetDetailsItem(nameof(signalStimulusData.StopTime), $"{signalStimulusData.StopTime}"));
					details.Add(new ConstraintSetDetailsItem(nameof(signalStimulusData.PeriodTime), $"{signalStimulusData.PeriodTime}"));
					break;
				// The following signal-integrity cases each emit a single limit row labelled
				// Maximum or Minimum, so only the rule type, not the label, distinguishes rising
				// from falling.
				case IOvershootFallingData overshootFallingData:
					details.Add(new ConstraintSetDetailsItem(nameof(overshootFallingData.Maximum), $"{overshootFallingData.Maximum}"));
					break;
				case IOvershootRisingData overshootRisingData:
					details.Add(new ConstraintSetDetailsItem(nameof(overshootRisingData.Maximum), $"{overshootRisingData.Maximum}"));
					break;
				case IUndershootFallingData undershootFallingData:
					details.Add(new ConstraintSetDetailsItem(nameof(undershootFallingData.Maximum), $"{undershootFallingData.Maximum}"));
					break;
				case IUndershootRisingData undershootRisingData:
					details.Add(new ConstraintSetDetailsItem(nameof(undershootRisingData.Maximum), $"{undershootRisingData.Maximum}"));
					break;
				case ISignalTopValueData signalTopValueData:
					details.Add(new ConstraintSetDetailsItem(nameof(signalTopValueData.Minimum), $"{signalTopValueData.Minimum}"));
					break;
				case ISignalBaseValueData signalBaseValueData:
					details.Add(new ConstraintSetDetailsItem(nameof(signalBaseValueData.Maximum), $"{signalBaseValueData.Maximum}"));
					break;
				case IFlightTimeRisingData flightTimeRisingData:
					details.Add(new ConstraintSetDetailsItem(nameof(flightTimeRisingData.Maximum), $"{flightTimeRisingData.Maximum}"));
					break;
				case IFlightTimeFallingData flightTimeFallingData:
					details.Add(new ConstraintSetDetailsItem(nameof(flightTimeFallingData.Maximum), $"{flightTimeFallingData.Maximum}"));
					break;
				case ISlopeRisingData slopeRisingData:
					details.Add(new ConstraintSetDetailsItem(nameof(slopeRisingData.Maximum), $"{slopeRisingData.Maximum}"));
					break;
				case ISlopeFallingData slopeFallingData:
					details.Add(new ConstraintSetDetailsItem(nameof(slopeFallingData.Maximum), $"{slopeFallingData.Maximum}"));
					break;
				case ISupplyNetsData supplyNetsData:
					details.Add(new ConstraintSetDetailsItem(nameof(supplyNetsData.Voltage), $"{supplyNetsData.Voltage}"));
					break;
				// Like the nets-to-ignore case, this matches on type alone and emits nothing.
				case IUnConnectedPinData:
					break;
				case ISMDToPlaneData smdToPlaneData:
					details.Add(new ConstraintSetDetailsItem(nameof(smdToPlaneData.Distance), $"{smdToPlaneData.Distance}"));
					break;
				case ISMDNeckDownData smdNeckDownData:
					details.Add(new ConstraintSetDetailsItem(nameof(smdNeckDownData.NeckDown), $"{smdNeckDownData.NeckDown}"));
					break;
				// Wire bonding shows the finger spacing and margin, the wire-to-wire value and
				// both wire-length limits.
				case IWirebondData wirebondData:
					details.Add(new ConstraintSetDetailsItem(nameof(wirebondData.BondFingerSpace), $"{wirebondData.BondFingerSpace}"));
					details.Add(new ConstraintSetDetailsItem(nameof(wirebondData.BondFingerMargin), $"{wirebondData.BondFingerMargin}"));
					details.Add(new ConstraintSetDetailsItem(nameof(wirebondData.WireToWire), $"{wirebondData.WireToWire}"));
					details.Add(new ConstraintSetDetailsItem(nameof(wirebondData.MinWireLength), $"{wirebondData.MinWireLength}"));
					details.Add(new ConstraintSetDetailsItem(nameof(wirebondData.MaxWireLength), $"{wirebondData.MaxWireLength}"));
					break;
				// The nameof labels come out exactly as the property names are spelled, AnyAngel
				// included.
				case ISMDEntryData smdEntryData:
					details.Add(new ConstraintSetDetailsItem(nameof(smdEntryData.AnyAngel), $"{smdEntryData.AnyAngel}"));
					details.Add(new ConstraintSetDetailsItem(nameof(smdEntryData.Corner), $"{smdEntryData.Corner}"));
					details.Add(new ConstraintSetDetailsItem(nameof(smdEntryData.Side), $"{smdEntryData.Side}"));
					break;
				case IBoardOutlineClearanceData boardOutlineClearanceData:
					details.Add(new ConstraintSetDetailsItem(nameof(boardOutlineClearanceData.Minimum), $"{boardOutlineClearanceData.Minimum}"));
					break;
				// Creepage shows the distance and two scope flags.
				case ICreepageData creepageData:
					details.Add(new ConstraintSetDetailsItem(nameof(creepageData.Distance), $"{creepageData.Distance}"));
					details.Add(new ConstraintSetDetailsItem(nameof(creepageData.IgnoreInternalLayers), $"{creepageData.IgnoreInternalLayers}"));
					details.Add(new ConstraintSetDetailsItem(nameof(creepageData.ApplyToPolygonPour), $"{creepageData.ApplyToPolygonPour}"));
					break;
				case IZAxisClearanceData zAxisClearanceData:
					details.Add(new ConstraintSetDetailsItem(nameof(zAxisClearanceData.Distance), $"{zAxisClearanceData.Distance}"));
					break;
				// MaxStitchViaDistance is shown whether or not MaxStitchViaDistanceEnabled is set,
				// unlike the testpoint grid rows, which depend on their flag.
				case IReturnPathData returnPathData:
					details.Add(new ConstraintSetDetailsItem(nameof(returnPathData.Gap), $"{returnPathData.Gap}"));
					details.Add(new ConstraintSetDetailsItem(nameof(returnPathData.ExcludePadOrViasVoids), $"{returnPathData.ExcludePadOrViasVoids}"));
					details.Add(new ConstraintSetDetailsItem(nameof(returnPathData.MaxStitchViaDistanceEnabled), $"{returnPathData.MaxStitchViaDistanceEnabled}"));
					details.Add(new ConstraintSetDetailsItem(nameof(returnPathData.MaxStitchViaDistance), $"{returnPathData.MaxStitchViaDistance}"));
					break;
			}
		}
	}
}
