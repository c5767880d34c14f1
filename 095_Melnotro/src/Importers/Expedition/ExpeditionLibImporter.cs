/*
 * Exposes a PCB library to COM through IExpeditionFileImporter. Every call is forwarded to one
 * TPcbLibrary, which is built from the path at construction. Analysis, import, the setters and the
 * GetState_ getters all work on that same object, so the getters report whatever state the earlier
 * calls left in it. Strings cross the boundary as BSTRs, and the read-success flag as a one-byte
 * boolean.
 */
using RT_Importer;
using RT_Importer_Expedition;
using RT_Workspace;
using RT_CommonInterfaces;
using static Melnotro.Importers.Expedition.MEImporterFile;
using System.Runtime.InteropServices;

namespace Melnotro.Importers.Expedition;

public class ExpeditionLibImporter : IExpeditionFileImporter
{
    /// <summary>
    /// This is the only state; it is created once and never replaced.
    /// </summary>
    private TPcbLibrary library;

    public ExpeditionLibImporter(string path)
    {
        library = new TPcbLibrary(path);
    }

    public void AnalyzeFile([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler)
    {
        library.Analyze(argHandler);
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetState_FilePath()
    {
        return library.FilePath;
    }

    public TMEFileType GetState_FileType()
    {
        return library.FileType;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public ILayerMap GetState_LayerMap()
    {
        return library.LayerMap;
    }

    public int GetState_OutputFileCount()
    {
        return library.OutputFileCount;
    }

    /// <summary>
    /// argIndex is used directly as an index into the library's output name list, so it must lie
    /// between 0 and GetState_OutputFileCount minus one.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetState_OutputFileName(int argIndex)
    {
        return library.OutputFileNames[argIndex];
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetState_ReadSuccess()
    {
        return library.ReadSuccess;
    }

    public void ImportFile(
        [In, MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler, 
        [In, MarshalAs(UnmanagedType.Interface)] ILogSection argLogSection,
        [In, MarshalAs(UnmanagedType.BStr)] string argOutputDirPath,
        [In, MarshalAs(UnmanagedType.Interface)] IProject argProject,
        [In, MarshalAs(UnmanagedType.Interface)] IStrings argCommonIdList)
    {
        library.Import(argHandler, argLogSection, argOutputDirPath, argProject);
    }

    /// <summary>
    /// The setters store their values on the library as given; nothing is checked here.
    /// </summary>
    public void SetState_BaseFolder([In, MarshalAs(UnmanagedType.BStr)] string argFolder)
    {
        library.BaseFolder = argFolder;
    }

    public void SetState_CSVPath([In, MarshalAs(UnmanagedType.BStr)] string argPath)
    {
        library.CSVPath = argPath;
    }

    public void SetState_LayerMap([In, MarshalAs(UnmanagedType.Interface)] ILayerMap argMap)
    {
        library.LayerMap = argMap;
    }
}
