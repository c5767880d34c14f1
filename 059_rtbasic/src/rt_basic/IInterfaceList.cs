/*
 * Declares a COM interface with an IUnknown-based layout and a fixed GUID. Its methods fill vtable
 * slots in declaration order, and COM callers bind by slot position.
 */
using System.Runtime.InteropServices;

namespace rt_basic
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("285DEA8A-B865-11D1-AAA7-00C04FB17A72")]
    public interface IInterfaceList
    {
        /// <summary>
        /// Seventeen parameterless void slots; reordering, adding or removing one shifts every
        /// later slot a native caller binds to.
        /// </summary>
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
    }
}
