/*
 * Builds a PCB board document from a parsed CR5000 board. Run creates and saves the document,
 * then, inside one modify pass, sets up layers, units and offsets, creates nets, sends each source
 * primitive through the ImportPrimitive dispatch, builds the board outline and cutouts gathered
 * during surface import, sizes the sheet and imports design rules. Teardrop flags and polygon pour
 * order are applied in later modify passes; the document is then closed, reopened and measured for
 * analytics. Primitive import fills state that later steps read: nets by name, pad classes per
 * footprint padstack, component classes by group name, net class names, outline vertices and
 * cutout contours, so rule import must come after primitive import. CurrentComponent and
 * inLayerReplacementMode are set only while one component is being imported, and they change how
 * footprint layers are mapped and what ForceReplaceByMechanical reports to the base class.
 */
using CRLib;
using CRLib.PCB;
using CRLib.UI.Common;
using DXP;
using EDP;
using ExtensionMethods;
using PCB;
using PCB.TypeConstants;
using SDKImporter;
using SDKImporter.Common;
using SDKImporter.Common.Geometry;
using SDKImporter.LogReport;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using SDKImporter.PCB;
using static SDKImporter.Zuken.CR5000.PCB.PCBDocumentImporter;

namespace SDKImporter.Zuken.CR5000.PCB
{
    using PCB = global::PCB;

    /// <summary>
    /// Board importer for CR5000 data: inherited helpers such as MelnotroCoord,
    /// SetPrimitivesOffset, CreatePCBObject and ImportPrimitives do the generic conversion, while
    /// this class overrides the board-specific hooks and owns all rule import.
    /// </summary>
    class BoardImporter : PCBDocumentImporter
    {
        protected override String FileFormat { get { return "PCB Binary Files"; } }
        /// <summary>
        /// Returns the board found by path in Run; it is null before Run, becomes null while the
        /// document is closed and reopened, and stays null if reopening fails.
        /// </summary>
        protected override RT_PCB.IPCB_Board MelnotroBoard { get { return melnotroBoard; } }
        private RT_PCB.IPCB_Board melnotroBoard;

        /// <summary>
        /// Layer pairs already handed to MelnotroBoard.AddLayerPair, checked with List.Contains so
        /// a pair is added once; Run clears it between primitive import and rule import.
        /// </summary>
        private readonly List<IDPair> addedLayerPairs = new List<IDPair>();

        //Nets
        readonly Dictionary<string, RT_PCB.IPCB_Net> nets = new Dictionary<string, RT_PCB.IPCB_Net>();

        /// <summary>
        /// Contours from the open shapes of keepout or board-shape surfaces, collected by
        /// CreateSurfacePCBPrimitives during primitive import and turned into cutout regions by
        /// BuildBoardCutouts, after which Run clears the list.
        /// </summary>
        private readonly List<RT_PCB.IPCB_Contour> boardCutouts = new List<RT_PCB.IPCB_Contour>();

        /// <summary>
        /// One pad class per footprint padstack that has a hole, filled as pads are created; its
        /// keys are also the padstacks ImportPowerPlaneClearanceRules builds rules for.
        /// </summary>
        private readonly Dictionary<PCBFootprintPadstack, RT_PCB.IPCB_ObjectClass> padClassesCash = new Dictionary<PCBFootprintPadstack, RT_PCB.IPCB_ObjectClass>();
        /// <summary>
        /// Component classes keyed by compDRCGroup name, filled only while components are imported;
        /// ImportComponentClearanceRules looks groups up here, so a group no imported component
        /// used gets no clearance rule.
        /// </summary>
        private readonly Dictionary<String, RT_PCB.IPCB_ObjectClass> compClassesCash = new Dictionary<String, RT_PCB.IPCB_ObjectClass>();
        /// <summary>
        /// Names of net classes already added to the board, so each net group name produces one
        /// class even when several stacks refer to it.
        /// </summary>
        private readonly HashSet<String> netClassesCash = new HashSet<String>();

        /// <summary>
        /// Board outline vertices prepared from a keepout or board-shape surface; null means no
        /// such surface was met, and BuildBoardOutline then leaves the outline untouched.
        /// </summary>
        private CRLib.PCB.VertexList boardOutline;
        /// <summary>
        /// True only for the duration of a template component import in ImportComponent, and
        /// returned as is by ForceReplaceByMechanical.
        /// </summary>
        private Boolean inLayerReplacementMode;
        /// <summary>
        /// Running number for room names Restrict_0, Restrict_1 and so on; it is never reset, so
        /// names stay distinct across all CreatePolygonRoom calls in one importer.
        /// </summary>
        private int restrictRoomCount;

        public BoardImporter(Project project, PCBBoard board, ImporterOptions options) : base(project, board, options) { }

        /// <summary>
        /// Reads Document as the board type the whole class works on; every rule import method
        /// reads layers, nets and design rules through it.
        /// </summary>
        private PCBBoard CRBoard => (PCBBoard)Document;

        /// <summary>
        /// Document kind passed to OpenDocument when Run reopens the saved board.
        /// </summary>
        protected override string DocKind => "PCB";

        /// <summary>
        /// Counts the board objects whose kind is in objectSet on all layers by walking an iterator
        /// to its end; the iterator is destroyed in the finally block even if the walk throws. Used
        /// only for analytics figures.
        /// </summary>
        int BoardEntityCount(RT_PCB.IPCB_Board board, global::PCB.TObjectSet objectSet)
        {
            int foundPrimitives = 0;
            RT_PCB.IPCB_BoardIterator boardIterator = global::PCB.IPCB_BoardHelper.BoardIterator_Create(board);
            try
            {
                boardIterator.AddFilter_AllLayers();
                global::PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, objectSet);
                RT_PCB.IPCB_Primitive gp = global::PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
                while (gp is not null)
                {
                    foundPrimitives += 1;
                    gp = global::PCB.IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
                }
            }
            finally
            {
                global::PCB.IPCB_BoardHelper.BoardIterator_Destroy(board, ref boardIterator);
            }
            return foundPrimitives;
        }

        /// <summary>
        /// Reports component, net, pad, polygon and rule counts, outline area and component density
        /// under names prefixed with featureName, for example
        /// "ZukenCR5000.PCB.PCBBoard.Count.Nets". Each count walks the whole board again, and
        /// components are counted twice.
        /// </summary>
        public void FillMonitorPCBData(RT_AnalyticsMonitorInterface.IAnalyticsMonitor monitor, RT_PCB.IPCB_Board board, string featureName)
        {
            monitor.TrackFeatureValue("Importer", featureName + (".PCBBoard.Count.Components"), BoardEntityCount(board, new global::PCB.TObjectSet() { RT_PCB.TObjectId.eComponentObject }));
            monitor.TrackFeatureValue("Importer", featureName + (".PCBBoard.Count.Nets"), BoardEntityCount(board, new global::PCB.TObjectSet() { RT_PCB.TObjectId.eNetObject }));
            monitor.TrackFeatureValue("Importer", featureName + (".PCBBoard.Count.Pads"), BoardEntityCount(board, new global::PCB.TObjectSet() { RT_PCB.TObjectId.ePadObject }));
            monitor.TrackFeatureValue("Importer", featureName + (".PCBBoard.Count.Polygons"), BoardEntityCount(board, new global::PCB.TObjectSet() { RT_PCB.TObjectId.ePolyObject }));
            monitor.TrackFeatureValue("Importer", featureName + (".PCBBoard.Count.Rules"), BoardEntityCount(board, new global::PCB.TObjectSet() { RT_PCB.TObjectId.eRuleObject }));

            // md is the coordinate length of 1000 mils, one inch, so dividing the outline area by
            // md squared gives square inches: an outline of 2 in by 3 in gives 6.
            double md = global::EDP.Utils.MilsToCoord(1000);
            double area = global::PCB.IPCB_BoardHelper.GetState_BoardOutline(board).GetState_AreaSize() / (md * md);
            monitor.TrackFeatureValue("Importer", featureName + (".PCBBoard.Size.Area"), Convert.ToInt32(area));
            // Density is components per square inch; Convert.ToInt32 rounds to the nearest integer
            // with halves going to the even value, so 45 components on 6 square inches, 7.5, is
            // reported as 8.
            monitor.TrackFeatureValue("Importer", featureName + (".PCBBoard.Size.ComponentDensity"), Convert.ToInt32(BoardEntityCount(board, new global::PCB.TObjectSet() { RT_PCB.TObjectId.eComponentObject }) / area));
        }


        /// <summary>
        /// Runs the whole import in three modify passes, each bracketed by PreProcess/BeginModify
        /// and EndModify/PostProcess and followed by a save: data and rules, then teardrops, then
        /// polygon pour order. The board is then closed and reopened from its file. An
        /// ImporterException is logged and reported as failure; other exceptions leave the method,
        /// and the online DRC option is restored in every case.
        /// </summary>
        public override void Run(RT_Importer.IHandler_Status importStatus)
        {
            base.Run(importStatus);
            // Starts empty on each run; regions placed in it during import are flagged as
            // teardrops in the second pass, after the first pass has ended.
            Teardrops = new List<RT_PCB.IPCB_Region>();

            //Log
            RT_Importer.ILogSection logSection = Document.AddLogSection(String.Format("Import Document - {0}", GetDestFileName()));

            global::DXP.GlobalVars.AnalyticsMonitor.TrackFeatureStart("Importers", "ZukenCR5000.PCB.ImportDuration");
            // The user's online DRC setting is read before anything changes so the outer finally
            // can put it back however Run ends.
            Boolean doOnlineDRC = global::PCB.IPCB_ServerInterfaceHelper.GetState_SystemOptions(GlobalVars.PCBServer).GetState_DoOnlineDRC();
            try
            {
                //Create document, set active and open as primary 
                RT_ClientServerInterface.IServerDocument document = CreateDocument();
                // Saved before the board is looked up by destination path; fileName is kept
                // because the document is closed and reopened from it at the end.
                SaveDocument(document);
                String fileName = document.GetFileName();
                // Without a workspace project the document is simply not registered as a source
                // document; the import still continues.
                if (this.Project.WSMProject != null)
                {
                    this.Project.WSMProject.DM_AddSourceDocument(document.GetFileName());
                }

                //Get melnotroBoard
                melnotroBoard = global::PCB.IPCB_ServerInterfaceHelper.GetPCBBoardByPath(GlobalVars.PCBServer, GetDestFileName());

                //ShowDocument
                document.Focus();

                //Import melnotro primitives
                {
                    GlobalVars.PCBServer.PreProcess();
                    // Online DRC stays off for all three passes; only the outer finally switches
                    // it back to the saved value.
                    global::PCB.IPCB_ServerInterfaceHelper.GetState_SystemOptions(GlobalVars.PCBServer).SetState_DoOnlineDRC(false);
                    StartProgress(String.Format("Importing data {0} ...", Document.SrcFileName));

                    // The finally block ends the modification, shows, post-processes and saves the
                    // document even when a step inside throws, so a partly imported board is still
                    // written.
                    MelnotroBoard.BeginModify();
                    try
                    {
                        // Layers, display units and the coordinate offset are set before any
                        // primitive is created, because primitive import maps layers and converts
                        // coordinates with them.
                        SetupLayers();
                        SetBoardDisplayUnits();
                        SetBoardOffsets();

                        // Nets must exist before primitives: AddPrimitiveToContainer looks nets up
                        // by name in the nets dictionary and leaves a primitive unconnected when
                        // its net is absent.
                        ImportNets(logSection);
                        ImportPrimitives(MelnotroBoard, Document.Container.Primitives, logSection);

                        //Board Cutouts
                        BuildBoardCutouts();
                        boardCutouts.Clear();

                        //Board
                        BuildBoardOutline();
                        boardOutline = null;

                        //Sheet Options
                        SetSheetOptions();

                        // Clearing the pairs here means AddLayerPair calls made during rule import
                        // hand a pair to the board again even if a via already added it during
                        // primitive import.
                        addedLayerPairs.Clear();
                        // Rules come after primitives: pad classes, component classes and used
                        // padstacks collected during primitive import decide which rules are
                        // created.
                        ImportRules();
                        // Pad caches are rebuilt last in the pass, after all pads and rules are on
                        // the board.
                        MelnotroBoard.RebuildPadCaches();
                    }
                    finally
                    {
                        MelnotroBoard.EndModify();
                        GlobalVars.Client.ShowDocument(document);
                        document.Focus();
                        GlobalVars.PCBServer.PostProcess();
                        SaveDocument(document);

                        StopProgress(String.Format("Imported {0}", Document.SrcFileName));
                    }
                }

                //setup teardrops
                if (Teardrops.Count > 0)
                {
                    StartProgress(String.Format("Setup teardrops for {0} ...", Document.SrcFileName));
                    {
                        GlobalVars.PCBServer.PreProcess();
                        MelnotroBoard.BeginModify();
                        try
                        {
                            foreach (RT_PCB.IPCB_Region teardrop in Teardrops)
                            {
                                // Each collected region is flagged in its own modify pass,
                                // separate from the pass that created it.
                                teardrop.SetState_TearDrop(true);
                            }
                        }
                        finally
                        {
                            MelnotroBoard.EndModify();
                            GlobalVars.Client.ShowDocument(document);
                            document.Focus();
                            GlobalVars.PCBServer.PostProcess();
                            SaveDocument(document);

                            StopProgress(String.Format("Teardrops finished for {0}", Document.SrcFileName));
                        }
                    }
                }

                //Rebuild polygons
                StartProgress(String.Format("Rebuild polygons for {0} ...", Document.SrcFileName));
                {
                    GlobalVars.PCBServer.PreProcess();
                    MelnotroBoard.BeginModify();
                    try
                    {
                        // RebuildPolygons sorts polygons, assigns pour indexes and asks the
                        // current view to repour.
                        RebuildPolygons();
                    }
                    finally
                    {
                        MelnotroBoard.EndModify();
                        GlobalVars.Client.ShowDocument(document);
                        document.Focus();
                        GlobalVars.PCBServer.PostProcess();
                        SaveDocument(document);
                        // The board reference is cleared before the document is closed; it is
                        // fetched again only if OpenDocument returns a document, otherwise
                        // MelnotroBoard stays null.
                        melnotroBoard = null;
                        GlobalVars.Client.CloseDocument(document);

                        document = global::DXP.IClientHelper.OpenDocument(GlobalVars.Client, this.DocKind, fileName);
                        if (document != null)
                        {
                            GlobalVars.Client.ShowDocument(document);
                            document.Focus();
                            SaveDocument(document);
                            melnotroBoard = global::PCB.IPCB_ServerInterfaceHelper.GetPCBBoardByPath(GlobalVars.PCBServer, fileName);
                        }


                        StartProgress(String.Format("Finished {0} ...", Document.SrcFileName));
                    }
                }

                // The duration is stopped before the statistics are gathered, so counting time is
                // not part of it.
                global::DXP.GlobalVars.AnalyticsMonitor.TrackFeatureStop("Importers", "ZukenCR5000.PCB.ImportDuration");
                // When reopening fails, MelnotroBoard is null and the board statistics are skipped;
                // layer count and success are still tracked.
                if (MelnotroBoard is not null)
                {
                    this.FillMonitorPCBData(global::DXP.GlobalVars.AnalyticsMonitor, MelnotroBoard, "ZukenCR5000.PCB");
                }
                // The layer count comes from the source document's layers, not from the board.
                global::DXP.GlobalVars.AnalyticsMonitor.TrackFeatureValue("Importers", "ZukenCR5000.PCB.PCBBoard.Count.Layers", LayerUtilites.GetAllLayersFromDocument(Document).Count);

                global::DXP.GlobalVars.AnalyticsMonitor.TrackFeatureBoolean("Importers", "ZukenCR5000.PCB.Success", true);
                return;
            }
            catch (ImporterException ex)
            {
                LogSectionHelper.AddError(logSection, String.Format("Document importing critical error\n File : {0}\n {1}", Document.SrcFileName, ex.Message));
                global::DXP.GlobalVars.AnalyticsMonitor.TrackFeatureCancel("Importers", "ZukenCR5000.PCB.ImportDuration");
                global::DXP.GlobalVars.AnalyticsMonitor.TrackFeatureBoolean("Importers", "ZukenCR5000.PCB.Success", false);
                return;
            }
            finally
            {
                // Runs on success, on ImporterException and on any other exception alike.
                global::PCB.IPCB_ServerInterfaceHelper.GetState_SystemOptions(GlobalVars.PCBServer).SetState_DoOnlineDRC(doOnlineDRC);
            }
        }

        /// <summary>
        /// Shifts all later primitives so that a negative left or bottom edge of the source drawing
        /// lands on zero; positive edges give no shift. Example: Left -50, Bottom 20 gives offsetX
        /// 50 and offsetY 0.
        /// </summary>
        private void SetBoardOffsets()
        {
            CRLib.CoordRect rect = CRBoard.Container.Rect();

            Double offsetX = Math.Abs(Math.Min(0, rect.Left));
            Double offsetY = Math.Abs(Math.Min(0, rect.Bottom));

            try
            {
                // Coordinate conversion throws OverflowException when the shift does not fit the
                // board coordinate type; that case is shown to the user and rethrown as
                // ImporterException, which Run catches.
                SetPrimitivesOffset(MelnotroCoordX(offsetX), MelnotroCoordY(offsetY));
            }
            catch (OverflowException)
            {
                String message = String.Format("Drawing area too large and could not be imported! {0}, {1}, {2}, {3}", rect.Left, rect.Bottom, rect.Right, rect.Top);
                global::DXP.Utils.ShowError(message);
                throw new ImporterException(message);
            }
        }

        /// <summary>
        /// Moves everything on the board so that the lower-left corner of the bounding box of all
        /// primitives meets the lower-left corner of the board outline, moves dimension objects by
        /// the same amount, and passes that shift to SetPrimitivesOffset.
        /// </summary>
        private void FitBoardAndDimensions()
        {
            global::PCB.CoordRect boardRect = global::PCB.IPCB_PrimitiveHelper.BoundingRectangle(global::PCB.IPCB_BoardHelper.GetState_BoardOutline(this.MelnotroBoard));
            global::PCB.CoordRect primRect = GetAllPrimitivesBoundingRectangle();

            // Example: primitives starting at left -100 with the outline starting at left 0 give
            // dx 100; the same rule gives dy from the bottom edges.
            int dx = -primRect.Left + boardRect.Left;
            int dy = -primRect.Bottom + boardRect.Bottom;

            MelnotroBoard.MoveByXY(dx, dy);

            // Dimension objects on all layers are shifted one by one after the board-wide move,
            // with the iterator destroyed in the finally block.
            RT_PCB.IPCB_BoardIterator iterator = global::PCB.IPCB_BoardHelper.BoardIterator_Create(MelnotroBoard);
            try
            {
                global::PCB.IPCB_BoardIteratorHelper.AddFilter_Method(iterator, TIterationMethod.eProcessAll);
                global::PCB.IPCB_AbstractIteratorHelper.AddFilter_LayerSet(iterator, global::PCB.PCBConstant.V6AllLayersSet);
                global::PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iterator, new global::PCB.TObjectSet() { RT_PCB.TObjectId.eDimensionObject });

                RT_PCB.IPCB_Primitive gp = global::PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(iterator);
                while (gp is not null)
                {
                    gp.MoveByXY(dx, dy);
                    gp = global::PCB.IPCB_AbstractIteratorHelper.NextPCBObject(iterator);
                }
            }
            finally
            {
                global::PCB.IPCB_BoardHelper.BoardIterator_Destroy(MelnotroBoard, ref iterator);
            }

            SetPrimitivesOffset(dx, dy);
        }

        /// <summary>
        /// Sets the sheet to the width and height of the source drawing area and locks it.
        /// MelnotroCoord is used rather than the X/Y variants, so only a length is converted and no
        /// offset is applied.
        /// </summary>
        private void SetSheetOptions()
        {
            CRLib.CoordRect rect = CRBoard.Container.Rect();

            Double width = rect.Right - rect.Left;
            Double height = rect.Top - rect.Bottom;

            RT_PCB.IPCB_Sheet sheet = global::PCB.IPCB_BoardHelper.GetState_PCBSheet(MelnotroBoard);
            sheet.SetState_SheetWidth(MelnotroCoord(width));
            sheet.SetState_SheetHeight(MelnotroCoord(height));
            sheet.SetState_LockSheet(true);
            sheet.UpdateSheetPosition();
        }

        /// <summary>
        /// Returns the union of the bounding rectangles of all board objects. The rectangle starts
        /// as 0,0,0,0, so the origin is always inside the result: primitives spanning x 100 to 500
        /// give Left 0 and Right 500.
        /// </summary>
        private global::PCB.CoordRect GetAllPrimitivesBoundingRectangle()
        {
            global::PCB.CoordRect rect = new global::PCB.CoordRect();
            rect.Left = 0;
            rect.Right = 0;
            rect.Bottom = 0;
            rect.Top = 0;

            RT_PCB.IPCB_BoardIterator iterator = global::PCB.IPCB_BoardHelper.BoardIterator_Create(MelnotroBoard);
            try
            {
                // SetState_FilterAll makes the iterator visit every object kind on every layer.
                iterator.SetState_FilterAll();

                RT_PCB.IPCB_Primitive gp = global::PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(iterator);
                while (gp is not null)
                {
                    global::PCB.CoordRect gpRect = global::PCB.IPCB_PrimitiveHelper.BoundingRectangle(gp);

                    rect.Left = Math.Min(rect.Left, gpRect.Left);
                    rect.Right = Math.Max(rect.Right, gpRect.Right);

                    rect.Bottom = Math.Min(rect.Bottom, gpRect.Bottom);
                    rect.Top = Math.Max(rect.Top, gpRect.Top);

                    gp = global::PCB.IPCB_AbstractIteratorHelper.NextPCBObject(iterator);
                }
            }
            finally
            {
                global::PCB.IPCB_BoardHelper.BoardIterator_Destroy(MelnotroBoard, ref iterator);
            }

            return rect;
        }

        /// <summary>
        /// Writes the prepared boardOutline vertices into the board outline, creating the outline
        /// object when the board has none. It does nothing when no outline surface was seen or when
        /// the vertices yield no segments.
        /// </summary>
        private void BuildBoardOutline()
        {
            if (boardOutline is null) return;

            List<PCB.PolySegment> segments = new List<PCB.PolySegment>();
            GetPolySegments(boardOutline, segments);
            if (segments.Count == 0) return;

            //Get or create board outline
            RT_PCB.IPCB_BoardOutline polygon = global::PCB.IPCB_BoardHelper.GetState_BoardOutline(MelnotroBoard) ?? global::PCB.IPCB_BoardHelper.CreateBoardOutline(MelnotroBoard);

            //Set polygon segments
            polygon.SetState_PointCount(segments.Count + 1);
            // With the point count raised to Count + 1, index Count exists and receives a copy of
            // the first segment, closing the loop; the loop then writes indexes 0 to Count - 1 and
            // the count is set back to Count.
            polygon.SetState_Segments(segments.Count, segments[0]);

            for (int i = 0; i < segments.Count; i++)
            {
                polygon.SetState_Segments(i, segments[i]);
            }

            polygon.SetState_PointCount(segments.Count);
            // Size is recomputed from the new segments before the board refreshes its outline.
            polygon.SetState_XSizeYSize();

            MelnotroBoard.UpdateBoardOutline();
        }

        /// <summary>
        /// Turns each collected contour into a board cutout region: the contour is added as a hole
        /// of a new geometric polygon, which becomes the shape of a region of kind BoardCutout on
        /// the top layer.
        /// </summary>
        private void BuildBoardCutouts()
        {
            foreach (var contour in this.boardCutouts)
            {
                var polygon = global::PCB.IPCB_ServerInterfaceHelper.PCBGeometricPolygonFactory(GlobalVars.PCBServer);
                global::PCB.IPCB_GeometricPolygonHelper.AddContourIsHole(polygon, contour, true);

                var regionCutout = (RT_PCB.IPCB_Region)CreatePCBObject(RT_PCB.TObjectId.eRegionObject);
                global::PCB.IPCB_RegionHelper.SetState_Kind(regionCutout, TRegionKind.eRegionKind_BoardCutout);

                global::PCB.IPCB_PrimitiveHelper.SetState_Layer(regionCutout, RT_PCB.TV6_Layer.eTopLayer);
                regionCutout.SetGeometricPolygon(polygon);
                MelnotroBoard.AddPCBObject(regionCutout);
            }
        }

        /// <summary>
        /// Creates one board net per source net and records it under its name; Dictionary.Add
        /// throws on a repeated name, so source net names must be distinct.
        /// </summary>
        private void ImportNets(RT_Importer.ILogSection logSection)
        {
            foreach (PCBNet item in CRBoard.Nets.Values)
            {
                RT_PCB.IPCB_Net net = (RT_PCB.IPCB_Net)CreatePCBObject(RT_PCB.TObjectId.eNetObject);
                net.SetState_Name(item.Name);

                MelnotroBoard.AddPCBObject(net);
                nets.Add(item.Name, net);
            }

            LogSectionHelper.AddEvent(logSection, "Nets was imported.");
        }

        /// <summary>
        /// Finds the board net created by ImportNets for a source net by name; a null net fails
        /// Condition.Check, and a name that ImportNets did not create gives null.
        /// </summary>
        private RT_PCB.IPCB_Net MelnotroNetByZukenNet(PCBNet net)
        {
            Condition.Check(net is not null, "Net not assigned.");

            RT_PCB.IPCB_Net melnotroNet;
            if (nets.TryGetValue(net.Name, out melnotroNet)) return melnotroNet;
            return null;
        }

        /// <summary>
        /// Connects a primitive to a net in three steps: the net takes the primitive, the primitive
        /// is marked as in a net, and its net reference is set. Both arguments are checked with
        /// Condition.Check first.
        /// </summary>
        private void SetNetToPrimitive(RT_PCB.IPCB_Primitive primitive, RT_PCB.IPCB_Net melnotroNet)
        {
            Condition.Check(melnotroNet != null, "Net not assigned.");
            Condition.Check(primitive != null, "Primitive not assigned.");
            melnotroNet.AddPCBObject(primitive);
            primitive.SetState_InNet(true);
            primitive.SetState_Net(melnotroNet);
        }

        /// <summary>
        /// While a component is being imported, footprint layers are first translated to board
        /// layers through that component's LayerMap; every other layer, and every layer outside a
        /// component import, goes straight to the base mapping.
        /// </summary>
        protected override bool MelnotroLayerByZukenLayer(PCBLayer zukenLayer, out global::PCB.V7_Layer melnotroLayer)
        {
            PCBLayer replacerLayer = zukenLayer;
            if (CurrentComponent is not null && zukenLayer is PCBFootprintLayer)
            {
                replacerLayer = CurrentComponent.LayerMap.BoardLayerByFootLayer((PCBFootprintLayer)zukenLayer);
            }
            return base.MelnotroLayerByZukenLayer(replacerLayer, out melnotroLayer);
        }

        /// <summary>
        /// Adds a 3D body for each COMPAREA area of the component with a nonzero height, with
        /// standoff from the lower height and overall height from the upper, projected to the
        /// component's side, then sets the component height to the greatest upper height seen.
        /// </summary>
        protected void Create3DBody(RT_PCB.IPCB_Component pcbComponent, PCBComponent component, RT_Importer.ILogSection logSection)
        {
            // Starting at int.MinValue lets any body height win; the Math.Max at the end turns "no
            // body" into a height of 0.
            int maxUpperZ = int.MinValue;

            foreach (PCBPrimitive primitive in component.Primitives)
            {
                if (primitive is PCBArea)
                {
                    if (primitive.Layer is PCBNonConductiveLayer && ((PCBNonConductiveLayer)primitive.Layer).LayerType == NonConductiveLayerType.COMPAREA)
                    {
                        PCBArea area = (PCBArea)primitive;
                        // Areas with both heights zero give no body and do not count toward the
                        // component height.
                        if (area.LowerHeight == 0.0 && area.UpperHeight == 0.0) continue;
                        int lowerZ = MelnotroCoord(area.LowerHeight.Value);
                        int upperZ = MelnotroCoord(area.UpperHeight.Value);
                        if (upperZ > maxUpperZ) maxUpperZ = upperZ;

                        // The factory result is used only when it also exposes a region shape;
                        // otherwise no body is added for that area.
                        RT_PCB.IPCB_ComponentBody body = (RT_PCB.IPCB_ComponentBody)global::PCB.IPCB_ServerInterfaceHelper.PCBObjectFactory(GlobalVars.PCBServer, RT_PCB.TObjectId.eComponentBodyObject, RT_PCB.TDimensionKind.eNoDimension, RT_PCB.TObjectCreationMode.eCreate_Default);

                        if (body is RT_PCB.IPCB_RegionShape shape)
                        {
                            body.SetStandoffHeight(lowerZ);
                            body.SetOverallHeight(upperZ);

                            global::PCB.V7_Layer melnotroLayer;
                            // An unmapped layer logs a warning and leaves the whole method, so
                            // later areas get no body and the component height is not set.
                            if (!MelnotroLayerByZukenLayer(area.Layer, out melnotroLayer))
                            {
                                LogSectionHelper.AddWarning(logSection, "Cannot create 3D body for {0} because layer is undefined.", component);
                                return;
                            }

                            // Placement side "B" projects the body to the bottom; any other side,
                            // including an empty one, projects to the top.
                            if (SDKImporter.Common.Utils.SameText(component.PlacementSide, "B"))
                            {
                                global::PCB.IPCB_ComponentBodyHelper.SetBodyProjection(body, RT_PCB.TBoardSide.eBoardSide_Bottom);
                            }
                            else
                            {
                                global::PCB.IPCB_ComponentBodyHelper.SetBodyProjection(body, RT_PCB.TBoardSide.eBoardSide_Top);
                            }

                            body.SetState_V7Layer(melnotroLayer);
                            if(area.Geometry is Surface)
                            {
                                Surface surface = (Surface)area.Geometry;
                                List<PCB.PolySegment> segments = new List<PCB.PolySegment>();
                                // The component origin is pushed as a temporary offset so the area
                                // vertices, stored relative to the component, convert to board
                                // coordinates; it is revoked right after conversion.
                                SetPrimitivesOffset(MelnotroCoordX(component.Pt.X), MelnotroCoordY(component.Pt.Y));
                                GetPolySegments(surface.Shape.Vertices, segments);
                                RevokeLastPrimitivesOffset();
                                if(segments.Count > 0)
                                {
                                    // After the segment count is set and every segment written, a
                                    // copy of the first segment goes to index Count to close the
                                    // outline before the contour is rebuilt from the shape.
                                    shape.SetState_ShapeSegmentCount(segments.Count);
                                    for(int i = 0; i < segments.Count; i++)
                                    {
                                        shape.SetState_ShapeSegment(i, segments.ElementAt(i));
                                    }
                                    shape.SetState_ShapeSegment(segments.Count, segments.ElementAt(0));
                                    shape.UpdateContourFromShape(true);
                                }
                                // The body is added whenever the geometry is a Surface, even if no
                                // segments were produced.
                                pcbComponent.AddPCBObject(body);
                            }
                            
                        }
                    }
                }
            }

            pcbComponent.SetState_Height(Math.Max(0, maxUpperZ));
        }

        /// <summary>
        /// A primitive goes into its component or onto the board; with a net of the design it joins
        /// the net imported for it.
        /// </summary>
        protected override void AddPrimitiveToContainer(RT_PCB.IPCB_Primitive melnotroContainer, RT_PCB.IPCB_Primitive melnotroPrimitive, PCBPrimitive zukenPrimitive = null, PCBNet primitiveNet = null)
        {
            if (melnotroContainer.GetState_ObjectID() == RT_PCB.TObjectId.eComponentObject)
            {
                ((RT_PCB.IPCB_Component)melnotroContainer).AddPCBObject(melnotroPrimitive);
            }
            else if (melnotroContainer.GetState_ObjectID() == RT_PCB.TObjectId.eBoardObject)
            {
                MelnotroBoard.AddPCBObject(melnotroPrimitive);
            }
            else
            {
                // Only components and the board can hold primitives; any other container kind
                // throws ZukenException.
                throw new ZukenException("Unknown container type: " + melnotroContainer.GetState_ObjectIDString());
            }

            // A net that ImportNets did not create is skipped, so the primitive stays on the board
            // without a net.
            if (primitiveNet != null)
            {
                var melnotroNet = MelnotroNetByZukenNet(primitiveNet);
                if (melnotroNet != null)
                    SetNetToPrimitive(melnotroPrimitive, melnotroNet);
            }
        }

        /// <summary>
        /// Sends a source primitive to the import method for its type, tested in the order written
        /// so the first matching type wins, logs the outcome, and returns whether it was imported.
        /// </summary>
        protected override bool ImportPrimitive(RT_PCB.IPCB_Primitive pcbContainer, PCBPrimitive primitive, RT_Importer.ILogSection logSection)
        {
            Boolean IsSuccessfull = false;

            try
            {
                if (primitive is PCBComponent)
                {
                    IsSuccessfull = ImportComponent(pcbContainer, (PCBComponent)primitive, logSection);
                }
                else if (primitive is PCBLine)
                {
                    IsSuccessfull = ImportLine(pcbContainer, (PCBLine)primitive);
                }
                else if (primitive is PCBText)
                {
                    IsSuccessfull = ImportText(pcbContainer, (PCBText)primitive);
                }
                else if (primitive is PCBSurface)
                {
                    IsSuccessfull = ImportSurface(pcbContainer, (PCBSurface)primitive);
                }
                else if (primitive is PCBHole)
                {
                    IsSuccessfull = ImportHole(pcbContainer, (PCBHole)primitive);
                }
                else if (primitive is PCBArea)
                {
                    IsSuccessfull = ImportArea(pcbContainer, (PCBArea)primitive);
                }
                else if (primitive is PCBBoardPin)
                {
                    IsSuccessfull = ImportPin(pcbContainer, (PCBBoardPin)primitive, logSection);
                }
                else if (primitive is PCBBoardPadstack)
                {
                    IsSuccessfull = ImportPadstack(pcbContainer, (PCBBoardPadstack)primitive, logSection);
                }
                else if (primitive is PCBBoardPad)
                {
                    IsSuccessfull = ImportPad(pcbContainer, (PCBBoardPad)primitive, logSection);
                }
                else if (primitive is PCBAbstractDimension)
                {
                    IsSuccessfull = ImportDimension(pcbContainer, (PCBAbstractDimension)primitive);
                }
                else
                {
                    // An unhandled primitive type is logged as an error and counted as not
                    // imported.
                    LogSectionHelper.AddError(logSection, "Import is not implemented for: " + primitive.GetType()?.ToString());
                }

                if (IsSuccessfull)
                {
                    LogSectionHelper.AddEvent(logSection, "{0} was successfully imported.", primitive);
                }
                else
                {
                    LogSectionHelper.AddEvent(logSection, "{0} was not imported.", primitive);
                }

                return IsSuccessfull;
            }
            catch
            {
                LogSectionHelper.AddEvent(logSection, "{0} was not imported due to AV in importing!", primitive);
                return false;
            }
        }

        /// <summary>
        /// Returns the pad class for a footprint padstack, creating it under the padstack's name
        /// and adding it to the board the first time that padstack is seen.
        /// </summary>
        private RT_PCB.IPCB_ObjectClass GetOrCreatePadClass(PCBFootprintPadstack padstack)
        {
            Condition.Check(padstack is not null, "Padstack is undefined.");

            RT_PCB.IPCB_ObjectClass objectClass;
            if (padClassesCash.TryGetValue(padstack, out objectClass)) return objectClass;

            objectClass = global::PCB.IPCB_ServerInterfaceHelper.PCBClassFactoryByClassMember(GlobalVars.PCBServer, RT_PCB.TClassMemberKind.eClassMember_Pad);
            objectClass.SetState_Name(padstack.Name);
            MelnotroBoard.AddPCBObject(objectClass);

            padClassesCash.Add(padstack, objectClass);
            return objectClass;
        }

        /// <summary>
        /// The footprint padstacks that received a pad class, which are the ones with a hole used
        /// by some imported pad.
        /// </summary>
        protected IEnumerable<PCBFootprintPadstack> GetUsedFootprintPadstacks()
        {
            return padClassesCash.Keys;
        }

        /// <summary>
        /// After the base class creates the pad, a pad with both a footprint padstack and a hole is
        /// added by name to that padstack's pad class, so rules scoped with InPadClass reach it.
        /// </summary>
        protected override RT_PCB.IPCB_Pad CreatePadstackPCBPrimitive(RT_PCB.IPCB_Primitive pcbContainer, PCBPadstack padstack, RT_Importer.ILogSection logSection)
        {
            RT_PCB.IPCB_Pad pcbPad = base.CreatePadstackPCBPrimitive(pcbContainer, padstack, logSection);

            if (padstack.FootprintPadstack is not null && padstack.FootprintPadstack.Hole is not null && pcbPad is not null)
            {
                RT_PCB.IPCB_ObjectClass padClass = GetOrCreatePadClass(padstack.FootprintPadstack);
                String padName = GetGlobalPadName(pcbContainer, pcbPad, padstack);
                padClass.AddMemberByName(padName);
            }

            return pcbPad;
        }

        /// <summary>
        /// Builds the member name a pad class uses for a pad. Inside a component the designator
        /// text is put in front: designator "U1" and pad "3" give "U1-3". On the board the name
        /// gets a "Free-" prefix, and a board pin replaces the pad name by its component's
        /// reference: pad "5" gives "Free-5", a pin of R3 gives "Free-R3".
        /// </summary>
        private String GetGlobalPadName(RT_PCB.IPCB_Primitive pcbContainer, RT_PCB.IPCB_Pad pcbPad, PCBPadstack padstack)
        {
            RT_PCB.TObjectId objectId = global::PCB.IPCB_PrimitiveHelper.GetState_ObjectID(pcbContainer);

            string padName = pcbPad.GetState_Name();

            switch(objectId)
            {
                case RT_PCB.TObjectId.eComponentObject:
                    {
                        RT_PCB.IPCB_Text ctext = global::PCB.IPCB_ComponentHelper.GetState_Name((RT_PCB.IPCB_Component)pcbContainer);
                        padName = String.Format("{0}-{1}", ctext.GetState_Text(), padName);
                    }
                    break;

                case RT_PCB.TObjectId.eBoardObject:

                    if (padstack.Pin is PCBBoardPin)
                    {
                        padName = ((PCBBoardPin)padstack.Pin).Component.Reference;
                    }

                    padName = String.Format("Free-{0}", padName);
                    break;

                default:
                    // Any container other than a component or the board throws ZukenException.
                    throw new ZukenException("Unknown container type: " + pcbContainer.GetState_ObjectIDString());
            }

            return padName;
        }

        /// <summary>
        /// Decides whether a board padstack becomes a via. A buildup via flag set to true makes it
        /// a via. Fewer than two conductive layers make it a pad. A span touching neither the top
        /// nor the bottom layer makes it a via. Otherwise it is a via only if every pad of its set
        /// has exactly one geometry and that geometry is a circle.
        /// </summary>
        protected override Boolean IsPadstackIsVia(PCBPadstack padstack)
        {
            // The argument is cast to PCBBoardPadstack; any other padstack type throws
            // InvalidCastException here.
            PCBBoardPadstack mypadstack = (PCBBoardPadstack)padstack;

            if (mypadstack.FootprintPadstack is not null)
            {
                if (mypadstack.FootprintPadstack.IsBuildupVia is not null)
                {
                    if (padstack.FootprintPadstack.IsBuildupVia.Value) return true;
                }
            }

            if (mypadstack.ConductiveLayers.Count < 2) return false;

            Boolean hasTopLayer = false;
            Boolean hasBottomLayer = false;
            foreach(BoardPadstackConductiveLayerStatus layerStatus in mypadstack.ConductiveLayers)
            {
                global::PCB.V7_Layer melnotroLayer;
                if (MelnotroLayerByZukenLayer(layerStatus.Item1, out melnotroLayer))
                {
                    // Only layers that map are checked; a layer that does not map counts as
                    // neither top nor bottom.
                    if (melnotroLayer.DEBUGV6LAYER == RT_PCB.TV6_Layer.eTopLayer) hasTopLayer = true;
                    if (melnotroLayer.DEBUGV6LAYER == RT_PCB.TV6_Layer.eBottomLayer) hasBottomLayer = true;
                }
            }                

            // Example: a padstack on layers 2 and 3 only, both inner, returns true here without
            // looking at its pads.
            if (!hasTopLayer && !hasBottomLayer) return true;

            foreach (FootprintPadstackPadConnectStatus padSet in mypadstack.FootprintPadstack.PadSet)
            {
                if (padSet.Pad.GeometryList.Count > 1) return false;

                Geometry geometry = padSet.Pad.GeometryList.First();

                if (!(geometry is Circle)) return false;
            }

            return true;
        }

        /// <summary>
        /// Registers a drill pair with the board unless it is exactly top to bottom, adding each
        /// other pair once, then looks up the extended drill pair for the two layers, enables its
        /// drill guide and drill drawing plots, and returns it, which may be null when no pair is
        /// found.
        /// </summary>
        protected override RT_PCB.IPCB_DrillLayerPair AddLayerPair(global::PCB.V7_Layer lowLayer, global::PCB.V7_Layer highLayer)
        {
            UInt32 lowLayerID = lowLayer.ID;
            UInt32 highLayerID = highLayer.ID;

            if ((lowLayerID != (UInt32)RT_PCB.TV6_Layer.eTopLayer || highLayerID != (UInt32)RT_PCB.TV6_Layer.eBottomLayer))
            {
                IDPair idpair = new IDPair(lowLayerID, highLayerID);
                if (!addedLayerPairs.Contains(idpair))
                {
                    MelnotroBoard.AddLayerPair(lowLayer, highLayer);
                    addedLayerPairs.Add(idpair);
                }
            }
            
            // The lookup also covers the top-bottom pair, which this method never hands to
            // AddLayerPair.
            RT_PCB.IPCB_DrillLayerPair pcbPair = global::PCB.IPCB_BoardHelper.GetState_LayerPairByPairEx(MelnotroBoard, new global::PCB.V7_LayerBase(lowLayer), new global::PCB.V7_LayerBase(highLayer), TDrillLayerPairType.eDrillPair_Extended);
            if (pcbPair is not null)
            {
                pcbPair.SetState_PlotDrillGuide(true);
                pcbPair.SetState_PlotDrillDrawing(true);
            }
            return pcbPair;
        }

        

        /// <summary>
        /// Surfaces on the keepout layer or imported as board shape do not become board primitives
        /// through the base method: they supply the board outline and cutouts instead, and their
        /// contours are drawn as primitives on the given layer.
        /// </summary>
        protected override void CreateSurfacePCBPrimitives(Surface surface, global::PCB.V7_Layer melnotroLayer, List<RT_PCB.IPCB_Primitive> primitives, TSurfaceImportType importType = TSurfaceImportType.IMPORT_AS_REGION, bool createAsRegionKindCopper = false)
        {
            if (new global::PCB.V7_Layer(melnotroLayer).ID == (uint)RT_PCB.TV6_Layer.eKeepOutLayer || importType == TSurfaceImportType.IMPORT_AS_BOARD_SHAPE)
            {
                // The first keepout surface sets the outline and later keepout surfaces leave it
                // alone, while a board-shape import always replaces it.
                if (boardOutline is null || importType == TSurfaceImportType.IMPORT_AS_BOARD_SHAPE)
                {
                    boardOutline = new VertexList();
                    LineUtils.PrepareVerticesForDrawing(surface.Shape, boardOutline);
                    CreateContourPCBPrimitives(boardOutline, melnotroLayer, primitives);
                }                
                
                // Open shapes are recorded as cutouts for every such surface, whether or not that
                // surface set the outline; shapes that give no contour are skipped.
                foreach(var openShape in surface.OpenShapes)
                {
                    var contour = CreatePCBContourFromVertices(openShape.Vertices);
                    if(contour != null)
                    {
                        this.boardCutouts.Add(contour);
                        // Inside this loop the contour primitives of each cutout are created.
                        var cutoutVertices = new VertexList();
                        LineUtils.PrepareVerticesForDrawing(openShape, cutoutVertices);
                        CreateContourPCBPrimitives(cutoutVertices, melnotroLayer, primitives);
                    }
                }

                // Returning here keeps keepout and board-shape surfaces away from the base method.
                return;
            }

            base.CreateSurfacePCBPrimitives(surface, melnotroLayer, primitives, importType, createAsRegionKindCopper);
        }

        /// <summary>
        /// Returns the component class for a group name, creating a non-super class with that name,
        /// adding it to the board and recording it in compClassesCash on first use; null or empty
        /// names give null.
        /// </summary>
        private RT_PCB.IPCB_ObjectClass GetOrCreateComponentClass(String compClassName)
        {
            if (String.IsNullOrEmpty(compClassName)) return null;
            var objectClass = GetComponentClass(compClassName);
            if (objectClass is not null) return objectClass;

            objectClass = global::PCB.IPCB_ServerInterfaceHelper.PCBClassFactoryByClassMember(GlobalVars.PCBServer, RT_PCB.TClassMemberKind.eClassMember_Component);
            objectClass.SetState_SuperClass(false);
            objectClass.SetState_Name(compClassName);
            MelnotroBoard.AddPCBObject(objectClass);
            compClassesCash.Add(compClassName, objectClass);

            return objectClass;
        }

        /// <summary>
        /// Looks only in compClassesCash, never on the board, so classes that were not created by
        /// GetOrCreateComponentClass are not found.
        /// </summary>
        private RT_PCB.IPCB_ObjectClass GetComponentClass(String compClassName)
        {
            if (String.IsNullOrEmpty(compClassName)) return null;
            RT_PCB.IPCB_ObjectClass objectClass = null;

            if (compClassesCash.TryGetValue(compClassName, out objectClass)) return objectClass;

            return null;
        }

        /// <summary>
        /// Tells whether a component's original reference matches one of the ';'-separated names in
        /// Options.TemplateCompNames. A name with '?' matches references made of the text before
        /// the '?' followed by an integer; otherwise a name with '*' matches any reference starting
        /// with the text before the '*'; a plain name must equal the reference, ignoring case.
        /// </summary>
        private Boolean IsTemplateComp(PCBComponent component)
        {
            if (!Options.HandleTemplateComps) return false;

            var templCompNames = Options.TemplateCompNames.Split(';');
            foreach (var compName in templCompNames)
            {
                Boolean divByQuestion = false;
                Boolean divByAsterisk = false;

                string templName;
                // '?' is checked first; '*' is looked at only when the name has no '?'. In both
                // cases only the text before the first wildcard is used.
                var tName = compName.Split('?').ToList();
                if (tName.Count > 1)
                {
                    divByQuestion = true;
                    templName = tName[0];
                }
                else
                {
                    tName = compName.Split('*').ToList();
                    if (tName.Count > 1)
                    {
                        divByAsterisk = true;
                        templName = tName[0];
                    }
                    else
                    {
                        templName = compName;
                    }
                }

                if (divByAsterisk || divByQuestion)
                {
                    // This prefix test is case-sensitive, unlike the plain-name test below.
                    if (component.OriginalReference.StartsWith(templName))
                    {
                        if (divByQuestion)
                        {
                            int suffixNumber;
                            // Example for "R?": reference "R12" leaves "12", which parses, so it
                            // matches; "RA1" leaves "A1" and "R" leaves "", neither parses, so
                            // neither matches.
                            if (Int32.TryParse(component.OriginalReference.Remove(0, templName.Length), out suffixNumber))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // Example: name "j1" matches reference "J1".
                    if (component.OriginalReference.ToUpper() == templName.ToUpper())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a board component at the converted location with source library reference,
        /// footprint description, pattern and footprint library, then imports its content. Template
        /// components put their primitives straight onto the board; other components get children,
        /// 3D bodies, rotation, name and comment texts, dimensions and a component class, and are
        /// added to the container. Any exception is logged and gives false.
        /// </summary>
        private Boolean ImportComponent(RT_PCB.IPCB_Primitive pcbContainer, PCBComponent component, RT_Importer.ILogSection logSection)
        {
            Condition.Check(component != null, "Component not assigned.");
            Condition.Check(component.Pt != null, "Pt not assigned.");
            
            // CurrentComponent switches layer mapping to this component's LayerMap for everything
            // imported below; the finally block clears it.
            this.CurrentComponent = component;
            try
            {
                RT_PCB.IPCB_Component pcbComponent = (RT_PCB.IPCB_Component)CreatePCBObject(RT_PCB.TObjectId.eComponentObject);
                pcbComponent.SetState_Board(MelnotroBoard);
                // Every component starts on the top layer and moves to the bottom below when its
                // placement side is "B".
                SetLayer(pcbComponent, RT_PCB.TV6_Layer.eTopLayer);
                pcbComponent.SetState_XLocation(MelnotroCoordX(component.Pt.X));
                pcbComponent.SetState_YLocation(MelnotroCoordY(component.Pt.Y));
                pcbComponent.SetState_XSizeYSize();

                pcbComponent.SetState_SourceLibReference(component.OriginalReference);
                pcbComponent.SetState_FootprintDescription(component.FootprintSpec);
                pcbComponent.SetState_Pattern(component.Footprint);

                if (component.FootprintReference is not null)
                {
                    string footLibDestName = component.FootprintReference.Library.DstFileName;
                    // The library file name is the library's destination name plus "." and the PCB
                    // library document extension.
                    footLibDestName += "." + GlobalVars.DocumentKindExtension("PCBLIB");

                    pcbComponent.SetState_SourceFootprintLibrary(footLibDestName);
                }


                RT_Importer.ILogSection subSection = LogSectionHelper.AddSubSection(logSection, "{0} importing.", component);

                // A bottom component takes its reverse footprint and reverse footprint library
                // when they are set, keeping the top ones otherwise.
                if (SDKImporter.Common.Utils.SameText(component.PlacementSide, "B"))
                {
                    if (component.ReverseFootprint is not null)
                    {
                        pcbComponent.SetState_Pattern(component.ReverseFootprint);
                    }

                    if (component.RevreseFootprintReference is not null)
                    {
                        string footLibDestName = component.RevreseFootprintReference.Library.DstFileName;
                        footLibDestName += "." + GlobalVars.DocumentKindExtension("PCBLIB");

                        pcbComponent.SetState_SourceFootprintLibrary(footLibDestName);
                    }

                    SetLayer(pcbComponent, RT_PCB.TV6_Layer.eBottomLayer);
                }

                Boolean successfully = false;

                // On the template path the component's primitives, placed with its offset, and its
                // absolute-coordinate primitives go straight onto the board with
                // inLayerReplacementMode set; pcbComponent is created but not added to any
                // container on this path.
                if(Options.HandleTemplateComps && IsTemplateComp(component))
                {
                    try
                    {
                        inLayerReplacementMode = true;
                        successfully = ImportPrimitives(MelnotroBoard, component.Primitives, MelnotroCoordX(component.Pt.X), MelnotroCoordY(component.Pt.Y), subSection);
                        // The non-short-circuit &= makes the second import run even when the first
                        // reports failure.
                        successfully &= ImportPrimitives(MelnotroBoard, component.AbsoluteCoordinateContainer.Primitives, subSection);
                    }
                    finally
                    {
                        inLayerReplacementMode = false;
                    }
                }
                else
                {
                    // Component primitives are imported into the component with its location as
                    // offset, and bodies are added before the rotation below.
                    successfully = ImportPrimitives(pcbComponent, component.Primitives, MelnotroCoordX(component.Pt.X), MelnotroCoordY(component.Pt.Y), subSection);
                    Create3DBody(pcbComponent, component, subSection);

                    if (component.Angle is not null && component.Angle != 0)
                    {
                        // The component turns around its own location by Angle; an Angle that is
                        // null or 0 leaves it as placed.
                        pcbComponent.RotateAroundXY(pcbComponent.GetState_XLocation(), pcbComponent.GetState_YLocation(), component.Angle.Value);
                    }

                    RT_PCB.IPCB_Text melnotroName = pcbComponent.GetState_Name();
                    // The first absolute symbol text equal to the reference, ignoring case,
                    // becomes the visible, manually placed designator.
                    PCBSymbolText symbolTextForName = component.AbsoluteCoordinateContainer.Primitives.OfType<PCBSymbolText>().FirstOrDefault(text => text.Text.String.Equals(component.Reference, StringComparison.OrdinalIgnoreCase));

                    if (symbolTextForName is not null)
                    {
                        pcbComponent.SetState_NameOn(true);
                        pcbComponent.SetState_NameAutoPos(TTextAutoposition.eAutoPos_Manual);

                        ImportTextPCBPrimitive(symbolTextForName.Text, melnotroName);

                        // Removing the text from the container keeps the ImportPrimitives call
                        // below from importing it a second time as free text.
                        component.AbsoluteCoordinateContainer.Primitives.Remove(symbolTextForName);
                        melnotroName.SetState_XSizeYSize();
                    }
                    else
                    {
                        // Without such a text the designator still carries the reference but is
                        // hidden.
                        melnotroName.SetState_Text(component.Reference);
                        pcbComponent.SetState_NameOn(false);
                    }

                    RT_PCB.IPCB_Text partName = pcbComponent.GetState_Comment();
                    partName.SetState_Text(component.Part);
                    // The comment carries the part name and is always hidden.
                    pcbComponent.SetState_CommentOn(false);

                    // Texts of a bottom component are mirrored.
                    if (SDKImporter.Common.Utils.SameText(component.PlacementSide, "B"))
                    {
                        melnotroName.SetState_Mirror(true);
                        partName.SetState_Mirror(true);
                    }

                    // Remaining absolute-coordinate primitives join the component after the
                    // designator text has been taken out.
                    successfully &= ImportPrimitives(pcbComponent, component.AbsoluteCoordinateContainer.Primitives, subSection);

                    //Import dimensions
                    IEnumerable<PCBAbstractDimension> dimensions = component.Primitives.OfType<PCBAbstractDimension>();
                    // Dimensions found among the component's primitives are imported onto the
                    // board, not into the component.
                    successfully &=  ImportDimensions(MelnotroBoard, dimensions, component, subSection);

                    // The component is added to its container only after all its children, bodies
                    // and texts are set.
                    AddPrimitiveToContainer(pcbContainer, pcbComponent);

                    string compClassName = null;
                    if(component.FootprintReference != null)
                    {
                        // The component class name comes from the footprint's compDRCGroup
                        // property; a component without footprint reference or with no such value
                        // gets only a warning.
                        compClassName = component.FootprintReference.TryGetPropertyValueS("compDRCGroup");
                    }
                    if (!String.IsNullOrEmpty(compClassName))
                    {
                        RT_PCB.IPCB_ObjectClass compClass = this.GetOrCreateComponentClass(compClassName);
                        if (compClass != null)
                        {
                            // Classes take members by name, so the designator text at this point
                            // is what joins the class.
                            compClass.AddMemberByName(melnotroName.GetState_Text());
                        }
                    }
                    else
                    {
                        LogSectionHelper.AddWarning(subSection, "Cannot find property 'compDRCGroup' of footprint for {0}.", component);
                    }
                }

                return successfully;
            }
            catch
            {
                LogSectionHelper.AddError(logSection, "Cannot import component {0}.", component.OriginalReference);
                return false;
            }
            finally
            {
                this.CurrentComponent = null;
            }
        }

        private Boolean ImportDimensions(RT_PCB.IPCB_Primitive pcbContainer, IEnumerable<PCBAbstractDimension> dimensions, PCBComponent component, RT_Importer.ILogSection logSection)
        {
            Boolean success = true;
            foreach(PCBAbstractDimension dimension in dimensions)
            {
                // Every dimension is imported; a failure only clears the overall result.
                success = ImportDimension(pcbContainer, dimension, component) && success;

                // The event is logged for each dimension whatever ImportDimension returned.
                LogSectionHelper.AddEvent(logSection, "'{0}' was imported.", dimension);
            }

            return success;
        }

        /// <summary>
        /// After the base class creates the via, its span comes from the board padstack's FromTo
        /// layers: the drill pair for those layers is registered and its plots enabled, then the
        /// via's low and high layers are set. If either layer does not map, the via is returned as
        /// the base class made it.
        /// </summary>
        protected override RT_PCB.IPCB_Via CreatePadstackPCBPrimitiveAsVia(PCBPadstack padstack, RT_Importer.ILogSection logSection)
        {
            RT_PCB.IPCB_Via pcbVia = base.CreatePadstackPCBPrimitiveAsVia(padstack, logSection);

            PCBBoardPadstack boardPadstack = padstack as PCBBoardPadstack;

            if (pcbVia is not null && boardPadstack is not null)
            {
                global::PCB.V7_Layer lowLayer;
                MelnotroLayerByZukenLayer(boardPadstack.FromTo.FromLayer, out lowLayer);
                global::PCB.V7_Layer highLayer;
                MelnotroLayerByZukenLayer(boardPadstack.FromTo.ToLayer, out highLayer);

                if(lowLayer is null || highLayer is null)
                {
                    return pcbVia;
                }

                RT_PCB.IPCB_DrillLayerPair pcbPair = AddLayerPair(lowLayer, highLayer);
                pcbPair.SetState_PlotDrillGuide(true);
                pcbPair.SetState_PlotDrillDrawing(true);

                pcbVia.SetState_LowLayer(lowLayer);
                pcbVia.SetState_HighLayer(highLayer);
            }

            return pcbVia;
        }

        /// <summary>
        /// Turns a prohibit area on the board into rooms with matching clearance rules: each
        /// contour of each nonempty region from its geometry gives a ConfineIn room, or ConfineOut
        /// for a hole, scoped to the object kinds the prohibit type names, plus a clearance rule
        /// for objects within that room. Areas inside components and other layer types are skipped;
        /// every path returns true.
        /// </summary>
        protected override Boolean CreatePolygonRoom(RT_PCB.IPCB_Primitive pcbContainer, PCBPrimitive primitive)
        {
            if (global::PCB.IPCB_PrimitiveHelper.GetState_ObjectID(pcbContainer) != RT_PCB.TObjectId.eBoardObject)
            {
                return true;
            }

            global::PCB.V7_Layer polygoneLayer;

            // A layer name containing "_B" puts the room on the bottom layer; every other name
            // uses the top.
            if (primitive.Layer.Name.Contains("_B"))
            {
                polygoneLayer = new global::PCB.V7_Layer(RT_PCB.TV6_Layer.eBottomLayer);
            }
            else
            {
                polygoneLayer = new global::PCB.V7_Layer(RT_PCB.TV6_Layer.eTopLayer);
            }

            Geometry geometr = null;

            if (primitive is PCBArea)
            {
                geometr = ((PCBArea)primitive).Geometry;
            }

            if (primitive is PCBSurface)
            {
                geometr = ((PCBSurface)primitive).Surface;
            }

            if (geometr is not null)
            {
                // Rooms and rules go to the server's current board, not through MelnotroBoard.
                RT_PCB.IPCB_Board currentBoard = global::PCB.IPCB_ServerInterfaceHelper.GetCurrentPCBBoard(GlobalVars.PCBServer);

                if (currentBoard is not null)
                {
                    String queryScope = "All";

                    // The source layer is treated as non-conductive here. Wire prohibits limit
                    // tracks and arcs, via prohibits limit vias and through pins, placement
                    // prohibits limit pads; any other type creates nothing.
                    if (((PCBNonConductiveLayer)primitive.Layer).LayerType == NonConductiveLayerType.ONLYWIRE_PROHIBIT ||
                        ((PCBNonConductiveLayer)primitive.Layer).LayerType == NonConductiveLayerType.WIRE_PROHIBIT)
                    {
                        queryScope = "(IsTrack or IsArc)";
                    }
                    else if (((PCBNonConductiveLayer)primitive.Layer).LayerType == NonConductiveLayerType.VIA_PROHIBIT ||
                        ((PCBNonConductiveLayer)primitive.Layer).LayerType == NonConductiveLayerType.VIAHOLE_PROHIBIT)
                    {
                        queryScope = "(IsVia or IsThruPin)";
                    }
                    else if (((PCBNonConductiveLayer)primitive.Layer).LayerType == NonConductiveLayerType.PLACEMENT_PROHIBIT)
                    {
                        queryScope = "IsPad";
                    }
                    else
                    {
                        return true;
                    }

                    RT_PCB.TV6_Layer polygoneV6Layer;
                    if (primitive.Layer.Name.Contains("_B"))
                    {
                        polygoneV6Layer = RT_PCB.TV6_Layer.eBottomLayer;
                        // Example: a via prohibit on a "_B" layer ends with the scope "(IsVia or
                        // IsThruPin) and OnBottomLayer".
                        queryScope += " and OnBottomLayer";
                    }
                    else
                    {
                        polygoneV6Layer = RT_PCB.TV6_Layer.eTopLayer;
                        queryScope += " and OnTopLayer";
                    }

                    List<RT_PCB.IPCB_Primitive> primitives = new List<RT_PCB.IPCB_Primitive>();

                    if (CreateGeometryPCBPrimitives(geometr, polygoneLayer, primitives, false))
                    {
                        foreach (RT_PCB.IPCB_Primitive p in primitives)
                        {
                            RT_PCB.IPCB_ConfinementConstraint room = null;

                            if (p is RT_PCB.IPCB_Region)
                            {
                                RT_PCB.IPCB_GeometricPolygon poly = global::PCB.IPCB_RegionHelper.GetGeometricPolygon((RT_PCB.IPCB_Region)p);

                                // Only regions with positive area give rooms; each of their
                                // contours, outer or hole, becomes a separate room.
                                if (poly.GetState_Area() > 0)
                                {
                                    for (int contourIndex = 0; contourIndex < poly.GetState_Count(); contourIndex++)
                                    {
                                        room = (RT_PCB.IPCB_ConfinementConstraint)global::PCB.IPCB_ServerInterfaceHelper.PCBRuleFactory(GlobalVars.PCBServer, RT_PCB.TRuleKind.eRule_ConfinementConstraint);

                                        if (poly.GetState_IsHole(contourIndex))
                                        {
                                            PCB.IPCB_ConfinementConstraintHelper.SetState_Kind(room, RT_PCB.TConfinementStyle.eConfineOut);
                                        }
                                        else
                                        {
                                            PCB.IPCB_ConfinementConstraintHelper.SetState_Kind(room, RT_PCB.TConfinementStyle.eConfineIn);
                                        }

                                        room.SetState_Name("Restrict_" + restrictRoomCount.ToString());
                                        global::PCB.IPCB_PrimitiveHelper.SetState_Layer(room, polygoneV6Layer);

                                        room.SetState_Scope1Expression(queryScope);

                                        RT_PCB.IPCB_Contour contour = poly.GetState_Contour(contourIndex);

                                        // The point count equals the contour's point count, and a
                                        // copy of the first point is written at index Count to
                                        // close the room outline.
                                        room.SetState_PointCount(contour.GetState_Count());

                                        for (int j = 0; j < contour.GetState_Count(); j++)
                                        {
                                            global::PCB.PolySegment pr_ps = new global::PCB.PolySegment();

                                            pr_ps.Vx = contour.GetState_PointX(j);
                                            pr_ps.Vy = contour.GetState_PointY(j);

                                            room.SetState_Segments(j, pr_ps);
                                        }

                                        global::PCB.PolySegment pr_ps1 = new global::PCB.PolySegment();

                                        pr_ps1.Vx = contour.GetState_PointX(0);
                                        pr_ps1.Vy = contour.GetState_PointY(0);

                                        room.SetState_Segments(contour.GetState_Count(), pr_ps1);

                                        currentBoard.AddPCBObject(room);

                                        // Example: a region with one outer contour and one hole,
                                        // met with the counter at 4, gives Restrict_4 as ConfineIn
                                        // and Restrict_5 as ConfineOut.
                                        restrictRoomCount++;

                                        // The clearance rule pairs objects within the room with
                                        // the room's own scope, for example
                                        // "WithinRoom(Restrict_4)" against "(IsTrack or IsArc) and
                                        // OnTopLayer".
                                        RT_PCB.IPCB_ClearanceConstraint clearanceRule = (RT_PCB.IPCB_ClearanceConstraint)global::PCB.IPCB_ServerInterfaceHelper.PCBRuleFactory(GlobalVars.PCBServer, RT_PCB.TRuleKind.eRule_Clearance);
                                        clearanceRule.SetState_Name("Clearance for " + room.GetState_Name());
                                        clearanceRule.SetState_Scope1Expression("WithinRoom(" + room.GetState_Name() + ")");
                                        clearanceRule.SetState_Scope2Expression(room.GetState_Scope1Expression());
                                        currentBoard.AddPCBObject(clearanceRule);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The base class sees true only while a template component is being imported.
        /// </summary>
        protected override Boolean ForceReplaceByMechanical()
        {
            return inLayerReplacementMode;
        }

        /// <summary>
        /// Replaces the default clearance rule with rules built from source design rule units in
        /// three phases: default-stack units scoped by layer alone with suffix "DEFAULT", other
        /// stacks' units scoped by the net classes of their net groups, and per-layer rules between
        /// the two net groups of each net group group. Each call to CreateClearanceRulesFromUnit
        /// adds up to two rules.
        /// </summary>
        private void ImportClearanceConstraints()
        {
            if (CRBoard.DesignRules is null) return;

            //Remove default rule
            RemoveDefaultRule(RT_PCB.TRuleKind.eRule_Clearance);

            const String defaultRuleUnitScope = "DEFAULT";

            //ImportDefaultDesignRules
            PCBDesignRuleStack defaultDesignRuleStack = CRBoard.DesignRules.DefaultDesignRuleStack;
            if (defaultDesignRuleStack is not null)
            {
                // Layers of the default stack are grouped by rule unit, so one unit used on layers
                // 1 and 4 gives one pair of rules scoped to both layers.
                var layerByUnitsDefaultStack = new Dictionary<PCBDesignRuleUnit, HashSet<int>>();
                foreach(var layerStack in defaultDesignRuleStack.Layers)
                {
                    HashSet<int> layerNumbers;
                    if (!layerByUnitsDefaultStack.TryGetValue(layerStack.DesignRuleUnit, out layerNumbers))
                    {
                        layerNumbers = new HashSet<int>();
                        layerByUnitsDefaultStack.Add(layerStack.DesignRuleUnit, layerNumbers);
                    }
                    layerNumbers.Add(layerStack.LayerNumber.Value);
                }

                foreach(KeyValuePair<PCBDesignRuleUnit, HashSet<int>> kvp in layerByUnitsDefaultStack)
                {
                    var unit = kvp.Key;
                    // A null net class set makes the scope for that layer a layer test alone.
                    var layerWithQueryExpressions = kvp.Value.ToDictionary(layer => layer, layer => (HashSet<String>)null);
                    // A null second scope becomes an empty expression, and the name suffix is
                    // "DEFAULT".
                    CreateClearanceRulesFromUnit(unit, layerWithQueryExpressions, null, defaultRuleUnitScope);
                }
            }

            //GenerateRules
            var layerWithStacksByUnits = GetLayersWithStacksByUnits();
            var netClassesByStacks = GetNetClassesByStacks();
            foreach (var kvp in layerWithStacksByUnits)
            {
                var unit = kvp.Key;
                var layerWithStacks = kvp.Value;

                Dictionary<Int32, HashSet<String>> layerWithNetClasses = new Dictionary<Int32, HashSet<String>>();
                foreach(var layerWithStack in layerWithStacks)
                {
                    Int32 layer = layerWithStack.Key;
                    foreach(var stack in layerWithStack.Value)
                    {
                        HashSet<String> netClasses;
                        if (!layerWithNetClasses.TryGetValue(layer, out netClasses))
                        {
                            netClasses = new HashSet<String>();
                            layerWithNetClasses.Add(layer, netClasses);
                        }

                        HashSet<String> stackNetClasses;
                        if (netClassesByStacks.TryGetValue(stack, out stackNetClasses))
                        {
                            netClasses.UnionWith(stackNetClasses);
                        }
                    }
                }

                // Units that also appear in the default stack were handled above and are skipped;
                // a unit whose layers have no net classes makes no rule. Both scopes use the same
                // layer and net class map.
                var isDefaultStack = defaultDesignRuleStack is not null && defaultDesignRuleStack.Layers.Any(item => item.DesignRuleUnit == unit);
                if (layerWithNetClasses.Values.Any(netClasses => netClasses.Any()) && !isDefaultStack) CreateClearanceRulesFromUnit(unit, layerWithNetClasses, layerWithNetClasses);
            }

            //Netgroups
            var netGroupsByStacks = GetNetGroupsByStacks();
            int all = layerWithStacksByUnits.Count(item => item.Value.Count > 0);
            int done = 0;

            foreach (var layerWithStacksByUnit in layerWithStacksByUnits)
            {
                var unit = layerWithStacksByUnit.Key;
                var layerWithStacks = layerWithStacksByUnit.Value;

                var layerWithNetGroup = new Dictionary<int, HashSet<PCBNetGroupGroup>>();

                foreach(var layerWithStack in layerWithStacks)
                {
                    var layer = layerWithStack.Key;
                    foreach(var stack in layerWithStack.Value)
                    {
                        HashSet<PCBNetGroupGroup> netGroups;
                        if (!layerWithNetGroup.TryGetValue(layer, out netGroups))
                        {
                            netGroups = new HashSet<PCBNetGroupGroup>();
                            layerWithNetGroup.Add(layer, netGroups);
                        }

                        HashSet<PCBNetGroupGroup> gropGroups;
                        if (netGroupsByStacks.TryGetValue(stack, out gropGroups))
                        {
                            netGroups.UnionWith(gropGroups);
                        }
                    }
                }

                foreach (var kvp in layerWithNetGroup)
                {
                    var layer = kvp.Key;
                    var netGroups = kvp.Value;

                    foreach (var netGroup in netGroups)
                    {
                        var firstLayerWithNetClass = new Dictionary<Int32, HashSet<String>>()
                        {
                            { layer, new HashSet<String>() { netGroup.NetGroup1.Name } }
                        };

                        var secondLayerWithNetClass = new Dictionary<Int32, HashSet<String>>()
                        {
                            { layer, new HashSet<String>() { netGroup.NetGroup2.Name } }
                        };

                        CreateClearanceRulesFromUnit(unit, firstLayerWithNetClass, secondLayerWithNetClass, netGroup.Name);
                    }
                }
                done++;
                // Progress counts units, with all being the number of units that have at least one
                // layer.
                this.DoProgress(done, all);
            }
        }

        /// <summary>
        /// Groups net group groups by their design rule stack; entries without a stack are left
        /// out.
        /// </summary>
        private Dictionary<PCBDesignRuleStack, HashSet<PCBNetGroupGroup>> GetNetGroupsByStacks()
        {
            var groupsByStacks = new Dictionary<PCBDesignRuleStack, HashSet<PCBNetGroupGroup>>();

            foreach(var netgroup in CRBoard.DesignRules.NetGroupGroups.Values)
            {
                var stack = netgroup.DesignRuleStack;
                if(stack != null)
                {
                    HashSet<PCBNetGroupGroup> netGroups;
                    if(!groupsByStacks.TryGetValue(stack, out netGroups))
                    {
                        netGroups = new HashSet<PCBNetGroupGroup>();
                        groupsByStacks.Add(stack, netGroups);
                    }
                    netGroups.Add(netgroup);
                }
            }

            return groupsByStacks;
        }

        /// <summary>
        /// Builds unit, then layer number, then the set of stacks: a stack using unit U on layers 1
        /// and 2 appears under U for both 1 and 2, together with any other stack using U on those
        /// layers.
        /// </summary>
        private Dictionary<PCBDesignRuleUnit, Dictionary<Int32, HashSet<PCBDesignRuleStack>>> GetLayersWithStacksByUnits()
        {
            Dictionary<PCBDesignRuleUnit, Dictionary<Int32, HashSet<PCBDesignRuleStack>>> stacksByLayersByUnit = new Dictionary<PCBDesignRuleUnit, Dictionary<Int32, HashSet<PCBDesignRuleStack>>>();
            foreach(var stack in CRBoard.DesignRules.DesignRuleStacks.Values)
            {
                foreach(var stackLayer in stack.Layers)
                {
                    Dictionary<Int32, HashSet<PCBDesignRuleStack>> stacksByLayers;
                    if (!stacksByLayersByUnit.TryGetValue(stackLayer.DesignRuleUnit, out stacksByLayers))
                    {
                        stacksByLayers = new Dictionary<Int32, HashSet<PCBDesignRuleStack>>();
                        stacksByLayersByUnit.Add(stackLayer.DesignRuleUnit, stacksByLayers);
                    }

                    HashSet<PCBDesignRuleStack> stacksForKey;
                    if(!stacksByLayers.TryGetValue(stackLayer.LayerNumber.Value, out stacksForKey))
                    {
                        stacksForKey = new HashSet<PCBDesignRuleStack>();
                        stacksByLayers.Add(stackLayer.LayerNumber.Value, stacksForKey);
                    }

                    stacksForKey.Add(stack);
                }
            }

            return stacksByLayersByUnit;
        }

        /// <summary>
        /// Maps each design rule stack to the net class names of the net groups that use it,
        /// creating the classes on the board through GetOrCreateNetClass; net groups without a
        /// stack are skipped.
        /// </summary>
        private Dictionary<PCBDesignRuleStack, HashSet<String>> GetNetClassesByStacks()
        {
            Dictionary<PCBDesignRuleStack, HashSet<String>> netClassesByStacks = new Dictionary<PCBDesignRuleStack, HashSet<String>>();
            foreach(PCBNetGroup netGroup in CRBoard.DesignRules.NetGroups.Values)
            {
                PCBDesignRuleStack stack = netGroup.DesignRuleStack;
                if (stack != null)
                {
                    HashSet<String> netClasses;
                    if(!netClassesByStacks.TryGetValue(stack, out netClasses))
                    {
                        netClasses = new HashSet<string>();
                        netClassesByStacks.Add(stack, netClasses);
                    }

                    var netClass = GetOrCreateNetClass(netGroup);
                    netClasses.Add(netClass);
                }
            }
            return netClassesByStacks;
        }

        /// <summary>
        /// Returns the class name for a net group, creating a non-super net class with the group's
        /// nets as members on first use; a group with no nets gives null and creates nothing, and a
        /// name seen before is returned without a new class.
        /// </summary>
        private String GetOrCreateNetClass(PCBNetGroup netGroup)
        {
            if (!netGroup.List.Any()) return null;
            if (this.netClassesCash.Contains(netGroup.Name)) return netGroup.Name;

            RT_PCB.IPCB_ObjectClass netClass = global::PCB.IPCB_ServerInterfaceHelper.PCBClassFactoryByClassMember(GlobalVars.PCBServer, RT_PCB.TClassMemberKind.eClassMember_Net);
            netClass.SetState_SuperClass(false);
            netClass.SetState_Name(netGroup.Name);
            foreach(String member in netGroup.List)
            {
                netClass.AddMemberByName(member);
            }
            MelnotroBoard.AddPCBObject(netClass);

            this.netClassesCash.Add(netGroup.Name);
            return netGroup.Name;
        }

        /// <summary>
        /// Builds one different-net and one same-net clearance rule for a rule unit, both with
        /// scopes from the layer maps. Each unit item with a positive value and exactly two
        /// elements sets clearances for every pair of object kinds its two elements map to. A rule
        /// is added to the board only when at least one clearance was set on it.
        /// </summary>
        private void CreateClearanceRulesFromUnit(PCBDesignRuleUnit designRuleUnit, Dictionary<Int32, HashSet<String>> scope1, Dictionary<Int32, HashSet<string>> scope2, string nameSuffix = "")
        {
            var scope1String = GetQueryExpressionByLayersWithNetClasses(scope1);
            var scope2String = GetQueryExpressionByLayersWithNetClasses(scope2);

            Boolean skipGlobal = true;
            Boolean skipSame = true;

            var globalRule = (RT_PCB.IPCB_ClearanceConstraint)CreatePCBRule(RT_PCB.TRuleKind.eRule_Clearance);
            globalRule.SetState_NetScope(RT_PCB.TNetScope.eNetScope_DifferentNetsOnly);
            globalRule.SetState_Name(string.Format("Clearance {0} (Different Net) {1}", designRuleUnit.Name, nameSuffix));
            // Both rules start with a gap of -1 and get their per-object-pair clearances below.
            globalRule.SetState_Gap(-1);
            globalRule.SetState_Scope1Expression(scope1String);
            globalRule.SetState_Scope2Expression(scope2String);

            var sameNetRule = (RT_PCB.IPCB_ClearanceConstraint)CreatePCBRule(RT_PCB.TRuleKind.eRule_Clearance);
            sameNetRule.SetState_NetScope(RT_PCB.TNetScope.eScope_SameNet);
            sameNetRule.SetState_Name(string.Format("Clearance {0} (Same Net) {1}", designRuleUnit.Name, nameSuffix));
            sameNetRule.SetState_Gap(-1);
            sameNetRule.SetState_Scope1Expression(scope1String);
            sameNetRule.SetState_Scope2Expression(scope2String);

            // Zero values are dropped here; the test below also drops negative values and items
            // without exactly two elements.
            foreach (var clearance in designRuleUnit.Items.Where(clearance => clearance.Value != 0.0))
            {
                if(clearance.Elements.Count == 2 && clearance.Value > 0)
                {
                    RuleElement scopeElement1 = clearance.Elements.First();
                    RuleElement scopeElement2 = clearance.Elements.Last();

                    int value = MelnotroValueByRuleValue(clearance.Value.Value);

                    var objType1 = FindObjectByRuleElement(scopeElement1);
                    var objType2 = FindObjectByRuleElement(scopeElement2);

                    // Every kind from the first element is paired with every kind from the second:
                    // WIRE against VIA sets Track-Via and Arc-Via.
                    foreach (var type1 in objType1)
                        foreach (var type2 in objType2)
                        {
                            switch (clearance.Type)
                            {
                                case CRLib.PCB.RuleType.CLEARANCE:
                                    globalRule.SetClearance(type1, type2, value);
                                    skipGlobal = false;
                                    break;

                                case CRLib.PCB.RuleType.SAME_NET_CLEARANCE:
                                    sameNetRule.SetClearance(type1, type2, value);
                                    skipSame = false;
                                    break;

                                // These types are read but set nothing; a type outside the listed
                                // values throws ArgumentOutOfRangeException out of the rule
                                // import.
                                case CRLib.PCB.RuleType.UNKNOWN:
                                case CRLib.PCB.RuleType.HEIGHT_CLEARANCE:
                                case CRLib.PCB.RuleType.INNER_COMP_CLEARANCE:
                                case CRLib.PCB.RuleType.INNER_NET_CLEARANCE:
                                case CRLib.PCB.RuleType.PADSTACK_CLEARANCE:
                                case CRLib.PCB.RuleType.PADSTACK_SAME_NAME_CLEARANCE:
                                    break;

                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        }
                }
            }

            if (!skipSame) MelnotroBoard.AddPCBObject(sameNetRule);
            if (!skipGlobal) MelnotroBoard.AddPCBObject(globalRule);
        }

        /// <summary>
        /// Maps a source rule element to the clearance object kinds it covers; WIRE covers tracks
        /// and arcs, and three via-like elements all map to Via. Listed elements with no
        /// counterpart give an empty list, so no clearance is set for them; an element outside the
        /// listed values throws ArgumentOutOfRangeException.
        /// </summary>
        private List<RT_PCB.TObjectClearanceId> FindObjectByRuleElement(RuleElement ruleElement)
        {
            List<RT_PCB.TObjectClearanceId> objectsClearance = new List<RT_PCB.TObjectClearanceId>();

            switch (ruleElement)
            {
                case RuleElement.WIRE:
                    objectsClearance.Add(RT_PCB.TObjectClearanceId.eObjectClearance_Track);
                    objectsClearance.Add(RT_PCB.TObjectClearanceId.eObjectClearance_Arc);
                    break;

                case RuleElement.THROUGHHOLEVIA:
                    objectsClearance.Add(RT_PCB.TObjectClearanceId.eObjectClearanceID_Via);
                    break;

                case RuleElement.THROUGHHOLEPIN:
                    objectsClearance.Add(RT_PCB.TObjectClearanceId.eObjectClearanceID_THPad);
                    break;

                case RuleElement.SMDPIN:
                    objectsClearance.Add(RT_PCB.TObjectClearanceId.eObjectClearanceID_SMDPad);
                    break;

                case RuleElement.LAYOUTAREA:
                    objectsClearance.Add(RT_PCB.TObjectClearanceId.eObjectClearance_PolygonPour);
                    break;

                case RuleElement.BUILDUPVIA:
                    objectsClearance.Add(RT_PCB.TObjectClearanceId.eObjectClearanceID_Via);
                    break;

                case RuleElement.SURFACE:
                    objectsClearance.Add(RT_PCB.TObjectClearanceId.eObjectClearance_AllCopper);
                    break;

                case RuleElement.VIA:
                    objectsClearance.Add(RT_PCB.TObjectClearanceId.eObjectClearanceID_Via);
                    break;

                case RuleElement.UNKNOWN:
                case RuleElement.INTERSTITIALVIA:
                case RuleElement.NOPAD:
                case RuleElement.TURN:
                case RuleElement.HOLE:
                case RuleElement.BUILDUPSKIPSTACKVIA:
                case RuleElement.BUILDUPLANDLESSVIA:
                case RuleElement.INTERSTITIALNOLANDVIA:
                case RuleElement.INTERSTITIALNOPLATINGVIA:
                case RuleElement.VIAINCORE:
                case RuleElement.VIAPASSINGCORE:
                case RuleElement.NOLANDVIAPASSINGCORE:
                case RuleElement.NOPLATINGVIAPASSINGCORE:
                case RuleElement.NOPLATINGVIAINCORE:
                case RuleElement.NOLANDVIAINCORE:
                case RuleElement.NOPLATINGVIA:
                case RuleElement.WIREPROHIBIT:
                case RuleElement.VIAPROHIBIT:
                case RuleElement.VIAHOLE:
                case RuleElement.VIAHOLEPROHIBIT:
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(ruleElement), ruleElement, null);
            }

            return objectsClearance;
        }

        /// <summary>
        /// Replaces the default power plane clearance rule with one rule per distinct clearance
        /// value, where a clearance is pad radius minus hole radius for single-circle pads of
        /// padstacks that have a pad class. Without any such padstack nothing changes and the
        /// default rule stays.
        /// </summary>
        private void ImportPowerPlaneClearanceRules()
        {
            IEnumerable<PCBFootprintPadstack> padstacks = GetUsedFootprintPadstacks();
            if (!padstacks.Any()) return;

            //Remove default rule
            RemoveDefaultRule(RT_PCB.TRuleKind.eRule_PowerPlaneClearance);

            var rulesByClearance = new Dictionary<double, Dictionary<PCBFootprintPadstack, HashSet<PCBFootprintLayer>>>();

            foreach (PCBFootprintPadstack padstack in padstacks.Where(padstack => padstack.Hole is not null))
            {
                foreach(FootprintPadstackPadConnectStatus connectStatus in padstack.PadSet)
                {
                    PCBFootprintPad pad = connectStatus.Pad;
                    PCBFootprintLayer layer = connectStatus.Layer;

                    if (pad.GeometryList.Count == 1)
                    {
                        Circle holeCircle = padstack.Hole.Circle;
                        if (pad.GeometryList.Single() is Circle padCircle)
                        {
                            // Example: pad radius 0.6 and hole radius 0.4 give 0.2; pads no larger
                            // than the hole give no rule, and non-circular or multi-geometry pads
                            // are skipped.
                            var clearance = padCircle.R.Value - holeCircle.R.Value;

                            if(clearance > 0)
                            {
                                Dictionary<PCBFootprintPadstack, HashSet<PCBFootprintLayer>> ruleByPadstack;
                                if (!rulesByClearance.TryGetValue(clearance, out ruleByPadstack))
                                {
                                    ruleByPadstack = new Dictionary<PCBFootprintPadstack, HashSet<PCBFootprintLayer>>();
                                    rulesByClearance.Add(clearance, ruleByPadstack);
                                }

                                HashSet<PCBFootprintLayer> layers;
                                if (!ruleByPadstack.TryGetValue(padstack, out layers))
                                {
                                    layers = new HashSet<PCBFootprintLayer>();
                                    ruleByPadstack.Add(padstack, layers);
                                }
                                layers.Add(layer);
                            }
                        }
                    }
                }
            }

            // Padstacks and layers sharing one clearance value end up in a single rule's scope.
            foreach(var kvp in rulesByClearance)
            {
                var clearance = kvp.Key;
                var ruleByPadstack = kvp.Value;
                ImportPowerPlaneClearanceRule(clearance, ruleByPadstack);
            }
        }

        /// <summary>
        /// Creates and adds one power plane clearance rule named from the raw value, for example
        /// "PlaneClearance_0.2"; with no padstack map the rule has no scope expression.
        /// </summary>
        private void ImportPowerPlaneClearanceRule(double clearance, Dictionary<PCBFootprintPadstack, HashSet<PCBFootprintLayer>> padstackWithLayers = null)
        {
            var rule = (RT_PCB.IPCB_PowerPlaneClearanceRule)CreatePCBRule(RT_PCB.TRuleKind.eRule_PowerPlaneClearance);
            rule.SetState_Clearance(MelnotroCoord(clearance));
            var name = $"PlaneClearance_{clearance}";
            rule.SetState_Name(name);

            if (padstackWithLayers is not null)
            {
                String queryExpression = GetQueryExpressionByPadstacksWithLayers(padstackWithLayers);
                rule.SetState_Scope1Expression(queryExpression);
            }

            MelnotroBoard.AddPCBObject(rule);
        }

        /// <summary>
        /// Turns a layer-to-net-class map into a query. When every mapped layer is a mid layer and
        /// no layer has net classes the result is "OnMid", which also holds when no layer maps at
        /// all. Otherwise each layer gives its layer test, ANDed with its net classes when it has
        /// any, and layers are joined with OR. Null input gives an empty string.
        /// </summary>
        private String GetQueryExpressionByLayersWithNetClasses(Dictionary<Int32, HashSet<String>> layerWithNetClasses)
        {
            String resultString = "";

            if (layerWithNetClasses is null) return "";

            int layerCount = 0;
            int inPlaneCount = 0;
            Boolean allEmpty = true;

            foreach(var kvp in layerWithNetClasses)
            {
                var layerNumber = kvp.Key;
                var netClasses = kvp.Value;

                // The layer number is looked up by its decimal text among the conductive layers.
                var conductiveLayer = (PCBConductiveLayer)CRBoard.Layers.GetByName(LayerClass.Conductive, layerNumber.ToString());

                global::PCB.V7_Layer melnotroLayer;
                if (MelnotroLayerByZukenLayer(conductiveLayer, out melnotroLayer))
                {
                    layerCount++;
                    global::PCB.V7_Layer myLayer = new global::PCB.V7_Layer(melnotroLayer);
                    if (myLayer.IsMidLayer()) inPlaneCount++;
                }

                if(netClasses != null && netClasses.Count > 0)
                {
                    allEmpty = false;
                }
            }

            if(layerCount == inPlaneCount && allEmpty)
            {
                return "OnMid";
            }

            foreach (var kvp in layerWithNetClasses)
            {
                var layerNumber = kvp.Key;
                var netClasses = kvp.Value;

                //NetClasses
                var nettClassStr = GetExpressionByNetClasses(netClasses);

                var conductiveLayer = (PCBConductiveLayer)CRBoard.Layers.GetByName(LayerClass.Conductive, layerNumber.ToString());

                var layerStr = GetExpressionByLayer(conductiveLayer);

                // Example: layer 1 as top with class PWR and a mid layer 3 without classes give
                // "(OnTop AND (InNetClass('PWR'))) OR OnLayer('…')", where the last part is the
                // board name of layer 3.
                if (!String.IsNullOrEmpty(resultString)) resultString += " OR ";
                if (!String.IsNullOrEmpty(layerStr) && !String.IsNullOrEmpty(nettClassStr))
                {
                    resultString += $"({layerStr} AND ({nettClassStr}))";
                }
                else if (!String.IsNullOrEmpty(layerStr))
                {
                    resultString += layerStr;
                }
                else
                {
                    resultString += nettClassStr;
                }
            }

            return resultString;
        }

        /// <summary>
        /// Joins InNetClass tests with OR; null input gives null and an empty set gives an empty
        /// string, which callers tell apart from a real expression.
        /// </summary>
        private String GetExpressionByNetClasses(IEnumerable<String> netClasses)
        {
            String resultString = null;

            if(netClasses is not null)
            {
                resultString = "";
                foreach(var netClass in netClasses)
                {
                    if (!String.IsNullOrEmpty(resultString)) resultString += " OR ";
                    resultString += $"InNetClass('{netClass}')";
                }
            }

            return resultString;
        }

        /// <summary>
        /// Joins InNet tests with OR: GND and VCC give "InNet('GND') OR InNet('VCC')"; null input
        /// gives null.
        /// </summary>
        private String GetExpressionByNets(IEnumerable<String> netNames)
        {
            String resultString = null;

            if (netNames is not null)
            {
                resultString = "";
                foreach (var nett in netNames)
                {
                    if (!String.IsNullOrEmpty(resultString)) resultString += " OR ";
                    resultString += $"InNet('{nett}')";
                }
            }

            return resultString;
        }

        /// <summary>
        /// Builds an OR of InPadClass tests, each ANDed with its layers when GetExpressionByLayers
        /// yields text: a padstack "V1" on the top layer gives "(InPadClass('V1') AND (OnTop))".
        /// Null input gives an empty string.
        /// </summary>
        private String GetQueryExpressionByPadstacksWithLayers(Dictionary<PCBFootprintPadstack, HashSet<PCBFootprintLayer>> padstacksWithLayers)
        {
            String resultString = "";

            if (padstacksWithLayers is null) return "";

            foreach (var pair in padstacksWithLayers)
            {
                PCBFootprintPadstack fpPadstack = pair.Key;
                HashSet<PCBFootprintLayer> layers = pair.Value;

                String padstackClassQueryStr = $"InPadClass('{fpPadstack.Name}')";
                String layersQueryStr = GetExpressionByLayers(layers);

                if (!String.IsNullOrEmpty(resultString)) resultString += " OR ";
                if (!String.IsNullOrEmpty(layersQueryStr))
                {
                    resultString += $"({padstackClassQueryStr} AND ({layersQueryStr}))";
                }
                else
                {
                    resultString += padstackClassQueryStr;
                }
            }

            return resultString;
        }

        /// <summary>
        /// Maps a source layer to its layer test, or null when it does not map.
        /// </summary>
        private String GetExpressionByLayer(PCBLayer zukenLayer)
        {
            global::PCB.V7_Layer melnotroLayer;
            if (MelnotroLayerByZukenLayer(zukenLayer, out melnotroLayer))
            {
                global::PCB.V7_Layer v7Layer = new global::PCB.V7_Layer(melnotroLayer);
                return GetExpressionByLayer(v7Layer);
            }

            return null;
        }

        /// <summary>
        /// Top and bottom get the short forms OnTop and OnBottom; every other layer is named
        /// through GetLayerName inside OnLayer.
        /// </summary>
        private String GetExpressionByLayer(global::PCB.V7_Layer layer)
        {
            if (layer is null) return null;

            String layerString;

            if (layer.IsTopLayer()) 
            {
                layerString = "OnTop";
            }
            else if (layer.IsBottomLayer())
            {
                layerString = "OnBottom";
            }
            else
            {
                String layerName = GetLayerName(layer);

                layerString = $"OnLayer('{layerName}')";
            }

            return layerString;
        }

        /// <summary>
        /// ORs the layer tests of the given layers but collapses to a keyword in two cases. When
        /// the signal layers counted equal all conductive layers of the board and none is
        /// non-signal, it returns "OnSignal". When all counted layers are signal mid layers
        /// numbering the conductive count minus two, it returns "OnMid": a 4-layer board with both
        /// inner layers gives "OnMid". Layers that do not map are left out of every count.
        /// </summary>
        private string GetExpressionByLayers(IEnumerable<PCBLayer> layers)
        {
            String resultString = null;

            Int32 allLayerCount = this.CRBoard.Layers.GetCount(LayerClass.Conductive);
            Int32 signalLayerCount = 0;
            Int32 midLayerCount = 0;
            Int32 notSignalLayerCount = 0;

            foreach (PCBLayer zukenLayer in layers)
            {
                global::PCB.V7_Layer melnotroLayer;
                if (MelnotroLayerByZukenLayer(zukenLayer, out melnotroLayer))
                {
                    global::PCB.V7_Layer v7Layer = new global::PCB.V7_Layer(melnotroLayer);
                    if (v7Layer.IsMidLayer()) midLayerCount++;
                    if (v7Layer.IsSignalLayer()) signalLayerCount++;
                    else notSignalLayerCount++;

                    String layerStr = GetExpressionByLayer(v7Layer);

                    if (!String.IsNullOrEmpty(layerStr))
                    {
                        if (!String.IsNullOrEmpty(resultString))
                        {
                            resultString += " OR " + layerStr;
                        }
                        else
                        {
                            resultString = layerStr;
                        }
                    }
                }
            }

            if (signalLayerCount == allLayerCount && notSignalLayerCount == 0) return "OnSignal";

            if (signalLayerCount == midLayerCount && midLayerCount == allLayerCount-2 && notSignalLayerCount == 0) return "OnMid";

            return resultString;
        }

        /// <summary>
        /// For each source component group clearance whose two groups both have component classes,
        /// adds a component clearance rule between the classes, limited to top or bottom placement
        /// when the source names one side.
        /// </summary>
        private void ImportComponentClearanceRules()
        {
            if (CRBoard.DesignRules is null) return;

            foreach (PCBCompDRCGroupClearance clearance in CRBoard.DesignRules.CompDRCGroupClearanceRules)
            {
                RT_PCB.IPCB_ObjectClass classByGrp1 = this.GetComponentClass(clearance.CompDRCGroup1);
                RT_PCB.IPCB_ObjectClass classByGrp2 = this.GetComponentClass(clearance.CompDRCGroup2);

                if(classByGrp1 is not null && classByGrp2 is not null)
                {

                    RT_PCB.IPCB_ComponentClearanceConstraint rule = (RT_PCB.IPCB_ComponentClearanceConstraint)CreatePCBRule(RT_PCB.TRuleKind.eRule_ComponentClearance);
                    rule.SetState_Gap(MelnotroValueByRuleValue(clearance.Value.Value));
                    // The name uses the raw source value while the gap uses the converted one.
                    String name = $"ComponentClearance_{clearance.Value}";
                    rule.SetState_Name(name);

                    String scope1 = $"InComponentClass('{clearance.CompDRCGroup1}')";
                    String scope2 = $"InComponentClass('{clearance.CompDRCGroup2}')";
                    switch (clearance.PlacementLayer)
                    {
                        // Placement A limits both scopes to the top, B to the bottom; UNKNOWN and
                        // BOTH leave them unlimited, and any other value throws
                        // ArgumentOutOfRangeException.
                        case PlacementLayer.A:
                            scope1 += " AND OnTop";
                            scope2 += " AND OnTop";
                            break;

                        case PlacementLayer.B:
                            scope1 += " AND OnBottom";
                            scope2 += " AND OnBottom";
                            break;

                        case PlacementLayer.UNKNOWN:
                        case PlacementLayer.BOTH:
                            break;

                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    rule.SetState_Scope1Expression(scope1);
                    rule.SetState_Scope2Expression(scope2);

                    MelnotroBoard.AddPCBObject(rule);
                }
            }
        }

        /// <summary>
        /// Rule import order: hole size rules and their drill pairs, clearances, widths,
        /// differential pairs, plane clearance, connect styles, manufacturing, short circuits,
        /// component clearance and via styles. Short-circuit import also adds regions to the board.
        /// </summary>
        private void ImportRules()
        {
            StartProgress($"Importing {Document.SrcFileName} ...");
            this.ImportHoleSizeConstraints();
            this.ImportClearanceConstraints();
            this.ImportRoutingWidthConstraints();
            this.ImportDiffPairRoutingRules();
            this.ImportPowerPlaneClearanceRules();
            this.ImportPowerPlaneConnectStyleRule();
            this.ImportPolygoneConnectStyleRule();
            this.ImportManufacturingRules();
            this.ImportShortCircuitRules();
            this.ImportComponentClearanceRules();
            this.ImportRoutingViaStyleRules();
            StopProgress($"Imported {Document.SrcFileName}");
        }

        /// <summary>
        /// Replaces the default routing via style with rules from every used through-hole footprint
        /// padstack of the source board: pad entries are grouped by pad name, and each pad name
        /// with its layers gives one rule through CreateRoutingViaStyleRule. Nothing happens, and
        /// the default stays, when the board uses no footprint padstacks.
        /// </summary>
        private void ImportRoutingViaStyleRules()
        {
            IEnumerable<PCBFootprintPadstack> allUsedFootprPadstacks = CRBoard.GetUsedFootprintPadstacks();
            if (!allUsedFootprPadstacks.Any()) return;

            //Remove default rule
            RemoveDefaultRule(RT_PCB.TRuleKind.eRule_RoutingViaStyle);

            foreach (PCBFootprintPadstack padstack in allUsedFootprPadstacks)
            {
                // Padstacks without a hole or not in THROUGH mode are skipped.
                if (padstack.Hole is null || padstack.ThroughMode != FootprintPadstackThroughMode.THROUGH) continue;

                Dictionary<String, HashSet<PCBLayer>> padLayersByPad = new Dictionary<String, HashSet<PCBLayer>>();
                Dictionary<String, PCBFootprintPad> pads = new Dictionary<String, PCBFootprintPad>();
                foreach (FootprintPadstackPadConnectStatus pair in padstack.PadSet)
                {
                    HashSet<PCBLayer> padLayers;
                    if (!padLayersByPad.TryGetValue(pair.Pad.Name, out padLayers))
                    {
                        padLayers = new HashSet<PCBLayer>();
                        padLayersByPad.Add(pair.Pad.Name, padLayers);
                    }

                    padLayers.Add(pair.Layer);

                    if (!pads.ContainsKey(pair.Pad.Name))
                    {
                        pads.Add(pair.Pad.Name, pair.Pad);
                    }
                }

                // All rules of one padstack share the name RoutingVias_ plus the padstack name,
                // one per distinct pad name.
                foreach (var padName in padLayersByPad.Keys)
                {
                    PCBFootprintPad pad = pads[padName];
                    var padLayers = padLayersByPad[padName];
                    var rule = this.CreateRoutingViaStyleRule(pad, padstack.Hole, padLayers, $"RoutingVias_{padstack.Name}");
                    if (rule != null)
                    {
                        this.MelnotroBoard.AddPCBObject(rule);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a via style rule whose width and hole width have equal minimum, preferred and
        /// maximum values taken from circle diameters: pad radius 0.3 and hole radius 0.15 give 0.6
        /// and 0.3 before conversion. Pads that are not exactly one circle give null.
        /// </summary>
        private IPCB_RoutingViaStyleRule CreateRoutingViaStyleRule(PCBFootprintPad pad, PCBFootprintHole hole, IEnumerable<PCBLayer> layers, string name)
        {
            if (pad.GeometryList.Count != 1)
            {
                return null;
            }

            if(!(pad.GeometryList.Single() is Circle))
            {
                return null;
            }

            Circle padGeometry = (Circle)pad.GeometryList.Single();

            var viaStyleRule = (IPCB_RoutingViaStyleRule)this.CreatePCBRule(TRuleKind.eRule_RoutingViaStyle);
            viaStyleRule.SetState_Name(name);

            var padSize = this.MelnotroCoord(padGeometry.R.Value * 2);
            viaStyleRule.SetState_MinWidth(padSize);
            viaStyleRule.SetState_PreferedWidth(padSize);
            viaStyleRule.SetState_MaxWidth(padSize);

            var holeSize = this.MelnotroCoord(hole.Circle.R.Value * 2);
            viaStyleRule.SetState_MinHoleWidth(holeSize);
            viaStyleRule.SetState_PreferedHoleWidth(holeSize);
            viaStyleRule.SetState_MaxHoleWidth(holeSize);

            // The scope is the layer expression for the pad's layers and may be a keyword such as
            // OnSignal.
            String scope1Expression = this.GetExpressionByLayers(layers);
            viaStyleRule.SetState_Scope1Expression(scope1Expression);

            return viaStyleRule;
        }

        /// <summary>
        /// For each region on a subconductive layer, finds the pads on its referred conductive
        /// layer whose centres lie inside the region, inside the region's own component or among
        /// free board pads. A copy of the region goes onto that conductive layer, on the first net
        /// found, and the found nets get a short-circuit rule that allows them.
        /// </summary>
        private void ImportShortCircuitRules()
        {
            var conductiveFilter = new Func<PCBLayer, Boolean>(layer => layer is PCBNonConductiveLayer && ((PCBNonConductiveLayer)layer).LayerType == NonConductiveLayerType.SUBCONDUCTIVE);

            var allLayers = new HashSet<PCBLayer>();
            this.Document.GetUsedLayers(allLayers);

            var subConductiveByLayer = new Dictionary<UInt32, global::PCB.V7_Layer>();
            var scopeLayerSet = global::PCB.IPCB_LayerSetUtilsHelper.EmptySet(global::PCB.IPCB_ServerInterfaceHelper.LayerSet(GlobalVars.PCBServer));

            foreach (var subConductiveLayer in allLayers.Where(conductiveFilter).Cast<PCBNonConductiveLayer>())
            {
                // Only the first referred conductive layer is used; a subconductive layer without
                // one is logged and skipped.
                var referedLayer = subConductiveLayer.ReferedConductiveLayers.FirstOrDefault();
                if (referedLayer == null)
                {
                    this.Document.LogWarning("Cannot find refered conductive layer for subConductive: " + subConductiveLayer.Name);
                    continue;
                }

                global::PCB.V7_Layer v7LayerSubCond;
                global::PCB.V7_Layer v7LayerOrigin;
                if (this.MelnotroLayerByZukenLayer(subConductiveLayer, out v7LayerSubCond) && this.MelnotroLayerByZukenLayer(referedLayer, out v7LayerOrigin))
                {
                    // The first subconductive layer mapping to a board layer decides its
                    // conductive layer; later ones with the same board layer are only added to the
                    // scope set.
                    scopeLayerSet.Include(v7LayerSubCond);
                    if (!subConductiveByLayer.ContainsKey(v7LayerSubCond.ID))
                    {
                        subConductiveByLayer.Add(v7LayerSubCond.ID, v7LayerOrigin);
                    }
                }
            }

            // Regions are collected first and the iterator is destroyed before any replica is
            // added to the board.
            var regions = new List<RT_PCB.IPCB_Region>();
            {
                //Get Regions
                var iterator = global::PCB.IPCB_BoardHelper.BoardIterator_Create(this.MelnotroBoard);
                try
                {
                    global::PCB.IPCB_BoardIteratorHelper.AddFilter_Method(iterator, RT_PCB.TIterationMethod.eProcessAll);
                    iterator.AddFilter_LayerSet(scopeLayerSet);
                    global::PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iterator, new global::PCB.TObjectSet() { RT_PCB.TObjectId.eRegionObject });
                    var pcbRegion = (RT_PCB.IPCB_Region)global::PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(iterator);
                    while (pcbRegion != null)
                    {
                        regions.Add(pcbRegion);
                        pcbRegion = (RT_PCB.IPCB_Region) global::PCB.IPCB_AbstractIteratorHelper.NextPCBObject(iterator);
                    }
                }
                finally
                {
                    global::PCB.IPCB_BoardHelper.BoardIterator_Destroy(this.MelnotroBoard, ref iterator);
                }

                foreach (var region in regions)
                {
                    var shortCircuitNets = new HashSet<String>();

                    var baseLetUsedName = new V7_Layer(region.GetState_V7Layer());
                    global::PCB.V7_Layer v7LayerOrigin;
                    // Regions come only from layers put into both scopeLayerSet and the map, so
                    // this lookup guards the pairing between the two.
                    if (!subConductiveByLayer.TryGetValue(baseLetUsedName.ID, out v7LayerOrigin))
                    {
                        throw new ZukenException($"Cannot find conductive layer by subconductive: {baseLetUsedName}.");
                    }

                    RT_PCB.IPCB_Net netUnderReg = null;
                    var newRegion = (RT_PCB.IPCB_Region)region.Replicate();
                    RT_PCB.IPCB_Component ownerCmp;
                    string domainObjName;
                    RT_PCB.IPCB_Pad newPad;
                    // A region inside a component searches that component's pads; a board region
                    // searches free pads only, using eProcessFree.
                    if (region.GetState_InComponent())
                    {
                        ownerCmp = region.GetState_Component();
                        domainObjName = ownerCmp.GetState_Name().GetState_Text();
                        var pcbGInterator = global::PCB.IPCB_GroupHelper.GroupIterator_Create(ownerCmp);
                        try
                        {
                            var scopeLayerSetV6 = global::PCB.IPCB_LayerSetUtilsHelper.EmptySet(global::PCB.IPCB_ServerInterfaceHelper.LayerSet(GlobalVars.PCBServer));
                            scopeLayerSetV6.Include(v7LayerOrigin);
                            pcbGInterator.AddFilter_LayerSet(scopeLayerSetV6);
                            global::PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(pcbGInterator, new global::PCB.TObjectSet() { RT_PCB.TObjectId.ePadObject });
                            newPad = (RT_PCB.IPCB_Pad)global::PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(pcbGInterator);
                            while (newPad != null)
                            {
                                var newPadGeo = global::PCB.IPCB_RegionHelper.GetGeometricPolygon(region);
                                // A pad counts when its centre point lies in the region's polygon;
                                // pad shapes are not compared.
                                if (PointInContour(newPad.GetState_XLocation(), newPad.GetState_YLocation(), newPadGeo))
                                {
                                    var ontoNetNme = global::PCB.IPCB_PrimitiveHelper.GetState_Net(newPad);
                                    if (ontoNetNme != null)
                                    {
                                        // The first net found becomes the replica's net; all nets
                                        // found go into the rule.
                                        if (netUnderReg == null)
                                            netUnderReg = ontoNetNme;
                                        shortCircuitNets.Add(ontoNetNme.GetState_Name());
                                    }
                                }
                                newPad = (RT_PCB.IPCB_Pad)global::PCB.IPCB_AbstractIteratorHelper.NextPCBObject(pcbGInterator);
                            }
                        }
                        finally { global::PCB.IPCB_GroupHelper.GroupIterator_Destroy(ownerCmp, ref pcbGInterator); }
                    }
                    else
                    {
                        domainObjName = "Board";
                        var pcbBoardIterator = global::PCB.IPCB_BoardHelper.BoardIterator_Create(this.MelnotroBoard);

                        try
                        {
                            var scopeLayerSetV6 = global::PCB.IPCB_LayerSetUtilsHelper.EmptySet(global::PCB.IPCB_ServerInterfaceHelper.LayerSet(GlobalVars.PCBServer));
                            scopeLayerSetV6.Include(v7LayerOrigin);
                            pcbBoardIterator.AddFilter_LayerSet(scopeLayerSetV6);
                            global::PCB.IPCB_BoardIteratorHelper.AddFilter_Method(pcbBoardIterator, RT_PCB.TIterationMethod.eProcessFree);
                            global::PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(pcbBoardIterator, new global::PCB.TObjectSet() { RT_PCB.TObjectId.ePadObject });
                            newPad = (RT_PCB.IPCB_Pad)global::PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(pcbBoardIterator);
                            while (newPad != null)
                            {
                                var newPadGeo = global::PCB.IPCB_RegionHelper.GetGeometricPolygon(region);
                                if (PointInContour(newPad.GetState_XLocation(), newPad.GetState_YLocation(), newPadGeo))
                                {
                                    var ontoNetNme = global::PCB.IPCB_PrimitiveHelper.GetState_Net(newPad);
                                    if (ontoNetNme != null)
                                    {
                                        if (netUnderReg == null)
                                            netUnderReg = ontoNetNme;
                                        shortCircuitNets.Add(ontoNetNme.GetState_Name());
                                    }
                                }
                                newPad = (RT_PCB.IPCB_Pad)global::PCB.IPCB_AbstractIteratorHelper.NextPCBObject(pcbBoardIterator);
                            }
                        }
                        finally { global::PCB.IPCB_BoardHelper.BoardIterator_Destroy(this.MelnotroBoard, ref pcbBoardIterator); }
                    }

                    if (netUnderReg != null)
                    {
                        SetNetToPrimitive(newRegion, netUnderReg);
                    }
                    this.SetLayer(newRegion, v7LayerOrigin);
                    // The replica is added to the board whether or not any net was found.
                    this.AddPrimitiveToContainer(this.MelnotroBoard, newRegion);

                    if (shortCircuitNets.Any())
                    {
                        // Board regions give rules named ShortCircuitComponent_Board; several
                        // regions in one component give rules with the same name.
                        this.CreateShortCircuitRuleFromNets(shortCircuitNets, $"ShortCircuitComponent_{domainObjName}");
                    }
                }
            }
        }

        /// <summary>
        /// Adds a short-circuit rule that allows shorts among the given nets, using the same InNet
        /// expression for both scopes; an empty set adds nothing.
        /// </summary>
        private void CreateShortCircuitRuleFromNets(HashSet<String> shortCircuitNets, string name = null)
        {
            if (!shortCircuitNets.Any()) return;
            var netShortExp = this.GetExpressionByNets(shortCircuitNets);
            var shortCircuitRule = (RT_PCB.IPCB_ShortCircuitConstraint)this.CreatePCBRule(RT_PCB.TRuleKind.eRule_ShortCircuit);
            shortCircuitRule.SetState_Allowed(true);
            shortCircuitRule.SetState_Scope1Expression(netShortExp);
            shortCircuitRule.SetState_Scope2Expression(netShortExp);
            if (!String.IsNullOrEmpty(name)) shortCircuitRule.SetState_Name(name);

            this.MelnotroBoard.AddPCBObject(shortCircuitRule);
        }

        /// <summary>
        /// Gives every polygon on the board a pour index from 1 upward, ordered by layer and then
        /// by CompareRect on their bounding rectangles, and then sends the repour-all command to
        /// the current view. Without a current view the indexes are set but no repour is requested.
        /// </summary>
        private void RebuildPolygons()
        {
            //Sort polygons by layer and rectangle size
            var polygonIterator = global::PCB.IPCB_BoardHelper.BoardIterator_Create(this.MelnotroBoard);
            try
            {
                global::PCB.IPCB_BoardIteratorHelper.AddFilter_Method(polygonIterator, RT_PCB.TIterationMethod.eProcessAll);
                global::PCB.IPCB_AbstractIteratorHelper.AddFilter_LayerSet(polygonIterator, global::PCB.PCBConstant.V6AllLayersSet);
                global::PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(polygonIterator, new global::PCB.TObjectSet() { RT_PCB.TObjectId.ePolyObject });

                List<RT_PCB.IPCB_Polygon> polygons = new List<RT_PCB.IPCB_Polygon>();
                var polygon = (RT_PCB.IPCB_Polygon)global::PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(polygonIterator);
                while (polygon is not null)
                {
                    polygons.Add(polygon);
                    polygon = (RT_PCB.IPCB_Polygon) global::PCB.IPCB_AbstractIteratorHelper.NextPCBObject(polygonIterator);
                }

                // Polygons on lower layer values come first; within one layer the rectangle
                // comparison decides.
                polygons.Sort((polygone1, polygone2) =>
                {
                    RT_PCB.TV6_Layer v6Layer1 = global::PCB.IPCB_PrimitiveHelper.GetState_Layer(polygone1);
                    RT_PCB.TV6_Layer v6Layer2 = global::PCB.IPCB_PrimitiveHelper.GetState_Layer(polygone2);
                    if (v6Layer1 > v6Layer2) return 1;
                    if (v6Layer1 < v6Layer2) return -1;

                    global::PCB.CoordRect polyRect1 = global::PCB.IPCB_PrimitiveHelper.BoundingRectangle(polygone1);
                    global::PCB.CoordRect polyRect2 = global::PCB.IPCB_PrimitiveHelper.BoundingRectangle(polygone2);
                    return CompareRect(polyRect1, polyRect2);
                });

                Int32 pourIndex = 1;
                foreach (RT_PCB.IPCB_Polygon poly in polygons)
                {
                    poly.SetState_PourIndex(pourIndex);
                    pourIndex++;
                }
            }
            finally
            {
                global::PCB.IPCB_BoardHelper.BoardIterator_Destroy(this.MelnotroBoard, ref polygonIterator);
            }

            //Rebuild polygons
            var view = global::DXP.IClientHelper.GetCurrentView(GlobalVars.Client);
            if (view is null) return;
            global::DXP.Utils.MessageRouterSendCommandToModule("PCB:ChangeObject", "Action=RepourAllPolygons", view);
        }

        /// <summary>
        /// Orders two bounding rectangles: mutual IsRectOnOrIn gives 0, a one-way IsRectOnOrIn
        /// result decides by direction, and otherwise the smaller area comes first. Example: 10 by
        /// 20 (200) sorts before 15 by 15 (225).
        /// </summary>
        private Int32 CompareRect(global::PCB.CoordRect polygoneRect1, global::PCB.CoordRect polygoneRect2)
        {
            if (CoordRectHelper.IsRectOnOrIn(polygoneRect1, polygoneRect2) && CoordRectHelper.IsRectOnOrIn(polygoneRect2, polygoneRect1)) return 0;
            if (CoordRectHelper.IsRectOnOrIn(polygoneRect1, polygoneRect2)) return 1;
            if (CoordRectHelper.IsRectOnOrIn(polygoneRect2, polygoneRect1)) return -1;

            double area1 = 1.0 * CoordRectHelper.Width(polygoneRect1) * CoordRectHelper.Height(polygoneRect1);
            double area2 = 1.0 * CoordRectHelper.Width(polygoneRect2) * CoordRectHelper.Height(polygoneRect2);
            if (area1 < area2) return -1;
            if (area1 > area2) return 1;
            return 0;
        }

        /// <summary>
        /// Turns off DRC for the default silk-to-solder-mask and silk-to-silk rules, then, for
        /// solder resist rules with a value, adds a disabled silk-to-silk rule for resist-to-resist
        /// pairs and a minimum solder mask sliver rule for resist-to-conductor pairs, each time
        /// removing one existing rule of that kind first.
        /// </summary>
        private void ImportManufacturingRules()
        {

            //Disable default silk to solder mask clearance rule
            var _existingRule = FindExistingRuleByKind(RT_PCB.TRuleKind.eRule_SilkToSolderMaskClearance);
            // Both defaults are disabled even when the board has no design rules.
            if (_existingRule != null)
            {
                _existingRule.SetState_DRCEnabled(false);
            }

            //Disable default silk to silk clearance rule
            _existingRule = FindExistingRuleByKind(RT_PCB.TRuleKind.eRule_SilkToSilkClearance);
            if (_existingRule != null)
            {
                _existingRule.SetState_DRCEnabled(false);
            }

            if (CRBoard.DesignRules is null)
                return;

            foreach (PCBRuleClearance clearance in CRBoard.DesignRules.SolderResistRules)
            {
                RuleElement firstScopeElement = clearance.Elements.FirstOrDefault();
                // First and last elements are compared, so a rule with a single element uses it
                // for both.
                RuleElement secondScopeElement = clearance.Elements.LastOrDefault();

                if (clearance.Value is not null && firstScopeElement == RuleElement.SOLDERRESIST && secondScopeElement == RuleElement.SOLDERRESIST)
                {
                    RemoveDefaultRule(RT_PCB.TRuleKind.eRule_SilkToSilkClearance);

                    var rule = (RT_PCB.IPCB_SilkToSilkClearanceRule)CreatePCBRule(RT_PCB.TRuleKind.eRule_SilkToSilkClearance);
                    rule.SetState_SilkToSilkClearance(MelnotroValueByRuleValue(clearance.Value.Value));
                    rule.SetState_DRCEnabled(false);

                    MelnotroBoard.AddPCBObject(rule);
                }


                if (clearance.Value is not null && firstScopeElement == RuleElement.SOLDERRESIST && secondScopeElement == RuleElement.CONDUCTOR)
                {
                    RemoveDefaultRule(RT_PCB.TRuleKind.eRule_MinimumSolderMaskSliver);

                    var rule = (RT_PCB.IPCB_MinimumSolderMaskSliverRule)CreatePCBRule(RT_PCB.TRuleKind.eRule_MinimumSolderMaskSliver);
                    rule.SetState_MinSolderMaskSliver(MelnotroValueByRuleValue(clearance.Value.Value));

                    MelnotroBoard.AddPCBObject(rule);
                }
            }
        }

        /// <summary>
        /// Replaces the default hole size rule with one unscoped rule for the default padstack and
        /// one rule per qualified padstack scoped to its drill pair. Each rule fixes minimum and
        /// maximum to the hole diameter converted in the footprint library's units.
        /// </summary>
        private void ImportHoleSizeConstraints()
        {
            if (CRBoard.DesignRules is null) return;

            //Remove default hole size constraint
            RemoveDefaultRule(RT_PCB.TRuleKind.eRule_MaxMinHoleSize);

            if (!String.IsNullOrEmpty(CRBoard.DesignRules.DefaultPadstack))
            {
                PCBFootprintLibrary footprintLibrary;
                var footprintPadstack = this.Project.FindFootprintPadstack(CRBoard.DesignRules.DefaultPadstack, this.CRBoard, out footprintLibrary);
                // Only padstacks with a hole of positive radius give a rule; radius 0.4 gives a
                // fixed hole size of 0.8 before conversion.
                if (footprintPadstack.Hole is not null && footprintPadstack.Hole.Circle.R.Value > 0)
                {

                    int holeSize = ZukenCoordToMelnotroCoord(footprintPadstack.Hole.Circle.R.Value * 2, footprintLibrary.Unit);

                    var maxMinHoleSizeConstraint = (RT_PCB.IPCB_MaxMinHoleSizeConstraint)CreatePCBRule(RT_PCB.TRuleKind.eRule_MaxMinHoleSize);
                    maxMinHoleSizeConstraint.SetState_AbsoluteValues(true);
                    maxMinHoleSizeConstraint.SetState_MinLimit(holeSize);
                    maxMinHoleSizeConstraint.SetState_MaxLimit(holeSize);
                    maxMinHoleSizeConstraint.SetState_Name($"Hole Size (Default)");

                    MelnotroBoard.AddPCBObject(maxMinHoleSizeConstraint);
                }
            }

            foreach (PCBQualifiedPadstack cmdQualifiedPadstack in CRBoard.DesignRules.QualifiedPadstacks)
            {
                PCBFootprintLibrary footprintLibrary;
                PCBFootprintPadstack footprintPadstack = this.Project.FindFootprintPadstack(cmdQualifiedPadstack.Name, this.CRBoard, out footprintLibrary);

                if (footprintPadstack.Hole is not null && footprintPadstack.Hole.Circle.R.Value > 0)
                {

                    // From and To are layer numbers looked up by their decimal text among the
                    // conductive layers.
                    var conductive1 = (PCBConductiveLayer)CRBoard.Layers.GetByName(LayerClass.Conductive, cmdQualifiedPadstack.From.ToString());
                    var conductive2 = (PCBConductiveLayer)CRBoard.Layers.GetByName(LayerClass.Conductive, cmdQualifiedPadstack.To.ToString());

                    global::PCB.V7_Layer jayer1;
                    MelnotroLayerByZukenLayer(conductive1, out jayer1);

                    global::PCB.V7_Layer jayer2;
                    MelnotroLayerByZukenLayer(conductive2, out jayer2);

                    if (jayer1 != null && jayer2 != null)
                    {
                        // The drill pair's description names the rule and its InDrillLayerPair
                        // scope, so the pair must be registered before the rule refers to it.
                        String pairName = this.AddLayerPair(jayer1, jayer2).GetState_Description();

                        int holeSize = ZukenCoordToMelnotroCoord(footprintPadstack.Hole.Circle.R.Value * 2, footprintLibrary.Unit);

                        var maxMinHoleSizeConstraint = (RT_PCB.IPCB_MaxMinHoleSizeConstraint)CreatePCBRule(RT_PCB.TRuleKind.eRule_MaxMinHoleSize);
                        maxMinHoleSizeConstraint.SetState_AbsoluteValues(true);
                        maxMinHoleSizeConstraint.SetState_MinLimit(holeSize);
                        maxMinHoleSizeConstraint.SetState_MaxLimit(holeSize);
                        maxMinHoleSizeConstraint.SetState_Name($"Hole Size ({pairName})");
                        maxMinHoleSizeConstraint.SetState_Scope1Expression($"InDrillLayerPair('{pairName}')");

                        MelnotroBoard.AddPCBObject(maxMinHoleSizeConstraint);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first rule of the given kind found on the board and reports whether one was
        /// found; other rules of that kind stay.
        /// </summary>
        private Boolean RemoveDefaultRule(RT_PCB.TRuleKind ruleKind)
        {
            var defaultClearanceRule = FindExistingRuleByKind(ruleKind);
            if (defaultClearanceRule is not null)
            {
                MelnotroBoard.RemovePCBObject(defaultClearanceRule);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a new rule from the server's factory; callers add it to the board themselves.
        /// </summary>
        private RT_PCB.IPCB_Rule CreatePCBRule(RT_PCB.TRuleKind ruleKind)
        {
            return global::PCB.IPCB_ServerInterfaceHelper.PCBRuleFactory(GlobalVars.PCBServer, ruleKind);
        }

        private int MelnotroValueByRuleValue(double value)
        {
            // Rule values are multiplied by 100000 before the usual coordinate conversion. For
            // example, 0.002 becomes 200 source units, which MelnotroCoord then converts. Every
            // design-rule width, gap and clearance goes through this, so changing the factor
            // rescales all imported rules together.
            return MelnotroCoord(value * 100000);
        }

        /// <summary>
        /// Returns the first rule of the given kind found by walking all rule objects, or null; the
        /// finally block destroys the iterator on the early return too.
        /// </summary>
        private RT_PCB.IPCB_Rule FindExistingRuleByKind(RT_PCB.TRuleKind ruleKind)
        {
            RT_PCB.IPCB_BoardIterator boardIterator = global::PCB.IPCB_BoardHelper.BoardIterator_Create(MelnotroBoard);
            try
            {
                global::PCB.IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, RT_PCB.TIterationMethod.eProcessAll);
                global::PCB.IPCB_AbstractIteratorHelper.AddFilter_LayerSet(boardIterator, global::PCB.PCBConstant.V6AllLayersSet);
                global::PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new global::PCB.TObjectSet() { RT_PCB.TObjectId.eRuleObject });

                RT_PCB.IPCB_Rule gp = global::PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator) as RT_PCB.IPCB_Rule;
                while (gp is not null)
                {
                    if (PCB.IPCB_RuleHelper.GetState_RuleKind(gp) == ruleKind)
                    {
                        return gp;
                    }
                    gp = global::PCB.IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator) as RT_PCB.IPCB_Rule;
                }
            }
            finally
            {
                global::PCB.IPCB_BoardHelper.BoardIterator_Destroy(MelnotroBoard, ref boardIterator);
            }

            return null;
        }

        /// <summary>
        /// Replaces the default power plane connect style with a direct-connect rule on every
        /// import, whether or not the source has design rules.
        /// </summary>
        private void ImportPowerPlaneConnectStyleRule()
        {
            //Remove default power plane connect style rule
            RemoveDefaultRule(RT_PCB.TRuleKind.eRule_PowerPlaneConnectStyle);

            var psCSR = (RT_PCB.IPCB_PowerPlaneConnectStyleRule)CreatePCBRule(RT_PCB.TRuleKind.eRule_PowerPlaneConnectStyle);
            PCB.IPCB_PowerPlaneConnectStyleRuleHelper.SetState_PlaneConnectStyle(psCSR, TPlaneConnectStyle.eDirectConnectToPlane);

            MelnotroBoard.AddPCBObject(psCSR);
        }

        /// <summary>
        /// Replaces the default polygon connect style with a direct-connect rule on every import.
        /// </summary>
        private void ImportPolygoneConnectStyleRule()
        {
            //Remove default polygon connect style rule
            RemoveDefaultRule(RT_PCB.TRuleKind.eRule_PolygonConnectStyle);

            var psCSR = (RT_PCB.IPCB_PolygonConnectStyleRule)CreatePCBRule(RT_PCB.TRuleKind.eRule_PolygonConnectStyle);
            PCB.IPCB_PolygonConnectStyleRuleHelper.SetState_ConnectStyle(psCSR, TPlaneConnectStyle.eDirectConnectToPlane);

            MelnotroBoard.AddPCBObject(psCSR);
        }

        /// <summary>
        /// Replaces the default differential pair rule with one whose widths, gaps and uncoupled
        /// length come from the fixed millimetre values below, set for every used conductive layer
        /// that maps to a board layer.
        /// </summary>
        private void ImportDiffPairRoutingRules()
        {
            //Remove default differential pairs routing rule
            RemoveDefaultRule(RT_PCB.TRuleKind.eRule_DifferentialPairsRouting);

            var minWidth = 0.381;
            var prefWidth = 0.381;
            var maxWidth = 0.381;
            var minGap = 0.254;
            var prefGap = 0.254;
            var maxGap = 0.254;
            var maxUncoupledLength = 12.7;

            var rule = (RT_PCB.IPCB_DifferentialPairsRoutingRule)CreatePCBRule(RT_PCB.TRuleKind.eRule_DifferentialPairsRouting);

            foreach (PCBConductiveLayer layer in LayerUtilites.GetUsedLayersFromDocument(Document).OfType<PCBConductiveLayer>())
            {

                global::PCB.V7_Layer melnotroLayer;
                if (MelnotroLayerByZukenLayer(layer, out melnotroLayer))
                {
                    rule.SetState_MinWidth(melnotroLayer, global::EDP.Utils.MMsToCoord(minWidth));
                    rule.SetState_PreferedWidth(melnotroLayer, global::EDP.Utils.MMsToCoord(prefWidth));
                    rule.SetState_MaxWidth(melnotroLayer, global::EDP.Utils.MMsToCoord(maxWidth));
                    rule.SetState_MinGap(melnotroLayer, global::EDP.Utils.MMsToCoord(minGap));
                    rule.SetState_PreferedGap(melnotroLayer, global::EDP.Utils.MMsToCoord(prefGap));
                    rule.SetState_MaxGap(melnotroLayer, global::EDP.Utils.MMsToCoord(maxGap));
                }
            }

            rule.SetState_MaxUncoupledLength(global::EDP.Utils.MMsToCoord(maxUncoupledLength));

            MelnotroBoard.AddPCBObject(rule);
        }

        /// <summary>
        /// Replaces the default width rule with one MaxMinWidth rule. With a default trace stack,
        /// each of its units sets minimum, preferred and maximum widths on its layer from source
        /// values; without one, every used conductive layer gets the fixed millimetre width below.
        /// Without design rules the default stays.
        /// </summary>
        private void ImportRoutingWidthConstraints()
        {
            if (CRBoard.DesignRules is null) return;

            //Remove default width constraint
            RemoveDefaultRule(RT_PCB.TRuleKind.eRule_MaxMinWidth);

            //Set rule
            var maxMinWidthConstraintRule = (RT_PCB.IPCB_MaxMinWidthConstraint)CreatePCBRule(RT_PCB.TRuleKind.eRule_MaxMinWidth);
            PCBTraceRuleStack defaultTraceRuleStack = CRBoard.DesignRules.DefaultTraceRuleStack;
            if (defaultTraceRuleStack is not null)
            {
                foreach (PCBTraceRuleUnit unit in defaultTraceRuleStack.Items.Values)
                {
                    // The unit's layer number is looked up by its decimal text among the
                    // conductive layers.
                    var zukenLayer = (PCBConductiveLayer)this.Document.Layers.GetByName(LayerClass.Conductive, unit.Layer.ToString());

                    double minWireWidth = unit.MinWireWidth.Value;
                    double prefWireWidth = unit.Width.Value;
                    double maxWireWidth = unit.MaxWireWidth.Value;

                    // Widths are made to rise in order: minimum 0.1, width 0.08 and maximum 0.09
                    // become 0.1, 0.1 and 0.1.
                    if (prefWireWidth < minWireWidth) prefWireWidth = minWireWidth;
                    if (maxWireWidth < prefWireWidth) maxWireWidth = prefWireWidth;

                    global::PCB.V7_Layer melnotroLayer;
                    if (MelnotroLayerByZukenLayer(zukenLayer, out melnotroLayer))
                    {
                        maxMinWidthConstraintRule.SetState_MinWidth(melnotroLayer, MelnotroValueByRuleValue(minWireWidth));
                        maxMinWidthConstraintRule.SetState_FavoredWidth(melnotroLayer, MelnotroValueByRuleValue(prefWireWidth));
                        maxMinWidthConstraintRule.SetState_MaxWidth(melnotroLayer, MelnotroValueByRuleValue(maxWireWidth));
                    }
                }
            }
            else
            {
                // These fallback values are millimetres and go through MMsToCoord, unlike the
                // stack values above, which go through MelnotroValueByRuleValue.
                var minWireWidth = 0.254;
                var prefWireWidth = 0.254;
                var maxWireWidth = 0.254;

                foreach (PCBConductiveLayer layer in LayerUtilites.GetUsedLayersFromDocument(Document).OfType<PCBConductiveLayer>())
                {

                    global::PCB.V7_Layer melnotroLayer;
                    if (MelnotroLayerByZukenLayer(layer, out melnotroLayer))
                    {
                        maxMinWidthConstraintRule.SetState_MinWidth(melnotroLayer, global::EDP.Utils.MMsToCoord(minWireWidth));
                        maxMinWidthConstraintRule.SetState_FavoredWidth(melnotroLayer, global::EDP.Utils.MMsToCoord(prefWireWidth));
                        maxMinWidthConstraintRule.SetState_MaxWidth(melnotroLayer, global::EDP.Utils.MMsToCoord(maxWireWidth));
                    }
                }
            }


            // One rule carries the widths for all layers and is added even when no layer mapped.
            MelnotroBoard.AddPCBObject(maxMinWidthConstraintRule);
        }
    }
}
