/*
 * Provides a base for importer files that stores a source path, whether analysis has run, and a
 * list of output file names. Analyze sets the analyzed flag and empties the list. A subclass
 * override must therefore call it before adding names with AddOutputFileName, or those names are
 * cleared. The protected getters, the IImporterFile methods and the OutputFileNames indexer all
 * read the same list. Import does nothing here, and the four-argument interface overload forwards
 * to the five-argument virtual one with a null ID list.
 */
namespace Melnotro.Importers.Expedition
{
    using System;
    using System.Collections.Generic;
    using RT_Importer;

    public static class ImporterFile
    {
        public class TImporterFile : IImporterFile
        {
            private string fFilePath;
            private bool fHasAnalyzed;
            /// <summary>
            /// Output names in the order they were added; duplicates are kept, and the list is
            /// emptied by each Analyze call.
            /// </summary>
            private List<string> fOutputFiles;
            private string fBaseFolder;
            /// <summary>
            /// Struct wrapper that holds a reference back to this object, so its indexer always
            /// reads the current contents of fOutputFiles.
            /// </summary>
            private _OutputFileNames outputFileNames;

            protected int Get_OutputFileCount()
            {
                return fOutputFiles.Count;
            }

            protected string Get_OutputFileNames(int aIndex)
            {
                // Uses the List indexer, so an index outside 0..OutputFileCount-1 throws
                // ArgumentOutOfRangeException.
                return fOutputFiles[aIndex];
            }

            /// <summary>
            /// Protected, so only subclasses can create an instance; the file starts as not
            /// analyzed, with no outputs and an empty BaseFolder.
            /// </summary>
            protected TImporterFile(string aFilePath)
            {
                fFilePath = aFilePath;
                fHasAnalyzed = false;
                fOutputFiles = new List<string>();
                outputFileNames = new TImporterFile._OutputFileNames(this);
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

            /// <summary>
            /// Overrides are expected to call this first, because it clears any names they might
            /// otherwise add before the call.
            /// </summary>
            public virtual void Analyze(IHandler_Status aHandler)
            {
                fHasAnalyzed = true;
                ClearAllOutputFiles();
            }

            public virtual void Import(IHandler_Status aHandler,
                                       ILogSection aLogSection,
                                       string aOutputDirPath,
                                       RT_Workspace.IProject aProject,
                                       List<string> commonIDList = null)
            {
                //No code.
            }

            /// <summary>
            /// Always returns IntPtr.Zero in this class.
            /// </summary>
            public IntPtr I_ObjectAddress()
            {
                return IntPtr.Zero;
            }

            /// <summary>
            /// The return value is marshaled as a BSTR for callers across the interop boundary.
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            public string Get_FilePath()
            {
                return this.FilePath;
            }

            #region Explicit interface implementations

            int IImporterFile.Get_OutputFileCount()
            {
                return this.Get_OutputFileCount();
            }

            string IImporterFile.Get_OutputFileNames(int argIndex)
            {
                return this.Get_OutputFileNames(argIndex);
            }

            /// <summary>
            /// Passing null for commonIDList sends four-argument interface calls through the same
            /// virtual Import, so a single override handles both entry points.
            /// </summary>
            public void Import([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IHandler_Status argHandler, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILogSection argLogSection, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argOutputDirPath, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_Workspace.IProject argProject)
            {
                this.Import(argHandler, argLogSection, argOutputDirPath, argProject, null);
            }

            #endregion

            #region Properties

            public string FilePath
            {
                get { return fFilePath; }
            }

            public bool HasAnalyzed
            {
                get { return fHasAnalyzed; }
            }

            public int OutputFileCount
            {
                get
                {
                    return Get_OutputFileCount();
                }
            }

            /// <summary>
            /// Returns a reference to the field rather than a copy of the struct; indexing it, for
            /// example OutputFileNames[0], reads fOutputFiles[0].
            /// </summary>
            public ref _OutputFileNames OutputFileNames
            {
                get
                {
                    return ref outputFileNames;
                }
            }

            public string BaseFolder
            {
                get { return fBaseFolder; }
                set { fBaseFolder = value; }
            }

            #endregion

            #region OutputFileNames handling

            public struct _OutputFileNames
            {
                private readonly TImporterFile outer;

                public _OutputFileNames(TImporterFile outer)
                {
                    this.outer = outer;
                }

                public string this[int aIndex]
                {
                    get { return outer.Get_OutputFileNames(aIndex); }
                }
            }

            #endregion
        }
    }
}
