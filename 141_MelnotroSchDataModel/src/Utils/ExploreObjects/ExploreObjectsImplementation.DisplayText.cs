/*
 * Turns one attribute of a schematic object into the text shown for it when objects are explored.
 * GetAttributeDisplayText switches on the attribute, tests the object against the interfaces that
 * carry that attribute, and reads the value from the first one it implements. Values pass through
 * shared formatters: booleans through GetStringFromBool, lengths through CoordToString with the
 * owner document's unit system, stored indexes through Consts string tables, and font ids through
 * the font manager. A few cases reach beyond the object, to the workspace, the vault manager or a
 * recursive call on a graphical container, and every unmatched path ends in an empty string.
 */
using Melnotro.GenericComponents.Contracts;
using System;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Utils.ExploreObjects;
using EDP;
using SCHInterfaces;
using Rt_Schematic;
using RT_Workspace;
using ITextFrame = SCHInterfaces.ITextFrame;
using INote = SCHInterfaces.INote;
using Consts = Rt_Schematic.Consts;

namespace Melnotro.Sch.DataModel.Utils.ExploreObjects
{
    public static partial class ExploreObjectsImplementation
    {
        /// <summary>
        /// Provides the attribute's display text.
        /// </summary>
        public static string GetAttributeDisplayText(IBasicContainer basicContainer, TObjectAttribute attribute)
        {
            // Dispatches on the requested attribute first, then on the object's runtime interface.
            // Within one case the interface tests run in order and the first match wins, so an
            // object that implements several of the tested interfaces is always read through the
            // earliest one. Reordering the tests inside a case can change the text shown for such
            // objects.
            switch (attribute)
            {
                case TObjectAttribute.eObjectAttribute_ObjectId:
                    // The object id is used as an index into a fixed string table. An id outside
                    // the table's range throws instead of falling through to the empty result.
                    return Consts.cStringForObjectId[basicContainer.GetState_ObjectId()];

                // Accessibility, like the object id and owner cases around it, is read through
                // IBasicContainer itself. This case therefore answers for every object without an
                // interface test and never reaches the empty fallback. GetStringFromBool is the
                // one bool formatter used throughout, so all true/false attributes share its
                // wording.
                case TObjectAttribute.eObjectAttribute_Accessible: // bool
                    return GetStringFromBool(basicContainer.GetState_IsAccessible());

                case TObjectAttribute.oaOwner:
                    // An object with no owner document gives an empty string. The ?? only covers a
                    // null result, so a document that returns a null name also gives an empty
                    // string.
                    return basicContainer.GetOwnerDocumentExt()?.GetState_DocumentName() ?? string.Empty;

                // Arcs are tested before ellipses, so an object implementing both shows its arc
                // radius. Each branch hands the value to CoordToString together with its own owner
                // document's unit system. That pairing recurs in most length cases below, and a
                // new length attribute follows the same pattern to display in the document's
                // units.
                case TObjectAttribute.eObjectAttribute_Radius:
                    if (basicContainer is IArc arc)
                        return CoordToString(arc.GetState_Radius(), arc.GetOwnerDocumentUnitSystem());
                    if (basicContainer is IEllipse ellipse)
                        return CoordToString(ellipse.GetState_Radius(), ellipse.GetOwnerDocumentUnitSystem());
                    break;

                // Angles go through GetStringFromDouble with no unit system, so they are not
                // converted the way the radius lengths are. Only arcs answer this case and the end
                // angle case below; any other object, an ellipse included, yields the empty string
                // for both.
                case TObjectAttribute.eObjectAttribute_StartAngle: // angle
                    if (basicContainer is IArc arc1)
                        return GetStringFromDouble(arc1.GetState_StartAngle());
                    break;

                case TObjectAttribute.eObjectAttribute_EndAngle: // angle
                    if (basicContainer is IArc arc2)
                        return GetStringFromDouble(arc2.GetState_EndAngle());
                    break;

                case TObjectAttribute.eObjectAttribute_LineWidth:
                    // Line widths are shown through the size string table, indexed by the stored
                    // width. Every Consts table lookup in this method has the same range
                    // requirement as the object id lookup.
                    if (basicContainer is IArc arc3)
                        return Consts.cSizeStrings[arc3.GetState_LineWidth()];
                    if (basicContainer is IEllipse ellipse1)
                        return Consts.cSizeStrings[ellipse1.GetState_LineWidth()];
                    if (basicContainer is ISchLine line1)
                        return Consts.cSizeStrings[line1.GetState_LineWidth()];
                    if (basicContainer is IPolygon polygon)
                        return Consts.cSizeStrings[polygon.GetState_LineWidth()];
                    if (basicContainer is ISymbol symbol)
                        return Consts.cSizeStrings[symbol.GetState_LineWidth()];
                    break;

                // The stored style is an index into cLineStyleStrings, a different table from the
                // cSizeStrings used for widths. Blankets are tested first, then lines, basic
                // polylines, rectangles and schematic blocks. This list differs from the line
                // width case above, so an object can have text for one of the two attributes and
                // an empty string for the other.
                case TObjectAttribute.eObjectAttribute_LineStyle:
                    if (basicContainer is ISchBlanket blanket)
                        return Consts.cLineStyleStrings[blanket.GetState_LineStyle()];
                    if (basicContainer is ISchLine line)
                        return Consts.cLineStyleStrings[line.GetState_LineStyle()];
                    if (basicContainer is IBasicPolyline poly)
                        return Consts.cLineStyleStrings[poly.GetState_LineStyle()];
                    if (basicContainer is IRectangle rectangle1)
                        return Consts.cLineStyleStrings[rectangle1.GetState_LineStyle()];
                    if (basicContainer is ISchSchematicBlock schSchematicBlock)
                        return Consts.cLineStyleStrings[schSchematicBlock.GetState_LineStyle()];
                    break;

                // Collapsible rectangles, notes and collapsible polygons are tried in that order.
                // INote resolves to SCHInterfaces.INote through the alias at the top of the file,
                // as ITextFrame does, so only types implementing the SCHInterfaces versions match
                // these tests.
                case TObjectAttribute.eObjectAttribute_Collapsed: // bool
                    if (basicContainer is ICollapsibleRectangle collappsibleRectangle)
                        return GetStringFromBool(collappsibleRectangle.GetState_Collapsed());
                    if (basicContainer is INote note)
                        return GetStringFromBool(note.GetState_Collapsed());
                    if (basicContainer is ICollapsiblePolygon collapsiblePolygon)
                        return GetStringFromBool(collapsiblePolygon.GetState_Collapsed());
                    break;

                // Only harness layout labels carry this flag. The same label type also answers the
                // second text, text colour and alignment cases further down, and is tested first
                // in each of them.
                case TObjectAttribute.eObjectAttribute_ShowOnlyFirstLine: // bool
                    if (basicContainer is ISchHarnessLayoutLabel schHarnessLayoutLabel1)
                        return GetStringFromBool(schHarnessLayoutLabel1.GetState_ShowOnlyFirstLine());
                    break;

                // The style value is formatted by its own GetStateString_CrossSheetConnectorStyle
                // call rather than by indexing a Consts table. The other GetStateString_ cases in
                // this method, such as side, alignment and port styles, work the same way.
                case TObjectAttribute.oaOutputStyleKind:
                    if (basicContainer is ICrossSheetConnector connector)
                        return connector.GetCrossSheetConnectorStyle().GetStateString_CrossSheetConnectorStyle();
                    break;

                // For the visible attribute, most of these objects report their graphical
                // container's oaName text through a recursive call rather than a flag. A parameter
                // is the one exception: it reports its owner's name through GetOwnerName.
                case TObjectAttribute.oaVisible:

                    // The recursive call with oaName can only return non-empty text when the
                    // container matches one of the interfaces tested in the oaName case.
                    if (basicContainer is IDesignator designator)
                        return GetStringAttribute(designator.GetState_GraphicalContainer(), TObjectAttribute.eObjectAttribute_Name);
                    if (basicContainer is ISchParameter schParameter)
                        return GetOwnerName(schParameter);
                    if (basicContainer is ISchPin schPin)
                        return GetStringAttribute(schPin.GetState_GraphicalContainer(), TObjectAttribute.eObjectAttribute_Name);
                    if (basicContainer is ISchPinText schPinText)
                        return GetStringAttribute(schPinText.GetState_GraphicalContainer(), TObjectAttribute.eObjectAttribute_Name);
                    if (basicContainer is ISheetFileName sheetFileName)
                        return GetStringAttribute(sheetFileName.GetState_GraphicalContainer(), TObjectAttribute.eObjectAttribute_Name);
                    if (basicContainer is ISheetName sheetName)
                        return GetStringAttribute(sheetName.GetState_GraphicalContainer(), TObjectAttribute.eObjectAttribute_Name);
                    if (basicContainer is IBasicEntry basicEntry)
                        return GetStringAttribute(basicEntry.GetState_GraphicalContainer(), TObjectAttribute.eObjectAttribute_Name);
                    break;

                // Unlike the visible case above, every branch here reads a flag on the object
                // itself instead of following a container. Designators are tested first, then
                // harness connector types, parameters, pin texts, sheet file names and sheet
                // names. ISchPin is not among them, although pins do answer the hidden flag case
                // further down.
                case TObjectAttribute.eObjectAttribute_TextAutoposition: // bool
                    if (basicContainer is IDesignator designator1)
                        return GetStringFromBool(designator1.GetState_Autoposition());
                    if (basicContainer is IHarnessConnectorType harnessConnectorType)
                        return GetStringFromBool(harnessConnectorType.GetState_Autoposition());
                    if (basicContainer is ISchParameter schParameter1)
                        return GetStringFromBool(schParameter1.GetState_Autoposition());
                    if (basicContainer is ISchPinText schPinText1)
                        return GetStringFromBool(schPinText1.GetState_Autoposition());
                    if (basicContainer is ISheetFileName sheetFileName1)
                        return GetStringFromBool(sheetFileName1.GetState_Autoposition());
                    if (basicContainer is ISheetName sheetName1)
                        return GetStringFromBool(sheetName1.GetState_Autoposition());
                    break;

                // Elliptical arcs are tested before ellipses here, while the plain radius case
                // tests IArc and IEllipse. The objects that have a secondary radius are therefore
                // not the same set as those that have a radius. Both branches convert with the
                // object's owner document unit system.
                case TObjectAttribute.eObjectAttribute_SecondaryRadius:
                    if (basicContainer is IEllipticalArc ellipticalArc)
                        return CoordToString(ellipticalArc.GetState_SecondaryRadius(), ellipticalArc.GetOwnerDocumentUnitSystem());
                    if (basicContainer is IEllipse ellipse2)
                        return CoordToString(ellipse2.GetState_SecondaryRadius(), ellipse2.GetOwnerDocumentUnitSystem());
                    break;

                // Six object kinds report a solid fill flag here. Images also expose
                // GetState_IsSolid, but this case does not test ISchImage; an image's flag is
                // shown under the text frame border case further down instead.
                case TObjectAttribute.eObjectAttribute_Solid:
                    if (basicContainer is IEllipse ellipse3)
                        return GetStringFromBool(ellipse3.GetState_IsSolid());
                    if (basicContainer is IPie pie)
                        return GetStringFromBool(pie.GetState_IsSolid());
                    if (basicContainer is IPolygon polygon1)
                        return GetStringFromBool(polygon1.GetState_IsSolid());
                    if (basicContainer is IRectangle rectangle2)
                        return GetStringFromBool(rectangle2.GetState_IsSolid());
                    if (basicContainer is ISchSheetSymbol schSheetSymbol)
                        return GetStringFromBool(schSheetSymbol.GetState_IsSolid());
                    if (basicContainer is ISchSchematicBlock schSchematicBlock1)
                        return GetStringFromBool(schSchematicBlock1.GetState_IsSolid());
                    break;

                // Transparency is tried on ellipses, polygons, rectangles, harness layout
                // coverings and schematic blocks, in that order. The list overlaps the solid case
                // but is not the same: harness layout coverings appear only here, and pies and
                // sheet symbols only there.
                case TObjectAttribute.eObjectAttribute_Transparent: // bool
                    if (basicContainer is IEllipse ellipse4)
                        return GetStringFromBool(ellipse4.GetState_Transparent());
                    if (basicContainer is IPolygon polygon2)
                        return GetStringFromBool(polygon2.GetState_Transparent());
                    if (basicContainer is IRectangle rectangle3)
                        return GetStringFromBool(rectangle3.GetState_Transparent());
                    if (basicContainer is ISchHarnessLayoutCovering schHarnessLayoutCovering)
                        return GetStringFromBool(schHarnessLayoutCovering.GetState_Transparent());
                    if (basicContainer is ISchSchematicBlock schSchematicBlock2)
                        return GetStringFromBool(schSchematicBlock2.GetState_Transparent());
                    break;

                // Error markers are tested before labels. Both return their stored text unchanged,
                // with no formatter and no ?? guard, so the caller gets exactly what the getter
                // returns. Other text-bearing objects, such as text frames and harness layout
                // labels, answer the oaText2 case instead.
                case TObjectAttribute.eObjectAttribute_StringText: // String
                    if (basicContainer is IErrorMarker errorMarker)
                        return errorMarker.GetState_Text();
                    if (basicContainer is ILabel label)
                        return label.GetState_Text();
                    break;

                case TObjectAttribute.eObjectAttribute_LocationX:
                    // Location coordinates are converted with the owner document's unit system, so
                    // the same stored value can display differently in documents with different
                    // units.
                    if (basicContainer is IGraphicalObject graphicalObject)
                        return CoordToString(graphicalObject.GetState_Location().X, graphicalObject.GetOwnerDocumentUnitSystem());
                    break;

                // Y comes from the same GetState_Location call as X and is passed through
                // unchanged. Only the start location cases further down add or subtract a size,
                // and only for rectangular entry containers.
                case TObjectAttribute.eObjectAttribute_LocationY:
                    if (basicContainer is IGraphicalObject graphicalObject1)
                        return CoordToString(graphicalObject1.GetState_Location().Y, graphicalObject1.GetOwnerDocumentUnitSystem());
                    break;

                case TObjectAttribute.eObjectAttribute_Color: // color
                    // Any graphical object matches first, so the wire data branch is only reached
                    // for objects that are not graphical objects.
                    if (basicContainer is IGraphicalObject graphicalObject2)
                        return graphicalObject2.GetState_Color().ToString();
                    if (basicContainer is ISchHarnessWireData schHarnessWireData)
                        return schHarnessWireData.GetState_Color().ToString();
                    break;

                // The area colour is formatted with the colour value's ToString, as in the colour
                // case above. Every graphical object matches, so no other interface is tried, and
                // an object that is not a graphical object always gives an empty string.
                case TObjectAttribute.eObjectAttribute_AreaColor: // Areacolor
                    if (basicContainer is IGraphicalObject graphicalObject3)
                        return graphicalObject3.GetState_AreaColor().ToString();
                    break;

                case TObjectAttribute.eObjectAttribute_ErrorKind: // string, display only!
                    // The workspace is resolved optionally on each call. If none is registered, or
                    // the description is null, the result is an empty string.
                    if (basicContainer is IGraphicalObject graphicalObject4)
                        return Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<IWorkspace>()?.DM_ViolationTypeDescription(graphicalObject4.GetState_ErrorKind()) ?? String.Empty;
                    break;

                // The union index is shown with the integer's ToString rather than through a
                // table. Any value, negative or large, therefore has text, and there is no index
                // range to respect here.
                case TObjectAttribute.eObjectAttribute_UnionIndex: // Int
                    if (basicContainer is IGraphicalObject graphicalObject5)
                        return graphicalObject5.GetState_UnionIndex().ToString();
                    break;

                // Locked shows the graphically-locked flag that every graphical object has.
                // Components also have designator, part id and pins lock flags, which are separate
                // attributes near the end of the switch.
                case TObjectAttribute.eObjectAttribute_Locked: // bool
                    if (basicContainer is IGraphicalObject graphicalObject6)
                        return GetStringFromBool(graphicalObject6.GetState_GraphicallyLocked());
                    break;

                case TObjectAttribute.eObjectAttribute_Designator:
                case TObjectAttribute.oaDisplayName:
                    // The designator and display name attributes share this case, so both show the
                    // designator's text.
                    if (basicContainer is IDesignatorOwner parametrizedObject1)
                        return parametrizedObject1.GetState_Designator().GetState_Text();
                    break;

                case TObjectAttribute.oaDesignatorVisible: // bool
                    // The designator stores a hidden flag, so it is negated here to report
                    // visibility. A hidden designator shows as false.
                    if (basicContainer is IDesignatorOwner parametrizedObject2)
                        return GetStringFromBool(!parametrizedObject2.GetState_Designator().GetState_IsHidden());
                    break;

                // Harness designator-and-comment owners hold the comment as an object whose
                // GetState_Text is read. Harness wire data stores it as a plain string, which is
                // returned as is. ISchComponent is not tested here; a component's comment is read
                // under oaComment2.
                case TObjectAttribute.eObjectAttribute_Comment: // string
                    if (basicContainer is ISch_HarnessDesignatorAndCommentOwner schHarnessConnector1)
                        return schHarnessConnector1.GetState_SchComment().GetState_Text();
                    if (basicContainer is ISchHarnessWireData schHarnessWireData1)
                        return schHarnessWireData1.GetState_Comment();
                    break;

                // Harness connectors, ports and entries report their stored harness type, but a
                // harness connector type reports its own text. Connectors are tested before
                // connector types, and ports before entries.
                case TObjectAttribute.oaType: // HTYPE = string
                    if (basicContainer is ISchHarnessConnector schHarnessConnector2)
                        return schHarnessConnector2.GetState_HarnessType();
                    if (basicContainer is IHarnessConnectorType harnessConnectorType1)
                        return harnessConnectorType1.GetState_Text();
                    if (basicContainer is ISchPort port)
                        return port.GetState_HarnessType();
                    if (basicContainer is IBasicEntry entry2)
                        return entry2.GetState_HarnessType();
                    break;

                case TObjectAttribute.eObjectAttribute_HideHarnessConnectorType: // bool
                    if (basicContainer is ISchHarnessConnector schHarnessConnector3)
                        return GetStringFromBool(schHarnessConnector3.GetState_HideHarnessConnectorType());
                    break;

                // The primary connection position is a single coordinate rather than a point. It
                // is converted with the connector's owner document unit system, like the other
                // lengths.
                case TObjectAttribute.eobjectAttribute_PrimaryConnectionPosition:
                    if (basicContainer is ISchHarnessConnector schHarnessConnector4)
                        return CoordToString(schHarnessConnector4.GetState_PrimaryConnectionPosition(), schHarnessConnector4.GetOwnerDocumentUnitSystem());
                    break;

                // Harness connectors format their side with GetStateString_LeftRightSide. Entries
                // report their side under the separate oaSide1 attribute, using the same
                // formatter.
                case TObjectAttribute.oaSide:
                    if (basicContainer is ISchHarnessConnector schHarnessConnector5)
                        return schHarnessConnector5.GetState_Side().GetStateString_LeftRightSide(); ;
                    break;

                // The stored hidden flag is shown as is, so true means hidden. The designator
                // visibility case above negates the same kind of flag and shows true for visible,
                // so the two attributes read opposite ways for the same state.
                case TObjectAttribute.eObjectAttribute_IsHidden: // bool
                    if (basicContainer is IHarnessConnectorType harnessConnectorType2)
                        return GetStringFromBool(harnessConnectorType2.GetState_IsHidden());
                    if (basicContainer is ISchParameter schParameter8)
                        return GetStringFromBool(schParameter8.GetState_IsHidden());
                    if (basicContainer is ISchPin schPin2)
                        return GetStringFromBool(schPin2.GetState_IsHidden());
                    if (basicContainer is ISheetFileName sheetFileName3)
                        return GetStringFromBool(sheetFileName3.GetState_IsHidden());
                    if (basicContainer is ISheetName sheetName2)
                        return GetStringFromBool(sheetName2.GetState_IsHidden());
                    break;

                // Horizontal anchors index cTextHorzAnchorStrings, and vertical anchors, in the
                // next case, index cTextVertAnchorStrings. Both cases test harness connector
                // types, parameters, sheet file names and sheet names in the same order. Keeping
                // the two lists alike keeps both anchors available for the same objects.
                case TObjectAttribute.eObjectAttribute_TextHorizontalAnchor:
                    if (basicContainer is IHarnessConnectorType harnessConnectorType3)
                        return Consts.cTextHorzAnchorStrings[harnessConnectorType3.GetState_TextHorzAnchor()];
                    if (basicContainer is ISchParameter schParameter9)
                        return Consts.cTextHorzAnchorStrings[schParameter9.GetState_TextHorzAnchor()];
                    if (basicContainer is ISheetFileName sheetFileName4)
                        return Consts.cTextHorzAnchorStrings[sheetFileName4.GetState_TextHorzAnchor()];
                    if (basicContainer is ISheetName sheetName3)
                        return Consts.cTextHorzAnchorStrings[sheetName3.GetState_TextHorzAnchor()];
                    break;

                case TObjectAttribute.eObjectAttribute_TextVerticalAnchor:
                    if (basicContainer is IHarnessConnectorType harnessConnectorType4)
                        return Consts.cTextVertAnchorStrings[harnessConnectorType4.GetState_TextVertAnchor()];
                    if (basicContainer is ISchParameter schParameter10)
                        return Consts.cTextVertAnchorStrings[schParameter10.GetState_TextVertAnchor()];
                    if (basicContainer is ISheetFileName sheetFileName5)
                        return Consts.cTextVertAnchorStrings[sheetFileName5.GetState_TextVertAnchor()];
                    if (basicContainer is ISheetName sheetName4)
                        return Consts.cTextVertAnchorStrings[sheetName4.GetState_TextVertAnchor()];
                    break;

                case TObjectAttribute.eObjectAttribute_Font: //Font name
                    // Font attributes show the font manager's properties text for the stored font
                    // id, not just a name. Entries use their text font id.
                    if (basicContainer is ILabel label1)
                        return SchDataFontManager.Instance.GetFontProperties(label1.GetState_FontId());
                    if (basicContainer is ISchPort schPort)
                        return SchDataFontManager.Instance.GetFontProperties(schPort.GetState_FontId());
                    if (basicContainer is ITextFrame textFrame)
                        return SchDataFontManager.Instance.GetFontProperties(textFrame.GetState_FontId());
                    if (basicContainer is IBasicEntry basicEntry1)
                        return SchDataFontManager.Instance.GetFontProperties(basicEntry1.GetState_TextFontID());
                    break;

                // Harness layout labels are tested before text frames. Labels and error markers
                // report their text under the string text case instead, so the same kind of value
                // sits behind two different attributes depending on the object kind.
                case TObjectAttribute.oaText2: // String; = oaText
                    if (basicContainer is ISchHarnessLayoutLabel schHarnessLayoutLabel2)
                        return schHarnessLayoutLabel2.GetState_Text();
                    if (basicContainer is ITextFrame textFrame1)
                        return textFrame1.GetState_Text();
                    break;

                // Labels, ports, text frames and entries are tried in that order, and each returns
                // its text colour's ToString.
                case TObjectAttribute.eObjectAttribute_TextColor: // Color
                    if (basicContainer is ISchHarnessLayoutLabel schHarnessLayoutLabel3)
                        return schHarnessLayoutLabel3.GetState_TextColor().ToString();
                    if (basicContainer is ISchPort port1)
                        return port1.GetState_TextColor().ToString();
                    if (basicContainer is ITextFrame textFrame2)
                        return textFrame2.GetState_TextColor().ToString();
                    if (basicContainer is IBasicEntry entry)
                        return entry.GetState_TextColor().ToString();
                    // A harness no-connect has no text colour of its own here, so its display
                    // colour is reported instead.
                    if (basicContainer is ISchHarnessNoConnect noConnect)
                        return noConnect.GetState_DisplayColor().ToString();
                    break;

                // Harness layout labels, ports and text frames all format with
                // GetStateString_HorizontalAlign. ILabel is not tested here; a label's
                // justification is shown through oaAlignmentVertical and oaAlignmentHorizontal
                // below.
                case TObjectAttribute.eObjectAttribute_Alignment:
                    if (basicContainer is ISchHarnessLayoutLabel schHarnessLayoutLabel4)
                        return schHarnessLayoutLabel4.GetState_Alignment().GetStateString_HorizontalAlign();
                    if (basicContainer is ISchPort port2)
                        return port2.GetState_Alignment().GetStateString_HorizontalAlign();
                    if (basicContainer is ITextFrame textFrame3)
                        return textFrame3.GetState_Alignment().GetStateString_HorizontalAlign();
                    break;

                // A harness no-connect's style indexes cNoERCSymbolStrings. That is the same table
                // oaShape1 further down uses for a no-ERC marker's symbol, so both display names
                // from one set.
                case TObjectAttribute.oaShape: 
                    if (basicContainer is ISchHarnessNoConnect schHarnessNoConnect)
                        return Consts.cNoERCSymbolStrings[schHarnessNoConnect.GetState_Style()];
                    break;

                // Images give their file name, components their sheet part file name, and sheet
                // file name objects their text, so one attribute reads three different kinds of
                // field. Sheet symbols are not tested here; their file name is under the separate
                // SheetFileName attribute.
                case TObjectAttribute.eObjectAttribute_FileName:
                    if (basicContainer is ISchImage schImage)
                        return schImage.GetState_FileName();
                    if (basicContainer is ISchComponent schComponent)
                        return schComponent.GetState_SheetPartFileName();
                    if (basicContainer is ISheetFileName sheetFileName2)
                        return sheetFileName2.GetState_Text();
                    break;

                case TObjectAttribute.eObjectAttribute_ImageKeepAspect: // bool
                    if (basicContainer is ISchImage schImage1)
                        return GetStringFromBool(schImage1.GetState_KeepAspect());
                    break;

                case TObjectAttribute.eObjectAttribute_ImageEmbed: // bool
                    if (basicContainer is ISchImage schImage2)
                        return GetStringFromBool(schImage2.GetState_EmbedImage());
                    break;

                // For images the border flag is taken from GetState_IsSolid, while text frames
                // read a dedicated show-border flag. Images are tested first.
                case TObjectAttribute.eObjectAttribute_TextFrameShowBorder: // bool
                    if (basicContainer is ISchImage schImage3)
                        return GetStringFromBool(schImage3.GetState_IsSolid());
                    if (basicContainer is ITextFrame textFrame4)
                        return GetStringFromBool(textFrame4.GetState_ShowBorder());
                    break;

                // The junction size indexes cSizeStrings, the same table used for line widths, so
                // both kinds of value are named from one set of size strings.
                case TObjectAttribute.oaStyle:
                    if (basicContainer is IJunction junction)
                        return Consts.cSizeStrings[junction.GetState_Size()];
                    break;

                // All nine branches format with RotationBy90ToString, so the text has the same
                // form for every object kind. No-ERC markers are read through GetOrientation
                // rather than a GetState_ getter, the same pattern as their suppress, active and
                // symbol cases.
                case TObjectAttribute.eObjectAttribute_Orientation:
                    if (basicContainer is ILabel label2)
                        return label2.GetState_Orientation().RotationBy90ToString();
                    if (basicContainer is INoERC noERC)
                        return noERC.GetOrientation().RotationBy90ToString();
                    if (basicContainer is IParameterSet parameterSet1)
                        return parameterSet1.GetState_Orientation().RotationBy90ToString();
                    if (basicContainer is ISchPin pin)
                        return pin.GetState_Orientation().RotationBy90ToString();
                    if (basicContainer is ISchComponent schComponent1)
                        return schComponent1.GetState_Orientation().RotationBy90ToString();
                    if (basicContainer is ISymbol symbol1)
                        return symbol1.GetState_Orientation().RotationBy90ToString();
                    if (basicContainer is ISchImage schImage4)
                        return schImage4.GetState_Orientation().RotationBy90ToString();
                    if (basicContainer is ISchLineView schLineView)
                        return schLineView.GetState_Orientation().RotationBy90ToString();
                    if (basicContainer is ISchSchematicBlock schSchematicBlock3)
                        return schSchematicBlock3.GetState_Orientation().RotationBy90ToString();

                    break;

                case TObjectAttribute.oaAlignmentVertical:
                    // The vertical alignment attribute is formatted with the horizontal
                    // justification formatter. The horizontal attribute below uses the vertical
                    // one.
                    if (basicContainer is ILabel label3)
                        return label3.GetState_Justification().GetStateString_HorizontalJustification();
                    break;

                case TObjectAttribute.oaAlignmentHorizontal:
                    if (basicContainer is ILabel label5)
                        return label5.GetState_Justification().GetStateString_VerticalJustification();
                    break;

                // Labels, components and symbols report a mirrored flag, tested in that order.
                // Images and schematic blocks answer the orientation case above but are not tested
                // here.
                case TObjectAttribute.eObjectAttribute_IsMirrored: // bool
                    if (basicContainer is ILabel label4)
                        return GetStringFromBool(label4.GetState_IsMirrored());
                    if (basicContainer is ISchComponent schComponent2)
                        return GetStringFromBool(schComponent2.GetState_IsMirrored());
                    if (basicContainer is ISymbol symbol2)
                        return GetStringFromBool(symbol2.GetState_IsMirrored());
                    break;

                case TObjectAttribute.eObjectAttribute_Url:
                    if (basicContainer is IHyperlink hyperlink)
                        return hyperlink.GetState_Url();
                    break;

                // Lines, rectangles and schematic blocks report their corner X. A rectangular
                // entry container instead reports its location X plus its X size: at X 100 with X
                // size 40 it shows 140, formatted in the document's units.
                case TObjectAttribute.oaStartLocationX:
                    if (basicContainer is ISchLine line2)
                        return CoordToString(line2.GetState_Corner().X, line2.GetOwnerDocumentUnitSystem());
                    if (basicContainer is IRectangle rectangle4)
                        return CoordToString(rectangle4.GetState_Corner().X, rectangle4.GetOwnerDocumentUnitSystem());
                    if (basicContainer is IRectangularEntryContainer rectangularEntryContainer)
                        return CoordToString(rectangularEntryContainer.GetState_Location().X + rectangularEntryContainer.GetState_XSize(), rectangularEntryContainer.GetOwnerDocumentUnitSystem());
                    if (basicContainer is ISchSchematicBlock schSchematicBlock4)
                        return CoordToString(schSchematicBlock4.GetState_Corner().X, schSchematicBlock4.GetOwnerDocumentUnitSystem());
                    break;

                case TObjectAttribute.oaStartLocationY:
                    if (basicContainer is ISchLine line3)
                        return CoordToString(line3.GetState_Corner().Y, line3.GetOwnerDocumentUnitSystem());
                    if (basicContainer is IRectangle rectangle5)
                        return CoordToString(rectangle5.GetState_Corner().Y, rectangle5.GetOwnerDocumentUnitSystem());
                    // Unlike the X case above, the size is subtracted here: a container at Y 100
                    // with Y size 40 reports 60. Keep the two signs paired if either formula
                    // changes.
                    if (basicContainer is IRectangularEntryContainer rectangularEntryContainer1)
                        return CoordToString(rectangularEntryContainer1.GetState_Location().Y - rectangularEntryContainer1.GetState_YSize(), rectangularEntryContainer1.GetOwnerDocumentUnitSystem());
                    if (basicContainer is ISchSchematicBlock schSchematicBlock5)
                        return CoordToString(schSchematicBlock5.GetState_Corner().Y, schSchematicBlock5.GetOwnerDocumentUnitSystem());
                    break;

                // The no-ERC flags are read through GetSuppressAll and GetIsActive and shown
                // through GetStringFromBool. Only INoERC answers these two cases and the symbol
                // case after them.
                case TObjectAttribute.oaSuppressAll: // bool
                    if (basicContainer is INoERC noERC1)
                        return GetStringFromBool(noERC1.GetSuppressAll());
                    break;

                case TObjectAttribute.oaIsActive: // bool
                    if (basicContainer is INoERC noERC2)
                        return GetStringFromBool(noERC2.GetIsActive());
                    break;

                case TObjectAttribute.oaShape1: // string
                    if (basicContainer is INoERC noERC3)
                        return Consts.cNoERCSymbolStrings[noERC3.GetSymbol()];
                    break;

                case TObjectAttribute.eObjectAttribute_Author:
                    if (basicContainer is INote note1)
                        return note1.GetState_Author();
                    break;

                // The parameter type indexes cParameterTypeStrings. The name and value cases that
                // follow return the parameter's name and its text as stored, so the value shown is
                // the parameter's GetState_Text.
                case TObjectAttribute.eObjectAttribute_ParameterType: // enum TParameterType
                    if (basicContainer is ISchParameter schParameter2)
                        return Consts.cParameterTypeStrings[schParameter2.GetState_ParamType()];
                    break;

                case TObjectAttribute.eObjectAttribute_ParameterName: // string
                    if (basicContainer is ISchParameter schParameter3)
                        return schParameter3.GetState_Name();
                    break;

                case TObjectAttribute.eObjectAttribute_ParameterValue:
                    if (basicContainer is ISchParameter schParameter4)
                        return schParameter4.GetState_Text();
                    break;

                case TObjectAttribute.eObjectAttribute_ParameterReadOnlyState: // bool
                    // Read-only state is shown from the show-name flag of the parameter, pin or
                    // no-connect.
                    if (basicContainer is ISchParameter schParameter5)
                        return GetStringFromBool(schParameter5.GetState_ShowName());
                    if (basicContainer is ISchPin schPin1)
                        return GetStringFromBool(schPin1.GetState_ShowName());
                    if (basicContainer is ISchHarnessNoConnect schHarnessNoConnect1)
                        return GetStringFromBool(schHarnessNoConnect1.GetState_ShowName());
                    break;

                case TObjectAttribute.eObjectAttribute_ParameterAllowDatabaseSynchronize: // bool
                    if (basicContainer is ISchParameter schParameter6)
                        return GetStringFromBool(schParameter6.GetState_AllowLibrarySynchronize());
                    break;

                // This case reads the same allow-library-synchronize flag as the database synch
                // case above.
                case TObjectAttribute.eObjectAttribute_ParameterAllowLibrarySynchronize: // bool
                    if (basicContainer is ISchParameter schParameter7)
                        return GetStringFromBool(schParameter7.GetState_AllowLibrarySynchronize());
                    break;

                // Parameter sets, pins, ports, entries and logical signals return a name field,
                // while harness layout connection points and harness no-connects return their
                // text. Connection points are tested before logical signals, and no-connects come
                // last.
                case TObjectAttribute.eObjectAttribute_Name:
                    if (basicContainer is IParameterSet parameterSet)
                        return parameterSet.GetState_Name();
                    if (basicContainer is ISchPin pin1)
                        return pin1.GetState_Name();
                    if (basicContainer is ISchPort schPort1)
                        return schPort1.GetState_Name();
                    if (basicContainer is IBasicEntry basicEntry2)
                        return basicEntry2.GetState_Name();
                    if (basicContainer is ISchHarnessLayoutConnectionPoint schHarnessLayoutConnectionPoint)
                        return schHarnessLayoutConnectionPoint.GetState_Text();
                    if (basicContainer is ISchHarnessLogicalSignal schHarnessLogicalSignal)
                        return schHarnessLogicalSignal.GetState_Name();
                    if (basicContainer is ISchHarnessNoConnect schHarnessNoConnect2)
                        return schHarnessNoConnect2.GetState_Text();
                    break;

                // The parameter set style is formatted with GetStateString_ParameterSetStyle. The
                // same parameter set also answers the name and orientation cases, and is tested
                // first in both.
                case TObjectAttribute.oaStyle2: // enum TParameterSetStyle
                    if (basicContainer is IParameterSet parameterSet2)
                        return parameterSet2.GetState_Style().GetStateString_ParameterSetStyle();
                    break;

                case TObjectAttribute.eObjectAttribute_ParametersList: // string
                    // The parameter list is built by GetParametersList from the group's
                    // parameters.
                    if (basicContainer is IParametrizedGroup group)
                        return GetParametersList(group);
                    break;

                // This second line width attribute covers pies, ports, rectangles, rectangular
                // entry containers, blankets, harness layout coverings and schematic blocks. Ports
                // contribute their border width and coverings their border size. Every value
                // indexes cSizeStrings, as in the first line width case.
                case TObjectAttribute.oaLineWidth2: // = oaLineWidth
                    if (basicContainer is IPie pie1)
                        return Consts.cSizeStrings[pie1.GetState_LineWidth()];
                    if (basicContainer is ISchPort schPort2)
                        return Consts.cSizeStrings[schPort2.GetState_BorderWidth()];
                    if (basicContainer is IRectangle rectangle6)
                        return Consts.cSizeStrings[rectangle6.GetState_LineWidth()];
                    if (basicContainer is IRectangularEntryContainer rectangularEntryContainer2)
                        return Consts.cSizeStrings[rectangularEntryContainer2.GetState_LineWidth()];
                    if (basicContainer is ISchBlanket schBlanket)
                        return Consts.cSizeStrings[schBlanket.GetState_LineWidth()];
                    if (basicContainer is ISchHarnessLayoutCovering schHarnessLayoutCovering1)
                        return Consts.cSizeStrings[schHarnessLayoutCovering1.GetState_BorderSize()];
                    if (basicContainer is ISchSchematicBlock schSchematicBlock6)
                        return Consts.cSizeStrings[schSchematicBlock6.GetState_LineWidth()];
                    break;

                // The formal type indexes StdLogicStateStrings. The default value in the next case
                // is the pin's stored string, returned without formatting.
                case TObjectAttribute.eObjectAttribute_PinFormalType: // enum TSTD_Electrical_type
                    if (basicContainer is ISchPin pin2)
                        return Consts.StdLogicStateStrings[pin2.GetState_FormalType()];
                    break;

                case TObjectAttribute.eObjectAttribute_PinDefaultValue:
                    if (basicContainer is ISchPin pin3)
                        return pin3.GetState_DefaultValue();
                    break;

                // Pins, components and reuse block implementations each have their own description
                // getter; for components it is GetState_ComponentDescription rather than
                // GetState_Description.
                case TObjectAttribute.eObjectAttribute_Description:
                    if (basicContainer is ISchPin pin4)
                        return pin4.GetState_Description();
                    if (basicContainer is ISchComponent schComponent3)
                        return schComponent3.GetState_ComponentDescription();
                    if (basicContainer is ISchReuseBlockImplementation schReuseBlockImplementation)
                        return schReuseBlockImplementation.GetState_BlockDescription();
                    break;

                // This returns the pin's designator as a string directly. The Designator case
                // instead reads the text of a designator object held by an IDesignatorOwner.
                case TObjectAttribute.oaDesignator1:
                    if (basicContainer is ISchPin pin5)
                        return pin5.GetState_Designator();
                    break;

                // The electrical type formats with GetStateString_PinElectrical. The pin length in
                // the next case is converted with the owner document's units.
                case TObjectAttribute.eObjectAttribute_PinElectrical: // enum TPinElectrical
                    if (basicContainer is ISchPin pin6)
                        return pin6.GetState_Electrical().GetStateString_PinElectrical();
                    break;

                case TObjectAttribute.eObjectAttribute_PinLength: // = Length
                    if (basicContainer is ISchPin pin7)
                        return CoordToString(pin7.GetState_PinLength(), pin7.GetOwnerDocumentUnitSystem());
                    break;

                // The inner, outer, inner edge and outer edge symbols all format with
                // GetStateString_IeeeSymbol, which the symbol type case near the end uses too. The
                // symbol line width after them indexes cSizeStrings instead.
                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolInner: // enum TPinSymbol
                    if (basicContainer is ISchPin pin8)
                        return pin8.GetState_Symbol_Inner().GetStateString_IeeeSymbol();
                    break;

                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolOuter: // enum TPinSymbol
                    if (basicContainer is ISchPin pin9)
                        return pin9.GetState_Symbol_Outer().GetStateString_IeeeSymbol();
                    break;

                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolInnerEdge: // enum TPinSymbol
                    if (basicContainer is ISchPin pin10)
                        return pin10.GetState_Symbol_InnerEdge().GetStateString_IeeeSymbol();
                    break;

                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolOuterEdge: // enum TPinSymbol
                    if (basicContainer is ISchPin pin11)
                        return pin11.GetState_Symbol_OuterEdge().GetStateString_IeeeSymbol();
                    break;

                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolLineWidth:
                    if (basicContainer is ISchPin pin12)
                        return Consts.cSizeStrings[pin12.GetState_Symbol_LineWidth()];
                    break;

                case TObjectAttribute.eObjectAttribute_PinSwapId_Pin:
                    if (basicContainer is ISchPin pin13)
                        return pin13.GetState_SwapIdPin();
                    break;

                case TObjectAttribute.oaSwapIdGate:
                    // The gate swap id is read from the part swap id. The part swap id case below
                    // reads the part-pin swap id.
                    if (basicContainer is ISchPin pin14)
                        return pin14.GetState_SwapIdPart();
                    break;

                case TObjectAttribute.eObjectAttribute_PinSwapId_Part:
                    if (basicContainer is ISchPin pin15)
                        return pin15.GetState_SwapIdPartPin();
                    break;

                case TObjectAttribute.eObjectAttribute_PinHiddenNetName:
                    if (basicContainer is ISchPin pin16)
                        return pin16.GetState_HiddenNetName();
                    break;

                case TObjectAttribute.eObjectAttribute_PinShowDesignator: // bool
                    if (basicContainer is ISchPin pin17)
                        return GetStringFromBool(pin17.GetState_ShowDesignator());
                    break;

                // Name and designator each have a position mode and a font mode. All four cases
                // index PinItemModeStrings with the stored mode, so the four attributes share one
                // set of mode names.
                case TObjectAttribute.oaNameForeMode:
                    if (basicContainer is ISchPin pin18)
                        return Consts.PinItemModeStrings[pin18.GetState_Name_PositionMode()];
                    break;

                // The horizontal margin of a custom name position is a length converted with the
                // document's units. The vertical margin is a separate attribute, handled after the
                // propagation delay case.
                case TObjectAttribute.eObjectAttribute_PinName_CustomPosition_Margin:
                    if (basicContainer is ISchPin pin19)
                        return CoordToString(pin19.GetState_Name_CustomPosition_HorizontalMargin(), pin19.GetOwnerDocumentUnitSystem());
                    break;

                // The relative rotation formats with RotationBy90ToString, while the rotation
                // anchor in the next case indexes cPinTextRotationAnchorStrings. The designator
                // rotation cases further down pair the same two formatters.
                case TObjectAttribute.oaNameRotationMode:
                    if (basicContainer is ISchPin pin20)
                        return pin20.GetState_Name_CustomPosition_RotationRelative().RotationBy90ToString();
                    break;

                case TObjectAttribute.oaNameRotation:
                    if (basicContainer is ISchPin pin21)
                        return Consts.cPinTextRotationAnchorStrings[pin21.GetState_Name_CustomPosition_RotationAnchor()];
                    break;

                case TObjectAttribute.eObjectAttribute_PinName_FontMode:
                    if (basicContainer is ISchPin pin22)
                        return Consts.PinItemModeStrings[pin22.GetState_Name_FontMode()];
                    break;

                // A custom pin name font is shown as the font manager's properties text for its
                // font id, as in the general font case above. The designator custom font case does
                // the same with its own id.
                case TObjectAttribute.eObjectAttribute_PinName_CustomFont:
                    if (basicContainer is ISchPin pin23)
                        return SchDataFontManager.Instance.GetFontProperties(pin23.GetState_Name_CustomFontID());
                    break;

                case TObjectAttribute.eObjectAttribute_PinName_CustomColor: // color
                    if (basicContainer is ISchPin pin24)
                        return pin24.GetState_Name_CustomColor().ToString();
                    break;

                // The designator position, margin, rotation, font and colour cases repeat the name
                // cases above field for field, each reading the designator version of the pin
                // getter.
                case TObjectAttribute.oaDesignatorForeMode:
                    if (basicContainer is ISchPin pin25)
                        return Consts.PinItemModeStrings[pin25.GetState_Designator_PositionMode()];
                    break;

                case TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_Margin:
                    if (basicContainer is ISchPin pin26)
                        return CoordToString(pin26.GetState_Designator_CustomPosition_HorizontalMargin(), pin26.GetOwnerDocumentUnitSystem());
                    break;

                case TObjectAttribute.oaDesignatorRotationMode:
                    if (basicContainer is ISchPin pin27)
                        return pin27.GetState_Designator_CustomPosition_RotationRelative().RotationBy90ToString();
                    break;

                case TObjectAttribute.oaDesignatorRotation:
                    if (basicContainer is ISchPin pin28)
                        return Consts.cPinTextRotationAnchorStrings[pin28.GetState_Designator_CustomPosition_RotationAnchor()];
                    break;

                case TObjectAttribute.eObjectAttribute_PinDesignator_FontMode:
                    if (basicContainer is ISchPin pin29)
                        return Consts.PinItemModeStrings[pin29.GetState_Designator_FontMode()];
                    break;

                case TObjectAttribute.eObjectAttribute_PinDesignator_CustomFont:
                    if (basicContainer is ISchPin pin30)
                        return SchDataFontManager.Instance.GetFontProperties(pin30.GetState_Designator_CustomFontID());
                    break;

                case TObjectAttribute.eObjectAttribute_PinDesignator_CustomColor: // color
                    if (basicContainer is ISchPin pin31)
                        return pin31.GetState_Designator_CustomColor().ToString();
                    break;

                // Pin width is shown with plain ToString and no unit conversion. The port width
                // under oaWidth2 instead goes through CoordToString with the document's units.
                case TObjectAttribute.eObjectAttribute_Width:
                    if (basicContainer is ISchPin pin32)
                        return pin32.GetState_Width().ToString();
                    break;

                case TObjectAttribute.oaDir:
                    if (basicContainer is ISchPin pin33)
                    {
                        // The pin package length is formatted in a unit derived from the
                        // document's unit. The number of decimals is fixed by the accuracy for
                        // that unit, rather than using the general coordinate formatting.
                        TUnit unit = RtSchematicExt.PinPackageLength_DefaultUnit(pin33.GetOwnerDocumentUnit());
                        return GeometryUtils.CoordUnitToStringFixedDecimals(pin33.GetState_PinPackageLength(), unit, RtSchematicExt.PinPackageLength_Accuracy(unit));
                    }
                    break;

                // The propagation delay is formatted by DelayToString rather than by the
                // coordinate or fixed-decimal formatters used for pin lengths.
                case TObjectAttribute.eObjectAttribute_PinPropagationDelay:
                    if (basicContainer is ISchPin pin34)
                        return pin34.GetState_PropagationDelay().DelayToString();
                    break;

                // Name and designator vertical margins are converted with the document's units,
                // like the horizontal margins above.
                case TObjectAttribute.eObjectAttribute_PinName_CustomPosition_VerticalMargin:
                    if (basicContainer is ISchPin pin36)
                        return CoordToString(pin36.GetState_Name_CustomPosition_VerticalMargin(), pin36.GetOwnerDocumentUnitSystem());
                    break;

                case TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_VerticalMargin:
                    if (basicContainer is ISchPin pin37)
                        return CoordToString(pin37.GetState_Designator_CustomPosition_VerticalMargin(), pin37.GetOwnerDocumentUnitSystem());
                    break;

                // Each vertex case is wrapped in its own braces so that the names polygon3 and
                // selectedVertexIndex can be declared again in the neighbouring cases.
                case TObjectAttribute.oaVertex1X: // Coord
                    {
                        if (basicContainer is IPolygon polygon3)
                        {
                            int selectedVertexIndex = polygon3.GetState_SelectedVertexIndex();
                            // A selected vertex index of 0 produces an empty string, and
                            // GetState_Vertex is not called with that index. Any other index is
                            // passed to GetState_Vertex unchanged.
                            return selectedVertexIndex == 0 ? string.Empty : CoordToString(polygon3.GetState_Vertex(selectedVertexIndex).X, polygon3.GetOwnerDocumentUnitSystem());
                        }
                    }
                    break;

                case TObjectAttribute.oaVertex1Y: // Coord
                    {
                        if (basicContainer is IPolygon polygon3)
                        {
                            int selectedVertexIndex = polygon3.GetState_SelectedVertexIndex();
                            return selectedVertexIndex == 0 ? string.Empty : CoordToString(polygon3.GetState_Vertex(selectedVertexIndex).Y, polygon3.GetOwnerDocumentUnitSystem());
                        }
                    }
                    break;

                case TObjectAttribute.eObjectAttribute_SelectedVertex2_X: // Coord
                    {
                        if (basicContainer is IPolygon polygon3)
                        {
                            // The second vertex pair reads GetState_SelectedVertexIndex2 instead
                            // of GetState_SelectedVertexIndex. Apart from that it follows the same
                            // rule: an index of 0 gives an empty string.
                            int selectedVertexIndex = polygon3.GetState_SelectedVertexIndex2();
                            return selectedVertexIndex == 0 ? string.Empty : CoordToString(polygon3.GetState_Vertex(selectedVertexIndex).X, polygon3.GetOwnerDocumentUnitSystem());
                        }
                    }
                    break;

                case TObjectAttribute.eObjectAttribute_SelectedVertex2_Y: // Coord
                    {
                        if (basicContainer is IPolygon polygon3)
                        {
                            int selectedVertexIndex = polygon3.GetState_SelectedVertexIndex2();
                            return selectedVertexIndex == 0 ? string.Empty : CoordToString(polygon3.GetState_Vertex(selectedVertexIndex).Y, polygon3.GetOwnerDocumentUnitSystem());
                        }
                    }
                    break;

                // Line shapes test IPolyline, while the line style case tests IBasicPolyline.
                // Start and end shapes index cLineShapeStrings, and the shape size in the third
                // case indexes cSizeStrings.
                case TObjectAttribute.eObjectAttribute_StartLineShape:
                    if (basicContainer is IPolyline pl)
                        return Consts.cLineShapeStrings[pl.GetState_StartLineShape()];
                    break;

                case TObjectAttribute.eObjectAttribute_EndLineShape:
                    if (basicContainer is IPolyline pl1)
                        return Consts.cLineShapeStrings[pl1.GetState_EndLineShape()];
                    break;

                case TObjectAttribute.eObjectAttribute_LineShapeSize:
                    if (basicContainer is IPolyline pl2)
                        return Consts.cSizeStrings[pl2.GetState_LineShapeSize()];
                    break;

                // Ports and sheet entries share the port arrow style formatter here and the port
                // I/O formatter in the next case, with ports tested first in both.
                case TObjectAttribute.oaStyle3:
                    if (basicContainer is ISchPort port3)
                        return port3.GetState_Style().GetStateString_PortArrowStyle();
                    if (basicContainer is ISchSheetEntry sheetEntry)
                        return sheetEntry.GetState_Style().GetStateString_PortArrowStyle();
                    break;

                case TObjectAttribute.eObjectAttribute_PortIOType:
                    if (basicContainer is ISchPort port4)
                        return port4.GetState_IOType().GetStateString_PortIO();
                    if (basicContainer is ISchSheetEntry sheetEntry1)
                        return sheetEntry1.GetState_IOType().GetStateString_PortIO();
                    break;

                // Auto size, width and height are port-only attributes. Width and height are
                // lengths converted with the owner document's units, while auto size is a bool.
                case TObjectAttribute.eObjectAttribute_AutoSize:
                    if (basicContainer is ISchPort port5)
                        return GetStringFromBool(port5.GetState_AutoSize());
                    break;

                case TObjectAttribute.oaWidth2:
                    if (basicContainer is ISchPort port6)
                        return CoordToString(port6.GetState_Width(), port6.GetOwnerDocumentUnitSystem());
                    break;

                case TObjectAttribute.eObjectAttribute_Height:
                    if (basicContainer is ISchPort port7)
                        return CoordToString(port7.GetState_Height(), port7.GetOwnerDocumentUnitSystem());
                    break;

                // Power objects format their style with GetStateString_PowerObjectStyle, and the
                // next case shows their net-name flag through GetStringFromBool.
                case TObjectAttribute.eObjectAttribute_PowerObjectStyle:
                    if (basicContainer is ISchPowerObject schPowerObject1)
                        return schPowerObject1.GetState_Style().GetStateString_PowerObjectStyle();
                    break;

                case TObjectAttribute.eObjectAttribute_PowerObjectShowNetName: // bool
                    if (basicContainer is ISchPowerObject schPowerObject2)
                        return GetStringFromBool(schPowerObject2.GetState_ShowNetName());
                    break;

                // The X and Y corner radii of a round rectangle are separate attributes, each
                // converted with the document's units.
                case TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusX:
                    if (basicContainer is IRoundRectangle roundRectangle)
                        return CoordToString(roundRectangle.GetState_CornerXRadius(), roundRectangle.GetOwnerDocumentUnitSystem());
                    break;

                case TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusY:
                    if (basicContainer is IRoundRectangle roundRectangle1)
                        return CoordToString(roundRectangle1.GetState_CornerYRadius(), roundRectangle1.GetOwnerDocumentUnitSystem());
                    break;

                // The library name case returns a string, while the next two cases show a
                // use-library-name flag. oaLibraryUseComponentLibraryName reads it through
                // ISchComponent, and SchComponentUseLibraryName reads it through
                // ISch_LibraryComponent.
                case TObjectAttribute.eObjectAttribute_SchComponentLibraryName:
                    if (basicContainer is ISchComponent schComponent4)
                        return schComponent4.GetState_SourceLibraryName();
                    break;

                case TObjectAttribute.oaLibraryUseComponentLibraryName:
                    if (basicContainer is ISchComponent schComponent5)
                        return GetStringFromBool(schComponent5.GetState_UseLibraryName());
                    break;

                case TObjectAttribute.eObjectAttribute_SchComponentUseLibraryName:
                    if (basicContainer is ISch_LibraryComponent LibraryComponent1)
                        return GetStringFromBool(LibraryComponent1.GetState_UseLibraryName());
                    break;

                case TObjectAttribute.eObjectAttribute_DatabaseTableName:
                    // This case reports the use-database-table-name flag as a bool, not the table
                    // name itself. The table name is reported under oaLibraryDatabaseTableName.
                    if (basicContainer is ISchComponent schComponent6)
                        return GetStringFromBool(schComponent6.GetState_UseDBTableName());
                    break;

                // Library reference, database table name and target file name are returned as the
                // stored strings, with no formatting.
                case TObjectAttribute.eObjectAttribute_SchComponentLibReference:
                    if (basicContainer is ISchComponent schComponent7)
                        return schComponent7.GetState_LibReference();
                    break;

                case TObjectAttribute.oaLibraryDatabaseTableName:
                    if (basicContainer is ISchComponent schComponent8)
                        return schComponent8.GetState_DatabaseTableName();
                    break;

                case TObjectAttribute.eObjectAttribute_TargetFileName:
                    if (basicContainer is ISchComponent schComponent9)
                        return schComponent9.GetState_TargetFileName();
                    break;

                case TObjectAttribute.eObjectAttribute_SchComponentDisplayMode:
                    // The custom display mode name is looked up for the current display mode and
                    // passed to the formatter along with that mode.
                    if (basicContainer is ISchComponent schComponent10)
                        return schComponent10.GetState_DisplayMode().GetStateString_DisplayMode(schComponent10.GetState_CustomDisplayModeName(schComponent10.GetState_DisplayMode()));
                    break;

                case TObjectAttribute.eObjectAttribute_SchComponentPartId:
                    if (basicContainer is ISchComponent schComponent11)
                        return schComponent11.PartIdString(schComponent11.GetState_CurrentPartID());
                    // The current part id is turned into text by the component itself, not by a
                    // direct number conversion.
                    break;

                // The component's comment is an object whose GetState_Text is returned, the same
                // shape as the harness comment owners in the comment case.
                case TObjectAttribute.oaComment2:
                    if (basicContainer is ISchComponent schComponent12)
                        return schComponent12.GetState_Comment().GetState_Text();
                    break;

                case TObjectAttribute.eObjectAttribute_SchComponentFootprint:
                    // The footprint text comes from GetComponentFootprint.
                    if (basicContainer is ISchComponent schComponent13)
                        return GetComponentFootprint(schComponent13);
                    break;

                // The designator and part id lock flags are shown as stored, so true means locked.
                case TObjectAttribute.eObjectAttribute_DesignatorLocked:
                    if (basicContainer is ISchComponent schComponent14)
                        return GetStringFromBool(schComponent14.GetState_DesignatorLocked());
                    break;

                case TObjectAttribute.eObjectAttribute_PartIdLocked:
                    if (basicContainer is ISchComponent schComponent15)
                        return GetStringFromBool(schComponent15.GetState_PartIdLocked());
                    break;

                // The component stores whether its pins can move, so the flag is negated: a
                // component with movable pins shows false for pins locked.
                case TObjectAttribute.oaPinsLocked:
                    if (basicContainer is ISchComponent schComponent16)
                        return GetStringFromBool(!schComponent16.GetState_PinsMoveable());
                    break;

                case TObjectAttribute.eObjectAttribute_ShowHiddenPins: // bool
                    if (basicContainer is ISchComponent schComponent17)
                        return GetStringFromBool(schComponent17.GetShowHiddenPins());
                    break;

                // The component kind indexes RT_Workspace.Consts.cComponentKinds. It is written
                // out in full because the Consts alias at the top of the file refers to
                // Rt_Schematic.Consts.
                case TObjectAttribute.eObjectAttribute_SchComponentKind:
                    if (basicContainer is ISchComponent schComponent18)
                        return RT_Workspace.Consts.cComponentKinds[schComponent18.GetState_ComponentKind()];
                    break;

                // Library components are tested before schematic blocks, and both return their
                // stored design item id string.
                case TObjectAttribute.eObjectAttribute_DesignItemID:
                    if (basicContainer is ISchLibraryComponent component1)
                        return component1.GetState_DesignItemId();
                    if (basicContainer is ISchSchematicBlock component2)
                        return component2.GetState_DesignItemId();
                    break;

                case TObjectAttribute.oaSheetPartVaultGUID:
                    // The vault manager, the installed vault and its human-readable id may each be
                    // missing. The null-conditional chain turns any missing link into an empty
                    // string instead of an exception.
                    if (basicContainer is ISchComponent component6)
                        return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component6.GetState_VaultGUID())?.GetHRID() ?? string.Empty;
                    if (basicContainer is ISchSheetSymbol component8)
                        return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component8.GetState_VaultGUID())?.GetHRID() ?? string.Empty;
                    break;
                case TObjectAttribute.oaSheetPartItemGUID:
                    // Item lookup goes through the installed vault that the object's vault GUID
                    // names. If that vault is not installed, the item is never looked up and the
                    // result is empty.
                    if (basicContainer is ISchComponent component7)
                        return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component7.GetState_VaultGUID())?
                            .ItemByGUID(component7.GetState_ItemGUID())?.GetHRID() ?? string.Empty;
                    if (basicContainer is ISchSheetSymbol component9)
                        return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component9.GetState_VaultGUID())?
                            .ItemByGUID(component9.GetState_ItemGUID())?.GetHRID() ?? string.Empty;
                    break;
                case TObjectAttribute.oaSheetPartRevisionGUID: 
                    // The revision is resolved within the vault named by the object's vault GUID.
                    // Any missing step in the chain yields an empty string.
                    if (basicContainer is ISchComponent component4)
                        return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component4.GetState_VaultGUID())?
                            .ItemRevisionByGUID(component4.GetState_RevisionGUID())?.GetHRID() ?? string.Empty;
                    if (basicContainer is ISchSheetSymbol component5)
                        return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component5.GetState_VaultGUID())?
                            .ItemRevisionByGUID(component5.GetState_RevisionGUID())?.GetHRID() ?? string.Empty;
                    break;
                case TObjectAttribute.eObjectAttribute_Vault:
                    // Component vault values use the symbol vault GUID rather than the sheet-part
                    // vault GUID read in the cases above.
                    if (basicContainer is ISchComponent component3)
                        return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component3.GetState_SymbolVaultGUID())?.GetHRID() ?? string.Empty;
                    break;
                // Item and revision lookups for components pair the symbol vault GUID with the
                // symbol item or revision GUID, matching the vault case above.
                case TObjectAttribute.eObjectAttribute_Item:
                    if (basicContainer is ISchComponent component10)
                        return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component10.GetState_SymbolVaultGUID())?
                            .ItemByGUID(component10.GetState_SymbolItemGUID())?.GetHRID() ?? string.Empty;
                    break;
                case TObjectAttribute.eObjectAttribute_Revision:
                    // This case passes the symbol revision GUID to ItemRevisionByGUID, as the
                    // sheet-part revision case does.
                    if (basicContainer is ISchComponent component11)
                        return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component11.GetState_SymbolVaultGUID())?
                            .ItemRevisionByGUID(component11.GetState_SymbolRevisionGUID())?.GetHRID() ?? string.Empty;
                    break;
                // The sheet entry's arrow kind indexes cArrowKindStrings. Its arrow style is shown
                // under oaStyle3 with a different formatter.
                case TObjectAttribute.oaEntryKind:
                    if (basicContainer is ISchSheetEntry sheetEntry2)
                        return Consts.cArrowKindStrings[sheetEntry2.GetState_ArrowKind()];
                    break;

                // The sheet symbol's file name and sheet name are held as objects, and their
                // GetState_Text is returned.
                case TObjectAttribute.eObjectAttribute_SheetFileName: // string
                    if (basicContainer is ISchSheetSymbol sheetSymbol)
                        return sheetSymbol.GetState_SheetFileName().GetState_Text();
                    break;

                case TObjectAttribute.eObjectAttribute_SheetName: // string
                    if (basicContainer is ISchSheetSymbol sheetSymbol1)
                        return sheetSymbol1.GetState_SheetName().GetState_Text();
                    break;

                case TObjectAttribute.eObjectAttribute_ShowHiddenFields: // bool
                    if (basicContainer is ISchSheetSymbol sheetSymbol2)
                        return GetStringFromBool(sheetSymbol2.GetState_ShowHiddenFields());
                    break;

                // The symbol type formats with GetStateString_IeeeSymbol, the pin IEEE symbol
                // formatter. The scale factor in the next case is an integer shown with ToString.
                case TObjectAttribute.oaSymbolType:
                    if (basicContainer is ISymbol symbol3)
                        return symbol3.GetState_Symbol().GetStateString_IeeeSymbol();
                    break;

                case TObjectAttribute.eObjectAttribute_SymbolScaleFactor: // Int
                    if (basicContainer is ISymbol symbol4)
                        return symbol4.GetState_ScaleFactor().ToString();
                    break;

                // Word wrap and clip-to-rect are text frame flags shown through GetStringFromBool.
                case TObjectAttribute.eObjectAttribute_TextFrameWordWrap: // bool
                    if (basicContainer is ITextFrame textFrame5)
                        return GetStringFromBool(textFrame5.GetState_WordWrap());
                    break;

                case TObjectAttribute.eObjectAttribute_TextFrameClipToRect: // bool
                    if (basicContainer is ITextFrame textFrame6)
                        return GetStringFromBool(textFrame6.GetState_ClipToRect());
                    break;

                // The entry text style indexes cBusTextStyleStrings. The side case after it reuses
                // the left/right side formatter that harness connectors use.
                case TObjectAttribute.eObjectAttribute_BusTextStyle:
                    if (basicContainer is IBasicEntry entry1)
                        return Consts.cBusTextStyleStrings[entry1.GetState_TextStyle()];
                    break;

                case TObjectAttribute.oaSide1:
                    if (basicContainer is IBasicEntry entry3)
                        return entry3.GetState_Side().GetStateString_LeftRightSide();
                    break;

                // Distance from top is a length converted with the entry's owner document units.
                case TObjectAttribute.eObjectAttribute_SheetEntryDistanceFromTop:
                    if (basicContainer is IBasicEntry entry4)
                        return CoordToString(entry4.GetState_DistanceFromTop(), entry4.GetOwnerDocumentUnitSystem());
                    break;

                // The covering brush indexes cHarnessBrushStrings, and its size follows in the
                // next case.
                case TObjectAttribute.eObjectAttribute_HarnessBrush:
                    if (basicContainer is ISchHarnessLayoutCovering harnessLayoutCovering)
                        return Consts.cHarnessBrushStrings[harnessLayoutCovering.GetState_Brush()];
                    break;

                // Brush size is stored as a thickness and shown through the shared size strings.
                case TObjectAttribute.oaHarnessBrushSize:
                    // The cast to Rt_Schematic.TSize makes the stored thickness usable as a
                    // cSizeStrings index.
                    if (basicContainer is ISchHarnessLayoutCovering harnessLayoutCovering1)
                        return Consts.cSizeStrings[(Rt_Schematic.TSize) harnessLayoutCovering1.GetState_Thickness()];
                    break;
            }
            // Any attribute with no case, or any object that implements none of the interfaces
            // tested in its case, falls through to here and yields an empty string rather than
            // null. Callers can rely on a non-null result from every path that reaches this
            // return.
            return String.Empty;
        }
    }
}
