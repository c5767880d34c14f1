/*
 * Writes one attribute value, entered as text, into a schematic object. The attribute enum picks
 * the property, and a type test on the object picks which interface's setter receives it. Lengths
 * and positions go through UnitConverter.StringToCoordUnit in the unit system of the object's
 * owner document. Plain numbers go through int, uint or double TryParse. Text either replaces the
 * old value or, when useControlStrings is true, is combined with the current value by
 * RtUtilEx.ModifyStringByControlString. When the object matches none of the listed interfaces, or
 * a guarded parse fails, that case writes nothing. Nothing is cached between calls; cases that
 * keep part of a value read it from the object first.
 */
#region Using

using Melnotro.Sch.Base.Utils;
using System;

#endregion

////////////////////////////////////////////////////////////////////////////////////////////////////

namespace Melnotro.Sch.DataModel.Utils.ExploreObjects;

public static partial class ExploreObjectsImplementation
{
    /// <summary>
    /// There is no return value, so callers cannot tell whether the value was applied: an
    /// unsupported attribute/object pair or unparseable text is dropped silently. useControlStrings
    /// only matters in text cases that call ModifyStringByControlString. Numeric and coordinate
    /// cases ignore it, and so do several text cases, such as the note author, error marker text,
    /// pin default value, hidden net name, comments, sheet name and the harness type of ports and
    /// basic entries.
    /// </summary>
    public static void ImportAttribute_FromGridEditor(SCHInterfaces.IBasicContainer basicContainer,
                                                      Rt_Schematic.TObjectAttribute attribute,
                                                      bool useControlStrings,
                                                      string value)
    {
        // There is no default case, so any attribute not listed here leaves the object untouched.
        switch (attribute)
        {
            // Two attribute values lead to the same arc start-angle setter. double.TryParse
            // without a culture argument reads the text with the current culture, so the accepted
            // decimal separator depends on the machine's settings. Text that fails to parse is
            // ignored.
            case Rt_Schematic.TObjectAttribute.Sch_Image_StartingAngle:
                if (basicContainer is SCHInterfaces.IArc arcImage && double.TryParse(value, out double angleImageStart))
                {
                    arcImage.SetState_StartAngle(angleImageStart);
                }
                break;

            // Same handling as the image starting angle above, for the plain start-angle
            // attribute.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_StartAngle:
                if (basicContainer is SCHInterfaces.IArc arc && double.TryParse(value, out double angleArcStart))
                {
                    arc.SetState_StartAngle(angleArcStart);
                }
                break;

            case Rt_Schematic.TObjectAttribute.eObjectAttribute_Radius:
                // Inside these nested switches, a case whose when clause fails does not end
                // matching; C# goes on to test the next case. An object that fails the IArc parse
                // is then tried as an IEllipse. Case order decides which setter an object matching
                // several interfaces receives.
                switch (basicContainer)
                {
                    // The radius is stored as the integer produced by StringToCoordUnit for the
                    // arc's own document unit system, so the same text can give different numbers
                    // in documents with different unit systems.
                    case SCHInterfaces.IArc arcRadius when UnitConverter.StringToCoordUnit(value, arcRadius.GetOwnerDocumentUnitSystem(), out int radiusArc):
                        arcRadius.SetState_Radius(radiusArc);
                        break;

                    case SCHInterfaces.IEllipse ellipseRadius when UnitConverter.StringToCoordUnit(value, ellipseRadius.GetOwnerDocumentUnitSystem(), out int radiusEllipse):
                        ellipseRadius.SetState_Radius(radiusEllipse);
                        break;
                }
                break;

            // Secondary radius applies only to ellipses and elliptical arcs; any other object is
            // left unchanged.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_SecondaryRadius:
                switch (basicContainer)
                {
                    case SCHInterfaces.IEllipse ellipseSecondary when UnitConverter.StringToCoordUnit(value, ellipseSecondary.GetOwnerDocumentUnitSystem(), out int secondaryEllipse):
                        ellipseSecondary.SetState_SecondaryRadius(secondaryEllipse);
                        break;

                    case SCHInterfaces.IEllipticalArc ellipticalArc when UnitConverter.StringToCoordUnit(value, ellipticalArc.GetOwnerDocumentUnitSystem(), out int secondaryArc):
                        ellipticalArc.SetState_SecondaryRadius(secondaryArc);
                        break;
                }
                break;

            // This case moves the object rather than setting a field: MoveToXY gets the parsed X
            // and the object's current Y, so only the horizontal position changes. IBusEntry is
            // tested before IGraphicalObject, so an object matching both uses the bus-entry
            // branch.
            case Rt_Schematic.TObjectAttribute.Melnotro_Bus_Location_X:
                switch (basicContainer)
                {
                    case SCHInterfaces.IBusEntry busEntry when UnitConverter.StringToCoordUnit(value, busEntry.GetOwnerDocumentUnitSystem(), out int busCoordinateX):
                        // Example: location (100, 200) and a value that converts to 500 give
                        // MoveToXY(500, 200).
                        busEntry.MoveToXY(busCoordinateX, busEntry.GetState_Location().Y);
                        break;

                    case SCHInterfaces.IGraphicalObject gBus when UnitConverter.StringToCoordUnit(value, gBus.GetOwnerDocumentUnitSystem(), out int coordinateXBus):
                        gBus.MoveToXY(coordinateXBus, gBus.GetState_Location().Y);
                        break;
                }
                break;

            // Mirror of the X case: the current X is kept and the parsed Y is used.
            case Rt_Schematic.TObjectAttribute.Melnotro_Bus_Location_Y:
                switch (basicContainer)
                {
                    case SCHInterfaces.IBusEntry busEntry when UnitConverter.StringToCoordUnit(value, busEntry.GetOwnerDocumentUnitSystem(), out int busCoordinateY):
                        busEntry.MoveToXY(busEntry.GetState_Location().X, busCoordinateY);
                        break;

                    case SCHInterfaces.IGraphicalObject gBusY when UnitConverter.StringToCoordUnit(value, gBusY.GetOwnerDocumentUnitSystem(), out int coordinateYBus):
                        gBusY.MoveToXY(gBusY.GetState_Location().X, coordinateYBus);
                        break;
                }
                break;

            // Lines, images and rectangles store a corner point, so a new TLocation is built from
            // the parsed X and the current corner Y. Rectangular entry containers store a location
            // and a size instead, so for them the corner X is turned into a size relative to the
            // location.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_CornerLocationX:
                switch (basicContainer)
                {
                    case SCHInterfaces.ISchLine line when UnitConverter.StringToCoordUnit(value, line.GetOwnerDocumentUnitSystem(), out int x):
                        line.SetState_Corner(new rt_basic.TLocation { X = x, Y = line.GetState_Corner().Y });
                        break;

                    case SCHInterfaces.ISchImage img when UnitConverter.StringToCoordUnit(value, img.GetOwnerDocumentUnitSystem(), out int wX):
                        img.SetState_Corner(new rt_basic.TLocation { X = wX, Y = img.GetState_Corner().Y });
                        // ForceCornerPosition is called after the corner is written, so it acts on
                        // the new corner value.
                        img.ForceCornerPosition();
                        break;

                    case SCHInterfaces.IRectangle rectangle when UnitConverter.StringToCoordUnit(value, rectangle.GetOwnerDocumentUnitSystem(), out int corner):
                        rectangle.SetState_Corner(new rt_basic.TLocation { X = corner, Y = rectangle.GetState_Corner().Y });
                        break;

                    // XSize is cornerX minus the location X. Example: location X 1000 and corner
                    // 1500 give an X size of 500. A corner left of the location gives a negative
                    // size, since nothing here clamps it.
                    case SCHInterfaces.IRectangularEntryContainer rEntry when UnitConverter.StringToCoordUnit(value, rEntry.GetOwnerDocumentUnitSystem(), out int cornerX):
                        rEntry.SetState_XSize(cornerX - rEntry.GetState_Location().X);
                        break;
                }
                break;

            // Same pattern as the X corner, keeping the current corner X; the variable named x
            // holds the Y coordinate here.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_CornerLocationY:
                switch (basicContainer)
                {
                    case SCHInterfaces.ISchLine line when UnitConverter.StringToCoordUnit(value, line.GetOwnerDocumentUnitSystem(), out int x):
                        line.SetState_Corner(new rt_basic.TLocation { X = line.GetState_Corner().X, Y = x });
                        break;

                    case SCHInterfaces.ISchImage img when UnitConverter.StringToCoordUnit(value, img.GetOwnerDocumentUnitSystem(), out int wY):
                        img.SetState_Corner(new rt_basic.TLocation { X = img.GetState_Corner().X, Y = wY });
                        img.ForceCornerPosition();
                        break;

                    case SCHInterfaces.IRectangle rectangle when UnitConverter.StringToCoordUnit(value, rectangle.GetOwnerDocumentUnitSystem(), out int corner):
                        rectangle.SetState_Corner(new rt_basic.TLocation { X = rectangle.GetState_Corner().X, Y = corner });
                        break;

                    // The subtraction runs the other way round from the X case: YSize is the
                    // location Y minus cornerY. Example: location Y 2000 and corner 1200 give a Y
                    // size of 800; a corner with a larger Y than the location gives a negative
                    // size.
                    case SCHInterfaces.IRectangularEntryContainer rEntry when UnitConverter.StringToCoordUnit(value, rEntry.GetOwnerDocumentUnitSystem(), out int cornerY):
                        rEntry.SetState_YSize(rEntry.GetState_Location().Y - cornerY);
                        break;
                }
                break;

            // An error marker gets the raw text, and the break inside the if ends the case. The
            // label test therefore only runs for objects that are not error markers.
            case Rt_Schematic.TObjectAttribute.Melnotro_Error_Message:
                if (basicContainer is SCHInterfaces.IErrorMarker em)
                {
                    em.SetState_Text(value);
                    break;
                }
                if (basicContainer is SCHInterfaces.ILabel label)
                {
                    // ModifyStringByControlString receives the label's current text, the entered
                    // value, an empty string and true; its result replaces the label text. This
                    // same call shape recurs in every case below that honours useControlStrings.
                    label.SetState_Text(useControlStrings ? RtUtilEx.ModifyStringByControlString(label.GetState_Text(), value, "", true) : value);
                }
                break;


            // Hyperlink URL: when control strings are requested, the current URL is the base text.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_Url:
                if (basicContainer is SCHInterfaces.IHyperlink graphic)
                {
                    graphic.SetState_Url(useControlStrings ? RtUtilEx.ModifyStringByControlString(graphic.GetState_Url(), value, "", true) : value);
                }
                break;

            // The value must be integer text; it is written through SetState_UnionIndex.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_AreaColor:
                if (basicContainer is SCHInterfaces.IGraphicalObject g && int.TryParse(value, out int gUnion))
                {
                    g.SetState_UnionIndex(gUnion);
                }
                break;

            // Colours are parsed with uint.TryParse using the default integer style, so negative
            // numbers, hex notation or colour names fail and are ignored. IGraphicalObject is
            // tested before ISchHarnessWireData.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_Color:
                switch (basicContainer)
                {
                    case SCHInterfaces.IGraphicalObject gObject when uint.TryParse(value, out uint uintColor):
                        gObject.SetState_Color(uintColor);
                        break;

                    case SCHInterfaces.ISchHarnessWireData harnessWireData when uint.TryParse(value, out uint colrWire):
                        harnessWireData.SetState_Color(colrWire);
                        break;
                }
                break;

            // The fill value goes through SetState_AreaColor after the same unsigned parse.
            case Rt_Schematic.TObjectAttribute.Sch_Fill_Color:
                if (basicContainer is SCHInterfaces.IGraphicalObject gObj && uint.TryParse(value, out uint uintFill))
                {
                    gObj.SetState_AreaColor(uintFill);
                }
                break;

            // For this attribute, the parsed unsigned number is written as the text colour of
            // harness layout labels, text frames and basic entries, and as the colour of harness
            // no-connects. The first matching interface in this order wins.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_FontId:
                switch (basicContainer)
                {
                    case SCHInterfaces.ISchHarnessLayoutLabel harnessLayoutLabel when uint.TryParse(value, out uint colrLayoutLabel):
                        harnessLayoutLabel.SetState_TextColor(colrLayoutLabel);
                        break;
                    case SCHInterfaces.ITextFrame harnessTextFrame when uint.TryParse(value, out uint colrTextFrame):
                        harnessTextFrame.SetState_TextColor(colrTextFrame);
                        break;
                    case SCHInterfaces.IBasicEntry harnessBasicEntry when uint.TryParse(value, out uint colrBasicEntry):
                        harnessBasicEntry.SetState_TextColor(colrBasicEntry);
                        break;
                    case SCHInterfaces.ISchHarnessNoConnect harnessNoConnect when uint.TryParse(value, out uint colrNoConnect):
                        harnessNoConnect.SetState_Color(colrNoConnect);
                        break;
                }
                break;

            // Pin name and pin designator custom colours each take an unsigned integer; other
            // objects are ignored.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomColor:
                if (basicContainer is SCHInterfaces.ISchPin pinName && uint.TryParse(value, out uint uintNameClr))
                {
                    pinName.SetState_Name_CustomColor(uintNameClr);
                }
                break;

            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomColor:
                if (basicContainer is SCHInterfaces.ISchPin pinDesig && uint.TryParse(value, out uint uintDesigClr))
                {
                    pinDesig.SetState_Designator_CustomColor(uintDesigClr);
                }
                break;

            // Harness connectors and connector-type objects apply control strings to their current
            // text. Ports and basic entries take the raw value, and only when their harness type
            // is not inferred. For an inferred port the when clause fails, and matching goes on to
            // the IBasicEntry case.
            case Rt_Schematic.TObjectAttribute.Connector_Type:
                switch (basicContainer)
                {
                    case SCHInterfaces.ISchHarnessConnector harnessConnector:
                        harnessConnector.SetState_HarnessType(useControlStrings ? RtUtilEx.ModifyStringByControlString(harnessConnector.GetState_HarnessType(), value, "", true) : value);
                        break;

                    case SCHInterfaces.IHarnessConnectorType harnessCType:
                        harnessCType.SetState_Text(useControlStrings ? RtUtilEx.ModifyStringByControlString(harnessCType.GetState_Text(), value, "", true) : value);
                        break;

                    case SCHInterfaces.ISchPort schPort when !schPort.GetState_HarnessTypeInferred():
                        schPort.SetState_HarnessType(value);
                        break;

                    case SCHInterfaces.IBasicEntry basicEntry when !basicEntry.GetState_HarnessTypeInferred():
                        basicEntry.SetState_HarnessType(value);
                        break;
                }
                break;

            // The position is converted to coordinate units before
            // SetState_PrimaryConnectionPosition.
            case Rt_Schematic.TObjectAttribute.Connector_Position:
                if (basicContainer is SCHInterfaces.ISchHarnessConnector connector && UnitConverter.StringToCoordUnit(value, connector.GetOwnerDocumentUnitSystem(), out int connectorPosition))
                {
                    connector.SetState_PrimaryConnectionPosition(connectorPosition);
                }
                break;

            // Only notes are handled here; the text replaces the author as given.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_Author:
                if (basicContainer is SCHInterfaces.INote note)
                {
                    note.SetState_Author(value);
                }
                break;

            // Each interface has its own setter. The harness connection point, logical signal and
            // no-connect store the entered name through SetState_Text. The first case that matches
            // decides, so a type implementing more than one of these interfaces follows the
            // earliest one.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_Name:
                switch (basicContainer)
                {
                    case SCHInterfaces.IParameterSet parameterSet:
                        parameterSet.SetState_Name(useControlStrings ? RtUtilEx.ModifyStringByControlString(parameterSet.GetState_Name(), value, "", true) : value);
                        break;

                    case SCHInterfaces.ISchPort schPort:
                        schPort.SetState_Name(useControlStrings ? RtUtilEx.ModifyStringByControlString(schPort.GetState_Name(), value, "", true) : value);
                        break;

                    case SCHInterfaces.ISchPin schPin:
                        schPin.SetState_Name(useControlStrings ? RtUtilEx.ModifyStringByControlString(schPin.GetState_Name(), value, "", true) : value);
                        break;

                    case SCHInterfaces.IBasicEntry bEntry:
                        bEntry.SetState_Name(useControlStrings ? RtUtilEx.ModifyStringByControlString(bEntry.GetState_Name(), value, "", true) : value);
                        break;

                    case SCHInterfaces.ISchHarnessLayoutConnectionPoint hLConnectionPoint:
                        hLConnectionPoint.SetState_Text(useControlStrings ? RtUtilEx.ModifyStringByControlString(hLConnectionPoint.GetState_Text(), value, "", true) : value);
                        break;

                    case SCHInterfaces.ISchHarnessLogicalSignal hLSignal:
                        hLSignal.SetState_Text(useControlStrings ? RtUtilEx.ModifyStringByControlString(hLSignal.GetState_Name(), value, "", true) : value);
                        break;

                    case SCHInterfaces.ISchHarnessNoConnect hNoConnect:
                        hNoConnect.SetState_Text(useControlStrings ? RtUtilEx.ModifyStringByControlString(hNoConnect.GetState_Text(), value, "", true) : value);
                        break;
                }
                break;

            // This attribute writes the parameter's name; the ParameterValue attribute below
            // writes its text.
            case Rt_Schematic.TObjectAttribute.Parameter:
                if (basicContainer is SCHInterfaces.ISchParameter sParameter)
                {
                    sParameter.SetState_Name(useControlStrings ? RtUtilEx.ModifyStringByControlString(sParameter.GetState_Name(), value, "", true) : value);
                }
                break;

            case Rt_Schematic.TObjectAttribute.eObjectAttribute_ParameterValue:
                if (basicContainer is SCHInterfaces.ISchParameter sP)
                {
                    sP.SetState_Text(useControlStrings ? RtUtilEx.ModifyStringByControlString(sP.GetState_Text(), value, "", true) : value);
                }
                break;

            // This case edits the vertex at the polygon's selected index. The vertex is read, only
            // its X is replaced, and it is written back with SetState_Vertex, so Y is kept. A
            // selected index of 0 leaves the polygon unchanged.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_SelectedVertex_X:
                if (basicContainer is SCHInterfaces.IPolygon polygonX && UnitConverter.StringToCoordUnit(value, polygonX.GetOwnerDocumentUnitSystem(), out int coordVertexX))
                {
                    int index = polygonX.GetState_SelectedVertexIndex();

                    if (index == 0)
                    {
                        // This break leaves the outer switch section, so the vertex write below is
                        // skipped.
                        break;
                    }

                    rt_basic.TLocation loc = polygonX.GetState_Vertex(index);
                    loc.X = coordVertexX;
                    polygonX.SetState_Vertex(index, loc);
                }
                break;

            // Same as the selected-vertex X case, but replacing Y.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_SelectedVertex_Y:
                if (basicContainer is SCHInterfaces.IPolygon polygonY && UnitConverter.StringToCoordUnit(value, polygonY.GetOwnerDocumentUnitSystem(), out int coordVertexY))
                {
                    int index = polygonY.GetState_SelectedVertexIndex();

                    if (index == 0)
                    {
                        break;
                    }

                    rt_basic.TLocation loc = polygonY.GetState_Vertex(index);
                    loc.Y = coordVertexY;
                    polygonY.SetState_Vertex(index, loc);
                }
                break;

            // Two indices are involved: SelectedVertexIndex2 names the vertex to edit, but the
            // edit also requires SelectedVertexIndex to be non-zero. Example: with indices 3 and
            // 5, vertex 5 gets the new X; if either index is 0, nothing changes.
            case Rt_Schematic.TObjectAttribute.Polyline_Vertex_X:
                if (basicContainer is SCHInterfaces.IPolygon polylinePolygonX && UnitConverter.StringToCoordUnit(value, polylinePolygonX.GetOwnerDocumentUnitSystem(), out int coordPolylineVertexX))
                {
                    int index = polylinePolygonX.GetState_SelectedVertexIndex2();

                    if (polylinePolygonX.GetState_SelectedVertexIndex() == 0 || 
                        index == 0)
                    {
                        break;
                    }

                    rt_basic.TLocation loc = polylinePolygonX.GetState_Vertex(index);
                    loc.X = coordPolylineVertexX;
                    polylinePolygonX.SetState_Vertex(index, loc);
                }
                break;

            // Y counterpart of the polyline X case, with the same two-index check.
            case Rt_Schematic.TObjectAttribute.Polyline_Vertex_Y:
                if (basicContainer is SCHInterfaces.IPolygon polylinePolygonY && UnitConverter.StringToCoordUnit(value, polylinePolygonY.GetOwnerDocumentUnitSystem(), out int coordPolylineVertexY))
                {
                    int index = polylinePolygonY.GetState_SelectedVertexIndex2();

                    if (polylinePolygonY.GetState_SelectedVertexIndex() == 0 ||
                        index == 0)
                    {
                        break;
                    }

                    rt_basic.TLocation loc = polylinePolygonY.GetState_Vertex(index);
                    loc.Y = coordPolylineVertexY;
                    polylinePolygonY.SetState_Vertex(index, loc);
                }
                break;

            // Port width and height are coordinate values converted in the port's document unit
            // system.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_Width:
                if (basicContainer is SCHInterfaces.ISchPort portWidth && UnitConverter.StringToCoordUnit(value, portWidth.GetOwnerDocumentUnitSystem(), out int portCoordinateWidth))
                {
                    portWidth.SetState_Width(portCoordinateWidth);
                }
                break;

            case Rt_Schematic.TObjectAttribute.eObjectAttribute_Height:
                if (basicContainer is SCHInterfaces.ISchPort portHeight && UnitConverter.StringToCoordUnit(value, portHeight.GetOwnerDocumentUnitSystem(), out int portCoordinateHeight))
                {
                    portHeight.SetState_Height(portCoordinateHeight);
                }
                break;

            // Unlike Pin_Length below, this attribute takes bare integer text without unit
            // conversion and writes the pin width. Anything int.TryParse rejects is ignored.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinLength:
                if (basicContainer is SCHInterfaces.ISchPin pinWidth && int.TryParse(value, out int widthPin))
                {
                    pinWidth.SetState_Width(widthPin);
                }
                break;

            // Pin length itself goes through unit conversion and SetState_PinLength.
            case Rt_Schematic.TObjectAttribute.Pin_Length:
                if (basicContainer is SCHInterfaces.ISchPin pinLength && UnitConverter.StringToCoordUnit(value, pinLength.GetOwnerDocumentUnitSystem(), out int widthLength))
                {
                    pinLength.SetState_PinLength(widthLength);
                }
                break;

            // Package length is likewise converted to coordinate units.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinPackageLength:
                if (basicContainer is SCHInterfaces.ISchPin pinPackageLength && UnitConverter.StringToCoordUnit(value, pinPackageLength.GetOwnerDocumentUnitSystem(), out int widthPackageLength))
                {
                    pinPackageLength.SetState_PinPackageLength(widthPackageLength);
                }
                break;

            // The text is treated as picoseconds: it is cleaned, parsed as a double and scaled by
            // 1e-12 before storage.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinPropagationDelay:
                if (basicContainer is SCHInterfaces.ISchPin pinDelay)
                {
                    // Lower-casing first makes the removal of "ps" case-insensitive, and every
                    // space and every "ps" anywhere in the text is removed. Example: "150 PS"
                    // becomes "150", which is stored as 1.5e-10.
                    value = value.ToLowerInvariant().Replace(" ", string.Empty).Replace("ps", string.Empty);

                    // Unlike other cases, a failed parse is not skipped: the delay is set to 0. So
                    // text such as "1.5ns", which still contains letters after cleaning, writes a
                    // delay of 0.
                    if (!double.TryParse(value, out double delay))
                    {
                        delay = 0d;
                    }

                    pinDelay.SetState_PropagationDelay(delay * 1e-12);
                }
                break;

            // The inner-edge value is written as the pin name's horizontal margin, and the
            // outer-edge value below as the designator's horizontal margin, both after unit
            // conversion.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinIeeeSymbolInnerEdge:
                if (basicContainer is SCHInterfaces.ISchPin pinInnerEdge && UnitConverter.StringToCoordUnit(value, pinInnerEdge.GetOwnerDocumentUnitSystem(), out int widthInnerEdge))
                {
                    pinInnerEdge.SetState_Name_CustomPosition_HorizontalMargin(widthInnerEdge);
                }
                break;

            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinIeeeSymbolOuterEdge:
                if (basicContainer is SCHInterfaces.ISchPin pinOuterEdge && UnitConverter.StringToCoordUnit(value, pinOuterEdge.GetOwnerDocumentUnitSystem(), out int widthOuterEdge))
                {
                    pinOuterEdge.SetState_Designator_CustomPosition_HorizontalMargin(widthOuterEdge);
                }
                break;

            // The vertical margins for the pin name and designator are also converted coordinate
            // values.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomPosition_VerticalMargin:
                if (basicContainer is SCHInterfaces.ISchPin pinNameVertical && UnitConverter.StringToCoordUnit(value, pinNameVertical.GetOwnerDocumentUnitSystem(), out int nameVerticalMargin))
                {
                    pinNameVertical.SetState_Name_CustomPosition_VerticalMargin(nameVerticalMargin);
                }
                break;

            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_VerticalMargin:
                if (basicContainer is SCHInterfaces.ISchPin pinDesigVertical && UnitConverter.StringToCoordUnit(value, pinDesigVertical.GetOwnerDocumentUnitSystem(), out int designatorVerticalMargin))
                {
                    pinDesigVertical.SetState_Designator_CustomPosition_VerticalMargin(designatorVerticalMargin);
                }
                break;

            // The default value and, further down, the hidden net name replace the stored text as
            // given, ignoring useControlStrings.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDefaultValue:
                if (basicContainer is SCHInterfaces.ISchPin pinDefault)
                {
                    pinDefault.SetState_DefaultValue(value);
                }
                break;

            // Description maps to a different setter per type: pin description, component
            // description or reuse-block description.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_Description:
                switch (basicContainer)
                {
                    case SCHInterfaces.ISchPin pinDescr:
                        pinDescr.SetState_Description(useControlStrings ? RtUtilEx.ModifyStringByControlString(pinDescr.GetState_Description(), value, "", true) : value);
                        break;

                    case SCHInterfaces.ISchComponent component:
                        component.SetState_ComponentDescription(useControlStrings ? RtUtilEx.ModifyStringByControlString(component.GetState_ComponentDescription(), value, "", true) : value);
                        break;

                    case SCHInterfaces.ISchReuseBlockImplementation schReuse:
                        schReuse.SetState_BlockDescription(useControlStrings ? RtUtilEx.ModifyStringByControlString(schReuse.GetState_BlockDescription(), value, "", true) : value);
                        break;
                }
                break;

            // The pin designator and the three swap-ID fields follow the common text pattern, with
            // control strings applied to the current value.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator:
                if (basicContainer is SCHInterfaces.ISchPin pinDesignator)
                {
                    pinDesignator.SetState_Designator(useControlStrings ? RtUtilEx.ModifyStringByControlString(pinDesignator.GetState_Designator(), value, "", true) : value);
                }
                break;

            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinSwapId_Pin:
                if (basicContainer is SCHInterfaces.ISchPin pinSwapIDPin)
                {
                    pinSwapIDPin.SetState_SwapIdPin(useControlStrings ? RtUtilEx.ModifyStringByControlString(pinSwapIDPin.GetState_SwapIdPin(), value, "", true) : value);
                }
                break;

            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinSwapId_Part:
                if (basicContainer is SCHInterfaces.ISchPin pinSwapIDPart)
                {
                    pinSwapIDPart.SetState_SwapIdPart(useControlStrings ? RtUtilEx.ModifyStringByControlString(pinSwapIDPart.GetState_SwapIdPart(), value, "", true) : value);
                }
                break;

            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinSwapId_PartPin:
                if (basicContainer is SCHInterfaces.ISchPin pinSwapIDPartPin)
                {
                    pinSwapIDPartPin.SetState_SwapIdPartPin(useControlStrings ? RtUtilEx.ModifyStringByControlString(pinSwapIDPartPin.GetState_SwapIdPartPin(), value, "", true) : value);
                }
                break;

            case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinHiddenNetName:
                if (basicContainer is SCHInterfaces.ISchPin pinHNetName)
                {
                    pinHNetName.SetState_HiddenNetName(value);
                }
                break;

            // Round-rectangle corner radii are set separately for X and Y, each after unit
            // conversion.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusX:
                if (basicContainer is SCHInterfaces.IRoundRectangle roundCornerXRadius && UnitConverter.StringToCoordUnit(value, roundCornerXRadius.GetOwnerDocumentUnitSystem(), out int coordinateXRadius))
                {
                    roundCornerXRadius.SetState_CornerXRadius(coordinateXRadius);
                }
                break;

            case Rt_Schematic.TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusY:
                if (basicContainer is SCHInterfaces.IRoundRectangle roundCornerYRadius && UnitConverter.StringToCoordUnit(value, roundCornerYRadius.GetOwnerDocumentUnitSystem(), out int coordinateYRadius))
                {
                    roundCornerYRadius.SetState_CornerYRadius(coordinateYRadius);
                }
                break;

            // The FileName attribute writes the component's library reference.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_FileName:
                if (basicContainer is SCHInterfaces.ISchComponent compFileName)
                {
                    compFileName.SetState_LibReference(useControlStrings ? RtUtilEx.ModifyStringByControlString(compFileName.GetState_LibReference(), value, "", true) : value);
                }
                break;

            // The designator is a separate object returned by the component. Its text is changed
            // in place, and the component is not given a new designator object.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_Designator:
                if (basicContainer is SCHInterfaces.ISchComponent compDesig)
                {
                    SCHInterfaces.IDesignator compDesigObj = compDesig.GetState_Designator();
                    compDesigObj.SetState_Text(useControlStrings ? RtUtilEx.ModifyStringByControlString(compDesigObj.GetState_Text(), value, "", true) : value);
                }
                break;

            // The same in-place designator text edit applies to any IDesignatorOwner.
            case Rt_Schematic.TObjectAttribute.Harness_Designator:
                if (basicContainer is SCHInterfaces.IDesignatorOwner designatorOwner)
                {
                    SCHInterfaces.IDesignator ownerDesigObj = designatorOwner.GetState_Designator();
                    ownerDesigObj.SetState_Text(useControlStrings ? RtUtilEx.ModifyStringByControlString(ownerDesigObj.GetState_Text(), value, "", true) : value);
                }
                break;

            // Library components are tested first. The break inside the if keeps a library
            // component from also being handled as a schematic block.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_ObjectId:
                if (basicContainer is SCHInterfaces.ISchLibraryComponent libComp)
                {
                    libComp.SetState_DesignItemId(useControlStrings ? RtUtilEx.ModifyStringByControlString(libComp.GetState_DesignItemId(), value, "", true) : value);
                    break;
                }
                if (basicContainer is SCHInterfaces.ISchSchematicBlock schBlock)
                {
                    schBlock.SetState_DesignItemId(useControlStrings ? RtUtilEx.ModifyStringByControlString(schBlock.GetState_DesignItemId(), value, "", true) : value);
                }
                break;

            // Comments are written raw into the component's comment object, with no control-string
            // handling.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_Comment:
                if (basicContainer is SCHInterfaces.ISchComponent compComment)
                {
                    compComment.GetState_Comment().SetState_Text(value);
                }
                break;

            // Harness comments go through the Rt_Schematic.ISch_HarnessDesignatorAndCommentOwner
            // interface, and its SchComment object is edited in place.
            case Rt_Schematic.TObjectAttribute.Harness_Comment:
                if (basicContainer is Rt_Schematic.ISch_HarnessDesignatorAndCommentOwner harnessCommentOwner)
                {
                    harnessCommentOwner.GetState_SchComment().SetState_Text(value);
                }
                break;

            // Switches the current PCBLIB implementation to the named model. The order matters:
            // the previously current one is cleared first, so it is not left current alongside the
            // new one. The named implementation is then found or created and marked current, and
            // ValidateImplementationsCurrentState runs last. If the named model was already
            // current, it is cleared and then set again.
            case Rt_Schematic.TObjectAttribute.Model_Name:
                if (basicContainer is SCHInterfaces.ISchComponent compModelType)
                {
                    // The ?. makes this step do nothing when no PCBLIB implementation is currently
                    // marked.
                    compModelType.GetState_ImplementationCurrentByModelType("PCBLIB")?.SetState_IsCurrent(false);

                    // An existing implementation with this name and type is reused; only if none
                    // is found is a new one added, with an empty third argument. schImpl is
                    // nullable, so a null result skips the SetState_IsCurrent call.
                    SCHInterfaces.IImplementation? schImpl = compModelType.GetState_ImplementationByModelNameAndType(value, "PCBLIB") ?? compModelType.AddImplementation(value, "PCBLIB", string.Empty);

                    schImpl?.SetState_IsCurrent(true);

                    compModelType.ValidateImplementationsCurrentState();
                }
                break;

            // The source library name and database table name replace the stored text as given.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_SchComponentLibraryName:
                if (basicContainer is SCHInterfaces.ISchComponent compSourceLibName)
                {
                    compSourceLibName.SetState_SourceLibraryName(value);
                }
                break;

            case Rt_Schematic.TObjectAttribute.eObjectAttribute_DatabaseTableName:
                if (basicContainer is SCHInterfaces.ISchComponent compTableName)
                {
                    compTableName.SetState_DatabaseTableName(value);
                }
                break;

            // The sheet name is stored on a separate sheet-name object of the symbol and is edited
            // in place.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_SheetName:
                if (basicContainer is SCHInterfaces.ISchSheetSymbol sheetName)
                {
                    sheetName.GetState_SheetName().SetState_Text(value);
                }
                break;

            // The scale factor must be plain integer text; anything else is ignored.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_SymbolScaleFactor:
                if (basicContainer is SCHInterfaces.ISymbol symbol && int.TryParse(value, out int scaleFactor))
                {
                    symbol.SetState_ScaleFactor(scaleFactor);
                }
                break;

            // Distance from top is a coordinate converted with the entry's document unit system.
            case Rt_Schematic.TObjectAttribute.eObjectAttribute_SheetEntryDistanceFromTop:
                if (basicContainer is SCHInterfaces.IBasicEntry basicEntryTop && UnitConverter.StringToCoordUnit(value, basicEntryTop.GetOwnerDocumentUnitSystem(), out int coordinateEntry))
                {
                    basicEntryTop.SetState_DistanceFromTop(coordinateEntry);
                }
                break;
        }
    }
}
