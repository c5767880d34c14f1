using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// The parts whose part choices are asked for in one request.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartIdentifierList
    {
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartIdentifier GetPartIdentifier(int argI);
    }
}
