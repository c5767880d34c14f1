/*
 * Declares the IUnknown-based COM interface for one catalog item. It exposes the item's parameter
 * list, plus its comment, description and line number as get/set method pairs with BSTR strings
 * instead of COM properties.
 */
using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// An item of an ActiveBOM catalog: its parameters, comment, description and line number.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IActiveBomCatalogItem
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomParameterList GetParameters();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComment();
        void SetComment([MarshalAs(UnmanagedType.BStr)] string value);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        void SetDescription([MarshalAs(UnmanagedType.BStr)] string value);
        /// <summary>
        /// The line number is carried as a BSTR string, not an integer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLineNumber();
        void SetLineNumber([MarshalAs(UnmanagedType.BStr)] string value);
    }
}
