namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// This violation flags two objects. The two objects are usually flagged
    /// for an error, for example a spacing violation between them, or range violation.
    ///
    /// Three kinds of graphics are used:
    /// The two lines (nominally at right angles) point to the exact locations of the objects
    /// that make up the violation. The poly-lines fully enclose the offending objects.
    /// </summary>
    public abstract class TestpointDualObjViolation : TestpointViolation_Base
    {
        /// <summary>
        /// This type is abstract, so these constructors only run through a subclass. Null rule,
        /// objects or helper become null on the native side.
        /// </summary>
        public TestpointDualObjViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Because InvokeCreateImplementation is virtual, the native object comes from the
            // most-derived subclass's CreateImplementation.
            InvokeCreateImplementation();
            // Implementation casts to the dual-object interface, so the subclass's native object
            // must support it.
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TestpointDualObjViolation(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Without a layer, only the generic violation initialisation runs.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TestpointDualObjViolation()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TestpointDualObjViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create before InitAfterCreation; Implementation is null until then.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Subclasses chain here so they can create their own native object once.
        /// </summary>
        protected TestpointDualObjViolation(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.

        /// <summary>
        /// Protected getters let subclasses reach the native values; the public properties below
        /// just forward to them.
        /// </summary>
        protected RT_PCB.TCoordLine GetProperty_1StArrowLine() => Implementation.GetProperty_1StArrowLine();
        protected PointArray_intf.IPointArray GetProperty_1StVLine() => Implementation.GetProperty_1StVLine();
        protected RT_PCB.TCoordLine GetProperty_2NdArrowLine() => Implementation.GetProperty_2NdArrowLine();
        protected PointArray_intf.IPointArray GetProperty_2NdVLine() => Implementation.GetProperty_2NdVLine();
        protected double GetProperty_TextAngle() => Implementation.GetProperty_TextAngle();

        public RT_PCB.TCoordLine v1StArrowLine => GetProperty_1StArrowLine();
        public RT_PCB.TCoordLine v2NdArrowLine => GetProperty_2NdArrowLine();
        public PointArray_intf.IPointArray v1StVLine => GetProperty_1StVLine();
        public PointArray_intf.IPointArray v2NdVLine => GetProperty_2NdVLine();
        /// <summary>
        /// Angle for any label text, read from the native side on each access.
        /// </summary>
        public double vTextAngle => GetProperty_TextAngle();
        internal TestpointViolation_intf.ITestpointDualObjViolationImplementation Implementation => (TestpointViolation_intf.ITestpointDualObjViolationImplementation)implementation;
    }
}
