/*
 * Exposes a PCB design to COM through IExpeditionFileImporter. Each call is forwarded to one
 * TPcbDesign, which is built from the design path, CES database, CES and top block arguments. The
 * getters read the state of that same object, so their results depend on what analysis or import
 * has done to it. The design is owned by this importer and released through the Dispose(bool)
 * override of DisposableObject.
 */
using Melnotro.Importers.Common.Utils;
using static Melnotro.Importers.Expedition.MEImporterFile;
using RT_CommonInterfaces;
using RT_Importer;
using RT_Importer_Expedition;
using RT_Workspace;
using System.Runtime.InteropServices;

namespace Melnotro.Importers.Expedition
{
    public class ExpeditionPCBImporter : DisposableObject, IExpeditionFileImporter
    {
        /// <summary>
        /// This design is owned by the importer and disposed together with it.
        /// </summary>
        private TPcbDesign design;

        public ExpeditionPCBImporter(string argPath, string argCesDB, string argCes, string argTopBlock)
        {
            design = new TPcbDesign(argPath, argCesDB, argCes, argTopBlock);
        }

        /// <summary>
        /// The design is disposed only on an explicit dispose (disposing is true). On the finalizer
        /// path it is left alone, because other managed objects may already have been finalized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                design.Dispose();
            }
        }

        public void AnalyzeFile([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler)
        {
            design.Analyze(argHandler);
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetState_FilePath()
        {
            return design.FilePath;
        }

        public TMEFileType GetState_FileType()
        {
            return design.FileType;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ILayerMap GetState_LayerMap()
        {
            return design.LayerMap;
        }

        public int GetState_OutputFileCount()
        {
            return design.OutputFileCount;
        }

        /// <summary>
        /// argIndex indexes the design's output name list directly, so it must be below
        /// GetState_OutputFileCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetState_OutputFileName(int argIndex)
        {
            return design.OutputFileNames[argIndex];
        }

        /// <summary>
        /// The flag is marshalled to the COM caller as a one-byte value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetState_ReadSuccess()
        {
            return design.ReadSuccess;
        }

        public void ImportFile(
            [In, MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler,
            [In, MarshalAs(UnmanagedType.Interface)] ILogSection argLogSection,
            [In, MarshalAs(UnmanagedType.BStr)] string argOutputDirPath,
            [In, MarshalAs(UnmanagedType.Interface)] IProject argProject,
            [In, MarshalAs(UnmanagedType.Interface)] IStrings argCommonIdList)
        {
            design.Import(argHandler, argLogSection, argOutputDirPath, argProject);
        }

        public void SetState_BaseFolder([In, MarshalAs(UnmanagedType.BStr)] string argFolder)
        {
            design.BaseFolder = argFolder;
        }

        public void SetState_CSVPath([In, MarshalAs(UnmanagedType.BStr)] string argPath)
        {
        }

        public void SetState_LayerMap([In, MarshalAs(UnmanagedType.Interface)] ILayerMap argMap)
        {
            design.LayerMap = argMap;
        }
    }
}
