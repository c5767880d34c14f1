/*
 * Turns imported padstack data into PCB pad objects. CreatePadstackPCBPrimitive builds the pad,
 * sets its name, plating, hole and mode, hands geometry to simple, standard or complex
 * customization, and assigns the pad's layer and plane connection style. For board padstacks it
 * then applies each per-layer geometry through CustomizePadGeometry, which maps rectangles,
 * circles, oblongs, donuts, lines and convertible surfaces onto stack shapes and sizes, with
 * region primitives as the fallback for other surfaces. CustomizeNonSIgnalPadGeometry draws solder
 * and paste graphics inside a primitive offset that is set before and revoked after, and
 * TryMakeTestpointFromPadtsack marks single-pin testpoint components.
 */
using SDKImporter.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using CRLib.PCB;
using PCB;
using SDKImporter.LogReport;
using TObjectId = RT_PCB.TObjectId;

namespace SDKImporter.Zuken.CR5000.PCB
{
    internal abstract partial class PCBDocumentImporter : DocumentImporter
    {

        #region pad customization

        //====================================================================

        /// <summary>
        /// terminal shape is defined for metal terminal given 
        ///   by a layer graphic that is visible on the outside of the board
        /// </summary>

        protected bool CustomizePadGeometry(IPCB_Pad pad, V7_Layer melnotroLayer, Geometry geometry, ILogSection logSection)
        {
            // Get pad geom which is visable on the outside of the board !!!!

            Condition.Check(geometry != null, "geometry not assigned.");

            // Works on a copy of the incoming layer, so the tests below and the top-layer
            // substitution never touch the caller's object.
            V7_Layer checkedMelnotroLayer = new V7_Layer(melnotroLayer);
            V7_Layer applyMelnotroLayer = null;
            // Chooses which layer receives the shape. A signal layer is kept when it is a mid
            // layer or the pad already uses an external stack, and any electrical layer is kept.
            // Every other layer, such as a mask or paste layer, is redirected to the top layer, so
            // those graphics size the top-layer stack entry.
            if (checkedMelnotroLayer.IsSignalLayer() &&
                (checkedMelnotroLayer.IsMidLayer() || pad.GetState_Mode() == TPadMode.ePadMode_ExternalStack))
            {
                applyMelnotroLayer = checkedMelnotroLayer;
                // do not correct mid signal layer or custom geometry case
            }
            else if (checkedMelnotroLayer.IsElectricalLayer())
            {
                applyMelnotroLayer = checkedMelnotroLayer; // do not correct electrical layers
            }
            else
            {
                applyMelnotroLayer = new V7_Layer(TV6_Layer.eTopLayer); // apply changes on top-layer
            }

            // -- RECTANGLE --------------------
            Rectangle rectangle = geometry as Rectangle;
            // Rectangle maps to a rectangular stack shape sized by Width and Height. Reading the
            // shape back after setting it detects a pad that refused the change, which is logged
            // as a warning while the import continues.
            if (rectangle != null)
            {
                pad.SetState_StackShapeOnLayer(applyMelnotroLayer, TShape.eRectangular);
                if (pad.GetState_StackShapeOnLayer(applyMelnotroLayer) != TShape.eRectangular)
                {
                    LogSectionHelper.AddWarning(logSection, "Cannot change shape of pad '{0}' to '{1}'", pad.GetState_Name(), TShape.eRectangular);
                }
                // Width and Height are nullable, and .Value below would fail without them, so
                // missing sizes stop the import here.
                Condition.Check(rectangle.Width != null, "Rectangle with is undefined.");
                Condition.Check(rectangle.Height != null, "Rectangle height is undefined.");
                pad.SetState_XStackSizeOnLayer(applyMelnotroLayer, MelnotroCoord(rectangle.Width.Value));
                pad.SetState_YStackSizeOnLayer(applyMelnotroLayer, MelnotroCoord(rectangle.Height.Value));
                // The rectangle's own angle is added to whatever rotation the pad already has
                // rather than replacing it.
                if (rectangle.RAngle != null)
                {
                    pad.SetState_Rotation(pad.GetState_Rotation() + rectangle.RAngle.Value);
                }
                // A non-zero outline width turns the rectangle into a rounded rectangle, with the
                // corner radius percentage taken from the rectangle itself.
                if (rectangle.OutlineWidth != 0)
                {
                    pad.SetState_StackShapeOnLayer(applyMelnotroLayer, TShape.eRoundedRectangular);
                    (pad as IPCB_Pad2).SetState_StackCRPctOnLayer(applyMelnotroLayer, rectangle.CornerRadiusPercent());
                }
                // Returning true tells CreatePadstackPCBPrimitive the geometry was mapped, so it
                // will not build region primitives for it.
                return true;
            }

            // -- CIRCLE --------------------
            Circle circle = geometry as Circle;
            // Circle maps to a rounded shape whose X and Y sizes are both the diameter. For
            // example, R = 0.6 gives 1.2 before MelnotroCoord conversion.
            if (circle != null)
            {
                pad.SetState_StackShapeOnLayer(applyMelnotroLayer, TShape.eRounded);
                if (pad.GetState_StackShapeOnLayer(applyMelnotroLayer) != TShape.eRounded)
                {
                    LogSectionHelper.AddWarning(logSection, "Cannot change shape of pad '{0}' to '{1}'", pad.GetState_Name(), TShape.eRounded);
                }
                Condition.Check(circle.R != null, "Circle radius is undefined.");
                // Top and bottom layers are sized with the dedicated top and bottom size setters,
                // and any other layer goes through the per-layer stack size setters.
                if (applyMelnotroLayer.IsTopLayer())
                {
                    pad.SetState_TopXSize(MelnotroCoord(circle.R.Value * 2));
                    pad.SetState_TopYSize(MelnotroCoord(circle.R.Value * 2));
                }
                else if (applyMelnotroLayer.IsBottomLayer())
                {
                    pad.SetState_BotXSize(MelnotroCoord(circle.R.Value * 2));
                    pad.SetState_BotYSize(MelnotroCoord(circle.R.Value * 2));
                }
                else
                {
                    pad.SetState_XStackSizeOnLayer(applyMelnotroLayer, MelnotroCoord(circle.R.Value * 2));
                    pad.SetState_YStackSizeOnLayer(applyMelnotroLayer, MelnotroCoord(circle.R.Value * 2));
                }
                return true;
            }

            // -- OBLONG ------------------------
            Oblong oblong = geometry as Oblong;
            // Oblong maps to a rounded rectangle sized by its bounding rectangle with a 100
            // percent corner radius, which makes the short ends fully round.
            if (oblong != null)
            {
                CRLib.CoordRect oblongCoordRect = oblong.Rect();
                double width = oblongCoordRect.Right - oblongCoordRect.Left;
                double height = oblongCoordRect.Top - oblongCoordRect.Bottom;
                // When the bounding rectangle has no extent on an axis, that axis falls back to
                // oblong.Width. If Width is null, the axis stays 0.
                if (width.Equals(0.0))
                {
                    width = oblong.Width ?? width;
                }
                if (height.Equals(0.0))
                {
                    height = oblong.Width ?? height;
                }

                pad.SetState_StackShapeOnLayer(applyMelnotroLayer, TShape.eRoundedRectangular);
                if (pad.GetState_StackShapeOnLayer(applyMelnotroLayer) != TShape.eRoundedRectangular)
                {
                    LogSectionHelper.AddWarning(logSection, "Cannot change shape of pad '{0}' to '{1}'", pad.GetState_Name(), TShape.eRectangular);
                }
                pad.SetState_XStackSizeOnLayer(applyMelnotroLayer, MelnotroCoord(width));
                pad.SetState_YStackSizeOnLayer(applyMelnotroLayer, MelnotroCoord(height));
                (pad as IPCB_Pad2).SetState_StackCRPctOnLayer(applyMelnotroLayer, 100);
                return true;

            }

            // -- DONUT ------------------------
            Donut donut = geometry as Donut;
            // Donut maps to a rounded outer shape of diameter 2 * Out and a round hole of diameter
            // 2 * In. For example, Out = 1 and In = 0.4 give a 2.0 pad with a 0.8 hole.
            if (donut != null)
            {
                pad.SetState_StackShapeOnLayer(applyMelnotroLayer, TShape.eRounded);
                pad.SetState_StackShapeOnLayer(applyMelnotroLayer, TShape.eRounded);
                if (pad.GetState_StackShapeOnLayer(applyMelnotroLayer) != TShape.eRounded)
                {
                    LogSectionHelper.AddWarning(logSection, "Cannot change shape of pad '{0}' to '{1}'", pad.GetState_Name(), TShape.eRounded);
                }
                Condition.Check(donut.Out != null, "Donut out is undefined.");
                pad.SetState_XStackSizeOnLayer(applyMelnotroLayer, MelnotroCoord(donut.Out.Value * 2));
                pad.SetState_YStackSizeOnLayer(applyMelnotroLayer, MelnotroCoord(donut.Out.Value * 2));
                pad.SetState_HoleType(TExtendedHoleType.eRoundHole);
                // This call overwrites any hole size set earlier in CreatePadstackPCBPrimitive for
                // this pad.
                pad.SetState_HoleSize(MelnotroCoord(donut.In.Value * 2));

                return true;
            }

            // -- LINE -------------------------
            Line line = geometry as Line;
            // A line is reduced to a rectangle whose sizes are taken from the right and top edges
            // of its bounding rectangle, and a warning records the full rectangle.
            if (line != null)
            {
                CRLib.CoordRect lineRect = line.Rect();
                // Unlike the other branches, the line branch writes to the layer that was passed
                // in, not to the chosen applyMelnotroLayer.
                pad.SetState_StackShapeOnLayer(melnotroLayer, TShape.eRectangular);
                pad.SetState_XStackSizeOnLayer(melnotroLayer, MelnotroCoord(lineRect.Right));
                pad.SetState_YStackSizeOnLayer(melnotroLayer, MelnotroCoord(lineRect.Top));

                LogSectionHelper.AddWarning(logSection, "Shape of pad '{0}' was simplified from line to rectangle [rectangle ({1}, {2}, {3}, {4}].", pad.GetState_Name(), lineRect.Left, lineRect.Top, lineRect.Right, lineRect.Bottom);

                return true;
            }

            // -- SURFACE -----------------------
            Surface surface = geometry as Surface;
            if (surface != null)
            {
                // Only surfaces that IsGeometryConvertible accepts are mapped here. The code then
                // reads the first four outline vertices, so it relies on that check for the vertex
                // count.
                if (IsGeometryConvertible(geometry))
                {

                    Pt pt0 = surface.Shape.Vertices[0] as Pt;
                    Pt pt1 = surface.Shape.Vertices[1] as Pt;
                    Pt pt2 = surface.Shape.Vertices[2] as Pt;
                    Pt pt3 = surface.Shape.Vertices[3] as Pt;
                    TShape melnotroShape = TShape.eRectangular;
                    // The shape becomes a rounded rectangle only when all four vertices carry a
                    // corner arc and the first arc's radius is non-zero. Otherwise it stays
                    // rectangular.
                    if (pt0.Tarc != null &&
                        pt1.Tarc != null &&
                        pt2.Tarc != null &&
                        pt3.Tarc != null &&
                        pt0.Tarc.R.Value == pt1.Tarc.R.Value == pt2.Tarc.Value == pt3.Tarc.Value &&
                        pt0.Tarc.R.Value != 0)
                    {
                        melnotroShape = TShape.eRoundedRectangular;
                    }
                    pad.SetState_StackShapeOnLayer(melnotroLayer, melnotroShape);

                    // The size is measured from pt0 against the opposite corner pt2 and the
                    // neighbour pt1. For (0,0), (0,2), (3,2) this gives 3 by 2. When the outline
                    // runs along X first, as (0,0), (3,0), (3,2), ySize is 0, so the fallback
                    // measures 3 from pt0 to pt1 and 2 from pt1 to pt2.
                    double xSize = Math.Abs(pt0.X - pt2.X);
                    double ySize = Math.Abs(pt0.Y - pt1.Y);
                    if (xSize == 0 || ySize == 0)
                    {
                        xSize = Math.Abs(pt0.X - pt1.X);
                        ySize = Math.Abs(pt1.Y - pt2.Y);
                    }
                    pad.SetState_XStackSizeOnLayer(melnotroLayer, MelnotroCoord(xSize));
                    pad.SetState_YStackSizeOnLayer(melnotroLayer, MelnotroCoord(ySize));
                    // The corner radius percentage is relative to the shorter side. For example, R
                    // = 0.5 on a 3 by 2 pad gives 25, and Convert.ToByte rounds to the nearest
                    // whole value.
                    if (melnotroShape == TShape.eRoundedRectangular)
                    {
                        (pad as IPCB_Pad2).SetState_StackCRPctOnLayer(melnotroLayer, Convert.ToByte(pt0.Tarc.R.Value / Math.Min(xSize, ySize) * 100));
                    }
                    return true;
                }
                // A surface that cannot be converted returns false, so CreatePadstackPCBPrimitive
                // builds region primitives from it instead.
                return false;
            }

            // Geometry types not matched above are logged as errors and reported as not applied.
            LogSectionHelper.AddError(logSection, $"Geometry '{geometry}' for pad not implemented.");
            return false;
        }

        //--------------------------------------------------------------------


        protected virtual IPCB_Pad CreatePadstackPCBPrimitive(IPCB_Primitive pcbContainer, PCBPadstack padstack, ILogSection logSection)
        {
            // Both checks must pass before anything is created, because the position and every
            // location call below read padstack.Pt.
            Condition.Check(padstack != null, "Padstack not assigned.");
            Condition.Check(padstack.Pt != null, "Pt of padstack not assigned.");

            IPCB_Pad pcbPad;
            // Without a footprint padstack there is no shape or hole data, so no pad is created
            // and the caller receives null.
            if (padstack.FootprintPadstack != null)
            {
                pcbPad = (IPCB_Pad)CreatePCBObject(TObjectId.ePadObject, TDimensionKind.eNoDimension);
            }
            else
            {
                return null;
            }
            // The pin name is preferred, and the footprint padstack name is used only for
            // padstacks that have no pin.
            pcbPad.SetState_Name(padstack.Pin != null ? padstack.Pin.Name : padstack.FootprintPadstack.Name);

            // Set only plated value if is known type
            if (padstack.FootprintPadstack.PadstackType != FootprintPadstackType.UNKNOWN)
            {
                // An UNKNOWN padstack type leaves the pad's default plating unchanged.
                pcbPad.SetState_Plated(padstack.FootprintPadstack.PadstackType == FootprintPadstackType.PLATED);
            }

            // Get hole size and check to pad mode.
            PCBFootprintHole hole = padstack.FootprintPadstack.Hole;
            // A footprint hole gives a round drilled hole of diameter 2 * R and a local stack.
            // Without a hole, the hole size is set to 0 and the pad mode is set to simple. Later
            // branches may still change the mode or hole size.
            if (hole != null)
            {
                pcbPad.SetState_HoleType(TExtendedHoleType.eRoundHole);
                pcbPad.SetState_HoleSize(MelnotroCoord(hole.Circle.R.Value * 2));
                pcbPad.SetState_Mode(TPadMode.ePadMode_LocalStack);
            }
            else
            {
                pcbPad.SetState_HoleSize(0);
                pcbPad.SetState_Mode(TPadMode.ePadMode_Simple);
            }

            // Test if can use simple geometry for pad
            if (IsSimplePadstack(padstack.FootprintPadstack))
            {
                // For simple and standard padstacks the pad is rotated about the target point
                // first, and only then is its location set to that point.
                CustomizeSimplePadGeometry(pcbContainer, pcbPad, padstack, logSection);
                if (padstack.Angle != null)
                {
                    pcbPad.RotateAroundXY(MelnotroCoordX(padstack.Pt.X), MelnotroCoordY(padstack.Pt.Y), padstack.Angle.Value);
                }
                pcbPad.SetState_XLocation(MelnotroCoordX(padstack.Pt.X));
                pcbPad.SetState_YLocation(MelnotroCoordY(padstack.Pt.Y));
            }
            // Test if can use standard geometry for pad
            else if (IsStandardPadstack(padstack.FootprintPadstack))
            {
                // The external stack mode is set before customization runs and is reverted to a
                // local stack if CustomizeStandardPadGeometry reports failure.
                pcbPad.SetState_Mode(TPadMode.ePadMode_ExternalStack);
                if (!CustomizeStandardPadGeometry(pcbContainer, pcbPad, padstack, logSection))
                {
                    pcbPad.SetState_Mode(TPadMode.ePadMode_LocalStack);
                }
                if (padstack.Angle != null)
                {
                    pcbPad.RotateAroundXY(MelnotroCoordX(padstack.Pt.X), MelnotroCoordY(padstack.Pt.Y), padstack.Angle.Value);
                }
                pcbPad.SetState_XLocation(MelnotroCoordX(padstack.Pt.X));
                pcbPad.SetState_YLocation(MelnotroCoordY(padstack.Pt.Y));
            }
            else // can create complex pad
            {
                // Complex customization receives the location by reference and may move it, so the
                // pad is placed at whatever location comes back rather than at padstack.Pt.
                rt_basic.TLocation location = new rt_basic.TLocation();
                location.X = MelnotroCoordX(padstack.Pt.X);
                location.Y = MelnotroCoordY(padstack.Pt.Y);
                CustomizeComplexPadGeometry(pcbContainer, pcbPad, padstack, ref location, logSection);
                pcbPad.SetState_XLocation(location.X);
                pcbPad.SetState_YLocation(location.Y);
            }

            // Paste layers
            PCBBoardPadstack padstackBoard = padstack as PCBBoardPadstack;
            // The pad goes on the multi-layer when a board padstack has more than one conductive
            // layer, or when a non-board padstack is judged multilayer from its footprint
            // padstack.
            if ((padstackBoard != null && padstackBoard.ConductiveLayers.Count > 1) ||
                (padstackBoard == null && IsMultilayerPadstack(padstack.FootprintPadstack)))
            {
                SetLayer(pcbPad, TV6_Layer.eMultiLayer);
            }
            else
            {
                // The top layer is the default. It is replaced below when the single conductive
                // layer maps to a known layer.
                SetLayer(pcbPad, TV6_Layer.eTopLayer);

                // In this branch a board padstack has exactly one conductive layer, so Single and
                // First return the same entry.
                if (padstackBoard != null && padstackBoard.ConductiveLayers.Count > 0)
                {
                    BoardPadstackConductiveLayerStatus connLayerBoard = null;
                    try
                    {
                        connLayerBoard = padstackBoard.ConductiveLayers.Single();
                    }
                    catch (Exception)
                    {
                        connLayerBoard = padstackBoard.ConductiveLayers.First();
                    }
                    V7_Layer melnotroLayer;
                    if (MelnotroLayerByZukenLayer(connLayerBoard.Item1, out melnotroLayer))
                    {
                        SetLayer(pcbPad, melnotroLayer);
                    }
                    // Review connect style
                    TV7_PadCache cache = IPCB_PadHelper.GetState_Cache(pcbPad);
                    switch (connLayerBoard.Item2)
                    {
                        case PadstackLayerConnectStatus.CONNECT:
                            cache.PlaneConnectionStyle = TPlaneConnectionStyle.ePlaneDirectConnect;
                            break;
                        case PadstackLayerConnectStatus.NOCONNECT:
                            cache.PlaneConnectionStyle = TPlaneConnectionStyle.ePlaneNoConnect;
                            break;
                        case PadstackLayerConnectStatus.THERMAL:
                            cache.PlaneConnectionStyle = TPlaneConnectionStyle.ePlaneReliefConnect;
                            break;
                    }
                    pcbPad.SetState_Cache(cache);
                }
            }

            // Add geometries 
            if (padstackBoard!=null)
            {
                // Customize hole geometry
                if (padstackBoard.Hole != null &&
                    padstackBoard.Hole.Geometry.Pt.ShapeEquals(padstack.Pt) &&
                    padstackBoard.Hole.Geometry as Circle != null)
                {
                    pcbPad.SetState_HoleSize(MelnotroCoord((padstackBoard.Hole.Geometry as Circle).R.Value * 2));
                }
                // Customize pad geometries
                foreach (var geom in padstackBoard.Geometries)
                {
                    V7_Layer layer;
                    // Geometries on layers that cannot be mapped are skipped entirely.
                    if (MelnotroLayerByZukenLayer(geom.Item1, out layer))
                    {
                        // Customize geometry by type
                        if (!CustomizePadGeometry(pcbPad, layer, geom.Item2, logSection))
                        {
                            // Only surfaces get a fallback. Other failed geometries have already
                            // been logged by CustomizePadGeometry and are dropped.
                            if (geom.Item2 as Surface != null)
                            {
                                List<IPCB_Primitive> surfacePrimitives = new List<IPCB_Primitive>();
                                CreateSurfacePCBPrimitives(geom.Item2 as Surface, layer, surfacePrimitives, TSurfaceImportType.IMPORT_AS_REGION, true);
                                foreach (var primitive in surfacePrimitives)
                                {
                                    AddPrimitiveToContainer(pcbContainer, primitive, padstack);
                                }

                            }
                        }
                        // Set the actual stack size to hole size to draw 
                        //   only a selected geometry of selected layer
                        pcbPad.SetState_StackShapeOnLayer(layer, TShape.eRounded);
                        // The layer's stack entry is collapsed to a round shape the size of the
                        // hole, which undoes what CustomizePadGeometry just set for this layer. A
                        // pad without a hole gets a size of 0.
                        pcbPad.SetState_XStackSizeOnLayer(layer, pcbPad.GetState_HoleSize());
                        pcbPad.SetState_YStackSizeOnLayer(layer, pcbPad.GetState_HoleSize());

                        // apply special settings to nun-signal layers / affected geomertries: TOP, BOTTOM, INNER, NO_SIGN_INNNER
                        CustomizeNonSIgnalPadGeometry(pcbContainer, pcbPad, padstack, logSection, layer.DEBUGV6LAYER);
                    }
                }
            }

            // The testpoint check runs last, so it applies to the fully built pad. A failed check
            // only logs and still returns the pad.
            if (TryMakeTestpointFromPadtsack(pcbPad, padstack, logSection))
            {
                LogSectionHelper.AddEvent(logSection, "Testpoint was created from {0}.", padstack);
            }

            return pcbPad;
        }

        //-------------------------------------------------------------------

        private bool TryMakeTestpointFromPadtsack(IPCB_Pad pcbPad, PCBPadstack padstack, ILogSection logSection)
        {
            // check if pad is testpoint

            PCBBoardPin pin = padstack.Pin as PCBBoardPin;
            // Each early return leaves the pad unchanged. Only board pins that belong to a
            // component whose original reference the options treat as a testpoint go on.
            if (pin == null) return false;

            PCBComponent comp = pin.Component;
            if (comp == null) return false;

            if (!Options.IsTestpoint(comp.OriginalReference)) return false;

            // Pins are counted from the primitives of the component's absolute coordinate
            // container. Any count other than one, including zero, rejects the testpoint.
            int numOfPins = comp.AbsoluteCoordinateContainer.Primitives.OfType<PCBPin>().Count();
            if (numOfPins != 1)
            {
                LogSectionHelper.AddWarning(logSection, "Cannot import {0} as testpoint because it {1} more than 1 pin ({2}).", padstack, comp, comp.PinCount);
                return false;
            }

            // do it

            if (SDKImporter.Common.Utils.SameText(comp.PlacementSide, "A"))
            {
                pcbPad.SetState_IsTestPoint_Top(true);
            }
            else if (SDKImporter.Common.Utils.SameText(comp.PlacementSide, "B"))
            {
                pcbPad.SetState_IsTestPoint_Bottom(true);
            }
            else
            {
                LogSectionHelper.AddWarning(logSection, $"Cannot import {padstack} as testpoint because the side of {comp} is undefined.");
                return false;
            }

            return true;
        }

        //-------------------------------------------------------------------

        private void CustomizeNonSIgnalPadGeometry(IPCB_Primitive pcbContainer, IPCB_Pad pcbPad, PCBPadstack padstack, ILogSection logSection, TV6_Layer baseLayer = TV6_Layer.eNoLayer )
        {
            // Get all graphics for appropriate layer(!) w.r.t. signal/non-signal settings.
            List<Tuple<V7_Layer, GeometryList>> geomListsForProcess = new List<Tuple<V7_Layer, GeometryList>>();
            // First pass: each pad set entry is paired with its layer and connect status. Entries
            // with no layer or a NOCONNECT status are never drawn.
            foreach (FootprintPadstackPadConnectStatus padSetItem in padstack.FootprintPadstack.PadSet)
            {
                V7_Layer melnotroLayer;
                PadstackLayerConnectStatus connStatus = PadstackLayerConnectStatus.UNKNOWN;
                if (FindCorrectLayerForBoardPadstack(padstack, padSetItem, out melnotroLayer, out connStatus) &&
                    melnotroLayer != null)
                { 
                    // NOCONNECT clears that layer's stack size to zero, so nothing is drawn there
                    // for this pad.
                    if (connStatus == PadstackLayerConnectStatus.NOCONNECT)
                    {
                        // cleare padstack stack shape
                        pcbPad.SetState_XStackSizeOnLayer(melnotroLayer, 0);
                        pcbPad.SetState_YStackSizeOnLayer(melnotroLayer, 0);
                    }
                    else
                    {
                        Tuple<V7_Layer, GeometryList> item = new Tuple<V7_Layer, GeometryList>(new V7_Layer(melnotroLayer), padSetItem.Pad.GeometryList);
                        // select to append pad layer to TOP-LAYER (eTopLayer) or to INTER-LAYERS (eV6LAYER_UnknownLayer)
                        if (baseLayer == TV6_Layer.eTopLayer || baseLayer == TV6_Layer.eNoLayer)
                        {
                            // select NO-SIGN-INNER2 -> TOP (sic!)
                            if (melnotroLayer.DEBUGV6LAYER == TV6_Layer.eV6_TopSolder || // NNLayer37 
                                melnotroLayer.DEBUGV6LAYER == TV6_Layer.eV6_BottomSolder)   // NNLayer38
                            {
                                geomListsForProcess.Add(item);    // add it to process layers
                                continue;
                            }
                        }
                        // select to append pad layer to BOTTOM-LAYER (eBottomLayer) or to INTER-LAYERS (eV6LAYER_UnknownLayer)
                        if (baseLayer == TV6_Layer.eBottomLayer || baseLayer == TV6_Layer.eNoLayer)
                        {
                            // select NO-SIGN-INNER1 -> BOTTOM (sic!)
                            if (melnotroLayer.DEBUGV6LAYER == TV6_Layer.eV6_TopPaste || // NNLayer35 
                                melnotroLayer.DEBUGV6LAYER == TV6_Layer.eV6_BottomPaste)  // NNLayer36
                            {
                                geomListsForProcess.Add(item);    // add it to process layers
                                continue;
                            }
                        }
                    }
                }
            }

            // create set vTOL_offsetX & vTOL_offsetY 
            this.SetPrimitivesOffset(MelnotroCoordX(padstack.Pt.X), MelnotroCoordY(padstack.Pt.Y));
            try
            { 
                // Select geometries for graphics to V6LAYERS 
                foreach (Tuple<V7_Layer, GeometryList> geomListProcess in geomListsForProcess)
                {
                    List<IPCB_Primitive> primitivesForProcess = new List<IPCB_Primitive>();
                    // The pad angle is passed for both angle parameters. A failure only logs a
                    // warning and moves on to the next layer.
                    if (CreatePCBPrimitivesFromGeometryList(geomListProcess.Item2, geomListProcess.Item1, padstack.Angle, padstack.Angle, primitivesForProcess))
                    {
                        // When custom pad shapes are supported, the graphics become the pad's own
                        // shape on that layer. Otherwise they are added to the container as
                        // separate primitives.
                        if (ImporterUtils.IsCustomPadShapeSupported())
                        {
                            IPCB_CustomPadShape pcbPadCustomShape;

                            if (padstack.Angle != null)
                            {
                                pcbPad.SetState_Rotation(padstack.Angle.Value);
                            }
                            pcbPadCustomShape = pcbPad as IPCB_CustomPadShape;
                            pcbPad.SetState_StackShapeOnLayer(geomListProcess.Item1, TShape.eCustomShape);
                            pcbPadCustomShape.SetProperty_CustomShapeKind(geomListProcess.Item1, TShapeSubKind.eShape);
                            // A single primitive is used directly as the custom shape, which
                            // requires it to be a region. Several primitives are linked through a
                            // shared union on the pad instead.
                            if (primitivesForProcess.Count == 1)
                            {
                                pcbPadCustomShape.SetProperty_CustomShape(geomListProcess.Item1, (IPCB_Region)primitivesForProcess[0]);
                            }
                            else
                            {
                                // create union link with custom shape in pad layer
                                IPCB_Primitive2 u1 = pcbPad as IPCB_Primitive2;
                                u1.CreateSharedUnion();
                                IPCB_SharedUnion u2 = IPCB_Primitive2Helper.GetState_SharedUnion(u1);
                                // link geometru primitives
                                foreach (IPCB_Primitive geomProcessItem in primitivesForProcess)
                                {
                                    u2.LinkPrimitive(geomProcessItem);
                                }
                                // The union's primitives are also shown on paste and solder when
                                // the entry's layer is the top or bottom signal layer.
                                if (geomListProcess.Item1.DEBUGV6LAYER == TV6_Layer.eTopLayer)
                                {
                                    u2.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eV6_TopPaste));
                                    u2.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eV6_TopSolder));
                                }
                                if (geomListProcess.Item1.DEBUGV6LAYER == TV6_Layer.eBottomLayer)
                                {
                                    u2.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eV6_BottomPaste));
                                    u2.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eV6_BottomSolder));
                                }
                            }
                        }
                        else
                        {
                            foreach (IPCB_Primitive geomProcessItem in primitivesForProcess)
                            {
                                AddPrimitiveToContainer(pcbContainer, geomProcessItem, padstack);
                            }
                        }
                    }
                    else
                    {
                        LogSectionHelper.AddWarning(logSection, "Cannot create shapes primitives from padstack {0}", padstack);
                    }
                }
            }
            finally
            {
                this.RevokeLastPrimitivesOffset();
            }
        }

        //----------------------------------------------------------------

        private bool FindCorrectLayerForBoardPadstack(PCBPadstack padstack, FootprintPadstackPadConnectStatus padSetItem, out V7_Layer melnotroLayer, out PadstackLayerConnectStatus status)
        {
            // Defaults are no layer with NOCONNECT. The caller also rejects a null layer, so a
            // true result without a match draws nothing.
            melnotroLayer = null;
            status = PadstackLayerConnectStatus.NOCONNECT;

            V7_Layer padMelnotroLayer;
            if (!MelnotroLayerByZukenLayer(padSetItem.Layer, out padMelnotroLayer)) // get pad layer from pad set
            {
                return false; // layer unknown
            }
            
            // For board padstacks the layer and status come from the first conductive layer whose
            // ID matches the pad set layer. When no ID matches, the method still returns true with
            // a null layer.
            if (padstack is PCBBoardPadstack)
            {
                V7_Layer conductiveMelnotroLayer;
                PCBBoardPadstack boardPadstack = padstack as PCBBoardPadstack;
                Tuple<V7_Layer, PadstackLayerConnectStatus> boardStackItem = null;
                for (int j = 0; j < boardPadstack.ConductiveLayers.Count; j++)
                {
                    if (MelnotroLayerByZukenLayer(boardPadstack.ConductiveLayers[j].Item1, out conductiveMelnotroLayer) && // and get melnotro layer from board padstack
                        padMelnotroLayer.ID == conductiveMelnotroLayer.ID)                                        // select only same layer
                    {
                        boardStackItem = new Tuple<V7_Layer, PadstackLayerConnectStatus>(conductiveMelnotroLayer, boardPadstack.ConductiveLayers[j].Item2);
                        break;
                    }
                }
                if (boardStackItem != null)
                { 
                    melnotroLayer = boardStackItem.Item1;
                    status = boardStackItem.Item2;
                }
            }
            else if (!MelnotroLayerByZukenLayer(padSetItem.Layer, out melnotroLayer)) // get pad layer from pad set
            {
                return false; // layer unknown
            }
            else
            {
                status = padSetItem.ConnectStatus;
            }
            return true;
        }

        #endregion pad customization

    }


}
