/*
 * Wraps a native daisy-chain stub length rule that holds an integer Limit and a ViolationReport
 * object. Construction creates the implementation via the factory, registers this wrapper and
 * initialises it. A protected overload for default objects does none of that. Both properties read
 * and write native state directly, wrapping the report on the way out and unwrapping it on the way
 * in.
 */
using System;

// <title=Admin: create default object>
// <description>
// Deals, among other things, with creation of default objects.
// </description>
// </title=Admin: create default object>

namespace Melnotro.Pcb.DataModel.Wrappers
{
    //! \brief Wrapper for class 
    // \nocreate// \eonly \xonly
    public class DaisyChainStubLengthConstraint : Rule
    {
        public
        DaisyChainStubLengthConstraint()
        : base(false, false)
        {
            // Must run first, since InitAfterCreation goes through Implementation, which casts the
            // field filled by CreateImplementation.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public
        DaisyChainStubLengthConstraint(
          PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive
        )
        : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected
        DaisyChainStubLengthConstraint(
          bool dummy1, bool dummy2
        )
        : base(false, false)
        {   
        }
        internal static
        DaisyChainStubLengthConstraint
        CreateDefault()
        {
            // Returns an object with no implementation created here; its properties work only once
            // the base field holds one.
            return new DaisyChainStubLengthConstraint(false, false);
        }

        #region exported implementation interface
        private int GetState_Limit()
        {
            return Implementation.GetState_Limit();
        }
        
        private void SetState_Limit(int aValue)
        {
            Implementation.SetState_Limit(aValue);
        }
        
        private ViolationReport GetState_ViolationReport()
        {
            // Returns the managed wrapper for the native report; SetState_ViolationReport below
            // forwards null when given null.
            return GetManagedWrapper<ViolationReport>(Implementation.GetState_ViolationReport());
        }
        
        private void SetState_ViolationReport(ViolationReport aValue)
        {
            Implementation.SetState_ViolationReport(aValue?.Implementation);
        }
        #endregion // exported implementation interface

        protected override
        BaseImplementation_intf.IBaseImplementation
        CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateDaisyChainStubLengthConstraintImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        
        
        /// <summary>
        /// Passed through unvalidated, so any int, including zero or a negative value, reaches the
        /// native side.
        /// </summary>
        public int Limit
        {
           get { return GetState_Limit(); }
           set { SetState_Limit(value); }
        }
        
        public ViolationReport ViolationReport
        {
           get { return GetState_ViolationReport(); }
           set { SetState_ViolationReport(value); }
        }
        
        
        internal Rule_DaisyChainStubLength_intf.IDaisyChainStubLengthConstraintImplementation Implementation 
        {
            get { return (Rule_DaisyChainStubLength_intf.IDaisyChainStubLengthConstraintImplementation)implementation; } 
        }
    }
}
