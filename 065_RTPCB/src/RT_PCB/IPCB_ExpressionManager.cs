/*
 * Declares COM calls that highlight the objects on a board that match a query expression, and that
 * open dialogs to build or edit an expression. Each call reports success as a one-byte boolean.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ExpressionManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool HighlightByExpression(string argExpression, [MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, RT_Workspace.THighlightMethodSet argHighlightMethodSet);

        // The query builder and query helper dialogs; the expression the user made comes back in argResult.
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowExpressionBuilder([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, [MarshalAs(UnmanagedType.BStr)] out string argResult);

        /// <summary>
        /// argResult is an out BSTR, so the callee allocates it and the marshaller turns it into a
        /// managed string and frees the native copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowExpressionHelper(string argExpression, [MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, [MarshalAs(UnmanagedType.BStr)] out string argResult);
    }
}
