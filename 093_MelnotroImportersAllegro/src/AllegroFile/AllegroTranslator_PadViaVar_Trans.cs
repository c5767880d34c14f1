/*
 * Turns parsed Allegro pins, vias, symbol instances and drawing objects into board primitives. A
 * pin becomes a pad in a fixed order of steps: base properties, the drill hole from the
 * drill-layer padstack, mid-layer defaults for libraries, per-layer shapes, thermals, the hole
 * offset and finally pad-mode simplification. The per-layer pad work uses two lists that line up
 * by index with the pin's layer shapes: one of converted layers and one of shape data. Because
 * both are built first, the top and bottom copper shapes are known before mask and paste layers
 * are compared with them. Vias and components are translated in loops that report progress through
 * fStatusHandler. The list builders return the primitives they create to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Importers.Allegro.AllegroFile;
using Melnotro.Importers.Allegro.RulesTranslator;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Allegro.WIP;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;
using System.Resources;
using ResourceStrings_Importer_Allegro;
using Melnotro.Importers.Allegro.Result;
using Melnotro.Importers.Allegro.WIP.PinPropertyStubs;
using Melnotro.Importers.Allegro.ExtentedProperties;
using Melnotro.Importers.Allegro.ExtentedProperties.ExtendedPropertyChecker;
using Melnotro.Importers.Allegro.WIP.AllegroFile;
using static Melnotro.Importers.Allegro.AllegroFile.AllegroFile;

namespace Melnotro.Importers.Allegro.AllegroFile
{
    public static partial class AllegroTranslator
    {
        public partial class TAllegroTranslator
        {
            /// <summary>
            /// Sets a simple pad mode for single-layer pads
            /// and simplifies the pad stack of multi-layer pads.
            /// </summary>
            private void UpdatePadMode(RT_PCB.IPCB_Pad pad, bool mirrored)
            {
                PCB.V7_Layer topLayer;
                if (pad.GetState_Layer() != RT_PCB.TV6_Layer.eMultiLayer)
                {
                    // Chooses which side's copper to copy. Top is the default; bottom is used when
                    // a mirrored pad sits on the top layer or an unmirrored pad sits on the bottom
                    // layer. For example, an unmirrored pad on eBottomLayer takes its shape and
                    // sizes from the bottom layer.
                    topLayer = PCB.V7_Layer.TopLayer();
                    if (mirrored && pad.GetState_Layer() == RT_PCB.TV6_Layer.eTopLayer ||
                        !mirrored && pad.GetState_Layer() == RT_PCB.TV6_Layer.eBottomLayer)
                    {
                        topLayer = PCB.V7_Layer.BottomLayer();
                    }
                    // The chosen layer's shape and X and Y sizes are copied to the whole signal
                    // layer family, so every signal layer agrees before the pad is switched to
                    // simple mode.
                    pad.SetState_StackShapeOnLayer(PCB.V7_Layer.SignalLayerFamily().Data, pad.GetState_StackShapeOnLayer(topLayer.Data));
                    pad.SetState_XStackSizeOnLayer(PCB.V7_Layer.SignalLayerFamily().Data, pad.GetState_XStackSizeOnLayer(topLayer.Data));
                    pad.SetState_YStackSizeOnLayer(PCB.V7_Layer.SignalLayerFamily().Data, pad.GetState_YStackSizeOnLayer(topLayer.Data));
                    pad.SetState_Mode(RT_PCB.TPadMode.ePadMode_Simple);
                }
                else
                {
                    // Multi-layer pads keep their stack. Only pads exposing IPCB_Pad2 are
                    // simplified, against the board's electrical layers; other pads are left
                    // unchanged.
                    if (pad is RT_PCB.IPCB_Pad2 pad2)
                    {
                        AllegroUtils.SimplfyPadMode(pad2, BoardElectricalLayers());
                    }
                }
            }

            /// <summary>
            /// Builds a pad for one pin and returns it without adding it to the board;
            /// TranslateFreePin, for example, adds it itself. Returns null when the factory fails.
            /// When the pin has no padstack name, the pad comes back with only its base properties.
            /// </summary>
            private RT_PCB.IPCB_Pad TranslatePinToPad(
                TAllegroPin pin,
                bool mirrored,
                double symbolRotation,
                RT_PCB.IPCB_Component pcbComp,
                RT_PCB.TCoordPoint offset)
            {
                PCB.V7_Layer layerV7;
                List<PCB.V7_Layer> layersV7;
                TAllegroPadStack? topPadStack;
                string layerName;
                RT_PCB.IPCB_Pad? pad = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.ePadObject) as RT_PCB.IPCB_Pad;
                if (pad != null && fAllegroFile != null)
                {
                    SetPadBaseProps(pin, pad);
                    TAllegroPadStackViewBase padStackView = fAllegroFile.PadStackView;
                    // A pin without a padstack name gets no hole, no shapes, no thermals and no
                    // mode change.
                    if (pin.PadStackName.Length == 0)
                    {
                        return pad;
                    }
                    topPadStack = null;
                    // The drill padstack is looked up with the mirror flag and is used twice. It
                    // sets the hole size here and the hole offset near the end, after the
                    // per-layer shapes have been written.
                    TAllegroPadStack? drillPadStack = padStackView.GetPadStackByName(pin.PadStackName, cDrillLayerName, mirrored);
                    UpdatePadHole(pad, drillPadStack, pin.AbsoluteRotation);
                    // Mid-layer defaults are read unmirrored. The cast yields null for pads
                    // without IPCB_Pad2, and SetPadMidLayerDefaults then does nothing.
                    SetPadMidLayerDefaults(pad as RT_PCB.IPCB_Pad2, padStackView.GetPadStackByName(pin.PadStackName, cMidLayerDefaultName, false));

                    // layersV7[i] and padShapes[i] both line up with pin.LayerShapes[i]. The loop
                    // below indexes all three with the same i.
                    layersV7 = ConvertToV7Layers(pin.LayerShapes);
                    // Layers without pins, or with no mapped layer, get a null entry instead of
                    // being dropped, which keeps that index alignment.
                    List<PadShapeData?> padShapes = pin.LayerShapes.Select((cntnr, index) =>
                    {
                        if (cntnr.Pins.Count > 0)
                        {
                            layerV7 = layersV7[index];
                            if (layerV7.IsNoLayer())
                            {
                                return null;
                            }
                            PadShapeData? padShapeData = GetPadShapeData(pin, cntnr, layerV7, mirrored);
                            return padShapeData;
                        }
                        return null;
                    }).ToList();

                    // Takes the first entry on a top or bottom copper layer, or null when there is
                    // none. CheckSolderPasteAreTheSameAsCopper compares mask and paste shapes
                    // against these two.
                    PadShapeData? topShape = padShapes.Where((_, index) => layersV7[index].IsTopLayer()).FirstOrDefault();
                    PadShapeData? bottomShape = padShapes.Where((_, index) => layersV7[index].IsBottomLayer()).FirstOrDefault();

                    for (int i = 0, cnt = pin.LayerShapes.Count; i < cnt; i++)
                    {
                        TAllegroContainer cntr = pin.LayerShapes[i];
                        if (cntr.Pins.Count > 0)
                        {
                            // topPadStack ends as the padstack of the last layer that has relief
                            // data, and only that one feeds TranslateThermals.
                            TAllegroPadStack? padStack = padStackView.GetPadStackByName(pin.PadStackName, pin.LayerShapes.GetKey(i), mirrored);
                            if (padStack is not null && padStack.HasReliefData)
                            {
                                topPadStack = padStack;
                            }
                            layerName = pin.LayerShapes.GetKey(i);
                            layerV7 = layersV7[i];
                            if (layerV7.IsNoLayer())
                            {
                                continue;
                            }
                            PadShapeData? padShape = padShapes[i];
                            if (padShape == null)
                            {
                                continue;
                            }

                            bool layerIsSolderPaste;
                            // A mask or paste layer is skipped when it matches the copper on its
                            // side or there is no copper on its side, so it gets no shape of its
                            // own.
                            if (CheckSolderPasteAreTheSameAsCopper(layerV7, padShape, topShape, bottomShape, out layerIsSolderPaste))
                            {
                                continue;
                            }

                            // The layer's shape is written into the pad before the shape string is
                            // checked for the custom-shape cases below.
                            ConvertObjShapeToPadForLayer(padShape, pin, layerV7, mirrored, false, pad);

                            string shapeStr = padShape.ShapeStr;
                            if (layerV7.IsElectricalLayer())
                            {
                                // Shape names are compared case-insensitively. Only "Shape" and
                                // "PIN" on electrical layers take the region path.
                                if (DXP.StringUtils.SameText(shapeStr, "Shape") || DXP.StringUtils.SameText(shapeStr, "PIN"))
                                {
                                    // special case
                                    // if SHAPE is used for pad on an electrical layer - convert it into Custom shape
                                    RT_PCB.IPCB_Region? customShape = CreateCustomShapeOnLayer(pcbComp, padShape, cntr, pin, mirrored, layerName, ref offset);
                                    // offset is passed by reference. Whatever value
                                    // CreateCustomShapeOnLayer leaves in it is what
                                    // AddObjectToComponent receives here, and what later layers of
                                    // this pin start from.
                                    if (customShape != null)
                                    {
                                        customShape.SetState_V7Layer(layerV7.Data);
                                        // With pad custom shapes disabled, the region becomes a
                                        // separate primitive carrying the pin's net. It goes into
                                        // the component, or onto the board for free pins, and only
                                        // when the pad's own layer is electrical. With the option
                                        // enabled, the region is attached to the pad for this
                                        // layer instead.
                                        if (!InternalOptionsHelper.IsPCBPadCustomShapeEnabled())
                                        {
                                            if (V7LayerHelper.ToV7(pad.GetState_V7Layer()).IsElectricalLayer())
                                            {
                                                if (!string.IsNullOrEmpty(pin.NetName))
                                                {
                                                    AddNetToObject(customShape, pin.NetName);
                                                }
                                                if (pcbComp != null)
                                                {
                                                    AddObjectToComponent(customShape, pcbComp, offset, mirrored);
                                                }
                                                else
                                                {
                                                    AddObjectToBoard(customShape);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            SetCustomShapeRegionOnLayer(customShape, pad, layerV7);
                                        }
                                    }
                                    // The layer is still marked on the pad, and the mask and paste
                                    // handling below is skipped.
                                    SetSimplePadLayer(pad, layerV7);
                                    continue;
                                }
                            }
                            // Applies to mask or paste layers that were not skipped above. A
                            // "Shape" or "PIN" shape becomes a custom mask only when that option
                            // is on. An empty shape (eNoShape) tents the mask or turns paste off.
                            if (layerIsSolderPaste)
                            {
                                if (DXP.StringUtils.SameText(shapeStr, "Shape") || DXP.StringUtils.SameText(shapeStr, "PIN"))
                                {
                                    if (InternalOptionsHelper.IsPCBPadCustomMaskEnabled())
                                    {
                                        CreateCustomShapeOnLayer(padShape, pad, layerV7);
                                    }
                                }
                                if (padShape.PadShape == RT_PCB.TShape.eNoShape)
                                {
                                    SetSolderPasteTentingOrEnabled(layerV7, pad);
                                }
                            }
                            SetSimplePadLayer(pad, layerV7);
                        }
                    }
                    // Thermals run only after every layer is processed, because topPadStack is
                    // final only then. Null is passed when no layer had relief data.
                    TranslateThermals(pad, topPadStack);

                    UpdatePadHoleOffset(pad, drillPadStack, pin.AbsoluteRotation);
                    // Mode simplification comes last so it sees every per-layer shape that was
                    // set.
                    UpdatePadMode(pad, mirrored);
                }
                return pad;
            }

            /// <summary>
            /// Returns true when a mask or paste layer should be skipped: either there is no copper
            /// shape on the same side, or its shape equals that copper shape. isSolderPasteLayer is
            /// true for any top or bottom mask or paste layer, even when false is returned, and
            /// false for every other layer. Example: a top paste shape that differs from the top
            /// copper shape returns false with isSolderPasteLayer true, so the caller converts it.
            /// </summary>
            private bool CheckSolderPasteAreTheSameAsCopper(PCB.V7_Layer layer, PadShapeData padShape, PadShapeData topCopperShape, PadShapeData bottomCopperShape, out bool isSolderPasteLayer)
            {
                isSolderPasteLayer = false;

                if (layer.IsTopPaste() || layer.IsTopSolder())
                {
                    isSolderPasteLayer = true;
                    if (topCopperShape == null)
                    {
                        return true;
                    }

                    if (padShape.AreTheSame(topCopperShape))
                    {
                        return true;
                    }
                }
                if (layer.IsBottomPaste() || layer.IsBottomSolder())
                {
                    isSolderPasteLayer = true;
                    if (bottomCopperShape == null)
                    {
                        return true;
                    }

                    if (padShape.AreTheSame(bottomCopperShape))
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Sets hole geometry, plating and tolerances from the drill padstack. With a null
            /// padstack the pad's hole is left as it was.
            /// </summary>
            private void UpdatePadHole(RT_PCB.IPCB_Pad aPad, TAllegroPadStack? aPadstack, double aRotation)
            {
                if (aPadstack != null)
                {
                    // The hole type is derived from the padstack's AntiPadShape.
                    RT_PCB.TExtendedHoleType holeType = GetHoleType(aPadstack.AntiPadShape);
                    // A slot-style hole needs both sizes nonzero, the sizes different and a
                    // non-round derived type. For example, 40 by 20 at rotation 0 gives width 40
                    // and size 20. Otherwise width and size both become HoleDia and the hole type
                    // is not set.
                    if (aPadstack.SizeX != 0 && aPadstack.SizeY != 0 &&
                        aPadstack.SizeX != aPadstack.SizeY && holeType != RT_PCB.TExtendedHoleType.eRoundHole)
                    {
                        int x = aPadstack.SizeX;
                        int y = aPadstack.SizeY;
                        // The angle test also handles negative and large angles. -90 gives ((-90 %
                        // 180) + 180) % 180 = 90, and 270 also gives 90, so both swap. 180 gives 0
                        // and keeps 40 by 20.
                        if (aRotation != 0)
                        {
                            // A quarter turn swaps the sizes. For example, 40 by 20 turned 90
                            // degrees gives width 20 and size 40. Other angles keep the padstack
                            // sizes, because turning a slot does not change its width or length.
                            if (((aRotation % 180) + 180) % 180 == 90)
                            {
                                (x, y) = (y, x);
                            }
                        }
                        aPad.SetState_HoleType(holeType);
                        aPad.SetState_HoleWidth(x);
                        aPad.SetState_HoleSize(y);

                    }
                    else
                    {
                        aPad.SetState_HoleSize(aPadstack.HoleDia);
                        aPad.SetState_HoleWidth(aPadstack.HoleDia);

                    }
                    // Plating and tolerances are copied in both branches, slot or not.
                    aPad.SetState_Plated(aPadstack.Plated);
                    aPad.SetState_HolePositiveTolerance(aPadstack.TolerancePos);
                    aPad.SetState_HoleNegativeTolerance(aPadstack.ToleranceNeg);
                }
            }

            /// <summary>
            /// Only if the padstack contains .OFFSET property, calculate the offset 
            /// and move the pad. 
            /// </summary>
            private void UpdatePadHoleOffset(RT_PCB.IPCB_Pad aPad, TAllegroPadStack? aPadstack, double aRotation)
            {
                if (aPadstack == null)
                {
                    return;
                }

                if ((aPadstack.OffsetX == 0) && (aPadstack.OffsetY == 0))
                {
                    return;
                }

                // The move is done only together with the compensating per-layer offset below, so
                // pads without IPCB_Pad3 get neither.
                if (aPad is not RT_PCB.IPCB_Pad3 pad3)
                    return;

                int x = aPadstack.OffsetX;
                int y = aPadstack.OffsetY;
                if (aRotation != 0)
                {
                    // The offset is rotated by the pin's absolute rotation so it follows the
                    // placed pin. A zero rotation keeps the padstack values.
                    AllegroUtils.RotatePoint(ref x, ref y, aRotation);
                }

                // Moving the pad by (x, y) shifts its hole, and the negated offsets on all layers
                // shift the copper back by the same amount. For example, an offset of (10, 0)
                // moves the pad 10 along X and sets pad offsets of -10 and 0.
                aPad.MoveByXY(x, y);
                pad3.SetState_XPadOffsetAllLayers(-x);
                pad3.SetState_YPadOffsetAllLayers(-y);

            }



            /// <summary>
            /// A free pin has no component, mirror, rotation or offset, so its pad is built with
            /// those defaults. It goes straight onto the board.
            /// </summary>
            private void TranslateFreePin(TAllegroPin aPin)
            {
                TAllegroPin pin = aPin;
                bool mirrored = false;
                double symbolRotation = 0.0;
                RT_PCB.IPCB_Pad pad = TranslatePinToPad(pin, mirrored, symbolRotation, default, new RT_PCB.TCoordPoint { x = 0, y = 0 });
                if (!string.IsNullOrEmpty(aPin.NetName) && pad != null)
                {
                    // The net is set on the pad directly by name lookup, after the pad is built.
                    pad.SetState_Net(GetNetByName(aPin.NetName));
                }
                AddObjectToBoard(pad);
            }

            /// <summary>
            /// Maps each object's own LayerName. The result has one entry per object, in
            /// enumeration order.
            /// </summary>
            private List<PCB.V7_Layer> ConvertToV7Layers<T>(IEnumerable<T> layerShapes) where T : TAllegroObj
            {
                var layersV7 = layerShapes.Select(l =>
                {
                    return ConvertLayerNameToCylelorLayer(l.LayerName);
                }).ToList();
                return layersV7;
            }

            /// <summary>
            /// Uses the sorted list's keys, which are the layer names, so entry i matches
            /// layerShapes[i]. TranslatePinToPad relies on that index match.
            /// </summary>
            private List<PCB.V7_Layer> ConvertToV7Layers(SortedStringList<TAllegroContainer> layerShapes)
            {
                var layersV7 = layerShapes.Select((_, index) => ConvertLayerNameToCylelorLayer(layerShapes.GetKey(index))).ToList();

                return layersV7;
            }

            /// <summary>
            /// Called for empty shapes on mask or paste layers. Mask layers become tented on their
            /// side. Paste layers get paste disabled, which needs IPCB_Pad4. Other pads and layers
            /// are left unchanged.
            /// </summary>
            private void SetSolderPasteTentingOrEnabled(PCB.V7_Layer layerV7, RT_PCB.IPCB_Pad pad)
            {
                if (layerV7.IsTopSolder())
                {
                    pad.SetState_IsTenting_Top(true);
                }
                else if (layerV7.IsBottomSolder())
                {
                    pad.SetState_IsTenting_Bottom(true);
                }
                else if (layerV7.IsTopPaste())
                {
                    if(pad is RT_PCB.IPCB_Pad4 pad4)
                    {
                       pad4.SetState_IsTopPasteEnabled(false);
                    }
                }
                else if (layerV7.IsBottomPaste())
                {
                    if(pad is RT_PCB.IPCB_Pad4 pad4)
                   {
                       pad4.SetState_IsBottomPasteEnabled(false);
                    }
                }
            }

            /// <summary>
            /// Runs for library imports only. It fills every mid-layer of the board's electrical
            /// stack with the padstack's shape and X and Y sizes. TranslatePinToPad writes its
            /// per-layer shapes after these defaults.
            /// </summary>
            private void SetPadMidLayerDefaults(RT_PCB.IPCB_Pad2 aPad, TAllegroPadStack? aPadStack)
            {
                if (!fIsLibrary)
                {
                    return;
                }

                if (aPad == null || aPadStack == null)
                {
                    return;
                }

                var midLayerPadShape = AllegroTranslator.ConvertAllegroPadShapeToCylelorShape(aPadStack.Shape);

                var layerIterator = BoardElectricalLayers().LayerIterator();
                while (layerIterator.Next())
                {
                    var v7Layer = new PCB.V7_Layer(layerIterator.Layer());
                    // Top and bottom layers are not touched; only the mid-layer partition is
                    // filled.
                    if (v7Layer.LayerPartition() == RT_PCB.TLayerPartition.eMidLayers)
                    {
                        aPad.SetState_StackShapeOnLayer(v7Layer.Data, midLayerPadShape);
                        aPad.SetState_XStackSizeOnLayer(v7Layer.Data, aPadStack.SizeX);
                        aPad.SetState_YStackSizeOnLayer(v7Layer.Data, aPadStack.SizeY);
                    }
                }
            }

            /// <summary>
            /// Each via becomes either a test point or an ordinary via. It is added to the board
            /// and then given its net by name. Progress advances one step per via.
            /// </summary>
            private void TranslateVias()
            {
                fStatusHandler.Set_StatusText1(ResourceAllegro.Message_TranslatingVias);
                fStatusHandler.Set_StatusText2(ResourceAllegro.Message_TranslatingVias);

                TAllegroGeometryView geomView = fAllegroFile.GeometryView;
                int viasCount = geomView.GetViasCount();
                fStatusHandler.PercentBegin(viasCount);
                for (int i = 0, cnt = viasCount; i < cnt; i++)
                {
                    fStatusHandler.PercentInc(1);
                    TAllegroVia allegroVia = geomView.GetViaObj(i);

                    RT_PCB.IPCB_Primitive via;

                    if (CheckIfItIsTestpoint(allegroVia))
                    {
                        via = CreateTestPointFromVia(allegroVia);
                    }
                    else
                    {
                        via = CreateVia(allegroVia);
                    }

                    // The primitive is added to the board before its net is assigned.
                    AddObjectToBoard(via);
                    AddNetToObject(via, allegroVia.NetName);
                }

                fStatusHandler.PercentEnd();
            }

            /// <summary>
            /// Rules are read from the constraints file, using the file's user units and signal
            /// layers, and translated with the board passed in.
            /// </summary>
            private void TranslateRules()
            {
                TAllegroRulesTranslator rulesTranslator = new TAllegroRulesTranslator(fLogSection, fIBoard, fAllegroFile.ConstraintsFile, Melnotro.Importers.Allegro.AllegroFile.AllegroFile.Gv_UserUnits, fAllegroFile.LayerStackView.SignalLayers);
                rulesTranslator.TranslateRules();
            }

            private void TranslateParts()
            {

                // We must not start simplification during component placement
                inCompPlacementMode = true;

                // inCompPlacementMode stays true for the whole loop. The finally block resets it
                // even when something outside the per-component try throws.
                try
                {
                    TAllegroSymbolsView symbolsView = fAllegroFile.SymbolsView;
                    fStatusHandler.PercentBegin(symbolsView.GetSymbolInstsCount());
                    fStatusHandler.Set_StatusText1(ResourceAllegro.Message_TranslatingComponents);
                    for (int i = 0, cnt = symbolsView.GetSymbolInstsCount(); i < cnt; i++)
                    {
                        TAllegroSymbolInst symbolInst = symbolsView.GetSymbolInst(i);
                        // Progress advances before the skip checks, so skipped components still
                        // count toward the total.
                        fStatusHandler.PercentInc(1);
                        fStatusHandler.Set_StatusText2(string.Format(ResourceAllegro.Message_TranslatingComponent, symbolInst.Refdes));

                        try
                        {
                            // Empty reference designators, and ones ending in '*', are skipped
                            // without a report.
                            if (string.IsNullOrEmpty(symbolInst.Refdes) || symbolInst.Refdes[symbolInst.Refdes.Length - 1] == '*')
                            {
                                continue;
                            }

                            RT_PCB.IPCB_Component component;
                            TAllegroSymbolDef symbolDef = symbolsView.GetSymbolDefByRefdes(symbolInst.Refdes);
                            if (symbolDef is not null)
                            {
                                // Reached only for whitespace-only designators, since empty ones
                                // were skipped above. The status then shows the index and the
                                // definition's object and pin counts instead of a name.
                                if (string.IsNullOrEmpty(symbolInst.Refdes.Trim()))
                                {
                                    fStatusHandler.Set_StatusText2(string.Format(
                                                    ResourceAllegro.Message_TranslatingComponentEmptyIndex,
                                                    i, symbolDef.GetObjCount(), symbolDef.GetPinCount()));
                                }
                                // The component is added to the board first and then moved to the
                                // instance location.
                                component = TranslateSymbolDefToInst(symbolInst, symbolDef);
                                if (component != null)
                                {
                                    fIBoard.AddPCBObject(component);
                                    component.MoveToXY(symbolInst.Location.x, symbolInst.Location.y);
                                }
                            }
                            else
                            {
                                string warning = $"Unable to locate symbol definition for component {symbolInst.Refdes} of type {symbolInst.Name}. Skipping to next component.";
                                AddReport(warning, TReportKind.eImportWarning);
                            }
                        }
                        catch
                        {
                            // Any exception for one component becomes a warning naming its
                            // designator, and the loop continues with the next one.
                            AddReport("Exception at " + symbolInst.Refdes, TReportKind.eImportWarning);
                        }
                    }
                    fStatusHandler.PercentEnd();
                }
                finally
                {
                    inCompPlacementMode = false;
                }
            }

            /// <summary>
            /// Converts lines, arcs, shapes and texts into primitives and returns them. Other
            /// object kinds produce nothing, and PLAN-class objects are dropped. Each filled shape
            /// becomes one region; each unfilled shape adds the whole list from CreateShapeObjs.
            /// </summary>
            private List<object> CreateLinesArcsTextShapes(List<TAllegroObj> sourceObjs)
            {
                var res = new List<object>();
                for (int i = 0, cnt = sourceObjs.Count; i < cnt; i++)
                {
                    TAllegroObj obj = sourceObjs[i];
                    // Only the first object's class is checked, so this warning appears at most
                    // once per list.
                    if (i == 0 && DXP.StringUtils.SameText(obj.AllegroClass, "CONSTRAINT REGION"))
                    {
                        AddReport("CONSTRAINT REGION is translated as Mechanical 1 layer lines/arcs.", TReportKind.eImportWarning);
                    }
                    if (DXP.StringUtils.SameText(obj.AllegroClass, "PLAN"))
                    {
                        continue;
                    }
                    switch (obj.GetObjId())
                    {
                        case TAllegroObjectId.eAllegroLine:
                            var line = CreateLine(obj);
                            if (line != null)
                            {
                                res.Add(line);
                            }
                            break;
                        case TAllegroObjectId.eAllegroArc:
                            var arc = CreateArc(obj);
                            if (arc != null)
                            {
                                res.Add(arc);
                            }
                            break;
                        case TAllegroObjectId.eAllegroObjShape:
                            var objShape = (TAllegroObjShape)obj;
                            if (objShape.FilledFlag)
                            {
                                var shapeRegion = CreateShapeRegion(objShape, true);
                                if (shapeRegion != null)
                                {
                                    res.Add(shapeRegion);
                                }
                            }
                            else
                            {
                                List<object>? shape = CreateShapeObjs(objShape);
                                if (shape != null)
                                {
                                    res.AddRange(shape);
                                }
                            }
                            break;
                        case TAllegroObjectId.eAllegroText:
                            var text = CreateText(obj);
                            if (text != null)
                            {
                                res.Add(text);
                            }
                            break;
                    }
                }
                return res;
            }

            /// <summary>
            /// Handles only texts and shapes. Lines, arcs and other kinds in the list are ignored
            /// here, and PLAN-class objects are dropped.
            /// </summary>
            private List<object> CreateOthers(List<TAllegroObj> sourceObjs)
            {
                var res = new List<object>();
                for (int i = 0, cnt = sourceObjs.Count; i < cnt; i++)
                {
                    TAllegroObj obj = sourceObjs[i];
                    if (DXP.StringUtils.SameText(obj.AllegroClass, "PLAN"))
                    {
                        continue;
                    }
                    else
                    {
                        TAllegroObjectId objId = obj.GetObjId();
                        if (objId == TAllegroObjectId.eAllegroText)
                        {
                            // In libraries, text of class PIN is not created.
                            if (!(fIsLibrary && DXP.StringUtils.SameText(obj.AllegroClass, "PIN")))
                            {
                                var text = CreateText(obj);
                                if (text != null)
                                {
                                    res.Add(text);
                                }
                            }
                        }
                        else if (objId == TAllegroObjectId.eAllegroObjShape)
                        {
                            var objShape = (TAllegroObjShape)obj;
                            var layer = ConvertLayerNameToCylelorLayer(objShape.LayerName);
                            if (objShape.FilledFlag)
                            {
                                RT_PCB.IPCB_Primitive? shapeRegion = CreateShapeRegion(objShape, true);
                                if (shapeRegion != null)
                                {
                                    // On internal plane layers, the filled shape becomes a split
                                    // plane plus its frame primitives. The temporary region is
                                    // destroyed whether or not the split plane was made.
                                    if (layer.IsInternalPlaneLayer())
                                    {
                                        var sp = CreateSplitPlane(shapeRegion);
                                        if (sp != null)
                                        {
                                            var splitPlane = sp as RT_PCB.IPCB_SplitPlane;
                                            if (splitPlane != null)
                                            {
                                                if (obj.NetName.Length > 0)
                                                {
                                                    AddNetToObject(splitPlane, obj.NetName);
                                                }
                                                else
                                                {
                                                    // A split plane without a net name is marked as not
                                                    // in a net.
                                                    splitPlane.SetState_InNet(false);
                                                }
                                                res.Add(sp);

                                                var list = CreateSplitPlaneFrame(splitPlane);
                                                int frameCount = list.Count;
                                                for (int j = 0; j < frameCount; j++)
                                                {
                                                    res.Add(list[j]);
                                                }
                                            }
                                        }
                                        PCB.GlobalVars.PCBServer.DestroyPCBObject(ref shapeRegion);
                                    }
                                    else
                                    {
                                        if (objShape.NetName.Length > 0)
                                        {
                                            AddNetToObject(shapeRegion, objShape.NetName);
                                        }
                                        else
                                        {
                                            shapeRegion.SetState_InNet(false);
                                        }
                                        // For libraries, the region is also checked for a 3D body.
                                        // The check uses the shape's minimum and maximum package
                                        // heights, with no component and a zero offset.
                                        if (fIsLibrary)
                                        {
                                            CheckUpdate3DBody((RT_PCB.IPCB_Region)shapeRegion, objShape.LayerName, null, new RT_PCB.TCoordPoint(), objShape.PackageHeightMin, objShape.PackageHeightMax);
                                        }
                                        res.Add(shapeRegion);
                                    }
                                }
                            }
                            else
                            {
                                var shape = CreateShapeObjs(objShape);
                                if (shape != null)
                                {
                                    int shapeCount = shape.Count;
                                    for (int j = 0; j < shapeCount; j++)
                                    {
                                        // Only primitives from CreateShapeObjs are kept; any other
                                        // entries are dropped.
                                        if (shape[j] is RT_PCB.IPCB_Primitive @primitive)
                                        {
                                            res.Add(@primitive);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return res;
            }

            private List<object> CreateAntiEtchForAllPlaneLayers(List<TAllegroObj> sourceObjs)
            {
                // Anti-etch regions are split plane holes, Allegro has them on all plane layers,
                // but in Melnotro they must be on one layer only.
                var res = new List<object>();
                for (int i = 0, cnt = sourceObjs.Count; i < cnt; i++)
                {
                    TAllegroObj obj = sourceObjs[i];
                    // Each line or arc is copied once per embedded plane layer with negative
                    // artwork. For example, 3 objects and 2 such layers give up to 6 primitives.
                    // Other layer kinds and object kinds are skipped.
                    for (int j = 0, layerCount = fAllegroFile.LayerStackView.GetLayerCount(); j < layerCount; j++)
                    {
                        TAllegroLayer layer = fAllegroFile.LayerStackView.GetLayer(j);
                        if (layer.LayerUse == TAllegroLayerUse.eUseEmbeddedPlane &&
                            layer.ArtWork == TAllegroLayerArtwork.eArtworkNegative)
                        {
                            if (obj.GetObjId() == TAllegroObjectId.eAllegroLine)
                            {
                                var line = CreateLine(obj);
                                if (line != null)
                                {
                                    // The copy's layer comes from the plane layer, not from the
                                    // source object's own layer.
                                    line.SetState_V7Layer(ConvertLayerNameToCylelorLayer(layer.LayerName).Data);
                                    res.Add(line);
                                }
                            }
                            else if (obj.GetObjId() == TAllegroObjectId.eAllegroArc)
                            {
                                var arc = CreateArc(obj);
                                if (arc != null)
                                {
                                    arc.SetState_V7Layer(ConvertLayerNameToCylelorLayer(layer.LayerName).Data);
                                    res.Add(arc);
                                }
                            }
                        }
                    }
                }
                return res;
            }

            /// <summary>
            /// Builds one copper region from a closed outline. sourceObjs must hold at least one
            /// item, because the first is read without a check. The layer comes from the first
            /// object. The net comes from objTmp, which is the last object after the segment loop.
            /// </summary>
            private RT_PCB.IPCB_Region? CreateRegion(List<TAllegroObj> sourceObjs)
            {
                RT_PCB.IPCB_Primitive? obj;
                TAllegroObj? objTmp;
                TAllegroLine? line;
                TAllegroArc? arc;
                string layerName;
                PCB.V7_Layer layer;
                RT_PCB.IPCB_Region? region = null;
                RT_PCB.IPCB_Contour contour;
                double sAngle, eAngle;
                RT_PCB.TPolySegment polySegment = new RT_PCB.TPolySegment();
                RT_PolyShapeUtils_Interfaces.TPoint2D p = new RT_PolyShapeUtils_Interfaces.TPoint2D();

                region = null;
                objTmp = sourceObjs[0];
                layerName = objTmp.LayerName;

                layer = ConvertLayerNameToCylelorLayer(objTmp.LayerName);
                // A layer name with no matching layer returns null before anything is created.
                if (layer.IsNoLayer())
                {
                    return region;
                }

                if (sourceObjs.Count > 1)
                {
                    //more than one segment
                    obj = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Primitive;
                    if (obj is RT_PCB.IPCB_RegionShape regionShape)
                    {
                        // There is one segment per source object, in list order. A line adds just
                        // its start vertex; an arc adds its start, center, radius and two angles.
                        regionShape.SetState_ShapeSegmentCount(sourceObjs.Count);

                        for (int i = 0, cnt = sourceObjs.Count; i < cnt; i++)
                        {
                            objTmp = sourceObjs[i];
                            if (objTmp.GetObjId() == TAllegroObjectId.eAllegroLine)
                            {
                                line = (TAllegroLine)objTmp;
                                polySegment.Kind = RT_PCB.TPolySegmentType.eSegmentLine;
                                polySegment.vx = line.StartPt.x;
                                polySegment.vy = line.StartPt.y;
                                polySegment.cx = 0;
                                polySegment.cy = 0;
                                polySegment.Radius = 0;
                                polySegment.Angle1 = 0;
                                polySegment.Angle2 = 0;
                                regionShape.SetState_ShapeSegment(i, polySegment);
                            }
                            else if (objTmp.GetObjId() == TAllegroObjectId.eAllegroArc)
                            {
                                arc = (TAllegroArc)objTmp;
                                p.X = arc.CenterPt.x;
                                p.Y = arc.CenterPt.y;

                                // Angles are always stored ascending. A counterclockwise arc from
                                // 350 to 10 degrees gets eAngle 370. A clockwise arc swaps start
                                // and end first, so clockwise from 10 to 350 gives 350 and 370.
                                if (arc.Direction == TAllegroArcDirection.eCounterClockwise)
                                {
                                    sAngle = BaseGeometry.GetAngleFromPoints(arc.CenterPt, arc.StartPt);
                                    eAngle = BaseGeometry.GetAngleFromPoints(arc.CenterPt, arc.EndPt);
                                    if (eAngle < sAngle)
                                    {
                                        eAngle += 360;
                                    }
                                }
                                else
                                {
                                    eAngle = BaseGeometry.GetAngleFromPoints(arc.CenterPt, arc.StartPt);
                                    sAngle = BaseGeometry.GetAngleFromPoints(arc.CenterPt, arc.EndPt);
                                    if (eAngle < sAngle)
                                    {
                                        eAngle += 360;
                                    }
                                }
                                polySegment.Kind = RT_PCB.TPolySegmentType.eSegmentArc;
                                polySegment.vx = arc.StartPt.x;
                                polySegment.vy = arc.StartPt.y;
                                polySegment.cx = arc.CenterPt.x;
                                polySegment.cy = arc.CenterPt.y;
                                polySegment.Radius = arc.Radius;
                                polySegment.Angle1 = sAngle;
                                polySegment.Angle2 = eAngle;
                                regionShape.SetState_ShapeSegment(i, polySegment);

                            }
                        }
                        // The contour is rebuilt from the segments once, after all of them are
                        // set.
                        regionShape.UpdateContourFromShape(true);
                        region = obj as RT_PCB.IPCB_Region;
                    }
                }
                else
                {
                    // A single arc yields a region only when it is a full circle, with start equal
                    // to end. A single line or an open arc gives null.
                    if (objTmp.GetObjId() == TAllegroObjectId.eAllegroArc)
                    {
                        arc = (TAllegroArc)objTmp;
                        if (arc.StartPt.x == arc.EndPt.x && arc.StartPt.y == arc.EndPt.y)
                        {
                            //full circle
                            contour = PCB.GlobalVars.PCBServer.PCBContourFactory();
                            // The circle is drawn as three 120-degree arcs from 0 to 360 around
                            // the arc's center.
                            PCB.GlobalVars.PCBServer.PCBContourMaker().AddArcToContour(contour, 0, 120, arc.CenterPt.x, arc.CenterPt.y, arc.Radius, false);
                            PCB.GlobalVars.PCBServer.PCBContourMaker().AddArcToContour(contour, 120, 240, arc.CenterPt.x, arc.CenterPt.y, arc.Radius, false);
                            PCB.GlobalVars.PCBServer.PCBContourMaker().AddArcToContour(contour, 240, 360, arc.CenterPt.x, arc.CenterPt.y, arc.Radius, false);

                            var regionRaw = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
                            if (regionRaw != null)
                            {
                                region = regionRaw;
                                region.SetOutlineContour(contour);
                            }
                            // The contour is released after SetOutlineContour, whether or not a
                            // region was created.
                            PCB.GlobalVars.PCBServer.DestroyPCBContour(ref contour);
                        }
                    }
                    else
                    {
                        // A single shape object is converted through CreateShapeRegion.
                        if (objTmp.GetObjId() == TAllegroObjectId.eAllegroObjShape)
                        {
                            region = CreateShapeRegion((TAllegroObjShape)objTmp, true);
                        }
                    }

                }
                if (region != null)
                {
                    // Every region is marked copper and ends on the first object's layer. It gets
                    // a net only on an electrical layer with a non-empty net name.
                    region.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                    if (layer.IsElectricalLayer() && objTmp.NetName.Length > 0)
                    {
                        AddNetToObject(region, objTmp.NetName);
                    }
                    region.SetState_V7Layer(layer.Data);
                }
                return region;
            }
        }
    }
}
