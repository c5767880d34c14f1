/*
 * Describes how two trace impedance entries are compared. Each entry is labelled by its kind, a
 * name built from its substack and layer, and a handle from PcbHandles. RegisterProperties adds
 * one entry per impedance setting after the base object properties. Size values go through the
 * parent's shared size comparer and converter, and layers go through its layer comparer and
 * converter.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using Melnotro.Edp;
using Basic;
using Dxp.Interfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbTraceImpedanceComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbObjectComparer<TObj>(parent, context)
    where TObj : IPCB_TraceImpedance
{
    protected override string GetKind(TObj obj) => "TraceImpedance";

    protected override string GetDisplayKind(TObj obj) => "Trace Impedance";

    /// <summary>
    /// Tolerates a missing substack: a null substack or an empty name gives just the short layer
    /// text; otherwise the result is the substack name and the layer text joined by a space.
    /// </summary>
    protected override string GetName(TObj obj)
    {
        var substack = obj.GetState_SubStack()?.GetState_Name();
        var layer = obj.GetState_Layer().ToStringShort();
        return string.IsNullOrEmpty(substack) ? layer : $"{substack} {layer}";
    }

    protected override string? GetHandle(TObj obj) => PcbHandles.GetHandle(obj);

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // The profile's display name is kept for display, with its ID carried as metadata, but it
        // is never compared.
        RegisterProperty(
            "ImpedanceProfile", obj => obj.GetState_ImpedanceProfile()?.GetState_DisplayName(),
            getPropertyMetadataFunc: obj => obj.GetState_ImpedanceProfile()?.GetState_ID(), getIgnoreInCompareFunc: (_, _) => true);

        // Substacks are compared by name only; their Id travels along as metadata.
        RegisterProperty(
            "Substack", obj => obj.GetState_SubStack()?.GetState_Name(),
            getPropertyMetadataFunc: obj => obj.GetState_SubStack()?.Id());

        // The layer and both reference layers are compared with the parent's layer comparer and
        // display the layer's ID as a string rather than its name.
        RegisterProperty(
            "Layer", obj => obj.GetState_Layer(), Parent.LayerV7Comparer, Parent.LayerV7Converter,
            obj => { var layer = obj.GetState_Layer(); return layer.ID.ToString(); });

        RegisterProperty(
            "ReferenceTopLayer", obj => obj.GetState_RefTopLayer(), Parent.LayerV7Comparer, Parent.LayerV7Converter,
            obj => { var layer = obj.GetState_RefTopLayer(); return layer.ID.ToString(); });

        RegisterProperty(
            "ReferenceBottomLayer", obj => obj.GetState_RefBottomLayer(), Parent.LayerV7Comparer, Parent.LayerV7Converter,
            obj => { var layer = obj.GetState_RefBottomLayer(); return layer.ID.ToString(); });

        RegisterProperty(
            "IsEnabled", obj => obj.GetState_IsEnabled());

        RegisterProperty(
            "UseSolderMask", obj => obj.GetState_UseSolderMask());

        RegisterProperty(
            "TraceWidthW1", obj => obj.GetState_TraceWidth(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_TraceWidth()));

        // W2 is read from the trace's minimum width, while W1 above is read from the trace width.
        RegisterProperty(
            "TraceWidthW2", obj => obj.GetState_TraceMinWidth(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_TraceMinWidth()));

        RegisterProperty(
            "TraceGap", obj => obj.GetState_DiffPairGap(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_DiffPairGap()));

        RegisterProperty(
            "TraceClearance", obj => obj.GetState_ClearanceToPlane(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ClearanceToPlane()));

        // C1 is read from the solder mask thickness between traces, and C2 below from the
        // thickness on top of traces.
        RegisterProperty(
            "CoveringC1", obj => obj.GetState_SolderMaskThicknessBetweenTraces(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_SolderMaskThicknessBetweenTraces()));

        RegisterProperty(
            "CoveringC2", obj => obj.GetState_SolderMaskThicknessOnTopOfTraces(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_SolderMaskThicknessOnTopOfTraces()));

        // The etch factor is compared as its inverse using the parent's double comparer; no
        // converter or display function is passed.
        RegisterProperty(
            "EtchFactor", obj => obj.GetState_EtchFactor().GetInverseEtchFactor(), Parent.DoubleComparer);
    }
}
