/*
 * A COM list of ints. GetCount and GetItem read by index, while Add and Remove take the item value
 * itself and return an int.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// A list of integers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIntegers
    {
        int GetCount();
        int GetItem([In] int argIndex);
        int Add([In] int argItem);
        int Remove([In] int argItem);
    }
}
