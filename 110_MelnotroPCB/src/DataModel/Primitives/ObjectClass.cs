using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections;
using System.Linq;
using RT_PCB;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Iterators;
using Melnotro.Pcb.DataModel.Wrappers;


namespace Melnotro.Pcb.DataModel.Primitives
{
    /// <summary>
    /// The abstract object class of lib primitive
    /// </summary>
    public abstract class ObjectClassBaseImplementation : PrimitiveImplementation
    {
        /// <summary>
        /// Gets the number of members in a member kind. May be greater or equal to the number of objects in the enumerator, depends on if the user counts objects on a specific layer or not.
        /// </summary>
        protected abstract int GetProperty_MembersCount();
        /// <summary>
        /// Adds a member to the class.
        /// </summary>
        /// <param name="p"> primitive</param>
		public abstract void AddMember(Wrappers.Primitive p);
        /// <summary>
        /// Removes a member from the class.
        /// </summary>
        /// <param name="p"> primitive</param>
		public abstract void RemoveMember(Wrappers.Primitive p);
        /// <summary>
        /// Removes all members from the class.
        /// </summary>
		public abstract void RemoveAllMembers();
        /// <summary>
        /// Checks if a passed object is a member of the object class.
        /// </summary>
        /// <param name="p"> primitive</param>
        /// <returns> true if the primitive is member of the class</returns>
		public abstract bool IsMember(Wrappers.Primitive p);
        /// <summary>
        /// Checks if a passed object is a member of the object class
        /// according to 'predicate'
        /// </summary>
        /// <param name="p"> primitive</param>
        /// <param name="predicateToCheck"> checking predicate</param>
        /// <returns> true if the primitive is member of the class</returns>
        public abstract bool IsMember(Wrappers.Primitive p,
                                  Wrappers.PredicateFunction predicateToCheck);

        /// <summary>
        /// cached reference to the primitive as an object class (only taken once).
        /// </summary>
        private PCBDataModel.Interfaces.ObjectClass.IPCBDM_ObjectClass FDMClass = null;
        /// <summary>
        /// A reference to the primitive as a IPCBDM_ObjectClass object.
        /// </summary>
        private PCBDataModel.Interfaces.ObjectClass.IPCBDM_ObjectClass GetProperty_DMClass()
        {
            // The cast is done once and kept until RemoveCachedDMPointers clears it, so a replaced
            // DMPrimitive is seen only after that reset.
            if (FDMClass == null)
                FDMClass = (PCBDataModel.Interfaces.ObjectClass.IPCBDM_ObjectClass)DMPrimitive;
            return FDMClass;
        }

        /// <summary>
        /// Gets and sets the kind of objects in the class. ('Rule Targets' Object kind (Matches all primitives), srPad_eClassMember, srVia_eClassMember, etc.). All primitives must have the same kind.
        /// </summary>
        private TClassMemberKind GetProperty_MemberKind()
        {
            return DMClass.GetProperty_MemberKind();
        }
        private void SetProperty_MemberKind(TClassMemberKind aValue)
        {
            DMClass.SetProperty_MemberKind(aValue);
        }

        /// <summary>
        /// Gets and sets the name of the class.
        /// </summary>
        private string GetProperty_Name()
        {
            return DMClass.GetProperty_Name();
        }
        private void SetProperty_Name(String aValue)
        {
            DMClass.SetProperty_Name(aValue);
        }

        /// <summary>
        /// Object check
        /// </summary>
        /// <returns> true is object has been changed</returns>
        protected override bool GetIsModified()
        {
            bool result = false;
            // Super class can not be changed
            if (SuperClass)
                return result;
            // The check compares the name (case-insensitively, through SameText) and the member
            // count against the saved state. With no saved state, the class is reported as
            // unchanged.
            result = (LastState != null &&
                (!DXP.StringUtils.SameText(((Wrappers.ObjectClassBase)LastState).Name, Name) ||
                 !(((Wrappers.ObjectClassBase)LastState).MembersCount == MembersCount))
                );
            return result;
        }
        /// <summary>
        /// The object class display name with special formats.
        /// creates virtual clusters.
        /// </summary>
        /// <returns>the name of the object class is used any where to identify the class</returns>
        protected virtual string GetProperty_DisplayName()
        {
            return Name;
        }

        /// <summary>
        /// Base implementation returns false
        /// </summary>
        /// <returns></returns>
        protected virtual bool GetProperty_SuperClass()
        {
            return false;
        }
        /// <summary>
        /// Base implementation takes no action
        /// </summary>
        /// <param name="aValue"></param>
        protected virtual void SetProperty_SuperClass(bool aValue) { }

        /// <summary>
        /// Base implementation returns false
        /// </summary>
        /// <returns></returns>
        protected virtual bool GetProperty_SchAutoGeneratedClass()
        {
            return false;
        }
        /// <summary>
        /// Set auto- generated class flag
        /// </summary>
        /// <param name="aAutoGenerated"> is it auto generated class</param>
        protected virtual void SetProperty_SchAutoGeneratedClass(bool aAutoGenerated) { }

        /// <summary>
        /// By default all passed primitives join in calculations
        /// </summary>
        /// <param name="aPrimitive"> primitive</param>
        /// <returns> true if it can be processed</returns>
		internal virtual bool IteratorFilter(Wrappers.Primitive aPrimitive)
        {
            return true;
        }
        /// <summary>
        /// Unique id of the class
        /// </summary>
        /// <returns> string</returns>
		protected override string GetProperty_UniqueID()
        {
            return DMClass.GetProperty_UniqueID();
        }
        /// <summary>
        /// Sets the unique id of the class
        /// </summary>
        /// <param name="value"> new unique ID</param>
        protected override void SetProperty_UniqueID(string value)
        {
            // Ordinal comparison means an ID that differs only in letter case still counts as a
            // change and rebuilds the handle.
            if (!string.Equals(DMClass.GetProperty_UniqueID(), value, StringComparison.Ordinal))
            {
                // The handle is destroyed before the ID changes and created again afterwards, so
                // it is never registered under the old ID while carrying the new value.
                this.DestroyHandle();
                DMClass.SetProperty_UniqueID(value);
                CreateHandle();
            }
        }
        /// <summary>
        /// Generates the unique id from the owner board
        /// </summary>
		protected override void GenerateUniqueID()
        {
            if (OwnerBoard != null)
            {
                UniqueID = OwnerBoard.GenerateUniqueID();
                return;
            }
            // With no owner board there is no generator, so the ID is set to an empty string
            // instead of being left as it was.
            UniqueID = "";
        }
        /// <summary>
        /// Default layer
        /// - for layer sensitive objects
        /// make sense if object is unique to it's layer
        /// </summary>
        /// <returns>layer</returns>
		protected override TV7_LayerWrapper GetDefaultLayer()
        {
            return (TV7_LayerWrapper)TLayerPartition.eLyObjectObject;
        }
        /// <summary>
        /// Create class primitive
        /// </summary>
        /// <returns> class primitive</returns>
		protected override PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive CreateDMPrimitive()
        {
            // The data-model primitive is created with the wrapper's client data handler, which
            // ties the native object to this wrapper.
            return EntryPoint.Instance.GetGlobalVariables().GetIPCBDMObjectFactory().CreatePrimitive(
                TObjectId.eObjectClass,
                ((BaseWrapper)PrimitiveWrapper).ClientDataHandler,
                null);
        }
        /// <summary>
        /// Clear class primitive
        /// </summary>
        protected override void RemoveCachedDMPointers()
        {
            // The cached object-class cast must be dropped together with the base pointers.
            // Otherwise GetProperty_DMClass would go on returning the released object.
            FDMClass = null;
            // call base class version
            base.RemoveCachedDMPointers();
        }
        /// <summary>
        /// A reference to the primitive as a IPCBDM_ObjectClass object.
        /// </summary>
        public PCBDataModel.Interfaces.ObjectClass.IPCBDM_ObjectClass DMClass
        {
            get
            {
                return GetProperty_DMClass();
            }
        }
        /// <summary>
        /// Gets and sets the kind of objects in the class. ('Rule Targets' Object kind (Matches all primitives), srPad_eClassMember, srVia_eClassMember, etc.). All primitives must have the same kind.
        /// </summary>
        public TClassMemberKind MemberKind
        {
            get
            {
                return GetProperty_MemberKind();
            }
            set
            {
                SetProperty_MemberKind(value);
            }
        }
        /// <summary>
        /// Gets and sets the name of the class.
        /// </summary>
        public string Name
        {
            get
            {
                return GetProperty_Name();
            }
            set
            {
                SetProperty_Name(value);
            }
        }

        /// <summary>
        /// Initialize object class after creation  by object name 
        /// </summary>
        public override void InitAfterCreation()
        {
            // ObjectID is set after the base initialisation, so any value the base assigns is
            // overwritten with the object-class ID.
            base.InitAfterCreation();
            ObjectID = TObjectId.eObjectClass;
            SetState_Default();
        }
        /// <summary>
        /// Initialize object class after creation  by class kind
        /// </summary>
        /// <param name="kind">object member kind</param>
        public virtual void InitAfterCreation(TClassMemberKind kind)
        {
            base.InitAfterCreation();
            ObjectID = TObjectId.eObjectClass;
            // MemberKind is set before SetState_Default, which resets only the name (and, in
            // subclasses, the super-class flag). The kind therefore survives initialisation.
            MemberKind = kind;
            SetState_Default();
        }
        /// <summary>
        /// Create a new instance of object class  and
        /// initialize it 
        /// </summary>
        /// <param name="kind">object member kind</param>
		public static ObjectClassBaseImplementation FactoryCreate(TClassMemberKind kind)
        {
            // which Tobject class implementation to create
            ObjectClassBaseImplementation result; 
            // Kinds listed in cClassClusterMemberKinds get the cluster implementation. Every other
            // kind gets the plain string-list implementation.
            if(!RT_PCB.Consts.cClassClusterMemberKinds.Contains(kind))
                 result = new ObjectClassImplementation();
            else
                 result = new ObjectClassClusterImplementation();
            // Initialisation by kind happens here, so callers receive an object that is ready to
            // use.
            result.InitAfterCreation(kind);
            return result;
        }
        /// <summary>
        /// The object class properties have reset to default.
        /// </summary>
		public override void SetState_Default()
        {
            // call base class version
            base.SetState_Default();
            Name = "";
        }
        /// <summary>
        /// What is changed after editing a property of the object class in the dialog.
        /// </summary>
        /// <remarks>
        ///     Object class name can be modified.
        /// </remarks>
        /// <param name="aGraphicalInterface"> graphical interface</param>
        /// <returns> change scope result</returns>
		public override TChangeScope Import_FromUser_Execute(object aGraphicalInterface)
        {
            TChangeScope result = TChangeScope.eChange_Minimal;
            // The name dialog is shown only for net classes and only when a UI is supplied. Every
            // other case reports a minimal change.
            if ((aGraphicalInterface != null) && MemberKind == TClassMemberKind.eClassMember_Net)
            {
                IPCB_Board board;
                PCBInterfaceSupport.ObjectSupports<IPCB_Board>(OwnerBoard, out board);
                IPCB_ObjectClass objectClass;
                PCBInterfaceSupport.ObjectSupports<IPCB_ObjectClass>(PrimitiveWrapper, out objectClass);
                result = Melnotro.Pcb.Common.UIManager.GetUIManager().
                    RunGetObjectClassNameDialog(board, objectClass);
            }
            return result;
        }
        /// <summary>
        /// copies props to an existing object
        /// </summary>
        /// <param name="p">new mapped object</param>
        /// <param name="copyMode">copy mode</param>
        /// <remarks>
        /// Wrapper
        /// </remarks>
        public override void CopyTo(ContainedObject p, TCopyMode copyMode)
        {
            ObjectClassBase oc = (ObjectClassBase)p;
            // The base copy runs first, and the name, kind and ID are written after it, so these
            // three values always come from this class.
            base.CopyTo(p, copyMode);
            oc.Name = this.Name;
            oc.MemberKind = this.MemberKind;
            // UniqueID is copied too, so the target passes through SetProperty_UniqueID and
            // rebuilds its handle if the ID differs.
            oc.UniqueID = this.UniqueID;
        }
        /// <summary>
        /// Wrapper with string param
        /// </summary>
        /// <param name="aName"> member name</param>
        public virtual void AddMemberByName(string aName) { }
        /// <summary>
        /// Wrapper with string param
        /// </summary>
        /// <param name="aName"> member name</param>
        public virtual void RemoveMemberByName(string aName) { }

        /// <summary>
        /// used as the index for dictionary
        /// returns the name of the object class
        /// </summary>
        /// <returns></returns>
        public override string GetState_Identifier()
        {
            // The name is used as the dictionary key, so two classes with the same name collide as
            // identifiers.
            return Name;
        }
        /// <summary>
        /// Is Object used in specified PCB file version
        /// </summary>
        /// <param name="aRequiredVersion"> pcb ver</param>
        /// <returns> true if it can be processed</returns>
		public override bool IsSaveable(TAdvPCBFileFormatVersion aRequiredVersion)
        {
            bool result = true;
            TAdvPCBFileFormatVersionSet currentVerSet = MissedConsts.cAdvPCBFormats_Current;
            // Current formats accept every member kind. Older formats accept only kinds up to a
            // cutoff in enum order, so the order of TClassMemberKind values matters here.
            if (currentVerSet.ContainsValue(aRequiredVersion))
                return true;
            if (xPCBTypes.Consts.cAdvPCBFormats_Version5.Contains(aRequiredVersion))
            {
                // Version 5 accepts kinds up to and including eClassMember_PadClass.
                result = (int)MemberKind <= (int)TClassMemberKind.eClassMember_PadClass;
            }
            else if (xPCBTypes.Consts.cAdvPCBFormats_Version3.Contains(aRequiredVersion) ||
                xPCBTypes.Consts.cAdvPCBFormats_Version4.Contains(aRequiredVersion))
            {
                // Versions 3 and 4 accept the narrower range that ends at
                // eClassMember_CoordMeasurements.
                result = (int)MemberKind <= (int)TClassMemberKind.eClassMember_CoordMeasurements;
            }
            else
                result = false;
            return result;
        }
        /// <summary>
        /// Test for member state
        /// </summary>
        /// <param name="s">  member name</param>
        /// <returns> true if string qualifies</returns>
		public virtual bool IsMember(string s)
        {
            return false;
        }
        /// <summary>
        /// Check if a primitive is a member of the class. 
        /// </summary>
        /// <param name="p">  primitive</param>
        /// <returns> test result</returns>
        public virtual bool IsClusterMember(Wrappers.Primitive p)
        {
            return IsMember(p);
        }
        /// <summary>
        /// Is a member aware of the layer
        /// </summary>
        /// <param name="l"> layer</param>
        /// <returns>false for all members expect for Layers</returns>
        public virtual bool IsLayerMember(TV7_LayerWrapper l)
        {
            return false;
        }
        /// <summary>
        /// Add member aware of the layer
        /// </summary>
        /// <param name="l"> layer</param>
		public virtual void AddLayerMember(TV7_LayerWrapper l) { }
        /// <summary>
        /// Remove member aware of the layer
        /// </summary>
        /// <param name="l"> layer</param>
        public virtual void RemoveLayerMember(TV7_LayerWrapper l) { }
        /// <summary>
        /// Is primitive valid kind to be  member of the class
        /// </summary>
        /// <param name="p">  primitive</param>
        /// <returns> test result</returns>
        public virtual bool IsValidObjectKind(Wrappers.Primitive p)
        {
            bool result = false;
            if (p == null)
                return result;
            // Each member kind accepts exactly one object ID. PinPair is matched by wrapper type,
            // not by ID. Kinds that are not listed accept nothing.
            switch (MemberKind)
            {
            case TClassMemberKind.eClassMember_Component:
            case TClassMemberKind.eClassMember_ComponentClass:
                result = (p.ObjectID == TObjectId.eComponentObject);
                break;
            case TClassMemberKind.eClassMember_Pad:
                result = (p.ObjectID == TObjectId.ePadObject);
                break;
            case TClassMemberKind.eClassMember_FromTo:
                result = (p.ObjectID == TObjectId.eFromTo);
                break;
            case TClassMemberKind.eClassMember_CoordMeasurements:
                result = (p.ObjectID == TObjectId.eDimensionObject);
                break;
            case TClassMemberKind.eClassMember_PadClass:
                // A pad-class class may only hold other object classes whose own kind is Pad.
                result = (p.ObjectID == TObjectId.eObjectClass) &&
                    ((Wrappers.ObjectClassBase)p).MemberKind == TClassMemberKind.eClassMember_Pad;
                break;
            case TClassMemberKind.eClassMember_DiffPair:
                result = (p.ObjectID == TObjectId.eDiffPairObject);
                break;
            case TClassMemberKind.eClassMember_Net:
                result = (p.ObjectID == TObjectId.eNetObject);
                break;
            case TClassMemberKind.eClassMember_PinPair:
                result = p is Wrappers.PinPair;
                break;
            case TClassMemberKind.eClassMember_RuleTargets:
                // The rule-targets kind accepts only object classes whose members are component
                // classes.
                result = (p.ObjectID == TObjectId.eObjectClass) &&
                        ((Wrappers.ObjectClassBase)p).MemberKind == TClassMemberKind.eClassMember_ComponentClass;
                break;
            default:
                break;
            }
            return result;
        }
        /// <summary>
        /// Compate counts. Checks for each member of the list
        /// if it is a valid kind and a members
        /// </summary>
        /// <param name="aPrimitives">  list (collection of primitives)</param>
        /// <param name="anExactMatch">  are the collcetions identify </param>
        /// <returns> are the collcetions identify </returns>
        public bool AreAllMembers(Wrappers.Container aPrimitives, bool anExactMatch)
        {
            bool result = false;
            if (aPrimitives == null)
                return result;
            // With anExactMatch, the sizes must be equal first. An empty list then matches only an
            // empty class. Without it, an empty list returns true.
            if (anExactMatch)
            {
                if (aPrimitives.Count() != this.MembersCount)
                    return result;
            }
            result = true;
            using (Wrappers.ContainerIterator iterator = aPrimitives.CreateIterator())
            {
                Wrappers.Primitive p = (Wrappers.Primitive)iterator.First();
                // The loop stops at the first primitive that has the wrong kind or is not a
                // member.
                while (p != null && result)
                {
                    result = IsValidObjectKind(p) && IsMember(p);
                    p = (Wrappers.Primitive)iterator.Next();
                }
                return result;
            }
        }
        /// <summary>
        /// Checks the class kind and the members match all primitives in the list of primitives
        /// and if so, the primitives are added to the list.
        /// PrimsList is not emptied before hand so make sure the list does not contain any unwanted primitives.
        /// </summary>
        /// <param name="aGroup"> group prim</param>
        /// <param name="aMembersOnly"> flag</param>
        /// <param name="predicateToCheck"> predicate</param>
        public virtual void AddMemberPrimitivesToContainer(Wrappers.Group aGroup,
                                                        bool aMembersOnly  = true,
                                                        Wrappers.AddMemberPredicateProcedure predicateToCheck = null)
        {
            if (aGroup == null)
                return;
            // This walks every board object that passes IteratorFilter, not just the stored member
            // names, so its cost grows with the size of the board.
            foreach (var p in GetClassMembersByLayers(null))
            {
                if (IsMember(p))
                {
                    // Members are registered into the group's warehouse. The predicate is called
                    // only when aMembersOnly is false.
                    aGroup.RegisterWithGroupWarehouse(p);
                    if (!aMembersOnly && predicateToCheck != null)
                    {
                        predicateToCheck(p as Wrappers.Primitive,
                                            aGroup);
                    }
                }
            }

        }
        /// <summary>
        /// Checks the class kind and the members match all primitives in the list of primitives
        /// and if so, the primitives are added to the list.
        /// PrimsList is not emptied before hand so make sure the list does not contain any unwanted primitives.
        /// </summary>
        /// <param name="aPrimsList"> prims list</param>
        /// <param name="aMembersOnly"> flag</param>
        /// <param name="predicateToCheck"> predicate</param>
        public virtual void AddMemberPrimitivesToContainer(Wrappers.Container aPrimsList,
                                                        bool aMembersOnly = true,
                                                        Wrappers.AddMemberPredicateProcedure2 predicateToCheck = null)
        {
            if (aPrimsList == null)
                return;
            foreach (var p in GetClassMembersByLayers(null))
            {
                if (IsMember(p))
                {
                    // The IndexOf check keeps the list free of duplicates, at the cost of a linear
                    // scan for each hit.
                    if (aPrimsList.IndexOf(p) == -1)
                        aPrimsList.Insert(p);
                    if (!aMembersOnly && predicateToCheck != null)
                    {
                        predicateToCheck(p as Wrappers.Primitive, aPrimsList);
                    }
                }
            }



        }
        /// <summary>
        /// Checks the class kind and the members match all primitives in the list of primitives
        /// and if so, the primitives are added to the list.
        /// PrimsList is not emptied before hand so make sure the list does not contain any unwanted primitives.
        /// </summary>
        /// <param name="aPrimsList"> prims list</param>
        /// <param name="filterFunc"> predicate</param>
        public virtual void AddMemberPrimitivesToContainer(Wrappers.Container aPrimsList,
                                                           Wrappers.PredicateFunction filterFunc)
        {
            if (aPrimsList == null)
                return;
            if (filterFunc == null)
            {
                // With no filter, this falls back to the plain membership overload with
                // aMembersOnly set to true.
                this.AddMemberPrimitivesToContainer(aPrimsList, true, null);
                return;
            }
            foreach (var p in
                this.GetClassMembersByLayers(null))
            {
                if (IsMember(p, filterFunc))
                {
                    if (aPrimsList.IndexOf(p) == -1)
                        aPrimsList.Insert(p);
                }
            }
        }

        /// <summary>
        /// The class's members on every layer.
        /// </summary>
        public IEnumerable<Wrappers.Primitive> GetClassMembersByLayers()
        {
            return GetClassMembersByLayers(Utils.GetLayerSetUtils().AllLayers());
        }

        /// <summary>
        /// iterateprimitiveswith override IteratorFilter
        /// </summary>
        /// <param name="aLayers">  stack</param>
        /// <returns> enumerable of Wrappers.Primitive</returns>
        public IEnumerable<Wrappers.Primitive> GetClassMembersByLayers(IPCB_LayerSet aLayers)
        {
            // The iterator is disposed when enumeration finishes or is abandoned, because yield
            // return runs inside the using block.
            using (BoardIterator iterator = new BoardIterator())
            {
                // Set the settings and InterfaceProps for the iterator.
                iterator.SetState_FilterLayers(aLayers);
                // This requires OwnerBoard to be non-null. The enumeration throws only when it is
                // first advanced, not at the call.
                iterator.SetState_FilterObject(Utils.AllObjects);

                // Execute Iteration until first record is found or end-of-file.
                var primitive = iterator.First();
                while (primitive != null)
                {
                    if (IteratorFilter(primitive))
                        yield return primitive;
                    primitive = iterator.Next();
                }
            }
        }
  
        /// <summary>
        ///  Most of optimized code need handle
        /// </summary>
        /// <returns> true if code use handle</returns>
		public override bool HandleNeeded()
        {
            return true;
        }
        /// <summary>
        /// Convert members into list for future processing
        /// </summary>
        /// <returns> string list of members</returns>
        public PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList MembersAsList()
        {
            return DMClass.AsList();
        }

        /// <summary>
        /// The object class Display name with special formats for Super classes
        /// creates virtual clusters.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return GetProperty_DisplayName();
            }
        }
 
        /// <summary>
        /// Is the class a super class
        /// </summary>
        public bool SuperClass
        {
            get
            {
                return GetProperty_SuperClass();
            }
            set
            {
                SetProperty_SuperClass(value);
            }
        }
        /// <summary>
        /// Number of members in the class
        /// </summary>
        public int MembersCount
        {
            get
            {
                return GetProperty_MembersCount();
            }
        }
        /// <summary>
        /// Is the class object filter generated automatically
        /// </summary>
        public bool SchAutoGenerated { 
        get
            {
                return GetProperty_SchAutoGeneratedClass();
            }
            set
            {
                SetProperty_SchAutoGeneratedClass(value);
            }
        }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="nativeWrapper"> link to wrapper needed in some contexts</param>
		public ObjectClassBaseImplementation(object nativeWrapper)
            : base(nativeWrapper)
        {
        }
        /// <summary>
        /// ctor
        /// </summary>
        public ObjectClassBaseImplementation()
        {
        }

    }

    /// <summary>
    /// Primary object class members
    /// </summary>
    public class ObjectClassImplementation : ObjectClassBaseImplementation
    {
        /// <summary>
        /// flag to use cache instead on loop n times.
        /// </summary>
        private bool FUseCache;
        /// <summary>
        ///  Hashtable to cache strings when full references is loaded 
        /// </summary>
        private Object FCache = null;
        /// <summary>
        /// Init cache at begin of external. 
        /// API is heavy (list of strings) so cache it if amount of touches is more than amount of 
        /// object in list
        /// </summary>
        private void IniCache()
        {
            // The cache is used only for non-super classes with more than 16 members. Below that
            // size, copying the native list costs more than the lookups save.
            FUseCache = (!this.SuperClass) && (FCache != null) &&
                (this.MembersCount > 16);
            if (FUseCache)
            {
                PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList sl = this.DMClass.AsList();
                ((System.Collections.Generic.Dictionary<string, bool>)FCache).Clear();
                for (int i = 0, count = sl.Count(); i < count; i++)
                {
                    ((Dictionary<string, bool>)FCache)[sl.GetItem(i)] = true;
                }
            }
        }
        /// <summary>
        /// Drop cache in finish of external
        /// </summary>
        private void DropCache()
        {
            // The flag is reset before clearing, so a later lookup does not trust an empty
            // dictionary.
            FUseCache = false;
            if (FCache != null)
            {
                ((System.Collections.Generic.Dictionary<string, bool>)FCache).Clear();
            }
        }

        /// <summary>
        /// Object check
        /// </summary>
        /// <returns></returns>
        protected override bool GetIsModified()
        {
            bool result = base.GetIsModified();
            if (result)
                return result;
            if (LastState == null)
                return false;
            // This runs only when the name and count already match. It then compares member names
            // as sets.
            PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList memberList = this.DMClass.AsList();
            PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList lastMemberList =
                                    ((ObjectClass)LastState).MembersAsList();
            // if their counts are diffrent
            //   when class has been modified clearly.
            if (memberList.Count() != lastMemberList.Count())
                return true;
            // Each name is searched for linearly in the old list, giving n×m comparisons.
            // Duplicate names can hide a difference, because only presence is checked and not
            // multiplicity.
            for (int i = 0, count = memberList.Count(); i < count; i++)
            {
                string s = memberList.GetItem(i);
                bool found = false;
                for (int j = 0, count2 = lastMemberList.Count(); j < count2 && !found; j++)
                {
                    string t = lastMemberList.GetItem(j);
                    // Member names are compared case-sensitively, unlike the case-insensitive name
                    // check in the base class.
                    found = string.Equals(s, t, StringComparison.Ordinal);
                }
                if (!found)
                    return true;
            }
            result = false;
            return result;
        }

        /// <summary>
        /// The object class Display name with special formats for Super classes
        /// </summary>
		protected override string GetProperty_DisplayName()
        {
            string result = base.GetProperty_DisplayName(); 
            if (SuperClass)
            {
                // Super classes are shown in angle brackets. For example, a class named "All
                // Layers" displays as "<All Layers>".
                result = '<' + Name + '>';
            }
            return result;
        }
        /// <summary>
        /// Test "super class" status (Type == ClassUnion
        /// )
        /// </summary>
        protected override bool GetProperty_SuperClass()
        {
            return this.DMClass.GetProperty_SuperClass();
        }
        /// <summary>
        /// Set "super class" status (Type == ClassUnion)
        /// </summary>
        /// <param name="aValue"></param>
        protected override void SetProperty_SuperClass(bool aValue)
        {
            this.DMClass.SetProperty_SuperClass(aValue);
        }
        /// <summary>
        /// The number of members in the object class.
        /// May be greater or equal to the number of objects in the enumerator, depends on
        /// if the client counts objects on a specific layer or not.
        /// </summary>
        protected override int GetProperty_MembersCount()
        {
            return this.DMClass.Count();
        }
        /// <summary>
        /// Initialize properties as list is  cheap
        /// </summary>
        public override void InitAfterCreation()
        {
            base.InitAfterCreation();
            this.FUseCache = false;
            // Only a non-null dictionary allows IniCache to enable caching.
            this.FCache = new Dictionary<string, bool>();
            this.SetState_Default();
        }
        /// <summary>
        /// Initialize properties as list is  cheap
        /// </summary>
        public override void InitAfterCreation(TClassMemberKind kind)
        {
            base.InitAfterCreation(kind);
            this.FUseCache = false;
            this.FCache = new Dictionary<string, bool>();
        }
        /// <summary>
        /// Destroy as list is some native container
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Dropping the dictionary before base disposal makes any later IniCache call skip
            // caching.
            FCache = null;
            base.Dispose(disposing);
        }
        /// <summary>
        /// The object class properties have reset to default.
        /// </summary>
		public override void SetState_Default()
        {
            // call base class version
            base.SetState_Default();
            this.SuperClass = false;
        }
        /// <summary>
        /// Adds a member to the object class.
        /// </summary>
        /// <param name="aName"> primitive</param>
		public override void AddMemberByName(string aName)
        {
            this.DMClass.Add(aName);
        }
        /// <summary>
        /// Removes a member from the object class.
        /// </summary>
        /// <param name="aName">  primitive</param>
		public override void RemoveMemberByName(string aName)
        {
            this.DMClass.Remove(aName);
        }
        /// <summary>
        /// Adds a member to the class.
        /// </summary>
        /// <param name="p">  primitive</param>
		public override void AddMember(Wrappers.Primitive p)
        {
            // Primitives of the wrong kind are ignored without any signal. Membership is stored by
            // identifier string, not by object reference.
            if (!IsValidObjectKind(p))
                return;
            AddMemberByName(p.GetState_Identifier());
        }
        /// <summary>
        /// Removes a member from the class.
        /// </summary>
        /// <param name="p"> primitive</param>
		public override void RemoveMember(Wrappers.Primitive p)
        {
            if (!IsValidObjectKind(p))
                return;
            RemoveMemberByName(p.GetState_Identifier());
        }
        /// <summary>
        /// Removes all members from the object class.
        /// </summary>
		public override void RemoveAllMembers()
        {
            this.DMClass.RemoveAll();
        }

        /// <summary>
        /// Test
        /// </summary>
        /// <param name="s"> string  to test it contains</param>
        /// <returns> test result</returns>
        public override bool IsMember(string s)
        {
            return this.DMClass.IsMember(s);
        }
        /// <summary>
        /// Check if a passed object is a member of the object class.
        /// </summary>
        /// <param name="p"> primitive</param>
        /// <returns> test result</returns>
		public override bool IsMember(Wrappers.Primitive p)
        {
            bool result;
            if (p == null)
                result = false;
            else
                result = IsMember(p.GetState_Identifier());
            return result;

        }

        /// <summary>
        /// Checks if a passed object is a member of the object class
        /// according to 'predicate'.
        /// </summary>
        /// <param name="p"> primitive</param>
        /// <param name="predicateToCheck"> predicate to process</param>
        /// <returns> test result</returns>
        public override bool IsMember(Wrappers.Primitive p,
                                Wrappers.PredicateFunction predicateToCheck)
        {
            // A super class reports every primitive as a member without calling the predicate.
            var result = true;
            // if super class all pass the check
            if (this.SuperClass)
                return result;
            PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList memberList = this.DMClass.AsList();
            for (int i = 0, count = memberList.Count(); i < count; i++)
            {
                // The predicate is checked against each stored member name in turn. The first
                // match succeeds, and an empty class returns false.
                if (predicateToCheck(p, memberList.GetItem(i)))
                {
                    result = true;
                    return result;
                }
            }
            result = false;
            return result;

        }
        /// <summary>
        /// Test if member belongs to layer
        /// </summary>
        /// <param name="l"> layer to test</param>
        /// <returns> test result</returns>
        public override bool IsLayerMember(TV7_LayerWrapper l)
        {
            bool result;
            if (this.SuperClass)
            {
                // For super classes, membership comes from fixed, case-insensitive names instead
                // of stored members. Any other super-class name matches no layer.
                if (DXP.StringUtils.SameText("All Layers", Name))
                {
                    result = true;
                }
                else if (DXP.StringUtils.SameText("Electrical Layers", Name))
                {
                    result = l.InElectricalLayers();
                }
                else if (DXP.StringUtils.SameText("Signal Layers", Name))
                {
                    result = l.InSignalLayers();
                }
                else if (DXP.StringUtils.SameText("Component Layers", Name))
                {
                    result = l.IsComponentLayer();
                }
                else
                    result = false;
            }
            else
                result = IsMember(l.ToConciseString());
            return result;

        }
        /// <summary>
        /// add layer member
        /// </summary>
        /// <param name="l"> layer to add</param>
        public override void AddLayerMember(TV7_LayerWrapper l)
        {
            // Layer changes are ignored unless the class holds layers.
            if (this.MemberKind != TClassMemberKind.eClassMember_Layer)
                return;
            this.DMClass.Add(l.ToConciseString());
        }
        /// <summary>
        /// remove layer member
        /// </summary>
        /// <param name="l"> layer to remove</param>
        public override void RemoveLayerMember(TV7_LayerWrapper l)
        {
            if (this.MemberKind != TClassMemberKind.eClassMember_Layer)
                return;
            this.DMClass.Remove(l.ToConciseString());
        }

        /// <summary>
        /// Overloaded Optimization.
        /// all members should belong to one class
        /// </summary>
        /// <param name="aGroup"> group prim</param>
        /// <param name="aMembersOnly"> flag</param>
        /// <param name="predicateToCheck"> predicate</param>
        public override void AddMemberPrimitivesToContainer(Wrappers.Group aGroup,
                                                        bool aMembersOnly = true,
                                                        Wrappers.AddMemberPredicateProcedure predicateToCheck = null)
        {
            // The cache is filled once before the board scan and always dropped afterwards, even
            // if the scan throws.
            this.IniCache();
            try
            {
                base.AddMemberPrimitivesToContainer(aGroup, aMembersOnly, predicateToCheck);
            }
            finally
            {
                this.DropCache();
            }
        }
        /// <summary>
        /// Overloaded Optimization.
        /// all members should belong to one class
        /// </summary>
        /// <param name="aPrimsList"> prims list</param>
        /// <param name="aMembersOnly"> flag</param>
        /// <param name="predicateToCheck"> predicate</param>
        public override void AddMemberPrimitivesToContainer(Wrappers.Container aPrimsList,
                                                        bool aMembersOnly = true,
                                                        Wrappers.AddMemberPredicateProcedure2 predicateToCheck = null)
        {
            this.IniCache();
            try
            {
                base.AddMemberPrimitivesToContainer(aPrimsList, aMembersOnly, predicateToCheck);
            }
            finally
            {
                this.DropCache();
            }
        }
        /// <summary>
        /// Overloaded Optimization.
        /// all members should belong to one class
        /// Cached version
        /// </summary>
        /// <param name="aPrimsList"> prims list</param>
        /// <param name="filterFunc"> predicate</param>
        public override void AddMemberPrimitivesToContainer(Wrappers.Container aPrimsList,
                                                           Wrappers.PredicateFunction filterFunc)
        {
            this.IniCache();
            try
            {
                base.AddMemberPrimitivesToContainer(aPrimsList, filterFunc);
            }
            finally
            {
                this.DropCache();
            }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="nativeWrapper"> link to wrapper needed in some contexts</param>
		public ObjectClassImplementation(object nativeWrapper)
            : base(nativeWrapper)
        {
        }
        /// <summary>
        /// ctor
        /// </summary>
        public ObjectClassImplementation()
        {
        }
        
    }

}
