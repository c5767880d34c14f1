/*
 * Represents an arc segment of a net, identified by an ArcId value that supplies its layer and its
 * start, end and centre coordinates. One constructor takes a layer object. The JSON one takes the
 * layer ID from the arc and accepts an optional width.
 */
using System;

using Newtonsoft.Json;

using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

using SIAnalyzer.DataModel.Objects.NetItemIds;

namespace SIAnalyzer.DataModel.Objects;

internal class NetArcItemDataModel : NetItemDataModel, INetLineItemDataModel
{
    public NetArcItemDataModel(string id, string name, string description, ILayerDataModel layer,
        ArcId arcId, int width) : base(id, name, description, layer)
    {
        ArcId = arcId;
        Width = width;
    }

    [JsonConstructor]
    public NetArcItemDataModel(ArcId arcId, string name, string id, int index, string description, string netId, int? width) :
        base(name, id, index, description, arcId.LayerId, netId)
    {
        ArcId = arcId;
        // A missing width leaves the initializer's -1.
        if (width.HasValue)
        {
            Width = width.Value;
        }
    }

    [JsonIgnore]
    public override int X => ArcId.X0;

    [JsonIgnore]
    public override int Y => ArcId.Y0;

    [JsonIgnore]
    public int X1 => ArcId.X1;

    [JsonIgnore]
    public int Y1 => ArcId.Y1;

    [JsonIgnore]
    public int Xc => ArcId.Xc;

    [JsonIgnore]
    public int Yc => ArcId.Yc;

    public override ValueType GetItemId()
    {
        // ArcId is returned as ValueType, which boxes it, so ArcId is a value type.
        return ArcId;
    }

    public override NetItemType ItemType => NetItemType.Arc;

    public ArcId ArcId { get; }

    public int Width { get; } = -1;
}
