namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A testpoint position does not follow the design rule (pointing to the testpoint)
    /// </summary>
    public class TPSViolation_OffGrid : TestpointSingleObjViolation
    {
        /// <summary>
        /// Null inputs apart from the layer go to the native side as null.
        /// </summary>
        public TPSViolation_OffGrid(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Must run first; Implementation is null until this creates it.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPSViolation_OffGrid(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            // Without a layer, only the generic violation initialisation runs.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPSViolation_OffGrid()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPSViolation_OffGrid(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create the native object, then initialise it from the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// No native object here; internal callers assign one.
        /// </summary>
        protected TPSViolation_OffGrid(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object; callers must attach one.
        /// </summary>
        internal static TPSViolation_OffGrid CreateDefault() => new TPSViolation_OffGrid(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A zero pointer requests a new native object of this type.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPSViolation_OffGridImplementation(new System.IntPtr(0));
            // The native side keeps a reference back to this wrapper.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if implementation holds another type.
        /// </summary>
        internal TestpointViolation_intf.ITPSViolation_OffGridImplementation Implementation => (TestpointViolation_intf.ITPSViolation_OffGridImplementation)implementation;
    }
}
