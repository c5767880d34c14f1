/*
 * Turns Allegro via records into PCB objects and draws Allegro shape records as outline tracks.
 * CreateVia builds a via from the via's per-layer pad shapes and the pad stacks in fAllegroFile's
 * layer and pad stack views: it sets the pad size on each layer, the layer span, tenting, plane
 * connections, thermal relief and net. CheckIfItIsTestpoint returns true for a via with no drill
 * hole whose electrical shapes sit on a single outer layer; CreateTestPointFromVia builds such a
 * via as a surface pad flagged as a test point. CreateShapeObjs chooses an outline builder from
 * the shape name, and each builder returns unnetted tracks on the shape's mapped layer.
 */
using Melnotro.Importers.Allegro.AllegroFile;
using Melnotro.Importers.Allegro.Logger;
using Melnotro.Importers.Allegro.Logger.Interface;
using Melnotro.Importers.Allegro.MetaData.v4_6;
using Melnotro.Importers.Allegro.Services.ParameterService;
using Melnotro.Importers.Allegro.Services.V7Components;
using Melnotro.Importers.Allegro.Services.V7Components.Extensions;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Allegro.Utils.Latency;
using Melnotro.Importers.Allegro.V7Design;
using Melnotro.Importers.Allegro.Vias;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Import;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.V7Components;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;
using Melnotro.Importers.Allegro.WIP.Utils.BoardStackup;
using V7Dimensions;
using V7Microstrip;
using System.Drawing;
using Common.V7CylelorLayer;
using Common.V7CylelorLayer.Extensions;
using Clipper2Lib;
using static Melnotro.Importers.Allegro.AllegroFile.AllegroFile;
using Melnotro.Importers.Allegro.V7Components.Interface;
using Melnotro.Importers.Allegro.Importers.Matchline;
using Melnotro.Importers.Allegro.Services.MicrostripHandler;
using Melnotro.Importers.Allegro.Utils.Shape;
using Melnotro.Importers.Allegro.Importers.BondingPad;
using Melnotro.Importers.Allegro.Importers.BondingPad.Translators;
using Melnotro.Importers.Allegro.Importers.BondingPad.Factories;
using Melnotro.Importers.Allegro.Utils.Extensions;
using System.Runtime.Versioning;
using Common;
using RT_PCB;
using PCB;
using DXP;
using System.Diagnostics.CodeAnalysis;
using Common.Attributes;
using Melnotro.Importers.Allegro.AllegroFile.AllegroProtectedClasses;

namespace Melnotro.Importers.Allegro.AllegroFile;

public static partial class AllegroTranslator
{
    public partial class TAllegroTranslator
    {
        /// <summary>
        /// Create a via object for Melnotro based on a Cadence via object so it can be placed later on in the PCB document
        /// </summary>
        /// <param name="aVia">Cadence via object</param>
        /// <returns></returns>
        private IPCB_Via? CreateVia(TAllegroVia aVia)
        {
            // Returns the common stack size of all mid and internal plane layers, or -1 if they differ
            int IsSameSizeM(IPCB_Via via)
            {
                // found records whether a mid or internal plane layer has been seen yet. When the
                // stack has none, the function returns 0, so the caller cannot tell "no inner
                // layers" from "inner size 0".
                int sameSize = 0;
                bool found = false;
                // Walks the whole board layer stack and reads sizes back from the via, so it only
                // gives meaningful results after the size loop near the end of CreateVia has
                // written them. Calling it earlier would compare cleared or factory values.
                for (int i = 0, layerCount = fAllegroFile.LayerStackView.GetLayerCount(); i < layerCount; i++)
                {
                    V7_Layer layer = fAllegroFile.LayerStackView.GetLayer(i).CylelorLayer;
                    if (layer.IsMidLayer() || layer.IsInternalPlaneLayer())
                    {
                        if (!found)
                        {
                            found = true;
                            sameSize = via.GetState_StackSizeOnLayer(layer.Data);
                        }
                        else if (sameSize != via.GetState_StackSizeOnLayer(layer.Data))
                        {
                            // The first mismatch ends the search. For example, inner sizes 600,
                            // 600, 700 return -1 at the third layer, and the caller then keeps the
                            // via out of the simple and top-middle-bottom modes.
                            return -1;
                        }
                    }
                }
                return sameSize;
            }

            // The via stays null unless the record has at least one layer shape and the factory
            // yields an IPCB_Via.
            IPCB_Via pcbVia = null;
            if (aVia.LayerShapes.Count > 0)
            {
                // The "as" cast gives null if the factory returns something that is not a via.
                // That case falls through to the else branch, which returns null.
                pcbVia = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eViaObject) as IPCB_Via;
                if (pcbVia != null)
                {
                    // These track the lowest and highest electrical layer the via touches,
                    // comparing TV6 enum values. eNoLayer means "not set yet", and the defaults
                    // after the loop fill it in.
                    TV6_Layer aminLayer = TV6_Layer.eNoLayer;
                    TV6_Layer amaxLayer = TV6_Layer.eNoLayer;

                    pcbVia.SetState_XLocation(aVia.Location.x);
                    pcbVia.SetState_YLocation(aVia.Location.y);
                    // Full stack is the starting mode. It is only replaced by simple or
                    // top-middle-bottom after all sizes are known.
                    pcbVia.SetState_Mode(TPadMode.ePadFullStack);

                    // stacksize carries over between loop iterations. topstacksize, botstacksize
                    // and antidiesize keep the top, bottom and first non-zero inner pad size for
                    // the mode decision.
                    int topstacksize = 0;
                    int antidiesize = 0;
                    int botstacksize = 0;
                    int stacksize = 0;
                    TAllegroPadStackViewBase? padStackView = fAllegroFile.PadStackView;
                    // The hole size comes only from the first layer shape's stack, looked up on
                    // the drill layer. All later per-layer checks compare against this one value.
                    TAllegroPinViaLayer iTPvL = aVia.LayerShapes[0];
                    TAllegroPadStack? stack = null;
                    TAllegroPadStack? relief = null;
                    int holediameter;
                    if (iTPvL.StackName.Length == 0)
                    {
                        holediameter = 0;
                    }
                    else
                    {
                        // A missing pad stack view, an unknown stack name or a null result all
                        // leave holediameter at 0. With a zero hole, every non-negative mask width
                        // passes the size checks below.
                        stack = padStackView?.GetPadStackByName(iTPvL.StackName, cDrillLayerName, false);
                        holediameter = stack?.HoleDia ?? 0;
                    }
                    pcbVia.SetState_HoleSize(holediameter);

                    int allLayerCount = fAllegroFile.LayerStackView.GetLayerCount();
                    // First clear all padstack sizes
                    for (int i = 0; i < allLayerCount; i++)
                    {
                        // Only real conductor layers are zeroed. Layers with no shape in the
                        // record therefore end at 0. Mask and paste layers are not touched here
                        // and keep the factory value unless written later.
                        if (!fAllegroFile.LayerStackView.GetLayer(i).CylelorLayer.IsNoLayer() &&
                            fAllegroFile.LayerStackView.GetLayer(i).IsConductor)
                        {
                            pcbVia.SetState_StackSizeOnLayer(fAllegroFile.LayerStackView.GetLayer(i).CylelorLayer.Data, 0);
                        }
                    }

                    // Now set by number of pad shapes
                    int pnum = aVia.LayerShapes.Count;
                    // psizes[i] is the size to write for layer shape i. -1 means "leave this layer
                    // alone", because only sizes >= 0 are written in the second loop.
                    int[] psizes = new int[aVia.LayerShapes.Count];
                    for (int k = 0; k < psizes.Length; k++) psizes[k] = -1;

                    // This list is indexed in parallel with LayerShapes, so cylelorLayers[i] is
                    // the mapped layer of shape i in both loops below.
                    List<V7_Layer> cylelorLayers = ConvertToV7Layers<TAllegroPinViaLayer>(aVia.LayerShapes);

                    for (int i = 0; i < pnum; i++)
                    {
                        iTPvL = aVia.LayerShapes[i];
                        V7_Layer cylelorLayer = cylelorLayers[i];
                        // This per-layer lookup only serves to find relief data. If several layers
                        // have it, the last one in shape order wins and is passed to
                        // TranslateThermals.
                        stack = padStackView?.GetPadStackByName(iTPvL.StackName, iTPvL.LayerName, false);
                        if( 
                            stack != null &&
                            (
                                stack.HasReliefData
                            )
                        )
                        {
                            relief = stack;
                        } 

                        // A single shape whose layer name does not map makes the whole via null.
                        // The factory object is then abandoned, not returned.
                        if (!cylelorLayer.IsNoLayer())
                        {
                            if (cylelorLayer.IsElectricalLayer())
                            {
                                psizes[i] = 0;

                                // A zero width keeps the previous stacksize. For example, with top
                                // width 600 and a following inner width 0, the inner layer also
                                // gets 600. The first shape with width 0 gets 0, unless the hole
                                // check below raises it.
                                if (iTPvL.Width != 0)
                                {
                                    stacksize = iTPvL.Width;
                                }

                                // A pad narrower than the hole is widened to the hole plus 10 mil.
                                // A hole of 300 units with a pad of 250 becomes 300 plus the
                                // database value of "10mil". A pad equal to the hole is left
                                // unchanged.
                                if (stacksize < holediameter)
                                {
                                    stacksize = holediameter + ConvertFloatStrToDbUnits("10mil");
                                }

                                psizes[i] = stacksize;

                                if (cylelorLayer.IsTopLayer())
                                {
                                    topstacksize = stacksize;
                                }

                                // Only the first non-zero inner size is kept. Later the mode check
                                // uses it mainly as a flag for whether any inner pad exists.
                                if (cylelorLayer.IsMidLayer() || cylelorLayer.IsInternalPlaneLayer())
                                {
                                    if (antidiesize == 0 && stacksize != 0)
                                    {
                                        antidiesize = stacksize;
                                    }
                                }

                                if (cylelorLayer.IsBottomLayer())
                                {
                                    botstacksize = stacksize;
                                }

                                // Each electrical layer can lower aminLayer or raise amaxLayer. So
                                // shapes on top, an inner layer and bottom give a span from the
                                // lowest to the highest TV6 value among them, whatever order the
                                // shapes come in.
                                if (aminLayer == TV6_Layer.eNoLayer)
                                {
                                    aminLayer = cylelorLayer.ToTV6();
                                }
                                else if (aminLayer > cylelorLayer.SafeV6Layer())
                                {
                                    aminLayer = cylelorLayer.ToTV6();
                                }

                                if (amaxLayer == TV6_Layer.eNoLayer)
                                {
                                    amaxLayer = cylelorLayer.ToTV6();
                                }
                                else if (amaxLayer < cylelorLayer.SafeV6Layer())
                                {
                                    amaxLayer = cylelorLayer.ToTV6();
                                }
                            }

                            // Paste and solder mask widths are kept only if they are at least the
                            // hole size; otherwise psizes stays -1 and the layer is not written.
                            // This also sets stacksize, which a later electrical layer with zero
                            // width then inherits.
                            if (
                                cylelorLayer.IsTopPaste() ||
                                cylelorLayer.IsBottomPaste() ||
                                cylelorLayer.IsTopSolder() ||
                                cylelorLayer.IsBottomSolder()
                            )
                            {
                                stacksize = iTPvL.Width;
                                if (stacksize >= holediameter)
                                {
                                    psizes[i] = stacksize;
                                }
                            }

                            // Only thermal or direct shapes mark the via as connected to an
                            // internal plane. Other shape types on a plane leave the connection
                            // flag unset.
                            if (cylelorLayer.IsInternalPlaneLayer() && (
                                    iTPvL.ShapeType == TAllegroPadShapeType.eThermal ||
                                    iTPvL.ShapeType == TAllegroPadShapeType.eDirect))
                            {
                                pcbVia.SetState_IsConnectedToPlane(cylelorLayer.ToTV6(), true);
                            }
                        }
                        else
                        {
                            // An unmapped layer anywhere in the list discards the via. The caller
                            // receives null for the whole record.
                            pcbVia = null;
                            return pcbVia;
                        }
                    }

                    // The top and bottom electrical pad sizes are the reference for the mask
                    // checks. If no shape lies on that layer, the reference is -1.
                    int topSolderLayerMaskSizeIndex = cylelorLayers.FindIndex(t => t.IsTopLayer());
                    int bottomSolderLayerMaskSizeIndex = cylelorLayers.FindIndex(t => t.IsBottomLayer());
                    int topSolderLayerMaskSize = topSolderLayerMaskSizeIndex >= 0 ? psizes[topSolderLayerMaskSizeIndex] : -1;
                    int bottomSolderLayerMaskSize = bottomSolderLayerMaskSizeIndex >= 0 ? psizes[bottomSolderLayerMaskSizeIndex] : -1;

                    
                    // Tenting defaults to true, so a side with no solder mask shape, or with one
                    // that fails the checks, stays tented.
                    bool tentTop = true;
                    bool tentBottom = true;
                    for (int i = 0; i < pnum; i++)
                    {
                        V7_Layer currentLayer = cylelorLayers[i];
                        int size = psizes[i];

                        if (currentLayer.IsSolderMaskLayer() || currentLayer.IsPasteMaskLayer())
                        {
                            // Check if pad is tented
                            int refPadSize = currentLayer.IsBottomSolder() || currentLayer.IsBottomPaste() ? bottomSolderLayerMaskSize : topSolderLayerMaskSize;
                            if (size == refPadSize)
                            {
                                size = -1;
                            }
                            // Any solder mask layer that is not top solder is taken as the bottom
                            // side.
                            if (currentLayer.IsSolderMaskLayer())
                            {
                                // A mask size of -1 (equal to the pad, or narrower than the hole)
                                // or 0 counts as tented.
                                bool isTented = size <= 0;
                                if (currentLayer.IsTopSolder())
                                {
                                    tentTop = isTented;
                                }
                                else
                                {
                                    tentBottom = isTented;
                                }

                                // Create explicit via expansion pad shape if needed
                                if (!isTented && refPadSize >= 0)
                                {
                                    // The size is a full width, so the expansion per side is half
                                    // the difference. A mask of 700 over a pad of 600 gives (700 -
                                    // 600) / 2 = 50. Integer division drops an odd remainder.
                                    int expansionValue = (size - refPadSize) / 2;
                                    SetExpansion(pcbVia, currentLayer, expansionValue);
                                }
                            }
                        }

                        // if we have a valid size bigger than 0 -> set it
                        if (size>=0)
                        {
                            // Layers skipped here keep whatever the clearing loop or the factory
                            // left on them.
                            pcbVia.SetState_StackSizeOnLayer(cylelorLayers[i].Data, size);
                        }
                    }

                    // With no electrical shape found, the span defaults to top through bottom.
                    if (amaxLayer == TV6_Layer.eNoLayer)
                    {
                        amaxLayer = TV6_Layer.eBottomLayer;
                    }
                    pcbVia.SetState_HighLayer(amaxLayer.ToTV7());

                    if (aminLayer == TV6_Layer.eNoLayer)
                    {
                        aminLayer = TV6_Layer.eTopLayer;
                    }
                    pcbVia.SetState_LowLayer(aminLayer.ToTV7());

                    // A simple via if top, bottom and inner sizes match, otherwise try a top-middle-bottom via
                    if (topstacksize == botstacksize && (antidiesize == 0 || topstacksize == IsSameSizeM(pcbVia)))
                    {
                        // This branch is taken when top and bottom sizes match and there is no
                        // inner pad, or every inner size equals them. For example, top 600, bottom
                        // 600 and inner layers all 600 give simple mode.
                        pcbVia.SetState_Mode(TPadMode.ePadMode_Simple);
                    }
                    else if (topstacksize != 0 && botstacksize != 0 && IsSameSizeM(pcbVia) >= 0)
                    {
                        // This branch is taken when top and bottom differ but are both non-zero
                        // and the inner layers share one size. For example, top 600, bottom 800
                        // and inner all 500 give top-middle-bottom. Mixed inner sizes keep full
                        // stack mode.
                        pcbVia.SetState_Mode(TPadMode.ePadTopMiddleBottom);
                    }

                    // Manual mask expansion is set when at least one side is tented. The cast
                    // skips this step silently if the via does not implement IPCB_Primitive2.
                    if (tentTop || tentBottom)
                    {
                        (pcbVia as IPCB_Primitive2)?.SetState_SolderMaskExpansionMode(TMaskExpansionMode.eMaskExpansionMode_Manual);
                    }

                    // Set tenting state per side
                    pcbVia.SetState_IsTenting_Top(tentTop);
                    pcbVia.SetState_IsTenting_Bottom(tentBottom);

                    // Handle thermal information
                    TranslateThermals(pcbVia, relief);
                    // relief is the last layer stack that has relief data, or null if none had
                    // any. The net is then attached by the record's net name.
                    AddNetToObject(pcbVia, aVia.NetName);

                }
                else
                {
                    // The factory did not give a via, so null is returned.
                    pcbVia = null;
                }
            }
            else
            {
                // A record with no layer shapes produces no via.
                pcbVia = null;
            }

            return pcbVia;
        }

        // Handles the test point variant of a via as a pad on the top or bottom layer
        private IPCB_Pad? CreateTestPointFromVia(TAllegroVia aVia)
        {
            // A null record yields null, unlike CreateVia, which has no such guard.
            if (aVia == null){
                return null;
            }

            IPCB_Pad pcbPad = null;
            if (aVia.LayerShapes.Count > 0)
            {
                // The "as" cast gives null when the factory result is not a pad, and null is then
                // returned.
                pcbPad = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.ePadObject) as IPCB_Pad;
                if (pcbPad != null)
                {
                    pcbPad.SetState_XLocation(aVia.Location.x);
                    pcbPad.SetState_YLocation(aVia.Location.y);
                    // Simple mode with a zero-sized round hole makes a surface pad with no drill.
                    pcbPad.SetState_Mode(TPadMode.ePadMode_Simple);
                    pcbPad.SetState_HoleType(TExtendedHoleType.eRoundHole);
                    pcbPad.SetState_HoleSize(0);

                    // Only the first shape on the top or bottom layer is used; the loop breaks
                    // right after it. Shapes on other mapped layers are skipped.
                    for (int i = 0, ii = aVia.LayerShapes.Count; i < ii; i++)
                    {
                        TAllegroPinViaLayer iTPvL = aVia.LayerShapes[i];
                        V7_Layer ttLayer = ConvertLayerNameToCylelorLayer(iTPvL.LayerName);
                        if (!ttLayer.IsNoLayer())
                        {
                            if (!ttLayer.IsTopLayer() && !ttLayer.IsBottomLayer())
                            {
                                continue;
                            }

                            // Shape and size go into the Top fields whichever side the pad lands
                            // on; the branch below picks the side and the test point flag.
                            pcbPad.SetState_TopShape(AllegroTranslator.ConvertAllegroPadShapeToCylelorShape(iTPvL.ShapeName));
                            pcbPad.SetState_TopXSize(iTPvL.Width);
                            pcbPad.SetState_TopYSize(iTPvL.Height);

                            if (ttLayer.IsTopLayer())
                            {
                                pcbPad.SetState_IsTestPoint_Top(true);
                                pcbPad.SetState_V7Layer(TV6_Layer.eTopLayer.ToTV7());
                            }
                            else
                            {
                                pcbPad.SetState_IsTestPoint_Bottom(true);
                                pcbPad.SetState_V7Layer(TV6_Layer.eBottomLayer.ToTV7());
                            }
                            break;
                        }
                        else
                        {
                            // An unmapped layer name reached before any top or bottom shape
                            // discards the pad. Names after the break are never checked.
                            pcbPad = null;
                            return pcbPad;
                        }
                    }

                    // If no shape was on the top or bottom layer, the pad is still returned with
                    // its default shape and size, and the net set.
                    AddNetToObject(pcbPad, aVia.NetName);
                }
                else
                {
                    pcbPad = null;
                }
            }
            else
            {
                pcbPad = null;
            }

            return pcbPad;
        }

        /// <summary>
        /// Checks if a Via should be created as Test Point
        /// </summary>
        /// <param name="aVia">TAllegroVia object that should be created as Test Point</param>
        private bool CheckIfItIsTestpoint(TAllegroVia? aVia)
        {
            // A null record, a missing file or an empty shape list all count as "not a test
            // point".
            if (aVia == null)
                return false;

            if (fAllegroFile != null && aVia.LayerShapes.Count > 0)
            {
                // Unlike CreateVia, these keep the first and the last electrical layer in shape
                // order, not the lowest and highest by value.
                V7_Layer? aminLayer = TV6_Layer.eNoLayer.ToV7();
                V7_Layer? amaxLayer = TV6_Layer.eNoLayer.ToV7();
                TAllegroPadStackViewBase? padStackView = fAllegroFile.PadStackView;
                int holediameter;

                TAllegroPinViaLayer iTPvL = aVia.LayerShapes[0];
                if (iTPvL.StackName.Length == 0)
                {
                    holediameter = 0;
                }
                else
                {
                    // The hole size is found from the first shape's stack, as in CreateVia. A
                    // missing view or stack gives 0, which counts as "no hole".
                    holediameter = padStackView?.GetPadStackByName(iTPvL.StackName, cDrillLayerName, false)?.HoleDia ?? 0;
                }

                for (int i = 0, ii = aVia.LayerShapes.Count; i < ii; i++)
                {
                    iTPvL = aVia.LayerShapes[i];
                    V7_Layer ttLayer = ConvertLayerNameToCylelorLayer(iTPvL.LayerName);
                    if (!ttLayer.IsNoLayer())
                    {
                        if (ttLayer.IsElectricalLayer())
                        {
                            if (aminLayer.IsNoLayer())
                            {
                                aminLayer = ttLayer;
                            }
                            amaxLayer = ttLayer;
                        }

                    }
                    else
                    {
                        // Any unmapped layer rules out a test point, matching CreateVia, which
                        // would return null for the same record.
                        return false;
                    }
                }

                // With no electrical shapes, both defaults apply and the IDs differ (top and
                // bottom), so the result is false.
                if (amaxLayer.IsNoLayer())
                {
                    amaxLayer = TV6_Layer.eBottomLayer.ToV7();
                }

                if (aminLayer.IsNoLayer())
                {
                    aminLayer = TV6_Layer.eTopLayer.ToV7();
                }

                // For example, a via with no hole whose only electrical shape is on the bottom
                // layer gives aminLayer = amaxLayer = bottom, and so returns true. A shape on top
                // and another on bottom gives different IDs and returns false.
                if ((holediameter == 0) && aminLayer.ID == amaxLayer.ID && (aminLayer.IsTopLayer() || aminLayer.IsBottomLayer()))
                {
                    return true;
                }
            }
            return false;
        }

        private List<object> CreateShapeObjs(TAllegroObjShape? aShape)
        {
            // An unmapped layer returns null, not an empty list. A "NULL" shape returns an empty
            // list, and an unknown name also returns null.
            List<object> shapeObjs = null;
            if (!ConvertLayerNameToCylelorLayer(aShape.LayerName).IsNoLayer())
            {
                if (StringUtils.SameText("NULL", aShape.Shape))
                {
                    shapeObjs = new List<object>();
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "CROSS"))
                {
                    shapeObjs = CreateCrossLines(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "SQUARE"))
                {
                    shapeObjs = CreateSquareLines(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "HEXAGON_X"))
                {
                    shapeObjs = CreateHexagonXLines(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "HEXAGON_Y"))
                {
                    shapeObjs = CreateHexagonYLines(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "OCTAGON"))
                {
                    shapeObjs = CreateOctagonLines(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "DIAMOND"))
                {
                    shapeObjs = CreateDiamondLines(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "TRIANGLE"))
                {
                    shapeObjs = CreateTriangleLines(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "OBLONG_X"))
                {
                    // OBLONG_X and OBLONG_Y share one builder, which must work out the orientation
                    // from the shape data itself.
                    shapeObjs = CreateOblongLines(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "OBLONG_Y"))
                {
                    shapeObjs = CreateOblongLines(aShape);
                }
                else if (StringUtils.SameText(aShape.Shape, "FIG_RECTANGLE"))
                {
                    shapeObjs = CreateFigRectangleLines(aShape);
                }
                else if (StringUtils.SameText(aShape.Shape, "RECTANGLE"))
                {
                    shapeObjs = CreateRectangleLines(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "CIRCLE"))
                {
                    shapeObjs = CreateCircle(aShape);
                }
                else
                {
                    shapeObjs = null;
                }
            }

            return shapeObjs;
        }

        private List<object> CreateCrossLines(TAllegroObjShape? aShape)
        {
            // Data1 and Data2 are used as the centre x and y, and Data3 and Data4 as the full
            // width and height. An unmapped layer returns an empty list.
            List<object> resultObjList = new List<object>();        // List of the objects (resut)
            V7_Layer cylelorLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
            if (!cylelorLayer.IsNoLayer())
            {
                IPCB_Track pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    // The horizontal bar spans the full width through the centre. For example,
                    // centre (0,0), width 1000, height 600 gives (-500,0) to (500,0). Integer
                    // halving drops an odd unit.
                    pcbTrack.SetState_X1(aShape.Data1 - aShape.Data3 / 2);
                    pcbTrack.SetState_Y1(aShape.Data2);
                    pcbTrack.SetState_X2(aShape.Data1 + aShape.Data3 / 2);
                    // Y2 is read back from Y1, so the bar stays exactly horizontal.
                    pcbTrack.SetState_Y2(pcbTrack.GetState_Y1());
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    // Every outline track in these builders uses the same fixed width of 10000
                    // database units and is marked as not in a net.
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }
                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    pcbTrack.SetState_X1(aShape.Data1);
                    // The vertical bar spans the full height through the centre. With the same
                    // numbers, it runs from (0,300) to (0,-300).
                    pcbTrack.SetState_Y1(aShape.Data2 + aShape.Data4 / 2);
                    pcbTrack.SetState_X2(pcbTrack.GetState_X1());
                    pcbTrack.SetState_Y2(aShape.Data2 - aShape.Data4 / 2);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }
            }
            return resultObjList;
        }

        private List<object> CreateSquareLines(TAllegroObjShape? aShape)
        {
            List<object> resultObjList = new List<object>();
            V7_Layer cylelorLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
            if (!cylelorLayer.IsNoLayer())
            {
                IPCB_Track pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    // Four edges in the order top, left, bottom, right, built from Data3 and
                    // Data4, so unequal width and height draw a rectangle. Width 1000 and height
                    // 600 around (0,0) give corners at (±500, ±300).
                    pcbTrack.SetState_X1(aShape.Data1 - aShape.Data3 / 2);
                    pcbTrack.SetState_Y1(aShape.Data2 + aShape.Data4 / 2);
                    pcbTrack.SetState_X2(aShape.Data1 + aShape.Data3 / 2);
                    pcbTrack.SetState_Y2(pcbTrack.GetState_Y1());
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    pcbTrack.SetState_X1(aShape.Data1 - aShape.Data3 / 2);
                    pcbTrack.SetState_Y1(aShape.Data2 + aShape.Data4 / 2);
                    // X2 is read back from X1 so that the left edge is exactly vertical; the right
                    // edge below does the same.
                    pcbTrack.SetState_X2(pcbTrack.GetState_X1());
                    pcbTrack.SetState_Y2(aShape.Data2 - aShape.Data4 / 2);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    pcbTrack.SetState_X1(aShape.Data1 - aShape.Data3 / 2);
                    pcbTrack.SetState_Y1(aShape.Data2 - aShape.Data4 / 2);
                    pcbTrack.SetState_X2(aShape.Data1 + aShape.Data3 / 2);
                    pcbTrack.SetState_Y2(pcbTrack.GetState_Y1());
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    pcbTrack.SetState_X1(aShape.Data1 + aShape.Data3 / 2);
                    pcbTrack.SetState_Y1(aShape.Data2 + aShape.Data4 / 2);
                    pcbTrack.SetState_X2(pcbTrack.GetState_X1());
                    pcbTrack.SetState_Y2(aShape.Data2 - aShape.Data4 / 2);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }
            }
            return resultObjList;
        }

        private List<object> CreateHexagonXLines(TAllegroObjShape? aShape)
        {
            List<object> resultObjList = new List<object>();
            int tA;
            int tH;
            int tV;
            V7_Layer cylelorLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
            if (!cylelorLayer.IsNoLayer())
            {
                // tH and tV are half the width and half the height, and tA is tH divided by √2,
                // rounded. For example, Data3 1000 and Data4 800 give tH 500, tV 400, tA 354.
                tH = aShape.Data3 / 2;
                tV = aShape.Data4 / 2;
                tA = (int)Math.Round(tH / Math.Sqrt(2));
                IPCB_Track pcbTrack;
                // First all horiztonal lines
                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    // The horizontal top and bottom edges span ±tH/2 at y ±tV. With the example
                    // numbers, the top edge runs from (-250,400) to (250,400).
                    pcbTrack.SetState_X1(aShape.Data1 - tH / 2);
                    pcbTrack.SetState_Y1(aShape.Data2 + tV);
                    pcbTrack.SetState_X2(aShape.Data1 + tH / 2);
                    pcbTrack.SetState_Y2(aShape.Data2 + tV);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    pcbTrack.SetState_X1(aShape.Data1 - tH / 2);
                    pcbTrack.SetState_Y1(aShape.Data2 - tV);
                    pcbTrack.SetState_X2(aShape.Data1 + tH / 2);
                    pcbTrack.SetState_Y2(aShape.Data2 - tV);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }
                // Now the slanted lines
                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    // Each slanted edge joins an end of a horizontal edge to a side vertex on the
                    // centre line at x ±(tH/2 + tA). With the example numbers, the right vertex is
                    // at (604,0).
                    pcbTrack.SetState_X1(aShape.Data1 + tH / 2);
                    pcbTrack.SetState_Y1(aShape.Data2 + tV);
                    pcbTrack.SetState_X2(aShape.Data1 + tH / 2 + tA);
                    pcbTrack.SetState_Y2(aShape.Data2);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    pcbTrack.SetState_X1(aShape.Data1 - tH / 2);
                    pcbTrack.SetState_Y1(aShape.Data2 + tV);
                    pcbTrack.SetState_X2(aShape.Data1 - (tH / 2 + tA));
                    pcbTrack.SetState_Y2(aShape.Data2);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    // The lower slanted edges start at the side vertices and run back to the
                    // bottom edge ends at y -tV.
                    pcbTrack.SetState_X1(aShape.Data1 + (tH / 2 + tA));
                    pcbTrack.SetState_Y1(aShape.Data2);
                    pcbTrack.SetState_X2(aShape.Data1 + tH / 2);
                    pcbTrack.SetState_Y2(aShape.Data2 - tV);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    pcbTrack.SetState_X1(aShape.Data1 - (tH / 2 + tA));
                    pcbTrack.SetState_Y1(aShape.Data2);
                    pcbTrack.SetState_X2(aShape.Data1 - tH / 2);
                    pcbTrack.SetState_Y2(aShape.Data2 - tV);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

            }
            return resultObjList;
        }

        private List<object> CreateHexagonYLines(TAllegroObjShape? aShape)
        {
            List<object> resultObjList = new List<object>();
            int tA;
            int tH;
            int tV;
            V7_Layer cylelorLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
            if (!cylelorLayer.IsNoLayer())
            {
                // This mirrors the X hexagon with the axes swapped: tA comes from half the height.
                // For example, Data3 800 and Data4 1000 give tH 400, tV 500, tA 354.
                tH = aShape.Data3 / 2;
                tV = aShape.Data4 / 2;
                tA = (int)Math.Round(tV / Math.Sqrt(2));
                IPCB_Track pcbTrack;
                // First all vertical lines
                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    // The vertical side edges sit at x ±tH and span y ±tV/2. With the example
                    // numbers, the left edge runs from (-400,250) to (-400,-250).
                    pcbTrack.SetState_X1(aShape.Data1 - tH);
                    pcbTrack.SetState_Y1(aShape.Data2 + tV / 2);
                    pcbTrack.SetState_X2(aShape.Data1 - tH);
                    pcbTrack.SetState_Y2(aShape.Data2 - tV / 2);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    pcbTrack.SetState_X1(aShape.Data1 + tH);
                    pcbTrack.SetState_Y1(aShape.Data2 + tV / 2);
                    pcbTrack.SetState_X2(aShape.Data1 + tH);
                    pcbTrack.SetState_Y2(aShape.Data2 - tV / 2);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

                // Now the slanted lines
                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    // The upper slanted edges meet at the top vertex (centre x, y + tV/2 + tA) and
                    // run to the upper ends of the side edges. With the example numbers, the
                    // vertex is at (0,604).
                    pcbTrack.SetState_X1(aShape.Data1);
                    pcbTrack.SetState_Y1(aShape.Data2 + (tV / 2 + tA));
                    pcbTrack.SetState_X2(aShape.Data1 + tH);
                    pcbTrack.SetState_Y2(aShape.Data2 + tV / 2);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    pcbTrack.SetState_X1(aShape.Data1);
                    pcbTrack.SetState_Y1(aShape.Data2 + (tV / 2 + tA));
                    pcbTrack.SetState_X2(aShape.Data1 - tH);
                    pcbTrack.SetState_Y2(aShape.Data2 + tV / 2);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    // The lower slanted edges mirror the upper ones through the bottom vertex at y
                    // - (tV/2 + tA), which closes the six-sided outline.
                    pcbTrack.SetState_X1(aShape.Data1);
                    pcbTrack.SetState_Y1(aShape.Data2 - (tV / 2 + tA));
                    pcbTrack.SetState_X2(aShape.Data1 + tH);
                    pcbTrack.SetState_Y2(aShape.Data2 - tV / 2);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }

                pcbTrack = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eTrackObject) as IPCB_Track;
                if (pcbTrack != null)
                {
                    pcbTrack.SetState_X1(aShape.Data1);
                    pcbTrack.SetState_Y1(aShape.Data2 - (tV / 2 + tA));
                    pcbTrack.SetState_X2(aShape.Data1 - tH);
                    pcbTrack.SetState_Y2(aShape.Data2 - tV / 2);
                    pcbTrack.SetState_V7Layer(cylelorLayer.Data);
                    pcbTrack.SetState_Width(10000);
                    pcbTrack.SetState_InNet(false);
                    resultObjList.Add(pcbTrack);
                }
            }
            return resultObjList;
        }
    }
}
