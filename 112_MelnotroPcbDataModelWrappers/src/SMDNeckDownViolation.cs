/*
 * Wraps an implementation object from NativeImplementationFactory and adds read-only access to the
 * violation's text, text height and text location. Each public constructor creates the
 * implementation before initialising it; the fullest one adds a location and a layer to the rule
 * and two primitives. The three text properties each forward through a private GetProperty_ method
 * to Implementation, so every read goes to the implementation and the wrapper caches nothing.
 */
using Melnotro.Dxp.Interfaces;
using System;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a SMD_Pad_NeckDown violation.
    /// </summary>
    public class SMDNeckDownViolation : CenteredCustomDrawnViolation
    {
        /// <summary>
        /// Passes aViolLocation and aViolLayer through unchanged, together with the ?.-unwrapped
        /// rule and primitives, to the specific initialiser instead of the generic one used by the
        /// three-primitive overload.
        /// </summary>
        public SMDNeckDownViolation(
            Primitive aRule,
            Primitive prim1,
            Primitive prim2,
            TCoordPointWrapper aViolLocation,
            TV7_LayerWrapper aViolLayer)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ISMDNeckDownViolationImplementation((aRule?.Implementation), (prim1?.Implementation), (prim2?.Implementation), aViolLocation, aViolLayer);
        }

        public SMDNeckDownViolation(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public SMDNeckDownViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public SMDNeckDownViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Does no creation or initialisation. SMDToPlaneViolation chains here so that only its own
        /// constructor creates and initialises the implementation, and does so once.
        /// </summary>
        protected SMDNeckDownViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static SMDNeckDownViolation CreateDefault()
        {
            return new SMDNeckDownViolation(false, false);
        }

        /// <summary>
        /// Each of these private getters makes a fresh call into Implementation, so repeated
        /// property reads can return different values if the implementation changes.
        /// </summary>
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

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSMDNeckDownViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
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

        internal SMDNeckDownViolation_intf.ISMDNeckDownViolationImplementation Implementation
        {
            get { return (SMDNeckDownViolation_intf.ISMDNeckDownViolationImplementation)implementation; }
        }
    }
}
