/*
 * Declares a read-only COM view of one pairing: the target object, the reference object and a
 * double-precision matching score. This is the item type that IListPair keeps in its matched list.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
 [ComVisible(true)]
 [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
 [Guid("EF9A91E8-057A-4546-8AEA-4B8762ED617F")]

 public interface IMatchedPair
 {
    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObject GetTargetObject();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObject GetReferenceObject();
    double GetMatchingScore();

 }

}
