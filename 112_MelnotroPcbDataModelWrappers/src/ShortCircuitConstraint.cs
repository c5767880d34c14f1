/*
 * Wraps a native short-circuit constraint. It has one boolean Allowed setting and a query for the
 * bounding rectangle of a violation between two primitives on a layer. As with the other rule
 * wrappers, construction creates the native implementation before initialising it, and every
 * member forwards to the typed Implementation.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the Short-Circuit Constraint Rule
    /// </summary>
    public class ShortCircuitConstraint :Rule
    {
        /// <summary>
        /// Initialize a new ShortCircuitConstraint instance
        /// </summary>
        public ShortCircuitConstraint() : base(false, false)
        {
            // Must run before InitAfterCreation, because Implementation casts the field this step
            // fills.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new Short-Circuit constraint instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public ShortCircuitConstraint(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        protected ShortCircuitConstraint(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        internal static ShortCircuitConstraint CreateDefault()
        {
            return new ShortCircuitConstraint(false, false);
        }
    
        /// <summary>
        /// Allowed is read and written through GetProperty_ and SetProperty_ calls on the
        /// implementation, not through the GetState_ and SetState_ pair that other rule wrappers
        /// use.
        /// </summary>
        private bool GetProperty_Allowed()
        {
            return Implementation.GetProperty_Allowed();
        }
    
        private void SetProperty_Allowed(bool aValue)
        {
            Implementation.SetProperty_Allowed(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateShortCircuitConstraintImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        /// <summary>
        /// Each primitive is reduced to its Implementation with ?., so a null primitive reaches the
        /// native call as null. The layer wrapper is passed as is, and the TCoordRectWrapper comes
        /// back straight from the implementation without any change here.
        /// </summary>
        public RT_PCB.TCoordRectWrapper GetShortCircuitViolationBR(Primitive aPrim1,
                                                                   Primitive aPrim2,
                                                                   RT_PCB.TV7_LayerWrapper aViolLayer)
        {
            return Implementation.GetShortCircuitViolationBR(aPrim1?.Implementation, aPrim2?.Implementation, aViolLayer);
        }
    
        public bool Allowed
        {
            get { return GetProperty_Allowed(); }
            set { SetProperty_Allowed(value); }
        }
        internal new Rule_ShortCircuit_intf.IShortCircuitConstraintImplementation Implementation => (Rule_ShortCircuit_intf.IShortCircuitConstraintImplementation)implementation;
    }
}
