/*
 * Wraps a native max/min length violation on top of BaseCustomDrawnViolation. The violation
 * records either a length as an int or a delay as a double. Constructors create and link the
 * native object, then pick an initializer by argument type. ViolLength and ViolDelay read and
 * write straight through to the implementation on each access, and nothing is cached in the
 * wrapper.
 */
using System;
using PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Max/min length violation.
    /// </summary>
    public class MaxMinLengthViolation : BaseCustomDrawnViolation
    {
        /// <summary>
        /// The fourth argument's type picks the overload. An int such as 1200 lands here as a
        /// length, while 1200.0 goes to the delay overload below.
        /// </summary>
        public MaxMinLengthViolation(Primitive aRule, Primitive p1, Primitive p2, int aViolLength) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IMaxMinLengthViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation, aViolLength);
        }

        /// <summary>
        /// A float argument also lands here, because float converts implicitly to double but not to
        /// int.
        /// </summary>
        public MaxMinLengthViolation(Primitive aRule, Primitive p1, Primitive p2, double aViolDelay) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IMaxMinLengthViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation, aViolDelay);
        }

        public MaxMinLengthViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        /// <summary>
        /// A new native object is still created and linked, then initialized without a rule,
        /// primitives, length or delay.
        /// </summary>
        public MaxMinLengthViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public MaxMinLengthViolation(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected MaxMinLengthViolation(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static MaxMinLengthViolation CreateDefault()
        {
            // Uses the protected constructor, so no native object is created or initialized for
            // the returned instance.
            return new MaxMinLengthViolation(false, false);
        }

        private double GetProperty_ViolDelay()
        {
            return this.Implementation.GetProperty_ViolDelay();
        }

        private void SetProperty_ViolDelay(double aValue)
        {
            this.Implementation.SetProperty_ViolDelay(aValue);
        }

        private int GetProperty_ViolLength()
        {
            return this.Implementation.GetProperty_ViolLength();
        }

        private void SetProperty_ViolLength(int aValue)
        {
            this.Implementation.SetProperty_ViolLength(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateMaxMinLengthViolationImplementation(IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// Each get or set crosses into the native implementation through the private accessor
        /// pair. No value is kept in the wrapper.
        /// </summary>
        public int ViolLength
        {
            get { return this.GetProperty_ViolLength(); }
            set { this.SetProperty_ViolLength(value); }
        }

        public double ViolDelay
        {
            get { return this.GetProperty_ViolDelay(); }
            set { this.SetProperty_ViolDelay(value); }
        }

        /// <summary>
        /// A direct cast of the shared field to the length-violation interface.
        /// </summary>
        internal MaxMinLengthViolation_intf.IMaxMinLengthViolationImplementation Implementation
        {
            get { return (MaxMinLengthViolation_intf.IMaxMinLengthViolationImplementation)this.implementation; }
        }
    }
}
