/*
 * Declares the Messages store as an IUnknown COM interface. It has several add variants that
 * differ in how many fields they carry, and clear calls by index, document, class or pinned state.
 * It also has Begin/End calls for updating, preserving and pinning, and indexed readers for all
 * messages and for the selected ones. Method order is the native vtable order, so the variants
 * stay in their declared positions.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using rt_basic;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The Messages panel's store: add, clear, pin and read messages.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPMessagesManager
    {
        /// <summary>
        /// The last three parameters have C# default values (false, null, null), which the compiler
        /// fills in at the call site. They still cross to the host as real arguments, so an omitted
        /// callback arrives as a null BSTR.
        /// </summary>
        void AddMessage([In, MarshalAs(UnmanagedType.BStr)] string argMessageClass, [In, MarshalAs(UnmanagedType.BStr)] string argMessageText, [In, MarshalAs(UnmanagedType.BStr)] string argMessageSource, [In, MarshalAs(UnmanagedType.BStr)] string argMessageDocument, [In, MarshalAs(UnmanagedType.BStr)] string argMessageCallBackProcess, [In, MarshalAs(UnmanagedType.BStr)] string argMessageCallBackParameters, [In] int argImageIndex, [In, MarshalAs(UnmanagedType.I1)] bool argReplaceLastMessageIfSameClass = false, [In, MarshalAs(UnmanagedType.BStr)] string argMessageCallBackProcess2 = null, [In, MarshalAs(UnmanagedType.BStr)] string argMessageCallBackParameters2 = null);
        /// <summary>
        /// Carries the same fields as AddMessage, with every parameter required, plus an
        /// IDXPMessageItemDetails. CreateMesssageItemDetails on this same interface supplies one.
        /// </summary>
        void AddMessage2([In, MarshalAs(UnmanagedType.BStr)] string argMessageClass, [In, MarshalAs(UnmanagedType.BStr)] string argMessageText, [In, MarshalAs(UnmanagedType.BStr)] string argMessageSource, [In, MarshalAs(UnmanagedType.BStr)] string argMessageDocument, [In, MarshalAs(UnmanagedType.BStr)] string argMessageCallBackProcess, [In, MarshalAs(UnmanagedType.BStr)] string argMessageCallBackParameters, [In] int argImageIndex, [In, MarshalAs(UnmanagedType.I1)] bool argReplaceLastMessageIfSameClass, [In, MarshalAs(UnmanagedType.BStr)] string argMessageCallBackProcess2, [In, MarshalAs(UnmanagedType.BStr)] string argMessageCallBackParameters2, [In, MarshalAs(UnmanagedType.Interface)] IDXPMessageItemDetails argDetails);
        /// <summary>
        /// The shortest variant: it stops after argReplaceLastMessageIfSameClass and has no second
        /// callback pair or details.
        /// </summary>
        void AddMessage3([In, MarshalAs(UnmanagedType.BStr)] string argMessageClass, [In, MarshalAs(UnmanagedType.BStr)] string argMessageText, [In, MarshalAs(UnmanagedType.BStr)] string argMessageSource, [In, MarshalAs(UnmanagedType.BStr)] string argMessageDocument, [In, MarshalAs(UnmanagedType.BStr)] string argMessageCallBackProcess, [In, MarshalAs(UnmanagedType.BStr)] string argMessageCallBackParameters, [In] int argImageIndex, [In, MarshalAs(UnmanagedType.I1)] bool argReplaceLastMessageIfSameClass);
        /// <summary>
        /// Both StringBuilders go in as null-terminated UTF-16 buffers. With [In] only, anything
        /// the host writes into them is not copied back to the managed side.
        /// </summary>
        void AddMessageParametric([In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder argMessageParams, [In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder argMessageCallBackParameters);
        /// <summary>
        /// Takes the error level as its underlying integer value. EndPinCriticalMessages, declared
        /// further down, takes no level.
        /// </summary>
        void BeginPinCriticalMessages([In] TErrorLevel argErrorLevel);
        void BeginPreserve();
        void BeginUpdate();
        void ClearMessageByIndex([In] int argIndex);
        void ClearMessages();
        void ClearMessagesForDocument([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        void ClearMessagesOfClass([In, MarshalAs(UnmanagedType.BStr)] string argMsgClass);
        void ClearPinnedMessages();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPMessageItemDetails CreateMesssageItemDetails();
        void EndPinCriticalMessages();
        void EndPreserve();
        void EndUpdate();
        TErrorLevel GetMaxErrorLevel();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPMessageItem Messages([In] int argIndex);
        int MessagesCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPMessageItem SelectedMessages([In] int argIndex);
        int SelectedMessagesCount();
        void UpdateWindow();
    }
}
