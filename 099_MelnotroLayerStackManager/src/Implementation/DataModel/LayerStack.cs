/*
 * Models one layer stack: observable stack settings plus three lists of layers, via spans and
 * drill spans, each keyed by Id. Clone builds a separate stack with the same Ids for another
 * stackup. CopyTo instead fills an existing stack with new layer Ids and repoints span start and
 * stop layers through a map from old to new Ids. Explicit interface members expose the same lists
 * under interface element types, and SetName and SetIsFlex write fields without SetAndNotify.
 */
using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

internal class LayerStack : ObservableObject, ILayerStack, ILayerStackData, ILayerStack2
{
    #region Constructor

    public LayerStack(Guid id)
    {
        this.Id = id;
    }

    #endregion

    #region Properties

    public Guid Id { get; }
    public Guid? TemplateId
    {
        get => this.templateId;
        set => this.SetAndNotify(ref this.templateId, value);
    }

    public string? Name
    {
        get => this.name;
        set => this.SetAndNotify(ref this.name, value);
    }

    public LayerStackType Type
    {
        get => this.type;
        set => this.SetAndNotify(ref this.type, value);
    }

    public bool IsSymmetric
    {
        get => this.isSymmetric;
        set => this.SetAndNotify(ref this.isSymmetric, value);
    }

    public bool LibraryCompliance
    {
        get => this.libraryCompliance;
        set => this.SetAndNotify(ref this.libraryCompliance, value);
    }

    public bool IsFlex
    {
        get => this.isFlex;
        set => this.SetAndNotify(ref this.isFlex, value);
    }

    public bool IsManaged
    {
        get => this.isManaged;
        set => this.SetAndNotify(ref this.isManaged, value);
    }

    public ILayerStackInfo? LayerStackInfo
    {
        get => this.layerStackInfo;
        set => this.SetAndNotify(ref this.layerStackInfo, value);
    }

    /// <summary>
    /// Keyed by each layer's Id, so key lookups such as IndexByKey take layer Ids.
    /// </summary>
    public ObservableHashedList<Guid, Layer> Layers { get; } =
        new(l => l.Id);

    public ObservableHashedList<Guid, ViaSpan> ViaSpans { get; } =
        new(vs => vs.Id);

    public ObservableHashedList<Guid, DrillSpan> DrillSpans { get; } =
        new(ds => ds.Id);

    /// <summary>
    /// Stack settings are copied into fields directly. Each layer is cloned for the given stackup
    /// and keeps its Id and stack id, and each span is copied through its own Clone.
    /// </summary>
    public LayerStack Clone(Stackup stackup)
    {
        var layerStack = new LayerStack(this.Id)
        {
            isSymmetric = this.isSymmetric,
            templateId = this.templateId,
            isFlex = this.isFlex,
            isManaged = this.isManaged,
            libraryCompliance = this.libraryCompliance,
            name = this.name,
            type = this.type,
        };
        foreach (var layer in Layers)
        {
            layerStack.Layers.Add(layer.Clone(stackup));
        }

        foreach (var viaSpan in ViaSpans)
        {
            layerStack.ViaSpans.Add(viaSpan.Clone());
        }

        foreach (var drillSpan in DrillSpans)
        {
            layerStack.DrillSpans.Add(drillSpan.Clone());
        }


        return layerStack;
    }

    /// <summary>
    /// Layers get fresh Ids and the target's stack id, while spans keep their Ids. Layers must be
    /// copied first so that layerMap is complete before span endpoints are remapped.
    /// </summary>
    public void CopyTo(Stackup stackup, LayerStack layerStack)
    {
        layerStack.isSymmetric = this.isSymmetric;
        layerStack.templateId = this.templateId;
        layerStack.libraryCompliance = this.libraryCompliance;
        layerStack.isFlex = this.isFlex;
        layerStack.isManaged = this.isManaged;
        layerStack.name = this.name;
        layerStack.type = this.type;

        // Maps each source layer Id to its copy's new Id; for example, if a1 maps to n1, a via
        // span starting at a1 starts at n1 in the target.
        var layerMap = new Dictionary<Guid, Guid>();

        foreach (var layer in Layers)
        {
            // A new Guid for each copied layer, with Source set to a fixed text.
            var newLayer = new Layer(stackup, Guid.NewGuid(), "StackupDocument");
            layer.CopyTo(newLayer);
            // Set after CopyTo, because Layer.CopyTo copies the source layer's stack id.
            newLayer.StackId = layerStack.Id;
            layerStack.Layers.Add(newLayer);
            layerMap.Add(layer.Id, newLayer.Id);
        }

        foreach (var viaSpan in ViaSpans)
        {
            var newViaSpan = new ViaSpan(viaSpan.Id);
            viaSpan.CopyTo(newViaSpan);
            newViaSpan.StackId = layerStack.Id;
            layerStack.ViaSpans.Add(newViaSpan);

            // An endpoint naming a layer that is not in this stack's list is not remapped and
            // keeps whatever ViaSpan.CopyTo left.
            if (viaSpan.StartLayerId != null)
            {
                if (layerMap.ContainsKey(viaSpan.StartLayerId.Value))
                    newViaSpan.StartLayerId = layerMap[viaSpan.StartLayerId.Value];
            }
            if (viaSpan.StopLayerId != null)
            {
                if (layerMap.ContainsKey(viaSpan.StopLayerId.Value))
                    newViaSpan.StopLayerId = layerMap[viaSpan.StopLayerId.Value];
            }
        }

        // Drill spans get the same treatment as via spans: the target stack id, and endpoints
        // remapped through layerMap.
        foreach (var drillSpan in DrillSpans)
        {
            var newDrillSpan = new DrillSpan(drillSpan.Id);
            drillSpan.CopyTo(newDrillSpan);
            newDrillSpan.StackId = layerStack.Id;
            layerStack.DrillSpans.Add(newDrillSpan);

            if (drillSpan.StartLayerId != null)
            {
                if (layerMap.ContainsKey(drillSpan.StartLayerId.Value))
                    newDrillSpan.StartLayerId = layerMap[drillSpan.StartLayerId.Value];
            }
            if (drillSpan.StopLayerId != null)
            {
                if (layerMap.ContainsKey(drillSpan.StopLayerId.Value))
                    newDrillSpan.StopLayerId = layerMap[drillSpan.StopLayerId.Value];
            }
        }

    }

    #endregion

    #region Explicit implementations

    /// <summary>
    /// Each read wraps the concrete list so that callers see it with interface element types.
    /// </summary>
    IReadOnlyHashedList<Guid, ILayer> ILayerStack.Layers => this.Layers.AsGeneralizedReadOnlyHashedList<Guid, Layer, ILayer>();
    IReadOnlyHashedList<Guid, IViaSpan> ILayerStack.ViaSpans => this.ViaSpans.AsGeneralizedReadOnlyHashedList<Guid, ViaSpan, IViaSpan>();
    IReadOnlyHashedList<Guid, IDrillSpan> ILayerStack.DrillSpans => this.DrillSpans.AsGeneralizedReadOnlyHashedList<Guid, DrillSpan, IDrillSpan>();

    IReadOnlyHashedList<Guid, ILayerData> ILayerStackData.Layers =>
        this.Layers.AsGeneralizedReadOnlyHashedList<Guid, Layer, ILayerData>();

    IReadOnlyHashedList<Guid, IViaSpanData> ILayerStackData.ViaSpans =>
        this.ViaSpans.AsGeneralizedReadOnlyHashedList<Guid, ViaSpan, IViaSpanData>();

    IReadOnlyHashedList<Guid, IDrillSpanData> ILayerStackData.DrillSpans =>
        this.DrillSpans.AsGeneralizedReadOnlyHashedList<Guid, DrillSpan, IDrillSpanData>();

    #endregion

    #region ILayerStack2 implementation
    /// <summary>
    /// Sets the field without SetAndNotify, unlike the Name setter; SetIsFlex does the same for
    /// isFlex.
    /// </summary>
    public void SetName(string? value)
    {
        this.name = value;
    }

    public void SetIsFlex(bool value)
    {
        this.isFlex = value;
    }
    #endregion

    #region Fields

    private Guid? templateId;
    private string? name;
    private LayerStackType type;
    private bool isSymmetric;
    private bool libraryCompliance;
    private bool isFlex;
    private bool isManaged;
    private ILayerStackInfo? layerStackInfo;

    #endregion
}
