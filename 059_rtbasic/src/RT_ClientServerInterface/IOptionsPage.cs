/*
 * COM interface for an options page: a modified flag, paired GetStateControls and SetStateControls
 * calls, a default reset, a data manager accessor and an apply attempt that reports success as a
 * bool.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A3485CBA-742A-4E23-A4FC-DDE1923F7069")]
    public interface IOptionsPage 
    {

        /// <summary>
        /// I1 marshals the bool as a single byte, so the native side must use a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetModified();

        void SetModified([MarshalAs(UnmanagedType.I1)] bool argValue);

        void GetStateControls();

        void SetStateControls();

        int GetNotificationCode();

        void SetDefaultState();

        void PostEditControls();

        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsFormDataManager OptionsFormDataManager();

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryApplyFormOptions();
    }
}
