namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A testpoint does not follow the design rule if the holesize has been choosen small or large (pointing to the testpoint)
    /// </summary>
    public class TPSViolation_MinMaxHoleSize : TestpointSingleObjSizeViolation
    {
        /// <summary>
        /// Inherits the arrow-line and outline properties from the size base class. Null inputs go
        /// to the native side as null.
        /// </summary>
        public TPSViolation_MinMaxHoleSize(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Must run before Implementation; the size base constructor chosen creates nothing.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPSViolation_MinMaxHoleSize(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            // Without a layer, only the generic violation initialisation runs.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPSViolation_MinMaxHoleSize()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPSViolation_MinMaxHoleSize(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create the native object first, then attach the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Leaves implementation unset for internal callers.
        /// </summary>
        protected TPSViolation_MinMaxHoleSize(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object; callers must attach one.
        /// </summary>
        internal static TPSViolation_MinMaxHoleSize CreateDefault() => new TPSViolation_MinMaxHoleSize(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // This override runs instead of the size base's, so the native object is of this type.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPSViolation_MinMaxHoleSizeImplementation(new System.IntPtr(0));
            // The native side keeps a link back to this wrapper.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if implementation holds another type.
        /// </summary>
        internal TestpointViolation_intf.ITPSViolation_MinMaxHoleSizeImplementation Implementation => (TestpointViolation_intf.ITPSViolation_MinMaxHoleSizeImplementation)implementation;
    }
}
