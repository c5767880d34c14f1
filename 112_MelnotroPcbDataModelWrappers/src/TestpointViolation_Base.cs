/*
 * Abstract base for testpoint violation wrappers. It holds the constructors, a read-write helper
 * primitive, and read-only violation text, text height and text location, all forwarded to the
 * implementation object through the Implementation cast. It overrides no CreateImplementation, so
 * which object gets created depends on the concrete type. Because the class is abstract, its
 * public constructors are reached only when a derived class chains to them.
 */
using Melnotro.Dxp.Interfaces;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a Testpoint_Base violation.
    /// </summary>
    public abstract class TestpointViolation_Base : CenteredCustomDrawnViolation
    {
        public TestpointViolation_Base(
            Primitive aRule,
            Primitive prim1,
            Primitive prim2,
            TV7_LayerWrapper aViolLayer,
            Primitive aHelperPrim = null)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // The layer is passed unchanged, and the helper is unwrapped with ?. like the rule and
            // primitives, so an omitted helper arrives as null.
            Implementation.InitAfterCreation_ITestpointViolation_BaseImplementation((aRule?.Implementation), (prim1?.Implementation), (prim2?.Implementation), aViolLayer, (aHelperPrim?.Implementation));
        }

        public TestpointViolation_Base(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public TestpointViolation_Base()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public TestpointViolation_Base(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// The body is empty, so chaining here skips creation and initialisation.
        /// TestpointSingleObjViolation uses it and then does both in its own constructors.
        /// </summary>
        protected TestpointViolation_Base(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        private Primitive GetProperty_HelperPrim()
        {
            // Maps the native helper back to its managed Primitive through
            // BaseWrapper.GetManagedWrapper, after casting it to IBaseImplementation. This is the
            // reverse of the setter, which hands value?.Implementation down.
            return BaseWrapper.GetManagedWrapper<Primitive>((BaseImplementation_intf.IBaseImplementation)Implementation.GetProperty_HelperPrim());
        }

        private int GetProperty_TextHeight()
        {
            return Implementation.GetProperty_TextHeight();
        }

        private RT_PCB.TCoordPointWrapper GetProperty_TextLocation()
        {
            return Implementation.GetProperty_TextLocation();
        }

        private string GetProperty_ViolationText()
        {
            return Implementation.GetProperty_ViolationText();
        }

        private void SetProperty_HelperPrim(Primitive value)
        {
            // Setting null passes null down, because of the ?. on value.
            Implementation.SetProperty_HelperPrim((value?.Implementation));
        }

        /// <summary>
        /// The helper primitive
        /// </summary>
        public Primitive HelperPrim
        {
            // Each read asks the implementation again and looks up the wrapper again, so no helper
            // is cached in this object.
            get
            {
                return GetProperty_HelperPrim();
            }
            set
            {
                SetProperty_HelperPrim(value);
            }
        }
        /// <summary>
        /// Height of the violation text
        /// </summary>
        public int vTextHeight
        {
            get
            {
                return GetProperty_TextHeight();
            }
        }
        /// <summary>
        /// Location of the violation text
        /// </summary>
        public RT_PCB.TCoordPointWrapper vTextLocation
        {
            get
            {
                return GetProperty_TextLocation();
            }
        }
        /// <summary>
        /// Violation text
        /// </summary>
        public string vViolationText
        {
            get
            {
                return GetProperty_ViolationText();
            }
        }

        /// <summary>
        /// Casts the inherited implementation field. If a derived class's field holds an object
        /// lacking this interface, every property here throws InvalidCastException.
        /// </summary>
        internal TestpointViolation_intf.ITestpointViolation_BaseImplementation Implementation
        {
            get { return (TestpointViolation_intf.ITestpointViolation_BaseImplementation)implementation; }
        }
    }
}
