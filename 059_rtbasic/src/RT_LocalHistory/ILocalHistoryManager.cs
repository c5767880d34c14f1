using System;
using System.Runtime.InteropServices;

namespace RT_LocalHistory
{
    /// <summary>
    /// The workspace's local history of saved documents: after how many days copies are purged,
    /// whether autosaves are kept and the global repository the copies go to (empty: beside each
    /// project).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILocalHistoryManager
    {
        int GetStartPurgingAfter();
        void SetStartPurgingAfter([In] int argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGlobalRepositoryPath();
        void SetGlobalRepositoryPath([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAddAutoSaves();
        void SetAddAutoSaves([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        int Add([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.BStr)] string argLabel);
        /// <summary>The history files of a document, by version.</summary>
        IDocumentBackups GetHistory([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>The document's name, label and version a history file's name holds; false when it holds none.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetInfo([In, MarshalAs(UnmanagedType.BStr)] string argHistoryFileName, [MarshalAs(UnmanagedType.BStr)] ref string argFileName, [MarshalAs(UnmanagedType.BStr)] ref string argLabel, ref int argVersion);
        /// <summary>Writes the version's contents to the destination file.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CopyVersion([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In] int argVersion, [In, MarshalAs(UnmanagedType.BStr)] string argDestName);
        /// <summary>Keeps the document as a labelled version, then writes the version over it.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RevertToVer([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In] int argVersion);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Delete([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In] int argVersion, [In, MarshalAs(UnmanagedType.I1)] bool argDelLabel);
        /// <summary>Gives the version the label (an empty one removes it).</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ApplyLabel([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In] int argVersion, [In, MarshalAs(UnmanagedType.BStr)] string argLabel);
    }
}
