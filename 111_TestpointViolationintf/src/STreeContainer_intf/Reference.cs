#pragma warning disable 1591

namespace STreeContainer_intf {
    
    /// <summary>
    /// In the old API you could specify the BoundingRectangle callback at any time.
    /// But that is fatal in PCB because we cache the BoundingRectangles !!!
    /// So before first access to the BoundingRectangle we have to initialize the cache !!!!
    /// FOR EACH ITEM !! This can be done with the below method !
    /// If you are optimization fetish freak you can also update your BoundingRectangle when you change your container.
    /// This is often much fast than the Rebuild and zooms faster in the PCB editor.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("7eda7665-5365-5936-8351-fae00b0a9340")]
    public interface ISTreeContainerImplementation : AbstractContainer_intf.IContainerBaseImplementation, AbstractContainer_intf.IContainerImplementation, BaseImplementation_intf.IBaseImplementation {
        
        /// <summary>
        /// Under InterfaceIsIUnknown the native vtable follows declaration order, so moving,
        /// inserting or removing any member here shifts every later slot and breaks calls into the
        /// native object. .NET does not carry inherited members into a COM vtable, so the
        /// base-interface members are declared again in this interface.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        
        /// <summary>
        /// nint is pointer-sized, so the handle passed here is 4 bytes in a 32-bit process and 8
        /// bytes in a 64-bit one.
        /// </summary>
        void SetNativeWrapper(
                    nint argValue);
        
        /// <summary>
        /// Interface marshaling hands the native side a COM interface pointer, not a managed
        /// reference, so the returned object must be COM-visible.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        
        void SetManagedWrapper(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        
        /// <summary>
        /// UnmanagedType.I1 marshals the bool as one byte. Without it, the default four-byte Win32
        /// BOOL would misread the native argument.
        /// </summary>
        void DoDispose(
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        
        /// <summary>
        /// The interface does not state what unit or range this threshold uses. Callers should only
        /// pass back values obtained from this getter.
        /// </summary>
        int GetRebuildThreshold();
        
        void SetRebuildThreshold(
                    [System.Runtime.InteropServices.InAttribute()] int argValue);
        
        /// <summary>
        /// The enum is passed by value, so it must keep the same underlying size as the native
        /// enum.
        /// </summary>
        AbstractContainerDefs.ContainerKind GetContainerKind();
        
        /// <summary>
        /// First and last are read from the container itself. Neither call involves an iterator or
        /// a spatial filter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetFirst();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetLast();
        
        /// <summary>
        /// A comparer set here changes how the container orders its items. Set it before Search,
        /// Insert or Sort-dependent calls, because calls made earlier used the previous ordering.
        /// </summary>
        void SetOnCompare(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerSortCompare argValue);
        
        /// <summary>
        /// The item's bounding rectangle must be initialized before this call, because the
        /// container caches bounding rectangles on first access. See the summary on this interface.
        /// </summary>
        void Insert(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        
        void Delete(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        
        void DeleteAll();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation At(int argi);
        
        void AtPut(
                    int argi, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        
        void AtInsert(
                    int argi, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        
        int IndexOf(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        
        /// <summary>
        /// This is a method, not a property, so that it keeps its own vtable slot in declaration
        /// order.
        /// </summary>
        int Count();
        
        void ProcessItems(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argMethod);
        
        /// <summary>
        /// If FuncMethod.process() returns false that the loop is aborted
        /// </summary>
        void ProcessItemsAllowAbort(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemFuncMethod argFuncMethod);
        
        /// <summary>
        /// Insert and delete calls may leave the spatial tree stale until Rebuild runs. Updating
        /// bounding rectangles as items change can avoid a full Rebuild, as the summary above
        /// notes.
        /// </summary>
        void Rebuild();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool RequiresRebuild();
        
        int MemoryUsed();
        
        void Pack();
        
        void FreeAll();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation KeyOf(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);
        
        /// <summary>
        /// argIndex is passed by reference and written back by the callee, so its value after the
        /// call is the callee's, whatever the return value is.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Search(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argKey, 
                    ref int argIndex);
        
        /// <summary>
        /// The argument is marshaled as a one-byte bool (I1).
        /// </summary>
        void AcceptDuplicates(
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Exists(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);
        
        /// <summary>
        /// The set operations take the general IContainerImplementation, so the argument need not
        /// be an STree container.
        /// </summary>
        void CopyTo(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        
        void Add(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        
        /// <summary>
        /// Subtract, Intersect and Assign change this container in place. Iterators over it should
        /// be treated as stale afterwards.
        /// </summary>
        void Subtract(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        
        void Intersect(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        
        void Assign(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        
        /// <summary>
        /// Each call returns a new iterator. Its spatial filter starts in whatever state the native
        /// side sets; this interface does not fix it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerIteratorImplementation CreateIterator();
        
        /// <summary>
        /// The iterator's InitAfterCreation takes the container as an argument, but this one takes
        /// none, so the two slots differ in signature.
        /// </summary>
        void InitAfterCreation();
        
        /// <summary>
        /// Old TianaObject bounding rectangle calculations.
        /// Do not override
        /// </summary>
        nint GetPropety_OnGetState_CustomBoundingRectangle();
        
        /// <summary>
        /// Old TianaObject bounding rectangle calculations.
        /// Do not override
        /// </summary>
        void SetPropety_OnGetState_CustomBoundingRectangle(
                    [System.Runtime.InteropServices.InAttribute()] nint argValue);
    }
    
    /// <summary>
    /// iterator over STreeContainer
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("4413573f-a096-5953-ad40-878ce105d5b0")]
    public interface ISTreeContainerIteratorImplementation : AbstractContainer_intf.IContainerIteratorBaseImplementation, AbstractContainer_intf.IContainerIteratorImplementation, BaseImplementation_intf.IBaseImplementation {
        
        /// <summary>
        /// This redeclares the shared wrapper members so that they keep their slots at the top of
        /// this interface's own vtable.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        
        void SetNativeWrapper(
                    nint argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        
        void SetManagedWrapper(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        
        /// <summary>
        /// The bool argument chooses whether the native wrapper is destroyed too. It is marshaled
        /// as one byte (I1).
        /// </summary>
        void DoDispose(
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        
        /// <summary>
        /// First resets the iteration. Next continues from the last returned item. A spatial filter
        /// set earlier applies to both.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation First();
        
        /// <summary>
        /// A null return means the iteration has no further item.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Next();
        
        /// <summary>
        /// Calls IItemMethod.Process(Item) for each Item in the container (starting with the kite's first entry)
        /// </summary>
        void ProcessItems(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argMethod);
        
        /// <summary>
        /// If FuncMethod.process() returns false that the loop is aborted
        /// </summary>
        void ProcessItemsAllowAbort(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemFuncMethod argFuncMethod);
        
        /// <summary>
        /// Setting the area through this call is the alternative to writing x1..y2 directly, which
        /// also requires setting SpatialFilterIsSet by hand. The coordinates are ints, so they
        /// share the integer coordinate space of the property accessors below.
        /// </summary>
        void SetState_FilterArea(
                    int argx1, 
                    int argy1, 
                    int argx2, 
                    int argy2);
        
        /// <summary>
        /// Delete an item while iterating. Call it or NOT from inside the foreach !!
        /// In contrast to the more specialized remove methods in the container datamodel objects 
        /// this method must be called with items contained in the iterated container!!
        /// </summary>
        void Delete(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        
        /// <summary>
        /// Reassigning the owner changes which container Delete and the traversal act on. Items
        /// passed to Delete afterwards must belong to the new owner.
        /// </summary>
        void ChangeOwnerContainer(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNewOwner);
        
        /// <summary>
        /// The container must be passed before First, Next or ProcessItems are used.
        /// </summary>
        void InitAfterCreation(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        
        /// <summary>
        /// The returned one-byte bool (I1) reports whether the x1..y2 area currently restricts the
        /// iteration.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_SpatialFilterIsSet();
        
        /// <summary>
        /// Note that for a better access for SpatialFilter you can directly change the PUBLIC members
        /// STreeContainerIteratorTemplate::x1,x2,y1,y2.
        /// If you do this you MUST set SpatialFilterIsSet to true ( bool STreeContainerIteratorTemplate::SpatialFilterIsSet;)
        /// </summary>
        int GetProperty_x1();
        
        /// <summary>
        /// Note that for a better access for SpatialFilter you can directly change the PUBLIC members
        /// STreeContainerIteratorTemplate::x1,x2,y1,y2.
        /// If you do this you MUST set SpatialFilterIsSet to true ( bool STreeContainerIteratorTemplate::SpatialFilterIsSet;)
        /// </summary>
        int GetProperty_x2();
        
        /// <summary>
        /// Note that for a better access for SpatialFilter you can directly change the PUBLIC members
        /// STreeContainerIteratorTemplate::x1,x2,y1,y2.
        /// If you do this you MUST set SpatialFilterIsSet to true ( bool STreeContainerIteratorTemplate::SpatialFilterIsSet;)
        /// </summary>
        int GetProperty_y1();
        
        /// <summary>
        /// Note that for a better access for SpatialFilter you can directly change the PUBLIC members
        /// STreeContainerIteratorTemplate::x1,x2,y1,y2.
        /// If you do this you MUST set SpatialFilterIsSet to true ( bool STreeContainerIteratorTemplate::SpatialFilterIsSet;)
        /// </summary>
        int GetProperty_y2();
        
        /// <summary>
        /// Note that for a better access for SpatialFilter you can directly change the PUBLIC members
        /// STreeContainerIteratorTemplate::x1,x2,y1,y2.
        /// If you do this you MUST set SpatialFilterIsSet to true ( bool STreeContainerIteratorTemplate::SpatialFilterIsSet;)
        /// </summary>
        void SetProperty_SpatialFilterIsSet(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Note that for a better access for SpatialFilter you can directly change the PUBLIC members
        /// STreeContainerIteratorTemplate::x1,x2,y1,y2.
        /// If you do this you MUST set SpatialFilterIsSet to true ( bool STreeContainerIteratorTemplate::SpatialFilterIsSet;)
        /// </summary>
        void SetProperty_x1(
                    [System.Runtime.InteropServices.InAttribute()] int argValue);
        
        /// <summary>
        /// Note that for a better access for SpatialFilter you can directly change the PUBLIC members
        /// STreeContainerIteratorTemplate::x1,x2,y1,y2.
        /// If you do this you MUST set SpatialFilterIsSet to true ( bool STreeContainerIteratorTemplate::SpatialFilterIsSet;)
        /// </summary>
        void SetProperty_x2(
                    [System.Runtime.InteropServices.InAttribute()] int argValue);
        
        /// <summary>
        /// Note that for a better access for SpatialFilter you can directly change the PUBLIC members
        /// STreeContainerIteratorTemplate::x1,x2,y1,y2.
        /// If you do this you MUST set SpatialFilterIsSet to true ( bool STreeContainerIteratorTemplate::SpatialFilterIsSet;)
        /// </summary>
        void SetProperty_y1(
                    [System.Runtime.InteropServices.InAttribute()] int argValue);
        
        /// <summary>
        /// Note that for a better access for SpatialFilter you can directly change the PUBLIC members
        /// STreeContainerIteratorTemplate::x1,x2,y1,y2.
        /// If you do this you MUST set SpatialFilterIsSet to true ( bool STreeContainerIteratorTemplate::SpatialFilterIsSet;)
        /// </summary>
        void SetProperty_y2(
                    [System.Runtime.InteropServices.InAttribute()] int argValue);
    }
}

namespace SafeListWrapperPolyShapeClipResultItem_intf {
    
    /// <summary>
    /// <para>Enumerates the elements of a (generic) object list wrapper.</para>
    /// <para>
    /// The GetCurrent() method is used to retrieve the current element from the list
    ///and return it as an object reference.
    /// </para>
    /// <para>
    /// The MoveNext() method is used to advance the enumerator to the next element
    ///in the list.
    /// </para>
    /// <para>
    /// Use the List's GetEnumerator() method to create an instance of an enumerator
    ///for a particular list.
    /// </para>
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("B7478DB7-0772-4D7C-AE9A-E83673AACFA2")]
    public interface ISafeGenericListWrapperEnumerator_IPolyShapeClipResultItem : SafeListWrapper_intf.ISafeGenericListWrapperEnumerator<SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem> {
        
        /// <summary>
        /// This redeclares the generic enumerator's members with a concrete element type, giving
        /// this interface its own typed vtable. Interface marshaling returns a COM pointer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem GetCurrent();
        
        /// <summary>
        /// A false return means there is no current element, and GetCurrent must not be relied on
        /// after it.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MoveNext();
    }
}

namespace SafeListWrapperPolyShapeClipResultItem_intf {
    
    /// <summary>
    /// The typed list wrapper repeats every generic member in the same order, so that its vtable
    /// slots line up with the native list.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("A3A9E82A-2EBB-4AE1-BDFB-6065632ECF56")]
    public interface ISafeListWrapperPolyShapeClipResultItem : SafeListWrapper_intf.ISafeGenericListWrapper<SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem>, SafeListWrapper_intf.ISafeGenericListWrapperEnumerable<SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem> {
        
        /// <summary>
        /// This hides the generic GetEnumerator with a typed enumerator, which still implements the
        /// generic enumerator interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISafeGenericListWrapperEnumerator_IPolyShapeClipResultItem GetEnumerator();
        
        /// <summary>Gets or sets the number of elements that the Collection can contain.</summary>
        int GetCapacity();
        
        /// <summary>Returns the number of elements that are contained in the Collection.</summary>
        int GetCount();
        
        /// <summary>Get the element at the given index.</summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem GetItem(int argIndex);
        
        /// <summary>Gets or sets the number of elements that the Collection can contain. Synonym for Collection.Capacity.</summary>
        void SetCapacity(int argValue);
        
        /// <summary>Sets the number of elements that are contained in the Collection.</summary>
        void DoNotUse_SetCount_4();
        
        /// <summary>Set the element at the given index.</summary>
        void SetItem(int argIndex, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem argValue);
        
        /// <summary>
        /// Add an element to the end of this Collection.
        /// The return value is the index of the item in the list.
        /// </summary>
        int Add([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem argItem);
        
        /// <summary>Moves the entire contents of a Collection to the end of this collection.</summary>
        void AddRange(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ISafeListWrapperPolyShapeClipResultItem argSourceList);
        
        /// <summary>
        /// Clears the contents of the Collection but this invalidates any iterators over
        /// this Collection.
        /// </summary>
        void Clear();
        
        /// <summary>
        /// Remove an Element from this Collection.
        /// The return value is the number of items removed.
        /// Any iterators over this collection are invalidated.
        /// </summary>
        int Remove(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem argItem);
        
        /// <summary>
        /// Delete an Element from this Collection.
        /// Any iterators over this collection after the deleted element are invalidated.
        /// </summary>
        void Delete(int argIndex);
        
        /// <summary>
        /// Removes the item from the list and returns it.
        /// Any iterators over this collection at or after argValue are invalidated.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem Extract(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem argValue);
        
        /// <summary>
        /// Swap the elements at the given indices.
        /// Any iterators over this collection are invalidated.
        /// </summary>
        void Exchange(int argIndex1, int argIndex2);
        
        /// <summary>
        /// Move the element at the given index into a new location.
        /// Any iterators over this collection after the deleted element are invalidated.
        /// </summary>
        void Move(int argCurrentIndex, int argNewIndex);
        
        /// <summary>Returns the first element in the Collection.</summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem First();
        
        /// <summary>Returns the last element in the Collection.</summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem Last();
        
        /// <summary>
        /// <para>
        /// Do a linear search for an object in the collection. Note that
        ///'exists' is the "correct" method name.
        /// </para>
        /// <para>Note that according to the COM specification a name that starts with
        ///"Is" and is followed by an upper case character IS NOT a legal name
        ///for a method. 'Contains' is the closest thing to 'Exists'.
        /// </para>
        /// <para>Exists is provided for ODList property accessor users.</para>
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Contains(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem argItem);
        
        /// <summary>
        /// <para>
        /// Do a linear search for the first instance of an object in the collection.
        ///The return index is zero-based. Return -1 if the item was not found.
        /// </para>
        /// </summary>
        int IndexOf(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem argItem);
        
        /// <summary>
        /// <para>
        /// Do a reverse linear search for the last instance of an object in the collection.
        ///The return index is zero-based. Return -1 if the item was not found.
        /// </para>
        /// </summary>
        int LastIndexOf(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem argItem);
        
        /// <summary>Inserts an element into the Collection at the given position.</summary>
        void Insert(int argIndex, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] SafeListWrapperPolyShapeClipResultItemDefs.IPolyShapeClipResultItem argItem);
        
        /// <summary>Insert the elements from a collection into this one at the given index.</summary>
        void InsertRange(
                    int argIndex, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ISafeListWrapperPolyShapeClipResultItem argCollection);
        
        /// <summary>Reverse the contents of this collection.</summary>
        void Reverse();
        
        /// <summary>Sort the elments contained in this collection.</summary>
        void Sort();
        
        /// <summary>Set the capacity to the actual number of elements.</summary>
        void TrimExcess();
    }
}

namespace SafeListWrapperPolyShapeClipResultItemDefs {

    /// <summary>
    /// Every slot is a DoNotUse placeholder with no parameters. They exist only to keep five vtable
    /// slots in place; calling one passes none of the arguments the native method expects.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("F851CAF5-09E3-4EFA-9AF1-94810974451D")]
    public interface IPolyShapeClipResultItem {
        
        /// <summary>
        /// Renaming or reordering these placeholders would shift the slots that follow them.
        /// </summary>
        void DoNotUse_GetShape_0();
        
        void DoNotUse_GetIsHole_1();
        
        void DoNotUse_SetIsHole_2();
        
        void DoNotUse_GetIsOriginalShape_3();
        
        void DoNotUse_GetAsGPC_4();
    }
}

namespace SafeListWrapper_intf {
    
    /// <summary>
    /// <para>
    /// Provides public support for the foreach(item in iterateThis) construct.
    ///</para>
    /// <para>
    /// Use this in the static typed world to obtain the IEnumerator interface
    ///from your ListWrapper.
    /// </para>
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("05BFC892-331D-46B5-B88B-0EC0C71953CF")]
    public interface ISafeGenericListWrapperEnumerable<T> {
        
        /// <summary><para>Returns an ODListWrapperEnumerator over the ListWrapper's contents.</para></summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISafeGenericListWrapperEnumerator<T> GetEnumerator();
    }

    /// <summary>
    /// <para>Enumerates the elements of a (generic) object list wrapper.</para>
    /// <para>
    /// The GetCurrent() method is used to retrieve the current element from the list
    ///and return it as an object reference.
    /// </para>
    /// <para>
    /// The MoveNext() method is used to advance the enumerator to the next element
    ///in the list.
    /// </para>
    /// <para>
    /// Use the List's GetEnumerator() method to create an instance of an enumerator
    ///for a particular list.
    /// </para>
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("55193A54-BE35-4F19-B9BC-14751BC0655C")]
    public interface ISafeGenericListWrapperEnumerator<T> {
        
        /// <summary>
        /// <para>Returns the IUnknown reference of the current element in the enumeration.</para>
        /// </summary>
        T GetCurrent();
        
        /// <summary>
        /// <para>
        /// Advances the enumerator to the next element in the enumeration. Since the enumeration
        ///is initially positioned before the first element, the user must call MoveNext()
        ///first before using GetCurrent().
        /// </para>
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MoveNext();
    }

    /// <summary>
    /// <para>Generic list wrapper whose enumerators stay usable while the list is being extended.</para>
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("02359788-5375-43ED-8D45-739AACADD26F")]
    public interface ISafeGenericListWrapper<T> : ISafeGenericListWrapperEnumerable<T> {
        
        /// <summary>
        /// The generic interface again redeclares the member it inherits, because COM vtables do
        /// not include base-interface members beyond IUnknown.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISafeGenericListWrapperEnumerator<T> GetEnumerator();
        
        /// <summary>
        /// Capacity is the allocated size, and Count is the number of elements in use, so Capacity
        /// is at least Count.
        /// </summary>
        int GetCapacity();
        
        int GetCount();
        
        /// <summary>
        /// Indexes are zero-based, so the valid range is 0 to GetCount() - 1.
        /// </summary>
        T GetItem(int argIndex);
        
        void SetCapacity(int argValue);
        
        /// <summary>
        /// This placeholder occupies the SetCount slot, fifth in this list's declaration order
        /// (index 4), so Count cannot be set through this interface.
        /// </summary>
        void DoNotUse_SetCount_4();
        
        void SetItem(int argIndex, 
                    [System.Runtime.InteropServices.InAttribute()] T argValue);
        
        /// <summary>
        /// Add returns the new element's index, which equals the count before the call. For
        /// example, adding to a list of 3 returns 3.
        /// </summary>
        int Add(T argItem);
        
        /// <summary>
        /// The summary on the typed lists says this moves the contents, so argSourceList should not
        /// be relied on to keep its elements.
        /// </summary>
        void AddRange(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ISafeGenericListWrapper<T> argSourceList);
        
        /// <summary>
        /// Clear invalidates every open enumerator over the list.
        /// </summary>
        void Clear();
        
        /// <summary>
        /// This returns how many items were removed. A return of 0 means the item was not present.
        /// </summary>
        int Remove(
                    [System.Runtime.InteropServices.InAttribute()] T argItem);
        
        /// <summary>
        /// Delete invalidates enumerators positioned after the deleted index. Those before it
        /// remain usable.
        /// </summary>
        void Delete(int argIndex);
        
        /// <summary>
        /// Extract removes the item and returns it, invalidating iterators at or after its
        /// position.
        /// </summary>
        T Extract(
                    [System.Runtime.InteropServices.InAttribute()] T argValue);
        
        /// <summary>
        /// Exchange invalidates all enumerators.
        /// </summary>
        void Exchange(int argIndex1, int argIndex2);
        
        /// <summary>
        /// Move invalidates enumerators past the affected position, so do not continue an
        /// enumeration across it.
        /// </summary>
        void Move(int argCurrentIndex, int argNewIndex);
        
        /// <summary>
        /// The behavior of First and Last on an empty list is not defined here. Check GetCount()
        /// first.
        /// </summary>
        T First();
        
        T Last();
        
        /// <summary>
        /// The method is named Contains because COM disallows method names made of "Is" followed by
        /// an upper-case letter. It performs a linear search and returns a one-byte bool.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Contains(
                    [System.Runtime.InteropServices.InAttribute()] T argItem);
        
        /// <summary>
        /// This is a linear search. It returns -1 when the item is absent, so test for -1 before
        /// using the result as an index.
        /// </summary>
        int IndexOf(
                    [System.Runtime.InteropServices.InAttribute()] T argItem);
        
        /// <summary>
        /// This searches from the end and returns the last match, or -1 when there is none.
        /// </summary>
        int LastIndexOf(
                    [System.Runtime.InteropServices.InAttribute()] T argItem);
        
        /// <summary>
        /// The item is inserted so that it ends up at argIndex, and later elements shift up by one.
        /// </summary>
        void Insert(int argIndex, 
                    [System.Runtime.InteropServices.InAttribute()] T argItem);
        
        /// <summary>
        /// The elements of argCollection are placed starting at argIndex, and existing elements
        /// from that index onward shift up by the size of argCollection.
        /// </summary>
        void InsertRange(int argIndex, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ISafeGenericListWrapper<T> argCollection);
        
        void Reverse();
        
        /// <summary>
        /// No comparer is passed in, so the sort order is decided by the native list.
        /// </summary>
        void Sort();
        
        /// <summary>
        /// After this call, Capacity equals Count.
        /// </summary>
        void TrimExcess();
    }
}

namespace SafeListWrappers_intf {

    /// <summary>
    /// This typed enumerator for layer sets redeclares GetCurrent and MoveNext so that they sit in
    /// its own vtable.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("63EF978C-67D4-448D-A945-835301B41454")]
    public interface ISafeGenericListWrapperEnumerator_IPCB_LayerSet : SafeListWrapper_intf.ISafeGenericListWrapperEnumerator<RT_PCB.IPCB_LayerSet> {
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetCurrent();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MoveNext();
    }

    /// <summary>
    /// This typed enumerator for shape edges follows the same slot layout as the other enumerators.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("7363115B-4F31-4F94-8D6E-195B8CC39E94")]
    public interface ISafeGenericListWrapperEnumerator_IPCB_ShapeEdge : SafeListWrapper_intf.ISafeGenericListWrapperEnumerator<RT_PCB.IPCB_ShapeEdge> {
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_ShapeEdge GetCurrent();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MoveNext();
    }

    /// <summary>
    /// GetCurrent has no Interface marshaling attribute here, unlike the interface-typed
    /// enumerators, so the point wrapper is marshaled by its own type's default rule.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("4266BB31-1C98-4001-8887-B3B9D127E552")]
    public interface ISafeGenericListWrapperEnumerator_TCoordPoint : SafeListWrapper_intf.ISafeGenericListWrapperEnumerator<RT_PCB.TCoordPointWrapper> {
        
        RT_PCB.TCoordPointWrapper GetCurrent();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MoveNext();
    }

    /// <summary>
    /// The paired pin data is returned without an Interface marshaling attribute and is marshaled
    /// by its own type's default rule.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("72C8927A-7801-41C1-BD40-0FC612D9CB48")]
    public interface ISafeGenericListWrapperEnumerator_TPairedPinData : SafeListWrapper_intf.ISafeGenericListWrapperEnumerator<PinPairsDefs.TPairedPinData> {
        
        PinPairsDefs.TPairedPinData GetCurrent();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MoveNext();
    }

    /// <summary>
    /// The poly segment is returned without an Interface marshaling attribute and follows its own
    /// type's default marshaling.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("9CEC56C4-1AE4-4D17-8156-FC7B76706199")]
    public interface ISafeGenericListWrapperEnumerator_TPolySegment : SafeListWrapper_intf.ISafeGenericListWrapperEnumerator<RT_PCB.TPolySegment> {
        
        RT_PCB.TPolySegment GetCurrent();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MoveNext();
    }

    /// <summary>
    /// Elements are raw pointer-sized handles (nint). The enumerator does not manage their lifetime
    /// or their meaning.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("D18D9017-F04A-4F33-8D23-5416A61E50E3")]
    public interface ISafeGenericListWrapperEnumerator_TSplitLineAddInfo : SafeListWrapper_intf.ISafeGenericListWrapperEnumerator<nint> {
        
        nint GetCurrent();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MoveNext();
    }

    /// <summary>
    /// <para>Provides a simple generic list class, but this class is also modified to support dynamic extension to clients.</para>
    /// <para>
    /// This wraps CPtrArray so that the iterator is safe while lists are
    ///being extended.
    /// </para>
    /// <para>
    /// Used to be Collection in DXP14.
    /// </para>
    /// <para>
    /// Interesting notes are:
    /// </para>
    /// <para>
    /// 1) Indexes are zero-based and have no index base. The first element in the List
    ///has index 0 (the first element is element 0, the second element is element
    ///1 and so on).
    /// </para>
    /// <para>
    /// 2) Index value of -1 should be used when the index is invalid. For example, when
    ///an Index property (as opposed to Item property. Index is only for extensibility)
    ///is called with an object that isn't in the list, the return value would be
    ///-1.
    /// </para>
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("7DC339BD-6CDF-43AA-813A-7E3280CE70F1")]
    public interface ISafeListWrapperCoordPoint : SafeListWrapper_intf.ISafeGenericListWrapper<RT_PCB.TCoordPointWrapper>, SafeListWrapper_intf.ISafeGenericListWrapperEnumerable<RT_PCB.TCoordPointWrapper> {
        
        /// <summary>
        /// This returns the point-typed enumerator. Point items are marshaled without the Interface
        /// attribute.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISafeGenericListWrapperEnumerator_TCoordPoint GetEnumerator();
        
        /// <summary>Gets or sets the number of elements that the Collection can contain.</summary>
        int GetCapacity();
        
        /// <summary>Returns the number of elements that are contained in the Collection.</summary>
        int GetCount();
        
        /// <summary>Get the element at the given index.</summary>
        RT_PCB.TCoordPointWrapper GetItem(int argIndex);
        
        /// <summary>Gets or sets the number of elements that the Collection can contain. Synonym for Collection.Capacity.</summary>
        void SetCapacity(int argValue);
        
        /// <summary>Sets the number of elements that are contained in the Collection.</summary>
        void DoNotUse_SetCount_4();
        
        /// <summary>Set the element at the given index.</summary>
        void SetItem(int argIndex, 
                    [System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argValue);
        
        /// <summary>
        /// Add an element to the end of this Collection.
        /// The return value is the index of the item in the list.
        /// </summary>
        int Add(RT_PCB.TCoordPointWrapper argItem);
        
        /// <summary>Moves the entire contents of a Collection to the end of this collection.</summary>
        void AddRange(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ISafeListWrapperCoordPoint argSourceList);
        
        /// <summary>
        /// Clears the contents of the Collection but this invalidates any iterators over
        /// this Collection.
        /// </summary>
        void Clear();
        
        /// <summary>
        /// Remove an Element from this Collection.
        /// The return value is the number of items removed.
        /// Any iterators over this collection are invalidated.
        /// </summary>
        int Remove(
                    [System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argItem);
        
        /// <summary>
        /// Delete an Element from this Collection.
        /// Any iterators over this collection after the deleted element are invalidated.
        /// </summary>
        void Delete(int argIndex);
        
        /// <summary>
        /// Removes the item from the list and returns it.
        /// Any iterators over this collection at or after argValue are invalidated.
        /// </summary>
        RT_PCB.TCoordPointWrapper Extract(
                    [System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argValue);
        
        /// <summary>
        /// Swap the elements at the given indices.
        /// Any iterators over this collection are invalidated.
        /// </summary>
        void Exchange(int argIndex1, int argIndex2);
        
        /// <summary>
        /// Move the element at the given index into a new location.
        /// Any iterators over this collection after the deleted element are invalidated.
        /// </summary>
        void Move(int argCurrentIndex, int argNewIndex);
        
        /// <summary>Returns the first element in the Collection.</summary>
        RT_PCB.TCoordPointWrapper First();
        
        /// <summary>Returns the last element in the Collection.</summary>
        RT_PCB.TCoordPointWrapper Last();
        
        /// <summary>
        /// <para>
        /// Do a linear search for an object in the collection. Note that
        ///'exists' is the "correct" method name.
        /// </para>
        /// <para>Note that according to the COM specification a name that starts with
        ///"Is" and is followed by an upper case character IS NOT a legal name
        ///for a method. 'Contains' is the closest thing to 'Exists'.
        /// </para>
        /// <para>Exists is provided for ODList property accessor users.</para>
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Contains(
                    [System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argItem);
        
        /// <summary>
        /// <para>
        /// Do a linear search for the first instance of an object in the collection.
        ///The return index is zero-based. Return -1 if the item was not found.
        /// </para>
        /// </summary>
        int IndexOf(
                    [System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argItem);
        
        /// <summary>
        /// <para>
        /// Do a reverse linear search for the last instance of an object in the collection.
        ///The return index is zero-based. Return -1 if the item was not found.
        /// </para>
        /// </summary>
        int LastIndexOf(
                    [System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argItem);
        
        /// <summary>Inserts an element into the Collection at the given position.</summary>
        void Insert(int argIndex, 
                    [System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argItem);
        
        /// <summary>Insert the elements from a collection into this one at the given index.</summary>
        void InsertRange(int argIndex, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ISafeListWrapperCoordPoint argCollection);
        
        /// <summary>Reverse the contents of this collection.</summary>
        void Reverse();
        
        /// <summary>Sort the elments contained in this collection.</summary>
        void Sort();
        
        /// <summary>Set the capacity to the actual number of elements.</summary>
        void TrimExcess();
    }

    /// <summary>
    /// This is the layer-set list. All of its item arguments and returns are marshaled as COM
    /// interface pointers.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("42CD4F33-8786-4E19-8001-A4391EE96BE5")]
    public interface ISafeListWrapperLayerSet : SafeListWrapper_intf.ISafeGenericListWrapper<RT_PCB.IPCB_LayerSet>, SafeListWrapper_intf.ISafeGenericListWrapperEnumerable<RT_PCB.IPCB_LayerSet> {
        
        /// <summary>
        /// This hides the generic GetEnumerator with the layer-set enumerator.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISafeGenericListWrapperEnumerator_IPCB_LayerSet GetEnumerator();
        
        /// <summary>Gets or sets the number of elements that the Collection can contain.</summary>
        int GetCapacity();
        
        /// <summary>Returns the number of elements that are contained in the Collection.</summary>
        int GetCount();
        
        /// <summary>Get the element at the given index.</summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetItem(int argIndex);
        
        /// <summary>Gets or sets the number of elements that the Collection can contain. Synonym for Collection.Capacity.</summary>
        void SetCapacity(int argValue);
        
        /// <summary>Sets the number of elements that are contained in the Collection.</summary>
        void DoNotUse_SetCount_4();
        
        /// <summary>Set the element at the given index.</summary>
        void SetItem(int argIndex, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argValue);
        
        /// <summary>
        /// Add an element to the end of this Collection.
        /// The return value is the index of the item in the list.
        /// </summary>
        int Add([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argItem);
        
        /// <summary>Moves the entire contents of a Collection to the end of this collection.</summary>
        void AddRange(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ISafeListWrapperLayerSet argSourceList);
        
        /// <summary>
        /// Clears the contents of the Collection but this invalidates any iterators over
        /// this Collection.
        /// </summary>
        void Clear();
        
        /// <summary>
        /// Remove an Element from this Collection.
        /// The return value is the number of items removed.
        /// Any iterators over this collection are invalidated.
        /// </summary>
        int Remove(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argItem);
        
        /// <summary>
        /// Delete an Element from this Collection.
        /// Any iterators over this collection after the deleted element are invalidated.
        /// </summary>
        void Delete(int argIndex);
        
        /// <summary>
        /// Removes the item from the list and returns it.
        /// Any iterators over this collection at or after argValue are invalidated.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet Extract(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argValue);
        
        /// <summary>
        /// Swap the elements at the given indices.
        /// Any iterators over this collection are invalidated.
        /// </summary>
        void Exchange(int argIndex1, int argIndex2);
        
        /// <summary>
        /// Move the element at the given index into a new location.
        /// Any iterators over this collection after the deleted element are invalidated.
        /// </summary>
        void Move(int argCurrentIndex, int argNewIndex);
        
        /// <summary>Returns the first element in the Collection.</summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet First();
        
        /// <summary>Returns the last element in the Collection.</summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet Last();
        
        /// <summary>
        /// <para>
        /// Do a linear search for an object in the collection. Note that
        ///'exists' is the "correct" method name.
        /// </para>
        /// <para>Note that according to the COM specification a name that starts with
        ///"Is" and is followed by an upper case character IS NOT a legal name
        ///for a method. 'Contains' is the closest thing to 'Exists'.
        /// </para>
        /// <para>Exists is provided for ODList property accessor users.</para>
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Contains(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argItem);
        
        /// <summary>
        /// <para>
        /// Do a linear search for the first instance of an object in the collection.
        ///The return index is zero-based. Return -1 if the item was not found.
        /// </para>
        /// </summary>
        int IndexOf(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argItem);
        
        /// <summary>
        /// <para>
        /// Do a reverse linear search for the last instance of an object in the collection.
        ///The return index is zero-based. Return -1 if the item was not found.
        /// </para>
        /// </summary>
        int LastIndexOf(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argItem);
        
        /// <summary>Inserts an element into the Collection at the given position.</summary>
        void Insert(int argIndex, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argItem);
        
        /// <summary>Insert the elements from a collection into this one at the given index.</summary>
        void InsertRange(int argIndex, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ISafeListWrapperLayerSet argCollection);
        
        /// <summary>Reverse the contents of this collection.</summary>
        void Reverse();
        
        /// <summary>Sort the elments contained in this collection.</summary>
        void Sort();
        
        /// <summary>Set the capacity to the actual number of elements.</summary>
        void TrimExcess();
    }
}

#pragma warning restore 1591
