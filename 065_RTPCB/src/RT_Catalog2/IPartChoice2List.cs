using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Catalog2
{
    /// <summary>
    /// A list of IPartChoice2. The DoNotUse slots repeat those of IInterfaceList so that GetPartChoice keeps its native
    /// slot; the list's own members are reached through IInterfaceList.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoice2List : IInterfaceList
    {
        void DoNotUse_Get_0();
        void DoNotUse_GetCapacity_1();
        void DoNotUse_GetCount_2();
        void DoNotUse_Put_3();
        void DoNotUse_SetCapacity_4();
        void DoNotUse_SetCount_5();
        void DoNotUse_Clear_6();
        void DoNotUse_Delete_7();
        void DoNotUse_Exchange_8();
        void DoNotUse_First_9();
        void DoNotUse_IndexOf_10();
        void DoNotUse_Add_11();
        void DoNotUse_Insert_12();
        void DoNotUse_Last_13();
        void DoNotUse_Remove_14();
        void DoNotUse_Lock_15();
        void DoNotUse_Unlock_16();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartChoice2 GetPartChoice(int argI);
    }
}
