/*
 * Presents a native layer stack to managed code as a thin pass-through: every method and property
 * forwards to the native object held in the inherited implementation field, cast as
 * ILayerStackImplementation. Native layer objects coming back are mapped to managed wrappers
 * through BaseWrapper.GetManagedWrapper, native iterators are wrapped in a new
 * LayerObjectIteratorWrapper, and layer ids, sets and enums are returned as they come. The wrapper
 * keeps no state of its own, so each read reflects the native stack at that moment. The public
 * constructor creates and initialises the implementation; the protected constructor and
 * CreateDefault do neither.
 */
using System;
using System.Runtime.InteropServices;

using BaseImplementation_intf;
using LayerObj_intf;
using RT_ParameterList;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
   /// <summary>
   /// Implements its own nested _LayersArray so that LayersArray can hand out this same object as
   /// an indexer-only view.
   /// </summary>
   public class LayerStack : LayerStackBase, Melnotro.Pcb.DataModel.Wrappers.LayerStack._LayersArray
   {
      #region Constructors & destructors
      /// <summary>
      /// The create step must come before the init call, since Implementation reads the field that
      /// the CreateImplementation override assigns.
      /// </summary>
      public LayerStack()
         : base(false, false) // disable consumer constructor
      {
         InvokeCreateImplementation();
         this.Implementation.InitAfterCreation_ILayerStackImplementation();
      }

      /// <summary>
      /// Runs no create or init step and does not read the flags; derived constructors such as
      /// BoardLayerStack's chain here so that only their own implementation is created.
      /// </summary>
      protected LayerStack(bool dummy1, bool dummy2)
         : base(false, false) // disable consumer constructor
      {
      }

      /// <summary>
      /// Unlike new LayerStack(), the result has no implementation created or initialised by this
      /// class's code.
      /// </summary>
      internal static LayerStack CreateDefault()
      {
         return new LayerStack(false, false);
      }

      #endregion

      #region Public (non-virtual) methods

      /// <summary>
      /// The three counts are asked of the native stack on each call and are not cached in the
      /// wrapper.
      /// </summary>
      public int LayerCount()
      {
         return this.Implementation.LayerCount();
      }
      public int SignalLayerCount()
      {
         return this.Implementation.SignalLayerCount();
      }

      public int PlaneLayerCount()
      {
         return this.Implementation.PlaneLayerCount();
      }

      /// <summary>
      /// The Guid t is forwarded untouched; this wrapper does not interpret it.
      /// </summary>
      public RT_PCB.IPCB_LayerSet LayerSet(Guid t)
      {
         return this.Implementation.LayerSet(t);
      }

      /// <summary>
      /// Each call builds a fresh LayerObjectIteratorWrapper around whatever iterator the native
      /// side returns, so wrappers are not shared between calls.
      /// </summary>
      public ILayerObjectIterator LayerIterator()
      {
         return new LayerObjectIteratorWrapper
            (this.Implementation.LayerIterator());
      }

      public ILayerObjectIterator SignalLayerIterator()
      {
         return new LayerObjectIteratorWrapper
            (this.Implementation.SignalLayerIterator());
      }

      public ILayerObjectIterator InternalPlaneLayerIterator()
      {
         return new LayerObjectIteratorWrapper
            (this.Implementation.InternalPlaneLayerIterator());
      }

      /// <summary>
      /// startLayer and stopLayer go to the native side as given; the wrapper applies no check on
      /// their order.
      /// </summary>
      public ILayerObjectIterator LayerIterator(RT_PCB.TV7_LayerWrapper startLayer, RT_PCB.TV7_LayerWrapper stopLayer)
      {
         return new LayerObjectIteratorWrapper
            (this.Implementation.LayerIterator(startLayer, stopLayer));
      }


      /// <summary>
      /// The native result is mapped to its managed wrapper and typed as ElectricalLayer, whereas
      /// LayerObject(layer) is typed as LayerObject.
      /// </summary>
      public ElectricalLayer GetState_FirstLayerObject()
      {
         return BaseWrapper.GetManagedWrapper<ElectricalLayer>(
            this.Implementation.GetState_FirstLayerObject());
      }

      public ElectricalLayer GetState_LastLayerObject()
      {
         return BaseWrapper.GetManagedWrapper<ElectricalLayer>(
            this.Implementation.GetState_LastLayerObject());
      }

      /// <summary>
      /// A null referenceLayer passes null to the native call; the as cast to the parameter's own
      /// type only adds that null check.
      /// </summary>
      public ElectricalLayer GetState_NextLayerObject(LayerObject referenceLayer)
      {
         return BaseWrapper.GetManagedWrapper<ElectricalLayer>(
            this.Implementation.GetState_NextLayerObject((referenceLayer as LayerObject)?.Implementation));
      }

      public ElectricalLayer GetState_PreviousLayerObject(LayerObject referenceLayer)
      {
         return BaseWrapper.GetManagedWrapper<ElectricalLayer>(
            this.Implementation.GetState_PreviousLayerObject((referenceLayer as LayerObject)?.Implementation));
      }

      /// <summary>
      /// The eight _EditorOrder methods step from a layer id to the next or previous id of the
      /// named kind, with the work done wholly in the native call.
      /// </summary>
      public RT_PCB.TV7_LayerWrapper NextLayer_EditorOrder(RT_PCB.TV7_LayerWrapper layer)
      {
         return this.Implementation.NextLayer_EditorOrder(layer);
      }

      public RT_PCB.TV7_LayerWrapper NextElectricalLayer_EditorOrder(RT_PCB.TV7_LayerWrapper layer)
      {
         return this.Implementation.NextElectricalLayer_EditorOrder(layer);
      }

      public RT_PCB.TV7_LayerWrapper NextMechanicalLayer_EditorOrder(RT_PCB.TV7_LayerWrapper layer)
      {
         return this.Implementation.NextMechanicalLayer_EditorOrder(layer);
      }

      public RT_PCB.TV7_LayerWrapper NextCoverlayOutlineLayer_EditorOrder(RT_PCB.TV7_LayerWrapper layer)
      {
         return this.Implementation.NextCoverlayOutlineLayer_EditorOrder(layer);
      }

      public RT_PCB.TV7_LayerWrapper PreviousLayer_EditorOrder(RT_PCB.TV7_LayerWrapper layer)
      {
         return this.Implementation.PreviousLayer_EditorOrder(layer);
      }

      public RT_PCB.TV7_LayerWrapper PreviousElectricalLayer_EditorOrder(RT_PCB.TV7_LayerWrapper layer)
      {
         return this.Implementation.PreviousElectricalLayer_EditorOrder(layer);
      }

      public RT_PCB.TV7_LayerWrapper PreviousMechanicalLayer_EditorOrder(RT_PCB.TV7_LayerWrapper layer)
      {
         return this.Implementation.PreviousMechanicalLayer_EditorOrder(layer);
      }

      public RT_PCB.TV7_LayerWrapper PreviousCoverlayOutlineLayer_EditorOrder(RT_PCB.TV7_LayerWrapper layer)
      {
         return this.Implementation.PreviousCoverlayOutlineLayer_EditorOrder(layer);
      }


      /// <summary>
      /// Typed as InternalPlane, unlike the ElectricalLayer state getters above.
      /// </summary>
      public InternalPlane GetState_LastInternalPlane()
      {
         return BaseWrapper.GetManagedWrapper<InternalPlane>(
            this.Implementation.GetState_LastInternalPlane());
      }

      /// <summary>
      /// Fills the caller's list rather than returning one: the list's native implementation is
      /// handed over, and a null list passes null.
      /// </summary>
      public void GetState_AllUsedDrillLayerPairs(LayerPairList aLayerPairsList)
      {
         this.Implementation.GetState_AllUsedDrillLayerPairs((aLayerPairsList as LayerPairList)?.Implementation);
      }

      /// <summary>
      /// Both neighbours come back through out parameters written by the native call; t is
      /// forwarded untouched.
      /// </summary>
      public void GetAdjacentLayersForLayer(RT_PCB.TV7_LayerWrapper aLayer, Guid t, out RT_PCB.TV7_LayerWrapper aAboveLayer, out RT_PCB.TV7_LayerWrapper aBelowLayer)
      {
         this.Implementation.GetAdjacentLayersForLayer(aLayer, t, out aAboveLayer, out aBelowLayer);
      }

      public void GetAdjacentSignalLayersForLayer(RT_PCB.TV7_LayerWrapper signalLayer, out RT_PCB.TV7_LayerWrapper aboveSignalLayer, out RT_PCB.TV7_LayerWrapper belowSignalLayer)
      {
         this.Implementation.GetAdjacentSignalLayersForLayer(signalLayer, out aboveSignalLayer, out belowSignalLayer);
      }

      /// <summary>
      /// Get_ZTop and Get_ZBottom call the native methods with the _ILayerStackImplementation
      /// suffix and return their Int32 values as given.
      /// </summary>
      public Int32 Get_ZTop(RT_PCB.TV7_LayerWrapper layer)
      {
         return this.Implementation.Get_ZTop_ILayerStackImplementation(layer);
      }

      public Int32 Get_ZBottom(RT_PCB.TV7_LayerWrapper layer)
      {
         return this.Implementation.Get_ZBottom_ILayerStackImplementation(layer);
      }

      /// <summary>
      /// Both indexers below route here, so stack[layer] and stack.LayersArray[layer] give the same
      /// result as LayerObject(layer).
      /// </summary>
      public LayerObject LayerObject(RT_PCB.TV7_LayerWrapper layer)
      {
         return BaseWrapper.GetManagedWrapper<LayerObject>(
            this.Implementation.LayerObject(layer));
      }

      public String LayerName(RT_PCB.TV7_LayerWrapper layer)
      {
         return this.Implementation.LayerName(layer);
      }

      /// <summary>
      /// The three layer ids are forwarded in the same order to the native test.
      /// </summary>
      public bool Intersects(RT_PCB.TV7_LayerWrapper topSideLayer, RT_PCB.TV7_LayerWrapper bottomSideLayer, RT_PCB.TV7_LayerWrapper layer)
      {
         return this.Implementation.Intersects_ILayerStackImplementation(topSideLayer, bottomSideLayer, layer);
      }

      /// <summary>
      /// The top and bottom dielectrics are typed as SolderMaskLayer wrappers.
      /// </summary>
      public SolderMaskLayer Dielectric_Top()
      {
         return BaseWrapper.GetManagedWrapper<SolderMaskLayer>(
            this.Implementation.Dielectric_Top());
      }

      public SolderMaskLayer Dielectric_Bottom()
      {
         return BaseWrapper.GetManagedWrapper<SolderMaskLayer>(
            this.Implementation.Dielectric_Bottom());
      }

      public bool IsSingleSignalLayerOnTopSide()
      {
         return this.Implementation.IsSingleSignalLayerOnTopSide();
      }

      public bool IsSingleSignalLayerOnBottomSide()
      {
         return this.Implementation.IsSingleSignalLayerOnBottomSide();
      }

      #endregion

      #region Public (non-virtual) properties

      /// <summary>
      /// Returns this object typed as _LayersArray, exposing only the indexer through that
      /// reference.
      /// </summary>
      public Melnotro.Pcb.DataModel.Wrappers.LayerStack._LayersArray LayersArray
      {
         get
         {
            return this;
         }
      }

      LayerObject Melnotro.Pcb.DataModel.Wrappers.LayerStack._LayersArray.this[RT_PCB.TV7_LayerWrapper t]
      {
         get
         {
            return this.LayerObject(t);
         }
      }

      public LayerObject this[RT_PCB.TV7_LayerWrapper t]
      {
         get
         {
            return this.LayerObject(t);
         }
      }

      public RT_PCB.TV7_LayerWrapper TopLayer
      {
         get
         {
            return GetTopLayer();
         }
      }

      public RT_PCB.TV7_LayerWrapper BottomLayer
      {
         get
         {
            return GetBottomLayer();
         }
      }

      public RT_PCB.TV7_LayerWrapper TopSignalLayer
      {
         get
         {
            return GetTopSignalLayer();
         }
      }

      public RT_PCB.TV7_LayerWrapper BottomSignalLayer
      {
         get
         {
            return GetBottomSignalLayer();
         }
      }

      /// <summary>
      /// The setters of IsService, UsedByPrims and StackType write straight through to the native
      /// stack; nothing is validated or stored in the wrapper.
      /// </summary>
      public bool IsService
      {
         get
         {
            return GetIsService();
         }
         set
         {
            SetIsService(value);
         }
      }

      public bool UsedByPrims
      {
         get
         {
            return GetUsedByPrims();
         }
         set
         {
            SetUsedByPrims(value);
         }
      }

      public RT_PCB.TLayerStackType StackType
      {
         get
         {
            return GetStackType();
         }
         set
         {
            SetStackType(value);
         }
      }

      public LayerPairList LayerPairs
      {
         get
         {
            return GetLayerPairs();
         }
      }

      /// <summary>
      /// IsSingleLayer and CopperSide are read-only here and are read from the native side again on
      /// each access.
      /// </summary>
      public bool IsSingleLayer
      {
         get
         {
            return GetIsSingleLayer();
         }
      }

      public RT_PCB.TCopperSide CopperSide
      {
         get
         {
            return GetState_CopperSide();
         }
      }

      public PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStack DMLayerStack
      {
         get
         {
            return GetDMLayerStack();
         }
      }

      /// <summary>
      /// OwnerBoard and MasterLayerStack map the native results to managed wrappers on each access.
      /// </summary>
      public Primitive OwnerBoard
      {
         get
         {
            return GetOwnerBoard();
         }
      }

      public MasterLayerStack MasterLayerStack
      {
         get
         {
            return GetMasterStack();
         }
      }

      public RT_PCB.TLayerStackStyle LayerStackStyle
      {
         get
         {
            return GetLayerStackStyle();
         }
      }


      #endregion

      #region Internal properties
      /// <summary>
      /// Direct cast of the inherited field: a null field yields null, and a field holding another
      /// implementation type throws InvalidCastException. BoardLayerStack declares its own
      /// Implementation with a narrower cast over the same field.
      /// </summary>
      internal ILayerStackImplementation Implementation
      {
         get
         {
            return (ILayerStackImplementation)this.implementation;
         }
      }
      #endregion

      #region Private (non-virtual) property getters and setters convenience methods

      private PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStack GetDMLayerStack()
      {
         return this.Implementation.GetDMLayerStack();
      }

      private RT_PCB.TV7_LayerWrapper GetBottomLayer()
      {
         return this.Implementation.GetBottomLayer();
      }

      private RT_PCB.TV7_LayerWrapper GetBottomSignalLayer()
      {
         return this.Implementation.GetBottomSignalLayer();
      }

      private bool GetIsService()
      {
         return this.Implementation.GetIsService();
      }
      private LayerPairList GetLayerPairs()
      {
         return BaseWrapper.GetManagedWrapper<LayerPairList>(
                this.Implementation.GetLayerPairs());
      }
      private RT_PCB.TLayerStackStyle GetLayerStackStyle()
      {
         return this.Implementation.GetLayerStackStyle();
      }

      private MasterLayerStack GetMasterStack()
      {
         return BaseWrapper.GetManagedWrapper<MasterLayerStack>(
                this.Implementation.GetMasterStack());
      }

      private Primitive GetOwnerBoard()
      {

         return BaseWrapper.GetManagedWrapper<Primitive>(
            this.Implementation.GetOwnerBoard());

      }

      private RT_PCB.TLayerStackType GetStackType()
      {
         return this.Implementation.GetStackType();
      }

      private RT_PCB.TV7_LayerWrapper GetTopLayer()
      {
         return this.Implementation.GetTopLayer();
      }

      private RT_PCB.TV7_LayerWrapper GetTopSignalLayer()
      {
         return this.Implementation.GetTopSignalLayer();
      }

      private bool GetUsedByPrims()
      {
         return this.Implementation.GetUsedByPrims();
      }

      private void SetIsService(bool value)
      {
         this.Implementation.SetIsService(value);
      }

      private void SetStackType(RT_PCB.TLayerStackType value)
      {
         this.Implementation.SetStackType(value);
      }

      private void SetUsedByPrims(bool value)
      {
         this.Implementation.SetUsedByPrims(value);
      }

      private bool GetIsSingleLayer()
      {
         return this.Implementation.GetIsSingleLayer();
      }

      private RT_PCB.TCopperSide GetState_CopperSide()
      {
         return this.Implementation.GetState_CopperSide();
      }

      #endregion

      #region Interface implementation
      /// <summary>
      /// Creates the native object with IntPtr.Zero, stores it in the field that Implementation
      /// reads, registers this instance as its managed wrapper, and returns it.
      /// </summary>
      protected override IBaseImplementation CreateImplementation()
      {
         this.implementation = NativeImplementationFactory.Instance.CreateLayerStackImplementation(IntPtr.Zero);
         this.implementation.SetManagedWrapper(this);
         return this.implementation;
      }
      #endregion

      #region Nested interfaces
      /// <summary>
      /// Indexer-only view of a stack, keyed by layer id; LayerStack implements it explicitly and
      /// hands itself out through LayersArray.
      /// </summary>
      public interface _LayersArray
      {
         LayerObject this[RT_PCB.TV7_LayerWrapper t]
         {
            get;
         }
      }
      #endregion
   }
}
