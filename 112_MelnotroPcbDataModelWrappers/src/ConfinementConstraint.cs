/*
 * Exposes a confinement rule to managed code as a thin wrapper over a native implementation object
 * built by NativeImplementationFactory. Construction creates the implementation, registers this
 * wrapper on it, then calls InitAfterCreation, optionally with a data-model primitive. Afterwards
 * every property and method forwards through the typed Implementation view of the shared
 * implementation field. Managed arguments are swapped for their implementations with ?. so that
 * null passes through as null, and returned native objects are turned back into managed ones with
 * GetManagedWrapper.
 */
using System;
using System.ComponentModel;

// <title=Admin: create default object>
// <description>
// Deals, among other things, with creation of default objects.
// </description>
// </title=Admin: create default object>

namespace Melnotro.Pcb.DataModel.Wrappers
{
    //! \brief Wrapper for class 
    // \nocreate// \eonly \xonly
    public class ConfinementConstraint : Rule
    {
        public
        ConfinementConstraint()
        : base(false, false)
        {
            // Must come before the next line: Implementation only casts the implementation field,
            // which this class assigns only in CreateImplementation.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public
        ConfinementConstraint(
          PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive
        )
        : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Skips CreateImplementation and InitAfterCreation; the two flags are ignored and only
        /// select this overload, so this class assigns no native implementation here.
        /// </summary>
        protected
        ConfinementConstraint(
          bool dummy1, bool dummy2
        )
        : base(false, false)
        {   
        }
        /// <summary>
        /// Builds through the protected overload, so nothing is created or initialised natively
        /// here; members that go through Implementation depend on the base field holding an
        /// implementation before they are used.
        /// </summary>
        internal static
        ConfinementConstraint
        CreateDefault()
        {
            return new ConfinementConstraint(false, false);
        }

        #region exported implementation interface
        private bool GetState_IncludeInFormatCopy()
        {
            return Implementation.GetState_IncludeInFormatCopy();
        }
        
        private RT_PCB.TConfinementStyle GetState_Kind()
        {
            return Implementation.GetState_Kind();
        }
        
        private bool GetState_LockComponents()
        {
            return Implementation.GetState_LockComponents();
        }
        
        private ConfinementRegion GetState_Region()
        {
            // The native region is mapped back to its managed ConfinementRegion through
            // GetManagedWrapper rather than returned raw.
            return GetManagedWrapper<ConfinementRegion>(Implementation.GetState_Region());
        }
        
        private void SetState_IncludeInFormatCopy(bool aValue)
        {
            Implementation.SetState_IncludeInFormatCopy(aValue);
        }
        
        private void SetState_Kind(RT_PCB.TConfinementStyle aValue)
        {
            Implementation.SetState_Kind(aValue);
        }
        
        private void SetState_LockComponents(bool aValue)
        {
            Implementation.SetState_LockComponents(aValue);
        }
        
        private void SetState_Region(ConfinementRegion aValue)
        {
            // A null region forwards null to the native setter instead of throwing here.
            Implementation.SetState_Region(aValue?.Implementation);
        }
        #endregion // exported implementation interface

        protected override
        BaseImplementation_intf.IBaseImplementation
        CreateImplementation()
        {
            // The new implementation is stored in the shared field before registration, so
            // Implementation works as soon as this returns.
            implementation = NativeImplementationFactory.Instance.CreateConfinementConstraintImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        
        public void CreateKeepOutFence(Container aPrimitives)
        {
            // Each operation below forwards to the native implementation, replacing managed
            // wrappers with their implementations; null arguments reach the native side as null.
            Implementation.CreateKeepOutFence(aPrimitives?.Implementation);
        }
        
        public void AddRoomFenceToBoard(Board aBoard, Container aPrimitives)
        {
            Implementation.AddRoomFenceToBoard(aBoard?.Implementation, aPrimitives?.Implementation);
        }
        
        public void RemoveRoomFenceFromBoard(Board aBoard, Container aPrimitives)
        {
            Implementation.RemoveRoomFenceFromBoard(aBoard?.Implementation, aPrimitives?.Implementation);
        }
        
        public void PostprocessPlacement(Board aBoard)
        {
            Implementation.PostprocessPlacement(aBoard?.Implementation);
        }
        
        public void RedefineShape(RT_PCB.IPCB_Board aBoard, RT_PCB.IPCB_GraphicalView graphicalView)
        {
            // Unlike RedefineShapeImpl, the board and view are passed as given with no unwrapping,
            // since they are interface types rather than wrappers.
            Implementation.RedefineShape(aBoard, graphicalView);
        }
        
        public void RedefineShapeImpl(Board aBoard, GraphicalInterface.IPCBGraphicalViewInterface aGraphicalInterface)
        {
            Implementation.RedefineShapeImpl(aBoard?.Implementation, aGraphicalInterface);
        }
        
        public bool ArrangeComponents()
        {
            return Implementation.ArrangeComponents();
        }
        
        /// <summary>
        /// Properties read and write native state on every access through the private
        /// GetState/SetState pairs; nothing is cached in the wrapper.
        /// </summary>
        public bool LockComponents
        {
           get { return GetState_LockComponents(); }
           set { SetState_LockComponents(value); }
        }
        
        public ConfinementRegion Region
        {
           get { return GetState_Region(); }
           set { SetState_Region(value); }
        }
        
        public RT_PCB.TConfinementStyle Kind
        {
           get { return GetState_Kind(); }
           set { SetState_Kind(value); }
        }
        
        public bool IncludeInFormatCopy
        {
           get { return GetState_IncludeInFormatCopy(); }
           set { SetState_IncludeInFormatCopy(value); }
        }
        
        
        internal Rule_Confinement_intf.IConfinementConstraintImplementation Implementation 
        {
            // An explicit cast of the shared base field: it throws InvalidCastException if the
            // field holds another kind of implementation, and yields null while the field is
            // unassigned.
            get { return (Rule_Confinement_intf.IConfinementConstraintImplementation)implementation; } 
        }
    }
}
