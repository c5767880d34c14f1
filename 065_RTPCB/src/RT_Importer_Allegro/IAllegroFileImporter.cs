/*
 * Declares a COM interface whose members map, in declaration order, onto the vtable slots of an
 * IUnknown-based native object, so adding, removing or reordering members shifts every later slot
 * and breaks callers on the other side.
 */
using System.Runtime.InteropServices;

namespace RT_Importer_Allegro
{
    /// <summary>
    /// One Allegro file (a board or a footprint library) as the host's import wizard drives it: its
    /// kind, outputs and constraint file, the extract's state, analysis, import and layer map.
    /// Written from its implementation (093's TAllegroFile).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAllegroFileImporter
    {
        TAllegroFileType GetState_AllegroFileType();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_FilePath();

        int GetState_OutputFileCount();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_OutputFileNames(int aIndex);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConstraintFile();

        /// <summary>
        /// Marshalled as a one-byte boolean (I1) instead of the default four-byte Win32 BOOL, so
        /// the native side must return a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AnalyzeStatus();

        /// <summary>
        /// Comes back as an RT_Importer.ILayerMap interface pointer, the same type FillLayerMap
        /// takes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Importer.ILayerMap GetState_LayerMap();

        void SetState_AlreadyASCII([MarshalAs(UnmanagedType.I1)] bool alreadyASCII);

        void SetState_FileVersion([In, MarshalAs(UnmanagedType.BStr)] string fileVersion);

        void SetState_ExtractaVersion([In, MarshalAs(UnmanagedType.BStr)] string extractaVersion);

        void SetState_BaseFolder([In, MarshalAs(UnmanagedType.BStr)] string folder);

        [return: MarshalAs(UnmanagedType.I1)]
        bool AddConstraintFile([In, MarshalAs(UnmanagedType.BStr)] string filePath);

        void AnalyzeFile([In, MarshalAs(UnmanagedType.Interface)] RT_Importer.IHandler_Status aHandler);

        /// <summary>
        /// Every parameter is marked [In], so the native side receives them but cannot hand
        /// replacements back through them.
        /// </summary>
        void ImportFile([In, MarshalAs(UnmanagedType.Interface)] RT_Importer.IHandler_Status aHandler,
            [In, MarshalAs(UnmanagedType.Interface)] RT_Importer.ILogSection aLogSection,
            [In, MarshalAs(UnmanagedType.BStr)] string aOutputDirPath,
            [In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject aProject);

        void FillLayerMap([In, MarshalAs(UnmanagedType.Interface)] RT_Importer.ILayerMap aLayerMap);
    }
}
