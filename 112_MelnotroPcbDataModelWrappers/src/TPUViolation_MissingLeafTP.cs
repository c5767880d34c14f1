namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A testpoint does not exist but should, as more than one points which
    /// is electrically same net. This value always points to a via (normally because the via is untented.)
    /// </summary>
    public class TPUViolation_MissingLeafTP : TestpointSingleObjViolation
    {
        /// <summary>
        /// Null rule, objects or helper become null natively; the helper may be omitted.
        /// </summary>
        public TPUViolation_MissingLeafTP(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Must precede the init call; Implementation is null until then.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPUViolation_MissingLeafTP(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            // Without a layer, only the generic violation initialisation runs.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPUViolation_MissingLeafTP()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPUViolation_MissingLeafTP(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Native object first, then bound to the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Creates no native object; internal callers must provide one.
        /// </summary>
        protected TPUViolation_MissingLeafTP(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object; callers must attach one.
        /// </summary>
        internal static TPUViolation_MissingLeafTP CreateDefault() => new TPUViolation_MissingLeafTP(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A zero pointer asks the factory for a new native object.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPUViolation_MissingLeafTPImplementation(new System.IntPtr(0));
            // The native side keeps a reference back to this wrapper.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if implementation holds another type.
        /// </summary>
        internal TestpointViolation_intf.ITPUViolation_MissingLeafTPImplementation Implementation => (TestpointViolation_intf.ITPUViolation_MissingLeafTPImplementation)implementation;
    }
}
