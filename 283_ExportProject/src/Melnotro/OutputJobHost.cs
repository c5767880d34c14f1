/*
 * Produces one output file, collaboration.zip, in a chosen folder by running the export command of
 * the module created in OutputJobFactory.Initialize.
 */
using Melnotro;
using Melnotro.Collaboration.Configuration;
using System.Runtime.InteropServices;
using PCB;
using System.IO;
using ExportProject.Utils;

namespace Melnotro
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class OutputJobHost
    {
        private IPCB_Board board;
        private string boardDocumentPath;
        private string exportFolderPath;

        public void Initialize(IPCB_Board boardParam, string exportFolderPathParam, string boardDocumentPathParam)
        {
            board = boardParam;
            exportFolderPath = exportFolderPathParam;
            boardDocumentPath = boardDocumentPathParam;

            if (exportFolderPath == null)
            {
                // Falls back to the board document's own folder; for example, D:\work\board.PcbDoc
                // gives D:\work.
                exportFolderPath = Path.GetDirectoryName(boardDocumentPath);
            }

            Logger.Debug("exportFolderPath = " + exportFolderPath);
        }

        public int GetOutputFilesCount()
        {
            return 1;
        }

        public string GetOutputFileName(int index)
        {
            // The index is ignored; with a single output, every index maps to the same zip path.
            return Path.Combine(exportFolderPath, "collaboration.zip");
        }

        public void GenerateOutput()
        {
            Logger.Debug("Generate output");
            

            // The folder is passed by ref and becomes the path field of a new Commands instance;
            // no view is supplied.
            OutputJobFactory.Module.Command_ExportProject(null, ref exportFolderPath);
        }
    }
}
