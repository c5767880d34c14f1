/*
 * Represents one layer of a stackup: observable settings, a raw property dictionary and an
 * aggregated view of those properties, plus a link to its owning Stackup for neighbour lookups.
 * Property setters go through SetAndNotify, but the ILayer2 SetName and SetEnabled write fields
 * directly. The ILayer2 typed properties read and write the raw Properties by fixed key and
 * refresh AggregatedProperties after each write. ILayer and IEntity readers see the aggregated
 * defaults instead. Clone and CopyTo duplicate settings and raw properties into another Layer and
 * then refresh that layer's aggregated view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

internal class Layer : ObservableObject, ILayer, ILayerData, IEntityDefinition, IEntity, ILayer2
{
    public Layer(Stackup stackup, Guid id, string source)
    {
        this.Stackup = stackup;
        this.Id = id;
        this.Source = source;
        this.Properties = new LayerPropertyCollection(this);
        this.AggregatedProperties = new AggregatedLayerPropertyCollection(this);
    }

    /// <summary>
    /// Owning stackup; the neighbour queries and GetParentLayerStack delegate to it, so a layer
    /// answers those only from the stackup it was built or cloned with.
    /// </summary>
    private Stackup Stackup { get; }

    public Guid Id { get; }
    /// <summary>
    /// Built fresh on each read from Id and the current StackId, so the value changes once StackId
    /// is set.
    /// </summary>
    public LayerId LayerId => new(this.Id, this.StackId);

    public string Source { get; }

    /// <summary>
    /// Pairs the Id with the short display name, which is Name; a reference taken earlier does not
    /// follow a later rename.
    /// </summary>
    public EntityReference Reference => new EntityReference(this.Id, ((IEntity)this).ShortDisplayName);

    /// <summary>
    /// Reads the aggregated defaults, not the raw Properties; a missing key or a value that is not
    /// a LengthValue yields LengthValue.Zero, whereas ILayer2.Thickness reads the raw collection.
    /// </summary>
    public LengthValue Thickness => this.AggregatedProperties.DefaultProperties
        .GetOrDefault("Thickness") as LengthValue? ?? LengthValue.Zero;

    public Guid StackId
    {
        get => this.stackId;
        set => this.SetAndNotify(ref this.stackId, value);
    }

    public string? Name
    {
        get => this.name;
        set => this.SetAndNotify(ref this.name, value);
    }

    /// <summary>
    /// Backed by the routingLayerNumber field.
    /// </summary>
    public int? LayerNumber
    {
        get => this.routingLayerNumber;
        set => this.SetAndNotify(ref this.routingLayerNumber, value);
    }

    public string DisplayName
    {
        get => this.displayName;
        set => this.SetAndNotify(ref this.displayName, value);
    }

    public ITypeMetadata? Type
    {
        get => this.type;
        set => this.SetAndNotify(ref this.type, value);
    }

    public Guid TypeId
    {
        get => this.typeId;
        set => this.SetAndNotify(ref this.typeId, value);
    }

    public Guid RevisionId
    {
        get => this.revisionId;
        set => this.SetAndNotify(ref this.revisionId, value);
    }

    public DateTime RevisionDate
    {
        get => this.revisionDate;
        set => this.SetAndNotify(ref this.revisionDate, value);
    }

    public bool IsReadOnly
    {
        get => this.isReadOnly;
        set => this.SetAndNotify(ref this.isReadOnly, value);
    }

    public bool IsEnabled
    {
        get => this.isEnabled;
        set => this.SetAndNotify(ref this.isEnabled, value);
    }

    public bool IsShared
    {
        get => this.isShared;
        set => this.SetAndNotify(ref this.isShared, value);
    }

    public bool HasPrimitives
    {
        get => this.hasPrimitives;
        set => this.SetAndNotify(ref this.hasPrimitives, value);
    }

    /// <summary>
    /// Untyped payload with no change notification; Clone hands the same object reference to the
    /// copy, while CopyTo does not copy it.
    /// </summary>
    public object? Data { get; set; }

    public LayerPropertyCollection Properties { get; }

    public AggregatedLayerPropertyCollection AggregatedProperties { get; }

    /// <summary>
    /// Falls back to the Id text when Name is null or empty.
    /// </summary>
    public override string ToString()
    {
        if (string.IsNullOrEmpty(this.Name))
        {
            return this.Id.ToString();
        }

        return this.Name!;
    }

    /// <summary>
    /// Keeps this layer's Id and current stack id but binds the copy to the given stackup.
    /// </summary>
    public Layer Clone(Stackup stackup)
    {
        return this.CloneImpl(stackup, stackId);
    }

    /// <summary>
    /// Keeps this layer's Id and stackup but places the copy under the given stack's Id.
    /// </summary>
    public Layer Clone(LayerStack layerStack)
    {
        return this.CloneImpl(this.Stackup, layerStack.Id);
    }

    private Layer CloneImpl(Stackup stackup, Guid layerStackId)
    {
        // Fields are written directly in the initializer, so no change notifications fire while
        // the copy is built; the copy shares Id and Source with this layer.
        var layer = new Layer(stackup, this.Id, this.Source)
        {
            stackId = layerStackId,
            name = this.name,
            displayName = this.displayName,
            isEnabled = this.isEnabled,
            isReadOnly = this.isReadOnly,
            revisionDate = this.revisionDate,
            revisionId = this.revisionId,
            type = this.type,
            typeId = this.typeId,
            isShared = this.isShared,
            Data = this.Data,
        };
        // Only the raw Properties are copied; the aggregated collection of the new layer is
        // refreshed afterwards, as in CopyTo.
        foreach (var (key, value) in this.Properties)
        {
            layer.Properties[key] = value;
        }

        layer.AggregatedProperties.Update();

        return layer;
    }

    /// <summary>
    /// Each neighbour lookup passes this layer's LayerId to the stackup; skipDisabled defaults to
    /// true and filter to null.
    /// </summary>
    public IEnumerable<Layer> GetLayersAbove(bool skipDisabled = true, Func<ILayer, bool>? filter = null)
    {
        return this.Stackup.GetLayersAbove(this.LayerId, skipDisabled, filter);
    }

    public Layer? GetLayerAbove(bool skipDisabled = true, Func<ILayer, bool>? filter = null)
    {
        return this.Stackup.GetLayerAbove(this.LayerId, skipDisabled, filter);
    }

    public IEnumerable<Layer> GetLayersBelow(bool skipDisabled = true, Func<ILayer, bool>? filter = null)
    {
        return this.Stackup.GetLayersBelow(this.LayerId, skipDisabled, filter);
    }

    public Layer? GetLayerBelow(bool skipDisabled = true, Func<ILayer, bool>? filter = null)
    {
        return this.Stackup.GetLayerBelow(this.LayerId, skipDisabled, filter);
    }

    /// <summary>
    /// These helpers back the explicit interface members below and return the plain property
    /// values.
    /// </summary>
    private string? GetActualName()
    {
        return this.Name;
    }

    private string GetActualDisplayName()
    {
        return this.DisplayName;
    }

    private int? GetActualLayerNumber()
    {
        return this.LayerNumber;
    }

    #region ILayerData explicit implementations

    IEnumerable<ILayer> ILayer.GetLayersAbove(bool skipDisabled, Func<ILayer, bool>? filter)
    {
        return this.GetLayersAbove(skipDisabled, filter);
    }

    ILayer? ILayer.GetLayerAbove(bool skipDisabled, Func<ILayer, bool>? filter)
    {
        return this.GetLayerAbove(skipDisabled, filter);
    }

    IEnumerable<ILayer> ILayer.GetLayersBelow(bool skipDisabled, Func<ILayer, bool>? filter)
    {
        return this.GetLayersBelow(skipDisabled, filter);
    }

    ILayer? ILayer.GetLayerBelow(bool skipDisabled, Func<ILayer, bool>? filter)
    {
        return this.GetLayerBelow(skipDisabled, filter);
    }

    string? ILayerData.Name
    {
        get => this.GetActualName();
    }

    int? ILayer.LayerNumber
    {
        get => this.GetActualLayerNumber();
    }

    /// <summary>
    /// Interface consumers read the aggregated defaults rather than the raw Properties set on this
    /// layer.
    /// </summary>
    IReadOnlyDictionary<string, object?> ILayer.Properties => this.AggregatedProperties.DefaultProperties;

    #endregion

    #region IEntity explicit implementations

    IReadOnlyDictionary<string, object?> IEntity.Properties => AggregatedProperties.DefaultProperties;
    /// <summary>
    /// Only IEntityDefinition exposes the raw, layer-set Properties collection.
    /// </summary>
    IReadOnlyDictionary<string, object?> IEntityDefinition.Properties => Properties;
    /// <summary>
    /// A new one-element array on each read, holding Name, which may be null.
    /// </summary>
    IEnumerable<object?> IEntity.ShortDisplayNameParts => new object?[] { Name };
    IEnumerable<object?> IEntity.DisplayNameParts => new object?[] { DisplayName };

    string? IEntity.ShortDisplayName => GetActualName();
    string? IEntity.DisplayName => GetActualDisplayName();

    #endregion

    /// <summary>
    /// Overwrites the target's settings and writes each raw property by key, so keys present only
    /// on the target stay; the target keeps its own Id, Source and stackup. IsShared goes through
    /// its setter, while the other values are set on fields directly.
    /// </summary>
    public void CopyTo(Layer layer)
    {
        layer.stackId = this.stackId;
        layer.name = this.name;
        layer.displayName = this.displayName;
        layer.isEnabled = this.isEnabled;
        layer.isReadOnly = this.isReadOnly;
        layer.revisionDate = this.revisionDate;
        layer.revisionId = this.revisionId;
        layer.type = this.type;
        layer.typeId = this.typeId;
        layer.IsShared = this.isShared;

        foreach (var (key, value) in this.Properties)
        {
            layer.Properties[key] = value;
        }

        // Refreshed once after all keys are written rather than once per key.
        layer.AggregatedProperties.Update();
    }

    #region ILayer2 implementation

    #region Layer2 Interface

    public ILayerStack? GetParentLayerStack()
    {
        // First stack in the stackup whose Id equals StackId, or null if none does.
        return this.Stackup.Stacks.Where(s => s.Id.Equals(this.StackId)).FirstOrDefault();
    }

    #endregion

    /// <summary>
    /// Writes the field directly, bypassing SetAndNotify, unlike the public Name setter.
    /// </summary>
    void ILayer2.SetName(string? value)
    {
        this.name = value;
    }

    /// <summary>
    /// Also bypasses SetAndNotify, unlike the IsEnabled setter.
    /// </summary>
    void ILayer2.SetEnabled(bool value)
    {
        this.isEnabled = value;
    }

    /// <summary>
    /// A null value removes the key instead of storing null. A non-nullable value type such as
    /// LengthValue or CopperOrientation is never null, so it is always stored. AggregatedProperties
    /// is updated on every call, including removals.
    /// </summary>
    private void SetPropertyValue<T>(string propName, T? value)
    {
        if (value is not null)
        {
            this.Properties[propName] = value;
        }
        else
        {
            this.Properties.Remove(propName);
        }

        this.AggregatedProperties.Update();
    }

    /// <summary>
    /// Returns default(T) when the key is missing or the stored value is not a T, so string or
    /// LengthValue? yield null, while an enum or a plain LengthValue yields its default.
    /// </summary>
    private T? GetPropertyValue<T>(string propName)
    {
        if (this.Properties.TryGetValue(propName, out var prop))
        {
            return prop is T value ? value : default;
        }

        return default;
    }

    /// <summary>
    /// Accepts a stored DimensionlessValue or a string that DimensionlessValue.TryParse accepts;
    /// null, an unparsable string or any other type yields null.
    /// </summary>
    private DimensionlessValue? GetPropertyDimensionlessValue(string propName)
    {
        if (!this.Properties.TryGetValue(propName, out var prop))
        {
            return null;
        }

        switch (prop)
        {
            case null:
                return null;
            case DimensionlessValue value:
                return value;
            case string v:
                if (DimensionlessValue.TryParse(v, out var result))
                {
                    return result;
                }

                return null;
            default:
                return null;
        }
    }

    string? ILayer2.Note
    {
        get => this.GetPropertyValue<string>("Note");
        set => this.SetPropertyValue<string>("Note", value);
    }

    string? ILayer2.Comment
    {
        get => this.GetPropertyValue<string>("Comment");
        set => this.SetPropertyValue<string>("Comment", value);
    }

    /// <summary>
    /// An EntityReference stored under Material reads back as its Name and any other value as its
    /// ToString text; the setter stores a plain string, so after a set that string is returned.
    /// </summary>
    string? ILayer2.MaterialName
    {
        get
        {
            if (this.Properties.TryGetValue("Material", out var prop))
            {
                if (prop is EntityReference er)
                {
                    return er.Name;
                }

                return prop?.ToString();
            }

            return null;
        }
        set => this.SetPropertyValue<string>("Material", value);
    }

    /// <summary>
    /// Reads the raw Properties, so a missing or non-LengthValue entry gives default(LengthValue);
    /// setting always stores the value because it cannot be null.
    /// </summary>
    LengthValue ILayer2.Thickness
    {
        get => this.GetPropertyValue<LengthValue>("Thickness");
        set => this.SetPropertyValue<LengthValue>("Thickness", value);
    }

    /// <summary>
    /// The getter also parses a stored string; the setter removes the key when given null.
    /// </summary>
    DimensionlessValue? ILayer2.DielectricConstant
    {
        get => this.GetPropertyDimensionlessValue("DielectricConstant");
        set => this.SetPropertyValue<DimensionlessValue?>("DielectricConstant", value);
    }

    DimensionlessValue? ILayer2.LossTangent
    {
        get => this.GetPropertyDimensionlessValue("LossTangent");
        set => this.SetPropertyValue<DimensionlessValue?>("LossTangent", value);
    }

    LengthValue? ILayer2.CoverlayExpansion
    {
        get => this.GetPropertyValue<LengthValue?>("CoverlayExpansion");
        set => this.SetPropertyValue<LengthValue?>("CoverlayExpansion", value);
    }

    LengthValue? ILayer2.PullbackDistance
    {
        get => this.GetPropertyValue<LengthValue?>("PullbackDistance");
        set => this.SetPropertyValue<LengthValue?>("PullbackDistance", value);
    }

    /// <summary>
    /// Enum properties read as the enum's default when the key is absent and are always stored on
    /// set.
    /// </summary>
    CopperOrientation ILayer2.CopperOrientation
    {
        get => this.GetPropertyValue<CopperOrientation>("CopperOrientation");
        set => this.SetPropertyValue<CopperOrientation>("CopperOrientation", value);
    }

    ComponentPlacement ILayer2.ComponentPlacement
    {
        get => this.GetPropertyValue<ComponentPlacement>("ComponentPlacement");
        set => this.SetPropertyValue<ComponentPlacement>("ComponentPlacement", value);
    }

    #endregion

    #region Additional

    /// <summary>
    /// Returns -1 when no stack in the stackup matches StackId; otherwise the index comes from that
    /// stack's Layers, looked up by this layer's Id.
    /// </summary>
    public int GetPositionInLayerStack()
    {
        var layerStack = this.GetParentLayerStack();
        var layers = layerStack?.Layers;

        return layers?.IndexByKey(this.Id) ?? -1;
    }


    /// <summary>
    /// A stored MassValue is returned as is. A DimValue is converted against the Weight entry of
    /// the type's default properties, which requires Type to be set, and only a MassOunceValue
    /// result is cast to MassValue. A missing key or any other stored type gives null.
    /// </summary>
    MassValue? ILayer2.Weight
    {
        get
        {
            if (Properties.TryGetValue("Weight", out var value))
            {
                if (value is MassValue massValue)
                {
                    return massValue;
                }
                if(value is DimValue dimValue)
                {
                    var defaultProperty = Type!.DefaultProperties.GetByKey("Weight")!;
                    var convertedValue = PropertyValueConverter.Convert(dimValue, defaultProperty, true) as MassOunceValue?;
                    if (convertedValue == null)
                        return null;

                    return (MassValue)convertedValue.GetValueOrDefault();
                }
            }
            return null;
        }
        // Null removes the Weight key, as with the other typed setters.
        set => SetPropertyValue("Weight", value);
    }
    #endregion
    #region Fields

    /// <summary>
    /// Backing fields; CloneImpl writes these directly so the copy raises no notifications while it
    /// is built.
    /// </summary>
    private Guid stackId;
    private string? name;
    private int? routingLayerNumber;
    private string? displayName;
    private ITypeMetadata? type;
    private Guid typeId;

    private Guid revisionId;
    private DateTime revisionDate;

    private bool isReadOnly;
    private bool isEnabled;
    private bool isShared;
    private bool hasPrimitives;

    #endregion
}
