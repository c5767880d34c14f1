/*
 * Wraps a native container that sits over an IPCBDM_SafeContainer and converts between
 * IPCB_ClientDataHandler and IPCBDM_ClientMapper through two functions the caller supplies. The
 * full constructor creates the implementation, then passes it the data-model container and both
 * functions, each adapted by its generated wrapper. The parameterless constructor only creates the
 * implementation. CopyTo, Add, Subtract and Intersect each come in two overloads, one taking
 * another wrapper and one taking a raw data-model container, and both overloads reach the same
 * native method. The public properties route through private GetProperty_ and SetProperty_
 * helpers.
 */
using System;
using System.Linq;


using SafeContainerWrapper_intf = PCBDMSupport.SafeContainerWrapper_intf;


namespace Melnotro.Pcb.DataModel.Wrappers
{
    /*
     * To add new wrapper follow these steps:
     * - Indicate that class is dummy, excluded from generating implementation
     * - Wrap all callbacks:
     *  - start in constructor
     *  - convert constructor params
     *  - init implementation id or obtaining implementation pointer
     *  - init managed wrapper in previously created instance
     * - Create callbacks
     * - Create properties
     *  - wrap private property accessors first
     *  - expose default accessors if needed
     * - Create default accessors if specified (e.g. for indexer)
     */

    public class PCBDMSafeContainerWrapper :
        Container
    {
        /// <summary>
        /// Neither conversion function is stored here; each is passed through its ConstFunc
        /// wrapper's Create and handed to the implementation along with aDMContainer.
        /// </summary>
        public PCBDMSafeContainerWrapper(
            PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer aDMContainer,
            ConstFunc<RT_PCB.IPCB_ClientDataHandler,
                PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper> aCastToInterface,
            ConstFunc<PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper,
                RT_PCB.IPCB_ClientDataHandler> aCastFromInterface) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(
                aDMContainer,
                ConstFuncIPCB_ClientDataHandlerIPCBDM_ClientMapperWrapper.Create(
                    aCastToInterface),
                ConstFuncIPCBDM_ClientMapperIPCB_ClientDataHandlerWrapper.Create(
                    aCastFromInterface));
        }

        /// <summary>
        /// Leaves InitAfterCreation uncalled, so no data-model container or conversion functions
        /// are supplied to the implementation.
        /// </summary>
        public PCBDMSafeContainerWrapper(
            ) : base(false, false)
        {
            InvokeCreateImplementation();
        }

        protected PCBDMSafeContainerWrapper(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new PCBDMSafeContainerWrapper CreateDefault()
        {
            return new PCBDMSafeContainerWrapper(false, false);
        }

        /// <summary>
        /// The private accessors from here down are the only path to the native property calls.
        /// DMContainer, RebuildThreshold, Structure and OnCompare call them.
        /// </summary>
        private new AbstractContainerDefs.ContainerKind GetProperty_ContainerKind()
        {
            return Implementation.GetProperty_ContainerKind(
                );
        }

        private new PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer GetProperty_DMContainer()
        {
            return Implementation.GetProperty_DMContainer(
                );
        }

        private new Int32 GetProperty_RebuildThreshold()
        {
            return Implementation.GetProperty_RebuildThreshold(
                );
        }

        private new void SetProperty_ContainerKind(AbstractContainerDefs.ContainerKind aValue)
        {
            Implementation.SetProperty_ContainerKind(
                aValue);
        }

        /// <summary>
        /// The delegate is adapted by ContainerSortCompareWrapper.Create before it is set. No
        /// matching getter exists, so OnCompare is write-only.
        /// </summary>
        private new void SetProperty_OnCompare(ContainerSortCompare aValue)
        {
            Implementation.SetProperty_OnCompare(
                ContainerSortCompareWrapper.Create(
                    aValue));
        }

        private new void SetProperty_RebuildThreshold(Int32 aValue)
        {
            Implementation.SetProperty_RebuildThreshold(
                aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance
                .CreatePCBDMSafeContainerWrapperImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// In this overload a null destination wrapper becomes a null implementation; the next
        /// overload passes the raw container unchanged.
        /// </summary>
        public new void CopyTo(PCBDMSafeContainerWrapper aDestContainer)
        {
            Implementation.CopyTo_IPCBDMSafeContainerWrapperImplementation(
                aDestContainer?.Implementation);
        }

        public new void CopyTo(PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer aDestContainer)
        {
            Implementation.CopyTo_IPCBDMSafeContainerWrapperImplementation(
                aDestContainer);
        }

        /// <summary>
        /// Add, Subtract and Intersect repeat the two-overload shape of CopyTo and differ only in
        /// the native method they reach.
        /// </summary>
        public new void Add(PCBDMSafeContainerWrapper aContainer)
        {
            Implementation.Add_IPCBDMSafeContainerWrapperImplementation(
                aContainer?.Implementation);
        }

        public new void Add(PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer aContainer)
        {
            Implementation.Add_IPCBDMSafeContainerWrapperImplementation(
                aContainer);
        }

        public new void Subtract(PCBDMSafeContainerWrapper aContainer)
        {
            Implementation.Subtract_IPCBDMSafeContainerWrapperImplementation(
                aContainer?.Implementation);
        }

        public new void Subtract(PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer aContainer)
        {
            Implementation.Subtract_IPCBDMSafeContainerWrapperImplementation(
                aContainer);
        }

        public new void Intersect(PCBDMSafeContainerWrapper aContainer)
        {
            Implementation.Intersect_IPCBDMSafeContainerWrapperImplementation(
                aContainer?.Implementation);
        }

        public new void Intersect(PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer aContainer)
        {
            Implementation.Intersect_IPCBDMSafeContainerWrapperImplementation(
                aContainer);
        }

        /// <summary>
        /// param is forwarded as is; no null check or conversion happens on the managed side.
        /// </summary>
        public new PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper CastToInterface(RT_PCB.IPCB_ClientDataHandler param)
        {
            return Implementation.CastToInterface(
                param);
        }

        public new RT_PCB.IPCB_ClientDataHandler CastFromInterface(PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper param)
        {
            return Implementation.CastFromInterface(
                param);
        }

        public new PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer DMContainer
        {
            get { return GetProperty_DMContainer(); }
        }

        public new Int32 RebuildThreshold
        {
            get { return GetProperty_RebuildThreshold(); }
            set { SetProperty_RebuildThreshold(value); }
        }

        /// <summary>
        /// The public name Structure maps onto the implementation's ContainerKind property in both
        /// directions.
        /// </summary>
        public new AbstractContainerDefs.ContainerKind Structure
        {
            get { return GetProperty_ContainerKind(); }
            set { SetProperty_ContainerKind(value); }
        }

        public new ContainerSortCompare OnCompare
        {
            set { SetProperty_OnCompare(value); }
        }

        /// <summary>
        /// Recasts the base implementation field on each access. A field of another type makes the
        /// cast throw InvalidCastException.
        /// </summary>
        internal new SafeContainerWrapper_intf.IPCBDMSafeContainerWrapperImplementation Implementation
        {
            get { return (SafeContainerWrapper_intf.IPCBDMSafeContainerWrapperImplementation)implementation; }
        }
    }
}
