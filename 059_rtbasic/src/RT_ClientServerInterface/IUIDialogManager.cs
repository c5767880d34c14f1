/*
 * Shows host dialogs, and each one takes a text and a caption. The Show methods return nothing.
 * ConfirmOKCancel and ConfirmNoYes return a one-byte bool answer, while ConfirmNoYesCancel returns
 * a TDialogResult, since a three-way choice does not fit in a bool.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The host's message and confirmation dialogs (text, caption), got through
    /// IClientAPI_Interface.GetUIDialogManager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUIDialogManager
    {
        void ShowInfo([In, MarshalAs(UnmanagedType.BStr)] string argText, [In, MarshalAs(UnmanagedType.BStr)] string argCaption);
        void ShowWarning([In, MarshalAs(UnmanagedType.BStr)] string argText, [In, MarshalAs(UnmanagedType.BStr)] string argCaption);
        void ShowError([In, MarshalAs(UnmanagedType.BStr)] string argText, [In, MarshalAs(UnmanagedType.BStr)] string argCaption);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfirmOKCancel([In, MarshalAs(UnmanagedType.BStr)] string argText, [In, MarshalAs(UnmanagedType.BStr)] string argCaption);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfirmNoYes([In, MarshalAs(UnmanagedType.BStr)] string argText, [In, MarshalAs(UnmanagedType.BStr)] string argCaption);
        /// <summary>
        /// Callers must compare the result against TDialogResult members to tell cancel apart from
        /// the other two answers.
        /// </summary>
        TDialogResult ConfirmNoYesCancel([In, MarshalAs(UnmanagedType.BStr)] string argText, [In, MarshalAs(UnmanagedType.BStr)] string argCaption);
    }
}
