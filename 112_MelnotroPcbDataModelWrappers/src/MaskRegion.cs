/*
 * Wraps a native mask-region object as a PolyRegion, creating the native side through the shared
 * factory and linking it back to this wrapper. The public constructors create the native object
 * and then initialise it, either empty or from an IPCBDM_Primitive; the protected flag constructor
 * and CreateDefault do neither step.
 */
using PCBDataModel.Interfaces.Primitive;
using BaseImplementation_intf;
using PositiveSolderMask_intf;
using Datalib0_intf;
using MaskingCommon_intf;
using Nullable_intf;
using RT_PCB;
using RT_Workspace;
using RuleClassification_intf;
using Workspace_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class MaskRegion : PolyRegion
    {
        public MaskRegion(): base(false, false)
        {
            // Creation must come before InitAfterCreation, because Implementation casts the field
            // that CreateImplementation fills.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
            return;
        }

        public MaskRegion(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
            return;
        }

        protected MaskRegion(bool dummy1, bool dummy2): base(false, false)
        {
            return;
        }

        internal new static MaskRegion CreateDefault()
        {
            // No factory call is made on this path, so the returned wrapper gets no implementation
            // from this class.
            return new MaskRegion(false, false);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateMaskRegionImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal IMaskRegionImplementation Implementation
        {
            get { return (IMaskRegionImplementation)implementation; }
        }
    }
}
