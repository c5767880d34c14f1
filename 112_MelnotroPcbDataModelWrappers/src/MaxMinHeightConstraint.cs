/*
 * Wraps a maximum/minimum height rule around a native implementation obtained from
 * NativeImplementationFactory. Constructors create and link that implementation before
 * initialising it, either empty or from a data-model primitive. MaxHeight, MinHeight and
 * PreferedHeight each forward reads and writes through a private helper pair, so the
 * implementation holds the only copy of the values.
 */
#nullable disable
using System;
using System.Linq;
using PCBDataModel_Interfaces_Primitive = PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// .NET wrapper for C++ MaxMinHeightConstraint
    /// </summary>
    public class MaxMinHeightConstraint : Rule
    {
        #region constructors of MaxMinHeightConstraint
        public MaxMinHeightConstraint() : base(false,false)
        {
            InvokeCreateImplementation();
            // Runs after creation because Implementation casts the field CreateImplementation
            // assigns; reversing the two lines leaves nothing valid to initialise.
            Implementation.InitAfterCreation();
        }

        public MaxMinHeightConstraint(PCBDataModel_Interfaces_Primitive.IPCBDM_Primitive aDMPrimitive) : base(false,false)  // instantiate a master specific to DM primitive, NOT native PCB!
        {
            InvokeCreateImplementation();
            // The primitive is handed on without a null check in this class.
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // called by CreateDefault for this master because C++ ctor must be called from here
        protected MaxMinHeightConstraint( bool dummy1, bool dummy2) : base(false,false)
        {
        }

        /// <summary>
        /// Builds the wrapper through the protected constructor, so no implementation is created or
        /// initialised; new hides the base member and returns this concrete type.
        /// </summary>
        internal static new MaxMinHeightConstraint CreateDefault() //AD17
        {
            return new MaxMinHeightConstraint( false, false);
        }

        private int GetState_MaxHeight()
        {
            return Implementation.GetState_MaxHeight();
        }

        private int GetState_MinHeight()
        {
            return Implementation.GetState_MinHeight();
        }

        private int GetState_PreferedHeight()
        {
            return Implementation.GetState_PreferedHeight();
        }

        private void SetState_MaxHeight(int aValue)
        {
            Implementation.SetState_MaxHeight(aValue);
        }

        private void SetState_MinHeight(int aValue)
        {
            Implementation.SetState_MinHeight(aValue);
        }

        private void SetState_PreferedHeight(int aValue)
        {
            Implementation.SetState_PreferedHeight(aValue);
        }

        #endregion // end block for constructors


        #region CreateImplementation for MaxMinHeightConstraint

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // The field is set before linking, so SetManagedWrapper and later property access see
            // the same object that is returned.
            implementation = NativeImplementationFactory.Instance.CreateMaxMinHeightConstraintImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }
        #endregion // MaxMinHeightConstraint


        #region All properties and methods from the implementation
        /// <summary>
        /// The three heights are set independently and passed on unchecked; writing MaxHeight = 100
        /// and then MinHeight = 200 is not rejected in this class.
        /// </summary>
        public int MaxHeight
        {
            get
            {
                return GetState_MaxHeight();
            }
            set
            {
                SetState_MaxHeight(value);
            }
        }

        public int MinHeight
        {
            get
            {
                return GetState_MinHeight();
            }
            set
            {
                SetState_MinHeight(value);
            }
        }

        public int PreferedHeight
        {
            get
            {
                return GetState_PreferedHeight();
            }
            set
            {
                SetState_PreferedHeight(value);
            }
        }

        /// <summary>
        /// Recast on each access, with null passing through and a different implementation type
        /// raising InvalidCastException.
        /// </summary>
        internal new Rule_MaxMinHeight_intf.IMaxMinHeightConstraintImplementation Implementation => (Rule_MaxMinHeight_intf.IMaxMinHeightConstraintImplementation)implementation;
        #endregion


    } // MaxMinHeightConstraint class end
}
#nullable restore
