using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISCHCrossSelectList (implemented by the schematic data model's SchCrossSelectList).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISCHCrossSelectList
    {
        void AddItem(string objectType, string designator, bool selected);
        int GetTotalCount();
        int GetPartCount();
        int GetPinCount();
        void Clear();
    }
}
