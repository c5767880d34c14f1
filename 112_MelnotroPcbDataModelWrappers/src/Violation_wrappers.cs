
/*
 * Managed wrapper classes for design-rule violations whose state lives in implementation objects
 * made by NativeImplementationFactory. Each public constructor chains to the base class's
 * protected (bool, bool) constructor, calls InvokeCreateImplementation, and then calls the one
 * InitAfterCreation method that matches its argument list. CreateImplementation asks the factory
 * for the implementation that matches the class, stores it in the inherited implementation field
 * and calls SetManagedWrapper(this) on it. Every property and method forwards through an
 * Implementation property that casts that field to the class's own interface, so the wrapper keeps
 * no copies of values. CreateDefault uses the (bool, bool) constructor, whose body runs none of
 * these steps.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Wraps an unplated-pad violation. Its Implementation casts to an interface in the
    /// BrokenNetViolation_intf namespace, and the argument list decides which of four
    /// initialisations the constructor runs.
    /// </summary>
    public class UnplatedPadViolation : DisconnectedSubnetsViolation
    {
        /// <summary>
        /// The rule and both primitives are passed as their Implementation objects, so a null
        /// wrapper reaches InitAfterCreation_IUnplatedPadViolationImplementation as null. The four
        /// integers and the flag are passed unchanged.
        /// </summary>
        public UnplatedPadViolation(Primitive aRule, Primitive aPrim1, Primitive aPrim2, int ax1, int ay1, int ax2, int ay2, bool aIsBadConnection) : base(false, false)
        {
            // Must run before the next line: Implementation casts the implementation field that
            // CreateImplementation fills in, and the Init call dereferences that cast.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IUnplatedPadViolationImplementation(aRule?.Implementation, aPrim1?.Implementation, aPrim2?.Implementation, ax1, ay1, ax2, ay2, aIsBadConnection);
        }
        
        /// <summary>
        /// Generic rule-plus-two-primitives form. It calls the violation-level
        /// InitAfterCreation_IViolationImplementation, so none of the four integers or the flag is
        /// supplied.
        /// </summary>
        public UnplatedPadViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        
        /// <summary>
        /// Parameterless form: InitAfterCreation gets no rule or primitives, so whatever data the
        /// violation holds comes from the native side.
        /// </summary>
        public UnplatedPadViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        
        /// <summary>
        /// Builds the wrapper around an existing data-model primitive. aDMPrimitive is handed to
        /// InitAfterCreation as given, with no null check on this side.
        /// </summary>
        public UnplatedPadViolation(global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        
        /// <summary>
        /// Empty body, so a caller that chains here gets no implementation from this class. It is
        /// left to that caller's own constructor to create one and initialise it.
        /// </summary>
        protected UnplatedPadViolation(bool dummy1, bool dummy2) : base(false, false)
        { }
        
        /// <summary>
        /// Returns a wrapper built through the empty (false, false) constructor, so neither
        /// InvokeCreateImplementation nor any InitAfterCreation call runs for it here.
        /// </summary>
        internal static UnplatedPadViolation CreateDefault()
        {
            UnplatedPadViolation result = new UnplatedPadViolation(false, false);
            return result;
        }
        
        /// <summary>
        /// Passes IntPtr.Zero to the unplated-pad factory method. The result is stored in the
        /// inherited field that Implementation reads, and SetManagedWrapper links the native object
        /// back to this wrapper before the result is returned.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateUnplatedPadViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        
        /// <summary>
        /// Hides the base class's Implementation with a cast to
        /// IUnplatedPadViolationImplementation. The explicit cast throws InvalidCastException if
        /// the stored object does not implement that interface.
        /// </summary>
        internal BrokenNetViolation_intf.IUnplatedPadViolationImplementation Implementation
        {
            get
            {
                return ((BrokenNetViolation_intf.IUnplatedPadViolationImplementation)(implementation));
            }
        }
    }

    /// <summary>
    /// Adds a ConnectedCopper Group to the violation. The Group crosses to the native object as its
    /// implementation and comes back as a managed wrapper. DeadCopperSplitPlaneViolation derives
    /// from this class and inherits these members.
    /// </summary>
    public class BrokenSplitPlaneViolation : BaseCustomDrawnViolation
    {
        /// <summary>
        /// This form passes one primitive plus the Group, where the next overload passes two
        /// primitives. A null aConnectedStripObject reaches
        /// InitAfterCreation_IBrokenSplitPlaneViolationImplementation as null through the ?.
        /// operator.
        /// </summary>
        public BrokenSplitPlaneViolation(Primitive aRule, Primitive p1, Group aConnectedStripObject) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IBrokenSplitPlaneViolationImplementation(aRule?.Implementation, p1?.Implementation, aConnectedStripObject?.Implementation);
        }
        
        /// <summary>
        /// Same rule-plus-two-primitives form as the other wrappers. It supplies no Group, so
        /// ConnectedCopper is not set by this constructor.
        /// </summary>
        public BrokenSplitPlaneViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        
        /// <summary>
        /// No arguments reach the native init here. ConnectedCopper can still be assigned later
        /// through its setter.
        /// </summary>
        public BrokenSplitPlaneViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        
        /// <summary>
        /// Wraps an existing data-model primitive. The argument goes through unchanged.
        /// </summary>
        public BrokenSplitPlaneViolation(global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        
        /// <summary>
        /// DeadCopperSplitPlaneViolation chains here. The empty body means this class creates
        /// nothing itself, and the derived override of CreateImplementation decides which factory
        /// method is used.
        /// </summary>
        protected BrokenSplitPlaneViolation(bool dummy1, bool dummy2) : base(false, false)
        { }
        
        /// <summary>
        /// Internal helper that returns a BrokenSplitPlaneViolation whose constructor has created
        /// and initialised no implementation.
        /// </summary>
        internal static BrokenSplitPlaneViolation CreateDefault()
        {
            BrokenSplitPlaneViolation result = new BrokenSplitPlaneViolation(false, false);
            return result;
        }
        
        /// <summary>
        /// Reads the native Group implementation, casts it to IBaseImplementation and maps it
        /// through BaseWrapper.GetManagedWrapper&lt;Group&gt;. Callers therefore get a Group
        /// wrapper rather than the raw interface.
        /// </summary>
        private Group GetProperty_ConnectedCopper()
        {
            Group result;
            result = BaseWrapper.GetManagedWrapper<Group>(((BaseImplementation_intf.IBaseImplementation)(Implementation.GetProperty_ConnectedCopper())));
            return result;
        }
        
        /// <summary>
        /// Sends the Group's Implementation to the native setter. Assigning null sends null,
        /// because of the ?. operator.
        /// </summary>
        private void SetProperty_ConnectedCopper(Group aValue)
        {
            Implementation.SetProperty_ConnectedCopper(aValue?.Implementation);
        }
        
        /// <summary>
        /// Calls the split-plane factory method. SetManagedWrapper records this wrapper on the
        /// native object, the same kind of link that GetManagedWrapper&lt;Group&gt; relies on in
        /// GetProperty_ConnectedCopper.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateBrokenSplitPlaneViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        
        /// <summary>
        /// Every get asks the native side again and every set writes through at once. The wrapper
        /// keeps no copy of the Group.
        /// </summary>
        public Group ConnectedCopper
        {
            get
            {
                Group result = GetProperty_ConnectedCopper();
                return result;
            }
            set
            {
                SetProperty_ConnectedCopper(value);
            }
        }
        
        /// <summary>
        /// Non-virtual, so members declared in this class, such as ConnectedCopper, use this cast
        /// even on a DeadCopperSplitPlaneViolation. That subclass's implementation must therefore
        /// also implement IBrokenSplitPlaneViolationImplementation.
        /// </summary>
        internal BrokenSplitPlaneViolation_intf.IBrokenSplitPlaneViolationImplementation Implementation
        {
            get
            {
                return ((BrokenSplitPlaneViolation_intf.IBrokenSplitPlaneViolationImplementation)(implementation));
            }
        }
    }

    /// <summary>
    /// Split-plane variant that keeps the ConnectedCopper members of its base class. It differs
    /// only in the factory method it calls and the interface its Implementation casts to.
    /// </summary>
    public class DeadCopperSplitPlaneViolation : BrokenSplitPlaneViolation
    {
        /// <summary>
        /// Takes the same arguments as the base class's Group constructor but sends them to
        /// InitAfterCreation_IDeadCopperSplitPlaneViolationImplementation. base(false, false) lands
        /// in the base class's empty constructor, so no split-plane implementation is created
        /// before this one.
        /// </summary>
        public DeadCopperSplitPlaneViolation(Primitive aRule, Primitive p1, Group aConnectedStripObject) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IDeadCopperSplitPlaneViolationImplementation(aRule?.Implementation, p1?.Implementation, aConnectedStripObject?.Implementation);
        }
        
        /// <summary>
        /// Generic three-primitive initialisation, reached through this class's dead-copper
        /// interface.
        /// </summary>
        public DeadCopperSplitPlaneViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        
        /// <summary>
        /// Parameterless initialisation. The rule, primitive and Group are all left to later
        /// setters or to the native side.
        /// </summary>
        public DeadCopperSplitPlaneViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        
        /// <summary>
        /// Data-model primitive form, passed through unchanged like the base class's version.
        /// </summary>
        public DeadCopperSplitPlaneViolation(global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        
        /// <summary>
        /// Empty chaining constructor, used only by CreateDefault in this class.
        /// </summary>
        protected DeadCopperSplitPlaneViolation(bool dummy1, bool dummy2) : base(false, false)
        { }
        
        /// <summary>
        /// Returns a dead-copper wrapper without running the create-and-initialise steps.
        /// </summary>
        internal static DeadCopperSplitPlaneViolation CreateDefault()
        {
            DeadCopperSplitPlaneViolation result = new DeadCopperSplitPlaneViolation(false, false);
            return result;
        }
        
        /// <summary>
        /// Virtual dispatch selects this override, so a DeadCopperSplitPlaneViolation gets the
        /// dead-copper native object even though ConnectedCopper is implemented in the base class.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateDeadCopperSplitPlaneViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        
        /// <summary>
        /// Hides BrokenSplitPlaneViolation.Implementation. Only code declared in this class sees
        /// the dead-copper interface, while inherited members keep casting to the base interface.
        /// </summary>
        internal BrokenSplitPlaneViolation_intf.IDeadCopperSplitPlaneViolationImplementation Implementation
        {
            get
            {
                return ((BrokenSplitPlaneViolation_intf.IDeadCopperSplitPlaneViolationImplementation)(implementation));
            }
        }
    }

    /// <summary>
    /// Wraps a clearance violation. Two constructors carry the violating points and the layer, one
    /// of them also a gap value. The properties expose arrow lines, V-lines, text placement, item
    /// names and item types, all supplied by the native object. ComponentClearanceViolation derives
    /// from this class.
    /// </summary>
    public class ClearanceViolation : CenteredCustomDrawnViolation
    {
        /// <summary>
        /// aIsHoleClearanceViolation is optional and defaults to false. The two point wrappers and
        /// the layer wrapper pass through unchanged, while the rule and the primitives are
        /// unwrapped with ?.Implementation.
        /// </summary>
        public ClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }
        
        /// <summary>
        /// Same as the constructor above with aGap inserted after the primitives. This is the only
        /// ClearanceViolation constructor that passes a gap, and Gap has no setter.
        /// </summary>
        public ClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }
        
        /// <summary>
        /// Generic rule-plus-two-primitives form. No points, layer, gap or hole flag are supplied
        /// here.
        /// </summary>
        public ClearanceViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        
        /// <summary>
        /// Parameterless form. IsHoleClearanceViolation, ViolationPt1 and the other settable values
        /// can still be written afterwards.
        /// </summary>
        public ClearanceViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        
        /// <summary>
        /// Data-model primitive form, passed through unchanged.
        /// </summary>
        public ClearanceViolation(global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        
        /// <summary>
        /// Empty chaining constructor. CreateDefault and ComponentClearanceViolation's constructors
        /// reach it, so this class never creates an implementation ahead of theirs.
        /// </summary>
        protected ClearanceViolation(bool dummy1, bool dummy2) : base(false, false)
        { }
        
        /// <summary>
        /// Returns a ClearanceViolation that has not been through InvokeCreateImplementation or any
        /// InitAfterCreation call.
        /// </summary>
        internal static ClearanceViolation CreateDefault()
        {
            ClearanceViolation result = new ClearanceViolation(false, false);
            return result;
        }
        
        /// <summary>
        /// The private accessor keeps the native name, which starts with a digit after
        /// GetProperty_. The public property is V1StArrowLine because a C# identifier cannot begin
        /// with a digit.
        /// </summary>
        private RT_PCB.TCoordLine GetProperty_1StArrowLine()
        {
            RT_PCB.TCoordLine result = Implementation.GetProperty_1StArrowLine();
            return result;
        }
        
        private PointArray_intf.IPointArray GetProperty_1StVLine()
        {
            PointArray_intf.IPointArray result = Implementation.GetProperty_1StVLine();
            return result;
        }
        
        private RT_PCB.TCoordLine GetProperty_2NdArrowLine()
        {
            RT_PCB.TCoordLine result = Implementation.GetProperty_2NdArrowLine();
            return result;
        }
        
        private PointArray_intf.IPointArray GetProperty_2NdVLine()
        {
            PointArray_intf.IPointArray result = Implementation.GetProperty_2NdVLine();
            return result;
        }
        
        private bool GetProperty_IsSameNet()
        {
            bool result = Implementation.GetProperty_IsSameNet();
            return result;
        }
        
        private bool GetProperty_IsShort()
        {
            bool result = Implementation.GetProperty_IsShort();
            return result;
        }
        
        private string GetProperty_ItemName1()
        {
            string result = Implementation.GetProperty_ItemName1();
            return result;
        }
        
        private string GetProperty_ItemName2()
        {
            string result = Implementation.GetProperty_ItemName2();
            return result;
        }
        
        private RT_PCB.TMatrixItemType GetProperty_ItemType1()
        {
            RT_PCB.TMatrixItemType result = Implementation.GetProperty_ItemType1();
            return result;
        }
        
        private RT_PCB.TMatrixItemType GetProperty_ItemType2()
        {
            RT_PCB.TMatrixItemType result = Implementation.GetProperty_ItemType2();
            return result;
        }
        
        private int GetProperty_RuleValue()
        {
            int result = Implementation.GetProperty_RuleValue();
            return result;
        }
        
        private double GetProperty_TextAngle()
        {
            double result = Implementation.GetProperty_TextAngle();
            return result;
        }
        
        private RT_PCB.TCoordPointWrapper GetProperty_TextLocation()
        {
            RT_PCB.TCoordPointWrapper result = Implementation.GetProperty_TextLocation();
            return result;
        }
        
        /// <summary>
        /// Forwards the native ValueIsIntit flag under that exact name, matching the setter and the
        /// public property.
        /// </summary>
        private bool GetProperty_ValueIsIntit()
        {
            bool result = Implementation.GetProperty_ValueIsIntit();
            return result;
        }
        
        private string GetProperty_ViolationText()
        {
            string result = Implementation.GetProperty_ViolationText();
            return result;
        }
        
        /// <summary>
        /// The setters from here down write straight to the native object with no check in the
        /// wrapper. For example, a null ItemName1 is passed on as null.
        /// </summary>
        private void SetProperty_IsHoleClearanceViolation(bool aValue)
        {
            Implementation.SetProperty_IsHoleClearanceViolation(aValue);
        }
        
        private void SetProperty_IsSameNet(bool aValue)
        {
            Implementation.SetProperty_IsSameNet(aValue);
        }
        
        private void SetProperty_ItemName1(string aValue)
        {
            Implementation.SetProperty_ItemName1(aValue);
        }
        
        private void SetProperty_ItemName2(string aValue)
        {
            Implementation.SetProperty_ItemName2(aValue);
        }
        
        private void SetProperty_ItemType1(RT_PCB.TMatrixItemType aValue)
        {
            Implementation.SetProperty_ItemType1(aValue);
        }
        
        private void SetProperty_ItemType2(RT_PCB.TMatrixItemType aValue)
        {
            Implementation.SetProperty_ItemType2(aValue);
        }
        
        private void SetProperty_RuleValue(int aValue)
        {
            Implementation.SetProperty_RuleValue(aValue);
        }
        
        private void SetProperty_ViolationPt1(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_ViolationPt1(aValue);
        }
        
        private void SetProperty_ViolationPt2(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_ViolationPt2(aValue);
        }
        
        private bool GetProperty_IsHoleClearanceViolation()
        {
            bool result = Implementation.GetProperty_IsHoleClearanceViolation();
            return result;
        }
        
        private RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1()
        {
            RT_PCB.TCoordPointWrapper result;
            result = Implementation.GetProperty_ViolationPt1();
            return result;
        }
        
        private RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2()
        {
            RT_PCB.TCoordPointWrapper result;
            result = Implementation.GetProperty_ViolationPt2();
            return result;
        }
        
        private void SetProperty_ValueIsIntit(bool aValue)
        {
            Implementation.SetProperty_ValueIsIntit(aValue);
        }

        /// <summary>
        /// Gap is an int, while GetState_ActualClearance returns a double. Both are read directly
        /// from the native object.
        /// </summary>
        private int GetProperty_Gap()
        {
            int result = Implementation.GetProperty_Gap();
            return result;
        }

        private int GetProperty_TextHeight()
        {
            int result = Implementation.GetProperty_TextHeight();
            return result;
        }
        
        /// <summary>
        /// Calls the clearance factory method with IntPtr.Zero, stores the result in the shared
        /// field and links it back to this wrapper before returning it.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateClearanceViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Public and virtual, unlike the property accessors. Each call goes to the native
        /// GetState_ActualClearance, with no cached result.
        /// </summary>
        public virtual double GetState_ActualClearance()
        {
            double result = Implementation.GetState_ActualClearance();
            return result;
        }

        /// <summary>
        /// IsShort, TextAngle, the arrow and V-line properties, TextLocation, ViolationText,
        /// TextHeight and Gap have getters only, so this wrapper offers no way to write them.
        /// </summary>
        public bool IsShort
        {
            get
            {
                bool result = GetProperty_IsShort();
                return result;
            }
        }
        
        public double TextAngle
        {
            get
            {
                double result = GetProperty_TextAngle();
                return result;
            }
        }
        
        public RT_PCB.TCoordLine V1StArrowLine
        {
            get
            {
                RT_PCB.TCoordLine result = GetProperty_1StArrowLine();
                return result;
            }
        }
        
        public RT_PCB.TCoordLine V2NdArrowLine
        {
            get
            {
                RT_PCB.TCoordLine result = GetProperty_2NdArrowLine();
                return result;
            }
        }
        
        /// <summary>
        /// Returns the native IPointArray interface itself, not a managed wrapper. ConnectedCopper
        /// in BrokenSplitPlaneViolation, by contrast, maps through GetManagedWrapper.
        /// </summary>
        public PointArray_intf.IPointArray V1StVLine
        {
            get
            {
                PointArray_intf.IPointArray result = GetProperty_1StVLine();
                return result;
            }
        }
        
        public PointArray_intf.IPointArray V2NdVLine
        {
            get
            {
                PointArray_intf.IPointArray result = GetProperty_2NdVLine();
                return result;
            }
        }
        
        public RT_PCB.TCoordPointWrapper TextLocation
        {
            get
            {
                RT_PCB.TCoordPointWrapper result = GetProperty_TextLocation();
                return result;
            }
        }
        
        public string ViolationText
        {
            get
            {
                string result = GetProperty_ViolationText();
                return result;
            }
        }
        
        public int TextHeight
        {
            get
            {
                int result = GetProperty_TextHeight();
                return result;
            }
        }
        
        /// <summary>
        /// Can be set after construction as well as through the constructors' optional last
        /// argument.
        /// </summary>
        public bool IsHoleClearanceViolation
        {
            get
            {
                bool result = GetProperty_IsHoleClearanceViolation();
                return result;
            }
            set
            {
                SetProperty_IsHoleClearanceViolation(value);
            }
        }
        
        /// <summary>
        /// ViolationPt1 and ViolationPt2 can be replaced after construction. Each setter forwards
        /// only its own point.
        /// </summary>
        public RT_PCB.TCoordPointWrapper ViolationPt1
        {
            get
            {
                RT_PCB.TCoordPointWrapper result = GetProperty_ViolationPt1();
                return result;
            }
            set
            {
                SetProperty_ViolationPt1(value);
            }
        }
        
        public RT_PCB.TCoordPointWrapper ViolationPt2
        {
            get
            {
                RT_PCB.TCoordPointWrapper result = GetProperty_ViolationPt2();
                return result;
            }
            set
            {
                SetProperty_ViolationPt2(value);
            }
        }
        
        public int Gap
        {
            get
            {
                int result = GetProperty_Gap();
                return result;
            }
        }
        
        /// <summary>
        /// ItemName1, ItemType1, ItemName2 and ItemType2 are written by four separate setters.
        /// Setting a name does not touch the matching type in the wrapper.
        /// </summary>
        public string ItemName1
        {
            get
            {
                string result = GetProperty_ItemName1();
                return result;
            }
            set
            {
                SetProperty_ItemName1(value);
            }
        }
        
        public RT_PCB.TMatrixItemType ItemType1
        {
            get
            {
                RT_PCB.TMatrixItemType result = GetProperty_ItemType1();
                return result;
            }
            set
            {
                SetProperty_ItemType1(value);
            }
        }
        
        public string ItemName2
        {
            get
            {
                string result = GetProperty_ItemName2();
                return result;
            }
            set
            {
                SetProperty_ItemName2(value);
            }
        }
        
        public RT_PCB.TMatrixItemType ItemType2
        {
            get
            {
                RT_PCB.TMatrixItemType result = GetProperty_ItemType2();
                return result;
            }
            set
            {
                SetProperty_ItemType2(value);
            }
        }
        
        public bool IsSameNet
        {
            get
            {
                bool result = GetProperty_IsSameNet();
                return result;
            }
            set
            {
                SetProperty_IsSameNet(value);
            }
        }
        
        public bool ValueIsIntit
        {
            get
            {
                bool result = GetProperty_ValueIsIntit();
                return result;
            }
            set
            {
                SetProperty_ValueIsIntit(value);
            }
        }
        
        public int RuleValue
        {
            get
            {
                int result = GetProperty_RuleValue();
                return result;
            }
            set
            {
                SetProperty_RuleValue(value);
            }
        }

        /// <summary>
        /// ComponentClearanceViolation and ComponentClearance1Violation inherit every property
        /// above, and those properties keep using this cast. Their implementations must therefore
        /// implement IClearanceViolationImplementation as well.
        /// </summary>
        internal ClearanceViolation_intf.IClearanceViolationImplementation Implementation
        {
            get
            {
                return ((ClearanceViolation_intf.IClearanceViolationImplementation)(implementation));
            }
        }
    }

    /// <summary>
    /// Extends the clearance wrapper with 3D data: two TPoint3D points and two TAABBD boxes, all
    /// settable after construction. It repeats the 2D clearance constructors, so a component
    /// violation can be built either way.
    /// </summary>
    public class ComponentClearanceViolation : ClearanceViolation
    {
        /// <summary>
        /// 3D form. The points and boxes pass unchanged to
        /// InitAfterCreation_IComponentClearanceViolationImplementation, and no layer, gap or hole
        /// flag is given.
        /// </summary>
        public ComponentClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D point1, global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D point2, F3Dutils.TAABBD box1, F3Dutils.TAABBD box2) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IComponentClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, point1, point2, box1, box2);
        }
        
        /// <summary>
        /// Reuses the 2D clearance initialisation through this class's Implementation, so the
        /// component interface also exposes InitAfterCreation_IClearanceViolationImplementation.
        /// The hole flag again defaults to false.
        /// </summary>
        public ComponentClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }
        
        /// <summary>
        /// The gap-carrying 2D overload. Gap stays read-only afterwards, as in the base class.
        /// </summary>
        public ComponentClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }
        
        /// <summary>
        /// Generic rule-plus-two-primitives form. Points and boxes are left unset by this wrapper.
        /// </summary>
        public ComponentClearanceViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        
        /// <summary>
        /// Parameterless form. Point1, Point2, Box1 and Box2 can be assigned later through their
        /// setters.
        /// </summary>
        public ComponentClearanceViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        
        /// <summary>
        /// Data-model primitive form, unchanged from the base class's version apart from the
        /// implementation type.
        /// </summary>
        public ComponentClearanceViolation(global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        
        /// <summary>
        /// Empty chaining constructor that ComponentClearance1Violation and CreateDefault reach. It
        /// keeps this class from creating an implementation of its own.
        /// </summary>
        protected ComponentClearanceViolation(bool dummy1, bool dummy2) : base(false, false)
        { }
        
        internal static ComponentClearanceViolation CreateDefault()
        {
            ComponentClearanceViolation result = new ComponentClearanceViolation(false, false);
            return result;
        }
        
        /// <summary>
        /// The four getters and the four setters below pass TPoint3D and TAABBD values through with
        /// no change or check.
        /// </summary>
        private global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D GetProperty_Point1()
        {
            global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D result = Implementation.GetProperty_Point1();
            return result;
        }
        
        private global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D GetProperty_Point2()
        {
            global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D result = Implementation.GetProperty_Point2();
            return result;
        }
        
        private void SetProperty_Point1(global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D aValue)
        {
            Implementation.SetProperty_Point1(aValue);
        }
        
        private void SetProperty_Point2(global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D aValue)
        {
            Implementation.SetProperty_Point2(aValue);
        }
        
        private F3Dutils.TAABBD GetProperty_Box1()
        {
            F3Dutils.TAABBD result = Implementation.GetProperty_Box1();
            return result;
        }
        
        private F3Dutils.TAABBD GetProperty_Box2()
        {
            F3Dutils.TAABBD result = Implementation.GetProperty_Box2();
            return result;
        }
        
        private void SetProperty_Box1(F3Dutils.TAABBD aValue)
        {
            Implementation.SetProperty_Box1(aValue);
        }
        
        private void SetProperty_Box2(F3Dutils.TAABBD aValue)
        {
            Implementation.SetProperty_Box2(aValue);
        }
        
        /// <summary>
        /// Virtual dispatch selects this override over ClearanceViolation's, so inherited clearance
        /// accessors run against the component implementation.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateComponentClearanceViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        
        /// <summary>
        /// Point1 and Point2 are 3D. The inherited ViolationPt1 and ViolationPt2 remain separate 2D
        /// points, each with its own native accessor.
        /// </summary>
        public global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D Point1
        {
            get
            {
                global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D result = GetProperty_Point1();
                return result;
            }
            set
            {
                SetProperty_Point1(value);
            }
        }
        
        public global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D Point2
        {
            get
            {
                global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D result = GetProperty_Point2();
                return result;
            }
            set
            {
                SetProperty_Point2(value);
            }
        }
        
        public F3Dutils.TAABBD Box1
        {
            get
            {
                F3Dutils.TAABBD result = GetProperty_Box1();
                return result;
            }
            set
            {
                SetProperty_Box1(value);
            }
        }
        
        public F3Dutils.TAABBD Box2
        {
            get
            {
                F3Dutils.TAABBD result = GetProperty_Box2();
                return result;
            }
            set
            {
                SetProperty_Box2(value);
            }
        }
        
        /// <summary>
        /// Hides ClearanceViolation.Implementation. Members declared here use the component
        /// interface, and inherited members use the clearance interface.
        /// </summary>
        internal ComponentClearanceViolation_intf.IComponentClearanceViolationImplementation Implementation
        {
            get
            {
                return ((ComponentClearanceViolation_intf.IComponentClearanceViolationImplementation)(implementation));
            }
        }
    }

    /// <summary>
    /// Adds no properties of its own. It repeats every ComponentClearanceViolation constructor but
    /// asks the factory for the ComponentClearance1Violation implementation, while Point1, Box1 and
    /// the clearance members come from its base classes.
    /// </summary>
    public class ComponentClearance1Violation : ComponentClearanceViolation
    {
        /// <summary>
        /// The object behind this call is the ComponentClearance1Violation implementation, yet it
        /// is initialised through the component-level method, reached via the
        /// IComponentClearance1ViolationImplementation cast.
        /// </summary>
        public ComponentClearance1Violation(Primitive aRule, Primitive prim1, Primitive prim2, global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D point1, global::Melnotro.Pcb.Common.RT_Geometry.TPoint3D point2, F3Dutils.TAABBD box1, F3Dutils.TAABBD box2) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IComponentClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, point1, point2, box1, box2);
        }
        
        /// <summary>
        /// 2D clearance initialisation reached through the 1-variant interface. The hole flag
        /// defaults to false.
        /// </summary>
        public ComponentClearance1Violation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }
        
        /// <summary>
        /// Gap-carrying 2D form, identical in arguments to the base class's overload.
        /// </summary>
        public ComponentClearance1Violation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }
        
        /// <summary>
        /// Generic three-primitive initialisation.
        /// </summary>
        public ComponentClearance1Violation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        
        /// <summary>
        /// Parameterless initialisation. 3D and 2D values can be set afterwards through inherited
        /// setters.
        /// </summary>
        public ComponentClearance1Violation() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        
        /// <summary>
        /// Data-model primitive form, passed through unchanged.
        /// </summary>
        public ComponentClearance1Violation(global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        
        /// <summary>
        /// Empty chaining constructor, used here only by CreateDefault.
        /// </summary>
        protected ComponentClearance1Violation(bool dummy1, bool dummy2) : base(false, false)
        { }
        
        /// <summary>
        /// Returns a 1-variant wrapper with no implementation created by its constructor.
        /// </summary>
        internal static ComponentClearance1Violation CreateDefault()
        {
            ComponentClearance1Violation result = new ComponentClearance1Violation(false, false);
            return result;
        }
        
        /// <summary>
        /// Selected by virtual dispatch, so the object behind every inherited accessor is the one
        /// CreateComponentClearance1ViolationImplementation returns.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateComponentClearance1ViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        
        /// <summary>
        /// For all inherited members to work, the stored object has to satisfy this interface, the
        /// component interface and the clearance interface, since each class level casts to its
        /// own.
        /// </summary>
        internal ComponentClearanceViolation_intf.IComponentClearance1ViolationImplementation Implementation
        {
            get
            {
                return ((ComponentClearanceViolation_intf.IComponentClearance1ViolationImplementation)(implementation));
            }
        }
    }

    /// <summary>
    /// Not derived from ClearanceViolation, though both derive from CenteredCustomDrawnViolation.
    /// It has its own copies of the arrow, V-line and text members, plus a violation path held as a
    /// point array and an integer actual distance.
    /// </summary>
    public class CreepageViolation : CenteredCustomDrawnViolation
    {
        /// <summary>
        /// path is already an IPointArray interface, so it goes through as is with no
        /// ?.Implementation unwrapping. aActualDistance is an int, matching the ActualDistance
        /// property.
        /// </summary>
        public CreepageViolation(Primitive aRule, Primitive prim1, Primitive prim2, PointArray_intf.IPointArray path, int aActualDistance) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ICreepageViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, path, aActualDistance);
        }
        
        /// <summary>
        /// Generic three-primitive form. It supplies no path or distance.
        /// </summary>
        public CreepageViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        
        /// <summary>
        /// Parameterless form. The path can be supplied later through ViolationPath or
        /// AddPointToViolationPath.
        /// </summary>
        public CreepageViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        
        /// <summary>
        /// Data-model primitive form, passed through unchanged.
        /// </summary>
        public CreepageViolation(global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        
        /// <summary>
        /// Empty chaining constructor, reached here only by CreateDefault.
        /// </summary>
        protected CreepageViolation(bool dummy1, bool dummy2) : base(false, false)
        { }
        
        /// <summary>
        /// Returns a creepage wrapper that has not been through InvokeCreateImplementation or any
        /// InitAfterCreation call.
        /// </summary>
        internal static CreepageViolation CreateDefault()
        {
            CreepageViolation result = new CreepageViolation(false, false);
            return result;
        }
        
        /// <summary>
        /// Same native names as the clearance accessors but called on
        /// ICreepageViolationImplementation. The digit-led names again map to V-prefixed public
        /// properties.
        /// </summary>
        private RT_PCB.TCoordLine GetProperty_1StArrowLine()
        {
            RT_PCB.TCoordLine result = Implementation.GetProperty_1StArrowLine();
            return result;
        }
        
        private PointArray_intf.IPointArray GetProperty_1StVLine()
        {
            PointArray_intf.IPointArray result = Implementation.GetProperty_1StVLine();
            return result;
        }
        
        private RT_PCB.TCoordLine GetProperty_2NdArrowLine()
        {
            RT_PCB.TCoordLine result = Implementation.GetProperty_2NdArrowLine();
            return result;
        }
        
        private PointArray_intf.IPointArray GetProperty_2NdVLine()
        {
            PointArray_intf.IPointArray result = Implementation.GetProperty_2NdVLine();
            return result;
        }
        
        private int GetProperty_ActualDistance()
        {
            int result = Implementation.GetProperty_ActualDistance();
            return result;
        }
        
        private bool GetProperty_IsShort()
        {
            bool result = Implementation.GetProperty_IsShort();
            return result;
        }
        
        private double GetProperty_TextAngle()
        {
            double result = Implementation.GetProperty_TextAngle();
            return result;
        }
        
        private int GetProperty_TextHeight()
        {
            int result = Implementation.GetProperty_TextHeight();
            return result;
        }
        
        private RT_PCB.TCoordPointWrapper GetProperty_TextLocation()
        {
            RT_PCB.TCoordPointWrapper result = Implementation.GetProperty_TextLocation();
            return result;
        }
        
        private PointArray_intf.IPointArray GetProperty_ViolationPath()
        {
            PointArray_intf.IPointArray result = Implementation.GetProperty_ViolationPath();
            return result;
        }
        
        private string GetProperty_ViolationText()
        {
            string result = Implementation.GetProperty_ViolationText();
            return result;
        }
        
        /// <summary>
        /// ActualDistance and ViolationPath are the only values this class lets callers set. The
        /// drawing and text values are read-only.
        /// </summary>
        private void SetProperty_ActualDistance(int aValue)
        {
            Implementation.SetProperty_ActualDistance(aValue);
        }
        
        private void SetProperty_ViolationPath(PointArray_intf.IPointArray aValue)
        {
            Implementation.SetProperty_ViolationPath(aValue);
        }
        
        /// <summary>
        /// Calls the creepage factory method with IntPtr.Zero and links the result back to this
        /// wrapper before returning it.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateCreepageViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        
        /// <summary>
        /// Forwards a single point to the native AddPointToViolationPath, whereas the ViolationPath
        /// setter hands over a whole IPointArray.
        /// </summary>
        public void AddPointToViolationPath(RT_PCB.TCoordPointWrapper point)
        {
            Implementation.AddPointToViolationPath(point);
        }
        
        public PointArray_intf.IPointArray ViolationPath
        {
            get
            {
                PointArray_intf.IPointArray result = GetProperty_ViolationPath();
                return result;
            }
            set
            {
                SetProperty_ViolationPath(value);
            }
        }
        
        public bool IsShort
        {
            get
            {
                bool result = GetProperty_IsShort();
                return result;
            }
        }
        
        public double TextAngle
        {
            get
            {
                double result = GetProperty_TextAngle();
                return result;
            }
        }
        
        public RT_PCB.TCoordLine V1StArrowLine
        {
            get
            {
                RT_PCB.TCoordLine result = GetProperty_1StArrowLine();
                return result;
            }
        }
        
        public RT_PCB.TCoordLine V2NdArrowLine
        {
            get
            {
                RT_PCB.TCoordLine result = GetProperty_2NdArrowLine();
                return result;
            }
        }
        
        public PointArray_intf.IPointArray V1StVLine
        {
            get
            {
                PointArray_intf.IPointArray result = GetProperty_1StVLine();
                return result;
            }
        }
        
        public PointArray_intf.IPointArray V2NdVLine
        {
            get
            {
                PointArray_intf.IPointArray result = GetProperty_2NdVLine();
                return result;
            }
        }
        
        public RT_PCB.TCoordPointWrapper TextLocation
        {
            get
            {
                RT_PCB.TCoordPointWrapper result = GetProperty_TextLocation();
                return result;
            }
        }
        
        public string ViolationText
        {
            get
            {
                string result = GetProperty_ViolationText();
                return result;
            }
        }
        
        public int TextHeight
        {
            get
            {
                int result = GetProperty_TextHeight();
                return result;
            }
        }
        
        /// <summary>
        /// An int, like Gap on ClearanceViolation. This class has no double-valued counterpart to
        /// GetState_ActualClearance.
        /// </summary>
        public int ActualDistance
        {
            get
            {
                int result = GetProperty_ActualDistance();
                return result;
            }
            set
            {
                SetProperty_ActualDistance(value);
            }
        }
        
        /// <summary>
        /// Every member declared in this class goes through this cast, so the creepage
        /// implementation must implement ICreepageViolationImplementation.
        /// </summary>
        internal CreepageViolation_intf.ICreepageViolationImplementation Implementation
        {
            get
            {
                return ((CreepageViolation_intf.ICreepageViolationImplementation)(implementation));
            }
        }
    }

    /// <summary>
    /// Derives from DiffPairsViolation and declares no properties. It differs by its factory method
    /// and by a constructor that takes a LayerToGPCPolygonWrapper.
    /// </summary>
    public class DaisyChainStubViolation : DiffPairsViolation
    {
        /// <summary>
        /// aUncoupledPolys is unwrapped with ?.Implementation like the rule and the primitives, so
        /// a null wrapper reaches InitAfterCreation_IDaisyChainStubViolationImplementation as null.
        /// </summary>
        public DaisyChainStubViolation(Primitive aRule, Primitive prim1, Primitive prim2, LayerToGPCPolygonWrapper aUncoupledPolys) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IDaisyChainStubViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aUncoupledPolys?.Implementation);
        }
        
        /// <summary>
        /// Generic three-primitive form. It supplies no polygon wrapper.
        /// </summary>
        public DaisyChainStubViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }
        
        /// <summary>
        /// Parameterless initialisation with no rule, primitives or polygons.
        /// </summary>
        public DaisyChainStubViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        
        /// <summary>
        /// Data-model primitive form, passed through unchanged.
        /// </summary>
        public DaisyChainStubViolation(global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        
        /// <summary>
        /// Empty chaining constructor, reached here only by CreateDefault.
        /// </summary>
        protected DaisyChainStubViolation(bool dummy1, bool dummy2) : base(false, false)
        { }
        
        /// <summary>
        /// Returns a daisy-chain wrapper whose constructor created no implementation.
        /// </summary>
        internal static DaisyChainStubViolation CreateDefault()
        {
            DaisyChainStubViolation result = new DaisyChainStubViolation(false, false);
            return result;
        }
        
        /// <summary>
        /// Calls the daisy-chain factory method with IntPtr.Zero, stores the result in the shared
        /// field and links it back to this wrapper.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateDaisyChainStubViolationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        
        /// <summary>
        /// Only the constructors in this class use this cast. Any other member of the class comes
        /// from DiffPairsViolation and its bases.
        /// </summary>
        internal DaisyChainStubViolation_intf.IDaisyChainStubViolationImplementation Implementation
        {
            get
            {
                return ((DaisyChainStubViolation_intf.IDaisyChainStubViolationImplementation)(implementation));
            }
        }
    }
}
