/*
 * Wraps a native soldermask expansion rule. It holds an Expansion and an ExpansionBottom value, a
 * switch for using separate expansions, tenting flags for top and bottom, and a flag for taking
 * the mask from the hole. It also provides ExpansionByLayer, which asks the implementation for the
 * expansion of one primitive on one layer. Construction creates the native implementation and then
 * initialises it, either without arguments or from an IPCBDM_Primitive. Every property goes
 * through a private helper to the typed Implementation.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the Soldermask Expansion Rule
    /// </summary>
    public class SolderMaskExpansionRule :Rule
    {
        /// <summary>
        /// Initialize a new SolderMaskExpansionRule instance
        /// </summary>
        public SolderMaskExpansionRule() : base(false, false)
        {
            // Must come before InitAfterCreation, because Implementation casts the inherited field
            // set by this step.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new <see cref="SolderMaskExpansionRule" /> instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public SolderMaskExpansionRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        protected SolderMaskExpansionRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        /// <summary>
        /// The protected constructor skips creation and initialisation, so this instance gets no
        /// implementation from this class.
        /// </summary>
        internal static SolderMaskExpansionRule CreateDefault()
        {
            return new SolderMaskExpansionRule(false, false);
        }
    
        /// <summary>
        /// These twelve private helpers pass values through one-to-one. The six public properties
        /// below are their only callers.
        /// </summary>
        private int GetState_Expansion()
        {
            return Implementation.GetState_Expansion();
        }
    
        private int GetState_ExpansionBottom()
        {
            return Implementation.GetState_ExpansionBottom();
        }
    
        private bool GetState_IsTentingBottom()
        {
            return Implementation.GetState_IsTentingBottom();
        }
    
        private bool GetState_IsTentingTop()
        {
            return Implementation.GetState_IsTentingTop();
        }
    
        private bool GetState_SolderMaskFromHole()
        {
            return Implementation.GetState_SolderMaskFromHole();
        }
    
        private bool GetState_UseSeparateExpansions()
        {
            return Implementation.GetState_UseSeparateExpansions();
        }
    
        private void SetState_Expansion(int aValue)
        {
            Implementation.SetState_Expansion(aValue);
        }
    
        private void SetState_ExpansionBottom(int aValue)
        {
            Implementation.SetState_ExpansionBottom(aValue);
        }
    
        private void SetState_IsTentingBottom(bool aValue)
        {
            Implementation.SetState_IsTentingBottom(aValue);
        }
    
        private void SetState_IsTentingTop(bool aValue)
        {
            Implementation.SetState_IsTentingTop(aValue);
        }
    
        private void SetState_SolderMaskFromHole(bool aValue)
        {
            Implementation.SetState_SolderMaskFromHole(aValue);
        }
    
        private void SetState_UseSeparateExpansions(bool aValue)
        {
            Implementation.SetState_UseSeparateExpansions(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Fills the inherited field, then links the native object back to this wrapper with
            // SetManagedWrapper before returning it.
            this.implementation = NativeImplementationFactory.Instance.CreateSolderMaskExpansionRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        public int ExpansionByLayer(Primitive aPrimitive,
                                    RT_PCB.TV7_LayerWrapper aLayer)
        {
            // A null aPrimitive becomes a null argument through ?. rather than failing here. The
            // layer wrapper is forwarded as is, and the int result is returned unchanged. Which
            // stored expansion applies is decided by the implementation.
            return Implementation.ExpansionByLayer(aPrimitive?.Implementation, aLayer);
        }
    
        public int Expansion
        {
            get { return GetState_Expansion(); }
            set { SetState_Expansion(value); }
        }
    
        public int ExpansionBottom
        {
            get { return GetState_ExpansionBottom(); }
            set { SetState_ExpansionBottom(value); }
        }
    
        /// <summary>
        /// This switch is a separate setting: setting it here does not change Expansion or
        /// ExpansionBottom.
        /// </summary>
        public bool UseSeparateExpansions
        {
            get { return GetState_UseSeparateExpansions(); }
            set { SetState_UseSeparateExpansions(value); }
        }
    
        public bool SolderMaskFromHole
        {
            get { return GetState_SolderMaskFromHole(); }
            set { SetState_SolderMaskFromHole(value); }
        }
    
        public bool IsTentingTop
        {
            get { return GetState_IsTentingTop(); }
            set { SetState_IsTentingTop(value); }
        }
    
        public bool IsTentingBottom
        {
            get { return GetState_IsTentingBottom(); }
            set { SetState_IsTentingBottom(value); }
        }
        /// <summary>
        /// Typed view of the inherited field, cast on every access; an object of another type
        /// throws InvalidCastException.
        /// </summary>
        internal new Rule_SolderMaskExpansion_intf.ISolderMaskExpansionRuleImplementation Implementation => (Rule_SolderMaskExpansion_intf.ISolderMaskExpansionRuleImplementation)implementation;
    }
}
