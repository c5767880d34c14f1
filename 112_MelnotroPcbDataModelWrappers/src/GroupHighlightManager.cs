using System;
using System.Collections.Generic;
using System.Linq;
using RT_Prim = PCBDataModel.Interfaces;
using RT_Route = PCBDataModel.Interfaces;
using PCBTypes = PCBDataModel.Interfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Melnotro.Pcb.DataModel.Wrappers.GroupHighlightManager
    /// This class determines what parts of a group are being highlighted at a given time. [C# Wrapper for C++ class GroupHighlightManager]
    /// </summary>
    public   class GroupHighlightManager : BaseWrapper
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aOwnerBoard">The board associated with this manager.</param>
        public GroupHighlightManager(Primitive aOwnerBoard)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // Binds the manager to its board; a null board is forwarded as a null implementation.
            Implementation.InitAfterCreation(aOwnerBoard?.Implementation);
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public GroupHighlightManager()
            : base(false, false)
        {
            // Creates the native manager without a board; set OwnerBoard before board-dependent
            // calls.
            InvokeCreateImplementation();
        }

        /// <summary>
        /// Dummy protected constructor.
        /// </summary>
        protected GroupHighlightManager(bool dummy1, bool dummy2)
            : base(false, false)
        { }

        /// <summary>
        /// CreateDefault method.
        /// </summary>
        internal  static GroupHighlightManager CreateDefault()
        {
            // Produces a wrapper with no native object, as in the other CreateDefault methods.
            return new GroupHighlightManager(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A fresh native highlight manager, registered with this wrapper on the next line.
            implementation = NativeImplementationFactory.Instance.CreateGroupHighlightManagerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        /// <summary>
        /// This method adds the group to the highlighted set. (Added to both masked and dimmed lists.)
        /// </summary>
        /// <param name="aGroup">Primitive to add to the manager.</param>
        /// <param name="masking">true if the primitive should be added to the masked list. false if it should be added to the dimmed list. (defaulted to false)</param>
        /// <returns>bool true if masking didn't detect the object is not masked.</returns>
        public  bool Add(Primitive aGroup        , bool masking = false)
        {
            // masking picks the masked list when true and the dimmed list when false; the default
            // is dimmed.
            return Implementation.Add(aGroup?.Implementation, masking);
        }

        /// <summary>
        /// This method removes the group from the highlighted set. (Removed from both masked and dimmed lists.)
        /// </summary>
        /// <param name="aGroup">Primitive to be removed from the manager.</param>
        /// <param name="masking">True if the primitive should be removed from the masked list. false if it should be removed from the dimmed list. (defaulted to false)</param>
        public  void Delete(Primitive aGroup        , bool masking = false)
        {
            // The masking flag must match the one used when adding, or the primitive stays in the
            // other list.
            Implementation.Delete(aGroup?.Implementation, masking);
        }

        public  void PrimitiveDeleted(Primitive aGroup        )
        {
            // Notifies the manager that a primitive was deleted so it can be dropped from the
            // masked and dimmed lists.
            Implementation.PrimitiveDeleted(aGroup?.Implementation);
        }

        public  bool GroupIsHighlighted(Group aGroup        )
        {
            // Group overload; the IPCB_Primitive overload below gives the same check for raw
            // interfaces.
            return Implementation.GroupIsHighlighted(aGroup?.Implementation);
        }

        /// <summary>
        /// This method determines whether or not a particular primitive is highlighted.
        /// The caller is responsible for making sure that the aGroup is not NIL. Also, the caller
        /// is responsible for determining if all components are selected before calling this routine.
        /// It is possible for all the primitives in a component to be highlighted without the
        /// components primitive also being highlighted. This routine does not later&amp;ckeck for all
        /// components being selected.
        /// </summary>
        /// <param name="aGroup">Primitive to query for highlight status.</param>
        /// <returns>Bool which is True if highlighted.</returns>
        public  bool IsHighlighted(Primitive aGroup        )
        {
            // The caller must pass a non-null primitive; the wrapper forwards null as is and does
            // no check.
            return Implementation.IsHighlighted(aGroup?.Implementation);
        }

        /// <summary>
        /// This method determines whether a particular primitive is selected (and not dimmed).
        /// </summary>
        /// <param name="aGroup">Primitive to query about selection status.</param>
        /// <returns>Bool which is True if primitive is selected and not masked.</returns>
        public  bool IsNonMasked(Primitive aGroup        )
        {
            return Implementation.IsNonMasked(aGroup?.Implementation);
        }

        /// <summary>
        /// This method adds the group to the highlighted set. (Added to both masked and dimmed lists.)
        /// It's basically the same as calling:
        /// Add(Primitive aGroup, bool masking = false) BUT this version let clients to pass PCB.Iprimitive.
        /// </summary>
        /// <param name="aGroup">PCB.Iprimitive to add to the manager.</param>
        /// <param name="masking">true if the primitive should be added to the masked list. false if it should be added to the dimmed list. (defaulted to false)</param>
        /// <returns>bool true if masking didn't detect the object is not masked.</returns>
        public  bool Add(RT_PCB.IPCB_Primitive aGroup        , bool masking = false)
        {
            // Takes the raw interface instead of a wrapper, so no Implementation lookup is needed.
            return Implementation.Add(aGroup, masking);
        }

        /// <summary>
        /// This method removes the group from the highlighted set. (Removed from both masked and dimmed lists.)
        /// It's basically the same as calling:
        /// Delete(Primitive aGroup, bool masking = false) BUT this version let clients to pass PCB.Iprimitive.
        /// </summary>
        /// <param name="aGroup">PCB.Iprimitive to be removed from the manager.</param>
        /// <param name="masking">True if the primitive should be removed from the masked list. false if it should be removed from the dimmed list. (defaulted to false)</param>
        public  void Delete(RT_PCB.IPCB_Primitive aGroup        , bool masking = false)
        {
            Implementation.Delete(aGroup, masking);
        }

        /// <summary>
        /// This method is called to notify the manager of a deleted primitive.
        /// It's basically the same as calling:
        /// PrimitiveDeleted(Primitive aGroup) BUT this version let clients to pass PCB.Iprimitive.
        /// </summary>
        /// <param name="aGroup">The primitive which was deleted.</param>
        public  void PrimitiveDeleted(RT_PCB.IPCB_Primitive aGroup        )
        {
            Implementation.PrimitiveDeleted(aGroup);
        }

        /// <summary>
        /// Determine if a group is highlighted in the current HighlightManager.
        /// It's basically the same as calling:
        /// GroupIsHighlighted(Group aGroup) BUT this version let clients to pass PCB.Iprimitive.
        /// </summary>
        /// <param name="aGroup">The group to check.</param>
        /// <returns>True if the group is highlighted.</returns>
        public  bool GroupIsHighlighted(RT_PCB.IPCB_Primitive aGroup        )
        {
            return Implementation.GroupIsHighlighted(aGroup);
        }

        /// <summary>
        /// This method determines whether or not a particular primitive is highlighted.
        /// It's basically the same as calling:
        /// IsHighlighted(Primitive aGroup) BUT this version let clients to pass PCB.Iprimitive.
        /// </summary>
        /// <param name="aGroup">PCB.Iprimitive to query for highlight status.</param>
        /// <returns>Bool which is True if highlighted.</returns>
        public  bool IsHighlighted(RT_PCB.IPCB_Primitive aGroup        )
        {
            return Implementation.IsHighlighted(aGroup);
        }

        /// <summary>
        /// This method determines whether or not a particular primitive is selected (and not dimmed).
        /// It's basically the same as calling:
        /// IsNonMasked(Primitive aGroup) BUT this version let clients to pass PCB.Iprimitive.
        /// </summary>
        /// <param name="aGroup">PCB.Iprimitive to query about selection status.</param>
        /// <returns>Bool which is True if primitive is selected and not masked.</returns>
        public  bool IsNonMasked(RT_PCB.IPCB_Primitive aGroup        )
        {
            return Implementation.IsNonMasked(aGroup);
        }

        /// <summary>
        /// Strictly speaking, this means that we are highlighting an entire layer due to the
        /// use of interactive layer pair editing. This method adds a layer.
        /// </summary>
        /// <param name="aLayer">Given layer.</param>
        public  void AddLayer(RT_PCB.TV7_LayerWrapper aLayer        )
        {
            // Highlights a whole layer, used for interactive layer pair editing, separate from
            // primitive highlighting.
            Implementation.AddLayer(aLayer);
        }

        /// <summary>
        /// This method removes a layer from the highlight layers.
        /// </summary>
        /// <param name="aLayer">Given layer.</param>
        public  void DeleteLayer(RT_PCB.TV7_LayerWrapper aLayer        )
        {
            Implementation.DeleteLayer(aLayer);
        }

        /// <summary>
        /// This method determines if a layer is highlighted. Usually used indirectly via InteractiveEditing property.
        /// </summary>
        /// <param name="aLayer">Given layer.</param>
        /// <returns>True if layer is highlighted.</returns>
        public  bool LayerisHighlighted(RT_PCB.TV7_LayerWrapper aLayer        )
        {
            return Implementation.LayerisHighlighted(aLayer);
        }

        /// <summary>
        /// This method determines if the HighlightManager is actively highlighting anything.
        /// </summary>
        /// <returns>Bool with TRUE if there exists a primitive to highlight or a layer to highlight.</returns>
        public  bool IsActive()
        {
            // True if any primitive or any layer is highlighted.
            return Implementation.IsActive();
        }

        /// <summary>
        /// This method clears the highlight primitive manager.
        /// </summary>
        /// <param name="masking">default false</param>
        public  void Clear(bool aDoInvalidate = true, bool masking = false)
        {
            // aDoInvalidate defaults to true and requests a redraw; pass false to clear without
            // one, for example during batched changes.
            Implementation.Clear(aDoInvalidate, masking);
        }

        /// <summary>
        /// This method shows any active highlighting.
        /// </summary>
        public  void Show()
        {
            Implementation.Show();
        }

        /// <summary>
        /// This method refreshes the drawing, causing any objects visible after clipping to be redrawn.
        /// </summary>
        /// <param name="isInteractiveEdit">indicates if in Interactive Editing state or not.</param>
        public  void Redraw(bool isInteractiveEdit)
        {
            // isInteractiveEdit selects the redraw path for the interactive edit state.
            Implementation.Redraw(isInteractiveEdit);
        }

        /// <summary>
        /// This method pushes the state (i.e. the current highlighted primitives lists) on to a stack.
        /// </summary>
        public  void Push()
        {
            // Pair each Push with a Pop; the saved state is the current highlighted lists.
            Implementation.Push();
        }

        /// <summary>
        /// This method pops the state (i.e. the current highlighted primitives lists) from off the top of a stack.
        /// </summary>
        public  void Pop()
        {
            // Restores the lists saved by the last Push.
            Implementation.Pop();
        }

        /// <summary>
        /// This method increments the object's stateID and calls the highlighted objects' BumpStateID methods.
        /// </summary>
        public  void BumpStateID()
        {
            // Also bumps the state IDs of the highlighted objects, not just this manager's.
            Implementation.BumpStateID();
        }

        public  IEnumerable<Primitive> Masks()
        {
            // Wraps the native masked list as an enumerable of managed wrappers.
            return PrimitiveImplementationEnumerable.Create(Implementation.Masks());
        }
        public  IEnumerable<Primitive> Dims()
        {
            // Wraps the native dimmed list the same way.
            return PrimitiveImplementationEnumerable.Create(Implementation.Dims());
        }
        public  int  MasksCount()
        {
            // Count of the masked list, without enumerating it.
            return Implementation.MasksCount();
        }
        public  int  DimsCount()
        {
            // Count of the dimmed list, without enumerating it.
            return Implementation.DimsCount();
        }

        /// <summary>
        /// Direct access to the the HighlightedLayers set of layers &amp; all the layers we highlight.
        /// You should use the HighLightedLayers property directly instead.
        /// </summary>
        public  RT_PCB.IPCB_LayerSet GetProperty_FHighlightedLayersDirect()
        {
            return Implementation.GetProperty_FHighlightedLayersDirect();
        }

        /// <summary>
        /// This method determines whether the Highlight manager is in the InteractiveEditLayerHighlight state
        /// usually initiated by a editing a via or a padstack. You should use the InteractiveEditing property
        /// directly instead.
        /// </summary>
        /// <returns>Bool to indicate if we are in interactive edit highlight state or not.</returns>
        public  bool GetProperty_FInteractiveEditingDirect()
        {
            return Implementation.GetProperty_FInteractiveEditingDirect();
        }

        /// <summary>
        /// Gets/Sets the owner board. You should use the OwnerBoard property directly instead.
        /// </summary>
        public  Primitive GetProperty_OwnerBoard()
        {
            
            return  GetManagedWrapper<Primitive>(Implementation.GetProperty_OwnerBoard()); 
        }

        /// <summary>
        /// Gets/Sets the owner board. You should use the OwnerBoard property directly instead.
        /// </summary>
        public  void SetProperty_OwnerBoard(Primitive value        )
        {
            // A null board is forwarded as a null implementation.
            Implementation.SetProperty_OwnerBoard(value?.Implementation);
        }

        /// <summary>
        /// Direct access to determine how we handle violation. You should use the UnMaskViolations property directly.
        /// </summary>
        public  bool GetProperty_FUnMaskViolationsDirect()
        {
            return Implementation.GetProperty_FUnMaskViolationsDirect();
        }

        /// <summary>
        /// Direct access to determine how we handle violation. You should use the UnMaskViolations property directly.
        /// </summary>
        public  void SetProperty_FUnMaskViolationsDirect(bool value        )
        {
            Implementation.SetProperty_FUnMaskViolationsDirect(value);
        }

        /// <summary>
        /// Direct access to StateID. Use the property StateID directly instead.
        /// </summary>
        public  int  GetProperty_FStateIDDirect()
        {
            return Implementation.GetProperty_FStateIDDirect();
        }

        public  RT_PCB.IPCB_LayerSet HighLightedLayers
        {
            get { return GetProperty_FHighlightedLayersDirect(); }
        }

        public  bool InteractiveEditing
        {
            get { return GetProperty_FInteractiveEditingDirect(); }
        }

        public  Primitive OwnerBoard
        {
            get { return GetProperty_OwnerBoard(); }
            // The setter forwards directly to the native owner board.
            set { SetProperty_OwnerBoard(value); }
        }

        public  bool UnMaskViolations
        {
            get { return GetProperty_FUnMaskViolationsDirect(); }
            set { SetProperty_FUnMaskViolationsDirect(value); }
        }

        public  int  StateID
        {
            get { return GetProperty_FStateIDDirect(); }
        }

        /// <summary>
        /// Internal access to the implementation object.
        /// </summary>
        internal new HighlightManager_intf.IGroupHighlightManagerImplementation Implementation
        {
            get
            {
                // Casts to the highlight manager interface; throws if the implementation is of
                // another type.
                return (HighlightManager_intf.IGroupHighlightManagerImplementation)implementation;
            }
        }
    }
}
