using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// The part choices of a BOM component.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomPartChoiceList
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomPartChoiceEnumerator GetEnumerator();
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomPartChoice GetItem(int index);
    }
}
