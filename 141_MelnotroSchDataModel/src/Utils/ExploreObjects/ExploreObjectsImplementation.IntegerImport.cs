/*
 * Writes an integer edited in a property grid back onto one schematic object. The single method
 * switches on the attribute being edited. It then tests the object against each interface that
 * carries that attribute, in a fixed order, and calls the setter of the first match after casting
 * the integer to the setter's enum or size type. Objects matching no listed interface, and
 * attributes with no case, are left unchanged without any error. Most cases write the value
 * directly, but justification, IEEE pin decorations and the component part number derive the
 * stored value first.
 */
using System.Drawing;
using Rt_Base;
using Rt_Schematic;
using SCHInterfaces;
using RT_Workspace;
using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Interfaces.Base.Mapi;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces.Sch;
using ITextFrame = SCHInterfaces.ITextFrame;

namespace Melnotro.Sch.DataModel.Utils.ExploreObjects
{
    public static partial class ExploreObjectsImplementation
    {
        /// <summary>
        /// Returns nothing, so the caller cannot tell whether any setter ran. A null basicContainer
        /// makes every as-cast yield null, so each case falls through and nothing changes. value is
        /// the raw grid integer, normally an enum ordinal. The enum casts below do not check that
        /// it names a defined member, so a value outside the enum's range reaches the setter
        /// unchanged.
        /// </summary>
        public static void ImportAttribute_FromGridEditor(IBasicContainer basicContainer, TObjectAttribute attribute, bool useControlStrings, int value)
        {
            // There is no default case, so an attribute without a case here is ignored.
            switch (attribute)
            {
                #region Arc/Ellipse/Line/Polygon/Symbol LineWidth

                // Each branch breaks on its first match. An object implementing several of these
                // interfaces therefore has only the first listed setter called, and reordering the
                // checks changes which interface receives the width.
                case TObjectAttribute.eObjectAttribute_LineWidth:
                {
                    var arc = basicContainer as IArc;
                    if (arc != null)
                    {
                        // The grid integer is cast directly to TSize with no scaling or range
                        // check. The other four width branches below do the same.
                        arc.SetState_LineWidth((Rt_Schematic.TSize)value);
                        break;
                    }
                    var ellipse = basicContainer as IEllipse;
                    if (ellipse != null)
                    {
                        ellipse.SetState_LineWidth((Rt_Schematic.TSize)value);
                        break;
                    }
                    var line = basicContainer as ISchLine;
                    if (line != null)
                    {
                        line.SetState_LineWidth((Rt_Schematic.TSize)value);
                        break;
                    }
                    var polygon = basicContainer as IPolygon;
                    if (polygon != null)
                    {
                        polygon.SetState_LineWidth((Rt_Schematic.TSize)value);
                        break;
                    }
                    var symbol = basicContainer as ISymbol;
                    if (symbol != null)
                        symbol.SetState_LineWidth((Rt_Schematic.TSize)value);
                    // Reached both after the symbol setter and when none of the five interfaces
                    // matched; in the second case the object is left as it was.
                    break;
                }

                #endregion

                #region Blanket/Polyline/Line/Rectangle LineStyle

                // Blankets and basic polylines are tested before lines and rectangles. An object
                // that is both an IBasicPolyline and an ISchLine gets the polyline setter and
                // never reaches the line branch.
                case TObjectAttribute.eObjectAttribute_LineStyle:
                {
                    var schBlanket = basicContainer as ISchBlanket;
                    if (schBlanket != null)
                    {
                        schBlanket.SetState_LineStyle((Rt_Schematic.TLineStyle)value);
                        break;
                    }
                    var basicPolyline = basicContainer as IBasicPolyline;
                    if (basicPolyline != null)
                    {
                        basicPolyline.SetState_LineStyle((Rt_Schematic.TLineStyle)value);
                        break;
                    }
                    var schLine = basicContainer as ISchLine;
                    if (schLine != null)
                    {
                        schLine.SetState_LineStyle((Rt_Schematic.TLineStyle)value);
                        break;
                    }
                    var schRectangle = basicContainer as ISch_Rectangle;
                    if (schRectangle != null)
                        schRectangle.SetState_LineStyle((Rt_Schematic.TLineStyle)value);
                    break;
                }

                #endregion

                // CrossSheetConnectorStyle
                case TObjectAttribute.eObjectAttribute_CrossSheetConnectorStyle:
                {
                    var crossSheetConnector = basicContainer as ICrossSheetConnector;
                    // The null-conditional call skips objects that are not cross-sheet connectors,
                    // giving the same silent no-op as the if-chains.
                    crossSheetConnector?.SetCrossSheetConnectorStyle((Rt_Schematic.TCrossSheetConnectorStyle)value);
                    break;
                }

                #region Label/HarnessConnectorType/SchParameter/SheetFileName/SheetName/HarnessLayoutLabel/Port/TextFrame Justification

                // JustificationHorizontal
                case TObjectAttribute.eAttribute_ChildrenAlignmentHorizontal:
                {
                    var label = basicContainer as ILabel;
                    // Unlike most cases, the value is not cast directly. The helper receives the
                    // label's current justification as well as the grid ordinal, so the new
                    // justification is derived from both. When label is null, ?. skips the whole
                    // call, including evaluating GetState_Justification in its argument.
                    label?.SetState_Justification(GetHorizontalJustificationFromOrdinalValue(label.GetState_Justification(), value));

                    break;
                }

                // JustificationVertical
                case TObjectAttribute.eAttribute_ChildrenAlignmentVertical:
                {
                    var label = basicContainer as ILabel;
                    // Mirrors the horizontal case: the vertical helper also starts from the
                    // label's current justification rather than replacing it outright.
                    label?.SetState_Justification(GetVerticalJustificationFromOrdinalValue(label.GetState_Justification(), value));

                    break;
                }

                // TextHorzAnchor
                case TObjectAttribute.eObjectAttribute_TextHorizontalAnchor:
                {
                    // Four text-bearing types share this attribute and are tried in order,
                    // starting with harness connector types. All of them take a TTextHorzAnchor
                    // ordinal.
                    var connectorType = basicContainer as IHarnessConnectorType;
                    if (connectorType != null)
                    {
                        connectorType.SetState_TextHorzAnchor((Rt_Schematic.TTextHorzAnchor)value);
                        break;
                    }
                    var schParameter = basicContainer as ISchParameter;
                    if (schParameter != null)
                    {
                        schParameter.SetState_TextHorzAnchor((Rt_Schematic.TTextHorzAnchor)value);
                        break;
                    }
                    var sheetFileName = basicContainer as ISheetFileName;
                    if (sheetFileName != null)
                    {
                        sheetFileName.SetState_TextHorzAnchor((Rt_Schematic.TTextHorzAnchor)value);
                        break;
                    }
                    var sheetName = basicContainer as ISheetName;
                    if (sheetName != null)
                        sheetName.SetState_TextHorzAnchor((Rt_Schematic.TTextHorzAnchor)value);

                    // Reached after the sheet-name setter or when none of the four types matched.
                    break;
                }

                // TextVertAnchor
                case TObjectAttribute.eObjectAttribute_TextVerticalAnchor:
                {
                    // Same four types and order as the horizontal case, but the value is read as a
                    // TTextVertAnchor ordinal, so the two anchor attributes take numbers from
                    // different enums.
                    var connectorType = basicContainer as IHarnessConnectorType;
                    if (connectorType != null)
                    {
                        connectorType.SetState_TextVertAnchor((Rt_Schematic.TTextVertAnchor)value);
                        break;
                    }
                    var schParameter = basicContainer as ISchParameter;
                    if (schParameter != null)
                    {
                        schParameter.SetState_TextVertAnchor((Rt_Schematic.TTextVertAnchor)value);
                        break;
                    }
                    // For sheet file names and sheet names this vertical-anchor case writes
                    // through the vertical-anchor setter and casts to the vertical anchor
                    // type, so the grid value lands in the vertical anchor of those objects.
                    var sheetFileName = basicContainer as ISheetFileName;
                    if (sheetFileName != null)
                    {
                        sheetFileName.SetState_TextVertAnchor((Rt_Schematic.TTextVertAnchor)value);
                        break;
                    }
                    var sheetName = basicContainer as ISheetName;
                    if (sheetName != null)
                        sheetName.SetState_TextVertAnchor((Rt_Schematic.TTextVertAnchor)value);

                    break;
                }

                // Alignment
                case TObjectAttribute.eObjectAttribute_Alignment:
                {
                    // All three types here take THorizontalAlign. This differs from the
                    // TTextHorzAnchor used by the anchor cases, so a grid ordinal valid for one
                    // attribute is not necessarily meaningful for the other.
                    var layoutLabel = basicContainer as ISchHarnessLayoutLabel;
                    if (layoutLabel != null)
                    {
                        layoutLabel.SetState_Alignment((Rt_Schematic.THorizontalAlign)value);
                        break;
                    }
                    var schPort = basicContainer as ISchPort;
                    if (schPort != null)
                    {
                        schPort.SetState_Alignment((Rt_Schematic.THorizontalAlign)value);
                        break;
                    }
                    var textFrame = basicContainer as ITextFrame;
                    if (textFrame != null)
                        textFrame.SetState_Alignment((Rt_Schematic.THorizontalAlign)value);

                    break;
                }

                #endregion

                // Junction Size
                case TObjectAttribute.eAttribute_Size:
                {
                    var junction = basicContainer as IJunction;
                    // Only junctions respond to this size attribute; the value is cast to TSize
                    // like the line widths.
                    junction?.SetState_Size((Rt_Schematic.TSize)value);

                    break;
                }

                #region NoERC/ParameterSet/SchPin/SchComponent/Symbol/SchHarnessLayoutLabel/Label/SchImage/SchLineView Orientation

                // Orientation
                case TObjectAttribute.eObjectAttribute_Orientation:
                {
                    // Nine interfaces are tried in this order, and all of them take TRotationBy90,
                    // so the grid value is read as a quarter-turn ordinal. NoERC is the only one
                    // set through SetOrientation rather than a SetState_ setter.
                    var noERC = basicContainer as INoERC;
                    if (noERC != null)
                    {
                        noERC.SetOrientation((Rt_Schematic.TRotationBy90)value);
                        break;
                    }
                    var parameters = basicContainer as IParameterSet;
                    if (parameters != null)
                    {
                        parameters.SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                        break;
                    }
                    var pin = basicContainer as ISchPin;
                    if (pin != null)
                    {
                        pin.SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                        break;
                    }
                    var component = basicContainer as ISchComponent;
                    if (component != null)
                    {
                        // The component is rotated only when the requested ordinal differs from
                        // its current orientation, compared as integers. For example, with current
                        // ordinal 1, value 1 skips the setter and value 2 calls it, so reselecting
                        // the shown orientation changes nothing.
                        if (value != (int)component.GetState_Orientation())
                            component.SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                        break;
                    }
                    var symbol = basicContainer as ISymbol;
                    if (symbol != null)
                    {
                        symbol.SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                        break;
                    }
                    var harnessLayoutLabel = basicContainer as ISchHarnessLayoutLabel;
                    if (harnessLayoutLabel != null)
                    {
                        harnessLayoutLabel.SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                        break;
                    }
                    var label = basicContainer as ILabel;
                    if (label != null)
                    {
                        // Orientation is set before the font update so that
                        // UpDateFontFromOrientation sees the new rotation. Labels are the only
                        // orientation target that gets this follow-up call.
                        label.SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                        label.UpDateFontFromOrientation();
                        break;
                    }
                    var image = basicContainer as ISchImage;
                    if (image != null)
                    {
                        image.SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                        break;
                    }
                    var line = basicContainer as ISchLineView;
                    if (line != null)
                        line.SetState_Orientation((Rt_Schematic.TRotationBy90)value);

                    break;
                }

                #endregion

                // ParamType
                case TObjectAttribute.eObjectAttribute_ParameterType:
                {
                    var schParameter = basicContainer as ISchParameter;
                    schParameter?.SetState_ParamType((Rt_Schematic.TParameterType)value);

                    break;
                }

                #region Pie/Port/Rectangle/RectangularEntryContainer/HarnessLayoutCovering Linewidth

                // PortSymbolLineWidth
                case TObjectAttribute.eAttribute_PortSymbolLineWidth:
                {
                    // One grid attribute feeds different setters by type. Pies, rectangles and
                    // entry containers set LineWidth, ports set BorderWidth and harness coverings
                    // set BorderSize, all from the same TSize cast.
                    var pie = basicContainer as IPie;
                    if (pie != null)
                    {
                        pie.SetState_LineWidth((Rt_Schematic.TSize)value);
                        break;
                    }
                    var port = basicContainer as ISchPort;
                    if (port != null)
                    {
                        port.SetState_BorderWidth((Rt_Schematic.TSize)value);
                        break;
                    }
                    var rectangle = basicContainer as IRectangle;
                    if (rectangle != null)
                    {
                        rectangle.SetState_LineWidth((Rt_Schematic.TSize)value);
                        break;
                    }
                    var container = basicContainer as IRectangularEntryContainer;
                    if (container != null)
                    {
                        container.SetState_LineWidth((Rt_Schematic.TSize)value);
                        break;
                    }
                    var layoutCovering = basicContainer as ISchHarnessLayoutCovering;
                    if (layoutCovering != null)
                        layoutCovering.SetState_BorderSize((Rt_Schematic.TSize)value);

                    break;
                }

                #endregion

                // Polyline StartLineShape
                case TObjectAttribute.eObjectAttribute_StartLineShape:
                {
                    // The start shape, end shape and shape size cases test IPolyline, not the
                    // IBasicPolyline used by the line-style case. An object that is only an
                    // IBasicPolyline therefore takes a line style but none of these three shape
                    // values.
                    var polyline = basicContainer as IPolyline;
                    polyline?.SetState_StartLineShape((Rt_Schematic.TLineShape)value);

                    break;
                }

                // Polyline EndLineShape
                case TObjectAttribute.eObjectAttribute_EndLineShape:
                {
                    // Only the end-shape setter is called here, so the start shape set by the
                    // previous case is left as it was.
                    var polyline = basicContainer as IPolyline;
                    polyline?.SetState_EndLineShape((Rt_Schematic.TLineShape)value);

                    break;
                }

                // Polyline LineShapeSize
                case TObjectAttribute.eObjectAttribute_LineShapeSize:
                {
                    // Unlike the two shape cases, the size value is cast to TSize rather than
                    // TLineShape.
                    var polyline = basicContainer as IPolyline;
                    polyline?.SetState_LineShapeSize((Rt_Schematic.TSize)value);

                    break;
                }

                #region Port/SheetEntry Style

                // Style
                case TObjectAttribute.eAttribute_Style:
                {
                    // Ports are tested before sheet entries, and both read the value as a
                    // TPortArrowStyle ordinal.
                    var schPort = basicContainer as ISchPort;
                    if (schPort != null)
                    {
                        schPort.SetState_Style((Rt_Schematic.TPortArrowStyle)value);
                        break;
                    }
                    var sheetEntry = basicContainer as ISchSheetEntry;
                    if (sheetEntry != null)
                        sheetEntry.SetState_Style((Rt_Schematic.TPortArrowStyle)value);

                    break;
                }

                #endregion

                #region Port/SheetEntry IOType

                // IOType
                case TObjectAttribute.eObjectAttribute_PortIOType:
                {
                    // The same port-then-sheet-entry order as the style case, with the value read
                    // as a TPortIO ordinal.
                    var schPort = basicContainer as ISchPort;
                    if (schPort != null)
                    {
                        schPort.SetState_IOType((Rt_Schematic.TPortIO)value);
                        break;
                    }
                    var sheetEntry = basicContainer as ISchSheetEntry;
                    if (sheetEntry != null)
                        sheetEntry.SetState_IOType((Rt_Schematic.TPortIO)value);

                    break;
                }

                #endregion

                // FormalType
                case TObjectAttribute.eObjectAttribute_PinFormalType:
                {
                    var schPin = basicContainer as ISchPin;
                    // Formal type is cast to TStdLogicState from SCHInterfaces, while the
                    // electrical type below uses TPinElectrical from RT_Workspace, so the two pin
                    // attributes draw ordinals from enums in different namespaces.
                    schPin?.SetState_FormalType((SCHInterfaces.TStdLogicState)value);

                    break;
                }

                // ElectricalType
                case TObjectAttribute.eObjectAttribute_PinElectrical:
                {
                    var schPin = basicContainer as ISchPin;
                    schPin?.SetState_Electrical((RT_Workspace.TPinElectrical)value);

                    break;
                }

                // NameMode
                case TObjectAttribute.eAttribute_NameMode:
                {
                    var schPin = basicContainer as ISchPin;
                    // Name position mode and the name font mode case further down both take
                    // TPinItemMode but write separate pin settings, so editing one leaves the
                    // other alone.
                    schPin?.SetState_Name_PositionMode((Rt_Schematic.TPinItemMode)value);

                    break;
                }

                // CustomNameRelativeRotation
                case TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationRelative:
                {
                    var schPin = basicContainer as ISchPin;
                    // The custom name rotation is a TRotationBy90 ordinal, the same enum the
                    // orientation case uses.
                    schPin?.SetState_Name_CustomPosition_RotationRelative((Rt_Schematic.TRotationBy90)value);

                    break;
                }

                // CustomNameRotationAnchor
                case TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationAnchor:
                {
                    var schPin = basicContainer as ISchPin;
                    // The rotation anchor uses its own TPinTextRotationAnchor enum rather than
                    // TRotationBy90.
                    schPin?.SetState_Name_CustomPosition_RotationAnchor((Rt_Schematic.TPinTextRotationAnchor)value);

                    break;
                }

                // NameFontMode
                case TObjectAttribute.eObjectAttribute_PinName_FontMode:
                {
                    var schPin = basicContainer as ISchPin;
                    schPin?.SetState_Name_FontMode((Rt_Schematic.TPinItemMode)value);

                    break;
                }

                // DesignatorMode
                case TObjectAttribute.eAttribute_DesignatorMode:
                {
                    var schPin = basicContainer as ISchPin;
                    // The four designator cases match the four name cases in setter kind and enum
                    // but write the designator's settings.
                    schPin?.SetState_Designator_PositionMode((Rt_Schematic.TPinItemMode)value);

                    break;
                }

                // CustomDesignatorRelativeRotation
                case TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationRelative:
                {
                    var schPin = basicContainer as ISchPin;
                    schPin?.SetState_Designator_CustomPosition_RotationRelative((Rt_Schematic.TRotationBy90)value);

                    break;
                }

                // CustomDesignatorRotationAnchor
                case TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationAnchor:
                {
                    var schPin = basicContainer as ISchPin;
                    schPin?.SetState_Designator_CustomPosition_RotationAnchor((Rt_Schematic.TPinTextRotationAnchor)value);

                    break;
                }

                // DesignatorFontMode
                case TObjectAttribute.eObjectAttribute_PinDesignator_FontMode:
                {
                    var schPin = basicContainer as ISchPin;
                    schPin?.SetState_Designator_FontMode((Rt_Schematic.TPinItemMode)value);

                    break;
                }

                #region Pin Symbols

                // DecorationInner
                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolInner:
                {
                    var schPin = basicContainer as ISchPin;
                    // The ordinal is not cast to a symbol directly. GetIeeeSymbolFromOrdinalValue
                    // resolves it against the list RtSchematicExt.IeeeSymbolsInner, so the grid
                    // value is read relative to that list.
                    schPin?.SetState_Symbol_Inner(GetIeeeSymbolFromOrdinalValue(value, RtSchematicExt.IeeeSymbolsInner));

                    break;
                }

                // DecorationOuter
                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolOuter:
                {
                    var schPin = basicContainer as ISchPin;
                    // Same mapping as the inner case, but resolved against IeeeSymbolsOuter and
                    // written to the outer symbol.
                    schPin?.SetState_Symbol_Outer(GetIeeeSymbolFromOrdinalValue(value, RtSchematicExt.IeeeSymbolsOuter));

                    break;
                }

                // DecorationInnerEdge
                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolInnerEdge:
                {
                    var schPin = basicContainer as ISchPin;
                    // Inner edge writes through the same SetState_Symbol_Inner as the inner case
                    // but resolves the ordinal against IeeeSymbolsInnerEdge. The same grid value,
                    // say 2, can yield a different symbol depending on which of the two attributes
                    // is edited, and the later edit of either replaces the pin's inner symbol.
                    schPin?.SetState_Symbol_Inner(GetIeeeSymbolFromOrdinalValue(value, RtSchematicExt.IeeeSymbolsInnerEdge));

                    break;
                }

                // DecorationOuterEdge
                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolOuterEdge:
                {
                    var schPin = basicContainer as ISchPin;
                    // Outer edge likewise shares SetState_Symbol_Outer with the outer case and
                    // differs only in resolving against IeeeSymbolsOuterEdge.
                    schPin?.SetState_Symbol_Outer(GetIeeeSymbolFromOrdinalValue(value, RtSchematicExt.IeeeSymbolsOuterEdge));

                    break;
                }

                // Pin symbol line width
                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolLineWidth:
                {
                    var schPin = basicContainer as ISchPin;
                    // The pin decoration line width is cast straight to TSize, with no list
                    // mapping like the decoration cases above.
                    schPin?.SetState_Symbol_LineWidth((Rt_Schematic.TSize)value);

                    break;
                }

                #endregion

                // LegacyStyle
                case TObjectAttribute.eAttribute_LegacyStyle:
                {
                    var schPowerObject = basicContainer as ISchPowerObject;
                    // Power objects take a TPowerObjectStyle under the legacy-style attribute,
                    // which is separate from the port and sheet-entry style case.
                    schPowerObject?.SetState_Style((Rt_Schematic.TPowerObjectStyle)value);

                    break;
                }

                // DisplayMode
                case TObjectAttribute.eObjectAttribute_SchComponentDisplayMode:
                {
                    var schComponent = basicContainer as ISchComponent;
                    // The (byte) cast keeps only the low eight bits in an unchecked context, so a
                    // value of 256 would store 0. The grid value must therefore stay between 0 and
                    // 255 to reach the component intact.
                    schComponent?.SetState_DisplayMode((byte)value);

                    break;
                }

                // ComponentType
                case TObjectAttribute.eObjectAttribute_SchComponentKind:
                {
                    var schComponent = basicContainer as ISchComponent;
                    schComponent?.SetState_ComponentKind((RT_Workspace.TComponentKind)value);

                    break;
                }

                // Current Part ID
                case TObjectAttribute.eObjectAttribute_SchComponentPartId:
                {
                    var schComponent = basicContainer as ISchComponent;
                    // The grid value is offset by one before storing: value 0 sets part ID 1 and
                    // value 2 sets part ID 3.
                    schComponent?.SetState_CurrentPartID(value + 1);

                    break;
                }

                // Symbol
                case TObjectAttribute.eAttribute_Symbol:
                {
                    var symbol = basicContainer as ISymbol;
                    // The value is cast directly to TIeeeSymbol, unlike the pin decoration cases,
                    // which map the ordinal through a list first.
                    symbol?.SetState_Symbol((Rt_Schematic.TIeeeSymbol)value);

                    break;
                }

                #region BasicEntry Side

                // Side
                case TObjectAttribute.eAttribute_Side:
                {
                    // Any IBasicEntry takes the side here. Harness connectors have their own side
                    // attribute in the next case, although both use TLeftRightSide.
                    var entry = basicContainer as IBasicEntry;
                    if (entry != null)
                        entry.SetState_Side((Rt_Schematic.TLeftRightSide)value);

                    break;
                }

                #endregion

                // Harness connector side
                case TObjectAttribute.eObjectAttribute_HarnessConnectorSide:
                {
                    var harnessConnector = basicContainer as ISchHarnessConnector;
                    harnessConnector?.SetState_Side((Rt_Schematic.TLeftRightSide)value);

                    break;
                }

                // Entry text style
                case TObjectAttribute.eObjectAttribute_BusTextStyle:
                {
                    var entry = basicContainer as IBasicEntry;
                    // Text style is set on any IBasicEntry, read as a TBusTextStyle ordinal.
                    entry?.SetState_TextStyle((Rt_Schematic.TBusTextStyle)value);

                    break;
                }

                // Sheet entry arrow kind
                case TObjectAttribute.eObjectAttribute_ArrowKind:
                {
                    var sheetEntry = basicContainer as ISchSheetEntry;
                    // Only sheet entries take an arrow kind; other entry types skip it.
                    sheetEntry?.SetState_ArrowKind((Rt_Schematic.TArrowKind)value);

                    break;
                }

                // Harness layout covering brush
                case TObjectAttribute.eObjectAttribute_HarnessBrush:
                {
                    var layoutCovering = basicContainer as ISchHarnessLayoutCovering;
                    // Only harness layout coverings take a brush. They also take thickness in the
                    // next case and border size in the port line width case.
                    layoutCovering?.SetState_Brush((Rt_Schematic.THarnessBrush)value);

                    break;
                }

                // Thickness
                case TObjectAttribute.eObjectAttribute_Thickness:
                {
                    var layoutCovering = basicContainer as ISchHarnessLayoutCovering;
                    // The same byte cast as the display mode case, so only values 0 to 255 arrive
                    // unchanged.
                    if (layoutCovering != null)
                        layoutCovering.SetState_Thickness((byte)value);

                    break;
                }

                #region HarnessNoConnect Style

                // Style
                case TObjectAttribute.eObjectAttribute_HarnessNoConnectStyle:
                {
                    var noConnect = basicContainer as ISchHarnessNoConnect;
                    // Harness no-connects reuse TNoERCSymbol, the enum also used by the NoERC
                    // symbol case below, so both attributes take ordinals from the same range.
                    noConnect?.SetState_Style((Rt_Schematic.TNoERCSymbol)value);

                    break;
                }

                #endregion

                #region NoERC Symbol

                // NoERCSymbolStyle
                case TObjectAttribute.eObjectAttribute_NoERCSymbol:
                {
                    var noERC = basicContainer as INoERC;
                    // NoERC markers are written through SetSymbol rather than a SetState_ setter,
                    // as in their orientation branch.
                    noERC?.SetSymbol((Rt_Schematic.TNoERCSymbol)value);

                    break;
                }

                #endregion

                // Parameter Style
                case TObjectAttribute.eObjectAttribute_ParameterSetStyle:
                {
                    var parameterSet = basicContainer as IParameterSet;
                    // Only parameter sets take this style; the value is read as a
                    // TParameterSetStyle ordinal.
                    parameterSet?.SetState_Style((Rt_Schematic.TParameterSetStyle)value);

                    break;
                }
            }
        }
    }
}
