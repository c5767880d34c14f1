using System.Runtime.InteropServices;
using RT_Importer;
using RT_Workspace;

namespace RT_Importer_Expedition
{
    /// <summary>
    /// An Expedition file importer the host's import wizard drives (a board or a cell library):
    /// analysed, given its layer map and folders, then imported into the project. Written from the
    /// importers of part 095 that implement it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExpeditionFileImporter
    {
        void AnalyzeFile([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_FilePath();

        TMEFileType GetState_FileType();

        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerMap GetState_LayerMap();

        int GetState_OutputFileCount();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_OutputFileName(int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ReadSuccess();

        void ImportFile([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler,
            [In, MarshalAs(UnmanagedType.Interface)] ILogSection argLogSection,
            [In, MarshalAs(UnmanagedType.BStr)] string argOutputDirPath,
            [In, MarshalAs(UnmanagedType.Interface)] IProject argProject,
            [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IStrings argCommonIdList);

        void SetState_BaseFolder([In, MarshalAs(UnmanagedType.BStr)] string argFolder);

        void SetState_CSVPath([In, MarshalAs(UnmanagedType.BStr)] string argPath);

        void SetState_LayerMap([In, MarshalAs(UnmanagedType.Interface)] ILayerMap argMap);
    }
}
