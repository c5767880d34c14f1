namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A single testpoint is missing where one is required
    /// </summary>
    public class TPUViolation_MissingSingleTP : TestpointSingleObjViolation
    {
        /// <summary>
        /// Null rule, objects or helper become null on the native side.
        /// </summary>
        public TPUViolation_MissingSingleTP(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Must come first; Implementation is null until this creates it.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPUViolation_MissingSingleTP(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            // Without a layer, only the generic violation initialisation runs.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPUViolation_MissingSingleTP()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPUViolation_MissingSingleTP(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Native object is created, then tied to the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// No native object is created here; the caller must supply one.
        /// </summary>
        protected TPUViolation_MissingSingleTP(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object; callers must attach one.
        /// </summary>
        internal static TPUViolation_MissingSingleTP CreateDefault() => new TPUViolation_MissingSingleTP(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A zero pointer means create a new native object rather than wrap one.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPUViolation_MissingSingleTPImplementation(new System.IntPtr(0));
            // Register this wrapper with the native side before returning.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if implementation holds another type.
        /// </summary>
        internal TestpointViolation_intf.ITPUViolation_MissingSingleTPImplementation Implementation => (TestpointViolation_intf.ITPUViolation_MissingSingleTPImplementation)implementation;
    }
}
