/*
 * Repeats the compile, validation, violation and document lookup calls of the board project for a
 * harness project. It keeps them in its own vtable order, has no color or by-name calls, and
 * offers GetHarnessDocumentFlattened in place of GetDocumentFlattened.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDDMHarnessProject: a compiled harness project (the harness core's project
    /// container), which the workspace compiles, validates and asks for its documents and violations.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDDMHarnessProject
    {
        /// <summary>
        /// This interface is separate from IDDMBoardProject, so matching names share no slots:
        /// Compile is the first slot after IUnknown here, while the board interface places it after
        /// its color and document members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Compile([MarshalAs(UnmanagedType.I1)] bool argPopulateMessagesManager);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MainCompile(TCompileMode argCompileMode, IDocument argSpecificDocument, [MarshalAs(UnmanagedType.I1)] bool argForceCompile, [MarshalAs(UnmanagedType.I1)] bool argShowMessagePanel);

        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsCompile();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInCompilationState();

        void Validate();

        int GetViolationsCount();

        IViolation GetViolation(int argIndex);

        void ClearViolations();

        void SetErrorLevels(TErrorKind argErrorKind, RT_ClientServerInterface.TErrorLevel argErrorLevel);

        IDocument GetDocumentByPath([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);

        IDocument GetDocumentByDocumentId([MarshalAs(UnmanagedType.BStr)] string argDocumentId);

        IDocument GetScrapDocument([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);

        IDocument GetTopLevelLogicalDocument();

        IDocument GetTopLevelPhysicalDocument();

        IDocument GetHarnessDocumentFlattened();

        /// <summary>
        /// Returned as a plain object, so interop treats it as a VARIANT by default.
        /// </summary>
        object ReferenceObjectManager();
    }
}
