using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// The settings of an output medium; the generated-files and publish settings interfaces build on it. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_OutputMediumSettings
    {
    }
}
