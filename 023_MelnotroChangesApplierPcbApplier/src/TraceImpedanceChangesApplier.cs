/*
 * Applies add, remove and update differences for objects of kind "TraceImpedance" to the impedance
 * profiles of the destination board. A trace impedance is found by scanning the trace impedances
 * of every impedance profile for a matching handle. That scan also returns the owning profile,
 * which removal needs. Additions first resolve the parent profile, substack and layer from
 * property metadata and create the entry through the profile, then copy the other properties.
 * Updates convert property differences to values and pass them through the same property setter.
 * Each outcome is reported through LogWithCallback, and HasModifications is set only on the
 * success paths.
 */
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Handles one object kind, matched by the exact, case-sensitive string compare in
    /// IsSupportedObjectKind.
    /// </summary>
    [ComVisible(false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Reliability", "CA2012:Use ValueTasks correctly", Justification = "<Pending>")]
    internal class TraceImpedanceChangesApplier : BaseChangesApplier
    {
        public TraceImpedanceChangesApplier(IClient client, ILogger logger = null) : base(client, logger)
        {
        }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "TraceImpedance";
        }

        /// <summary>
        /// A null or empty handle returns null without enumerating the profiles. Otherwise the
        /// profiles are searched linearly and the first one whose PcbHandles handle matches is
        /// returned.
        /// </summary>
        IPCB_ImpedanceProfile FindImpedaceProfileByHandle(string handle)
        {
            if (string.IsNullOrEmpty(handle))
            {
                return null;
            }

            return EdpHelper.GetImpedanceProfiles(DestinationBoard)
                .Where(i => PcbHandles.GetHandle(i) == handle)
                .FirstOrDefault();
        }

        /// <summary>
        /// A nested linear scan over every profile and each of its trace impedances that stops at
        /// the first handle match. parentProfile is reset to null first, so callers get a null
        /// owner whenever nothing is found, and a non-null owner whenever a trace impedance is
        /// returned.
        /// </summary>
        IPCB_TraceImpedance FindTraceImpedanceByHandle(string handle, out IPCB_ImpedanceProfile parentProfile)
        {
            parentProfile = null;

            if (string.IsNullOrEmpty(handle))
            {
                return null;
            }

            foreach (var impedanceProfile in EdpHelper.GetImpedanceProfiles(DestinationBoard))
            {
                foreach (var traceImpedance in EdpHelper.GetTraceImpedances(impedanceProfile))
                {
                    if (PcbHandles.GetHandle(traceImpedance) == handle)
                    {
                        parentProfile = impedanceProfile;
                        return traceImpedance;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Substacks are matched on their Id() value, not on a PcbHandles handle. A null or empty
        /// handle yields null.
        /// </summary>
        IPCB_LayerStack FindSubstackByHandle(string handle)
        {
            if (string.IsNullOrEmpty(handle))
            {
                return null;
            }

            return EdpHelper.GetSubstacks(DestinationBoard)
                .Where(s => s.Id() == handle)
                .FirstOrDefault();
        }

        /// <summary>
        /// The profile handle comes from the metadata of the "ImpedanceProfile" property, not from
        /// its value. A missing property gives a null handle and therefore a null profile.
        /// </summary>
        IPCB_ImpedanceProfile GetImpedaceProfileFromProperties(IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            return FindImpedaceProfileByHandle(
                DiffHelper.FindPropertyByName(propertyValues, "ImpedanceProfile")?.GetMetadata());
        }

        /// <summary>
        /// As with the profile, the "Substack" property metadata carries the substack Id, and a
        /// missing property resolves to null.
        /// </summary>
        IPCB_LayerStack GetSubstackFromProperties(IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            return FindSubstackByHandle(
                DiffHelper.FindPropertyByName(propertyValues, "Substack")?.GetMetadata());
        }

        /// <summary>
        /// The "Layer" metadata is parsed as an unsigned integer. For example, "57" gives ID 57,
        /// while a missing, negative or non-numeric value gives ID 0, which HandleAddObject treats
        /// as invalid.
        /// </summary>
        Basic.TV7_Layer GetLayerFromProperties(IEnumerable<ICMP_PropertyValue> propertyValues)
            => uint.TryParse(DiffHelper.FindPropertyByName(propertyValues, "Layer")?.GetMetadata(), out var layer)
                ? new Basic.TV7_Layer() { ID = layer }
                : new Basic.TV7_Layer() { ID = 0u };

        /// <summary>
        /// Creation needs three things resolved from the new object's properties: a non-empty
        /// handle, an existing parent profile and a valid substack and layer. Any failure is logged
        /// and nothing is created.
        /// </summary>
        protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, ErrorCodes.InvalidArgument, $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            // The list is materialized because it is read several times: by three property
            // lookups, by Any and by the setter loop.
            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();

            var impedaceProfile = GetImpedaceProfileFromProperties(propertyValues);
            if (impedaceProfile == null)
            {
                LogWithCallback(changes, false, ErrorCodes.UnknownError, $"Cannot add \"{changes.GetDisplayText()}\" because parent object not found");
                return;
            }

            var substack = GetSubstackFromProperties(propertyValues);
            var layer = GetLayerFromProperties(propertyValues);
            if (substack == null || layer.ID == 0u)
            {
                LogWithCallback(changes, false, ErrorCodes.UnknownError, $"Cannot add \"{changes.GetDisplayText()}\" because substack or layer is invalid");
                return;
            }

            // The new entry is created by the parent profile itself, using the resolved substack
            // and layer.
            var traceImpedance = impedaceProfile.CreateTraceImpedance(substack, layer);

            // SetTraceImpedanceProperties returns false when no listed property was applied. That
            // happens, for example, when only Substack, Layer and ImpedanceProfile are present,
            // because those are skipped there.
            if (propertyValues.Any() && !SetTraceImpedanceProperties(changes, traceImpedance, propertyValues))
            {
                LogWithCallback(changes, false, ErrorCodes.UnknownError, $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;

            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" added");
        }
        /// <summary>
        /// Removal needs the owning profile, so the same lookup that finds the trace impedance also
        /// supplies the profile to remove it from.
        /// </summary>
        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var traceImpedance = FindTraceImpedanceByHandle(changes.GetHandle(), out var parentImpedanceProfile);
            if (traceImpedance == null)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // parentImpedanceProfile is non-null here, because the lookup sets it whenever it
            // returns a trace impedance.
            parentImpedanceProfile.RemoveTraceImpedance(traceImpedance);

            HasModifications = true;

            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" removed");
        }
        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var traceImpedance = FindTraceImpedanceByHandle(changes.GetHandle(), out var parentImpedanceProfile);
            if (traceImpedance == null)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Only the changed properties are turned into values, so an update touches just the
            // fields that differ.
            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();

            if (propertyValues.Any() && !SetTraceImpedanceProperties(changes, traceImpedance, propertyValues))
            {
                LogWithCallback(changes, false, ErrorCodes.UnknownError, $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;

            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// Dispatches each property by name to the matching typed setter helper and counts how many
        /// were applied. The result is true when at least one was applied. Unknown names are logged
        /// as NotImplemented, but the loop goes on. For example, {IsEnabled, Foo} applies IsEnabled
        /// (count 1), logs Foo and returns true.
        /// </summary>
        bool SetTraceImpedanceProperties(ICMP_ObjectDifference changes, IPCB_TraceImpedance traceImpedance, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty sequence counts as a failure, not as a no-op success.
            if (!propertyValues.Any())
            {
                return false;
            }

            int countApplied = 0;
            foreach (var propVal in propertyValues)
            {
                switch (propVal.GetName())
                {
                    case "ReferenceTopLayer":
                        // The reference layers go through ChangeLayer, which hands the lambda a
                        // layer value to store.
                        if (ChangeLayer(changes, propVal, (Basic.TV7_Layer layer) => { traceImpedance.SetState_RefTopLayer(layer); }))
                            ++countApplied;
                        break;
                    case "ReferenceBottomLayer":
                        if (ChangeLayer(changes, propVal, (Basic.TV7_Layer layer) => { traceImpedance.SetState_RefBottomLayer(layer); }))
                            ++countApplied;
                        break;
                    case "IsEnabled":
                        if (SetBoolValue(changes, propVal, new System.Action<bool>((bool value) => { traceImpedance.SetState_IsEnabled(value); })))
                            ++countApplied;
                        break;
                    case "UseSolderMask":
                        if (SetBoolValue(changes, propVal, new System.Action<bool>((bool value) => { traceImpedance.SetState_UseSolderMask(value); })))
                            ++countApplied;
                        break;
                    // W1 maps to the trace width and W2 to the minimum trace width.
                    case "TraceWidthW1":
                        if (SetCoordValue(changes, propVal, new System.Action<int>((int value) => { traceImpedance.SetState_TraceWidth(value); })))
                            ++countApplied;
                        break;
                    case "TraceWidthW2":
                        if (SetCoordValue(changes, propVal, new System.Action<int>((int value) => { traceImpedance.SetState_TraceMinWidth(value); })))
                            ++countApplied;
                        break;
                    case "TraceGap":
                        if (SetCoordValue(changes, propVal, new System.Action<int>((int value) => { traceImpedance.SetState_DiffPairGap(value); })))
                            ++countApplied;
                        break;
                    case "TraceClearance":
                        if (SetCoordValue(changes, propVal, new System.Action<int>((int value) => { traceImpedance.SetState_ClearanceToPlane(value); })))
                            ++countApplied;
                        break;
                    case "CoveringC1":
                        if (SetCoordValue(changes, propVal, new System.Action<int>((int value) => { traceImpedance.SetState_SolderMaskThicknessBetweenTraces(value); })))
                            ++countApplied;
                        break;
                    case "CoveringC2":
                        if (SetCoordValue(changes, propVal, new System.Action<int>((int value) => { traceImpedance.SetState_SolderMaskThicknessOnTopOfTraces(value); })))
                            ++countApplied;
                        break;
                    // The incoming etch factor is passed through EdpHelper.GetInverseEtchFactor
                    // before it is stored, so the value set differs from the compared value.
                    case "EtchFactor":
                        if (SetDoubleValue(changes, propVal, new System.Action<double>((double value) => { traceImpedance.SetState_EtchFactor(EdpHelper.GetInverseEtchFactor(value)); })))
                            ++countApplied;
                        break;
                    // Substack, Layer and ImpedanceProfile are consumed when the entry is created.
                    // Here they are skipped without counting and without a NotImplemented log.
                    case "Substack":
                        break;
                    case "Layer":
                        break;
                    case "ImpedanceProfile":
                        break;
                    default:
                        LogWithCallback(changes, false, ErrorCodes.NotImplemented, $"Applier for property \"{propVal.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }

            return countApplied > 0;
        }
    }
}
