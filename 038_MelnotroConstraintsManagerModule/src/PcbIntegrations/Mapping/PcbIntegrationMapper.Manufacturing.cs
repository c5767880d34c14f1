/*
 * Registers two-way converters between the module's rule data objects and PCB rule constraints for
 * manufacturing, mask and placement rules. Each data-to-PCB lambda casts the incoming constraint
 * to the matching PCB rule interface and pushes the data fields through its SetState_ calls. Each
 * PCB-to-data lambda does the reverse through GetState_ calls and also copies the rule's
 * Priority() into InternalPriority. Lengths leave through PcbHelper.ToPCBCoords and return as
 * CoordToMils(...) * Length.Mil, so the data side holds Length values. The lambdas are only handed
 * to the Register methods here, not run.
 */
using Melnotro.ConstraintsManager.Abstractions.Rules;
using Melnotro.ConstraintsManager.Abstractions.Rules.Placement;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using Melnotro.ConstraintsManager.Implementation.Rules.Mask;
using Melnotro.ConstraintsManager.Implementation.Rules.Placement;
using Melnotro.ConstraintsManager.Implementation.Rules.Power;
using Melnotro.ConstraintsManager.Implementation.Rules.Signal;
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Interfaces;
using Melnotro.Internal;

using PCBInterfaces;

using RT_PCB;


namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Mapping
{
	public partial class PcbIntegrationMapper
	{
		#region Rule types mapping

		/// <summary>
		/// Records the converters for manufacturing rules, one writer and one reader per data type;
		/// every lambda ignores its provider argument and works only from the data object and the
		/// constraint.
		/// </summary>
		private static void CreateManufacturingRuleTypeMapping()
		{
			RegisterDataToPcbMapping<AcuteAngleData>((data, constraint, provider) =>
			                                         {
				                                         // The direct cast throws InvalidCastException if the
				                                         // constraint passed in is not an acute angle rule,
				                                         // so the registry must pair this data type only with
				                                         // that PCB rule kind.
				                                         IPCB_AcuteAngle itera = (IPCB_AcuteAngle)constraint;

				                                         // The angle is written as the bare number inside
				                                         // MinimumAngle; the reader wraps GetState_Minimum
				                                         // back into an AngleDegreeValue, so both directions
				                                         // use the wrapper's unit unchanged.
				                                         itera.SetState_Minimum(data.MinimumAngle.Value);
				                                         itera.SetState_CheckTracksOnly(data.CheckTracksOnly);
			                                         });

			RegisterPcbToDataMapping<AcuteAngleData>((constraint, data, provider) =>
			                                         {
				                                         IPCB_AcuteAngle itera = (IPCB_AcuteAngle)constraint;

				                                         // Priority is converted to uint for
				                                         // InternalPriority; the writer above does not send
				                                         // InternalPriority back to the rule.
				                                         data.InternalPriority = (uint)itera.Priority();
				                                         data.MinimumAngle = new AngleDegreeValue(itera.GetState_Minimum());
				                                         data.CheckTracksOnly = itera.GetState_CheckTracksOnly();
			                                         });

			RegisterDataToPcbMapping<MinimumAnnularRingData>((data, constraint, provider) =>
			                                                 {
				                                                 IPCB_MinimumAnnularRing itera = (IPCB_MinimumAnnularRing)constraint;

				                                                 // The ring thickness is a Length on the data side
				                                                 // and is converted to PCB coordinates before it is
				                                                 // stored as the rule's minimum.
				                                                 itera.SetState_Minimum(PcbHelper.ToPCBCoords(data.Thickness));
			                                                 });

			RegisterPcbToDataMapping<MinimumAnnularRingData>((constraint, data, provider) =>
			                                                 {
				                                                 IPCB_MinimumAnnularRing itera = (IPCB_MinimumAnnularRing)constraint;

				                                                 data.InternalPriority = (uint)itera.Priority();
				                                                 // CoordToMils gives a plain mil count that
				                                                 // Length.Mil turns back into a Length; for example a
				                                                 // minimum that converts to 8 yields a Thickness of 8
				                                                 // mil.
				                                                 data.Thickness = CoordToMils(itera.GetState_Minimum()) * Length.Mil;
			                                                 });

			RegisterDataToPcbMapping<HoleSizeData>((data, constraint, provider) =>
			                                       {
				                                       IPCB_MaxMinHoleSizeConstraintEx itera = (IPCB_MaxMinHoleSizeConstraintEx)constraint;

				                                       // Only one pair of limits is written: Absolute sends
				                                       // MinLimit/MaxLimit, and any other measurement
				                                       // method sends the percent pair, leaving the other
				                                       // pair on the rule as it was.
				                                       if (data.MeasurementMethod == HoleSizeMeasurementMethod.Absolute)
				                                       {
					                                       itera.SetState_MinLimit(PcbHelper.ToPCBCoords(data.Minimum));
					                                       itera.SetState_MaxLimit(PcbHelper.ToPCBCoords(data.Maximum));
					                                       itera.SetState_AbsoluteValues(true);
				                                       }
				                                       else
				                                       {
					                                       // The percent values are converted to float before
					                                       // being set, so digits beyond float precision are
					                                       // lost.
					                                       itera.SetState_MinPercent((float)data.MinimumPercents.Value);
					                                       itera.SetState_MaxPercent((float)data.MaximumPercents.Value);
					                                       itera.SetState_AbsoluteValues(false);
				                                       }
			                                       });

			RegisterPcbToDataMapping<HoleSizeData>((constraint, data, provider) =>
			                                       {
				                                       IPCB_MaxMinHoleSizeConstraintEx itera = (IPCB_MaxMinHoleSizeConstraintEx)constraint;

				                                       // The rule's AbsoluteValues flag picks which pair is
				                                       // read back; the pair not read keeps whatever the
				                                       // data object already held.
				                                       if (itera.GetState_AbsoluteValues())
				                                       {
					                                       data.Minimum = CoordToMils(itera.GetState_MinLimit()) * Length.Mil;
					                                       data.Maximum = CoordToMils(itera.GetState_MaxLimit()) * Length.Mil;
					                                       data.MeasurementMethod = HoleSizeMeasurementMethod.Absolute;
				                                       }
				                                       else
				                                       {
					                                       // A relative hole rule comes back with
					                                       // MeasurementMethod set to Percents, so a data
					                                       // object written with any non-Absolute method
					                                       // returns as Percents.
					                                       data.MinimumPercents = new RelativePercentValue(itera.GetState_MinPercent());
					                                       data.MaximumPercents = new RelativePercentValue(itera.GetState_MaxPercent());
					                                       data.MeasurementMethod = HoleSizeMeasurementMethod.Percents;
				                                       }

				                                       // Priority is copied after the branch, so it is set
				                                       // in both the absolute and the percent case.
				                                       data.InternalPriority = (uint)itera.Priority();
			                                       });

			RegisterDataToPcbMapping<HoleToHoleClearanceData>((data, constraint, provider) =>
			                                                  {
				                                                  var itera = (IPCB_HoleToHoleClearanceRule)constraint;

				                                                  // Clearance is converted from Length to PCB
				                                                  // coordinates; the stacked micro-via flag is copied
				                                                  // as is.
				                                                  itera.SetState_Gap(PcbHelper.ToPCBCoords(data.Clearance));
				                                                  itera.SetState_AllowStackedMicroVias(data.AllowStackedMicroVia);
			                                                  });

			RegisterPcbToDataMapping<HoleToHoleClearanceData>((constraint, data, provider) =>
			                                                  {
				                                                  var itera = (IPCB_HoleToHoleClearanceRule)constraint;

				                                                  data.InternalPriority = (uint)itera.Priority();
				                                                  // The gap is read in PCB coordinates and rebuilt as
				                                                  // a Length in mils, mirroring the writer's
				                                                  // conversion.
				                                                  data.Clearance = CoordToMils(itera.GetState_Gap()) * Length.Mil;
				                                                  data.AllowStackedMicroVia = itera.GetState_AllowStackedMicroVias();
			                                                  });

			RegisterDataToPcbMapping<MinimumSolderMaskSliverData>((data, constraint, provider) =>
			                                                      {
				                                                      var itera = (IPCB_MinimumSolderMaskSliverRule)constraint;

				                                                      // The sliver width goes out as PCB coordinates; the
				                                                      // reader below converts it back through mils.
				                                                      itera.SetState_MinSolderMaskSliver(PcbHelper.ToPCBCoords(data.Sliver));
			                                                      });

			RegisterPcbToDataMapping<MinimumSolderMaskSliverData>((constraint, data, provider) =>
			                                                      {
				                                                      var itera = (IPCB_MinimumSolderMaskSliverRule)constraint;

				                                                      data.InternalPriority = (uint)itera.Priority();
				                                                      data.Sliver = CoordToMils(itera.GetState_MinSolderMaskSliver()) * Length.Mil;
			                                                      });

			RegisterDataToPcbMapping<SilkToSolderMaskClearanceData>((data, constraint, provider) =>
			                                                        {
				                                                        var itera = (IPCB_SilkToSolderMaskClearanceRule)constraint;

				                                                        itera.SetState_SilkToMaskGap(PcbHelper.ToPCBCoords(data.Clearance));
				                                                        // Only ClearanceCheckingMode.Connected turns on
				                                                        // clearance to exposed copper; every other mode
				                                                        // writes false.
				                                                        itera.SetState_IsClearanceToExposedCopper(data.Mode == ClearanceCheckingMode.Connected);
			                                                        });

			RegisterPcbToDataMapping<SilkToSolderMaskClearanceData>((constraint, data, provider) =>
			                                                        {
				                                                        var itera = (IPCB_SilkToSolderMaskClearanceRule)constraint;

				                                                        data.InternalPriority = (uint)itera.Priority();
				                                                        data.Clearance = CoordToMils(itera.GetState_SilkToMaskGap()) * Length.Mil;
				                                                        // The reverse maps false to Disconnected, so a mode
				                                                        // other than Connected or Disconnected would come
				                                                        // back as Disconnected.
				                                                        data.Mode = itera.GetState_IsClearanceToExposedCopper() ? ClearanceCheckingMode.Connected : ClearanceCheckingMode.Disconnected;
			                                                        });

			RegisterDataToPcbMapping<SilkToSilkClearanceData>((data, constraint, provider) =>
			                                                  {
				                                                  var itera = (IPCB_SilkToSilkClearanceRule)constraint;

				                                                  // Silk-to-silk clearance is a single length,
				                                                  // converted the same way as the other clearance
				                                                  // rules.
				                                                  itera.SetState_SilkToSilkClearance(PcbHelper.ToPCBCoords(data.Clearance));
			                                                  });

			RegisterPcbToDataMapping<SilkToSilkClearanceData>((constraint, data, provider) =>
			                                                  {
				                                                  var itera = (IPCB_SilkToSilkClearanceRule)constraint;
				                                                  data.InternalPriority = (uint)itera.Priority();
				                                                  // Priority and clearance are the only fields read
				                                                  // back for this rule.
				                                                  data.Clearance = CoordToMils(itera.GetState_SilkToSilkClearance()) * Length.Mil;
			                                                  });
			
			RegisterDataToPcbMapping<NetAntennaeData>((data, constraint, provider) =>
			                                          {
				                                          IPCB_CheckNetAntennaeRule itera = (IPCB_CheckNetAntennaeRule)constraint;

				                                          // The antenna tolerance is stored on the rule in PCB
				                                          // coordinates.
				                                          itera.SetState_NetAntennaeTolerance(PcbHelper.ToPCBCoords(data.Tolerance));
			                                          });

			RegisterPcbToDataMapping<NetAntennaeData>((constraint, data, provider) =>
			                                          {
				                                          IPCB_CheckNetAntennaeRule itera = (IPCB_CheckNetAntennaeRule)constraint;

				                                          data.InternalPriority = (uint)itera.Priority();
				                                          // The tolerance returns as a Length through the mil
				                                          // conversion used across this file.
				                                          data.Tolerance = CoordToMils(itera.GetState_NetAntennaeTolerance()) * Length.Mil;
			                                          });

			// Board outline clearance maps its clearance matrix in both directions (its handlers
			// stand in PcbIntegrationMapper.Handlers).
			RegisterDataToPcbMapping<BoardOutlineClearanceData>(BoardOutlineClearanceToPcb);
			RegisterPcbToDataMapping<BoardOutlineClearanceData>(BoardOutlineClearanceFromPcb);

			RegisterDataToPcbMapping<LayerPairsData>((data, constraint, provider) =>
			                                         {
				                                         var itera = (IPCB_LayerPairsRule)constraint;

				                                         // Only the enforce flag is mapped for layer pairs;
				                                         // the pairs themselves are not part of this data.
				                                         itera.SetState_EnforceLayerPairs(data.EnforceLayerPairSettings);
			                                         });

			RegisterPcbToDataMapping<LayerPairsData>((constraint, data, provider) =>
			                                         {
				                                         var itera = (IPCB_LayerPairsRule)constraint;

				                                         data.InternalPriority = (uint)itera.Priority();
				                                         // Reading back sets InternalPriority and the same
				                                         // single flag.
				                                         data.EnforceLayerPairSettings = itera.GetState_EnforceLayerPairs();
			                                         });
		}

		/// <summary>
		/// Records the converters for paste mask and solder mask expansion, following the same
		/// cast-then-copy pattern as the manufacturing rules.
		/// </summary>
		private static void CreateMaskRuleTypeMapping()
		{
			RegisterDataToPcbMapping<PasteMaskExpansionData>((data, constraint, provider) =>
			                                                 {
				                                                 var itera = (IPCB_PasteMaskExpansionRule)constraint;

				                                                 itera.SetState_UsePaste(data.UsePaste);
				                                                 // UsePercents is stored on the rule first and then
				                                                 // decides whether the percent or the absolute
				                                                 // expansion is written; the other value on the rule
				                                                 // is left untouched.
				                                                 itera.SetState_UsePercent(data.UsePercents);

				                                                 if (data.UsePercents)
				                                                 {
					                                                 // The percent is passed as the bare value, without
					                                                 // the float conversion used for hole sizes.
					                                                 itera.SetState_Percent(data.Percents.Value);
				                                                 }
				                                                 else
				                                                 {
					                                                 itera.SetState_Expansion(PcbHelper.ToPCBCoords(data.Expansion));
				                                                 }
			                                                 });

			RegisterPcbToDataMapping<PasteMaskExpansionData>((constraint, data, provider) =>
			                                                 {
				                                                 var itera = (IPCB_PasteMaskExpansionRule)constraint;

				                                                 data.InternalPriority = (uint)itera.Priority();
				                                                 // Unlike the writer, the reader always fills both
				                                                 // Expansion and Percents, whichever mode is active,
				                                                 // so data gets the rule's stored value for the
				                                                 // inactive one too.
				                                                 data.Expansion = CoordToMils(itera.GetState_Expansion()) * Length.Mil;
				                                                 data.UsePaste = itera.GetState_UsePaste();
				                                                 data.UsePercents = itera.GetState_UsePercent();
				                                                 data.Percents = new RelativePercentValue(itera.GetState_Percent());
			                                                 });

			RegisterDataToPcbMapping<SolderMaskExpansionData>((data, constraint, provider) =>
			                                                  {
				                                                  var itera = (IPCB_SolderMaskExpansionRule)constraint;

				                                                  // Top and bottom expansions are both written even
				                                                  // when linked; linking only drives the
				                                                  // separate-expansions flag below.
				                                                  itera.SetState_Expansion(PcbHelper.ToPCBCoords(data.Top));
				                                                  itera.SetState_ExpansionBottom(PcbHelper.ToPCBCoords(data.Bottom));
				                                                  itera.SetState_FromHoleEdge(data.FromHoleEdge);
				                                                  itera.SetState_IsTenting_Top(data.TentingTop);
				                                                  itera.SetState_IsTenting_Bottom(data.TentingBottom);
				                                                  // The flags are inverted between the two sides:
				                                                  // TopAndBottomLinked true writes
				                                                  // UseSeparateExpansions false, and the reader flips
				                                                  // it back.
				                                                  itera.SetState_UseSeparateExpansions(!data.TopAndBottomLinked);
			                                                  });

			RegisterPcbToDataMapping<SolderMaskExpansionData>((constraint, data, provider) =>
			                                                  {
				                                                  var itera = (IPCB_SolderMaskExpansionRule)constraint;

				                                                  data.InternalPriority = (uint)itera.Priority();
				                                                  data.Top = CoordToMils(itera.GetState_Expansion()) * Length.Mil;
				                                                  // Bottom is read even when the rule does not use
				                                                  // separate expansions, so it holds the rule's stored
				                                                  // bottom value in that case.
				                                                  data.Bottom = CoordToMils(itera.GetState_ExpansionBottom()) * Length.Mil;
				                                                  data.FromHoleEdge = itera.GetState_FromHoleEdge();
				                                                  data.TentingTop = itera.GetState_IsTenting_Top();
				                                                  data.TentingBottom = itera.GetState_IsTenting_Bottom();
				                                                  // Negating here keeps the round trip consistent with
				                                                  // the negation in the writer.
				                                                  data.TopAndBottomLinked = !itera.GetState_UseSeparateExpansions();
			                                                  });
		}

		/// <summary>
		/// Each placement rule type is mapped by its own handlers in both directions (they stand in
		/// PcbIntegrationMapper.Handlers and PcbIntegrationMapper.PermittedLayers).
		/// </summary>
		private static void CreatePlacementRuleTypeMapping()
		{
			// Method groups take the place of lambdas here; each writer must take (data,
			// constraint, provider) and each reader (constraint, data, provider), the same shapes
			// as the lambdas above.
			RegisterDataToPcbMapping<ComponentClearanceData>(ComponentClearanceToPcb);
			RegisterPcbToDataMapping<ComponentClearanceData>(ComponentClearanceFromPcb);

			RegisterDataToPcbMapping<PermittedLayersData>(PermittedLayersToPcb);
			RegisterPcbToDataMapping<PermittedLayersData>(PermittedLayersFromPcb);

			RegisterDataToPcbMapping<HeightData>(HeightToPcb);
			RegisterPcbToDataMapping<HeightData>(HeightFromPcb);

			RegisterDataToPcbMapping<RoomDefinitionData>(RoomDefinitionToPcb);
			RegisterPcbToDataMapping<RoomDefinitionData>(RoomDefinitionFromPcb);

			RegisterDataToPcbMapping<NetsToIgnoreData>(NetsToIgnoreToPcb);
			RegisterPcbToDataMapping<NetsToIgnoreData>(NetsToIgnoreFromPcb);
			
			// Component orientations follow the same pairing, one writer and one reader for the
			// data type.
			RegisterDataToPcbMapping<ComponentOrientationsData>(ComponentOrientationsToPcb);
			RegisterPcbToDataMapping<ComponentOrientationsData>(ComponentOrientationsFromPcb);
		}

		#endregion
	}
}
