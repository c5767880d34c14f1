using System.Runtime.InteropServices;

namespace RT_PcbPrint
{
    /// <summary>
    /// Host interface IPcbPrint_AdvPcb3dOutputGenerator: the 3D PCB output generator, told the path of
    /// the medium it writes to.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPcbPrint_AdvPcb3dOutputGenerator
    {
        void SetState_OutputMediaPath([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
