using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.DataModel.Objects;

/// <summary>
///     Abstract class for Out Net Elements for Via, Pad, Track and Arc
/// </summary>
internal abstract class NetItemDataModel : INetItemDataModel
{
    /// <summary>
    ///     Id of layer this Net Item belongs to, kept until layers are loaded.
    /// </summary>
    private uint layerIdTemp;

    /// <summary>
    ///     True while layerIdTemp still waits to be resolved by LoadData.
    /// </summary>
    private bool layerIdPending;

    /// <summary>
    ///     Constructor for NetItemDataModel
    /// </summary>
    /// <param name="id">Unique Id of Net Item.</param>
    /// <param name="name">Name of Net Item.</param>
    /// <param name="description">Description of Net Item.</param>
    /// <param name="layer">Layer which this Net Item belongs to.</param>
    protected NetItemDataModel(string id, string name, string description, ILayerDataModel layer)
    {
        this.Id = id;
        this.Name = name;
        this.Description = description;
        this.Layer = layer;
    }

    /// <summary>
    /// Used by Newtonsoft.Json; Layer stays null until LoadData resolves layerId against the loaded
    /// layers.
    /// </summary>
    [JsonConstructor]
    protected NetItemDataModel(string name, string id, int index, string description, uint layerId, string netId)
    {
        this.Id = id;
        this.Name = name;
        this.Description = description;
        this.Index = index;
        this.NetId = netId;
        this.layerIdTemp = layerId;
        this.layerIdPending = true;
    }

    /// <summary>
    ///     X Coordinate of Net Item.
    /// </summary>
    [JsonIgnore]
    public abstract int X { get; }

    /// <summary>
    ///     Y Coordinate of Net Item.
    /// </summary>
    [JsonIgnore]
    public abstract int Y { get; }

    /// <summary>
    ///     Assigned Net Item name.
    /// </summary>
    public string Name { get; }

    /// <summary>
    ///     Unique Identification of Net Item.
    /// </summary>
    public string Id { get; }

    /// <summary>
    ///     Id of Net this Net Item belongs to.
    /// </summary>
    public string NetId { get; internal set; }

    /// <summary>
    ///     Index of itemized net for easy serialization of outputForPad.
    /// </summary>
    public int Index { get; internal set; }

    /// <summary>
    ///     Method returns Id of Item because Id is different structure for every Item. (PadId, ViaId, TrackId, ArcId)
    /// </summary>
    /// <returns>Id of Item.</returns>
    public abstract ValueType GetItemId();

    /// <summary>
    ///     Net Item description.
    /// </summary>
    public string Description { get; }

    /// <summary>
    ///     JaggedLayer which this Net Item belongs to.
    /// </summary>
    [JsonIgnore]
    public ILayerDataModel? Layer { get; private set; }

    public abstract NetItemType ItemType { get; }

    public virtual void LoadData(IReadOnlyList<ILayerDataModel> layers)
    {
        // Layer stays
        // null when no layer matches.
        if (this.layerIdPending)
            this.Layer = layers.FirstOrDefault(l => l.Id == this.layerIdTemp);
        // The temporary id is cleared, so a second call does not look up a layer and leaves Layer
        // unchanged.
        this.layerIdTemp = 0;
        this.layerIdPending = false;
    }
}
