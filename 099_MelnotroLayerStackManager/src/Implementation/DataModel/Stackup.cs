/*
 * Holds a PCB stackup: keyed, observable lists of layer stacks, stack templates, impedance
 * profiles, branches and transmission lines, plus global settings such as roughness, copper
 * resistance and temperatures that raise change notifications. Lookups go by id, first through the
 * stack dictionary and then through that stack's own layer, via-span or drill-span dictionary, and
 * they return null or an empty sequence as soon as a step misses. Layer neighbour queries walk a
 * stack's layer order. Transmission-line queries map a plating layer to the trace next to it, and
 * back. Clone makes a deep copy whose cross-references point only at its own objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.ImpedanceCalculator;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

/// <summary>
/// Serves both IStackup and IStackupData through explicit members that wrap the same concrete lists
/// in generalized read-only views, so both interfaces always see the same contents.
/// </summary>
internal class Stackup : ObservableObject, IStackup, IStackupData
{
    #region Properties

    /// <summary>
    /// Keyed by each stack's Id, and Stacks.Dictionary is what every id lookup in this class goes
    /// through.
    /// </summary>
    public ObservableHashedList<Guid, LayerStack> Stacks { get; } = new(ls => ls.Id);

    public ObservableHashedList<Guid, ImpedanceProfile> ImpedanceProfiles { get; } = new(ip => ip.Id); 
        
    public ObservableHashedList<Guid, Branch> Branches { get; } = new(br => br.Id);

    /// <summary>
    /// Kept as a hashed collection rather than a list. Its key is built here from a profile id, a
    /// layer id and a stack id, so the same layer can hold one line per profile.
    /// </summary>
    public ObservableHashedCollection<TransmissionLineId, TransmissionLine> TransmissionLines { get; } = new(tl => tl.Id);

    public StackupType Type
    {
        get { return type; }
        set { SetAndNotify(ref type, value); }
    }

    public bool IsSymmetric
    {
        get { return isSymmetric; }
        // The setter is private, so outside code cannot change the flag; Clone copies it through
        // this setter.
        private set { SetAndNotify(ref isSymmetric, value); }
    }

    public bool RealisticRatio
    {
        get { return realisticRatio; }
        set { SetAndNotify(ref realisticRatio, value); }
    }

    public RoughnessModelType RoughnessModelType
    {
        get { return roughnessModelType; }
        set { SetAndNotify(ref roughnessModelType, value); }
    }

    public LengthValue RoughnessFactorModelSR
    {
        get { return roughnessFactorModelSr; }
        set { SetAndNotify(ref roughnessFactorModelSr, value); }
    }

    public RelativePercentValue RoughnessFactorModelRF
    {
        get { return roughnessFactorModelRf; }
        set { SetAndNotify(ref roughnessFactorModelRf, value); }
    }

    public ElectricResistanceValue CopperResistance
    {
        get { return copperResistance; }
        set { SetAndNotify(ref copperResistance, value); }
    }

    public LengthValue ViaPlatingThickness
    {
        get { return viaPlatingThickness; }
        set { SetAndNotify(ref viaPlatingThickness, value); }
    }

    public TemperatureValue AmbientTemperature
    {
        get { return ambientTemperature; }
        set { SetAndNotify(ref ambientTemperature, value); }
    }

    public TemperatureValue TemperatureRise
    {
        get { return temperatureRise; }
        set { SetAndNotify(ref temperatureRise, value); }
    }

    /// <summary>
    /// GetDefaultLayers reads this with a null-forgiving operator, so a default stack must be set
    /// before that method is called.
    /// </summary>
    public LayerStack DefaultStack
    {
        get { return defaultStack; }
        set { SetAndNotify(ref defaultStack, value); }
    }

    #endregion

    #region IStack Implementation

    // Prepared for multiple layer stacks
    public IReadOnlyHashedCollection<Guid, ILayerStackInfo> GetLayerStackInfos()
    {
        // Keyed by the stack id reached through each info, and filled in the order of Stacks.
        var stacks = new HashedList<Guid, ILayerStackInfo>(k => k.Stack.Id);
        foreach (var stack in Stacks)
        {
            stacks.Add(stack.LayerStackInfo);
        }
        return stacks;
    }

    public Stackup Clone(IStackupDocumentInternal document)
    {
        // Settings are copied through the public setters, so any notifications fire on the new
        // object before anyone can subscribe to it.
        Stackup clone = new();

        clone.Type = this.Type;
        clone.IsSymmetric = this.IsSymmetric;
        clone.CopperResistance = this.CopperResistance;
        clone.ViaPlatingThickness = this.ViaPlatingThickness;
        clone.AmbientTemperature = this.AmbientTemperature;
        clone.TemperatureRise = this.TemperatureRise;
        clone.RealisticRatio = this.RealisticRatio;
        clone.RoughnessFactorModelSR = this.RoughnessFactorModelSR;
        clone.RoughnessFactorModelRF = this.RoughnessFactorModelRF;
        clone.RoughnessModelType = this.RoughnessModelType;

        // Each stack is cloned with the new stackup as its owner, so the copies point at the clone
        // rather than at this instance.
        foreach (var stack in Stacks) clone.Stacks.Add(stack.Clone(clone));
        // The default stack is looked up by Id among the cloned stacks, so the clone points at its
        // own copy. The field is assigned directly, which skips the change notification.
        clone.defaultStack = (this.defaultStack == null) ? null : clone.Stacks.GetByKey(defaultStack.Id);

        foreach (var impedanceProfile in ImpedanceProfiles) clone.ImpedanceProfiles.Add(impedanceProfile.Clone());
        // Profiles are cloned first so each line can be bound to the cloned profile found by its
        // ProfileId.
        foreach (var transmissionLine in TransmissionLines) clone.TransmissionLines.Add(transmissionLine.Clone(clone.ImpedanceProfiles.GetByKey(transmissionLine.Id.ProfileId)));

        foreach (var stackTemplate in StackTemplates) clone.StackTemplates.Add(stackTemplate.Clone(clone));

        // Runs only after all stacks and templates are in the clone, because the document's
        // service builds each info from the finished clone. Templates get no info here.
        foreach (var stack in clone.Stacks) stack.LayerStackInfo = document.StackupInfoService.CreateLayerStackInfo(clone, stack.Id);

        foreach (var branch in Branches) clone.Branches.Add(branch.Clone());

        return clone;
    }

    #endregion

    #region Explicit interface implementation

    ILayerStack? IStackup.DefaultStack => DefaultStack;

    IReadOnlyHashedList<Guid, ILayerStack> IStackup.Stacks => Stacks.AsGeneralizedReadOnlyHashedList<Guid, LayerStack, ILayerStack>();

    IReadOnlyHashedList<Guid, IImpedanceProfile> IStackup.ImpedanceProfiles => ImpedanceProfiles.AsGeneralizedReadOnlyHashedList<Guid, ImpedanceProfile, IImpedanceProfile>();

    IReadOnlyHashedCollection<TransmissionLineId, ITransmissionLine> IStackup.TransmissionLines => TransmissionLines.AsGeneralizedReadOnlyHashedCollection<TransmissionLineId, TransmissionLine, ITransmissionLine>();

    IReadOnlyHashedList<Guid, ILayerStackData> IStackupData.Stacks => Stacks.AsGeneralizedReadOnlyHashedList<Guid, LayerStack, ILayerStackData>();

    IReadOnlyHashedList<Guid, IImpedanceProfileData> IStackupData.ImpedanceProfiles => ImpedanceProfiles.AsGeneralizedReadOnlyHashedList<Guid, ImpedanceProfile, IImpedanceProfileData>();


    IReadOnlyHashedCollection<TransmissionLineId, ITransmissionLineData> IStackupData.TransmissionLines => TransmissionLines.AsGeneralizedReadOnlyHashedCollection<TransmissionLineId, TransmissionLine, ITransmissionLineData>();

    IReadOnlyHashedList<Guid, IBranch> IStackup.Branches => Branches.AsGeneralizedReadOnlyHashedList<Guid, Branch, IBranch>();

    IReadOnlyHashedList<Guid, IBranchData> IStackupData.Branches => Branches.AsGeneralizedReadOnlyHashedList<Guid, Branch, IBranchData>();

    /// <summary>
    /// Returns null for an unknown stack id.
    /// </summary>
    public ILayerStackInfo? GetLayerStackInfo(Guid stackId) => Stacks.Dictionary.GetOrDefault(stackId)?.LayerStackInfo;

    public Layer? GetLayer(LayerId layerId)
    {
        LayerStack? layerStack = Stacks.Dictionary.GetOrDefault(layerId.StackId);
        if (layerStack is null) return null;

        return layerStack.Layers.Dictionary.GetOrDefault(layerId.Id);
    }

    /// <summary>
    /// Uses only the layer part of the id and always looks in DefaultStack, whatever stack the id
    /// names.
    /// </summary>
    public Layer? GetDefaultLayer(LayerId layerId)
    {
        LayerStack? layerStack = DefaultStack;
        if (layerStack is null) return null;

        return layerStack.Layers.Dictionary.GetOrDefault(layerId.Id);
    }
        
    public IEnumerable<Layer> GetDefaultLayers(bool skipDisabled, Func<Layer, bool>? filter = null)
    {
        return GetLayersOfStack(DefaultStack!.Id, skipDisabled, filter);
    }

    public IEnumerable<Layer> GetLayersOfStack(Guid stackId, bool skipDisabled = true, Func<Layer, bool>? filter = null)
    {
        LayerStack? layerStack = Stacks.Dictionary.GetOrDefault(stackId);
        if (layerStack is null) return Array.Empty<Layer>();

        // When skipDisabled is false the predicate is true for every layer. The query is lazy, so
        // IsEnabled is read when the caller enumerates, not when this method returns.
        IEnumerable<Layer> result = layerStack.Layers.Where(l => l.IsEnabled || !skipDisabled);
        if (filter != null) result = result.Where(filter);
        return result;
    }

    public IEnumerable<Layer> GetLayersAbove(LayerId layerId, bool skipDisabled, Func<Layer, bool>? filter = null)
    {
        // Layer order is taken as top to bottom. For layers A, B, C, D and id C, reversing gives
        // D, C, B, A; SkipWhile leaves C, B, A; Skip(1) gives B, A, nearest first. The filter is
        // applied only after the reference layer is found, so it cannot hide that layer. A missing
        // or skipped-disabled reference layer gives an empty result.
        IEnumerable<Layer> result = this.GetLayersOfStack(layerId.StackId, skipDisabled, null).Reverse().SkipWhile(l => l.Id != layerId.Id).Skip(1);
        if (filter != null) result = result.Where(filter);
        return result;
    }

    public Layer? GetLayerAbove(LayerId layerId, bool skipDisabled = true, Func<Layer, bool>? filter = null)
    {
        // Returns the nearest matching layer above, or null when none qualifies.
        return this.GetLayersAbove(layerId, skipDisabled, filter).FirstOrDefault();
    }

    public IEnumerable<Layer> GetLayersBelow(LayerId layerId, bool skipDisabled, Func<Layer, bool>? filter = null)
    {
        // For A, B, C, D and id B the result is C, D, nearest first, with the same empty result
        // when B is missing or disabled.
        IEnumerable<Layer> result = this.GetLayersOfStack(layerId.StackId, skipDisabled).SkipWhile(l => l.Id != layerId.Id).Skip(1);
        if (filter != null) result = result.Where(filter);
        return result;
    }

    public Layer? GetLayerBelow(LayerId layerId, bool skipDisabled = true, Func<Layer, bool>? filter = null)
    {
        return this.GetLayersBelow(layerId, skipDisabled, filter).FirstOrDefault();
    }

    public IViaSpan? GetViaSpan(ViaSpanId viaSpanId)
    {
        LayerStack? layerStack = Stacks.Dictionary.GetOrDefault(viaSpanId.StackId);
        if (layerStack is null) return null;

        return layerStack.ViaSpans.Dictionary.GetOrDefault(viaSpanId.Id);
    }

    public IDrillSpan? GetDrillSpan(DrillSpanId drillSpanId)
    {
        LayerStack? layerStack = Stacks.Dictionary.GetOrDefault(drillSpanId.StackId);
        if (layerStack is null) return null;

        return layerStack.DrillSpans.Dictionary.GetOrDefault(drillSpanId.Id);
    }

    /// <summary>
    /// Trace and plane layers return their own entry. A plating layer has no line of its own, so
    /// the line of the adjacent trace layer (found with disabled layers skipped) is used instead.
    /// The layer above is tried before the layer below, and the profile and stack ids are kept. Any
    /// other layer kind, or an unknown layer, gives null.
    /// </summary>
    public ITransmissionLine? GetActualTransmissionLine(TransmissionLineId transmissionLineId)
    {
        var layer = this.GetLayer(new LayerId(transmissionLineId.LayerId, transmissionLineId.StackId));
        if (layer is null) return null;

            
        if (layer.IsImpedanceTrace() || layer.IsImpedancePlane())
        {
            // trace or plane
            return TransmissionLines.Dictionary.GetOrDefault(transmissionLineId);
        }

        if (layer.IsImpedancePlating())
        {
            // plating
            Layer? topTraceLayer = layer.GetLayerAbove(true);
            if (topTraceLayer != null && topTraceLayer.IsImpedanceTrace())
            {
                var trlineTopConfigurationId = new TransmissionLineId(transmissionLineId.ProfileId, topTraceLayer.Id, transmissionLineId.StackId);
                return TransmissionLines.Dictionary.GetOrDefault(trlineTopConfigurationId);
            }
            Layer? bottomTraceLayer = layer.GetLayerBelow(true);
            if (bottomTraceLayer != null && bottomTraceLayer.IsImpedanceTrace())
            {
                var trlineBottomConfigurationId = new TransmissionLineId(transmissionLineId.ProfileId, bottomTraceLayer.Id, transmissionLineId.StackId);
                return TransmissionLines.Dictionary.GetOrDefault(trlineBottomConfigurationId);
            }
        }

        return null; // invalid
    }

    /// <summary>
    /// The reverse of GetActualTransmissionLine: a plating layer returns its own entry, and a trace
    /// layer returns the line of an adjacent plating layer, above first and then below. Planes and
    /// other kinds give null.
    /// </summary>
    public ITransmissionLine? GetRelatedTransmissionLinePlating(TransmissionLineId transmissionLineId)
    {
        var layer = this.GetLayer(new LayerId(transmissionLineId.LayerId, transmissionLineId.StackId));
        if (layer is null) return null;

        if (layer.IsImpedancePlating())
        {
            // plating
            return TransmissionLines.Dictionary.GetOrDefault(transmissionLineId);
        }

        if (layer.IsImpedanceTrace())
        {
            Layer? topTraceLayer = layer.GetLayerAbove(true);
            if (topTraceLayer != null && topTraceLayer.IsImpedancePlating())
            {
                var trlineTopConfigurationId = new TransmissionLineId(transmissionLineId.ProfileId, topTraceLayer.Id, transmissionLineId.StackId);
                return TransmissionLines.Dictionary.GetOrDefault(trlineTopConfigurationId);
            }
            Layer? bottomTraceLayer = layer.GetLayerBelow(true);
            if (bottomTraceLayer != null && bottomTraceLayer.IsImpedancePlating())
            {
                var trlineBottomConfigurationId = new TransmissionLineId(transmissionLineId.ProfileId, bottomTraceLayer.Id, transmissionLineId.StackId);
                return TransmissionLines.Dictionary.GetOrDefault(trlineBottomConfigurationId);
            }
        }

        return null;//invalid
    }

    public IEnumerable<ITransmissionLine> GetEnabledTransmissionLines()
    {
        // Keeps a line only when the line is enabled, its layer is enabled, and the layer is not
        // plating. This leaves out plating entries, which GetActualTransmissionLine serves through
        // their neighbouring trace.
        return TransmissionLines
            .Where(x => x.IsEnabled)
            .Select(x => new { x, Layer = GetLayer(x.Id.FullLayerId! )})
            .Where(a => a.Layer!.IsEnabled && !a.Layer.IsImpedancePlating()).Select(a => a.x);
    }

    /// <summary>
    /// Goes through GetActualTransmissionLine, so a plating-layer id yields the configuration of
    /// the neighbouring trace.
    /// </summary>
    public TLConfig? GetTransmissionLineConfiguration(TransmissionLineId transmissionLineId)
    {
        return GetActualTransmissionLine(transmissionLineId)?.TLConfig;
    }

    /// <summary>
    /// Needs stack info that reports the stack as symmetric. The layer is mapped to its mirror, and
    /// the mirrored id keeps the profile and stack, then resolves through GetActualTransmissionLine
    /// so a mirrored plating layer still lands on a trace line.
    /// </summary>
    public ITransmissionLine? GetSymmetricTransmissionLine(TransmissionLineId transmissionLineId)
    {
        var stackInfo = GetLayerStackInfo(transmissionLineId.StackId);

        if (stackInfo is null || !stackInfo.IsSymmetric) return null;

        var symmetricLayer = stackInfo.GetSymmetricLayer(transmissionLineId.LayerId, false);
        if (symmetricLayer is null) return null;

        TransmissionLineId symmetricTransmissionLineId = new TransmissionLineId(transmissionLineId.ProfileId,symmetricLayer.Id,transmissionLineId.StackId);
        return GetActualTransmissionLine(symmetricTransmissionLineId);
    }

    ILayerStackInfo? IStackup.GetLayerStackInfo(Guid stackId) => GetLayerStackInfo(stackId);

    ILayer? IStackup.GetLayer(LayerId layerId) => GetLayer(layerId);

    ILayer? IStackup.GetDefaultLayer(LayerId layerId) => GetDefaultLayer(layerId);

    /// <summary>
    /// The interface filter takes ILayer but the concrete method takes Func&lt;Layer, bool&gt;.
    /// Func is contravariant in its input, so the filter is passed straight through without a
    /// wrapper.
    /// </summary>
    IEnumerable<ILayer> IStackup.GetDefaultLayers(bool skipDisabled, Func<ILayer, bool>? filter) => GetDefaultLayers(skipDisabled, filter);

    IEnumerable<ILayer> IStackup.GetLayersOfStack(Guid stackId, bool skipDisabled, Func<ILayer, bool>? filter) => GetLayersOfStack(stackId, skipDisabled, filter);

    IEnumerable<ILayer> IStackup.GetLayersAbove(LayerId layerId, bool skipDisabled, Func<ILayer, bool>? filter) => GetLayersAbove(layerId, skipDisabled, filter);

    ILayer? IStackup.GetLayerAbove(LayerId layerId, bool skipDisabled, Func<ILayer, bool>? filter) => GetLayerAbove(layerId, skipDisabled, filter);

    IEnumerable<ILayer> IStackup.GetLayersBelow(LayerId layerId, bool skipDisabled, Func<ILayer, bool>? filter) => GetLayersBelow(layerId, skipDisabled, filter);

    ILayer? IStackup.GetLayerBelow(LayerId layerId, bool skipDisabled, Func<ILayer, bool>? filter) => GetLayerBelow(layerId, skipDisabled, filter);

    #endregion

    #region Private fields

    /// <summary>
    /// The surface-roughness value starts at the configured minimum; the other settings start at
    /// their defaults.
    /// </summary>
    private LengthValue roughnessFactorModelSr = StackupDefaultSettings.MinimumRoughnessFactorModelSR;

    private RelativePercentValue roughnessFactorModelRf = StackupDefaultSettings.RoughnessFactorModelRF;

    private ElectricResistanceValue copperResistance = StackupDefaultSettings.CopperResistance;

    private LengthValue viaPlatingThickness = StackupDefaultSettings.ViaPlatingThickness;

    private bool realisticRatio = true;//default

    private TemperatureValue ambientTemperature = StackupDefaultSettings.AmbientTemperature;

    private TemperatureValue temperatureRise = StackupDefaultSettings.TemperatureRise;

    /// <summary>
    /// Type, symmetry and roughness model start at their types' default values until a setter or
    /// Clone assigns them.
    /// </summary>
    private StackupType type;

    private bool isSymmetric;

    private RoughnessModelType roughnessModelType;

    private LayerStack? defaultStack;

    #endregion

    #region Stack templates

    /// <summary>
    /// Same shape and key as Stacks. Clone copies templates with the new stackup as owner, but
    /// unlike stacks they get no LayerStackInfo and cannot become DefaultStack through Clone.
    /// </summary>
    public ObservableHashedList<Guid, LayerStack> StackTemplates { get; } = new(ls => ls.Id);

    IReadOnlyHashedList<Guid, ILayerStack> IStackup.StackTemplates => StackTemplates.AsGeneralizedReadOnlyHashedList<Guid, LayerStack, ILayerStack>();

    IReadOnlyHashedList<Guid, ILayerStackData> IStackupData.StackTemplates => StackTemplates.AsGeneralizedReadOnlyHashedList<Guid, LayerStack, ILayerStackData>();

        
    #endregion
}
