/*
 * Extends the generic interface list adapter with revision reference lookups keyed by a pair of
 * strings: a vault GUID and a revision GUID. The inherited list operations are re-declared with
 * new, so they occupy slots in this interface's own vtable in the order listed, ahead of Find and
 * FindOrCreate. Replicate is declared to return this interface type.
 */
using System.Runtime.InteropServices;

using rt_basic;
using RT_InterfaceListAdapter;
using Rt_RevisionReference;

namespace WS_Interfaces
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("F431CB1B-C719-40F9-AFDD-5F3E2291D9D1")]
  public interface IRevisionReferenceList : IInterfaceListAdapter
  {
    /// <summary>
    /// Items cross as untyped interface pointers, so Get, First and Last return object rather than
    /// IRevisionReference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new object Get(
      int argIndex);

    new int GetCapacity();

    new int GetCount();

    /// <summary>
    /// Put, Insert, Delete and Exchange all take zero-based-style int positions; the declarations
    /// enforce no bounds against GetCount.
    /// </summary>
    new void Put(
      int argIndex,
      [In, MarshalAs(UnmanagedType.Interface)] object argItem);

    new void SetCapacity(
      int argNewCapacity);

    new void SetCount(
      int argNewCount);

    new void Clear();

    new void Delete(
      int argIndex);

    new void Exchange(
      int argIndex1,
      int argIndex2);

    [return: MarshalAs(UnmanagedType.Interface)]
    new object First();

    new int IndexOf(
      [In, MarshalAs(UnmanagedType.Interface)] object argItem);

    new int Add(
      [In, MarshalAs(UnmanagedType.Interface)] object argItem);

    new void Insert(
      int argIndex,
      [In, MarshalAs(UnmanagedType.Interface)] object argItem);

    [return: MarshalAs(UnmanagedType.Interface)]
    new object Last();

    new int Remove(
      [In, MarshalAs(UnmanagedType.Interface)] object argItem);

    /// <summary>
    /// Lock and Unlock are separate slots with no arguments.
    /// </summary>
    new void Lock();

    new void Unlock();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IInterfaceList AsInterfaceList();

    /// <summary>
    /// Declared to return this interface type, so the replica also exposes Find and FindOrCreate.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new IRevisionReferenceList Replicate();

    /// <summary>
    /// Both lookups take the two GUIDs as BSTR strings rather than System.Guid values, so the text
    /// format must match what the native side compares. They differ only in name and slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IRevisionReference Find(
      [In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID,
      [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);

    [return: MarshalAs(UnmanagedType.Interface)]
    IRevisionReference FindOrCreate(
      [In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID,
      [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
  }
}
