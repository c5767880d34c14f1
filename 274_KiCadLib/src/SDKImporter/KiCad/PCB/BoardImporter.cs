/*
 * Converts a parsed KiCad board into a new PCB document through the PCB server API. Run creates
 * and saves the destination document, prepares layers, units, offsets and default rules, and then
 * imports nets, net classes and every primitive. ImportPrimitive sends each primitive to a
 * per-type method. While primitives are imported, closed contours on the layer whose ID is 56 are
 * sorted: the one with the largest area becomes the board outline and the others become cutouts.
 * Pad and net-class clearances gather in the inherited Rules collection and become constraints in
 * the final rule pass. A second modify pass repours polygons in layer and containment order, and
 * the document is then saved, reopened and counted for analytics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DXP;
using EDP;
using KiCadLib;
using KiCadLib.PCB;
using KiCadStringUtil;
using LayerUtilites = SDKImporter.KiCad.PCB.LayerUtilites;
using PCB;
using CoordRect = PCB.CoordRect;
using PCBLine = KiCadLib.PCB.PCBLine;
using PCBArc = KiCadLib.PCB.PCBArc;
using PCBRect = KiCadLib.PCB.PCBRect;
using PCBCircle = KiCadLib.PCB.PCBCircle;
using PCBText = KiCadLib.PCB.PCBText;
using PCBVia = KiCadLib.PCB.PCBVia;
using PCBComponent = KiCadLib.PCB.PCBComponent;
using PCBSymbolPad = KiCadLib.PCB.PCBSymbolPad;
using PCBZone = KiCadLib.PCB.PCBZone;
using PCBGrPolygone = KiCadLib.PCB.PCBGrPolygone;
using PCBDimension = KiCadLib.PCB.PCBDimension;
using PcbDimensionFormat = KiCadLib.PCB.PcbDimensionFormat;
using PCBNet = KiCadLib.PCB.PCBNet;
using PCBSymbolText = KiCadLib.PCB.PCBSymbolText;
using PCBLayer = KiCadLib.PCB.PCBLayer;
using PCBPrimitive = KiCadLib.PCB.PCBPrimitive;
using PCBPrimitiveList = KiCadLib.PCB.PCBPrimitiveList;
using PCBNonConductiveLayer = KiCadLib.PCB.PCBNonConductiveLayer;
using PCBConductiveLayer = KiCadLib.PCB.PCBConductiveLayer;
using PCBBoard = KiCadLib.PCB.PCBBoard;
using PCBBoardOutline = KiCadLib.PCB.PCBBoardOutline;
using PCBNetClass = KiCadLib.PCB.PCBNetClass;
using SDKImporter;
using SDKImporter.Common;
using SDKImporter.Common.Geometry;
using SDKImporter.LogReport;
using SDKImporter.PCB;
using StringUtils = KiCadStringUtil.StringUtils;
using TNetScope = RT_PCB.TNetScope;
using TObjectId = RT_PCB.TObjectId;


namespace SDKImporter.KiCad.PCB
{

    #region Importer

    /// <summary>
    /// The fields hold state that is filled while primitives are imported and read afterwards by
    /// the cutout, outline and rule steps of Run. The class also overrides base hooks for pads,
    /// surfaces and lines so it can capture outline contours and pad clearances as they pass
    /// through.
    /// </summary>
    internal class BoardImporter : PCBDocumentImporter
    {
       /// <summary>
       /// Drill pairs already added to the board, compared by IDPair equality, so each low/high
       /// pair is added to the board once; Run clears the list after the rule pass.
       /// </summary>
       readonly List<IDPair> addedLayerPairs = new List<IDPair>();
       /// <summary>
       /// Board nets keyed by the full, untruncated KiCad net name, filled by ImportNets. Nets with
       /// empty names never get an entry, so lookups for them return null.
       /// </summary>
       readonly Dictionary<string, IPCB_Net> nets = new Dictionary<string, IPCB_Net>();
       /// <summary>
       /// Closed contours on the layer with ID 56 that lost the largest-area contest, including
       /// outlines that a larger contour later replaced; BuildBoardCutouts turns each one into a
       /// cutout region.
       /// </summary>
       readonly List<IPCB_Contour> boardCutouts = new List<IPCB_Contour>();
       /// <summary>
       /// One pad class per distinct clearance value, keyed by the exact double, so two values that
       /// differ only in the last digits produce two separate classes and rules.
       /// </summary>
       readonly Dictionary<double, IPCB_ObjectClass> padClassesCash = new Dictionary<double, IPCB_ObjectClass>();

       /// <summary>
       /// Null until Run looks up the board of the new document, and set to null again while the
       /// saved document is closed and reopened.
       /// </summary>
       private IPCB_Board melnotroBoard;
       /// <summary>
       /// Largest contour found so far on the layer with ID 56, together with its area;
       /// BuildBoardOutline reads it, and Run then drops it.
       /// </summary>
       private PCBBoardOutline boardOutline;

       public BoardImporter(Project project, PCBBoard board, ImporterOptions options)
                            : base (project, board, options)
       {

       }

       protected override string FileFormat
       {
           get
           {
               return "PCB Binary Files";
           }
       }

       protected override IPCB_Board MelnotroBoard
       {
           get
           {
               return melnotroBoard;
           }
       }

       /// <summary>
       /// The base Document cast to a KiCad board; if the base holds any other document type, the
       /// cast throws InvalidCastException.
       /// </summary>
       private PCBBoard KiCadBoard { get { return (PCBBoard)Document; } }

        /// <summary>
        /// Run passes this kind string when it reopens the saved document by path.
        /// </summary>
        protected override string DocKind
        {
            get
            {
                return "PCB";
            }
        }

       /// <summary>
       /// Walks a board iterator filtered to all layers and the given object set and counts what it
       /// yields, so a board with no matching objects returns 0. The iterator is destroyed in
       /// finally, so it is released even when a call throws.
       /// </summary>
       private int BoardEntityCount(IPCB_Board board, TObjectSet objectSet)
       {
           int count = 0;

           IPCB_BoardIterator boardIter = IPCB_BoardHelper.BoardIterator_Create(board);

           try
           {
               boardIter.AddFilter_AllLayers();
               boardIter.AddFilter_ObjectSet(objectSet);

               IPCB_Primitive primitive = boardIter.FirstPCBObject();

               while (primitive != null)
               {
                   count++;
                   primitive = boardIter.NextPCBObject();
               }
           }
           finally
           {
               IPCB_BoardHelper.BoardIterator_Destroy(board, ref boardIter);
           }

           return count;
       }

       /// <summary>
       /// Each count is reported under a key prefixed with featureName. Components are counted
       /// twice: once for the plain count and once for the density.
       /// </summary>
       public void FillMonitorPCBData(IAnalyticsMonitor monitor, IPCB_Board board, string featureName)
       {
           monitor.TrackFeatureValue(
               "Importers",
               featureName + ".PCBBoard.Count.Components",
               BoardEntityCount(
                   board,
                   new TObjectSet { TObjectId.eComponentObject }));
           monitor.TrackFeatureValue(
               "Importers",
               featureName + ".PCBBoard.Count.Nets",
               BoardEntityCount(
                   board,
                   new TObjectSet { TObjectId.eNetObject }));
           monitor.TrackFeatureValue(
               "Importers",
               featureName + ".PCBBoard.Count.Pads",
               BoardEntityCount(
                   board,
                   new TObjectSet { TObjectId.ePadObject }));
           monitor.TrackFeatureValue(
               "Importers",
               featureName + ".PCBBoard.Count.Polygons",
               BoardEntityCount(
                   board,
                   new TObjectSet { TObjectId.ePolyObject }));
           monitor.TrackFeatureValue(
               "Importers",
               featureName + ".PCBBoard.Count.Rules",
               BoardEntityCount(
                   board,
                   new TObjectSet { TObjectId.eRuleObject }));
           // The divisor is the area of a 1000 by 1000 mil square, which is one square inch. The
           // leading 1.0 makes the product be computed in double. Example: an outline of 2 by 3
           // inches gives boardSize 6.
           double area = 1.0 * EDP.Utils.MilsToCoord(1000) * EDP.Utils.MilsToCoord(1000);
           double boardSize = board.GetState_BoardOutline().GetState_AreaSize() / area;
           monitor.TrackFeatureValue(
              "Importers",
              featureName + ".PCBBoard.Size.Area",
              Convert.ToInt32(boardSize));

           // Density is components per square inch, rounded by Convert.ToInt32 to the nearest
           // integer, with halves going to the even value. Example: 15 components on 6 square
           // inches gives 2.5, which is reported as 2. A zero board area yields infinity or NaN,
           // and Convert.ToInt32 rejects both with OverflowException.
           monitor.TrackFeatureValue(
               "Importers",
               featureName + ".PCBBoard.Size.ComponentDensity",
               Convert.ToInt32(
                   BoardEntityCount(
                       board,
                       new TObjectSet { TObjectId.eComponentObject }) / boardSize));
       }

       /// <summary>
       /// Runs two modify passes on the destination board. The first sets up the board and imports
       /// all data; the second repours polygons. Each pass ends by showing the document,
       /// post-processing and saving it. Only ImporterException is caught and logged. Any other
       /// exception leaves Run after the finally blocks, which still save the document and restore
       /// the online DRC setting.
       /// </summary>
       public override void Run(IHandler_Status importStatus)
       {
           base.Run(importStatus);
           ILogSection importLogSection = Document.AddLogSection(string.Format("Import Document - {0}", GetDestFileName(null)));

           DXP.GlobalVars.AnalyticsMonitor.TrackFeatureStart(
               "Importers",
               "KiCAD.PCB.ImportDuration");

           // Reads the user's online DRC flag before import turns it off; the outer finally writes
           // this value back.
           var online = GlobalVars.PCBServer.GetState_SystemOptions().GetState_DoOnlineDRC();
           try
           {
               string dstFileName = GetDestFileName(null);
               IServerDocument dstDocument = ImporterUtils.CreatePcbDocument(
                   dstFileName, Options.BaseFolder, Document.SrcFileName);
               // Saves the empty document right after it is created, before the board is looked up
               // by its file name.
               SaveDocument(dstDocument);

               string importPcbDestDocumentFullPath = dstDocument.GetFileName();
               // The document is added to the project only when a workspace project is attached.
               if (Project.WSMProject != null)
               {
                   Project.WSMProject.DM_AddSourceDocument(dstDocument.GetFileName());
               }

               melnotroBoard = IPCB_ServerInterfaceHelper.GetPCBBoardByPath(GlobalVars.PCBServer, dstFileName);

               dstDocument.Focus();

               MelnotroBoard.SetState_SystemValid("Polygon", false);

               GlobalVars.PCBServer.PreProcess();

               // Online DRC stays off for the whole import; it is restored only in the outer
               // finally.
               GlobalVars.PCBServer.GetState_SystemOptions().SetState_DoOnlineDRC(false);

               StartProgress(String.Format("Importing data {0} ...", Document.SrcFileName));

               MelnotroBoard.BeginModify();
               try
               {
                   /* Prepare Melnotro PCB Doc */
                   SetupLayers();
                   // Layer colors are set only in viewer mode; every other setup step runs in both
                   // modes.
                   if (Options.InViewerMode == true)
                   {
                       SetupLayerColors();
                   }
                   SetBoardDisplayUnits();
                   // The board-level primitive offset is pushed here, before any net or primitive
                   // is imported. Component import later pushes and revokes its own offset on top
                   // of it.
                   SetBoardOffsets();
                   // Removes the default rules of four kinds before import, so the rule pass can
                   // add its own rules of those kinds without duplicates.
                   RemoveDefaultRules();

                   /* Import data */
                   ImportNets(importLogSection);
                   // Net classes come after nets because their members are found through the nets
                   // dictionary. Primitives come after both, so AddPrimitiveToContainer can attach
                   // nets.
                   ImportNetClasses(importLogSection);
                   ImportPrimitives(MelnotroBoard, Document.Container.Primitives, importLogSection);

                   // The cutouts and the outline are built only after all primitives are imported,
                   // because the surface and line overrides fill boardCutouts and boardOutline
                   // during ImportPrimitives. Both are cleared right after use.
                   BuildBoardCutouts();
                   boardCutouts.Clear();

                   BuildBoardOutline();
                   boardOutline = null;

                   // The sheet size comes from the KiCad container rectangle, not from the board
                   // outline.
                   SetSheetOptions();
                   addedLayerPairs.Clear();
                   // Rules are imported last. AddClearenceRules reads the pad classes and
                   // net-class clearances gathered during the import steps above.
                   ImportRules();
                   MelnotroBoard.RebuildPadCaches();
               }
               finally
               {
                   // EndModify, showing and saving run in finally, so a failed import still leaves
                   // a shown, saved document.
                   MelnotroBoard.EndModify();

                   GlobalVars.Client.ShowDocument(dstDocument);
                   dstDocument.Focus();

                   GlobalVars.PCBServer.PostProcess();
                   SaveDocument(dstDocument);
                   StopProgress(String.Format("Imported {0}", Document.SrcFileName));
               }

               StartProgress(String.Format("Rebuild polygons for {0} ...", Document.SrcFileName));
               GlobalVars.PCBServer.PreProcess();
               MelnotroBoard.BeginModify();
               try
               {
                   // Polygons are repoured only outside viewer mode; pad caches are rebuilt in
                   // both modes.
                   if (Options.InViewerMode == false)
                   {
                       RebuildPolygons();
                   }
                   MelnotroBoard.RebuildPadCaches();
               }
               finally
               {
                   MelnotroBoard.EndModify();

                   GlobalVars.Client.ShowDocument(dstDocument);
                   dstDocument.Focus();

                   GlobalVars.PCBServer.PostProcess();
                   SaveDocument(dstDocument);

                   // The document is closed and opened again from the saved path, and the board is
                   // looked up anew, so the statistics below read the saved board. If reopening
                   // fails, melnotroBoard stays null and the statistics are skipped.
                   melnotroBoard = null;

                   GlobalVars.Client.CloseDocument(dstDocument);
                   dstDocument = IClientHelper.OpenDocument(
                       GlobalVars.Client, DocKind, importPcbDestDocumentFullPath);

                   if (dstDocument != null)
                   {
                       GlobalVars.Client.ShowDocument(dstDocument);
                       dstDocument.Focus();

                       SaveDocument(dstDocument);

                       melnotroBoard = IPCB_ServerInterfaceHelper.GetPCBBoardByPath(GlobalVars.PCBServer, importPcbDestDocumentFullPath);
                   }

                   StartProgress(String.Format("Finished {0} ...", Document.SrcFileName));
               }

               // Duration tracking stops here, so the statistics walk that follows is not part of
               // the timed span.
               DXP.GlobalVars.AnalyticsMonitor.TrackFeatureStop("Importers", "KiCAD.PCB.ImportDuration");

               if (MelnotroBoard != null)
               {
                   FillMonitorPCBData(
                       DXP.GlobalVars.AnalyticsMonitor, MelnotroBoard, "KiCAD.PCB");
               }

               // The layer count is taken from the KiCad document, not from the board, so it is
               // reported even when reopening failed.
               DXP.GlobalVars.AnalyticsMonitor.TrackFeatureValue(
                   "Importers",
                   "KiCAD.PCB.PCBBoard.Count.Layers",
                   LayerUtilites.GetAllLayersFromDocument(this.Document).Count);
               DXP.GlobalVars.AnalyticsMonitor.TrackFeatureBoolean(
                   "Importers",
                   "KiCAD.PCB.Success",
                   true);
           }
           catch (ImporterException ime)
           {
               // An ImporterException from any step ends the import here. It is logged as a
               // critical error with the source file, the duration tracking is cancelled and a
               // failure is reported.
               LogSectionHelper.AddError(importLogSection, string.Format("Document importing critical error\n File : {0}\n {1}", Document.SrcFileName, ime.Message));

               DXP.GlobalVars.AnalyticsMonitor.TrackFeatureCancel(
                   "Importers",
                   "KiCAD.PCB.ImportDuration");
               DXP.GlobalVars.AnalyticsMonitor.TrackFeatureBoolean(
                   "Importers",
                   "KiCAD.PCB.Success",
                   false);
           }
           finally
           {
               // Runs on every exit path, including exceptions other than ImporterException, so
               // the user's online DRC flag always returns.
               GlobalVars.PCBServer.GetState_SystemOptions().SetState_DoOnlineDRC(online);
           }
       }

       /// <summary>
       /// Works in two phases. First, every polygon on any layer is hidden, invalidated on screen,
       /// marked as needing a repour and set to pour over same-net objects, and collected into a
       /// list. After iteration ends, the list is sorted and each polygon is rebuilt in that order,
       /// with drawing enabled again right after its rebuild.
       /// </summary>
       private void RebuildPolygons()
       {
           StartProgress(String.Format("Repour polygons for {0} ...", Document.SrcFileName));

           IPCB_BoardIterator iter = IPCB_BoardHelper.BoardIterator_Create(MelnotroBoard);
           try
           {
               iter.AddFilter_Method(TIterationMethod.eProcessAll);
               iter.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);
               iter.AddFilter_ObjectSet(new TObjectSet { TObjectId.ePolyObject });

               List<IPCB_Polygon> polygons = new List<IPCB_Polygon>();
               IPCB_Polygon polygon = (IPCB_Polygon)iter.FirstPCBObject();

               while (polygon != null)
               {
                   polygon.SetState_EnableDraw(false);
                   MelnotroBoard.ViewManager_GraphicallyInvalidatePrimitive(polygon);
                   MelnotroBoard.ViewManager_FullUpdate();

                   polygon.SetState_CopperPourInvalid();
                   polygon.SetState_PourOver(TPolygonPourOver.ePolygonPourOver_SameNet);

                   polygons.Add(polygon);
                   polygon = (IPCB_Polygon)iter.NextPCBObject();
               }

               // Sorts by layer enum value ascending and uses CompareRect only within one layer,
               // so a polygon on a lower layer value always comes first, whatever its size.
               polygons.Sort((IPCB_Polygon polygone1, IPCB_Polygon polygone2) =>
               {
                   TV6_Layer layer1 = polygone1.GetState_Layer();
                   TV6_Layer layer2 = polygone2.GetState_Layer();
                   if (layer1 > layer2)
                   {
                       return 1;
                   }
                   if (layer1 < layer2)
                   {
                       return -1;
                   }
                   CoordRect rect1 = polygone1.BoundingRectangle();
                   CoordRect rect2 = polygone2.BoundingRectangle();
                   return CompareRect(rect1, rect2);
               });

               var polygonsCount = polygons.Count();
               int number = 0;

               foreach (IPCB_Polygon polygone in polygons)
               {
                   polygone.Rebuild();
                   polygone.SetState_EnableDraw(true);
                   number++;
                   // The counter runs from 1 to N, so with 4 polygons the messages read 1 from 4
                   // through 4 from 4.
                   DoProgress(number, polygonsCount, String.Format("Repour polygons ({0} from {1}) ...", number, polygonsCount));
               }
               StopProgress(String.Format("Polygons were repoured {0}", Document.SrcFileName));
           }
           finally
           {
               IPCB_BoardHelper.BoardIterator_Destroy(MelnotroBoard, ref iter);
           }

           // The whole board is invalidated once, after the iterator is destroyed.
           MelnotroBoard.GraphicallyInvalidate();
       }

       /// <summary>
       /// Orders two rectangles for the repour sort. Identical extents, where each rectangle is on
       /// or in the other, return 0. If only IsRectOnOrIn(first, second) holds, the first sorts
       /// after the second; if only the reverse holds, the first sorts before. Otherwise the
       /// smaller area goes first. Example: 10 by 20 (area 200) against 5 by 5 (area 25) returns 1.
       /// </summary>
       private int CompareRect(CoordRect polygoneRect1, CoordRect polygoneRect2)
       {
           if (CoordRectHelper.IsRectOnOrIn(polygoneRect1, polygoneRect2) && CoordRectHelper.IsRectOnOrIn(polygoneRect2, polygoneRect1))
           {
               return 0;
           }

           if (CoordRectHelper.IsRectOnOrIn(polygoneRect1, polygoneRect2))
           {
               return 1;
           }

           if (CoordRectHelper.IsRectOnOrIn(polygoneRect2, polygoneRect1))
           {
               return -1;
           }

           // The leading 1.0 makes each area product be computed in double.
           double polygoneRectSquere1 = 1.0 * CoordRectHelper.Width(polygoneRect1) * CoordRectHelper.Height(polygoneRect1);
           double polygoneRectSquere2 = 1.0 * CoordRectHelper.Width(polygoneRect2) * CoordRectHelper.Height(polygoneRect2);

           if (polygoneRectSquere1 < polygoneRectSquere2)
           {
               return -1;
           }

           if (polygoneRectSquere1 > polygoneRectSquere2)
           {
               return 1;
           }

           return 0;
       }

       /// <summary>
       /// Each offset is how far the KiCad container rectangle reaches below zero on that axis. It
       /// is zero when the rectangle does not reach below zero or is undefined. Example: Left -12.5
       /// and Bottom 3 give offsetX 12.5 and offsetY 0. These are converted and passed on with
       /// rotation 0.
       /// </summary>
       private void SetBoardOffsets()
       {
           KiCadLib.CoordRect rect = KiCadBoard.Container.Rect();
           double offsetX = 0;
           double offsetY = 0;
           if (!rect.IsUndefined())
           {
               offsetX = System.Math.Abs(System.Math.Min(0, rect.Left));
               offsetY = System.Math.Abs(System.Math.Min(0, rect.Bottom));
           }
           SetPrimitivesOffset(MelnotroCoordX(offsetX), MelnotroCoordY(offsetY), 0);

           // The grid origin is set only when KiCad defines one, using the same X and Y
           // conversions as primitive coordinates.
           if (KiCadBoard.PcbDefaults.GridOrgin != null)
           {
               MelnotroBoard.SetState_XOrigin(MelnotroCoordX(KiCadBoard.PcbDefaults.GridOrgin.X));
               MelnotroBoard.SetState_YOrigin(MelnotroCoordY(KiCadBoard.PcbDefaults.GridOrgin.Y));
           }
       }

       /// <summary>
       /// Gives the sheet the width and height of the container rectangle, or 0 by 0 when the
       /// rectangle is undefined, then locks the sheet and updates its position.
       /// </summary>
       private void SetSheetOptions()
       {
           KiCadLib.CoordRect rect = KiCadBoard.Container.Rect();
           double width = rect.IsUndefined() ? 0 : (rect.Right - rect.Left);
           double height = rect.IsUndefined() ? 0 : (rect.Top - rect.Bottom);

           IPCB_Sheet sheet = MelnotroBoard.GetState_PCBSheet();
           sheet.SetState_SheetWidth(MelnotroCoord(width));
           sheet.SetState_SheetHeight(MelnotroCoord(height));
           sheet.SetState_LockSheet(true);
           sheet.UpdateSheetPosition();
       }

       /// <summary>
       /// Grows a box over every board primitive, starting from an all-zero rectangle, so the
       /// origin is always inside the result. Example: primitives spanning X 5 to 10 give Left 0
       /// and Right 10.
       /// </summary>
       private CoordRect GetAllPrimitivesBoundingRectangle()
       {
           CoordRect boundingRect = new CoordRect();
           boundingRect.Left = 0;
           boundingRect.Right = 0;
           boundingRect.Bottom = 0;
           boundingRect.Top = 0;

           IPCB_BoardIterator boardIter = IPCB_BoardHelper.BoardIterator_Create(MelnotroBoard);
           try
           {
               boardIter.SetState_FilterAll();
               IPCB_Primitive primitive = boardIter.FirstPCBObject();
               while (primitive != null)
               {
                   CoordRect rect = primitive.BoundingRectangle();
                   boundingRect.Left = System.Math.Min(boundingRect.Left, rect.Left);
                   boundingRect.Right = System.Math.Max(boundingRect.Right, rect.Right);
                   boundingRect.Bottom = System.Math.Min(boundingRect.Bottom, rect.Bottom);
                   boundingRect.Top = System.Math.Max(boundingRect.Top, rect.Top);

                   primitive = boardIter.NextPCBObject();
               }
           }
           finally
           {
               IPCB_BoardHelper.BoardIterator_Destroy(MelnotroBoard, ref boardIter);
           }

           return boundingRect;
       }

       /// <summary>
       /// Does nothing when no outline contour was captured. Otherwise the captured vertices are
       /// turned into polygon segments by GetPolySegments. If at least one segment exists, the
       /// board's existing outline, or a newly created one, receives them in order, its size is
       /// recalculated and the board updates its outline.
       /// </summary>
       private void BuildBoardOutline()
       {
           if(boardOutline?.ShapeList == null)
           {
               return;
           }

           List<PolySegment> polySegments = new List<PolySegment>();

           GetPolySegments(boardOutline.ShapeList, polySegments);
           if (polySegments.Count > 0)
           {
               IPCB_BoardOutline melnotroBoardOutline =
                   MelnotroBoard.GetState_BoardOutline() ??
                   MelnotroBoard.CreateBoardOutline();

               // The point count is first raised to Count + 1 and index Count is written with the
               // first segment. The segments are then written from index 0, and the count is set
               // back to Count.
               melnotroBoardOutline.SetState_PointCount(polySegments.Count + 1);
               melnotroBoardOutline.SetState_Segments(polySegments.Count, polySegments[0]);

               for (int index = 0; index < polySegments.Count; index++)
               {
                   melnotroBoardOutline.SetState_Segments(index, polySegments[index]);
               }
               melnotroBoardOutline.SetState_PointCount(polySegments.Count);

               melnotroBoardOutline.SetState_XSizeYSize();

               MelnotroBoard.UpdateBoardOutline();
           }
       }

       /// <summary>
       /// Each stored contour becomes a hole in a new geometric polygon, carried by a board-cutout
       /// region on the top layer. An empty list adds nothing.
       /// </summary>
       private void BuildBoardCutouts()
       {
           foreach (IPCB_Contour cutout in boardCutouts)
           {
               IPCB_GeometricPolygon geometricPolygon = GlobalVars.PCBServer.PCBGeometricPolygonFactory();
               geometricPolygon.AddContourIsHole(cutout, true);

               IPCB_Region region = (IPCB_Region)CreatePCBObject(TObjectId.eRegionObject, TDimensionKind.eNoDimension);
               region.SetState_Kind(TRegionKind.eRegionKind_BoardCutout);
               region.SetState_Layer(TV6_Layer.eTopLayer);

               region.SetGeometricPolygon(geometricPolygon);
               MelnotroBoard.AddPCBObject(region);
           }
       }

       #region Nets

       /// <summary>
       /// Keeps the text after the last '/'. Examples: "/power/VCC" becomes "VCC", "GND" stays
       /// unchanged and "bus/" becomes an empty string. Null or empty input is returned as is.
       /// </summary>
       private string TruncateNetName(string netName)
       {
           if (String.IsNullOrEmpty(netName))
           {
               return netName;
           }

           int charIndex = netName.LastIndexOf('/');
           if (charIndex != -1)
           {
               return netName.Substring(charIndex + 1, netName.Length - charIndex - 1);
           }
           return netName;
       }

       /// <summary>
       /// Outside viewer mode, a truncated name is used only when exactly one net maps to it. For
       /// example, "/a/VCC" and "/b/VCC" both truncate to "VCC", so both keep their full names,
       /// while a lone "/a/GND" becomes "GND". In viewer mode every name is truncated, so names can
       /// repeat. Every name passes through NegateString before it is set.
       /// </summary>
       private void ImportNets(ILogSection logSection)
       {
           Dictionary<PCBNet, string> truncatedNets = new Dictionary<PCBNet, string>();
           if (!Options.InViewerMode) // we can't support unique names for net in ViewerMode
           {
               Dictionary<string, HashSet<PCBNet>> uniqueNetNames = new Dictionary<string, HashSet<PCBNet>>();
               // Groups the nets with non-empty names by their truncated name, with one HashSet
               // per group.
               foreach (PCBNet net in KiCadBoard.Nets.Values)
               {
                   if (string.IsNullOrEmpty(net.Name))
                   {
                       continue;
                   }
                   string truncatedName = TruncateNetName(net.Name);
                   HashSet<PCBNet> nets;
                   if (!uniqueNetNames.TryGetValue(truncatedName, out nets))
                   {
                       nets = new HashSet<PCBNet>();
                       uniqueNetNames.Add(truncatedName, nets);
                   }
                   nets.Add(net);
               }
               foreach (var uniqueNames in uniqueNetNames)
               {
                   // Only groups with one member get an entry; nets missing from truncatedNets
                   // fall back to their full name below.
                   if (uniqueNames.Value.Count == 1)
                   {
                       truncatedNets.Add(uniqueNames.Value.FirstOrDefault(), uniqueNames.Key);
                   }
               }
           }
           foreach (PCBNet kiCadNet in KiCadBoard.Nets.Values)
           {
               if (string.IsNullOrEmpty(kiCadNet.Name))
               {
                   continue;
               }

               IPCB_Net melnotroNet = (IPCB_Net)CreatePCBObject(TObjectId.eNetObject, TDimensionKind.eNoDimension);
               if (!Options.InViewerMode)
               {
                   string truncatedName;
                   if (truncatedNets.TryGetValue(kiCadNet, out truncatedName))
                   {
                       melnotroNet.SetState_Name(StringUtils.NegateString(truncatedName));
                   }
                   else
                   {
                       melnotroNet.SetState_Name(StringUtils.NegateString(kiCadNet.Name));
                   }
               }
               else
               {
                   melnotroNet.SetState_Name(StringUtils.NegateString(TruncateNetName(kiCadNet.Name)));
               }

               MelnotroBoard.AddPCBObject(melnotroNet);
               // The dictionary is keyed by the full KiCad name; Add throws ArgumentException if
               // two nets share a name.
               nets.Add(kiCadNet.Name, melnotroNet);
           }
           LogSectionHelper.AddEvent(logSection, "Nets was imported.");
       }

       /// <summary>
       /// Creates one net class per KiCad class. Members are added by the board net's name, which
       /// is the negated and possibly truncated form, not the KiCad name. A class with a clearance
       /// adds its name to the rule for that clearance value, and classes with equal values share
       /// that rule. AddClearenceRules turns these rules into constraints at the end of Run.
       /// </summary>
       private void ImportNetClasses(ILogSection logSection)
       {
           if (!KiCadBoard.NetClasses.Any())
           {
               return;
           }

           foreach (PCBNetClass netClass in KiCadBoard.NetClasses.Values)
           {
               IPCB_ObjectClass pcbClass = GlobalVars.PCBServer.PCBClassFactoryByClassMember(TClassMemberKind.eClassMember_Net);

               pcbClass.SetState_SuperClass(false);
               pcbClass.SetState_Name(netClass.Name);

               // Net ids that resolve to a null net make MelnotroNetByKiCadNet throw. Nets with no
               // board counterpart, such as nets with empty names, are skipped.
               foreach (int netId in netClass.NetIds)
               {
                   PCBNet kiCadNet = KiCadBoard.Nets.FindNetById(netId);
                   IPCB_Net melnotroNet = MelnotroNetByKiCadNet(kiCadNet);
                   if (melnotroNet != null)
                   {
                       pcbClass.AddMemberByName(melnotroNet.GetState_Name());
                   }
               }

              MelnotroBoard.AddPCBObject(pcbClass);

               if (netClass.Clearence != null)
               {
                   Rules.GetOrCreateRuleByTypeAndValue(RuleType.NETCLASS_CLEARANCE,
                                                       netClass.Clearence.Value).Elements.Add(netClass.Name);
               }
           }
           LogSectionHelper.AddEvent(logSection, "Net Classes was imported.");
       }

       /// <summary>
       /// Looks up the board net by the KiCad net's full name and returns null when there is none,
       /// as for nets with empty names. A null argument fails the check.
       /// </summary>
       private IPCB_Net MelnotroNetByKiCadNet(PCBNet net)
       {
           Condition.Check(net != null, "Net not assigned.");

           IPCB_Net result;
           if (nets.TryGetValue(net.Name, out result))
           {
               return result;
           }

           return null;
       }

       private void SetNetToPrimitive(IPCB_Primitive primitive, IPCB_Net melnotroNet)
       {
           Condition.Check(melnotroNet != null, "Net not assigned.");
           Condition.Check(primitive != null, "Primitive not assigned.");

           // Need add primitive to the net before setting net to primitive
           melnotroNet.AddPCBObject(primitive);
           // Marks the primitive as in a net after it joins the net's object list and before the
           // net is assigned back to it.
           primitive.SetState_InNet(true);

           primitive.SetState_Net(melnotroNet);
       }

       #endregion

       #region Primitives

       /// <summary>
       /// A primitive goes into the component or onto the board it is imported for, and joins the
       /// host's net of its KiCad net.
       /// </summary>
       protected override void AddPrimitiveToContainer(IPCB_Primitive melnotroContainer, IPCB_Primitive melnotroPrimitive, PCBPrimitive kicadPrimitive)
       {
           // Any container other than a component or the board throws before any net is handled.
           if (melnotroContainer.GetState_ObjectID() == TObjectId.eComponentObject)
           {
               ((IPCB_Component)melnotroContainer).AddPCBObject(melnotroPrimitive);
           }
           else if (melnotroContainer.GetState_ObjectID() == TObjectId.eBoardObject)
           {
               MelnotroBoard.AddPCBObject(melnotroPrimitive);
           }
           else
           {
               throw new KiCadException("Unknown container type: " + melnotroContainer.GetState_ObjectIDString());
           }

           // A null KiCad primitive, as passed for components, or a net with no board counterpart
           // leaves the primitive without a net.
           if (kicadPrimitive?.Net != null)
           {
               var melnotroNet = MelnotroNetByKiCadNet(kicadPrimitive.Net);
               if (melnotroNet != null)
                   SetNetToPrimitive(melnotroPrimitive, melnotroNet);
           }
       }

       /// <summary>
       /// Dispatches on the runtime type in the order shown, so a subclass of a listed type is
       /// handled by the first branch it matches. Unknown types log an error and return false.
       /// Every outcome also logs an imported or not-imported event.
       /// </summary>
       protected override bool ImportPrimitive(IPCB_Primitive pcbContainer, PCBPrimitive primitive, ILogSection logSection)
       {
           bool result = false;

           if (primitive is PCBLine)
           {
               result = ImportLine(pcbContainer, (PCBLine)primitive);
           }
           else if (primitive is PCBArc)
           {
               result = ImportArc(pcbContainer, (PCBArc)primitive);
           }
           else if (primitive is PCBRect)
           {
               result = ImportRect(pcbContainer, (PCBRect)primitive);
           }
           else if (primitive is PCBCircle)
           {
               result = ImportCircle(pcbContainer, (PCBCircle)primitive);
           }
           else if (primitive is PCBText)
           {
               result = ImportText(pcbContainer, (PCBText)primitive);
           }
           else if (primitive is PCBVia)
           {
               result = ImportVia(pcbContainer, (PCBVia)primitive);
           }
           else if (primitive is PCBComponent)
           {
               result = ImportComponent(pcbContainer, (PCBComponent)primitive, logSection);
           }
           else if (primitive is PCBSymbolPad)
           {
               result = ImportPad(pcbContainer, (PCBSymbolPad)primitive, logSection);
           }
           else if (primitive is PCBZone)
           {
               result = ImportSurface(pcbContainer, (PCBZone)primitive);
           }
           else if (primitive is PCBGrPolygone)
           {
               result = ImportGraphicsPolygone(pcbContainer, (PCBGrPolygone)primitive);
           }
           else if (primitive is PCBDimension)
           {
               result = ImportDimension(pcbContainer, (PCBDimension)primitive);
           }
           else
           {
               LogSectionHelper.AddError(logSection, "Import is not implemented for: " + primitive.GetType());
           }

           if (result)
           {
               LogSectionHelper.AddEvent(logSection, "{0} was successfully imported.", primitive);
           }
           else
           {
               LogSectionHelper.AddEvent(logSection, "{0} was not imported.", primitive);
           }

           return result;
       }

       /// <summary>
       /// Cases in order. A board-level zone on a signal layer becomes a cutout when Keepout is
       /// true and a polygon otherwise. A zone whose layer is non-conductive becomes a region. A
       /// zone on a mechanical layer becomes a contour when Fill is true. Everything else becomes a
       /// region. The container is compared by reference to MelnotroBoard, so zones inside
       /// components never become polygons or cutouts.
       /// </summary>
       private TSurfaceImportType GetSurfaceImportType(PCBZone zone, IPCB_Primitive pcbContainer, V7_Layer melnotroLayer)
        {
            V7_Layer pcbLayer = new V7_Layer(melnotroLayer);
            if (pcbContainer == MelnotroBoard && pcbLayer.IsSignalLayer())
            {
                if(zone.Keepout != null)
                {
                    if(zone.Keepout == true)
                    {
                        return TSurfaceImportType.IMPORT_AS_CUTOUT;
                    }
                }
                return TSurfaceImportType.IMPORT_AS_POLYGONE;
            }
            else if (zone.Layer is PCBNonConductiveLayer)
            {
                return TSurfaceImportType.IMPORT_AS_REGION;
            }
            else if (pcbLayer.IsMechanicalLayer())
            {
                if (zone.Fill != null)
                {
                    if (zone.Fill == true)
                    {
                        return TSurfaceImportType.IMPORT_AS_CONTOUR;
                    }
                }
            }

            return TSurfaceImportType.IMPORT_AS_REGION;
        }

        /// <summary>
        /// A zone with no single Layer but a Layers list gets primitives for each mapped layer, and
        /// unmapped layers are skipped. A single-layer zone whose layer does not map returns true,
        /// so it counts as imported although nothing was added. The method returns false only when
        /// no primitive was produced.
        /// </summary>
        protected bool ImportSurface(IPCB_Primitive pcbContainer, PCBZone zone)
        {
            V7_Layer melnotroLayer;
            List<IPCB_Primitive> primitives = new List<IPCB_Primitive>();
            if (zone.Layer == null && zone.Layers != null)
            {
                foreach (PCBLayer layer in zone.Layers)
                {
                    if (MelnotroLayerByKiCadLayer(layer, out melnotroLayer))
                    {
                        TSurfaceImportType importType = GetSurfaceImportType(zone, pcbContainer, melnotroLayer);
                        CreateSurfacePCBPrimitives(zone, melnotroLayer, primitives, importType);
                    }
                }
            }
            else
            {
                if (!MelnotroLayerByKiCadLayer(zone.Layer, out melnotroLayer))
                {
                    return true;
                }
                TSurfaceImportType importType = GetSurfaceImportType(zone, pcbContainer, melnotroLayer);
                CreateSurfacePCBPrimitives(zone, melnotroLayer, primitives, importType);
            }

            if (primitives.Count > 0)
            {
                foreach(IPCB_Primitive primitive in primitives)
                {
                    AddPrimitiveToContainer(pcbContainer, primitive, zone);
                    // Paste and solder mask expansion are left to rules for primitives that
                    // implement the extended interface.
                    if (primitive is IPCB_Primitive2 primitive2)
                    {
                        primitive2.SetState_PasteMaskExpansionMode(TMaskExpansionMode.eMaskExpansionMode_Rule);
                        primitive2.SetState_SolderMaskExpansionMode(TMaskExpansionMode.eMaskExpansionMode_Rule);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// On the layer with ID 56, each zone contour competes by area. If it is larger than the
        /// recorded outline area, it replaces the outline, the previous outline moves to
        /// boardCutouts and contour primitives are drawn for it. A smaller contour with positive
        /// area becomes a cutout, and a zero-area contour is ignored. Example: after an outline of
        /// area 100, a contour of 400 takes over and 100 becomes a cutout; a later 50 becomes a
        /// cutout.
        /// </summary>
        protected override void CreateSurfacePCBPrimitives(PCBZone zone, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives, TSurfaceImportType importType = TSurfaceImportType.IMPORT_AS_REGION, bool createAsRegionKindCopper = false)
        {
            if (new V7_Layer(melnotroLayer).ID == 56)
            {
                var contour = CreatePCBContourFromVertices(zone.Surface.Shape.Vertices);
                double area = contour.GetState_Area();
                if(boardOutline == null)
                {
                    boardOutline = new PCBBoardOutline();
                }
                if(area > boardOutline.Area)
                {
                    if (boardOutline.ShapeList.Count > 0)
                    {
                        var oldContour = CreatePCBContourFromVertices(boardOutline.ShapeList);
                        boardCutouts.Add(oldContour);
                    }

                    boardOutline.ShapeList.Clear();
                    LineUtils.PrepareVerticesForDrawing(zone.Surface.Shape, boardOutline.ShapeList, LineUtils.LineProcessType.NO_PROCESS, 0);

                    CreateContourPCBPrimitives(
                        boardOutline.ShapeList,
                        melnotroLayer,
                        primitives);

                    boardOutline.Area = area;
                }
                else if (area > 0)
                {
                    boardCutouts.Add(contour);
                }
            }
            // The base method runs for every zone, including outline zones, so these also get
            // their normal primitives in addition to any contour primitives added above.
            base.CreateSurfacePCBPrimitives(zone, melnotroLayer, primitives, importType, createAsRegionKindCopper);
        }

        /// <summary>
        /// Applies the same largest-area outline and cutout sorting as the surface override, for
        /// line shapes on the layer with ID 56. A null line, null vertices or an empty vertex list
        /// fail the checks before anything is built. The base method then runs for every line.
        /// </summary>
        protected override void CreateLinePCBPrimitives(
           KiCadLib.PCB.Line line,
           V7_Layer melnotroLayer,
           List<IPCB_Primitive> primitives)
        {
            Condition.Check(line != null, "Line not assigned.");
            Condition.Check(line.Vertices != null, "Line vertices not assigned.");
            Condition.Check(line.Vertices.Any(), "Line vertices list is empty.");
            if (new V7_Layer(melnotroLayer).ID == 56)
            {
                var contour = CreatePCBContourFromVertices(line.Vertices);
                double area = contour.GetState_Area();
                if (boardOutline == null)
                {
                    boardOutline = new PCBBoardOutline();
                }
                if (area > boardOutline.Area)
                {
                    if (boardOutline.ShapeList.Count > 0)
                    {
                        var oldContour = CreatePCBContourFromVertices(boardOutline.ShapeList);
                        boardCutouts.Add(oldContour);
                    }
                    boardOutline.ShapeList.Clear();
                    LineUtils.PrepareVerticesForDrawing(line, boardOutline.ShapeList, LineUtils.LineProcessType.NO_PROCESS, 0);

                    CreateContourPCBPrimitives(boardOutline.ShapeList, melnotroLayer, primitives);
                    boardOutline.Area = area;
                }
                else if (area > 0)
                {
                    boardCutouts.Add(contour);
                }
            }
            base.CreateLinePCBPrimitives(line, melnotroLayer, primitives);
        }

        /// <summary>
        /// Returns false when the via layer does not map or when CreateViaPCBPrimitive returns
        /// null; otherwise the via is added with its net.
        /// </summary>
        private bool ImportVia(IPCB_Primitive pcbContainer, PCBVia via)
        {
            V7_Layer melnotroLayer;
            if (!MelnotroLayerByKiCadLayer(via.Layer, out melnotroLayer))
            {
                return false;
            }

            var pcbVia = CreateViaPCBPrimitive(via, melnotroLayer);
            if (pcbVia != null)
            {
                AddPrimitiveToContainer(pcbContainer, pcbVia, via);
                return true;
            }

            return false;
        }

       /// <summary>
       /// The geometry must be a Donut with center, inner and outer values set. Out becomes the via
       /// size and In becomes the hole size. The via sits on the multilayer, and its span comes
       /// from the mapped From and To layers, which are also registered as a drill pair.
       /// </summary>
       private IPCB_Via CreateViaPCBPrimitive(PCBVia via, V7_Layer melnotroLayer)
       {
           Condition.Check(via != null, "via not assigned.");

           Donut donut = via.Geometry as Donut;
           Condition.Check(donut != null, "Via shape is undefined.");
           Condition.Check(donut.Pt != null, "Center of Via is undefined.");
           Condition.Check(donut.In != null, "Drill of Via is undefined.");
           Condition.Check(donut.Out != null, "Size of Via is undefined.");

           var pcbVia = (IPCB_Via)CreatePCBObject(TObjectId.eViaObject, TDimensionKind.eNoDimension);

           SetLayer(pcbVia, TV6_Layer.eMultiLayer);

           V7_Layer fromLayer;
           MelnotroLayerByKiCadLayer(via.FromTo.FromLayer, out fromLayer);

           V7_Layer toLayer;
           MelnotroLayerByKiCadLayer(via.FromTo.ToLayer, out toLayer);

           // If either end layer does not map, the method returns null before any position or size
           // is set.
           if (fromLayer == null || toLayer == null)
           {
               return null;
           }

           var layerPair = AddLayerPair(fromLayer, toLayer);
           layerPair.SetState_PlotDrillGuide(true);
           layerPair.SetState_PlotDrillDrawing(true);
           pcbVia.SetState_LowLayer(fromLayer);
           pcbVia.SetState_HighLayer(toLayer);

           pcbVia.SetState_Mode(TPadMode.ePadMode_Simple);

           pcbVia.SetState_XLocation(MelnotroCoordX(donut.Pt.X));
           pcbVia.SetState_YLocation(MelnotroCoordY(donut.Pt.Y));
           pcbVia.SetState_Size(MelnotroCoord(donut.Out.Value));

           // No need in any convert for inner cutout of via
           pcbVia.SetState_HoleSize(MelnotroCoord(donut.In.Value));

           // The solder mask expansion cache is set to manual, and the via is tented on top and
           // bottom.
           TV7_PadCache cache = pcbVia.GetState_Cache();
           cache.SolderMaskExpansionValid = TCacheState.eCacheManual;
           pcbVia.SetState_Cache(cache);
           pcbVia.SetState_IsTenting(true);
           pcbVia.SetState_IsTenting_Top(true);
           pcbVia.SetState_IsTenting_Bottom(true);
           return pcbVia;
       }

       /// <summary>
       /// Every pair except the one with low ID 1 and high ID 32 is added to the board on first use
       /// and remembered in addedLayerPairs. For any pair, including that one, the method returns
       /// the locked drill pair the board reports for the two layers.
       /// </summary>
       private IPCB_DrillLayerPair AddLayerPair(V7_Layer lowLayer, V7_Layer highLayer)
       {
           uint lowLayerId = lowLayer.ID;
           uint highLayerId = highLayer.ID;

           if(lowLayerId != 1 || highLayerId != 32)
           {
                   IDPair newPair = new IDPair(lowLayerId, highLayerId);
                   if (!addedLayerPairs.Contains(newPair))
                   {
                       MelnotroBoard.AddLayerPair(lowLayer, highLayer);
                       addedLayerPairs.Add(newPair);
                   }
           }

           return MelnotroBoard.GetState_LayerPairByPairEx(new V7_LayerBase(lowLayer), new V7_LayerBase(highLayer), TDrillLayerPairType.eDrillLayerPairLocked);
        }

        /// <summary>
        /// Steps in order: mirror flag, the component with its name and comment texts, library
        /// fields, an optional flip, child primitives, rotation, kind, IDs, parameters and finally
        /// the container. The placed layer must map to a layer, because its ID is read without a
        /// null check.
        /// </summary>
        private bool ImportComponent(IPCB_Primitive pcbContainer, PCBComponent component, ILogSection logSection)
        {
            Condition.Check(component != null, "Component not assigned.");
            Condition.Check(component.Pt != null, "Pt not assigned.");
            bool isMirrored = false;

            V7_Layer layer;
            MelnotroLayerByKiCadLayer(component.PlacedLayer, out layer);

           // Placement on the layer with ID 32 marks the component as mirrored; this flag drives
           // the flip below and is passed to text setup.
           if (layer.ID == 32)
           {
               isMirrored = true;
           }

           // CreatePad reads CurrentComponent during child import as a clearance fallback; finally
           // resets it even when import throws.
           CurrentComponent = component;
           try
           {
                IPCB_Component pcbComponent =(IPCB_Component)CreatePCBObject(TObjectId.eComponentObject, TDimensionKind.eNoDimension);

                pcbComponent.SetState_Board(MelnotroBoard);
                SetLayer(pcbComponent, TV6_Layer.eTopLayer);

                pcbComponent.SetState_XLocation(MelnotroCoordX(component.Pt.X));
                pcbComponent.SetState_YLocation(MelnotroCoordY(component.Pt.Y));
                pcbComponent.SetState_XSizeYSize();

                IPCB_Text pcbComponentName = pcbComponent.GetState_Name();
                PCBSymbolText refText = component.ReferenceText;
                // A non-empty reference text is placed as the visible or hidden name. Otherwise
                // the name takes component.Reference and is hidden.
                if (refText != null && !string.IsNullOrEmpty(refText.Text.String))
                {
                    // The component position and angle are pushed as the primitive offset only
                    // around SetTextProperties. RevokeLastPrimitivesOffset is called right after,
                    // pairing each push with a revoke.
                    SetPrimitivesOffset(MelnotroCoordX(component.Pt.X), MelnotroCoordY(component.Pt.Y), component.Angle ?? 0);
                    SetTextProperties(refText.Text, pcbComponentName, isMirrored);
                    RevokeLastPrimitivesOffset();
                    pcbComponent.SetState_NameOn(!refText.Hidden);
                    pcbComponent.SetState_NameAutoPos(TTextAutoposition.eAutoPos_Manual);
                }
                else
                {
                    pcbComponentName.SetState_Text(component.Reference);
                    pcbComponent.SetState_NameOn(false);
                }

                IPCB_Text pcbComponentComment = pcbComponent.GetState_Comment();
                PCBSymbolText valueText = component.ValueText;

                if (valueText != null)
                {
                    SetPrimitivesOffset(MelnotroCoordX(component.Pt.X), MelnotroCoordY(component.Pt.Y), component.Angle ?? 0);
                    SetTextProperties(valueText.Text, pcbComponentComment, isMirrored);
                    RevokeLastPrimitivesOffset();
                    pcbComponent.SetState_CommentOn(!valueText.Hidden);
                    pcbComponent.SetState_CommentAutoPos(TTextAutoposition.eAutoPos_Manual);
                }
                else
                {
                    pcbComponent.SetState_CommentOn(false);
                }

                string libName;
                string libReference;

                // The footprint library name is set only when the split succeeds. libReference is
                // assigned either way, as C# requires for out parameters, and feeds the lib
                // reference and the pattern.
                if (StringUtils.SplitComponentName(component.Footprint, out libName, out libReference))
                {
                    pcbComponent.SetState_SourceFootprintLibrary(libName);
                }

                pcbComponent.SetState_SourceLibReference(libReference);
                pcbComponent.SetState_SourceDescription(component.Description);
                pcbComponent.SetState_Pattern(libReference);

                ILogSection customSection = LogSectionHelper.AddSubSection(logSection, "{0} importing.", component);

                // The horizontal flip about the component's own X position happens before child
                // primitives are imported and before rotation.
                if (isMirrored)
                {
                    IPCB_PrimitiveHelper.FlipXY(pcbComponent, pcbComponent.GetState_XLocation(), TMirrorOperation.eHMirror);
                }

                if (valueText != null)
                {
                    V7_Layer commentPrimitiveLayer;
                    MelnotroLayerByKiCadLayer(valueText.Layer, out commentPrimitiveLayer);
                    SetLayer(pcbComponentComment, commentPrimitiveLayer);
                }
                if (refText != null)
                {
                    V7_Layer refPrimitiveLayer;
                    MelnotroLayerByKiCadLayer(refText.Layer, out refPrimitiveLayer);
                    SetLayer(pcbComponentName, refPrimitiveLayer);
                }
                // Children are imported with the component position and angle, and their combined
                // result is the method's return value.
                bool result = ImportPrimitives(pcbComponent, component.Primitives, MelnotroCoordX(component.Pt.X), MelnotroCoordY(component.Pt.Y), component.Angle ?? 0, customSection);

                // Rotation about the component's own location is applied only for a non-null,
                // non-zero angle, after the children are in place.
                if (component.Angle != null && component.Angle != 0)
                {
                    pcbComponent.RotateAroundXY(pcbComponent.GetState_XLocation(), pcbComponent.GetState_YLocation(), component.Angle.Value);
                }
                // A component with no pads among its primitives is made mechanical.
                if (!component.Primitives.OfType<PCBSymbolPad>().Any())
                {
                    pcbComponent.SetState_ComponentKind(TComponentKind.eComponentKind_Mechanical);
                }

                // The unique ID and the source unique ID each come from a separate
                // GenerateUniqueID call.
                var uniqueId = MelnotroBoard.GenerateUniqueID();
                pcbComponent.SetState_UniqueID(uniqueId);
                uniqueId = MelnotroBoard.GenerateUniqueID();
                pcbComponent.SetState_SourceUniqueId(uniqueId);
                IPCB_ParametersFactory parametersFactory = GlobalVars.PCBServer.GetParametersFactory();
                IPCB_PrimitiveParameters primitiveParams = parametersFactory.CreatePrimitiveParameters(pcbComponent, null);
                // Each KiCad property becomes one parameter on the component.
                foreach (System.Collections.Generic.KeyValuePair<string, string> componentProperty in component.Properties)
                {
                    IPCB_Parameter property =
                        parametersFactory.CreateParameter(
                            componentProperty.Key, componentProperty.Value, false);
                    primitiveParams.AddParameter(property);
                }
                // Null is passed as the KiCad primitive, so no net is set on the component itself.
                AddPrimitiveToContainer(pcbContainer, pcbComponent, null);

               return result;
           }
           finally
           {
               CurrentComponent = null;
           }
        }

        /// <summary>
        /// Prefixes the pad name with its owner. Pad "3" of component "U1" gives "U1-3", and a
        /// board-level pad gives "Free-3". Any other container throws.
        /// </summary>
        private string GetGlobalPadName(IPCB_Primitive pcbContainer, IPCB_Pad pcbPad)
        {
           string result = pcbPad.GetState_Name();
           TObjectId objectId = IPCB_PrimitiveHelper.GetState_ObjectID(pcbContainer);
           switch (objectId)
           {
               case TObjectId.eComponentObject:
                   IPCB_Text compName = ((IPCB_Component)pcbContainer).GetState_Name();
                   result = string.Format("{0}-{1}", compName.GetState_Text(), result);
                   break;
               case TObjectId.eBoardObject:
                   result = string.Format("Free-{0}", result);
                   break;
               default:
                   throw new KiCadException("Unknown container type: " + pcbContainer.GetState_ObjectIDString());
           }
           return result;
        }

        /// <summary>
        /// Builds the pad in the base class, then applies the board-default mask and paste
        /// clearances and thermal data. If a clearance applies, the pad joins the class for that
        /// value under its global name.
        /// </summary>
        protected override IPCB_Pad CreatePad(IPCB_Primitive pcbContainer, PCBSymbolPad pad, ILogSection logSection)
        {
           IPCB_Pad melnotroPad = base.CreatePad(pcbContainer, pad, logSection);

           SetPadMasks(melnotroPad, pad, KiCadBoard.PcbDefaults.PadToMaskClearance, KiCadBoard.PcbDefaults.PadToPasteClearance);
           SetPadThermalData(melnotroPad, pad);
           // The pad's own clearance wins, and the enclosing component's clearance is the
           // fallback. Example: a pad without a clearance inside a component with 0.2 uses 0.2.
           // Board-level pads have no fallback.
           double? padClearance = (pad.Clearence ?? CurrentComponent?.Clearence);

           if (padClearance != null)
           {
               IPCB_ObjectClass pcbClass = GetOrCreatePadClass(padClearance.Value);
               string padName = GetGlobalPadName(pcbContainer, melnotroPad);
               pcbClass.AddMemberByName(padName);
           }

           return melnotroPad;
        }

        /// <summary>
        /// A cached class is returned as is. Otherwise a pad class named after the value is added
        /// to the board, its name is added to the clearance rule for that value, and the class is
        /// cached. The name is formatted in the current culture, so 0.15 may appear with a comma.
        /// </summary>
        private IPCB_ObjectClass GetOrCreatePadClass(double clearence)
        {
           IPCB_ObjectClass pcbClass;
           if (padClassesCash.TryGetValue(clearence, out pcbClass))
           {
               return pcbClass;
           }
           pcbClass = GlobalVars.PCBServer.PCBClassFactoryByClassMember(TClassMemberKind.eClassMember_Pad);

           var name = string.Format("Pad Class Clearance {0}", clearence);
           pcbClass.SetState_Name(name);
           MelnotroBoard.AddPCBObject(pcbClass);
           Rules.GetOrCreateRuleByTypeAndValue(RuleType.PADSET_CLEARANCE, clearence).Elements.Add(name);
           padClassesCash.Add(clearence, pcbClass);
           return pcbClass;
        }

        /// <summary>
        /// The V6 path is taken only when Pts has exactly two vertices and Text, Format, Style and
        /// Height are all set. Anything else goes to the V5 path.
        /// </summary>
        protected bool ImportDimension(IPCB_Primitive pcbContainer, PCBDimension dimension)
        {
            if (dimension.Pts != null && dimension.Pts.Vertices.Count == 2 &&
                dimension.Text != null && dimension.Format != null &&
                dimension.Style != null && dimension.Height != null)
            {
                return ImportDimensionV6(pcbContainer, dimension);
            }

            return ImportDimensionV5(pcbContainer, dimension);
        }

        /// <summary>
        /// Builds a linear dimension from the V5 geometry lists. Reference points are the first
        /// points of Feature1 and Feature2, the arrow size is the length of Arrow1a, and the unit
        /// is guessed from the text.
        /// </summary>
        private bool ImportDimensionV5(IPCB_Primitive pcbContainer, PCBDimension dimension)
        {
            V7_Layer melnotroLayer;

            if (!MelnotroLayerByKiCadLayer(dimension.Layer, out melnotroLayer))
            {
                return false;
            }
            Condition.Check(dimension != null, "Dimension is undefined.");
            Condition.Check(melnotroLayer != null, "Dimension MelnotroLayer is undefined.");

            string undefinedProperty;
            if (!VerifyNeededProperties(dimension, out undefinedProperty))
            {
                // Missing geometry logs an error and returns true, so the item counts as imported
                // although no dimension is added.
                Document.LogError("Cannot import dimension item: " + undefinedProperty + " is undefined. Item skipped.");
                return true;
            }
            IPCB_LinearDimension pcbDimension = (IPCB_LinearDimension)CreatePCBObject(TObjectId.eDimensionObject, TDimensionKind.eLinearDimension);
            SetLayer(pcbDimension, melnotroLayer);

            if (!String.IsNullOrEmpty(Options.FontName))
            {
                pcbDimension.SetState_UseTTFonts(true);
                pcbDimension.SetState_FontName(Options.FontName);
            }

            pcbDimension.SetState_TextPosition(TDimensionTextPosition.eDimensionTextPosition_FlipText);
            pcbDimension.SetState_TextX(MelnotroCoordX(dimension.Text.Pt.X));
            pcbDimension.SetState_TextY(MelnotroCoordY(dimension.Text.Pt.Y));

            if (dimension.Text.TextAngle != null)
            {
                pcbDimension.RotateAroundXY(MelnotroCoordX(dimension.Text.Pt.X), MelnotroCoordY(dimension.Text.Pt.Y), dimension.Text.TextAngle.Value);
            }

            SetMelnotroCoord(new SetIntDelegate(pcbDimension.SetState_TextHeight), dimension.Text.Height);
            SetMelnotroCoord(new SetIntDelegate(pcbDimension.SetState_TextWidth), dimension.Text.StrokeWidth);
            pcbDimension.SetState_Italic(dimension.Text.Italic == TextItalic.Itallic);

            // Units come from substrings of the text, checked in order. Example: "25.40 mm" gives
            // millimeters with precision 3. Text containing "in" gives inches, text containing
            // "mils" gives mils, and anything else gives automatic units.
            if (dimension.Text.String.Contains("mm"))
            {
                pcbDimension.SetState_TextDimensionUnit(TDimensionUnit.eMillimeters);
                pcbDimension.SetState_TextPrecision(3);
            }
            else if (dimension.Text.String.Contains("in"))
            {
                pcbDimension.SetState_TextDimensionUnit(TDimensionUnit.eInches);
            }
            else if (dimension.Text.String.Contains("mils"))
            {
                pcbDimension.SetState_TextDimensionUnit(TDimensionUnit.eMils);
            }
            else
            {
                pcbDimension.SetState_TextDimensionUnit(TDimensionUnit.eAutomaticUnit);
            }

            pcbDimension.SetState_DimensionKind(TDimensionKind.eLinearDimension);

            var pcbDimensionReference1 = new TDimensionReference();
            pcbDimensionReference1.Point.x = MelnotroCoordX(dimension.Feature1.Vertices.GetPoint(0, 0).X);
            pcbDimensionReference1.Point.y = MelnotroCoordY(dimension.Feature1.Vertices.GetPoint(0, 0).Y);
            pcbDimensionReference1.Anchor = -1;
            pcbDimension.SetState_References(0, pcbDimensionReference1);

            var pcbDimensionReference2 = new TDimensionReference();
            pcbDimensionReference2.Point.x =MelnotroCoordX(dimension.Feature2.Vertices.GetPoint(0, 0).X);
            pcbDimensionReference2.Point.y = MelnotroCoordY(dimension.Feature2.Vertices.GetPoint(0, 0).Y);
            pcbDimensionReference2.Anchor = -1;
            pcbDimension.SetState_References(1, pcbDimensionReference2);

            double arrowSize = 0;
            // The arrow size is the distance between the two points of the Arrow1a segment.
            arrowSize = GeometryUtils.GetDistanceBetweenPoints(dimension.Arrow1a.Vertices.GetPoint(0, 0), dimension.Arrow1a.Vertices.GetPoint(1, 0));
            pcbDimension.SetState_ArrowSize(MelnotroCoord(arrowSize));

            pcbDimension.SetState_ArrowPosition(TDimensionArrowPosition.eOutside);

            // The extension offset is the distance from Feature1's second point to the nearer end
            // of the crossbar. Example: a feature end at (0,5) with a crossbar from (0,6) to
            // (10,6) gives 1 and about 10.05, so the offset is 1.
            var len1 = GeometryUtils.GetDistanceBetweenPoints(dimension.Feature1.Vertices.GetPoint(1, 0), dimension.Crossbar.Vertices.GetPoint(0, 0));
            var len2 = GeometryUtils.GetDistanceBetweenPoints(dimension.Feature1.Vertices.GetPoint(1, 0), dimension.Crossbar.Vertices.GetPoint(1, 0));
            pcbDimension.SetState_ExtensionOffset(MelnotroCoord(System.Math.Min(len1, len2)));

            if (dimension.Width != null)
            {
                pcbDimension.SetState_ArrowLineWidth(MelnotroCoord(dimension.Width.Value));
                pcbDimension.SetState_ExtensionLineWidth(MelnotroCoord(dimension.Width.Value));
                pcbDimension.SetState_LineWidth(MelnotroCoord(dimension.Width.Value));
            }

            pcbDimension.SetState_Style(TUnitStyle.eYesUnits);
            AddPrimitiveToContainer(pcbContainer, pcbDimension, dimension);

            return true;
        }

        /// <summary>
        /// Checks the parts in order and reports the first one that is missing. With ?. a null part
        /// gives a null count, and null is not equal to 2, so a null part fails just as a wrong
        /// vertex count does. Returns true only when nothing was reported.
        /// </summary>
        private bool VerifyNeededProperties(PCBDimension dimension, out string undefinedProperty)
        {
           undefinedProperty = null;

           if (dimension.Feature1?.Vertices.Count != 2)
           {
               undefinedProperty = "Feature1";
           }
           else if (dimension.Feature2?.Vertices.Count != 2)
           {
               undefinedProperty = "Feature2";
           }
           else if (dimension.Crossbar?.Vertices.Count != 2)
           {
               undefinedProperty = "Crossbar";
           }
           else if (dimension.Arrow1a?.Vertices.Count != 2)
           {
               undefinedProperty = "Arrow1a";
           }
           else if (dimension.Arrow1b?.Vertices.Count != 2)
           {
               undefinedProperty = "Arrow1b";
           }
           else if (dimension.Arrow2a?.Vertices.Count != 2)
           {
               undefinedProperty = "Arrow2a";
           }
           else if (dimension.Arrow2b?.Vertices.Count != 2)
           {
               undefinedProperty = "Arrow2b";
           }
           else if (dimension.Width == null)
           {
               undefinedProperty = "Width";
           }

           return String.IsNullOrEmpty(undefinedProperty);
        }

        /// <summary>
        /// Builds a linear dimension from the V6 fields: reference points are the two Pts vertices,
        /// text goes on top, and unit style, units, precision, prefix and suffix come from Format.
        /// Each null check below is already guaranteed by the preceding checks.
        /// </summary>
        private bool ImportDimensionV6(IPCB_Primitive pcbContainer, PCBDimension dimension)
        {
            V7_Layer melnotroLayer;
            if (!MelnotroLayerByKiCadLayer(dimension.Layer, out melnotroLayer))
            {
                return false;
            }

            Condition.Check(melnotroLayer != null, "Dimension Layer is undefined.");
            Condition.Check(dimension.Pts != null && dimension.Pts.Vertices.Count == 2, "Dimension Pts is undefined.");
            Condition.Check(dimension.Text != null, "Dimension Text is undefined.");
            Condition.Check(dimension.Format != null, "Dimension Format is undefined.");
            Condition.Check(dimension.Style != null, "Dimension Style is undefined.");
            Condition.Check(dimension.Height != null, "Dimension Height is undefined.");
            IPCB_LinearDimension pcbDimension = (IPCB_LinearDimension)CreatePCBObject(TObjectId.eDimensionObject, TDimensionKind.eLinearDimension);
            SetLayer(pcbDimension, melnotroLayer);

            pcbDimension.SetState_DimensionKind(TDimensionKind.eLinearDimension);

            pcbDimension.SetState_ArrowPosition(TDimensionArrowPosition.eOutside);

            if (!String.IsNullOrEmpty(Options.FontName))
            {
                pcbDimension.SetState_UseTTFonts(true);
                pcbDimension.SetState_FontName(Options.FontName);
            }

            if (dimension.Text != null)
            {
                pcbDimension.SetState_TextPosition(TDimensionTextPosition.eTextTop);
                pcbDimension.SetState_TextX(MelnotroCoordX(dimension.Text.Pt.X));
                pcbDimension.SetState_TextY(MelnotroCoordY(dimension.Text.Pt.Y));

                if (dimension.Text.TextAngle != null)
                {
                    pcbDimension.RotateAroundXY(MelnotroCoordX(dimension.Text.Pt.X), MelnotroCoordY(dimension.Text.Pt.Y), dimension.Text.TextAngle.Value);
                }

                SetMelnotroCoord(new SetIntDelegate(pcbDimension.SetState_TextHeight), dimension.Text.Height);
                SetMelnotroCoord(new SetIntDelegate(pcbDimension.SetState_TextWidth), dimension.Text.StrokeWidth);
                pcbDimension.SetState_Italic(dimension.Text.Italic == TextItalic.Itallic);
            }

            if (dimension.Pts != null && dimension.Pts.Vertices.Count == 2)
            {
                var pcbDimensionReference1 = new TDimensionReference();
                pcbDimensionReference1.Point.x = MelnotroCoordX(dimension.Pts.Vertices.GetPoint(0, 0).X);
                pcbDimensionReference1.Point.y = MelnotroCoordY(dimension.Pts.Vertices.GetPoint(0, 0).Y);
                pcbDimensionReference1.Anchor = -1;
                pcbDimension.SetState_References(0, pcbDimensionReference1);

                var pcbDimensionReference2 = new TDimensionReference();
                pcbDimensionReference2.Point.x = MelnotroCoordX(dimension.Pts.Vertices.GetPoint(1, 0).X);
                pcbDimensionReference2.Point.y = MelnotroCoordY(dimension.Pts.Vertices.GetPoint(1, 0).Y);
                pcbDimensionReference2.Anchor = -1;
                pcbDimension.SetState_References(1, pcbDimensionReference2);
            }

            if (dimension.Format != null)
            {
                switch (dimension.Format.Format)
                {
                    case PcbDimensionFormat.UnitFormatType.NoUnit:
                        pcbDimension.SetState_Style(TUnitStyle.eNoUnits);
                        break;
                    case PcbDimensionFormat.UnitFormatType.Unit:
                        pcbDimension.SetState_Style(TUnitStyle.eYesUnits);
                        break;
                    case PcbDimensionFormat.UnitFormatType.ParenthUnits:
                        pcbDimension.SetState_Style(TUnitStyle.eParenthUnits);
                        break;
                }

                switch (dimension.Format.Units)
                {
                    case PcbDimensionFormat.UnitsType.Inches:
                        pcbDimension.SetState_TextDimensionUnit(TDimensionUnit.eInches);
                        break;
                    case PcbDimensionFormat.UnitsType.Millimeters:
                        pcbDimension.SetState_TextDimensionUnit(TDimensionUnit.eMillimeters);
                        break;
                    case PcbDimensionFormat.UnitsType.Mils:
                        pcbDimension.SetState_TextDimensionUnit(TDimensionUnit.eMils);
                        break;
                    case PcbDimensionFormat.UnitsType.Automatic:
                        pcbDimension.SetState_TextDimensionUnit(TDimensionUnit.eAutomaticUnit);
                        break;
                }

                if (dimension.Format.Precision != null)
                {
                    pcbDimension.SetState_TextPrecision(dimension.Format.Precision.Value);
                }

                if (!string.IsNullOrEmpty(dimension.Format.Prefix))
                {
                    pcbDimension.SetState_TextPrefix(dimension.Format.Prefix);
                }

                if (!string.IsNullOrEmpty(dimension.Format.Suffix))
                {
                    pcbDimension.SetState_TextSuffix(dimension.Format.Suffix);
                }
            }
            // Height sets the extension offset first; a non-null Style.ExtensionHeight below
            // overwrites it.
            if (dimension.Height != null)
            {
                pcbDimension.SetState_ExtensionOffset(MelnotroCoord(dimension.Height.Value));
            }

            if (dimension.Style != null)
            {
                if (dimension.Style.ArrowLength != null)
                {
                   pcbDimension.SetState_ArrowLength(MelnotroCoord(dimension.Style.ArrowLength.Value));
                }

                // One thickness value sets the arrow, dimension and extension line widths.
                if (dimension.Style.Thickness != null)
                {
                    var thickness = MelnotroCoord(dimension.Style.Thickness.Value);
                    pcbDimension.SetState_ArrowLineWidth(thickness);
                    pcbDimension.SetState_LineWidth(thickness);
                    pcbDimension.SetState_ExtensionLineWidth(thickness);
                }

                if (dimension.Style.ExtensionHeight != null)
                {
                    pcbDimension.SetState_ExtensionOffset(MelnotroCoord(dimension.Style.ExtensionHeight.Value));
                }
            }

            AddPrimitiveToContainer(pcbContainer, pcbDimension, dimension);
            return true;
        }

        #endregion

        #region Rules

        /// <summary>
        /// Runs hole size, routing width, polygon connect style, clearance and silk adjustments in
        /// that order, inside its own progress span.
        /// </summary>
        private void ImportRules()
        {
           StartProgress(String.Format("Importing {0} ...", Document.SrcFileName));

           AddHoleSizeConstraints();
           AddRoutingWidthConstraints();
           AddPolygoneConnectStyleRule();
           AddClearenceRules();
           ModSilkRules();

           StopProgress(String.Format("Imported {0}", Document.SrcFileName));
        }

        /// <summary>
        /// Removes the first existing rule of each of the four kinds that the rule pass later
        /// recreates.
        /// </summary>
        private void RemoveDefaultRules()
        {
           RemoveDefaultRule(TRuleKind.eRule_MaxMinHoleSize);
           RemoveDefaultRule(TRuleKind.eRule_Clearance);
           RemoveDefaultRule(TRuleKind.eRule_MaxMinWidth);
           RemoveDefaultRule(TRuleKind.eRule_PolygonConnectStyle);
        }

        /// <summary>
        /// Removes only the first rule of the kind that is found, and returns whether one was
        /// removed.
        /// </summary>
        private bool RemoveDefaultRule(TRuleKind ruleKind)
        {
           IPCB_Rule defaultRule = FindExistingRuleByKind(ruleKind);

           if (defaultRule != null)
           {
               MelnotroBoard.RemovePCBObject(defaultRule);
               return true;
           }

           return false;
        }

        private IPCB_Rule CreatePCBRule(TRuleKind ruleKind)
        {
           return (IPCB_Rule)GlobalVars.PCBServer.PCBRuleFactory(ruleKind);
        }

        /// <summary>
        /// Returns the first rule of the kind in iteration order, or null. The finally block
        /// destroys the iterator on the early return too.
        /// </summary>
        private IPCB_Rule FindExistingRuleByKind(TRuleKind ruleKind)
        {
           IPCB_BoardIterator iter = IPCB_BoardHelper.BoardIterator_Create(MelnotroBoard);
           try
           {
               iter.AddFilter_Method(TIterationMethod.eProcessAll);
               iter.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);
               iter.AddFilter_ObjectSet(new TObjectSet { TObjectId.eRuleObject });

               IPCB_Rule rule = iter.FirstPCBObject() as IPCB_Rule;

               while (rule != null)
               {
                   if (rule.GetState_RuleKind() == ruleKind)
                   {
                       return rule;
                   }
                   rule = iter.NextPCBObject() as IPCB_Rule;
               }
           }
           finally
           {
               IPCB_BoardHelper.BoardIterator_Destroy(MelnotroBoard, ref iter);
           }

           return null;
        }

        /// <summary>
        /// Sets the minimum solder mask sliver, silk-to-mask gap and silk-to-silk clearance to 0 on
        /// the first rule of each kind. The as cast and ?. skip rules that are absent or of another
        /// type.
        /// </summary>
        private void ModSilkRules()
        {
            (FindExistingRuleByKind(TRuleKind.eRule_MinimumSolderMaskSliver) as IPCB_MinimumSolderMaskSliverRule)?.SetState_MinSolderMaskSliver(0);
            (FindExistingRuleByKind(TRuleKind.eRule_SilkToSolderMaskClearance) as IPCB_SilkToSolderMaskClearanceRule)?.SetState_SilkToMaskGap(0);
            (FindExistingRuleByKind(TRuleKind.eRule_SilkToSilkClearance) as IPCB_SilkToSilkClearanceRule)?.SetState_SilkToSilkClearance(0);
        }

        /// <summary>
        /// Sorts the collected clearance rules by value and adds one different-nets-only clearance
        /// constraint for each rule with a non-zero value and a non-empty scope expression.
        /// Example: a value of 0.2 for pads gives a name like "Clearence 0.2_" followed by the
        /// object kind.
        /// </summary>
        private void AddClearenceRules()
        {
            if (!Rules.Any())
            {
               return;
            }

            Rules.SortByClearance();
            foreach (PCBClearanceRule ruleItem in Rules)
            {
               if(ruleItem.Value != 0 && !String.IsNullOrEmpty(ruleItem.Expression()))
               {
                   IPCB_ClearanceConstraint clear = (IPCB_ClearanceConstraint)CreatePCBRule(TRuleKind.eRule_Clearance);
                   clear.SetState_NetScope(TNetScope.eNetScope_DifferentNetsOnly);
                   clear.SetState_Name(string.Format("Clearence {0}_{1}", ruleItem.Value, ruleItem.ObjectKind()));
                   clear.SetState_Gap(MelnotroCoord(ruleItem.Value));

                   clear.SetState_Scope1Expression(ruleItem.Expression());

                   MelnotroBoard.AddPCBObject(clear);
               }
            }
        }

        /// <summary>
        /// The minimum hole size is the smallest of PadDrill, ViaMinDrill and, only when micro vias
        /// are allowed, UviaMinDrill; null values are skipped. Example: 0.8, 0.3 and 0.1 give 0.1
        /// with micro vias allowed and 0.3 without. No rule is added when all of these are null.
        /// </summary>
        private void AddHoleSizeConstraints()
        {
            if (KiCadBoard.PcbDefaults == null)
            {
                return;
            }

            double? minHoleSize = KiCadBoard.PcbDefaults.PadDrill ?? null;

            if (KiCadBoard.PcbDefaults.ViaMinDrill != null)
            {
                minHoleSize = minHoleSize == null
                    ? (double?)KiCadBoard.PcbDefaults.ViaMinDrill
                    : System.Math.Min((double)minHoleSize, (double)KiCadBoard.PcbDefaults.ViaMinDrill);
            }

            if(KiCadBoard.PcbDefaults.UviasAllowed != null && KiCadBoard.PcbDefaults.UviasAllowed.Value)
            {
                if (KiCadBoard.PcbDefaults.UviaMinDrill != null)
                {
                    minHoleSize = minHoleSize == null
                        ? (double?)KiCadBoard.PcbDefaults.UviaMinDrill
                        : System.Math.Min((double)minHoleSize, (double)KiCadBoard.PcbDefaults.UviaMinDrill);
                }
            }

            if (minHoleSize != null)
            {
                RemoveDefaultRule(TRuleKind.eRule_MaxMinHoleSize);
                IPCB_MaxMinHoleSizeConstraint holeSizeRule = (IPCB_MaxMinHoleSizeConstraint)CreatePCBRule(TRuleKind.eRule_MaxMinHoleSize);
                holeSizeRule.SetState_AbsoluteValues(true);
                holeSizeRule.SetState_MinLimit(MelnotroCoord(minHoleSize.Value));
                // The upper limit is the literal 10, passed through the same coordinate conversion
                // as the minimum.
                holeSizeRule.SetState_MaxLimit(MelnotroCoord(10));
                holeSizeRule.SetState_Name("Hole Size (Default)");
                MelnotroBoard.AddPCBObject(holeSizeRule);
            }
        }

        /// <summary>
        /// Builds one width rule covering every used conductive layer that maps to a board layer.
        /// The minimum is TraceMin or 0.254, the preferred width is the Default net class trace
        /// width or 0.254, and the maximum is 10.0. Layers that do not map get no values.
        /// </summary>
        private void AddRoutingWidthConstraints()
        {
            if (KiCadBoard.PcbDefaults == null)
            {
                return;
            }

            RemoveDefaultRule(TRuleKind.eRule_MaxMinWidth);
            IPCB_MaxMinWidthConstraint uWirRule = (IPCB_MaxMinWidthConstraint)CreatePCBRule(TRuleKind.eRule_MaxMinWidth);

            var minWidth = KiCadBoard.PcbDefaults.TraceMin ?? 0.254;
            var prefWidth = 0.254;
            var maxWidth = 10.0;
            var defaultNetClass = KiCadBoard.NetClasses.FindNetClassByName("Default");

            if (defaultNetClass != null)
            {
                if (defaultNetClass.TraceWidth != null)
                {
                    prefWidth = defaultNetClass.TraceWidth.Value;
                }
            }

            foreach (PCBConductiveLayer layer in LayerUtilites.GetUsedLayersFromDocument(Document).OfType<PCBConductiveLayer>())
            {
                V7_Layer melnotroLayer;
                if (MelnotroLayerByKiCadLayer(layer, out melnotroLayer))
                {
                    uWirRule.SetState_MinWidth(melnotroLayer, MelnotroCoord(minWidth));
                    uWirRule.SetState_FavoredWidth(melnotroLayer, MelnotroCoord(prefWidth));
                    uWirRule.SetState_MaxWidth(melnotroLayer, MelnotroCoord(maxWidth));
                }
            }

            MelnotroBoard.AddPCBObject(uWirRule);
        }

        /// <summary>
        /// Adds every connect-style rule collected during import. Only when none were collected,
        /// one board-wide direct-connect rule is added instead.
        /// </summary>
        private void AddPolygoneConnectStyleRule()
        {
            foreach (IPCB_Rule polygonConnectStyleRule in PolygonConnectStyleRules)
            {
                 MelnotroBoard.AddPCBObject(polygonConnectStyleRule);
            }

            if (PolygonConnectStyleRules.Count == 0)
            {
                 IPCB_PolygonConnectStyleRule pcsBoard = (IPCB_PolygonConnectStyleRule)CreatePCBRule(TRuleKind.eRule_PolygonConnectStyle);
                 pcsBoard.SetState_ConnectStyle(TPlaneConnectStyle.eDirectConnectToPlane);
                 MelnotroBoard.AddPCBObject(pcsBoard);
            }
        }

        #endregion

    }

    #endregion
}
