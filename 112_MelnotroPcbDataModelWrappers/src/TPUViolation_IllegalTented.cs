namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A testpoint that is tented where this is not allowed.
    /// </summary>
    public class TPUViolation_IllegalTented : TestpointSingleObjViolation
    {
        /// <summary>
        /// Null rule, objects or helper are passed on as null; the layer is passed as given.
        /// </summary>
        public TPUViolation_IllegalTented(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Must run before Implementation is read, because the chosen base constructor creates
            // nothing.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPUViolation_IllegalTented(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Without a layer, only the generic violation initialisation runs.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPUViolation_IllegalTented()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPUViolation_IllegalTented(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Creates a new native object first, then ties it to the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Leaves implementation unset until InvokeCreateImplementation runs or one is assigned.
        /// </summary>
        protected TPUViolation_IllegalTented(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper without a native object; callers must supply one before use.
        /// </summary>
        internal static TPUViolation_IllegalTented CreateDefault() => new TPUViolation_IllegalTented(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A zero pointer asks for a new native object of this violation type.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPUViolation_IllegalTentedImplementation(new System.IntPtr(0));
            // Register this wrapper with the native object before handing it back.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if implementation holds another type.
        /// </summary>
        internal TestpointViolation_intf.ITPUViolation_IllegalTentedImplementation Implementation => (TestpointViolation_intf.ITPUViolation_IllegalTentedImplementation)implementation;
    }
}
