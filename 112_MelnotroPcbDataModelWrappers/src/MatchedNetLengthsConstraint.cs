/*
 * Wraps a matched-net-lengths rule whose settings and checks all live in a native implementation
 * created through NativeImplementationFactory. Construction creates and links the implementation,
 * then initialises it empty or from a data-model primitive; only after that are the properties and
 * methods usable. Each property pairs a private GetState_ and SetState_ helper that forwards to
 * the implementation without caching or validation. The public methods take managed Primitive
 * wrappers, hand their implementations to the native side, and wrap any returned implementation
 * back into a managed object with BaseWrapper.GetManagedWrapper.
 */
#nullable disable
using System;
using System.Linq;
using PCBDataModel_Interfaces_Primitive = PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// .NET wrapper for C++ MatchedNetLengthsConstraint
    /// </summary>
    public class MatchedNetLengthsConstraint : Rule
    {
        #region constructors of MatchedNetLengthsConstraint
        public MatchedNetLengthsConstraint() : base(false,false)
        {
            InvokeCreateImplementation();
            // The order matters: Implementation is a cast of the field CreateImplementation sets,
            // so InitAfterCreation would otherwise run on an unset field.
            Implementation.InitAfterCreation();
        }

        public MatchedNetLengthsConstraint(PCBDataModel_Interfaces_Primitive.IPCBDM_Primitive aDMPrimitive) : base(false,false)  // instantiate a master specific to DM primitive, NOT native PCB!
        {
            InvokeCreateImplementation();
            // The primitive is forwarded without a null check in this class.
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // called by CreateDefault for this master because C++ ctor must be called from here
        protected MatchedNetLengthsConstraint( bool dummy1, bool dummy2) : base(false,false)
        {
        }

        internal static new MatchedNetLengthsConstraint CreateDefault() //AD17
        {
            // No implementation is created or initialised on this path, unlike the public
            // constructors; new hides the base CreateDefault so the return type is this class.
            return new MatchedNetLengthsConstraint( false, false);
        }

        private int GetState_Amplitude()
        {
            return Implementation.GetState_Amplitude();
        }

        private bool GetState_CheckNetsInDiffPair()
        {
            return Implementation.GetState_CheckNetsInDiffPair();
        }

        private double GetState_DelayTolerance()
        {
            return Implementation.GetState_DelayTolerance();
        }

        private int GetState_Gap()
        {
            return Implementation.GetState_Gap();
        }

        private double GetState_PhaseDelayTolerance()
        {
            return Implementation.GetState_PhaseDelayTolerance();
        }

        private int GetState_PhaseDistance()
        {
            return Implementation.GetState_PhaseDistance();
        }

        private bool GetState_PhaseMatching()
        {
            return Implementation.GetState_PhaseMatching();
        }

        private int GetState_PhaseTolerance()
        {
            return Implementation.GetState_PhaseTolerance();
        }

        private RT_PCB.TLengthenerStyle GetState_Style()
        {
            return Implementation.GetState_Style();
        }

        private string GetState_TargetSourceClassName()
        {
            return Implementation.GetState_TargetSourceClassName();
        }

        private string GetState_TargetSourceName()
        {
            return Implementation.GetState_TargetSourceName();
        }

        private int GetState_Tolerance()
        {
            return Implementation.GetState_Tolerance();
        }

        private bool GetState_UseDelayUnits()
        {
            return Implementation.GetState_UseDelayUnits();
        }

        private void SetState_Amplitude(int aValue)
        {
            Implementation.SetState_Amplitude(aValue);
        }

        private void SetState_CheckNetsInDiffPair(bool aValue)
        {
            Implementation.SetState_CheckNetsInDiffPair(aValue);
        }

        private void SetState_DelayTolerance(double aValue)
        {
            Implementation.SetState_DelayTolerance(aValue);
        }

        private void SetState_Gap(int aValue)
        {
            Implementation.SetState_Gap(aValue);
        }

        private void SetState_PhaseDelayTolerance(double aValue)
        {
            Implementation.SetState_PhaseDelayTolerance(aValue);
        }

        private void SetState_PhaseDistance(int aValue)
        {
            Implementation.SetState_PhaseDistance(aValue);
        }

        private void SetState_PhaseMatching(bool aValue)
        {
            Implementation.SetState_PhaseMatching(aValue);
        }

        private void SetState_PhaseTolerance(int aValue)
        {
            Implementation.SetState_PhaseTolerance(aValue);
        }

        private void SetState_Style(RT_PCB.TLengthenerStyle aValue)
        {
            Implementation.SetState_Style(aValue);
        }

        private void SetState_TargetSourceClassName(string aValue)
        {
            Implementation.SetState_TargetSourceClassName(aValue);
        }

        private void SetState_TargetSourceName(string aValue)
        {
            Implementation.SetState_TargetSourceName(aValue);
        }

        private void SetState_Tolerance(int aValue)
        {
            Implementation.SetState_Tolerance(aValue);
        }

        private void SetState_UseDelayUnits(bool aValue)
        {
            Implementation.SetState_UseDelayUnits(aValue);
        }

        #endregion // end block for constructors


        #region CreateImplementation for MatchedNetLengthsConstraint

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateMatchedNetLengthsConstraintImplementation(IntPtr.Zero);
            // Links the implementation to this wrapper; the field was already assigned on the line
            // above, so Implementation is valid from here on.
            implementation.SetManagedWrapper(this);

            return implementation;
        }
        #endregion // MatchedNetLengthsConstraint


        #region All Methods from implementation
        /// <summary>
        /// Null-conditional access lets a null primitive through as a null argument instead of
        /// throwing here; for example, MatchLengthForFromTo(a, null) sends a.Implementation and
        /// null. The result is converted into a managed BaseCustomDrawnViolation by
        /// GetManagedWrapper.
        /// </summary>
        public BaseCustomDrawnViolation MatchLengthForFromTo(Primitive p1, Primitive p2)
        {
            return BaseWrapper.GetManagedWrapper<BaseCustomDrawnViolation>(Implementation.MatchLengthForFromTo(p1?.Implementation, p2?.Implementation));
        }

        /// <summary>
        /// Same argument handling as MatchLengthForFromTo, calling the implementation's
        /// MatchLengthForNet and wrapping its result the same way.
        /// </summary>
        public BaseCustomDrawnViolation MatchLengthForNet(Primitive p1, Primitive p2)
        {
            return BaseWrapper.GetManagedWrapper<BaseCustomDrawnViolation>(Implementation.MatchLengthForNet(p1?.Implementation, p2?.Implementation));
        }

        /// <summary>
        /// Returns the implementation's bool directly; nothing is wrapped, and a null primitive is
        /// forwarded as null.
        /// </summary>
        public bool AceptablePrimitives(Primitive p1, Primitive p2)
        {
            return Implementation.AceptablePrimitives(p1?.Implementation, p2?.Implementation);
        }

        /// <summary>
        /// Takes no arguments; the implementation's return value is turned into a managed Primitive
        /// by GetManagedWrapper.
        /// </summary>
        public Primitive GetPinPairWithMaximumLengthInScope()
        {
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetPinPairWithMaximumLengthInScope());
        }

        /// <summary>
        /// Returns a managed Primitive for the implementation's result, unlike TargetSourceName and
        /// TargetSourceClassName, which return strings.
        /// </summary>
        public Primitive TargetSource()
        {
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.TargetSource());
        }
        #endregion

        #region All properties from the implementation
        public int Amplitude
        {
            get
            {
                return GetState_Amplitude();
            }
            set
            {
                SetState_Amplitude(value);
            }
        }

        public int Gap
        {
            get
            {
                return GetState_Gap();
            }
            set
            {
                SetState_Gap(value);
            }
        }

        /// <summary>
        /// The enum value goes to the implementation unchanged; no range check is made here.
        /// </summary>
        public RT_PCB.TLengthenerStyle Style
        {
            get
            {
                return GetState_Style();
            }
            set
            {
                SetState_Style(value);
            }
        }

        /// <summary>
        /// Tolerance is an int while DelayTolerance is a double; the wrapper stores them through
        /// separate calls, and setting UseDelayUnits changes neither value here.
        /// </summary>
        public int Tolerance
        {
            get
            {
                return GetState_Tolerance();
            }
            set
            {
                SetState_Tolerance(value);
            }
        }

        public bool CheckNetsInDiffPair
        {
            get
            {
                return GetState_CheckNetsInDiffPair();
            }
            set
            {
                SetState_CheckNetsInDiffPair(value);
            }
        }

        public double DelayTolerance
        {
            get
            {
                return GetState_DelayTolerance();
            }
            set
            {
                SetState_DelayTolerance(value);
            }
        }

        public bool UseDelayUnits
        {
            get
            {
                return GetState_UseDelayUnits();
            }
            set
            {
                SetState_UseDelayUnits(value);
            }
        }

        /// <summary>
        /// Strings are forwarded unchanged, including null or empty ones; TargetSource is a
        /// separate method and does not read these properties in this class.
        /// </summary>
        public string TargetSourceName
        {
            get
            {
                return GetState_TargetSourceName();
            }
            set
            {
                SetState_TargetSourceName(value);
            }
        }

        public string TargetSourceClassName
        {
            get
            {
                return GetState_TargetSourceClassName();
            }
            set
            {
                SetState_TargetSourceClassName(value);
            }
        }

        /// <summary>
        /// PhaseMatching, PhaseTolerance, PhaseDelayTolerance and PhaseDistance each use their own
        /// getter and setter, so toggling PhaseMatching leaves the other three values as they were
        /// on the wrapper's side.
        /// </summary>
        public bool PhaseMatching
        {
            get
            {
                return GetState_PhaseMatching();
            }
            set
            {
                SetState_PhaseMatching(value);
            }
        }

        public int PhaseTolerance
        {
            get
            {
                return GetState_PhaseTolerance();
            }
            set
            {
                SetState_PhaseTolerance(value);
            }
        }

        public double PhaseDelayTolerance
        {
            get
            {
                return GetState_PhaseDelayTolerance();
            }
            set
            {
                SetState_PhaseDelayTolerance(value);
            }
        }

        public int PhaseDistance
        {
            get
            {
                return GetState_PhaseDistance();
            }
            set
            {
                SetState_PhaseDistance(value);
            }
        }

        /// <summary>
        /// Evaluated on every use; a null field yields null, and an implementation of another type
        /// throws InvalidCastException.
        /// </summary>
        internal new Rule_MatchedNetLengths_intf.IMatchedNetLengthsConstraintImplementation Implementation => (Rule_MatchedNetLengths_intf.IMatchedNetLengthsConstraintImplementation)implementation;
        #endregion


    } // MatchedNetLengthsConstraint class end
}
#nullable restore
