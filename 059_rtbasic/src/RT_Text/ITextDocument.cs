/*
 * Describes an editor text document as an IUnknown COM interface: line access, saving and loading
 * through files or an IStream, cursor movement, selecting and masking blocks, highlighting, text
 * replacement and batched updates. Callers bind by vtable slot, so members must keep their
 * declared order, including slots that are not meant to be called.
 */
using System.Runtime.InteropServices;
using System.Text;
using System.Runtime.InteropServices.ComTypes;
using Basic;

namespace RT_Text
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("69AC64DC-4D50-48F9-9D70-590F20FCED70")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITextDocument
    {
        int LineCount();
        /// <summary>
        /// argValue is a caller-allocated UTF-16 buffer that the callee fills, so its capacity
        /// limits how much of the line can come back.
        /// </summary>
        void GetLine(int argIndex, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argValue);
        void SetLine(int argIndex, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argValue);
        void SaveToFile([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argFileName);
        void SaveToStream([MarshalAs(UnmanagedType.Interface)] IStream argStream);
        void LoadFromStream([MarshalAs(UnmanagedType.Interface)] IStream argStream);
        int CurrentLineNumber();
        void ReceivePreferencesChanged();
        void SendPreferencesChanged();
        void SetFocus();
        void JumpTo(int argX, int argY, [MarshalAs(UnmanagedType.I1)] bool argCentered);
        void JumpToOffset(int argOffset);
        void MarkWordRight();
        void MarkLine();
        void MaskBlock(int argColumn, int argLine, int argLength, int argHeight);
        void SelectBlock(int argColumn, int argLine, int argLength, int argHeight);
        void ClearMask();
        void ClearSelection();
        void ClearGraph();
        /// <summary>
        /// Booleans in this interface marshal as one byte (I1) rather than the four-byte Win32
        /// BOOL, so the native side must use a byte-sized bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetModifiedSinceAction();
        void SetModifiedSinceAction([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsReadOnly();
        void HighlightFoundRect(int argX1, int argY1, int argX2, int argY2);
        void TempHighlightLine(int argIndex, [In][MarshalAs(UnmanagedType.BStr)] string argStyleName);
        void ReplaceText(int argX, int argY, int argLen, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argNewText);
        void GetCursorPosition(out int argPosX, out int argPosY);
        /// <summary>
        /// This member holds its vtable position so that every later member keeps its slot index.
        /// </summary>
        void DoNotUse_GetTextAtCursor_26();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTextAtCursorEx([In] TSysCharSet argExcludeDelimiters);
        void ImportEditorSettingsFromTasking([MarshalAs(UnmanagedType.I1)] bool argSendNotification);
        void ImportEditorSettingsFromVisualStudio([MarshalAs(UnmanagedType.I1)] bool argSendNotification);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLineVisibility(int argIndex);
        /// <summary>
        /// Both argData and argDataLen are outputs set by the callee.
        /// </summary>
        void GetText([MarshalAs(UnmanagedType.LPWStr)] out StringBuilder argData, out int argDataLen);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWideText();
        void UpdateSyntax();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSelectedTextPresent();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSelectedText();
        void BeginUpdate();
        void EndUpdate();
    }
}
