/*
 * Wraps a native board-outline clearance rule in a managed object that inherits the general
 * clearance API and adds one fast check. Each public constructor has the CreateImplementation
 * override build the native object through the shared factory and link it back to this wrapper. It
 * then initialises that object, either fresh or from an existing data-model primitive, and every
 * later call goes through the Implementation cast.
 */
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{

    public
    class BoardOutlineClearanceConstraint : ClearanceConstraint
    {
        // Public constructor
        public BoardOutlineClearanceConstraint() : base(false, false)
        {
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation();
        }

        // Creates object corresponding DataModel primitive unmanaged pointer
        public BoardOutlineClearanceConstraint(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // dummy constructor to save default behavior of compiler
        protected BoardOutlineClearanceConstraint(bool dummy1, bool dummy2) : base(false, false)
        {
        }


        // Creates default instance
        internal static BoardOutlineClearanceConstraint CreateDefault()
        {
            return new BoardOutlineClearanceConstraint(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateBoardOutlineClearanceConstraintImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// The primitives are unwrapped to their Implementation, with null passing through as null,
        /// and the native result is turned back into a Container wrapper by GetManagedWrapper.
        /// </summary>
        public Wrappers.Container ActualCheckFast(Wrappers.Primitive p1, Wrappers.Primitive p2, bool aStopOnFirstViolation)
        {
            return GetManagedWrapper<Wrappers.Container>(Implementation.ActualCheckFast(p1?.Implementation, p2?.Implementation, aStopOnFirstViolation));
        }

        internal Rule_BoardOutlineClearance_intf.IBoardOutlineClearanceConstraintImplementation Implementation
        {
            get { return (Rule_BoardOutlineClearance_intf.IBoardOutlineClearanceConstraintImplementation)implementation; }
        }
    }

} //namespace Melnotro.Pcb.DataModel.Wrappers
