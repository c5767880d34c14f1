/*
 * Wraps a maximum via count rule around a native implementation from NativeImplementationFactory.
 * Constructors create and link the implementation, then initialise it empty or from a data-model
 * primitive. Limit reads and writes go straight through to that implementation, so the wrapper
 * holds no copy.
 */
#nullable disable
using System;
using System.Linq;
using PCBDataModel_Interfaces_Primitive = PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// .NET wrapper for C++ MaximumViaCountRule
    /// </summary>
    public class MaximumViaCountRule : Rule
    {
        #region constructors of MaximumViaCountRule
        public MaximumViaCountRule() : base(false,false)
        {
            InvokeCreateImplementation();
            // Comes after creation, since Implementation is a cast of the field
            // CreateImplementation sets.
            Implementation.InitAfterCreation();
        }

        public MaximumViaCountRule(PCBDataModel_Interfaces_Primitive.IPCBDM_Primitive aDMPrimitive) : base(false,false)  // instantiate a master specific to DM primitive, NOT native PCB!
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // called by CreateDefault for this master because C++ ctor must be called from here
        protected MaximumViaCountRule( bool dummy1, bool dummy2) : base(false,false)
        {
        }

        /// <summary>
        /// Returns a wrapper built without an implementation; new hides the base CreateDefault and
        /// gives this concrete type.
        /// </summary>
        internal static new MaximumViaCountRule CreateDefault() //AD17
        {
            return new MaximumViaCountRule( false, false);
        }

        private int GetState_Limit()
        {
            return Implementation.GetState_Limit();
        }

        private void SetState_Limit(int aValue)
        {
            Implementation.SetState_Limit(aValue);
        }

        #endregion // end block for constructors


        #region CreateImplementation for MaximumViaCountRule

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateMaximumViaCountRuleImplementation(IntPtr.Zero);
            // Links the implementation back to this wrapper once the field holds it.
            implementation.SetManagedWrapper(this);

            return implementation;
        }
        #endregion // MaximumViaCountRule


        #region All properties and methods from the implementation
        /// <summary>
        /// Any int, negative or zero included, is forwarded unchecked to the implementation.
        /// </summary>
        public int Limit
        {
            get
            {
                return GetState_Limit();
            }
            set
            {
                SetState_Limit(value);
            }
        }

        /// <summary>
        /// Cast on every access; null yields null, and a different implementation type throws
        /// InvalidCastException.
        /// </summary>
        internal new Rule_MaximumViaCount_intf.IMaximumViaCountRuleImplementation Implementation => (Rule_MaximumViaCount_intf.IMaximumViaCountRuleImplementation)implementation;
        #endregion


    } // MaximumViaCountRule class end
}
#nullable restore
