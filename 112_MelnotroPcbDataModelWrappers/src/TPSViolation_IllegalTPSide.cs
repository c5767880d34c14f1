namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A testpoint is set to an illegal side (pointing to the testpoint)
    /// </summary>
    public class TPSViolation_IllegalTPSide : TestpointSingleObjViolation
    {
        /// <summary>
        /// Null rule, objects or helper become null natively; the layer is passed as given.
        /// </summary>
        public TPSViolation_IllegalTPSide(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Must come first, since the chosen base constructor skips creation.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPSViolation_IllegalTPSide(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            // Without a layer, only the generic violation initialisation runs.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPSViolation_IllegalTPSide()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPSViolation_IllegalTPSide(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Native object first, then bound to the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Leaves implementation unset for internal callers.
        /// </summary>
        protected TPSViolation_IllegalTPSide(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object; callers must attach one.
        /// </summary>
        internal static TPSViolation_IllegalTPSide CreateDefault() => new TPSViolation_IllegalTPSide(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A zero pointer requests a new native object of this type.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPSViolation_IllegalTPSideImplementation(new System.IntPtr(0));
            // The native side links back to this wrapper.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if implementation holds another type.
        /// </summary>
        internal TestpointViolation_intf.ITPSViolation_IllegalTPSideImplementation Implementation => (TestpointViolation_intf.ITPSViolation_IllegalTPSideImplementation)implementation;
    }
}
