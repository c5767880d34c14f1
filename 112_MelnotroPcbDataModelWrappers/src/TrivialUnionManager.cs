/*
 * Wraps a native manager of unions: groups of primitives identified by integer ids and typed by
 * TUnionTypeID. Every member forwards to the implementation. Primitives and containers go in as
 * their implementations, and callbacks are wrapped before crossing. Primitives and feature objects
 * come back through GetManagedWrapper, while union records and id arrays are returned cast to
 * their interfaces. HighestUnionID is exposed as an indexer by union type through an explicitly
 * implemented nested interface.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class TrivialUnionManager : BaseWrapper, TrivialUnionManager._HighestUnionID
    {
        #region Constructors & Destructors
        /// <summary>
        /// Initializes the native manager with the board's implementation. A null board reaches
        /// InitAfterCreation as null.
        /// </summary>
        public TrivialUnionManager (Primitive aBoard) :
            base (false, false)
        {
            InvokeCreateImplementation ();
            Implementation.InitAfterCreation (aBoard?.Implementation);
        }

        /// <summary>
        /// Creates the native manager without any InitAfterCreation call, unlike the board
        /// overload.
        /// </summary>
        public TrivialUnionManager () :
            base (false, false)
        {
            InvokeCreateImplementation ();
        }

        protected TrivialUnionManager (bool dummy1, bool dummy2) :
            base (false, false)
        {}

        /// <summary>
        /// Hides the base factory and uses the empty protected constructor, so this code creates no
        /// native manager for the result.
        /// </summary>
        internal static new TrivialUnionManager CreateDefault ()
        {
            return new TrivialUnionManager (false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation ()
        {
            implementation = NativeImplementationFactory.Instance.CreateTrivialUnionManagerImplementation (System.IntPtr.Zero);
            implementation.SetManagedWrapper (this);
            return implementation;
        }

        internal UnionManager_intf.ITrivialUnionManagerImplementation Implementation
        {
            get
            { return (UnionManager_intf.ITrivialUnionManagerImplementation) implementation; }
        }
        #endregion Constructors & Destructors

        #region Create/Destroy Methods
        #endregion Create/Destroy Methods

        #region Query/Modify Methods
        /// <summary>
        /// DirectAddPrimitiveToUnion and AddPrimitiveToUnion forward the same arguments to
        /// differently named native methods, and the wrapper adds no difference between them.
        /// aUnionTypeID defaults to eNoUnion when omitted.
        /// </summary>
        public void DirectAddPrimitiveToUnion (int aUnionID, Primitive aPrimitive, RT_PCB.TUnionTypeID aUnionTypeID = RT_PCB.TUnionTypeID.eNoUnion)
        {
            Implementation.DirectAddPrimitiveToUnion (aUnionID, aPrimitive?.Implementation, aUnionTypeID);
        }

        /// <summary>
        /// aProc is an untyped object passed through as given, defaulting to null.
        /// </summary>
        public void DirectRemoveObjectFromUnion (int aUnionID, Primitive p, object aProc = null)
        {
            Implementation.DirectRemoveObjectFromUnion (aUnionID, p?.Implementation, aProc);
        }

        public void AddPrimitiveToUnion (int aUnionID, Primitive aPrimitive, RT_PCB.TUnionTypeID aUnionTypeID = RT_PCB.TUnionTypeID.eNoUnion)
        {
            Implementation.AddPrimitiveToUnion (aUnionID, aPrimitive?.Implementation, aUnionTypeID);
        }

        /// <summary>
        /// Passes the container's implementation and both flags straight through.
        /// aIsRemoveUnusedUnions gets no handling in the wrapper.
        /// </summary>
        public void AddObjectsToUnion (int aUnionID, Container aPrimList, bool aIsRemoveUnusedUnions, RT_PCB.TUnionTypeID aUnionTypeID)
        {
            Implementation.AddObjectsToUnion (aUnionID, aPrimList?.Implementation, aIsRemoveUnusedUnions, aUnionTypeID);
        }

        /// <summary>
        /// Takes no primitives; the native side works from the view passed in. aIsSilent defaults
        /// to false.
        /// </summary>
        public void CreateUnionForSelectedObjects (GraphicalInterface.IPCBGraphicalViewInterface aGraphicalInterface, bool aIsSilent = false)
        {
            Implementation.CreateUnionForSelectedObjects (aGraphicalInterface, aIsSilent);
        }

        /// <summary>
        /// The int result is returned as the native call gives it. aCreateName defaults to true,
        /// here and in CreateUnionForObjects.
        /// </summary>
        public int CreateUnionForObject (Primitive aPrimitive, RT_PCB.TUnionTypeID aUnionTypeID, bool aCreateName = true)
        {
            return (int) Implementation.CreateUnionForObject (aPrimitive?.Implementation, aUnionTypeID, aCreateName);
        }

        public int CreateUnionForObjects (Container aPrimList, RT_PCB.TUnionTypeID aUnionTypeID, bool aCreateName = true)
        {
            return (int) Implementation.CreateUnionForObjects (aPrimList?.Implementation, aUnionTypeID, aCreateName);
        }

        /// <summary>
        /// The caller supplies both id and name here. aAllowNameDuplicates defaults to false.
        /// </summary>
        public void CreateEmptyUnion (RT_PCB.TUnionTypeID aUnionTypeID, int aUnionID, string aName, bool aAllowNameDuplicates = false)
        {
            Implementation.CreateEmptyUnion (aUnionTypeID, aUnionID, aName, aAllowNameDuplicates);
        }

        public void RenameUnion (int aUnionID, string aNewName)
        {
            Implementation.RenameUnion (aUnionID, aNewName);
        }

        /// <summary>
        /// BreakUnionByID acts on one id, BreakUnionForChosenObjects on the view passed in, and
        /// BreakAllUnions takes only the silent flag, which defaults to false.
        /// </summary>
        public void BreakUnionByID (int aUnionID)
        {
            Implementation.BreakUnionByID (aUnionID);
        }

        public void BreakUnionForChosenObjects (GraphicalInterface.IPCBGraphicalViewInterface aGraphicalInterface)
        {
            Implementation.BreakUnionForChosenObjects (aGraphicalInterface);
        }

        public void BreakAllUnions (bool aIsSilent = false)
        {
            Implementation.BreakAllUnions (aIsSilent);
        }

        /// <summary>
        /// Returns the native int result. aCreateName defaults to true, as in the CreateUnionFor
        /// methods.
        /// </summary>
        public int GenerateUnionID (RT_PCB.TUnionTypeID aUnionTypeID, bool aCreateName = true)
        {
            return (int) Implementation.GenerateUnionID (aUnionTypeID, aCreateName);
        }

        /// <summary>
        /// Wraps the managed callback with PrimitiveEnumCallBackWrapper.Create and casts it to the
        /// native callback interface, so the native enumeration can call back into managed code.
        /// </summary>
        public void EnumAllObjectsInUnion (int aUnionID, PrimitiveEnumCallBack aPrimCallBack)
        {
            Implementation.EnumAllObjectsInUnion (aUnionID, (PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack) PrimitiveEnumCallBackWrapper.Create (aPrimCallBack));
        }

        /// <summary>
        /// Unlike EnumAllObjectsInUnion, this hands a container implementation to the native side
        /// instead of a callback.
        /// </summary>
        public void GetAllObjectsInUnion (int aUnionID, Container aUnionList)
        {
            Implementation.GetAllObjectsInUnion (aUnionID, aUnionList?.Implementation);
        }

        public RT_PCB.TUnionTypeID GetUnionType (int aUnionID)
        {
            return (RT_PCB.TUnionTypeID) Implementation.GetUnionType (aUnionID);
        }

        /// <summary>
        /// The id array is the native object cast to its interface; the wrapper does not copy it
        /// into managed storage.
        /// </summary>
        public StdTypesArray_intf.IDynIntegerArray GetAllUnionIndexes ()
        {
            return (StdTypesArray_intf.IDynIntegerArray) Implementation.GetAllUnionIndexes ();
        }

        public bool HasAnyObjectInUnion (int aUnionID)
        {
            return (bool) Implementation.HasAnyObjectInUnion (aUnionID);
        }

        /// <summary>
        /// Looks the union up by name rather than by id. A null primitive is forwarded as null.
        /// </summary>
        public bool IsObjectInUnion (Primitive aPrimitive, string aUnionName)
        {
            return (bool) Implementation.IsObjectInUnion (aPrimitive?.Implementation, aUnionName);
        }

        public DynUnionRecArray_intf.IDynUnionRecArray GetActualUnionNames ()
        {
            return (DynUnionRecArray_intf.IDynUnionRecArray) Implementation.GetActualUnionNames ();
        }

        public void RemoveUnionIfEmpty (int aUnionID)
        {
            Implementation.RemoveUnionIfEmpty (aUnionID);
        }

        public void UpdateUnionType (int aUnionID, RT_PCB.TUnionTypeID aUnionTypeID, bool aRecreateName = true)
        {
            Implementation.UpdateUnionType (aUnionID, aUnionTypeID, aRecreateName);
        }

        public void UpdateUnionNameAfterLoad ()
        {
            Implementation.UpdateUnionNameAfterLoad ();
        }

        /// <summary>
        /// Unions_Count and GetByIndex give positional access, while GetByUnionID looks up by id.
        /// The wrapper does not convert between an index and an id.
        /// </summary>
        public int Unions_Count ()
        {
            return (int) Implementation.Unions_Count ();
        }

        public RT_PCB.IPCB_Union GetByIndex (int aIndex)
        {
            return (RT_PCB.IPCB_Union) Implementation.GetByIndex (aIndex);
        }

        public RT_PCB.IPCB_Union GetByUnionID (int aUnionID)
        {
            return (RT_PCB.IPCB_Union) Implementation.GetByUnionID (aUnionID);
        }

        public RT_PCB.IPCB_UnionList GetAllUnions ()
        {
            return (RT_PCB.IPCB_UnionList) Implementation.GetAllUnions ();
        }
        #endregion Query/Modify Methods

        #region Boolean Queries
        /// <summary>
        /// IsMarkedAsRigid and IsRigid are separate native queries, and the wrapper derives neither
        /// from the other.
        /// </summary>
        public bool IsMarkedAsRigid (int aUnionID)
        {
            return (bool) Implementation.IsMarkedAsRigid (aUnionID);
        }

        public bool IsRigid (int aUnionID)
        {
            return (bool) Implementation.IsRigid (aUnionID);
        }

        public bool IsSelected (int aUnionID)
        {
            return (bool) Implementation.IsSelected (aUnionID);
        }

        public bool IsSimpleUnion (int aUnionID)
        {
            return (bool) Implementation.IsSimpleUnion (aUnionID);
        }
        #endregion Boolean Queries

        #region Auxiliary Types
        /// <summary>
        /// A read-only view that calls GetFeatures, which maps the native object to a UnionNames
        /// wrapper on each access.
        /// </summary>
        public UnionNames Features { get { return GetFeatures (); } }

        public UnionNames GetFeatures ()
        {
            return BaseWrapper.GetManagedWrapper<UnionNames> (Implementation.GetFeatures ());
        }

        /// <summary>
        /// Returned as an untyped object, so callers must know its real type.
        /// </summary>
        public object GetAllRelations ()
        {
            return (object) Implementation.GetAllRelations ();
        }

        /// <summary>
        /// aOptions is passed through unchanged and selects what the native side collects into
        /// aObjectList.
        /// </summary>
        public void GetAllObjectsRelatedTo (int aUnionID, Container aObjectList, UnionManagerDefs.TEnumUnionContentOptionSet aOptions)
        {
            Implementation.GetAllObjectsRelatedTo (aUnionID, aObjectList?.Implementation, aOptions);
        }

        /// <summary>
        /// aFromRigidRoot defaults to false. The ids come back as a native integer array interface.
        /// </summary>
        public StdTypesArray_intf.IDynIntegerArray GetAllUnionIDsRelatedTo (int aUnionID, bool aFromRigidRoot = false)
        {
            return (StdTypesArray_intf.IDynIntegerArray) Implementation.GetAllUnionIDsRelatedTo (aUnionID, aFromRigidRoot);
        }

        public int GetRootOrCurrentUnionID (int aUnionID, bool aRigidRoot)
        {
            return (int) Implementation.GetRootOrCurrentUnionID (aUnionID, aRigidRoot);
        }

        /// <summary>
        /// Forwards the parent and child ids in one native call, with no validation of either id
        /// here.
        /// </summary>
        public void SetRelation (int aParentID, int aChildID)
        {
            Implementation.SetRelation (aParentID, aChildID);
        }

        /// <summary>
        /// RegisterUnionPrimitive and UnRegisterUnionPrimitive pass the primitive's implementation,
        /// or null, with no bookkeeping in the wrapper.
        /// </summary>
        public void RegisterUnionPrimitive (Primitive aPrimitive)
        {
            Implementation.RegisterUnionPrimitive (aPrimitive?.Implementation);
        }

        public void UnRegisterUnionPrimitive (Primitive aPrimitive)
        {
            Implementation.UnRegisterUnionPrimitive (aPrimitive?.Implementation);
        }
        #endregion Auxiliary Types

        #region HighestUnionID
        public interface _HighestUnionID
        {
            int this[RT_PCB.TUnionTypeID aUnionTypeID] { get; }
        }

        /// <summary>
        /// Returns this as the nested interface, so manager.HighestUnionID[type] ends up calling
        /// GetHighestUnionID(type).
        /// </summary>
        public _HighestUnionID HighestUnionID { get { return this; } }

        int _HighestUnionID.this[RT_PCB.TUnionTypeID aUnionTypeID] { get { return GetHighestUnionID (aUnionTypeID); } }

        public int GetHighestUnionID (RT_PCB.TUnionTypeID aUnionTypeID)
        {
            return (int) Implementation.GetHighestUnionID (aUnionTypeID);
        }
        #endregion HighestUnionID
    }
}
