/*
 * Converts plane-clearance, power-plane connect-style and polygon connect-style rule data to and
 * from PCB rule objects, and fills default values for via-style, routing-layer, width and
 * differential-pair rule data from board information. CreatePlaneRuleTypeMapping registers one
 * setter (data to PCB) and one getter (PCB to data) for each plane rule data type. Lengths go out
 * through PcbHelper.ToPcbCoords and come back as PcbHelper.CoordToMils times Length.Mil, so every
 * length passes through mils on the way back. Priority is written only when the PCB rule also
 * implements IPCB_Rule1, but it is always read back. Connect styles, relief angles and primitive
 * types are converted by small switch helpers at the end of the plane region.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Interfaces.Extenstions;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping
{
	using ConstraintsManager.Contracts.DataModels.Rules;
	using DataModels.Rules.Plane;
	using DefaultRuleConstants = ConstraintsManager.Contracts.Constants.Rules;

	internal partial class PcbIntegrationMapper
	{
		#region Plane

		/// <summary>
		/// Each of the three plane data types is registered in both directions, so a rule written
		/// to the board can be read back under the same data type.
		/// </summary>
		private static void CreatePlaneRuleTypeMapping()
		{
			RegisterDataToPcbMapping<PlaneClearanceData>(SetPlaneClearanceData);
			RegisterPcbToDataMapping<PlaneClearanceData>(GetPlaneClearanceData);
			RegisterDataToPcbMapping<PowerPlaneConnectStyleData>(SetPowerPlaneConnectStyleData);
			RegisterPcbToDataMapping<PowerPlaneConnectStyleData>(GetPowerPlaneConnectStyleData);
			RegisterDataToPcbMapping<PolygonConnectStyleData>(SetPolygonConnectStyleData);
			RegisterPcbToDataMapping<PolygonConnectStyleData>(GetPolygonConnectStyleData);
		}

		// To Pcb
		private static void SetPlaneClearanceData(PlaneClearanceData data, IPCB_Rule constraint, IBoardInformationRepository provider)
		{
			// The hard cast throws if this setter is handed a constraint of another rule kind, so
			// it relies on the registration pairing PlaneClearanceData with power-plane clearance
			// rules.
			var pcbRule = (IPCB_PowerPlaneClearanceRule)constraint;
			pcbRule.SetState_Clearance(PcbHelper.ToPcbCoords(data.Clearance));

			// Priority is set only through IPCB_Rule1; on a rule without that interface the data's
			// priority is not written, while the getter still reads Priority() from the rule.
			if (pcbRule is IPCB_Rule1 pcbRule1)
			{
				pcbRule1.SetState_Priority(data.Priority);
			}
		}

		// From Pcb
		private static void GetPlaneClearanceData(IPCB_Rule constraint, PlaneClearanceData data, IBoardInformationRepository provider)
		{
			var pcbRule = (IPCB_PowerPlaneClearanceRule)constraint;

			data.Priority = pcbRule.Priority();
			// The PCB coordinate is turned into mils and then into a dimensional length. For
			// example, a clearance written as 10 mils comes back as 10 * Length.Mil.
			data.Clearance = PcbHelper.CoordToMils(pcbRule.GetState_Clearance()) * Length.Mil;
		}

		/// <summary>
		/// In advanced mode the relief settings are written once for each entry in
		/// PlaneConnectTypes, keyed by pad or via; otherwise the single set of untyped setters is
		/// used. The Advanced flag itself is not written, and the getter infers it from
		/// GetState_SamePadAndViaParams.
		/// </summary>
		private static void SetPowerPlaneConnectStyleData(PowerPlaneConnectStyleData data, IPCB_Rule constraint, IBoardInformationRepository provider)
		{
			var pcbRule = (IPCB_PowerPlaneConnectStyleRule)constraint;
			if ( data.Advanced )
			{
				foreach (var planeData in data.PlaneConnectTypes)
				{
					// Any type other than Pad, including an unexpected enum value, is written as
					// the via primitive.
					var primitiveType = planeData.Type == PlaneConnectPrimitiveType.Pad ? TPlaneConnectPrimitiveType.ePrimitiveTypePad : TPlaneConnectPrimitiveType.ePrimitiveTypeVia;

					pcbRule.SetState_ReliefExpansionByType(primitiveType, PcbHelper.ToPcbCoords(planeData.Expansion));
					pcbRule.SetState_ReliefAirGapByType(primitiveType, PcbHelper.ToPcbCoords(planeData.AirGap));
					pcbRule.SetState_ReliefConductorWidthByType(primitiveType, PcbHelper.ToPcbCoords(planeData.ConductorWidth));
					pcbRule.SetState_PlaneConnectStyleByType(primitiveType, GetPlaneConnectStyle(planeData.ConnectStyle));
					// Relief entries are stored as a number: Two writes 2 and every other value
					// writes 4.
					pcbRule.SetState_ReliefEntriesByType(primitiveType, planeData.ConductorsCount == ConductorsCountType.Two ? 2 : 4);
				}
			}
			else
			{
				pcbRule.SetState_ReliefExpansion(PcbHelper.ToPcbCoords(data.Expansion));
				pcbRule.SetState_ReliefAirGap(PcbHelper.ToPcbCoords(data.AirGap));
				pcbRule.SetState_ReliefConductorWidth(PcbHelper.ToPcbCoords(data.ConductorWidth));
				pcbRule.SetState_PlaneConnectStyle(GetPlaneConnectStyle(data.ConnectStyle));
				pcbRule.SetState_ReliefEntries(data.ConductorsCount == ConductorsCountType.Two ? 2 : 4);
			}

			if (pcbRule is IPCB_Rule1 pcbRule1)
			{
				pcbRule1.SetState_Priority(data.Priority);
			}
		}


		/// <summary>
		/// Advanced is derived here from whether the PCB rule reports shared pad and via
		/// parameters, not read from a stored flag.
		/// </summary>
		private static void GetPowerPlaneConnectStyleData(IPCB_Rule constraint, PowerPlaneConnectStyleData data, IBoardInformationRepository provider)
		{
			var pcbRule = (IPCB_PowerPlaneConnectStyleRule)constraint;
			data.Priority = pcbRule.Priority();
			if (pcbRule.GetState_SamePadAndViaParams())
			{
				data.Advanced = false;
				data.Expansion = PcbHelper.CoordToMils(pcbRule.GetState_ReliefExpansion()) * Length.Mil;
				data.AirGap = PcbHelper.CoordToMils(pcbRule.GetState_ReliefAirGap()) * Length.Mil;
				data.ConductorWidth = PcbHelper.CoordToMils(pcbRule.GetState_ReliefConductorWidth()) * Length.Mil;
				data.ConnectStyle = GetConnectStyle(pcbRule.GetState_PlaneConnectStyle());
				// Any entry count below 4 reads back as Two and anything else as Four, so a stored
				// 3 would return as Two.
				data.ConductorsCount = pcbRule.GetState_ReliefEntries() < 4 ? ConductorsCountType.Two : ConductorsCountType.Four;
			}
			else
			{
				data.Advanced = true;

				// The Via and Pad slots are cast to the concrete by-type class and filled in
				// place. They must already hold that class, or the cast throws.
				var viaData = (PowerPlaneConnectStyleByTypeData)data.Via;
				viaData.Expansion = PcbHelper.CoordToMils(pcbRule.GetState_ReliefExpansionByType(TPlaneConnectPrimitiveType.ePrimitiveTypeVia)) * Length.Mil;
				viaData.AirGap = PcbHelper.CoordToMils(pcbRule.GetState_ReliefAirGapByType(TPlaneConnectPrimitiveType.ePrimitiveTypeVia)) * Length.Mil;
				viaData.ConductorWidth = PcbHelper.CoordToMils(pcbRule.GetState_ReliefConductorWidthByType(TPlaneConnectPrimitiveType.ePrimitiveTypeVia)) * Length.Mil;
				viaData.ConnectStyle = GetConnectStyle(pcbRule.GetState_PlaneConnectStyleByType(TPlaneConnectPrimitiveType.ePrimitiveTypeVia));
				viaData.ConductorsCount = pcbRule.GetState_ReliefEntriesByType(TPlaneConnectPrimitiveType.ePrimitiveTypeVia) < 4 ? ConductorsCountType.Two : ConductorsCountType.Four;

				var padData = (PowerPlaneConnectStyleByTypeData)data.Pad;
				padData.Expansion = PcbHelper.CoordToMils(pcbRule.GetState_ReliefExpansionByType(TPlaneConnectPrimitiveType.ePrimitiveTypePad)) * Length.Mil;
				padData.AirGap = PcbHelper.CoordToMils(pcbRule.GetState_ReliefAirGapByType(TPlaneConnectPrimitiveType.ePrimitiveTypePad)) * Length.Mil;
				padData.ConductorWidth = PcbHelper.CoordToMils(pcbRule.GetState_ReliefConductorWidthByType(TPlaneConnectPrimitiveType.ePrimitiveTypePad)) * Length.Mil;
				padData.ConnectStyle = GetConnectStyle(pcbRule.GetState_PlaneConnectStyleByType(TPlaneConnectPrimitiveType.ePrimitiveTypePad));
				padData.ConductorsCount = pcbRule.GetState_ReliefEntriesByType(TPlaneConnectPrimitiveType.ePrimitiveTypePad) < 4 ? ConductorsCountType.Two : ConductorsCountType.Four;
			}
		}

		/// <summary>
		/// Uses the same simple/advanced split as the power-plane setter, with relief angle,
		/// minimum distance and a conductor-by-pad-edge flag added. The advanced loop maps each
		/// entry's type to the via, through-hole pad or SMD pad primitive.
		/// </summary>
		private static void SetPolygonConnectStyleData(PolygonConnectStyleData data, IPCB_Rule constraint, IBoardInformationRepository provider)
		{
			var pcbRule = (IPCB_PolygonConnectStyleRule)constraint;
			if (data.Advanced)
			{
				foreach (var polygonData in data.PolygonConnectStyles)
				{
					var primitiveType = GetConnectType(polygonData);

					pcbRule.SetState_ReliefAirGapByType(primitiveType, PcbHelper.ToPcbCoords(polygonData.AirGap));
					pcbRule.SetState_ReliefConductorWidthByType(primitiveType, PcbHelper.ToPcbCoords(polygonData.ConductorWidth));
					pcbRule.SetState_ConnectStyleByType(primitiveType, GetPlaneConnectStyle(polygonData.ConnectStyle));
					pcbRule.SetState_PolygonReliefAngleByType(primitiveType, GetRotation(polygonData.Rotation));

					// ConductorByPad has no entry count, so the entry count already on the PCB
					// rule is left unchanged and the pad-edge flag written below records the
					// choice.
					if (polygonData.ConductorsCount != ConductorsCountType.ConductorByPad)
					{
						pcbRule.SetState_ReliefEntriesByType(primitiveType, polygonData.ConductorsCount == ConductorsCountType.Two ? 2 : 4);
					}

					pcbRule.SetState_MinDistanceByType(primitiveType, PcbHelper.ToPcbCoords(polygonData.MinDistance));
					// The minimum distance value and its enable flag are stored separately, so the
					// distance is written even when IsMinDistanceDefined is false.
					pcbRule.SetState_EnableMinDistanceByType(primitiveType, polygonData.IsMinDistanceDefined);
					pcbRule.SetState_ConductorByPadEdgeByType(primitiveType, polygonData.ConductorsCount == ConductorsCountType.ConductorByPad);
				}
			}
			else
			{
				pcbRule.SetState_ReliefAirGap(PcbHelper.ToPcbCoords(data.AirGap));
				pcbRule.SetState_ReliefConductorWidth(PcbHelper.ToPcbCoords(data.ConductorWidth));
				pcbRule.SetState_ConnectStyle(GetPlaneConnectStyle(data.ConnectStyle));
				pcbRule.SetState_PolygonReliefAngle(GetRotation(data.Rotation));

				if (data.ConductorsCount != ConductorsCountType.ConductorByPad)
				{
					pcbRule.SetState_ReliefEntries(data.ConductorsCount == ConductorsCountType.Two ? 2 : 4);
				}

				pcbRule.SetState_MinDistance(PcbHelper.ToPcbCoords(data.MinDistance));
				pcbRule.SetState_EnableMinDistance(data.IsMinDistanceDefined);
				pcbRule.SetState_ConductorByPadEdge(data.ConductorsCount == ConductorsCountType.ConductorByPad);
			}

			if (pcbRule is IPCB_Rule1 pcbRule1)
			{
				pcbRule1.SetState_Priority(data.Priority);
			}
		}

		/// <summary>
		/// Reads the priority first, then chooses simple or advanced mode from
		/// GetState_SamePadAndViaParams, as the power-plane getter does.
		/// </summary>
		private static void GetPolygonConnectStyleData(IPCB_Rule constraint, PolygonConnectStyleData data, IBoardInformationRepository provider)
		{
			var pcbRule = (IPCB_PolygonConnectStyleRule)constraint;
			data.Priority = pcbRule.Priority();
			if (pcbRule.GetState_SamePadAndViaParams())
			{
				data.Advanced = false;
				// In simple mode the same shared PCB values are copied into every per-type entry,
				// so all entries read the same. The data's own untyped fields are not assigned
				// here, and each entry must be a PolygonConnectStyleByTypeData for the casts to
				// succeed.
				foreach (var polygonData in data.PolygonConnectStyles)
				{
					((PolygonConnectStyleByTypeData)polygonData).AirGap = PcbHelper.CoordToMils(pcbRule.GetState_ReliefAirGap()) * Length.Mil;
					((PolygonConnectStyleByTypeData)polygonData).ConductorWidth = PcbHelper.CoordToMils(pcbRule.GetState_ReliefConductorWidth()) * Length.Mil;
					((PolygonConnectStyleByTypeData)polygonData).IsMinDistanceDefined = pcbRule.GetState_EnableMinDistance();
					((PolygonConnectStyleByTypeData)polygonData).MinDistance = PcbHelper.CoordToMils(pcbRule.GetState_MinDistance()) * Length.Mil;
					((PolygonConnectStyleByTypeData)polygonData).ConnectStyle = GetConnectStyle(pcbRule.GetState_ConnectStyle());
					((PolygonConnectStyleByTypeData)polygonData).Rotation = GetPlaneRotation(pcbRule.GetState_PolygonReliefAngle());

					// The pad-edge flag wins: when it is set, ConductorsCount becomes
					// ConductorByPad whatever the entry count is. Otherwise a count below 4 gives
					// Two and anything else gives Four.
					if (pcbRule.GetState_ConductorByPadEdge())
					{
						((PolygonConnectStyleByTypeData)polygonData).ConductorsCount = ConductorsCountType.ConductorByPad;
					}
					else
					{
						((PolygonConnectStyleByTypeData)polygonData).ConductorsCount = pcbRule.GetState_ReliefEntries() < 4 ? ConductorsCountType.Two : ConductorsCountType.Four;
					}
				}
			}
			else
			{
				// Advanced mode fills the Via, THPad and SMDPad slots, one for each polygon
				// primitive type. Each slot must be a PolygonConnectStyleByTypeData instance or
				// its cast throws.
				data.Advanced = true;
				FillPolygonConnectStyleByTypeData(TPolygonConnectPrimitiveType.ePrimitiveTypeVia, pcbRule, (PolygonConnectStyleByTypeData)data.Via);
				FillPolygonConnectStyleByTypeData(TPolygonConnectPrimitiveType.ePrimitiveTypePad, pcbRule, (PolygonConnectStyleByTypeData)data.THPad);
				FillPolygonConnectStyleByTypeData(TPolygonConnectPrimitiveType.ePrimitiveTypeSMDPad, pcbRule, (PolygonConnectStyleByTypeData)data.SMDPad);
			}
		}

		/// <summary>
		/// Copies one primitive type's polygon settings from the PCB rule into an existing data
		/// object, converting lengths through mils and enums through the switch helpers.
		/// </summary>
		private static void FillPolygonConnectStyleByTypeData(TPolygonConnectPrimitiveType primitiveType, IPCB_PolygonConnectStyleRule plane, PolygonConnectStyleByTypeData destination)
		{
			destination.AirGap = PcbHelper.CoordToMils(plane.GetState_ReliefAirGapByType(primitiveType)) * Length.Mil;
			destination.ConductorWidth = PcbHelper.CoordToMils(plane.GetState_ReliefConductorWidthByType(primitiveType)) * Length.Mil;
			destination.IsMinDistanceDefined = plane.GetState_EnableMinDistanceByType(primitiveType);
			destination.MinDistance = PcbHelper.CoordToMils(plane.GetState_MinDistanceByType(primitiveType)) * Length.Mil;
			destination.ConnectStyle = GetConnectStyle(plane.GetState_ConnectStyleByType(primitiveType));
			destination.Rotation = GetPlaneRotation(plane.GetState_PolygonReliefAngleByType(primitiveType));
			destination.ConductorsCount = plane.GetState_ReliefEntriesByType(primitiveType) < 4 ? ConductorsCountType.Two : ConductorsCountType.Four;

			// This branch sets the final ConductorsCount: the pad-edge flag gives ConductorByPad,
			// otherwise a count below 4 gives Two and any other count gives Four.
			if (plane.GetState_ConductorByPadEdgeByType(primitiveType))
			{
				destination.ConductorsCount = ConductorsCountType.ConductorByPad;
			}
			else
			{
				destination.ConductorsCount = plane.GetState_ReliefEntriesByType(primitiveType) < 4 ? ConductorsCountType.Two : ConductorsCountType.Four;
			}
		}

		/// <summary>
		/// Angles 45, 22 and 67 map to Rotate45, Rotate22_5 and Rotate67_5. Every other angle,
		/// including ePolygonReliefAngle90, becomes Rotate90.
		/// </summary>
		private static PlaneRotation GetPlaneRotation(TPolygonReliefAngle angle)
		{
			return angle switch
			{
				TPolygonReliefAngle.ePolygonReliefAngle45 => PlaneRotation.Rotate45,
				TPolygonReliefAngle.ePolygonReliefAngle22 => PlaneRotation.Rotate22_5,
				TPolygonReliefAngle.ePolygonReliefAngle67 => PlaneRotation.Rotate67_5,
				_ => PlaneRotation.Rotate90
			};
		}

		/// <summary>
		/// Inverse of GetPlaneRotation: any rotation outside the three named cases, such as
		/// Rotate90, is written as ePolygonReliefAngle90, so all four named rotations round-trip.
		/// </summary>
		private static TPolygonReliefAngle GetRotation(PlaneRotation rotation)
		{
			return rotation switch
			{
				PlaneRotation.Rotate45 => TPolygonReliefAngle.ePolygonReliefAngle45,
				PlaneRotation.Rotate22_5 => TPolygonReliefAngle.ePolygonReliefAngle22,
				PlaneRotation.Rotate67_5 => TPolygonReliefAngle.ePolygonReliefAngle67,
				_ => TPolygonReliefAngle.ePolygonReliefAngle90
			};
		}

		/// <summary>
		/// SmdPad and Pad are checked explicitly, and every other type, including Via, falls
		/// through to the via primitive.
		/// </summary>
		private static TPolygonConnectPrimitiveType GetConnectType(IPolygonConnectStyleByTypeData connectStyle)
		{
			if (connectStyle.Type == PolygonConnectPrimitiveType.SmdPad)
				return TPolygonConnectPrimitiveType.ePrimitiveTypeSMDPad;
			if (connectStyle.Type == PolygonConnectPrimitiveType.Pad)
				return TPolygonConnectPrimitiveType.ePrimitiveTypePad;

			return TPolygonConnectPrimitiveType.ePrimitiveTypeVia;
		}

		/// <summary>
		/// Direct maps to ePlaneNoRelief, Relief maps to ePlaneReliefConnect, and any other style
		/// maps to ePlaneDirectConnect. Combined with GetConnectStyle, RiserPouraround is written
		/// as ePlaneDirectConnect and is read back as RiserPouraround.
		/// </summary>
		private static TPlaneConnectStyle GetPlaneConnectStyle(PlaneConnectStyle style)
		{
			return style switch
			{
				PlaneConnectStyle.Direct => TPlaneConnectStyle.ePlaneNoRelief,
				PlaneConnectStyle.Relief => TPlaneConnectStyle.ePlaneReliefConnect,
				_ => TPlaneConnectStyle.ePlaneDirectConnect
			};
		}

		/// <summary>
		/// Any PCB style other than the two named ones reads back as RiserPouraround.
		/// </summary>
		private static PlaneConnectStyle GetConnectStyle(TPlaneConnectStyle style)
		{
			return style switch
			{
				TPlaneConnectStyle.ePlaneNoRelief => PlaneConnectStyle.Direct,
				TPlaneConnectStyle.ePlaneReliefConnect => PlaneConnectStyle.Relief,
				_ => PlaneConnectStyle.RiserPouraround
			};
		}

		#endregion

		#region Routing Via Style

		/// <summary>
		/// The minimum, preferred and maximum values of via diameter all start at one default, and
		/// the same is done for hole size, so each range begins collapsed to a single value.
		/// </summary>
		private static void SetRoutingViaStyleDefaultValues(IRuleData ruleData, IBoardInformationRepository boardInformationRepository)
		{
			var data = (RoutingViasData)ruleData;

			data.ViaDiameterMin = DefaultRuleConstants.DefaultRoutingViaDiameter;
			data.ViaDiameterPreferred = DefaultRuleConstants.DefaultRoutingViaDiameter;
			data.ViaDiameterMax = DefaultRuleConstants.DefaultRoutingViaDiameter;

			data.ViaHoleSizeMin = DefaultRuleConstants.DefaultRoutingViaHole;
			data.ViaHoleSizePreferred = DefaultRuleConstants.DefaultRoutingViaHole;
			data.ViaHoleSizeMax = DefaultRuleConstants.DefaultRoutingViaHole;

			data.ViaType = RoutingViaType.ThroughHole;

			// Each pad-via template on the board becomes a template entry owned by this data and
			// is added disabled, so none is selected by default. With no templates, nothing is
			// added.
			var viaTemplates = boardInformationRepository.GetPadViaTemplates();
			foreach (var template in viaTemplates)
			{
				var templateData = new RoutingViasTemplateData(data)
				{
					TemplateId = template.Id,
					Name = template.Name,
					Description = template.Description,
					IsEnabled = false,
					Library = template.Source,
					HoleSize = template.HoleSize,
					MinDiameter = template.MinDiameter,
					MaxDiameter = template.MaxDiameter
				};

				data.Templates.Add(templateData);
			}
		}

		#endregion

		#region Routing Layers

		/// <summary>
		/// Adds one enabled routing-layer entry for each signal layer, in the order the repository
		/// returns them. Existing entries in RoutingLayers are not cleared first.
		/// </summary>
		private static void SetRoutingLayersDefaultValues(IRuleData ruleData, IBoardInformationRepository boardInformationRepository)
		{
			var data = (RoutingLayersData)ruleData;

			var signalLayers = boardInformationRepository.GetSignalLayers();
			foreach (var signalLayer in signalLayers)
			{
				var layerData = new RoutingByLayerData(ruleData)
				{
					Order = signalLayer.Order,
					Identity = signalLayer.LayerId,
					IsEnabled = true,
					Name = signalLayer.LayerName
				};

				data.RoutingLayers.Add(layerData);
			}
		}

		#endregion Routing Layers

		#region Width

		/// <summary>
		/// For each layer stack, every signal layer listed in that stack's AvailableLayers gets a
		/// WidthByLayerData, keyed by layer id in that stack's own dictionary, and then receives
		/// its default values.
		/// </summary>
		private static void SetMinMaxWidthDefaultValues(IRuleData ruleData, IBoardInformationRepository boardInformationRepository)
		{
			var data = (WidthData)ruleData;

			// ToList lets the stackups be read twice, by FirstOrDefault and by the loop, without
			// querying the repository again. With no stackups, LayerStack stays null and no layer
			// data is built.
			var layerStacks = boardInformationRepository.GetLayerStakups().ToList();

			// Updates the Data Layers based on the Layer Stacks
			data.LayerStack = layerStacks.FirstOrDefault();
			foreach (var layerStackData in layerStacks)
			{
				// A new dictionary is created for each stack and placed in the map before it is
				// filled, so the entries added below are visible through LayerStackToLayerDataMap.
				var layersById = new Dictionary<uint, IWidthByLayerData>();
				data.LayerStacks.Add(layerStackData);
				data.LayerStackToLayerDataMap.Add(layerStackData, layersById);

				// Signal layers are queried once per stack, so the same layer id can appear under
				// several stacks, each with its own entry.
				var signalLayers = boardInformationRepository.GetSignalLayers();
				foreach (var signalLayer in signalLayers)
				{
					// Validates if the signal layer is presented at the Layer Stack
					if (!layerStackData.AvailableLayers.ContainsKey(signalLayer.LayerId))
						continue;

					// Because the dictionary is new for this stack, an entry is found only if the
					// signal-layer list repeats a layer id. In that case the first entry is kept
					// and its defaults are applied again.
					if (!layersById.TryGetValueOfType(signalLayer.LayerId, out WidthByLayerData layerData))
					{
						layerData = new WidthByLayerData(data)
						{
							Order = signalLayer.Order,
							LayerId = signalLayer.LayerId,
							LayerName = signalLayer.LayerName,
							LayerColor = signalLayer.LayerColor,
							LayerType = signalLayer.LayerType,
							LayerStackData = layerStackData
						};
						layersById[signalLayer.LayerId] = layerData;
					}

					// Defaults are applied to every matched layer, whether its entry is new or
					// reused.
					layerData.SetDefaultValues();
				}
			}

			// Get Impedance from Board Data
			var impedanceData = boardInformationRepository.GetImpedances(ImpedanceProfileType.SingleEnded);
			// Single-ended impedance profiles are appended after all layer entries are built.
			data.Impedances.AddRange(impedanceData);
		}

		#endregion Width

		#region DiffPairsRouting

		/// <summary>
		/// Builds per-stack, per-signal-layer entries the same way as the width defaults, but with
		/// DiffPairsRoutingByLayerData. Unlike the width defaults, it does not assign LayerStack,
		/// it loads differential impedance profiles, and it sets a default MaximumUncoupledLength.
		/// </summary>
		private static void SetDiffPairRoutingDefaultValues(IRuleData ruleData, IBoardInformationRepository boardInformationRepository)
		{
			var data = (DiffPairsRoutingData)ruleData;

			// This sequence is enumerated only once here, so it is not copied into a list.
			var layerStacks = boardInformationRepository.GetLayerStakups();
			foreach (var layerStackData in layerStacks)
			{
				var layersById = new Dictionary<uint, IDiffPairsRoutingByLayerData>();
				data.LayerStacks.Add(layerStackData);
				data.LayerStackToLayerDataMap.Add(layerStackData, layersById);

				var signalLayers = boardInformationRepository.GetSignalLayers();
				foreach (var signalLayer in signalLayers)
				{
					// Validates if the signal layer is presented at the Layer Stack
					if (!layerStackData.AvailableLayers.ContainsKey(signalLayer.LayerId))
						continue;

					if (!layersById.TryGetValueOfType(signalLayer.LayerId, out DiffPairsRoutingByLayerData layerData))
					{
						layerData = new DiffPairsRoutingByLayerData(data)
						{
							Order = signalLayer.Order,
							LayerId = signalLayer.LayerId,
							LayerName = signalLayer.LayerName,
							LayerColor = signalLayer.LayerColor,
							LayerType = signalLayer.LayerType,
							LayerStackData = layerStackData
						};
						layersById[signalLayer.LayerId] = layerData;
					}

					layerData.SetDefaultValues();
				}
			}

			// Get Impedance from Board Data
			var impedanceData = boardInformationRepository.GetImpedances(ImpedanceProfileType.Differential);
			data.Impedances.AddRange(impedanceData);

			data.MaximumUncoupledLength = DefaultRuleConstants.DefaultMaximumUncoupledLength;
		}
		#endregion Diff Pair Routing

		/// <summary>
		/// Returns true only for a layer that implements IPCB_PhysicalLayer2, is marked additive
		/// and has a positive electrical resistivity. Any other layer object, or a resistivity of
		/// zero or less, gives false.
		/// </summary>
		private static bool IsDielectricForPrintedElectronics(IPCB_LayerObject layer)
		{
			return layer is IPCB_PhysicalLayer2 layer2 && layer2.GetIsAdditiveLayer() && layer2.GetElectricalResistivity() > 0;
		}
	}
}
