using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDifferentialPair: an object class of two member nets, the positive and the
    /// negative net of the pair.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDifferentialPair : IObjectClass
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_PositiveNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_NegativeNet();
    }
}
