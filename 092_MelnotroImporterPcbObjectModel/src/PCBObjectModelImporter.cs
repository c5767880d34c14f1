/*
 * Converts a PCB board, opened through the client from a document or a file path, into a new
 * destination PCB document that records the source path. The import order is fixed: physical layer
 * stacks first (built from the board's layer stack manager document), then enabled mechanical
 * layers, then primitives. Each imported layer gets a tag holding its source layer ID. The
 * primitive stage uses those tags to map source layer IDs back to destination layers. The per-type
 * import steps collect nets and primitives in three dictionary fields; these are cleared at the
 * start of each primitive import and copied to the destination board only at the end.
 */
using TeldeZa.Helpers;
using Melnotro.Implementation.PcbObjectModel;
using Melnotro.Importer.PcbObjectModel.Helpers;
using PCBInterfaces;
using Rt_LayerStackManager.Interfaces;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_PCB;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace Melnotro.Importer.PcbObjectModel
{
    public partial class PCBObjectModelImporter : ICMP_PCBObjectModelImporter
    {
        #region Fields
        /// <summary>
        /// Архив загруженных слоёв (ключ - ID слоя, значение - (возможно больше одного) загруженных слоёв).
        /// </summary>
        Dictionary<uint, List<ICMP_Layer>> loadedLayers = new Dictionary<uint, List<ICMP_Layer>>();
        /// <summary>
        /// Архив загруженных цепей (ключ - имя цепи)
        /// </summary>
        Dictionary<string, ICMP_Net> loadedNets = new Dictionary<string, ICMP_Net>();
        /// <summary>
        /// Архив загруженных примитивов (ключ - локальный уникальный ID)
        /// </summary>
        Dictionary<uint, ICMP_Primitive> loadedPrimitives = new Dictionary<uint, ICMP_Primitive>();
        /// <summary>
        /// Host client connection, used both to open source documents by path and to fetch the
        /// layer stack manager document of a board.
        /// </summary>
        private readonly IClient client;
        #endregion

        #region ICMP_BoardImporter

        public PCBObjectModelImporter(IClient client)
        {
            this.client = client;
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Layers must exist before ImportPrimitives runs, because it builds its layer lookup from
        /// the tags set by the two layer imports; a layer added later would be invisible to every
        /// primitive.
        /// </summary>
        void ImportFromBoard(IPCB_Board sourceBoard, ICMP_Board destBoard)
        {
            ImportPhysicalLayersFromLSM(client, sourceBoard, destBoard);
            ImportMechanicalLayers(sourceBoard, destBoard);  // механические слои вытаскиваются из LSM бессмысленно
            ImportPrimitives(sourceBoard, destBoard);
        }

        /// <summary>
        /// The board is extracted first, so an unreadable document throws before any destination
        /// document is created.
        /// </summary>
        ICMP_PCBDocument ImportFromServerDocument(IServerDocument document)
        {
            IPCB_Board2 sourceBoard = EdpHelper.GetBoard(document);
            if (sourceBoard == null)
            {
                throw new Exception($"Cannot get PCB board from \"{document.GetFileName()}\"");
            }

            ICMP_PCBDocument destDocument = Factory.CreatePCBDocument();
            destDocument.SetSourcePath(document.GetFileName());

            ImportFromBoard(sourceBoard, destDocument.GetBoard());

            return destDocument;
        }
        #endregion

        #region ICMP_BoardImporter implementation
        /// <summary>
        /// The incoming document is used only for its full path; the document is reopened through
        /// the client, so both public entry points share the same import path.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PCBDocument ImportFromPCBDocument([MarshalAs(UnmanagedType.Interface)] IDocument argSourcePCBDocument)
        {
            if (argSourcePCBDocument == null)
            {
                throw new ArgumentNullException("Document cannot be null");
            }
            return ImportFromServerDocument(DxpHelper.OpenDocumentByPath(client, argSourcePCBDocument.DM_FullPath()));
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PCBDocument ImportFromPCBFile([MarshalAs(UnmanagedType.BStr)] string argSourcePCBPath)
        {
            // File.Exists is also false for a null or empty path, so those inputs end up as
            // FileNotFoundException rather than ArgumentNullException.
            if (!File.Exists(argSourcePCBPath))
            {
                throw new FileNotFoundException($"File \"{argSourcePCBPath}\" not found");
            }
            return ImportFromServerDocument(DxpHelper.OpenDocumentByPath(client, argSourcePCBPath));
        }

        /// <summary>
        /// Builds one destination substack per substack of the board's master stack, skipping
        /// mechanical layers, which ImportMechanicalLayers handles separately.
        /// </summary>
        void ImportPhysicalLayersFromPCB(IPCB_Board sourceBoard, ICMP_Board destBoard)
        {
            IPCB_MasterLayerStack srcStack = sourceBoard.GetState_MasterStack();

            for (int i = 0; i < srcStack.SubstackCount(); i++)
            {
                IPCB_LayerStack subStack = srcStack.GetState_Substacks(i);

                ICMP_SubStack destSubStack = destBoard.GetLayerStack().AddNewSubStack();
                destSubStack.SetHandle(subStack.Id());
                destSubStack.SetName(subStack.GetState_Name());
                destSubStack.SetIsFlex(subStack.GetState_IsFlex());
                // Only the substack at index 0 is flagged as main.
                destSubStack.SetIsMain(i == 0);

                IPCB_LayerObjectIterator srcIterator = subStack.Iterator();
                // The iterator has to be rewound before the loop, because Next both advances and
                // reports whether a layer is available.
                srcIterator.SetBeforeFirst();
                while (srcIterator.Next())
                {
                    IPCB_LayerObject srcLayer = srcIterator.LayerObject();

                    TCMP_LayerKind kind = PcbHelper.GetLayerKind(srcLayer);
                    if (kind == TCMP_LayerKind.Mechanical)
                    {
                        continue;
                    }

                    ICMP_PhysicalLayer destLayer = destSubStack.AddNewLayer(kind);
                    // The V7 layer ID stored as the tag is the key CollectLoadedLayers later uses
                    // to match primitives to this layer.
                    destLayer.SetTag((nint)srcLayer.V7_LayerID().ID);
                    string handle = ((IPCB_LayerObject2)srcLayer).Id();
                    destLayer.SetHandle(handle);
                    destLayer.SetName(srcLayer.GetState_LayerName());
                    destLayer.SetMaterialName(EdpHelper.GetMaterialName(srcLayer));
                    // Thickness is the layer's Z extent in the master stack, converted from board
                    // coordinates to mils.
                    int height = srcStack.Get_ZBottom(srcLayer) - srcStack.Get_ZTop(srcLayer);
                    destLayer.SetThickness(TeldeZa.Helpers.MathHelper.CoordToMil(height));
                    // The plane flag is set only when the created destination layer is conductive;
                    // other kinds ignore an internal-plane source.
                    if (srcLayer is IPCB_InternalPlane)
                    {
                        if (destLayer is ICMP_ConductiveLayer conductiveLayer)
                        {
                            conductiveLayer.SetIsPlane(true);
                        }
                    }

                    IPCB_DielectricLayer srcDielectricLayer = srcLayer as IPCB_DielectricLayer;
                    if (srcDielectricLayer != null)
                    {
                        if (destLayer is ICMP_DielectricLayer destDeilectricLayer)
                        {
                            destDeilectricLayer.SetDielectricConstant(srcDielectricLayer.GetState_DielectricConstant());
                            destDeilectricLayer.SetLossTangent(srcDielectricLayer.GetState_DielectricLossTangent());
                        }
                    }

                    // Orientation follows the fixed V6 layer identity: the top overlay, paste,
                    // solder and signal layers map to Top, their bottom counterparts map to
                    // Bottom, and everything else maps to NotOriented.
                    switch (srcLayer.V6_LayerID())
                    {
                        case TV6_Layer.eV6_TopOverlay:
                        case TV6_Layer.eV6_TopPaste:
                        case TV6_Layer.eV6_TopSolder:
                        case TV6_Layer.eV6_TopLayer:
                            destLayer.SetLayerOrientation(TCMP_LayerOrientation.Top);
                            break;
                        case TV6_Layer.eV6_BottomOverlay:
                        case TV6_Layer.eV6_BottomPaste:
                        case TV6_Layer.eV6_BottomSolder:
                        case TV6_Layer.eV6_BottomLayer:
                            destLayer.SetLayerOrientation(TCMP_LayerOrientation.Bottom);
                            break;
                        default:
                            destLayer.SetLayerOrientation(TCMP_LayerOrientation.NotOriented);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one destination substack per layer stack variant of the board's layer stack
        /// manager document, and includes only enabled, non-mechanical layers; a missing document
        /// aborts the whole import.
        /// </summary>
        void ImportPhysicalLayersFromLSM(RT_ClientServerInterface.IClient client, IPCB_Board sourceBoard, ICMP_Board destBoard)
        {
            // Получили LSM из платы
            ILayerStackDocument lsmDocument = LsmHelper.GetLsmDocumentFromPcb(client, sourceBoard);
            
            if (lsmDocument == null)
            {
                throw new Exception($"Cannot get LSM document from PCB \"{sourceBoard.GetState_FileName()}\"");
            }
            
            // Перебрали все варианты слоёв
            IEnumerable<ILsmSdkLayerStack> variants = LsmHelper.GetLayerStacks(lsmDocument);
            foreach (var variant in variants)
            {
                ICMP_SubStack destSubStack = destBoard.GetLayerStack().AddNewSubStack();
                destSubStack.SetHandle(variant.GetState_Id());
                destSubStack.SetName(variant.GetState_Name());
                destSubStack.SetIsFlex(variant.GetState_IsFlex());
                // The count is read after the substack is added, so only a substack added to an
                // empty stack is flagged as main. For example, the first variant gives a count of
                // 1 and is main, and the second gives 2 and is not.
                destSubStack.SetIsMain((destBoard.GetLayerStack().GetSubStackCount() <= 1));

                // Получили отображения тих слоёв в слои из PCB
                Dictionary<ILsmSdkLayer2, TV7_Layer> mappings = LsmHelper.GetLayerMapping(variant);
                // Перебрали только активные слои из варианта
                IEnumerable<ILsmSdkLayer2> layers = LsmHelper.GetLayers(variant, layer => layer.GetState_IsEnabled());
                // Layers are filtered to enabled ones before the loop, so disabled layers get
                // neither a destination layer nor a tag.
                foreach (var layer in layers)
                {
                    TCMP_LayerKind kind = PcbHelper.GetLayerKind(layer);
                    if (kind == TCMP_LayerKind.Mechanical)
                    {
                        continue;
                    }

                    ICMP_PhysicalLayer destLayer = destSubStack.AddNewLayer(kind);
                    // Indexing the mapping throws KeyNotFoundException if an enabled layer has no
                    // PCB layer mapping; the tag is the mapped V7 layer ID.
                    destLayer.SetTag((nint)mappings[layer].ID);
                    destLayer.SetHandle(layer.GetState_Id());
                    destLayer.SetName(layer.GetState_Name());

                    destLayer.SetMaterialName(LsmHelper.GetMaterialName(layer));
                    TLsmSdkLengthValue thickness = layer.GetState_Thickness();
                    // Without a thickness value the destination layer keeps whatever thickness it
                    // was created with.
                    if (thickness.HasValue)
                    {
                        destLayer.SetThickness(MathHelper.LsmLengthUnitToMil(thickness.Value, thickness.LengthUnit));
                    }
                    // In this importer, planes are recognised by the layer's type GUID rather than
                    // by the source object's interface.
                    if (PcbHelper.IsPlaneLayerTypeGuid(layer.GetState_TypeId()))
                    {
                        if (destLayer is ICMP_ConductiveLayer conductiveLayer)
                        {
                            conductiveLayer.SetIsPlane(true);
                        }
                    }

                    ICMP_DielectricLayer destDeilectricLayer = destLayer as ICMP_DielectricLayer;
                    if (destDeilectricLayer != null)
                    {
                        // Like thickness above, constant and loss tangent are only written when
                        // the layer carries a value for them.
                        var dielectricConstant = layer.GetState_DielectricConstant();
                        if (dielectricConstant.HasValue)
                        {
                            destDeilectricLayer.SetDielectricConstant(dielectricConstant.Value);
                        }
                        var lossTangent = layer.GetState_LossTangent();
                        if (lossTangent.HasValue)
                        {
                            destDeilectricLayer.SetLossTangent(lossTangent.Value);
                        }
                    }

                    // Copper orientation Above maps to Top and Below maps to Bottom.
                    switch (layer.GetState_CopperOrientation())
                    {
                        case TLsmSdkCopperOrientation.LsmCopperOrientation_Above:
                            destLayer.SetLayerOrientation(TCMP_LayerOrientation.Top);
                            break;
                        case TLsmSdkCopperOrientation.LsmCopperOrientation_Below:
                            destLayer.SetLayerOrientation(TCMP_LayerOrientation.Bottom);
                            break;
                        default:
                            // Copper orientation other than top or bottom leaves the orientation
                            // unset, whereas the PCB-based importer writes NotOriented for it.
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Scans mechanical layer numbers 1 to 1024 inclusive and adds a destination mechanical
        /// layer for each enabled one; only the tag, handle and name are copied, with no thickness
        /// or material.
        /// </summary>
        void ImportMechanicalLayers(IPCB_Board sourceBoard, ICMP_Board destBoard)
        {
            IPCB_MasterLayerStack2 srcStack = sourceBoard.GetState_MasterStack() as IPCB_MasterLayerStack2;
            for (int i = 1; i <= 1024; i++)
            {
                IPCB_MechanicalLayer srcLayer = srcStack.GetMechanicalLayer(i);
                if (srcLayer.GetState_MechLayerEnabled())
                {
                    ICMP_MechanicalLayer destLayer = destBoard.GetLayerStack().AddNewMechLayer();

                    destLayer.SetTag((nint)srcLayer.V7_LayerID().ID);
                    string handle = ((IPCB_LayerObject2)srcLayer).Id();
                    destLayer.SetHandle(handle);
                    destLayer.SetName(srcLayer.GetState_LayerName());
                }
            }
        }

        /// <summary>
        /// Order matters: CollectLoadedLayers must see the layers already imported, and ImportNets
        /// has to run before the primitive imports because SetPrimitiveProps looks nets up in
        /// loadedNets by name.
        /// </summary>
        void ImportPrimitives(IPCB_Board sourceBoard, ICMP_Board destBoard)
        {
            CollectLoadedLayers(destBoard);
            loadedNets.Clear();
            loadedPrimitives.Clear();

            ImportNets(sourceBoard);
            ImportTracks(sourceBoard);
            ImportArcs(sourceBoard);
            ImportFills(sourceBoard);
            ImportVias(sourceBoard);
            ImportPads(sourceBoard);
            ImportRegions(sourceBoard);
            ImportPolygonPours(sourceBoard);
            ImportComponents(sourceBoard);
            // The board shape is written straight into the destination board and does not go
            // through loadedPrimitives.
            ImportBoardShape (sourceBoard, destBoard);

            // Nets and primitives reach the destination only here, after every import step has
            // filled the archives.
            WriteLoadedNets(destBoard);
            WriteLoadedPrimitives(destBoard);
        }

        /// <summary>
        /// Groups all destination layers by the source layer ID stored in their tag. An ID can
        /// collect several layers; for example, the same V7 layer present in two substacks yields a
        /// two-element list.
        /// </summary>
        void CollectLoadedLayers(ICMP_Board destBoard)
        {
            loadedLayers.Clear();

            // Make a table of loaded destination layers
            List<ICMP_Layer> layers = PcbHelper.GetAllLayers(destBoard).ToList();
            foreach (ICMP_Layer layer in layers)
            {
                uint id = (uint)layer.GetTag();
                // A tag of 0 is treated as no source ID, so such layers can never be found by
                // GetLayerById.
                if (id != 0)
                {
                    if (!loadedLayers.TryGetValue(id, out var _layers))
                    {
                        _layers = new List<ICMP_Layer>();
                        loadedLayers.Add(id, _layers);
                    }
                    _layers.Add(layer);
                }
            }
        }

        void WriteLoadedNets(ICMP_Board destBoard)
        {
            // Write all loaded nets to the destination board
            ICMP_NetList destNets = destBoard.GetNets();
            // Existing nets on the destination board are discarded, so the board ends up holding
            // exactly the nets collected in this run.
            destNets.ClearAll();
            foreach (ICMP_Net net in loadedNets.Values)
            {
                destNets.Add(net);
            }
        }

        void WriteLoadedPrimitives(ICMP_Board destBoard)
        {
            // Write all loaded primitives to the destination board
            ICMP_PrimitiveList destPrimitives = destBoard.GetPrimitives();
            destPrimitives.ClearAll();
            foreach (ICMP_Primitive primitive in loadedPrimitives.Values)
            {
                // Each primitive is attached to the destination board before it is added to the
                // board's list.
                primitive.SetParentObject(destBoard);
                destPrimitives.Add(primitive);
            }
        }

        /// <summary>
        /// Returns first imported ICMP_Layer object with specified ID.
        /// </summary>
        /// <param name="layerId"></param>
        /// <returns></returns>
        ICMP_Layer GetLayerById(uint layerId)
        {
            // Among layers sharing an ID, the first one in the order returned by
            // PcbHelper.GetAllLayers wins; an unknown ID yields null.
            if (loadedLayers.TryGetValue(layerId, out var _layers))
            {
                return _layers.First();
            }
            return null;
        }

        /// <summary>
        /// Copies the common properties of a source primitive onto its destination counterpart and
        /// registers it in loadedPrimitives, and must be called once per imported primitive.
        /// </summary>
        private void SetPrimitiveProps(IPCB_Primitive srcPrim, ICMP_Primitive destPrim)
        {
            // Set handle of the primitive
            uint lID = ((IPCB_Primitive3)srcPrim).GetLocalUniqueID();
            // The handle is the source local unique ID written as a decimal string, and the same
            // ID keys loadedPrimitives.
            destPrim.SetHandle(lID.ToString());
            // Set net
            IPCB_Net srcNet = srcPrim.GetState_Net();
            if (srcNet != null)
            {
                // A net that was not loaded by name leaves the destination primitive without a
                // net, with no error.
                if (loadedNets.TryGetValue(srcNet.GetState_Name(), out var nt))
                {
                    destPrim.SetNet(nt);
                }
            }
            // Set layer(s)
            uint layerID = srcPrim.GetState_V7Layer().ID;
            uint layerAID = layerID;
            uint layerBID = layerID;
            // A primitive on layer ID 74 is given start layer ID 1 and end layer ID 32 instead of
            // a single layer.
            if (layerID == 74u)
            {
                layerAID = 1u;
                layerBID = 32u;
            }
            // Vias take both layer IDs from their own span, overriding the single-layer and layer
            // 74 cases above.
            if (srcPrim is IPCB_Via via)
            {
                PcbHelper.GetViaLayerIds(via, out layerAID, out layerBID);
            }
            // Either end can be set to null when no destination layer carries that ID.
            destPrim.SetStartLayer(GetLayerById(layerAID));
            destPrim.SetEndLayer(GetLayerById(layerBID));

            // Save primitive in archive
            loadedPrimitives.Add(lID, destPrim);
        }

        /// <summary>
        /// Maps a source pad-like shape and size to a destination geometry in mils, centred at the
        /// given coordinates. It returns null when either size is zero or negative, or when the
        /// shape is not one of the handled kinds.
        /// </summary>
        private ICMP_Geometry CreateGeometry(TShape srcShape, int srcSizeX, int srcSizeY, int cornerRadiusPercent = 0, int centerX = 0, int centerY = 0)
        {
            if (srcSizeX <= 0 || srcSizeY <= 0)
            {
                return null;
            }

            // For circle-shaped geometry, change shape on circle
            if (srcShape == TShape.eRounded && srcSizeX == srcSizeY)
            {
                // A rounded shape with equal sides becomes a circle; for example, eRounded at 50
                // by 50 coordinates gives a circle of radius CoordToMil(25).
                srcShape = TShape.eCircleShape;
            }

            switch (srcShape)
            {
                case TShape.eCircleShape:
                    ICMP_CircleGeometry destCircle = Factory.CreateCircleGeometry();
                    destCircle.SetCenterPoint(MathHelper.CoordsToPointInMil(centerX, centerY));
                    destCircle.SetRadius(MathHelper.CoordToMil(srcSizeX * 0.5));
                    return destCircle;
                case TShape.eRectangular:
                    ICMP_RectGeometry destRect = Factory.CreateRectGeometry();
                    destRect.SetCenterPoint(MathHelper.CoordsToPointInMil(centerX, centerY));
                    destRect.SetSizeX(MathHelper.CoordToMil(srcSizeX));
                    destRect.SetSizeY(MathHelper.CoordToMil(srcSizeY));
                    return destRect;
                case TShape.eRounded:
                case TShape.eOctagonal:
                case TShape.eRoundedRectangular:
                    ICMP_RoundedRectGeometry destRoundRect = Factory.CreateRoundedRectGeometry();
                    destRoundRect.SetCenterPoint(MathHelper.CoordsToPointInMil(centerX, centerY));
                    destRoundRect.SetSizeX(MathHelper.CoordToMil(srcSizeX));
                    destRoundRect.SetSizeY(MathHelper.CoordToMil(srcSizeY));
                    // The percentage is stored as a fraction; for example, a corner radius of 25
                    // percent becomes 0.25. Octagonal shapes are approximated by the same rounded
                    // rectangle.
                    destRoundRect.SetCornerRadius(cornerRadiusPercent / 100.0);
                    return destRoundRect;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Square variant of CreateGeometry: both sizes are equal, the centre is at (0, 0) and the
        /// corner radius is 0.
        /// </summary>
        private ICMP_Geometry CreateGeometry(TShape srcShape, int srcSize)
        {
            return CreateGeometry(srcShape, srcSize, srcSize);
        }

        /// <summary>
        /// Replaces the board shape with the source outline and copies the board origin onto the
        /// destination board.
        /// </summary>
        private void ImportBoardShape (IPCB_Board sourceBoard, ICMP_Board destBoard)
        {
            IPCB_GeometricPolygon boardShapePolygon = GetBoardShapePolygon(sourceBoard);
            // Make a geometry
            ICMP_CurvedPolygonGeometry poly = destBoard.GetBoardShape();
            poly.ClearAll();
            // The outline is written with a zero origin, so its points stay in absolute
            // coordinates even though the board origin is recorded separately.
            TCMP_Point origin = MathHelper.CoordsToPointInMil(sourceBoard.GetState_XOrigin(), sourceBoard.GetState_YOrigin());
            destBoard.SetOrigin(origin);
            // Set geometry
            SetPolygonGeometry(boardShapePolygon, poly, MathHelper.GetZeroPoint());
        }

        /// <summary>
        /// Returns the first point of the first contour in mils, or the zero point when the polygon
        /// has no contours or the first contour has no points.
        /// </summary>
        TCMP_Point GetOriginFromFirstPoint(IPCB_GeometricPolygon geomPoly)
        {
            if (geomPoly.GetState_Count() > 0)
            {
                IPCB_Contour contour = geomPoly.GetState_Contour(0);
                if (contour.GetState_Count() > 0)
                {
                    return MathHelper.CoordsToPointInMil(contour.GetState_PointX(0), contour.GetState_PointY(0));
                }
            }
            return MathHelper.GetZeroPoint();
        }

        /// <summary>
        /// Converts every source contour to a closed point-list contour in mils, with each point
        /// shifted by subtracting origin.
        /// </summary>
        void SetPolygonGeometry(IPCB_GeometricPolygon srcGeomPoly, ICMP_PolygonGeometry destGeometry, TCMP_Point origin)
        {
            // Save contours in list, to sort
            List<ICMP_ContourGeometry> contourList = new List<ICMP_ContourGeometry>();
            // For each contour
            for (int j = 0; j < srcGeomPoly.GetState_Count(); j++)
            {
                IPCB_Contour srcContour = srcGeomPoly.GetState_Contour(j);
                // Make a contour
                ICMP_ContourGeometry destContour = Factory.CreateContourGeometry();
                ICMP_PointList destPoints = destContour.GetPoints();
                destContour.SetIsHole(srcGeomPoly.GetState_IsHole(j));
                // For each point
                for (int k = 0; k < srcContour.GetState_Count(); k++)
                {
                    TCMP_Point globalPoint = MathHelper.CoordsToPointInMil(srcContour.GetState_PointX(k), srcContour.GetState_PointY(k));
                    destPoints.Add(MathHelper.Subtract(globalPoint, origin));
                }
                destContour.SetIsClosed(true);
                contourList.Add(destContour);
            }
            // False sorts before true, so outer contours precede holes; List.Sort is not stable,
            // so the relative order within each group is not guaranteed.
            contourList.Sort((c1, c2) => c1.GetIsHole().CompareTo(c2.GetIsHole()));
            // Make a geometry
            destGeometry.ClearAll();
            foreach (ICMP_ContourGeometry contour in contourList)
            {
                destGeometry.AddContour(contour);
            }
        }

        /// <summary>
        /// Curved-polygon variant: each contour becomes a closed chain of straight segments in mils
        /// relative to origin, and contours of two points or fewer are dropped.
        /// </summary>
        void SetPolygonGeometry(IPCB_GeometricPolygon srcGeomPoly, ICMP_CurvedPolygonGeometry destGeometry, TCMP_Point origin)
        {
            // Save contours in list, to sort
            List<ICMP_CurvedContourGeometry> contourList = new List<ICMP_CurvedContourGeometry>();
            // For each contour
            for (int j = 0; j < srcGeomPoly.GetState_Count(); j++)
            {
                IPCB_Contour srcContour = srcGeomPoly.GetState_Contour(j);
                int srcContourPointsCount = srcContour.GetState_Count();

                // Correcting the contour before creating a Destination.
                // If there are less than three points in contour - skip this contour
                if (srcContourPointsCount > 2)
                {
                    // If the first and last points of the contour match - ignore the last point
                    if (MathHelper.Equal(
                        srcContour.GetState_PointX(0),
                        srcContour.GetState_PointY(0),
                        srcContour.GetState_PointX(srcContourPointsCount - 1),
                        srcContour.GetState_PointY(srcContourPointsCount - 1),
                        double.Epsilon))
                    {
                        // Dropping a repeated closing point avoids a zero-length segment; for
                        // example, the points A, B, C, A become 3 points and give the segments AB,
                        // BC and CA.
                        srcContourPointsCount--;
                    }

                    // Make a contour
                    ICMP_CurvedContourGeometry destContour = Factory.CreateCurvedContourGeometry();
                    ICMP_SegmentGeometryList destSegments = destContour.GetSegments();
                    destContour.SetIsHole(srcGeomPoly.GetState_IsHole(j));
                    // For each point
                    for (int k = 0; k < srcContourPointsCount; k++)
                    {
                        // The modulo wraps the last point back to the first, which closes the
                        // chain.
                        int l = (k + 1) % srcContourPointsCount;
                        TCMP_Point globalPointK = MathHelper.CoordsToPointInMil(srcContour.GetState_PointX(k), srcContour.GetState_PointY(k));
                        TCMP_Point globalPointL = MathHelper.CoordsToPointInMil(srcContour.GetState_PointX(l), srcContour.GetState_PointY(l));

                        ICMP_SegmentGeometry segment = Factory.CreateSegmentGeometry();
                        segment.SetStartPoint(MathHelper.Subtract(globalPointK, origin));
                        segment.SetEndPoint(MathHelper.Subtract(globalPointL, origin));
                        destSegments.Add(segment);
                    }
                    destContour.SetIsClosed(true);
                    contourList.Add(destContour);
                }
            }
            // Solid contours are added before holes, as in the point-list variant.
            contourList.Sort((c1, c2) => c1.GetIsHole().CompareTo(c2.GetIsHole()));
            // Make a geometry
            destGeometry.ClearAll();
            foreach (ICMP_CurvedContourGeometry contour in contourList)
            {
                destGeometry.AddContour(contour);
            }
        }
        #endregion

    }
}
