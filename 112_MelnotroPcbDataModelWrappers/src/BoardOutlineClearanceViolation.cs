/*
 * Wraps a board outline clearance violation implementation. The constructors create it, then
 * initialize it from full clearance data (rule, two primitives, their clearance ids, two violation
 * points and a layer), from a rule and two primitives, empty, or from a data-model primitive. Each
 * public member forwards through a private GetProperty_ or SetProperty_ method, or for Distance
 * directly, to the implementation. Drawing data (arrow lines, V lines, text placement and size,
 * text) and IsShort are read-only. The two violation points and the two primitive ids can also be
 * written. Nothing is cached in the wrapper.
 */
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Board outline clearance violation
    /// </summary>
    public class BoardOutlineClearanceViolation : CenteredCustomDrawnViolation
    {
        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public BoardOutlineClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, TObjectClearanceId primId1, TObjectClearanceId primId2, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer) : base(false, false) 
        {
            InvokeCreateImplementation();
            // Arguments keep their pairing: prim1 goes with primId1 and aViolPt1, and prim2 goes
            // with primId2 and aViolPt2. Swapping one argument of a pair mismatches the data the
            // implementation receives.
            Implementation.InitAfterCreation_IBoardOutlineClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, primId1, primId2, aViolPt1, aViolPt2, aViolLayer);
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public BoardOutlineClearanceViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false) 
        {
            InvokeCreateImplementation();
            // Uses the general violation initializer, so no ids, points or layer are supplied,
            // unlike the first constructor.
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public BoardOutlineClearanceViolation() : base(false, false) 
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Constructor that creates the implementation, and invokes InitAfterCreation on it.
        /// </summary>
        public BoardOutlineClearanceViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false) 
        {
            InvokeCreateImplementation();
            // Creation must come first, because Implementation casts the field that creation
            // fills.
            Implementation.InitAfterCreation(aDMPrimitive);
        }


        /// <summary>
        /// Creates nothing; it only chains to the base with both flags false.
        /// </summary>
        protected BoardOutlineClearanceViolation(bool dummy1, bool dummy2) : base(false, false) { }


        internal static BoardOutlineClearanceViolation CreateDefault()
        {
            // The returned wrapper has no implementation made or initialized by this class, unlike
            // one built with the public constructors.
            return new BoardOutlineClearanceViolation(false, false);
        }


        /// <summary>
        /// The arrow-line getters return a single TCoordLine, while the V-line getters below return
        /// an IPointArray of points. Code drawing these has to treat the two kinds differently.
        /// </summary>
        private TCoordLine GetProperty_1StArrowLine()
        {
            return Implementation.GetProperty_1StArrowLine();
        }

        private PointArray_intf.IPointArray GetProperty_1StVLine()
        {
            return Implementation.GetProperty_1StVLine();
        }

        private TCoordLine GetProperty_2NdArrowLine()
        {
            return Implementation.GetProperty_2NdArrowLine();
        }

        private PointArray_intf.IPointArray GetProperty_2NdVLine()
        {
            return Implementation.GetProperty_2NdVLine();
        }

        /// <summary>
        /// Read-only: there is no SetProperty_IsShort, so the value comes only from the
        /// implementation.
        /// </summary>
        private bool GetProperty_IsShort()
        {
            return Implementation.GetProperty_IsShort();
        }

        /// <summary>
        /// The ids are passed by value as TObjectClearanceId; the wrapper does not convert them to
        /// or from Primitive wrappers.
        /// </summary>
        private TObjectClearanceId GetProperty_PrimID1()
        {
            return Implementation.GetProperty_PrimID1();
        }

        private TObjectClearanceId GetProperty_PrimID2()
        {
            return Implementation.GetProperty_PrimID2();
        }

        private double GetProperty_TextAngle()
        {
            return Implementation.GetProperty_TextAngle();
        }

        private int GetProperty_TextHeight()
        {
            return Implementation.GetProperty_TextHeight();
        }

        private TCoordPointWrapper GetProperty_TextLocation()
        {
            return Implementation.GetProperty_TextLocation();
        }

        private TCoordPointWrapper GetProperty_ViolationPt1()
        {
            return Implementation.GetProperty_ViolationPt1();
        }

        private TCoordPointWrapper GetProperty_ViolationPt2()
        {
            return Implementation.GetProperty_ViolationPt2();
        }

        private string GetProperty_ViolationText()
        {
            return Implementation.GetProperty_ViolationText();
        }

        private void SetProperty_PrimID1(TObjectClearanceId aValue)
        {
            Implementation.SetProperty_PrimID1(aValue);
        }

        private void SetProperty_PrimID2(TObjectClearanceId aValue)
        {
            Implementation.SetProperty_PrimID2(aValue);
        }

        private void SetProperty_ViolationPt1(TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_ViolationPt1(aValue);
        }

        private void SetProperty_ViolationPt2(TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_ViolationPt2(aValue);
        }
        #region Overridden functions
        /// <summary>
        /// Create the interface implementation (Invoked by the interface wrapper's constructor)
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() // Invoked by the interface wrapper's constructor
        {
            // Stores the new object in the shared field that Implementation casts, then links it
            // back to this wrapper before returning it.
            implementation = NativeImplementationFactory.Instance.CreateBoardOutlineClearanceViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Exported properties

        /// <summary>
        /// Distance of the violation.
        /// </summary>
        public int Distance()
        {
            // A method rather than a property despite the region name; each call asks the
            // implementation again, and nothing is stored.
            return Implementation.Distance();
        }


        /// <summary>
        /// Is Short.
        /// </summary>
        public bool IsShort
        {
            get
            {
                return GetProperty_IsShort();
            }
        }


        /// <summary>
        /// TextAngle
        /// </summary>
        public double TextAngle
        {
            get
            {
                return GetProperty_TextAngle();
            }
        }


        /// <summary>
        /// V1stArrowLine
        /// </summary>
        public TCoordLine V1StArrowLine
        {
            get
            {
                // V1StArrowLine reads GetProperty_1StArrowLine; the public names add a V prefix to
                // the private getter names, and the same holds for the other arrow and V lines.
                return GetProperty_1StArrowLine();
            }
        }


        /// <summary>
        /// V2ndArrowLine
        /// </summary>
        public TCoordLine V2NdArrowLine
        {
            get
            {
                return GetProperty_2NdArrowLine();
            }
        }


        /// <summary>
        /// V1stVLine
        /// </summary>
        public PointArray_intf.IPointArray V1StVLine
        {
            get
            {
                return GetProperty_1StVLine();
            }
        }


        /// <summary>
        /// V2ndVLine
        /// </summary>
        public PointArray_intf.IPointArray V2NdVLine
        {
            get
            {
                return GetProperty_2NdVLine();
            }
        }


        /// <summary>
        /// TextLocation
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
        /// Text height.
        /// </summary>
        public int TextHeight
        {
            get
            {
                // The height is returned as an int by the implementation, with no unit conversion
                // in the wrapper.
                return GetProperty_TextHeight();
            }
        }


        /// <summary>
        /// First violation location.
        /// </summary>
        public TCoordPointWrapper ViolationPt1
        {
            get { return GetProperty_ViolationPt1(); }
            // Writes the first point straight to the implementation; no check ties it to
            // ViolationPt2 or to the primitives.
            set { SetProperty_ViolationPt1(value); }
        }


        /// <summary>
        /// Second violation location.
        /// </summary>
        public TCoordPointWrapper ViolationPt2
        {
            get { return GetProperty_ViolationPt2(); }
            set { SetProperty_ViolationPt2(value); }
        }


        /// <summary>
        /// Reference to the primitive.
        /// </summary>
        public TObjectClearanceId PrimitiveID1
        {
            get { return GetProperty_PrimID1(); }
            // PrimitiveID1 maps to the PrimID1 accessors; renaming one side without the other
            // breaks only the private link, not the public API.
            set { SetProperty_PrimID1(value); }
        }


        /// <summary>
        /// Reference to the primitive.
        /// </summary>
        public TObjectClearanceId PrimitiveID2
        {
            get { return GetProperty_PrimID2(); }
            set { SetProperty_PrimID2(value); }
        }

        #endregion

        internal new BoardOutlineClearanceViolation_intf.IBoardOutlineClearanceViolationImplementation Implementation
        {
            get
            {
                // The cast fails with InvalidCastException if the shared field holds a different
                // implementation type.
                return (BoardOutlineClearanceViolation_intf.IBoardOutlineClearanceViolationImplementation)implementation;
            }
        }
    }
}
