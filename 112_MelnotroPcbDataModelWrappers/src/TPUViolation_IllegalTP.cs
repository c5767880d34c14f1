namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A testpoint feature exists where not allowed, pointing to the testpoint
    /// </summary>
    public class TPUViolation_IllegalTP : TestpointSingleObjViolation
    {
        /// <summary>
        /// Null rule, objects or helper become null natively; the layer is passed as given.
        /// </summary>
        public TPUViolation_IllegalTP(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create the native object before Implementation is read; the base constructor skipped
            // it.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPUViolation_IllegalTP(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            // Without a layer, only the generic violation initialisation runs.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPUViolation_IllegalTP()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPUViolation_IllegalTP(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create, then attach the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Leaves implementation unset for internal callers to fill.
        /// </summary>
        protected TPUViolation_IllegalTP(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object; callers must attach one.
        /// </summary>
        internal static TPUViolation_IllegalTP CreateDefault() => new TPUViolation_IllegalTP(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A zero pointer requests a new native object of this type.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPUViolation_IllegalTPImplementation(new System.IntPtr(0));
            // Links native back to managed; keep before returning.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if the native object is of another type.
        /// </summary>
        internal TestpointViolation_intf.ITPUViolation_IllegalTPImplementation Implementation => (TestpointViolation_intf.ITPUViolation_IllegalTPImplementation)implementation;
    }
}
