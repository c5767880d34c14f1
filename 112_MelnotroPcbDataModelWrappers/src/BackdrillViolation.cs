/*
 * Wraps a backdrill violation implementation. The constructors create it and then initialize it in
 * one of four ways: full backdrill data, a rule with two primitives, empty, or from a data-model
 * primitive. Each public property calls a private GetProperty_ or SetProperty_ method, and that
 * method is the only place that touches Implementation. The geometry (rectangles, via lines, text
 * location) and the violation text are read-only, while ViolationArea, StubLength and TopOrBottom
 * can also be written. Nothing is cached in the wrapper, so each read asks the implementation
 * again.
 */
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Backdrill violation
    /// </summary>
    public class BackdrillViolation : CenteredCustomDrawnViolation
    {
        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public BackdrillViolation(Primitive aRule, Primitive prim1, Primitive prim2, TCoordRectWrapper aViolBR, TV7_LayerWrapper aViolLayer, int aBackdrill, bool aTopOrBottom) : base(false, false) 
        {
            InvokeCreateImplementation();
            // Rule and primitives are unwrapped with ?., so a null wrapper becomes a null
            // argument. The rectangle, layer, backdrill value and top/bottom flag go through as
            // given.
            Implementation.InitAfterCreation_IBackdrillViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolBR, aViolLayer, aBackdrill, aTopOrBottom);
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public BackdrillViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false) 
        {
            InvokeCreateImplementation();
            // Uses the general violation initializer, so only the rule and the two primitives are
            // supplied; none of the backdrill-specific arguments of the first constructor are
            // passed.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public BackdrillViolation() : base(false, false) 
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public BackdrillViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false) 
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }


        /// <summary>
        /// Creates nothing. CreateDefault relies on this to return a wrapper with no implementation
        /// made or initialized by this class.
        /// </summary>
        protected BackdrillViolation(bool dummy1, bool dummy2) : base(false, false) { }


        internal static BackdrillViolation CreateDefault()
        {
            return new BackdrillViolation(false, false);
        }


        private TCoordLine GetProperty_BeginViaLine()
        {
            return Implementation.GetProperty_BeginViaLine();
        }

        private TCoordLine GetProperty_EndViaLine()
        {
            return Implementation.GetProperty_EndViaLine();
        }

        private TCoordRectWrapper GetProperty_FilledRect()
        {
            return Implementation.GetProperty_FilledRect();
        }

        private int GetProperty_StubLength()
        {
            return Implementation.GetProperty_StubLength();
        }

        private TCoordRectWrapper GetProperty_StubRect()
        {
            return Implementation.GetProperty_StubRect();
        }

        private TCoordPointWrapper GetProperty_TextLocation()
        {
            return Implementation.GetProperty_TextLocation();
        }

        private bool GetProperty_TopOrBottom()
        {
            return Implementation.GetProperty_TopOrBottom();
        }

        private TCoordRectWrapper GetProperty_ViolationArea()
        {
            return Implementation.GetProperty_ViolationArea();
        }

        private string GetProperty_ViolationText()
        {
            return Implementation.GetProperty_ViolationText();
        }

        private void SetProperty_StubLength(int aValue)
        {
            Implementation.SetProperty_StubLength(aValue);
        }

        private void SetProperty_TopOrBottom(bool aValue)
        {
            Implementation.SetProperty_TopOrBottom(aValue);
        }

        private void SetProperty_ViolationArea(TCoordRectWrapper aValue)
        {
            Implementation.SetProperty_ViolationArea(aValue);
        }
        #region Overridden functions
        /// <summary>
        /// Create the interface implementation (Invoked by the interface wrapper's constructor)
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() // Invoked by the interface wrapper's constructor
        {
            // Stores the new object in the shared field that Implementation casts, then links it
            // back to this wrapper with SetManagedWrapper before returning it.
            implementation = NativeImplementationFactory.Instance.CreateBackdrillViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Exported properties
        /// <summary>
        /// FilledRect
        /// </summary>
        public TCoordRectWrapper FilledRect
        {
            // FilledRect, StubRect, TextLocation, ViolationText, BeginViaLine and EndViaLine have
            // getters only, so they can be read but not set through this wrapper.
            get
            {
                return GetProperty_FilledRect();
            }
        }


        /// <summary>
        /// Part in stub.
        /// </summary>
        public TCoordRectWrapper StubRect
        {
            get
            {
                return GetProperty_StubRect();
            }
        }


        /// <summary>
        /// Location of the center of 'Backdrill' text.
        /// </summary>
        public TCoordPointWrapper TextLocation
        {
            get
            {
                return GetProperty_TextLocation();
            }
        }


        /// <summary>
        /// Violation text.
        /// </summary>
        public string ViolationText
        {
            get
            {
                return GetProperty_ViolationText();
            }
        }


        /// <summary>
        /// BeginViaLine
        /// </summary>
        public TCoordLine BeginViaLine
        {
            get
            {
                return GetProperty_BeginViaLine();
            }
        }


        /// <summary>
        /// EndViaLine
        /// </summary>
        public TCoordLine EndViaLine
        {
            get
            {
                return GetProperty_EndViaLine();
            }
        }


        /// <summary>
        /// Violation area.
        /// </summary>
        public TCoordRectWrapper ViolationArea
        {
            // The rectangle goes to the implementation as given; the wrapper applies no checks.
            get { return GetProperty_ViolationArea(); }
            set { SetProperty_ViolationArea(value); }
        }


        /// <summary>
        /// Length of the stub.
        /// </summary>
        public int StubLength
        {
            get { return GetProperty_StubLength(); }
            // The wrapper passes any int through, including zero or negative values, without range
            // checks.
            set { SetProperty_StubLength(value); }
        }


        /// <summary>
        /// If true then from TOP layer; otherwise - BOTTOM.
        /// </summary>
        public bool TopOrBottom
        {
            get { return GetProperty_TopOrBottom(); }
            // The setter is separate from the aTopOrBottom argument given at construction; both
            // values reach the implementation.
            set { SetProperty_TopOrBottom(value); }
        }

        #endregion

        internal new BackdrillViolation_intf.IBackdrillViolationImplementation Implementation
        {
            get
            {
                // Hides the base Implementation with the backdrill interface. The cast fails with
                // InvalidCastException if the field holds another implementation type.
                return (BackdrillViolation_intf.IBackdrillViolationImplementation)implementation;
            }
        }
    }
}
