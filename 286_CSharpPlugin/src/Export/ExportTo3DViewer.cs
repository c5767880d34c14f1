/*
 * Flattens a PartDesignData board model into an ExportedPCBBoard whose arrays, strings, points and
 * matrices are passed as raw addresses of pinned managed buffers, for code that reads memory by
 * pointer. GetExported builds the full board and GetExported_ForPreview builds a reduced one
 * chosen by part type. Both send every buffer through one ExportedAllocatedObjects, which keeps
 * each GCHandle so the addresses stay fixed until FreeAllocatedObjects is called.
 * CppBridge.UseOpenCascade picks between the C3D and OCC record layouts and generic-data sets.
 * PostProcessTemporaryFiles reads numbered model files from the working directory back into the
 * board's dictionaries, and DeleteExportingTemporaryFiles removes that directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

using CSharpPlugin.PCBLoad;
using CSharpPlugin.PCBLoad.Board.Items;
using CSharpPlugin.PCBLoad.ExportToCpp;
using CSharpPlugin.PCBLoad.Serialization;

namespace CSharpPlugin.Export
{
    /// <summary>
    /// The methods keep no state between calls; the one shared setting they consult is
    /// CppBridge.UseOpenCascade, read afresh wherever it is used.
    /// </summary>
    public static class ExportTo3DViewer
    {
        /// <summary>
        /// Owns every pinned buffer created during one export. Each Lock method pins an object with
        /// GCHandleType.Pinned so the garbage collector cannot move it, records the handle and
        /// returns the object's address. The addresses stay valid only until FreeAllocatedObjects
        /// releases all handles together, so the consumer must finish reading the exported board
        /// before that call.
        /// </summary>
        public class ExportedAllocatedObjects
        {
            /// <summary>
            /// Handles are kept in creation order. Nested buffers are pinned before the outer
            /// arrays that store their addresses, but release order does not matter because every
            /// handle is freed in the same call.
            /// </summary>
            private List<GCHandle> exportingAllocatedObjects;

            public ExportedAllocatedObjects()
            {
                this.exportingAllocatedObjects = new List<GCHandle>();
            }

            /// <summary>
            /// Pins a snapshot of the list made by ToArray, so later changes to the list do not
            /// reach the exported memory. An empty list returns IntPtr.Zero without creating a
            /// handle, which is why every caller stores a count beside the pointer: a zero count
            /// with a null address is the empty form.
            /// </summary>
            public IntPtr LockData<T>(List<T> data)
            {
                if (data.Count == 0) { return IntPtr.Zero; }

                GCHandle handle = GCHandle.Alloc(data.ToArray(), GCHandleType.Pinned);
                this.exportingAllocatedObjects.Add(handle);
                return handle.AddrOfPinnedObject();
            }

            /// <summary>
            /// Pins the given array itself rather than a copy, so writes to that array after this
            /// call are visible at the returned address. An empty array gives IntPtr.Zero and no
            /// handle, as in the list overload.
            /// </summary>
            public IntPtr LockData<T>(T[] data)
            {
                if (data.Length == 0) { return IntPtr.Zero; }

                GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
                this.exportingAllocatedObjects.Add(handle);
                return handle.AddrOfPinnedObject();
            }

            /// <summary>
            /// SharpDX Matrix.ToArray returns the sixteen floats of the matrix as a new array, so
            /// the pinned buffer is a copy. The returned address points at its first element.
            /// </summary>
            public IntPtr LockTransform(SharpDX.Matrix transform)
            {
                GCHandle handle = GCHandle.Alloc(transform.ToArray(), GCHandleType.Pinned);
                this.exportingAllocatedObjects.Add(handle);
                return handle.AddrOfPinnedObject();
            }

            /// <summary>
            /// Passing the struct boxes it, so the handle pins a boxed copy. Setting X or Y on the
            /// caller's local afterwards has no effect on the exported point.
            /// </summary>
            public IntPtr LockPoint(ExportedPCBPoint2D point)
            {
                GCHandle handle = GCHandle.Alloc(point, GCHandleType.Pinned);
                this.exportingAllocatedObjects.Add(handle);
                return handle.AddrOfPinnedObject();
            }

            /// <summary>
            /// Produces a null-terminated single-byte string. Null, empty or whitespace-only input
            /// becomes just the terminator, so the result is never IntPtr.Zero. Encoding.ASCII
            /// writes '?' for characters outside 0 to 127. For example, "R1" pins the three bytes
            /// 0x52 0x31 0x00.
            /// </summary>
            public IntPtr LockString(string str)
            {
                List<byte> strBytes = null;
                if (string.IsNullOrWhiteSpace(str)) { strBytes = new List<byte>(); }
                else { strBytes = new List<byte>(Encoding.ASCII.GetBytes(str)); }
                strBytes.Add(0x00);
                // The byte array always holds at least the terminator, so the array overload
                // always records a handle here.
                return this.LockData(strBytes.ToArray());
            }

            /// <summary>
            /// Releases every handle recorded by the Lock methods, after which no exported address
            /// may be read. The list is then set to null, so the holder is single-use: a later Lock
            /// call, or a second call to this method, would throw NullReferenceException.
            /// </summary>
            public void FreeAllocatedObjects()
            {
                foreach (GCHandle handle in this.exportingAllocatedObjects)
                {
                    handle.Free();
                }

                this.exportingAllocatedObjects.Clear();
                this.exportingAllocatedObjects = null;
            }
        }

        /// <summary>
        /// Fills every section of the exported board. Each Apply call writes only its own count and
        /// pointer fields, so their order changes the order of handles but not the result. Boolean
        /// flags are passed as 0x01 or 0x00 bytes. When UseOpenCascade is set, the C3D generic
        /// fields keep their constructed values; when it is not set, the OCC generic fields do.
        /// </summary>
        public static void GetExported(PartDesignData boardDesignData, out ExportedPCBBoard exportedBoard, out ExportedAllocatedObjects exportedAllocatedObjects)
        {
            exportedBoard = new ExportedPCBBoard();
            exportedAllocatedObjects = new ExportedAllocatedObjects();

            exportedBoard.DesignFileName = boardDesignData.DesignFileName;
            exportedBoard.WorkingDirectory = boardDesignData.WorkingDirectory;

            exportedBoard.InternalUID = boardDesignData.InternalUID;
            exportedBoard.SizeUnits = (int)(boardDesignData.Unit);
            // The board transform is pinned as a sixteen-float copy, and the exported field holds
            // only its address.
            exportedBoard.Transform = exportedAllocatedObjects.LockTransform(boardDesignData.Transform);
            exportedBoard.IsLocked = boardDesignData.IsLocked ? (byte)0x01 : (byte)0x00;
            exportedBoard.IsVisible = boardDesignData.IsVisible ? (byte)0x01 : (byte)0x00;
            exportedBoard.IsSelected = boardDesignData.IsSelected ? (byte)0x01 : (byte)0x00;
            exportedBoard.IsTransparent = boardDesignData.IsTransparent ? (byte)0x01 : (byte)0x00;

            {// PCB Initial Offset
                // The initial offset is copied into an ExportedPCBPoint2D and pinned, so Origin is
                // a pointer to a point rather than an inline value.
                ExportedPCBPoint2D Point = new ExportedPCBPoint2D();
                Point.X = boardDesignData.PCBInitialOffset.X;
                Point.Y = boardDesignData.PCBInitialOffset.Y;
                exportedBoard.Origin = exportedAllocatedObjects.LockPoint(Point);
            }

            exportedBoard.ZTop = boardDesignData.ZTop;
            exportedBoard.ZBottom = boardDesignData.ZBottom;

            {//// MCAD Origin
                // GetPcbMcadOrigin supplies the MCAD origin, which is exported by address like
                // Origin. The preview path does not set McadOrigin.
                var mcadOrigin = boardDesignData.GetPcbMcadOrigin();
                ExportedPCBPoint2D point = new ExportedPCBPoint2D() { X = mcadOrigin.X, Y = mcadOrigin.Y };
                exportedBoard.McadOrigin = exportedAllocatedObjects.LockPoint(point);
            }

            // ApplyRegionsMates can also write back to boardDesignData, replacing a null
            // RegionMates with an empty list.
            ApplyRegionsMates(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
            ApplyHoles(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
            ApplyBoardRegions(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
            ApplyBoardLayerStack(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
            ApplyComponents(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
            ApplyNets(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
            ApplyGeometry2D(boardDesignData, ref exportedBoard, exportedAllocatedObjects);

            // The two generic sets depend on the flag in opposite ways: C3D data is exported only
            // without OpenCascade and OCC data only with it.
            if(!CppBridge.UseOpenCascade)
            {
                ApplyC3DGenerics(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
            }

            // STEP generics are exported under either setting.
            ApplySTEPGenerics(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
            

            if (CppBridge.UseOpenCascade)
            {
                ApplyOCCGenerics(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
            }
        }

        /// <summary>
        /// Builds a lighter board for preview. Header fields match GetExported except McadOrigin,
        /// which is not set. The other sections depend on PartType: a PCB part gets region mates,
        /// 2D geometry and the layer stack, and a STEP part gets components and STEP generics.
        /// Regions are exported for every part type, and holes, nets and OCC generics are always
        /// empty. Empty sections are written as a zero count with a null address.
        /// </summary>
        public static void GetExported_ForPreview(PartDesignData boardDesignData, out ExportedPCBBoard exportedBoard, out ExportedAllocatedObjects exportedAllocatedObjects)
        {
            exportedBoard = new ExportedPCBBoard();
            exportedAllocatedObjects = new ExportedAllocatedObjects();

            exportedBoard.DesignFileName = boardDesignData.DesignFileName;
            exportedBoard.WorkingDirectory = boardDesignData.WorkingDirectory;

            exportedBoard.InternalUID = boardDesignData.InternalUID;
            exportedBoard.SizeUnits = (int)(boardDesignData.Unit);
            exportedBoard.Transform = exportedAllocatedObjects.LockTransform(boardDesignData.Transform);
            exportedBoard.IsLocked = boardDesignData.IsLocked ? (byte)0x01 : (byte)0x00;
            exportedBoard.IsVisible = boardDesignData.IsVisible ? (byte)0x01 : (byte)0x00;
            exportedBoard.IsSelected = boardDesignData.IsSelected ? (byte)0x01 : (byte)0x00;
            exportedBoard.IsTransparent = boardDesignData.IsTransparent ? (byte)0x01 : (byte)0x00;

            {// PCB Initial Offset
                ExportedPCBPoint2D Point = new ExportedPCBPoint2D();
                Point.X = boardDesignData.PCBInitialOffset.X;
                Point.Y = boardDesignData.PCBInitialOffset.Y;
                exportedBoard.Origin = exportedAllocatedObjects.LockPoint(Point);
            }

            exportedBoard.ZTop = boardDesignData.ZTop;
            exportedBoard.ZBottom = boardDesignData.ZBottom;

            // Example: a ptSTEP part takes the else branch here and the first branch at the later
            // PartType check, so it exports regions, components and STEP data but no 2D geometry
            // or layers.
            if (boardDesignData.PartType == RT_MBA.Types.TMBAPartType.ptPCB)
            {
                ApplyRegionsMates(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
                ApplyGeometry2D(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
                ApplyBoardLayerStack(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
            }
            else
            {
                // Locking an empty list creates no handle and returns IntPtr.Zero, so each of
                // these pairs has the same effect as writing zero and IntPtr.Zero directly, as is
                // done for LayerStack.
                exportedBoard.RegionsMatesCount = 0;
                List<ExportedPCBBoardRegionsMate> regionsMates = new List<ExportedPCBBoardRegionsMate>(0);
                exportedBoard.RegionsMates = exportedAllocatedObjects.LockData(regionsMates);

                exportedBoard.Geometry2DItemsCount = 0;
                List<ExportedPCBBoardGeometryItem> geometry2DItems = new List<ExportedPCBBoardGeometryItem>(0);
                exportedBoard.Geometry2DItems = exportedAllocatedObjects.LockData(geometry2DItems);

                exportedBoard.LayersCount = 0;
                exportedBoard.LayerStack = IntPtr.Zero;
            }

            ApplyBoardRegions(boardDesignData, ref exportedBoard, exportedAllocatedObjects);

            // Holes and nets are never exported for preview, whatever the part type.
            exportedBoard.BoardHolesCount = 0;
            List<ExportedPCBBoardHole> boardHoles = new List<ExportedPCBBoardHole>(0);
            exportedBoard.BoardHoles = exportedAllocatedObjects.LockData(boardHoles);

            exportedBoard.BoardNetsCount = 0;
            exportedBoard.BoardNets = IntPtr.Zero;

            // When OpenCascade is in use, the C3D fields keep their constructed values, as in
            // GetExported.
            if (!CppBridge.UseOpenCascade)
            {
                exportedBoard.C3DGenericsCount = 0;
                List<ExportedGenericData> c3dGenerics= new List<ExportedGenericData>(0);
                exportedBoard.C3DGenerics = exportedAllocatedObjects.LockData(c3dGenerics);
            }

            exportedBoard.OCCGenericsCount = 0;
            List<ExportedGenericData> occGenerics = new List<ExportedGenericData>(0);
            exportedBoard.OCCGenerics = exportedAllocatedObjects.LockData(occGenerics);

            if (boardDesignData.PartType == RT_MBA.Types.TMBAPartType.ptSTEP)
            {
                ApplyComponents(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
                ApplySTEPGenerics(boardDesignData, ref exportedBoard, exportedAllocatedObjects);
            }
            else
            {
                exportedBoard.BoardComponentsCount = 0;
                List<ExportedPCBBoardComponent> boardComponents = new List<ExportedPCBBoardComponent>(0);
                exportedBoard.BoardComponents = exportedAllocatedObjects.LockData(boardComponents);

                exportedBoard.STEPGenericsCount = 0;
                List<ExportedGenericData> stepGenerics = new List<ExportedGenericData>(0);
                exportedBoard.STEPGenerics = exportedAllocatedObjects.LockData(stepGenerics);
            }
        }

        /// <summary>
        /// Loads model files from the working directory into the board. Each file name without its
        /// extension must parse as a UInt32; for example, "42.c3d" becomes key 42. A non-numeric
        /// name makes Convert.ToUInt32 throw FormatException, and a value above 4294967295 makes it
        /// throw OverflowException. A file whose key already exists overwrites that entry.
        /// </summary>
        public static void PostProcessTemporaryFiles(PartDesignData boardData)
        {
            if (!CppBridge.UseOpenCascade)
            {
                // The C3D version text is read only without OpenCascade and only if its file
                // exists; otherwise C3DVersion keeps its previous value.
                string c3dVersionFile = Path.Combine(boardData.WorkingDirectory, PartSerializer.C3DVersionEntryName);
                if (File.Exists(c3dVersionFile)) { boardData.C3DVersion = File.ReadAllText(c3dVersionFile); }

                if (Directory.Exists(boardData.WorkingDirectory))
                {
                    foreach (string c3dFile in Directory.GetFiles(boardData.WorkingDirectory, "*.c3d"))
                    {
                        UInt32 identifier = Convert.ToUInt32(Path.GetFileNameWithoutExtension(c3dFile));
                        boardData.C3DData[identifier] = File.ReadAllBytes(c3dFile);
                    }
                }
            }

            // *.xbf files are collected into OCCData whatever the flag's value, unlike the C3D
            // files above.
            if (Directory.Exists(boardData.WorkingDirectory))
            {
                foreach (string occFile in Directory.GetFiles(boardData.WorkingDirectory, "*.xbf"))
                {
                    UInt32 identifier = Convert.ToUInt32(Path.GetFileNameWithoutExtension(occFile));
                    boardData.OCCData[identifier] = File.ReadAllBytes(occFile);
                }
            }
        }

        /// <summary>
        /// Deletes the working directory recursively, with all its files and subdirectories, and
        /// skips a missing directory. It has to run after PostProcessTemporaryFiles, which reads
        /// from that directory.
        /// </summary>
        public static void DeleteExportingTemporaryFiles(PartDesignData boardDesignData)
        {
            if (Directory.Exists(boardDesignData.WorkingDirectory)) { Directory.Delete(boardDesignData.WorkingDirectory, true); }
        }

        /// <summary>
        /// Converts one polygon part. exPoly is declared without new, so C# requires every field to
        /// be assigned before it is returned; any field added to the exported struct needs an
        /// assignment here. Indices are pinned from the list's ToArray copy, and vertices are first
        /// copied into exported points. An empty list of either kind yields count 0 and
        /// IntPtr.Zero.
        /// </summary>
        private static ExportedPCBBoardGeometryItemPartPoly ExportBoardGeometryItemPartPoly(BoardGeometryItemPartPoly poly, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            ExportedPCBBoardGeometryItemPartPoly exPoly;

            exPoly.IndicesCount = poly.Indices.Count;
            {
                exPoly.Indices = exportedAllocatedObjects.LockData(poly.Indices);
            }

            List<ExportedPCBBoardGeometryPointF> exVertices = new List<ExportedPCBBoardGeometryPointF>(poly.Vertices.Count);
            {
                foreach (BoardGeometryPointF vertex in poly.Vertices)
                {
                    ExportedPCBBoardGeometryPointF exVertex;
                    exVertex.X = vertex.X;
                    exVertex.Y = vertex.Y;
                    exVertices.Add(exVertex);
                }

                exPoly.VerticesCount = poly.Vertices.Count;
                exPoly.Vertices = exportedAllocatedObjects.LockData(exVertices);
            }

            exPoly.IsCore = poly.IsCore;
            exPoly.Outline = poly.Outline;

            exPoly.ArgLowZ = poly.ArgLowZ;
            exPoly.ArgHighZ = poly.ArgHighZ;

            return exPoly;
        }

        /// <summary>
        /// Converts one 2D geometry item. Each of its four part lists is optional: a null list
        /// leaves the preset count 0 and IntPtr.Zero, while a non-null list is converted element by
        /// element and pinned. Polygons carry their own pinned index and vertex buffers, so the
        /// pinned Polis array holds records that point at further pinned memory.
        /// </summary>
        private static ExportedPCBBoardGeometryItem GetBoardGeometryItem(BoardGeometryItem bgitem, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            ExportedPCBBoardGeometryItem exItem = new ExportedPCBBoardGeometryItem();
            exItem.InternalNetUID = bgitem.InternalNetUID;
            exItem.InternalLayerID = bgitem.InternalLayerUID;
            exItem.RegionID = bgitem.RegionID;

            // The defaults are written before the null check so the fields are set even when the
            // list is absent.
            exItem.UnisCount = 0;
            exItem.Unis = IntPtr.Zero;
            if (bgitem.Unis != null)
            {
                List<ExportedPCBBoardGeometryItemPartUni> exUnis = new List<ExportedPCBBoardGeometryItemPartUni>(bgitem.Unis.Count);
                foreach (BoardGeometryItemPartUni uni in bgitem.Unis)
                {
                    ExportedPCBBoardGeometryItemPartUni exUni;
                    exUni.ArgPosX = uni.ArgPosX;
                    exUni.ArgPosY = uni.ArgPosY;
                    exUni.ArgDirX = uni.ArgDirX;
                    exUni.ArgDirY = uni.ArgDirY;
                    exUni.ArgSizeX = uni.ArgSizeX;
                    exUni.ArgSizeY = uni.ArgSizeY;
                    exUni.ArgRadius = uni.ArgRadius;
                    exUni.ArgLowZ = uni.ArgLowZ;
                    exUni.ArgHighZ = uni.ArgHighZ;
                    exUnis.Add(exUni);
                }

                exItem.UnisCount = exUnis.Count;
                exItem.Unis = exportedAllocatedObjects.LockData(exUnis);
            }

            exItem.ArcsCount = 0;
            exItem.Arcs = IntPtr.Zero;
            if (bgitem.Arcs != null)
            {
                List<ExportedPCBBoardGeometryItemPartArc> exArcs = new List<ExportedPCBBoardGeometryItemPartArc>(bgitem.Arcs.Count);
                foreach (BoardGeometryItemPartArc arc in bgitem.Arcs)
                {
                    ExportedPCBBoardGeometryItemPartArc exArc;
                    exArc.ArgCenterX = arc.ArgCenterX;
                    exArc.ArgCenterY = arc.ArgCenterY;
                    exArc.ArgngleStart = arc.ArgngleStart;
                    exArc.ArgngleEnd = arc.ArgngleEnd;
                    exArc.ArgRadius = arc.ArgRadius;
                    exArc.ArgWidth = arc.ArgWidth;
                    exArc.ArgLowZ = arc.ArgLowZ;
                    exArc.ArgHighZ = arc.ArgHighZ;
                    exArcs.Add(exArc);
                }

                exItem.ArcsCount = exArcs.Count;
                exItem.Arcs = exportedAllocatedObjects.LockData(exArcs);
            }

            exItem.TracksCount = 0;
            exItem.Tracks = IntPtr.Zero;
            if (bgitem.Tracks != null)
            {
                List<ExportedPCBBoardGeometryItemPartTrack> exTracks = new List<ExportedPCBBoardGeometryItemPartTrack>(bgitem.Tracks.Count);
                foreach (BoardGeometryItemPartTrack track in bgitem.Tracks)
                {
                    ExportedPCBBoardGeometryItemPartTrack exTrack;
                    exTrack.PointFromX = track.PointFrom.X;
                    exTrack.PointFromY = track.PointFrom.Y;
                    exTrack.PointToX = track.PointTo.X;
                    exTrack.PointToY = track.PointTo.Y;
                    exTrack.Width = track.Width;
                    exTracks.Add(exTrack);
                }

                exItem.TracksCount = exTracks.Count;
                exItem.Tracks = exportedAllocatedObjects.LockData(exTracks);
            }

            exItem.PolisCount = 0;
            exItem.Polis = IntPtr.Zero;
            if (bgitem.Polis != null)
            {
                List<ExportedPCBBoardGeometryItemPartPoly> exPolis = new List<ExportedPCBBoardGeometryItemPartPoly>(bgitem.Polis.Count);
                foreach (BoardGeometryItemPartPoly polis in bgitem.Polis)
                {
                    exPolis.Add(ExportBoardGeometryItemPartPoly(polis, exportedAllocatedObjects));
                }

                exItem.PolisCount = exPolis.Count;
                exItem.Polis = exportedAllocatedObjects.LockData(exPolis);
            }

            return exItem;
        }

        /// <summary>
        /// Exports the 2D geometry in the order GetAsList returns it. An empty list gives count 0
        /// and a null address.
        /// </summary>
        private static void ApplyGeometry2D(PartDesignData boardDesignData, ref ExportedPCBBoard exportedBoard, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            var items = boardDesignData.Geometry2D.GetAsList();
            List<ExportedPCBBoardGeometryItem> exports = new List<ExportedPCBBoardGeometryItem>(items.Count);
            foreach (BoardGeometryItem item in items)
            {
                ExportedPCBBoardGeometryItem exItem = GetBoardGeometryItem(item, exportedAllocatedObjects);
                exports.Add(exItem);
            }

            exportedBoard.Geometry2DItemsCount = exports.Count;
            exportedBoard.Geometry2DItems = exportedAllocatedObjects.LockData(exports);
        }

        /// <summary>
        /// Each net is written at the array index equal to its InternalUID, not in enumeration
        /// order, so the UIDs must be exactly 0 to Count-1. With three nets the UIDs must be 0, 1
        /// and 2; a UID of 3 throws IndexOutOfRangeException, and a repeated UID overwrites an
        /// earlier slot and leaves another slot at its default. NetName is filled with the same UID
        /// value.
        /// </summary>
        private static void ApplyNets(PartDesignData boardDesignData, ref ExportedPCBBoard exportedBoard, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            if (boardDesignData.Nets.Count == 0)
            {
                exportedBoard.BoardNetsCount = 0;
                exportedBoard.BoardNets = IntPtr.Zero;
                return;
            }

            ExportedPCBBoardNet[] exports = new ExportedPCBBoardNet[boardDesignData.Nets.Count];
            foreach (BoardNet item in boardDesignData.Nets)
            {
                ExportedPCBBoardNet ex = new ExportedPCBBoardNet();
                ex.InternalBMBANetID = item.InternalUID;
                ex.IsLocked = item.IsLocked ? (byte)0x01 : (byte)0x00;
                ex.IsVisible = item.IsVisible ? (byte)0x01 : (byte)0x00;
                ex.IsSelected = item.IsSelected ? (byte)0x01 : (byte)0x00;
                ex.NetName = ex.InternalBMBANetID;
                exports[ex.InternalBMBANetID] = ex;
            }

            exportedBoard.BoardNetsCount = boardDesignData.Nets.Count;
            // The array overload pins exports itself rather than a copy.
            exportedBoard.BoardNets = exportedAllocatedObjects.LockData(exports);
        }

        /// <summary>
        /// Exports layers in the enumeration order of LayerStack.Values. Layer type maps Dielectric
        /// to 0, Signal to 1 and InternalPlane to 2, and position maps Top to 0, Internal to 1 and
        /// Bottom to 2. A value not listed in a switch keeps the preset 0, so it reads the same as
        /// Dielectric or Top.
        /// </summary>
        private static void ApplyBoardLayerStack(PartDesignData boardDesignData, ref ExportedPCBBoard exportedBoard, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            if (boardDesignData.LayerStack.Count == 0)
            {
                exportedBoard.LayersCount = 0;
                exportedBoard.LayerStack = IntPtr.Zero;
                return;
            }

            List<ExportedPCBBoardLayer> layers = new List<ExportedPCBBoardLayer>(boardDesignData.LayerStack.Count);
            foreach (BoardLayer item in boardDesignData.LayerStack.Values)
            {
                ExportedPCBBoardLayer exLayer = new ExportedPCBBoardLayer();
                exLayer.InternalUID = item.InternalUID;
                exLayer.V6LayerID = item.V6LayerID;
                exLayer.IsLocked = item.IsLocked ? (byte)0x01 : (byte)0x00;
                exLayer.IsVisible = item.IsVisible ? (byte)0x01 : (byte)0x00;
                exLayer.IsSelected = item.IsSelected ? (byte)0x01 : (byte)0x00;

                exLayer.LayerType = 0;
                switch (item.LayerType)
                {
                    case BoardLayerType.Dielectric:
                        exLayer.LayerType = 0;
                        break;

                    case BoardLayerType.Signal:
                        exLayer.LayerType = 1;
                        break;

                    case BoardLayerType.InternalPlane:
                        exLayer.LayerType = 2;
                        break;
                }

                exLayer.LayerPosition = 0;
                switch (item.LayerPosition)
                {
                    case BoardLayerPosition.Top:
                        exLayer.LayerPosition = 0;
                        break;

                    case BoardLayerPosition.Internal:
                        exLayer.LayerPosition = 1;
                        break;

                    case BoardLayerPosition.Bottom:
                        exLayer.LayerPosition = 2;
                        break;
                }

                exLayer.Thickness = item.Thickness;
                exLayer.TopZ = item.TopZ;
                exLayer.BottomZ = item.BottomZ;

                exLayer.Color = item.Color;
                // InvertedGeometry goes out as an int 1 or 0, not as a byte like the lock,
                // visibility and selection flags.
                exLayer.InvertedGeometry = ((item.InvertedGeometry) ? 1 : 0);

                layers.Add(exLayer);
            }

            exportedBoard.LayersCount = layers.Count;
            exportedBoard.LayerStack = exportedAllocatedObjects.LockData(layers);
        }

        /// <summary>
        /// A null RegionMates is replaced with an empty list on the input object, so the property
        /// is non-null after any export that reaches this method. Each mate's two region UIDs and
        /// two points are flattened into scalar fields. No mates gives count 0 and IntPtr.Zero.
        /// </summary>
        private static void ApplyRegionsMates(PartDesignData boardDesignData, ref ExportedPCBBoard exportedBoard, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            if (boardDesignData.RegionMates == null)
            {
                boardDesignData.RegionMates = new List<BoardRegionsMate>();
            }

            List<ExportedPCBBoardRegionsMate> mates = new List<ExportedPCBBoardRegionsMate>(boardDesignData.RegionMates.Count);
            foreach (BoardRegionsMate mate in boardDesignData.RegionMates)
            {
                ExportedPCBBoardRegionsMate exMate = new ExportedPCBBoardRegionsMate();
                exMate.RegionAInternalUID = mate.RegionAInternalUID;
                exMate.RegionBInternalUID = mate.RegionBInternalUID;
                exMate.Point1X = mate.Point1.X;
                exMate.Point1Y = mate.Point1.Y;
                exMate.Point2X = mate.Point2.X;
                exMate.Point2Y = mate.Point2.Y;
                mates.Add(exMate);
            }

            exportedBoard.RegionsMatesCount = mates.Count;
            exportedBoard.RegionsMates = exportedAllocatedObjects.LockData(mates);
        }

        /// <summary>
        /// Flattens holes and vias into one array. Rotation is narrowed to float, the layer IDs and
        /// ViaType are cast to int, and IsPlated and IsVia become int 1 or 0. HoleType maps
        /// Circular to 0, Rectangular to 1 and Slot to 2; any other value keeps the preset 0.
        /// </summary>
        private static void ApplyHoles(PartDesignData boardDesignData, ref ExportedPCBBoard exportedBoard, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            List<ExportedPCBBoardHole> holes = new List<ExportedPCBBoardHole>(boardDesignData.Holes.Count);
            foreach (BoardHole holeItem in boardDesignData.Holes)
            {
                ExportedPCBBoardHole hole = new ExportedPCBBoardHole();
                hole.LocationX = holeItem.Location.X;
                hole.LocationY = holeItem.Location.Y;
                hole.Rotation = (float)holeItem.Rotation;
                hole.Diameter = holeItem.HoleDiameter;
                hole.SizeX = holeItem.Size.X;
                hole.SizeY = holeItem.Size.Y;
                hole.IsPlated = ((holeItem.IsPlated) ? 1 : 0);
                hole.IsVia = ((holeItem.IsVia) ? 1 : 0);
                hole.StartLayerV7ID = (int)holeItem.StartLayerV7ID;
                hole.EndLayerV7ID = (int)holeItem.EndLayerV7ID;
                hole.RegionID = holeItem.RegionID;
                hole.InternalNetUID = holeItem.InternalNetID;
                hole.ViaType = (int)holeItem.ViaType;

                hole.HoleType = 0;
                switch (holeItem.HoleType)
                {
                    case HoleType.Circular:
                        hole.HoleType = 0;
                        break;

                    case HoleType.Rectangular:
                        hole.HoleType = 1;
                        break;

                    case HoleType.Slot:
                        hole.HoleType = 2;
                        break;
                }
                holes.Add(hole);
            }

            exportedBoard.BoardHolesCount = holes.Count;
            exportedBoard.BoardHoles = exportedAllocatedObjects.LockData(holes);
        }

        /// <summary>
        /// Repacks bending lines into the C3D record, keeping their order and count. Only Radius,
        /// Angle, From and To are copied, so FoldIndex does not appear in the C3D form.
        /// </summary>
        public static List<ExportedPCBBoardBendingLineC3D> ConvertToC3D(List<ExportedPCBBoardBendingLine> bendingLines)
        {
            var result = new List<ExportedPCBBoardBendingLineC3D>();

            foreach (var line in bendingLines)
            { 
                result.Add(new ExportedPCBBoardBendingLineC3D()
                {
                    Radius = line.Radius,
                    Angle = line.Angle,
                    From = line.From,
                    To = line.To,
                });
            }

            return result;
        }

        /// <summary>
        /// Builds the C3D region records used when OpenCascade is off. Contours, LayerUIDs and
        /// BendlingLines are copied as addresses, so the new records point at buffers already
        /// pinned in ApplyBoardRegions and no new handles are created. StackID and Priority are not
        /// copied.
        /// </summary>
        private static List<ExportedPCBBoardRegionC3D> ConvertToC3D(List<ExportedPCBBoardRegion> regions)
        {
            var result = new List<ExportedPCBBoardRegionC3D>(regions.Count);

            foreach (ExportedPCBBoardRegion region in regions)
            {
                var ex = new ExportedPCBBoardRegionC3D()
                {
                    InternalUID = region.InternalUID,
                    ContoursCount = region.ContoursCount,
                    Contours = region.Contours,
                    TopZ = region.TopZ,
                    BottomZ = region.BottomZ,
                    LockedIn3D = region.LockedIn3D,
                    LayersCount = region.LayersCount,
                    LayerUIDs = region.LayerUIDs,

                    IsFlex = region.IsFlex,
                    BendingLinesCount = region.BendingLinesCount,
                    BendlingLines = region.BendlingLines
                };
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Exports every region with its contours, layers and bending lines, each pinned
        /// separately. Point arrays are pinned first and their addresses stored in contour records,
        /// which are pinned in turn, giving a two-level pointer structure for each region.
        /// UseOpenCascade picks the record layout for both the bending lines and the region array;
        /// when it is off, both lists go through ConvertToC3D before pinning.
        /// </summary>
        private static void ApplyBoardRegions(PartDesignData boardDesignData, ref ExportedPCBBoard exportedBoard, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            List<ExportedPCBBoardRegion> regions = new List<ExportedPCBBoardRegion>();
            foreach (BoardRegion region in boardDesignData.BoardRegions)
            {
                ExportedPCBBoardRegion exRegion = new ExportedPCBBoardRegion();
                List<ExportedPCBContour> contours = new List<ExportedPCBContour>();
                // A null Contours list exports as zero contours with a null address.
                if (region.Contours != null)
                {
                    foreach (BoardRegion.BoardRegionContour contour in region.Contours)
                    {
                        List<ExportedPCBPoint2D> points = new List<ExportedPCBPoint2D>(contour.Points.Count);
                        foreach (BoardPoint point in contour.Points)
                        {
                            // p and c are declared without new, so each of their fields must be
                            // assigned before they are added.
                            ExportedPCBPoint2D p;
                            p.X = point.X;
                            p.Y = point.Y;
                            points.Add(p);
                        }

                        ExportedPCBContour c;
                        c.PointsCount = points.Count;
                        c.Points = exportedAllocatedObjects.LockData(points);
                        contours.Add(c);
                    }
                }

                exRegion.InternalUID = region.InternalUID;
                exRegion.TopZ = region.TopZ;
                exRegion.BottomZ = region.BottomZ;
                exRegion.LockedIn3D = ((region.LockedIn3D) ? 1 : 0);
                exRegion.IsFlex = ((region.IsFlex) ? 1 : 0);
                exRegion.StackID = region.StackID;
                exRegion.Priority = region.Priority;
                exRegion.ContoursCount = contours.Count;
                exRegion.Contours = exportedAllocatedObjects.LockData(contours);

                // GetTV7LayersList supplies the layer IDs as ints, which are pinned as a plain int
                // array.
                List<int> layers = region.GetTV7LayersList();
                exRegion.LayersCount = layers.Count;
                exRegion.LayerUIDs = exportedAllocatedObjects.LockData(layers);

                List<ExportedPCBBoardBendingLine> bendingLines = new List<ExportedPCBBoardBendingLine>();
                if (region.BendingLines != null)
                {
                    foreach (BoardBendingLine bendingLine in region.BendingLines)
                    {
                        // From and To are nested structs filled field by field. Every field,
                        // FoldIndex included, must be assigned before the struct can be added.
                        ExportedPCBBoardBendingLine exBendingLine;
                        exBendingLine.Radius = bendingLine.Radius;
                        exBendingLine.Angle = bendingLine.Angle;
                        exBendingLine.From.X = bendingLine.From.X;
                        exBendingLine.From.Y = bendingLine.From.Y;
                        exBendingLine.To.X = bendingLine.To.X;
                        exBendingLine.To.Y = bendingLine.To.Y;
                        exBendingLine.FoldIndex = bendingLine.FoldIndex;
                        bendingLines.Add(exBendingLine);
                    }
                }
                // The count is set before the layout choice because both layouts hold the same
                // number of lines.
                exRegion.BendingLinesCount = bendingLines.Count;

                if (CppBridge.UseOpenCascade)
                {
                    exRegion.BendlingLines = exportedAllocatedObjects.LockData(bendingLines);
                }
                else
                {
                    exRegion.BendlingLines = exportedAllocatedObjects.LockData(ConvertToC3D(bendingLines));
                }

                regions.Add(exRegion);
            }

            // RegionsCount is the same for either layout, because ConvertToC3D produces one record
            // for each input record.
            exportedBoard.RegionsCount = regions.Count;
            if (CppBridge.UseOpenCascade)
            {
                exportedBoard.Regions = exportedAllocatedObjects.LockData(regions);
            }
            else {
                exportedBoard.Regions = exportedAllocatedObjects.LockData(ConvertToC3D(regions));

            }
        }

        /// <summary>
        /// Exports components with their four kinds of bodies. A null Components list gives count 0
        /// and IntPtr.Zero. Each component's body lists must be non-null, since their Count is read
        /// directly. Each component pins four strings, its transform, its origin point and one
        /// transform per body, so the number of handles grows with the number of bodies.
        /// </summary>
        private static void ApplyComponents(PartDesignData boardDesignData, ref ExportedPCBBoard exportedBoard, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            if (boardDesignData.Components == null)
            {
                exportedBoard.BoardComponentsCount = 0;
                exportedBoard.BoardComponents = IntPtr.Zero;
                return;
            }

            List<ExportedPCBBoardComponent> boardComponents = new List<ExportedPCBBoardComponent>(boardDesignData.Components.Count);
            foreach (MBoardComponent component in boardDesignData.Components)
            {
                ExportedPCBBoardComponent exBoardComponent = new ExportedPCBBoardComponent();
                exBoardComponent.InternalUID = component.InternalUID;
                exBoardComponent.RegionID = component.InternalRegionUID;
                // Each string is pinned as its own null-terminated ASCII buffer. A null or blank
                // value still yields a valid pointer to a lone zero byte.
                exBoardComponent.DesignatorStr = exportedAllocatedObjects.LockString(component.Designator);
                exBoardComponent.SourceDesignatorStr = exportedAllocatedObjects.LockString(component.SourceDesignator);
                exBoardComponent.SourceUniqueIdStr = exportedAllocatedObjects.LockString(component.SourceUniqueId);
                exBoardComponent.UniqueIdHandleStr = exportedAllocatedObjects.LockString(component.UniqueIdHandle);
                exBoardComponent.IsLocked = component.IsLocked ? (byte)0x01 : (byte)0x00;
                exBoardComponent.IsVisible = component.IsVisible ? (byte)0x01 : (byte)0x00;
                exBoardComponent.IsSelected = component.IsSelected ? (byte)0x01 : (byte)0x00;
                exBoardComponent.IsTransparent = component.IsTransparent ? (byte)0x01 : (byte)0x00;
                exBoardComponent.Transform = exportedAllocatedObjects.LockTransform(component.Transform);

                {
                    // OriginalPosition is exported by address, like the board Origin.
                    ExportedPCBPoint2D component_origin = new ExportedPCBPoint2D();
                    component_origin.X = component.OriginalPosition.X;
                    component_origin.Y = component.OriginalPosition.Y;
                    exBoardComponent.Origin = exportedAllocatedObjects.LockPoint(component_origin);
                }

                List<ExportedPCBBoardComponentBodyCylinder> cylinders = new List<ExportedPCBBoardComponentBodyCylinder>(component.Cylinders.Count);
                foreach (MBoardComponentBodyCylinder cylinder in component.Cylinders)
                {
                    ExportedPCBBoardComponentBodyCylinder exCylinder = new ExportedPCBBoardComponentBodyCylinder();
                    exCylinder.Radius = cylinder.Radius;
                    exCylinder.Height = cylinder.Height;
                    exCylinder.Color = cylinder.Color;
                    exCylinder.Opacity = cylinder.Opacity;
                    exCylinder.Transform = exportedAllocatedObjects.LockTransform(cylinder.Transform);
                    cylinders.Add(exCylinder);
                }
                exBoardComponent.CylindersCount = cylinders.Count;
                exBoardComponent.Cylinders = exportedAllocatedObjects.LockData(cylinders);

                List<ExportedPCBBoardComponentBodySphere> spheres = new List<ExportedPCBBoardComponentBodySphere>(component.Spheres.Count);
                foreach (MBoardComponentBodySphere sphere in component.Spheres)
                {
                    ExportedPCBBoardComponentBodySphere exSphere = new ExportedPCBBoardComponentBodySphere();
                    exSphere.Radius = sphere.Radius;
                    exSphere.Color = sphere.Color;
                    exSphere.Opacity = sphere.Opacity;
                    exSphere.Transform = exportedAllocatedObjects.LockTransform(sphere.Transform);
                    spheres.Add(exSphere);
                }
                exBoardComponent.SpheresCount = spheres.Count;
                exBoardComponent.Spheres = exportedAllocatedObjects.LockData(spheres);

                List<ExportedPCBBoardComponentBodyExtruded> extrudes = new List<ExportedPCBBoardComponentBodyExtruded>(component.Extrudes.Count);
                foreach (MBoardComponentBodyExtruded extruded in component.Extrudes)
                {
                    List<ExportedPCBBoardComponentBodyExtrudedShapeSegment> segments = new List<ExportedPCBBoardComponentBodyExtrudedShapeSegment>(extruded.Segments.Count);
                    foreach (MBoardComponentBodyExtrudedShapeSegment segment in extruded.Segments)
                    {
                        ExportedPCBBoardComponentBodyExtrudedShapeSegment exSegment;
                        // Line segments get Kind 1, and every other SegmentKind gets 0.
                        exSegment.Kind = segment.Kind == MBoardComponentBodyExtrudedShapeSegment.SegmentKind.Line ? 0x01 : 0x00;
                        exSegment.Vx = segment.Vx;
                        exSegment.Vy = segment.Vy;
                        exSegment.Cx = segment.Cx;
                        exSegment.Cy = segment.Cy;
                        exSegment.Radius = segment.Radius;
                        exSegment.Angle1 = segment.Angle1;
                        exSegment.Angle2 = segment.Angle2;
                        segments.Add(exSegment);
                    }

                    // Segments are pinned before the extruded body that stores their address, in
                    // the same nested order used for contours.
                    ExportedPCBBoardComponentBodyExtruded exExtruded = new ExportedPCBBoardComponentBodyExtruded();
                    exExtruded.MinZ = extruded.MinZ;
                    exExtruded.MaxZ = extruded.MaxZ;
                    exExtruded.Color = extruded.Color;
                    exExtruded.Opacity = extruded.Opacity;
                    exExtruded.Transform = exportedAllocatedObjects.LockTransform(extruded.Transform);
                    exExtruded.SegmentsCount = segments.Count;
                    exExtruded.Segments = exportedAllocatedObjects.LockData(segments);

                    extrudes.Add(exExtruded);
                }
                exBoardComponent.ExtrudesCount = extrudes.Count;
                exBoardComponent.Extrudes = exportedAllocatedObjects.LockData(extrudes);

                // Generic bodies carry only a ModelID and a transform; the model bytes are not
                // part of this record.
                List<ExportedPCBBoardComponentBodyGeneric> generics = new List<ExportedPCBBoardComponentBodyGeneric>(component.Generics.Count);
                foreach (MBoardComponentBodyGeneric generic in component.Generics)
                {
                    ExportedPCBBoardComponentBodyGeneric exGeneric = new ExportedPCBBoardComponentBodyGeneric();
                    exGeneric.ModelID = generic.ModelID;
                    exGeneric.Transform = exportedAllocatedObjects.LockTransform(generic.Transform);
                    generics.Add(exGeneric);
                }
                exBoardComponent.GenericsCount = generics.Count;
                exBoardComponent.Generics = exportedAllocatedObjects.LockData(generics);

                boardComponents.Add(exBoardComponent);
            }
            exportedBoard.BoardComponentsCount = boardComponents.Count;
            exportedBoard.BoardComponents = exportedAllocatedObjects.LockData(boardComponents);
        }

        /// <summary>
        /// Exports C3DData, which PostProcessTemporaryFiles also fills from *.c3d files, as generic
        /// records.
        /// </summary>
        private static void ApplyC3DGenerics(PartDesignData boardDesignData, ref ExportedPCBBoard exportedBoard, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            List<ExportedGenericData> generics = GetExportedGenerics(boardDesignData.C3DData, exportedAllocatedObjects);

            exportedBoard.C3DGenericsCount = generics.Count;
            exportedBoard.C3DGenerics = exportedAllocatedObjects.LockData(generics);
        }

        private static void ApplySTEPGenerics(PartDesignData boardDesignData, ref ExportedPCBBoard exportedBoard, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            List<ExportedGenericData> generics = GetExportedGenerics(boardDesignData.STEPData, exportedAllocatedObjects);

            exportedBoard.STEPGenericsCount = generics.Count;
            exportedBoard.STEPGenerics = exportedAllocatedObjects.LockData(generics);
        }

        private static void ApplyOCCGenerics(PartDesignData boardDesignData, ref ExportedPCBBoard exportedBoard, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            List<ExportedGenericData> generics = GetExportedGenerics(boardDesignData.OCCData, exportedAllocatedObjects);

            exportedBoard.OCCGenericsCount = generics.Count;
            exportedBoard.OCCGenerics = exportedAllocatedObjects.LockData(generics);
        }

        /// <summary>
        /// Turns a dictionary of model bytes into records holding ModelID, address and length, in
        /// the dictionary's enumeration order. Each byte array is pinned in place, not copied. For
        /// example, key 7 with 1024 bytes gives ModelID 7 and Length 1024, and an empty array gives
        /// Data IntPtr.Zero with Length 0.
        /// </summary>
        private static List<ExportedGenericData> GetExportedGenerics(Dictionary<uint, byte[]> generics, ExportedAllocatedObjects exportedAllocatedObjects)
        {
            var exportedGenerics = new List<ExportedGenericData>(generics.Count);
            foreach (var item in generics)
            {
                UInt32 identifier = item.Key;
                byte[] data = item.Value;

                ExportedGenericData generic;
                generic.ModelID = identifier;
                generic.Data = exportedAllocatedObjects.LockData(data);
                generic.Length = data.Length;
                exportedGenerics.Add(generic);
            }

            return exportedGenerics;
        }
    }
}
