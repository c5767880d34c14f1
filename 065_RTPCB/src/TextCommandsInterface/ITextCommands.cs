/*
 * Declares a COM-exposed contract of 147 parameterless void methods in a fixed order, which COM
 * clients call through an IUnknown-based vtable identified by a fixed interface GUID. The number
 * at the end of each method name equals its zero-based position in the list, and runs from 0 to
 * 146 without gaps. COM binds calls by vtable slot rather than by name, so this order is the
 * binding contract between the implementation and its callers. The interface holds no state and
 * sets no call order. It only fixes the layout.
 */
using System.Runtime.InteropServices;

namespace TextCommandsInterface;
#region TEXT EDITOR
/// <summary>
/// ComVisible(true) exposes the interface to COM and to type-library export even when the
/// assembly-wide default hides types.
/// </summary>
[ComVisible(true)]
[Guid("457AA429-3ACA-471D-AF83-EC286D5C8B80")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ITextCommands
{
    /// <summary>
    /// No method here uses PreserveSig, so each one maps to a native HRESULT-returning call with no
    /// arguments. The runtime converts a failing HRESULT from a native implementation into a
    /// managed exception. It converts an exception from a managed implementation into a failing
    /// HRESULT for a native caller.
    /// </summary>
    void DoNotUse_Clear_0();
    void DoNotUse_ClearLocationMark0_1();
    void DoNotUse_ClearLocationMark1_2();
    void DoNotUse_ClearLocationMark2_3();
    void DoNotUse_ClearLocationMark3_4();
    void DoNotUse_ClearLocationMark4_5();
    void DoNotUse_ClearLocationMark5_6();
    void DoNotUse_ClearLocationMark6_7();
    void DoNotUse_ClearLocationMark7_8();
    void DoNotUse_ClearLocationMark8_9();
    void DoNotUse_ClearLocationMark9_10();
    /// <summary>
    /// Inserting, removing or reordering any line shifts the slot of every method below it. For
    /// example, deleting the _11 method moves _12 into slot 14, so a caller aiming at _12's old
    /// slot 15 reaches the method ending in _13.
    /// </summary>
    void DoNotUse_Copy_11();
    void DoNotUse_CrossProbeChoose_12();
    void DoNotUse_CrossProbeNotify_13();
    void DoNotUse_Cut_14();
    void DoNotUse_DeleteCharacter_15();
    void DoNotUse_DeleteCharacterToLeft_16();
    void DoNotUse_DeleteLine_17();
    void DoNotUse_DeleteToBeginningOfWord_18();
    void DoNotUse_DeleteToEndOfLine_19();
    void DoNotUse_DeleteToEndOfWord_20();
    void DoNotUse_DuplicateSelected_21();
    void DoNotUse_EditSyntax_22();
    void DoNotUse_ExecuteSystemCommand_23();
    void DoNotUse_ExtendSelectionColumnOnePageDown_24();
    void DoNotUse_ExtendSelectionColumnOnePageUp_25();
    void DoNotUse_ExtendSelectionColumnOneWordLeft_26();
    void DoNotUse_ExtendSelectionColumnOneWordRight_27();
    void DoNotUse_ExtendSelectionColumnToBottomOfWindow_28();
    void DoNotUse_ExtendSelectionColumnToFileBegin_29();
    void DoNotUse_ExtendSelectionColumnToFileEnd_30();
    void DoNotUse_ExtendSelectionColumnToLineBegin_31();
    void DoNotUse_ExtendSelectionColumnToLineEnd_32();
    void DoNotUse_ExtendSelectionColumnToTopOfWindow_33();
    void DoNotUse_ExtendSelectionLeftOneCharacter_34();
    void DoNotUse_ExtendSelectionLeftOneWord_35();
    void DoNotUse_ExtendSelectionOneColumnDown_36();
    void DoNotUse_ExtendSelectionOneColumnLeft_37();
    void DoNotUse_ExtendSelectionOneColumnRight_38();
    void DoNotUse_ExtendSelectionOneColumnUp_39();
    void DoNotUse_ExtendSelectionOnePageDown_40();
    void DoNotUse_ExtendSelectionRightOneCharacter_41();
    void DoNotUse_ExtendSelectionRightOneWord_42();
    void DoNotUse_ExtendSelectionToBeginningOfFile_43();
    void DoNotUse_ExtendSelectionToBeginningOfLine_44();
    void DoNotUse_ExtendSelectionToBottomOfWindow_45();
    void DoNotUse_ExtendSelectionToEndOfFile_46();
    void DoNotUse_ExtendSelectionToEndOfLine_47();
    void DoNotUse_ExtendSelectionToOnePageUp_48();
    void DoNotUse_ExtendSelectionToSameColumnOnNextLine_49();
    void DoNotUse_ExtendSelectionToSameColumnOnPreviousLine_50();
    void DoNotUse_ExtendSelectionToTopOfWindow_51();
    void DoNotUse_Find_52();
    void DoNotUse_FindAndReplace_53();
    void DoNotUse_FindNext_54();
    void DoNotUse_FindNextSelected_55();
    void DoNotUse_GetTextAt_56();
    void DoNotUse_GotoLineNumber_57();
    void DoNotUse_IndentTextBlock_58();
    void DoNotUse_InsertLine_59();
    void DoNotUse_InsertReturn_60();
    void DoNotUse_InsertShiftTab_61();
    void DoNotUse_InsertTab_62();
    void DoNotUse_InsertText_63();
    void DoNotUse_JumpLocationMark0_64();
    void DoNotUse_JumpLocationMark1_65();
    void DoNotUse_JumpLocationMark2_66();
    void DoNotUse_JumpLocationMark3_67();
    void DoNotUse_JumpLocationMark4_68();
    void DoNotUse_JumpLocationMark5_69();
    void DoNotUse_JumpLocationMark6_70();
    void DoNotUse_JumpLocationMark7_71();
    void DoNotUse_JumpLocationMark8_72();
    void DoNotUse_JumpLocationMark9_73();
    void DoNotUse_JumpToHelpTopicUnderCursor_74();
    void DoNotUse_MoveCursorDown_75();
    void DoNotUse_MoveCursorLeft_76();
    void DoNotUse_MoveCursorLeftOneWord_77();
    void DoNotUse_MoveCursorRight_78();
    void DoNotUse_MoveCursorRightOneWord_79();
    void DoNotUse_MoveCursorToBeginningOfLine_80();
    void DoNotUse_MoveCursorToBottomOfDocument_81();
    void DoNotUse_MoveCursorToBottomOfWindow_82();
    void DoNotUse_MoveCursorToEndOfLine_83();
    void DoNotUse_MoveCursorToLastPosition_84();
    void DoNotUse_MoveCursorToTopOfDocument_85();
    void DoNotUse_MoveCursorToTopOfWindow_86();
    void DoNotUse_MoveCursorUp_87();
    void DoNotUse_OpenDocumentUnderCursor_88();
    void DoNotUse_PageDown_89();
    void DoNotUse_PageUp_90();
    void DoNotUse_Paste_91();
    void DoNotUse_PrintDocument_92();
    void DoNotUse_QuoteSelected_93();
    void DoNotUse_ReadTextBlockFromFile_94();
    void DoNotUse_Redo_95();
    void DoNotUse_ReloadTextFile_96();
    void DoNotUse_ScrollDownOneLine_97();
    void DoNotUse_ScrollUpOneLine_98();
    void DoNotUse_SelectAll_99();
    void DoNotUse_SelectLine_100();
    void DoNotUse_SelectWord_101();
    void DoNotUse_SelectSyntax_102();
    /// <summary>
    /// The three location-mark groups keep the mark digit in the same relative order. Clear uses
    /// digit + 1, Jump uses 64 + digit, and Set uses 103 + digit, so mark 4 maps to suffixes 5, 68
    /// and 107.
    /// </summary>
    void DoNotUse_SetLocationMark0_103();
    void DoNotUse_SetLocationMark1_104();
    void DoNotUse_SetLocationMark2_105();
    void DoNotUse_SetLocationMark3_106();
    void DoNotUse_SetLocationMark4_107();
    void DoNotUse_SetLocationMark5_108();
    void DoNotUse_SetLocationMark6_109();
    void DoNotUse_SetLocationMark7_110();
    void DoNotUse_SetLocationMark8_111();
    void DoNotUse_SetLocationMark9_112();
    void DoNotUse_SetSelectedToLowerCase_113();
    void DoNotUse_SetSelectedToUpperCase_114();
    void DoNotUse_SetSelectedToCapitalize_115();
    void DoNotUse_SetTextAt_116();
    void DoNotUse_SetupPreferences_117();
    void DoNotUse_SetupPrinter_118();
    void DoNotUse_SetupLanguage_119();
    void DoNotUse_SetWordToLowerCase_120();
    void DoNotUse_SetWordToUpperCase_121();
    void DoNotUse_SetWordToCapitalize_122();
    void DoNotUse_ShowCodeTemplates_123();
    void DoNotUse_ToggleAutoIndent_124();
    void DoNotUse_ToggleInsertMode_125();
    void DoNotUse_Undo_126();
    void DoNotUse_UnindentTextBlock_127();
    void DoNotUse_WordWrap_128();
    void DoNotUse_WriteTextBlockToFile_129();
    void DoNotUse_CommentSelected_130();
    void DoNotUse_UnCommentSelected_131();
    void DoNotUse_GetCopyState_132();
    void DoNotUse_GetPasteState_133();
    void DoNotUse_GetCutState_134();
    void DoNotUse_GetUndoState_135();
    void DoNotUse_GetRedoState_136();
    void DoNotUse_GetWordWrapState_137();
    void DoNotUse_GetFindState_138();
    void DoNotUse_GetFindAndReplaceState_139();
    void DoNotUse_GetFindNextState_140();
    void DoNotUse_GetFindNextStateSelected_141();
    void DoNotUse_ClearBrowserMarks_142();
    void DoNotUse_CollapseAll_143();
    void DoNotUse_ExpandAll_144();
    void DoNotUse_SplitEditor_145();
    /// <summary>
    /// The method ending in _146 is the last slot, at vtable index 149. Methods added after it
    /// leave every existing slot in place.
    /// </summary>
    void DoNotUse_GetEditorSplitting_146();
}
#endregion
