using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Platform.Interfaces;
using Melnotro.Designer.Mechatronic.Platform.Properties;

namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// The platform's board helpers (in no file; written from the calls of the exporter, the importer,
    /// the design service and the indication service): the current board and its rigid-flex modes,
    /// Z ranges, primitives, designators and ids, messages with board coordinates.
    /// </summary>
    internal static class AdBoardUtil
    {
        /// <summary>The host option that switches the rigid-flex 2.0 (board planning) mode on.</summary>
        private const string RigidFlex2Option = "PCB.RigidFlex2.0";

        /// <summary>The symbol the exporter keeps for itself in designators (variant designators use it).</summary>
        private const char ReservedDesignatorSymbol = '|';

        public static IPCB_Board GetCurrentBoard() => PCB.GlobalVars.PCBServer?.GetCurrentPCBBoard();

        public static bool IsRigidFlex(this IPCB_Board board) => (board as IPCB_BoardEx2)?.IsRigidFlex() ?? false;

        /// <summary>Whether the board is in the advanced (2.0) rigid-flex mode.</summary>
        public static bool IsRigidFlex2Mode(this IPCB_Board board) => (board as IPCB_BoardEx2)?.GetState_RigidFlexAdvanced() ?? false;

        /// <summary>Whether the host's rigid-flex 2.0 option is on.</summary>
        public static bool IsRigidFlex2ModeSettingOn()
        {
            var options = DXP.GlobalVars.Client?.GetInternalOptions();
            return options?.ReadFeatureBoolean(RigidFlex2Option, true) ?? true;
        }

        public static bool IsRigidFlex2ModeSettingOn(this IPCB_Board board) => IsRigidFlex2ModeSettingOn();

        /// <summary>The Z of the board's top and bottom faces, where components sit.</summary>
        public static BoardZRange GetComponentBoardZRange(this IPCB_Board board)
        {
            board.GetState_ZTopBottom(out var top, out var bottom);
            return new BoardZRange(top, bottom);
        }

        public static string GetComponentDesignator(this IPCB_Component component) => component.GetState_Name()?.GetState_Text();

        public static string GetPadDesignator(this IPCB_Pad pad) => pad.GetState_Name();

        public static string GetPadUniqueID(this IPCB_Pad pad) => pad.GetState_UniqueId();

        /// <summary>A keepout's id: its unique id on the board.</summary>
        public static string GetKeepoutId(this IPCB_Primitive primitive) => primitive.GetState_UniqueId();

        /// <summary>
        /// A model name without the characters a file name cannot hold; for a file name (forFile)
        /// white space becomes '_'; cut to maxLength when one is given.
        /// </summary>
        public static string RemoveIllegalCharactersInModelName(string name, bool forFile = false, int maxLength = -1)
        {
            if (name == null)
            {
                return null;
            }

            var invalid = Path.GetInvalidFileNameChars();
            var result = new string(name.Where(c => !invalid.Contains(c)).Select(c => forFile && char.IsWhiteSpace(c) ? '_' : c).ToArray());
            return maxLength > 0 && result.Length > maxLength ? result.Substring(0, maxLength) : result;
        }

        /// <summary>The designator of a component's alternate in a variant: "designator|variant".</summary>
        public static string MakeComponentVariantDesignator(string designator, string variantName) => designator + ReservedDesignatorSymbol + variantName;

        /// <summary>
        /// Reports designators that hold the reserved symbol (variant designators are made with it).
        /// </summary>
        public static void EnsureNoDesignatorsWithReservedSymbol(IEnumerable<string> designators, IErrorHandlingService errorHandlingService, List<IssueDescriptor> issues)
        {
            var withSymbol = designators.Where(d => d != null && d.IndexOf(ReservedDesignatorSymbol) >= 0).ToList();
            if (withSymbol.Count == 0)
            {
                return;
            }

            var message = string.Format(LocalizedStrings.Reserved_symbol_detected_in_designators, ReservedDesignatorSymbol, string.Join(", ", withSymbol));
            errorHandlingService.LogWarning(message, LogEntry.LogType.Precheck);
            issues.Add(new IssueDescriptor { Level = LogEntry.Status.Warning, LogType = LogEntry.LogType.Precheck, ObjectType = BoardObjectType.Component, Message = message });
        }

        /// <summary>The centre of a component's bounding rectangle.</summary>
        public static BoardPoint GetBoundsCenterPointForComponent(IPCB_Component component)
        {
            var rect = component.BoundingRectangle();
            return new BoardPoint((rect.Left + rect.Right) / 2, (rect.Bottom + rect.Top) / 2);
        }

        /// <summary>A component found on the board by its unique id, or null.</summary>
        public static IPCB_Component TryGetPcbComponentByUniqueId(IPCB_Board board, string uniqueId)
        {
            var iterator = board.BoardIterator_Create();
            try
            {
                iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(TObjectId.eComponentObject));
                iterator.AddFilter_AllLayers();
                for (var primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    if (primitive is IPCB_Component component && component.GetState_UniqueId() == uniqueId)
                    {
                        return component;
                    }
                }

                return null;
            }
            finally
            {
                board.BoardIterator_Destroy(ref iterator);
            }
        }

        /// <summary>Packs track segments that touch, with the same width and layer, into polylines.</summary>
        public static IEnumerable<BoardTrack> PackTrackSegmentsIntoPolylines(IPCB_Board board, IEnumerable<IPCB_Track> tracks)
        {
            var polylines = new List<TrackPolylineBuildData>();
            foreach (var track in tracks)
            {
                var polyline = new TrackPolylineBuildData(board, track);
                // A new piece may join several polylines: joined ones are merged into it and dropped.
                for (int i = polylines.Count - 1; i >= 0; i--)
                {
                    if (polyline.TryToAttachPolyline(polylines[i]))
                    {
                        polylines.RemoveAt(i);
                    }
                }

                polylines.Add(polyline);
            }

            return polylines.Select(p => p.ToTrack()).ToList();
        }
        /// <summary>The internal units of one mil and of one millimetre.</summary>
        private const double CoordsPerMil = 10000d;
        private const double CoordsPerMM = CoordsPerMil * 1000d / 25.4d;

        /// <summary>The name of the MCAD placement grid whose origin holds the board's MCAD translation.</summary>
        private const string McadGridName = "MCAD Coordinates";

        /// <summary>
        /// Points as the board shows them: relative to its origin, in its display unit, e.g. "(1.5mm, 2mm)".
        /// </summary>
        public static List<string> GetUnitRepresentationPoints(List<BoardPoint> points, IPCB_Board board)
        {
            int originX = board?.GetState_XOrigin() ?? 0, originY = board?.GetState_YOrigin() ?? 0;
            return points.Select(p => "(" + FormatLength(p.X - originX, board) + ", " + FormatLength(p.Y - originY, board) + ")").ToList();
        }

        /// <summary>A length in the board's display unit, e.g. "1.5mm" or "40mil".</summary>
        private static string FormatLength(double coords, IPCB_Board board)
        {
            var metric = board == null || board.GetState_DisplayUnit() == RT_PCB.TUnit.eMetric;
            return metric
                ? (coords / CoordsPerMM).ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) + "mm"
                : (coords / CoordsPerMil).ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) + "mil";
        }

        /// <summary>The format filled with the line's start ({0}) and end ({1}) as the board shows them.</summary>
        public static string FormatBoardLine(string format, BoardLine line, IPCB_Board board)
        {
            var points = GetUnitRepresentationPoints(new List<BoardPoint> { line.StartPoint, line.EndPoint }, board);
            return string.Format(format, points[0], points[1]);
        }

        /// <summary>A split line for the log: its ends as the board shows them.</summary>
        public static string ToTraceString(this SplitLine splitLine, IPCB_Board board) => FormatBoardLine("{0} - {1}", splitLine, board);

        /// <summary>
        /// A shape's validation message: the object's name (when it has one) and the positions of the
        /// faults as the board shows them.
        /// </summary>
        public static string MakeShapeErrorsValidationMesssage(string message, List<BoardPoint> positions, string name = null, IPCBBoardAggregation boardAggregation = null)
        {
            var board = boardAggregation?.PcbBoard ?? GetCurrentBoard();
            var positionsText = string.Join(", ", GetUnitRepresentationPoints(positions, board));
            return string.IsNullOrEmpty(name) ? string.Format(message, positionsText) : string.Format(message, name, positionsText);
        }

        /// <summary>
        /// Adds the issue of a bend check (crossing bends or split lines, bends too close, coordinates)
        /// for the points given, with the distance and region where the kind names them.
        /// </summary>
        public static void MakeFormatingTypeMessage(this List<BoardPoint> points, MessageFormatingType formatingType, List<IssueDescriptor> issues,
            IPCBBoardAggregation boardAggregation = null, double distance = 0, string affectedRegion = null)
        {
            var board = boardAggregation?.PcbBoard ?? GetCurrentBoard();
            var pointsText = string.Join(", ", GetUnitRepresentationPoints(points, board));
            var level = LogEntry.Status.Warning;
            string message;
            switch (formatingType)
            {
                case MessageFormatingType.CrossingBendingAreas:
                    message = string.Format(LocalizedStrings.MessageBendingAreasAreIntersected, pointsText);
                    level = LogEntry.Status.Error;
                    break;
                case MessageFormatingType.CrossingSplitLinesWithBendingAreas:
                    message = string.Format(LocalizedStrings.MessageBendingAreasIntersectSplitLine, pointsText);
                    level = LogEntry.Status.Error;
                    break;
                case MessageFormatingType.AreaDistanceValidity:
                    message = string.Format(LocalizedStrings.MessageBendingAreasAreTooClose, pointsText);
                    level = LogEntry.Status.Error;
                    break;
                case MessageFormatingType.AreaDistanceValidityForWarning:
                    message = string.Format(LocalizedStrings.MessageBendingAreasAreTooCloseForWarning, pointsText);
                    break;
                case MessageFormatingType.AreaDistanceValidityForWarningRF2:
                    message = string.Format(LocalizedStrings.MessageBendingAreasAreTooCloseForWarningRF2, pointsText, FormatLength(distance, board), affectedRegion);
                    break;
                default:
                    message = pointsText;
                    break;
            }

            issues.Add(new IssueDescriptor(BoardObjectType.BendingLine.ToString(), BoardObjectType.BendingLine, LogEntry.LogType.RigidFlex, level, message));
        }

        /// <summary>
        /// The board's MCAD translation: the origin of its MCAD placement grid ("MCAD Coordinates"),
        /// none when it has no such grid.
        /// </summary>
        public static BoardPoint BoardCoordinateTranslation(IPCB_Board board)
        {
            var grid = FindMcadGrid(board);
            if (grid == null)
            {
                return new BoardPoint(0, 0);
            }

            var origin = grid.GetProperty_Origin();
            return new BoardPoint(origin.x, origin.y);
        }

        /// <summary>
        /// The translation that brings the lowest point of the design's outline to the zero origin.
        /// </summary>
        public static BoardPoint GetTranslationofMinimumBoardPointToZeroOrigin(IDesignData design, IMeasurementUnitsService measurementUnitsService, IBoardGeometryService boardGeometryService)
        {
            if (design?.BoardOutline == null)
            {
                return new BoardPoint(0, 0);
            }

            var box = boardGeometryService.GetShapeBoundingBox(design.BoardOutline);
            return new BoardPoint(-box.Location.X, -box.Location.Y);
        }

        private static RT_PCB.IPCB_CartesianGrid FindMcadGrid(IPCB_Board board)
        {
            var iterator = (board as RT_PCB.IPCB_BoardEx)?.GetState_GridManager()?.CreatePlacementGridIterator();
            for (var grid = iterator?.First(); grid != null; grid = iterator.Next())
            {
                if (grid.GetProperty_IsMCADSource() && grid.GetProperty_NameW() == McadGridName)
                {
                    return grid as RT_PCB.IPCB_CartesianGrid;
                }
            }

            return null;
        }
        /// <summary>The board regions of the rigid-flex 2.0 board (its region manager's regions).</summary>
        public static List<IPCB_BoardRegion> GetAllBoardRegionsRF20(this IPCB_Board board)
        {
            var manager = (board as RT_PCB.IPCB_BoardEx)?.GetState_BoardRegionManager();
            var result = new List<IPCB_BoardRegion>();
            for (int i = 0, count = manager?.GetProperty_BoardRegionCount() ?? 0; i < count; i++)
            {
                var region = manager.GetProperty_BoardRegion(i);
                if (region != null)
                {
                    result.Add(region);
                }
            }

            return result;
        }

        public static IPCB_BoardRegion GetPcbBoardRegionByName(this IPCB_Board board, string name) =>
            (board as RT_PCB.IPCB_BoardEx)?.GetState_BoardRegionManager()?.GetProperty_BoardRegionByName(name);

        /// <summary>
        /// Each board region's layer stack by region name; none in the hosts that take no rigid-flex
        /// topology (as the exporter's topology).
        /// </summary>
        public static Dictionary<string, IPCB_LayerStack> GetBoardRegionLayerStackMapping(this IPCB_Board board, HostProduct hostProduct)
        {
            var result = new Dictionary<string, IPCB_LayerStack>();
            if (hostProduct == HostProduct.Solidworks || hostProduct == HostProduct.SolidworksIntegrationExtension)
            {
                return result;
            }

            foreach (var region in board.GetAllBoardRegionsRF20())
            {
                result[region.GetState_Name()] = region.GetState_LayerStack();
            }

            return result;
        }

        /// <summary>Every primitive of the board, on all layers.</summary>
        public static List<IPCB_Primitive> GetBoardPrimitives(this IPCB_Board board, UiProgressData progressData, IErrorHandlingService errorHandlingService, List<IssueDescriptor> issues = null)
        {
            var result = new List<IPCB_Primitive>();
            var iterator = board.BoardIterator_Create();
            try
            {
                iterator.SetState_FilterAll();
                for (var primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    result.Add(primitive);
                }
            }
            finally
            {
                board.BoardIterator_Destroy(ref iterator);
            }

            errorHandlingService?.Logger.Debug($"{result.Count} board primitives read");
            return result;
        }

        /// <summary>The Z of the top and of the bottom of a region's layer stack.</summary>
        public static Tuple<int, int> GetPcbLayerStackZRange(this IPCB_BoardRegion region, IPCB_Board board, List<SplitLine> splitLines)
        {
            var stack = region.GetState_LayerStack() ?? board.GetState_LayerStack();
            var top = stack.First(TLayerClassID.eLayerClass_Physical);
            var bottom = stack.Last(TLayerClassID.eLayerClass_Physical);
            return top == null || bottom == null ? Tuple.Create(0, 0) : Tuple.Create(stack.Get_ZTop(top), stack.Get_ZBottom(bottom));
        }

        /// <summary>Whether the region's layer stack holds electrical layers the board's stack leaves out.</summary>
        public static bool CheckRegionForDisableLayers(IPCB_BoardRegion region, IPCB_LayerStack layerStack, IPCB_Board board, List<SplitLine> splitLines)
        {
            return LayersOf(layerStack, TLayerClassID.eLayerClass_Electrical).Any(layer => !layer.IsInLayerStack());
        }

        public static IEnumerable<BoardLayer> GetLayers(IPCB_Board board) => GetLayers(board.GetState_LayerStack());

        public static IEnumerable<BoardLayer> GetLayers(IPCB_BoardRegion region) => GetLayers(region.GetState_LayerStack());

        /// <summary>The physical layers of a stack from top to bottom, with their kind, position and thickness.</summary>
        private static IEnumerable<BoardLayer> GetLayers(IPCB_LayerStack stack)
        {
            if (stack == null)
            {
                yield break;
            }

            var signal = LayerIds(stack, TLayerClassID.eLayerClass_Signal);
            var plane = LayerIds(stack, TLayerClassID.eLayerClass_InternalPlane);
            var solderMask = LayerIds(stack, TLayerClassID.eLayerClass_SolderMask);
            var overlay = LayerIds(stack, TLayerClassID.eLayerClass_Overlay);
            var pasteMask = LayerIds(stack, TLayerClassID.eLayerClass_PasteMask);
            var physical = LayersOf(stack, TLayerClassID.eLayerClass_Physical).ToList();
            var copper = physical.Where(l => signal.Contains(l.V7_LayerID()) || plane.Contains(l.V7_LayerID())).ToList();
            foreach (var layer in physical)
            {
                var id = layer.V7_LayerID();
                var isCopper = signal.Contains(id) || plane.Contains(id);
                yield return new BoardLayer
                {
                    Name = layer.GetState_LayerName(),
                    PlatformLayerID = (int)id.ID,
                    Thickness = stack.Get_ZBottom(layer) - stack.Get_ZTop(layer),
                    LayerCategory = BoardLayerCategory.Physical,
                    LayerType = signal.Contains(id) ? BoardLayerType.Signal : plane.Contains(id) ? BoardLayerType.InternalPlane : BoardLayerType.Dielectric,
                    LayerPhysicalCategory = signal.Contains(id) ? BoardLayerPhysicalCategory.Electrical_SignalLayer
                        : plane.Contains(id) ? BoardLayerPhysicalCategory.Electrical_InternalPlane
                        : solderMask.Contains(id) ? BoardLayerPhysicalCategory.Dielectrical_SolderMask
                        : overlay.Contains(id) ? BoardLayerPhysicalCategory.Physical_Overlay
                        : pasteMask.Contains(id) ? BoardLayerPhysicalCategory.Physical_PasteMask
                        : BoardLayerPhysicalCategory.Dielectrical_Ordinal,
                    LayerPosition = isCopper && layer == copper.FirstOrDefault() ? BoardLayerPosition.Top
                        : isCopper && layer == copper.LastOrDefault() ? BoardLayerPosition.Bottom
                        : BoardLayerPosition.Internal,
                };
            }
        }

        private static IEnumerable<IPCB_LayerObject> LayersOf(IPCB_LayerStack stack, TLayerClassID layerClass)
        {
            for (var layer = stack?.First(layerClass); layer != null; layer = stack.Next(layerClass, layer))
            {
                yield return layer;
            }
        }

        private static HashSet<Basic.TV7_Layer> LayerIds(IPCB_LayerStack stack, TLayerClassID layerClass) =>
            new HashSet<Basic.TV7_Layer>(LayersOf(stack, layerClass).Select(l => l.V7_LayerID()));
        /// <summary>The separator of the parts of a 3D body's identifier (component id, server id, model hash).</summary>
        private const char IdentifierSeparator = ';';

        /// <summary>
        /// The variant of a component made for an alternate part (designator "designator|variant"),
        /// empty for other components.
        /// </summary>
        public static string GetComponentVariantName(IPCB_Component component)
        {
            var designator = component.GetComponentDesignator() ?? string.Empty;
            var index = designator.IndexOf(ReservedDesignatorSymbol);
            return index < 0 ? string.Empty : designator.Substring(index + 1);
        }

        /// <summary>The value of a component's parameter, null when it has none of that name.</summary>
        public static string GetParameter(IPCB_Component component, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            var parameters = PCB.GlobalVars.PCBServer?.GetParametersFactory()?.CreatePrimitiveParameters(component, string.Empty);
            return parameters != null && parameters.TryGetValueByName(name, out var value) ? value : null;
        }

        /// <summary>
        /// Writes the component type's ids onto the board component: its company component id under
        /// the parameter name the server settings give.
        /// </summary>
        public static void SetComponentIds(this IPCB_Component component, BoardComponent boardComponent, Melnotro.Designer.Mechatronic.Contracts.Settings.Caching.ServerSettingsLazyCache serverSettingsCache)
        {
            var ccid = boardComponent.ComponentType?.CompanyComponentId;
            var parameterName = serverSettingsCache?.CompanyComponentId;
            if (string.IsNullOrEmpty(ccid) || string.IsNullOrEmpty(parameterName))
            {
                return;
            }

            PCB.GlobalVars.PCBServer?.GetParametersFactory()?.CreatePrimitiveParameters(component, string.Empty)?.SetOrNewValueByName(parameterName, ccid);
        }

        /// <summary>
        /// The placement of a component's model inside the component: the rotations and standoff of
        /// its first body's model. False when the component has no body with a model.
        /// </summary>
        public static bool GetModelInComponentTransform(IPCB_Component component, out BodyTransformation transform)
        {
            var model = component.GetChildComponentBodies().Select(b => b.GetModel()).FirstOrDefault(m => m != null);
            if (model == null)
            {
                transform = BodyTransformation.Empty;
                return false;
            }

            model.GetState(out var rotationX, out var rotationY, out var rotationZ, out var standoff);
            transform = new BodyTransformation(0, 0, standoff, rotationX, rotationY, rotationZ);
            return true;
        }

        /// <summary>
        /// A 3D body's identifier: the component's id, the id of its model on the server and the
        /// model file's hash, as FromIdentifierString reads them.
        /// </summary>
        public static string ToIdentifierString(this BoardComponent boardComponent)
        {
            var modelData = boardComponent.ComponentType?.BodyShape?.ModelData;
            return string.Join(IdentifierSeparator.ToString(), boardComponent.Id, modelData?.ModelIdOnServer, modelData?.ModelFileHash);
        }

        public static void FromIdentifierString(string identifier, out string xmlId, out string serverId, out string modelFileHash)
        {
            var parts = (identifier ?? string.Empty).Split(IdentifierSeparator);
            xmlId = parts[0];
            serverId = parts.Length > 1 && parts[1].Length > 0 ? parts[1] : null;
            modelFileHash = parts.Length > 2 && parts[2].Length > 0 ? parts[2] : null;
        }

        /// <summary>A free pad for a board hole: multi-layer, its hole's kind, size, rotation and plating.</summary>
        public static IPCB_Pad CreatePcbPadForHole(this BoardHole hole)
        {
            var pad = (IPCB_Pad)PCB.GlobalVars.PCBServer.PCBObjectFactory(TObjectId.ePadObject, TDimensionKind.eNoDimension, TObjectCreationMode.eCreate_Default);
            var width = hole.Size.X > 0 ? hole.Size.X : hole.Diameter;
            var size = hole.Size.Y > 0 ? hole.Size.Y : hole.Diameter;
            pad.SetState_Layer(TV6_Layer.eMultiLayer);
            pad.SetState_XLocation(hole.Location.X);
            pad.SetState_YLocation(hole.Location.Y);
            pad.SetState_HoleType(hole.HoleType == HoleType.Slot ? TExtendedHoleType.eSlotHole
                : hole.HoleType == HoleType.Square ? TExtendedHoleType.eSquareHole : TExtendedHoleType.eRoundHole);
            pad.SetState_HoleSize(size);
            pad.SetState_HoleWidth(width);
            pad.SetState_TopXSize(width);
            pad.SetState_TopYSize(size);
            pad.SetState_HoleRotation(hole.Rotation);
            pad.SetState_Plated(hole.IsPlated);
            return pad;
        }
        /// <summary>
        /// Where the MCAD data puts a component: from the component's inner body on the board and its
        /// model's placement inside the component when the board component has an inner body
        /// (true); else the board component's own location, rotation and side (false).
        /// </summary>
        public static bool GetComponentPlacementFromMcadData(this IPCB_Component component, BoardComponent boardComponent, BoardZRange boardZRange,
            IBoardGeometryService boardGeometryService, IErrorHandlingService errorHandlingService, out BoardComponentPlacementData placement)
        {
            if (boardComponent.InnerBodyRelativeToBoardTransform != null && GetModelInComponentTransform(component, out var modelInComponent))
            {
                placement = boardGeometryService.CalculateBoardComponentPlacementData(
                    boardComponent.GetInnerBodyTransformationOnBoard(boardZRange, errorHandlingService), modelInComponent.TransformationMatrix,
                    boardZRange, errorHandlingService, boardComponent.Designator);
                return placement != null;
            }

            placement = boardGeometryService.GetBoardComponentPlacementData(boardComponent);
            return false;
        }

        /// <summary>
        /// A component's side from its layer on a board of one region: top or bottom copper; on
        /// another layer it is not allowed and counts as top.
        /// </summary>
        public static BoardComponentPlacement GetComponentPlacementForLayer(TV6_Layer layer, IPCB_Board board, out int deepening, out bool isLayerAllowed)
        {
            deepening = 0;
            isLayerAllowed = layer == TV6_Layer.eTopLayer || layer == TV6_Layer.eBottomLayer;
            return layer == TV6_Layer.eBottomLayer ? BoardComponentPlacement.Bottom : BoardComponentPlacement.Top;
        }

        /// <summary>
        /// A component's side from its layer in a region's layer stack: the stack's first signal
        /// layer is the top, its last the bottom; an inner layer is not allowed. False when the layer
        /// is not in the region's stack (or there is no region).
        /// </summary>
        public static bool TryGetComponentPlacementForLayerByRegion(TV6_Layer layer, IPCB_BoardRegion region, IPCB_Board board, List<SplitLine> splitLines,
            out BoardComponentPlacement placement, out int deepening, out bool isLayerAllowed)
        {
            placement = BoardComponentPlacement.Top;
            deepening = 0;
            isLayerAllowed = false;
            var signalLayers = LayersOf(region?.GetState_LayerStack(), TLayerClassID.eLayerClass_Signal).ToList();
            var index = signalLayers.FindIndex(l => l.V6_LayerID() == layer);
            if (index < 0)
            {
                return false;
            }

            isLayerAllowed = index == 0 || index == signalLayers.Count - 1;
            placement = index == signalLayers.Count - 1 && index != 0 ? BoardComponentPlacement.Bottom : BoardComponentPlacement.Top;
            return true;
        }

        /// <summary>Whether the host exports models as Parasolid: it has a board 3D model exporter.</summary>
        public static bool IsParasolidSupported() => PCB.GlobalVars.PCBServer?.Board3DModelExporter() != null;

        /// <summary>
        /// Whether a component's 3D model is one Parasolid body (one component body whose model comes
        /// from a .x_t/.x_b file); its standoff is the body's Z offset. With a temporary folder and
        /// save, the model file is copied there (bodyFilePath).
        /// </summary>
        public static bool IsSingleParasolidBodyComponent(IPCB_Component component, string tempDirectory, bool save, IErrorHandlingService errorHandlingService,
            out string bodyFilePath, out int bodyZOffset)
        {
            bodyFilePath = null;
            bodyZOffset = 0;
            var bodies = component.GetChildComponentBodies();
            var model = bodies.Count == 1 ? bodies[0].GetModel() : null;
            var fileName = model?.GetFileName();
            var extension = Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant();
            if (extension != ".x_t" && extension != ".x_b")
            {
                return false;
            }

            model.GetState(out _, out _, out _, out bodyZOffset);
            if (save && !string.IsNullOrEmpty(tempDirectory) && File.Exists(fileName))
            {
                bodyFilePath = Path.Combine(tempDirectory, Path.GetFileName(fileName));
                File.Copy(fileName, bodyFilePath, true);
                errorHandlingService?.Logger.Trace($"Parasolid body of {component.GetComponentDesignator()} saved to {bodyFilePath}");
            }

            return true;
        }

        public static bool IsSingleParasolidBodyComponent(IPCB_Component component, IErrorHandlingService errorHandlingService, out int bodyZOffset,
            string tempDirectory = "", List<IssueDescriptor> issues = null)
        {
            return IsSingleParasolidBodyComponent(component, tempDirectory, !string.IsNullOrEmpty(tempDirectory), errorHandlingService, out _, out bodyZOffset);
        }

        /// <summary>The thickness of the board's layer stack.</summary>
        public static int GetBoardThickness(IPCB_Board board)
        {
            var stack = board.GetState_LayerStack();
            var top = stack?.First(TLayerClassID.eLayerClass_Physical);
            var bottom = stack?.Last(TLayerClassID.eLayerClass_Physical);
            return top == null || bottom == null ? 0 : stack.Get_ZBottom(bottom) - stack.Get_ZTop(top);
        }

        /// <summary>The colour the host shows the board in (its board area colour).</summary>
        public static uint GetBoardColor(IPCB_Board board) => PCB.GlobalVars.PCBServer?.GetState_SystemOptions()?.GetState_BoardAreaColor() ?? 0;

        /// <summary>The colour of the board's core: the colour of its first dielectric layer, none without one.</summary>
        public static uint? GetBoardCoreColor(IPCB_Board board)
        {
            var dielectric = board.GetState_LayerStack()?.First(TLayerClassID.eLayerClass_Dielectric);
            var options = PCB.GlobalVars.PCBServer?.GetState_SystemOptions();
            return dielectric == null || options == null ? (uint?)null : options.GetState_LayerColors_V7(dielectric.V7_LayerID());
        }

        /// <summary>The core's opacity: the host's board interfaces hold none, so it is left unset.</summary>
        public static float? GetBoardCoreOpacity(IPCB_Board board) => null;

        /// <summary>The board region a bending line lies in (the region at its middle point).</summary>
        public static IPCB_BoardRegion GetBendingLineRegion(BendingLine bendingLine, IPCBBoardAggregation boardAggregation = null)
        {
            var board = boardAggregation?.PcbBoardEx2 ?? GetCurrentBoard() as IPCB_BoardEx2;
            var middle = bendingLine.MiddlePoint;
            return board?.GetBoardRegionAtPoint(middle.X, middle.Y);
        }

        /// <summary>
        /// The two border lines of each bending line's bend area, in the order of the bending lines
        /// (the area is as wide as the bend's arc, radius times angle, centred on the line). A bending
        /// line of no length has no area and is reported.
        /// </summary>
        public static List<Tuple<BoardLine, BendingLine>> GetBorderLinesOfBendingAreas(List<BendingLine> bendingLines, List<IssueDescriptor> errors,
            List<IssueDescriptor> warnings, IPCBBoardAggregation boardAggregation = null)
        {
            var result = new List<Tuple<BoardLine, BendingLine>>();
            foreach (var bendingLine in bendingLines)
            {
                double dx = bendingLine.EndPoint.X - bendingLine.StartPoint.X, dy = bendingLine.EndPoint.Y - bendingLine.StartPoint.Y;
                var length = Math.Sqrt(dx * dx + dy * dy);
                if (length == 0)
                {
                    var board = boardAggregation?.PcbBoard ?? GetCurrentBoard();
                    errors.Add(new IssueDescriptor(BoardObjectType.BendingLine.ToString(), BoardObjectType.BendingLine, LogEntry.LogType.RigidFlex, LogEntry.Status.Error,
                        FormatBoardLine(LocalizedStrings.MessageCannotCreateBend, bendingLine, board)));
                    continue;
                }

                var halfWidth = bendingLine.Radius * MathUtilities.DegreesToRadians(Math.Abs(bendingLine.Angle)) / 2;
                int offsetX = (int)Math.Round(-dy / length * halfWidth), offsetY = (int)Math.Round(dx / length * halfWidth);
                foreach (var sign in new[] { 1, -1 })
                {
                    var line = new BoardLine(BoardPoint.Translate(bendingLine.StartPoint, sign * offsetX, sign * offsetY),
                        BoardPoint.Translate(bendingLine.EndPoint, sign * offsetX, sign * offsetY));
                    result.Add(Tuple.Create(line, bendingLine));
                }
            }

            return result;
        }
    }
}

