namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A testpoint does not follow the design rule if the shape size has been choosen small or large (pointing to the testpoint)
    /// </summary>
    public class TPSViolation_MinMaxShapeSize : TestpointSingleObjSizeViolation
    {
        /// <summary>
        /// Inherits the arrow-line and outline properties from the size base class. Null inputs go
        /// to the native side as null.
        /// </summary>
        public TPSViolation_MinMaxShapeSize(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null)
            : base(false,false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create the native object before Implementation is read.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation);
        }
        public TPSViolation_MinMaxShapeSize(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false) //Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            // Without a layer, only the generic violation initialisation runs.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        public TPSViolation_MinMaxShapeSize()
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Create by wrapping non-null aDMPrimitive
        /// </summary>
        public TPSViolation_MinMaxShapeSize(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false,false)//Specify the protected ctor, to prevent creation of implementation twice.
        {
            // Create first, then initialise from the given primitive.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// No native object is created; the caller must supply one.
        /// </summary>
        protected TPSViolation_MinMaxShapeSize(bool dummy1, bool dummy2):base(false,false){}//For internal creation by C# code.
        /// <summary>
        /// Returns a wrapper with no native object; callers must attach one.
        /// </summary>
        internal static TPSViolation_MinMaxShapeSize CreateDefault() => new TPSViolation_MinMaxShapeSize(false, false);


        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // This override takes the place of the size base's, so this type's native object is
            // created.
            implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateTPSViolation_MinMaxShapeSizeImplementation(new System.IntPtr(0));
            // Register this wrapper with the native side before returning.
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws if the native object is of another type.
        /// </summary>
        internal TestpointViolation_intf.ITPSViolation_MinMaxShapeSizeImplementation Implementation => (TestpointViolation_intf.ITPSViolation_MinMaxShapeSizeImplementation)implementation;
    }
}
