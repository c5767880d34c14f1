namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A testpoint feature exist which is not allowed as electrically it is
    /// non-testpoint, pointing to those.
    /// </summary>
    public class TPUViolation_IllegalNonLeafTP : TestpointSingleObjViolation
    {
        /// <summary>
        /// Null rule, objects or helper are passed through as null.
        /// </summary>
        public TPUViolation_IllegalNonLeafTP(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create first; the base constructor was told not to.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPUViolation_IllegalNonLeafTP(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            // Without a layer, only the generic violation initialisation runs.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPUViolation_IllegalNonLeafTP()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPUViolation_IllegalNonLeafTP(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create the native object, then initialise it from the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Skips creation; the caller sets implementation.
        /// </summary>
        protected TPUViolation_IllegalNonLeafTP(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object; callers must attach one.
        /// </summary>
        internal static TPUViolation_IllegalNonLeafTP CreateDefault() => new TPUViolation_IllegalNonLeafTP(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A zero pointer requests a new native object of this type.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPUViolation_IllegalNonLeafTPImplementation(new System.IntPtr(0));
            // Register this wrapper before returning the native object.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if the native object is of another type.
        /// </summary>
        internal TestpointViolation_intf.ITPUViolation_IllegalNonLeafTPImplementation Implementation => (TestpointViolation_intf.ITPUViolation_IllegalNonLeafTPImplementation)implementation;
    }
}
