/*
 * Wraps a native positive-mask implementation in a managed Group subclass and forwards every
 * member to it. Each public constructor creates the implementation and then initializes it, either
 * as a new object or around an existing data-model primitive. The protected two-flag constructor
 * and CreateDefault skip both steps. Valid, Invalidate, Rebuild and the graphical invalidation
 * hold no state of their own and pass straight through.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using System;
    using System.Text.Json;
    using Melnotro.Dxp.Interfaces;
    using Melnotro.Edp.Classes;
    using Melnotro.Pcb.DataModel.Wrappers;

    public class PositiveMask : Group
    {
        /// <summary>Constructs a PositiveMask object of the default type as defined by the derived class.</summary>
        public PositiveMask() : base(false, false)
        {
            // This has to run before InitAfterCreation, because Implementation only casts the
            // inherited implementation field, which must already be filled.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        /// <summary>Constructs a wrapper object around the DM PCB interface.</summary>
        /// <param name="aDMPrimitive">the DM PCB interface</param>
        public PositiveMask(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Both flags are ignored, and no implementation is created or initialized here.
        /// CreateDefault builds its instance through this constructor.
        /// </summary>
        protected PositiveMask(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        internal new static PositiveMask CreateDefault()
        {
            return new PositiveMask(false, false);
        }

        /// <summary> Value of Valid.</summary>
        private bool GetProperty_Valid()
        {
            return Implementation.GetProperty_Valid();
        }
        private void SetProperty_Valid(bool aValue)
        {
            Implementation.SetProperty_Valid(aValue);
        }

        /// <summary>
        /// The factory is given a zero handle and returns a new native object. That object is
        /// stored in the inherited field and told which managed wrapper owns it, so the native side
        /// can map back to this instance.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreatePositiveMaskImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>Updates cached information after parameters are changed.</summary>
        public void Invalidate()
        {
            Implementation.Invalidate();
        }

        public void Rebuild()
        {
            Implementation.Rebuild();
        }

        public void GraphicallyInvalidate_PrimitivesAffectingMask()
        {
            Implementation.GraphicallyInvalidate_PrimitivesAffectingMask();
        }

        /// <summary>Whether this object is valid.</summary>
        public bool Valid
        {
            get
            {
                return GetProperty_Valid();
            }
            set
            {
                SetProperty_Valid(value);
            }
        }

        /// <summary>
        /// The stored field is cast to the positive-mask interface. If the field holds another
        /// implementation type, the cast throws InvalidCastException. If the field is unset, the
        /// result is null.
        /// </summary>
        internal new PositiveMaskObj_intf.IPositiveMaskImplementation Implementation
        {
            get
            {
                return (PositiveMaskObj_intf.IPositiveMaskImplementation)this.implementation;
            }
        }
    }//clPositiveMask
}
