using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface INetECOCopy: a net copied for an engineering change order (its items replaced).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetECOCopy : INet
    {
    }
}
