/*
 * Wraps a native fanout-control rule implementation as a Rule subclass whose five public
 * properties each forward, through a private GetState_/SetState_ pair, to Implementation. The
 * constructors create the implementation through NativeImplementationFactory and then initialise
 * it, either empty or from a data-model primitive. That order matters because Implementation only
 * casts the field that CreateImplementation assigns.
 */
using Rule_FanoutControl_intf;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class FanoutControlRule : Rule
    {
        public FanoutControlRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public FanoutControlRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Creates no implementation and is used by CreateDefault, so that instance relies on other
        /// code assigning the implementation field before any property is read.
        /// </summary>
        protected FanoutControlRule(bool dummy1, bool dummy2) : base(false, false) { }

        internal static FanoutControlRule CreateDefault()
        {
            return new FanoutControlRule(false, false);
        }

        private TBGAFanoutDirection GetState_BGAFanoutDirection()
        {
            return this.Implementation.GetState_BGAFanoutDirection();
        }
        
        private TBGAFanoutViaMode GetState_BGAFanoutViaMode()
        {
            return this.Implementation.GetState_BGAFanoutViaMode();
        }
        
        private TFanoutDirection GetState_FanoutDirection()
        {
            return this.Implementation.GetState_FanoutDirection();
        }
        
        private TFanoutStyle GetState_FanoutStyle()
        {
            return this.Implementation.GetState_FanoutStyle();
        }
        
        private int GetState_ViaGrid()
        {
            return this.Implementation.GetState_ViaGrid();
        }
        
        private void SetState_BGAFanoutDirection(TBGAFanoutDirection aValue)
        {
            this.Implementation.SetState_BGAFanoutDirection(aValue);
        }
        
        private void SetState_BGAFanoutViaMode(TBGAFanoutViaMode aValue)
        {
            this.Implementation.SetState_BGAFanoutViaMode(aValue);
        }
        
        private void SetState_FanoutDirection(TFanoutDirection aValue)
        {
            this.Implementation.SetState_FanoutDirection(aValue);
        }
        
        private void SetState_FanoutStyle(TFanoutStyle aValue)
        {
            this.Implementation.SetState_FanoutStyle(aValue);
        }
        
        private void SetState_ViaGrid(int aValue)
        {
            this.Implementation.SetState_ViaGrid(aValue);
        }

        /// <summary>
        /// Stores the new implementation in the field that Implementation casts and registers this
        /// wrapper on it before returning it. Assigning the field here is what lets the
        /// constructors' InitAfterCreation calls work.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateFanoutControlRuleImplementation(System.IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// The enum values are passed through as given; any range check, or check that style,
        /// direction and BGA settings combine, is left to the implementation.
        /// </summary>
        public TFanoutStyle FanoutStyle
        {
            get => this.GetState_FanoutStyle();
            set => this.SetState_FanoutStyle(value);
        }
        
        public TFanoutDirection FanoutDirection
        {
            get => this.GetState_FanoutDirection();
            set => this.SetState_FanoutDirection(value);
        }
        
        public TBGAFanoutDirection BGAFanoutDirection
        {
            get => this.GetState_BGAFanoutDirection();
            set => this.SetState_BGAFanoutDirection(value);
        }
        
        public TBGAFanoutViaMode BGAFanoutViaMode
        {
            get => this.GetState_BGAFanoutViaMode();
            set => this.SetState_BGAFanoutViaMode(value);
        }
        
        /// <summary>
        /// This plain int is passed through unchanged, with no sign or zero check here.
        /// </summary>
        public int ViaGrid
        {
            get => this.GetState_ViaGrid();
            set => this.SetState_ViaGrid(value);
        }
        
        /// <summary>
        /// Casts on every access, so a null field makes the following call throw
        /// NullReferenceException.
        /// </summary>
        internal IFanoutControlRuleImplementation Implementation => (IFanoutControlRuleImplementation)this.implementation;
    }
}
