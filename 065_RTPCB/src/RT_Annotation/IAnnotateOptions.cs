using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_Annotation
{
    /// <summary>
    /// The project's annotation options: sort order and location, package completion, sub-part
    /// replacement, the physical naming format, and the per-document physical options.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnnotateOptions
    {
        /// <summary>
        /// Adds the options of one physical document; the result is null when the new entry does
        /// not support IPhysicalAnnotateOptions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPhysicalAnnotateOptions AddPhysicalAnnotateOption([In, MarshalAs(UnmanagedType.BStr)] string argUniqueIDPath, [In, MarshalAs(UnmanagedType.BStr)] string argDocumentName, [MarshalAs(UnmanagedType.I1)] bool argIsEnabled, TDocAnnotationScope argSelectionScope, int argOrder, [MarshalAs(UnmanagedType.I1)] bool argIndexEnabled, int argIndexStartValue, [In, MarshalAs(UnmanagedType.BStr)] string argSuffix);
        void ClearAllPhysicalAnnotateOptions();
        TSortLocation GetGlobalIndexSortLocation();
        TSortOrder GetGlobalIndexSortOrder();
        TPackageCompletion GetPackageCompletion();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPhysicalNamingFormat();
        TReplaceSubparts GetReplaceSubparts();
        TSortLocation GetSortLocation();
        TSortOrder GetSortOrder();
        /// <summary>The parameters that match parts for annotation: the name and whether it is a physical one (false past the end).</summary>
        int GetMatchParamsCount();
        /// <summary>The physical annotation options kept for a physical document (null when none).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPhysicalAnnotateOptions FindPhysicalAnnotateOption([MarshalAs(UnmanagedType.BStr)] string argUniqueIDPath, [MarshalAs(UnmanagedType.BStr)] string argDocumentName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMatchParam(int argIndex, [MarshalAs(UnmanagedType.BStr)] out string argName, [MarshalAs(UnmanagedType.I1)] out bool argIsPhysical);
    }
}
