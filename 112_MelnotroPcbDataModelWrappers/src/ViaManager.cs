/*
 * Wraps a native via manager tied to an owner board. Its members are thin forwards covering future
 * stacked vias, via classification, layer and span lookups and a location-keyed stacked via cache.
 * Via and Primitive wrappers go in as their implementations. Layer objects, gathered vias and the
 * owner board come back as managed wrappers, while span indexes, flags and the via type pass
 * through as plain values.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class ViaManager : BaseWrapper
    {
        #region Constructors & Destructors
        /// <summary>
        /// aOwnerBoard is optional. When it is omitted or null, InitAfterCreation receives null.
        /// </summary>
        public ViaManager (Primitive aOwnerBoard = null) :
            base (false, false)
        {
            InvokeCreateImplementation ();
            Implementation.InitAfterCreation (aOwnerBoard?.Implementation);
        }

        protected ViaManager (bool dummy1, bool dummy2) :
            base (false, false)
        {}

        /// <summary>
        /// Hides the base factory and runs the empty protected constructor, so no native manager is
        /// created here.
        /// </summary>
        internal static new ViaManager CreateDefault ()
        {
            return new ViaManager (false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation ()
        {
            implementation = NativeImplementationFactory.Instance.CreateViaManagerImplementation (System.IntPtr.Zero);
            implementation.SetManagedWrapper (this);
            return implementation;
        }

        internal ViaTypeSupport.ViaManager_intf.IViaManagerImplementation Implementation
        {
            get
            { return (ViaTypeSupport.ViaManager_intf.IViaManagerImplementation) implementation; }
        }
        #endregion Constructors & Destructors

        #region Create/Destroy Methods
        #endregion Create/Destroy Methods

        #region Query/Modify Methods
        /// <summary>
        /// FutureStackedVia_Add and FutureStackedVia_Remove take Via wrappers and pass their
        /// implementations.
        /// </summary>
        public void FutureStackedVia_Add (Via aVia)
        {
            Implementation.FutureStackedVia_Add (aVia?.Implementation);
        }

        public void FutureStackedVia_Remove (Via aVia)
        {
            Implementation.FutureStackedVia_Remove (aVia?.Implementation);
        }

        /// <summary>
        /// Typed as Primitive rather than Via, so any primitive wrapper can be passed, and the
        /// native side decides the answer.
        /// </summary>
        public bool IsMicroVia (Primitive aViaObj)
        {
            return (bool) Implementation.IsMicroVia (aViaObj?.Implementation);
        }

        public bool IsPartOfStackedVia (Primitive aViaObj)
        {
            return (bool) Implementation.IsPartOfStackedVia (aViaObj?.Implementation);
        }

        /// <summary>
        /// The native call fills two layer object implementations, and both are then mapped to
        /// LayerObject wrappers. The out parameters are therefore assigned even when the bool
        /// result is false. aStackedViaSpan defaults to true.
        /// </summary>
        public bool GetViaLayers (Primitive aViaObj, out LayerObject aStartLayer, out LayerObject aStopLayer, bool aStackedViaSpan = true)
        {
            LayerObj_intf.ILayerObjectImplementation aLOStartLayer, aLOStopLayer;
            bool __aResult = Implementation.GetViaLayers (aViaObj?.Implementation, out aLOStartLayer, out aLOStopLayer, aStackedViaSpan);
            aStartLayer = BaseWrapper.GetManagedWrapper<LayerObject> (aLOStartLayer);
            aStopLayer = BaseWrapper.GetManagedWrapper<LayerObject> (aLOStopLayer);
            return __aResult;
        }

        /// <summary>
        /// Answers like GetViaLayers but gives layer indexes. These are plain ints written straight
        /// through by the native call without conversion.
        /// </summary>
        public bool GetViaSpan (Primitive aViaObj, out int aStartLayerIndex, out int aStopLayerIndex, bool aStackedViaSpan = true)
        {
            return Implementation.GetViaSpan (aViaObj?.Implementation, out aStartLayerIndex, out aStopLayerIndex, aStackedViaSpan);
        }

        /// <summary>
        /// Wraps the native array in a DynamicArrayWrapperIToW typed to map IViaImplementation
        /// elements to Via wrappers.
        /// </summary>
        public TypeWrapperInterfaces.IDynamicArray<Via> GatherStackedVias (Via aTransitionVia)
        {
            return DynamicArrayWrapperIToW<Viaobj_intf.IViaImplementation, Via>.Create (Implementation.GatherStackedVias (aTransitionVia?.Implementation));
        }

        /// <summary>
        /// StackedViaCache_Add and StackedViaCache_Remove take the same location key and via, and
        /// the key is forwarded unchanged.
        /// </summary>
        public void StackedViaCache_Add (ViaObjDefs.TLocationKey aKey, Via aVia)
        {
            Implementation.StackedViaCache_Add (aKey, aVia?.Implementation);
        }

        public void StackedViaCache_Remove (ViaObjDefs.TLocationKey aKey, Via aVia)
        {
            Implementation.StackedViaCache_Remove (aKey, aVia?.Implementation);
        }

        /// <summary>
        /// The native via type is returned cast to TViaType.
        /// </summary>
        public RT_PCB.TViaType GetViaType (Via aVia)
        {
            return (RT_PCB.TViaType) Implementation.GetViaType (aVia?.Implementation);
        }
        #endregion Query/Modify Methods

        #region OwnerBoard
        /// <summary>
        /// Read-only. The board comes from the native manager, because the wrapper does not keep
        /// the constructor argument.
        /// </summary>
        public Primitive OwnerBoard { get { return GetOwnerBoard (); } }

        public Primitive GetOwnerBoard ()
        {
            return BaseWrapper.GetManagedWrapper<Primitive> (Implementation.GetOwnerBoard ());
        }
        #endregion OwnerBoard

        #region StackedViaCache_Disabled
        /// <summary>
        /// Public getter and setter methods sit alongside the property, so both forms reach the
        /// same native flag.
        /// </summary>
        public bool StackedViaCache_Disabled { get { return GetStackedViaCache_Disabled (); } set { SetStackedViaCache_Disabled (value); } }

        public bool GetStackedViaCache_Disabled ()
        {
            return (bool) Implementation.GetStackedViaCache_Disabled ();
        }

        public void SetStackedViaCache_Disabled (bool aValue)
        {
            Implementation.SetStackedViaCache_Disabled (aValue);
        }
        #endregion StackedViaCache_Disabled

        #region StackedViaCount
        /// <summary>
        /// Read from the native manager on each access, and there is no setter.
        /// </summary>
        public int StackedViaCount { get { return GetStackedViaCount (); } }

        public int GetStackedViaCount ()
        {
            return (int) Implementation.GetStackedViaCount ();
        }
        #endregion StackedViaCount
    }
}
