/*
 * Wraps a native component clearance rule with horizontal and vertical gaps, three boolean
 * switches and a combined parameter block. Every property reads or writes the native object
 * through a private getter and setter pair, so the wrapper holds no value. Alongside the State
 * setters, the class exposes public SetParams methods for the same five settings. The two groups
 * forward to separate native methods with no link between them here, so check the native side
 * before mixing them.
 */
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{

    public
    class ComponentClearanceConstraint : Rule
    {
        // Public constructor
        public ComponentClearanceConstraint() : base(false, false)
        {
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation();
        }

        // Creates object corresponding DataModel primitive unmanaged pointer
        public ComponentClearanceConstraint(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(aDMPrimitive);
        }

        // dummy constructor to save default behavior of compiler
        protected ComponentClearanceConstraint(bool dummy1, bool dummy2) : base(false, false)
        {
        }


        // Creates default instance
        internal static ComponentClearanceConstraint CreateDefault()
        {
            return new ComponentClearanceConstraint(false, false);
        }

        /// <summary>
        /// Gaps are plain int coordinates passed across unchanged; the wrapper makes no range or
        /// sign check.
        /// </summary>
        private int GetState_HorizontalGap()
        {
            return Implementation.GetState_HorizontalGap();
        }

        private int GetState_VerticalGap()
        {
            return Implementation.GetState_VerticalGap();
        }

        private void SetState_HorizontalGap(int aValue)
        {
            Implementation.SetState_HorizontalGap(aValue);
        }

        private void SetState_VerticalGap(int aValue)
        {
            Implementation.SetState_VerticalGap(aValue);
        }

        private bool GetState_ShowDistances()
        {
            return Implementation.GetState_ShowDistances();
        }

        private void SetState_ShowDistances(bool aValue)
        {
            Implementation.SetState_ShowDistances(aValue);
        }

        private bool GetState_DoNotCheckWithout3DBody()
        {
            return Implementation.GetState_DoNotCheckWithout3DBody();
        }

        private void SetState_DoNotCheckWithout3DBody(bool aValue)
        {
            Implementation.SetState_DoNotCheckWithout3DBody(aValue);
        }

        private bool GetState_CheckComponentBoundary()
        {
            return Implementation.GetState_CheckComponentBoundary();
        }

        private void SetState_CheckComponentBoundary(bool aValue)
        {
            Implementation.SetState_CheckComponentBoundary(aValue);
        }

        /// <summary>
        /// Params transfers the whole TComponentClearanceParameters value in a single native call,
        /// unlike the single-setting properties.
        /// </summary>
        private PrimitivesAnalysis.TComponentClearanceParameters GetState_Params()
        {
            return Implementation.GetState_Params();
        }

        private void SetState_Params(PrimitivesAnalysis.TComponentClearanceParameters aValue)
        {
            Implementation.SetState_Params(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Creates the native object with IntPtr.Zero and links it to this wrapper before
            // returning, so later Implementation casts find it.
            implementation = NativeImplementationFactory.Instance.CreateComponentClearanceConstraintImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// The five SetParams methods are setters only, taking the same types as the matching
        /// properties: coordinates for the two gaps and booleans for the three switches.
        /// </summary>
        public void SetParams_HorizontalGap(int aCoord)
        {
            Implementation.SetParams_HorizontalGap(aCoord);
        }

        public void SetParams_VerticalGap(int aCoord)
        {
            Implementation.SetParams_VerticalGap(aCoord);
        }

        public void SetParams_ShowDistances(bool aValue)
        {
            Implementation.SetParams_ShowDistances(aValue);
        }

        public void SetParams_DoNotCheckWithout3DBody(bool aValue)
        {
            Implementation.SetParams_DoNotCheckWithout3DBody(aValue);
        }

        public void SetParams_CheckComponentBoundary(bool aValue)
        {
            Implementation.SetParams_CheckComponentBoundary(aValue);
        }

        /// <summary>
        /// Writing 10 passes 10 unchanged to SetState_HorizontalGap; reading asks the native side
        /// again each time.
        /// </summary>
        public int HorizontalGap
        {
            get { return GetState_HorizontalGap(); }
            set { SetState_HorizontalGap(value); }
        }

        public int VerticalGap
        {
            get { return GetState_VerticalGap(); }
            set { SetState_VerticalGap(value); }
        }

        public bool ShowDistances
        {
            get { return GetState_ShowDistances(); }
            set { SetState_ShowDistances(value); }
        }

        public bool DoNotCheckWithout3DBody
        {
            get { return GetState_DoNotCheckWithout3DBody(); }
            set { SetState_DoNotCheckWithout3DBody(value); }
        }

        public bool CheckComponentBoundary
        {
            get { return GetState_CheckComponentBoundary(); }
            set { SetState_CheckComponentBoundary(value); }
        }

        /// <summary>
        /// Setting Params replaces the parameter block natively in one step, and reading it fetches
        /// it from the native side again.
        /// </summary>
        public PrimitivesAnalysis.TComponentClearanceParameters Params
        {
            get { return GetState_Params(); }
            set { SetState_Params(value); }
        }

        /// <summary>
        /// Casts the field filled by CreateImplementation; a native object of another type would
        /// make this cast, and so every member, throw InvalidCastException.
        /// </summary>
        internal Rule_ComponentClearance_intf.IComponentClearanceConstraintImplementation Implementation
        {
            get { return (Rule_ComponentClearance_intf.IComponentClearanceConstraintImplementation)implementation; }
        }
    }

} //namespace Melnotro.Pcb.DataModel.Wrappers
