/*
 * Wraps a native SMD-to-plane constraint that holds one integer Distance and can check whether a
 * net counts as an internal plane net on a given board. The constructors create the native
 * implementation and then initialise it, either without arguments or from an IPCBDM_Primitive. All
 * members forward to the typed Implementation.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the SMD To Plane Constraint Rule
    /// </summary>
    public class SMDToPlaneConstraint :Rule
    {
        /// <summary>
        /// Initialize a new SMDToPlaneConstraint instance
        /// </summary>
        public SMDToPlaneConstraint() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new SMD To Plane constraint rule instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public SMDToPlaneConstraint(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            // Creation has to finish before this call, since Implementation reads the field that
            // creation sets.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        protected SMDToPlaneConstraint(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        internal static SMDToPlaneConstraint CreateDefault()
        {
            return new SMDToPlaneConstraint(false, false);
        }
    
        private int GetState_Distance()
        {
            return Implementation.GetState_Distance();
        }
    
        private void SetState_Distance(int aValue)
        {
            Implementation.SetState_Distance(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateSMDToPlaneConstraintImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        /// <summary>
        /// The null-conditional operators pass null to the implementation when aNet or aBoard is
        /// null instead of throwing here. Otherwise each argument's own Implementation is passed,
        /// so the native call receives implementation objects, not wrappers.
        /// </summary>
        public bool IsInternalPlaneNet(Net aNet,
                                       Board aBoard)
        {
            return Implementation.IsInternalPlaneNet(aNet?.Implementation, aBoard?.Implementation);
        }
    
        /// <summary>
        /// Integer passed through unchanged; no range or sign check exists in this class.
        /// </summary>
        public int Distance
        {
            get { return GetState_Distance(); }
            set { SetState_Distance(value); }
        }
        internal new Rule_SMDToPlane_intf.ISMDToPlaneConstraintImplementation Implementation => (Rule_SMDToPlane_intf.ISMDToPlaneConstraintImplementation)implementation;
    }
}
