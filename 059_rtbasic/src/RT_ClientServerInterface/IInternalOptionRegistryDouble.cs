using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A number option registered through IInternalOptions.RegisterDouble.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInternalOptionRegistryDouble : IInternalOptionRegistry
    {
    }
}
