/*
 * Turns imported pin and via records, each with a padstack, location, rotation, flip flag and
 * custom thermal properties, into PCB pads, vias and standalone region primitives made through
 * PCBServer's object factory. TMEPinVia holds the shared state. TranslateToPad builds the main pad
 * and any extra offset or cross pads, and stores the mask expansions that TranslateToPrims reads
 * afterwards, so TranslateToPad is meant to run first. Shape outlines come from
 * CreateRegionForShape, CreatePrimsForDonutShape and CreatePrimsForCustomShape. TMEPin adds a name
 * and test-point flags, TMEVia builds a via, and the static helpers rewrite pad mask caches and
 * custom shape regions.
 */
using System;
using System.Collections.Generic;
using Melnotro.Importer.Dratatia;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Common.Utils.Geometry;
using DistanceGeometry = Melnotro.Pcb.Common.DistanceGeometry;
using BaseGeometry = Melnotro.Pcb.Common.BaseGeometry;

namespace Melnotro.Importers.Expedition {
    public static partial class MEPin {
        /// <summary>
        /// Sentinel for "no single expansion value": GetADMaskExpansions starts from it,
        /// UpdatePadModes and TranslateToPrims compare against it, and TranslateToVia stores it
        /// when the top and bottom solder mask values differ.
        /// </summary>
        private const int UDefaultSMExp = -50000000;

        public partial class TMEPinVia: MELibBaseObj.TMELibBaseObj {
            /// <summary>
            /// Position in ME coordinates; it is converted with MECoordPointToAD wherever a pad,
            /// region or via is placed, so it is never written back in AD units.
            /// </summary>
            private RT_PCB.TCoordPoint fLocation;
            /// <summary>
            /// ME rotation; MERotationToAD converts it for pads, vias and RotatePrimitive, and a
            /// zero value lets RotatePrimitive skip rotating.
            /// </summary>
            private int fRotation;
            private MEPadstack.TMEPadstack fPadstack;
            private string fNetName;
            private int fAttributes;
            /// <summary>
            /// Drives top/bottom swapping for multi-layer pads, the side chosen for SMD and
            /// fiducial pads, and the vertical mirror in RotatePrimitive.
            /// </summary>
            private bool fIsFlipped;
            /// <summary>
            /// Side classification that InitLayerFocus recomputes at the start of each translate
            /// entry point; the constructor value is only a placeholder until then.
            /// </summary>
            private MELibUtils.TMEPadViaSignalLayerFocus fLayerFocus;
            private List<MEProp.TMEProp> fProps;
            /// <summary>
            /// Parsed custom thermal records, kept in the order AddProp received them, which
            /// FindBestMode relies on for its top-then-bottom test.
            /// </summary>
            private List<MEPin.PCustomThermal> fThermals;
            /// <summary>
            /// AD rotation computed in TranslateToPad and applied to the main pad only after its
            /// mode has been settled.
            /// </summary>
            private double fADRotation;
            /// <summary>
            /// Mask expansions chosen by GetADMaskExpansions during TranslateToPad; they hold
            /// UDefaultSMExp when the two sides disagree and 0 before TranslateToPad has run.
            /// </summary>
            private int fADSMExp;
            private int fADPMExp;
            /// <summary>
            /// Indexer wrapper created in TMEPinViaInit and handed out by reference through
            /// PropData.
            /// </summary>
            private _PropData propData;
            /// <summary>
            /// Derives which signal side the padstack occupies from its type and the flip flag: an
            /// SMD or fiducial padstack gives TopOnly when unflipped and BtmOnly when flipped, and
            /// anything else, including a null padstack, stays Multi. GetADMaskExpansions,
            /// TranslateLayerPadToPrimitives and the pad builders branch on fLayerFocus, so this
            /// must run before them whenever Padstack or IsFlipped may have changed.
            /// </summary>
            private void InitLayerFocus() {
                fLayerFocus = MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusMulti;
                if (IsSurfaceMountTop() || IsFiducialTop()) {
                    fLayerFocus = MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusTopOnly;
                } else {
                    if (IsSurfaceMountBtm() || IsFiducialBtm()) {
                        fLayerFocus = MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusBtmOnly;
                    }
                }
            }

            /// <summary>
            /// Picks the solder and paste mask expansions from the padstack's per-side values. A
            /// one-sided pad takes the values of the side it sits on, with sides swapped when
            /// flipped, so a flipped top-only pad reads the bottom values. A multi-layer pad takes
            /// a value only when top and bottom agree; otherwise the sentinel stays, e.g. solder
            /// expansions 5 on top and 8 on the bottom give UDefaultSMExp. UpdatePadModes later
            /// turns a sentinel solder value into a size-derived one and a sentinel paste value
            /// into a disabled paste mask.
            /// </summary>
            private void GetADMaskExpansions(ref int aDSolderMaskExpansion, ref int aDPasteMaskExpansion) {
                aDSolderMaskExpansion = UDefaultSMExp;
                aDPasteMaskExpansion = UDefaultSMExp;
                if (fLayerFocus == MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusTopOnly) {
                    if (fIsFlipped) {
                        aDSolderMaskExpansion = fPadstack.ADSmExpansionBtm;
                        aDPasteMaskExpansion = fPadstack.ADPmExpansionBtm;
                    } else {
                        aDSolderMaskExpansion = fPadstack.ADSmExpansionTop;
                        aDPasteMaskExpansion = fPadstack.ADPmExpansionTop;
                    }
                } else {
                    if (fLayerFocus == MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusBtmOnly) {
                        if (fIsFlipped) {
                            aDSolderMaskExpansion = fPadstack.ADSmExpansionTop;
                            aDPasteMaskExpansion = fPadstack.ADPmExpansionTop;
                        } else {
                            aDSolderMaskExpansion = fPadstack.ADSmExpansionBtm;
                            aDPasteMaskExpansion = fPadstack.ADPmExpansionBtm;
                        }
                    } else {
                        // Solder and paste are compared separately, so solder can resolve to a
                        // shared value while paste stays at the sentinel, or the other way round.
                        if (fPadstack.ADSmExpansionTop == fPadstack.ADSmExpansionBtm) {
                            aDSolderMaskExpansion = fPadstack.ADSmExpansionTop;
                        }
                        if (fPadstack.ADPmExpansionTop == fPadstack.ADPmExpansionBtm) {
                            aDPasteMaskExpansion = fPadstack.ADPmExpansionTop;
                        }
                    }
                }
            }

            private int GetPropCount() {
                return fProps.Count;
            }
            /// <summary>
            /// Backs the PropData indexer; index must lie in 0..PropCount-1, otherwise the List
            /// indexer throws ArgumentOutOfRangeException.
            /// </summary>
            private MEProp.TMEProp GetPropData(int index) {
                return fProps[index];
            }
            /// <summary>
            /// Maps a pad layer enum to the padstack's TMELayerPad without any flip swapping,
            /// unlike TranslateLayerPadToPrimitives. A null padstack, an enum value outside the
            /// seven cases, or a padstack lacking that layer all give null, which
            /// NeedConvertSolderPasteToCustom reads as "no conversion".
            /// </summary>
            private MEPadstack.TMELayerPad GetMEPadLayer(MELibUtils.TMEPadLayer aMEPadLayer) {
                if (fPadstack == null) {
                    return null;
                }
                MEPadstack.TMELayerPad result = null;
                switch (aMEPadLayer) {
                    case MELibUtils.TMEPadLayer.eMEPadTopLayer:
                        result = fPadstack.PadTopLayer;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadInternalLayer:
                        result = fPadstack.PadInternalLayer;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadBottomLayer:
                        result = fPadstack.PadBottomLayer;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadTopSoldermask:
                        result = fPadstack.PadTopSoldermask;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadBottomSoldermask:
                        result = fPadstack.PadBottomSoldermask;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadTopSolderpaste:
                        result = fPadstack.PadTopSolderpaste;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadBottomSolderpaste:
                        result = fPadstack.PadBottomSolderpaste;
                        break;
                }
                return result;
            }

            /// <summary>
            /// Builds standalone primitives for one padstack layer; TranslateToPrims uses it for
            /// the mask layers. The result starts as a zero-length array and stays that way when
            /// there is no padstack, no pad on the chosen layer, or a shape neither branch below
            /// handles. Simple shapes become one region from CreateRegionForShape, which applies
            /// the rotation itself; custom shapes come from CreatePrimsForCustomShape unrotated and
            /// are then passed one by one to RotatePrimitive.
            /// </summary>
            protected RT_PCB.IPCB_Primitive[] TranslateLayerPadToPrimitives(MELibUtils.TMEPadLayer aMEPadLayer) {
                RT_PCB.IPCB_Primitive[] result = null;
                Array.Resize(ref result, 0);
                if (fPadstack == null) {
                    return result;
                }
                MELibUtils.TMEPadLayer localMELayer = aMEPadLayer;
                // On a flipped multi-layer pin the physical top is the padstack's bottom, so top
                // and bottom signal, solder mask and paste entries trade places; the internal
                // layer has no counterpart and is left as it is. One-sided pads skip the swap
                // because their side is already captured in fLayerFocus.
                if (fIsFlipped && fLayerFocus == MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusMulti) {
                    switch (aMEPadLayer) {
                        case MELibUtils.TMEPadLayer.eMEPadTopLayer:
                            localMELayer = MELibUtils.TMEPadLayer.eMEPadBottomLayer;
                            break;
                        case MELibUtils.TMEPadLayer.eMEPadBottomLayer:
                            localMELayer = MELibUtils.TMEPadLayer.eMEPadTopLayer;
                            break;
                        case MELibUtils.TMEPadLayer.eMEPadTopSoldermask:
                            localMELayer = MELibUtils.TMEPadLayer.eMEPadBottomSoldermask;
                            break;
                        case MELibUtils.TMEPadLayer.eMEPadBottomSoldermask:
                            localMELayer = MELibUtils.TMEPadLayer.eMEPadTopSoldermask;
                            break;
                        case MELibUtils.TMEPadLayer.eMEPadTopSolderpaste:
                            localMELayer = MELibUtils.TMEPadLayer.eMEPadBottomSolderpaste;
                            break;
                        case MELibUtils.TMEPadLayer.eMEPadBottomSolderpaste:
                            localMELayer = MELibUtils.TMEPadLayer.eMEPadTopSolderpaste;
                            break;
                    }
                }
                // The AD layer comes from the requested layer while the pad data comes from the
                // possibly swapped localMELayer, so on a flipped multi-layer pin a request for the
                // top solder mask reads the bottom mask pad and places it on the top mask layer.
                RT_PCB.TV6_Layer localADLayer = MELibUtils.ConvertMEPadLayerToADLayer(aMEPadLayer);
                MEPadstack.TMELayerPad localMELayerPad;
                localMELayerPad = null;
                switch (localMELayer) {
                    case MELibUtils.TMEPadLayer.eMEPadTopLayer:
                        localMELayerPad = fPadstack.PadTopLayer;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadInternalLayer:
                        localMELayerPad = fPadstack.PadInternalLayer;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadBottomLayer:
                        localMELayerPad = fPadstack.PadBottomLayer;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadTopSoldermask:
                        localMELayerPad = fPadstack.PadTopSoldermask;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadBottomSoldermask:
                        localMELayerPad = fPadstack.PadBottomSoldermask;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadTopSolderpaste:
                        localMELayerPad = fPadstack.PadTopSolderpaste;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadBottomSolderpaste:
                        localMELayerPad = fPadstack.PadBottomSolderpaste;
                        break;
                }
                if (localMELayerPad == null) {
                    return result;
                }
                RT_PCB.TShape localADShape = RT_PCB.TShape.eNoShape;
                int localADSizeX = 0;
                int localADSizeY = 0;
                int localADCornerRadius = 0;
                RT_PCB.TShapeSubKind localADKind = RT_PCB.TShapeSubKind.eNoKind;
                // Shape parameters are read for the same swapped layer as the pad data, so the AD
                // shape, sizes and corner radius describe localMELayerPad.
                fPadstack.GetADPadShapeParams(localMELayer, ref localADShape, ref localADSizeX, ref localADSizeY, ref localADCornerRadius, ref localADKind);
                RT_PCB.TCoordPoint localPadOrigin = new RT_PCB.TCoordPoint();
                localPadOrigin.x = 0;
                localPadOrigin.y = 0;
                ISet<MELibUtils.TMEPadLayer> originLayers = new HashSet<MELibUtils.TMEPadLayer>();
                // When the signal layer origins agree, the origin that the check returns is
                // replaced by this layer pad's own OriginOffset, negated and converted to AD
                // units; e.g. an offset converting to (100, -40) becomes (-100, 40).
                // CreateRegionForShape then shifts the region by that amount before rotating it.
                if (SignalLayerPadOriginsAreConsistent(ref localPadOrigin, ref originLayers)) {
                    localPadOrigin.x = -1 * TranslateUtils.MECoordToAD(localMELayerPad.OriginOffset.x);
                    localPadOrigin.y = -1 * TranslateUtils.MECoordToAD(localMELayerPad.OriginOffset.y);
                }
                RT_PCB.TCoordPoint location = new RT_PCB.TCoordPoint();
                TranslateUtils.MECoordPointToAD(fLocation.x, fLocation.y, ref location.x, ref location.y);
                // Lists the ME shapes whose outline CreateRegionForShape can draw from AD shape
                // parameters. Donut, annulus and custom shapes fall to the else branch below,
                // where only eMEPadShapeCustom produces anything, so the others yield the empty
                // array.
                bool IsRectShape(MELibUtils.TMEPadShape aMEPadShape) {
                    bool result;
                    switch (aMEPadShape) {
                        case MELibUtils.TMEPadShape.eMEPadShapeRectangle:
                        case MELibUtils.TMEPadShape.eMEPadShapeRound:
                        case MELibUtils.TMEPadShape.eMEPadShapeObround:
                        case MELibUtils.TMEPadShape.eMEPadShapeSquare:
                        case MELibUtils.TMEPadShape.eMEPadShapeRoundRect:
                        case MELibUtils.TMEPadShape.eMEPadShapeRoundFinger:
                        case MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger:
                            result = true;
                            break;
                        default:
                            result = false;
                            break;
                    }
                    return result;
                }
                // Both tests are needed: the ME shape must be in the list and the AD shape
                // reported by GetADPadShapeParams must be a concrete primitive shape, since
                // CreateRegionForShape has no case for eNoShape or eCustomShape.
                if (IsRectShape(localMELayerPad.Shape) && localADShape != RT_PCB.TShape.eNoShape && localADShape != RT_PCB.TShape.eCustomShape) {
                    Array.Resize(ref result, 1);
                    result[0] = CreateRegionForShape(localADShape, localADSizeX, localADSizeY, localADCornerRadius, location.x, location.y, localPadOrigin, TranslateUtils.MERotationToAD(fRotation), localADLayer);
                } else {
                    if (localMELayerPad.Shape == MELibUtils.TMEPadShape.eMEPadShapeCustom) {
                        // CreatePrimsForCustomShape places the custom graphics at the pin location
                        // but does not mirror or rotate them, so each primitive goes through
                        // RotatePrimitive, which mirrors for a flipped pin and then rotates around
                        // the pin.
                        result = CreatePrimsForCustomShape(localMELayerPad, localADLayer.ToV7());
                        for (int i = 0; i <= result.Length - 1; i++) {
                            RotatePrimitive(result[i]);
                        }
                    }
                }
                return result;
            }
            /// <summary>
            /// Builds a region outline for a simple AD pad shape centred at (aXLoc, aYLoc): the
            /// segment list is filled per shape, closed, converted to a contour, shifted by
            /// aStackOffset, rotated about the unshifted centre by aRotation and placed on
            /// aADLayer. Returns null for eNoShape, a non-positive size, or when the factory object
            /// is not a region exposing IPCB_RegionShape. Sizes are halved with integer division,
            /// so an odd size such as 1001 gives a half of 500.
            /// </summary>
            protected RT_PCB.IPCB_Region CreateRegionForShape(RT_PCB.TShape aShape, int aXSize, int aYSize, int aCorner, int aXLoc, int aYLoc, RT_PCB.TCoordPoint aStackOffset, double aRotation, RT_PCB.TV6_Layer aADLayer) {
                RT_PCB.TPolySegment segment = new RT_PCB.TPolySegment();
                RT_PCB.IPCB_Region result = null;
                if (aShape == RT_PCB.TShape.eNoShape || aXSize <= 0 || aYSize <= 0) {
                    return result;
                }
                RT_PCB.IPCB_Region region = PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
                RT_PCB.IPCB_RegionShape shape;
                if (region == null || (shape = region as RT_PCB.IPCB_RegionShape) == null) {
                    return result;
                }
                int halfXSize = aXSize / 2;
                int halfYSize = aYSize / 2;
                // One segment variable is refilled for each vertex; when a line follows an arc the
                // centre, radius and angles are zeroed explicitly, while an arc that follows
                // another arc only rewrites the fields that change.
                region.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                switch (aShape) {
                    case RT_PCB.TShape.eRounded:
                        // Obround wider than tall: two half-circle ends of radius halfY, each made
                        // of two quarter arcs, centred halfX - halfY either side of the centre and
                        // joined by straight top and bottom edges. Example: 1000 x 400 at (0, 0)
                        // gives halves 500 and 200, arc centres (300, 0) and (-300, 0), and
                        // vertices (300, -200), (500, 0), (300, 200), (-300, 200), (-500, 0),
                        // (-300, -200).
                        if (aXSize > aYSize) {
                            shape.SetState_ShapeSegmentCount(6);
                            segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                            segment.vx = aXLoc + (halfXSize - halfYSize);
                            segment.vy = aYLoc - halfYSize;
                            segment.cx = aXLoc + (halfXSize - halfYSize);
                            segment.cy = aYLoc;
                            segment.Radius = halfYSize;
                            segment.Angle1 = 270;
                            segment.Angle2 = 0;
                            shape.SetState_ShapeSegment(0, segment);
                            segment.vx = aXLoc + halfXSize;
                            segment.vy = aYLoc;
                            segment.Angle1 = 0;
                            segment.Angle2 = 90;
                            shape.SetState_ShapeSegment(1, segment);
                            segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                            segment.vx = aXLoc + (halfXSize - halfYSize);
                            segment.vy = aYLoc + halfYSize;
                            segment.cx = 0;
                            segment.cy = 0;
                            segment.Radius = 0;
                            segment.Angle1 = 0;
                            segment.Angle2 = 0;
                            shape.SetState_ShapeSegment(2, segment);
                            segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                            segment.vx = aXLoc - (halfXSize - halfYSize);
                            segment.vy = aYLoc + halfYSize;
                            segment.cx = aXLoc - (halfXSize - halfYSize);
                            segment.cy = aYLoc;
                            segment.Radius = halfYSize;
                            segment.Angle1 = 90;
                            segment.Angle2 = 180;
                            shape.SetState_ShapeSegment(3, segment);
                            segment.vx = aXLoc - halfXSize;
                            segment.vy = aYLoc;
                            segment.Angle1 = 180;
                            segment.Angle2 = 270;
                            shape.SetState_ShapeSegment(4, segment);
                            segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                            segment.vx = aXLoc - (halfXSize - halfYSize);
                            segment.vy = aYLoc - halfYSize;
                            segment.cx = 0;
                            segment.cy = 0;
                            segment.Radius = 0;
                            segment.Angle1 = 0;
                            segment.Angle2 = 0;
                            shape.SetState_ShapeSegment(5, segment);
                        } else {
                            // Obround taller than wide: the same outline stood upright, with
                            // radius halfX and arc centres halfY - halfX above and below the
                            // centre. Example: 400 x 1000 gives centres (0, 300) and (0, -300) and
                            // vertices (200, 300), (0, 500), (-200, 300), (-200, -300), (0, -500),
                            // (200, -300).
                            if (aXSize < aYSize) {
                                shape.SetState_ShapeSegmentCount(6);
                                segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                                segment.vx = aXLoc + halfXSize;
                                segment.vy = aYLoc + (halfYSize - halfXSize);
                                segment.cx = aXLoc;
                                segment.cy = aYLoc + (halfYSize - halfXSize);
                                segment.Radius = halfXSize;
                                segment.Angle1 = 0;
                                segment.Angle2 = 90;
                                shape.SetState_ShapeSegment(0, segment);
                                segment.vx = aXLoc;
                                segment.vy = aYLoc + halfYSize;
                                segment.Angle1 = 90;
                                segment.Angle2 = 180;
                                shape.SetState_ShapeSegment(1, segment);
                                segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                                segment.vx = aXLoc - halfXSize;
                                segment.vy = aYLoc + (halfYSize - halfXSize);
                                segment.cx = 0;
                                segment.cy = 0;
                                segment.Radius = 0;
                                segment.Angle1 = 0;
                                segment.Angle2 = 0;
                                shape.SetState_ShapeSegment(2, segment);
                                segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                                segment.vx = aXLoc - halfXSize;
                                segment.vy = aYLoc - (halfYSize - halfXSize);
                                segment.cx = aXLoc;
                                segment.cy = aYLoc - (halfYSize - halfXSize);
                                segment.Radius = halfXSize;
                                segment.Angle1 = 180;
                                segment.Angle2 = 270;
                                shape.SetState_ShapeSegment(3, segment);
                                segment.vx = aXLoc;
                                segment.vy = aYLoc - halfYSize;
                                segment.Angle1 = 270;
                                segment.Angle2 = 0;
                                shape.SetState_ShapeSegment(4, segment);
                                segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                                segment.vx = aXLoc + halfXSize;
                                segment.vy = aYLoc - (halfYSize - halfXSize);
                                segment.cx = 0;
                                segment.cy = 0;
                                segment.Radius = 0;
                                segment.Angle1 = 0;
                                segment.Angle2 = 0;
                                shape.SetState_ShapeSegment(5, segment);
                            } else {
                                // Equal sides give a circle of radius halfX made of four quarter
                                // arcs starting at the east point and going through north, west
                                // and south.
                                shape.SetState_ShapeSegmentCount(4);
                                segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                                segment.vx = aXLoc + halfXSize;
                                segment.vy = aYLoc;
                                segment.cx = aXLoc;
                                segment.cy = aYLoc;
                                segment.Radius = halfXSize;
                                segment.Angle1 = 0;
                                segment.Angle2 = 90;
                                shape.SetState_ShapeSegment(0, segment);
                                segment.vx = aXLoc;
                                segment.vy = aYLoc + halfYSize;
                                segment.Angle1 = 90;
                                segment.Angle2 = 180;
                                shape.SetState_ShapeSegment(1, segment);
                                segment.vx = aXLoc - halfXSize;
                                segment.vy = aYLoc;
                                segment.Angle1 = 180;
                                segment.Angle2 = 270;
                                shape.SetState_ShapeSegment(2, segment);
                                segment.vx = aXLoc;
                                segment.vy = aYLoc - halfYSize;
                                segment.Angle1 = 270;
                                segment.Angle2 = 0;
                                shape.SetState_ShapeSegment(3, segment);
                            }
                        }
                        break;
                    // Rectangle: four line vertices at the corners, starting at the lower right
                    // and going counter-clockwise, e.g. 600 x 400 gives (300, -200), (300, 200),
                    // (-300, 200), (-300, -200).
                    case RT_PCB.TShape.eRectangular:
                        shape.SetState_ShapeSegmentCount(4);
                        segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                        segment.vx = aXLoc + halfXSize;
                        segment.vy = aYLoc - halfYSize;
                        segment.cx = 0;
                        segment.cy = 0;
                        segment.Radius = 0;
                        segment.Angle1 = 0;
                        segment.Angle2 = 0;
                        shape.SetState_ShapeSegment(0, segment);
                        segment.vx = aXLoc + halfXSize;
                        segment.vy = aYLoc + halfYSize;
                        shape.SetState_ShapeSegment(1, segment);
                        segment.vx = aXLoc - halfXSize;
                        segment.vy = aYLoc + halfYSize;
                        shape.SetState_ShapeSegment(2, segment);
                        segment.vx = aXLoc - halfXSize;
                        segment.vy = aYLoc - halfYSize;
                        shape.SetState_ShapeSegment(3, segment);
                        break;
                    case RT_PCB.TShape.eOctagonal:
                        int localRadius = Math.Min(halfXSize, halfYSize);
                        // The chamfer offset is r - round(r * tan(pi / 8)) with r the shorter
                        // half-side, which gives the straight edges of a regular octagon when the
                        // pad is square. For a 1000 x 1000 pad r is 500, 500 * 0.41421 rounds to
                        // 207, the offset is 293 and the first vertex is (500, 207); a non-square
                        // pad uses the same offset on both axes.
                        int offset = (int) (localRadius - Math.Round(localRadius * 1.0 * Math.Tan(Math.PI / 8)));
                        shape.SetState_ShapeSegmentCount(8);
                        segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                        segment.vx = aXLoc + halfXSize;
                        segment.vy = aYLoc + (halfYSize - offset);
                        segment.cx = 0;
                        segment.cy = 0;
                        segment.Radius = 0;
                        segment.Angle1 = 0;
                        segment.Angle2 = 0;
                        shape.SetState_ShapeSegment(0, segment);
                        segment.vx = aXLoc + (halfXSize - offset);
                        segment.vy = aYLoc + halfYSize;
                        shape.SetState_ShapeSegment(1, segment);
                        segment.vx = aXLoc - (halfXSize - offset);
                        segment.vy = aYLoc + halfYSize;
                        shape.SetState_ShapeSegment(2, segment);
                        segment.vx = aXLoc - halfXSize;
                        segment.vy = aYLoc + (halfYSize - offset);
                        shape.SetState_ShapeSegment(3, segment);
                        segment.vx = aXLoc - halfXSize;
                        segment.vy = aYLoc - (halfYSize - offset);
                        shape.SetState_ShapeSegment(4, segment);
                        segment.vx = aXLoc - (halfXSize - offset);
                        segment.vy = aYLoc - halfYSize;
                        shape.SetState_ShapeSegment(5, segment);
                        segment.vx = aXLoc + (halfXSize - offset);
                        segment.vy = aYLoc - halfYSize;
                        shape.SetState_ShapeSegment(6, segment);
                        segment.vx = aXLoc + halfXSize;
                        segment.vy = aYLoc - (halfYSize - offset);
                        shape.SetState_ShapeSegment(7, segment);
                        break;
                    // Rounded rectangle: four straight edges joined by quarter arcs of radius
                    // aCorner centred aCorner in from both sides. Example: 600 x 400 with aCorner
                    // 50 starts at (300, -150), and its first corner arc is centred at (250, 150)
                    // and runs from (300, 150) to (250, 200).
                    case RT_PCB.TShape.eRoundedRectangular:
                        shape.SetState_ShapeSegmentCount(8);
                        segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                        segment.vx = aXLoc + halfXSize;
                        segment.vy = aYLoc - (halfYSize - aCorner);
                        segment.cx = 0;
                        segment.cy = 0;
                        segment.Radius = 0;
                        segment.Angle1 = 0;
                        segment.Angle2 = 0;
                        shape.SetState_ShapeSegment(0, segment);
                        segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                        segment.vx = aXLoc + halfXSize;
                        segment.vy = aYLoc + (halfYSize - aCorner);
                        segment.cx = aXLoc + (halfXSize - aCorner);
                        segment.cy = aYLoc + (halfYSize - aCorner);
                        segment.Radius = aCorner;
                        segment.Angle1 = 0;
                        segment.Angle2 = 90;
                        shape.SetState_ShapeSegment(1, segment);
                        segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                        segment.vx = aXLoc + (halfXSize - aCorner);
                        segment.vy = aYLoc + halfYSize;
                        segment.cx = 0;
                        segment.cy = 0;
                        segment.Radius = 0;
                        segment.Angle1 = 0;
                        segment.Angle2 = 0;
                        shape.SetState_ShapeSegment(2, segment);
                        segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                        segment.vx = aXLoc - (halfXSize - aCorner);
                        segment.vy = aYLoc + halfYSize;
                        segment.cx = aXLoc - (halfXSize - aCorner);
                        segment.cy = aYLoc + (halfYSize - aCorner);
                        segment.Radius = aCorner;
                        segment.Angle1 = 90;
                        segment.Angle2 = 180;
                        shape.SetState_ShapeSegment(3, segment);
                        segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                        segment.vx = aXLoc - halfXSize;
                        segment.vy = aYLoc + (halfYSize - aCorner);
                        segment.cx = 0;
                        segment.cy = 0;
                        segment.Radius = 0;
                        segment.Angle1 = 0;
                        segment.Angle2 = 0;
                        shape.SetState_ShapeSegment(4, segment);
                        segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                        segment.vx = aXLoc - halfXSize;
                        segment.vy = aYLoc - (halfYSize - aCorner);
                        segment.cx = aXLoc - (halfXSize - aCorner);
                        segment.cy = aYLoc - (halfYSize - aCorner);
                        segment.Radius = aCorner;
                        segment.Angle1 = 180;
                        segment.Angle2 = 270;
                        shape.SetState_ShapeSegment(5, segment);
                        segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                        segment.vx = aXLoc - (halfXSize - aCorner);
                        segment.vy = aYLoc - halfYSize;
                        segment.cx = 0;
                        segment.cy = 0;
                        segment.Radius = 0;
                        segment.Angle1 = 0;
                        segment.Angle2 = 0;
                        shape.SetState_ShapeSegment(6, segment);
                        segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                        segment.vx = aXLoc + (halfXSize - aCorner);
                        segment.vy = aYLoc - halfYSize;
                        segment.cx = aXLoc + (halfXSize - aCorner);
                        segment.cy = aYLoc - (halfYSize - aCorner);
                        segment.Radius = aCorner;
                        segment.Angle1 = 270;
                        segment.Angle2 = 0;
                        shape.SetState_ShapeSegment(7, segment);
                        break;
                }
                // Closes the outline: the first vertex is copied as a plain line and stored at
                // index SegmentCount, so a four-vertex rectangle ends with five segments whose
                // last equals the first. UpdateContourFromShape then builds the region's contour
                // from the finished segment list.
                segment = shape.GetState_ShapeSegment(0);
                segment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                segment.cx = 0;
                segment.cy = 0;
                segment.Radius = 0;
                segment.Angle1 = 0;
                segment.Angle2 = 0;
                shape.SetState_ShapeSegment(shape.GetState_ShapeSegmentCount(), segment);
                shape.UpdateContourFromShape(true);
                // The stack offset is applied before rotating, and the rotation pivots on the
                // original centre (aXLoc, aYLoc), so an offset pad turns together with its offset
                // around the pin rather than about its own shifted centre.
                if (aStackOffset.x != 0 || aStackOffset.y != 0) {
                    region.MoveByXY(aStackOffset.x, aStackOffset.y);
                }
                if (aRotation != 0) {
                    region.RotateAroundXY(aXLoc, aYLoc, aRotation);
                }
                region.SetState_V7Layer(aADLayer.ToTV7());
                result = region;
                return result;
            }
            /// <summary>
            /// Builds a ring of outer size aSize and line width aLineWidth centred at (aXLoc,
            /// aYLoc) as one region appended to list. A round ring is a full 360-degree arc turned
            /// into a contour; a square ring is four tracks along the square's edges whose contours
            /// are added to the region's polygon. Returns without adding anything when any factory
            /// call fails or aSize is not positive.
            /// </summary>
            protected void CreatePrimsForDonutShape(bool aIsRound, int aSize, int aLineWidth, int aXLoc, int aYLoc, RT_PCB.TCoordPoint aStackOffset, double aRotation, RT_PCB.TV6_Layer aADLayer, List<RT_PCB.IPCB_Primitive> list) {
                RT_PCB.TCoordPoint tmpPt1 = new RT_PCB.TCoordPoint(), tmpPt2 = new RT_PCB.TCoordPoint();
                // Rotates both end points of a track around the pivot with
                // GeometryUtils.RotateCoordsAroundXY, reusing tmpPt1 and tmpPt2 from the enclosing
                // method; the zero check reads the enclosing aRotation.
                void RotateTrackAroundXYCoords(RT_PCB.IPCB_Track aDTrack, int aXPivot, int aYPivot, double aRotAng) {
                    if (aRotation != 0) {
                        tmpPt2.x = aXPivot;
                        tmpPt2.y = aYPivot;
                        tmpPt1.x = aDTrack.GetState_X1();
                        tmpPt1.y = aDTrack.GetState_Y1();
                        tmpPt1 = GeometryUtils.RotateCoordsAroundXY(tmpPt1, tmpPt2, aRotAng);
                        aDTrack.SetState_X1(tmpPt1.x);
                        aDTrack.SetState_Y1(tmpPt1.y);
                        tmpPt1.x = aDTrack.GetState_X2();
                        tmpPt1.y = aDTrack.GetState_Y2();
                        tmpPt1 = GeometryUtils.RotateCoordsAroundXY(tmpPt1, tmpPt2, aRotAng);
                        aDTrack.SetState_X2(tmpPt1.x);
                        aDTrack.SetState_Y2(tmpPt1.y);
                    }
                }
                if (!(PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.eRegionObject) is RT_PCB.IPCB_Region region)) {
                    return;
                }
                if (!(region is RT_PCB.IPCB_RegionShape)) {
                    return;
                }
                if (aSize <= 0) {
                    return;
                }
                // A missing line width defaults to a tenth of the size, and to 4 when that integer
                // division gives zero: size 250 gives 25, size 7 gives 0 and so 4.
                if (aLineWidth <= 0) {
                    aLineWidth = aSize / 10;
                    if (aLineWidth == 0) {
                        aLineWidth = 4;
                    }
                }
                // halfXSize serves as both half-width and half-height because the ring is round or
                // square.
                int halfXSize = aSize / 2;
                if (aIsRound) {
                    if (!(PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.eArcObject) is RT_PCB.IPCB_Arc localArc)) {
                        return;
                    }
                    localArc.SetState_CenterX(aXLoc);
                    localArc.SetState_CenterY(aYLoc);
                    localArc.SetState_Radius(halfXSize);
                    localArc.SetState_LineWidth(aLineWidth);
                    localArc.SetState_StartAngle(0);
                    localArc.SetState_EndAngle(360);
                    // Rotation only changes a round ring once its centre has been shifted by the
                    // stack offset, since a ring centred on the pivot looks the same after
                    // turning, so the rotate step sits inside the offset test.
                    if (aStackOffset.x != 0 || aStackOffset.y != 0) {
                        localArc.MoveByXY(aStackOffset.x, aStackOffset.y);
                        if (aRotation != 0) {
                            tmpPt1.x = localArc.GetState_CenterX();
                            tmpPt1.y = localArc.GetState_CenterY();
                            tmpPt2.x = aXLoc;
                            tmpPt2.y = aYLoc;
                            tmpPt1 = GeometryUtils.RotateCoordsAroundXY(tmpPt1, tmpPt2, aRotation);
                            localArc.SetState_CenterX(tmpPt1.x);
                            localArc.SetState_CenterY(tmpPt1.y);
                        }
                    }
                    localArc.SetState_V7Layer(aADLayer.ToTV7());
                    // The arc approximation is size / 64 capped at 1000, e.g. aSize 3200 gives 50,
                    // and it is copied into the shared contour maker's arc resolution before
                    // MakeContour runs; CreatePrimsForCustomShape restores the earlier resolution
                    // afterwards.
                    if (region is RT_PCB.IPCB_Region2 region2) {
                        region2.SetState_ArcApproximation((int) Math.Min(1000.0, aSize / 64.0));
                        PCB.GlobalVars.PCBServer.PCBContourMaker().SetState_ArcResolution(region2.GetState_ArcApproximation());
                    }
                    region.SetGeometricPolygon(PCB.GlobalVars.PCBServer.PCBContourMaker().MakeContour(localArc, 0, aADLayer));
                } else {
                    if (!(PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.eTrackObject) is RT_PCB.IPCB_Track localTrack)) {
                        return;
                    }
                    localTrack.SetState_X1(aXLoc + halfXSize);
                    localTrack.SetState_Y1(aYLoc - halfXSize);
                    localTrack.SetState_X2(aXLoc + halfXSize);
                    localTrack.SetState_Y2(aYLoc + halfXSize);
                    localTrack.SetState_Width(aLineWidth);
                    if (aStackOffset.x != 0 || aStackOffset.y != 0) {
                        localTrack.MoveByXY(aStackOffset.x, aStackOffset.y);
                    }
                    RotateTrackAroundXYCoords(localTrack, aXLoc, aYLoc, aRotation);
                    localTrack.SetState_V7Layer(aADLayer.ToTV7());
                    region.GetGeometricPolygon().AddContour(PCB.GlobalVars.PCBServer.PCBContourMaker().MakeContour(localTrack, 0, aADLayer).GetState_Contour(0));
                    // A failed factory call part way through returns before the region reaches
                    // list, even if some edges were already added to it.
                    if (!(PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.eTrackObject) is RT_PCB.IPCB_Track localTrack2)) {
                        return;
                    }
                    localTrack = localTrack2;
                    localTrack.SetState_X1(aXLoc + halfXSize);
                    localTrack.SetState_Y1(aYLoc + halfXSize);
                    localTrack.SetState_X2(aXLoc - halfXSize);
                    localTrack.SetState_Y2(aYLoc + halfXSize);
                    localTrack.SetState_Width(aLineWidth);
                    if (aStackOffset.x != 0 || aStackOffset.y != 0) {
                        localTrack.MoveByXY(aStackOffset.x, aStackOffset.y);
                    }
                    RotateTrackAroundXYCoords(localTrack, aXLoc, aYLoc, aRotation);
                    localTrack.SetState_V7Layer(aADLayer.ToTV7());
                    region.GetGeometricPolygon().AddContour(PCB.GlobalVars.PCBServer.PCBContourMaker().MakeContour(localTrack, 0, aADLayer).GetState_Contour(0));
                    if (!(PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.eTrackObject) is RT_PCB.IPCB_Track localTrack3)) {
                        return;
                    }
                    localTrack = localTrack3;
                    localTrack.SetState_X1(aXLoc - halfXSize);
                    localTrack.SetState_Y1(aYLoc + halfXSize);
                    localTrack.SetState_X2(aXLoc - halfXSize);
                    localTrack.SetState_Y2(aYLoc - halfXSize);
                    localTrack.SetState_Width(aLineWidth);
                    if (aStackOffset.x != 0 || aStackOffset.y != 0) {
                        localTrack.MoveByXY(aStackOffset.x, aStackOffset.y);
                    }
                    RotateTrackAroundXYCoords(localTrack, aXLoc, aYLoc, aRotation);
                    localTrack.SetState_V7Layer(aADLayer.ToTV7());
                    region.GetGeometricPolygon().AddContour(PCB.GlobalVars.PCBServer.PCBContourMaker().MakeContour(localTrack, 0, aADLayer).GetState_Contour(0));
                    if (!(PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.eTrackObject) is RT_PCB.IPCB_Track localTrack4)) {
                        return;
                    }
                    localTrack = localTrack4;
                    localTrack.SetState_X1(aXLoc - halfXSize);
                    localTrack.SetState_Y1(aYLoc - halfXSize);
                    localTrack.SetState_X2(aXLoc + halfXSize);
                    localTrack.SetState_Y2(aYLoc - halfXSize);
                    localTrack.SetState_Width(aLineWidth);
                    if (aStackOffset.x != 0 || aStackOffset.y != 0) {
                        localTrack.MoveByXY(aStackOffset.x, aStackOffset.y);
                    }
                    RotateTrackAroundXYCoords(localTrack, aXLoc, aYLoc, aRotation);
                    localTrack.SetState_V7Layer(aADLayer.ToTV7());
                    region.GetGeometricPolygon().AddContour(PCB.GlobalVars.PCBServer.PCBContourMaker().MakeContour(localTrack, 0, aADLayer).GetState_Contour(0));
                }
                region.SetState_V7Layer(aADLayer.ToTV7());
                list.Add(region);
            }

            /// <summary>
            /// Resets the hole to a round hole of size 0 first, so a pad with no padstack, no hole,
            /// or an SMD or fiducial padstack ends up without a drill. Round and square holes use
            /// Dimension0 as the size; slots take Dimension0 as the hole width and Dimension1 as
            /// the hole size. Tolerances are copied for any hole that gets past the early return,
            /// including shapes outside the three cases, which keep the round size-0 defaults.
            /// </summary>
            protected void TranslateHole(RT_PCB.IPCB_Pad aDPad) {
                aDPad.SetState_HoleType(RT_PCB.TExtendedHoleType.eRoundHole);
                aDPad.SetState_HoleSize(0);
                if (Padstack == null || Padstack.Hole == null || Padstack.PsType == MELibUtils.TMEPadstackType.eMEPadstackTypeSMDPad || Padstack.PsType == MELibUtils.TMEPadstackType.eMEPadstackTypeFiducial) {
                    return;
                }
                switch (Padstack.Hole.Shape) {
                    case MELibUtils.TMEHoleShape.eMEHoleShapeRound:
                        aDPad.SetState_HoleType(RT_PCB.TExtendedHoleType.eRoundHole);
                        aDPad.SetState_HoleSize(TranslateUtils.MECoordToAD(Padstack.Hole.Dimension0));
                        break;
                    case MELibUtils.TMEHoleShape.eMEHoleShapeSquare:
                        aDPad.SetState_HoleType(RT_PCB.TExtendedHoleType.eSquareHole);
                        aDPad.SetState_HoleSize(TranslateUtils.MECoordToAD(Padstack.Hole.Dimension0));
                        break;
                    case MELibUtils.TMEHoleShape.eMEHoleShapeSlot:
                        aDPad.SetState_HoleType(RT_PCB.TExtendedHoleType.eSlotHole);
                        aDPad.SetState_HoleWidth(TranslateUtils.MECoordToAD(Padstack.Hole.Dimension0));
                        aDPad.SetState_HoleSize(TranslateUtils.MECoordToAD(Padstack.Hole.Dimension1));
                        break;
                }
                aDPad.SetState_HolePositiveTolerance(TranslateUtils.MECoordToAD(Padstack.Hole.ToleranceP));
                aDPad.SetState_HoleNegativeTolerance(TranslateUtils.MECoordToAD(Padstack.Hole.ToleranceN));
            }
            /// <summary>
            /// Chooses the simplest mode that still describes the pad. Full-stack pads are left
            /// untouched, a pad with a zero-size round on top or bottom matching a zero-size middle
            /// is made simple straight away, and custom outlines without a sub-kind keep their
            /// mode. Otherwise the pad becomes simple only when shape, X size, Y size and corner
            /// percentage agree across top, middle and bottom.
            /// </summary>
            protected void AdjustADPadMode(RT_PCB.IPCB_Pad2 aDPad, MELayerDefs.TMELayerDefs layerDefs) {
                // True when top, middle or bottom is a custom shape whose custom kind is eNoKind,
                // the kind SetCustomShapeRegionOnLayer requires before it assigns a region
                // outline; pads that do not implement IPCB_CustomPadShape give false.
                bool IsCustomShape(RT_PCB.IPCB_Pad2 aDPAd1) {
                    bool result = false;
                    if (!(aDPAd1 is RT_PCB.IPCB_CustomPadShape aDPad1)) {
                        return result;
                    }
                    if ((aDPAd1.GetState_TopShape() == RT_PCB.TShape.eCustomShape && aDPad1.GetProperty_CustomShapeKind(RT_PCB.TLayerPartition.eV7_TopLayer.ToTV7()) == RT_PCB.TShapeSubKind.eNoKind) ||
                        (aDPAd1.GetState_MidShape() == RT_PCB.TShape.eCustomShape && aDPad1.GetProperty_CustomShapeKind(RT_PCB.TLayerConstant.LayerMiddle.ToTV7()) == RT_PCB.TShapeSubKind.eNoKind) ||
                        (aDPAd1.GetState_BotShape() == RT_PCB.TShape.eCustomShape && aDPad1.GetProperty_CustomShapeKind(RT_PCB.TLayerPartition.eV7_BottomLayer.ToTV7()) == RT_PCB.TShapeSubKind.eNoKind)) {
                        result = true;
                    }
                    return result;
                }
                // True when the top or the bottom is rounded, has the same shape as the middle,
                // and both it and the middle have zero X and Y size; each side is tested on its
                // own, so one empty side is enough.
                bool IsSimplePad(RT_PCB.IPCB_Pad2 aDPad1) {
                    bool result = false;
                    if (aDPad1.GetState_TopShape() == RT_PCB.TShape.eRounded && aDPad1.GetState_TopShape() == aDPad1.GetState_MidShape() && aDPad1.GetState_TopXSize() == 0 &&
                        aDPad1.GetState_TopYSize() == 0 && aDPad1.GetState_MidXSize() == 0 && aDPad1.GetState_MidYSize() == 0) {
                        result = true;
                    }
                    if (aDPad1.GetState_BotShape() == RT_PCB.TShape.eRounded && aDPad1.GetState_BotShape() == aDPad1.GetState_MidShape() && aDPad1.GetState_BotXSize() == 0 &&
                        aDPad1.GetState_BotYSize() == 0 && aDPad1.GetState_MidXSize() == 0 && aDPad1.GetState_MidYSize() == 0) {
                        result = true;
                    }
                    return result;
                }
                // This and the simple-pad return happen before the try, so FindBestMode is not
                // applied on these paths; for full stack it would return the same mode anyway.
                if (aDPad.GetState_Mode() == RT_PCB.TPadMode.ePadFullStack) {
                    return;
                }
                if (IsSimplePad(aDPad)) {
                    aDPad.SetState_Mode(RT_PCB.TPadMode.ePadMode_Simple);
                    return;
                }
                if (IsCustomShape(aDPad)) {
                    return;
                }
                // The finally block runs on every exit from the try, including the early returns,
                // so FindBestMode has the last word: a pad left in top-middle-bottom or one just
                // made simple can still become full stack when its custom thermals differ, or
                // top-middle-bottom when a thermal sits on an outer layer.
                try {
                    if (aDPad.GetState_TopShape() != aDPad.GetState_MidShape() || aDPad.GetState_TopShape() != aDPad.GetState_BotShape()) {
                        return;
                    }
                    if (aDPad.GetState_TopXSize() != aDPad.GetState_MidXSize() || aDPad.GetState_TopXSize() != aDPad.GetState_BotXSize()) {
                        return;
                    }
                    if (aDPad.GetState_TopYSize() != aDPad.GetState_MidYSize() || aDPad.GetState_TopYSize() != aDPad.GetState_BotYSize()) {
                        return;
                    }
                    // Corner percentages are compared last; the middle layer is addressed through
                    // TLayerConstant.LayerMiddle and the outer layers through their layer
                    // partitions.
                    if (aDPad.GetState_StackCRPctOnLayer(RT_PCB.TLayerPartition.eV7_TopLayer.ToTV7()) !=
                        aDPad.GetState_StackCRPctOnLayer(RT_PCB.TLayerConstant.LayerMiddle.ToTV7()) || aDPad.GetState_StackCRPctOnLayer(RT_PCB.TLayerPartition.eV7_TopLayer.ToTV7()) !=
                        aDPad.GetState_StackCRPctOnLayer(RT_PCB.TLayerPartition.eV7_BottomLayer.ToTV7())) {
                        return;
                    }
                    aDPad.SetState_Mode(RT_PCB.TPadMode.ePadMode_Simple);
                } finally {
                    aDPad.SetState_Mode(FindBestMode(aDPad.GetState_Mode(), layerDefs));
                }
            }

            /// <summary>
            /// Reconciles a pad mode with the custom thermal records from AddProp. One thermal on
            /// the top or bottom layer, or exactly two with the first on top and the second on
            /// bottom, give top-middle-bottom. Otherwise neighbouring thermals are compared and any
            /// difference in air gap, width, tie legs or angle forces full stack; e.g. three
            /// thermals with widths 10, 10 and 12 fail at the second comparison. Zero thermals, or
            /// one on an inner layer, return currentMode unchanged.
            /// </summary>
            protected RT_PCB.TPadMode FindBestMode(RT_PCB.TPadMode currentMode, MELayerDefs.TMELayerDefs layerDefs) {
                if (currentMode == RT_PCB.TPadMode.ePadFullStack) {
                    return currentMode;
                }
                if (fThermals.Count == 1) {
                    // With one or two thermals layerDefs is dereferenced here, so it must be
                    // non-null in that case.
                    if (layerDefs.GetADLayerFromConductiveLayer(fThermals[0].Value.LayerNumber).LayerPartition() == RT_PCB.TLayerPartition.eV7_TopLayer ||
                        layerDefs.GetADLayerFromConductiveLayer(fThermals[0].Value.LayerNumber).LayerPartition() == RT_PCB.TLayerPartition.eV7_BottomLayer) {
                        return RT_PCB.TPadMode.ePadTopMiddleBottom;
                    }
                }
                if (fThermals.Count == 2) {
                    if (layerDefs.GetADLayerFromConductiveLayer(fThermals[0].Value.LayerNumber).LayerPartition() == RT_PCB.TLayerPartition.eV7_TopLayer &&
                        layerDefs.GetADLayerFromConductiveLayer(fThermals[1].Value.LayerNumber).LayerPartition() == RT_PCB.TLayerPartition.eV7_BottomLayer) {
                        return RT_PCB.TPadMode.ePadTopMiddleBottom;
                    }
                }
                int i, Size;
                i = 1;
                Size = fThermals.Count;
                while (i < Size) {
                    if (fThermals[i].Value.AirGap != fThermals[i - 1].Value.AirGap || fThermals[i].Value.Width != fThermals[i - 1].Value.Width || !string.Equals(fThermals[i].Value.TieLegs, fThermals[i - 1].Value.TieLegs) ||
                        !string.Equals(fThermals[i].Value.Angle, fThermals[i - 1].Value.Angle)) {
                        return RT_PCB.TPadMode.ePadFullStack;
                    }
                    i++;
                }
                return currentMode;
            }
            /// <summary>
            /// Applies a parametric custom shape sub-kind to one layer of the pad; it does nothing
            /// unless aDShape is eCustomShape and the pad implements IPCB_CustomPadShape. For
            /// rectangle kinds two corners are disabled: a tall pad loses its bottom corners, or
            /// its top corners when flipped, and a wide or square pad loses its left corners. The
            /// corner percentage then becomes 100 for rounded rectangles and 50 for rectangles. A
            /// donut takes the X size as outer diameter and the Y size as ring width.
            /// </summary>
            protected void TryToApplyCustomShapeForPad(RT_PCB.IPCB_Pad4 aDPad, RT_PCB.TShape aDShape, int aXSize, int aYSize, PCB.V7_Layer aDLayer, RT_PCB.TShapeSubKind aDKind) {
                if (aDShape != RT_PCB.TShape.eCustomShape) {
                    return;
                }
                if (!(aDPad is RT_PCB.IPCB_CustomPadShape localCustomPad)) {
                    return;
                }
                localCustomPad.SetProperty_CustomShapeKind(aDLayer.ToTV7(), aDKind);
                RT_PCB.IPCB_CustomShapeInfo page = localCustomPad.GetState_CustomShapeInfo(aDLayer.ToTV7());
                if (page != null) {
                    if (aDKind == RT_PCB.TShapeSubKind.eRectangle || aDKind == RT_PCB.TShapeSubKind.eRoundedRectangle) {
                        if (page.GetState_CustomShapeParameters() is RT_PCB.IPCB_CustomShapeRectParameters localRectParams) {
                            if (aYSize > aXSize) {
                                if (fIsFlipped) {
                                    localRectParams.SetState_CornerEnabled(RT_PCB.TRectCorner.eCornerTopLeft, false);
                                    localRectParams.SetState_CornerEnabled(RT_PCB.TRectCorner.eCornerTopRight, false);
                                } else {
                                    localRectParams.SetState_CornerEnabled(RT_PCB.TRectCorner.eCornerBottomLeft, false);
                                    localRectParams.SetState_CornerEnabled(RT_PCB.TRectCorner.eCornerBottomRight, false);
                                }
                            } else {
                                localRectParams.SetState_CornerEnabled(RT_PCB.TRectCorner.eCornerBottomLeft, false);
                                localRectParams.SetState_CornerEnabled(RT_PCB.TRectCorner.eCornerTopLeft, false);
                            }
                            if (aDKind == RT_PCB.TShapeSubKind.eRoundedRectangle) {
                                aDPad.SetState_StackCRPctOnLayer(aDLayer.ToTV7(), 100);
                            } else {
                                aDPad.SetState_StackCRPctOnLayer(aDLayer.ToTV7(), 50);
                            }
                        }
                    } else {
                        if (aDKind == RT_PCB.TShapeSubKind.eDonut) {
                            if (page.GetState_CustomShapeParameters() is RT_PCB.IPCB_CustomShapeDonutParameters localDonutParams) {
                                localDonutParams.SetSatete_OuterDiameter(aXSize);
                                localDonutParams.SetSatete_Width(aYSize);
                            }
                        }
                    }
                }
                // Runs whenever the pad supports custom shapes, even when no shape info page was
                // returned for the layer.
                aDPad.UpdatePadStructureOnLayer(aDLayer.ToTV7());
            }
            /// <summary>
            /// TMEPinViaInit must run before PropData is read, since the _PropData wrapper holds
            /// the back-reference to this object. fADSMExp, fADPMExp and fADRotation are not set
            /// here and start at 0 until TranslateToPad or their properties assign them.
            /// </summary>
            public TMEPinVia() {
                TMEPinViaInit();
                fLocation.x = 0;
                fLocation.y = 0;
                fRotation = 0;
                fPadstack = null;
                fNetName = "";
                fAttributes = 0;
                fIsFlipped = false;
                fLayerFocus = MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusMulti;
                fProps = new List<MEProp.TMEProp>();
                fThermals = new List<MEPin.PCustomThermal>();
            }
            /// <summary>
            /// Lets callers write PropData[i]; the indexer forwards to GetPropData on the owner, so
            /// it follows later AddProp calls with no list of its own.
            /// </summary>
            public struct _PropData {
                private readonly TMEPinVia outer;

                public _PropData(TMEPinVia outer) {
                    this.outer = outer;
                }

                public MEProp.TMEProp this[int index] => outer.GetPropData(index);
            }

            /// <summary>
            /// Returned by reference so callers use the stored wrapper; a default _PropData has a
            /// null outer and would throw NullReferenceException on its first index.
            /// </summary>
            public ref _PropData PropData {
                get => ref propData;
            }

            /// <summary>
            /// The SMD, fiducial and through-pad predicates read fPadstack.PsType and fIsFlipped
            /// each time, so they follow later changes to Padstack or IsFlipped; each gives false
            /// for a null padstack.
            /// </summary>
            public bool IsSurfaceMountTop() {
                return fPadstack != null && fPadstack.PsType == MELibUtils.TMEPadstackType.eMEPadstackTypeSMDPad && !fIsFlipped;
            }
            public bool IsSurfaceMountBtm() {
                return fPadstack != null && fPadstack.PsType == MELibUtils.TMEPadstackType.eMEPadstackTypeSMDPad && fIsFlipped;
            }
            public bool IsThroughPad() {
                return fPadstack != null && fPadstack.PsType == MELibUtils.TMEPadstackType.eMEPadstackTypeThruPad;
            }
            public bool IsFiducialTop() {
                return fPadstack != null && fPadstack.PsType == MELibUtils.TMEPadstackType.eMEPadstackTypeFiducial && !fIsFlipped;
            }
            public bool IsFiducialBtm() {
                return fPadstack != null && fPadstack.PsType == MELibUtils.TMEPadstackType.eMEPadstackTypeFiducial && fIsFlipped;
            }
            /// <summary>
            /// Delegates to the padstack's own check and negates the y of the shared origin for
            /// flipped pins, e.g. (120, 80) becomes (120, -80). A null padstack counts as
            /// consistent with origin (0, 0) and leaves aOriginLayer as it was passed. aOriginLayer
            /// receives the signal layers the padstack reports, which TranslateToPad uses to choose
            /// between per-layer pads and a single offset on the main pad.
            /// </summary>
            public bool SignalLayerPadOriginsAreConsistent(ref RT_PCB.TCoordPoint aOrigin, ref ISet<MELibUtils.TMEPadLayer> aOriginLayer) {
                bool result = true;
                aOrigin.x = 0;
                aOrigin.y = 0;
                if (fPadstack == null) {
                    return result;
                }
                result = fPadstack.SignalLayerPadOriginsAreConsistent(ref aOrigin, ref aOriginLayer);
                if (result && fIsFlipped) {
                    aOrigin.y = -1 * aOrigin.y;
                }
                return result;
            }
            /// <summary>
            /// Emits separate solder-mask and paste-mask primitives when a plain expansion on the
            /// pad is not enough: when the stored expansion is the sentinel, or when
            /// NeedConvertSolderPasteToCustom finds the mask pad differs from the signal pad. It
            /// reads fADSMExp and fADPMExp, which TranslateToPad fills, so it is meant to run after
            /// TranslateToPad on the same object. Whenever a side produces primitives, the pads in
            /// padList get their mask on that side cleared so the new primitives take its place.
            /// </summary>
            public RT_PCB.IPCB_Primitive[] TranslateToPrims(List<RT_PCB.IPCB_Pad> padList) {
                RT_PCB.IPCB_Primitive[] result = null;
                Array.Resize(ref result, 0);
                if (fPadstack == null) {
                    return result;
                }
                InitLayerFocus();
                List<RT_PCB.IPCB_Primitive> rawList = new List<RT_PCB.IPCB_Primitive>();
                if (fADSMExp == UDefaultSMExp || NeedConvertSolderPasteToCustom(MELibUtils.TMEPadLayer.eMEPadTopSoldermask, MELibUtils.TMEPadLayer.eMEPadTopLayer)) {
                    // Top side: skipped for a flipped SMD pad, whose copper is on the bottom;
                    // through pads and unflipped pads get top primitives.
                    if (!fIsFlipped || fPadstack.PsType != MELibUtils.TMEPadstackType.eMEPadstackTypeSMDPad) {
                        RT_PCB.IPCB_Primitive[] localRawArray = TranslateLayerPadToPrimitives(MELibUtils.TMEPadLayer.eMEPadTopSoldermask);
                        // Length - 1 >= 0 is a non-empty test; padList may be null, in which case
                        // the primitives are still collected and no pad is changed.
                        if (localRawArray.Length - 1 >= 0) {
                            if (padList != null) {
                                int Size = padList.Count;
                                for (int i = 0; i < Size; i++) {
                                    MEPin.ClearPadSolder(padList[i], RT_PCB.TV6_Layer.eTopLayer.ToV7());
                                }
                            }
                        }
                        for (int i = 0; i <= localRawArray.Length - 1; i++) {
                            rawList.Add(localRawArray[i]);
                        }
                    }
                    // Bottom side mirrors the top test: skipped for an unflipped SMD pad.
                    if (fIsFlipped || fPadstack.PsType != MELibUtils.TMEPadstackType.eMEPadstackTypeSMDPad) {
                        RT_PCB.IPCB_Primitive[] localRawArray = TranslateLayerPadToPrimitives(MELibUtils.TMEPadLayer.eMEPadBottomSoldermask);
                        if (localRawArray.Length - 1 >= 0) {
                            if (padList != null) {
                                int Size = padList.Count;
                                for (int i = 0; i < Size; i++) {
                                    MEPin.ClearPadSolder(padList[i], RT_PCB.TV6_Layer.eBottomLayer.ToV7());
                                }
                            }
                        }
                        for (int i = 0; i <= localRawArray.Length - 1; i++) {
                            rawList.Add(localRawArray[i]);
                        }
                    }
                }
                // Paste uses ClearPadPaste rather than ClearPadSolder; it writes the negative size
                // into the paste expansion and switches the pad's paste mask off through its
                // hidePasteMask argument.
                if (fADPMExp == UDefaultSMExp || NeedConvertSolderPasteToCustom(MELibUtils.TMEPadLayer.eMEPadTopSolderpaste, MELibUtils.TMEPadLayer.eMEPadBottomLayer)) {
                    if (!fIsFlipped || fPadstack.PsType != MELibUtils.TMEPadstackType.eMEPadstackTypeSMDPad) {
                        RT_PCB.IPCB_Primitive[] localRawArray = TranslateLayerPadToPrimitives(MELibUtils.TMEPadLayer.eMEPadTopSolderpaste);
                        if (localRawArray.Length - 1 >= 0) {
                            if (padList != null) {
                                int Size = padList.Count;
                                for (int i = 0; i < Size; i++) {
                                    MEPin.ClearPadPaste(padList[i], RT_PCB.TV6_Layer.eTopLayer.ToV7());
                                }
                            }
                        }
                        for (int i = 0; i <= localRawArray.Length - 1; i++) {
                            rawList.Add(localRawArray[i]);
                        }
                    }
                    if (fIsFlipped || fPadstack.PsType != MELibUtils.TMEPadstackType.eMEPadstackTypeSMDPad) {
                        RT_PCB.IPCB_Primitive[] localRawArray = TranslateLayerPadToPrimitives(MELibUtils.TMEPadLayer.eMEPadBottomSolderpaste);
                        if (localRawArray.Length - 1 >= 0) {
                            if (padList != null) {
                                int Size = padList.Count;
                                for (int i = 0; i < Size; i++) {
                                    MEPin.ClearPadPaste(padList[i], RT_PCB.TV6_Layer.eBottomLayer.ToV7());
                                }
                            }
                        }
                        for (int i = 0; i <= localRawArray.Length - 1; i++) {
                            rawList.Add(localRawArray[i]);
                        }
                    }
                }
                // The list is copied into the pre-sized array, so an empty list yields a
                // zero-length array rather than null.
                Array.Resize(ref result, rawList.Count);
                {
                    int i = rawList.Count;
                    for (int index = 0; index < i; index++) {
                        result[index] = rawList[index];
                    }
                }
                return result;
            }

            /// <summary>
            /// True when the mask pad is one of the listed simple shapes, HasSize reports a size,
            /// and IsEqual finds it different from the signal pad. A missing pad on either layer,
            /// or any other mask shape, gives false.
            /// </summary>
            public bool NeedConvertSolderPasteToCustom(MELibUtils.TMEPadLayer solderPasteLayer, MELibUtils.TMEPadLayer signalLayer) {
                bool result = false;
                MEPadstack.TMELayerPad signalPad, solderPastePad;
                signalPad = GetMEPadLayer(signalLayer);
                solderPastePad = GetMEPadLayer(solderPasteLayer);
                if (signalPad == null || solderPastePad == null) {
                    return result;
                }
                switch (solderPastePad.Shape) {
                    case MELibUtils.TMEPadShape.eMEPadShapeRectangle:
                    case MELibUtils.TMEPadShape.eMEPadShapeRound:
                    case MELibUtils.TMEPadShape.eMEPadShapeObround:
                    case MELibUtils.TMEPadShape.eMEPadShapeSquare:
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundRect:
                    case MELibUtils.TMEPadShape.eMEPadShapeAnnulusFinger:
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundFinger:
                    case MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger: {
                        if (solderPastePad.HasSize() && !solderPastePad.IsEqual(signalPad)) {
                            result = true;
                        } else {
                            result = false;
                        }
                        break;
                    }

                    default: {
                        result = false;
                        break;
                    }
                }
                return result;
            }
            /// <summary>
            /// Collects standalone primitives for each layer pad that the local IsCustomShape test
            /// flags. Top-side layers are handled for top-only and multi pads, the internal pad is
            /// repeated on each inner signal layer for multi pads, override pads go on their own
            /// layers, and bottom-side layers are handled for bottom-only and multi pads. Returns a
            /// zero-length array when there is no padstack.
            /// </summary>
            public RT_PCB.IPCB_Primitive[] TranslateCustomShapesToPrims(int numSignalLayers) {
                // Annulus and octagon fingers start as true; rectangles and rounded rectangles
                // count only when the custom-corner option is off, and round donuts only when the
                // donut option is off. Any non-zero cross dimension makes the result false,
                // whatever the shape.
                bool IsCustomShape(MEPadstack.TMELayerPad pad) {
                    bool result = pad.Shape == MELibUtils.TMEPadShape.eMEPadShapeAnnulusFinger || pad.Shape == MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger;
                    if (pad.Shape == MELibUtils.TMEPadShape.eMEPadShapeRectangle || pad.Shape == MELibUtils.TMEPadShape.eMEPadShapeRoundRect) {
                        result = !InternalOptionsHelper.IsPCBPadCustomShapeRectanglesCornersEnabled();
                    }
                    if (pad.Shape == MELibUtils.TMEPadShape.eMEPadShapeRoundDonut) {
                        result = !InternalOptionsHelper.IsPCBPadCustomShapeDonut();
                    }
                    if (pad.CrossLength != 0 || pad.CrossWidth != 0) {
                        result = false;
                    }
                    return result;
                }
                MEPadstack.TMELayerPad localMELayerPad;
                List<RT_PCB.IPCB_Primitive> result = new List<RT_PCB.IPCB_Primitive>();
                RT_PCB.TV6_Layer localADLayer;
                RT_PCB.IPCB_Primitive[] localPrimsArray;
                if (fPadstack == null) {
                    return result.ToArray();
                }
                InitLayerFocus();
                if (fLayerFocus == MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusTopOnly || fLayerFocus == MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusMulti) {
                    localMELayerPad = fPadstack.PadTopLayer;
                    if (localMELayerPad != null && IsCustomShape(localMELayerPad)) {
                        result.AddRange(CreatePrimsForCustomShape(localMELayerPad, RT_PCB.TV6_Layer.eTopLayer.ToV7()));
                    }
                    localMELayerPad = fPadstack.PadTopSoldermask;
                    if (localMELayerPad != null && IsCustomShape(localMELayerPad)) {
                        result.AddRange(CreatePrimsForCustomShape(localMELayerPad, RT_PCB.TV6_Layer.eV6_TopSolder.ToV7()));
                    }
                    localMELayerPad = fPadstack.PadTopSolderpaste;
                    if (localMELayerPad != null && IsCustomShape(localMELayerPad)) {
                        result.AddRange(CreatePrimsForCustomShape(localMELayerPad, RT_PCB.TV6_Layer.eTopPaste.ToV7()));
                    }
                }
                localMELayerPad = null;
                if (fLayerFocus == MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusMulti) {
                    localMELayerPad = fPadstack.PadInternalLayer;
                }
                if (localMELayerPad != null && IsCustomShape(localMELayerPad)) {
                    // The upper bound is the layer whose numeric value is numSignalLayers - 1,
                    // capped at 31; 6 signal layers give 5, and the loop runs from eMidLayer1 up
                    // to and including that value.
                    RT_PCB.TV6_Layer topLayer = (RT_PCB.TV6_Layer) (byte) Math.Min(2 + numSignalLayers - 3, 31);
                    for (localADLayer = RT_PCB.TV6_Layer.eMidLayer1; localADLayer <= topLayer; localADLayer++) {
                        result.AddRange(CreatePrimsForCustomShape(localMELayerPad, localADLayer.ToV7()));
                    }
                }
                for (int i = 0, padCount = fPadstack.OverridePadsCount; i < padCount; i++) {
                    localMELayerPad = fPadstack.OverridePads[i].Key;
                    if (IsCustomShape(localMELayerPad)) {
                        // Override entries pair a layer pad with a layer number used directly as
                        // the TV6_Layer value, since 1 + (Value - 1) equals Value; e.g. 4 gives
                        // layer value 4.
                        localADLayer = (RT_PCB.TV6_Layer) (byte) (1 + (fPadstack.OverridePads[i].Value - 1));
                        localPrimsArray = CreatePrimsForCustomShape(localMELayerPad, localADLayer.ToV7());
                        result.AddRange(localPrimsArray);
                    }
                }

                // For the bottom side a flipped pin takes its top pads, yet they still go on the
                // bottom copper, solder and paste layers; the top-side block above takes the top
                // pads whether or not the pin is flipped.
                if (fLayerFocus == MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusBtmOnly || fLayerFocus == MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusMulti) {
                    if (fIsFlipped) {
                        localMELayerPad = fPadstack.PadTopLayer;
                    } else {
                        localMELayerPad = fPadstack.PadBottomLayer;
                    }
                    if (localMELayerPad != null && IsCustomShape(localMELayerPad)) {
                        result.AddRange(CreatePrimsForCustomShape(localMELayerPad, RT_PCB.TV6_Layer.eBottomLayer.ToV7()));
                    }
                    if (fIsFlipped) {
                        localMELayerPad = fPadstack.PadTopSoldermask;
                    } else {
                        localMELayerPad = fPadstack.PadBottomSoldermask;
                    }
                    if (localMELayerPad != null && IsCustomShape(localMELayerPad)) {
                        result.AddRange(CreatePrimsForCustomShape(localMELayerPad, RT_PCB.TV6_Layer.eV6_BottomSolder.ToV7()));
                    }
                    if (fIsFlipped) {
                        localMELayerPad = fPadstack.PadTopSolderpaste;
                    } else {
                        localMELayerPad = fPadstack.PadBottomSolderpaste;
                    }
                    if (localMELayerPad != null && IsCustomShape(localMELayerPad)) {
                        result.AddRange(CreatePrimsForCustomShape(localMELayerPad, RT_PCB.TV6_Layer.eBottomPaste.ToV7()));
                    }
                }
                return result.ToArray();
            }
            /// <summary>
            /// Builds the main AD pad for this pin plus any extra pads, all returned together with
            /// the main pad first. It refreshes fLayerFocus and the stored mask expansions, empties
            /// the pad, fills top, internal and bottom either through dedicated offset pads or
            /// directly, adds bar pads for cross-shaped layers and full-stack layers for overrides,
            /// settles the mode, then applies rotation, masks, layer, plating and thermals. Returns
            /// an empty list without a padstack or when the factory does not give an IPCB_Pad2.
            /// </summary>
            public List<RT_PCB.IPCB_Pad> TranslateToPad(MELayerDefs.TMELayerDefs layerDefs, MEGraphicDefs.TMEGraphicDefs graphicDefs) {
                MEPadstack.TMELayerPad mELayerPad = null;
                bool hidePasteMask = false;
                List<KeyValuePair<RT_PCB.TV6_Layer, RT_PCB.IPCB_Pad>> rotatedFingers = null;
                MELibUtils.TMEPadLayer localMELayer;
                RT_PCB.TCoordPoint localADLocation = new RT_PCB.TCoordPoint();
                RT_PCB.TCoordPoint localStackOffset = new RT_PCB.TCoordPoint();
                ISet<MELibUtils.TMEPadLayer> layers = new HashSet<MELibUtils.TMEPadLayer>();
                List<RT_PCB.IPCB_Pad> result = new List<RT_PCB.IPCB_Pad>();

                // Writes one signal layer of the padstack onto a stack layer of aDPadObj and
                // returns the ME layer pad it used, or null. Flipped multi-layer pins swap top and
                // bottom as in TranslateLayerPadToPrimitives. Only the three signal layers are
                // looked up, so a mask layer request ends with a null pad after the reset below.
                MEPadstack.TMELayerPad TranslateLayerPadDedicatedToPad(MELibUtils.TMEPadLayer aMEPadLayer1, RT_PCB.IPCB_Pad2 aDPadObj) {
                    RT_PCB.TShape localADShape = RT_PCB.TShape.eNoShape;
                    RT_PCB.TShapeSubKind localADKind = RT_PCB.TShapeSubKind.eNoKind;
                    int localADSizeX = 0, localADSizeY = 0, localADCornerRadius = 0;
                    MEPadstack.TMELayerPad dedicatedPad = null;
                    if (Padstack == null) {
                        return dedicatedPad;
                    }
                    MELibUtils.TMEPadLayer localLayer = aMEPadLayer1;
                    if (fIsFlipped && fLayerFocus == MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusMulti) {
                        switch (aMEPadLayer1) {
                            case MELibUtils.TMEPadLayer.eMEPadTopLayer:
                                localLayer = MELibUtils.TMEPadLayer.eMEPadBottomLayer;
                                break;
                            case MELibUtils.TMEPadLayer.eMEPadBottomLayer:
                                localLayer = MELibUtils.TMEPadLayer.eMEPadTopLayer;
                                break;
                            case MELibUtils.TMEPadLayer.eMEPadTopSoldermask:
                                localLayer = MELibUtils.TMEPadLayer.eMEPadBottomSoldermask;
                                break;
                            case MELibUtils.TMEPadLayer.eMEPadBottomSoldermask:
                                localLayer = MELibUtils.TMEPadLayer.eMEPadTopSoldermask;
                                break;
                            case MELibUtils.TMEPadLayer.eMEPadTopSolderpaste:
                                localLayer = MELibUtils.TMEPadLayer.eMEPadBottomSolderpaste;
                                break;
                            case MELibUtils.TMEPadLayer.eMEPadBottomSolderpaste:
                                localLayer = MELibUtils.TMEPadLayer.eMEPadTopSolderpaste;
                                break;
                        }
                    }
                    RT_PCB.TV6_Layer localADLayer = MELibUtils.ConvertMEPadLayerToADLayer(aMEPadLayer1);
                    MEPadstack.TMELayerPad localMELayerPad = null;
                    switch (localLayer) {
                        case MELibUtils.TMEPadLayer.eMEPadTopLayer:
                            localMELayerPad = Padstack.PadTopLayer;
                            break;
                        case MELibUtils.TMEPadLayer.eMEPadInternalLayer:
                            localMELayerPad = Padstack.PadInternalLayer;
                            break;
                        case MELibUtils.TMEPadLayer.eMEPadBottomLayer:
                            localMELayerPad = Padstack.PadBottomLayer;
                            break;
                    }
                    // The AD layer is reset to a zero-size round with zero corner percentage
                    // first, so a missing ME pad leaves that layer empty instead of keeping
                    // earlier values.
                    aDPadObj.SetState_StackShapeOnLayer(localADLayer.ToTV7(), RT_PCB.TShape.eRounded);
                    aDPadObj.SetState_XStackSizeOnLayer(localADLayer.ToTV7(), 0);
                    aDPadObj.SetState_YStackSizeOnLayer(localADLayer.ToTV7(), 0);
                    aDPadObj.SetState_StackCRPctOnLayer(localADLayer.ToTV7(), 0);
                    dedicatedPad = localMELayerPad;
                    if (localMELayerPad == null) {
                        return dedicatedPad;
                    }
                    // This shape query passes Location; the corner value is written only for a
                    // positive radius, and TryToApplyCustomShapeForPad only acts when the AD shape
                    // is eCustomShape.
                    localMELayerPad.GetADPadShapeParams(Location, ref localADShape, ref localADSizeX, ref localADSizeY, ref localADCornerRadius, ref localADKind);
                    if (localADShape != RT_PCB.TShape.eNoShape) {
                        aDPadObj.SetState_StackShapeOnLayer(localADLayer.ToTV7(), localADShape);
                        aDPadObj.SetState_XStackSizeOnLayer(localADLayer.ToTV7(), localADSizeX);
                        aDPadObj.SetState_YStackSizeOnLayer(localADLayer.ToTV7(), localADSizeY);
                        if (localADCornerRadius > 0) {
                            SetPadCornerValue(aDPadObj, localADLayer, localADSizeX, localADSizeY, localADCornerRadius);
                        }
                        TryToApplyCustomShapeForPad((RT_PCB.IPCB_Pad4) aDPadObj, localADShape, localADSizeX, localADSizeY, localADLayer.ToV7(), localADKind);
                    }
                    return dedicatedPad;
                }
                // Prepares an extra pad with the main pad's name, location, rotation and hole and
                // every stack layer emptied, then sets its masks from a fresh GetADMaskExpansions
                // call rather than from the fields TranslateToPad stored. Unlike the main pad, its
                // rotation is set before any layer shape is written.
                void InitDedicatedPad(RT_PCB.IPCB_Pad2 aDPadObj1) {
                    RT_PCB.TCoordPoint localLocation = new RT_PCB.TCoordPoint();
                    int localSMExp = 0, localPMExp = 0;
                    aDPadObj1.SetState_Name(GetPinName());
                    TranslateUtils.MECoordPointToAD(Location.x, Location.y, ref localLocation.x, ref localLocation.y);
                    aDPadObj1.SetState_XLocation(localLocation.x);
                    aDPadObj1.SetState_YLocation(localLocation.y);
                    aDPadObj1.SetState_Rotation(TranslateUtils.MERotationToAD(Rotation));
                    TranslateHole(aDPadObj1);
                    aDPadObj1.SetState_Mode(RT_PCB.TPadMode.ePadTopMiddleBottom);
                    aDPadObj1.SetState_TopXSize(0);
                    aDPadObj1.SetState_TopYSize(0);
                    aDPadObj1.SetState_MidXSize(0);
                    aDPadObj1.SetState_MidYSize(0);
                    aDPadObj1.SetState_BotXSize(0);
                    aDPadObj1.SetState_BotYSize(0);
                    aDPadObj1.SetState_StackShapeOnLayer(RT_PCB.TLayerPartition.eV7_TopLayer.ToTV7(), RT_PCB.TShape.eNoShape);
                    aDPadObj1.SetState_StackShapeOnLayer(RT_PCB.TLayerPartition.eMidLayers.ToTV7(), RT_PCB.TShape.eNoShape);
                    aDPadObj1.SetState_StackShapeOnLayer(RT_PCB.TLayerPartition.eV7_BottomLayer.ToTV7(), RT_PCB.TShape.eNoShape);
                    GetADMaskExpansions(ref localSMExp, ref localPMExp);
                    MEPin.UpdatePadModes(aDPadObj1, localSMExp, localPMExp, false);
                }
                // Creates an extra pad holding only aPadLayer's shape and puts the shared stack
                // offset, negated and converted, into its top-layer pad offset; e.g. an offset
                // converting to (150, 0) gives an X offset of -150. Returns null if the factory
                // gives no IPCB_Pad2, and the caller adds that value to the result as is.
                RT_PCB.IPCB_Pad CreateDedicatedLayerPad(MELibUtils.TMEPadLayer aPadLayer, RT_PCB.TCoordPoint stackOffset) {
                    RT_PCB.IPCB_Pad dedicatedPad = null;
                    RT_PCB.IPCB_Pad2 localPad = PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.ePadObject) as RT_PCB.IPCB_Pad2;
                    if (localPad != null) {
                        InitDedicatedPad(localPad);
                        TranslateLayerPadDedicatedToPad(aPadLayer, localPad);
                        localPad.SetState_XPadOffsetOnLayer(RT_PCB.TV6_Layer.eTopLayer, -1 * TranslateUtils.MECoordToAD(stackOffset.x));
                        localPad.SetState_YPadOffsetOnLayer(RT_PCB.TV6_Layer.eTopLayer, -1 * TranslateUtils.MECoordToAD(stackOffset.y));
                        dedicatedPad = localPad;
                    }
                    return dedicatedPad;
                }
                // A cross-shaped layer pad becomes two zero-corner rounded pads laid over the pin:
                // with isVertical the bar is CrossWidth wide and CrossLength tall, otherwise the
                // transpose. The sizes go onto the top, middle or bottom stack entry matching
                // aPadLayer and are taken directly from the cross fields.
                RT_PCB.IPCB_Pad TranslateLayerPadHoleToPad(MEPadstack.TMELayerPad mELayerPad1, MELibUtils.TMEPadLayer aPadLayer, bool isVertical) {
                    int localSizeX, localSizeY;
                    PCB.V7_Layer localADLayer = new PCB.V7_Layer();
                    RT_PCB.IPCB_Pad holePad = null;
                    RT_PCB.IPCB_Pad2 localPad = PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.ePadObject) as RT_PCB.IPCB_Pad2;
                    if (localPad != null) {
                        InitDedicatedPad(localPad);
                        if (isVertical) {
                            localSizeX = mELayerPad1.CrossWidth;
                            localSizeY = mELayerPad1.CrossLength;
                        } else {
                            localSizeX = mELayerPad1.CrossLength;
                            localSizeY = mELayerPad1.CrossWidth;
                        }
                        if (aPadLayer == MELibUtils.TMEPadLayer.eMEPadTopLayer) {
                            localADLayer = RT_PCB.TLayerPartition.eV7_TopLayer.ToV7();
                        }
                        if (aPadLayer == MELibUtils.TMEPadLayer.eMEPadInternalLayer) {
                            localADLayer = RT_PCB.TLayerConstant.LayerMiddle.ToV7();
                        }
                        if (aPadLayer == MELibUtils.TMEPadLayer.eMEPadBottomLayer) {
                            localADLayer = RT_PCB.TLayerPartition.eV7_BottomLayer.ToV7();
                        }
                        localPad.SetState_StackShapeOnLayer(localADLayer.ToTV7(), RT_PCB.TShape.eRounded);
                        localPad.SetState_XStackSizeOnLayer(localADLayer.ToTV7(), localSizeX);
                        localPad.SetState_YStackSizeOnLayer(localADLayer.ToTV7(), localSizeY);
                        localPad.SetState_StackCRPctOnLayer(localADLayer.ToTV7(), 0);
                        holePad = localPad;
                    }
                    return holePad;
                }
                // Writes an override pad onto one inner layer of a full-stack pad. lyrId is
                // decremented and used only when the result exceeds 1, so inputs 1 and 2 are
                // ignored; input 4 becomes 3 and maps to layer value 1 + 3 = 4. The layer is reset
                // to an empty round before the shape is applied, as in
                // TranslateLayerPadDedicatedToPad.
                void TranslateLayerStackPadOnPad(RT_PCB.IPCB_Pad2 aDPadObj, MEPadstack.TMELayerPad mELayerPad1, int lyrId) {
                    RT_PCB.TShape localADShape = RT_PCB.TShape.eNoShape;
                    int localADSizeX = 0, localADSizeY = 0, localADCornerRadius = 0;
                    RT_PCB.TShapeSubKind localADKind = RT_PCB.TShapeSubKind.eNoKind;
                    lyrId--;
                    if (lyrId > 1) {
                        PCB.V7_Layer localADLayer = ((RT_PCB.TV6_Layer) (1 + lyrId)).ToV7();
                        aDPadObj.SetState_StackShapeOnLayer(localADLayer.ToTV7(), RT_PCB.TShape.eRounded);
                        aDPadObj.SetState_XStackSizeOnLayer(localADLayer.ToTV7(), 0);
                        aDPadObj.SetState_YStackSizeOnLayer(localADLayer.ToTV7(), 0);
                        aDPadObj.SetState_StackCRPctOnLayer(localADLayer.ToTV7(), 0);
                        mELayerPad1.GetADPadShapeParams(Location, ref localADShape, ref localADSizeX, ref localADSizeY, ref localADCornerRadius, ref localADKind);
                        if (localADShape != RT_PCB.TShape.eNoShape) {
                            aDPadObj.SetState_StackShapeOnLayer(localADLayer.ToTV7(), localADShape);
                            aDPadObj.SetState_XStackSizeOnLayer(localADLayer.ToTV7(), localADSizeX);
                            aDPadObj.SetState_YStackSizeOnLayer(localADLayer.ToTV7(), localADSizeY);
                            if (localADCornerRadius > 0) {
                                SetPadCornerValue(aDPadObj, localADLayer.ToTV6(), localADSizeX, localADSizeY, localADCornerRadius);
                            }
                            TryToApplyCustomShapeForPad((RT_PCB.IPCB_Pad4) aDPadObj, localADShape, localADSizeX, localADSizeY, localADLayer, localADKind);
                        }
                    }
                }
                // Drops the custom outline and sub-kind on each copper layer from top to bottom
                // for which rotatedFingers holds an entry naming this exact pad object; pads
                // without custom shape support are left alone.
                void RotateClassicFingers(RT_PCB.IPCB_Pad aDPadObj1) {
                    if (!(aDPadObj1 is RT_PCB.IPCB_CustomPadShape localCustomPad)) {
                        return;
                    }
                    foreach (RT_PCB.TV6_Layer layer in EnumSetUtils.AsEnumerable(EnumSetUtils.CreateFromRange(RT_PCB.TV6_Layer.eTopLayer, RT_PCB.TV6_Layer.eBottomLayer))) {
                        for (int i = 0, count = rotatedFingers.Count; i < count; i++) {
                            if (rotatedFingers[i].Key == layer) {
                                if (rotatedFingers[i].Value == aDPadObj1) {
                                    localCustomPad.SetProperty_CustomShape(layer.ToTV7(), null);
                                    localCustomPad.SetProperty_CustomShapeKind(layer.ToTV7(), RT_PCB.TShapeSubKind.eNoKind);
                                }
                            }
                        }
                    }
                }
                // Called for a custom signal layer on the top or bottom: that side's paste and
                // solder layers both go through ClearPadPaste, which writes a zero solder
                // expansion and a negative paste expansion sized from the layer. hidePasteMask is
                // raised so the final UpdatePadModes call keeps the main pad's paste mask off.
                void ClearPadSoldPaste(RT_PCB.IPCB_Pad2 aDPadObj1, MELibUtils.TMEPadLayer layer) {
                    if (layer == MELibUtils.TMEPadLayer.eMEPadTopLayer) {
                        MEPin.ClearPadPaste(aDPadObj1, RT_PCB.TV6_Layer.eTopPaste.ToV7());
                        MEPin.ClearPadPaste(aDPadObj1, RT_PCB.TV6_Layer.eV6_TopSolder.ToV7());
                    }
                    if (layer == MELibUtils.TMEPadLayer.eMEPadBottomLayer) {
                        MEPin.ClearPadPaste(aDPadObj1, RT_PCB.TV6_Layer.eBottomPaste.ToV7());
                        MEPin.ClearPadPaste(aDPadObj1, RT_PCB.TV6_Layer.eV6_BottomSolder.ToV7());
                    }
                    hidePasteMask = true;
                }
                // Applies one signal layer to the main pad in the stack-offset path and clears
                // that side's masks when the layer pad is custom, without the option check used in
                // the direct path.
                void TranslateLayerPadOnPad(MELibUtils.TMEPadLayer layer, RT_PCB.TV6_Layer aDLayer1, RT_PCB.IPCB_Pad2 aDPadObj) {
                    mELayerPad = TranslateLayerPadDedicatedToPad(layer, aDPadObj);
                    if (mELayerPad != null && mELayerPad.Shape == MELibUtils.TMEPadShape.eMEPadShapeCustom) {
                        ClearPadSoldPaste(aDPadObj, layer);
                    }
                }

                if (Padstack == null) {
                    return result;
                }
                // Order matters: InitLayerFocus sets the side, then GetADMaskExpansions reads it
                // and stores the expansions in fADSMExp and fADPMExp, which the final
                // UpdatePadModes call and a later TranslateToPrims read.
                InitLayerFocus();
                GetADMaskExpansions(ref fADSMExp, ref fADPMExp);
                hidePasteMask = false;
                RT_PCB.IPCB_Pad2 aDPad = PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.ePadObject) as RT_PCB.IPCB_Pad2;
                if (aDPad != null) {
                    result.Add(aDPad);
                    aDPad.SetState_Name(GetPinName());
                    TranslateUtils.MECoordPointToAD(Location.x, Location.y, ref localADLocation.x, ref localADLocation.y);
                    aDPad.SetState_XLocation(localADLocation.x);
                    aDPad.SetState_YLocation(localADLocation.y);
                    // Only stored here; the pad itself receives the rotation after
                    // AdjustADPadMode, so all layer shapes are written while the pad is unrotated.
                    ADRotation = TranslateUtils.MERotationToAD(Rotation);
                    TranslateHole(aDPad);
                    // The pad starts in top-middle-bottom mode with zero sizes and no shapes, so
                    // any layer the padstack does not describe stays empty.
                    aDPad.SetState_Mode(RT_PCB.TPadMode.ePadTopMiddleBottom);
                    aDPad.SetState_TopXSize(0);
                    aDPad.SetState_TopYSize(0);
                    aDPad.SetState_MidXSize(0);
                    aDPad.SetState_MidYSize(0);
                    aDPad.SetState_BotXSize(0);
                    aDPad.SetState_BotYSize(0);
                    aDPad.SetState_TopShape(RT_PCB.TShape.eNoShape);
                    aDPad.SetState_MidShape(RT_PCB.TShape.eNoShape);
                    aDPad.SetState_BotShape(RT_PCB.TShape.eNoShape);
                    rotatedFingers = new List<KeyValuePair<RT_PCB.TV6_Layer, RT_PCB.IPCB_Pad>>();
                    bool isStackOffsetTranslated = false;
                    // Stack-offset path, taken only for non-SMD pads whose signal layers share one
                    // non-zero origin. If the reported layer set lacks any of the three signal
                    // layers, each listed layer gets its own dedicated pad carrying the offset and
                    // the rest go on the main pad unshifted; if all three are listed, the main pad
                    // itself takes the offset.
                    if (SignalLayerPadOriginsAreConsistent(ref localStackOffset, ref layers)) {
                        if (localStackOffset.x != 0 || localStackOffset.y != 0) {
                            if (Padstack.PsType != MELibUtils.TMEPadstackType.eMEPadstackTypeSMDPad) {
                                bool IsTopLayerTranslated, IsBottomLayerTranslated, IsInternalLayerTranslated;
                                IsTopLayerTranslated = false;
                                IsBottomLayerTranslated = false;
                                IsInternalLayerTranslated = false;
                                if (!EnumSetUtils.HasFlag(layers, MELibUtils.TMEPadLayer.eMEPadTopLayer) || !EnumSetUtils.HasFlag(layers, MELibUtils.TMEPadLayer.eMEPadInternalLayer) || !EnumSetUtils.HasFlag(layers, MELibUtils.TMEPadLayer.eMEPadBottomLayer)) {
                                    // HashSet enumeration order decides the order in which these
                                    // extra pads appear in the result.
                                    foreach (MELibUtils.TMEPadLayer padLayer in layers) {
                                        if (padLayer == MELibUtils.TMEPadLayer.eMEPadTopLayer) {
                                            result.Add(CreateDedicatedLayerPad(MELibUtils.TMEPadLayer.eMEPadTopLayer, localStackOffset));
                                            IsTopLayerTranslated = true;
                                        } else {
                                            if (padLayer == MELibUtils.TMEPadLayer.eMEPadBottomLayer) {
                                                result.Add(CreateDedicatedLayerPad(MELibUtils.TMEPadLayer.eMEPadBottomLayer, localStackOffset));
                                                IsBottomLayerTranslated = true;
                                            } else {
                                                if (padLayer == MELibUtils.TMEPadLayer.eMEPadInternalLayer) {
                                                    result.Add(CreateDedicatedLayerPad(MELibUtils.TMEPadLayer.eMEPadInternalLayer, localStackOffset));
                                                    IsInternalLayerTranslated = true;
                                                }
                                            }
                                        }
                                    }
                                } else {
                                    aDPad.SetState_XPadOffsetOnLayer(RT_PCB.TV6_Layer.eTopLayer, -1 * TranslateUtils.MECoordToAD(localStackOffset.x));
                                    aDPad.SetState_YPadOffsetOnLayer(RT_PCB.TV6_Layer.eTopLayer, -1 * TranslateUtils.MECoordToAD(localStackOffset.y));
                                }
                                if (!IsTopLayerTranslated) {
                                    TranslateLayerPadOnPad(MELibUtils.TMEPadLayer.eMEPadTopLayer, RT_PCB.TV6_Layer.eTopLayer, aDPad);
                                }
                                if (!IsInternalLayerTranslated) {
                                    TranslateLayerPadOnPad(MELibUtils.TMEPadLayer.eMEPadInternalLayer, RT_PCB.TV6_Layer.eTopLayer, aDPad);
                                }
                                if (!IsBottomLayerTranslated) {
                                    TranslateLayerPadOnPad(MELibUtils.TMEPadLayer.eMEPadBottomLayer, RT_PCB.TV6_Layer.eBottomLayer, aDPad);
                                }
                                isStackOffsetTranslated = true;
                            }
                        }
                    }
                    // Direct path, used for SMD pads, a zero offset or origins that disagree: each
                    // signal layer goes on the main pad, a layer with both cross dimensions set
                    // adds two bar pads, and a custom layer clears its masks when pad custom
                    // shapes are disabled. SMD pads stop after the top layer.
                    if (!isStackOffsetTranslated) {
                        localMELayer = MELibUtils.TMEPadLayer.eMEPadTopLayer;
                        mELayerPad = TranslateLayerPadDedicatedToPad(localMELayer, aDPad);
                        // Cross pads need both CrossLength and CrossWidth non-zero; the main pad
                        // keeps the layer shape already written, and the two bar pads join the
                        // result beside it.
                        if (mELayerPad != null && mELayerPad.CrossLength != 0 && mELayerPad.CrossWidth != 0) {
                            result.Add(TranslateLayerPadHoleToPad(mELayerPad, MELibUtils.TMEPadLayer.eMEPadTopLayer, true));
                            result.Add(TranslateLayerPadHoleToPad(mELayerPad, MELibUtils.TMEPadLayer.eMEPadTopLayer, false));
                        } else {
                            if (mELayerPad != null && mELayerPad.Shape == MELibUtils.TMEPadShape.eMEPadShapeCustom && !InternalOptionsHelper.IsPCBPadCustomShapeEnabled()) {
                                ClearPadSoldPaste(aDPad, MELibUtils.TMEPadLayer.eMEPadTopLayer);
                            }
                        }
                        if (Padstack.PsType != MELibUtils.TMEPadstackType.eMEPadstackTypeSMDPad) {
                            mELayerPad = TranslateLayerPadDedicatedToPad(MELibUtils.TMEPadLayer.eMEPadInternalLayer, aDPad);
                            if (mELayerPad != null && mELayerPad.CrossLength != 0 && mELayerPad.CrossWidth != 0) {
                                result.Add(TranslateLayerPadHoleToPad(mELayerPad, MELibUtils.TMEPadLayer.eMEPadInternalLayer, true));
                                result.Add(TranslateLayerPadHoleToPad(mELayerPad, MELibUtils.TMEPadLayer.eMEPadInternalLayer, false));
                            } else {
                                // Override pads force full stack: every inner layer from
                                // eMidLayer2 to eV6_MidLayer30 first copies the middle layer's
                                // shape and sizes, then each override pad replaces its own layer
                                // through TranslateLayerStackPadOnPad.
                                if (fPadstack.OverridePadsCount > 0) {
                                    aDPad.SetState_Mode(RT_PCB.TPadMode.ePadFullStack);
                                    for (RT_PCB.TV6_Layer layer = RT_PCB.TV6_Layer.eMidLayer2; layer <= RT_PCB.TV6_Layer.eV6_MidLayer30; layer++) {
                                        aDPad.SetState_StackShapeOnLayer(layer.ToTV7(), aDPad.GetState_StackShapeOnLayer(RT_PCB.TLayerConstant.LayerMiddle.ToTV7()));
                                        aDPad.SetState_XStackSizeOnLayer(layer.ToTV7(), aDPad.GetState_XStackSizeOnLayer(RT_PCB.TLayerConstant.LayerMiddle.ToTV7()));
                                        aDPad.SetState_YStackSizeOnLayer(layer.ToTV7(), aDPad.GetState_YStackSizeOnLayer(RT_PCB.TLayerConstant.LayerMiddle.ToTV7()));
                                    }
                                    for (int i = 0, padCount = fPadstack.OverridePadsCount; i < padCount; i++) {
                                        TranslateLayerStackPadOnPad(aDPad, fPadstack.OverridePads[i].Key, fPadstack.OverridePads[i].Value);
                                    }
                                }
                            }
                            mELayerPad = TranslateLayerPadDedicatedToPad(MELibUtils.TMEPadLayer.eMEPadBottomLayer, aDPad);
                            if (mELayerPad != null && mELayerPad.CrossLength != 0 && mELayerPad.CrossWidth != 0) {
                                result.Add(TranslateLayerPadHoleToPad(mELayerPad, MELibUtils.TMEPadLayer.eMEPadBottomLayer, true));
                                result.Add(TranslateLayerPadHoleToPad(mELayerPad, MELibUtils.TMEPadLayer.eMEPadBottomLayer, false));
                            } else {
                                if (mELayerPad != null && mELayerPad.Shape == MELibUtils.TMEPadShape.eMEPadShapeCustom && !InternalOptionsHelper.IsPCBPadCustomShapeEnabled()) {
                                    ClearPadSoldPaste(aDPad, MELibUtils.TMEPadLayer.eMEPadBottomLayer);
                                }
                            }
                        }
                        // localStackOffset holds whatever the consistency check returned; it is
                        // (0, 0) when the padstack reports no offset.
                        aDPad.SetState_XPadOffsetOnLayer(RT_PCB.TV6_Layer.eTopLayer, -1 * TranslateUtils.MECoordToAD(localStackOffset.x));
                        aDPad.SetState_YPadOffsetOnLayer(RT_PCB.TV6_Layer.eTopLayer, -1 * TranslateUtils.MECoordToAD(localStackOffset.y));
                    }
                    // Runs once every layer is written, since it compares top, middle and bottom;
                    // FindBestMode inside it can still switch to full stack when the thermals
                    // differ.
                    AdjustADPadMode(aDPad, layerDefs);
                    // Non-simple pads reporting a rotation of 90 lose the per-layer custom
                    // outlines listed in rotatedFingers before the stored rotation is applied on
                    // the next line.
                    if (aDPad.GetState_Mode() != RT_PCB.TPadMode.ePadMode_Simple && aDPad.GetState_Rotation() == 90) {
                        RotateClassicFingers(aDPad);
                    }
                    aDPad.SetState_Rotation(ADRotation);
                    // Masks use the stored expansions; hidePasteMask, raised by ClearPadSoldPaste,
                    // keeps the paste mask off even when a paste expansion exists.
                    MEPin.UpdatePadModes(aDPad, ADSMExp, ADPMExp, hidePasteMask);
                    // Multi-layer pads go on the multi layer and are plated when the hole says so;
                    // one-sided pads go on the top or bottom layer by the flip flag and are not
                    // plated.
                    if (fLayerFocus == MELibUtils.TMEPadViaSignalLayerFocus.eMEPadViaSignalLayerFocusMulti) {
                        aDPad.SetState_V7Layer(RT_PCB.TV6_Layer.eMultiLayer.ToTV7());
                        aDPad.SetState_Plated((Padstack.Hole != null && Padstack.Hole.IsPlated));
                    } else {
                        if (!fIsFlipped) {
                            aDPad.SetState_V7Layer(RT_PCB.TV6_Layer.eTopLayer.ToTV7());
                            aDPad.SetState_Plated(false);
                        } else {
                            if (fIsFlipped) {
                                aDPad.SetState_V7Layer(RT_PCB.TV6_Layer.eBottomLayer.ToTV7());
                                aDPad.SetState_Plated(false);
                            }
                        }
                    }
                    // Thermals need layer definitions and a pad that implements
                    // IPCB_PolygonThermalRelief; otherwise the pad keeps no thermal settings from
                    // this method.
                    if (layerDefs != null) {
                        if (aDPad is RT_PCB.IPCB_PolygonThermalRelief page) {
                            TranslateThermals(layerDefs, graphicDefs, page);
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Base pins and vias have an empty name; TMEPin overrides this with its stored name,
            /// and TranslateToPad and InitDedicatedPad put it on every pad they create.
            /// </summary>
            public virtual string GetPinName() {
                return "";
            }

            /// <summary>
            /// Stores every non-null property and also parses custom thermal properties into
            /// fThermals, whose order later drives FindBestMode's top-then-bottom test.
            /// </summary>
            public void AddProp(MEProp.TMEProp prop) {
                // Splits the text at the first colon. The left part has the length of "LAYER_" cut
                // from its front and the rest parsed as the layer number, e.g. LAYER_3 gives 3.
                // The right part is split on '/' with '"' as the quote character into width, air
                // gap, tie legs and angle, and numbers that fail to parse become -1. At least four
                // fields must follow the colon, since the list indexer throws when fewer are
                // present.
                void FillThermalData(string value) {
                    int Pos = value.IndexOf(":") + 1;
                    string left = value.SafeSubstring(0, Pos - 1);
                    value = value.SafeSubstring(Pos + 1 - 1, value.Length - Pos);
                    List<string> props;
                    props = StringExtension.SplitDelimetedText(value, '/', '"', false);
                    MEPin.PCustomThermal thermal;
                    thermal = new MEPin.PCustomThermal();
                    Pos = "LAYER_".Length;
                    left = left.SafeSubstring(Pos + 1 - 1, left.Length - Pos);
                    if (Int32.TryParse(left, out Pos)) {
                        thermal.Value.LayerNumber = Pos;
                    } else {
                        thermal.Value.LayerNumber = -1;
                    }
                    if (Int32.TryParse(props[0], out Pos)) {
                        thermal.Value.Width = Pos;
                    } else {
                        thermal.Value.Width = -1;
                    }
                    if (Int32.TryParse(props[1], out Pos)) {
                        thermal.Value.AirGap = Pos;
                    } else {
                        thermal.Value.AirGap = -1;
                    }
                    thermal.Value.TieLegs = props[2];
                    thermal.Value.Angle = props[3];
                    fThermals.Add(thermal);
                }
                if (prop != null) {
                    fProps.Add(prop);
                    if (prop.IsCustomThermal()) {
                        FillThermalData(prop.TextString);
                    }
                }
            }
            /// <summary>
            /// Places relief points on the custom relief shape of one layer. The bounding rectangle
            /// is inflated by 100000 and eight probe segments are cast: from the middle of each
            /// side toward the centre, and from each corner diagonally inward. For each probe the
            /// crossing with the shape outline nearest the probe's start is kept and a relief is
            /// added there; probes that miss add nothing. Returns at once when the layer has no
            /// custom relief shape.
            /// </summary>
            public void HandleCustomThermals8(PCB.V7_Layer layer, RT_PCB.TCoordPoint centerPoint, RT_PCB.IPCB_CustomThermalRelief cTR, Basic.TCoordRect boundRect) {
                int i, dist;
                double hitX, hitY;
                RT_PCB.TCoordPoint outPt1, outPt2;
                RT_PolyShapeUtils_Interfaces.TPoint2D approxPoint, approxPoint2;
                approxPoint = new RT_PolyShapeUtils_Interfaces.TPoint2D();
                approxPoint2 = new RT_PolyShapeUtils_Interfaces.TPoint2D();
                RT_PCB.IPCB_RegionShape aDRegionShape;
                RT_PolyShapeUtils_Interfaces.TPoint2D[] nearestHits = new RT_PolyShapeUtils_Interfaces.TPoint2D[8];
                RT_PolyShapeUtils_Interfaces.TPoint2D[][] probes = new RT_PolyShapeUtils_Interfaces.TPoint2D[8][];
                RT_PCB.TPolySegment seg1, seg2;
                RT_PolyShapeUtils_Interfaces.TPoint2D[] shapeEdge = new RT_PolyShapeUtils_Interfaces.TPoint2D[2];
                DistanceGeometry.TLowArc arc;
                arc = new DistanceGeometry.TLowArc();
                aDRegionShape = cTR.GetShapeForCustomRelief(layer.ToTV7());
                if (aDRegionShape == null) {
                    return;
                }
                RectUtils.Inflate(ref boundRect, 100000);
                // dist is the larger side of the inflated rectangle, so each diagonal probe spans
                // that full dimension in both x and y.
                dist = Math.Max(boundRect.Width(), boundRect.Height());
                probes[0] = new RT_PolyShapeUtils_Interfaces.TPoint2D[2];
                probes[0][0].X = boundRect.CenterPoint().x;
                probes[0][0].Y = boundRect.Top;
                probes[0][1].X = boundRect.CenterPoint().x;
                probes[0][1].Y = boundRect.CenterPoint().y;
                probes[1] = new RT_PolyShapeUtils_Interfaces.TPoint2D[2];
                probes[1][0].X = boundRect.Right;
                probes[1][0].Y = boundRect.Top;
                probes[1][1].X = boundRect.Right - dist;
                probes[1][1].Y = boundRect.Top - dist;
                probes[2] = new RT_PolyShapeUtils_Interfaces.TPoint2D[2];
                probes[2][0].X = boundRect.Right;
                probes[2][0].Y = boundRect.CenterPoint().y;
                probes[2][1].X = boundRect.CenterPoint().x;
                probes[2][1].Y = boundRect.CenterPoint().y;
                probes[3] = new RT_PolyShapeUtils_Interfaces.TPoint2D[2];
                probes[3][0].X = boundRect.Right;
                probes[3][0].Y = boundRect.Bottom;
                probes[3][1].X = boundRect.Right - dist;
                probes[3][1].Y = boundRect.Bottom + dist;
                probes[4] = new RT_PolyShapeUtils_Interfaces.TPoint2D[2];
                probes[4][0].X = boundRect.CenterPoint().x;
                probes[4][0].Y = boundRect.Bottom;
                probes[4][1].X = boundRect.CenterPoint().x;
                probes[4][1].Y = boundRect.CenterPoint().y;
                probes[5] = new RT_PolyShapeUtils_Interfaces.TPoint2D[2];
                probes[5][0].X = boundRect.Left;
                probes[5][0].Y = boundRect.Bottom;
                probes[5][1].X = boundRect.Left + dist;
                probes[5][1].Y = boundRect.Bottom + dist;
                probes[6] = new RT_PolyShapeUtils_Interfaces.TPoint2D[2];
                probes[6][0].X = boundRect.Left;
                probes[6][0].Y = boundRect.CenterPoint().y;
                probes[6][1].X = boundRect.CenterPoint().x;
                probes[6][1].Y = boundRect.CenterPoint().y;
                probes[7] = new RT_PolyShapeUtils_Interfaces.TPoint2D[2];
                probes[7][0].X = boundRect.Left;
                probes[7][0].Y = boundRect.Top;
                probes[7][1].X = boundRect.Left + dist;
                probes[7][1].Y = boundRect.Top - dist;
                i = 0;
                // nearestHits start at int.MaxValue in both coordinates as a "no hit yet" marker,
                // so any real crossing is closer and the final loop can skip probes that found
                // nothing.
                while (i <= 7) {
                    nearestHits[i].X = int.MaxValue;
                    nearestHits[i].Y = int.MaxValue;
                    i++;
                }
                i = 0;
                while (i <= 7) {
                    for (int j = 0, Size = aDRegionShape.GetState_ShapeSegmentCount(); j < Size; j++) {
                        seg1 = aDRegionShape.GetState_ShapeSegment(j);
                        // Each line edge runs from this vertex to the next, wrapping from the last
                        // vertex back to the first.
                        if (j == aDRegionShape.GetState_ShapeSegmentCount() - 1) {
                            seg2 = aDRegionShape.GetState_ShapeSegment(0);
                        } else {
                            seg2 = aDRegionShape.GetState_ShapeSegment(j + 1);
                        }
                        if (seg1.Kind == RT_PCB.TPolySegmentType.ePolySegmentLine) {
                            shapeEdge[0].X = seg1.vx;
                            shapeEdge[0].Y = seg1.vy;
                            shapeEdge[1].X = seg2.vx;
                            shapeEdge[1].Y = seg2.vy;
                            if (GeometryUtils.Intersect(shapeEdge, probes[i], out hitX, out hitY)) {
                                // Crossings compete by distance from the probe's outer start
                                // point, so the outermost crossing along each probe wins.
                                if (GeometryUtils.Distance(probes[i][0], new RT_PolyShapeUtils_Interfaces.TPoint2D { X = hitX, Y = hitY }) < GeometryUtils.Distance(probes[i][0], nearestHits[i])) {
                                    nearestHits[i].X = (long) Math.Round(hitX);
                                    nearestHits[i].Y = (long) Math.Round(hitY);
                                }
                            }
                        } else {
                            // Arc edges are tested with DistanceGeometry's segment-to-arc closest
                            // points; the arc's end points come from ArcPoints and are rounded to
                            // integers, and returned points at exactly (0, 0) are skipped.
                            if (seg1.Kind == RT_PCB.TPolySegmentType.ePolySegmentArc) {
                                MEPin.ArcPoints(seg1, ref approxPoint, ref approxPoint2);
                                arc.Angle1 = seg1.Angle1;
                                arc.Angle2 = seg1.Angle2;
                                arc.Radius = seg1.Radius;
                                arc.xC = seg1.cx;
                                arc.yC = seg1.cy;
                                arc.StartPt = PointUtils.FactoryCreate((int) Math.Round(approxPoint.X), (int) Math.Round(approxPoint.Y));
                                arc.EndPt = PointUtils.FactoryCreate((int) Math.Round(approxPoint2.X), (int) Math.Round(approxPoint2.Y));
                                if (DistanceGeometry.GetClosestPoints_BetweenSegAndArc(PointUtils.FactoryCreate((int) Math.Round(probes[i][0].X), (int) Math.Round(probes[i][0].Y)),
                                        PointUtils.FactoryCreate((int) Math.Round(probes[i][1].X), (int) Math.Round(probes[i][1].Y)), arc, out outPt1, out outPt2) == DistanceGeometry.RDistance.eOKDistance) {
                                    if (outPt1.x != 0 || outPt1.y != 0) {
                                        if (GeometryUtils.Distance(probes[i][0], new RT_PolyShapeUtils_Interfaces.TPoint2D { X = outPt1.x, Y = outPt1.y }) < GeometryUtils.Distance(probes[i][0], nearestHits[i])) {
                                            nearestHits[i].X = outPt1.x;
                                            nearestHits[i].Y = outPt1.y;
                                        }
                                    }
                                    if (outPt2.x != 0 || outPt2.y != 0) {
                                        if (GeometryUtils.Distance(probes[i][0], new RT_PolyShapeUtils_Interfaces.TPoint2D { X = outPt2.x, Y = outPt2.y }) < GeometryUtils.Distance(probes[i][0], nearestHits[i])) {
                                            nearestHits[i].X = outPt2.x;
                                            nearestHits[i].Y = outPt2.y;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    i++;
                }
                i = 0;
                while (i <= 7) {
                    // Only probes whose marker was replaced reach AddCustomReliefAt, with the
                    // stored point rounded to integers.
                    if (nearestHits[i].X != int.MaxValue && nearestHits[i].Y != int.MaxValue) {
                        cTR.AddCustomReliefAt(layer.ToTV7(), aDRegionShape, PointUtils.FactoryCreate((int) Math.Round(nearestHits[i].X), (int) Math.Round(nearestHits[i].Y)));
                    }
                    i++;
                }
            }
            /// <summary>
            /// Adds a relief point wherever a tie-leg graphic crosses the outline of the layer's
            /// custom relief shape. graphicDefs.Items is read from index 1 to Count inclusive. Tie
            /// legs whose layer cannot be resolved are used for any layer, others only for the
            /// matching AD layer. Every crossing is kept, unlike the nearest-only rule of
            /// HandleCustomThermals8, and the result is true when at least one relief was added.
            /// </summary>
            public bool TranslateCustomThermals(PCB.V7_Layer layer, MELayerDefs.TMELayerDefs layerDefs, MEGraphicDefs.TMEGraphicDefs graphicDefs, RT_PCB.IPCB_CustomThermalRelief cTR, Basic.TCoordRect boundRect) {
                int i;
                double hitX, hitY;
                RT_PCB.TCoordPoint outPt1, outPt2;
                RT_PolyShapeUtils_Interfaces.TPoint2D approxPoint, approxPoint2;
                approxPoint = new RT_PolyShapeUtils_Interfaces.TPoint2D();
                approxPoint2 = new RT_PolyShapeUtils_Interfaces.TPoint2D();
                DistanceGeometry.TLowArc arc;
                arc = new DistanceGeometry.TLowArc();
                MEGraphic.TMEGraphic graphic;
                MELayer.TMELayer localMELayer;
                RT_PCB.IPCB_RegionShape aDRegionShape;
                List<RT_PolyShapeUtils_Interfaces.TPoint2D> intersections;
                RT_PolyShapeUtils_Interfaces.TPoint2D[] legEdge = new RT_PolyShapeUtils_Interfaces.TPoint2D[2], shapeEdge = new RT_PolyShapeUtils_Interfaces.TPoint2D[2];
                RT_PCB.TPolySegment[] segmentArray;
                RT_PCB.TPolySegment seg1, seg2;
                bool result = false;
                aDRegionShape = cTR.GetShapeForCustomRelief(layer.ToTV7());
                if (aDRegionShape == null) {
                    return result;
                }
                intersections = new List<RT_PolyShapeUtils_Interfaces.TPoint2D>();
                for (int j = 1, graphicCount = graphicDefs.Count; j <= graphicCount; j++) {
                    graphic = graphicDefs.Items[j];
                    if (graphic as MEGraphic.TMETieLegGraphic != null) {
                        localMELayer = layerDefs.GetSignalLayerFromLayerStackup(graphic.LayerId);
                        if (localMELayer == null || localMELayer.ADLayer.ID == layer.ID) {
                            segmentArray = graphic.Path.PolySegmentArray();
                            // i stops at Length - 2 so segmentArray[i + 1] stays in range; a path
                            // with fewer than two vertices gives no leg edges.
                            for (i = 0; i < segmentArray.Length - 1; i++) {
                                legEdge[0].X = segmentArray[i].vx;
                                legEdge[0].Y = segmentArray[i].vy;
                                legEdge[1].X = segmentArray[i + 1].vx;
                                legEdge[1].Y = segmentArray[i + 1].vy;
                                for (int j1 = 0, SizeJ1 = aDRegionShape.GetState_ShapeSegmentCount(); j1 < SizeJ1; j1++) {
                                    seg1 = aDRegionShape.GetState_ShapeSegment(j1);
                                    if (j1 == aDRegionShape.GetState_ShapeSegmentCount() - 1) {
                                        seg2 = aDRegionShape.GetState_ShapeSegment(0);
                                    } else {
                                        seg2 = aDRegionShape.GetState_ShapeSegment(j1 + 1);
                                    }
                                    if (seg1.Kind == RT_PCB.TPolySegmentType.ePolySegmentLine) {
                                        shapeEdge[0].X = seg1.vx;
                                        shapeEdge[0].Y = seg1.vy;
                                        shapeEdge[1].X = seg2.vx;
                                        shapeEdge[1].Y = seg2.vy;
                                        if (GeometryUtils.Intersect(shapeEdge, legEdge, out hitX, out hitY)) {
                                            intersections.Add(new RT_PolyShapeUtils_Interfaces.TPoint2D { X = hitX, Y = hitY });
                                        }
                                    } else {
                                        if (seg1.Kind == RT_PCB.TPolySegmentType.ePolySegmentArc) {
                                            MEPin.ArcPoints(seg1, ref approxPoint, ref approxPoint2);
                                            arc.Angle1 = seg1.Angle1;
                                            arc.Angle2 = seg1.Angle2;
                                            arc.Radius = seg1.Radius;
                                            arc.xC = seg1.cx;
                                            arc.yC = seg1.cy;
                                            arc.StartPt = PointUtils.FactoryCreate((int) Math.Round(approxPoint.X), (int) Math.Round(approxPoint.Y));
                                            arc.EndPt = PointUtils.FactoryCreate((int) Math.Round(approxPoint2.X), (int) Math.Round(approxPoint2.Y));
                                            if (DistanceGeometry.GetClosestPoints_BetweenSegAndArc(PointUtils.FactoryCreate((int) Math.Round(legEdge[0].X), (int) Math.Round(legEdge[0].Y)),
                                                    PointUtils.FactoryCreate((int) Math.Round(legEdge[1].X), (int) Math.Round(legEdge[1].Y)), arc, out outPt1, out outPt2) == DistanceGeometry.RDistance.eOKDistance) {
                                                if (outPt1.x != 0 || outPt1.y != 0) {
                                                    intersections.Add(new RT_PolyShapeUtils_Interfaces.TPoint2D { X = outPt1.x, Y = outPt1.y });
                                                }
                                                if (outPt2.x != 0 || outPt2.y != 0) {
                                                    intersections.Add(new RT_PolyShapeUtils_Interfaces.TPoint2D { X = outPt2.x, Y = outPt2.y });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Crossings are added in the order they were found, and a crossing found twice,
                // for example at a shared vertex, is added twice.
                int Size = intersections.Count;
                i = 0;
                for (; i < Size; i++) {
                    cTR.AddCustomReliefAt(layer.ToTV7(), aDRegionShape, PointUtils.FactoryCreate((int) Math.Round(intersections[i].X), (int) Math.Round(intersections[i].Y)));
                    result = true;
                }
                return result;
            }
            /// <summary>
            /// Dispatches a layer pad to the builder for its shape: fingers, round or square
            /// donuts, free-form custom graphics, or any other shape as a region cut from a
            /// temporary pad. The finger, custom and regular builders place their result at the pin
            /// location on aDLayer without mirroring or rotating it, leaving that to callers such
            /// as TranslateLayerPadToPrimitives.
            /// </summary>
            public RT_PCB.IPCB_Primitive[] CreatePrimsForCustomShape(MEPadstack.TMELayerPad aLayerPad, PCB.V7_Layer aDLayer) {
                // The vendor graphics are moved to the pin location and shared origin. Solid items
                // go to prims. Hole items are cut as holes into the solid regions that pass the
                // bounding-rectangle test.
                void CreateShapeCustom(List<RT_PCB.IPCB_Primitive> prims) {
                    // localStackOffset holds the shared origin shift and aStackOffset holds the
                    // pin location in AD units; both are added to every translated primitive.
                    RT_PCB.TCoordPoint localStackOffset;
                    localStackOffset = new RT_PCB.TCoordPoint();
                    ISet<MELibUtils.TMEPadLayer> layers = new HashSet<MELibUtils.TMEPadLayer>();
                    RT_PCB.TCoordPoint aStackOffset;
                    aStackOffset = new RT_PCB.TCoordPoint();
                    localStackOffset.x = 0;
                    localStackOffset.y = 0;
                    if (SignalLayerPadOriginsAreConsistent(ref localStackOffset, ref layers)) {
                        localStackOffset.x = -1 * TranslateUtils.MECoordToAD(aLayerPad.OriginOffset.x);
                        localStackOffset.y = -1 * TranslateUtils.MECoordToAD(aLayerPad.OriginOffset.y);
                    }
                    aStackOffset.x = TranslateUtils.MECoordToAD(fLocation.x);
                    aStackOffset.y = TranslateUtils.MECoordToAD(fLocation.y);
                    List<RT_PCB.IPCB_Primitive> holes = new List<RT_PCB.IPCB_Primitive>();
                    int Size = aLayerPad.CustomObjs.Count;
                    for (int ind1 = 0; ind1 < Size; ind1++) {
                        MELibGraphic.TMELibGraphic localItem = aLayerPad.CustomObjs[ind1];
                        if (localItem.Layer == MELibUtils.TMECellGraphicLayer.eMELayerUnknown) {
                            localItem.Layer = MELibUtils.TMECellGraphicLayer.eMELayerTopSignal;
                        }
                        // Whatever layer the graphic named, its translated primitives are moved to
                        // aDLayer on the next line.
                        RT_PCB.IPCB_Primitive[] localPrimsArray = localItem.Translate(true);
                        for (int ind2 = 0; ind2 <= localPrimsArray.Length - 1; ind2++) {
                            localPrimsArray[ind2].SetState_V7Layer(aDLayer.ToTV7());
                            localPrimsArray[ind2].MoveByXY(aStackOffset.x, aStackOffset.y);
                            if (localStackOffset.x != 0 || localStackOffset.y != 0) {
                                localPrimsArray[ind2].MoveByXY(localStackOffset.x, localStackOffset.y);
                            }
                            if (!localItem.Path.IsHole) {
                                prims.Add(localPrimsArray[ind2]);
                            } else {
                                holes.Add(localPrimsArray[ind2]);
                            }
                        }
                    }
                    // Every solid region is tested against every hole, so one hole can be added to
                    // several solids; hole primitives themselves never reach prims.
                    int primCount = prims.Count;
                    for (int m = 0; m < primCount; m++) {
                        int holeCount = holes.Count;
                        for (int i = 0; i < holeCount; i++) {
                            // Both items must be regions; other primitive types are left uncut.
                            if (prims[m] as RT_PCB.IPCB_Region is RT_PCB.IPCB_Region region && holes[i] as RT_PCB.IPCB_Region is RT_PCB.IPCB_Region holeRegion && region.BoundingRectangle().IsRectOnOrIn(holeRegion.BoundingRectangle())) {
                                region.GetGeometricPolygon().AddContourIsHole(holeRegion.GetMainContour().Replicate(), true);
                            }
                        }
                    }
                }
                // Builds a finger outline as one copper region: a rectangle with one rounded end
                // for a round finger (five vertices) or one chamfered end for an octagon finger
                // (six vertices). Dimension0 is the horizontal and Dimension1 the vertical size;
                // the shaped end is at the top when the pad is taller than wide and at the right
                // otherwise. The outline is drawn around (0, 0) and then moved to the pin location
                // and the shared origin offset.
                void CreateShapeFinger(List<RT_PCB.IPCB_Primitive> prims) {
                    RT_PCB.TCoordPoint localStackOffset;
                    localStackOffset = new RT_PCB.TCoordPoint();
                    ISet<MELibUtils.TMEPadLayer> layers = new HashSet<MELibUtils.TMEPadLayer>();
                    if (PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region is not {} reg) {
                        return;
                    }
                    if (reg as RT_PCB.IPCB_RegionShape is not {} shape) {
                        return;
                    }
                    localStackOffset.x = 0;
                    localStackOffset.y = 0;
                    if (SignalLayerPadOriginsAreConsistent(ref localStackOffset, ref layers)) {
                        localStackOffset.x = -1 * TranslateUtils.MECoordToAD(aLayerPad.OriginOffset.x);
                        localStackOffset.y = -1 * TranslateUtils.MECoordToAD(aLayerPad.OriginOffset.y);
                    }
                    // xLoc and yLoc stay 0 while the segments are written, because the nested
                    // builders read these variables and MECoordPointToAD fills them only
                    // afterwards for the MoveByXY call.
                    int xLoc = 0, yLoc = 0;
                    reg.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                    switch (aLayerPad.Shape) {
                        case MELibUtils.TMEPadShape.eMEPadShapeRoundFinger:
                            shape.SetState_ShapeSegmentCount(5);
                            break;
                        case MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger:
                            shape.SetState_ShapeSegmentCount(6);
                            break;
                    }
                    int vertical = TranslateUtils.MECoordToAD(aLayerPad.Dimension1), horizontal = TranslateUtils.MECoordToAD(aLayerPad.Dimension0);
                    int halfXSize = horizontal / 2;
                    int halfYSize = vertical / 2;
                    // Example, octagon finger 400 wide and 1000 tall: halves 200 and 500, chamfer
                    // (500 - 200) / 2 = 150, vertices (200, -500), (-200, -500), (-200, 350),
                    // (-150, 500), (150, 500), (200, 350). A round finger instead ends in two
                    // quarter arcs of radius 200 centred at (0, 300) and closes at (200, 300).
                    void CreateVerticalFinger(RT_PCB.IPCB_RegionShape aDRegionShape) {
                        aDRegionShape.SetState_ShapeSegment(0, LineSegment(xLoc + halfXSize, yLoc - halfYSize));
                        aDRegionShape.SetState_ShapeSegment(1, LineSegment(xLoc - halfXSize, yLoc - halfYSize));
                        if (aLayerPad.Shape == MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger) {
                            aDRegionShape.SetState_ShapeSegment(2, LineSegment(xLoc - halfXSize, yLoc + halfYSize - (halfYSize - halfXSize) / 2));
                            aDRegionShape.SetState_ShapeSegment(3, LineSegment(xLoc - (halfYSize - halfXSize) / 2, yLoc + halfYSize));
                            aDRegionShape.SetState_ShapeSegment(4, LineSegment(xLoc + (halfYSize - halfXSize) / 2, yLoc + halfYSize));
                            aDRegionShape.SetState_ShapeSegment(5, LineSegment(xLoc + halfXSize, yLoc + halfYSize - (halfYSize - halfXSize) / 2));
                        } else {
                            aDRegionShape.SetState_ShapeSegment(2, ArcSegment(xLoc - halfXSize, yLoc + halfYSize - halfXSize, xLoc, yLoc + halfYSize - halfXSize, halfXSize, 90, 180));
                            aDRegionShape.SetState_ShapeSegment(3, ArcSegment(xLoc, yLoc + halfYSize, xLoc, yLoc + halfYSize - halfXSize, halfXSize, 0, 90));
                            aDRegionShape.SetState_ShapeSegment(4, LineSegment(xLoc + halfXSize, yLoc + halfYSize - halfXSize));
                        }
                    }
                    // Same outline with the shaped end on the right: for 1000 wide and 400 tall
                    // the octagon vertices are (-500, -200), (-500, 200), (350, 200), (500, 50),
                    // (500, -50), (350, -200), and a round finger's arcs are centred at (300, 0)
                    // with radius 200.
                    void CreateHorizontalFinger(RT_PCB.IPCB_RegionShape aDRegionShape) {
                        aDRegionShape.SetState_ShapeSegment(0, LineSegment(xLoc - halfXSize, yLoc - halfYSize));
                        aDRegionShape.SetState_ShapeSegment(1, LineSegment(xLoc - halfXSize, yLoc + halfYSize));
                        if (aLayerPad.Shape == MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger) {
                            aDRegionShape.SetState_ShapeSegment(2, LineSegment(xLoc + halfXSize - (halfXSize - halfYSize) / 2, yLoc + halfYSize));
                            aDRegionShape.SetState_ShapeSegment(3, LineSegment(xLoc + halfXSize, yLoc + halfYSize - (halfXSize - halfYSize) / 2));
                            aDRegionShape.SetState_ShapeSegment(4, LineSegment(xLoc + halfXSize, yLoc - halfYSize + (halfXSize - halfYSize) / 2));
                            aDRegionShape.SetState_ShapeSegment(5, LineSegment(xLoc + halfXSize - (halfXSize - halfYSize) / 2, yLoc - halfYSize));
                        } else {
                            aDRegionShape.SetState_ShapeSegment(2, ArcSegment(xLoc + halfXSize - halfYSize, yLoc + halfYSize, xLoc + halfXSize - halfYSize, yLoc, halfYSize, 0, 90));
                            aDRegionShape.SetState_ShapeSegment(3, ArcSegment(xLoc + halfXSize, yLoc, xLoc + halfXSize - halfYSize, yLoc, halfYSize, 270, 360));
                            aDRegionShape.SetState_ShapeSegment(4, LineSegment(xLoc + halfXSize - halfYSize, yLoc - halfYSize));
                        }
                    }
                    // Raw ME dimensions are compared, and equal dimensions take the horizontal
                    // branch.
                    if (aLayerPad.Dimension0 < aLayerPad.Dimension1) {
                        CreateVerticalFinger(shape);
                    } else {
                        CreateHorizontalFinger(shape);
                    }
                    reg.SetState_V7Layer(aDLayer.ToTV7());
                    TranslateUtils.MECoordPointToAD(fLocation.x, fLocation.y, ref xLoc, ref yLoc);
                    reg.MoveByXY(xLoc, yLoc);
                    if (localStackOffset.x != 0 || localStackOffset.y != 0) {
                        reg.MoveByXY(localStackOffset.x, localStackOffset.y);
                    }
                    if (reg is RT_PCB.IPCB_Region2 reg2) {
                        // The arc approximation is the smaller side divided by 64, capped at 1000;
                        // a 400 x 1000 finger gives 6.
                        reg2.SetState_ArcApproximation((int) Math.Min(1000, Math.Min(horizontal, vertical) / 64.0));
                    }
                    prims.Add(reg);
                }
                // For shapes without a dedicated builder, a temporary pad is set up at the pin
                // with the shape on its top layer, and the contour maker turns that outline into a
                // polygon that becomes a copper region on aDLayer; the temporary pad is not added
                // to prims. The layer pad's own origin offset takes precedence, and the shared
                // stack offset is used only when that is zero and the origins agree. Nothing is
                // added when the shape has no AD equivalent or the factory fails.
                void CreateRegularPadOnLayer(List<RT_PCB.IPCB_Primitive> prims) {
                    RT_PCB.TCoordPoint localLocation;
                    localLocation = new RT_PCB.TCoordPoint();
                    RT_PCB.TCoordPoint aStackOffset;
                    aStackOffset = new RT_PCB.TCoordPoint();
                    ISet<MELibUtils.TMEPadLayer> layers = new HashSet<MELibUtils.TMEPadLayer>();
                    RT_PCB.TShape localADShape = RT_PCB.TShape.eNoShape;
                    RT_PCB.TShapeSubKind localADKind = RT_PCB.TShapeSubKind.eNoKind;
                    int localADSizeX = 0, localADSizeY = 0, localADCornerRadius = 0;
                    // This overload takes no location, unlike the calls in TranslateToPad.
                    aLayerPad.GetADPadShapeParams(ref localADShape, ref localADSizeX, ref localADSizeY, ref localADCornerRadius, ref localADKind);
                    if (localADShape != RT_PCB.TShape.eNoShape) {
                        RT_PCB.IPCB_GeometricPolygon geomPolygon;
                        RT_PCB.IPCB_Region localRegion;
                        RT_PCB.IPCB_Pad2 localPad = PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.ePadObject) as RT_PCB.IPCB_Pad2;
                        if (localPad != null) {
                            TranslateUtils.MECoordPointToAD(fLocation.x, fLocation.y, ref localLocation.x, ref localLocation.y);
                            localPad.SetState_XLocation(localLocation.x);
                            localPad.SetState_YLocation(localLocation.y);
                            TranslateHole(localPad);
                            if (aLayerPad.OriginOffset.x != 0 || aLayerPad.OriginOffset.y != 0) {
                                localPad.SetState_XPadOffsetOnLayer(RT_PCB.TV6_Layer.eTopLayer, -1 * TranslateUtils.MECoordToAD(aLayerPad.OriginOffset.x));
                                localPad.SetState_YPadOffsetOnLayer(RT_PCB.TV6_Layer.eTopLayer, -1 * TranslateUtils.MECoordToAD(aLayerPad.OriginOffset.y));
                            } else {
                                if (SignalLayerPadOriginsAreConsistent(ref aStackOffset, ref layers)) {
                                    if (aStackOffset.x != 0 || aStackOffset.y != 0) {
                                        localPad.SetState_XPadOffsetOnLayer(RT_PCB.TV6_Layer.eTopLayer, -1 * TranslateUtils.MECoordToAD(aStackOffset.x));
                                        localPad.SetState_YPadOffsetOnLayer(RT_PCB.TV6_Layer.eTopLayer, -1 * TranslateUtils.MECoordToAD(aStackOffset.y));
                                    }
                                }
                            }
                            localPad.SetState_StackShapeOnLayer(RT_PCB.TV6_Layer.eTopLayer.ToTV7(), localADShape);
                            localPad.SetState_XStackSizeOnLayer(RT_PCB.TV6_Layer.eTopLayer.ToTV7(), localADSizeX);
                            localPad.SetState_YStackSizeOnLayer(RT_PCB.TV6_Layer.eTopLayer.ToTV7(), localADSizeY);
                            if (localADCornerRadius > 0) {
                                SetPadCornerValue(localPad, RT_PCB.TV6_Layer.eTopLayer, localADSizeX, localADSizeY, localADCornerRadius);
                            }
                            TryToApplyCustomShapeForPad((RT_PCB.IPCB_Pad4) localPad, localADShape, localADSizeX, localADSizeY, RT_PCB.TV6_Layer.eTopLayer.ToV7(), localADKind);
                            // MakeContour outlines the temporary pad on eTopLayer, where its shape
                            // was written; the resulting region is placed on aDLayer.
                            geomPolygon = PCB.GlobalVars.PCBServer.PCBContourMaker().MakeContour(localPad, 0, RT_PCB.TV6_Layer.eTopLayer);
                            localRegion = PcbTranslateUtils.BuildADRegion();
                            localRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                            localRegion.SetState_V7Layer(aDLayer.ToTV7());
                            localRegion.SetGeometricPolygon(geomPolygon);
                            prims.Add(localRegion);
                        }
                    }
                }
                RT_PCB.TPolySegment LineSegment(int vX, int vY) {
                    return new RT_PCB.TPolySegment { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = vX, vy = vY, cx = 0, cy = 0, Radius = 0, Angle1 = 0, Angle2 = 0 };
                }

                // Arc helper storing the start point, centre, radius and both angles as given, in
                // the same convention as the arcs in CreateRegionForShape.
                RT_PCB.TPolySegment ArcSegment(int sX, int sY, int cX, int cY, int radius, double angle1, double angle2) {
                    return new RT_PCB.TPolySegment { Kind = RT_PCB.TPolySegmentType.ePolySegmentArc, vx = sX, vy = sY, cx = cX, cy = cY, Radius = radius, Angle1 = angle1, Angle2 = angle2 };
                }
                List<RT_PCB.IPCB_Primitive> localTempPrims;
                int curArcRes;
                RT_PCB.TCoordPoint localLocation;
                localLocation = new RT_PCB.TCoordPoint();
                RT_PCB.TCoordPoint localOrigin;
                localOrigin = new RT_PCB.TCoordPoint();
                RT_PCB.IPCB_Primitive[] result = null;
                Array.Resize(ref result, 0);
                // The current arc resolution is captured before any builder runs, because
                // CreatePrimsForDonutShape writes a new value into the shared contour maker; the
                // finally block puts it back even if a builder throws.
                curArcRes = PCB.GlobalVars.PCBServer.PCBContourMaker().GetState_ArcResolution();
                localTempPrims = new List<RT_PCB.IPCB_Primitive>();
                try {
                    switch (aLayerPad.Shape) {
                        case MELibUtils.TMEPadShape.eMEPadShapeRoundFinger:
                        case MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger:
                            CreateShapeFinger(localTempPrims);
                            break;
                        case MELibUtils.TMEPadShape.eMEPadShapeRoundDonut:
                        case MELibUtils.TMEPadShape.eMEPadShapeSquareDonut:
                            TranslateUtils.MECoordPointToAD(fLocation.x, fLocation.y, ref localLocation.x, ref localLocation.y);
                            TranslateUtils.MECoordPointToAD(aLayerPad.OriginOffset.x, aLayerPad.OriginOffset.y, ref localOrigin.x, ref localOrigin.y);
                            // The ring's outer size is Dimension0 - Dimension2 and its width is
                            // |Dimension2|, each converted with MECoordToAD; ME values 1000 and
                            // 200 give a size of 800 and a width of 200 before conversion.
                            CreatePrimsForDonutShape(aLayerPad.Shape == MELibUtils.TMEPadShape.eMEPadShapeRoundDonut, TranslateUtils.MECoordToAD((aLayerPad.Dimension0 - aLayerPad.Dimension2)),
                                TranslateUtils.MECoordToAD(Math.Abs(aLayerPad.Dimension2)), localLocation.x, localLocation.y, localOrigin, Rotation, aDLayer.ToTV6(), localTempPrims);
                            break;
                        case MELibUtils.TMEPadShape.eMEPadShapeCustom:
                            CreateShapeCustom(localTempPrims);
                            break;
                        default:
                            CreateRegularPadOnLayer(localTempPrims);
                            break;
                    }
                    result = localTempPrims.ToArray();
                } finally {
                    PCB.GlobalVars.PCBServer.PCBContourMaker().SetState_ArcResolution(curArcRes);
                }
                return result;
            }

            /// <summary>
            /// Applies the pin's flip and rotation to a primitive built unrotated at the pin
            /// location: first the eVMirror mirror at the pin's converted y when flipped, then a
            /// rotation around the pin by the converted angle. A zero ME rotation skips the rotate
            /// step.
            /// </summary>
            public void RotatePrimitive(RT_PCB.IPCB_Primitive aDPrim) {
                RT_PCB.TCoordPoint localQryLoc = new RT_PCB.TCoordPoint();
                TranslateUtils.MECoordPointToAD(Location.x, Location.y, ref localQryLoc.x, ref localQryLoc.y);
                double localRot = TranslateUtils.MERotationToAD(Rotation);
                if (IsFlipped) {
                    aDPrim.Mirror(localQryLoc.y, RT_PCB.TMirrorOperation.eVMirror);
                }
                if (Rotation != 0) {
                    TranslateUtils.RotateADPrimAroundXY(aDPrim, localRot, localQryLoc.x, localQryLoc.y);
                }
            }

            public RT_PCB.TCoordPoint Location { get => fLocation; set => fLocation = value; }
            public int Rotation { get => fRotation; set => fRotation = value; }
            public double ADRotation { get => fADRotation; set => fADRotation = value; }

            public MEPadstack.TMEPadstack Padstack { get => fPadstack; set => fPadstack = value; }

            public string NetName { get => fNetName; set => fNetName = value; }

            public bool IsFlipped { get => fIsFlipped; set => fIsFlipped = value; }

            public int Attributes { get => fAttributes; set => fAttributes = value; }

            /// <summary>
            /// Counts every stored property, custom thermals included, since AddProp adds those to
            /// fProps as well.
            /// </summary>
            public int PropCount => GetPropCount();

            /// <summary>
            /// Read by the final mask step of TranslateToPad and by TranslateToPrims; UDefaultSMExp
            /// means the sides disagree.
            /// </summary>
            public int ADSMExp { get => fADSMExp; set => fADSMExp = value; }

            public int ADPMExp { get => fADPMExp; set => fADPMExp = value; }

            /// <summary>
            /// Creates the indexer wrapper with its back-reference; the constructor calls it first.
            /// </summary>
            protected void TMEPinViaInit() {
                propData = new _PropData(this);
            }
        }


        /// <summary>
        /// Pin variant that carries a name, which reaches every pad TranslateToPad creates through
        /// the GetPinName override.
        /// </summary>
        public class TMEPin: TMEPinVia {
            private string fPinName;
            public TMEPin() {
                fPinName = "";
            }
            public void SetPinName(string pinName) {
                fPinName = pinName;
            }
            public override string GetPinName() {
                return fPinName;
            }
            /// <summary>
            /// Marks the pad as a test point on the side its copper is on: top only for an
            /// unflipped SMD pad, bottom only for a flipped one, and both sides for anything else,
            /// including through pads, fiducials and a missing padstack. Does nothing when the cell
            /// is not a test point.
            /// </summary>
            public void SetADPadIsTestpointProperty(bool aIsTestpointCell, RT_PCB.IPCB_Pad aDPadObj) {
                if (aIsTestpointCell) {
                    if (IsSurfaceMountTop()) {
                        aDPadObj.SetState_IsTestPoint_Top(true);
                    } else {
                        if (IsSurfaceMountBtm()) {
                            aDPadObj.SetState_IsTestPoint_Bottom(true);
                        } else {
                            aDPadObj.SetState_IsTestPoint_Top(true);
                            aDPadObj.SetState_IsTestPoint_Bottom(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Via variant: translation builds one IPCB_Via with one diameter per layer instead of
        /// shaped pads, and the library start and end layers choose its low and high layers.
        /// </summary>
        public class TMEVia: TMEPinVia {
            /// <summary>
            /// StartLayer and EndLayer are kept for callers; TranslateToVia takes its layer span
            /// from fLibStartLayer and fLibEndLayer instead.
            /// </summary>
            private int fStartLayer;
            private int fEndLayer;
            private MELibUtils.TMECellGraphicLayer fLibStartLayer;
            private MELibUtils.TMECellGraphicLayer fLibEndLayer;
            private int fOwnerCellId;
            private bool fLocked;

            /// <summary>
            /// A via hole has a single size: round and square holes use Dimension0 and a slot the
            /// smaller of its two dimensions, e.g. 300 x 800 gives 300. The size is reset to 0
            /// first, so a missing padstack or hole leaves no drill.
            /// </summary>
            private void TranslateHole(RT_PCB.IPCB_Via aDVia) {
                aDVia.SetState_HoleSize(0);
                if (Padstack == null || Padstack.Hole == null) {
                    return;
                }
                switch (Padstack.Hole.Shape) {
                    case MELibUtils.TMEHoleShape.eMEHoleShapeRound:
                        aDVia.SetState_HoleSize(TranslateUtils.MECoordToAD(Padstack.Hole.Dimension0));
                        break;
                    case MELibUtils.TMEHoleShape.eMEHoleShapeSquare:
                        aDVia.SetState_HoleSize(TranslateUtils.MECoordToAD(Padstack.Hole.Dimension0));
                        break;
                    case MELibUtils.TMEHoleShape.eMEHoleShapeSlot:
                        aDVia.SetState_HoleSize(TranslateUtils.MECoordToAD(Math.Min(Padstack.Hole.Dimension0, Padstack.Hole.Dimension1)));
                        break;
                }
                aDVia.SetState_HolePositiveTolerance(TranslateUtils.MECoordToAD(Padstack.Hole.ToleranceP));
                aDVia.SetState_HoleNegativeTolerance(TranslateUtils.MECoordToAD(Padstack.Hole.ToleranceN));
            }
            /// <summary>
            /// Reduces a padstack signal layer to a single via diameter: a round pad uses
            /// Dimension0, any other shape the larger of Dimension0 and Dimension1, e.g. a 600 x
            /// 400 rectangle gives 600. The layer is set to 0 first, so a missing pad leaves it
            /// empty; there is no flip swapping for vias.
            /// </summary>
            private void InsertSignalLayerPadIntoVia(MELibUtils.TMEPadLayer aMEPadLayer, RT_PCB.IPCB_Via aDVia) {
                if (Padstack == null) {
                    return;
                }
                MELibUtils.TMEPadLayer localMELayer = aMEPadLayer;
                RT_PCB.TV6_Layer localADLayer = MELibUtils.ConvertMEPadLayerToADLayer(aMEPadLayer);
                MEPadstack.TMELayerPad localMELayerPad = null;
                switch (localMELayer) {
                    case MELibUtils.TMEPadLayer.eMEPadTopLayer:
                        localMELayerPad = Padstack.PadTopLayer;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadInternalLayer:
                        localMELayerPad = Padstack.PadInternalLayer;
                        break;
                    case MELibUtils.TMEPadLayer.eMEPadBottomLayer:
                        localMELayerPad = Padstack.PadBottomLayer;
                        break;
                }
                aDVia.SetState_StackSizeOnLayer(localADLayer.ToTV7(), 0);
                if (localMELayerPad == null) {
                    return;
                }
                if (localMELayerPad.Shape == MELibUtils.TMEPadShape.eMEPadShapeRound) {
                    aDVia.SetState_StackSizeOnLayer(localADLayer.ToTV7(), TranslateUtils.MECoordToAD(localMELayerPad.Dimension0));
                } else {
                    aDVia.SetState_StackSizeOnLayer(localADLayer.ToTV7(), TranslateUtils.MECoordToAD(Math.Max(localMELayerPad.Dimension0, localMELayerPad.Dimension1)));
                }
            }
            /// <summary>
            /// Simple mode when the top, first middle and bottom diameters agree, otherwise
            /// top-middle-bottom; e.g. 600, 600 and 500 give top-middle-bottom.
            /// </summary>
            private void AdjustADPadMode(RT_PCB.IPCB_Via aDVia) {
                if (aDVia.GetState_StackSizeOnLayer(RT_PCB.TV6_Layer.eTopLayer.ToTV7()) != aDVia.GetState_StackSizeOnLayer(RT_PCB.TV6_Layer.eBottomLayer.ToTV7()) || aDVia.GetState_StackSizeOnLayer(RT_PCB.TV6_Layer.eTopLayer.ToTV7()) !=
                    aDVia.GetState_StackSizeOnLayer(RT_PCB.TV6_Layer.eMidLayer1.ToTV7())) {
                    aDVia.SetState_Mode(RT_PCB.TPadMode.ePadTopMiddleBottom);
                } else {
                    aDVia.SetState_Mode(RT_PCB.TPadMode.ePadMode_Simple);
                }
            }
            public TMEVia() {
                fStartLayer = 0;
                fEndLayer = 0;
                fLibStartLayer = MELibUtils.TMECellGraphicLayer.eMELayerTopSignal;
                fLibEndLayer = MELibUtils.TMECellGraphicLayer.eMELayerBtmSignal;
                fOwnerCellId = 0;
                fLocked = false;
            }
            /// <summary>
            /// Creates the via at the converted location with its hole. Shearing and tooling holes
            /// get no copper on any layer and a fixed solder mask expansion of -1000000. Other vias
            /// get per-layer diameters, a mode from AdjustADPadMode, the padstack's solder mask
            /// expansion when both sides agree (UDefaultSMExp otherwise), rotation about their own
            /// centre, and low and high layers from the library layers. Thermals come last when
            /// layerDefs is given and the via supports them.
            /// </summary>
            public RT_PCB.IPCB_Via TranslateToVia(MELayerDefs.TMELayerDefs layerDefs, MEGraphicDefs.TMEGraphicDefs graphicDefs) {
                RT_PCB.TCoordPoint localADLocation;
                localADLocation = new RT_PCB.TCoordPoint();
                RT_PCB.IPCB_Via result = null;
                if (Padstack == null) {
                    return result;
                }
                RT_PCB.IPCB_Via localVia = PCB.GlobalVars.PCBServer.PCBObjectFactory(RT_PCB.TObjectId.eViaObject) as RT_PCB.IPCB_Via;
                if (localVia != null) {
                    TranslateUtils.MECoordPointToAD(Location.x, Location.y, ref localADLocation.x, ref localADLocation.y);
                    localVia.SetState_XLocation(localADLocation.x);
                    localVia.SetState_YLocation(localADLocation.y);
                    TranslateHole(localVia);
                    if (Padstack.PsType == MELibUtils.TMEPadstackType.eMEPadstackTypeShearingHole || Padstack.PsType == MELibUtils.TMEPadstackType.eMEPadstackTypeToolingHole) {
                        localVia.SetState_Mode(RT_PCB.TPadMode.ePadMode_Simple);
                        localVia.SetState_StackSizeOnLayer(RT_PCB.TV6_Layer.eTopLayer.ToTV7(), 0);
                        localVia.SetState_StackSizeOnLayer(RT_PCB.TV6_Layer.eMidLayer1.ToTV7(), 0);
                        localVia.SetState_StackSizeOnLayer(RT_PCB.TV6_Layer.eBottomLayer.ToTV7(), 0);
                        RT_PCB.TV7_PadCache cache = localVia.GetState_Cache();
                        cache.SolderMaskExpansion = -1000000;
                        cache.SolderMaskExpansionValid = RT_PCB.TCacheState.eCacheManual;
                        localVia.SetState_Cache(cache);
                    } else {
                        localVia.SetState_Mode(RT_PCB.TPadMode.ePadTopMiddleBottom);
                        InsertSignalLayerPadIntoVia(MELibUtils.TMEPadLayer.eMEPadTopLayer, localVia);
                        InsertSignalLayerPadIntoVia(MELibUtils.TMEPadLayer.eMEPadInternalLayer, localVia);
                        InsertSignalLayerPadIntoVia(MELibUtils.TMEPadLayer.eMEPadBottomLayer, localVia);
                        AdjustADPadMode(localVia);
                        RT_PCB.TV7_PadCache cache = localVia.GetState_Cache();
                        if (Padstack.ADSmExpansionTop == Padstack.ADSmExpansionBtm) {
                            cache.SolderMaskExpansion = Padstack.ADSmExpansionTop;
                        } else {
                            cache.SolderMaskExpansion = UDefaultSMExp;
                        }
                        cache.SolderMaskExpansionValid = RT_PCB.TCacheState.eCacheManual;
                        localVia.SetState_Cache(cache);
                        // The via turns about its own location, so only its shape rotates and its
                        // position stays put.
                        localVia.RotateAroundXY(localVia.GetState_XLocation(), localVia.GetState_YLocation(), TranslateUtils.MERotationToAD(Rotation));
                        // A library layer that converts to NoLayer falls back to the top layer for
                        // the low end and the bottom layer for the high end.
                        PCB.V7_Layer localADLayer = MELibUtils.ConvertMEGraphicLayerToADLayer(fLibStartLayer, 0);
                        if (localADLayer.ID != PCB.V7_Layer.NoLayer().ID) {
                            localVia.SetState_LowLayer(localADLayer.ToTV7());
                        } else {
                            localVia.SetState_LowLayer(PCB.V7_Layer.TopLayer().ToTV7());
                        }
                        localADLayer = MELibUtils.ConvertMEGraphicLayerToADLayer(fLibEndLayer, 0);
                        if (localADLayer.ID != PCB.V7_Layer.NoLayer().ID) {
                            localVia.SetState_HighLayer(localADLayer.ToTV7());
                        } else {
                            localVia.SetState_HighLayer(PCB.V7_Layer.BottomLayer().ToTV7());
                        }
                    }
                    if (layerDefs != null) {
                        if (localVia is RT_PCB.IPCB_PolygonThermalRelief page) {
                            // FindBestMode runs only when layerDefs is present, so a via
                            // translated without layer definitions keeps the mode set above.
                            localVia.SetState_Mode(FindBestMode(localVia.GetState_Mode(), layerDefs));
                            TranslateThermals(layerDefs, graphicDefs, page);
                        }
                    }
                    result = localVia;
                }
                return result;
            }

            public int StartLayer { get => fStartLayer; set => fStartLayer = value; }

            public int EndLayer { get => fEndLayer; set => fEndLayer = value; }

            public MELibUtils.TMECellGraphicLayer LibStartLayer { get => fLibStartLayer; set => fLibStartLayer = value; }

            public MELibUtils.TMECellGraphicLayer LibEndLayer { get => fLibEndLayer; set => fLibEndLayer = value; }

            public int OwnerCellId { get => fOwnerCellId; set => fOwnerCellId = value; }

            public bool Locked { get => fLocked; set => fLocked = value; }
        }

        /// <summary>
        /// Values parsed by FillThermalData in AddProp; -1 marks a number that failed to parse,
        /// LayerNumber is resolved through layerDefs' conductive layers, and Angle and TieLegs are
        /// compared as strings in FindBestMode.
        /// </summary>
        public struct RCustomThermal {
            public int LayerNumber;
            public int AirGap;
            public int Width;
            public string Angle;
            public string TieLegs;
        }

        /// <summary>
        /// Reference wrapper around RCustomThermal, so list entries can be filled through
        /// thermal.Value.X assignments, which write the struct field held inside the object.
        /// </summary>
        public class PCustomThermal {
            public MEPin.RCustomThermal Value;
        }

        /// <summary>
        /// Hands a single region on aDLayer to the pad as its custom outline. Returns 1 when
        /// exactly one primitive lies on that layer, it is a region, the pad supports custom shapes
        /// and the layer's kind is still eNoKind; -1 when the kind is already set; 0 otherwise,
        /// including zero or several primitives on the layer.
        /// </summary>
        public static int SetCustomShapeRegionOnLayer(TMEPin pin, RT_PCB.IPCB_Primitive[] aDObjArray, RT_PCB.IPCB_Pad aDPad, PCB.V7_Layer aDLayer) {
            int result = 0;
            int cnt, ind;
            cnt = 0;
            ind = 0;
            for (int i = 0; i <= aDObjArray.Length - 1; i++) {
                // Layers are compared by V7 ID; cnt counts the matches and ind keeps the index of
                // the last one.
                if (aDObjArray[i].GetState_V7Layer().ToV7().ID == aDLayer.ID) {
                    cnt += 1;
                    ind = i;
                }
            }
            if (cnt == 1) {
                if (aDObjArray[ind] as RT_PCB.IPCB_Region is RT_PCB.IPCB_Region region) {
                    if (aDPad is RT_PCB.IPCB_CustomPadShape localCustomPad) {
                        if (localCustomPad.GetProperty_CustomShapeKind(aDLayer.ToTV7()) == RT_PCB.TShapeSubKind.eNoKind) {
                            // The region is moved into pad-relative coordinates by subtracting the
                            // pad location, e.g. a region near (1200, 500) on a pad at (1000, 500)
                            // ends near (200, 0), and for a flipped pin it is mirrored with
                            // eVMirror at 0 before becoming the pad's custom shape.
                            region.MoveByXY(-aDPad.GetState_XLocation(), -aDPad.GetState_YLocation());
                            if (pin.IsFlipped) {
                                region.Mirror(0, RT_PCB.TMirrorOperation.eVMirror);
                            }
                            localCustomPad.SetProperty_CustomShape(aDLayer.ToTV7(), region);
                            result = 1;
                        } else {
                            result = -1;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the solder mask expansion to minus half of (the larger size on the given layer +
        /// 10000), e.g. a 600 x 400 pad gives -5300, which shrinks the opening by more than half
        /// the pad's larger side. Because UpdatePadModes writes both values, the same call sets a
        /// paste expansion of 0 and turns the paste mask on.
        /// </summary>
        public static void ClearPadSolder(RT_PCB.IPCB_Pad aDPadObj, PCB.V7_Layer layer) {
            int localExpX, localExpY;
            localExpX = 0;
            localExpY = 0;
            if (aDPadObj is RT_PCB.IPCB_Pad2 localPadObj2) {
                GetClearPadSize(localPadObj2, layer, ref localExpX, ref localExpY);
                UpdatePadModes(localPadObj2, localExpX, 0, false);
            }
        }

        /// <summary>
        /// Same size rule applied to paste: the paste expansion becomes the negative value, the
        /// solder expansion is written as 0, and hidePasteMask = true turns the paste mask off.
        /// </summary>
        public static void ClearPadPaste(RT_PCB.IPCB_Pad aDPadObj, PCB.V7_Layer layer) {
            int localExpX, localExpY;
            localExpX = 0;
            localExpY = 0;
            if (aDPadObj is RT_PCB.IPCB_Pad2 localPadObj2) {
                GetClearPadSize(localPadObj2, layer, ref localExpX, ref localExpY);
                UpdatePadModes(localPadObj2, 0, localExpY, true);
            }
        }

        /// <summary>
        /// Computes -(max + 10000) / 2 with C# integer division, which truncates toward zero: 601 x
        /// 400 gives -10601 / 2 = -5300. Both outputs get the same value.
        /// </summary>
        private static void GetClearPadSize(RT_PCB.IPCB_Pad2 aDPadObj, PCB.V7_Layer aDLayer, ref int aDSMExp, ref int aDPMExp) {
            aDSMExp = -(Math.Max(aDPadObj.GetState_XSizeOnLayer(aDLayer.ToTV7()), aDPadObj.GetState_YSizeOnLayer(aDLayer.ToTV7())) + 10000) / 2;
            aDPMExp = aDSMExp;
        }

        /// <summary>
        /// Writes mask expansions into the pad cache. A solder value equal to UDefaultSMExp is
        /// replaced by minus half the largest top or bottom size, e.g. top 600 x 400 and bottom 500
        /// x 500 give -300; a sentinel paste value leaves the cached paste expansion as it was.
        /// Both are marked manual and the cache is written back, then the paste mask is enabled
        /// unless the paste value is the sentinel or hidePasteMask is set.
        /// </summary>
        private static void UpdatePadModes(RT_PCB.IPCB_Pad2 aDPadObj, int aDSMExp, int aDPMExp, bool hidePasteMask) {
            RT_PCB.TV7_PadCache localCache = aDPadObj.GetState_Cache();
            if (aDSMExp != UDefaultSMExp) {
                localCache.SolderMaskExpansion = aDSMExp;
            } else {
                localCache.SolderMaskExpansion = -(Math.Max(Math.Max(aDPadObj.GetState_TopXSize(), aDPadObj.GetState_TopYSize()), Math.Max(aDPadObj.GetState_BotXSize(), aDPadObj.GetState_BotYSize())) / 2);
            }
            localCache.SolderMaskExpansionValid = RT_PCB.TCacheState.eCacheManual;
            if (aDPMExp != UDefaultSMExp) {
                localCache.PasteMaskExpansion = aDPMExp;
            }
            localCache.PasteMaskExpansionValid = RT_PCB.TCacheState.eCacheManual;
            aDPadObj.SetState_Cache(localCache);
            if (aDPadObj is RT_PCB.IPCB_Primitive2 localPrimPad) {
                if (aDPMExp == UDefaultSMExp || hidePasteMask) {
                    localPrimPad.SetState_PasteMaskEnabled(false);
                } else {
                    localPrimPad.SetState_PasteMaskEnabled(true);
                }
            }
        }

        /// <summary>
        /// Computes the start and end points of an arc segment from its centre, radius and
        /// normalised angles, e.g. centre (0, 0), radius 100 and angles 0 and 90 give (100, 0) and
        /// (0, 100).
        /// </summary>
        private static void ArcPoints(RT_PCB.TPolySegment arc, ref RT_PolyShapeUtils_Interfaces.TPoint2D pStart, ref RT_PolyShapeUtils_Interfaces.TPoint2D pEnd) {
            double localSin, localCos;
            localSin = 0;
            localCos = 0;
            RT_PCB.TPolySegment localArc;
            localArc = arc;
            BaseGeometry.NormalizeAngle(ref localArc.Angle1);
            BaseGeometry.NormalizeAngle(ref localArc.Angle2);
            GeometryUtils.DegreeSinCos(localArc.Angle1, ref localSin, ref localCos);
            pStart.X = localCos * localArc.Radius + localArc.cx;
            pStart.Y = localSin * localArc.Radius + localArc.cy;
            GeometryUtils.DegreeSinCos(localArc.Angle2, ref localSin, ref localCos);
            pEnd.X = localCos * localArc.Radius + localArc.cx;
            pEnd.Y = localSin * localArc.Radius + localArc.cy;
        }

        /// <summary>
        /// Writes a corner radius either as an absolute size through IPCB_Pad3 when the absolute
        /// option is on, or as a percentage from CalculateReqdCornerRadPercentage of the X and Y
        /// sizes. The absolute branch casts without checking, so the pad must implement IPCB_Pad3
        /// or an InvalidCastException is thrown.
        /// </summary>
        private static void SetPadCornerValue(RT_PCB.IPCB_Pad2 aDPad, RT_PCB.TV6_Layer aDLayer, int aXSize, int aYSize, int aCrnrRad) {
            if (InternalOptionsHelper.IsPCBPadCustomShapeCornerRadiusAbsolute()) {
                ((RT_PCB.IPCB_Pad3)aDPad).SetState_StackCRUsePercentOnLayer(aDLayer.ToTV7(), false);
                ((RT_PCB.IPCB_Pad3)aDPad).SetState_StackCRSizeOnLayer(aDLayer.ToTV7(), aCrnrRad);
            } else {
                aDPad.SetState_StackCRPctOnLayer(aDLayer.ToTV7(), MELibUtils.CalculateReqdCornerRadPercentage(aXSize, aYSize, aCrnrRad));
            }
        }
    }
}
