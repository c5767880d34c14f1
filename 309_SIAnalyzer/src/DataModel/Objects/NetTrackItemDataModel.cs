/*
 * Represents a straight track segment in a net. Its start point, end point and layer come from a
 * TrackId, and its width is stored separately. The JSON constructor accepts a nullable width so
 * that data without a width still loads.
 */
namespace SIAnalyzer.DataModel.Objects;

using System;
using Contracts.DataModel.Enums;
using Contracts.DataModel.Interfaces.Objects;
using NetItemIds;
using Newtonsoft.Json;

internal class NetTrackItemDataModel : NetItemDataModel, INetLineItemDataModel
{
    /// <summary>
    /// -1 is the value left when the JSON constructor receives no width.
    /// </summary>
    public int Width { get; } = -1;

    public NetTrackItemDataModel(
        string id,
        string name,
        string description,
        ILayerDataModel layer,
        TrackId trackId,
        int width)
        : base(id, name, description, layer)
    {
        TrackId = trackId;
        Width = width;
    }

    [JsonConstructor]
    public NetTrackItemDataModel(
        TrackId trackId,
        string name,
        string id,
        int index,
        string description,
        string netId,
        int? width)
        : base(name, id, index, description, trackId.LayerId, netId)
    {
        TrackId = trackId;
        // With a null width the -1 initializer stays in place.
        if (width.HasValue)
            Width = width.Value;
    }

    /// <summary>
    /// X and Y are the segment start (X0, Y0). X1 and Y1 below are the end point, matching the
    /// line-item contract.
    /// </summary>
    [JsonIgnore]
    public override int X => TrackId.X0;

    [JsonIgnore]
    public override int Y => TrackId.Y0;

    [JsonIgnore]
    public int X1 => TrackId.X1;

    [JsonIgnore]
    public int Y1 => TrackId.Y1;

    public override ValueType GetItemId() => TrackId;

    [JsonIgnore]
    public override NetItemType ItemType => NetItemType.NetLineItem;

    public TrackId TrackId { get; }
}
