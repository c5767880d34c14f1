/*
 * Declares the list of parameter definitions. It can be walked with its enumerator or with
 * GetCount and GetItem, and each item gives only a name.
 */
using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// The parameter definitions of a BOM schema.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomParameterDefinitionList
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomParameterDefinitionEnumerator GetEnumerator();
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomParameterDefinition GetItem(int index);
    }
}
