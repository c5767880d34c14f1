using System.Runtime.InteropServices;

namespace RT_MBA2.SDK
{
    /// <summary>
    /// A part (a board or a body) placed in the assembly, with its numeric id.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA2_SDK_Part : IMBA2_SDK_CoreObject
    {
        int GetPartId();
    }
}
