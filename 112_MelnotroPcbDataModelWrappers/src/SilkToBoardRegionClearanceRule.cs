/*
 * Wraps a native silkscreen-to-board-region clearance rule whose only state is an integer
 * clearance. The public constructors create the native implementation and then initialise it,
 * either without arguments or from an IPCBDM_Primitive. The property forwards each read and write
 * through a private helper to the typed Implementation, with no caching here.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the SilkScreen To Board Region Rule
    /// </summary>
    public class SilkToBoardRegionClearanceRule :Rule
    {
        /// <summary>
        /// Initialize a new SilkToBoardRegionClearanceRule instance
        /// </summary>
        public SilkToBoardRegionClearanceRule() : base(false, false)
        {
            // Must precede InitAfterCreation, because Implementation casts the inherited field
            // this step fills.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new <see cref="SilkToBoardRegionClearanceRule" /> instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public SilkToBoardRegionClearanceRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        protected SilkToBoardRegionClearanceRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        /// <summary>
        /// The protected constructor skips creation and initialisation, so the returned instance
        /// has no implementation set up by this class.
        /// </summary>
        internal static SilkToBoardRegionClearanceRule CreateDefault()
        {
            return new SilkToBoardRegionClearanceRule(false, false);
        }
    
        private int GetState_SilkToBoardRegionClearance()
        {
            return Implementation.GetState_SilkToBoardRegionClearance();
        }
    
        private void SetState_SilkToBoardRegionClearance(int aValue)
        {
            Implementation.SetState_SilkToBoardRegionClearance(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Stores the object in the inherited field and calls SetManagedWrapper so the native
            // object refers back to this wrapper, then returns the same object.
            this.implementation = NativeImplementationFactory.Instance.CreateSilkToBoardRegionClearanceRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        /// <summary>
        /// The integer is passed through without any range or sign check in this class.
        /// </summary>
        public int SilkToBoardRegionClearance
        {
            get { return GetState_SilkToBoardRegionClearance(); }
            set { SetState_SilkToBoardRegionClearance(value); }
        }
        internal new Rule_SilkToBoardRegionClearance_intf.ISilkToBoardRegionClearanceRuleImplementation Implementation => (Rule_SilkToBoardRegionClearance_intf.ISilkToBoardRegionClearanceRuleImplementation)implementation;
    }
}
