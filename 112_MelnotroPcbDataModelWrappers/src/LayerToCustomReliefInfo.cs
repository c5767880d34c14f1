/*
 * Maps layers, keyed by RT_PCB.TV7_LayerWrapper, to CustomReliefInfo values, with the dictionary
 * itself held by a native implementation. Values cross the boundary as implementations. On the way
 * in, each CustomReliefInfo is reduced to value?.Implementation; on the way out, GetManagedWrapper
 * turns the native value back into a CustomReliefInfo. The public constructor creates the native
 * object and then calls InitAfterCreation with no arguments. The remaining methods forward to
 * Implementation, and Keys and Values wrap native collections in enumerables.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;

namespace Melnotro.Pcb.DataModel.Wrappers
{
  /// <summary>
  /// Implements its own _Items interface, so Items can return this object as a layer-keyed indexer
  /// view.
  /// </summary>
  public class LayerToCustomReliefInfo : BaseWrapper, LayerToCustomReliefInfo._Items
  {
    public interface _Items
    {
      CustomReliefInfo this[RT_PCB.TV7_LayerWrapper key] { get; set; }
    }

    /// <summary>
    /// InvokeCreateImplementation runs first because InitAfterCreation is called through
    /// Implementation, which reads the field CreateImplementation sets.
    /// </summary>
    public LayerToCustomReliefInfo()
    : base(false, false)
    {
      InvokeCreateImplementation();
      Implementation.InitAfterCreation(
        );
    }

    /// <summary>
    /// Needed to avoid conflict with parameterless wizard constructors in derived classes
    /// </summary>
    protected LayerToCustomReliefInfo(bool dummy1, bool dummy2)
    : base(false, false)
    {
    }

    internal static LayerToCustomReliefInfo CreateDefault()
    {
      return new LayerToCustomReliefInfo(false, false);
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
      // IntPtr.Zero is passed to the factory. The result is stored in the inherited field and
      // linked to this wrapper with SetManagedWrapper before it is returned.
      implementation = NativeImplementationFactory.Instance.CreateLayerToCustomReliefInfoImplementation(IntPtr.Zero);
      implementation.SetManagedWrapper(this);
      return implementation;
    }

    #region Mandatory wrapper implementation for public methods

    /// <summary>
    /// The indexer getters land here; the native value for key is wrapped into a CustomReliefInfo.
    /// </summary>
    private CustomReliefInfo GetItem(RT_PCB.TV7_LayerWrapper key)
    {
      CustomReliefInfo result = GetManagedWrapper<CustomReliefInfo>(Implementation.GetItem(
        key));
      return result;
    }

    private void SetItem(RT_PCB.TV7_LayerWrapper key, CustomReliefInfo value)
    {
      Implementation.SetItem(
        key, value?.Implementation);
    }

    /// <summary>
    /// Keys and Values call these on every access, so each read builds a new enumerable over the
    /// native key or value collection.
    /// </summary>
    private System.Collections.Generic.IEnumerable<RT_PCB.TV7_LayerWrapper> GetKeys()
    {
      return V7_LayerEnumerable.Create(Implementation.GetKeys());
    }

    private System.Collections.Generic.IEnumerable<CustomReliefInfo> GetValues()
    {
      return CustomReliefInfoImplementationEnumerable.Create(Implementation.GetValues());
    }

    public void CopyTo(LayerToCustomReliefInfo aLayerToReliefInfo)
    {
      Implementation.CopyTo(
        aLayerToReliefInfo?.Implementation);
    }

    public void Export_ToParameters(RT_ParameterList.IParameterList aParameters)
    {
      Implementation.Export_ToParameters(
        aParameters);
    }

    public void Import_FromParameters(RT_ParameterList.IParameterList aParameters)
    {
      Implementation.Import_FromParameters(
        aParameters);
    }

    /// <summary>
    /// Unlike CustomReliefInfo.GetEnumerator, this hands back the raw IntPtr from the native side
    /// without wrapping it.
    /// </summary>
    public IntPtr GetEnumerator()
    {
      IntPtr result = (Implementation.GetEnumerator());
      return result;
    }

    public void Add(RT_PCB.TV7_LayerWrapper key, CustomReliefInfo value)
    {
      Implementation.Add(
        key, value?.Implementation);
    }

    public void Clear()
    {
      Implementation.Clear();
    }

    /// <summary>
    /// value is wrapped from value_out whatever the bool result is, so after a false result it
    /// holds the wrapper for whatever the native call left there.
    /// </summary>
    public bool TryGetValue(RT_PCB.TV7_LayerWrapper key, out CustomReliefInfo value)
    {
      PcbCustomRelief_intf.ICustomReliefInfoImplementation value_out;
      bool result = (Implementation.TryGetValue(
        key, out value_out));
      value = GetManagedWrapper<CustomReliefInfo>(value_out);
      return result;
    }

    /// <summary>
    /// Uses the same argument conversion as Add: the CustomReliefInfo goes across as its
    /// implementation, or as null.
    /// </summary>
    public void AddOrSetValue(RT_PCB.TV7_LayerWrapper key, CustomReliefInfo value)
    {
      Implementation.AddOrSetValue(
        key, value?.Implementation);
    }

    public bool ContainsKey(RT_PCB.TV7_LayerWrapper key)
    {
      bool result = (Implementation.ContainsKey(
        key));
      return result;
    }

    public void Remove(RT_PCB.TV7_LayerWrapper key)
    {
      Implementation.Remove(
        key);
    }

    #endregion

    #region Wrapper implementation for C# properties

    public System.Collections.Generic.IEnumerable<RT_PCB.TV7_LayerWrapper> Keys
    {
      get { return GetKeys(); }
    }

    public System.Collections.Generic.IEnumerable<CustomReliefInfo> Values
    {
      get { return GetValues(); }
    }

    #endregion

    /// <summary>
    /// Array indexer
    /// </summary>
    public LayerToCustomReliefInfo._Items Items
    {
      // Returns this object as _Items, exposing only the layer-keyed indexer.
      get { return this; }
    }

    // explicit implementation of how _Items interface is implemented
    CustomReliefInfo _Items.this[RT_PCB.TV7_LayerWrapper key]
    {
      get { return GetItem(key); }
      set { SetItem(key, (CustomReliefInfo)value); }
    }

    /// <summary>
    /// Array indexer
    /// </summary>
    public CustomReliefInfo this[RT_PCB.TV7_LayerWrapper key]
    {
      // Both indexers route to GetItem and SetItem, so reads return a wrapper and writes pass the
      // value's implementation.
      get { return GetItem(key); }
      set { SetItem(key, (CustomReliefInfo)value); }
    }


    [CLSCompliant(false)]
    internal PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation Implementation
    {
      // Casts the base implementation field to the layer-map interface; any other object type
      // would throw InvalidCastException here.
      get { return (PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation)implementation; }
    }
  }
}
