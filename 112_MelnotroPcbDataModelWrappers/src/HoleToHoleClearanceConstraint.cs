/*
 * Presents a hole-to-hole clearance rule to managed code as a thin layer over a native
 * implementation object made by NativeImplementationFactory. Each public constructor has
 * CreateImplementation build and link that object, then initialises it either empty or from a
 * data-model primitive. Gap and AllowStackedMicroVias pass every read and write through private
 * GetState_/SetState_ helpers to the implementation, so the wrapper caches nothing and each read
 * returns the implementation's current value.
 */
#nullable disable
using System;
using System.Linq;
using PCBDataModel_Interfaces_Primitive = PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// .NET wrapper for C++ HoleToHoleClearanceConstraint
    /// </summary>
    public class HoleToHoleClearanceConstraint : Rule
    {
        #region constructors of HoleToHoleClearanceConstraint
        public HoleToHoleClearanceConstraint() : base(false,false)
        {
            // Must come before InitAfterCreation, because Implementation only casts the
            // implementation field that CreateImplementation assigns; with the order swapped,
            // initialisation would run against an unset field.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public HoleToHoleClearanceConstraint(PCBDataModel_Interfaces_Primitive.IPCBDM_Primitive aDMPrimitive) : base(false,false)  // instantiate a master specific to DM primitive, NOT native PCB!
        {
            InvokeCreateImplementation();
            // aDMPrimitive reaches the implementation unchecked, so a null argument is handled or
            // rejected only there.
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // called by CreateDefault for this master because C++ ctor must be called from here
        protected HoleToHoleClearanceConstraint( bool dummy1, bool dummy2) : base(false,false)
        {
        }

        /// <summary>
        /// Uses the protected constructor, which runs neither creation nor initialisation, so the
        /// returned wrapper's implementation field is only what the base constructor left. The new
        /// modifier hides the base CreateDefault so this call returns the concrete type.
        /// </summary>
        internal static new HoleToHoleClearanceConstraint CreateDefault() //AD17
        {
            return new HoleToHoleClearanceConstraint( false, false);
        }

        private bool GetState_AllowStackedMicroVias()
        {
            return Implementation.GetState_AllowStackedMicroVias();
        }

        private int GetState_Gap()
        {
            return Implementation.GetState_Gap();
        }

        private void SetState_AllowStackedMicroVias(bool aValue)
        {
            Implementation.SetState_AllowStackedMicroVias(aValue);
        }

        private void SetState_Gap(int aValue)
        {
            Implementation.SetState_Gap(aValue);
        }

        #endregion // end block for constructors


        #region CreateImplementation for HoleToHoleClearanceConstraint

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Assigns the field as well as returning it, so Implementation works as soon as this
            // returns; the factory receives IntPtr.Zero.
            implementation = NativeImplementationFactory.Instance.CreateHoleToHoleClearanceConstraintImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }
        #endregion // HoleToHoleClearanceConstraint


        #region All properties and methods from the implementation
        public int Gap
        {
            get
            {
                return GetState_Gap();
            }
            set
            {
                SetState_Gap(value);
            }
        }

        public bool AllowStackedMicroVias
        {
            get
            {
                return GetState_AllowStackedMicroVias();
            }
            set
            {
                SetState_AllowStackedMicroVias(value);
            }
        }

        /// <summary>
        /// The cast runs on every access: a null field yields null, and an implementation of
        /// another type throws InvalidCastException.
        /// </summary>
        internal new Rule_HoleToHoleClearance_intf.IHoleToHoleClearanceConstraintImplementation Implementation => (Rule_HoleToHoleClearance_intf.IHoleToHoleClearanceConstraintImplementation)implementation;
        #endregion


    } // HoleToHoleClearanceConstraint class end
}
#nullable restore
