namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A corresponding \"Create Testpoints From Via Style Rule\" rule is missing, pointing to the Via design rule
    /// </summary>
    public class TPUViolation_MissingStyleRule : TestpointSingleObjViolation
    {
        /// <summary>
        /// Null inputs apart from the layer are passed as null; the helper is optional.
        /// </summary>
        public TPUViolation_MissingStyleRule(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Build the native object first; the base constructor was told not to.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPUViolation_MissingStyleRule(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            // Without a layer, only the generic violation initialisation runs.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPUViolation_MissingStyleRule()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPUViolation_MissingStyleRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Creates the native object, then initialises it from the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Skips native creation; the caller must provide the implementation.
        /// </summary>
        protected TPUViolation_MissingStyleRule(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object; callers must attach one.
        /// </summary>
        internal static TPUViolation_MissingStyleRule CreateDefault() => new TPUViolation_MissingStyleRule(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A zero pointer requests a new native object of this type from the factory.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPUViolation_MissingStyleRuleImplementation(new System.IntPtr(0));
            // The native side keeps a link back to this wrapper.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if the native object is of another type.
        /// </summary>
        internal TestpointViolation_intf.ITPUViolation_MissingStyleRuleImplementation Implementation => (TestpointViolation_intf.ITPUViolation_MissingStyleRuleImplementation)implementation;
    }
}
