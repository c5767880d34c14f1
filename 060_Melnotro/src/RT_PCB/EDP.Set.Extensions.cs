using Melnotro.Edp.Interfaces;

namespace RT_PCB;

public static class SetHelper
{
    public static TV6_LayerSet AddRange(this TV6_LayerSet set, TV6_Layer start, TV6_Layer end)
    {
        // Bounds are inclusive and rely on the enum values between start and end being contiguous;
        // if start > end nothing is added. The same set is returned for chaining.
        for (var i = start; i <= end; i++)
            set.Set(i);
        return set;
    }

    public static TLayerPartitionSet AddRange(this TLayerPartitionSet set, TLayerPartition start, TLayerPartition end)
    {
        for (var i = start; i <= end; i++)
            set.Set(i);
        return set;
    }

    public static TRuleSet AddRange(this TRuleSet set, TRuleKind start, TRuleKind end)
    {
        for (var i = start; i <= end; i++)
            set.Set(i);
        return set;
    }
    public static TKeepoutRestrictionsSet AddRange(this TKeepoutRestrictionsSet set, TKeepoutObj start, TKeepoutObj end)
    {
        for (var i = start; i <= end; i++)
            set.Set(i);
        return set;
    }

    public static TObjectSet AddRange(this TObjectSet set, TObjectId start, TObjectId end)
    {
        for (var i = start; i <= end; i++)
            set.Set(i);
        return set;
    }

    /// <summary>
    /// Checks if the set is not allocated or has no bits set.
    /// </summary>
    /// <returns>True if the set is not allocated or has no bits set; otherwise, false.</returns>
    public static bool IsEmpty(this TRuleSet set)
    {
        // An unallocated set counts as empty, so callers need not check Allocated first.
        if (!set.Allocated)
            return true;

        if (set.GetValues().Length == 0)
            return true;

        return false;
    }

    /// <summary>
    /// Checks if the set is not allocated or has no bits set.
    /// </summary>
    /// <returns>True if the set is not allocated or has no bits set; otherwise, false.</returns>
    public static bool IsEmpty(this TObjectSet set)
    {
        if (!set.Allocated)
            return true;

        if (set.GetValues().Length == 0)
            return true;

        return false;
    }

}

internal static class LayerSets
{
    /// <summary>
    /// Used as the mechanical layer for route guides when none is chosen.
    /// </summary>
    public const int DefaultRouteGuideMechanicalLayer = 32767;

    /// <summary>
    /// Covers every enum value from top to bottom layer inclusive, so any internal signal layers
    /// ordered between them are included.
    /// </summary>
    public readonly static TV6_LayerSet V6_SignalLayers = new TV6_LayerSet().AddRange(TV6_Layer.eV6_TopLayer, TV6_Layer.eV6_BottomLayer);
    public readonly static TV6_LayerSet V6_MechanicalLayers = new TV6_LayerSet().AddRange(TV6_Layer.eV6_Mechanical1, TV6_Layer.eV6_Mechanical16);
    public readonly static TV6_LayerSet V6_InternalPlanes = new TV6_LayerSet().AddRange(TV6_Layer.eV6_InternalPlane1, TV6_Layer.eV6_InternalPlane16);

    /// <summary>
    /// Listed members are system colour partitions rather than physical board layers.
    /// </summary>
    public readonly static TLayerPartitionSet V7_SystemLayers = new TLayerPartitionSet(
        TLayerPartition.eV7_BackGroundLayer,
        TLayerPartition.eV7_ConnectLayer,
        TLayerPartition.eV7_DRCErrorLayer,
        TLayerPartition.eV7_NoLayer,
        TLayerPartition.eV7_DRCDetailLayer,
        TLayerPartition.eV7_PadHoleLayer,
        TLayerPartition.eV7_HighlightLayer,
        TLayerPartition.eV7_GridColor1,
        TLayerPartition.eV7_GridColor10,
        TLayerPartition.eV7_TopPadMasterPlot,
        TLayerPartition.eV7_BottomPadMasterPlot,
        TLayerPartition.eV7_ViaHoleLayer);

    public readonly static TLayerPartitionSet V7_OverlayLayers = new TLayerPartitionSet(
        TLayerPartition.eV7_TopOverlay,
        TLayerPartition.eV7_BottomOverlay
        );

    /// <summary>
    /// Silkscreen and overlay refer to the same layers, so this shares the same set instance.
    /// </summary>
    public readonly static TLayerPartitionSet V7_SilkscreenLayers = V7_OverlayLayers;

    public readonly static TLayerPartitionSet V7_SolderMaskLayers = new TLayerPartitionSet(
        TLayerPartition.eV7_TopSolder,
        TLayerPartition.eV7_BottomSolder
        );


    public readonly static TLayerPartitionSet V7_PasteMaskLayers = new TLayerPartitionSet(
        TLayerPartition.eV7_TopPaste,
        TLayerPartition.eV7_BottomPaste
        );

}

/// <summary>
/// Exception for handling layer errors.
/// </summary>
/// <remarks>
/// Initializes a new instance of the <see cref="LayerException"/> class with a specified error message.
/// </remarks>
/// <param name="message">The message that describes the error.</param>
public class LayerException(string message) : Exception(message) { }
