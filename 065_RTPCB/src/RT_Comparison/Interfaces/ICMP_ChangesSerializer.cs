using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_ChangesSerializer: a document's changes as JSON text or file (034's
    /// serializer implements it with these members).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_ChangesSerializer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ICMP_DocumentChanges Deserialize([In, MarshalAs(UnmanagedType.BStr)] string argJsonStr);

        [return: MarshalAs(UnmanagedType.Interface)]
        ICMP_DocumentChanges LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string argFilePath);

        void SaveToFile([In, MarshalAs(UnmanagedType.Interface)] ICMP_DocumentChanges argChanges, [In, MarshalAs(UnmanagedType.BStr)] string argFilePath);

        [return: MarshalAs(UnmanagedType.BStr)]
        string Serialize([In, MarshalAs(UnmanagedType.Interface)] ICMP_DocumentChanges argChanges);
    }
}
