/*
 * Wraps a native silkscreen-to-soldermask clearance rule. It holds an integer minimum gap and a
 * boolean for clearance to exposed copper, and it provides AdjustScopeForConvertedRule, which
 * forwards a no-argument call to the implementation. The public constructors create the native
 * implementation and then initialise it, either without arguments or from an IPCBDM_Primitive.
 * Both properties pass through private GetState_ or SetState_ helpers to the typed Implementation.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the SilkScreen To Soldermask Clearance Rule
    /// </summary>
    public class SilkToSolderMaskClearanceRule :Rule
    {
        /// <summary>
        /// Initialize a new SilkToSolderMaskClearanceRule instance
        /// </summary>
        public SilkToSolderMaskClearanceRule() : base(false, false)
        {
            // Order matters: InitAfterCreation is called through Implementation, which casts the
            // field that this step fills.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new <see cref="SilkToSolderMaskClearanceRule" /> instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public SilkToSolderMaskClearanceRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        protected SilkToSolderMaskClearanceRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        /// <summary>
        /// Uses the protected constructor, which skips both the creation step and the
        /// initialisation step.
        /// </summary>
        internal static SilkToSolderMaskClearanceRule CreateDefault()
        {
            return new SilkToSolderMaskClearanceRule(false, false);
        }
    
        private bool GetState_ClearanceToExposedCopper()
        {
            return Implementation.GetState_ClearanceToExposedCopper();
        }
    
        private int GetState_MinSilkscreenToSolderMaskGap()
        {
            return Implementation.GetState_MinSilkscreenToSolderMaskGap();
        }
    
        private void SetState_ClearanceToExposedCopper(bool aValue)
        {
            Implementation.SetState_ClearanceToExposedCopper(aValue);
        }
    
        private void SetState_MinSilkscreenToSolderMaskGap(int aValue)
        {
            Implementation.SetState_MinSilkscreenToSolderMaskGap(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateSilkToSolderMaskClearanceRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        /// <summary>
        /// Takes no arguments and returns nothing; all of its work happens inside the
        /// implementation, and this class adds nothing before or after the call.
        /// </summary>
        public void AdjustScopeForConvertedRule()
        {
            Implementation.AdjustScopeForConvertedRule();
        }
    
        public int MinSilkscreenToSolderMaskGap
        {
            get { return GetState_MinSilkscreenToSolderMaskGap(); }
            // The value is forwarded without a range or sign check in this class.
            set { SetState_MinSilkscreenToSolderMaskGap(value); }
        }
    
        public bool ClearanceToExposedCopper
        {
            get { return GetState_ClearanceToExposedCopper(); }
            set { SetState_ClearanceToExposedCopper(value); }
        }
        /// <summary>
        /// Typed view of the inherited field, cast anew on each access; an object of another type
        /// throws InvalidCastException.
        /// </summary>
        internal new Rule_SilkToSolderMaskClearance_intf.ISilkToSolderMaskClearanceRuleImplementation Implementation => (Rule_SilkToSolderMaskClearance_intf.ISilkToSolderMaskClearanceRuleImplementation)implementation;
    }
}
