namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A testpoint set to be assembled at the bottom layer, for a testpoint that
    /// is located at a top layer component body, both with height constraints.
    /// </summary>
    public class TPSViolation_IllegalUnderComp : TestpointSingleObjViolation
    {
        /// <summary>
        /// The helper may be omitted; rule, objects and helper are passed as null when null. The
        /// layer is passed as given.
        /// </summary>
        public TPSViolation_IllegalUnderComp(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create before Implementation is read; the base constructor skips it.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPSViolation_IllegalUnderComp(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            // Without a layer, only the generic violation initialisation runs.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPSViolation_IllegalUnderComp()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPSViolation_IllegalUnderComp(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Native object first, then bound to the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Leaves implementation unset; the caller must supply it.
        /// </summary>
        protected TPSViolation_IllegalUnderComp(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object; callers must attach one.
        /// </summary>
        internal static TPSViolation_IllegalUnderComp CreateDefault() => new TPSViolation_IllegalUnderComp(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A zero pointer asks the factory for a new native object of this type.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPSViolation_IllegalUnderCompImplementation(new System.IntPtr(0));
            // Register this wrapper with the native object before returning.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if the native object is of another type.
        /// </summary>
        internal TestpointViolation_intf.ITPSViolation_IllegalUnderCompImplementation Implementation => (TestpointViolation_intf.ITPSViolation_IllegalUnderCompImplementation)implementation;
    }
}
