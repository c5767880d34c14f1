/*
 * Declares the COM view of a list of publishing encoders. It is a raw IUnknown interface, so the
 * order of its slots must match the native object behind it. Seventeen placeholder slots come
 * first. The typed members after them fetch, add and remove encoders, look them up by name or
 * type, and move the whole list to and from one parameter string.
 */
using rt_impl;
using rt_basic;
using RT_ClientServerInterface;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Rt_Publishing
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("691B48B1-2418-4E95-9156-99DDF069612B")]
    public interface IEncodersList : rt_basic.IInterfaceList
    {
        /// <summary>
        /// These void placeholders only hold positions 0 to 16. .NET does not put base-interface
        /// methods in an IUnknown interface's table, so without them GetEncoder would land in the
        /// wrong slot.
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

        [return: MarshalAs(UnmanagedType.Interface)]
        IPublishEncoder GetEncoder(int argi);

        void AddEncoder([MarshalAs(UnmanagedType.Interface)] IPublishEncoder argEncoder);
        void RemoveEncoder([MarshalAs(UnmanagedType.Interface)] IPublishEncoder argEncoder);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPublishEncoder GetEncoderByName([MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPublishEncoder GetFirstEncoderByType([MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameters();
        void ImportFromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);
    }
}
