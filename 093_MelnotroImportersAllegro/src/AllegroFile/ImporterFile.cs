/*
 * Base importer-file object exposed to COM through automatic dispatch: it keeps the source path, a
 * flag set by Analyze, a base folder and a list of output file names that derived types fill with
 * AddOutputFileName. Analyze clears that list, so names added before it are lost. The
 * IImporterFile methods and the OutputFileNames indexer both read through the same protected
 * accessors. Import and EditOptions do nothing here beyond their defaults.
 */
using System.Runtime.InteropServices;
using RT_Importer;
using RT_Workspace;

namespace Melnotro.Importers.Allegro.AllegroFile;

public static class ImporterFile
{
    //NOT Portable, COM version of ImporterFile
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class TImporterFile : IImporterFile
    {
        /// <summary>
        /// Indexer view holding a reference to its owner, so OutputFileNames[i] reads the owner's
        /// current list rather than a snapshot; an index outside 0..OutputFileCount-1 throws from
        /// the list.
        /// </summary>
        public struct _OutputFileNames
        {
            private readonly TImporterFile outer;

            public _OutputFileNames(TImporterFile outer)
            {
                this.outer = outer;
            }

            public string this[int aIndex] => outer.Get_OutputFileNames(aIndex);
        }

        protected int Get_OutputFileCount()
        {
            return fOutputFiles.Count;
        }

        protected string Get_OutputFileNames(int aIndex)
        {
            return fOutputFiles[aIndex];
        }

        private string fFilePath;
        private bool fHasAnalyzed;
        private List<string> fOutputFiles;

        private _OutputFileNames outputFileNames;
        private string fBaseFolder;
        /// <summary>
        /// Explicit interface members forward to the protected accessors so COM callers and derived
        /// classes see the same list.
        /// </summary>
        string IImporterFile.Get_OutputFileNames(int argIndex)
        {
            return Get_OutputFileNames(argIndex);
        }

        int IImporterFile.Get_OutputFileCount()
        {
            return Get_OutputFileCount();
        }
        protected TImporterFile(string aFilePath)
        {
            fFilePath = aFilePath;
            fHasAnalyzed = false;
            fOutputFiles = new List<string>();
            outputFileNames = new _OutputFileNames(this);
            fBaseFolder = "";
        }

        protected void AddOutputFileName(string aOutputFileName)
        {
            fOutputFiles.Add(aOutputFileName);
        }

        protected void ClearAllOutputFiles()
        {
            fOutputFiles.Clear();
        }

        public virtual bool EditOptions()
        {
            return false;
        }

        public virtual void Analyze(IHandler_Status aHandler)
        {
            fHasAnalyzed = true;
            ClearAllOutputFiles();
        }

        public virtual void Import(IHandler_Status aHandler, ILogSection aLogSection, string aOutputDirPath, IProject aProject,
                                     List<string>? commonIDList = null)
        {
        }

        /// <summary>
        /// Returns a null pointer; no native object address is provided.
        /// </summary>
        public IntPtr I_ObjectAddress()
        {
            return IntPtr.Zero;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string Get_FilePath()
        {
            return FilePath;
        }

        /// <summary>
        /// This four-argument overload, marshalled for COM with a BSTR path, is separate from the
        /// virtual Import above and is not routed to it.
        /// </summary>
        public void Import([In][MarshalAs(UnmanagedType.Interface)] IHandler_Status argHandler, [In][MarshalAs(UnmanagedType.Interface)] ILogSection argLogSection,
                                      [In][MarshalAs(UnmanagedType.BStr)] string argOutputDirPath, [In][MarshalAs(UnmanagedType.Interface)] IProject argProject)
        {
        }

        public string FilePath => fFilePath;
        public bool HasAnalyzed => fHasAnalyzed;
        public int OutputFileCount => Get_OutputFileCount();
        public ref _OutputFileNames OutputFileNames => ref outputFileNames;

        public string BaseFolder
        {
            get => fBaseFolder;
            set => fBaseFolder = value;
        }
    }
}
