/*
 * Represents a via in a net, spanning from a low layer to a high layer. At import it is built with
 * both layer objects and a via type. When loaded from JSON it keeps only the high layer id until
 * LoadData resolves it against the board's layer list. The high layer id is serialized through
 * LayerHighId, which reads the resolved layer.
 */
namespace SIAnalyzer.DataModel.Objects;

using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DataModel.Enums;
using Contracts.DataModel.Interfaces.Objects;
using NetItemIds;
using Newtonsoft.Json;
using PCB;
using UI.Infrastructure;

internal class NetViaItemDataModel : NetItemDataModel, INetViaItemDataModel
{
    /// <summary>
    /// Holds the deserialized high layer id only until LoadData runs.
    /// </summary>
    private uint? layerHighIdTemp;

    public NetViaItemDataModel(
        string id,
        string name,
        string description,
        ILayerDataModel layer,
        ILayerDataModel layerHigh,
        ViaId viaId,
        TViaType viaType)
        : base(id, name, description, layer)
    {
        LayerHigh = layerHigh;
        ViaId = viaId;
        // Looks up the display string by the enum's integer value, so the ViaTypeStrings order
        // must follow TViaType.
        ViaTypeString = ViewConsts.ViaTypeStrings[(int)viaType];
    }

    /// <summary>
    /// ViaTypeString is never set on this path, so it stays null for deserialized vias. A missing
    /// LayerLow is passed to the base as 0.
    /// </summary>
    [JsonConstructor]
    public NetViaItemDataModel(
        uint? layerHighId,
        ViaId viaId,
        string name,
        string id,
        int index,
        string description,
        string netId)
        : base(name, id, index, description, viaId.LayerLow ?? default, netId)
    {
        layerHighIdTemp = layerHighId;
        ViaId = viaId;
    }

    /// <summary>
    /// Runs the base resolution first, then the high layer. If no layer has that id, LayerHigh
    /// becomes null.
    /// </summary>
    public override void LoadData(IReadOnlyList<ILayerDataModel> layers)
    {
        base.LoadData(layers);
        if (layerHighIdTemp.HasValue)
        {
            LayerHigh = layers.FirstOrDefault(l => l.Id == layerHighIdTemp.Value);
            // Clearing the id makes repeated LoadData calls leave LayerHigh untouched.
            layerHighIdTemp = null;
        }
    }

    [JsonIgnore]
    public string ViaTypeString { get; }

    [JsonIgnore]
    public ILayerDataModel LayerHigh { get; private set; }

    /// <summary>
    /// Before LoadData has resolved the layer this reads null, so re-serializing at that point
    /// would drop the id.
    /// </summary>
    [JsonProperty]
    public uint? LayerHighId => LayerHigh?.Id;

    public ViaId ViaId { get; }

    [JsonIgnore]
    public override int X => ViaId.X;

    [JsonIgnore]
    public override int Y => ViaId.Y;

    public override ValueType GetItemId() => ViaId;

    [JsonIgnore]
    public override NetItemType ItemType => NetItemType.NetViaItem;
}
