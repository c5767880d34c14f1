/*
 * Wraps a disconnected subnets violation implementation. The constructors create it, then
 * initialize it from two primitives plus two coordinate pairs and a bad-connection flag, from a
 * rule and two primitives, empty, or from a data-model primitive. The coordinates are read and
 * written through private GetProperty_ and SetProperty_ methods. The half lines, S lines and
 * IsBadConnection are read-only, and IsShort and GetRadiusForShortViolation are plain forwarding
 * methods. Nothing is cached in the wrapper; every read asks the implementation again.
 */
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Disconnected subnets violation.
    /// </summary>
    public class DisconnectedSubnetsViolation : BaseCustomDrawnViolation
    {
        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public DisconnectedSubnetsViolation(Primitive aRule, Primitive aPrim1, Primitive aPrim2, int ax1, int ay1, int ax2, int ay2, bool aIsBadConnection) : base(false, false) 
        {
            InvokeCreateImplementation();
            // Coordinates are passed in the order ax1, ay1, ax2, ay2, that is, the first point's x
            // and y and then the second point's. Getting this order wrong swaps axes silently,
            // since all four are int.
            Implementation.InitAfterCreation_IDisconnectedSubnetsViolationImplementation(aRule?.Implementation, aPrim1?.Implementation, aPrim2?.Implementation, ax1, ay1, ax2, ay2, aIsBadConnection);
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public DisconnectedSubnetsViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false) 
        {
            InvokeCreateImplementation();
            // Uses the general violation initializer, so no coordinates or bad-connection flag are
            // given.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public DisconnectedSubnetsViolation() : base(false, false) 
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public DisconnectedSubnetsViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false) 
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }


        /// <summary>
        /// Creates nothing; CreateDefault uses it to get a wrapper with no implementation made or
        /// initialized here.
        /// </summary>
        protected DisconnectedSubnetsViolation(bool dummy1, bool dummy2) : base(false, false) { }


        internal static DisconnectedSubnetsViolation CreateDefault()
        {
            return new DisconnectedSubnetsViolation(false, false);
        }


        /// <summary>
        /// Half lines come back as single TCoordLine values, while the S lines are IPointArray
        /// point lists.
        /// </summary>
        private TCoordLine GetProperty_1stHalfLine()
        {
            return Implementation.GetProperty_1stHalfLine();
        }

        private PointArray_intf.IPointArray GetProperty_1stSLine()
        {
            return Implementation.GetProperty_1stSLine();
        }

        private TCoordLine GetProperty_2ndHalfLine()
        {
            return Implementation.GetProperty_2ndHalfLine();
        }

        private PointArray_intf.IPointArray GetProperty_2ndSLine()
        {
            return Implementation.GetProperty_2ndSLine();
        }

        private bool GetProperty_IsBadConnection()
        {
            return Implementation.GetProperty_IsBadConnection();
        }

        /// <summary>
        /// Each coordinate has its own getter and setter pair, so changing one point means two
        /// separate calls to the implementation, one for x and one for y.
        /// </summary>
        private int GetProperty_x1()
        {
            return Implementation.GetProperty_x1();
        }

        private void SetProperty_x1(int aValue)
        {
            Implementation.SetProperty_x1(aValue);
        }

        private int GetProperty_x2()
        {
            return Implementation.GetProperty_x2();
        }

        private void SetProperty_x2(int aValue)
        {
            Implementation.SetProperty_x2(aValue);
        }

        private int GetProperty_y1()
        {
            return Implementation.GetProperty_y1();
        }

        private void SetProperty_y1(int aValue)
        {
            Implementation.SetProperty_y1(aValue);
        }

        private int GetProperty_y2()
        {
            return Implementation.GetProperty_y2();
        }

        private void SetProperty_y2(int aValue)
        {
            Implementation.SetProperty_y2(aValue);
        }
        #region Overridden functions
        /// <summary>
        /// Create the interface implementation (Invoked by the interface wrapper's constructor)
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() // Invoked by the interface wrapper's constructor
        {
            // Stores the new object in the shared field that Implementation casts, then links it
            // back to this wrapper before returning it.
            implementation = NativeImplementationFactory.Instance.CreateDisconnectedSubnetsViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Exported properties
        /// <summary>
        /// Get the radius of short circuit.
        /// </summary>
        public int GetRadiusForShortViolation()
        {
            // A method, not a property, and it takes no arguments; the radius is whatever the
            // implementation computes at the time of the call.
            return Implementation.GetRadiusForShortViolation();
        }


        /// <summary>
        /// Whether this is a short circuit.
        /// </summary>
        public bool IsShort()
        {
            // Here IsShort is a method, while BoardOutlineClearanceViolation exposes IsShort as a
            // property. Callers must use the call syntax on this type.
            return Implementation.IsShort();
        }


        /// <summary>
        /// vx1
        /// </summary>
        public int vx1
        {
            // vx1 maps to x1, vy1 to y1, vx2 to x2 and vy2 to y2; the public names add a v prefix
            // to the private accessor names.
            get { return GetProperty_x1(); }
            set { SetProperty_x1(value); }
        }


        /// <summary>
        /// vy1
        /// </summary>
        public int vy1
        {
            get { return GetProperty_y1(); }
            set { SetProperty_y1(value); }
        }


        /// <summary>
        /// vx2
        /// </summary>
        public int vx2
        {
            get { return GetProperty_x2(); }
            set { SetProperty_x2(value); }
        }


        /// <summary>
        /// vy2
        /// </summary>
        public int vy2
        {
            get { return GetProperty_y2(); }
            set { SetProperty_y2(value); }
        }


        /// <summary>
        /// v1stHalfLine
        /// </summary>
        public TCoordLine v1stHalfLine
        {
            // The half-line and S-line properties have getters only, so their geometry cannot be
            // set through this wrapper.
            get
            {
                return GetProperty_1stHalfLine();
            }
        }


        /// <summary>
        /// v2ndHalfLine
        /// </summary>
        public TCoordLine v2ndHalfLine
        {
            get
            {
                return GetProperty_2ndHalfLine();
            }
        }


        /// <summary>
        /// v1stSLine
        /// </summary>
        public PointArray_intf.IPointArray v1stSLine
        {
            get
            {
                return GetProperty_1stSLine();
            }
        }


        /// <summary>
        /// v2ndSLine
        /// </summary>
        public PointArray_intf.IPointArray v2ndSLine
        {
            get
            {
                return GetProperty_2ndSLine();
            }
        }


        /// <summary>
        /// IsBadConnection
        /// </summary>
        public bool IsBadConnection
        {
            get
            {
                // No setter exists; the only value this wrapper supplies for the flag is
                // aIsBadConnection in the first constructor.
                return GetProperty_IsBadConnection();
            }
        }

        #endregion

        internal new BrokenNetViolation_intf.IDisconnectedSubnetsViolationImplementation Implementation
        {
            get
            {
                // The cast target comes from BrokenNetViolation_intf. It fails with
                // InvalidCastException if the shared field holds another implementation type.
                return (BrokenNetViolation_intf.IDisconnectedSubnetsViolationImplementation)implementation;
            }
        }
    }
}
