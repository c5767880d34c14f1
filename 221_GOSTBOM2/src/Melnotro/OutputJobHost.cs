using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using PCB;
using System.Windows;
using System.Reflection;
using DXP;
using System.Windows.Markup;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Runtime.InteropServices.ComTypes;
using EDP;
using Constants;
using System.Security.Principal;
using Melnotro;
using SpacePCB;
using System.Security.RightsManagement;
using WpfNotes;


namespace Melnotro
{
    /// <summary>
    /// Provides the actual functionality of the output job.
    /// 
    /// See the readme.md file for a description of the interface.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class OutputJobHost
    {
        #region Property

        private IPCB_Board Board { get; set; }

        private string ExportFolderPath { get; set; }

        private string DocumentPath { get; set; }

        #endregion


        private string[] outputFiles;

        /// <summary>
        /// Initializes the output job with all available parameters. We use COM compatible 
        /// parameters at this point to have the benefit of late bind access (no build order required).
        /// </summary>
        /// <param name="boardParam"></param>
        /// <param name="exportFolderPathParam"></param>
        /// <param name="documentPathParam"></param>
        public void Initialize(IPCB_Board boardParam, string exportFolderPathParam, string documentPathParam)
        {
            Board = boardParam;
            ExportFolderPath = exportFolderPathParam;
            DocumentPath = documentPathParam;

            // If we don't get an export folder path the user selected or CircuitStudio wants us to write it into the same folder
            // than the document we should use the folder where the document is stored.
            if (ExportFolderPath == null)
            {
                // With no export folder given, output goes into the document's own folder.
                ExportFolderPath = Path.GetDirectoryName(DocumentPath);
            }
        }

        /// <summary>
        /// Returns how many output files we have generated.
        /// </summary>
        /// <returns></returns>
        public int GetOutputFilesCount()
        {
            // Before GenerateOutput has run, the count is 0.
            if (outputFiles == null)
            {
                return 0;
            }
            return outputFiles.Length;
        }

        /// <summary>
        /// Returns a partuicalr output file.
        /// </summary>
        /// <param name="fileIndex">Index of the file to return</param>
        /// <returns>The output file with the given name</returns>
        public string GetOutputFileName(int fileIndex)
        {
            if (outputFiles == null)
            {
                // Before generation this returns an empty string. After generation, fileIndex must
                // be below GetOutputFilesCount.
                return "";
            }
            return outputFiles[fileIndex];
        }


        /// <summary>
        /// Generates the output files into the export folder.
        /// </summary>
        public void GenerateOutput()
        {
            // This uses the static Module and Settings from OutputJobFactory, so Initialize and
            // CreateSettings must have been called before this.
            outputFiles = OutputJobFactory.Module.ExportToGostBom(OutputJobFactory.Settings.Configuration, ExportFolderPath).ToArray();
        }

    }
}
