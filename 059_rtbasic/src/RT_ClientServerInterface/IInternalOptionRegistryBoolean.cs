using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A yes/no option registered through IInternalOptions.RegisterBoolean.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInternalOptionRegistryBoolean : IInternalOptionRegistry
    {
    }
}
