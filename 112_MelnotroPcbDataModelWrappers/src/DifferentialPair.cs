/*
 * Presents a differential pair as a managed Primitive whose state lives in an implementation
 * object created through NativeImplementationFactory. Each public property goes through a private
 * GetState_/SetState_ helper that forwards through the Implementation cast. Net values cross the
 * boundary in two ways: outgoing, a managed Net is unwrapped to its own Implementation, and a null
 * Net is sent as null instead of being dereferenced; incoming, returned implementations are
 * wrapped with BaseWrapper.GetManagedWrapper. PairAverageLength and UseDelayUnits have getters
 * only. Operations such as Reroute, the net changes and net selection are delegated whole to the
 * implementation.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class DifferentialPair : Primitive
    {
        /// <summary>
        /// Passes two false flags to Primitive and then does the creation here.
        /// InvokeCreateImplementation has to come first because InitAfterCreation is called on the
        /// implementation it produces.
        /// </summary>
        public DifferentialPair(): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Uses the same order, but initialises the fresh implementation from the given data-model
        /// primitive rather than from defaults.
        /// </summary>
        public DifferentialPair(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Adds no creation step of its own; CreateDefault relies on this to build an instance
        /// without calling InvokeCreateImplementation or InitAfterCreation in this class.
        /// </summary>
        protected DifferentialPair(bool dummy1, bool dummy2): base(false, false)
        {
        }

        /// <summary>
        /// The new modifier hides any inherited CreateDefault, so this static call returns a
        /// DifferentialPair.
        /// </summary>
        internal static new DifferentialPair CreateDefault()
        {
            return new DifferentialPair(false, false);
        }

        /// <summary>
        /// Requests a differential-pair implementation with IntPtr.Zero, records it in the
        /// inherited implementation field and links it back to this wrapper before returning it.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateDifferentialPairImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        private string GetState_Name()
        {
            return Implementation.GetState_Name();
        }

        /// <summary>
        /// Wraps the returned implementation so callers receive a managed Net, never the
        /// implementation type.
        /// </summary>
        private Net GetState_PositiveNet()
        {
            return BaseWrapper.GetManagedWrapper<Net>(Implementation.GetState_PositiveNet());
        }

        private Net GetState_NegativeNet()
        {
            return BaseWrapper.GetManagedWrapper<Net>(Implementation.GetState_NegativeNet());
        }

        private string GetState_PositiveNetName()
        {
            return Implementation.GetState_PositiveNetName();
        }

        private string GetState_NegativeNetName()
        {
            return Implementation.GetState_NegativeNetName();
        }

        private bool GetState_GatherControl()
        {
            return Implementation.GetState_GatherControl();
        }

        private void SetState_Name(string aName)
        {
            Implementation.SetState_Name(aName);
        }

        /// <summary>
        /// Unwraps the managed Net so the implementation receives the Net's own implementation
        /// object; a null argument is forwarded as null.
        /// </summary>
        private void SetState_PositiveNet(Net aNet)
        {
            Implementation.SetState_PositiveNet(aNet == null ? null : aNet.Implementation);
        }

        private void SetState_NegativeNet(Net aNet)
        {
            Implementation.SetState_NegativeNet(aNet == null ? null : aNet.Implementation);
        }

        private void SetState_GatherControl(bool aBool)
        {
            Implementation.SetState_GatherControl(aBool);
        }

        private void SetState_PositiveNetName(string aName)
        {
            Implementation.SetState_PositiveNetName(aName);
        }

        private void SetState_NegativeNetName(string aName)
        {
            Implementation.SetState_NegativeNetName(aName);
        }

        private int GetState_PairAverageLength()
        {
            return Implementation.GetState_PairAverageLength();
        }

        private bool GetState_UseDelayUnits()
        {
            return Implementation.GetState_UseDelayUnits();
        }

        /// <summary>
        /// Takes a net name rather than a Net wrapper and passes the string on unchanged; the
        /// wrapper does not check whether the name exists.
        /// </summary>
        public void ChangePositiveNet(string aNewNetName)
        {
            Implementation.ChangePositiveNet(aNewNetName);
        }

        public void ChangeNegativeNet(string aNewNetName)
        {
            Implementation.ChangeNegativeNet(aNewNetName);
        }

        /// <summary>
        /// Converts in both directions: the argument is unwrapped to its implementation, with null
        /// kept as null, and the implementation returned is mapped back to a managed Net.
        /// </summary>
        public Net GetOtherNet(Net aNet)
        {
            return BaseWrapper.GetManagedWrapper<Net>(Implementation.GetOtherNet(aNet == null ? null : aNet.Implementation));
        }

        public void Reroute()
        {
            Implementation.Reroute();
        }

        /// <summary>
        /// The flag goes straight to the implementation; this wrapper keeps no selection state of
        /// its own.
        /// </summary>
        public void SetSelection_PrimitivesInNet(bool aSelected)
        {
            Implementation.SetSelection_PrimitivesInNet(aSelected);
        }

        public string Name
        {
            get
            {
                return GetState_Name();
            }

            set
            {
                SetState_Name(value);
            }
        }

        /// <summary>
        /// The getter and setter each cross to the implementation on every access, so the wrapper
        /// holds no cached Net.
        /// </summary>
        public Net PositiveNet
        {
            get
            {
                return GetState_PositiveNet();
            }

            set
            {
                SetState_PositiveNet(value);
            }
        }

        public Net NegativeNet
        {
            get
            {
                return GetState_NegativeNet();
            }

            set
            {
                SetState_NegativeNet(value);
            }
        }

        public bool GatherControl
        {
            get
            {
                return GetState_GatherControl();
            }

            set
            {
                SetState_GatherControl(value);
            }
        }

        /// <summary>
        /// Exposed alongside PositiveNet as a separate string pass-through; this class does not
        /// keep the two in step.
        /// </summary>
        public string PositiveNetName
        {
            get
            {
                return GetState_PositiveNetName();
            }

            set
            {
                SetState_PositiveNetName(value);
            }
        }

        public string NegativeNetName
        {
            get
            {
                return GetState_NegativeNetName();
            }

            set
            {
                SetState_NegativeNetName(value);
            }
        }

        /// <summary>
        /// Read-only: there is no setter, so each read returns whatever the implementation reports
        /// at that moment.
        /// </summary>
        public int PairAverageLength
        {
            get
            {
                return GetState_PairAverageLength();
            }
        }

        public bool UseDelayUnits
        {
            get
            {
                return GetState_UseDelayUnits();
            }
        }

        /// <summary>
        /// Each access casts the shared implementation field to the differential-pair interface,
        /// and the cast throws InvalidCastException if the field holds another type.
        /// </summary>
        internal DifferentialPairObj_intf.IDifferentialPairImplementation Implementation
        {
            get
            {
                return (DifferentialPairObj_intf.IDifferentialPairImplementation)implementation;
            }
        }
    }
}
