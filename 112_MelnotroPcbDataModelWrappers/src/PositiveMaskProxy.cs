/*
 * Wraps a native positive-mask proxy that ties one layer to its PositiveMaskManager and resolves
 * the mask for it. No constructor takes the layer or the manager, so both are set through the
 * properties after construction. Mask() then returns the wrapped PositiveMask, while the protected
 * IMask returns the raw IPCB_Group.
 */
using BaseImplementation_intf;
using PositiveSolderMask_intf;
using Datalib0_intf;
using RT_PCB;
using Workspace_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PositiveMaskProxy : BaseWrapper
    {
        public PositiveMaskProxy(): base(false, false)
        {
            InvokeCreateImplementation();
            return;
        }

        protected PositiveMaskProxy(bool dummy1, bool dummy2): base(false, false)
        {
            return;
        }

        internal static PositiveMaskProxy CreateDefault()
        {
            return new PositiveMaskProxy(false, false);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreatePositiveMaskProxyImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        protected IPCB_Group IMask()
        {
            return Implementation.IMask();
        }

        /// <summary>
        /// GetState_Layer and GetLayer call different native methods; this wrapper does not relate
        /// their results.
        /// </summary>
        protected TV7_LayerWrapper GetState_Layer()
        {
            return Implementation.GetState_Layer();
        }

        public TV7_LayerWrapper GetLayer()
        {
            return Implementation.GetLayer();
        }

        public void SetLayer(TV7_LayerWrapper aLayer)
        {
            Implementation.SetLayer(aLayer);
        }

        public PositiveMaskManager GetPositiveMaskManager()
        {
            return BaseWrapper.GetManagedWrapper<PositiveMaskManager>(Implementation.GetPositiveMaskManager());
        }

        /// <summary>
        /// A null manager is forwarded as a null implementation.
        /// </summary>
        public void SetPositiveMaskManager(PositiveMaskManager aPositiveMaskManager)
        {
            Implementation.SetPositiveMaskManager(aPositiveMaskManager?.Implementation);
        }

        public PositiveMask Mask()
        {
            return BaseWrapper.GetManagedWrapper<PositiveMask>(Implementation.Mask());
        }

        public TV7_LayerWrapper Layer
        {
            get { return GetLayer(); }
            set { SetLayer(value); }
        }

        /// <summary>
        /// The property shares its name with its type, which C# allows; inside this class the name
        /// resolves to the member or the type as the context requires.
        /// </summary>
        public PositiveMaskManager PositiveMaskManager
        {
            get { return GetPositiveMaskManager(); }
            set { SetPositiveMaskManager(value); }
        }

        internal IPositiveMaskProxyImplementation Implementation
        {
            get { return (IPositiveMaskProxyImplementation)implementation; }
        }
    }
}
