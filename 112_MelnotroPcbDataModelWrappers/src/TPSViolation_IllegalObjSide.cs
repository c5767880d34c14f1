namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A testpoint object is on an illegal side
    /// </summary>
    public class TPSViolation_IllegalObjSide : TestpointSingleObjViolation
    {
        /// <summary>
        /// Null rule, objects or helper are passed through as null.
        /// </summary>
        public TPSViolation_IllegalObjSide(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create before reading Implementation; nothing is created earlier.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPSViolation_IllegalObjSide(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            // Without a layer, only the generic violation initialisation runs.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPSViolation_IllegalObjSide()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPSViolation_IllegalObjSide(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create, then attach the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Skips native creation; the caller provides it.
        /// </summary>
        protected TPSViolation_IllegalObjSide(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object; callers must attach one.
        /// </summary>
        internal static TPSViolation_IllegalObjSide CreateDefault() => new TPSViolation_IllegalObjSide(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A zero pointer means a new native object, not a wrapped one.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPSViolation_IllegalObjSideImplementation(new System.IntPtr(0));
            // Register this wrapper before returning.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if the native object is of another type.
        /// </summary>
        internal TestpointViolation_intf.ITPSViolation_IllegalObjSideImplementation Implementation => (TestpointViolation_intf.ITPSViolation_IllegalObjSideImplementation)implementation;
    }
}
