namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A testpoint does not follow the minimum spacing design rule between testpoints on the same surface.
    /// </summary>
    public class TPSViolation_MinSpacing : TestpointDualObjViolation
    {
        /// <summary>
        /// Inherits the arrow lines, outlines and text angle from the dual-object base. Null inputs
        /// go to the native side as null.
        /// </summary>
        public TPSViolation_MinSpacing(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Creates this type's native object; the dual base constructor chosen does not.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPSViolation_MinSpacing(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            // Without a layer, only the generic violation initialisation runs.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPSViolation_MinSpacing()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPSViolation_MinSpacing(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create first, then initialise from the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// No native object is created; the caller supplies one.
        /// </summary>
        protected TPSViolation_MinSpacing(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object; callers must attach one.
        /// </summary>
        internal static TPSViolation_MinSpacing CreateDefault() => new TPSViolation_MinSpacing(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // The object must also support the dual-object interface, since the base's
            // Implementation casts to it.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPSViolation_MinSpacingImplementation(new System.IntPtr(0));
            // Links native back to managed before returning.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if implementation holds another type.
        /// </summary>
        internal TestpointViolation_intf.ITPSViolation_MinSpacingImplementation Implementation => (TestpointViolation_intf.ITPSViolation_MinSpacingImplementation)implementation;
    }
}
