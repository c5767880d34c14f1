/*
 * Wraps a maximum/minimum impedance rule around a native implementation obtained from
 * NativeImplementationFactory. Constructors create and link the implementation, then initialise it
 * empty or from a data-model primitive. Minimum and Maximum are doubles that pass through private
 * helper pairs to the implementation on every read and write, so the wrapper keeps no state of its
 * own.
 */
#nullable disable
using System;
using System.Linq;
using PCBDataModel_Interfaces_Primitive = PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// .NET wrapper for C++ RuleMaxMinImpedance
    /// </summary>
    public class RuleMaxMinImpedance : Rule
    {
        #region constructors of RuleMaxMinImpedance
        public RuleMaxMinImpedance() : base(false,false)
        {
            InvokeCreateImplementation();
            // Must follow creation, because Implementation only casts the field that
            // CreateImplementation assigns.
            Implementation.InitAfterCreation();
        }

        public RuleMaxMinImpedance(PCBDataModel_Interfaces_Primitive.IPCBDM_Primitive aDMPrimitive) : base(false,false)  // instantiate a master specific to DM primitive, NOT native PCB!
        {
            InvokeCreateImplementation();
            // aDMPrimitive is handed on without a null check in this class.
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // called by CreateDefault for this master because C++ ctor must be called from here
        protected RuleMaxMinImpedance( bool dummy1, bool dummy2) : base(false,false)
        {
        }

        internal static new RuleMaxMinImpedance CreateDefault() //AD17
        {
            // Builds the wrapper without creating or initialising an implementation; new hides the
            // base member so the call returns this concrete type.
            return new RuleMaxMinImpedance( false, false);
        }

        private double GetState_Maximum()
        {
            return Implementation.GetState_Maximum();
        }

        private double GetState_Minimum()
        {
            return Implementation.GetState_Minimum();
        }

        private void SetState_Maximum(double aValue)
        {
            Implementation.SetState_Maximum(aValue);
        }

        private void SetState_Minimum(double aValue)
        {
            Implementation.SetState_Minimum(aValue);
        }

        #endregion // end block for constructors


        #region CreateImplementation for RuleMaxMinImpedance

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateRuleMaxMinImpedanceImplementation(IntPtr.Zero);
            // Links the implementation to this wrapper after the field is assigned, so both refer
            // to each other before the return.
            implementation.SetManagedWrapper(this);

            return implementation;
        }
        #endregion // RuleMaxMinImpedance


        #region All properties and methods from the implementation
        /// <summary>
        /// Minimum and Maximum are set independently; writing Minimum = 60.0 while Maximum is 50.0
        /// is passed on without complaint here.
        /// </summary>
        public double Minimum
        {
            get
            {
                return GetState_Minimum();
            }
            set
            {
                SetState_Minimum(value);
            }
        }

        public double Maximum
        {
            get
            {
                return GetState_Maximum();
            }
            set
            {
                SetState_Maximum(value);
            }
        }

        /// <summary>
        /// Evaluated on each use; a null field gives null, and an implementation of another type
        /// throws InvalidCastException.
        /// </summary>
        internal new Rule_MaxMinImpedance_intf.IRuleMaxMinImpedanceImplementation Implementation => (Rule_MaxMinImpedance_intf.IRuleMaxMinImpedanceImplementation)implementation;
        #endregion


    } // RuleMaxMinImpedance class end
}
#nullable restore
