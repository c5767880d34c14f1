/*
 * Declares an IUnknown-based COM interface wrapping a list of interface pointers. It offers
 * indexed access, capacity and count control, search, insertion and removal, lock and unlock
 * calls, and a conversion to rt_basic.IInterfaceList.
 */
using System.Runtime.InteropServices;
//===============================================================
namespace RT_InterfaceListAdapter;
//===============================================================

[ComVisible(true)]
[Guid("86F25649-A2EE-4BE7-A2B4-2083A684303B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IInterfaceListAdapter {

/// <summary>
/// Items are marshaled as interface pointers rather than VARIANTs, so every object passed in or out
/// crosses as a COM interface.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
    object Get(int argIndex);
int GetCapacity();
int GetCount();

void Put(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] object argItem);
void SetCapacity(int argNewCapacity);
void SetCount(int argNewCount);

void Clear();
void Delete(int argIndex);
void Exchange(int argIndex1, int argIndex2);

[return: MarshalAs(UnmanagedType.Interface)]
    object First();
int IndexOf([In, MarshalAs(UnmanagedType.Interface)] object argItem);

int Add([In, MarshalAs(UnmanagedType.Interface)] object argItem);
void Insert(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] object argItem);
[return: MarshalAs(UnmanagedType.Interface)]
    object Last();
/// <summary>
/// Remove takes the item itself and returns an int, while Delete takes an index and returns
/// nothing.
/// </summary>
int Remove([In, MarshalAs(UnmanagedType.Interface)] object argItem);

void Lock();
void Unlock();

[return: MarshalAs(UnmanagedType.Interface)]
    rt_basic.IInterfaceList AsInterfaceList();

} // IInterfaceListAdapter
//===============================================================
