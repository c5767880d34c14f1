using System;
using System.Linq;

using Melnotro;
using Melnotro.Dxp;
using Melnotro.Pcb;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;
using PCBDataModel.Interfaces;
using LayerObj_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents a type of layer stack, i.e. can be used as the type for a capo instance that contains layers.
    /// </summary>
    public abstract class LayerStackBase : PCBDataModelWrapper, LayerStackBase._DisplayName
    {
        /// <summary>
        /// Creates and initializes a LayerStackBaseWrapper
        /// </summary>
        public LayerStackBase() : base(false, false) 
        {
            // As in the other wrappers, the native object is created before InitAfterCreation is
            // called on it.
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        /// <summary>
        /// This constructor skips creation of the native object; a derived class that uses it must
        /// set up the implementation itself before any member is used.
        /// </summary>
        protected LayerStackBase(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// The implementation LayerStackBase for this wrapper
        /// </summary>
        private PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStackBase GetDMLayerStackBase()
        {
            return Implementation.GetDMLayerStackBase();
        }


        private string GetDisplayName(RT_PCB.TLayerNameDisplayMode displayMode)
        {
            return Implementation.GetDisplayName(displayMode);
        }
        private bool GetIsFlex()
        {
            return Implementation.GetIsFlex();
        }
        private string GetName()
        {
            return Implementation.GetName();
        }
        private bool GetShowBottomDielectric()
        {
            return Implementation.GetShowBottomDielectric();
        }
        private bool GetShowTopDielectric()
        {
            return Implementation.GetShowTopDielectric();
        }
        private string GetStackID()
        {
            return Implementation.GetStackID();
        }
        private int GetStateID()
        {
            return Implementation.GetStateID();
        }
        
        private int GetTotalThickness()
        {
            return Implementation.GetTotalThickness();
        }
        
        private uint GetColor()
        {
            return Implementation.GetColor();
        }
        private void SetIsFlex(bool value)
        {
            Implementation.SetIsFlex(value);
        }
        private void SetName(string value)
        {
            Implementation.SetName(value);
        }
        private void SetShowBottomDielectric(bool value)
        {
            Implementation.SetShowBottomDielectric(value);
        }
        private void SetShowTopDielectric(bool value)
        {
            Implementation.SetShowTopDielectric(value);
        }
        private void SetStackID(string value)
        {
            Implementation.SetStackID(value);
        }
        private void SetColor(uint aValue)
        {
            Implementation.SetColor(aValue);
        }

        private bool GetSingleLayerModeIsActive()
        {
            return Implementation.GetSingleLayerModeIsActive();
        }
        private void SetSingleLayerModeIsActive(bool aValue)
        {
            Implementation.SetSingleLayerModeIsActive(aValue);
        }
        private int GetProperty_ID32Direct()
        {
            return Implementation.GetProperty_ID32Direct();
        }
        /// <summary>
        /// Returns the layer at the specified index.
        /// </summary>
        public LayerObject GetLayer(int index)
        {
            // The index refers to the native stack's layer order; MaxLayerIndex gives the upper
            // bound to use with it.
            return BaseWrapper.GetManagedWrapper<LayerObject>(Implementation.GetLayer(index));
        }

        /// <summary>
        /// Returns the index of the given layer.
        /// </summary>
        public int GetLayerIndex(LayerObject layer)
        {
            // A null layer is passed on as a null implementation instead of throwing here; the
            // result for a layer not in the stack is set by the native side.
            return Implementation.GetLayerIndex(layer?.Implementation);
        }

        /// <summary>
        /// Returns the index of the highest layer.
        /// </summary>
        public int MaxLayerIndex()
        {
            return Implementation.MaxLayerIndex();
        }

        /// <summary>
        /// Determines whether the specified layer is enabled in this stack(up).
        /// </summary>
        public bool GetState_Enabled(LayerObject layer)
        {
            return Implementation.GetState_Enabled(layer?.Implementation);
        }
        /// <summary>
        /// Sets whether the specified layer is used by primitives.
        /// </summary>
        public void SetState_UsedByPrims(LayerObject layer, bool isUsed)
        {
            Implementation.SetState_UsedByPrims(layer?.Implementation, isUsed);
        }
        
        /// <summary>
        /// This will search starting at the top layer until a match is found. Useful for cases where the layer
        /// has components of both planes(E.g. Cut-layers)
        /// </summary>
        public LayerObject Find_DirectOrder(RT_PCB.TV7_LayerWrapper layer)
        {
            return BaseWrapper.GetManagedWrapper<LayerObject>(Implementation.Find_DirectOrder(layer));
        }

        /// <summary>
        /// Search for the layer of the given type in the stack. All objects are being returned from stack's top in direct/normal order (without interior planes).
        /// </summary>
        public LayerObject Find_DirectOrder(Guid t, int startIndex)
        {
            return BaseWrapper.GetManagedWrapper<LayerObject>(Implementation.Find_DirectOrder(t, startIndex));
        }

        /// <summary>
        /// Clears the list of layers.
        /// </summary>
        public void Clear()
        {
            Implementation.Clear();
        }

        /// <summary>
        /// Clears the stackLayers.
        /// </summary>
        public void ClearStackLayers()
        {
            Implementation.ClearStackLayers();
        }

        /// <summary>
        /// Returns whether same as.
        /// </summary>
        public bool SameAs(LayerStackBase layerStack)
        {
            return Implementation.SameAs(layerStack?.Implementation);
        }

        /// <summary>
        /// Returns whether the specified layer is in this layer stack.
        /// </summary>
        public bool IsLayerInLayerStack(LayerObject layer)
        {
            return Implementation.IsLayerInLayerStack(layer?.Implementation);
        }

        /// <summary>
        /// Returns whether the specified layer is in this layer stack.
        /// </summary>
        public bool IsLayerInLayerStack(RT_PCB.TV7_LayerWrapper layer)
        {
            return Implementation.IsLayerInLayerStack(layer);
        }

        /// <summary>
        /// Returns the index that corresponds to the passed-in layer, or 0 if not.
        /// </summary>
        public int LayerNumberInStack(RT_PCB.TV7_LayerWrapper layer)
        {
            // A result of 0 means the layer was not found, so valid positions must start above 0;
            // callers must not treat 0 as a position.
            return Implementation.LayerNumberInStack(layer);
        }

        /// <summary>
        /// Returns the index that corresponds to the passed-in layer, or 0 if not.
        /// </summary>
        public int LayerNumberInStack(LayerObject layer)
        {
            return Implementation.LayerNumberInStack(layer?.Implementation);
        }

        /// <summary>
        /// Provides the "span" of layers between two specified layers. 
        /// If any of these layers are flex layers, an exception is raised.
        /// </summary>
        public int LayersNumberSpan(RT_PCB.TV7_LayerWrapper aLayer1, RT_PCB.TV7_LayerWrapper aLayer2)
        {
            // Flex layers cause an exception rather than a span value, so callers working with
            // flex stacks need to guard this call.
            return Implementation.LayersNumberSpan(aLayer1, aLayer2);
        }

        /// <summary>
        /// Provides the distance between two specified electrical layers.
        /// </summary>
        public int LayerToLayerDistance(ElectricalLayer layer1, ElectricalLayer layer2)
        {
            return Implementation.LayerToLayerDistance(layer1?.Implementation, layer2?.Implementation);
        }


        /// <summary>
        /// This function tests whether the span between the specified layers is a single layer or not.
        /// Layers may be specified in either order, however, they must not be the same, otherwise an exception is raised.
        /// Layers are considered equal if their names and types are equal.
        /// If any of these layers are flex layers, an exception is raised.
        /// </summary>
        public bool IsSingleElectricalLayerSpan(RT_PCB.TV7_LayerWrapper aLayer1, RT_PCB.TV7_LayerWrapper aLayer2)
        {
            // Passing the same layer twice throws; two layers count as the same when their names
            // and types match, even if they are distinct objects.
            return Implementation.IsSingleElectricalLayerSpan(aLayer1, aLayer2);
        }

        /// <summary>
        /// Retreives the count of all enabled layers in the stack.
        /// </summary>
        public int Count()
        {
            // Only enabled layers are counted, so this can be lower than the number of layers
            // GetLayer can reach.
            return Implementation.Count();
        }

        /// <summary>
        /// Retrieves the count of all enabled layers of the specified type in this stack.
        /// </summary>
        public int Count(Guid t)
        {
            return Implementation.Count(t);
        }

        /// <summary>
        /// Retrieves the count of all enabled layers of the specified type between the start and stop layers.
        /// </summary>
        public int Count(Guid t, LayerObject start, LayerObject stop)
        {
            return Implementation.Count(t, start?.Implementation, stop?.Implementation);
        }

        /// <summary>
        /// Returns an iterator that is populated up with enabled layers, from bottom to top, in normal order.
        /// </summary>
        public ILayerObjectIterator Iterator()
        {
            // Each native iterator is wrapped in a new object on every call, so two calls give
            // independent iterators.
            return new LayerObjectIteratorWrapper(Implementation.Iterator());
        }

        /// <summary>
        /// Returns an iterator that is populated up with all layers of the specified type, from bottom to top, in normal order.
        /// </summary>
        public ILayerObjectIterator Iterator(Guid t)
        {
            // Unlike the parameterless overload, this one documents all layers of the type, not
            // only enabled ones.
            return new LayerObjectIteratorWrapper(Implementation.Iterator(t));
        }

        /// <summary>
        /// Returns an iterator over the layers of the specified type between the start and stop layers.
        /// </summary>
        public ILayerObjectIterator Iterator(Guid t, LayerObject start, LayerObject stop)
        {
            return new LayerObjectIteratorWrapper(Implementation.Iterator(t, start?.Implementation, stop?.Implementation));
        }

        /// <summary>
        /// Returns an iterator that is populated with the layers in the stack that match the filter.
        /// </summary>
        public ILayerObjectIterator Iterator(LayerObjectFilter filter)
        {
            // The managed filter is converted to a native filter wrapper on each call before the
            // native iterator is built.
            return new LayerObjectIteratorWrapper(Implementation.Iterator(LayerObjectFilterWrapper.Create(filter)));
        }

        /// <summary>
        /// Returns the first layer of the specified type
        /// </summary>
        public LayerObject First(Guid t)
        {
            return BaseWrapper.GetManagedWrapper<LayerObject>(Implementation.First(t));
        }

        /// <summary>
        /// Returns the last layer of the specified type
        /// </summary>
        public LayerObject Last(Guid t)
        {
            return BaseWrapper.GetManagedWrapper<LayerObject>(Implementation.Last(t));
        }

        /// <summary>
        /// The type argument limits the step to layers of that type, so the next layer in the stack
        /// may be skipped if its type differs.
        /// </summary>
        public LayerObject Next(Guid t, LayerObject layer)
        {
            return BaseWrapper.GetManagedWrapper<LayerObject>(Implementation.Next(t, layer?.Implementation));
        }
        public LayerObject Previous(Guid t, LayerObject layer)
        {
            return BaseWrapper.GetManagedWrapper<LayerObject>(Implementation.Previous(t, layer?.Implementation));
        }
        public RT_PCB.TV7_LayerWrapper Next(Guid t, RT_PCB.TV7_LayerWrapper layer)
        {
            return Implementation.Next(t, layer);
        }
        public RT_PCB.TV7_LayerWrapper Previous(Guid t, RT_PCB.TV7_LayerWrapper layer)
        {
            return Implementation.Previous(t, layer);
        }

        /// <summary>
        /// Z positions are returned as whole numbers in the same units as TotalThickness.
        /// </summary>
        public int Get_ZTop(LayerObject layer)
        {
            return Implementation.Get_ZTop(layer?.Implementation);
        }

        public int Get_ZBottom(LayerObject layer)
        {
            return Implementation.Get_ZBottom(layer?.Implementation);
        }
        public bool IsInStackOrder(LayerObject layer1, LayerObject layer2)
        {
            return Implementation.IsInStackOrder(layer1?.Implementation, layer2?.Implementation);
        }
        public bool Intersects(LayerObject topSideLayer, LayerObject bottomSideLayer, LayerObject layer)
        {
            return Implementation.Intersects(topSideLayer?.Implementation, bottomSideLayer?.Implementation, layer?.Implementation);
        }
        /// <summary>
        /// Increments the internal "state" of this stack. Should be used whenever layers are added, deleted or altered from this stack.
        /// </summary>
        public void IncrementState()
        {
            // StateID reflects this counter; code that caches results for this stack can compare
            // StateID to decide when to refresh.
            Implementation.IncrementState();
        }


        public bool LayerUsedByPrims(LayerObject layerObject)
        {
            return Implementation.LayerUsedByPrims(layerObject?.Implementation);
        }

        public bool LayerEnabled(LayerObject layerObject)
        {
            return Implementation.LayerEnabled(layerObject?.Implementation);
        }
        public int GetElectricalLayerPosInStack(RT_PCB.TV7_LayerWrapper layer)
        {
            return Implementation.GetElectricalLayerPosInStack(layer);
        }

        public LayerObject GetElectricalLayer(int positionInStack, RT_PCB.TLayerPartition layerPartition)
        {
            return BaseWrapper.GetManagedWrapper<LayerObject>(Implementation.GetElectricalLayer(positionInStack, layerPartition));
        }
        
        public PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStackBase DMLayerStackBase 
        {
            get 
            {
                return GetDMLayerStackBase();
            }
        }
        public string ID 
        {
            get 
            {
                return GetStackID();
            }
            set 
            {
                SetStackID(value);
            }
        }

        public bool IsFlex 
        {
            get 
            {
                return GetIsFlex();
            }
            set 
            {
                SetIsFlex(value);
            }
        }

        public int StateID 
        {
            get 
            {
                return GetStateID();
            }
        }

        /// <summary>
        /// ID32 is read-only and separate from the string ID, which callers can set.
        /// </summary>
        public int ID32 
        {
            get 
            {
                return GetProperty_ID32Direct();
            }
        }

        public string Name 
        {
            get 
            {
                return GetName();
            }
            set 
            {
                SetName(value);
            }
        }

        public bool ShowTopDielectric 
        {
            get 
            {
                return GetShowTopDielectric();
            }
            set 
            {
                SetShowTopDielectric(value);
            }
        }

        public bool ShowBottomDielectric 
        {
            get 
            {
                return GetShowBottomDielectric();
            }
            set 
            {
                SetShowBottomDielectric(value);
            }
        }

        public Melnotro.Pcb.DataModel.Wrappers.LayerStackBase._DisplayName DisplayName 
        {
            get 
            {
                // The stack itself implements _DisplayName, so DisplayName[mode] works as an
                // indexed property that calls GetDisplayName with the mode.
                return this;
            }
        }

        /// <summary>
        /// Explicit implementation keeps the indexer off the public surface of the class; it can
        /// only be reached through DisplayName or a cast to _DisplayName.
        /// </summary>
        string Melnotro.Pcb.DataModel.Wrappers.LayerStackBase._DisplayName.this[RT_PCB.TLayerNameDisplayMode displayMode] 
        {
            get 
            {
                return GetDisplayName(displayMode);
            }
        }

        public int TotalThickness 
        {
            get 
            {
                return GetTotalThickness();
            }
        }

        public uint Color 
        {
            get 
            {
                return GetColor();
            }
            set 
            {
                SetColor(value);
            }
        }

        public bool SingleLayerModeIsActive 
        {
            get 
            {
                return GetSingleLayerModeIsActive();
            }
            set 
            {
                SetSingleLayerModeIsActive(value);
            }
        }

        internal LayerObj_intf.ILayerStackBaseImplementation Implementation
        {
            get
            {
                // The cast fails if a derived class created an implementation that is not a layer
                // stack base implementation.
                return (ILayerStackBaseImplementation)this.implementation;
            }
        }
        public interface _DisplayName
        {
            string this[RT_PCB.TLayerNameDisplayMode displayMode] { get; }
        }
    }
}
