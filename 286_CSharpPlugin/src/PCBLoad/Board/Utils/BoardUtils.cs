using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CSharpPlugin.PCBLoad.Board.Items;
using RT_PCB;
using SharpDX;

namespace CSharpPlugin.PCBLoad.Board.Utils
{
    /// <summary>
    /// Reads a PCB board into a part (PardDesignLoader): its primitives sorted by kind, its
    /// layers, its outline as the part's region with the board cutouts as its holes, its holes
    /// (vias and pads with a drill), its tracks by net and layer, and its components placed on
    /// it; coordinates relative to the board's origin. Written from its callers, in the plainest
    /// working form: components come without 3D bodies and the masks are not read (see README).
    /// </summary>
    public static class BoardUtils
    {
        public static BoardPoint BoardCoordinateTranslation(IPCB_Board board) =>
            new BoardPoint(board.GetState_XOrigin(), board.GetState_YOrigin());

        /// <summary>
        /// The board's mechanical origin relative to its origin; null: the board names none.
        /// </summary>
        public static BoardPoint? BoardMcadOriginTranslation(IPCB_Board board) => null;

        public static IPCB_Primitive[] GetBoardPrimitives(IPCB_Board board)
        {
            var result = new List<IPCB_Primitive>();
            var iterator = board.BoardIterator_Create();
            iterator.SetState_FilterAll();
            for (var primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
            {
                result.Add(primitive);
            }
            board.BoardIterator_Destroy(ref iterator);
            return result.ToArray();
        }

        /// <summary>
        /// An empty list for every kind of primitive.
        /// </summary>
        public static Dictionary<TObjectId, List<IPCB_Primitive>> CreateSortedPrimitivesDictionary() =>
            Enum.GetValues(typeof(TObjectId)).Cast<TObjectId>().Distinct().ToDictionary(id => id, id => new List<IPCB_Primitive>());

        /// <summary>
        /// Sorts the primitives by kind; the components also into <paramref name="components"/>.
        /// </summary>
        public static void SortComponents(Dictionary<TObjectId, List<IPCB_Primitive>> primitivesSorted, List<IPCB_Primitive> components, IPCB_Primitive[] primitives)
        {
            foreach (var primitive in primitives)
            {
                var id = primitive.GetState_ObjectID();
                primitivesSorted[id].Add(primitive);
                if (id == TObjectId.eComponentObject)
                {
                    components.Add(primitive);
                }
            }
        }

        /// <summary>
        /// The outlines of the board cutout regions among <paramref name="boardObjects"/>.
        /// </summary>
        public static List<BoardRegion.BoardRegionContour> GetBoardCutouts(List<IPCB_Primitive> boardObjects, BoardPoint offset) =>
            boardObjects.OfType<IPCB_Region>()
                .Where(r => r.GetState_Kind() == TRegionKind.eRegionKind_BoardCutout)
                .Select(r => ToContour(r.GetMainContour(), offset))
                .ToList();

        /// <summary>
        /// A new folder of its own under the temporary folder, for a part's exported files.
        /// </summary>
        public static string GetBoardTemporaryDirectory()
        {
            var path = Path.Combine(Path.GetTempPath(), "MultiBoardAssembly", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The CRC-32 (IEEE) of the data: the id of a 3D model by its content.
        /// </summary>
        public static uint CalculateChecksum(byte[] data)
        {
            var crc = 0xFFFFFFFFu;
            foreach (var b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }
            return ~crc;
        }

        /// <summary>
        /// The layers of the board's stack, top to bottom, by their place in it.
        /// </summary>
        public static Dictionary<int, BoardLayer> CollectLayers(IPCB_Board board)
        {
            var result = new Dictionary<int, BoardLayer>();
            var iterator = board.GetState_LayerStack().Iterator();
            var index = 0;
            for (var more = iterator.First(); more; more = iterator.Next())
            {
                var layer = iterator.LayerObject();
                result.Add(index, new BoardLayer
                {
                    InternalUID = index,
                    Name = layer.GetState_LayerName(),
                    TV7Layer = layer.V7_LayerID(),
                    V6LayerID = (uint)layer.V6_LayerID(),
                    LayerType = BoardLayerType.Signal,
                    LayerGroup = LayerGroup.CopperLayers,
                    IsVisible = true,
                });
                index++;
            }
            return result;
        }

        /// <summary>
        /// The board's outline as the part's one region.
        /// </summary>
        public static List<BoardRegion> CollectBoardRegions(IPCB_Board board, BoardPoint offset)
        {
            var outline = board.GetState_BoardOutline();
            var contour = new BoardRegion.BoardRegionContour { Points = new List<BoardPoint>() };
            for (int i = 0; i < outline.GetState_PointCount(); i++)
            {
                var segment = outline.GetState_Segments(i);
                contour.Points.Add(new BoardPoint(segment.vx - offset.X, segment.vy - offset.Y));
            }
            return new List<BoardRegion> { new BoardRegion { InternalUID = 0, Contours = new List<BoardRegion.BoardRegionContour> { contour } } };
        }

        /// <summary>
        /// Where the part's regions meet (along the board's bending lines, which this loader does
        /// not read: one region meets none).
        /// </summary>
        public static List<BoardRegionsMate> CollectBoardRegionsMates(PartDesignData boardData) => new List<BoardRegionsMate>();

        /// <summary>
        /// The vias and the pads with a drill, in the region they are in.
        /// </summary>
        public static List<BoardHole> CollectHoles(Dictionary<TObjectId, List<IPCB_Primitive>> primitivesSorted, IPCB_Board board,
            BoardNetsCollection nets, PartDesignData boardData, BoardPoint offset)
        {
            var result = new List<BoardHole>();
            foreach (IPCB_Via via in primitivesSorted[TObjectId.eViaObject].OfType<IPCB_Via>())
            {
                result.Add(Hole(via, via.GetState_XLocation(), via.GetState_YLocation(), via.GetState_HoleSize(), via.GetState_Size(), true, true, nets, boardData, offset));
            }
            foreach (IPCB_Pad pad in primitivesSorted[TObjectId.ePadObject].OfType<IPCB_Pad>().Where(p => p.GetState_HoleSize() > 0))
            {
                result.Add(Hole(pad, pad.GetState_XLocation(), pad.GetState_YLocation(), pad.GetState_HoleSize(), pad.GetState_HoleSize(), pad.GetState_Plated(), false, nets, boardData, offset));
            }
            return result;
        }

        /// <summary>
        /// The board's tracks, one geometry item per net and layer, into the part's flat geometry.
        /// </summary>
        public static void Collect2DGeometry(Dictionary<TObjectId, List<IPCB_Primitive>> primitivesSorted, IPCB_Board board,
            IPCB_GeometryMaker geometryMaker, PartDesignData boardData, BoardNetsCollection nets, BoardPoint offset)
        {
            boardData.Geometry2D = new Geometry2DAccumulator();
            var items = new Dictionary<(int, int), BoardGeometryItem>();
            foreach (var track in primitivesSorted[TObjectId.eTrackObject].OfType<IPCB_Track>())
            {
                var key = (nets.GetNetLocalID(track), (int)track.GetState_Layer());
                if (!items.TryGetValue(key, out var item))
                {
                    item = new BoardGeometryItem { InternalNetUID = key.Item1, InternalLayerUID = key.Item2, Tracks = new List<BoardGeometryItemPartTrack>() };
                    items.Add(key, item);
                    boardData.Geometry2D.Items.Add(item);
                }
                item.Tracks.Add(new BoardGeometryItemPartTrack
                {
                    PointFrom = new BoardPoint(track.GetState_X1() - offset.X, track.GetState_Y1() - offset.Y),
                    PointTo = new BoardPoint(track.GetState_X2() - offset.X, track.GetState_Y2() - offset.Y),
                    Width = track.GetState_Width(),
                });
            }
        }

        /// <summary>
        /// The board's components, placed where they are on it (top or bottom side by their
        /// layer), in the region they are in; their 3D bodies are not read.
        /// </summary>
        public static List<MBoardComponent> CollectComponents(IPCB_Board board, PartDesignData boardData, BoardPoint offset,
            HashSet<uint> uniqueModelsID, bool importFree3DBodies)
        {
            var result = new List<MBoardComponent>();
            var uid = 1;
            foreach (var component in GetBoardPrimitives(board).OfType<IPCB_Component>())
            {
                var x = component.GetState_XLocation() - offset.X;
                var y = component.GetState_YLocation() - offset.Y;
                var bottom = component.GetState_Layer() == TV6_Layer.eV6_BottomLayer;
                var designator = component.GetState_Name()?.GetState_Text();
                var placed = new MBoardComponent(uid++)
                {
                    Designator = designator,
                    TreeNodeName = designator,
                    SourceDesignator = component.GetState_SourceDesignator(),
                    SourceUniqueId = component.GetState_SourceUniqueId(),
                    FootprintName = component.GetState_Pattern(),
                    ComponentPlacementType = bottom ? TComponentPlacementType.eComponentPlacement_BodyDown : TComponentPlacementType.eComponentPlacement_BodyUp,
                    OriginalPosition = new BoardPoint(x, y),
                    Transform = Matrix.RotationZ((float)(component.GetState_Rotation() * Math.PI / 180)) * Matrix.Translation(x, y, 0),
                };
                placed.SetRegion(boardData.RegionsHelper?.GetRegion(x, y) ?? 0);
                result.Add(placed);
            }
            return result;
        }

        /// <summary>
        /// The solder masks are not read (see the class).
        /// </summary>
        public static void CollectMasks(PartDesignData boardData, List<BoardRegion.BoardRegionContour> cutouts)
        {
        }

        /// <summary>
        /// Each board cutout becomes a hole of the region it lies in.
        /// </summary>
        public static void AddBoardCutouts(PartDesignData boardData, List<BoardRegion.BoardRegionContour> cutouts)
        {
            foreach (var cutout in cutouts.Where(c => c.Points.Count > 0))
            {
                var regionID = boardData.RegionsHelper?.GetRegion(cutout.Points[0].X, cutout.Points[0].Y) ?? 0;
                boardData.BoardRegions.FirstOrDefault(r => r.InternalUID == regionID)?.Contours.Add(cutout);
            }
        }

        private static BoardHole Hole(IPCB_Primitive primitive, int x, int y, int holeSize, int copperSize, bool plated, bool isVia,
            BoardNetsCollection nets, PartDesignData boardData, BoardPoint offset)
        {
            var location = new BoardPoint(x - offset.X, y - offset.Y);
            return new BoardHole
            {
                Location = location,
                HoleDiameter = holeSize,
                CopperDiameter = copperSize,
                Size = new BoardPoint(holeSize, holeSize),
                HoleType = HoleType.Circular,
                IsPlated = plated,
                IsVia = isVia,
                InternalNetID = nets.GetNetLocalID(primitive),
                RegionID = boardData.RegionsHelper?.GetRegion(location.X, location.Y) ?? 0,
            };
        }

        private static BoardRegion.BoardRegionContour ToContour(IPCB_Contour contour, BoardPoint offset)
        {
            var result = new BoardRegion.BoardRegionContour { Points = new List<BoardPoint>() };
            for (int i = 0; i < contour.GetState_Count(); i++)
            {
                result.Points.Add(new BoardPoint(contour.GetState_PointX(i) - offset.X, contour.GetState_PointY(i) - offset.Y));
            }
            return result;
        }
    }
}
