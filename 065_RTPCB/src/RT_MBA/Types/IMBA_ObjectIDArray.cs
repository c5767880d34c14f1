/*
 * Indexed list of Guids: call GetItems with indexes from 0 to GetCount minus one.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_MBA.Types;

[Guid("4B17ABFE-E301-4DF7-9CF3-8A5F742E71FE")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_ObjectIDArray {
    int GetCount();

    Guid GetItems(int argIndex);
}
