/*
 * Holds one drill span's values as properties that raise change notifications through
 * SetAndNotify. Clone and CopyTo write the backing fields directly instead. Clone makes a span
 * with the same Id and fills it through CopyTo, so both copy the same set of fields.
 */
using Melnotro.Infrastructure.Data;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

/// <summary>
/// Observable drill span bound to one stack by StackId. Its identity for lookups is the pair of Id
/// and StackId.
/// </summary>
internal class DrillSpan : ObservableObject, IDrillSpan, IDrillSpanData, ILayerSpanData
{
    private Guid stackId;
    private string customName;
    private string autoName;
    private DrillSpanType type;
    private Guid? startLayerId;
    private Guid? stopLayerId;
    private bool isSymmetric;
    private int? layerSpanLength;
    private int? electricLayerSpanLength;

    public DrillSpan(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; }
    /// <summary>
    /// Built anew on each read from the current StackId, so setting StackId changes the key this
    /// span is looked up by.
    /// </summary>
    public DrillSpanId DrillSpanId => new(Id, StackId);
    public Guid StackId { get => stackId; set => SetAndNotify(ref stackId, value); }
    public string CustomName { get => customName; set => SetAndNotify(ref customName, value); }
    public string AutoName { get => autoName; set => SetAndNotify(ref autoName, value); }
    public DrillSpanType Type { get => type; set => SetAndNotify(ref type, value); }
    public Guid? StartLayerId { get => startLayerId; set => SetAndNotify(ref startLayerId, value); }
    public Guid? StopLayerId { get => stopLayerId; set => SetAndNotify(ref stopLayerId, value); }
    public bool IsSymmetric { get => isSymmetric; set => SetAndNotify(ref isSymmetric, value); }
    public int? LayerSpanLength { get => layerSpanLength; set => SetAndNotify(ref layerSpanLength, value); }
    public int? ElectricLayerSpanLength { get => electricLayerSpanLength; set => SetAndNotify(ref electricLayerSpanLength, value); }

    public DrillSpan Clone()
    {
        // Id is read-only and set only by the constructor, so CopyTo cannot carry it; Clone passes
        // it here instead.
        var drillSpan = new DrillSpan(Id);
        CopyTo(drillSpan);
        return drillSpan;
    }

    /// <summary>
    /// Overwrites the target's fields without change notifications.
    /// </summary>
    public void CopyTo(DrillSpan drillSpan)
    {
        // Every backing field except Id is copied; a field added to the class but left out here is
        // dropped by both CopyTo and Clone.
        drillSpan.stackId = stackId;
        drillSpan.customName = customName;
        drillSpan.autoName = autoName;
        drillSpan.type = type;
        drillSpan.startLayerId = startLayerId;
        drillSpan.stopLayerId = stopLayerId;
        drillSpan.isSymmetric = isSymmetric;
        drillSpan.layerSpanLength = layerSpanLength;
        drillSpan.electricLayerSpanLength = electricLayerSpanLength;
    }
}
