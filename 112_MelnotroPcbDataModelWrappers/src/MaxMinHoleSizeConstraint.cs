/*
 * Wraps a maximum/minimum hole size rule around a native implementation from
 * NativeImplementationFactory. Constructors create and link the implementation, then initialise it
 * empty or from a data-model primitive. The rule carries integer limits, floating-point
 * percentages and an AbsoluteValues flag, each read and written straight through the
 * implementation via private helper pairs, with no value kept in the wrapper.
 */
#nullable disable
using System;
using System.Linq;
using PCBDataModel_Interfaces_Primitive = PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// .NET wrapper for C++ MaxMinHoleSizeConstraint
    /// </summary>
    public class MaxMinHoleSizeConstraint : Rule
    {
        #region constructors of MaxMinHoleSizeConstraint
        public MaxMinHoleSizeConstraint() : base(false,false)
        {
            InvokeCreateImplementation();
            // Has to follow creation because Implementation only casts the field that
            // CreateImplementation fills.
            Implementation.InitAfterCreation();
        }

        public MaxMinHoleSizeConstraint(PCBDataModel_Interfaces_Primitive.IPCBDM_Primitive aDMPrimitive) : base(false,false)  // instantiate a master specific to DM primitive, NOT native PCB!
        {
            InvokeCreateImplementation();
            // aDMPrimitive is forwarded as-is; any null handling happens in the implementation.
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // called by CreateDefault for this master because C++ ctor must be called from here
        protected MaxMinHoleSizeConstraint( bool dummy1, bool dummy2) : base(false,false)
        {
        }

        internal static new MaxMinHoleSizeConstraint CreateDefault() //AD17
        {
            // Gives a wrapper with no implementation created or initialised by this class; new
            // hides the base CreateDefault and narrows its return type.
            return new MaxMinHoleSizeConstraint( false, false);
        }

        private bool GetState_AbsoluteValues()
        {
            return Implementation.GetState_AbsoluteValues();
        }

        private int GetState_MaxLimit()
        {
            return Implementation.GetState_MaxLimit();
        }

        private double GetState_MaxPercent()
        {
            return Implementation.GetState_MaxPercent();
        }

        private int GetState_MinLimit()
        {
            return Implementation.GetState_MinLimit();
        }

        private double GetState_MinPercent()
        {
            return Implementation.GetState_MinPercent();
        }

        private void SetState_AbsoluteValues(bool aValue)
        {
            Implementation.SetState_AbsoluteValues(aValue);
        }

        private void SetState_MaxLimit(int aValue)
        {
            Implementation.SetState_MaxLimit(aValue);
        }

        private void SetState_MaxPercent(double aValue)
        {
            Implementation.SetState_MaxPercent(aValue);
        }

        private void SetState_MinLimit(int aValue)
        {
            Implementation.SetState_MinLimit(aValue);
        }

        private void SetState_MinPercent(double aValue)
        {
            Implementation.SetState_MinPercent(aValue);
        }

        #endregion // end block for constructors


        #region CreateImplementation for MaxMinHoleSizeConstraint

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateMaxMinHoleSizeConstraintImplementation(IntPtr.Zero);
            // Links the implementation back to this wrapper; the field is already assigned, so
            // Implementation is valid once this method returns.
            implementation.SetManagedWrapper(this);

            return implementation;
        }
        #endregion // MaxMinHoleSizeConstraint


        #region All properties and methods from the implementation
        /// <summary>
        /// Nothing in this class selects between the limits and the percentages by this flag; all
        /// five values are stored through their own setters whatever it holds.
        /// </summary>
        public bool AbsoluteValues
        {
            get
            {
                return GetState_AbsoluteValues();
            }
            set
            {
                SetState_AbsoluteValues(value);
            }
        }

        /// <summary>
        /// MaxLimit and MinLimit go to the implementation unchecked, so a minimum above the maximum
        /// is not refused here.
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
        /// Percentages are doubles, separate from the int limits; setting MaxPercent to 10.5 leaves
        /// MaxLimit unchanged on the wrapper side.
        /// </summary>
        public double MaxPercent
        {
            get
            {
                return GetState_MaxPercent();
            }
            set
            {
                SetState_MaxPercent(value);
            }
        }

        public double MinPercent
        {
            get
            {
                return GetState_MinPercent();
            }
            set
            {
                SetState_MinPercent(value);
            }
        }

        /// <summary>
        /// Cast on every access; a null field gives null, and an implementation of another type
        /// throws InvalidCastException.
        /// </summary>
        internal new Rule_MaxMinHoleSize_intf.IMaxMinHoleSizeConstraintImplementation Implementation => (Rule_MaxMinHoleSize_intf.IMaxMinHoleSizeConstraintImplementation)implementation;
        #endregion


    } // MaxMinHoleSizeConstraint class end
}
#nullable restore
