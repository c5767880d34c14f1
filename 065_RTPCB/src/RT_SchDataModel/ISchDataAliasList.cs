/*
 * Models, through COM, an indexed list of strings that can be read and written by position,
 * exchanged as one comma-separated BSTR, copied from another list, and shrunk by value or by
 * index.
 */
using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E8622EEC-CFA0-4555-8D02-50D216D43704")]
    public interface ISchDataAliasList
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue(int argIndex);
        void SetValue(int argIndex, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        int GetCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCommaText();
        void SetCommaText([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void Assign([In, MarshalAs(UnmanagedType.Interface)] ISchDataAliasList argSource);
        void Add([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void Delete(int argIndex);
        void Clear();
    }
}
