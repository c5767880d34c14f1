/*
 * Wraps a data-model stack object, the layered primitive behind pads and vias, and exposes its
 * data per layer through properties and small indexer views: thermal reliefs, split planes, hole
 * straddling, pad offsets and removed pads. Most getters and setters forward to DMStackObject,
 * which is looked up lazily from DMPrimitive and dropped again by RemoveCachedDMPointers. Custom
 * reliefs, the template link, the propagation delay and the relief-editing layer are kept in
 * fields of this class instead. Back-drill child objects are registered and unregistered with the
 * board warehouse in step with this object's own registration and modify cycle. InitAfterCreation
 * must run before RemovedPads or the custom relief data is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Pcb.Common;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Iterators;
using Melnotro.Pcb.DataModel.Primitives;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.PCBDMSupport;
using Wrappers = Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb
{
	/// <summary>
	/// Implements the seven nested indexer interfaces explicitly. Each matching public property
	/// returns this object typed as one interface, so callers can write
	/// obj.ThermalReliefData[layer] and each indexer forwards to a pair of private getter and
	/// setter methods.
	/// </summary>
	public abstract class StackObjectImplementation :
	  PrimitiveImplementation,
	  StackObjectImplementation._XPadOffset,
	  StackObjectImplementation._YPadOffset,
	  StackObjectImplementation._IsHoleStraddling,
	  StackObjectImplementation._vSplitPlanes,
	  StackObjectImplementation._ThermalReliefDataType,
	  StackObjectImplementation._ThermalReliefData,
	  StackObjectImplementation._CustomReliefInfo
	{
		/// <summary>
		/// Passes the native wrapper on to PrimitiveImplementation. Per-object state such as the
		/// removed-pads list is only built later, in InitAfterCreation.
		/// </summary>
		public StackObjectImplementation(Object nativeWrapper) : base(nativeWrapper)
		{
		}

		public StackObjectImplementation()
		{
		}

		#region Variables
		/// <summary>
		/// Kept here as well as pushed to the data model by SetProperty_TemplateLink; the getter
		/// reads only this field.
		/// </summary>
		RT_PCB.IPCB_PadViaTemplateLink FTemplateLink;
		/// <summary>
		/// Weak reference to the board region found by the last BoardRegion lookup. It is cleared
		/// when its target is gone or when AdjustStackObject moves the object, which forces a fresh
		/// lookup.
		/// </summary>
		BoardRegionObj_intf.IPrimitiveWeakRef FBoardRegion;
		/// <summary>
		/// Created on first use by GetState_BackDrills, and only if the data model has a back-drill
		/// list; until then it stays null and IsBackDrillsPresent reports false.
		/// </summary>
		TPCBDMSafeGenericListWrapper<Wrappers.StackObject> FBackDrillsWrapper;
		/// <summary>
		/// Created lazily by GetProperty_SplitPlanes and set to null on Dispose.
		/// </summary>
		TPCBDMSafeLayerToObjectWrapper<Wrappers.SplitPlane> FSplitPlanesWrapper;
		/// <summary>
		/// Cached cast of DMPrimitive; RemoveCachedDMPointers resets it so the next access casts
		/// again.
		/// </summary>
		PCBDataModel.Interfaces.StackObject.IPCBDM_StackObject FDMStackObject;
		/// <summary>
		/// Map from stack layer to custom relief info. Every key is passed through MapToStackLayer
		/// first, so in simple mode all layers share the TopLayer entry.
		/// </summary>
		LayerToCustomReliefInfo FCustomReliefLocationData;
		/// <summary>
		/// Layer-to-boolean list of pads removed from the stack, built over the data model's list
		/// in InitAfterCreation and released in Dispose.
		/// </summary>
		RT_PCB.IPCB_SafeLayerToBoolean FRemovedPads;
		/// <summary>
		/// Layer whose custom reliefs are being edited; StopCustomEditors sets it back to NoLayer
		/// when editing ends.
		/// </summary>
		RT_PCB.TV7_LayerWrapper FEditCustomReliefLayer;
		/// <summary>
		/// Stored only in this object, not in the data model; CopyTo carries it to the target
		/// through FPropagationDelayDirect.
		/// </summary>
		double FPropagationDelay;
		#endregion

		#region Properties
		/// <summary>
		/// Subclasses store the pad mode (simple, local stack or external stack). MapToStackLayer,
		/// StackLayerToCurrent and PopulateCustomReliefs all branch on it.
		/// </summary>
		protected abstract RT_PCB.TPadMode GetProperty_Mode();

		protected abstract void SetProperty_Mode(RT_PCB.TPadMode aValue);

		public RT_PCB.TPadMode Mode
		{
			get
			{
				return GetProperty_Mode();
			}
			set
			{
				SetProperty_Mode(value);
			}
		}

		public abstract bool DefinedOnLayer(RT_PCB.TV7_LayerWrapper aLayer);

		public abstract bool DefinedOnLayer_Strict(RT_PCB.TV7_LayerWrapper aLayer);

		/// <summary>
		/// Subclasses return an iterator over the layers the object has definitions for; here
		/// StackLayerIterator is used instead, to walk mid layers and stack layers.
		/// </summary>
		public abstract RT_PCB.IPCB_LayerIterator DefinitionLayerIterator();

		public abstract RT_PCB.IPCB_LayerIterator StackLayerIterator(Wrappers.Primitive aBoard = null);

		/// <summary>
		/// Called by the split-plane indexer getter whenever the cache reports planes as invalid,
		/// so an implementation must leave the cache valid or the next read will run it again.
		/// </summary>
		public abstract void RecalculateSplitPlaneConnections();

		/// <summary>
		/// Lazy cast: the first call casts DMPrimitive and keeps the result. If DMPrimitive is not
		/// a stack object the field stays null and every forwarding member below dereferences null.
		/// </summary>
		PCBDataModel.Interfaces.StackObject.IPCBDM_StackObject GetProperty_DMStackObject()
		{
			if (FDMStackObject == null)
			{
				FDMStackObject = DMPrimitive as PCBDataModel.Interfaces.StackObject.IPCBDM_StackObject;
			}
			return FDMStackObject;
		}

		public PCBDataModel.Interfaces.StackObject.IPCBDM_StackObject DMStackObject
		{
			get
			{
				return GetProperty_DMStackObject();
			}
		}

		/// <summary>
		/// Stack cache holding tenting, plane and mask-expansion results with their valid flags;
		/// read through the data model on each access.
		/// </summary>
		RT_PCB.IPCB_StackCache GetProperty_Cache()
		{
			return DMStackObject.GetProperty_Cache();
		}

		public RT_PCB.IPCB_StackCache Cache
		{
			get
			{
				return GetProperty_Cache();
			}
		}

		int GetProperty_BottomUnusedStub()
		{
			return DMStackObject.GetProperty_BottomUnusedStub();
		}

		public int BottomUnusedStub
		{
			get
			{
				return GetProperty_BottomUnusedStub();
			}
		}

		int GetProperty_TopUnusedStub()
		{
			return DMStackObject.GetProperty_TopUnusedStub();
		}

		public int TopUnusedStub
		{
			get
			{
				return GetProperty_TopUnusedStub();
			}
		}

		int GetProperty_HoleOversize()
		{
			return DMStackObject.GetProperty_HoleOversize();
		}

		public int HoleOversized
		{
			get
			{
				return GetProperty_HoleOversize();
			}
		}

		bool GetProperty_BackDrillSource()
		{
			return DMStackObject.GetProperty_BackDrillSource();
		}

		public bool BackDrillSource
		{
			get
			{
				return GetProperty_BackDrillSource();
			}
		}

		/// <summary>
		/// Turns the data model's layer stack back into its managed LayerStack through the client
		/// data handle. It returns null when no stack is set or the stack is not a client mapper.
		/// </summary>
		LayerStack GetProperty_LayerStack()
		{
			var dmLayerStackInterface = DMStackObject.GetProperty_LayerStack() as PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper;
			if (dmLayerStackInterface != null)
			{
				return Utils.ConvertObject<LayerStack>(dmLayerStackInterface.GetClientDataHandle());
			}
			return null;
		}

		/// <summary>
		/// Runs when the value is null or differs from the current stack, so assigning null always
		/// reaches the data model even if the stack is already null.
		/// </summary>
		void SetProperty_LayerStack(LayerStack aValue)
		{
			if (aValue == null || LayerStack != aValue)
			{
				if (aValue != null)
				{
					DMStackObject.SetProperty_LayerStack(aValue.DMLayerStack);
				}
				else
				{
					DMStackObject.SetProperty_LayerStack(null);
				}
				// Repaints only when the board has a view manager and has finished loading, which
				// avoids redraws while a board is being read in.
				if ((OwnerBoard != null) && (OwnerBoard.ViewManager != null) && OwnerBoard.BoardIsFullyLoaded)
				{
					OwnerBoard.ViewManager.GraphicallyInvalidatePrimitive(PrimitiveWrapper);
				}
				// Rebuilds the custom pad shape's per-layer structure against the new stack, after
				// the data model has been updated.
				CustomPadShapeUtils.UpdateLayerStructure((Wrappers.StackObject)PrimitiveWrapper, false);
			}
		}

		public LayerStack LayerStack
		{
			get
			{
				return GetProperty_LayerStack();
			}
			set
			{
				SetProperty_LayerStack(value);
			}
		}

		/// <summary>
		/// Resolves the board region under the object's origin and caches it as a weak reference. A
		/// cached reference whose primitive has gone is dropped first, so a deleted region is never
		/// returned.
		/// </summary>
		BoardRegion GetProperty_BoardRegion()
		{
			if ((FBoardRegion != null) && (FBoardRegion.GetPrimitive() == null))
			{
				FBoardRegion = null;
			}
			if (OwnerBoard != null)
			{
				// With rigid-flex enabled, a multi-layer object inside a component looks up the
				// region at its point on the component's layer. If that lookup finds nothing, or
				// the case does not apply, the plain point lookup below is tried.
				if (OwnerBoard.RigidFlex20Enabled && (FBoardRegion == null))
				{
					if (Layer.IsMultiLayer() && (InComponent() && (vComponent != null)))
					{
						BoardRegion Result = (BoardRegion)OwnerBoard.BoardRegionAtPointWithLayer[Getstate_x(), Getstate_y(), vComponent.Layer];
						if (Result != null)
						{
							FBoardRegion = Result.GetWeakRef();
						}
					}
				}
				if (FBoardRegion == null)
				{
					BoardRegion Result = (BoardRegion)OwnerBoard.BoardRegionAtPoint[Getstate_x(), Getstate_y()];
					if (Result != null)
					{
						FBoardRegion = Result.GetWeakRef();
					}
				}
			}
			// Converts the native primitive back to its managed wrapper; null results at any step
			// give a null BoardRegion.
			BoardRegion WrappedResult = null;
			if (FBoardRegion != null)
			{
				Datalib0_intf.IPrimitiveImplementation NativeResult = FBoardRegion.GetPrimitive();
				if (NativeResult != null)
				{
					WrappedResult = (BoardRegion)NativeResult.GetOrCreateManagedWrapper();
				}
			}
			return WrappedResult;
		}

		public BoardRegion BoardRegion
		{
			get
			{
				return GetProperty_BoardRegion();
			}
		}

		RT_PCB.TV7_LayerWrapper GetProperty_TopLayer()
		{
			return (RT_PCB.TV7_LayerWrapper)DMStackObject.GetProperty_TopLayer();
		}

		public RT_PCB.TV7_LayerWrapper TopLayer
		{
			get
			{
				return GetProperty_TopLayer();
			}
		}

		RT_PCB.TV7_LayerWrapper GetProperty_BottomLayer()
		{
			return (RT_PCB.TV7_LayerWrapper)DMStackObject.GetProperty_BottomLayer();
		}

		public RT_PCB.TV7_LayerWrapper BottomLayer
		{
			get
			{
				return GetProperty_BottomLayer();
			}
		}

		/// <summary>
		/// Uses the layer stack's top signal layer only when the object is in a board with a stack;
		/// otherwise it falls back to the fixed top layer.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetProperty_TopSignalLayer()
		{
			RT_PCB.TV7_LayerWrapper Result;
			if (InBoard() && (LayerStack != null))
			{
				Result = LayerStack.TopSignalLayer;
			}
			else
			{
				Result = (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.TopLayer;
			}
			return Result;
		}

		public RT_PCB.TV7_LayerWrapper TopSignalLayer
		{
			get
			{
				return GetProperty_TopSignalLayer();
			}
		}

		/// <summary>
		/// Same fallback as TopSignalLayer, mirrored: the stack's bottom signal layer, or the fixed
		/// bottom layer when there is no board or stack.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetProperty_BottomSignalLayer()
		{
			RT_PCB.TV7_LayerWrapper Result;
			if (InBoard() && (LayerStack != null))
			{
				Result = LayerStack.BottomSignalLayer;
			}
			else
			{
				Result = (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.BottomLayer;
			}
			return Result;
		}

		public RT_PCB.TV7_LayerWrapper BottomSignalLayer
		{
			get
			{
				return GetProperty_BottomSignalLayer();
			}
		}

		/// <summary>
		/// True when the split-plane map holds at least one entry; this counts through the lazily
		/// created wrapper.
		/// </summary>
		bool GetProperty_HasPlaneConnection()
		{
			return (SplitPlanes.Count() > 0);
		}

		public bool HasPlaneConnection
		{
			get
			{
				return GetProperty_HasPlaneConnection();
			}
		}

		/// <summary>
		/// Holds null until InitAfterCreation has run.
		/// </summary>
		RT_PCB.IPCB_SafeLayerToBoolean GetProperty_RemovedPads()
		{
			return FRemovedPads;
		}

		public RT_PCB.IPCB_SafeLayerToBoolean RemovedPads
		{
			get
			{
				return GetProperty_RemovedPads();
			}
		}

		/// <summary>
		/// Builds the wrapper once, with converters that map each managed SplitPlane to its
		/// data-model split plane and back.
		/// </summary>
		TPCBDMSafeLayerToObjectWrapper<SplitPlane> GetProperty_SplitPlanes()
		{
			if (FSplitPlanesWrapper == null)
			{
				FSplitPlanesWrapper = new TPCBDMSafeLayerToObjectWrapper<SplitPlane>(DMStackObject.GetProperty_SplitPlanes(),
					SplitPlaneToInterface, SplitPlaneFromInterface);
			}
			return FSplitPlanesWrapper;
		}

		public TPCBDMSafeLayerToObjectWrapper<SplitPlane> SplitPlanes
		{
			get
			{
				return GetProperty_SplitPlanes();
			}
		}

		/// <summary>
		/// Signal layers and family layers belong to the stack and give true; every other layer
		/// gives false.
		/// </summary>
		protected bool IsLayerForStack(RT_PCB.TV7_LayerWrapper l)
		{
			bool Result = true;
			if (!l.IsSignalLayer())
			{
				if (l.IsFamilyLayer())
				{
					return Result;
				}
				else
				{
					Result = false;
				}
			}
			return Result;
		}

	   /// <summary>
	   /// Default for objects without back-drilling; subclasses override it to name the layer where
	   /// a bottom back-drill stops.
	   /// </summary>
	   virtual protected RT_PCB.TV7_LayerWrapper GetProperty_BottomBackDrillStopLayer()
		{
			return (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.NoLayer;
		}

		public RT_PCB.TV7_LayerWrapper BottomBackDrillStopLayer
		{
			get
			{
				return GetProperty_BottomBackDrillStopLayer();
			}
		}

		virtual protected RT_PCB.TV7_LayerWrapper GetProperty_TopBackDrillStopLayer()
		{
			return (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.NoLayer;
		}

		public RT_PCB.TV7_LayerWrapper TopBackDrillStopLayer
		{
			get
			{
				return GetProperty_TopBackDrillStopLayer();
			}
		}

		/// <summary>
		/// A plane layer counts as connected when a split plane is recorded for it. Any other layer
		/// asks PadConnectedOnLayer, which ignores polygon primitives; HasLayerConnectionEx is the
		/// variant that counts them.
		/// </summary>
		protected bool HasLayerConnection(RT_PCB.TV7_LayerWrapper aLayer)
		{
			bool Result = false;
			if (aLayer.IsInternalPlaneLayer())
			{
				if (GetProperty_vSplitPlanes(aLayer) != null)
				{
					Result = true;
				}
			}
			else
			{
				Result = PadConnectedOnLayer(aLayer);
			}

			return Result;
		}

		protected override double GetState_PropagationDelay()
		{
			return FPropagationDelay;
		}

		protected override void SetState_PropagationDelay(double value)
		{
			FPropagationDelay = value;
		}

		/// <summary>
		/// Virtual so subclasses can decide plating themselves; the base reads the data model's
		/// flag.
		/// </summary>
		public virtual bool GetProperty_Plated()
		{
			return DMStackObject.GetProperty_Plated();
		}

		/// <summary>
		/// Edit by pad edge is allowed only when the custom-shape feature and custom relief support
		/// are both on.
		/// </summary>
		public virtual bool AllowEditConductorByPadEdge()
		{
			return ProductFeatures.PCB.Pad_CustomShape && PcbCustomReliefDefs.SupportCustomRelief();
		}

		/// <summary>
		/// Recalculates split-plane connections first when the cache marks them invalid, so the
		/// lookup below sees current data. A non-primitive or missing entry yields null.
		/// </summary>
		SplitPlane GetProperty_vSplitPlanes(RT_PCB.TV7_LayerWrapper aIndex)
		{
			if (Cache.GetProperty_PlanesValid() == RT_PCB.TCacheState.scsInvalid)
			{
				RecalculateSplitPlaneConnections();
			}
			SplitPlane Result;
			var ISplitPlane = DMStackObject.GetProperty_vSplitPlanes(aIndex) as PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive;
			if (ISplitPlane != null)
			{
				Result = (Wrappers.SplitPlane)Utils.ConvertPrimitive(ISplitPlane);
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		/// <summary>
		/// Null clears the entry for the layer in the data model; otherwise the data-model split
		/// plane behind the wrapper is stored.
		/// </summary>
		void SetProperty_vSplitPlanes(RT_PCB.TV7_LayerWrapper aIndex,
		  SplitPlane aValue)
		{
			if (aValue != null)
			{
				DMStackObject.SetProperty_vSplitPlanes(aIndex, aValue.DMSplitPlane);
			}
			else
			{
				DMStackObject.SetProperty_vSplitPlanes(aIndex, null);
			}
		}

		/// <summary>
		/// Returns this object typed as the indexer interface, so vSplitPlanes[layer] reaches
		/// GetProperty_vSplitPlanes and SetProperty_vSplitPlanes.
		/// </summary>
		public _vSplitPlanes vSplitPlanes
		{
			get
			{
				return this;
			}
		}

		SplitPlane _vSplitPlanes.this[RT_PCB.TV7_LayerWrapper intPlaneTPCB_Layer]
		{
			get
			{
				return GetProperty_vSplitPlanes(intPlaneTPCB_Layer);
			}
			set
			{
				SetProperty_vSplitPlanes(intPlaneTPCB_Layer, value);
			}
		}

		bool GetProperty_IsHoleStraddling(RT_PCB.TV7_LayerWrapper aIndex)
		{
			return DMStackObject.GetProperty_IsHoleStraddling(aIndex);
		}

		void SetProperty_IsHoleStraddling(RT_PCB.TV7_LayerWrapper aIndex, bool aValue)
		{
			DMStackObject.SetProperty_IsHoleStraddling(aIndex, aValue);
		}

		public _IsHoleStraddling IsHoleStraddling
		{
			get
			{
				return this;
			}
		}

		bool _IsHoleStraddling.this[RT_PCB.TV7_LayerWrapper l]
		{
			get
			{
				return GetProperty_IsHoleStraddling(l);
			}
			set
			{
				SetProperty_IsHoleStraddling(l, value);
			}
		}

		/// <summary>
		/// Converter handed to the split-plane map wrapper: a managed split plane becomes its
		/// data-model object, and null stays null.
		/// </summary>
		object SplitPlaneToInterface(SplitPlane aSplitPlane)
		{
			object Result;
			if (aSplitPlane != null)
			{
				Result = aSplitPlane.DMSplitPlane;
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		/// <summary>
		/// Reverse converter: only values that are data-model split planes and also primitives are
		/// wrapped; anything else gives null.
		/// </summary>
		SplitPlane SplitPlaneFromInterface(object aSplitPlaneIntf)
		{
			SplitPlane Result = null;
			if (aSplitPlaneIntf is PCBDataModel.Interfaces.SplitPlane.IPCBDM_SplitPlane)
			{
				var primitiveIntf = aSplitPlaneIntf as PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive;
				if (primitiveIntf != null)
				{
					Result = (Wrappers.SplitPlane)Utils.ConvertPrimitive(primitiveIntf);
				}
			}
			return Result;
		}

		/// <summary>
		/// Converter for the back-drill list: a managed stack object becomes its data-model object
		/// cast to a client mapper. The cast throws if that object is not one.
		/// </summary>
		PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper BackdrillToInterface(Wrappers.StackObject aBackdrill)
		{
			PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper Result;
			if (aBackdrill != null)
			{
				Result = (PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper)aBackdrill.DMStackObject;
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		/// <summary>
		/// Finds the managed stack object through the client data handle of the data-model
		/// back-drill.
		/// </summary>
		Wrappers.StackObject BackdrillFromInterface(PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper aBackdrillIntf)
		{
			if (aBackdrillIntf != null)
			{
				return Utils.ConvertObject<Wrappers.StackObject>(aBackdrillIntf.GetClientDataHandle());
			}
			return null;
		}

		RT_PCB.TPadViaThermalReliefDataType GetProperty_ThermalReliefDataType(RT_PCB.TV7_LayerWrapper aDataForLayer)
		{
			return DMStackObject.GetProperty_ThermalReliefDataType(aDataForLayer);
		}

		void SetProperty_ThermalReliefDataType(RT_PCB.TV7_LayerWrapper aDataForLayer,
		  RT_PCB.TPadViaThermalReliefDataType aValue)
		{
			DMStackObject.SetProperty_ThermalReliefDataType(aDataForLayer, aValue);
		}

		public _ThermalReliefDataType ThermalReliefDataType
		{
			get
			{
				return this;
			}
		}

		RT_PCB.TPadViaThermalReliefDataType _ThermalReliefDataType.this[RT_PCB.TV7_LayerWrapper aDataForLayer]
		{
			get
			{
				return GetProperty_ThermalReliefDataType(aDataForLayer);
			}
			set
			{
				SetProperty_ThermalReliefDataType(aDataForLayer, value);
			}
		}

		RT_PCB.TPadViaThermalReliefData GetProperty_ThermalReliefData(RT_PCB.TV7_LayerWrapper aDataForLayer)
		{
			return DMStackObject.GetProperty_ThermalReliefData(aDataForLayer);
		}

		/// <summary>
		/// After storing the data, a layer whose new data does not use custom relief has its custom
		/// relief info removed, but only when custom relief is supported. Callers that set custom
		/// relief info first and then data without the flag lose that info.
		/// </summary>
		void SetProperty_ThermalReliefData(RT_PCB.TV7_LayerWrapper aDataForLayer, RT_PCB.TPadViaThermalReliefData aReliefData)
		{
			DMStackObject.SetProperty_ThermalReliefData(aDataForLayer, aReliefData);
			if (PcbCustomReliefDefs.SupportCustomRelief())
			{
				if (!aReliefData.UseCustomRelief)
				{
					CustomReliefInfo[aDataForLayer] = null;
				}
			}
		}

		public _ThermalReliefData ThermalReliefData
		{
			get
			{
				return this;
			}
		}

		RT_PCB.TPadViaThermalReliefData _ThermalReliefData.this[RT_PCB.TV7_LayerWrapper aDataForLayer]
		{
			get
			{
				return GetProperty_ThermalReliefData(aDataForLayer);
			}
			set
			{
				SetProperty_ThermalReliefData(aDataForLayer, value);
			}
		}

		int GetProperty_ManualThermalReliefsCount()
		{
			return DMStackObject.GetProperty_ManualThermalReliefsCount();
		}

		public int ManualThermalReliefsCount
		{
			get
			{
				return GetProperty_ManualThermalReliefsCount();
			}
		}

		RT_PCB.IStackObjectThermalReliefIterator GetProperty_ThermalReliefsIterator()
		{
			return DMStackObject.GetProperty_ThermalReliefsIterator();
		}

		public RT_PCB.IStackObjectThermalReliefIterator ThermalReliefsIterator
		{
			get
			{
				return GetProperty_ThermalReliefsIterator();
			}
		}

		/// <summary>
		/// Builds the wrapper only when the data model has a back-drill list. A null list leaves
		/// BackDrills null, which the back-drill methods below check before they iterate.
		/// </summary>
		TPCBDMSafeGenericListWrapper<Wrappers.StackObject> GetState_BackDrills()
		{
			if ((DMStackObject.GetProperty_Backdrills() != null) && (FBackDrillsWrapper == null))
			{
				FBackDrillsWrapper = new TPCBDMSafeGenericListWrapper<Wrappers.StackObject>(DMStackObject.GetProperty_Backdrills(),
					BackdrillToInterface, BackdrillFromInterface);
			}
			return FBackDrillsWrapper;
		}

		public IEnumerable<Wrappers.StackObject> BackDrills
		{
			get
			{
				return GetState_BackDrills();
			}
		}

		RT_PCB.IPCB_PadViaTemplateLink GetProperty_TemplateLink()
		{
			return FTemplateLink;
		}

		/// <summary>
		/// Keeps the link locally for the getter and also passes it to the data model.
		/// </summary>
		void SetProperty_TemplateLink(RT_PCB.IPCB_PadViaTemplateLink aTemplateLink)
		{
			FTemplateLink = aTemplateLink;
			DMStackObject.SetProperty_TemplateLink(aTemplateLink);
		}

		public RT_PCB.IPCB_PadViaTemplateLink TemplateLink
		{
			get
			{
				return GetProperty_TemplateLink();
			}
			set
			{
				SetProperty_TemplateLink(value);
			}
		}

		/// <summary>
		/// True only when the wrapper is a Pad that reports itself as a counter hole; vias and
		/// other objects give false.
		/// </summary>
		bool IsCounterHolePad()
		{
			return ((PrimitiveWrapper is Pad) && ((Pad)PrimitiveWrapper).IsCounterHole());
		}

		/// <summary>
		/// Looks up by the mapped stack layer, so in simple mode any layer returns the top-layer
		/// entry. A missing key gives null.
		/// </summary>
		CustomReliefInfo GetProperty_CustomReliefInfo(RT_PCB.TV7_LayerWrapper aLayer)
		{
			if (!FCustomReliefLocationData.TryGetValue(MapToStackLayer(aLayer), out var result))
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Compares with the current value for the mapped layer and does nothing when they are
		/// equal. Otherwise a non-null value is added or replaced, and null removes the key if it
		/// is present.
		/// </summary>
		void SetProperty_CustomReliefInfo(RT_PCB.TV7_LayerWrapper aLayer, CustomReliefInfo aValue)
		{
			RT_PCB.TV7_LayerWrapper aMappedLayer = MapToStackLayer(aLayer);
			if (CustomReliefInfo[aMappedLayer] != aValue)
			{
				if (aValue != null)
				{
					FCustomReliefLocationData.AddOrSetValue(aMappedLayer, aValue);
				}
				else
				{
					if (FCustomReliefLocationData.ContainsKey(aMappedLayer))
					{
						FCustomReliefLocationData.Remove(aMappedLayer);
					}
				}
			}
		}

		public _CustomReliefInfo CustomReliefInfo
		{
			get
			{
				return this;
			}
		}

		CustomReliefInfo _CustomReliefInfo.this[RT_PCB.TV7_LayerWrapper aLayer]
		{
			get
			{
				return GetProperty_CustomReliefInfo(aLayer);
			}
			set
			{
				SetProperty_CustomReliefInfo(aLayer, value);
			}
		}

		void SetEditCustomReliefLayer(RT_PCB.TV7_LayerWrapper aValue)
		{
			FEditCustomReliefLayer = aValue;
		}

		/// <summary>
		/// Tolerances are stored as magnitudes: the setters below pass Math.Abs, so setting -5
		/// stores 5 and reads back 5.
		/// </summary>
		int GetProperty_HolePositiveTolerance()
		{
			return DMStackObject.GetProperty_HolePositiveTolerance();
		}

		void SetProperty_HolePositiveTolerance(int aValue)
		{
			DMStackObject.SetProperty_HolePositiveTolerance(Math.Abs(aValue));
		}

		public int HolePositiveTolerance
		{
			get
			{
				return GetProperty_HolePositiveTolerance();
			}
			set
			{
				SetProperty_HolePositiveTolerance(value);
			}
		}

		int GetProperty_HoleNegativeTolerance()
		{
			return DMStackObject.GetProperty_HoleNegativeTolerance();
		}

		void SetProperty_HoleNegativeTolerance(int aValue)
		{
			DMStackObject.SetProperty_HoleNegativeTolerance(Math.Abs(aValue));
		}

		public int HoleNegativeTolerance
		{
			get
			{
				return GetProperty_HoleNegativeTolerance();
			}
			set
			{
				SetProperty_HoleNegativeTolerance(value);
			}
		}

		/// <summary>
		/// Base objects have no solder-mask-from-hole-edge option: the getter reports false and the
		/// setter ignores its value.
		/// </summary>
		virtual protected bool GetProperty_SolderMaskExpansionFromHoleEdge()
		{
			return false;
		}

		virtual protected void SetProperty_SolderMaskExpansionFromHoleEdge(bool aValue)
		{
		}


		public bool SolderMaskExpansionFromHoleEdge
		{
			get
			{
				return GetProperty_SolderMaskExpansionFromHoleEdge();
			}
			set
			{
				SetProperty_SolderMaskExpansionFromHoleEdge(value);
			}
		}

		/// <summary>
		/// Base has no hole; subclasses that drill override both accessors, otherwise HoleSize
		/// reads 0 and writes are ignored.
		/// </summary>
		virtual protected int GetProperty_HoleSize()
		{
			return 0;
		}

		virtual protected void SetProperty_HoleSize(int aValue)
		{
		}

		public int HoleSize
		{
			get
			{
				return GetProperty_HoleSize();
			}
			set
			{
				SetProperty_HoleSize(value);
			}
		}

		RT_PCB.TV7_LayerWrapper GetProperty_FEditCustomReliefLayerDirect()
		{
			return FEditCustomReliefLayer;
		}

		public RT_PCB.TV7_LayerWrapper EditCustomReliefLayer
		{
			get
			{
				return GetProperty_FEditCustomReliefLayerDirect();
			}
			set
			{
				SetEditCustomReliefLayer(value);
			}
		}


		double GetProperty_FPropagationDelayDirect()
		{
			return FPropagationDelay;
		}

		void SetProperty_FPropagationDelayDirect(double value)
		{
			FPropagationDelay = value;
		}

		/// <summary>
		/// Direct access to the propagation-delay field, used by CopyTo on the target object so the
		/// value is copied without going through any override of the state accessors.
		/// </summary>
		public double FPropagationDelayDirect
		{
			get
			{
				return GetProperty_FPropagationDelayDirect();
			}
			set
			{
				SetProperty_FPropagationDelayDirect(value);
			}
		}

		LayerToCustomReliefInfo GetProperty_FCustomReliefLocationDataDirect()
		{
			return FCustomReliefLocationData;
		}

		void SetProperty_FCustomReliefLocationDataDirect(LayerToCustomReliefInfo value)
		{
			FCustomReliefLocationData = value;
		}

		/// <summary>
		/// Exposes the custom relief map itself, not a copy; CopyTo passes it as the destination of
		/// FCustomReliefLocationData.CopyTo.
		/// </summary>
		public LayerToCustomReliefInfo FCustomReliefLocationDataDirect
		{
			get
			{
				return GetProperty_FCustomReliefLocationDataDirect();
			}
			set
			{
				SetProperty_FCustomReliefLocationDataDirect(value);
			}
		}

		/// <summary>
		/// Per-layer pad offsets default to 0 and ignore writes; GetCalculated_ReliefList adds them
		/// to relief points, so overrides move the reliefs along with the pad shape.
		/// </summary>
		virtual protected int GetProperty_XPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper l)
		{
			return 0;
		}

		virtual protected int GetProperty_YPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper l)
		{
			return 0;
		}

		virtual protected void SetProperty_XPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper l, int aValue)
		{
		}

		virtual protected void SetProperty_YPadOffsetOnLayer(RT_PCB.TV7_LayerWrapper l, int aValue)
		{
		}

		public _XPadOffset XPadOffset
		{
			get
			{
				return this;
			}
		}

		int _XPadOffset.this[RT_PCB.TV7_LayerWrapper l]
		{
			get
			{
				return GetProperty_XPadOffsetOnLayer(l);
			}
			set
			{
				SetProperty_XPadOffsetOnLayer(l, value);
			}
		}

		public _YPadOffset YPadOffset
		{
			get
			{
				return this;
			}
		}

		int _YPadOffset.this[RT_PCB.TV7_LayerWrapper l]
		{
			get
			{
				return GetProperty_YPadOffsetOnLayer(l);
			}
			set
			{
				SetProperty_YPadOffsetOnLayer(l, value);
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Drops the cached stack-object cast together with the base class's pointers, so the next
		/// DMStackObject read casts DMPrimitive again.
		/// </summary>
		protected override void RemoveCachedDMPointers()
		{
			base.RemoveCachedDMPointers();
			FDMStackObject = null;
		}

		/// <summary>
		/// Picks the layer on which the custom relief for aLayer should be edited and shown.
		/// Objects that are not multi-layer always get their own Layer back, whatever aLayer is.
		/// </summary>
		protected RT_PCB.TV7_LayerWrapper StackLayerToCurrent(RT_PCB.TV7_LayerWrapper aLayer)
		{
			// Tries to use the view's current layer. Simple mode accepts it when it is a signal
			// layer the object intersects. Local-stack mode returns false for top or bottom layers
			// and true only for a mid aLayer the object intersects. In that case it prefers the
			// view's current layer when that is also an intersecting mid layer, and otherwise
			// keeps aLayer.
			bool CurrentLayerValid(ref RT_PCB.TV7_LayerWrapper aOutputLayer)
			{
				RT_PCB.TV7_LayerWrapper L;
				bool Result = false;
				switch (Mode)
				{
					case RT_PCB.TPadMode.pmSimple:
						{
							// Reads OwnerBoard.GraphicalView without a null check, so this path
							// expects a board with a graphical view, as EditCustomReliefOnLayer
							// ensures.
							L = (RT_PCB.TV7_LayerWrapper)OwnerBoard.GraphicalView.GetState_CurrentLayer();
							if (L.IsSignalLayer() && IntersectLayer(L))
							{
								aOutputLayer = L;
								Result = true;
							}
							break;
						}
					case RT_PCB.TPadMode.pmLocalStack:
						{
							if (aLayer.IsTopOrBottomLayer())
							{
								return Result;
							}
							if (OwnerBoard != null)
							{
								// The out value is set to aLayer before the checks. When the
								// method then returns false, the caller's Result already holds
								// aLayer, and the switch below overwrites it for each named mode.
								aOutputLayer = aLayer;
								if (IntersectLayer(aOutputLayer))
								{
									if (aLayer.IsMidLayer())
									{
										L = (RT_PCB.TV7_LayerWrapper)OwnerBoard.GraphicalView.GetState_CurrentLayer();
										if (L.IsMidLayer() && IntersectLayer(L))
										{
											aOutputLayer = L;
										}
										Result = true;
									}
								}
							}
							break;
						}
				}
				return Result;
			}

			RT_PCB.TV7_LayerWrapper Result;
			RT_PCB.IPCB_LayerIterator LayerIter;
			Result = Layer;
			RT_PCB.TV7_LayerWrapper MultiLayer = Layer;
			if (MultiLayer.IsMultiLayer())
			{
				if (CurrentLayerValid(ref Result))
				{
					return Result;
				}
				// Fallbacks when the current layer cannot be used: simple mode edits on the top
				// layer, and external stack edits on aLayer itself. Local stack uses aLayer,
				// except that a mid layer is replaced by the first mid layer in the stack, or by
				// NoLayer when the stack has none.
				switch (Mode)
				{
					case RT_PCB.TPadMode.pmSimple:
						{
							Result = (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.TopLayer;
							break;
						}
					case RT_PCB.TPadMode.pmLocalStack:
						{
							Result = aLayer;
							if (aLayer.IsMidLayer())
							{
								LayerIter = StackLayerIterator();
								while (LayerIter.Next())
								{
									MultiLayer = new RT_PCB.TV7_LayerWrapper(LayerIter.Layer());
									if (MultiLayer.IsMidLayer())
									{
										return (RT_PCB.TV7_LayerWrapper)LayerIter.Layer();
									}
								}
								Result = (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.NoLayer;
							}
							break;
						}
					case RT_PCB.TPadMode.pmExternalStack:
						{
							Result = aLayer;
							break;
						}
				}
			}
			return Result;
		}

		/// <summary>
		/// Carries custom reliefs from the pad's previous state over to the layers used by the
		/// current mode after a mode change. aPadMode chooses which layers of the LastState pad are
		/// read, and Mode chooses which layers of this object are written. Nothing happens when
		/// custom reliefs are unsupported, the mode is unchanged or there is no previous state.
		/// </summary>
		protected void PopulateCustomReliefs(RT_PCB.TPadMode aPadMode)
		{
			if (!PcbCustomReliefDefs.SupportCustomRelief())
			{
				return;
			}

			if (aPadMode == Mode)
			{
				return;
			}

			if (LastState == null)
				return;

			// The previous state is cast to Pad, so this method expects LastState to be a pad.
			Melnotro.Pcb.DataModel.Wrappers.Pad oldPad = (Wrappers.Pad)LastState;

			// Stores a replica of the relief info, or clears the entry when it is null, so the old
			// and new objects never share one info. Thermal relief type and data are copied only
			// for the custom-relief type. Because ThermalReliefData is set after the info, data
			// without UseCustomRelief would clear the info again.
			void UpdateLayer(RT_PCB.TV7_LayerWrapper aLayer, CustomReliefInfo aReliefInfo,
								RT_PCB.TPadViaThermalReliefData aReliefData, RT_PCB.TPadViaThermalReliefDataType aRelieafDataType)
			{
				if (aReliefInfo != null)
				{
					CustomReliefInfo[aLayer] = (CustomReliefInfo)aReliefInfo.Replicate();
				}
				else
				{
					CustomReliefInfo[aLayer] = null;
				}
				if (aRelieafDataType == RT_PCB.TPadViaThermalReliefDataType.tdtCustomRelief)
				{
					ThermalReliefDataType[aLayer] = aRelieafDataType;
					ThermalReliefData[aLayer] = aReliefData;
				}
			}

			// Source was simple mode, so all relief data lives under the top layer. Local stack
			// receives it on top, on the mid-layer key and on bottom; external stack receives it
			// on top, on every non-top stack layer and on bottom.
			void PopulateSimpleMode()
			{
				RT_PCB.TV7_LayerWrapper TOP_LAYER = (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.TopLayer;
				// This constant is the same key that MapToStackLayer uses for every mid layer in
				// local-stack mode.
				RT_PCB.TV7_LayerWrapper MID_LAYER = (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerConstant.BottomLayer;
				RT_PCB.TV7_LayerWrapper BOTTOM_LAYER = (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.BottomLayer;

				CustomReliefInfo topData = oldPad.CustomReliefInfo[TOP_LAYER];
				if (topData == null)
				{
					return;
				}

				RT_PCB.TPadViaThermalReliefData reliefData = oldPad.ThermalReliefData[TOP_LAYER];
				RT_PCB.TPadViaThermalReliefDataType reliefDataType = oldPad.ThermalReliefDataType[TOP_LAYER];

				switch (Mode)
				{
					case RT_PCB.TPadMode.pmLocalStack:
						UpdateLayer(TOP_LAYER, topData, reliefData, reliefDataType);
						UpdateLayer(MID_LAYER, topData, reliefData, reliefDataType);
						UpdateLayer(BOTTOM_LAYER, topData, reliefData, reliefDataType);
						break;
					case RT_PCB.TPadMode.pmExternalStack:
						UpdateLayer(TOP_LAYER, topData, reliefData, reliefDataType);
						RT_PCB.IPCB_LayerIterator iter = StackLayerIterator();
						while (iter.Next())
						{
							if (!new RT_PCB.TV7_LayerWrapper(iter.Layer()).IsTopLayer())
							{
								UpdateLayer((RT_PCB.TV7_LayerWrapper)iter.Layer(), topData, reliefData, reliefDataType);
							}
						}
						UpdateLayer(BOTTOM_LAYER, topData, reliefData, reliefDataType);
						break;
				}
			}

			// Source was local stack, whose mid layers share one key; that data is spread only to
			// the mid layers of an external stack. A new mode of simple gets nothing here.
			void PopulateLocalStackMode()
			{
				RT_PCB.TV7_LayerWrapper MID_LAYER = (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerConstant.BottomLayer;

				CustomReliefInfo midData = oldPad.CustomReliefInfo[MID_LAYER];
				if (midData == null)
				{
					return;
				}

				RT_PCB.TPadViaThermalReliefData reliefData = oldPad.ThermalReliefData[MID_LAYER];
				RT_PCB.TPadViaThermalReliefDataType reliefDataType = oldPad.ThermalReliefDataType[MID_LAYER];
				switch (Mode)
				{
					case RT_PCB.TPadMode.pmExternalStack:
						RT_PCB.IPCB_LayerIterator iter = StackLayerIterator();
						while (iter.Next())
						{
							if (new RT_PCB.TV7_LayerWrapper(iter.Layer()).IsMidLayer())
							{
								UpdateLayer((RT_PCB.TV7_LayerWrapper)iter.Layer(), midData, reliefData, reliefDataType);
							}
						}
						break;
				}
			}

			// Source was external stack: only the top layer's data is carried over, whatever the
			// new mode is.
			void PopulateLocalStackExternalStack()
			{
				RT_PCB.TPadViaThermalReliefData reliefData = oldPad.ThermalReliefData[(RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.TopLayer];
				RT_PCB.TPadViaThermalReliefDataType reliefDataType = oldPad.ThermalReliefDataType[(RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.TopLayer];

				var topData = oldPad.CustomReliefInfo[(RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.TopLayer];

				UpdateLayer((RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.TopLayer, topData, reliefData, reliefDataType);
			}

			switch (aPadMode)
			{
				case RT_PCB.TPadMode.pmSimple:
					PopulateSimpleMode();
					break;
				case RT_PCB.TPadMode.pmLocalStack:
					PopulateLocalStackMode();
					break;
				case RT_PCB.TPadMode.pmExternalStack:
					PopulateLocalStackExternalStack();
					break;
			}

			// In simple mode the NoLayer write of the custom relief info lands on the TopLayer key
			// through MapToStackLayer. Thermal data for NoLayer reaches the data model unmapped.
			if (Mode == RT_PCB.TPadMode.pmSimple)
			{
				UpdateLayer((RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.NoLayer, oldPad.CustomReliefInfo[(RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.TopLayer],
								   oldPad.ThermalReliefData[(RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.TopLayer], oldPad.ThermalReliefDataType[(RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.TopLayer]);
			}
		}

		/// <summary>
		/// Hook for subclasses that keep per-layer pad parameters; the base has nothing to swap.
		/// </summary>
		public virtual void SwapPadParametersOnLayers(RT_PCB.TV7_LayerWrapper aTopLayer, RT_PCB.TV7_LayerWrapper aBottomLayer)
		{
		}

		#region On_Xxx event handlers
		/// <summary>
		/// Sets up per-object state after the base initialisation: a fresh template link, the
		/// removed-pads list over the data model's list, and an empty custom relief map. The
		/// back-drill wrapper is left to be created on demand.
		/// </summary>
		public override void InitAfterCreation()
		{
			base.InitAfterCreation();
			FBackDrillsWrapper = null;
			FPropagationDelay = 0;
			// Goes through the TemplateLink setter, so the new link is also stored in the data
			// model.
			TemplateLink = ViaObj_Tools.CreatePadViaTemplateLink();
			FRemovedPads = new TSafeLayerToBooleanList(DMStackObject.GetProperty_RemovedPads());
			FCustomReliefLocationData = new LayerToCustomReliefInfo();
		}

		/// <summary>
		/// Releases the removed-pads list's data and disposes the custom relief map before the base
		/// disposal. The lazily built wrappers are only set to null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (FRemovedPads != null)
			{
				((RT_PCB.ISafeLayerToBooleanInternal)FRemovedPads).ReleaseData();
				FRemovedPads = null;
			}
			FSplitPlanesWrapper = null;
			FBackDrillsWrapper = null;
			Helper.DisposeAndNull(ref FCustomReliefLocationData);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Clears the layer stack whenever the board changes; AdjustStackObject later picks the
		/// stack for the new position.
		/// </summary>
		public override void SetState_Board(Board board)
		{
			base.SetState_Board(board);
			LayerStack = null;
		}

		/// <summary>
		/// Chooses the layer stack and registers back-drills before the base registration of this
		/// object.
		/// </summary>
		public override void On_RegisterWithPrimaryWarehouse()
		{
			AdjustStackObject();
			RegisterBackDrills();
			base.On_RegisterWithPrimaryWarehouse();
		}

		/// <summary>
		/// Back-drills are withdrawn from the warehouse before this object's own registration is
		/// cancelled, the reverse of On_RegisterWithPrimaryWarehouse.
		/// </summary>
		public override void On_CancelPrimaryWarehouseRegistration()
		{
			UnregisterBackDrills();
			base.On_CancelPrimaryWarehouseRegistration();
		}
		#endregion

		/// <summary>
		/// Chooses the layer stack under the object's point, using the component layer for
		/// multi-layer objects in components on rigid-flex boards and the plain point lookup
		/// otherwise. The stack is only assigned when it differs. The cached board region is always
		/// dropped, since the position may have changed.
		/// </summary>
		public virtual void AdjustStackObject()
		{
			if (InBoard())
			{
				LayerStack LStack = null;

				if (OwnerBoard.RigidFlex20Enabled)
				{
					if (Layer.IsMultiLayer() && (InComponent() && (vComponent != null)))
					{
						LStack = OwnerBoard.LayerStackAtPointWithLayer[Getstate_x(), Getstate_y(), vComponent.Layer];
					}
				}

				if (LStack == null)
				{
					LStack = OwnerBoard.LayerStackAtPoint[Getstate_x(), Getstate_y()];
				}
				if (LayerStack != LStack)
				{
					LayerStack = LStack;
				}
				FBoardRegion = null;
			}
		}

		/// <summary>
		/// Paste-mask layers use the calculated paste expansion and solder-mask layers the
		/// calculated solder expansion for that layer; any other layer has no expansion and gives
		/// 0.
		/// </summary>
		public override int MaskExpansion(RT_PCB.TV7_LayerWrapper maskLayer)
		{
			if (maskLayer.IsPasteMaskLayer())
			{
				return GetState_Calculated_PasteMaskExpansion();
			}
			else if (maskLayer.IsSolderMaskLayer())
			{
				return GetState_Calculated_SolderMaskExpansion(maskLayer);
			}

			return 0;
		}

		public virtual int GetState_Calculated_SolderMaskExpansion(RT_PCB.TV7_LayerWrapper maskLayer)
		{
			return PrimitiveWrapper.GetState_Calculated_SolderMaskExpansion();
		}

		/// <summary>
		/// Double-checked locking: the valid flag is read once without the lock and again under it,
		/// so only one thread computes the value. Manual mode takes the stored flag and rule mode
		/// the rule result. Any other mode leaves the cached value as it was but still marks it
		/// valid.
		/// </summary>
		public bool GetState_Calculated_IsTentingTop()
		{
			if (Cache.GetProperty_IsTentingTopValid() == RT_PCB.TCacheState.scsInvalid)
			{
				RT_Multithread.Lock(ObjectWrapper);
				try
				{
					if (Cache.GetProperty_IsTentingTopValid() == RT_PCB.TCacheState.scsInvalid)
					{
						if (SolderMaskExpansionMode == RT_PCB.TMaskExpansionMode.emmManual)
						{
							Cache.SetProperty_IsTentingTop(DMStackObject.GetProperty_IsTenting_Top());
						}
						else if (SolderMaskExpansionMode == RT_PCB.TMaskExpansionMode.emmRule)
						{
							Cache.SetProperty_IsTentingTop(
								Melnotro.Pcb.DataModel.Common.PrimRuleDependentFields.TPrimRuleDependentFields.GetIsTentingTop(
									(Wrappers.StackObject)PrimitiveWrapper));
						}

						Cache.SetProperty_IsTentingTopValid(RT_PCB.TCacheState.scsValid);
					}
				}
				finally
				{
					RT_Multithread.Unlock(ObjectWrapper);
				}
			}
			return Cache.GetProperty_IsTentingTop();
		}

		/// <summary>
		/// Bottom-side twin of GetState_Calculated_IsTentingTop, with the same locking and mode
		/// handling.
		/// </summary>
		public bool GetState_Calculated_IsTentingBottom()
		{
			if (Cache.GetProperty_IsTentingBottomValid() == RT_PCB.TCacheState.scsInvalid)
			{
				RT_Multithread.Lock(ObjectWrapper);
				try
				{
					if (Cache.GetProperty_IsTentingBottomValid() == RT_PCB.TCacheState.scsInvalid)
					{
						if (SolderMaskExpansionMode == RT_PCB.TMaskExpansionMode.emmManual)
						{
							Cache.SetProperty_IsTentingBottom(DMStackObject.GetProperty_IsTenting_Bottom());
						}
						else if (SolderMaskExpansionMode == RT_PCB.TMaskExpansionMode.emmRule)
						{
							Cache.SetProperty_IsTentingBottom(
								Melnotro.Pcb.DataModel.Common.PrimRuleDependentFields.TPrimRuleDependentFields.GetIsTentingBottom(
									(Wrappers.StackObject)PrimitiveWrapper));
						}

						Cache.SetProperty_IsTentingBottomValid(RT_PCB.TCacheState.scsValid);
					}
				}
				finally
				{
					RT_Multithread.Unlock(ObjectWrapper);
				}
			}
			return Cache.GetProperty_IsTentingBottom();
		}

		/// <summary>
		/// Besides the base defaults, it empties the split-plane map, zeroes the propagation delay
		/// and clears the template link if one exists.
		/// </summary>
		public override void SetState_Default()
		{
			base.SetState_Default();
			SplitPlanes.Clear();
			FPropagationDelay = 0;
			FTemplateLink?.Clear();
		}

		/// <summary>
		/// Back-drills are always copied as exact duplicates, whatever copyMode is passed. The
		/// propagation delay, template link and custom relief map are copied only when the target
		/// is a stack object. CopyThermalReliefTo runs for every target but returns early for
		/// non-stack ones.
		/// </summary>
		public override void CopyTo(Wrappers.ContainedObject p, RT_PCB.TCopyMode copyMode)
		{
			base.CopyTo(p, copyMode);
			if (p is Wrappers.StackObject)
			{
				CopyBackDrillsTo((Wrappers.StackObject)p, RT_PCB.TCopyMode.cmExactDuplicate);
				((Wrappers.StackObject)p).FPropagationDelayDirect = FPropagationDelay;
				FTemplateLink?.CopyTo(((Wrappers.StackObject)p).TemplateLink);
				FCustomReliefLocationData.CopyTo(((Wrappers.StackObject)p).FCustomReliefLocationDataDirect);
			}
			CopyThermalReliefTo(p);
		}

		/// <summary>
		/// Back-drills are unregistered while the object is being modified; CancelModify registers
		/// them again after the state is restored.
		/// </summary>
		public override void BeginModify(bool doPushState = true)
		{
			base.BeginModify(doPushState);
			UnregisterBackDrills();
		}

		public override void CancelModify(bool doPopState = true)
		{
			base.CancelModify(doPopState);
			RegisterBackDrills();
		}

		/// <summary>
		/// A mask counts as defined only where the object is strictly defined on the layer.
		/// </summary>
		public override bool MaskIsDefinedOnLayer(RT_PCB.TV7_LayerWrapper aLayer)
		{
			return DefinedOnLayer_Strict(aLayer);
		}

		public override bool IsTenting_Top()
		{
			return GetState_Calculated_IsTentingTop();
		}

		/// <summary>
		/// In rule mode the manual setting is ignored. Otherwise the flag is stored, the cache is
		/// invalidated under the lock and the value is recomputed at once, so the cache is valid
		/// again when the method returns.
		/// </summary>
		public override void SetIsTenting_Top(bool b)
		{
			if (SolderMaskExpansionMode == RT_PCB.TMaskExpansionMode.emmRule)
			{
				return;
			}
			base.SetIsTenting_Top(b);
			DMStackObject.SetProperty_IsTenting_Top(b);
			RT_Multithread.Lock(ObjectWrapper);

			try
			{
				Cache.SetProperty_IsTentingTopValid(RT_PCB.TCacheState.scsInvalid);
			}
			finally
			{
				RT_Multithread.Unlock(ObjectWrapper);
			}

			GetState_Calculated_IsTentingTop();
		}

		public override bool IsTenting_Bottom()
		{
			return GetState_Calculated_IsTentingBottom();
		}

		public override void SetIsTenting_Bottom(bool b)
		{
			if (SolderMaskExpansionMode == RT_PCB.TMaskExpansionMode.emmRule)
			{
				return;
			}
			base.SetIsTenting_Bottom(b);
			DMStackObject.SetProperty_IsTenting_Bottom(b);
			RT_Multithread.Lock(ObjectWrapper);

			try
			{
				Cache.SetProperty_IsTentingBottomValid(RT_PCB.TCacheState.scsInvalid);
			}
			finally
			{
				RT_Multithread.Unlock(ObjectWrapper);
			}

			GetState_Calculated_IsTentingBottom();
		}

		/// <summary>
		/// Deselecting the object ends any custom relief editing through StopCustomEditors.
		/// </summary>
		public override void SetSelectedBitField(bool b)
		{
			base.SetSelectedBitField(b);
			if (!b)
			{
				StopCustomEditors();
			}
		}

		/// <summary>
		/// Clears every removed-pad flag and rebuilds the data-model geometry so the pads reappear
		/// on all layers.
		/// </summary>
		public void RestoreUnusedPads()
		{
			RemovedPads.Clear();
			DMStackObject.RebuildModel();
		}

		/// <summary>
		/// Marks as removed every signal layer of the stack where the object has no same-net
		/// contact, no polygon contact and no back-drill. A counter-hole pad has every such layer
		/// marked, connections or not. The model is rebuilt only if a flag was set.
		/// </summary>
		public virtual void RemoveUnusedPads(bool preserveStartEnd = true)
		{
			if (OwnerBoard == null)
			{
				return;
			}
			if (LayerStack == null)
			{
				return;
			}

			RT_PCB.IPCB_LayerIterator LayerIter = LayerStack.LayerSet(typeof(PCBDataModel.Interfaces.LayerObj.IPCBDM_SignalLayer).GUID).LayerIterator();
			RT_PCB.TCoordRectWrapper bR = Get_BoundingRectangle();

			// Mirror of TouchedOnLayer that counts only primitives belonging to a polygon: true as
			// soon as one on the same net touches or overlaps this object on the layer.
			bool ConnectedToPolygonOnLayer(RT_PCB.TV7_LayerWrapper layer)
			{
				bool Result = true;
				using (SpatialIterator iter = new SpatialIterator(OwnerBoard))
				{
					iter.SetState_FilterArea(bR.lx, bR.ly, bR.hx, bR.hy);
					iter.SetState_FilterLayers(layer);
					Primitive curPrim = iter.First();
					while (curPrim != null)
					{
						// A distance of 0 or less means the two shapes touch or overlap.
						if (curPrim != PrimitiveWrapper &&
							curPrim.GetLogicalNet() == GetLogicalNet() &&
							curPrim.InPolygon() &&
							PrimPrim.PrimPrimDistance(curPrim, PrimitiveWrapper) <= 0)
						{
							return Result;
						}

						curPrim = iter.Next();
					}

					Result = false;
					return Result;
				}
			}

			bool changed = false;

			while (LayerIter.Next())
			{
				if ((!PadConnectedOnLayer((RT_PCB.TV7_LayerWrapper)LayerIter.Layer())) &&
					(!ConnectedToPolygonOnLayer((RT_PCB.TV7_LayerWrapper)LayerIter.Layer())) &&
					(!IsBackDrillLayer((RT_PCB.TV7_LayerWrapper)LayerIter.Layer())))
				{
					RemovedPads.SetProperty_Data(LayerIter.Layer(), true);
					changed = true;
				}
				else if (IsCounterHolePad())
				{
					RemovedPads.SetProperty_Data(LayerIter.Layer(), true);
					changed = true;
				}
			}

			if (changed)
			{
				DMStackObject.RebuildModel();
			}
		}

		public virtual bool IntersectLayer(RT_PCB.TV7_LayerWrapper aLayer)
		{
			return true;
		}

		/// <summary>
		/// Ends custom relief editing. A relief info left in its default state on the edited layer
		/// is removed, so opening an editor and closing it stores nothing. The editing layer goes
		/// back to NoLayer.
		/// </summary>
		public virtual void StopCustomEditors()
		{
			if (FEditCustomReliefLayer != (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.NoLayer)
			{
				CustomReliefInfo info = CustomReliefInfo[FEditCustomReliefLayer];
				if ((info != null) && info.IsDefault())
				{
					CustomReliefInfo[FEditCustomReliefLayer] = null;
				}
				FEditCustomReliefLayer = (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.NoLayer;
			}
		}

		/// <summary>
		/// Reading BackDrills first creates the wrapper if the data model has a list, so
		/// FBackDrillsWrapper is non-null from here on. The list is cleared in finally even if
		/// disposing one back-drill throws.
		/// </summary>
		public void RemoveBackDrills()
		{
			if (BackDrills == null || OwnerBoard == null)
			{
				return;
			}

			UnregisterBackDrills();
			try
			{
				foreach (Wrappers.StackObject backDrill in FBackDrillsWrapper)
				{
					backDrill?.Dispose();
				}
			}
			finally
			{
				FBackDrillsWrapper.Clear();
			}
		}

		/// <summary>
		/// Registers each back-drill with the board while board change notifications are suspended.
		/// Via back-drills are flagged as back-drills and pointed at this object as their source.
		/// Pads on back-drill layers are then marked removed, except on counter-hole pads. The
		/// model rebuild runs after notifications resume. This object is repainted on a fully
		/// loaded board even when it has no back-drills.
		/// </summary>
		public void RegisterBackDrills()
		{
			if (OwnerBoard == null)
			{
				return;
			}

			if (BackDrills != null)
			{
				// Relies on the BackDrills read above having created the wrapper, since
				// IsBackDrillsPresent reads only the field.
				if (IsBackDrillsPresent())
				{
					bool updateStopData = false;
					OwnerBoard.BeginIgnoreChanges();
					try
					{
						foreach (Wrappers.StackObject backDrill in BackDrills)
						{
							if (backDrill.ObjectID == RT_PCB.TObjectId.evViaObject)
							{
								((Wrappers.Via)backDrill).IsBackDrill = true;
								((Wrappers.Via)backDrill).SourceObject = (Wrappers.StackObject)PrimitiveWrapper;
							}
							OwnerBoard.RegisterWithPrimaryWarehouse(backDrill);
							if (OwnerBoard.BoardIsFullyLoaded)
							{
								OwnerBoard.ViewManager.GraphicallyInvalidatePrimitive(backDrill);
							}
						}
						var layerStack = LayerStack;
						if ((layerStack != null) && !IsCounterHolePad())
						{
							ILayerObjectIterator iter = layerStack.LayerIterator();
							while (iter.Next())
							{
								if (IsBackDrillLayer(iter.LayerObject().LayerID))
								{
									RemovedPads.SetProperty_Data(iter.LayerObject().LayerID, true);
									updateStopData = true;
								}
							}
						}
					}
					finally
					{
						OwnerBoard.EndIgnoreChanges();

						if (updateStopData)
						{
							DMStackObject.RebuildModel();
						}
					}
				}
			}
			if (OwnerBoard.BoardIsFullyLoaded)
			{
				OwnerBoard.ViewManager.GraphicallyInvalidatePrimitive(PrimitiveWrapper);
			}
		}

		/// <summary>
		/// Reverse of RegisterBackDrills: it clears the removed flags on back-drill layers,
		/// withdraws back-drills that are in the board and detaches via back-drills from their
		/// source. The rebuild runs after notifications resume. The IsBackDrill flag set during
		/// registration is left unchanged.
		/// </summary>
		public void UnregisterBackDrills()
		{
			if (OwnerBoard == null)
			{
				return;
			}

			if ((BackDrills != null) && IsBackDrillsPresent())
			{
				bool updateStopData = false;
				OwnerBoard.BeginIgnoreChanges();
				try
				{
					var layerStack = LayerStack;
					if ((layerStack != null) && !IsCounterHolePad())
					{
						ILayerObjectIterator iter = layerStack.LayerIterator();
						while (iter.Next())
						{
							if (IsBackDrillLayer(iter.LayerObject().LayerID))
							{
								RemovedPads.SetProperty_Data(iter.LayerObject().LayerID, false);
								updateStopData = true;
							}
						}
					}
					foreach (Wrappers.StackObject backDrill in BackDrills)
					{
						if ((backDrill).InBoard())
						{
							OwnerBoard.CancelPrimaryWarehouseRegistration(backDrill);
						}
						if (backDrill.ObjectID == RT_PCB.TObjectId.evViaObject)
						{
							((Wrappers.Via)backDrill).SourceObject = null;
						}
					}
				}
				finally
				{
					OwnerBoard.EndIgnoreChanges();

					if (updateStopData)
					{
						DMStackObject.RebuildModel();
					}
				}
			}
		}

		/// <summary>
		/// Makes the target's back-drill list match this one while reusing existing target entries.
		/// Example: 3 source and 5 target entries give count 3, so target entries 4 and 3 are
		/// deleted and disposed, and entries 0 to 2 are overwritten by CopyTo. With 5 source and 2
		/// target entries, 0 and 1 are copied and 2 to 4 are replicated and added.
		/// </summary>
		public void CopyBackDrillsTo(Wrappers.StackObject aTargetObject, RT_PCB.TCopyMode aCopyMode)
		{
			StackObjectImplementation targetDM = (StackObjectImplementation)Melnotro.Pcb.DataModel.Common.BaseImplementationHacks.BaseWrapperHelper2.Instance.GetImplementation(aTargetObject);
			if (BackDrills == null)
			{
				targetDM.RemoveBackDrills();
				return;
			}
			int dstCount;
			if (targetDM.FBackDrillsWrapper != null)
			{
				// The target's existing back-drills are unregistered before they are changed. A
				// target without a wrapper counts as having none.
				targetDM.UnregisterBackDrills();
				dstCount = targetDM.FBackDrillsWrapper.Count;
			}
			else
			{
				dstCount = 0;
			}

			int srcCount = FBackDrillsWrapper.Count;
			int count = Math.Min(dstCount, srcCount);
			if (count < dstCount)
			{
				for (var i = dstCount - 1; i >= count; i--)
				{
					var primitive = targetDM.FBackDrillsWrapper[i];
					targetDM.FBackDrillsWrapper.Delete(i);
					Helper.DisposeAndNull(ref primitive);
				}
			}

			for (var i = 0; i < count; i++)
			{
				FBackDrillsWrapper[i].CopyTo(targetDM.FBackDrillsWrapper[i], aCopyMode);
			}

			for (var i = count; i < srcCount; i++)
			{
				// If adding a replica fails, the replica is disposed and the exception is passed
				// on, so the copy stops part way with earlier entries already applied.
				var primitive = (Wrappers.Primitive)FBackDrillsWrapper[i].Replicate(aCopyMode);
				try
				{
					targetDM.AddBackDrill((Wrappers.StackObject)primitive);
				}
				catch
				{
					Helper.DisposeAndNull(ref primitive);
					throw;
				}
			}
		}

		/// <summary>
		/// True when another primitive of the same net, not a polygon's, touches this object on
		/// the layer.
		/// </summary>
		public bool PadConnectedOnLayer(RT_PCB.TV7_LayerWrapper layer) => TouchedOnLayer(layer, false);

		/// <summary>
		/// As PadConnectedOnLayer, with polygons' primitives counted too.
		/// </summary>
		public bool PadConnectedOnLayerEx(RT_PCB.TV7_LayerWrapper layer) => TouchedOnLayer(layer, true);

		/// <summary>
		/// Queries the board's spatial index for primitives inside this object's bounding rectangle
		/// on the layer. It returns true at the first one, other than this object, on the same
		/// logical net that touches it. Polygon primitives count only when countPolygons is set.
		/// </summary>
		bool TouchedOnLayer(RT_PCB.TV7_LayerWrapper layer, bool countPolygons)
		{
			if (OwnerBoard == null)
				return false;
			RT_PCB.TCoordRectWrapper bR = Get_BoundingRectangle();
			using (SpatialIterator iter = new SpatialIterator(OwnerBoard))
			{
				iter.SetState_FilterArea(bR.lx, bR.ly, bR.hx, bR.hy);
				iter.SetState_FilterLayers(layer);
				for (Primitive curPrim = iter.First(); curPrim != null; curPrim = iter.Next())
				{
					if (curPrim != PrimitiveWrapper && curPrim.GetLogicalNet() == GetLogicalNet()
						&& (countPolygons || !curPrim.InPolygon())
						&& PrimPrim.PrimPrimDistance(curPrim, PrimitiveWrapper) <= 0)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds to the container the primitives near this object (within the distance) that the
		/// filter accepts; true when it found any.
		/// </summary>
		protected bool CollectNearPrimitives(Container aPrims, int aDistance, Func<Primitive, bool> aFilter)
		{
			// Unlike TouchedOnLayer, no layer filter is applied, and the search box is the
			// bounding rectangle grown by aDistance on every side. Example: a rectangle from (0,0)
			// to (100,100) with distance 10 searches (-10,-10) to (110,110) and keeps primitives
			// within 10 of this object.
			if (OwnerBoard == null || aPrims == null)
				return false;
			bool found = false;
			RT_PCB.TCoordRectWrapper bR = Get_BoundingRectangle();
			using (SpatialIterator iter = new SpatialIterator(OwnerBoard))
			{
				iter.SetState_FilterArea(bR.lx - aDistance, bR.ly - aDistance, bR.hx + aDistance, bR.hy + aDistance);
				for (Primitive curPrim = iter.First(); curPrim != null; curPrim = iter.Next())
				{
					if (curPrim != PrimitiveWrapper && aFilter(curPrim) && PrimPrim.PrimPrimDistance(curPrim, PrimitiveWrapper) <= aDistance)
					{
						aPrims.Insert(curPrim);
						found = true;
					}
				}
			}
			return found;
		}

		/// <summary>
		/// Reads only the field; it stays false until something has read BackDrills or otherwise
		/// created the wrapper.
		/// </summary>
		public bool IsBackDrillsPresent()
		{
			return (FBackDrillsWrapper != null) && (FBackDrillsWrapper.Count > 0);
		}

		/// <summary>
		/// Adds through the data model only; the managed wrapper sees the entry because it wraps
		/// the data model's list.
		/// </summary>
		public void AddBackDrill(Wrappers.StackObject backDrill)
		{
			DMStackObject.AddBackDrill(backDrill.DMStackObject);
		}

		public bool HasBackDrillVia(Wrappers.Primitive backDrill)
		{
			return DMStackObject.HasBackDrillVia(backDrill.DMPrimitive);
		}

		public bool IsBackDrillLayer(RT_PCB.TV7_LayerWrapper aLayer)
		{
			return DMStackObject.IsBackDrillLayer(aLayer);
		}

		/// <summary>
		/// Passes the layer wrapper's value by reference, so the data model can write back the
		/// layer the stub is measured on.
		/// </summary>
		public int GetState_TopUnusedStub(ref RT_PCB.TV7_LayerWrapper aLayer)
		{
			return DMStackObject.GetState_TopUnusedStub(ref aLayer.Value);
		}

		public int GetState_BottomUnusedStub(ref RT_PCB.TV7_LayerWrapper aLayer)
		{
			return DMStackObject.GetState_BottomUnusedStub(ref aLayer.Value);
		}

		/// <summary>
		/// Copies only manually defined thermal reliefs, layer by layer, onto a stack-object
		/// target; rule-defined entries are not copied.
		/// </summary>
		public void CopyThermalReliefTo(Wrappers.ContainedObject p)
		{
			if (!(p is Wrappers.StackObject))
			{
				return;
			}
			if (ManualThermalReliefsCount > 0)
			{
				RT_PCB.IStackObjectThermalReliefIterator iter = ThermalReliefsIterator;
				if (iter != null)
				{
					while (iter.Next())
					{
						RT_PCB.TPadViaThermalReliefItem item = iter.Current();
						if (item.ThermalReliefData.DefinedType == RT_PCB.TThermalReliefDefinedType.tdtManual)
						{
							((Wrappers.StackObject)p).ThermalReliefData[(RT_PCB.TV7_LayerWrapper)item.ThermalReliefLayer] = item.ThermalReliefData;
						}
					}
				}
			}
		}

		public void RemoveThermalRelief(RT_PCB.TV7_LayerWrapper aDataForLayer)
		{
			DMStackObject.RemoveThermalRelief(aDataForLayer);
		}

		public void SetAllThermalReliefsToRule()
		{
			DMStackObject.SetAllThermalReliefsToRule();
		}

		/// <summary>
		/// Compares only manually defined reliefs. Different manual counts give false and both zero
		/// give true. Otherwise the manual items of each side are sorted by layer number and
		/// compared pairwise on layer and data. Example: layers {3,1} against {1,3} with equal data
		/// sort to {1,3} on both sides and match.
		/// </summary>
		public bool EqualsThermalReliefs(Wrappers.StackObject aObj)
		{
			bool Result = false;
			if (ManualThermalReliefsCount != aObj.ManualThermalReliefsCount)
			{
				return Result;
			}
			if (ManualThermalReliefsCount == 0)
			{
				return true;
			}
			List<RT_PCB.TPadViaThermalReliefItem> l1ReliefList = new List<RT_PCB.TPadViaThermalReliefItem>();
			List<RT_PCB.TPadViaThermalReliefItem> l2ReliefList = new List<RT_PCB.TPadViaThermalReliefItem>();
			RT_PCB.IStackObjectThermalReliefIterator l1Iter = ThermalReliefsIterator;
			RT_PCB.IStackObjectThermalReliefIterator l2Iter = aObj.ThermalReliefsIterator;
			if ((l1Iter == null) || (l2Iter == null))
			{
				return Result;
			}
			while (l1Iter.Next())
			{
				RT_PCB.TPadViaThermalReliefItem item = l1Iter.Current();
				if (item.ThermalReliefData.DefinedType == RT_PCB.TThermalReliefDefinedType.tdtManual)
				{
					l1ReliefList.Add(new RT_PCB.TPadViaThermalReliefItem
					{
						ThermalReliefLayer = item.ThermalReliefLayer,
						ThermalReliefData = item.ThermalReliefData
					});
				}
			}
			while (l2Iter.Next())
			{
				RT_PCB.TPadViaThermalReliefItem item = l2Iter.Current();
				if (item.ThermalReliefData.DefinedType == RT_PCB.TThermalReliefDefinedType.tdtManual)
				{
					l2ReliefList.Add(new RT_PCB.TPadViaThermalReliefItem
					{
						ThermalReliefLayer = item.ThermalReliefLayer,
						ThermalReliefData = item.ThermalReliefData
					});
				}
			}
			if (l1ReliefList.Count != l2ReliefList.Count)
			{
				return Result;
			}

			Result = true;
			l1ReliefList.Sort(delegate (RT_PCB.TPadViaThermalReliefItem l, RT_PCB.TPadViaThermalReliefItem r)
			{ return new RT_PCB.TV7_LayerWrapper(l.ThermalReliefLayer).ToInt24() - new RT_PCB.TV7_LayerWrapper(r.ThermalReliefLayer).ToInt24(); });
			l2ReliefList.Sort(delegate (RT_PCB.TPadViaThermalReliefItem l, RT_PCB.TPadViaThermalReliefItem r)
			{ return new RT_PCB.TV7_LayerWrapper(l.ThermalReliefLayer).ToInt24() - new RT_PCB.TV7_LayerWrapper(r.ThermalReliefLayer).ToInt24(); });
			var count = l1ReliefList.Count;
			for (int i = 0; i < count; i++)
			{
				RT_PCB.TPadViaThermalReliefData rl1 = l1ReliefList[i].ThermalReliefData;
				RT_PCB.TPadViaThermalReliefData rl2 = l2ReliefList[i].ThermalReliefData;
				RT_PCB.TV7_LayerWrapper laL1 = (RT_PCB.TV7_LayerWrapper)l1ReliefList[i].ThermalReliefLayer;
				RT_PCB.TV7_LayerWrapper laL2 = (RT_PCB.TV7_LayerWrapper)l2ReliefList[i].ThermalReliefLayer;
				if (laL1 != laL2)
				{
					Result = false;
					break;
				}
				if (!new RT_PCB.TPadViaThermalReliefDataWrapper(rl1).Equals(new RT_PCB.TPadViaThermalReliefDataWrapper(rl2)))
				{
					Result = false;
					break;
				}
			}
			return Result;
		}

		public void SetThermalReliefsAsParamString(RT_ParameterList.IParameterList parameters)
		{
			ASCII_StackObject.SetThermalReliefsAsParamString((Wrappers.StackObject)PrimitiveWrapper, parameters);
		}

		public void GetThermalReliefsFromParamString(RT_ParameterList.IParameterList parameters)
		{
			ASCII_StackObject.GetThermalReliefsFromParamString((Wrappers.StackObject)PrimitiveWrapper, parameters);
		}

		public void SetPropagationDelayAsParamString(RT_ParameterList.IParameterList parameters)
		{
			ASCII_StackObject.SetPropagationDelayAsParamString((Wrappers.StackObject)PrimitiveWrapper, parameters);
		}

		public void GetPropagationDelayFromParamString(RT_ParameterList.IParameterList parameters)
		{
			ASCII_StackObject.GetPropagationDelayFromParamString((Wrappers.StackObject)PrimitiveWrapper, parameters);
		}

		/// <summary>
		/// Maps the solder-mask expansion mode to the cache flag: manual marks the cached value as
		/// manual, and rule or any other mode marks it invalid so it is recalculated.
		/// </summary>
		public void UpdateSolderMaskExpansionMode()
		{
			switch (base.GetState_SolderMaskExpansionMode())
			{
				case RT_PCB.TMaskExpansionMode.emmRule:
					Cache.SetProperty_SolderMaskExpansionValid(RT_PCB.TCacheState.scsInvalid);
					break;

				case RT_PCB.TMaskExpansionMode.emmManual:
					Cache.SetProperty_SolderMaskExpansionValid(RT_PCB.TCacheState.scsManual);
					break;

				default:
					Cache.SetProperty_SolderMaskExpansionValid(RT_PCB.TCacheState.scsInvalid);
					break;
			}
		}

		/// <summary>
		/// Reconciles the stored solder-mask state with the cache. In manual mode with a non-manual
		/// cache, the cached expansion is written into the state and the mode is set to rule. In
		/// none or rule mode with a manual cache, only the cached expansion is written.
		/// </summary>
		public void UpdateSolderMaskExpansionModeInternal()
		{
			switch (base.GetState_SolderMaskExpansionMode())
			{
				case RT_PCB.TMaskExpansionMode.emmManual:
					if (Cache.GetProperty_SolderMaskExpansionValid() != RT_PCB.TCacheState.scsManual)
					{
						SetState_SolderMaskExpansion(Cache.GetProperty_SolderMaskExpansion());
						SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode.emmRule);
					}
					break;

				case RT_PCB.TMaskExpansionMode.emmNone:
				case RT_PCB.TMaskExpansionMode.emmRule:
					if (Cache.GetProperty_SolderMaskExpansionValid() == RT_PCB.TCacheState.scsManual)
					{
						SetState_SolderMaskExpansion(Cache.GetProperty_SolderMaskExpansion());
					}

					break;
			}
		}

		/// <summary>
		/// Paste-mask twin of UpdateSolderMaskExpansionMode.
		/// </summary>
		public void UpdatePasteMaskExpansionMode()
		{
			switch (base.GetState_PasteMaskExpansionMode())
			{
				case RT_PCB.TMaskExpansionMode.emmRule:
					Cache.SetProperty_PasteMaskExpansionValid(RT_PCB.TCacheState.scsInvalid);
					break;

				case RT_PCB.TMaskExpansionMode.emmManual:
					Cache.SetProperty_PasteMaskExpansionValid(RT_PCB.TCacheState.scsManual);
					break;

				default:
					Cache.SetProperty_PasteMaskExpansionValid(RT_PCB.TCacheState.scsInvalid);
					break;
			}
		}

		/// <summary>
		/// Paste-mask twin of UpdateSolderMaskExpansionModeInternal. It also carries the
		/// paste-enabled flag across when the no-paste-mask feature is on, and sets the mode
		/// through the base class.
		/// </summary>
		public void UpdatePasteMaskExpansionModeInternal()
		{
			switch (base.GetState_PasteMaskExpansionMode())
			{
				case RT_PCB.TMaskExpansionMode.emmManual:
					if (Cache.GetProperty_PasteMaskExpansionValid() != RT_PCB.TCacheState.scsManual)
					{
						SetState_PasteMaskExpansion(Cache.GetProperty_PasteMaskExpansion());
						if (ProductFeatures.PCB.Pad_NoPasteMask)
						{
							SetState_PasteMaskManualEnabled(Cache.GetProperty_PasteMaskEnabled());
						}
						base.SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode.emmRule);
					}

					break;

				case RT_PCB.TMaskExpansionMode.emmNone:
				case RT_PCB.TMaskExpansionMode.emmRule:
					if (Cache.GetProperty_PasteMaskExpansionValid() == RT_PCB.TCacheState.scsManual)
					{
						SetState_PasteMaskExpansion(Cache.GetProperty_PasteMaskExpansion());
						if (ProductFeatures.PCB.Pad_NoPasteMask)
						{
							SetState_PasteMaskManualEnabled(Cache.GetProperty_PasteMaskEnabled());
						}
					}

					break;
			}
		}

		/// <summary>
		/// Sums the relief entries of every stored info, skipping null ones. The result is always 0
		/// when custom relief is unsupported.
		/// </summary>
		public int CustomReliefsCount()
		{
			int Result = 0;
			if (!PcbCustomReliefDefs.SupportCustomRelief())
			{
				return Result;
			}

			foreach (CustomReliefInfo info in FCustomReliefLocationData.Values)
			{
				if (info != null)
				{
					Result += info.Count();
				}
			}

			return Result;
		}

		public bool HasCustomReliefs()
		{
			if (!PcbCustomReliefDefs.SupportCustomRelief())
			{
				return false;
			}

			return CustomReliefsCount() > 0;
		}

		/// <summary>
		/// Returns false early only when custom relief support and the custom-shape feature are
		/// both off. Otherwise it is true as soon as any thermal relief entry has
		/// ConductorByPadEdge set.
		/// </summary>
		public bool HasAutoReliefs()
		{
			bool Result = false;
			if (!PcbCustomReliefDefs.SupportCustomRelief() && !ProductFeatures.PCB.Pad_CustomShape)
			{
				return Result;
			}

			RT_PCB.IStackObjectThermalReliefIterator iter = ThermalReliefsIterator;
			if (iter != null)
			{
				while (iter.Next())
				{
					RT_PCB.TPadViaThermalReliefItem item = iter.Current();
					if (item.ThermalReliefData.ConductorByPadEdge)
					{
						return true;
					}
				}
			}

			return Result;
		}

		/// <summary>
		/// Works out board positions for every custom relief on the layer. An empty or missing
		/// info, or a missing relief shape, gives an enumerable over null. Reliefs whose location
		/// or target cannot be found on the shape are skipped.
		/// </summary>
		public CalculatedReliefDataEnumerable_intf.ICalculatedReliefDataEnumerable GetCalculated_ReliefList(RT_PCB.TV7_LayerWrapper aLayer)
		{
			List<global::PcbCustomReliefDefs.TCalculatedReliefData> Result = new List<global::PcbCustomReliefDefs.TCalculatedReliefData>();
			CustomReliefInfo customInfo = CustomReliefInfo[aLayer];
			if ((customInfo == null) || (customInfo.Count() == 0))
			{
				return new CalculatedReliefDataEnumerableWrapper(null);
			}

			PolygonalShape polyShape = PolyShapeUtils.GetPolyShapeForRelief((Wrappers.StackObject)PrimitiveWrapper, aLayer, false);
			if (polyShape == null)
			{
				return new CalculatedReliefDataEnumerableWrapper(null);
			}

			var airGap = ThermalReliefData[aLayer].AirGapWidth;
			var width = ThermalReliefData[aLayer].ConductorWidth;
			try
			{
				// Maps a shape point to board coordinates: it adds the layer's pad offset, rotates
				// around the origin by the pad's rotation for pads only, then adds the object's
				// position. Example with no rotation: point (5,5), offset (10,0) and position
				// (1000,2000) give (1015,2005).
				RT_PCB.TCoordPointWrapper TransformedPoint(RT_PCB.TCoordPointWrapper p)
				{
					RT_PCB.TCoordPointWrapper Temp = p;
					Temp.x = Temp.x + XPadOffset[aLayer];
					Temp.y = Temp.y + YPadOffset[aLayer];
					if (ObjectID == RT_PCB.TObjectId.evPadObject)
					{
						int tempX = Temp.x, tempY = Temp.y;
						BaseGeometry.RotateCoordsAroundXY(ref tempX, ref tempY, 0, 0, ((Wrappers.Pad)PrimitiveWrapper).Rotation);
						Temp.x = tempX;
						Temp.y = tempY;
					}
					Temp.x = Temp.x + x;
					Temp.y = Temp.y + y;
					return Temp;
				}

				RT_PCB.TCoordPointWrapper location = default;
				RT_PCB.TCoordPointWrapper target = default;
				RT_PCB.TCoordPointWrapper lOut = default;
				RT_PCB.TCoordPointWrapper rOut = default;
				foreach (global::PcbCustomReliefDefs.TCustomRelief locItem in customInfo)
				{
					if (customInfo.GetReliefLocation(polyShape, locItem, out location))
					{
						if (customInfo.GetReliefTarget(polyShape, locItem, airGap, out target))
						{
							global::PcbCustomReliefDefs.TCalculatedReliefData reliefData = new global::PcbCustomReliefDefs.TCalculatedReliefData();
							reliefData.Location = TransformedPoint(location);
							reliefData.TargetPoint = TransformedPoint(target);
							reliefData.CustomRelief = locItem;
							// Left and right edges start at the relief location and are replaced
							// only when projecting half the conductor width succeeds; a width of 8
							// projects by 4.0 each way.
							reliefData.LeftLocation = reliefData.Location;
							reliefData.RightLocation = reliefData.Location;
							if (customInfo.GetReliefOffsetProjectLocation(polyShape, locItem, true, width / 2d, airGap, out lOut))
							{
								reliefData.LeftLocation = TransformedPoint(lOut);
							}
							if (customInfo.GetReliefOffsetProjectLocation(polyShape, locItem, false, width / 2d, airGap, out rOut))
							{
								reliefData.RightLocation = TransformedPoint(rOut);
							}
							Result.Add(reliefData);
						}
					}
				}
			}
			finally
			{
				// The relief shape is built for this call and disposed here, even when a relief
				// calculation throws.
				Helper.DisposeAndNull(ref polyShape);
			}

			return new CalculatedReliefDataEnumerableWrapper(Result);
		}

		/// <summary>
		/// Finds the custom relief at aLocation on the layer and fills resultRelief. Unlike
		/// GetCalculated_ReliefList, the points are left as the shape returns them, with no offset,
		/// rotation or translation. resultRelief is changed only on success; otherwise it is left
		/// untouched and false is returned.
		/// </summary>
		public bool GetCalculatedReliefAtLocation(RT_PCB.TV7_LayerWrapper aLayer, RT_PCB.TCoordPointWrapper aLocation, ref global::PcbCustomReliefDefs.TCalculatedReliefData resultRelief)
		{
			PolygonalShape polyShape;
			CustomReliefInfo customInfo;
			int dumpIndex = 0;
			global::PcbCustomReliefDefs.TCustomRelief item = default;
			RT_PCB.TCoordPointWrapper dump = default;
			RT_PCB.TCoordPointWrapper dump1 = default;
			RT_PCB.TCoordPointWrapper lOut = default;
			RT_PCB.TCoordPointWrapper rOut = default;

			RT_PCB.TV7_LayerWrapper actualLayer = aLayer;
			polyShape = PolyShapeUtils.GetPolyShapeForRelief((Wrappers.StackObject)PrimitiveWrapper, actualLayer, true);
			if (polyShape == null)
			{
				return false;
			}

			bool Result = false;

			var airGap = ThermalReliefData[actualLayer].AirGapWidth;
			var width = ThermalReliefData[actualLayer].ConductorWidth;
			try
			{
				customInfo = CustomReliefInfo[actualLayer];
				if (customInfo != null)
				{
					if (customInfo.GetCustomReliefAtLocation(polyShape, aLocation, out item, out dumpIndex))
					{
						if (customInfo.GetReliefLocation(polyShape, item, out dump))
						{
							if (customInfo.GetReliefTarget(polyShape, item, airGap, out dump1))
							{
								resultRelief.Location = dump;
								resultRelief.TargetPoint = dump1;
								resultRelief.CustomRelief = item;
								resultRelief.LeftLocation = resultRelief.Location;
								resultRelief.RightLocation = resultRelief.Location;
								if (customInfo.GetReliefOffsetProjectLocation(polyShape, item, true, width / 2d, airGap, out lOut))
								{
									resultRelief.LeftLocation = lOut;
								}
								if (customInfo.GetReliefOffsetProjectLocation(polyShape, item, false, width / 2d, airGap, out rOut))
								{
									resultRelief.RightLocation = rOut;
								}
								Result = true;
							}
						}
					}
				}
			}
			finally
			{
				Helper.DisposeAndNull(ref polyShape);
			}

			return Result;
		}

		/// <summary>
		/// Starts custom relief editing for the layer picked by StackLayerToCurrent, after closing
		/// any earlier editor. It does nothing without a graphical view, and returns early when
		/// that layer is NoLayer. A missing or empty relief set is replaced by a default one. The
		/// view then moves to that layer and redraws the object.
		/// </summary>
		public void EditCustomReliefOnLayer(RT_PCB.TV7_LayerWrapper aLayer)
		{
			if (!PcbCustomReliefDefs.SupportCustomRelief())
			{
				return;
			}
			if ((OwnerBoard != null) && (OwnerBoard.GraphicalView != null))
			{
				StopCustomEditors();
				FEditCustomReliefLayer = StackLayerToCurrent(aLayer);
				if (FEditCustomReliefLayer == (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.NoLayer)
				{
					return;
				}
				if ((CustomReliefInfo[FEditCustomReliefLayer] == null) || (CustomReliefInfo[FEditCustomReliefLayer].Count() == 0))
				{
					CustomReliefInfo[FEditCustomReliefLayer] = PcbCustomRelief_Tools.CreateDefaultCustomReliefOnLayer((Wrappers.StackObject)PrimitiveWrapper, FEditCustomReliefLayer, false);
				}
				OwnerBoard.GraphicalView.SetFocusTo_GraphicalView();
				OwnerBoard.GraphicalView.SetState_CurrentLayer(FEditCustomReliefLayer);
				OwnerBoard.GraphicalView.GraphicallyInvalidate(Melnotro.Pcb.DataModel.Common.Adapter_Base.TBaseAdapter.CreateAdapter((Wrappers.StackObject)PrimitiveWrapper), false);
				OwnerBoard.ViewManager.UpdateLayerTabs();
			}
		}

		public void ExportCustomReliefToParameters(RT_ParameterList.IParameterList aParameters)
		{
			FCustomReliefLocationData.Export_ToParameters(aParameters);
		}

		public void ImportCustomReliefFromParameters(RT_ParameterList.IParameterList aParameters)
		{
			FCustomReliefLocationData.Import_FromParameters(aParameters);
		}

		/// <summary>
		/// Wraps the relief shape in a temporary polygon region on this board and layer and returns
		/// it as a region shape, or null when no shape exists or the region does not offer that
		/// interface.
		/// </summary>
		public RT_PCB.IPCB_RegionShape GetShapeForCustomRelief(RT_PCB.TV7_LayerWrapper aLayer)
		{
			PolygonalShape polyShape;
			RT_PCB.IPCB_RegionShape Result = null;

			polyShape = PolyShapeUtils.GetPolyShapeForRelief((Wrappers.StackObject)PrimitiveWrapper, aLayer, true);
			if (polyShape == null)
			{
				return Result;
			}
			try
			{
				PolyRegion region = new PolyRegion();
				region.OwnerBoard = OwnerBoard;
				region.Layer = aLayer;
				region.ArcApproximation = 1000;
				region.SetState_RegionShape(polyShape, false);
				region.SynchronizeGPCPolyFromShape(false);
				region.SetState_XSizeYSize();
				if (!PCBInterfaceSupport.ObjectSupports<RT_PCB.IPCB_RegionShape>(region, out Result))
				{
					Result = null;
				}
			}
			finally
			{
				Helper.DisposeAndNull(ref polyShape);
			}
			return Result;
		}

		/// <summary>
		/// Empties the layer's relief info but keeps the object in the map, so the layer keeps an
		/// empty entry.
		/// </summary>
		public void ClearCustomRelief(RT_PCB.TV7_LayerWrapper aLayer)
		{
			if (!PcbCustomReliefDefs.SupportCustomRelief())
			{
				return;
			}
			CustomReliefInfo info = CustomReliefInfo[aLayer];
			if (info != null)
			{
				info.Clear();
			}
		}

		/// <summary>
		/// Creates and stores an empty info for the layer before converting the shape, so the entry
		/// remains even when conversion yields null and nothing is added.
		/// </summary>
		public void AddCustomReliefAt(RT_PCB.TV7_LayerWrapper aLayer, RT_PCB.IPCB_RegionShape aShape,
		  RT_PCB.TCoordPointWrapper aLocation)
		{
			if (!PcbCustomReliefDefs.SupportCustomRelief())
			{
				return;
			}
			CustomReliefInfo info = CustomReliefInfo[aLayer];
			if (info == null)
			{
				info = new CustomReliefInfo(false);
				CustomReliefInfo[aLayer] = info;
			}
			PolygonalShape poly = PolyTools.GetPolyShapeFromRegionShape(aShape);
			if (poly == null)
			{
				return;
			}
			info.AddReliefAt(poly, aLocation);
		}

		public void RemoveCustomReliefAt(RT_PCB.TV7_LayerWrapper aLayer, RT_PCB.IPCB_RegionShape aShape,
		  RT_PCB.TCoordPointWrapper aLocation)
		{
			if (!PcbCustomReliefDefs.SupportCustomRelief())
			{
				return;
			}
			CustomReliefInfo info = CustomReliefInfo[aLayer];
			if (info == null)
			{
				return;
			}
			PolygonalShape poly = PolyTools.GetPolyShapeFromRegionShape(aShape);
			if (poly == null)
			{
				return;
			}
			info.RemoveReliefAt(poly, aLocation);
		}

		/// <summary>
		/// Rejects a parameter outside 0 to 1 and an edge index outside the shape's points; a shape
		/// with 4 points accepts indexes 0 to 3. A relief already present for the same edge and
		/// parameter is not added twice.
		/// </summary>
		public void AddCustomRelief(RT_PCB.TV7_LayerWrapper aLayer, int aEdgeIndex, double aParameter)
		{
			global::PcbCustomReliefDefs.TCustomRelief item = new global::PcbCustomReliefDefs.TCustomRelief();
			if (!PcbCustomReliefDefs.SupportCustomRelief())
			{
				return;
			}

			if ((aParameter < 0) || (aParameter > 1))
			{
				return;
			}

			PolygonalShape polyShape = PolyShapeUtils.GetPolyShapeForRelief((Wrappers.StackObject)PrimitiveWrapper, aLayer, true);
			if (polyShape == null)
			{
				return;
			}

			try
			{
				if ((aEdgeIndex < 0) || (aEdgeIndex >= polyShape.PointCount))
				{
					return;
				}

				// Create the relief data if needed.
				CustomReliefInfo reliefInfo = CustomReliefInfo[aLayer];
				if (reliefInfo == null)
				{
					reliefInfo = new CustomReliefInfo(false);
					CustomReliefInfo[aLayer] = reliefInfo;
				}
				item.Index = aEdgeIndex;
				item.Parameter = aParameter;

				if (reliefInfo.Contains(item))
				{
					return;
				}
				reliefInfo.Add(item);
			}
			finally
			{
				Helper.DisposeAndNull(ref polyShape);
			}
		}

		/// <summary>
		/// Unlike AddCustomRelief, no range check is made; the removal is left to the relief info.
		/// </summary>
		public void RemoveCustomRelief(RT_PCB.TV7_LayerWrapper aLayer, int aEdgeIndex, double aParameter)
		{
			global::PcbCustomReliefDefs.TCustomRelief item = new global::PcbCustomReliefDefs.TCustomRelief();
			if (!PcbCustomReliefDefs.SupportCustomRelief())
			{
				return;
			}

			CustomReliefInfo reliefInfo = CustomReliefInfo[aLayer];
			if (reliefInfo == null)
			{
				return;
			}

			item.Index = aEdgeIndex;
			item.Parameter = aParameter;
			reliefInfo.RemoveRelief(item);
		}

		/// <summary>
		/// Maps a layer to the key used in the custom relief map. Simple mode maps every layer to
		/// TopLayer. Local stack maps each mid layer to the TLayerConstant.BottomLayer key and
		/// leaves others alone. External stack keeps each layer, so Mid2 stays Mid2 there but
		/// becomes the shared key under local stack.
		/// </summary>
		public RT_PCB.TV7_LayerWrapper MapToStackLayer(RT_PCB.TV7_LayerWrapper aLayer)
		{
			RT_PCB.TV7_LayerWrapper Result = aLayer;
			switch (Mode)
			{
				case RT_PCB.TPadMode.pmSimple:
					Result = (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerPartition.TopLayer;
					break;

				case RT_PCB.TPadMode.pmLocalStack:
					if (aLayer.IsMidLayer())
					{
						Result = (RT_PCB.TV7_LayerWrapper)RT_PCB.TLayerConstant.BottomLayer;
					}
					break;
			}

			return Result;
		}

		/// <summary>
		/// As HasLayerConnection, but counting polygon primitives as connections on non-plane
		/// layers.
		/// </summary>
		public bool HasLayerConnectionEx(RT_PCB.TV7_LayerWrapper aLayer)
		{
			bool Result = false;
			if (aLayer.IsInternalPlaneLayer())
			{
				if (GetProperty_vSplitPlanes(aLayer) != null)
				{
					Result = true;
				}
			}
			else
			{
				Result = PadConnectedOnLayerEx(aLayer);
			}

			return Result;
		}

		public virtual void InvalidateCache()
		{
			Cache.Invalidate();
		}

		public void ResetCache()
		{
			Cache.Reset();
		}

		/// <summary>
		/// After the base switch, a solder-mask layer turns on separate expansions and refreshes
		/// the solder-mask cache state, and a paste-mask layer refreshes the paste cache state.
		/// </summary>
		public override void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper aLayer)
		{
			base.SwitchOnManualExpansionMode(aLayer);

			if (aLayer.IsSolderMaskLayer())
			{
				Cache.SetProperty_UseSeparateExpansions(true);
				UpdateSolderMaskExpansionMode();
			}

			if (aLayer.IsPasteMaskLayer())
			{
				UpdatePasteMaskExpansionMode();
			}
		}

		/// <summary>
		/// Moves per-layer data to new layers by a layer map. An exact copy is taken first, so
		/// values are read from the unchanged copy while this object is rewritten; the copy is
		/// disposed in finally.
		/// </summary>
		public override void TryReplaceLayerByLayer(Wrappers.Primitive aBoard, RT_PCB.ILayersMap aLayerMap)
		{
			if (aLayerMap == null)
			{
				return;
			}

			var stackCopy = (Wrappers.StackObject)this.Replicate(RT_PCB.TCopyMode.cmExactDuplicate);

			// The map's default value means the layer has no mapping, and a layer mapped to itself
			// needs no change; both give false. Otherwise parameters are copied from the snapshot
			// onto the mapped layer unless aNeedsToUpdate is false.
			bool ReplaceLayer(RT_PCB.TV7_LayerWrapper aLayer, out RT_PCB.TV7_LayerWrapper aMappedLayer, bool aNeedsToUpdate = true)
			{
				aMappedLayer = default;
				bool Result = false;
				RT_PCB.TV7_LayerWrapper MappedLayer = (RT_PCB.TV7_LayerWrapper)aLayerMap.GetState_Layer(aLayer);
				if (MappedLayer != (RT_PCB.TV7_LayerWrapper)global::Melnotro.Pcb.DataModel.Common.PCB_Layer.TLayersMap.DefaultValue)
				{
					if (MappedLayer != aLayer)
					{
						aMappedLayer = MappedLayer;
						if (aNeedsToUpdate)
						{
							UpdateParametersOnLayersFromExternalSource(aMappedLayer, aLayer, stackCopy);
						}

						Result = true;
					}
				}
				return Result;
			}

			try
			{
				// External stacks check every signal layer of the board, then the extra layers a
				// subclass lists. Other multi-layer objects check only those extra layers. A
				// single-layer object just moves its Layer without copying parameters.
				if (Mode == RT_PCB.TPadMode.pmExternalStack)
				{
					RT_PCB.IPCB_LayerIterator layerIter = ((Wrappers.Board)aBoard).SignalLayerIterator();
					if (layerIter != null)
					{
						RT_PCB.TV7_LayerWrapper mappedLayer;
						while (layerIter.Next())
						{
							if (ReplaceLayer((RT_PCB.TV7_LayerWrapper)layerIter.Layer(), out mappedLayer))
							{
								ReplaceGeneralLayer((RT_PCB.TV7_LayerWrapper)layerIter.Layer(), mappedLayer);
							}
						}
					}

					foreach (RT_PCB.TV7_LayerWrapper cLayer in GetLayerToCheckOnReplacement())
					{
						RT_PCB.TV7_LayerWrapper currentLayer = cLayer;
						if (ReplaceLayer(currentLayer, out RT_PCB.TV7_LayerWrapper mappedLayer))
						{
							ReplaceGeneralLayer(currentLayer, mappedLayer);
						}
					}
				}
				else
				{
					if (Layer.IsMultiLayer())
					{
						foreach (RT_PCB.TV7_LayerWrapper cLayer in GetLayerToCheckOnReplacement())
						{
							RT_PCB.TV7_LayerWrapper currentLayer = cLayer;
							if (ReplaceLayer(currentLayer, out RT_PCB.TV7_LayerWrapper mappedLayer))
							{
								ReplaceGeneralLayer(currentLayer, mappedLayer);
							}
						}
					}
					else
					{
						if (ReplaceLayer(Layer, out RT_PCB.TV7_LayerWrapper mappedLayer, false))
						{
							Layer = mappedLayer;
						}
					}
				}
			}
			finally
			{
				Helper.DisposeAndNull(ref stackCopy);
			}
		}

		public virtual void ReplaceGeneralLayer(RT_PCB.TV7_LayerWrapper aLayerFrom, RT_PCB.TV7_LayerWrapper aLayerTo)
		{
		}

		/// <summary>
		/// The base copies only the removed-pad flag from the source's old layer to the new one;
		/// subclasses extend this.
		/// </summary>
		public virtual void UpdateParametersOnLayersFromExternalSource(RT_PCB.TV7_LayerWrapper aToLayer, RT_PCB.TV7_LayerWrapper aFromLayer, Wrappers.StackObject aSource)
		{
			RemovedPads.SetProperty_Data(aToLayer, aSource.RemovedPads.GetProperty_Data(aFromLayer));
		}

		/// <summary>
		/// The base lists no extra layers, so only signal layers are remapped unless a subclass
		/// adds more.
		/// </summary>
		public virtual RT_PCB.TV7_LayerWrapper[] GetLayerToCheckOnReplacement()
		{
			return new RT_PCB.TV7_LayerWrapper[0];
		}
		#endregion

		#region Indexer interfaces
		/// <summary>
		/// Indexer views implemented explicitly by the class; each layer-indexed property returns
		/// the object typed as one of these, so obj.CustomReliefInfo[layer] routes to the private
		/// accessor pair.
		/// </summary>
		public interface _CustomReliefInfo
		{
			CustomReliefInfo this[RT_PCB.TV7_LayerWrapper aLayer]
			{
				get;
				set;
			}
		}

		public interface _IsHoleStraddling
		{
			bool this[RT_PCB.TV7_LayerWrapper l]
			{
				get;
				set;
			}
		}

		public interface _ThermalReliefData
		{
			RT_PCB.TPadViaThermalReliefData this[RT_PCB.TV7_LayerWrapper aDataForLayer]
			{
				get;
				set;
			}
		}

		public interface _ThermalReliefDataType
		{
			RT_PCB.TPadViaThermalReliefDataType this[RT_PCB.TV7_LayerWrapper aDataForLayer]
			{
				get;
				set;
			}
		}

		public interface _XPadOffset
		{
			int this[RT_PCB.TV7_LayerWrapper l]
			{
				get;
				set;
			}
		}

		public interface _YPadOffset
		{
			int this[RT_PCB.TV7_LayerWrapper l]
			{
				get;
				set;
			}
		}

		public interface _vSplitPlanes
		{
			SplitPlane this[RT_PCB.TV7_LayerWrapper intPlaneTPCB_Layer]
			{
				get;
				set;
			}
		}
		#endregion
	}

}
