using System;
using System.Collections;
using System.Collections.Generic;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.SafeGenericList;

namespace Melnotro.Pcb;

/// <summary>
/// A host data-model list (a via's back drills) seen as managed wrappers: each item is turned
/// into its wrapper as it is read, in the list's order.
/// </summary>
public class TPCBDMSafeGenericListWrapper<T> : IEnumerable<T> where T : class
{
    private readonly IPCBDM_SafeGenericListAdapter FList;
    private readonly Func<T, IPCBDM_ClientMapper> FToInterface;
    private readonly Func<IPCBDM_ClientMapper, T> FFromInterface;

    public TPCBDMSafeGenericListWrapper(IPCBDM_SafeGenericListAdapter aList, Func<T, IPCBDM_ClientMapper> aToInterface, Func<IPCBDM_ClientMapper, T> aFromInterface)
    {
        FList = aList;
        FToInterface = aToInterface;
        FFromInterface = aFromInterface;
    }

    public int Count => FList.GetCount();

    public T this[int index]
    {
        get => FFromInterface(FList.GetItem(index));
        set => FList.SetItem(index, FToInterface(value));
    }

    public void Delete(int index) => FList.Delete(index);

    public void Clear() => FList.Clear();

    public IEnumerator<T> GetEnumerator()
    {
        for (int i = 0; i < Count; i++)
            yield return this[i];
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
