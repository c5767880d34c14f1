/*
 * Wraps a native component rotations rule whose single setting, AllowedRotations, is an int read
 * and written directly on the native object. Construction creates the native object through the
 * factory, links it back to this wrapper and then initialises it, either fresh or from a
 * data-model primitive.
 */
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{

    public
    class ComponentRotationsRule : Rule
    {
        // Public constructor
        public ComponentRotationsRule() : base(false, false)
        {
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation();
        }

        // Creates object corresponding DataModel primitive unmanaged pointer
        public ComponentRotationsRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // dummy constructor to save default behavior of compiler
        protected ComponentRotationsRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }


        // Creates default instance
        internal static ComponentRotationsRule CreateDefault()
        {
            return new ComponentRotationsRule(false, false);
        }

        private int GetState_AllowedRotations()
        {
            return Implementation.GetState_AllowedRotations();
        }

        private void SetState_AllowedRotations(int aValue)
        {
            Implementation.SetState_AllowedRotations(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateComponentRotationsRuleImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// The int is passed through unchanged and the wrapper checks nothing, so what its bits or
        /// values mean is defined natively.
        /// </summary>
        public int AllowedRotations
        {
            get { return GetState_AllowedRotations(); }
            set { SetState_AllowedRotations(value); }
        }

        internal Rule_ComponentRotations_intf.IComponentRotationsRuleImplementation Implementation
        {
            get { return (Rule_ComponentRotations_intf.IComponentRotationsRuleImplementation)implementation; }
        }
    }

} //namespace Melnotro.Pcb.DataModel.Wrappers
