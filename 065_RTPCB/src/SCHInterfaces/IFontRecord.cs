/*
 * Declares a COM interface of eight parameterless void methods. As an IUnknown-based interface it
 * gives each method one vtable slot in declaration order, so the order and number of these methods
 * fix the layout that callers depend on.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    [ComVisible(true)]
    [Guid("8FB3D296-D170-4B9E-8260-8A817A167C31")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFontRecord
    {
        void DoNotUse_GetState_Rotation_0();

        void DoNotUse_GetState_Size_1();

        void DoNotUse_GetState_Italic_2();

        void DoNotUse_GetState_Bold_3();

        void DoNotUse_GetState_UnderLine_4();

        void DoNotUse_GetState_StrikeOut_5();

        void DoNotUse_GetState_SaveFlag_6();

        void DoNotUse_GetState_FontName_7();
    }
}
