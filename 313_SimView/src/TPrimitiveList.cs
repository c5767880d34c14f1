/*
 * Exposes a List<Object> through the IPrimitiveList operations: each _IPrimitiveList method maps
 * onto a List<Object> call, and the short Delete, Add and First names forward to those methods.
 * Reads through the typed indexer cast each item with as, and derived lists narrow that cast
 * further.
 */
namespace SimView;

using System;
using System.Collections.Generic;


using rt_basic;
using SDFInterfaces;

public class TPrimitiveList : List<Object>, IPrimitiveList, IInterfaceList {
    // The host's list interfaces keep these vtable slots unused.
    public void DoNotUse_Get_0() { }
    public void DoNotUse_GetCapacity_1() { }
    public void DoNotUse_GetCount_2() { }
    public void DoNotUse_Put_3() { }
    public void DoNotUse_SetCapacity_4() { }
    public void DoNotUse_SetCount_5() { }
    public void DoNotUse_Clear_6() { }
    public void DoNotUse_Delete_7() { }
    public void DoNotUse_Exchange_8() { }
    public void DoNotUse_First_9() { }
    public void DoNotUse_IndexOf_10() { }
    public void DoNotUse_Add_11() { }
    public void DoNotUse_Insert_12() { }
    public void DoNotUse_Last_13() { }
    public void DoNotUse_Remove_14() { }
    public void DoNotUse_Lock_15() { }
    public void DoNotUse_Unlock_16() { }

    public void Delete(int argIndex) { Delete_IPrimitiveList(argIndex); }
    public int Add(Object argItem) { return Add_IPrimitiveList(argItem); }
    public Object First() { return First_IPrimitiveList(); }

    /// <summary>
    /// This indexer is read-only and hides the List&lt;Object&gt; indexer, so an item that is not
    /// an IPrimitive reads as null.
    /// </summary>
    public new IPrimitive this[int index] {
        get { return GetProperty_Primitive(index); }
    }

    public Object Get_IPrimitiveList(int argIndex) {
        return base[argIndex];
    }

    public int GetCapacity_IPrimitiveList() { return Capacity; }

    public int GetCount_IPrimitiveList() { return Count; }

    /// <summary>
    /// Inserts rather than overwrites, shifting later items up one place, so Count grows by one.
    /// </summary>
    public void Put_IPrimitiveList(int argIndex, Object argItem) {
        Insert(argIndex, argItem);
    }

    public void SetCapacity_IPrimitiveList(int argNewCapacity) { Capacity = argNewCapacity; }

    /// <summary>
    /// Only shortens the list: with Count 5 and argNewCount 3, items 3 and 4 are removed. A larger
    /// value gives RemoveRange a negative count, which throws.
    /// </summary>
    public void SetCount_IPrimitiveList(int argNewCount) {
        RemoveRange(argNewCount, Count - argNewCount);
    }

    public void Clear_IPrimitiveList() { Clear(); }
    
    public void Delete_IPrimitiveList(int argIndex) { RemoveAt(argIndex); }

    public void Exchange_IPrimitiveList(int argIndex1, int argIndex2) {
        Object temp = base[argIndex1];
        base[argIndex1] = base[argIndex2];
        base[argIndex2] = temp;
    }

    /// <summary>
    /// On an empty list this returns null instead of throwing, and Last does the same.
    /// </summary>
    public Object First_IPrimitiveList() {
        if(Count > 0) { return base[0]; }
        return null;
    }

    public int IndexOf_IPrimitiveList(Object argItem) { return IndexOf(argItem); }

    /// <summary>
    /// Returns the new item's index, which is the Count before appending, so a list of 4 items
    /// gives 4.
    /// </summary>
    public int Add_IPrimitiveList(Object argItem) {
        int result = Count;
        // base.Add reaches List<Object>.Add, whereas a plain Add would bind to the int-returning
        // Add above, which calls back into this method.
        base.Add(argItem);
        return result;
    }

    public void Insert_IPrimitiveList(int argIndex, Object argItem) {
        Insert(argIndex, argItem);
    }

    public Object Last_IPrimitiveList() {
        if(Count > 0) { return base[Count-1]; }
        return null;
    }

    /// <summary>
    /// Returns the index found before removal, or -1 when the item is absent and nothing is
    /// removed.
    /// </summary>
    public int Remove_IPrimitiveList(Object argItem) {
        int index = IndexOf(argItem);
        Remove(argItem);
        return index;
    }

    /// <summary>
    /// Both methods are empty, so the list does no locking.
    /// </summary>
    public void Lock_IPrimitiveList() { }
    public void Unlock_IPrimitiveList() { }

    public IPrimitive GetProperty_Primitive(int argIndex) {
        return base[argIndex] as IPrimitive;
    }
}
