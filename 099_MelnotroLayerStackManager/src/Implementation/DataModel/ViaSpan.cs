/*
 * Holds one via span of a layer stack: its names, type, start and stop layers, symmetry, span
 * lengths and source drill pair name. Most setters raise change notifications through
 * SetAndNotify. Clone and CopyTo copy the state between instances by writing backing fields
 * directly.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Data.Xml;
using Melnotro.Infrastructure.Mapping;
using Melnotro.LayerStackManager.Abstractions.Internal.Xml;
using Melnotro.LayerStackManager.Abstractions.Xml;
using Melnotro.LayerStackManager.Implementation.Xml;
using Melnotro.LayerStackManager.Scripting;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

internal class ViaSpan : ObservableObject, IViaSpan, IViaSpanData, ILayerSpanData
{
    private Guid stackId;
    private string customName;
    private string autoName;
    private ViaSpanType type;
    private Guid? startLayerId;
    private Guid? stopLayerId;
    private bool isSymmetric;
    private int? layerSpanLength;
    private int? electricLayerSpanLength;
    private string sourceDrillPairName;

    public ViaSpan(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; }
    /// <summary>
    /// Built on every read from Id and the current StackId, so it changes whenever StackId is
    /// reassigned.
    /// </summary>
    public ViaSpanId ViaSpanId => new(Id, StackId);
    public Guid StackId { get => stackId; set => SetAndNotify(ref stackId, value); }
    public string CustomName { get => customName; set => SetAndNotify(ref customName, value); }
    public string AutoName { get => autoName; set => SetAndNotify(ref autoName, value); }
    public ViaSpanType Type { get => type; set => SetAndNotify(ref type, value); }
    public Guid? StartLayerId { get => startLayerId; set => SetAndNotify(ref startLayerId, value); }
    public Guid? StopLayerId { get => stopLayerId; set => SetAndNotify(ref stopLayerId, value); }
    public bool IsSymmetric { get => isSymmetric; set => SetAndNotify(ref isSymmetric, value); }
    public int? LayerSpanLength { get => layerSpanLength; set => SetAndNotify(ref layerSpanLength, value); }
    public int? ElectricLayerSpanLength { get => electricLayerSpanLength; set => SetAndNotify(ref electricLayerSpanLength, value); }

    /// <summary>
    /// A null value is ignored, so once a name is set it cannot be cleared through this property.
    /// Unlike the other setters, this one raises no change notification.
    /// </summary>
    public string SourceDrillPairName { 
        get => sourceDrillPairName; 
        set {
            if (value != null) {
                sourceDrillPairName= value;
            }
        }
    }

    public ViaSpan Clone()
    {
        // The copy keeps the same Id and is filled through backing fields, so no notifications
        // fire. The source name goes through the property, where a null source leaves the copy's
        // field at its null default.
        var viaSpan = new ViaSpan(Id)
        {
            autoName = autoName,
            electricLayerSpanLength = electricLayerSpanLength,
            isSymmetric = isSymmetric,
            layerSpanLength = layerSpanLength,
            customName = customName,
            startLayerId = startLayerId,
            stopLayerId = stopLayerId,
            type = type,
            stackId = stackId,
            SourceDrillPairName = SourceDrillPairName,
        };

        return viaSpan;
    }

    /// <summary>
    /// Copies every field except Id into an existing span; the target keeps its own identity.
    /// Because backing fields are written directly, the target raises no notifications. A null
    /// source name does overwrite the target's value, unlike the property setter.
    /// </summary>
    public void CopyTo(ViaSpan viaSpan)
    {
        viaSpan.autoName = autoName;
        viaSpan.electricLayerSpanLength = electricLayerSpanLength;
        viaSpan.isSymmetric = isSymmetric;
        viaSpan.layerSpanLength = layerSpanLength;
        viaSpan.customName = customName;
        viaSpan.startLayerId = startLayerId;
        viaSpan.stopLayerId = stopLayerId;
        viaSpan.type = type;
        viaSpan.stackId = stackId;
        viaSpan.sourceDrillPairName = sourceDrillPairName;
    }
}
