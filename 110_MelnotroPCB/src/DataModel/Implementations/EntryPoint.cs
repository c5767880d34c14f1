using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Implementations
{
    /// <summary>
    /// The managed implementations' entry point the host gets from part 117: made once, it hands
    /// the wrappers (112) this part's implementation factory, so the wrappers the host and the
    /// tools make are implemented here; the host gets the same factory from it.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EntryPoint : EntryPoint_intf.IDataModelImplementationsEntryPoint
    {
        public static readonly EntryPoint Instance = new EntryPoint();

        private EntryPoint()
        {
            Wrappers.ManagedImplementationFactory.SetFactory(ImplementationAdapters.ManagedImplementationFactory.Instance);
        }

        public ManagedImplementationFactory_intf.IManagedImplementationFactory GetManagedImplementationFactory()
            => ImplementationAdapters.ManagedImplementationFactory.Instance;
    }
}

namespace Melnotro.Pcb.DataModel.Implementations.EntryPoint_intf
{
    /// <summary>
    /// IUnknown-based, as the wrappers' entry point: the host asks it for the managed
    /// implementation factory.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDataModelImplementationsEntryPoint
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ManagedImplementationFactory_intf.IManagedImplementationFactory GetManagedImplementationFactory();
    }
}
