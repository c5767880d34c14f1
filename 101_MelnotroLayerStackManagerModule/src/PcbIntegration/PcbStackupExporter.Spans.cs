using System;
using System.Linq;
using Melnotro.LayerStackManager.Services;
using PCB;
using RT_PCB;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    /// <summary>
    /// The exporter's via spans, the split planes it clears and the width rules that follow the
    /// impedance profiles.
    /// </summary>
    internal partial class PcbStackupExporter
    {
        /// <summary>
        /// Writes each valid via span of the stacks the board owns as a drill pair of its kind,
        /// ordered from the upper to the lower layer; a symmetric span is written mirrored too, as
        /// ExportDrillSpans does.
        /// </summary>
        private void ExportViaSpans()
        {
            foreach (var stack in Stackup.Stacks.Where(x => !x.IsManaged))
            {
                var pcbSubStack = GetPCBSubstackById(stack.Id.ToPCBString());

                foreach (var viaSpan in stack.ViaSpans.Where(x => x.StartLayerId.HasValue && x.StopLayerId.HasValue))
                {
                    if (!IsObjectValid(viaSpan))
                        continue;

                    var startLayerId = viaSpan.StartLayerId.Value;
                    var stopLayerId = viaSpan.StopLayerId.Value;
                    if (!LayersInStackOrder(startLayerId, stopLayerId))
                        (startLayerId, stopLayerId) = (stopLayerId, startLayerId);

                    ExportViaSpan(pcbSubStack, startLayerId, stopLayerId, viaSpan.Type, GenerateViaSpanName(viaSpan.Type, startLayerId, stopLayerId));

                    if (viaSpan.IsSymmetric && ElectricLayers.Count > 3)
                    {
                        var startSymmLayer = Stackup.DefaultStack.Layers.GetByKey(startLayerId);
                        var stopSymmLayer = Stackup.DefaultStack.Layers.GetByKey(stopLayerId);
                        Helper.MirrorLayers(ElectricLayers, ref startSymmLayer, ref stopSymmLayer);
                        if (!LayersInStackOrder(startSymmLayer.Id, stopSymmLayer.Id))
                            (startSymmLayer, stopSymmLayer) = (stopSymmLayer, startSymmLayer);
                        ExportViaSpan(pcbSubStack, startSymmLayer.Id, stopSymmLayer.Id, viaSpan.Type, GenerateViaSpanName(viaSpan.Type, startSymmLayer.Id, stopSymmLayer.Id));
                    }
                }
            }
        }

        private void ClearSplitPlanesOnLayers(IPCB_LayerSet layerSet)
        {
            var splitPlanes = PcbBoard.GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eSplitPlaneObject), layerSet).ToArray();

            foreach (var splitPlane in splitPlanes)
            {
                PcbBoard.RemovePCBObject(splitPlane);
            }
        }

        /// <summary>
        /// Width rules driven by a profile the board no longer has stop being impedance driven.
        /// </summary>
        private void UnlinkRemovedProfilesFromDRCRules()
        {
            if (PcbBoard.GetState_MasterStack() is not IPCB_MasterLayerStack2 pcbStack)
                return;

            foreach (var rule in GetImpedanceDrivenWidthRules())
            {
                if (pcbStack.GetImpedanceProfileById(rule.GetState_ImpedanceProfileId()) is null)
                {
                    rule.SetState_ImpedanceDriven(false);
                    rule.SetState_ImpedanceProfileId(string.Empty);
                }
            }
        }

        /// <summary>
        /// Width rules driven by a profile take its impedance and tolerance: the profile's impedance
        /// is favoured, and the tolerance (in percent) bounds it on both sides.
        /// </summary>
        private void UpdateDRCRules()
        {
            foreach (var rule in GetImpedanceDrivenWidthRules())
            {
                var profile = Stackup.ImpedanceProfiles.FirstOrDefault(p =>
                    string.Equals(p.Id.ToPCBString(), rule.GetState_ImpedanceProfileId(), StringComparison.OrdinalIgnoreCase));
                if (profile is null)
                    continue;

                var impedance = profile.Impedance.ConvertTo(Melnotro.Data.Dimensional.ElectricResistanceUnit.Ohms).Value;
                var tolerance = profile.Tolerance.ConvertTo(Melnotro.Data.Dimensional.RelativeUnit.Percent).Value;
                rule.SetState_FavoredImpedance(impedance);
                rule.SetState_MinImpedance(impedance * (1 - tolerance / 100));
                rule.SetState_MaxImpedance(impedance * (1 + tolerance / 100));
            }
        }

        private IPCB_MaxMinWidthConstraint[] GetImpedanceDrivenWidthRules() =>
            PcbBoard.GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eRuleObject))
                .OfType<IPCB_MaxMinWidthConstraint>()
                .Where(rule => rule.GetState_ImpedanceDriven() && !string.IsNullOrEmpty(rule.GetState_ImpedanceProfileId()))
                .ToArray();
    }
}
