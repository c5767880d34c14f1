/*
 * Turns parsed S-expression nodes of a printed-circuit document into layer, component, text, pad
 * and graphic objects, writing them into the shared Document. Footprints arrive through LoadModule
 * or LoadFootprint, whose child loop hands each named child to a loader that resolves its layer by
 * name in Document.Layers, so BuildLayer must fill that table before any footprint is read. An
 * unresolved layer makes the text and graphic loaders log and return null. Every point goes
 * through ConstructPtFromNode, which negates y. When the derived class reports IsBoard, edge-cut
 * geometry of a component is rotated about the origin by the component angle, shifted by its
 * position and stored in Document.Container, and lines and arcs there are joined end to end into
 * existing paths by the two TryFindAndExpand methods.
 */
using Melnotro.Board;
using Melnotro.Common;
using Importer_KiCad.Common.Import;
using Importer_KiCad.Design.Documents.PCB;
using Importer_KiCad.Design.Graphics;
using SDKImporter.Common.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace SDKImporter.KiCad.PCB
{
    /// <summary>
    /// Base for document loaders. The derived class decides through IsBoard whether edge-cut
    /// footprint geometry is moved into the board and merged, and it supplies the PCBDocument
    /// passed to the constructor.
    /// </summary>
    abstract class PCBDocumentLoader : SExprDocumentLoader
    {
        /// <summary>
        /// Two spellings of the copper suffix. BuildLayer treats a layer whose name ends with
        /// either as copper regardless of its number, e.g. a layer named "In1.Cu" with id 40.
        /// </summary>
        private readonly string[] layerMaskCu = { ".Cu", ".CU" };

        /// <summary>
        /// True when the derived loader reads a board. When false, edge-cut geometry stays inside
        /// its component and both TryFindAndExpand methods return null at once, so no path merging
        /// happens.
        /// </summary>
        protected abstract bool IsBoard();

        /// <summary>
        /// Converts the input node to a point node with corrected coordinates.
        /// </summary>
        /// <param name="nodePt">The input node representing a point.</param>
        /// <returns>Returns a new node representing the corrected point if the conversion is successful;
        /// otherwise, returns null.</returns> 
        public KiCadLib.PCB.Pt ConstructPtFromNode(EDIF.EDIFNode nodePt)
        {
            // Index 1 and index 2 are the first two values after the node name. Either may come
            // back null when the node does not supply it as a coordinate.
            double? x = GetNodeValueAsCoord(nodePt, 1);
            // y is negated so that all positions share one flipped y axis: (at 10 5) becomes
            // Pt(10, -5). A null y stays null through the pattern match rather than becoming 0.
            double? y = GetNodeValueAsCoord(nodePt, 2) is double nodeVal ? -nodeVal : null;

            // A missing coordinate makes the whole point null. Callers such as LoadFootprintLine
            // treat null as an incomplete node and log it.
            if (x == null || y == null)
            {
                return null;
            }
            return new KiCadLib.PCB.Pt(x.Value, y.Value);
        }

        public KiCadLib.PCB.Pt ConstructSizeFromNode(EDIF.EDIFNode nodePt)
        {
            // Sizes are extents rather than positions, so unlike ConstructPtFromNode neither value
            // is negated. (size 1.6 0.8) gives Pt(1.6, 0.8), keeping both values positive.
            double? x = GetNodeValueAsCoord(nodePt, 1);
            double? y = GetNodeValueAsCoord(nodePt, 2);
            if (x == null || y == null)
            {
                return null;
            }
            return new KiCadLib.PCB.Pt(x.Value, y.Value);
        }
   
        /// <summary>
        /// Hides the base property behind the typed document. The cast relies on base.Document
        /// being the PCBDocument handed to the constructor.
        /// </summary>
        public new KiCadLib.PCB.PCBDocument Document
        {
            get { return (KiCadLib.PCB.PCBDocument)base.Document; }
        }

        protected PCBDocumentLoader(KiCadLib.PCB.PCBDocument document)
            : base(document)
        {

        }

        /// <summary>
        /// Reads an older "module" footprint node. Value 1 becomes Footprint, and the node Tag is
        /// handed to the PCBComponent constructor. Children are handled in one inline loop that
        /// mirrors ProcessFootprintNodeChilds, with these differences: reference and value texts
        /// match case-insensitively, tstamp is ignored, and property or version children fall
        /// through to the warning. The component is added to container only when one is given, but
        /// it is returned either way.
        /// </summary>
        protected KiCadLib.PCB.PCBComponent LoadModule(EDIF.EDIFNode componentNode, KiCadLib.PCB.PCBContainer container = null)
        {
            componentNode.CheckName("module");

            KiCadLib.PCB.PCBComponent component = new KiCadLib.PCB.PCBComponent(componentNode.Tag);
            component.Footprint = GetNodeValue(componentNode, 1);

            int unnamedPinsCnt = 1;

            componentNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("at"))
                {
                    //Placemend point
                    component.Pt = ConstructPtFromNode(child);

                    //Physical attributes
                    if (child.ValueCount > 3)
                    {
                        // ValueCount > 3 means index 3 exists. (at 10 5 90) sets Pt(10, -5) and
                        // Angle 90, while (at 10 5) leaves Angle untouched, so later edge-cut
                        // transforms skip rotation.
                        component.Angle = GetNodeValueAsCoord(child, 3);
                    }
                }
                else if (child.NameIs("layer"))
                {
                    // A layer name that is not in Document.Layers leaves PlacedLayer null. The
                    // cast expects every layer found by name to be a PCBBoardLayer.
                    component.PlacedLayer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("tedit"))
                {
                }
                else if (child.NameIs("descr"))
                {
                    component.Description = GetNodeValue(child, 1);
                }
                else if (child.NameIs("tags"))
                {
                    component.Tags = GetNodeValue(child, 1);
                }
                else if (child.NameIs("path"))
                {
                    component.Path = GetNodeValue(child, 1);
                }
                else if (child.NameIs("attr") ||
                         child.NameIs("zone_connect") ||
                         child.NameIs("tstamp") ||
                         child.NameIs("autoplace_cost90") ||
                         child.NameIs("autoplace_cost180"))
                {
                }
                else if (child.NameIs("fp_text"))
                {
                    // An fp_text named reference or value is kept in the component's dedicated
                    // fields instead of its primitive list, and its string also becomes Reference
                    // or Value. Any other text is stored as an ordinary primitive. A null result,
                    // which occurs when the text's layer does not resolve, is dropped here without
                    // further notice.
                    KiCadLib.PCB.PCBSymbolText text = LoadFootprintText(child);
                    if (text != null)
                    {
                        if (string.Equals(text.Name, "reference", StringComparison.OrdinalIgnoreCase))
                        {
                            component.ReferenceText = text;
                            component.Reference = text.Text.String;
                        }
                        else if (string.Equals(text.Name, "value", StringComparison.OrdinalIgnoreCase))
                        {
                            component.ValueText = text;
                            component.Value = text.Text.String;
                        }
                        else
                        {
                            component.AddPrimitive(text);
                        }
                    }
                }
                else if (child.NameIs("fp_line"))
                {
                    LoadFootprintLine(child, component);
                }
                else if (child.NameIs("fp_circle"))
                {
                    LoadFootprintCircle(child, component);
                }
                else if (child.NameIs("fp_arc"))
                {
                    LoadFootprintArc(child, component);
                }
                else if (child.NameIs("fp_rect"))
                {
                    LoadFootprintRect(child, component);
                }
                else if (child.NameIs("fp_poly"))
                {
                    LoadFootprintPolygon(child, component);
                }
                else if (child.NameIs("pad"))
                {
                    LoadFootprintPad(child, component, ref unnamedPinsCnt);
                }
                else if (child.NameIs("model"))
                {
                }
                else if (child.NameIs("clearance"))
                {
                    // The four margin values are read as nullable coordinates and stored as they
                    // come.
                    component.Clearence = GetNodeValueAsCoord(child, 1); 
                }
                else if (child.NameIs("solder_mask_margin"))
                {
                    component.SolderMaskMargin = GetNodeValueAsCoord(child, 1); 
                }
                else if (child.NameIs("solder_paste_margin"))
                {
                    component.SolderPasteMargin = GetNodeValueAsCoord(child, 1); 
                }
                else if (child.NameIs("solder_paste_margin_ratio"))
                {
                    component.SolderPasteMarginRatio = GetNodeValueAsCoord(child, 1); 
                }
                else
                {
                    // Only a warning: the unrecognised child is skipped and the remaining children
                    // are still read.
                    LogWarning(String.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            // With no container, the caller decides where the returned component goes. The
            // graphics loaded above are already attached to the component itself, or, for board
            // edge cuts, to Document.Container.
            container?.AddPrimitive(component);
            return component;
        }

        /// <summary>
        /// Handles a "property" child whose value 1 is the name and value 2 the content. A
        /// Reference property is turned into a positioned text by LoadReferenceV8 and becomes the
        /// component reference. Every other name, Value included, goes into Properties, which keeps
        /// the first non-empty value for each name, compared case-insensitively. Example: ("MPN"
        /// "") then ("mpn" "X1") leaves one entry mpn = X1, while ("MPN" "A") then ("MPN" "B")
        /// keeps A. A null or empty name is ignored.
        /// </summary>
        private void ProcessComponentProperty(EDIF.EDIFNode child, KiCadLib.PCB.PCBComponent component)
{
            string propertyName = GetNodeValue(child, 1);
            string propertyValue = GetNodeValue(child, 2);

            if (!string.IsNullOrEmpty(propertyName))
            {
                if (propertyName.Equals("Reference", StringComparison.OrdinalIgnoreCase))
                {
                    KiCadLib.PCB.PCBSymbolText text = LoadReferenceV8(child);
                    // A Reference whose layer does not resolve yields null and leaves the existing
                    // reference unchanged.
                    if (text != null)
                    {
                        component.ReferenceText = text;
                        component.Reference = text.Text.String;
                    }
                }
                else
                {
                    int propIndex = component.Properties.FindIndex(prop => string.Equals(prop.Key, propertyName, StringComparison.OrdinalIgnoreCase));

                    if (propIndex >= 0)
                    {
                        // Replacement only upgrades an empty value to a non-empty one. A later
                        // value never overwrites an earlier non-empty one.
                        if (string.IsNullOrEmpty(component.Properties[propIndex].Value) && !string.IsNullOrEmpty(propertyValue))
                        {
                            // RemoveAt followed by Add moves the entry to the end of the list.
                            // Properties order can therefore differ from file order, and the
                            // stored key takes the later spelling.
                            component.Properties.RemoveAt(propIndex);
                            component.Properties.Add(new KeyValuePair<string, string>(propertyName, propertyValue));
                        }
                    }
                    else
                    {
                        // A null value is stored as an empty string, so the emptiness check above
                        // still finds it on a later duplicate.
                        component.Properties.Add(new KeyValuePair<string, string>(propertyName, string.IsNullOrEmpty(propertyValue) ? string.Empty : propertyValue));
                    }
                }
            }
        }

        /// <summary>
        /// Per-child handler for the newer "footprint" node, called by LoadFootprint with the same
        /// component and pad counter for each child. Compared with the loop in LoadModule, it
        /// stores tstamp and routes property children that carry at least a name and a value to
        /// ProcessComponentProperty. It also matches reference and value texts case-sensitively and
        /// skips version and generator without a warning.
        /// </summary>
        private void ProcessFootprintNodeChilds(EDIF.EDIFNode node, EDIF.EDIFNode child, KiCadLib.PCB.PCBComponent component, ref int unnamedPinsCnt)
        {
            if (child.NameIs("at"))
            {
                // Placement point
                component.Pt = ConstructPtFromNode(child);

                // Physical attributes
                if (child.ValueCount > 3)
                {
                    // (at x y angle) sets the angle. Edge-cut geometry later rotates about the
                    // origin by this value before it is shifted by Pt.
                    component.Angle = GetNodeValueAsCoord(child, 3);
                }
            }
            else if (child.NameIs("layer"))
            {
                component.PlacedLayer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(GetNodeValue(child, 1));
            }
            else if (child.NameIs("tedit"))
            {
            }
            else if (child.NameIs("tstamp"))
            {
                // This branch is tested before the ignored group below, so tstamp is recorded
                // rather than skipped.
                component.TimeStamp = GetNodeValue(child, 1);
            }
            else if (child.NameIs("property") && child.ValueCount > 2)
            {
                // ValueCount > 2 means both index 1 and index 2 exist. A property node with fewer
                // values matches no later branch and is reported as unknown.
                ProcessComponentProperty(child, component);
            }
            else if (child.NameIs("descr"))
            {
                component.Description = GetNodeValue(child, 1);
            }
            else if (child.NameIs("tags"))
            {
                component.Tags = GetNodeValue(child, 1);
            }
            else if (child.NameIs("path"))
            {
                component.Path = GetNodeValue(child, 1);
            }
            else if (child.NameIs("attr") ||
                     child.NameIs("zone_connect") ||
                     child.NameIs("tstamp") ||
                     child.NameIs("autoplace_cost90") ||
                     child.NameIs("autoplace_cost180"))
            {
            }
            else if (child.NameIs("fp_text"))
            {
                KiCadLib.PCB.PCBSymbolText text = LoadFootprintText(child);
                if (text != null)
                {
                    // Exact, case-sensitive comparison: a text named "Reference" is added as a
                    // plain primitive here.
                    if (string.Equals(text.Name, "reference"))
                    {
                        component.ReferenceText = text;
                        component.Reference = text.Text.String;
                    }
                    else if (string.Equals(text.Name, "value"))
                    {
                        component.ValueText = text;
                        component.Value = text.Text.String;
                    }
                    else
                    {
                        component.AddPrimitive(text);
                    }
                }
            }
            else if (child.NameIs("fp_line"))
            {
                // Each graphic loader attaches its result itself, either to the component or, for
                // board edge cuts, to Document.Container, so the return values are not needed
                // here.
                LoadFootprintLine(child, component);
            }
            else if (child.NameIs("fp_circle"))
            {
                LoadFootprintCircle(child, component);
            }
            else if (child.NameIs("fp_arc"))
            {
                LoadFootprintArc(child, component);
            }
            else if (child.NameIs("fp_rect"))
            {
                LoadFootprintRect(child, component);
            }
            else if (child.NameIs("fp_poly"))
            {
                LoadFootprintPolygon(child, component);
            }
            else if (child.NameIs("pad"))
            {
                // ref forwards the caller's counter so that numbering continues across pads.
                LoadFootprintPad(child, component, ref unnamedPinsCnt);
            }
            else if (child.NameIs("model"))
            {
            }
            else if (child.NameIs("clearance"))
            {
                component.Clearence = GetNodeValueAsCoord(child, 1);
            }
            else if (child.NameIs("solder_mask_margin"))
            {
                 component.SolderMaskMargin = GetNodeValueAsCoord(child, 1);
            }
            else if (child.NameIs("solder_paste_margin"))
            {
                component.SolderPasteMargin = GetNodeValueAsCoord(child, 1);
            }
            else if (child.NameIs("solder_paste_margin_ratio"))
            {
                component.SolderPasteMarginRatio = GetNodeValueAsCoord(child, 1);
            }
            else if (!child.NameIs("version") && !child.NameIs("generator"))
            {
                // version and generator are accepted without a warning. Any other name reaching
                // here is logged and skipped.
                LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
            }
        }
    
        /// <summary>
        /// Loads a "footprint" node the same way LoadModule loads a "module" node, but hands each
        /// child to ProcessFootprintNodeChilds. Value 1 becomes Footprint and the node Tag goes to
        /// the PCBComponent constructor. The component is added to container only when one is
        /// given.
        /// </summary>
        protected KiCadLib.PCB.PCBComponent LoadFootprint(EDIF.EDIFNode componentNode, KiCadLib.PCB.PCBContainer container = null)
        {
            componentNode.CheckName("footprint");

            KiCadLib.PCB.PCBComponent component = new KiCadLib.PCB.PCBComponent(componentNode.Tag);
            component.Footprint = GetNodeValue(componentNode, 1);

            // Captured by the delegate and passed on by ref, so the count carries over from one
            // child to the next.
            int unnamedPinsCnt = 1;

            componentNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                ProcessFootprintNodeChilds(node, child, component, ref unnamedPinsCnt);
            });

            container?.AddPrimitive(component);
            return component;
        }

        /// <summary>
        /// Applies a "font" node to text. size gives height first and then width, and thickness
        /// gives the stroke width. Example: (size 1.27 1.0) sets Height 1.27 and Width 1.0. Any
        /// other child is logged and does not stop the loop.
        /// </summary>
        protected void ConstructTextFontFromNode(EDIF.EDIFNode effectsNode, KiCadLib.PCB.Text text)
        {
            //Check node name
            effectsNode.CheckName("font");

            effectsNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
                {
                    if (child.NameIs("size"))
                    {
                        text.Height = GetNodeValueAsCoord(child, 1); //text height
                        text.Width = GetNodeValueAsCoord(child, 2); //text width
                    }
                    else if (child.NameIs("thickness"))
                    {
                        text.StrokeWidth = GetNodeValueAsCoord(child, 1); //line width
                    }
                    else
                    {
                        LogWarning(String.Format("Unknown child '{0}' of '{1}'.", child, node));
                    }
                });
        }

        /// <summary>
        /// Applies an "effects" node in three passes. Justify tokens set flip and justification, a
        /// nested font node sets size and stroke, and bare values on the effects node itself are
        /// tested for italic. If no token set a justification, the text ends centred.
        /// </summary>
        protected void ConstructTextEffectsFromNode(EDIF.EDIFNode effectsNode, KiCadLib.PCB.Text text)
        {
            //Check node name
            effectsNode.CheckName("effects");

            effectsNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
                {
                    //Text orientation and flip    
                    if (child.NameIs("justify")) //justify
                    {
                        // Each token of a justify node is tried both as a flip and as a
                        // justification, so one justify node can set both. A later token of the
                        // same kind overwrites an earlier one.
                        child.IterateValues(delegate (EDIF.EDIFNode node2, string value)
                            {
                                //flip
                                switch (StrToTextFlip(value, false))
                                {
                                    // The converter is first called with false only to test
                                    // whether the token is recognised. Only when it is recognised
                                    // does the second call with true assign the value, so
                                    // unrelated tokens are passed over.
                                    case KiCadLib.PCB.TextFlip.UNKNOWN:
                                        break;
                                    default:
                                        text.Flip = StrToTextFlip(value, true);
                                        break;
                                }

                                //orientation
                                switch (StrToTextJustify(value, false))
                                {
                                    // Same two-step test for justification. A token that is not a
                                    // justification leaves Justify as it was.
                                    case KiCadLib.PCB.TextJustify.UNKNOWN:
                                        break;
                                    default:
                                    text.Justify = StrToTextJustify(value, true);
                                        break;
                                }
                            });
                    }

                    //Text view
                    else if (child.NameIs("font"))
                    {
                        ConstructTextFontFromNode(child, text);
                    }
                    else
                    {
                        LogWarning(String.Format("Unknown child '{0}' of '{1}'.", child, node));
                    }
                });

            //Italic text
            effectsNode.IterateValues(delegate (EDIF.EDIFNode node, string value)
            {
                // Italic is looked for only among the values directly on the effects node, never
                // inside its children.
                switch (StrToTextItalic(value, false))
                {
                    case KiCadLib.PCB.TextItalic.UNKNOWN:
                        break;
                    default:
                        text.Italic = StrToTextItalic(value, true);
                        break;
                }
            });

            // A text without any recognised justification token ends as CENTER rather than
            // UNKNOWN.
            if (text.Justify == KiCadLib.PCB.TextJustify.UNKNOWN)
            {
                text.Justify = KiCadLib.PCB.TextJustify.CENTER;
            }
        }
   
        /// <summary>
        /// Builds the positioned reference text from a "property" node of the newer form. Value 1
        /// is the property name, value 2 the shown string, and a "hide" token at index 3 marks it
        /// hidden. The at, layer and effects children are read as in LoadFootprintText, but the
        /// string keeps escaped newlines as written and a tstamp child is reported. Returns null
        /// when the layer does not resolve, so ProcessComponentProperty leaves the reference unset.
        /// </summary>
        private KiCadLib.PCB.PCBSymbolText LoadReferenceV8(EDIF.EDIFNode textNode)
        {
            textNode.CheckName("property");

            KiCadLib.PCB.PCBSymbolText result = null;
            KiCadLib.PCB.PCBBoardLayer layer = null;
            string layerName = string.Empty;
            bool hidden = false;

       
            string name = GetNodeValue(textNode, 1);
            KiCadLib.PCB.Text text = new KiCadLib.PCB.Text();
            text.String = GetNodeValue(textNode, 2);

            // Only an exact "hide" at index 3 hides the text; no other position is checked.
            if(textNode.ValueCount > 3 && GetNodeValue(textNode, 3) == "hide")
            {
                hidden = true;
            }

            textNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("at"))
                {
                    //Placemend point
                    text.Pt = ConstructPtFromNode(child);

                    //Text angle
                    if (child.ValueCount > 3)
                    {
                        // With NumberStyles.Currency, TryParse uses CurrencyDecimalSeparator,
                        // which is fixed here to ".", so "90.5" reads as 90.5 whatever the current
                        // culture. If parsing fails, TextAngle is left as it was.
                        NumberFormatInfo nfi = new NumberFormatInfo() { CurrencyDecimalSeparator = "." };
                        if (Double.TryParse(GetNodeValue(child, 3), NumberStyles.Currency, nfi, out double angle))
                        {
                            text.TextAngle = angle;
                        }
                    }
                }
                else if (child.NameIs("layer"))
                {
                    // GetNodeChildValue fetches value 1 of the layer child through the parent node
                    // rather than through child.
                    layerName = GetNodeChildValue(textNode, "layer", 1);
                }
                else if (child.NameIs("effects"))
                {
                    ConstructTextEffectsFromNode(child, text);
                }
                else
                {
                    LogWarning(String.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            if (layerName != null)
            {
                // A name missing from Document.Layers yields null, which makes the whole text null
                // below.
                layer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(layerName);
            }

            if (layer != null)
            {
                result = new KiCadLib.PCB.PCBSymbolText(layer, textNode.Tag);
                result.Name = name;
                result.Text = text;
                result.Hidden = hidden;
            }

            return result;
        }
       
        /// <summary>
        /// Builds a footprint text from an "fp_text" node. Value 1 is its kind, such as reference
        /// or value, value 2 is its string, and an optional "hide" at index 3 hides it. Position,
        /// angle, layer and effects come from the children, and tstamp is skipped silently. The
        /// result is null when the layer does not resolve.
        /// </summary>
        protected KiCadLib.PCB.PCBSymbolText LoadFootprintText(EDIF.EDIFNode textNode)
        {
            textNode.CheckName("fp_text");

            KiCadLib.PCB.PCBSymbolText result = null;
            KiCadLib.PCB.PCBBoardLayer layer = null;
            string layerName = string.Empty;

            KiCadLib.PCB.Text text = new KiCadLib.PCB.Text();
            bool hidden = false;

            string name = GetNodeValue(textNode, 1);
            string value = GetNodeValue(textNode, 2);

            if (textNode.ValueCount > 3 && GetNodeValue(textNode, 3) == "hide")
            {
                hidden = true;
            }

            // Escaped line breaks become real ones: a file string made of A, a backslash, n and B
            // is stored as A, a newline and B.
            text.String = value.Replace("\\n","\n");

            textNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("at"))
                {
                    //Placemend point
                    text.Pt = ConstructPtFromNode(child);

                    //Physical attributes
                    if (child.ValueCount > 3)
                    {
                        NumberFormatInfo nfi = new NumberFormatInfo() { CurrencyDecimalSeparator = "." };
                        // Same culture-independent angle parse as in LoadReferenceV8; a value such
                        // as "45.0" becomes TextAngle 45.
                        if (Double.TryParse(GetNodeValue(child, 3), NumberStyles.Currency, nfi, out double angle))
                        {
                            text.TextAngle = angle;
                        }
                    }
                }
                else if (child.NameIs("layer"))
                {
                    layerName = GetNodeChildValue(textNode, "layer", 1);
                }
                else if (child.NameIs("effects"))
                {
                    ConstructTextEffectsFromNode(child, text);
                }
                else if (!child.NameIs("tstamp"))
                {
                    LogWarning(String.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            if(layerName != null) 
            {
                layer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(layerName);
            }

            if (layer != null)
            {
                result = new KiCadLib.PCB.PCBSymbolText(layer, textNode.Tag);
                result.Name = name;
                result.Text = text;
                result.Hidden = hidden;
            }

            return result;
        }
    
        /// <summary>
        /// Loads an "fp_line" segment into container, or into Document.Container when it is a board
        /// edge cut. Once the children are read, a layer and both end points are required, and the
        /// optional width is copied onto both points. The segment is then offered to
        /// TryFindAndExpandLineByPoint so it can extend an existing path. A new two-vertex line is
        /// added only when nothing takes the segment, so the returned line may be an older, longer
        /// path.
        /// </summary>
        protected KiCadLib.PCB.PCBLine LoadFootprintLine(EDIF.EDIFNode linenode, KiCadLib.PCB.PCBContainer container)
        {
            //Check node name
            linenode.CheckName("fp_line");

            KiCadLib.PCB.PCBBoardLayer boardLayer = null;
            KiCadLib.PCB.PCBContainer currentContainer = container;

            KiCadLib.PCB.Pt startPt = null; //pt
            KiCadLib.PCB.Pt endPt = null; //pt

            double? width = null;

            linenode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("layer")) //layer
                {
                    boardLayer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("width")) //polyline width
                {
                    width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("start")) //from child.Location
                {
                    startPt = ConstructPtFromNode(child); //association
                }
                else if (child.NameIs("end")) //to child.Location
                {
                    endPt = ConstructPtFromNode(child); //association
                }
                else if(!child.NameIs("angle") && !child.NameIs("tstamp"))
                {
                    LogWarning(String.Format("Unknown child {0} of {1}.", child, node));
                }
            });



            //Check if line propertyes defined
            if (boardLayer == null)
            {
                // The layer check comes first, so a node lacking both a layer and points reports
                // only the layer error.
                LogError(String.Format("Cannot build line from node '{0}' because layer is undefined.", linenode));
                return null;
            }

            if (startPt == null || endPt == null)
            {
                LogWarning(String.Format("Cannot construct point from node: {0}", linenode));
                return null;
            }

            // Width is stored on the points, not on the line, and both ends get the same value.
            if (width != null)
            {
                startPt.Width = width; 
                endPt.Width = width; 
            }

            // Only a non-conductive layer can be an edge cut. For a conductive layer the cast
            // yields null and the segment stays in container.
            KiCadLib.PCB.PCBNonConductiveLayer nonConductiveLayer = boardLayer as KiCadLib.PCB.PCBNonConductiveLayer;
            KiCadLib.PCB.PCBComponent component = container as KiCadLib.PCB.PCBComponent;

            //Only Edge.Cuts layer line propertyes update
            if (
                  component != null
               && nonConductiveLayer != null
               && nonConductiveLayer.LayerType == KiCadLib.PCB.NonConductiveLayerType.EDGE_CUTS
               && IsBoard()
               )
            {
                // Edge cuts of a board component leave the component and go into the board-level
                // container, where outline pieces from different footprints can be joined.
                currentContainer = Document.Container;

                //Update point position
                if (component.Angle.HasValue)
                {
                    // Rotation is about the origin because the points are still relative to the
                    // footprint, and doing it before MoveBy keeps the component position itself
                    // unrotated. Example: with Angle 90 and Pt (10, -5), a point is first turned
                    // by 90 about (0, 0) and then shifted by (10, -5).
                    startPt.RotateAboutPoint(new KiCadLib.PCB.Pt(0, 0), component.Angle.Value);
                    endPt.RotateAboutPoint(new KiCadLib.PCB.Pt(0, 0), component.Angle.Value);
                }


                if (component.Pt != null)
                {
                    startPt.MoveBy(component.Pt.X, component.Pt.Y);
                    endPt.MoveBy(component.Pt.X, component.Pt.Y);
                }
            }



            // Returns the path the segment was merged into, or null when merging does not apply or
            // nothing touches either end.
            KiCadLib.PCB.PCBLine result = TryFindAndExpandLineByPoint(startPt, endPt, boardLayer, currentContainer);
            if (result == null)
            {
                // The new line starts with exactly the two end points; later segments can extend
                // it through TryFindAndExpandLineByPoint.
                result = new KiCadLib.PCB.PCBLine(boardLayer, linenode.Tag)
                {
                    Line = {
                            Vertices = { startPt,
                                         endPt }
                            }
                };
                currentContainer.AddPrimitive(result);
            }
            return result;
        }


        protected KiCadLib.PCB.PCBCircle LoadFootprintCircle(EDIF.EDIFNode node, KiCadLib.PCB.PCBContainer container)
        {
            //Check node name
            node.CheckName("fp_circle");

            // Loads an "fp_circle" node. The layer of the first layer child only decides
            // placement. A board edge cut is built by LoadCircle straight into Document.Container
            // and then rotated and shifted as a whole, while any other circle is built into
            // container unchanged. Circles are not merged with other outline pieces.
            KiCadLib.PCB.PCBBoardLayer nodeLayer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(
                GetNodeValue(node.FindChildrenByName("layer").FirstOrDefault(), 1)
            );

            //Check if circle propertyes defined
            if (nodeLayer == null)
            {
                LogError(String.Format("Cannot build circle from node '{0}' because layer is undefined.", node));
                return null;
            }


            KiCadLib.PCB.PCBNonConductiveLayer nonConductiveLayer = nodeLayer as KiCadLib.PCB.PCBNonConductiveLayer;
            KiCadLib.PCB.PCBComponent component = container as KiCadLib.PCB.PCBComponent;

            //Only Edge.Cuts layer line propertyes update
            if (
                  component != null
               && nonConductiveLayer != null
               && nonConductiveLayer.LayerType == KiCadLib.PCB.NonConductiveLayerType.EDGE_CUTS
               && IsBoard()
               )
            {
              // The circle is added inside LoadCircle and transformed afterwards. A null result,
              // from a missing point or layer, skips the transform and is returned as is.
              var circle = LoadCircle(node, Document.Container);

                if (circle?.Line != null)
                {
                    if (component.Angle.HasValue)
                    {
                        circle.Line.RotateAboutPoint(new KiCadLib.PCB.Pt(0, 0), component.Angle.Value);
                    }

                    if (component.Pt != null)
                    {
                        circle.Line.MoveBy(component.Pt.X, component.Pt.Y);
                    }
                }
                return circle;
            }
            else
            {
                return LoadCircle(node, container);
            }
        }

        /// <summary>
        /// Loads an "fp_rect" node as a closed five-vertex PCBRect built from two opposite corners.
        /// The width is placed on each vertex, fill is set only for "solid", and the tstamp is
        /// stored. A layer and both corners are required. Board edge cuts go to Document.Container
        /// and are rotated and shifted like lines, but a rectangle is never merged with other
        /// outline pieces.
        /// </summary>
        protected KiCadLib.PCB.PCBRect LoadFootprintRect(EDIF.EDIFNode rectNode, KiCadLib.PCB.PCBContainer container)
        {
            rectNode.CheckName("fp_rect");

            //rect param
            KiCadLib.PCB.PCBBoardLayer boardLayer = null;
            KiCadLib.PCB.Pt startPoint = null;
            KiCadLib.PCB.Pt endPoint = null;
            double? width = null;
            string timeStamp = string.Empty;
            bool fill = false; 


            //Iterate line params
            rectNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("layer")) //layer
                {
                    boardLayer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("width")) //polyline width
                {
                    width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("start")) //from child.Location
                {
                    startPoint = ConstructPtFromNode(child); //association
                }
                else if (child.NameIs("end")) //to child.Location
                {
                    endPoint = ConstructPtFromNode(child); //association
                }
                else if (child.NameIs("tstamp"))
                {
                    timeStamp = GetNodeValue(child, 1);
                }
                else if (child.NameIs("fill"))
                {
                    string value = GetNodeValue(child, 1);
                    // Only "solid" turns fill on; any other value leaves it false.
                    if (value.Equals("solid"))
                    {
                        fill = true;
                    }
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            //Check if line properties defined
            if (boardLayer == null)
            {
                LogError(String.Format("Cannot build rect from node '{0}' because layer is undefined.", rectNode));
                return null;
            }

            if (startPoint == null || endPoint == null)
            {
                LogWarning(String.Format("Cannot construct rect from node: {0}", rectNode));
                return null;
            }

            KiCadLib.PCB.PCBRect rect = new KiCadLib.PCB.PCBRect(boardLayer, rectNode.Tag);
            rect.TimeStamp = timeStamp;
            rect.Fill = fill;


            // Corners run start, (start.X, end.Y), end, (end.X, start.Y) and back to start.
            // Example: start (0, 0) and end (2, -1) give (0,0), (0,-1), (2,-1), (2,0), (0,0). Each
            // vertex is a new Pt, so the parsed corner objects are not shared.
            KiCadLib.PCB.Pt tmpPt = new KiCadLib.PCB.Pt(startPoint.X, startPoint.Y);
            tmpPt.Width = width;
            rect.Line.Vertices.Add(tmpPt);

            tmpPt = new KiCadLib.PCB.Pt(startPoint.X, endPoint.Y);
            tmpPt.Width = width;
            rect.Line.Vertices.Add(tmpPt);

            tmpPt = new KiCadLib.PCB.Pt(endPoint.X, endPoint.Y);
            tmpPt.Width = width;
            rect.Line.Vertices.Add(tmpPt);

            tmpPt = new KiCadLib.PCB.Pt(endPoint.X, startPoint.Y);
            tmpPt.Width = width;
            rect.Line.Vertices.Add(tmpPt);

            tmpPt = new KiCadLib.PCB.Pt(startPoint.X, startPoint.Y);
            tmpPt.Width = width;
            rect.Line.Vertices.Add(tmpPt);

            KiCadLib.PCB.PCBNonConductiveLayer nonConductiveLayer = boardLayer as KiCadLib.PCB.PCBNonConductiveLayer;
            KiCadLib.PCB.PCBComponent component = container as KiCadLib.PCB.PCBComponent;

            //Only Edge.Cuts layer line properties update
            if (
                  component != null
               && nonConductiveLayer != null
               && nonConductiveLayer.LayerType == KiCadLib.PCB.NonConductiveLayerType.EDGE_CUTS
               && IsBoard()
               )
            {
                // The rectangle is added to the board container first; the rotation and shift
                // below then act on rect.Line.
                Document.Container.AddPrimitive(rect);
                if (rect.Line != null)
                {
                    if (component.Angle.HasValue)
                    {
                        rect.Line.RotateAboutPoint(new KiCadLib.PCB.Pt(0, 0), component.Angle.Value);
                    }

                    if (component.Pt != null)
                    {
                        rect.Line.MoveBy(component.Pt.X, component.Pt.Y);
                    }
                }

                return rect;
            }

            // Non-edge rectangles, and every rectangle when not loading a board, stay in the given
            // container untransformed.
            container.AddPrimitive(rect);
            return rect;

        }


        /// <summary>
        /// Builds a circle as one Arc whose Begin and End are both the "end" point, with
        /// PhysicalCenter at "center", the radius equal to their distance and the direction CCW.
        /// Arc.Center holds the point opposite Begin across the centre. Example: center (0, 0) and
        /// end (3, 0) give R 3, Begin = End = (3, 0) and Center (-3, 0). A layer and both points
        /// are required; the circle is added to container and returned.
        /// </summary>
        protected KiCadLib.PCB.PCBCircle LoadCircle(EDIF.EDIFNode circleNode, KiCadLib.PCB.PCBContainer container)
        {

            //circle param
            KiCadLib.PCB.PCBBoardLayer boardLayer = null;
            KiCadLib.PCB.Pt physicalCenterPt = null; //pt
            KiCadLib.PCB.Pt endPt = null; //pt
            double? width = null;
            bool fill = false;

            //Iterate line properties
            circleNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("layer"))
                {
                    //layer
                    boardLayer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("width"))
                {
                    width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("center"))
                {
                    //from child.Location
                    physicalCenterPt = ConstructPtFromNode(child); //association
                }
                else if (child.NameIs("end"))
                {
                    //to child.Location
                    endPt = ConstructPtFromNode(child); //association
                }
                else if (child.NameIs("fill"))
                {
                    // Only "solid" turns fill on; other values leave the circle unfilled.
                    string value = GetNodeValue(child, 1);
                    if (value.Equals("solid"))
                    {
                        fill = true;
                    }
                }
                else if (!child.NameIs("tstamp"))
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            //Check if line properties defined
            if (boardLayer == null)
            {
                LogError(String.Format("Cannot build line from node '{0}' because layer is undefined.", circleNode));
                return null;
            }

            if (physicalCenterPt == null || endPt == null)
            {
                LogWarning(String.Format("Cannot construct point from node: {0}", circleNode));
                return null;
            }

            // Width is assigned even when it is null, so an absent width leaves the end point's
            // Width null.
            endPt.Width = width;
            KiCadLib.PCB.PCBCircle circle = new KiCadLib.PCB.PCBCircle(boardLayer, circleNode.Tag);
            circle.Fill = fill;
            KiCadLib.PCB.Arc circleArc = new KiCadLib.PCB.Arc();
            circleArc.Direction = KiCadLib.PCB.ArcDirection.CCW;
            // Begin and End are the same Pt instance, not two copies.
            circleArc.Begin = endPt;
            circleArc.End = endPt;

            circleArc.PhysicalCenter = new KiCadLib.CoordPoint(physicalCenterPt.X, physicalCenterPt.Y);
            circleArc.R = GeometryUtils.GetDistanceBetweenPoints(physicalCenterPt, endPt);

            var rotatedPoint = new KiCadLib.PCB.Pt(endPt.X, endPt.Y);
            // A 180 degree turn about the centre lands diametrically opposite the end point.
            rotatedPoint.RotateAboutPoint(new KiCadLib.PCB.Pt(physicalCenterPt.X, physicalCenterPt.Y), 180);

            circleArc.Center = rotatedPoint;
            circle.Line.Vertices.Add(circleArc);
            container.AddPrimitive(circle);

            return circle;
        }

        /// <summary>
        /// Builds an Arc from an arc node in one of two encodings. When angle is present, the
        /// "start" child is passed as the centre and the "end" child as the arc start to
        /// CreateArcFromStartPtCenterPtAndAngle. Otherwise start, mid and end give an arc through
        /// three points, or a full circle when start and end coincide exactly. The angle form is
        /// tried first, so a node with both angle and mid uses it. Layer and tstamp are left to the
        /// caller. With neither form complete, the method logs and returns null.
        /// </summary>
        protected KiCadLib.PCB.Arc CreateArc(EDIF.EDIFNode arcNode)
        {

            KiCadLib.PCB.Pt startPoint = null;
            KiCadLib.PCB.Pt endPoint = null;
            KiCadLib.PCB.Pt midPoint = null;
            double? angle = null;
            double? width = null;

            //Iterate line properties
            arcNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("width")) //polyline width
                {
                    width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("start"))
                {
                    //from child.Location
                    startPoint = ConstructPtFromNode(child); //association
                }

                else if (child.NameIs("end"))
                {
                    //to child.Location
                    endPoint = ConstructPtFromNode(child); //association
                }

                else if (child.NameIs("mid"))
                {
                    midPoint = ConstructPtFromNode(child); //association
                }
                else if (child.NameIs("angle"))
                {
                    //angle
                    angle = GetNodeValueAsCoord(child, 1);
                }
                else if (!child.NameIs("layer") && !child.NameIs("tstamp"))
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            //Check if line properties defined
            if (startPoint != null && endPoint != null && angle != null)
            {
                endPoint.Width = width;
                endPoint.Width = width;
                // Argument order follows the helper's parameter names: endPoint is the start point
                // and startPoint is the centre.
                return KiCadLib.PCB.ArcUtils.CreateArcFromStartPtCenterPtAndAngle(endPoint, startPoint, angle.Value);
            }

            if (startPoint != null && endPoint != null && midPoint != null)
            {
                // All three points carry the width, so it survives whichever helper builds the
                // arc.
                startPoint.Width = width;
                endPoint.Width = width;
                midPoint.Width = width;
                // Exact equality, not a tolerance: end points that differ by any amount are
                // treated as an open arc.
                if (startPoint.X == endPoint.X && startPoint.Y == endPoint.Y )
                {
                    return KiCadLib.PCB.ArcUtils.CreateCircleFrom3Points(startPoint, midPoint, endPoint);
                      
                }

                return KiCadLib.PCB.ArcUtils.CreateArcFromStartMidEndPoints(startPoint, midPoint, endPoint);

            }


            LogWarning(String.Format("Cannot construct point from node: {0}", arcNode));
            return null;
        }

        /// <summary>
        /// Loads an "fp_arc" node. The layer is required before any geometry is read. CreateArc
        /// then builds the arc, and a null arc or a NaN radius is rejected with an error. For board
        /// edge cuts, the arc is rotated and shifted into board coordinates and offered to
        /// TryFindAndExpandLineByArc. Otherwise, or when nothing touches it, the arc becomes the
        /// only vertex of a new PCBLine.
        /// </summary>
        protected KiCadLib.PCB.PCBLine LoadFootprintArc(EDIF.EDIFNode node, KiCadLib.PCB.PCBContainer container)
        {
            //Check node name
            node.CheckName("fp_arc");

            KiCadLib.PCB.PCBContainer currentContainer = container;
            //Layer
            KiCadLib.PCB.PCBBoardLayer nodeLayer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(GetNodeValue(node.FindChildrenByName("layer").FirstOrDefault(), 1));

            //Check if Board outline propertyes defined
            if (nodeLayer == null)
            {
                LogError(String.Format("Cannot build line from node '{0}' because layer is undefined.", node));
                return null;
            }


            KiCadLib.PCB.Arc circleArc = CreateArc(node);

            // A NaN radius is treated like a failed build, so no line receives that arc.
            if (circleArc == null || double.IsNaN(circleArc.R.Value))
            {
                LogError(String.Format("Cannot build arc from node '{0}'.", node));
                return null;
            }

            KiCadLib.PCB.PCBNonConductiveLayer nonConductiveLayer = nodeLayer as KiCadLib.PCB.PCBNonConductiveLayer;
            KiCadLib.PCB.PCBComponent component = container as KiCadLib.PCB.PCBComponent;

            //Only Edge.Cuts layer line properties update
            if (
                component != null
               && nonConductiveLayer != null
               && nonConductiveLayer.LayerType == KiCadLib.PCB.NonConductiveLayerType.EDGE_CUTS
               && IsBoard()
              )
            {
                currentContainer = Document.Container;

                //Update point position
                if (component.Angle.HasValue)
                {
                    // Same order as for lines: rotate about the origin by the component angle,
                    // then shift by the component position.
                    circleArc.RotateAboutPoint(new KiCadLib.PCB.Pt(0, 0), component.Angle.Value);
                }

                if (component.Pt != null)
                {
                    circleArc.MoveBy(component.Pt.X, component.Pt.Y);
                }
            }

            // Returns an existing path extended by the arc, or null, in which case a new line is
            // created below.
            KiCadLib.PCB.PCBLine arcLine = TryFindAndExpandLineByArc(circleArc, nodeLayer, currentContainer);
            if (arcLine == null)
            {
                arcLine = new KiCadLib.PCB.PCBLine(nodeLayer, node.Tag);
                arcLine.Line.Vertices.Add(circleArc);
                currentContainer.AddPrimitive(arcLine);
            }
            return arcLine;
        }


        protected void LoadFootprintPad(EDIF.EDIFNode pinNode, KiCadLib.PCB.PCBContainer container, ref int unnamedPinsCnt)
        {
            pinNode.CheckName("pad");

            // Created without a layer; the pad's layers come from the layers child instead.
            KiCadLib.PCB.PCBSymbolPad pad = new KiCadLib.PCB.PCBSymbolPad(null, pinNode.Tag);

            pad.Name = GetNodeValue(pinNode, 1);
            pad.Type = StrToFootprintPadstackType(GetNodeValue(pinNode, 2), true);
            pad.Shape = StrToFootprintPadstackShape(GetNodeValue(pinNode, 3), true);

          
            pinNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("at"))
                {
                    //Placemend point
                    pad.Pt = ConstructPtFromNode(child); //file coords

                    //Physical attributes
                    if (child.ValueCount > 3)
                    {
                        pad.Angle = GetNodeValueAsCoord(child, 3);
                    }
                }
                else if (child.NameIs("size"))
                {
                    // Size is not y-negated, unlike the position above.
                    pad.Size = ConstructSizeFromNode(child);
                }
                else if (child.NameIs("drill"))
                {
                    // An offset inside the drill node is used only when it has exactly an x and a
                    // y, and like any position its y is negated.
                    EDIF.EDIFNode offsetNode = GetNodeChildByNameOrNull(child, "offset");
                    if (offsetNode != null)
                    {
                        if (offsetNode.ValueCount == 3)
                        {
                            pad.DrillOffset = ConstructPtFromNode(offsetNode);
                        }
                    }
                    // A count of 4 means indexes 1 to 3 exist: a shape token and two sizes, so
                    // (drill <shape> 1.0 2.0) gives Drill 1.0 and Drill2 2.0. A count of 2 means
                    // one size, so (drill 0.8) gives Drill 0.8. Any other count leaves the drill
                    // unset.
                    if (child.ValueCount == 4)
                    {
                        pad.DrillShape = GetNodeValue(child, 1);
                        pad.Drill = GetNodeValueAsCoord(child, 2);
                        pad.Drill2 = GetNodeValueAsCoord(child, 3);
                    }
                    else if (child.ValueCount == 2)
                    {
                        pad.Drill = GetNodeValueAsCoord(child, 1);
                    }

                }
                else if (child.NameIs("layers"))
                {
                    // Layer names are resolved against Document.Layers, so the layer table must be
                    // built before pads are loaded.
                    LoadLayerList(child, pad.Layers);
                }
                else if (child.NameIs("net"))
                {
                    int? id = GetNodeValueAsInt(child, 1);
                    if (id != null)
                    {
                        // Nets are looked up by number only when the document is a PCBBoard; in
                        // any other document Net stays unset.
                        KiCadLib.PCB.PCBBoard board = Document as KiCadLib.PCB.PCBBoard;
                        if (board != null)
                        {
                            pad.Net = board.Nets.FindNetById(id.Value);
                        }
                    }
                }
                else if (child.NameIs("roundrect_rratio"))
                {
                    pad.RoundRectRatio = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("options"))
                {
                    // Each child of options is handed to TryProcessNodeAsObjectProperty for this
                    // pad.
                    LoadNodeAsProperties(child, pad);
                }
                else if (child.NameIs("model"))
                {
                    // Reported, and otherwise skipped.
                    LogWarning(string.Format("Pad models are not supported {0} of {1}.", child, node));
                }
                else if (child.NameIs("primitives"))
                {
                    // Custom shape pieces go into the pad's GeometryList rather than into the
                    // component.
                    LoadPadPrimitives(child, pad.GeometryList);
                }
                else if (child.NameIs("die_length"))
                {
                    pad.DieLength = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("solder_mask_margin"))
                {
                    pad.SolderMaskMargin = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("solder_paste_margin"))
                {
                    pad.SolderPasteMargin = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("solder_paste_margin_ratio"))
                {
                    pad.SolderPasteMarginRatio = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("clearance"))
                {
                    pad.Clearence = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("zone_connect"))
                {
                    // zone_connect is read as an integer, unlike the coordinate margins around it.
                    pad.ZoneConnect = GetNodeValueAsInt(child, 1);
                }
                else if (child.NameIs("thermal_width"))
                {
                    pad.ThermalWidth = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("thermal_gap"))
                {
                    pad.ThermalGap = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("rect_delta"))
                {
                }
                else if (child.NameIs("tstamp"))
                {
                    pad.TimeStamp = GetNodeValue(child, 1);
                }
                else if (child.NameIs("pintype"))
                {
                    pad.PinType = GetNodeValue(child, 1);
                }
                else if (child.NameIs("pinfunction"))
                {
                    pad.PinFunction = GetNodeValue(child, 1);
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            //Pin name
            if (String.IsNullOrEmpty(pad.Name))
            {
                // The counter is incremented after use, so the first nameless pad of a footprint
                // is named "Un1" and the next "Un2". It advances even if the pad is rejected
                // below.
                pad.Name = string.Format("Un{0}", unnamedPinsCnt++);
                LogWarning(String.Format("Pad name is empty, autogenerated name '{0}' assigned to pad {1}.", pad.Name, pinNode));
            }

            // A pad missing any of these four is not added. The method returns nothing in either
            // case, so callers cannot tell whether it was added.
            if (pad.Type == KiCadLib.PCB.FootprintPadstackType.UNKNOWN || pad.Shape == KiCadLib.PCB.FootprintPadstackShape.UNKNOWN || pad.Pt == null || pad.Size == null)
            {
                LogError(string.Format("Cannot import {0} because it is not contains any elements.", pad));
                return;
            }
            container.AddPrimitive(pad);
        }


        /// <summary>
        /// Sends each child of a pad's primitives node to the matching pin loader, which adds its
        /// geometry to geometryList. Any other child is logged.
        /// </summary>
        private void LoadPadPrimitives(EDIF.EDIFNode primitivesNode, KiCadLib.PCB.GeometryList geometryList)
        {
            //Check node name
            primitivesNode.CheckName("primitives");

            primitivesNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("gr_poly"))
                {
                    LoadPinPolygon(child, geometryList);
                }
                else if (child.NameIs("gr_line"))
                {
                    LoadPinLine(child, geometryList);
                }
                else if (child.NameIs("gr_arc"))
                {
                    LoadPinArc(child, geometryList);
                }
                else if (child.NameIs("gr_rect"))
                {
                    LoadPinRect(child, geometryList);
                }
                else if (child.NameIs("gr_circle"))
                {
                    LoadPinCircle(child, geometryList);
                }
                else
                {
                    LogWarning(String.Format("Unknown child '{0}' of '{1}'.", child, node));
                }
            });
        }

        //GraphicPolygon
        private KiCadLib.PCB.Surface LoadPinPolygon(EDIF.EDIFNode graphicsPolyNode, KiCadLib.PCB.GeometryList container)
        {
            //Check node name
            graphicsPolyNode.CheckName("gr_poly");
            // The points of pts fill surface.Shape.Vertices directly. Width, tstamp and fill are
            // accepted but not stored, and the surface is added even when it has no points.
            KiCadLib.PCB.Surface surface = new KiCadLib.PCB.Surface();

            graphicsPolyNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("width"))
                {
                }
                else if (child.NameIs("tstamp"))
                {
                }
                else if (child.NameIs("pts"))
                {
                    //Line guid points
                    FillPointListFromNode(child, surface.Shape.Vertices);
                }
                else if (child.NameIs("fill"))
                {
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            container.Add(surface);
            return surface;
        }


        private KiCadLib.PCB.Line LoadPinLine(EDIF.EDIFNode lineNode, KiCadLib.PCB.GeometryList container)
        {
            //Check node name
            lineNode.CheckName("gr_line");

            // Builds a two-vertex Line from start and end, with the width copied onto both points
            // when present. A missing point logs a warning and adds nothing.
            KiCadLib.PCB.Pt startPt = null;
            KiCadLib.PCB.Pt endPt = null;
            double? width = null;

            lineNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("width"))
                {
                    //polyline width
                    width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("start"))
                {
                    //from child.Location
                    startPt = ConstructPtFromNode(child); //association
                }
                else if (child.NameIs("end"))
                {
                    //to child.Location
                    endPt = ConstructPtFromNode(child); //association
                }
                else if (!child.NameIs("tstamp") && !child.NameIs("angle"))
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            if (startPt == null || endPt == null)
            {
                LogWarning(String.Format("Cannot construct point from node: {0}", lineNode));
                return null;
            }

            if (width != null)
            {
                startPt.Width = width;
                endPt.Width = width;
            }

            KiCadLib.PCB.Line line = new KiCadLib.PCB.Line();
            line.Vertices.Add(startPt);
            line.Vertices.Add(endPt);
            container.Add(line);

            return line;
        }


        private KiCadLib.PCB.Line LoadPinArc(EDIF.EDIFNode arcNode, KiCadLib.PCB.GeometryList container)
        {
            //Check node name
            arcNode.CheckName("gr_arc");

            // In this form the node's "start" child holds the centre and its "end" child holds the
            // arc's first point, so they are read into centerPt and startPoint.
            KiCadLib.PCB.Pt centerPt = null;
            KiCadLib.PCB.Pt startPoint = null;
            double? angle = null;
            double? width = null;

            arcNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("width"))
                {
                    //polyline width
                    width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("start"))
                {
                    //from child.Location
                    centerPt = ConstructPtFromNode(child); //association
                }
                else if (child.NameIs("end"))
                {
                    //to child.Location
                    startPoint = ConstructPtFromNode(child); //association
                }
                else if (child.NameIs("angle"))
                {
                    //angle
                    angle = GetNodeValueAsCoord(child, 1);
                }
                else if (!child.NameIs("tstamp"))
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            // The centre, the first point and the angle are all needed, because the end point is
            // derived from the angle.
            if (centerPt == null || startPoint == null || angle == null)
            {
                LogWarning(String.Format("Cannot construct point from node: {0}", arcNode));
                return null;
            }

            startPoint.Width = width;

            //Create arc
            KiCadLib.PCB.Arc arc = new KiCadLib.PCB.Arc();
            // A positive angle gives CCW; zero or a negative angle gives CW.
            arc.Direction = (angle.Value > 0) ? KiCadLib.PCB.ArcDirection.CCW : KiCadLib.PCB.ArcDirection.CW;
            arc.Begin = startPoint;
            arc.PhysicalCenter = new KiCadLib.CoordPoint(centerPt.X, centerPt.Y);
            arc.R = GeometryUtils.GetDistanceBetweenPoints(centerPt, startPoint);



            //Endpoint calculation
            double x = startPoint.X, y = startPoint.Y;
            // The end point is the first point turned by the negated angle about the centre. The
            // negation matches the y axis that ConstructPtFromNode has already negated. Example:
            // for an angle of 90, the end is the first point turned by -90 about the centre.
            GeometryUtils.RotatePoint(centerPt.X, centerPt.Y, -angle.Value, ref x, ref y);
            arc.End = new KiCadLib.PCB.Pt(x, y);
            arc.End.Width = width;

            //Centerpoint calculation
            x = startPoint.X;
            y = startPoint.Y;
            // Arc.Center here is the point halfway along the arc: the first point turned by half
            // the negated angle, which is -45 for an angle of 90.
            GeometryUtils.RotatePoint(centerPt.X, centerPt.Y, -angle.Value / 2, ref x, ref y);
            arc.Center = new KiCadLib.PCB.Pt(x, y);
            arc.Center.Width = width;

            //Add to the root container
            KiCadLib.PCB.Line line = new KiCadLib.PCB.Line();
            // The arc is the only vertex of a new Line. Begin, End and Center all carry the width.
            line.Vertices.Add(arc);
            container.Add(line);

            return line;
        }

        /// <summary>
        /// Builds the same closed five-vertex loop as LoadFootprintRect. A layer, when given, is
        /// read only to check that it resolves.
        /// </summary>
        private KiCadLib.PCB.Line LoadPinRect(EDIF.EDIFNode rectNode, KiCadLib.PCB.GeometryList container)
        {
            //Check node name
            rectNode.CheckName("gr_rect");

            //rect param
            KiCadLib.PCB.PCBBoardLayer boardLayer = null; //layer
            KiCadLib.PCB.Pt startPoint = null; //pt
            KiCadLib.PCB.Pt endPoint = null; //pt
            double? width = null; //float

            //Iterate line params
            rectNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("layer"))
                {
                    //layer
                    boardLayer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("width"))
                {
                    //polyline width
                    width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("start"))
                {
                    //from child.Location
                    startPoint = ConstructPtFromNode(child); //association
                }
                else if (child.NameIs("end"))
                {
                    //to child.Location
                    endPoint = ConstructPtFromNode(child); //association
                }
                else if (child.NameIs("tstamp"))
                {
                }
                else if (child.NameIs("fill"))
                {
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            //Check if line propertyes defined
            if (boardLayer == null && rectNode.FindChildrenByName("layer").Any())
            {
                LogError(String.Format("Cannot build rect from node '{0}' because layer is undefined.", rectNode));
                return null;
            }

            if (startPoint == null || endPoint == null)
            {
                LogWarning(String.Format("Cannot construct rect from node: {0}", rectNode));
                return null;
            }

            // Unlike LoadFootprintRect, the result is a plain Line in the geometry list, with no
            // fill or timestamp.
            KiCadLib.PCB.Line line = new KiCadLib.PCB.Line();


            KiCadLib.PCB.Pt tmpPt = new KiCadLib.PCB.Pt(startPoint.X, startPoint.Y);
            tmpPt.Width = width;
            line.Vertices.Add(tmpPt);

            tmpPt = new KiCadLib.PCB.Pt(startPoint.X, endPoint.Y);
            tmpPt.Width = width;
            line.Vertices.Add(tmpPt);

            tmpPt = new KiCadLib.PCB.Pt(endPoint.X, endPoint.Y);
            tmpPt.Width = width;
            line.Vertices.Add(tmpPt);

            tmpPt = new KiCadLib.PCB.Pt(endPoint.X, startPoint.Y);
            tmpPt.Width = width;
            line.Vertices.Add(tmpPt);

            tmpPt = new KiCadLib.PCB.Pt(startPoint.X, startPoint.Y);
            tmpPt.Width = width;
            line.Vertices.Add(tmpPt);

            container.Add(line);
            return line;
        }


        /// <summary>
        /// Pin-level counterpart of LoadCircle. It builds the same single-arc circle, with Begin
        /// and End being the same end point and Center opposite it, but reads no layer or fill and
        /// wraps the arc in a Line added to the geometry list.
        /// </summary>
        private KiCadLib.PCB.Line LoadPinCircle(EDIF.EDIFNode circleNode, KiCadLib.PCB.GeometryList container)
        {
            //Check node name
            circleNode.CheckName("gr_circle");

            //circle param

            KiCadLib.PCB.Pt physicalCenterPt = null; //pt
            KiCadLib.PCB.Pt endPt = null; //pt
            double? width = null; //float

            //Iterate line properties
            circleNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("width"))
                {
                    //polyline width
                    width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("center"))
                {
                    //from child.Location
                    physicalCenterPt = ConstructPtFromNode(child); //association
                }
                else if (child.NameIs("end"))
                {
                    //to child.Location
                    endPt = ConstructPtFromNode(child); //association
                }

                else if (!child.NameIs("tstamp"))
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            //Check if line properties defined
            if (physicalCenterPt == null || endPt == null)
            {
                LogWarning(String.Format("Cannot construct point from node: {0}", circleNode));
                return null;
            }


            // As in LoadCircle, a null width is stored as is.
            endPt.Width = width;
            KiCadLib.PCB.Arc circleArc = new KiCadLib.PCB.Arc();
            circleArc.Direction = KiCadLib.PCB.ArcDirection.CCW;
            circleArc.Begin = endPt;
            circleArc.End = endPt;

            circleArc.PhysicalCenter = new KiCadLib.CoordPoint(physicalCenterPt.X, physicalCenterPt.Y);
            circleArc.R = GeometryUtils.GetDistanceBetweenPoints(physicalCenterPt, endPt);

            var rotatedPoint = new KiCadLib.PCB.Pt(endPt.X, endPt.Y);
            rotatedPoint.RotateAboutPoint(new KiCadLib.PCB.Pt(physicalCenterPt.X, physicalCenterPt.Y), 180);

            circleArc.Center = rotatedPoint;


            KiCadLib.PCB.Line line = new KiCadLib.PCB.Line();
            line.Vertices.Add(circleArc);
            container.Add(line);
            return line;
        }


        private KiCadLib.PCB.PCBGrPolygone LoadFootprintPolygon(EDIF.EDIFNode graphicsPolyNode, KiCadLib.PCB.PCBContainer container)
        {
            //Check node name
            graphicsPolyNode.CheckName("fp_poly");

            // Loads an "fp_poly" node. The layer of the first layer child only decides placement.
            // A board edge cut is built by LoadPolygon into Document.Container and its surface is
            // rotated and shifted, while any other polygon is built into container unchanged.
            // Polygons are never merged with outline lines.
            KiCadLib.PCB.PCBBoardLayer layer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(GetNodeValue(graphicsPolyNode.FindChildrenByName("layer").FirstOrDefault(), 1));

            //Check if Board outline propertyes defined
            if (layer == null)
            {
                LogError(String.Format("Cannot build polygon from node '{0}' because layer is undefined.", graphicsPolyNode));
                return null;
            }


            KiCadLib.PCB.PCBNonConductiveLayer nonConductiveLayer = layer as KiCadLib.PCB.PCBNonConductiveLayer;
            KiCadLib.PCB.PCBComponent component = container as KiCadLib.PCB.PCBComponent;

            //Si its Footprins Board outline
            if (
                  component != null
               && nonConductiveLayer != null
               && nonConductiveLayer.LayerType == KiCadLib.PCB.NonConductiveLayerType.EDGE_CUTS
               && IsBoard()
              )
            {
                var outlinePolygon = LoadPolygon(graphicsPolyNode, Document.Container);

                // A polygon without pts has no surface and is returned without a transform.
                if (outlinePolygon?.Surface != null)
                {
                    if (component.Angle.HasValue)
                    {
                        outlinePolygon.Surface.RotateAboutPoint(new KiCadLib.PCB.Pt(0, 0), component.Angle.Value);
                    }

                    if (component.Pt != null)
                    {
                        outlinePolygon.Surface.MoveBy(component.Pt.X, component.Pt.Y);
                    }
                }
                return outlinePolygon;
            }
            else
            {
                return LoadPolygon(graphicsPolyNode, container);
            }

        }

        /// <summary>
        /// Builds a graphics polygon whose layer, width, timestamp, points and fill all come from
        /// children. It is added to container only when its layer resolves. Fill is true for
        /// "solid", false for "none", and left at its default for any other value.
        /// </summary>
        protected KiCadLib.PCB.PCBGrPolygone LoadPolygon(EDIF.EDIFNode graphicsPolyNode, KiCadLib.PCB.PCBContainer container)
        {
            // Created without a layer, which the layer child assigns during the loop below.
            KiCadLib.PCB.PCBGrPolygone graphicsPolygone = new KiCadLib.PCB.PCBGrPolygone(null, graphicsPolyNode.Tag); //unique id
            graphicsPolyNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("layer"))
                {
                    graphicsPolygone.Layer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("width"))
                {
                    //polygon width
                    graphicsPolygone.Width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("tstamp"))
                {
                    //polygone guid
                    graphicsPolygone.TimeStamp = GetNodeValue(child, 1);
                }
                else if (child.NameIs("pts"))
                {
                    //Line guid points
                    graphicsPolygone.Surface = new KiCadLib.PCB.Surface();
                    // Each pts child creates a fresh surface, so only the last point list is kept.
                    FillPointListFromNode(child, graphicsPolygone.Surface.Shape.Vertices);
                }
                else if (child.NameIs("fill"))
                {
                    //polygone Fill
                    if (GetNodeValue(child, 1).Equals("solid"))
                    {
                        graphicsPolygone.Fill = true;
                    }
                    else if (GetNodeValue(child, 1).Equals("none"))
                    {
                        graphicsPolygone.Fill = false;
                    }
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            if (graphicsPolygone.Layer == null)
            {
                LogError(String.Format("Cannot construct graphics polygone from node '{0}' because layer is undefined.", graphicsPolyNode));
                return null;
            }

            container.AddPrimitive(graphicsPolygone);

            return graphicsPolygone;
        }

        /// <summary>
        /// Swaps the copper numbers used by IsVersion2or3 documents: 0 maps to 31, 15 maps to 0,
        /// and every other id passes through unchanged, e.g. 5 stays 5.
        /// </summary>
        protected int MapV23ToV45LayerNumber(int id)
        {

            if (id == 0) //Back copper layer
            {
                return 31; //() BOTTOM copper layer
            }
          
            if (id == 15) // Front copper layer
            {
                return 0; // () TOP copper layer
            }
          
            return id; //KiCAD V45 use the same numbers, except V23 TOP And BOTTOM layers
        }

        //Create defined layers. 
        protected void BuildLayer(int? id, string name, string type)
        {
            //KiCad layer number is a positive integer. It may start at 0 but does seem to need to be sequentialIn upcoming KiCAD v5.x, , copper always starts from 0
            if (!id.HasValue)
            {
                // Without a number, nothing is added to the layer table.
                LogError("Cannot build conductive layer because the number of layer is undefined.");
                return;
            }

            
            // Ids 0 to 15 count as copper for version 2 or 3, and ids 0 to 31 otherwise. A higher
            // id is still copper when the name ends with a layerMaskCu suffix. Example: id 40
            // named "In1.Cu" is conductive, while id 40 with any other suffix is non-conductive.
            int val = IsVersion2or3() ? 15 : 31;
            if ((id.Value >= 0 && id.Value <= val) || EndsWith(name, layerMaskCu))
            {
                //Copper layer
                BuildConductiveLayer(id.Value, name, type);
            }
            else
            {
                BuildNonConductiveLayer(id.Value, name, type);
            }
        }

        //Create defined layers. 
        protected void BuildConductiveLayer(int id, string name, string owner)
        {
            //New conductive layer
            KiCadLib.PCB.PCBConductiveLayer layer = new KiCadLib.PCB.PCBConductiveLayer(name, id);


            //Kicad V23 use (BACK = 0, FRONT = 15) numbers, so 
           
            int mappedLayerID = (IsVersion2or3()) ? MapV23ToV45LayerNumber(id) : id; 
            // The layer keeps id as given, but LayerNumber gets the mapped value: for version 2 or
            // 3, id 0 gets LayerNumber 31 and id 15 gets 0. The same mapped value selects the
            // layer type below.
            layer.LayerNumber = mappedLayerID;

            // A duplicate name keeps the first layer in the table. The new object is still
            // configured below, but it is not stored.
            if (Document.Layers.FindByName(name) == null)
            {
                Document.Layers.Add(layer);
            }
            else
            {
                LogWarning(string.Format("Layer name already initialized: {0}.", layer.Name));
            }

            if (layer.LayerType == KiCadLib.PCB.ConductiveLayerType.UNKNOWN)
            {
                // The conductive type comes from the mapped number, not from the name or the raw
                // id.
                layer.LayerType = NumberToConductiveLayerType(mappedLayerID);
            }
            else
            {
                LogWarning(string.Format("Layer type already initialized: {0}.", layer.Name));
            }

            if (layer.LayerOwner == KiCadLib.PCB.LayerOwner.UNKNOWN)
            {
                // The owner value is the type string from the layer definition, which BuildLayer
                // passes in as owner.
                layer.LayerOwner = StrToLayerOwner(owner);
            }
            else
            {
                LogWarning(string.Format("Layer owner already initialized: {0}.", layer.Name));
            }

        }

        //Create defined layers. 
        protected void BuildNonConductiveLayer(int id, string name, string owner)
        {
            //New nonconductive layer
            KiCadLib.PCB.PCBNonConductiveLayer layer = new KiCadLib.PCB.PCBNonConductiveLayer(name, id);
            // As with conductive layers, a duplicate name keeps the first layer and the new one is
            // not stored.
            if (Document.Layers.FindByName(name) == null)
            {
                Document.Layers.Add(layer);
            }
            else
            {
                LogWarning(string.Format("Layer name already initialized: {0}.", layer.Name));
            }

            if (layer.LayerType == KiCadLib.PCB.NonConductiveLayerType.UNKNOWN)
            {
                // Here the type is derived from the name. This is what lets the EDGE_CUTS checks
                // in the footprint loaders recognise the outline layer.
                layer.LayerType = StrToNonConductiveLayerType(name);
            }
            else
            {
                LogWarning(string.Format("Layer type already initialized: {0}.", layer.Name));
            }

            if (layer.LayerOwner == KiCadLib.PCB.LayerOwner.UNKNOWN)
            {
                layer.LayerOwner = StrToLayerOwner(owner);
            }
            else
            {
                LogWarning(string.Format("Layer owner already initialized: {0}.", layer.Name));
            }
        }

        private bool EndsWith(string str, string[] maskArray)
        {
            // True when str ends with any of the masks; with layerMaskCu this accepts both suffix
            // spellings.
            return maskArray.Any(mask => StrUtils.EndsWith(str, mask));
        }

        protected bool IsVersion2or3()
        {
          // Only a version of exactly "2" or "3" counts; any other string gives false.
          return string.Equals(Document.Version, "2", StringComparison.OrdinalIgnoreCase) 
                 || 
                 string.Equals(Document.Version, "3", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Adds the layers named by each value of a "layers" node to layers. "*.Cu" adds every
        /// conductive layer currently in the table. Another "*." pattern adds every non-conductive
        /// layer whose name ends with the part from the last dot. Any other value is looked up by
        /// exact name. The HashSet keeps a layer reached by several patterns only once.
        /// </summary>
        protected void LoadLayerList(EDIF.EDIFNode layersNode, HashSet<KiCadLib.PCB.PCBLayer> layers)
        {
            //Check node name
            layersNode.CheckName("layers");

            layersNode.IterateValues(delegate (EDIF.EDIFNode node, string value)
            {
                if (!value.Equals("layers"))
                {
                    // Only the exact spelling "*.Cu" selects copper; other "*." values are matched
                    // against non-conductive layers only.
                    if (value.Equals("*.Cu"))
                    {
                        foreach (var conductiveLayer in Document.Layers.Values.OfType<KiCadLib.PCB.PCBConductiveLayer>())
                        {
                            layers.Add(conductiveLayer);
                        }
                    }
                    else if (StrUtils.StartsWith(value, "*."))
                    {
                        //get layer type e.g. mask, both, silk etc.                    

                        int dotPos = value.LastIndexOf('.');

                        // For values starting with "*.", the last dot is at index 1 or later, so
                        // the suffix keeps its dot. "*.Mask" gives ".Mask", which matches every
                        // non-conductive layer whose name ends with it.
                        if (dotPos > 0)
                        {
                            string layerNameMask = value.Substring(dotPos, value.Length - dotPos);
                            foreach (var nonConductiveLayer in Document.Layers.Values.OfType<KiCadLib.PCB.PCBNonConductiveLayer>())
                            {
                                if (StrUtils.EndsWith(nonConductiveLayer.Name, layerNameMask))
                                {
                                    layers.Add(nonConductiveLayer);
                                }
                            }
                        }
                    }
                    else
                    {
                        KiCadLib.PCB.PCBBoardLayer layer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(value); //layer names
                        if (layer != null)
                        {
                            layers.Add(layer);
                        }
                        else
                        {
                            LogWarning(String.Format("Unknown layer {0} of {1}.", value, layersNode));
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Zone version of LoadLayerList. It has the same "*.Cu", "*." and exact-name handling,
        /// plus names joined with '&amp;' that share one suffix. Example: "F&amp;B.Cu" splits at
        /// its first dot into the sections "F" and "B" and the suffix ".Cu", and "F.Cu" and "B.Cu"
        /// are looked up separately.
        /// </summary>
        protected void LoadZoneLayerList(EDIF.EDIFNode layersNode, HashSet<KiCadLib.PCB.PCBLayer> layers)
        {
            //Check node name
            layersNode.CheckName("layers");

            layersNode.IterateValues(delegate (EDIF.EDIFNode node, string value)
            {
                if (!value.Equals("layers"))
                {
                    if (value.Equals("*.Cu"))
                    {
                        foreach (var conductiveLayer in Document.Layers.Values.OfType<KiCadLib.PCB.PCBConductiveLayer>())
                        {
                            layers.Add(conductiveLayer);
                        }
                    }
                    else if (StrUtils.StartsWith(value, "*."))
                    {
                        //get layer type e.g. mask, both, silk etc.                    

                        int dotPos = value.LastIndexOf('.');

                        if (dotPos > 0)
                        {
                            string layerNameMask = value.Substring(dotPos, value.Length - dotPos);
                            foreach (var nonConductiveLayer in Document.Layers.Values.OfType<KiCadLib.PCB.PCBNonConductiveLayer>())
                            {
                                if (StrUtils.EndsWith(nonConductiveLayer.Name, layerNameMask))
                                {
                                    layers.Add(nonConductiveLayer);
                                }
                            }
                        }
                    }
                    else
                    {
                        //KiCad Multilayer zones test
                        if (value.IndexOf('&') > 0 && value.IndexOf('.') > 0)
                        {
                            // Both '&' and '.' must appear after index 0. The first dot separates
                            // the names from the suffix, unlike the last dot used for "*."
                            // patterns.
                            int dotPos = value.IndexOf('.');

                            //Split multiple layers string then parse                
                            string[] layerNameArray = value.Substring(0, dotPos).Split('&');
                            string layerExportName = value.Substring(dotPos, value.Length - dotPos);


                            foreach (string sectionName in layerNameArray)
                            {
                                string layerName = sectionName + layerExportName;

                                KiCadLib.PCB.PCBBoardLayer layer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(layerName); //layer names
                                if (layer != null)
                                {
                                    layers.Add(layer);
                                }
                                else
                                {
                                    // A section that does not resolve is reported with the whole
                                    // value, and the other sections are still added.
                                    LogWarning(String.Format("Unknown layer {0} of {1}.", value, layersNode));
                                }

                            }


                            // Returning from the delegate ends the handling of this value only;
                            // the next value is still processed.
                            return;

                        }


                        KiCadLib.PCB.PCBBoardLayer simpleLayer = (KiCadLib.PCB.PCBBoardLayer)Document.Layers.GetByName(value); //layer names
                        if (simpleLayer != null)
                        {
                            layers.Add(simpleLayer);
                        }
                        else
                        {
                            LogWarning(String.Format("Unknown layer {0} of {1}.", value, layersNode));
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Passes each child of propertiesNode to TryProcessNodeAsObjectProperty for ob.
        /// </summary>
        protected void LoadNodeAsProperties(EDIF.EDIFNode propertiesNode, KiCadLib.PCB.PCBObject ob)
        {
            propertiesNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                TryProcessNodeAsObjectProperty(child, ob);
            });
        }

        /// <summary>
        /// Tries to join a straight segment to an existing line on the same layer in container.
        /// Returns null, leaving the caller to create a new line, when not loading a board, when
        /// the layer is non-conductive but not an edge cut, when the segment is shorter than 0.1,
        /// or when neither end touches a line. firstLine is the line touching startPt and
        /// secondLine the one touching endPt, each compared against a line's first and last vertex.
        /// The BeginMatch flags record a first-vertex match, which decides between prepending and
        /// appending.
        /// </summary>
        protected KiCadLib.PCB.PCBLine TryFindAndExpandLineByPoint(KiCadLib.PCB.Pt startPt, KiCadLib.PCB.Pt endPt, KiCadLib.PCB.PCBBoardLayer layer,
         KiCadLib.PCB.PCBContainer container)
        {
            //Return null if not board
            if (IsBoard() == false)
            {
                return null;
            }

            // Ends closer than 0.1 in document units count as the same point, e.g. (1.00, 2.00)
            // and (1.05, 2.00).
            double floatEps = 0.1; //used for floating-point equality

            KiCadLib.PCB.PCBNonConductiveLayer nonConductiveLayer = layer as KiCadLib.PCB.PCBNonConductiveLayer;
            if (nonConductiveLayer != null
            &&
            nonConductiveLayer.LayerType != KiCadLib.PCB.NonConductiveLayerType.EDGE_CUTS)
            {
                return null;
            }

            // Segments shorter than the tolerance are never merged; the caller adds them as
            // separate lines.
            if (GeometryUtils.GetDistanceBetweenPoints(startPt, endPt) < floatEps)
            {
                return null;
            }

            KiCadLib.PCB.PCBLine firstLine = null;
            KiCadLib.PCB.PCBLine secondLine = null;

            bool firstLineBeginMatch = false;
            bool secondLineBeginMatch = false;
            foreach (KiCadLib.PCB.PCBLine line in container.Primitives.OfType<KiCadLib.PCB.PCBLine>())
            {
                if (line.Layer == layer)
                {
                    // The check runs at the start of each iteration, so scanning stops once both
                    // ends have found a line.
                    if (firstLine != null && secondLine != null)
                        break;

                    KiCadLib.PCB.Pt linePoint = line.Line.Vertices.GetPoint(0, +1); //first vertex
                    if (linePoint != null)
                    {
                        if (GeometryUtils.GetDistanceBetweenPoints(linePoint, startPt) < floatEps)
                        {
                            firstLine = line;
                            firstLineBeginMatch = true;
                        }
                        if (GeometryUtils.GetDistanceBetweenPoints(linePoint, endPt) < floatEps)
                        {
                            secondLine = line;
                            secondLineBeginMatch = true;
                        }
                        // A match at the last vertex sets the line but not its BeginMatch flag,
                        // and an unset flag means append.
                        linePoint = line.Line.Vertices.GetPoint(line.Line.Vertices.Count - 1, -1); //last vertex
                        if (GeometryUtils.GetDistanceBetweenPoints(linePoint, startPt) < floatEps)
                        {
                            firstLine = line;
                        }
                        if (GeometryUtils.GetDistanceBetweenPoints(linePoint, endPt) < floatEps)
                        {
                            secondLine = line;
                        }
                    }
                }
            }

            // Only the start touches a line. endPt is prepended when the match was at the line's
            // first vertex, otherwise it is appended. Example: path A, B and segment B to C give
            // A, B, C.
            if (firstLine != null && secondLine == null)
            {
                firstLine.Line.Vertices.Insert(firstLineBeginMatch ? 0 : firstLine.Line.Vertices.Count, endPt);
                return firstLine;
            }
            // Only the end touches a line: startPt goes to the front or to the back in the same
            // way.
            if (firstLine == null && secondLine != null)
            {
                secondLine.Line.Vertices.Insert(secondLineBeginMatch ? 0 : secondLine.Line.Vertices.Count, startPt);
                return secondLine;
            }
            if (firstLine != null && secondLine != null)
            {
                if (firstLine != secondLine)
                {
                    // firstLine starts at startPt and secondLine ends at endPt. secondLine already
                    // runs up to the segment, so firstLine's vertices are appended after it and
                    // firstLine is removed.
                    if (firstLineBeginMatch && !secondLineBeginMatch)
                    {
                        secondLine.Line.Vertices.AddRange(firstLine.Line.Vertices);
                        container.Primitives.Remove(firstLine);
                        return secondLine;
                    }
                    // firstLine ends at startPt and secondLine starts at endPt, so secondLine's
                    // vertices follow firstLine's.
                    if (!firstLineBeginMatch && secondLineBeginMatch)
                    {
                        firstLine.Line.Vertices.AddRange(secondLine.Line.Vertices);
                        container.Primitives.Remove(secondLine);
                        return firstLine;
                    }
                    // Both lines start at the segment's ends. Inserting secondLine's vertices one
                    // by one at index 0 reverses them in front of firstLine. Arcs are inverted so
                    // their direction follows the new order, and other vertices are deep copies.
                    if (firstLineBeginMatch && secondLineBeginMatch)
                    {
                        for (int i = 0; i < secondLine.Line.Vertices.Count; i++)
                        {
                            firstLine.Line.Vertices.Insert(0,
                            (secondLine.Line.Vertices[i] is KiCadLib.PCB.Arc) ?
                            InvertArc((KiCadLib.PCB.Arc)secondLine.Line.Vertices[i]) :
                            secondLine.Line.Vertices[i].DeepCopy());
                        }
                        container.Primitives.Remove(secondLine);
                        return firstLine;
                    }
                    // Both lines end at the segment's ends. secondLine's vertices are appended
                    // from last to first, which again reverses it, and then secondLine is removed.
                    for (int i = secondLine.Line.Vertices.Count - 1; i >= 0; i--)
                    {
                        firstLine.Line.Vertices.Insert(firstLine.Line.Vertices.Count,
                        (secondLine.Line.Vertices[i] is KiCadLib.PCB.Arc) ?
                        InvertArc((KiCadLib.PCB.Arc)secondLine.Line.Vertices[i]) :
                        secondLine.Line.Vertices[i].DeepCopy());
                    }
                    container.Primitives.Remove(secondLine);
                    return firstLine;
                }
                // Both ends touch the same line, so the segment closes it: the first vertex is
                // appended again, making the path end where it starts.
                firstLine.Line.Vertices.Insert(firstLine.Line.Vertices.Count, firstLine.Line.Vertices[0]);
                return firstLine;
            }
            return null;
        }

        /// <summary>
        /// Arc counterpart of TryFindAndExpandLineByPoint, with the same board, layer, length and
        /// 0.1 matching rules applied to arc.Begin and arc.End. Unlike a point, the arc itself must
        /// be inserted, so it is reversed with InvertArc whenever its Begin would not follow the
        /// vertex before it. Example: a path ending at arc.Begin gets the arc appended as is. A
        /// path starting at arc.Begin gets the inverted arc prepended, so the path runs from End to
        /// Begin and then along the old path.
        /// </summary>
        protected KiCadLib.PCB.PCBLine TryFindAndExpandLineByArc(KiCadLib.PCB.Arc arc, KiCadLib.PCB.PCBBoardLayer layer,
         KiCadLib.PCB.PCBContainer container)
        {
            //Return null if not board
            if (IsBoard() == false)
            {
                return null;
            }

            double floatEps = 0.1; //used for floating-point equality

            KiCadLib.PCB.PCBNonConductiveLayer nonConductiveLayer = layer as KiCadLib.PCB.PCBNonConductiveLayer;
            if (nonConductiveLayer != null
                &&
                nonConductiveLayer.LayerType != KiCadLib.PCB.NonConductiveLayerType.EDGE_CUTS)
            {
                return null;
            }

            if (GeometryUtils.GetDistanceBetweenPoints(arc.Begin, arc.End) < floatEps)
            {
                return null;
            }

            KiCadLib.PCB.PCBLine firstLine = null;
            KiCadLib.PCB.PCBLine secondLine = null;

            bool
                firstLineBeginMatch = false; //true - firstLine, begin    false - firstLine, end
            //true - arc                 false - ~arc
            bool secondLineBeginMatch = false; //true - secondLine, begin   false - secondLine, end
            foreach (KiCadLib.PCB.PCBLine line in container.Primitives.OfType<KiCadLib.PCB.PCBLine>())
            {
                if (line.Layer == layer)
                {
                    if (firstLine != null && secondLine != null)
                        break;

                    KiCadLib.PCB.Pt linePoint = line.Line.Vertices.GetPoint(0, +1);
                    if (linePoint != null)
                    {
                        if (GeometryUtils.GetDistanceBetweenPoints(linePoint, arc.Begin) < floatEps)
                        {
                            firstLine = line;
                            firstLineBeginMatch = true;
                        }
                        if (GeometryUtils.GetDistanceBetweenPoints(linePoint, arc.End) < floatEps)
                        {
                            secondLine = line;
                            secondLineBeginMatch = true;
                        }
                        linePoint = line.Line.Vertices.GetPoint(line.Line.Vertices.Count - 1, -1);
                        if (GeometryUtils.GetDistanceBetweenPoints(linePoint, arc.Begin) < floatEps)
                        {
                            firstLine = line;
                        }
                        if (GeometryUtils.GetDistanceBetweenPoints(linePoint, arc.End) < floatEps)
                        {
                            secondLine = line;
                        }
                    }
                }
            }

            // Prepending at firstLine's start needs the inverted arc, which ends at arc.Begin.
            // Appending after firstLine's end uses the arc as is.
            if (firstLine != null && secondLine == null)
            {
                firstLine.Line.Vertices.Insert(firstLineBeginMatch ? 0 : firstLine.Line.Vertices.Count,
                (firstLineBeginMatch) ? InvertArc(arc) : arc);
                return firstLine;
            }
            // At secondLine's start, the arc as is ends where that line begins. After secondLine's
            // end, the inverted arc starts at arc.End.
            if (firstLine == null && secondLine != null)
            {
                secondLine.Line.Vertices.Insert(secondLineBeginMatch ? 0 : secondLine.Line.Vertices.Count,
                (secondLineBeginMatch) ? arc : InvertArc(arc));
                return secondLine;
            }
            if (firstLine != null && secondLine != null)
            {
                if (firstLine != secondLine)
                {
                    if (firstLineBeginMatch && !secondLineBeginMatch)
                    {
                        // secondLine ends at arc.End, so the inverted arc runs from there to
                        // arc.Begin, where firstLine's vertices continue.
                        secondLine.Line.Vertices.Add(InvertArc(arc));
                        secondLine.Line.Vertices.AddRange(firstLine.Line.Vertices);
                        container.Primitives.Remove(firstLine);
                        return secondLine;
                    }
                    if (!firstLineBeginMatch && secondLineBeginMatch)
                    {
                        // firstLine ends at arc.Begin. The arc leads to arc.End, where secondLine
                        // starts.
                        firstLine.Line.Vertices.Add(arc);
                        firstLine.Line.Vertices.AddRange(secondLine.Line.Vertices);
                        container.Primitives.Remove(secondLine);
                        return firstLine;
                    }
                    if (firstLineBeginMatch && secondLineBeginMatch)
                    {
                        // The arc is first put at the front of secondLine, and then that whole
                        // line is reversed in front of firstLine. The reversed arc therefore ends
                        // at arc.Begin, where firstLine starts.
                        secondLine.Line.Vertices.Insert(0, arc);
                        for (int i = 0; i < secondLine.Line.Vertices.Count; i++)
                        {
                            firstLine.Line.Vertices.Insert(0,
                            (secondLine.Line.Vertices[i] is KiCadLib.PCB.Arc) ?
                            InvertArc((KiCadLib.PCB.Arc)secondLine.Line.Vertices[i]) :
                            secondLine.Line.Vertices[i].DeepCopy());
                        }
                        container.Primitives.Remove(secondLine);
                        return firstLine;
                    }
                    // firstLine ends at arc.Begin, so the arc is appended. secondLine, which ends
                    // at arc.End, is then appended in reverse.
                    firstLine.Line.Vertices.Add(arc);
                    for (int i = secondLine.Line.Vertices.Count - 1; i >= 0; i--)
                    {
                        firstLine.Line.Vertices.Insert(firstLine.Line.Vertices.Count,
                        (secondLine.Line.Vertices[i] is KiCadLib.PCB.Arc) ?
                        InvertArc((KiCadLib.PCB.Arc)secondLine.Line.Vertices[i]) :
                        secondLine.Line.Vertices[i].DeepCopy());
                    }
                    container.Primitives.Remove(secondLine);

                    return firstLine;
                }
                // Both ends of the arc touch one line, so adding the arc at the matching end
                // closes the path.
                firstLine.Line.Vertices.Insert(firstLineBeginMatch ? 0 : firstLine.Line.Vertices.Count,
                (firstLineBeginMatch) ? InvertArc(arc) : arc);
                return firstLine;
            }
            return null;
        }

        /// <summary>
        /// Returns a new arc traced the other way. CW and CCW swap, and Begin and End swap as deep
        /// copies with their widths set from the source. R is copied and PhysicalCenter is
        /// deep-copied. Arc.Center becomes the source Center turned 180 degrees about
        /// PhysicalCenter; e.g. PhysicalCenter (0, 0) and Center (0, 3) give (0, -3). A direction
        /// other than CW or CCW is not carried over, and Center stays unset when either centre is
        /// null.
        /// </summary>
        private KiCadLib.PCB.Arc InvertArc(KiCadLib.PCB.Arc source)
        {
            KiCadLib.PCB.Arc reverced = new KiCadLib.PCB.Arc();

            switch (source.Direction)
            {
                case KiCadLib.PCB.ArcDirection.CCW:
                    reverced.Direction = KiCadLib.PCB.ArcDirection.CW;
                    break;
                case KiCadLib.PCB.ArcDirection.CW:
                    reverced.Direction = KiCadLib.PCB.ArcDirection.CCW;
                    break;
            }
            reverced.R = source.R;

            reverced.Begin = (KiCadLib.PCB.Pt)source.End.DeepCopy();
            reverced.Begin.Width = source.End.Width;

            reverced.End = (KiCadLib.PCB.Pt)source.Begin.DeepCopy();
            reverced.End.Width = source.Begin.Width;

            reverced.PhysicalCenter = (source.PhysicalCenter != null) ? source.PhysicalCenter.DeepCopy() : null;
            if (source.Center != null && source.PhysicalCenter != null)
            {
                var rotatedPoint = new KiCadLib.PCB.Pt(source.Center.X, source.Center.Y);
                rotatedPoint.RotateAboutPoint(new KiCadLib.PCB.Pt(source.PhysicalCenter.X, source.PhysicalCenter.Y), 180);

                reverced.Center = rotatedPoint;
            }

            return reverced;
        }

        /// <summary>
        /// Appends one point per xy child of a "pts" node to vertexList, in file order and with y
        /// negated by ConstructPtFromNode. An xy lacking a coordinate is logged and skipped, as is
        /// any child other than xy, so the list can be shorter than the number of children.
        /// </summary>
        protected void FillPointListFromNode(EDIF.EDIFNode vertexNode, KiCadLib.PCB.VertexList vertexList)
        {
            //Check node name
            vertexNode.CheckName("pts");

            vertexNode.IterateChilds(delegate (EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("xy"))
                {
                    KiCadLib.PCB.Pt vertex = ConstructPtFromNode(child);
                    if (vertex != null)
                    {
                        vertexList.Add(vertex);
                    }
                    else
                    {
                        LogWarning(String.Format("Cannot construct point from node: {0}", child));
                    }
                }
                else
                {
                    LogWarning(String.Format("Unknown vertex node: {0}.", child));
                }
            });
        }
    
    }
}
