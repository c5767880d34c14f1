/*
 * Adapts one ILayerObjectImplementationIterator, held in FIterator, to four iterator interfaces:
 * the managed ILayerObjectIterator plus three RT_PCB iterator interfaces. The protected methods
 * forward to FIterator, and nearly every interface member routes through them, so forwarding
 * behaviour changes in one place. All interfaces share the same FIterator, which means they also
 * share one iteration position and one filter state. The AddFilter methods return whatever
 * iterator FIterator hands back, which is not this wrapper.
 */
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;
/// <summary>
/// Class to iterate layer objects.
/// </summary>
public class LayerObjectIteratorWrapper : RT_PCB.IPCB_LayerIterator, ILayerObjectIterator, RT_PCB.IPCB_LayerObjectIterator, RT_PCB.IPCB_LayerObjectIterator_LayerUsage
{
    #region Private
    /// <summary>
    /// Every interface moves this one object, so a Next through one interface also advances the
    /// others. The field is internal and writable, so code in the assembly can swap it after
    /// construction.
    /// </summary>
    internal LayerObj_intf.ILayerObjectImplementationIterator FIterator;

    #endregion //Private


    #region Protected

    protected bool First()
    {
        return this.FIterator.First();
    }


    protected void SetBeforeFirst()
    {
        this.FIterator.SetBeforeFirst();
    }


    protected bool Next()
    {
        return this.FIterator.Next();
    }


    /// <summary>
    /// Returns the current layer as TV7_LayerWrapper; the RT_PCB interface members cast this result
    /// to Basic.TV7_Layer.
    /// </summary>
    protected RT_PCB.TV7_LayerWrapper Layer()
    {
        return this.FIterator.Layer();
    }


    /// <summary>
    /// Returns FIterator's own result, so further calls chained on it go past this class.
    /// </summary>
    protected RT_PCB.IPCB_LayerIterator AddFilter_SignalLayers()
    {
        return this.FIterator.AddFilter_SignalLayers();
    }


    protected RT_PCB.IPCB_LayerIterator AddFilter_ElectricalLayers()
    {
        return this.FIterator.AddFilter_ElectricalLayers();
    }


    protected RT_PCB.IPCB_LayerIterator AddFilter_InternalPlaneLayers()
    {
        return this.FIterator.AddFilter_InternalPlaneLayers();
    }


    protected RT_PCB.IPCB_LayerIterator AddFilter_MechanicalLayers()
    {
        return this.FIterator.AddFilter_MechanicalLayers();
    }


    protected RT_PCB.IPCB_LayerIterator AddFilter_MiscLayers()
    {
        return this.FIterator.AddFilter_MiscLayers();
    }


    /// <summary>
    /// The two overloads take an IPCB_LayerSet or a TLayerPartitionSet, and each goes to the
    /// matching overload on FIterator.
    /// </summary>
    protected RT_PCB.IPCB_LayerIterator AddFilter_LayerSet(RT_PCB.IPCB_LayerSet aLayerSet)
    {
        return this.FIterator.AddFilter_LayerSet(aLayerSet);
    }


    protected RT_PCB.IPCB_LayerIterator AddFilter_LayerSet(RT_PCB.TLayerPartitionSet aLayerSet)
    {
        return this.FIterator.AddFilter_LayerSet(aLayerSet);
    }
    
    
    /// <summary>
    /// Fetches the current layer object from FIterator and returns its managed LayerObject wrapper
    /// through BaseWrapper.GetManagedWrapper.
    /// </summary>
    protected LayerObject LayerObject()
    {
        return BaseWrapper.GetManagedWrapper<LayerObject>(this.FIterator.LayerObject());
    }
    
    
    /// <summary>
    /// Returns the raw RT_PCB object with no managed wrapper. FIterator must also implement
    /// IPCB_LayerObjectIterator; if it does not, the cast throws InvalidCastException.
    /// </summary>
    protected RT_PCB.IPCB_LayerObject _LayerObject()
    {
        return ((RT_PCB.IPCB_LayerObjectIterator)this.FIterator).LayerObject();
    }
    
    /// <summary>
    /// Uses the same cast pattern: FIterator must implement IPCB_LayerObjectIterator_LayerUsage, or
    /// both this getter and the setter below throw.
    /// </summary>
    protected bool GetState_UseInSingleLayerMode()
    {
        return ((RT_PCB.IPCB_LayerObjectIterator_LayerUsage)this.FIterator).GetState_UseInSingleLayerMode();
    }
    
    protected void SetState_UseInSingleLayerMode(bool aValue)
    {
        ((RT_PCB.IPCB_LayerObjectIterator_LayerUsage)this.FIterator).SetState_UseInSingleLayerMode(aValue);
    }

    #endregion //Protected

    #region Public

    /// <summary>
    /// Stores the iterator without a null check, so a null argument only fails at the first
    /// forwarded call.
    /// </summary>
    public LayerObjectIteratorWrapper(LayerObj_intf.ILayerObjectImplementationIterator aIterator)
    {
        this.FIterator = aIterator;
    }

    /// <summary>
    /// Wraps FIterator's layer object directly rather than calling the protected LayerObject; both
    /// give the same managed wrapper.
    /// </summary>
    LayerObject ILayerObjectIterator.LayerObject()
    {
        return BaseWrapper.GetManagedWrapper<LayerObject>(this.FIterator.LayerObject());
    }

    /// <summary>
    /// The RT_PCB view gets the raw interface object through _LayerObject, not a managed wrapper.
    /// </summary>
    RT_PCB.IPCB_LayerObject RT_PCB.IPCB_LayerObjectIterator.LayerObject()
    {
        return this._LayerObject();
    }


    bool RT_PCB.IPCB_LayerObjectIterator_LayerUsage.GetState_UseInSingleLayerMode()
    {
        return this.GetState_UseInSingleLayerMode();
    }


    void RT_PCB.IPCB_LayerObjectIterator_LayerUsage.SetState_UseInSingleLayerMode(bool AValue)
    {
        this.SetState_UseInSingleLayerMode(AValue);
    }


    bool ILayerObjectIterator.First()
    {
        return this.First();
    }


    void ILayerObjectIterator.SetBeforeFirst()
    {
        this.SetBeforeFirst();
    }


    bool ILayerObjectIterator.Next()
    {
        return this.Next();
    }


    RT_PCB.TV7_LayerWrapper ILayerObjectIterator.Layer()
    {
        return this.Layer();
    }


    RT_PCB.IPCB_LayerIterator ILayerObjectIterator.AddFilter_SignalLayers()
    {
        return this.AddFilter_SignalLayers();
    }


    RT_PCB.IPCB_LayerIterator ILayerObjectIterator.AddFilter_ElectricalLayers()
    {
        return this.AddFilter_ElectricalLayers();
    }


    RT_PCB.IPCB_LayerIterator ILayerObjectIterator.AddFilter_InternalPlaneLayers()
    {
        return this.AddFilter_InternalPlaneLayers();
    }


    RT_PCB.IPCB_LayerIterator ILayerObjectIterator.AddFilter_MechanicalLayers()
    {
        return this.AddFilter_MechanicalLayers();
    }


    RT_PCB.IPCB_LayerIterator ILayerObjectIterator.AddFilter_MiscLayers()
    {
        return this.AddFilter_MiscLayers();
    }


    RT_PCB.IPCB_LayerIterator ILayerObjectIterator.AddFilter_LayerSet(RT_PCB.IPCB_LayerSet argLayerSet)
    {
        return this.AddFilter_LayerSet(argLayerSet);
    }


    /// <summary>
    /// Of the interfaces implemented here, only ILayerObjectIterator has the TLayerPartitionSet
    /// overload; the RT_PCB AddFilter_LayerSet members take IPCB_LayerSet only.
    /// </summary>
    RT_PCB.IPCB_LayerIterator ILayerObjectIterator.AddFilter_LayerSet(RT_PCB.TLayerPartitionSet argLayerSet)
    {
        return this.AddFilter_LayerSet(argLayerSet);
    }
    
    
    /// <summary>
    /// Always throws NotSupportedException, and each RT_PCB interface's
    /// DoNotUse_AddFilter_LayerSet_10 forwards here.
    /// </summary>
    public void DoNotUse_AddFilter_LayerSet_10()
    {
        throw new System.NotSupportedException();
    }
    #endregion //Public
    #region Explicit realization
    
    /// <summary>
    /// The RT_PCB interfaces share member names, so each is implemented explicitly. Each set
    /// differs only in the interface it satisfies, and all of them reach the same protected
    /// methods.
    /// </summary>
    bool RT_PCB.IPCB_LayerObjectIterator.First()
    {
        return this.First();
    }


    void RT_PCB.IPCB_LayerObjectIterator.SetBeforeFirst()
    {
        this.SetBeforeFirst();
    }


    bool RT_PCB.IPCB_LayerObjectIterator.Next()
    {
        return this.Next();
    }


    /// <summary>
    /// Casts the TV7_LayerWrapper from the protected Layer to Basic.TV7_Layer, the type these
    /// RT_PCB signatures return. The ILayerObjectIterator version returns the wrapper without a
    /// cast.
    /// </summary>
    Basic.TV7_Layer RT_PCB.IPCB_LayerObjectIterator.Layer()
    {
        return (Basic.TV7_Layer)this.Layer();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerObjectIterator.AddFilter_SignalLayers()
    {
        return this.AddFilter_SignalLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerObjectIterator.AddFilter_ElectricalLayers()
    {
        return this.AddFilter_ElectricalLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerObjectIterator.AddFilter_InternalPlaneLayers()
    {
        return this.AddFilter_InternalPlaneLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerObjectIterator.AddFilter_MechanicalLayers()
    {
        return this.AddFilter_MechanicalLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerObjectIterator.AddFilter_MiscLayers()
    {
        return this.AddFilter_MiscLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerObjectIterator.AddFilter_LayerSet(RT_PCB.IPCB_LayerSet argLayerSet)
    {
        return this.AddFilter_LayerSet(argLayerSet);
    }


    void RT_PCB.IPCB_LayerObjectIterator.DoNotUse_AddFilter_LayerSet_10()
    {
        this.DoNotUse_AddFilter_LayerSet_10();
    }


    bool RT_PCB.IPCB_LayerIterator.First()
    {
        return this.First();
    }


    void RT_PCB.IPCB_LayerIterator.SetBeforeFirst()
    {
        this.SetBeforeFirst();
    }


    bool RT_PCB.IPCB_LayerIterator.Next()
    {
        return this.Next();
    }


    Basic.TV7_Layer RT_PCB.IPCB_LayerIterator.Layer()
    {
        return (Basic.TV7_Layer)this.Layer();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerIterator.AddFilter_SignalLayers()
    {
        return this.AddFilter_SignalLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerIterator.AddFilter_ElectricalLayers()
    {
        return this.AddFilter_ElectricalLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerIterator.AddFilter_InternalPlaneLayers()
    {
        return this.AddFilter_InternalPlaneLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerIterator.AddFilter_MechanicalLayers()
    {
        return this.AddFilter_MechanicalLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerIterator.AddFilter_MiscLayers()
    {
        return this.AddFilter_MiscLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerIterator.AddFilter_LayerSet(RT_PCB.IPCB_LayerSet argLayerSet)
    {
        return this.AddFilter_LayerSet(argLayerSet);
    }
    
    
    void RT_PCB.IPCB_LayerIterator.DoNotUse_AddFilter_LayerSet_10()
    {
        this.DoNotUse_AddFilter_LayerSet_10();
    }
    
    
    /// <summary>
    /// The layer-usage interface repeats the same forwarding set once more; its state accessors are
    /// implemented earlier.
    /// </summary>
    bool RT_PCB.IPCB_LayerObjectIterator_LayerUsage.First()
    {
        return this.First();
    }


    void RT_PCB.IPCB_LayerObjectIterator_LayerUsage.SetBeforeFirst()
    {
        this.SetBeforeFirst();
    }


    bool RT_PCB.IPCB_LayerObjectIterator_LayerUsage.Next()
    {
        return this.Next();
    }


    Basic.TV7_Layer RT_PCB.IPCB_LayerObjectIterator_LayerUsage.Layer()
    {
        return (Basic.TV7_Layer)this.Layer();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerObjectIterator_LayerUsage.AddFilter_SignalLayers()
    {
        return this.AddFilter_SignalLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerObjectIterator_LayerUsage.AddFilter_ElectricalLayers()
    {
        return this.AddFilter_ElectricalLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerObjectIterator_LayerUsage.AddFilter_InternalPlaneLayers()
    {
        return this.AddFilter_InternalPlaneLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerObjectIterator_LayerUsage.AddFilter_MechanicalLayers()
    {
        return this.AddFilter_MechanicalLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerObjectIterator_LayerUsage.AddFilter_MiscLayers()
    {
        return this.AddFilter_MiscLayers();
    }


    RT_PCB.IPCB_LayerIterator RT_PCB.IPCB_LayerObjectIterator_LayerUsage.AddFilter_LayerSet(RT_PCB.IPCB_LayerSet argLayerSet)
    {
        return this.AddFilter_LayerSet(argLayerSet);
    }
    
    
    void RT_PCB.IPCB_LayerObjectIterator_LayerUsage.DoNotUse_AddFilter_LayerSet_10()
    {
        this.DoNotUse_AddFilter_LayerSet_10();
    }
    #endregion //Explicit realization
}
