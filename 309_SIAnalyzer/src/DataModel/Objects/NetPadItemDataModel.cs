/*
 * Represents a pad in a net, identified by a PadId that also supplies its X, Y and layer id. One
 * constructor builds the pad from a layer object during board import. The JSON constructor
 * rebuilds it from stored ids. A flag marks the net's starting pad and changes the reported item
 * type.
 */
namespace SIAnalyzer.DataModel.Objects;

using System;
using Contracts.DataModel.Enums;
using Contracts.DataModel.Interfaces.Objects;
using NetItemIds;
using Newtonsoft.Json;

internal class NetPadItemDataModel : NetItemDataModel, INetPadItemDataModel
{
    public NetPadItemDataModel(
        string id,
        string name,
        int x,
        int y,
        string description,
        ILayerDataModel layer,
        PadId padId)
        : base(id, name, description, layer)
    {
        // Rebuilds the PadId with this item's name rather than keeping the passed value, so the id
        // always carries the pad's own name.
        PadId = new PadId(padId.X, padId.Y, padId.LayerId, name);
    }

    /// <summary>
    /// Deserialization path: the base receives only the layer id taken from padId, not a layer
    /// object.
    /// </summary>
    [JsonConstructor]
    public NetPadItemDataModel(
        bool isStartingPad,
        PadId padId,
        string name,
        string id,
        int index,
        string description,
        string netId)
        : base(name, id, index, description, padId.LayerId, netId)
    {
        IsStartingPad = isStartingPad;
        // As in the other constructor, the stored PadId takes the deserialized name.
        PadId = new PadId(padId.X, padId.Y, padId.LayerId, name);
    }

    public bool IsStartingPad { get; internal set; }

    public PadId PadId { get; }

    [JsonIgnore]
    public override int X => PadId.X;

    [JsonIgnore]
    public override int Y => PadId.Y;

    public override ValueType GetItemId() => PadId;

    [JsonIgnore]
    public override NetItemType ItemType
    {
        // Changing IsStartingPad switches the reported type between NetStartingPadItem and
        // NetPadItem.
        get => IsStartingPad ? NetItemType.NetStartingPadItem : NetItemType.NetPadItem;
    }
}
