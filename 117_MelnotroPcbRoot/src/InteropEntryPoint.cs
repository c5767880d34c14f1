/*
 * Exposes managed subsystem entry points to native code through a COM-visible class and an
 * IUnknown-based interface with a fixed GUID. Each getter hands back the shared Instance of its
 * subsystem. Native services come in through SetNativeServices, and Initialize starts only the
 * data model wrappers entry point.
 */
using PCBDataModel.Interfaces.ClientSubscriber;
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.Root {
    /// <summary>
    /// Using this interface abstract native entries for registry at client side
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    class InteropEntryPoint : IInteropEntryPoint
    {
        /// <summary>
        /// Explicit implementation, so this getter is reachable only through an IInteropEntryPoint
        /// reference, such as a COM caller holds.
        /// </summary>
        DataModel.Wrappers.EntryPoint_intf.IDataModelWrappersEntryPoint IInteropEntryPoint.GetDataModelWrappersEntryPoint()
        {
            return DataModel.Wrappers.EntryPoint.Instance;
        }

        /// <summary>
        /// Public, so it can also be called on the class directly.
        /// </summary>
        public DataModel.Implementations.EntryPoint_intf.IDataModelImplementationsEntryPoint
            GetDataModelImplementationsEntryPoint()
        {
            return DataModel.Implementations.EntryPoint.Instance;
        }

        Tools.EntryPoint_intf.IToolsEntryPoint IInteropEntryPoint.GetToolsEntryPoint() =>
            Tools.EntryPoint.Instance;

        public IPCBDM_ClientSubscriber GetDMClientSubscriber()
        {
            return PCBDMSupport.ClientSubscriber.Instance;
        }

        /// <summary>
        /// Hands the native object to the static Common.NativeServices.SetServices, so it is stored
        /// outside this instance.
        /// </summary>
        void IInteropEntryPoint.SetNativeServices(NativeServices_intf.INativeServices nativeServices) {
            Common.NativeServices.SetServices(nativeServices);
        }

        void IInteropEntryPoint.Initialize()
        {
            DataModel.Wrappers.EntryPoint.Instance.Initialize();
        }
    }

    /// <summary>
    /// With an IUnknown-only layout, native callers reach methods by their vtable slot, so
    /// reordering these members changes the binary contract.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("368DA563-95F3-4393-8C17-43A7559452A2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInteropEntryPoint
    {
        DataModel.Wrappers.EntryPoint_intf.IDataModelWrappersEntryPoint GetDataModelWrappersEntryPoint();

        DataModel.Implementations.EntryPoint_intf.IDataModelImplementationsEntryPoint
            GetDataModelImplementationsEntryPoint();

        Tools.EntryPoint_intf.IToolsEntryPoint GetToolsEntryPoint();

        IPCBDM_ClientSubscriber GetDMClientSubscriber();

        /// <summary>
        /// Marshalled as an incoming COM interface pointer.
        /// </summary>
        void SetNativeServices([In][MarshalAs(UnmanagedType.Interface)] NativeServices_intf.INativeServices nativeServices);

        void Initialize();
    }
}
