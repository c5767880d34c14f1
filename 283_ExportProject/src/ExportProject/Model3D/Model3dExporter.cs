/*
 * Loads a PCB board by path and saves it as a JSON file named by a fresh ID under destinationPath,
 * then returns that ID. It returns null when the load yields no IPCB_BoardEx or when any step
 * throws.
 */
using System;
using System.IO;
using PCB;
using ExportProject.Utils;

namespace ExportProject.Model3D;

class Model3dExporter
{
    public static string Export3dModel(string sourceFilePath, string destinationPath, IPCB_ServerInterface pcbServer)
    {
        string fileName = null;
        
        try
        {
            if (IPCB_ServerInterfaceHelper.LoadPCBBoardByPath(pcbServer, sourceFilePath) is not IPCB_BoardEx board)
            {
                return null;
            }

            var fileId = IdUtils.GenerateId();
            // This is plain concatenation, so destinationPath needs a trailing separator. fileName
            // is set before saving so that a failed save can delete its partial output.
            fileName = destinationPath + fileId;
            board.SaveToJSONFile(fileName);
            Logger.Debug("generated 3d data file: " + fileName);
            return fileId;
        }
        catch (Exception e)
        {
            Logger.Error(e, "Exception - " + e.Message + " \n " + e.Source);

            if (fileName != null)
            {
                File.Delete(fileName);
            }
        }

        Logger.Warn("3d data generation failed");
        return null;
    }
}
