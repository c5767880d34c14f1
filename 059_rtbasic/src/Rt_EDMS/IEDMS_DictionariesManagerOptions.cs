using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The preferences page of the dictionaries manager (part 053).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_DictionariesManagerOptions
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IOptionsPage GetOptionsPage();
    }
}
