/*
 * Declares the IUnknown-based COM interface IDMObjectList with eleven parameterless methods. The
 * number ending each name is its vtable slot after the IUnknown methods, so reordering or removing
 * one would shift every later slot.
 */
using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
namespace Rt_IDMObjectList
{
    [ComVisible(true)]
    [Guid("C0C18117-55E4-4D51-BF3C-DBDFFE83394C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDMObjectList
    {
    void DoNotUse_GetCount_0();
    void DoNotUse_GetObject_1();
    void DoNotUse_SetObject_2();
    void DoNotUse_Clear_3();
    void DoNotUse_Delete_4();
    void DoNotUse_AddObject_5();
    void DoNotUse_FindObject_6();
    void DoNotUse_ForEachObject_7();
    void DoNotUse_GetCompareObjectsFunction_8();
    void DoNotUse_GetDocument_9();
    void DoNotUse_ImportContentsFromAnotherList_10();
    }

}
