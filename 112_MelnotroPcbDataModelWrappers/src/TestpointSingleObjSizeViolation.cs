namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A testpoint violation that flags a single object that has an invalid size.
    ///
    /// Two kinds of visual are shown, the size in a particular direction and the
    /// actual size of the testpoint. Usually it is both, but it can also be
    /// the direction is zero or the size is zero.
    /// </summary>
    public class TestpointSingleObjSizeViolation : TestpointSingleObjViolation
    {
        /// <summary>
        /// Rule, both objects and helper pass through null-conditionally, so any of them may be
        /// null and the native side then gets null in that slot. The layer goes as given.
        /// </summary>
        public TestpointSingleObjSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // The native object must exist before Implementation is read, because the base
            // constructor chosen here does not create it.
            InvokeCreateImplementation();
            // Use this form when the violation needs a layer or helper object; it runs the
            // testpoint-specific initialisation instead of the plain violation one.
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        /// <summary>
        /// Without a layer, only the generic violation initialisation runs.
        /// </summary>
        public TestpointSingleObjSizeViolation(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        /// <summary>
        /// Gives an empty violation with a fresh native object and no rule or objects attached.
        /// </summary>
        public TestpointSingleObjSizeViolation()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TestpointSingleObjSizeViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create first, then wrap; InitAfterCreation reads through Implementation, which is
            // still null until this call.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Leaves implementation unset; whoever calls this must call InvokeCreateImplementation, or
        /// assign a native object, before any property is read.
        /// </summary>
        protected TestpointSingleObjSizeViolation(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object, for internal code that attaches one later.
        /// </summary>
        internal static TestpointSingleObjSizeViolation CreateDefault() => new TestpointSingleObjSizeViolation(false, false);


        /// <summary>
        /// Overridden per subclass, so each type gets its own native counterpart from the factory.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A zero pointer asks the factory for a new native object rather than wrapping an
            // existing one.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTestpointSingleObjSizeViolationImplementation(new System.IntPtr(0));
            // Links native to managed so the native side can find this wrapper again; keep it
            // before the return.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Each getter asks the native side afresh; nothing is cached here.
        /// </summary>
        protected RT_PCB.TCoordLine GetProperty_1StArrowLine() => Implementation.GetProperty_1StArrowLine();
        protected PointArray_intf.IPointArray GetProperty_1StVLine() => Implementation.GetProperty_1StVLine();
        protected RT_PCB.TCoordLine GetProperty_2NdArrowLine() => Implementation.GetProperty_2NdArrowLine();
        protected PointArray_intf.IPointArray GetProperty_2NdVLine() => Implementation.GetProperty_2NdVLine();

        /// <summary>
        /// The line that shows the size in the first direction
        /// </summary>
        public RT_PCB.TCoordLine v1StArrowLine => GetProperty_1StArrowLine();

        /// <summary>
        /// The line that shows the size in the second direction
        /// </summary>
        public RT_PCB.TCoordLine v2NdArrowLine => GetProperty_2NdArrowLine();

        /// <summary>
        /// The poly-line enclosing the first testpoint that shouldn't have zero size
        /// </summary>
        public PointArray_intf.IPointArray v1StVLine => GetProperty_1StVLine();

        /// <summary>
        /// The poly-line enclosing the second testpoint that shouldn't have zero size
        /// </summary>
        public PointArray_intf.IPointArray v2NdVLine => GetProperty_2NdVLine();
        /// <summary>
        /// The cast throws InvalidCastException if implementation was set to a native object of
        /// another type.
        /// </summary>
        internal TestpointViolation_intf.ITestpointSingleObjSizeViolationImplementation Implementation => (TestpointViolation_intf.ITestpointSingleObjSizeViolationImplementation)implementation;
    }
}
