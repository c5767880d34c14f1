using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Acute angle violation
    /// </summary>
    public class AcuteAngleViolation : CenteredCustomDrawnViolation
    {
        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public AcuteAngleViolation(Primitive aRule, Primitive prim1, Primitive prim2, Primitive prim3, TCoordPointWrapper aCentre, double aViolAngle, TV7_LayerWrapper aViolLayer) : base(false, false) 
        {
            InvokeCreateImplementation();
            // The rule and the three primitives are each passed as null when they are null, and no
            // check is made here on the angle or centre.
            Implementation.InitAfterCreation_IAcuteAngleViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, prim3?.Implementation, aCentre, aViolAngle, aViolLayer);
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public AcuteAngleViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false) 
        {
            InvokeCreateImplementation();
            // This overload reuses the generic violation initializer, so angle, centre and layer
            // are left to native defaults.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public AcuteAngleViolation() : base(false, false) 
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public AcuteAngleViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false) 
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }


        /// <summary>
        /// Creates no implementation; it is used by CreateDefault and by subclasses that build
        /// their own.
        /// </summary>
        protected AcuteAngleViolation(bool dummy1, bool dummy2) : base(false, false) { }


        internal static AcuteAngleViolation CreateDefault()
        {
            return new AcuteAngleViolation(false, false);
        }


        private double GetProperty_Angle()
        {
            return Implementation.GetProperty_Angle();
        }

        private void SetProperty_Angle(double aValue)
        {
            Implementation.SetProperty_Angle(aValue);
        }

        private Primitive GetProperty_HelperPrim()
        {
            // Reading maps the native helper primitive to its managed wrapper; setting null clears
            // it on the native side.
            return GetManagedWrapper<Primitive>(Implementation.GetProperty_HelperPrim());
        }

        private void SetProperty_HelperPrim(Primitive aValue)
        {
            Implementation.SetProperty_HelperPrim(aValue?.Implementation);
        }
        #region Overridden functions
        /// <summary>
        /// Create the interface implementation (Invoked by the interface wrapper's constructor)
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() // Invoked by the interface wrapper's constructor
        {
            // This overrides every base factory, so one native acute-angle object backs all levels
            // of the hierarchy for this instance.
            implementation = NativeImplementationFactory.Instance.CreateAcuteAngleViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Exported properties


        /// <summary>
        /// Helper primitive of the violation.
        /// </summary>
        public Primitive HelperPrim
        {
            get { return GetProperty_HelperPrim(); }
            set { SetProperty_HelperPrim(value); }
        }


        /// <summary>
        /// Angle of the violation.
        /// </summary>
        public double Angle
        {
            // The angle is passed as a double with no range check; its units are whatever the
            // native side uses.
            get { return GetProperty_Angle(); }
            set { SetProperty_Angle(value); }
        }

        #endregion

        internal new AcuteAngleViolation_intf.IAcuteAngleViolationImplementation Implementation
        {
            get
            {
                return (AcuteAngleViolation_intf.IAcuteAngleViolationImplementation)implementation;
            }
        }
    }
}
