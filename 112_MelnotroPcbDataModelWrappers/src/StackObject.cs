/*
 * StackObject is an abstract managed wrapper around a stack-object implementation, which the
 * Implementation property casts from the inherited implementation field. Nearly every member
 * forwards its call to that implementation. Wrapper-typed arguments are unwrapped with
 * ?.Implementation, and wrapper-typed results are turned back into wrappers through
 * BaseWrapper.GetManagedWrapper, so callers only ever deal with wrapper types. Values that vary by
 * layer are exposed through small nested indexer interfaces that the class implements explicitly;
 * public properties return this, so callers write obj.XPadOffset[layer]. Derived classes must
 * supply Mode and the layer-definition members, and they may override the protected virtual
 * accessors.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// Each of the seven nested interfaces is implemented explicitly. This lets one object carry
/// several indexers that all take a TV7_LayerWrapper key. A class can declare only one indexer per
/// parameter list, and XPadOffset and YPadOffset even share the same int return type, so without
/// separate interfaces those two could not coexist.
/// </summary>
public abstract class StackObject : Primitive
, StackObject._XPadOffset
, StackObject._YPadOffset
, StackObject._IsHoleStraddling
, StackObject._VSplitPlanes
, StackObject._ThermalReliefDataType
, StackObject._ThermalReliefData
, StackObject._CustomReliefInfo
{

    /// <summary>
    /// Neither argument is used; the base constructor always receives false, false whatever the
    /// caller passes.
    /// </summary>
    protected StackObject(bool dummy1, bool dummy2)
        : base(false, false)
    {
    }

    
    /// <summary>
    /// The private accessors from here down to the next public member are one-line forwarders. The
    /// public properties near the end of the class read and write through them, so changing one of
    /// these changes the matching public property.
    /// </summary>
    private PCBDataModel.Interfaces.StackObject.IPCBDM_StackObject GetProperty_DMStackObject()
    {
        return Implementation.GetProperty_DMStackObject();
    }

    
    private RT_PCB.IPCB_StackCache GetProperty_Cache()
    {
        return Implementation.GetProperty_Cache();
    }

    
    private int GetProperty_BottomUnusedStub()
    {
        return Implementation.GetProperty_BottomUnusedStub();
    }

    
    private int GetProperty_TopUnusedStub()
    {
        return Implementation.GetProperty_TopUnusedStub();
    }

    
    private int GetProperty_HoleOversize()
    {
        return Implementation.GetProperty_HoleOversize();
    }

    
    private bool GetProperty_BackDrillSource()
    {
        return Implementation.GetProperty_BackDrillSource();
    }

    
    private LayerStack GetProperty_LayerStack()
    {
        // The implementation hands back its own layer-stack object; GetManagedWrapper converts it
        // to the LayerStack wrapper type that this API exposes.
        return BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.LayerStack>(Implementation.GetProperty_LayerStack());
    }

    
    private void SetProperty_LayerStack(LayerStack aValue)
    {
        // The null-conditional unwrap means a null LayerStack reaches the implementation as null
        // instead of throwing NullReferenceException here.
        Implementation.SetProperty_LayerStack(aValue?.Implementation);
    }

    
    private BoardRegion GetProperty_BoardRegion()
    {
        return BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.BoardRegion>(Implementation.GetProperty_BoardRegion());
    }

    
    private RT_PCB.TV7_LayerWrapper GetProperty_TopLayer()
    {
        return Implementation.GetProperty_TopLayer();
    }

    
    private RT_PCB.TV7_LayerWrapper GetProperty_BottomLayer()
    {
        return Implementation.GetProperty_BottomLayer();
    }

    
    private RT_PCB.TV7_LayerWrapper GetProperty_TopSignalLayer()
    {
        return Implementation.GetProperty_TopSignalLayer();
    }

    
    private RT_PCB.TV7_LayerWrapper GetProperty_BottomSignalLayer()
    {
        return Implementation.GetProperty_BottomSignalLayer();
    }

    
    private bool GetProperty_HasPlaneConnection()
    {
        return Implementation.GetProperty_HasPlaneConnection();
    }

    
    private RT_PCB.IPCB_SafeLayerToBoolean GetProperty_RemovedPads()
    {
        return Implementation.GetProperty_RemovedPads();
    }

    
    /// <summary>
    /// The split plane is looked up per layer, so the same object can report a different SplitPlane
    /// wrapper for each plane layer.
    /// </summary>
    private SplitPlane GetProperty_vSplitPlanes(RT_PCB.TV7_LayerWrapper aIndex)
    {
        return BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.SplitPlane>(Implementation.GetProperty_vSplitPlanes(aIndex));
    }

    
    private void SetProperty_vSplitPlanes(RT_PCB.TV7_LayerWrapper aIndex, SplitPlane aValue)
    {
        // A null SplitPlane is forwarded as null for the given layer rather than failing in the
        // wrapper.
        Implementation.SetProperty_vSplitPlanes(aIndex, aValue?.Implementation);
    }

    
    /// <summary>
    /// This private pair backs the explicit IsHoleStraddling indexer further down.
    /// </summary>
    private bool GetProperty_IsHoleStraddling(RT_PCB.TV7_LayerWrapper aIndex)
    {
        return Implementation.GetProperty_IsHoleStraddling(aIndex);
    }

    
    private void SetProperty_IsHoleStraddling(RT_PCB.TV7_LayerWrapper aIndex, bool aValue)
    {
        Implementation.SetProperty_IsHoleStraddling(aIndex, aValue);
    }

    
    private RT_PCB.IPCB_PadViaTemplateLink GetProperty_TemplateLink()
    {
        return Implementation.GetProperty_TemplateLink();
    }

    
    private void SetProperty_TemplateLink(RT_PCB.IPCB_PadViaTemplateLink aTemplateLink)
    {
        Implementation.SetProperty_TemplateLink(aTemplateLink);
    }

    
    /// <summary>
    /// The thermal relief type and the relief data are stored per layer through two separate
    /// accessor pairs; each has its own indexer interface.
    /// </summary>
    private RT_PCB.TPadViaThermalReliefDataType GetProperty_ThermalReliefDataType(RT_PCB.TV7_LayerWrapper aDataForLayer)
    {
        return Implementation.GetProperty_ThermalReliefDataType(aDataForLayer);
    }

    
    private void SetProperty_ThermalReliefDataType(RT_PCB.TV7_LayerWrapper aDataForLayer, RT_PCB.TPadViaThermalReliefDataType aValue)
    {
        Implementation.SetProperty_ThermalReliefDataType(aDataForLayer, aValue);
    }

    
    private RT_PCB.TPadViaThermalReliefData GetProperty_ThermalReliefData(RT_PCB.TV7_LayerWrapper aDataForLayer)
    {
        return Implementation.GetProperty_ThermalReliefData(aDataForLayer);
    }

    
    private void SetProperty_ThermalReliefData(RT_PCB.TV7_LayerWrapper aDataForLayer, RT_PCB.TPadViaThermalReliefData aReliefData)
    {
        Implementation.SetProperty_ThermalReliefData(aDataForLayer, aReliefData);
    }

    
    private int GetProperty_ManualThermalReliefsCount()
    {
        return Implementation.GetProperty_ManualThermalReliefsCount();
    }

    
    private RT_PCB.IStackObjectThermalReliefIterator GetProperty_ThermalReliefsIterator()
    {
        return Implementation.GetProperty_ThermalReliefsIterator();
    }

    
    private System.Collections.Generic.IEnumerable<Melnotro.Pcb.DataModel.Wrappers.StackObject> GetState_BackDrills()
    {
        // The implementation returns back drills as implementation objects;
        // StackObjectImplementationEnumerable.Create adapts that sequence so callers enumerate
        // StackObject wrappers.
        return Melnotro.Pcb.DataModel.Wrappers.StackObjectImplementationEnumerable.Create(Implementation.GetState_BackDrills());
    }

    
    private CustomReliefInfo GetProperty_CustomReliefInfo(RT_PCB.TV7_LayerWrapper aLayer)
    {
        return BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.CustomReliefInfo>(Implementation.GetProperty_CustomReliefInfo(aLayer));
    }

    
    private void SetProperty_CustomReliefInfo(RT_PCB.TV7_LayerWrapper aLayer, CustomReliefInfo aValue)
    {
        // A null CustomReliefInfo is forwarded as null for aLayer.
        Implementation.SetProperty_CustomReliefInfo(aLayer, aValue?.Implementation);
    }

    
    /// <summary>
    /// The layer being edited is written through this method but read back through
    /// GetProperty_FEditCustomReliefLayerDirect. The EditCustomReliefLayer property combines the
    /// two, so a change to one side must keep the other consistent.
    /// </summary>
    private void SetEditCustomReliefLayer(RT_PCB.TV7_LayerWrapper aValue)
    {
        Implementation.SetEditCustomReliefLayer(aValue);
    }

    
    private int GetProperty_HolePositiveTolerance()
    {
        return Implementation.GetProperty_HolePositiveTolerance();
    }

    
    /// <summary>
    /// The hole tolerances are plain int values that are passed through unchanged; the wrapper
    /// applies no range check.
    /// </summary>
    private void SetProperty_HolePositiveTolerance(int aValue)
    {
        Implementation.SetProperty_HolePositiveTolerance(aValue);
    }

    
    private int GetProperty_HoleNegativeTolerance()
    {
        return Implementation.GetProperty_HoleNegativeTolerance();
    }

    
    private void SetProperty_HoleNegativeTolerance(int aValue)
    {
        Implementation.SetProperty_HoleNegativeTolerance(aValue);
    }

    
    private RT_PCB.TV7_LayerWrapper GetProperty_FEditCustomReliefLayerDirect()
    {
        return Implementation.GetProperty_FEditCustomReliefLayerDirect();
    }

    
    private double GetProperty_FPropagationDelayDirect()
    {
        return Implementation.GetProperty_FPropagationDelayDirect();
    }

    
    private void SetProperty_FPropagationDelayDirect(double value)
    {
        Implementation.SetProperty_FPropagationDelayDirect(value);
    }

    
    /// <summary>
    /// The layer-to-relief map is wrapped on the way out and unwrapped on the way in, like the
    /// other wrapper-typed values.
    /// </summary>
    private LayerToCustomReliefInfo GetProperty_FCustomReliefLocationDataDirect()
    {
        return BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.LayerToCustomReliefInfo>(Implementation.GetProperty_FCustomReliefLocationDataDirect());
    }

    
    private void SetProperty_FCustomReliefLocationDataDirect(LayerToCustomReliefInfo value)
    {
        Implementation.SetProperty_FCustomReliefLocationDataDirect(value?.Implementation);
    }

    /// <summary>
    /// Mode has no forwarder in this class. Its storage is decided entirely by the derived type
    /// through the two abstract accessors below.
    /// </summary>
    public RT_PCB.TPadMode Mode
    {
        get => GetProperty_Mode();
        set => SetProperty_Mode(value);
    }

    protected abstract RT_PCB.TPadMode GetProperty_Mode();
        protected abstract void SetProperty_Mode(RT_PCB.TPadMode aValue);

    // Index wrappers
    public StackObject._IsHoleStraddling IsHoleStraddling => this;

    
    /// <summary>
    /// This indexer is reachable only through the _IsHoleStraddling interface, which the
    /// IsHoleStraddling property returns. For example, via.IsHoleStraddling[layer] = true ends up
    /// calling SetProperty_IsHoleStraddling(layer, true).
    /// </summary>
    bool StackObject._IsHoleStraddling.this[RT_PCB.TV7_LayerWrapper l]
    {
        get => GetProperty_IsHoleStraddling(l);
        set => SetProperty_IsHoleStraddling(l, value);
    }

    public StackObject._ThermalReliefDataType ThermalReliefDataType => this;

    
    /// <summary>
    /// It is read and written per layer, so setting the type for one layer leaves the entries for
    /// other layers untouched in the wrapper.
    /// </summary>
    RT_PCB.TPadViaThermalReliefDataType StackObject._ThermalReliefDataType.this[RT_PCB.TV7_LayerWrapper aDataForLayer]
    {
        get => GetProperty_ThermalReliefDataType(aDataForLayer);
        set => SetProperty_ThermalReliefDataType(aDataForLayer, value);
    }

    public StackObject._ThermalReliefData ThermalReliefData => this;

    
    RT_PCB.TPadViaThermalReliefData StackObject._ThermalReliefData.this[RT_PCB.TV7_LayerWrapper aDataForLayer]
    {
        get => GetProperty_ThermalReliefData(aDataForLayer);
        set => SetProperty_ThermalReliefData(aDataForLayer, value);
    }

    /// <summary>
    /// The iterator is fetched fresh from the implementation on every read; nothing is cached in
    /// the wrapper.
    /// </summary>
    public RT_PCB.IStackObjectThermalReliefIterator ThermalReliefsIterator => GetProperty_ThermalReliefsIterator();

    
    public int ManualThermalReliefsCount => GetProperty_ManualThermalReliefsCount();

    public StackObject._CustomReliefInfo CustomReliefInfo => this;

    
    /// <summary>
    /// The getter wraps and the setter unwraps, so assigning null for a layer passes null to the
    /// implementation.
    /// </summary>
    CustomReliefInfo StackObject._CustomReliefInfo.this[RT_PCB.TV7_LayerWrapper aLayer]
    {
        get => GetProperty_CustomReliefInfo(aLayer);
        set => SetProperty_CustomReliefInfo(aLayer, value);
    }

    
    /// <summary>
    /// Reads go through the direct getter and writes go through SetEditCustomReliefLayer, so a
    /// written value is reported back only if the implementation stores it where the direct getter
    /// reads it.
    /// </summary>
    public RT_PCB.TV7_LayerWrapper EditCustomReliefLayer
    {
        get => GetProperty_FEditCustomReliefLayerDirect();
        set => SetEditCustomReliefLayer(value);
    }

    
    /// <summary>
    /// Each read creates a new adapted sequence over the implementation's current back drills.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Melnotro.Pcb.DataModel.Wrappers.StackObject> BackDrills => GetState_BackDrills();

    
    public double FPropagationDelayDirect
    {
        get => GetProperty_FPropagationDelayDirect();
        set => SetProperty_FPropagationDelayDirect(value);
    }

    
    public LayerToCustomReliefInfo FCustomReliefLocationDataDirect
    {
        get => GetProperty_FCustomReliefLocationDataDirect();
        set => SetProperty_FCustomReliefLocationDataDirect(value);
    }

    /// <summary>
    /// The accessors from here to SetProperty_SolderMaskExpansionFromHoleEdge are protected
    /// virtual. Public members such as TopBackDrillStopLayer, XPadOffset and
    /// SolderMaskExpansionFromHoleEdge call them, so a derived override changes what those public
    /// members return.
    /// </summary>
    protected virtual RT_PCB.TV7_LayerWrapper GetProperty_BottomBackDrillStopLayer()
    {
        return Implementation.GetProperty_BottomBackDrillStopLayer();
    }

    protected virtual RT_PCB.TV7_LayerWrapper GetProperty_TopBackDrillStopLayer()
    {
        return Implementation.GetProperty_TopBackDrillStopLayer();
    }

    protected virtual bool GetProperty_Plated()
    {
        return Implementation.GetProperty_Plated();
    }

    protected virtual bool AllowEditConductorByPadEdge()
    {
        return Implementation.AllowEditConductorByPadEdge();
    }

    /// <summary>
    /// This accessor backs the explicit XPadOffset indexer; the Y counterpart below backs
    /// YPadOffset.
    /// </summary>
    protected virtual int GetProperty_XPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper l)
    {
        return Implementation.GetProperty_XPadOffsetOnLayer(l);
    }

    protected virtual int GetProperty_YPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper l)
    {
        return Implementation.GetProperty_YPadOffsetOnLayer(l);
    }

    protected virtual void SetProperty_XPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper l, int aValue)
    {
        Implementation.SetProperty_XPadOffsetOnLayer(l, aValue);
    }

    protected virtual void SetProperty_YPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper l, int aValue)
    {
        Implementation.SetProperty_YPadOffsetOnLayer(l, aValue);
    }

    protected virtual bool GetProperty_SolderMaskExpansionFromHoleEdge()
    {
        return Implementation.GetProperty_SolderMaskExpansionFromHoleEdge();
    }

    protected virtual void SetProperty_SolderMaskExpansionFromHoleEdge(bool aValue)
    {
        Implementation.SetProperty_SolderMaskExpansionFromHoleEdge(aValue);
    }

    /// <summary>
    /// HoleSize goes through the virtual pair below, so a derived class can intercept both reading
    /// and writing the hole size.
    /// </summary>
    public int HoleSize
    {
        get => GetProperty_HoleSize();
        set => SetProperty_HoleSize(value);
    }

    protected virtual int GetProperty_HoleSize()
    {
        return Implementation.GetProperty_HoleSize();
    }

    protected virtual void SetProperty_HoleSize(int aValue)
    {
        Implementation.SetProperty_HoleSize(aValue);
    }

    protected virtual void SwapPadParametersOnLayers(RT_PCB.TV7_LayerWrapper aTopLayer, RT_PCB.TV7_LayerWrapper aBottomLayer)
    {
        Implementation.SwapPadParametersOnLayers(aTopLayer, aBottomLayer);
    }

    /// <summary>
    /// aSource is unwrapped before the call, so a null source reaches the implementation as null.
    /// </summary>
    protected virtual void UpdateParametersOnLayersFromExternalSource(RT_PCB.TV7_LayerWrapper aToLayer, RT_PCB.TV7_LayerWrapper aFromLayer, StackObject aSource)
    {
        Implementation.UpdateParametersOnLayersFromExternalSource(aToLayer, aFromLayer, aSource?.Implementation);
    }

    protected virtual void ReplaceGeneralLayer(RT_PCB.TV7_LayerWrapper aLayerFrom, RT_PCB.TV7_LayerWrapper aLayerTo)
    {
        Implementation.ReplaceGeneralLayer(aLayerFrom, aLayerTo);
    }

    /// <summary>
    /// The abstract members up to RecalculateSplitPlaneConnections have no default forwarding; each
    /// concrete wrapper must implement them.
    /// </summary>
    public abstract bool DefinedOnLayer(RT_PCB.TV7_LayerWrapper aLayer);
    
    public abstract bool DefinedOnLayer_Strict(RT_PCB.TV7_LayerWrapper aLayer);
    
    public abstract RT_PCB.IPCB_LayerIterator DefinitionLayerIterator();

    /// <summary>
    /// aBoard defaults to null, so callers may omit it.
    /// </summary>
    public abstract RT_PCB.IPCB_LayerIterator StackLayerIterator(Primitive aBoard = null);

    public abstract void RecalculateSplitPlaneConnections();
    
    public virtual void AdjustStackObject()
    {
        Implementation.AdjustStackObject();
    }

    
    /// <summary>
    /// This forwards to a method with the _IStackObjectImplementation suffix rather than a
    /// same-named one, so an override here is the place to change the expansion that callers see
    /// for maskLayer.
    /// </summary>
    public virtual int GetState_Calculated_SolderMaskExpansion(RT_PCB.TV7_LayerWrapper maskLayer)
    {
        return Implementation.GetState_Calculated_SolderMaskExpansion_IStackObjectImplementation(maskLayer);
    }

    public bool GetState_Calculated_IsTentingTop()
    {
        return Implementation.GetState_Calculated_IsTentingTop();
    }

    public bool GetState_Calculated_IsTentingBottom()
    {
        return Implementation.GetState_Calculated_IsTentingBottom();
    }

    /// <summary>
    /// The plain and Ex forms are separate implementation calls; the wrapper does not derive one
    /// from the other.
    /// </summary>
    public bool PadConnectedOnLayer(RT_PCB.TV7_LayerWrapper layer)
    {
        return Implementation.PadConnectedOnLayer(layer);
    }

    public bool PadConnectedOnLayerEx(RT_PCB.TV7_LayerWrapper layer)
    {
        return Implementation.PadConnectedOnLayerEx(layer);
    }

    
    public void RestoreUnusedPads()
    {
        Implementation.RestoreUnusedPads();
    }

    
    /// <summary>
    /// preserveStartEnd defaults to true when the caller omits it.
    /// </summary>
    public virtual void RemoveUnusedPads(bool preserveStartEnd = true)
    {
        Implementation.RemoveUnusedPads(preserveStartEnd);
    }
    
    public virtual bool IntersectLayer(RT_PCB.TV7_LayerWrapper aLayer)
    {
        return Implementation.IntersectLayer(aLayer);
    }

    public virtual void StopCustomEditors()
    {
        Implementation.StopCustomEditors();
    }

    public void RemoveBackDrills()
    {
        Implementation.RemoveBackDrills();
    }

    
    /// <summary>
    /// Registration and unregistration are separate forwarded calls; the wrapper does not track
    /// which state the back drills are in.
    /// </summary>
    public void RegisterBackDrills()
    {
        Implementation.RegisterBackDrills();
    }

    
    public void UnregisterBackDrills()
    {
        Implementation.UnregisterBackDrills();
    }

    
    public void CopyBackDrillsTo(StackObject aTargetObject, RT_PCB.TCopyMode aCopyMode)
    {
        // The target is unwrapped, and aCopyMode is passed through unchanged.
        Implementation.CopyBackDrillsTo(aTargetObject?.Implementation, aCopyMode);
    }

    
    public void AddBackDrill(StackObject backDrill)
    {
        Implementation.AddBackDrill(backDrill?.Implementation);
    }

    
    /// <summary>
    /// This accepts any Primitive, not only a StackObject, and forwards its implementation object.
    /// </summary>
    public bool HasBackDrillVia(Primitive backDrill)
    {
        return Implementation.HasBackDrillVia(backDrill?.Implementation);
    }

    
    public bool IsBackDrillLayer(RT_PCB.TV7_LayerWrapper aLayer)
    {
        return Implementation.IsBackDrillLayer(aLayer);
    }

    
    /// <summary>
    /// aLayer is passed by ref, so any layer the implementation assigns to it is visible to the
    /// caller after the call returns, alongside the int result.
    /// </summary>
    public int GetState_TopUnusedStub(ref RT_PCB.TV7_LayerWrapper aLayer)
    {
        return Implementation.GetState_TopUnusedStub(ref aLayer);
    }

    
    public int GetState_BottomUnusedStub(ref RT_PCB.TV7_LayerWrapper aLayer)
    {
        return Implementation.GetState_BottomUnusedStub(ref aLayer);
    }

    public bool IsBackDrillsPresent()
    {
        return Implementation.IsBackDrillsPresent();
    }

    /// <summary>
    /// The target is a ContainedObject, so thermal reliefs can be copied to any contained object
    /// whose implementation accepts them; a null target arrives as null.
    /// </summary>
    public void CopyThermalReliefTo(ContainedObject p)
    {
        Implementation.CopyThermalReliefTo(p?.Implementation);
    }

    public void RemoveThermalRelief(RT_PCB.TV7_LayerWrapper aDataForLayer)
    {
        Implementation.RemoveThermalRelief(aDataForLayer);
    }

    public void SetAllThermalReliefsToRule()
    {
        Implementation.SetAllThermalReliefsToRule();
    }

    /// <summary>
    /// The comparison is delegated entirely to the implementation, and a null aObj is passed
    /// through as null.
    /// </summary>
    public bool EqualsThermalReliefs(StackObject aObj)
    {
        return Implementation.EqualsThermalReliefs(aObj?.Implementation);
    }

    /// <summary>
    /// The wrapper only passes the parameter list through; which way the data moves is decided by
    /// the implementation.
    /// </summary>
    public void SetThermalReliefsAsParamString(RT_ParameterList.IParameterList parameters)
    {
        Implementation.SetThermalReliefsAsParamString(parameters);
    }

    public void GetThermalReliefsFromParamString(RT_ParameterList.IParameterList parameters)
    {
        Implementation.GetThermalReliefsFromParamString(parameters);
    }

    public void SetPropagationDelayAsParamString(RT_ParameterList.IParameterList parameters)
    {
        Implementation.SetPropagationDelayAsParamString(parameters);
    }

    public void GetPropagationDelayFromParamString(RT_ParameterList.IParameterList parameters)
    {
        Implementation.GetPropagationDelayFromParamString(parameters);
    }

    /// <summary>
    /// The Internal variants are distinct implementation calls, not aliases; each of the four
    /// update methods forwards to its own target.
    /// </summary>
    public void UpdateSolderMaskExpansionMode()
    {
        Implementation.UpdateSolderMaskExpansionMode();
    }

    public void UpdateSolderMaskExpansionModeInternal()
    {
        Implementation.UpdateSolderMaskExpansionModeInternal();
    }

    public void UpdatePasteMaskExpansionMode()
    {
        Implementation.UpdatePasteMaskExpansionMode();
    }

    public void UpdatePasteMaskExpansionModeInternal()
    {
        Implementation.UpdatePasteMaskExpansionModeInternal();
    }

    public int CustomReliefsCount()
    {
        return Implementation.CustomReliefsCount();
    }
    
    public bool HasCustomReliefs()
    {
        return Implementation.HasCustomReliefs();
    }
    
    public bool HasAutoReliefs()
    {
        return Implementation.HasAutoReliefs();
    }
    public CalculatedReliefDataEnumerable_intf.ICalculatedReliefDataEnumerable GetCalculated_ReliefList(RT_PCB.TV7_LayerWrapper aLayer)
    {
        return Implementation.GetCalculated_ReliefList(aLayer);
    }

    /// <summary>
    /// The bool result and the ref resultRelief both come from the implementation, so resultRelief
    /// may have been written when the call returns.
    /// </summary>
    public bool GetCalculatedReliefAtLocation(RT_PCB.TV7_LayerWrapper aLayer, RT_PCB.TCoordPointWrapper aLocation,
        ref PcbCustomReliefDefs.TCalculatedReliefData resultRelief)
    {
        return Implementation.GetCalculatedReliefAtLocation(aLayer, aLocation, ref resultRelief);
    }
    public void EditCustomReliefOnLayer(RT_PCB.TV7_LayerWrapper aLayer)
    {
        Implementation.EditCustomReliefOnLayer(aLayer);
    }
    public void ExportCustomReliefToParameters(RT_ParameterList.IParameterList aParameters)
    {
        Implementation.ExportCustomReliefToParameters(aParameters);
    }
    
    public void ImportCustomReliefFromParameters(RT_ParameterList.IParameterList aParameters)
    {
        Implementation.ImportCustomReliefFromParameters(aParameters);
    }
    public RT_PCB.IPCB_RegionShape GetShapeForCustomRelief(RT_PCB.TV7_LayerWrapper aLayer)
    {
        return Implementation.GetShapeForCustomRelief(aLayer);
    }
    
    public void ClearCustomRelief(RT_PCB.TV7_LayerWrapper aLayer)
    {
        Implementation.ClearCustomRelief(aLayer);
    }
    
    /// <summary>
    /// Custom reliefs can be placed by a shape and location, as here, or by an edge index and a
    /// parameter value along that edge, as in AddCustomRelief below.
    /// </summary>
    public void AddCustomReliefAt(RT_PCB.TV7_LayerWrapper aLayer, RT_PCB.IPCB_RegionShape aShape, RT_PCB.TCoordPointWrapper aLocation)
    {
        Implementation.AddCustomReliefAt(aLayer, aShape, aLocation);
    }

    public void RemoveCustomReliefAt(RT_PCB.TV7_LayerWrapper aLayer, RT_PCB.IPCB_RegionShape aShape, RT_PCB.TCoordPointWrapper aLocation)
    {
        Implementation.RemoveCustomReliefAt(aLayer, aShape, aLocation);
    }

    /// <summary>
    /// aEdgeIndex and aParameter are passed through unchecked; the implementation interprets them.
    /// </summary>
    public void AddCustomRelief(RT_PCB.TV7_LayerWrapper aLayer, int aEdgeIndex, double aParameter)
    {
        Implementation.AddCustomRelief(aLayer, aEdgeIndex, aParameter);
    }

    public void RemoveCustomRelief(RT_PCB.TV7_LayerWrapper aLayer, int aEdgeIndex, double aParameter)
    {
        Implementation.RemoveCustomRelief(aLayer, aEdgeIndex, aParameter);
    }
    
    // Index wrappers
    public StackObject._VSplitPlanes vSplitPlanes => this;

    
    /// <summary>
    /// This is reached through the vSplitPlanes property, so via.vSplitPlanes[layer] returns the
    /// SplitPlane wrapper for that layer, and assigning to it stores or clears the plane for that
    /// layer.
    /// </summary>
    SplitPlane StackObject._VSplitPlanes.this[RT_PCB.TV7_LayerWrapper intPlaneTPCB_Layer]
    {
        get => GetProperty_vSplitPlanes(intPlaneTPCB_Layer);
        set => SetProperty_vSplitPlanes(intPlaneTPCB_Layer, value);
    }

    public RT_PCB.IPCB_PadViaTemplateLink TemplateLink
    {
        get => GetProperty_TemplateLink();
        set => SetProperty_TemplateLink(value);
    }


    
    /// <summary>
    /// This forwards a layer and returns whatever layer the implementation maps it to in this
    /// object's stack.
    /// </summary>
    public RT_PCB.TV7_LayerWrapper MapToStackLayer(RT_PCB.TV7_LayerWrapper aLayer)
    {
        return Implementation.MapToStackLayer(aLayer);
    }

    public bool HasLayerConnectionEx(RT_PCB.TV7_LayerWrapper aLayer)
    {
        return Implementation.HasLayerConnectionEx(aLayer);
    }

    /// <summary>
    /// InvalidateCache is virtual while ResetCache is not, so only invalidation can be extended by
    /// a derived class.
    /// </summary>
    public virtual void InvalidateCache()
    {
        Implementation.InvalidateCache();
    }

    public void ResetCache()
    {
        Implementation.ResetCache();
    }

    
    /// <summary>
    /// These read-only properties re-query the implementation on every access; none of them store a
    /// value in the wrapper.
    /// </summary>
    public PCBDataModel.Interfaces.StackObject.IPCBDM_StackObject DMStackObject => GetProperty_DMStackObject();
    public RT_PCB.IPCB_StackCache Cache => GetProperty_Cache();
    public LayerStack LayerStack
    {
        get => GetProperty_LayerStack();
        set => SetProperty_LayerStack(value);
    }
    public BoardRegion BoardRegion => GetProperty_BoardRegion();
    public RT_PCB.TV7_LayerWrapper TopLayer => GetProperty_TopLayer();
    public RT_PCB.TV7_LayerWrapper BottomLayer => GetProperty_BottomLayer();
    public RT_PCB.TV7_LayerWrapper TopSignalLayer => GetProperty_TopSignalLayer();
    public RT_PCB.TV7_LayerWrapper BottomSignalLayer => GetProperty_BottomSignalLayer();
    public RT_PCB.IPCB_SafeLayerToBoolean RemovedPads => GetProperty_RemovedPads();
    public int TopUnusedStub => GetProperty_TopUnusedStub();
    public int BottomUnusedStub => GetProperty_BottomUnusedStub();
    /// <summary>
    /// The public name HoleOversized reads through GetProperty_HoleOversize.
    /// </summary>
    public int HoleOversized => GetProperty_HoleOversize();
    /// <summary>
    /// The back-drill stop layers go through the protected virtual getters, so derived overrides
    /// apply here.
    /// </summary>
    public RT_PCB.TV7_LayerWrapper TopBackDrillStopLayer => GetProperty_TopBackDrillStopLayer();
    public RT_PCB.TV7_LayerWrapper BottomBackDrillStopLayer => GetProperty_BottomBackDrillStopLayer();
    public bool BackDrillSource => GetProperty_BackDrillSource();

    public bool HasPlaneConnection => GetProperty_HasPlaneConnection();
    public int HolePositiveTolerance
    {
        get => GetProperty_HolePositiveTolerance();
        set => SetProperty_HolePositiveTolerance(value);
    }
    public int HoleNegativeTolerance
    {
        get => GetProperty_HoleNegativeTolerance();
        set => SetProperty_HoleNegativeTolerance(value);
    }
    public bool SolderMaskExpansionFromHoleEdge
    {
        get => GetProperty_SolderMaskExpansionFromHoleEdge();
        set => SetProperty_SolderMaskExpansionFromHoleEdge(value);
    }
    
    // Index wrappers
    public StackObject._XPadOffset XPadOffset => this;

    
    /// <summary>
    /// XPadOffset and YPadOffset both need an int indexer keyed by a layer. Only separate
    /// explicitly implemented interfaces let both exist on one class.
    /// </summary>
    int StackObject._XPadOffset.this[RT_PCB.TV7_LayerWrapper l]
    {
        get => GetProperty_XPadOffsetOnLayer(l);
        set => SetProperty_XPadOffsetOnLayer(l, value);
    }

    public StackObject._YPadOffset YPadOffset => this;

    
    /// <summary>
    /// This forwards to the virtual Y-offset accessors, so derived overrides apply to
    /// obj.YPadOffset[layer] as well.
    /// </summary>
    int StackObject._YPadOffset.this[RT_PCB.TV7_LayerWrapper l]
    {
        get => GetProperty_YPadOffsetOnLayer(l);
        set => SetProperty_YPadOffsetOnLayer(l, value);
    }

    /// <summary>
    /// This is a direct cast evaluated on every forwarding call. If the inherited implementation
    /// object does not implement IStackObjectImplementation, every member throws
    /// InvalidCastException.
    /// </summary>
    internal StackObj_intf.IStackObjectImplementation Implementation => (StackObj_intf.IStackObjectImplementation)implementation;
    
    /// <summary>
    /// Each nested interface declares one layer-keyed get/set indexer. The class implements them
    /// all explicitly and returns itself from the matching public property.
    /// </summary>
    public interface _CustomReliefInfo
    {
        CustomReliefInfo this[RT_PCB.TV7_LayerWrapper aLayer] { get; set; }
    }

    public interface _IsHoleStraddling
    {
        bool this[RT_PCB.TV7_LayerWrapper l] { get; set; }
    }

    public interface _ThermalReliefData
    {
        RT_PCB.TPadViaThermalReliefData this[RT_PCB.TV7_LayerWrapper aDataForLayer] { get; set; }
    }

    public interface _ThermalReliefDataType
    {
        RT_PCB.TPadViaThermalReliefDataType this[RT_PCB.TV7_LayerWrapper aDataForLayer] { get; set; }
    }

    public interface _VSplitPlanes
    {
        SplitPlane this[RT_PCB.TV7_LayerWrapper intPlaneTPCB_Layer] { get; set; }
    }

    public interface _XPadOffset
    {
        int this[RT_PCB.TV7_LayerWrapper l] { get; set; }
    }

    public interface _YPadOffset
    {
        int this[RT_PCB.TV7_LayerWrapper l] { get; set; }
    }
}
