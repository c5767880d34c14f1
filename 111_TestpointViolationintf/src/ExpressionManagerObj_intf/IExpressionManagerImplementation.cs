/*
 * Declares the COM contract for the host's rule expression services on a board. It covers running,
 * validating and highlighting by expressions, plus the Show calls for editing them.
 */
using System.Runtime.InteropServices;

namespace ExpressionManagerObj_intf
{
    /// <summary>
    /// The host's manager of rule expressions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExpressionManagerImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The affected-object count comes back through an out int that the callee writes, and the
        /// bool result is one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool ExecRuleExpression([MarshalAs(UnmanagedType.BStr)] string argExpression, [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Board argBoard, RT_PCB.TRuleKind argRuleKind, out int argAffectedObjects);
        void ShowSmartEdit([MarshalAs(UnmanagedType.BStr)] string argSpecialString, int argEditedAtributeId, [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_BoardCollection argBoardCollection);
        /// <summary>
        /// The callee allocates the out BStr; the marshaller converts it to a .NET string and then
        /// frees the BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool ShowExpressionHelper([MarshalAs(UnmanagedType.BStr)] string argExpression, [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Board argBoard, [MarshalAs(UnmanagedType.BStr)] out string argResExpression);
        [return: MarshalAs(UnmanagedType.I1)] bool ShowExpressionBuilder([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Board argBoard, [MarshalAs(UnmanagedType.BStr)] out string argResExpression);
        [return: MarshalAs(UnmanagedType.I1)] bool HighlightByExpression([MarshalAs(UnmanagedType.BStr)] string argExpression, [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Board argBoard, RT_Workspace.THighlightMethodSet argHighlightMethods);
        /// <summary>
        /// Error line, character and message all come back as outs, and the signatures do not say
        /// what they hold when the expression is valid.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool IsExpressionValid([MarshalAs(UnmanagedType.BStr)] string argExpression, [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Board argBoard, out int argErrLine, out int argErrChar, [MarshalAs(UnmanagedType.BStr)] out string argErrMessage);
    }
}
