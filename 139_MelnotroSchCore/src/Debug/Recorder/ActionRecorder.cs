/*
 * When the debug adapter's recording flags are set, writes the schematic's current sheet as a
 * binary .schdoc in the FFV_V5 format into a folder derived from the schematic's file path.
 * actionInfo names the file for the single-recording flag and actionInfoMultiple for the multiple
 * one; with both flags on, two files are written.
 */
using Melnotro.Sch.Core.Design;
using System.IO;

namespace Melnotro.Sch.Core.Debug.Recorder
{
    public static class ActionRecorder
    {
        public static void Record(string actionInfo, string actionInfoMultiple, SchematicData schematic)
        {
            if (DebugAdapter.Instance.EditorRecording)
            {
                var subname = Path.ChangeExtension(schematic.GetFilePath(), "");
                // Creates the folder if it does not already exist, so writing the file does not
                // fail on a missing directory.
                Directory.CreateDirectory(subname);
                var path = Path.Combine(subname, actionInfo) + ".schdoc";
                var sheet = schematic.SchData;
                DesignUtils.SchDataModelAccess.WriteSchDoc(path, sheet, RT_SchDataModel.TSerializerType.eSerializeBinary, RT_SchDataModel.TFileFormatVersion.FFV_V5);
            }

            if (DebugAdapter.Instance.EditorRecordingMultiple)
            {
                var subname = Path.ChangeExtension(schematic.GetFilePath(), "");
                Directory.CreateDirectory(subname);
                var path = Path.Combine(subname, actionInfoMultiple) + ".schdoc";
                var sheet = schematic.SchData;
                DesignUtils.SchDataModelAccess.WriteSchDoc(path, sheet, RT_SchDataModel.TSerializerType.eSerializeBinary, RT_SchDataModel.TFileFormatVersion.FFV_V5);
            }
        }
    }
}
