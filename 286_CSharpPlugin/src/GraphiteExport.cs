/*
 * Writes multi-board assembly data for an external viewer in two ways. ExportMbaBin builds a
 * binary file directly, and ExportPartToGraphite hands one part to a native bridge. The binary
 * file is a chunk tree: an outer MBAA chunk holds one PCBP chunk per PCB super-assembly. Each PCBP
 * chunk holds length-prefixed UTF-8 strings, a 4x4 transform, a bounding box in millimetres and a
 * board-region count. Static scaling matrices move coordinates between PCB, assembly and output
 * units and are composed with each part's transform.
 */
using CSharpPlugin.PCBLoad;
using CSharpPlugin.PCBLoad.ExportToCpp;
using CSharpPlugin.Utils;
using RT_MBA.DataModel;
using RT_MBA.Document;
using SharpDX;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace CSharpPlugin
{
    internal static class GraphiteExport
    {
        /// <summary>
        /// Scaling of coordinates in MBA transfer matrix is needed for
        /// matching of transformation matrices between 3dbodies, cd_files and pcb boards.
        /// From here: MBoardComponent.cs
        /// </summary>
        static float scalePcbToMba = 2.54e-6f;
        static float scalePcbToGraphite = 1 / 1000000.0f; // convert from nanometers to mm
        /// <summary>
        /// The negative Z factor also flips the Z axis when going from PCB to assembly units.
        /// </summary>
        static Matrix matScalePcbToMba = Matrix.Scaling(new Vector3(scalePcbToMba, scalePcbToMba, -scalePcbToMba));
        static Matrix matScaleMbaToPcb = Matrix.Invert(matScalePcbToMba);

        static Matrix matScalePcbToGraphite = Matrix.Scaling(scalePcbToGraphite);
        static Matrix matScaleGraphiteToPcb = Matrix.Invert(matScalePcbToGraphite);
        /// <summary>
        /// SharpDX multiplies row vectors from the left, so this product applies the
        /// assembly-to-PCB scaling first and then the PCB-to-output scaling.
        /// </summary>
        static Matrix matScaleMbaToGraphite = matScaleMbaToPcb * matScalePcbToGraphite; // Inverts one on the top

        /// <summary>
        /// Writes a 32-bit byte count followed by the UTF-8 bytes; a null string is written as an
        /// empty one with count 0.
        /// </summary>
        static void WriteString(BinaryWriter bw, string str)
        {
            var bytes = System.Text.Encoding.UTF8.GetBytes(str ?? string.Empty);
            bw.Write(bytes.Length);
            bw.Write(bytes);
        }

        /// <summary>
        /// Writes a header made of four tag characters, a 32-bit version and a 32-bit size
        /// placeholder, and patches that size when EndChunk runs.
        /// </summary>
        private class ChunkWriter
        {
            BinaryWriter binaryStream;
            FileStream fileStream;
            private long startPos;
            private long sizePos;

            public ChunkWriter(FileStream stream, string fourCC, int version)
            {
                binaryStream = new BinaryWriter(stream);
                fileStream = stream;

                binaryStream.Write(fourCC.ToCharArray(), 0, 4);
                binaryStream.Write(version);
                var size = UInt32.MinValue;

                sizePos = fileStream.Position;
                binaryStream.Write(size);
                // startPos is the first byte after the size field, so the patched size counts only
                // the payload, not the header.
                startPos = fileStream.Position;
            }

            public BinaryWriter Writer()
            {
                return binaryStream;
            }

            /// <summary>
            /// Must run after all payload is written and, for nested chunks, after every inner
            /// chunk has ended. It seeks back to the placeholder and then restores the position so
            /// that writing can continue.
            /// </summary>
            public void EndChunk()
            {
                var size = (uint)(fileStream.Position - startPos);
                var savedPos = fileStream.Position;
                fileStream.Position = sizePos;
                binaryStream.Write(size);
                fileStream.Position = savedPos;
            }
        }

        public static IEnumerable<T> OrEmptyIfNull<T>(this IEnumerable<T> source) => source ?? Enumerable.Empty<T>();

        private static void WritePCBPart(FileStream fs, PCBLoad.PartDesignData data)
        {
            // The box starts inverted, with the minimum at float.MaxValue and the maximum at
            // float.MinValue, so the first point sets both corners; with no points it is written
            // in this inverted form.
            BoundingBox bbox = new BoundingBox(
                new Vector3(float.MaxValue, float.MaxValue, float.MaxValue),
                new Vector3(float.MinValue, float.MinValue, float.MinValue)
            );

            foreach (var region in data.BoardRegions.OrEmptyIfNull())
            {
                foreach (var contour in region.Contours.OrEmptyIfNull())
                {
                    foreach (var point in contour.Points.OrEmptyIfNull())
                    {
                        // Each contour point is counted three times, at its own Z, at the region's
                        // bottom Z and at its top Z; for example, an X of 2,000,000 becomes 2.
                        var p = new Vector4((float)point.X, (float)point.Y, (float)point.Z, 1);
                        var p2 = (Vector3)Vector4.Transform(p, matScalePcbToGraphite);
                        bbox.Maximum = Vector3.Max(bbox.Maximum, p2);
                        bbox.Minimum = Vector3.Min(bbox.Minimum, p2);

                        // bottom
                        p.Z = (float)region.BottomZ;
                        p2 = (Vector3)Vector4.Transform(p, matScalePcbToGraphite);
                        bbox.Maximum = Vector3.Max(bbox.Maximum, p2);
                        bbox.Minimum = Vector3.Min(bbox.Minimum, p2);

                        // top
                        p.Z = (float)region.TopZ;
                        p2 = (Vector3)Vector4.Transform(p, matScalePcbToGraphite);
                        bbox.Maximum = Vector3.Max(bbox.Maximum, p2);
                        bbox.Minimum = Vector3.Min(bbox.Minimum, p2);
                    }
                }
            }

            var chunk = new ChunkWriter(fs, "PCBP", 3);

            WriteString(chunk.Writer(), "PCB");
            WriteString(chunk.Writer(), data.DesignFileName);
            WriteString(chunk.Writer(), data.DocumentPath);
            WriteString(chunk.Writer(), data.Title);

            // Read left to right: output units scale back to PCB units, then to assembly units,
            // then the part's own transform applies, and the result returns to output units.
            var mat = matScaleGraphiteToPcb * matScalePcbToMba * data.Transform * matScaleMbaToGraphite;

            foreach (var v in mat.ToArray())
                chunk.Writer().Write(v);

            chunk.Writer().Write(bbox.Minimum.X);
            chunk.Writer().Write(bbox.Minimum.Y);
            chunk.Writer().Write(bbox.Minimum.Z);
            chunk.Writer().Write(bbox.Maximum.X);
            chunk.Writer().Write(bbox.Maximum.Y);
            chunk.Writer().Write(bbox.Maximum.Z);

            // A null BoardRegions is written as a count of 0, as the loop above tolerates null.
            var boardCount = data.BoardRegions?.Count ?? 0;
            chunk.Writer().Write(boardCount);

            chunk.EndChunk();
        }

        public static void ExportMbaBin(Document doc, string filename)
        {
            IMBA_ArrayList SuperAssemblies = doc.GetState_DataModel().GetSuperAssemblies();
            var StdArchive = new System.IO.FileStream(filename, FileMode.Create, FileAccess.Write);

            // The outer chunk is opened before any part so that its patched size covers every PCBP
            // chunk written inside it.
            var chunk = new ChunkWriter(StdArchive, "MBAA", 1);

            for (int i = 0; i < SuperAssemblies.GetCount(); i++)
            {
                // Items that are not PartDesignData of PCB type are skipped and leave nothing in
                // the file.
                var partData = SuperAssemblies.GetItems(i) as CSharpPlugin.PCBLoad.PartDesignData;
                if (partData != null && (partData.PartType == RT_MBA.Types.TMBAPartType.ptPCB || partData.PartType == RT_MBA.Types.TMBAPartType.ptPCB))
                    WritePCBPart(StdArchive, partData);
            }

            chunk.EndChunk();
            StdArchive.Close();
        }

        public static bool ExportPartToGraphite(Document doc, int internalUid, string path)
        {
            MBA2DocumentDataModel dataModel = doc.GetState_DataModel();
            var partData = dataModel?.GetSuperAssembly(internalUid);
            if (partData == null)
                return false;

            Export.ExportTo3DViewer.GetExported(partData, out ExportedPCBBoard exportedBoard, out Export.ExportTo3DViewer.ExportedAllocatedObjects allocatedObjects);
            // The bridge reports success with 0, and any other return becomes false.
            bool result = CppBridge.ExportAssemblyToGraphite(doc.DocumentViewInstance.SceneViewer, exportedBoard, path) == 0;
            // Allocations from GetExported are released after the bridge call, whatever its
            // result.
            allocatedObjects.FreeAllocatedObjects();

            return result;
        }
    }
}
