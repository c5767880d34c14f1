/*
 * Wraps a maximum/minimum length rule around a native implementation created by
 * NativeImplementationFactory. Constructors create and link the implementation, then initialise it
 * empty or from a data-model primitive. The rule keeps integer length limits, floating-point delay
 * limits and a UseDelayUnits flag, each forwarded through a private getter and setter with no
 * caching in the wrapper.
 */
#nullable disable
using System;
using System.Linq;
using PCBDataModel_Interfaces_Primitive = PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// .NET wrapper for C++ MaxMinLengthConstraint
    /// </summary>
    public class MaxMinLengthConstraint : Rule
    {
        #region constructors of MaxMinLengthConstraint
        public MaxMinLengthConstraint() : base(false,false)
        {
            InvokeCreateImplementation();
            // Depends on the preceding call: Implementation casts the field CreateImplementation
            // assigns, so initialising first would act on an unset field.
            Implementation.InitAfterCreation();
        }

        public MaxMinLengthConstraint(PCBDataModel_Interfaces_Primitive.IPCBDM_Primitive aDMPrimitive) : base(false,false)  // instantiate a master specific to DM primitive, NOT native PCB!
        {
            InvokeCreateImplementation();
            // The primitive reaches the implementation without a null check here.
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // called by CreateDefault for this master because C++ ctor must be called from here
        protected MaxMinLengthConstraint( bool dummy1, bool dummy2) : base(false,false)
        {
        }

        internal static new MaxMinLengthConstraint CreateDefault() //AD17
        {
            // Skips implementation creation and initialisation entirely; new hides the base
            // factory method so the call returns MaxMinLengthConstraint.
            return new MaxMinLengthConstraint( false, false);
        }

        private double GetState_MaxDelay()
        {
            return Implementation.GetState_MaxDelay();
        }

        private int GetState_MaxLimit()
        {
            return Implementation.GetState_MaxLimit();
        }

        private double GetState_MinDelay()
        {
            return Implementation.GetState_MinDelay();
        }

        private int GetState_MinLimit()
        {
            return Implementation.GetState_MinLimit();
        }

        private bool GetState_UseDelayUnits()
        {
            return Implementation.GetState_UseDelayUnits();
        }

        private void SetState_MaxDelay(double aValue)
        {
            Implementation.SetState_MaxDelay(aValue);
        }

        private void SetState_MaxLimit(int aValue)
        {
            Implementation.SetState_MaxLimit(aValue);
        }

        private void SetState_MinDelay(double aValue)
        {
            Implementation.SetState_MinDelay(aValue);
        }

        private void SetState_MinLimit(int aValue)
        {
            Implementation.SetState_MinLimit(aValue);
        }

        private void SetState_UseDelayUnits(bool aValue)
        {
            Implementation.SetState_UseDelayUnits(aValue);
        }

        #endregion // end block for constructors


        #region CreateImplementation for MaxMinLengthConstraint

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateMaxMinLengthConstraintImplementation(IntPtr.Zero);
            // Connects the new implementation to this wrapper after the field is set, so the two
            // point at each other before any property is read.
            implementation.SetManagedWrapper(this);

            return implementation;
        }
        #endregion // MaxMinLengthConstraint


        #region All properties and methods from the implementation
        /// <summary>
        /// Limits are passed on unchecked; setting MinLimit above MaxLimit is not refused in this
        /// class.
        /// </summary>
        public int MaxLimit
        {
            get
            {
                return GetState_MaxLimit();
            }
            set
            {
                SetState_MaxLimit(value);
            }
        }

        public int MinLimit
        {
            get
            {
                return GetState_MinLimit();
            }
            set
            {
                SetState_MinLimit(value);
            }
        }

        /// <summary>
        /// Delay limits are doubles held apart from the int limits; writing MaxDelay does not alter
        /// MaxLimit through this wrapper.
        /// </summary>
        public double MaxDelay
        {
            get
            {
                return GetState_MaxDelay();
            }
            set
            {
                SetState_MaxDelay(value);
            }
        }

        public double MinDelay
        {
            get
            {
                return GetState_MinDelay();
            }
            set
            {
                SetState_MinDelay(value);
            }
        }

        /// <summary>
        /// No length or delay value is switched or converted here when this flag changes; the flag
        /// is stored by its own setter.
        /// </summary>
        public bool UseDelayUnits
        {
            get
            {
                return GetState_UseDelayUnits();
            }
            set
            {
                SetState_UseDelayUnits(value);
            }
        }

        /// <summary>
        /// Recast each time; null stays null, and an implementation of another type throws
        /// InvalidCastException.
        /// </summary>
        internal new Rule_MaxMinLength_intf.IMaxMinLengthConstraintImplementation Implementation => (Rule_MaxMinLength_intf.IMaxMinLengthConstraintImplementation)implementation;
        #endregion


    } // MaxMinLengthConstraint class end
}
#nullable restore
