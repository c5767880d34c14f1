/*
 * Turns the native result block that the 3D viewer returns for a command into managed objects.
 * FromPtr copies the top-level struct and then follows its nested pointers at once: arrays of
 * pointers to structs for transforms and selections, and plain Int32 arrays for messages, deleted
 * mates and the common int array. The native memory must therefore stay readable only for the
 * length of that call. Optional parts stay null when their pointer is zero, their count is zero or
 * their Result is not 0. The helper methods then read the stored common int array and messages.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using CSharpPlugin.Parts.Matings;
using CSharpPlugin.Utils;
using CSharpPlugin.Parts.RaycastHit;
using CSharpPlugin.Parts.Camera;
using CSharpPlugin.Parts.Collisions;
using CSharpPlugin.Parts.Distance;
using static CSharpPlugin.Command;
using Position = CSharpPlugin.ViewerCallback.Position;

namespace CSharpPlugin.ViewerCallback
{
    /// <summary>
    /// Holds one component's transform, converted from a single native record.
    /// </summary>
    public class CompTransformation
    {
        public SharpDX.Matrix Transform { get; set; }

        public int ComponentUID { get; set; }

        public CompTransformation(ImportedCompTransformation impcomptrans)
        {
            this.Transform  = impcomptrans.Transform.ToMatrix();
            this.ComponentUID = impcomptrans.ComponentUID;
        }
    }

    public class SasTransformation
    {
        public SharpDX.Matrix Transform { get; set; }
        public int SuperassemblyUID { get; set; }

        // Key: component UID.
        public Dictionary<int, CompTransformation> CompTransformations { get; set; }

        /// <summary>
        /// CompTransformations on the native side is an array of pointers, each IntPtr.Size bytes
        /// wide. With 8-byte pointers, entry 2 is read at offset 16 and then dereferenced into a
        /// struct. If a component UID appears twice, Dictionary.Add throws.
        /// </summary>
        public SasTransformation(ImportedSasTransformation impsastrans)
        {
            this.Transform = impsastrans.Transform.ToMatrix();
            this.SuperassemblyUID = impsastrans.SasUID;

            this.CompTransformations = new Dictionary<int, CompTransformation>(impsastrans.CompTransformationsCount);
            for (int i = 0; i < impsastrans.CompTransformationsCount; i++ )
            {
                var ptr = Marshal.ReadIntPtr(impsastrans.CompTransformations,
                    i * IntPtr.Size);

                var comptransptr = (ImportedCompTransformation)Marshal.PtrToStructure(ptr,
                    typeof(ImportedCompTransformation));

                var convertedCompT = new CompTransformation(comptransptr);
                this.CompTransformations.Add(convertedCompT.ComponentUID, convertedCompT);
            }
        }
    }

    /// <summary>
    /// Holds a managed copy of one viewer response. Which properties mean anything depends on
    /// CommandType.
    /// </summary>
    public class ViewerCallback
    {
        public CommandType CommandType { get; set; }

        public Dictionary<int, SasTransformation> SuperassembliesTransforms { get; set; }
        public MatingPair             NewMatingResultPair       { get; set; }
        public MatingSettings         MatingSettings            { get; set; }
        public List<Selection>        Selections                { get; set; }
        public MeasureDistanceResult  MeasureDistanceResult     { get; set; }
        public CheckCollisionsResult  CheckCollisionsResult     { get; set; }
        public List<CallbackMessage>  Messages                  { get; set; }
        public CameraState            CameraState               { get; set; }
        public CutPositionState       CutPosition               { get; set; }
        public List<int>              DeletedMates              { get; set; }

        /// <summary>
        /// Matches the length of CommonIntArray; it is 0 when the array is null.
        /// </summary>
        public int CommonIntArraySize { get; set; }
        public int[] CommonIntArray { get; set; }
        /// <summary>
        /// General result slots are copied as they are; what each one means depends on the command.
        /// </summary>
        public int CommonIntResultA { get; set; }
        public int CommonIntResultB { get; set; }
        public int CommonIntResultC { get; set; }

        public double CommonDoubleResultA { get; set; }
        public double CommonDoubleResultB { get; set; }
        public double CommonDoubleResultC { get; set; }

        public HitInfo HitInfo { get; set; }
        public Parts.Matings.GlyphPosition GlyphPosition { get; set; }
        public MatingItem GlyphInfo { get; set; }
        /// <summary>
        /// Returns null for a zero pointer. Otherwise every field is copied in one pass, so the
        /// result does not depend on the native block afterwards.
        /// </summary>
        public static ViewerCallback FromPtr(DocumentViewInstance documentViewInstance, Command requestingCommand, IntPtr impCallbackPtr)
        {
            if (impCallbackPtr == IntPtr.Zero)
            {
                return null;
            }

            var importedViewerCallback =
                (ImportedViewerCallback)Marshal.PtrToStructure(impCallbackPtr,
                typeof(ImportedViewerCallback));

            var viewerCallback = new ViewerCallback();

            // A callback with no requesting command is treated as Command_Update.
            viewerCallback.CommandType = requestingCommand == null ? CommandType.Command_Update : requestingCommand.CType;
            // A count of zero gives null rather than an empty dictionary, so callers must check
            // for null.
            if (importedViewerCallback.SasTransformationsCount < 1)
            {
                viewerCallback.SuperassembliesTransforms = null;
            }
            else
            {
                viewerCallback.SuperassembliesTransforms = new Dictionary<int, SasTransformation>(importedViewerCallback.SasTransformationsCount);
                for (int i = 0; i < importedViewerCallback.SasTransformationsCount; i++)
                {
                    var ptr = Marshal.ReadIntPtr(importedViewerCallback.SasTransformations,
                        i * System.IntPtr.Size);
                    var sasstransptr = (ImportedSasTransformation)Marshal.PtrToStructure(ptr,
                        typeof(ImportedSasTransformation));

                    var convertedSasT = new SasTransformation(sasstransptr);
                    // Entries are keyed by superassembly UID, and a repeated UID makes Add throw.
                    viewerCallback.SuperassembliesTransforms.Add(convertedSasT.SuperassemblyUID, convertedSasT);
                }
            }

            // Left null when the viewer reports no new mate.
            if (importedViewerCallback.ImportedMatingResultPair != IntPtr.Zero)
            {
                var importedNewMatingPair = (ImportedMatingResultPair)Marshal.PtrToStructure(importedViewerCallback.ImportedMatingResultPair, typeof(ImportedMatingResultPair));
                viewerCallback.NewMatingResultPair = new MatingPair(documentViewInstance, importedNewMatingPair);
            }

            // MatingSettings and, below, CameraState and CutPosition are always built, whatever
            // the command.
            viewerCallback.MatingSettings = new MatingSettings(importedViewerCallback.ImportedMatingSettings);

            viewerCallback.CommonIntResultA = importedViewerCallback.ImportedCommonIntResultA;
            viewerCallback.CommonIntResultB = importedViewerCallback.ImportedCommonIntResultB;
            viewerCallback.CommonIntResultC = importedViewerCallback.ImportedCommonIntResultC;
            viewerCallback.CommonDoubleResultA = importedViewerCallback.ImportedCommonDoubleResultA;
            viewerCallback.CommonDoubleResultB = importedViewerCallback.ImportedCommonDoubleResultB;
            viewerCallback.CommonDoubleResultC = importedViewerCallback.ImportedCommonDoubleResultC;

            viewerCallback.Selections = null;
            // The test is >= 0, so a count of 0 gives an empty list; Selections is null only for a
            // negative count.
            if (importedViewerCallback.SelectionCount >= 0)
            {
                viewerCallback.Selections = new List<Selection>(importedViewerCallback.SelectionCount);
                for (int i = 0; i < importedViewerCallback.SelectionCount; i++)
                {
                    var ptr = Marshal.ReadIntPtr(importedViewerCallback.Selections, i * IntPtr.Size);
                    var sel = (ImportedSelection)Marshal.PtrToStructure(ptr, typeof(ImportedSelection));
                    var selection = new Selection(sel);
                    viewerCallback.Selections.Add(selection);
                }

            }

            if (importedViewerCallback.ImportedMeasureDistanceResult != IntPtr.Zero)
            {
                var importedMeasureDistanceResult = (ImportedMeasureDistanceResult)Marshal.PtrToStructure(importedViewerCallback.ImportedMeasureDistanceResult, typeof(ImportedMeasureDistanceResult));
                // A Result of 0 counts as success; any other value leaves MeasureDistanceResult
                // null. The collision result below follows the same rule.
                if (importedMeasureDistanceResult.Result == 0)
                {
                    viewerCallback.MeasureDistanceResult = new MeasureDistanceResult(importedMeasureDistanceResult);
                }
            }

            if (importedViewerCallback.ImportedCheckCollisionsResult != IntPtr.Zero)
            {
                var importedCheckCollisionsResult = (ImportedCheckCollisionsResult)Marshal.PtrToStructure(importedViewerCallback.ImportedCheckCollisionsResult, typeof(ImportedCheckCollisionsResult));
                if (importedCheckCollisionsResult.Result == 0)
                {
                    viewerCallback.CheckCollisionsResult = new CheckCollisionsResult(importedCheckCollisionsResult);
                }
            }

            viewerCallback.Messages = null;
            if (importedViewerCallback.MessagesCount > 0)
            {
                viewerCallback.Messages = new List<CallbackMessage>(importedViewerCallback.MessagesCount);
                for (int i = 0; i < importedViewerCallback.MessagesCount; i++)
                {
                    // Messages is a contiguous Int32 array, not an array of pointers, so each
                    // entry sits at offset i * 4.
                    int msgId = Marshal.ReadInt32(importedViewerCallback.Messages, i * sizeof(Int32));
                    viewerCallback.Messages.Add((CallbackMessage)msgId);
                }
            }

            viewerCallback.CameraState = new CameraState(importedViewerCallback.Camera);
            viewerCallback.CutPosition = new CutPositionState(importedViewerCallback.Section);

            viewerCallback.DeletedMates = null;
            if (importedViewerCallback.DeletedMatesCount > 0)
            {

                // Mate ids are read from a contiguous Int32 array; the list stays null when the
                // count is 0.
                viewerCallback.DeletedMates = new List<int>(importedViewerCallback.DeletedMatesCount);
                for (int i = 0; i < importedViewerCallback.DeletedMatesCount; i++)
                {
                    int mateId = Marshal.ReadInt32(importedViewerCallback.DeletedMates, i * sizeof(Int32));
                    viewerCallback.DeletedMates.Add(mateId);
                }
            }

            viewerCallback.CommonIntArray = null;
            viewerCallback.CommonIntArraySize = 0;
            // The array is copied into managed memory, so the helper methods below can read it
            // after the native block is gone.
            if (importedViewerCallback.CommonIntArraySize > 0)
            {
                viewerCallback.CommonIntArraySize = importedViewerCallback.CommonIntArraySize;
                viewerCallback.CommonIntArray = new int[viewerCallback.CommonIntArraySize];
                for (int i = 0; i < importedViewerCallback.CommonIntArraySize; i++)
                {
                    viewerCallback.CommonIntArray[i] = Marshal.ReadInt32(importedViewerCallback.CommonIntArray, i * sizeof(Int32));
                }
            }

            if (importedViewerCallback.ImportedHitInfo != IntPtr.Zero)
            {
                var importedHitInfo = (ImportedRaycastHit)Marshal.PtrToStructure(importedViewerCallback.ImportedHitInfo, typeof(ImportedRaycastHit));
                viewerCallback.HitInfo = new HitInfo(importedHitInfo);
            }

            // Glyph data is read only when CppBridge.UseOpenCascade is set; otherwise both glyph
            // properties stay null, even if the native pointers are set.
            if (CppBridge.UseOpenCascade)
            {
                if (importedViewerCallback.GlyphPosition != IntPtr.Zero)
                {
                    var importedGlyphPosition = (Position)Marshal.PtrToStructure(importedViewerCallback.GlyphPosition, typeof(Position));
                    viewerCallback.GlyphPosition = new Parts.Matings.GlyphPosition();
                    viewerCallback.GlyphPosition.Location = new Coord(importedGlyphPosition.Location.X, importedGlyphPosition.Location.Y, importedGlyphPosition.Location.Z);
                    viewerCallback.GlyphPosition.AxisX = new Coord(importedGlyphPosition.AxisX.X, importedGlyphPosition.AxisX.Y, importedGlyphPosition.AxisX.Z);
                    viewerCallback.GlyphPosition.AxisY = new Coord(importedGlyphPosition.AxisY.X, importedGlyphPosition.AxisY.Y, importedGlyphPosition.AxisY.Z);
                    viewerCallback.GlyphPosition.AxisZ = new Coord(importedGlyphPosition.AxisZ.X, importedGlyphPosition.AxisZ.Y, importedGlyphPosition.AxisZ.Z);
                }

                if (importedViewerCallback.GlyphInfo != IntPtr.Zero)
                {
                    var importedGlyphInfo = (GlyphInfo)Marshal.PtrToStructure(importedViewerCallback.GlyphInfo, typeof(GlyphInfo));

                    // Glyph info reuses MatingItem, with GlyphNum mapped to FaceGlyphIndex.
                    viewerCallback.GlyphInfo = new Parts.Matings.MatingItem();
                    viewerCallback.GlyphInfo.SuperassemblyUID = importedGlyphInfo.SuperassemblyId;
                    viewerCallback.GlyphInfo.ComponentUID = importedGlyphInfo.ComponentId;
                    viewerCallback.GlyphInfo.FaceNum = importedGlyphInfo.FaceNum;
                    viewerCallback.GlyphInfo.FaceGlyphIndex = importedGlyphInfo.GlyphNum;
                }
            }

            return viewerCallback;
        }

        /// <summary>
        /// Reads the array as key/value pairs: [5,1,9,0] becomes {5:1, 9:0}. An odd trailing
        /// element is dropped, and a repeated key makes Add throw.
        /// </summary>
        public Dictionary<int, int> GetCommonIntArrayFormattedAsDict()
        {
            List<int[]> parts = GetCommonIntArrayFormatted(2);
            Dictionary<int, int> result = new Dictionary<int, int>(parts.Count);
            foreach (var part in parts)
            {
                result.Add(part[0], part[1]);
            }
            return result;
        }

        /// <summary>
        /// Splits the array into consecutive chunks of partSize and drops any remainder: a size of
        /// 7 with partSize 3 gives two parts, and element 6 is ignored. A size of 0 with a null
        /// array gives an empty list. partSize must be positive, or the division or the list
        /// capacity throws.
        /// </summary>
        public List<int[]> GetCommonIntArrayFormatted(int partSize)
        {
            int partCount = CommonIntArraySize / partSize;
            List<int[]> parts = new List<int[]>(partCount);
            for (int i = 0; i < partCount; i++)
            {
                int[] arr = new int[partSize];
                for (int j = 0; j < partSize; j++)
                {
                    arr[j] = CommonIntArray[i * partSize + j];
                }
                parts.Add(arr);
            }
            return parts;
        }

        /// <summary>
        /// Returns false when no messages were reported, because Messages is null in that case.
        /// </summary>
        public bool ContainsCallbackMessage(CallbackMessage msg)
        {
            if (Messages == null)
            {
                return false;
            }
            else
            {
                return Messages.Contains(msg);
            }
        }
    }
}
