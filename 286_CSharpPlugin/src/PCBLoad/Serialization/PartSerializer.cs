/*
 * Saves each part into its own folder in a zip archive and loads it back. The folder name is the
 * part's source unique ID with backslashes turned into dashes. The folder holds general.partjson
 * (Json.NET), geometry.bin (protobuf 2D geometry), and 3D model files in STEP and OCC subfolders,
 * named by model ID. CppBridge.UseOpenCascade decides which 3D set is written, and the two loaders
 * mirror that split: Deserialize reads the STEP and OCC files and re-keys PCB STEP models by
 * checksum, while DeserializeC3D reads the C3D and STEP files along with the version text. Saving
 * and loading build every path through the same helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using CSharpPlugin.PCBLoad.Board.Utils;
using CSharpPlugin.Utils;
using Newtonsoft.Json;
using ProtoBuf;
using RT_MBA.Types;

namespace CSharpPlugin.PCBLoad.Serialization
{
    internal class PartSerializer
    {
        private static string generalEntryName = "general.partjson";
        private static string geometryEntryName = "geometry.bin";

        /// <summary>
        /// Also used as the file name the version text is extracted to. Changing it between a save
        /// and a load makes the version entry impossible to find.
        /// </summary>
        public static string C3DVersionEntryName { get; set; } = "version.txt";

        //***********************************************************************
        //**************************   S e r i a l i z e   **********************
        //***********************************************************************
        public static void Serialize(PartDesignData boardData, ZipArchive archive)
        {
            // The JSON is written without indentation. Each writer is disposed before the next
            // entry is created, so the entries go out in order: JSON, then geometry, then 3D data.
            string boardDataEntryPath = Path.Combine(GetPartUniqueID(boardData), generalEntryName);
            using (var stream = new StreamWriter(archive.CreateEntry(boardDataEntryPath, CompressionLevel.Fastest).Open()))
            {
                string jsonString = JsonConvert.SerializeObject(boardData);
                stream.Write(jsonString);
            }


            Serialize2DGeometry(archive, boardData);
            // Only one 3D layout is written per save. Both layouts include a version entry and one
            // .c3d entry per model, so the C3D paths exist either way.
            if (CppBridge.UseOpenCascade)
            {
                SerializeSTEPs(archive, boardData);
            }
            else
            {
                SerializeSTEPsC3D(archive, boardData);
            }
        }

        private static void Serialize2DGeometry(ZipArchive archive, PartDesignData boardData)
        {
            string geometryEntryPath = Path.Combine(GetPartUniqueID(boardData), geometryEntryName);
            using (Stream stream = archive.CreateEntry(geometryEntryPath, CompressionLevel.Fastest).Open())
            {
                // The protobuf output is built in memory first, starting with 64 MiB (67108864
                // bytes) of capacity that still grows if needed, and is then copied into the entry
                // in one pass.
                using (MemoryStream memStream = new MemoryStream(67108864))
                {
                    Serializer.Serialize<Geometry2DAccumulator>(memStream, boardData.Geometry2D);
                    memStream.WriteTo(stream);
                }
            }
        }

        /// <summary>
        /// Writes placeholder C3D entries first, then the STEP models as .stp files and the
        /// OpenCascade models as .xbf files.
        /// </summary>
        private static void SerializeSTEPs(ZipArchive archive, PartDesignData boardData)
        {
            SerializeDummyC3dData(archive, boardData);
            Serialize3DData(archive, boardData, boardData.STEPData, GetSTEPEntryPath);
            Serialize3DData(archive, boardData, boardData.OCCData, GetOCCEntryPath);
        }

        /// <summary>
        /// Writes the C3DVersion text, then each C3D model as .c3d and each STEP model as .stp in
        /// the part's STEP folder. For the models the StreamWriter is used only for its BaseStream,
        /// so the bytes go in unchanged.
        /// </summary>
        private static void SerializeSTEPsC3D(ZipArchive archive, PartDesignData boardData)
        {
            string c3dVersionEntryPath = GetC3DVersionEntryPath(boardData);
            using (var stream = new StreamWriter(archive.CreateEntry(c3dVersionEntryPath, CompressionLevel.Fastest).Open()))
            {
                stream.Write(boardData.C3DVersion);
            }
            foreach (var keyValue in boardData.C3DData)
            {
                uint modelID = keyValue.Key;
                byte[] modelData = keyValue.Value;
                string step3dEntryPath = GetC3DEntryPath(boardData, modelID);
                using (var stream = new StreamWriter(archive.CreateEntry(step3dEntryPath, CompressionLevel.Fastest).Open()))
                {
                    stream.BaseStream.Write(modelData, 0, modelData.Length);
                }
            }
            foreach (var keyValue in boardData.STEPData)
            {
                uint modelID = keyValue.Key;
                byte[] modelData = keyValue.Value;
                string stepEntryPath = GetSTEPEntryPath(boardData, modelID);
                using (var stream = new StreamWriter(archive.CreateEntry(stepEntryPath, CompressionLevel.Fastest).Open()))
                {
                    stream.BaseStream.Write(modelData, 0, modelData.Length);
                }
            }
        }

        /// <summary>
        /// Writes an empty version entry and a zero-length .c3d entry for each STEP model ID, so
        /// the C3D entry names match the STEP models even though no C3D bytes are written.
        /// </summary>
        private static void SerializeDummyC3dData(ZipArchive archive, PartDesignData boardData)
        {
            string c3dVersionEntryPath = GetC3DVersionEntryPath(boardData);
            using (var stream = new StreamWriter(archive.CreateEntry(c3dVersionEntryPath, CompressionLevel.Fastest).Open()))
            {
                stream.Write("");
            }
            foreach (var keyValue in boardData.STEPData)
            {
                uint modelID = keyValue.Key;
                byte[] modelData = new byte[0];
                string step3dEntryPath = GetC3DEntryPath(boardData, modelID);
                using (var stream = new StreamWriter(archive.CreateEntry(step3dEntryPath, CompressionLevel.Fastest).Open()))
                {
                    stream.BaseStream.Write(modelData, 0, modelData.Length);
                }
            }
        }

        /// <summary>
        /// Writes each model's bytes raw to the entry named by getEntryPath. An empty dictionary
        /// writes nothing.
        /// </summary>
        private static void Serialize3DData(ZipArchive archive, PartDesignData boardData, Dictionary<uint, byte[]> board3DData, Func<PartDesignData, uint, string> getEntryPath)
        {
            foreach (var keyValue in board3DData)
            {
                uint modelID = keyValue.Key;
                byte[] stepData = keyValue.Value;
                string stepEntryPath = getEntryPath.Invoke(boardData, modelID);
                using (var stream = new StreamWriter(archive.CreateEntry(stepEntryPath, CompressionLevel.Fastest).Open()))
                {
                    stream.BaseStream.Write(stepData, 0, stepData.Length);
                }
            }
        }

        private static string GetPartUniqueID(PartDesignData boardData)
        {
            // Backslashes become dashes so that a backslash in the ID does not add a folder level;
            // for example, source ID A\B gives folder A-B.
            return boardData.GetECOProperties().GetSourceUniqueID().Replace('\\', '-');
        }

        /// <summary>
        /// Model 5 of a part in folder X maps to X/STEP/5.c3d, joined with the platform separator,
        /// beside X/STEP/5.stp.
        /// </summary>
        private static string GetC3DEntryPath(PartDesignData boardData, uint modelID)
        {
            string modelEntryName = modelID.ToString() + ".c3d";
            return Path.Combine(GetPartUniqueID(boardData), "STEP", modelEntryName);
        }

        private static string GetSTEPEntryPath(PartDesignData boardData, uint modelID)
        {
            string modelEntryName = modelID.ToString() + ".stp";
            return Path.Combine(GetPartUniqueID(boardData), "STEP", modelEntryName);
        }

        private static string GetOCCEntryPath(PartDesignData boardData, uint modelID)
        {
            // OpenCascade models live in a separate OCC folder with the .xbf extension.
            string occModelEntryName = modelID.ToString() + ".xbf";
            return Path.Combine(GetPartUniqueID(boardData), "OCC", occModelEntryName);
        }

        private static string GetC3DVersionEntryPath(PartDesignData boardData)
        {
            return Path.Combine(GetPartUniqueID(boardData), "STEP", C3DVersionEntryName);
        }

        //***********************************************************************
        //*************************   D e s e r i a l i z e   *******************
        //***********************************************************************
        public static PartDesignData? Deserialize(ZipArchive archive, ZipArchiveEntry boardDataEntry, Dictionary<uint, byte[]> modelData)
        {
            // The order matters here. The JSON supplies the source unique ID that names the
            // folder, and the components whose model IDs decide which 3D entries are read.
            // modelData is a checksum-keyed store that the caller may pass for several parts.
            using (var stream = new StreamReader(boardDataEntry.Open()))
            {
                string jsonText = stream.ReadToEnd();
                PartDesignData? boardData = JsonConvert.DeserializeObject<PartDesignData>(jsonText);

                Deserialize2DGeometry(archive, boardData);
                DeserializeSTEPs(archive, boardData, modelData);
                return boardData;
            }
        }

        public static PartDesignData? DeserializeC3D(ZipArchive archive, ZipArchiveEntry boardDataEntry)
        {
            using (var stream = new StreamReader(boardDataEntry.Open()))
            {
                string jsonText = stream.ReadToEnd();
                PartDesignData? boardData = JsonConvert.DeserializeObject<PartDesignData>(jsonText);

                Deserialize2DGeometry(archive, boardData);
                DeserializeSTEPsC3D(archive, boardData);
                return boardData;
            }
        }

        /// <summary>
        /// The entry must exist: GetEntry returns null for a missing name, and Open then throws.
        /// </summary>
        private static void Deserialize2DGeometry(ZipArchive archive, PartDesignData boardData)
        {
            string geometryEntryPath = Path.Combine(GetPartUniqueID(boardData), geometryEntryName);
            using (Stream stream = archive.GetEntry(geometryEntryPath).Open())
            {
                boardData.Geometry2D = Serializer.Deserialize<Geometry2DAccumulator>(stream);
            }
        }

        private static void DeserializeSTEPs(ZipArchive archive, PartDesignData boardData, Dictionary<uint, byte[]> modelData)
        {
            // Sets the working directory to the board temporary directory, then loads only the
            // models referenced by some component's generic bodies, each ID once.
            boardData.WorkingDirectory = BoardUtils.GetBoardTemporaryDirectory();

            HashSet<uint> processedModelIDs = new HashSet<uint>();
            // Note: these are not all model IDs! For that, use file scanning!
            foreach (var component in boardData.Components)
            {
                foreach (MBoardComponentBodyGeneric genericBody in component.Generics)
                {
                    if (!processedModelIDs.Contains(genericBody.ModelID))
                    {
                        // Deserialize3DData rewrites every generic that carried originalModelID.
                        // Later bodies of the same model therefore arrive with the new ID, which
                        // the set already holds.
                        uint originalModelID = genericBody.ModelID;
                        Deserialize3DData(archive, boardData, boardData.STEPData, originalModelID, GetSTEPEntryPath, modelData);
                        Deserialize3DData(archive, boardData, boardData.OCCData, originalModelID, GetOCCEntryPath, modelData);
                        // The STEP pass may have moved the bodies to the model's checksum; the OCC
                        // model follows them there.
                        if (genericBody.ModelID != originalModelID && boardData.OCCData.TryGetValue(originalModelID, out byte[] occData))
                        {
                            // For example, if model 7's STEP bytes have checksum 4660, STEPData
                            // ends with key 4660, every generic that used 7 now uses 4660, and
                            // OCCData[7] moves to OCCData[4660].
                            boardData.OCCData.Remove(originalModelID);
                            boardData.OCCData[genericBody.ModelID] = occData;
                        }
                        processedModelIDs.Add(genericBody.ModelID);
                    }
                }
            }
        }

        private static void DeserializeSTEPsC3D(ZipArchive archive, PartDesignData boardData)
        {
            // Unlike Deserialize, this keeps IDs as saved and does no checksum sharing. A model
            // missing its .c3d or .stp entry simply has no key in that dictionary.
            boardData.WorkingDirectory = BoardUtils.GetBoardTemporaryDirectory();

            string c3dVersionEntryPath = GetC3DVersionEntryPath(boardData);
            ZipArchiveEntry entry = archive.GetEntry(c3dVersionEntryPath);
            string versionFilePath = Path.Combine(boardData.WorkingDirectory, C3DVersionEntryName);
            // The version entry must exist. ExtractToFile without overwrite throws if the target
            // file already exists in the working directory.
            entry.ExtractToFile(versionFilePath);

            HashSet<uint> processedModelIDs = new HashSet<uint>();
            // Note: these are not all model IDs! For that, use file scanning!
            foreach (var component in boardData.Components)
            {
                foreach (MBoardComponentBodyGeneric genericBody in component.Generics)
                {
                    if (!processedModelIDs.Contains(genericBody.ModelID))
                    {
                        string modelC3DEntryPath = GetC3DEntryPath(boardData, genericBody.ModelID);
                        ZipArchiveEntry modelC3DEntry = archive.GetEntry(modelC3DEntryPath);
                        if (modelC3DEntry != null)
                        {
                            boardData.C3DData.Add(genericBody.ModelID, modelC3DEntry.ReadAllBytes());
                        }

                        string modelEntryPath = GetSTEPEntryPath(boardData, genericBody.ModelID);
                        ZipArchiveEntry modelEntry = archive.GetEntry(modelEntryPath);
                        if (modelEntry != null)
                        {
                            boardData.STEPData.Add(genericBody.ModelID, modelEntry.ReadAllBytes());
                        }
                        processedModelIDs.Add(genericBody.ModelID);
                    }
                }
            }
        }

        private static void Deserialize3DData(ZipArchive archive, PartDesignData boardData, Dictionary<uint, byte[]> board3DData, uint modelID, Func<PartDesignData, uint, string> getEntryPath, Dictionary<uint, byte[]> modelData)
        {
            // Reads one model's bytes into board3DData under its ID, if its entry exists. For the
            // STEP dictionary of a PCB part it then re-keys the model by its checksum, unless that
            // checksum is already a key, and points every generic at the new key.
            string stepEntryPath = getEntryPath.Invoke(boardData, modelID);
            ZipArchiveEntry stepEntry = archive.GetEntry(stepEntryPath);
            if (stepEntry != null)
            {
                byte[] fullSTEPData = stepEntry.ReadAllBytes();
                uint crc32 = BoardUtils.CalculateChecksum(fullSTEPData);
                board3DData.Add(modelID, fullSTEPData);

                if (board3DData == boardData.STEPData && boardData.PartType == TMBAPartType.ptPCB)
                {
                    // Only the first bytes stored for a checksum are kept in modelData. When the
                    // caller passes the same dictionary for several parts, they all store that one
                    // array.
                    if (!modelData.ContainsKey(crc32))
                    {
                        modelData.Add(crc32, fullSTEPData);
                    }
                    // Cannot reference by reference as board3DData is field in multiple boardData
                    if (!board3DData.ContainsKey(crc32))
                    {
                        // If the checksum is already a key, for example because an earlier model
                        // of this part had identical bytes or the ID equals its checksum, the
                        // model keeps its own ID and no generic is rewritten.
                        board3DData.Add(crc32, modelData[crc32]);
                        board3DData.Remove(modelID);

                        foreach (MBoardComponent mBoardComponent in boardData.Components)
                        {
                            foreach (MBoardComponentBodyGeneric bodyGeneric in mBoardComponent.Generics)
                            {
                                if (bodyGeneric.ModelID == modelID)
                                {
                                    bodyGeneric.ModelID = crc32; //Make sure the generics are pointing to the same CRC we have since its now a unique model
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
