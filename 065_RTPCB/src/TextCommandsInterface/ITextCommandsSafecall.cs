/*
 * Declares a COM interface through which a native or managed host drives an editor by text
 * command. Each editing, navigation, selection, mark and setup action is a separate method that
 * takes a single parameter string. A group of Get…State methods reports whether a command is
 * enabled, checked and visible, with its caption and image, so a host can update menus or
 * toolbars. GetEditorSplitting is the only member with no parameter string and a return value.
 * Because the interface derives from IUnknown, callers bind by vtable slot, so declaration order
 * is part of the contract.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Text;

using Path = System.IO.Path;

namespace TextCommandsInterface
{
    /// <summary>
    /// The Guid fixes the interface ID that COM callers query for, so changing it breaks existing
    /// QueryInterface calls. InterfaceIsIUnknown gives the interface no IDispatch, so late-bound
    /// script clients cannot call it by name; they need the vtable layout, in declaration order,
    /// after the three IUnknown slots. With no PreserveSig, each native slot returns an HRESULT: an
    /// exception thrown by a managed implementation reaches the caller as a failure code, and a
    /// failure code from a native implementation is thrown as an exception to a managed caller.
    /// </summary>
    [Guid("1366B8DA-E22D-4B5C-B6D5-40A0AB82CA29"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITextCommandsSafecall
    {
        /// <summary>
        /// Every command shares this one-parameter shape. The StringBuilder marshals as a pointer
        /// to a null-terminated UTF-16 buffer and is copied in and back out, so any arguments
        /// travel as one string and an implementation can return text in the same buffer. On the
        /// managed calling side, the StringBuilder's capacity sets how many characters the callee
        /// may write.
        /// </summary>
        void Clear ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// The mark commands are ten separate methods, suffixed 0 to 9, rather than one method with
        /// an index. Each mark number therefore has its own vtable slot, and the Clear, Jump and
        /// Set groups must keep this order of ten.
        /// </summary>
        void ClearLocationMark0 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ClearLocationMark1 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ClearLocationMark2 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ClearLocationMark3 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ClearLocationMark4 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ClearLocationMark5 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ClearLocationMark6 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ClearLocationMark7 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ClearLocationMark8 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ClearLocationMark9 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// Copy, Cut and Paste each have a matching Get…State method further down. The host calls
        /// that method to decide how to show the command, then calls this one to run it.
        /// </summary>
        void Copy ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void CrossProbeChoose ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void CrossProbeNotify ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Cut ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void DeleteCharacter ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void DeleteCharacterToLeft ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void DeleteLine ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void DeleteToBeginningOfWord ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void DeleteToEndOfLine ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void DeleteToEndOfWord ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void DuplicateSelected ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void EditSyntax ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// Like every other command, it passes its whole argument list as one string. Any splitting
        /// into separate arguments is left to the implementation.
        /// </summary>
        void ExecuteSystemCommand ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// These Column variants sit beside the ordinary ExtendSelection methods further down. The
        /// two groups are listed in name order, not grouped by meaning. Moving either group would
        /// shift every later slot.
        /// </summary>
        void ExtendSelectionColumnOnePageDown ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionColumnOnePageUp ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionColumnOneWordLeft ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionColumnOneWordRight ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionColumnToBottomOfWindow ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionColumnToFileBegin ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionColumnToFileEnd ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionColumnToLineBegin ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionColumnToLineEnd ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionColumnToTopOfWindow ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionLeftOneCharacter ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionLeftOneWord ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionOneColumnDown ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionOneColumnLeft ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionOneColumnRight ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionOneColumnUp ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionOnePageDown ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionRightOneCharacter ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionRightOneWord ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionToBeginningOfFile ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionToBeginningOfLine ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionToBottomOfWindow ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionToEndOfFile ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionToEndOfLine ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionToOnePageUp ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionToSameColumnOnNextLine ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionToSameColumnOnPreviousLine ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExtendSelectionToTopOfWindow ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Find ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void FindAndReplace ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void FindNext ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void FindNextSelected ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// GetTextAt has the same void, single-buffer signature as SetTextAt. Any text it produces
        /// can only come back by being written into the argParameters buffer, within that buffer's
        /// capacity.
        /// </summary>
        void GetTextAt ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void GotoLineNumber ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void IndentTextBlock ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void InsertLine ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void InsertReturn ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void InsertShiftTab ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void InsertTab ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void InsertText ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// Each JumpLocationMark slot pairs with the SetLocationMark and ClearLocationMark slot of
        /// the same number, so mark 3 is reached through ClearLocationMark3, JumpLocationMark3 and
        /// SetLocationMark3.
        /// </summary>
        void JumpLocationMark0 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void JumpLocationMark1 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void JumpLocationMark2 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void JumpLocationMark3 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void JumpLocationMark4 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void JumpLocationMark5 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void JumpLocationMark6 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void JumpLocationMark7 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void JumpLocationMark8 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void JumpLocationMark9 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void JumpToHelpTopicUnderCursor ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorDown ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorLeft ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorLeftOneWord ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorRight ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorRightOneWord ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorToBeginningOfLine ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorToBottomOfDocument ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorToBottomOfWindow ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorToEndOfLine ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorToLastPosition ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorToTopOfDocument ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorToTopOfWindow ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveCursorUp ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void OpenDocumentUnderCursor ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void PageDown ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void PageUp ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Paste ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void PrintDocument ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void QuoteSelected ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ReadTextBlockFromFile ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Redo ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ReloadTextFile ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ScrollDownOneLine ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ScrollUpOneLine ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SelectAll ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SelectLine ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SelectWord ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SelectSyntax ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// SetLocationMark0 to 9 come after SelectSyntax, which keeps the alphabetical run. A
        /// native caller's table of ten function pointers here depends on these ten members staying
        /// together and in order.
        /// </summary>
        void SetLocationMark0 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetLocationMark1 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetLocationMark2 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetLocationMark3 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetLocationMark4 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetLocationMark5 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetLocationMark6 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetLocationMark7 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetLocationMark8 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetLocationMark9 ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// The selection case commands act on the selection. The SetWord… trio below has the same
        /// three cases, named by the word rather than the selection.
        /// </summary>
        void SetSelectedToLowerCase ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetSelectedToUpperCase ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetSelectedToCapitalize ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetTextAt ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetupPreferences ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetupPrinter ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetupLanguage ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetWordToLowerCase ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetWordToUpperCase ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetWordToCapitalize ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ShowCodeTemplates ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ToggleAutoIndent ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ToggleInsertMode ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Undo ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void UnindentTextBlock ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void WordWrap ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void WriteTextBlockToFile ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// The list is mostly alphabetical, but slot order, not name order, is the binding
        /// contract. CommentSelected and everything after it sit past WriteTextBlockToFile. Moving
        /// them into alphabetical place would renumber every later slot for native callers built
        /// against this order.
        /// </summary>
        void CommentSelected([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void UnCommentSelected([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// State queries add five outputs to the parameter string. The three ref bools marshal as
        /// 4-byte Win32 BOOL values passed by pointer, so nonzero reads as true, and the callee can
        /// set enabled, checked and visible. Caption and image are caller-allocated UTF-16 buffers
        /// the callee may fill up to their capacity; a managed caller sizes them through each
        /// StringBuilder's capacity.
        /// </summary>
        void GetCopyState([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
        void GetPasteState([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
        void GetCutState([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
        /// <summary>
        /// Undo and Redo state follow the same pattern as Copy, Paste and Cut. Each state query
        /// sits after those three in slot order, even though its command appears much earlier in
        /// the interface.
        /// </summary>
        void GetUndoState([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
        void GetRedoState([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
        /// <summary>
        /// GetWordWrapState reports on the WordWrap command, whose checked output fits a toggled
        /// setting better than the clipboard commands do.
        /// </summary>
        void GetWordWrapState([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
        void GetFindState([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
        void GetFindAndReplaceState([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
        void GetFindNextState([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
        /// <summary>
        /// This method reports state for FindNextSelected, although its name puts Selected after
        /// State, not after FindNext. Callers must use this exact name and slot.
        /// </summary>
        void GetFindNextStateSelected([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
        /// <summary>
        /// ClearBrowserMarks, CollapseAll, ExpandAll and SplitEditor go back to the plain
        /// one-buffer command shape after the state queries. They occupy the slots between the last
        /// state query and GetEditorSplitting.
        /// </summary>
        void ClearBrowserMarks([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void CollapseAll([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExpandAll([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SplitEditor([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// This is the only member without a parameter string. It returns a value of
        /// rt_basic.TXPSplittingKind. With no PreserveSig, the native slot still returns an HRESULT
        /// and passes this value through a trailing out-parameter. As the last declared method, it
        /// is the safest place after which to append new members.
        /// </summary>
        rt_basic.TXPSplittingKind GetEditorSplitting();
    }
}
