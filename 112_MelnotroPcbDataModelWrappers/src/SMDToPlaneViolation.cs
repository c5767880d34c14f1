/*
 * Derives from SMDNeckDownViolation and reuses its initialisers, but gets its implementation
 * object from its own factory method. Each constructor chains to the base's empty two-flag
 * constructor, so creation and initialisation happen once, here. The inherited text properties use
 * the base Implementation, which casts the same field to ISMDNeckDownViolationImplementation.
 */
using Melnotro.Dxp.Interfaces;
using System;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A class that can be used to raise a SMD_to_Plane violation.
    /// </summary>
    public class SMDToPlaneViolation : SMDNeckDownViolation
    {
        public SMDToPlaneViolation(
            Primitive aRule,
            Primitive prim1,
            Primitive prim2,
            TCoordPointWrapper aViolLocation,
            TV7_LayerWrapper aViolLayer)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // Calls the neck-down initialiser through this class's Implementation, so
            // ISMDToPlaneViolationImplementation has to expose that method.
            Implementation.InitAfterCreation_ISMDNeckDownViolationImplementation((aRule?.Implementation), (prim1?.Implementation), (prim2?.Implementation), aViolLocation, aViolLayer);
        }

        public SMDToPlaneViolation(Primitive aRule, Primitive p1, Primitive p2)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IViolationImplementation((aRule?.Implementation), (p1?.Implementation), (p2?.Implementation));
        }

        public SMDToPlaneViolation()
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public SMDToPlaneViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected SMDToPlaneViolation(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static SMDToPlaneViolation CreateDefault()
        {
            return new SMDToPlaneViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSMDToPlaneViolationImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Hides the base property of the same name. Code typed as SMDNeckDownViolation still gets
        /// the base cast, which throws InvalidCastException unless the factory's object also
        /// implements ISMDNeckDownViolationImplementation.
        /// </summary>
        internal SMDToPlaneViolation_intf.ISMDToPlaneViolationImplementation Implementation
        {
            get { return (SMDToPlaneViolation_intf.ISMDToPlaneViolationImplementation)implementation; }
        }
    }
}
