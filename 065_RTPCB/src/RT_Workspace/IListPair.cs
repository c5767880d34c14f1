/*
 * Declares a COM-visible holder for the result of pairing design objects. It keeps a list of
 * matched pairs plus separate lists of unmatched reference objects and unmatched target objects.
 * Each list is read through a count method and an indexed getter, and is changed through its own
 * Add and Clear methods.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
 [ComVisible(true)]
 [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
 [Guid("98FAA85A-32F7-4A64-AF49-2F07D41DEA9E")]

 public interface IListPair
 {
    void Clear();
    [return: MarshalAs(UnmanagedType.I1)]
    bool RunExt();
    int GetMatchedPairCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IMatchedPair GetMatchedPair(int argIndex);
    void AddMatchedPair([In, MarshalAs(UnmanagedType.Interface)] IMatchedPair argMatchedPair);
    void ClearMatchedPairs();
    int GetUnMatchedReferenceObjectCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObject GetUnMatchedReferenceObject(int argIndex);
    void AddUnMatchedReferenceObject([In, MarshalAs(UnmanagedType.Interface)] IDMObject argObject);
    void ClearUnMatchedReferenceObjects();
    int GetUnMatchedTargetObjectCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObject GetUnMatchedTargetObject(int argIndex);
    void AddUnMatchedTargetObject([In, MarshalAs(UnmanagedType.Interface)] IDMObject argObject);
    void ClearUnMatchedTargetObjects();

 }

}
