using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// The components whose part choices are asked for in one request.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoiceComponentIDList
    {
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartChoiceComponentID GetComponentID(int argI);
    }
}
