using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// A project's annotation records (designators and sheet numbers) and its annotation file.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnnotationManager
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        int GetDesignatorRecordCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDesignatorRecord GetDesignatorRecords(int argIndex);
        int GetSheetNumberRecordCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheetNumberRecord GetSheetNumberRecords(int argIndex);
        /// <summary>The record of each part, in the parts' order (null where a part has none).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_InterfaceListAdapter.IInterfaceListAdapter MatchDesignatorRecordToParts([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argParts);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveDesignatorRecord([MarshalAs(UnmanagedType.Interface)] IDesignatorRecord argRecord);
        void SaveToAnnotationFile([MarshalAs(UnmanagedType.BStr)] string argProjectPath);
        void EnsureAnnotationFileExists([MarshalAs(UnmanagedType.BStr)] string argProjectPath);
        void UpdateDesignatorRecord([MarshalAs(UnmanagedType.Interface)] IDesignatorRecord argRecord, [MarshalAs(UnmanagedType.BStr)] string argLogicalDesignator, int argLogicalPartID, [MarshalAs(UnmanagedType.BStr)] string argDocumentName, [MarshalAs(UnmanagedType.BStr)] string argChannelName, [MarshalAs(UnmanagedType.BStr)] string argUniqueId);
    }
}
