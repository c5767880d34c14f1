/*
 * Read-only COM view of a tree of nodes that exposes only getters. Each node gives identifying
 * strings and reaches its children by index. A caller walks the whole tree by recursing through
 * GetChild for each index from 0 to GetChildCount minus one.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

[Guid("4E30DB8D-0A09-4CC7-BBFA-54F1F7E041E9")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_TreeNode {

    //	PropList: PropRefGetIfc
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetUniqueID();

    //	PropList: PropRefGetIfc
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();   

    //	PropList: PropRefGetIfc
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDesignator();

    //	PropList: PropRefGetIfc
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetTitle();    

    //	PropList: PropRefGetIfc
    int GetChildCount();
    //	PropList: PropRefGetIfc
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_TreeNode GetChild([In] int argIndex);
}
