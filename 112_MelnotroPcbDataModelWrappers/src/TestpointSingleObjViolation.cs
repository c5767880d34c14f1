/*
 * Concrete testpoint violation wrapper that adds only its own constructors and the factory call
 * that creates its implementation. Its constructors chain to TestpointViolation_Base's empty
 * two-flag constructor and then create and initialise the implementation themselves, so the base's
 * creating constructors never run as well. HelperPrim and the text properties come from the base
 * class and go through its Implementation cast.
 */
using Melnotro.Dxp.Interfaces;
using System;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a TestpointOverlap_SingleObj violation.
    /// </summary>
    public class TestpointSingleObjViolation : TestpointViolation_Base
    {
        public TestpointSingleObjViolation(
            Primitive aRule,
            Primitive prim1,
            Primitive prim2,
            TV7_LayerWrapper aViolLayer,
            Primitive aHelperPrim = null)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // aHelperPrim defaults to null and, like the other primitives, reaches the initialiser
            // as null when it is absent.
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation((aRule?.Implementation), (prim1?.Implementation), (prim2?.Implementation), aViolLayer, (aHelperPrim?.Implementation));
        }

        public TestpointSingleObjViolation(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // Only three arguments are given, so this overload is chosen; the five-parameter one
            // requires a layer.
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public TestpointSingleObjViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public TestpointSingleObjViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected TestpointSingleObjViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static TestpointSingleObjViolation CreateDefault()
        {
            return new TestpointSingleObjViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateTestpointSingleObjViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Reads the same field as the base Implementation. The base properties work only if the
        /// factory's object also implements ITestpointViolation_BaseImplementation; otherwise their
        /// cast throws InvalidCastException.
        /// </summary>
        internal TestpointViolation_intf.ITestpointSingleObjViolationImplementation Implementation
        {
            get { return (TestpointViolation_intf.ITestpointSingleObjViolationImplementation)implementation; }
        }
    }
}
