/*
 * Reads one property of a schematic object and returns it as a single Int32. The attribute picks a
 * case in one switch. Inside that case a chain of `is` pattern tests tries candidate interfaces in
 * a fixed order, and the first interface that matches supplies the value. That value becomes an
 * Int32 in one of three ways: an explicit cast, the true-to-1 and false-to-0 rule, or one of the
 * helpers for justification, IEEE pin symbols or selected polygon vertices. The method keeps no
 * state of its own and assigns nothing, so its calls need no particular order and may repeat
 * freely.
 */
using Rt_Schematic;
using Ec_CoreInterfaces;
using System;
using Ec_Element;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Utils.ExploreObjects
{
    public static partial class ExploreObjectsImplementation
    {
        /// <summary>
        /// Returns one property of a schematic object as a 32-bit integer so an inspector can show
        /// and compare any object's values the same way. Flags map to 1 for true and 0 for false,
        /// and enum values map to their underlying integer. An attribute the object's kind does not
        /// carry gives 0, and so does an attribute with no case here. So 0 can mean "absent" as
        /// well as a real zero, false, or the first enum member, and callers cannot tell these
        /// apart. Within each case the type tests run in order and the first match wins. Moving a
        /// test changes the result for any object that implements more than one of the tested
        /// interfaces.
        /// </summary>
        public static System.Int32 GetOrdinalAttribute(IBasicContainer basicContainer, TObjectAttribute attribute)
        {
            // Every case ends in a return, so no case falls through into the next one. A null
            // container fails every `is` test and gives 0 in most cases. The ObjectId and IsActive
            // cases call members on the container with no test first, so a null container throws a
            // NullReferenceException there instead of returning 0.
            switch( attribute )
            {
                // Every container has an object id, so this cast needs no type test. Ids above
                // Int32.MaxValue would not fit the returned Int32.
                case TObjectAttribute.eObjectAttribute_ObjectId: return (System.Int32) basicContainer.GetState_ObjectId();
                // IGraphicalObject is tested before the harness wire data interface. An object
                // that implements both reports its graphical color.
                case TObjectAttribute.eObjectAttribute_Color:
                {
                    // Color is tested against IGraphicalObject first, so graphical objects always
                    // answer from there.
                    if (basicContainer is IGraphicalObject altObject)
                    {
                        // The successful `is` test binds the container to a typed local. The color
                        // getter's result then becomes the method's Int32 result through an
                        // explicit cast, the same pattern every enum and color branch below uses.
                        return (System.Int32) altObject.GetState_Color();
                    }

                    // This branch is reached only by containers that are not IGraphicalObject. So
                    // harness wire data supplies a color just for objects outside the graphical
                    // family.
                    if (basicContainer is ISchHarnessWireData schHarnessWireData)
                    {
                        return ( System.Int32 ) schHarnessWireData.GetState_Color();
                    }
                    // Neither color source matched. A real color of 0 and a missing color both
                    // come back as 0.
                    return 0;
                }
                // Each kind exposes its text color through its own getter, so the kinds are tested
                // one by one. The harness no-connect reports its display color here because that
                // is the only color getter this code uses for it.
                case TObjectAttribute.eObjectAttribute_TextColor:
                {
                    // Basic entries are tested first. An entry that also implements a text frame,
                    // port, layout label, no-connect or functional block reports the entry's own
                    // text color.
                    if (basicContainer is IBasicEntry basicEntry)
                    {
                        return ( System.Int32 ) basicEntry.GetState_TextColor();
                    }

                    // Text frames are reached only after the basic entry test has failed.
                    if (basicContainer is ITextFrame textFrame)
                    {
                        return ( System.Int32 ) textFrame.GetState_TextColor();
                    }

                    // Ports come third, after entries and text frames.
                    if (basicContainer is ISchPort schPort)
                    {
                        return ( System.Int32 ) schPort.GetState_TextColor();
                    }

                    if (basicContainer is ISchHarnessLayoutLabel schHarnessLayoutLabel)
                    {
                        return ( System.Int32 ) schHarnessLayoutLabel.GetState_TextColor();
                    }

                    // For this kind the value comes from GetState_DisplayColor rather than a text
                    // color getter.
                    if (basicContainer is ISchHarnessNoConnect schHarnessNoConnect)
                    {
                        return ( System.Int32 ) schHarnessNoConnect.GetState_DisplayColor();
                    }

                    // Functional blocks are tested last of the six kinds. A block that also
                    // matches any earlier interface reports that earlier kind's color instead.
                    if (basicContainer is ISchFunctionalBlock schFunctionalBlock)
                    {
                        return (System.Int32) schFunctionalBlock.GetState_TextColor();
                    }
                    // None of the six text-color sources matched, so the result is 0.
                    return 0;
                }
                // Area color has a single source here, the graphical object. Every other kind
                // gives 0, and so does a graphical object whose area color is 0.
                case TObjectAttribute.eObjectAttribute_AreaColor:
                {
                    if (basicContainer is IGraphicalObject graphicalObject)
                    {
                        return ( System.Int32 ) graphicalObject.GetState_AreaColor();
                    }
                    return 0;
                }
                // The X and Y cases each read the location separately. Location is only available
                // on IGraphicalObject, and other kinds give 0.
                case TObjectAttribute.eObjectAttribute_LocationX:
                {
                    if (basicContainer is IGraphicalObject graphicalObject)
                    {
                        // X is taken from the returned location, so a location of (100, 200) gives
                        // 100 here. The Y case makes its own GetState_Location call, so X and Y
                        // describe the same point only if the object does not move between the two
                        // calls.
                        return graphicalObject.GetState_Location().X;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_LocationY:
                {
                    if (basicContainer is IGraphicalObject graphicalObject)
                    {
                        // For the same location of (100, 200), this gives 200.
                        return graphicalObject.GetState_Location().Y;
                    }
                    return 0;
                }
                // Each corner source is tried in order: a line's corner, a rectangle's corner, a
                // size-derived corner, then a schematic block's corner.
                case TObjectAttribute.eObjectAttribute_CornerLocationX:
                {
                    // Lines are tested before rectangles. An object implementing both reports the
                    // line's corner.
                    if (basicContainer is ISchLine schLine)
                    {
                        return schLine.GetState_Corner().X;
                    }

                    if (basicContainer is IRectangle rectangle)
                    {
                        // Rectangles come second, so their stored corner wins over the
                        // size-derived corner below.
                        return rectangle.GetState_Corner().X;
                    }

                    // This kind has no stored corner, so the corner is derived from location plus
                    // size. The tests for ISchLine and IRectangle come first, so an object that
                    // also exposes a stored corner reports that stored value instead of this sum.
                    if (basicContainer is IRectangularEntryContainer rectangularEntryContainer)
                    {
                        // For example, a location X of 100 with XSize 50 reports 150. The sum is
                        // not checked for overflow, so coordinates near the Int32 limit would
                        // wrap.
                        return (rectangularEntryContainer.GetState_Location().X + rectangularEntryContainer.GetState_XSize());
                    }

                    if (basicContainer is ISchSchematicBlock schSchematicBlock)
                    {
                        // Schematic blocks are tried last. A block that also implements one of the
                        // three earlier interfaces reports that interface's corner instead.
                        return schSchematicBlock.GetState_Corner().X;
                    }

                    // No corner source matched. A real corner at X 0 gives the same value.
                    return 0;
                }
                // This uses the same order of sources as the X corner, so both halves of a corner
                // come from the same kind.
                case TObjectAttribute.eObjectAttribute_CornerLocationY:
                {
                    // The Y test order matches the X case exactly. If one list is reordered
                    // without the other, an object implementing two of these kinds could report X
                    // from one kind and Y from another.
                    if (basicContainer is ISchLine schLine)
                    {
                        return schLine.GetState_Corner().Y;
                    }

                    if (basicContainer is IRectangle rectangle)
                    {
                        return rectangle.GetState_Corner().Y;
                    }

                    // The Y corner is location Y minus the height, while the X corner adds the
                    // width. For example, a location of (100, 200) with XSize 50 and YSize 30
                    // gives a corner of (150, 170). Keep the two signs paired with the X case
                    // above, or the reported corner lands on the wrong edge.
                    if (basicContainer is IRectangularEntryContainer rectangularEntryContainer)
                    {
                        return (rectangularEntryContainer.GetState_Location().Y - rectangularEntryContainer.GetState_YSize());
                    }

                    if (basicContainer is ISchSchematicBlock schSchematicBlock)
                    {
                        // Schematic blocks stay last here too, mirroring the X case.
                        return schSchematicBlock.GetState_Corner().Y;
                    }

                    // No source matched, so the result is 0, the same as a corner at Y 0.
                    return 0;
                }
                // Only ports carry auto-size; everything else reports false as 0.
                case TObjectAttribute.eObjectAttribute_AutoSize:
                {
                    if (basicContainer is ISchPort schPort)
                    {
                        // A port with auto-size on gives 1, and one with it off gives 0.
                        return schPort.GetState_AutoSize() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_Width:
                {
                    if (basicContainer is ISchPort schPort)
                    {
                        // Width and Height return the port getters' values with no cast, because
                        // their types convert to Int32 implicitly.
                        return schPort.GetState_Width();
                    }
                    // Containers that are not ports give 0, which a zero-width port also gives.
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_Height:
                {
                    if (basicContainer is ISchPort schPort)
                    {
                        // Height follows the same port-only rule as Width, so any non-port gives 0
                        // for both.
                        return schPort.GetState_Height();
                    }
                    return 0;
                }
                // Arcs are tested before ellipses. An object that is both reports the arc radius.
                case TObjectAttribute.eObjectAttribute_Radius:
                {
                    if (basicContainer is IArc arc)
                    {
                        // For an arc of radius 40 this returns 40, and the ellipse test below is
                        // never reached for that object.
                        return arc.GetState_Radius();
                    }

                    if (basicContainer is IEllipse ellipse)
                    {
                        // This branch is reached only by ellipses that are not arcs.
                        return ellipse.GetState_Radius();
                    }
                    // Neither arc nor ellipse matched, so the radius reads 0.
                    return 0;
                }
                // The six kinds each keep their own solid flag, and the first interface matched
                // supplies it.
                case TObjectAttribute.eObjectAttribute_Solid:
                {
                    if (basicContainer is IPolygon polygon)
                    {
                        // A solid polygon gives 1 and a hollow one gives 0. The hollow result
                        // matches the result for objects of none of the six kinds.
                        return polygon.GetState_IsSolid() ? 1 : 0;
                    }

                    if (basicContainer is IRectangle rectangle)
                    {
                        return rectangle.GetState_IsSolid() ? 1 : 0;
                    }

                    if (basicContainer is IEllipse ellipse)
                    {
                        return ellipse.GetState_IsSolid() ? 1 : 0;
                    }

                    if (basicContainer is IPie pie)
                    {
                        return pie.GetState_IsSolid() ? 1 : 0;
                    }

                    if (basicContainer is ISchSheetSymbol schSheetSymbol)
                    {
                        // Sheet symbols and schematic blocks come after the four plain shapes. A
                        // sheet symbol that is also one of those shapes reports the shape's flag.
                        return schSheetSymbol.GetState_IsSolid() ? 1 : 0;
                    }

                    if (basicContainer is ISchSchematicBlock schSchematicBlock)
                    {
                        return schSchematicBlock.GetState_IsSolid() ? 1 : 0;
                    }
                    // None of the six kinds matched.
                    return 0;
                }
                // The transparency flag is read from the first matching kind, in the order listed.
                case TObjectAttribute.eObjectAttribute_Transparent:
                {
                    if (basicContainer is IPolygon polygon)
                    {
                        // The transparency list has five kinds and differs from Solid's six. Pies
                        // and sheet symbols drop out and the harness layout covering is added. So
                        // a pie that implements none of these five kinds reports 0 here, whatever
                        // its fill.
                        return polygon.GetState_Transparent() ? 1 : 0;
                    }

                    if (basicContainer is IRectangle rectangle)
                    {
                        return rectangle.GetState_Transparent() ? 1 : 0;
                    }

                    if (basicContainer is IEllipse ellipse)
                    {
                        return ellipse.GetState_Transparent() ? 1 : 0;
                    }

                    if (basicContainer is ISchHarnessLayoutCovering schHarnessLayoutCovering)
                    {
                        // The harness covering is reached only after polygon, rectangle and
                        // ellipse have failed.
                        return schHarnessLayoutCovering.GetState_Transparent() ? 1 : 0;
                    }

                    if (basicContainer is ISchSchematicBlock schSchematicBlock)
                    {
                        return schSchematicBlock.GetState_Transparent() ? 1 : 0;
                    }
                    // No transparency source matched, so the result reads as not transparent.
                    return 0;
                }
                // The ellipse is tested before the elliptical arc, so an object implementing both
                // reports the ellipse's secondary radius.
                case TObjectAttribute.eObjectAttribute_SecondaryRadius:
                {
                    if (basicContainer is IEllipse ellipse)
                    {
                        // For an ellipse whose secondary radius is 25 this returns 25.
                        return ellipse.GetState_SecondaryRadius();
                    }

                    if (basicContainer is IEllipticalArc ellipticalArc)
                    {
                        // This branch is reached only by elliptical arcs that are not ellipses.
                        return ellipticalArc.GetState_SecondaryRadius();
                    }
                    // Neither source matched, so the secondary radius reads 0.
                    return 0;
                }
                // IBasicPolyline is tested first, so any object that implements it reports its
                // line style even if it is also a line or a rectangle.
                case TObjectAttribute.eObjectAttribute_LineStyle:
                {
                    if (basicContainer is IBasicPolyline basicPolyline)
                    {
                        // Line style is cast from its enum to the underlying integer. Each branch
                        // casts its own getter's type, so equal numbers from two kinds are equal
                        // only if those enums share a numbering.
                        return (System.Int32) basicPolyline.GetState_LineStyle();
                    }

                    // Blankets are checked second, before lines and rectangles.
                    if (basicContainer is ISchBlanket schBlanket)
                    {
                        return (System.Int32) schBlanket.GetState_LineStyle();
                    }

                    if (basicContainer is ISchLine schLine)
                    {
                        // Lines come third, so a line that also implements IBasicPolyline or
                        // ISchBlanket reports through those earlier branches.
                        return (System.Int32) schLine.GetState_LineStyle();
                    }

                    if (basicContainer is IRectangle rectangle)
                    {
                        return (System.Int32) rectangle.GetState_LineStyle();
                    }

                    if (basicContainer is ISchSchematicBlock schSchematicBlock)
                    {
                        // Schematic blocks are tested last of the five kinds.
                        return (System.Int32) schSchematicBlock.GetState_LineStyle();
                    }
                    // None of the five line-style sources matched.
                    return 0;
                }
                // Only IPolyline carries start and end line shapes and the shape size. Other
                // line-like kinds give 0.
                case TObjectAttribute.eObjectAttribute_StartLineShape:
                {
                    if (basicContainer is IPolyline polyline)
                    {
                        // Start shape, end shape and shape size each run their own IPolyline test
                        // and getter call. A caller that wants all three makes three calls into
                        // this method.
                        return (System.Int32) polyline.GetState_StartLineShape();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_EndLineShape:
                {
                    if (basicContainer is IPolyline polyline)
                    {
                        // The end shape is cast from its enum exactly like the start shape.
                        return (System.Int32) polyline.GetState_EndLineShape();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_LineShapeSize:
                {
                    if (basicContainer is IPolyline polyline)
                    {
                        // Shape size is cast in the same way as the two shape enums. It reads 0
                        // for any object that is not an IPolyline.
                        return (System.Int32) polyline.GetState_LineShapeSize();
                    }
                    return 0;
                }
                // The hidden flag is read from whichever of the five kinds matches first.
                case TObjectAttribute.eObjectAttribute_IsHidden:
                {
                    if (basicContainer is IHarnessConnectorType harnessConnectorType)
                    {
                        // Harness connector types are tested first. One that also implements a
                        // later interface reports its own hidden flag.
                        return harnessConnectorType.GetState_IsHidden() ? 1 : 0;
                    }

                    if (basicContainer is ISchParameter schParameter)
                    {
                        // Parameters come second, before pins and the two sheet text kinds.
                        return schParameter.GetState_IsHidden() ? 1 : 0;
                    }

                    if (basicContainer is ISchPin schPin)
                    {
                        // Pins are tested after parameters. A pin that is also a parameter answers
                        // from the parameter branch.
                        return schPin.GetState_IsHidden() ? 1 : 0;
                    }

                    if (basicContainer is ISheetFileName sheetFileName)
                    {
                        // The sheet file name comes before the sheet name. An object implementing
                        // both reports the file name's flag.
                        return sheetFileName.GetState_IsHidden() ? 1 : 0;
                    }

                    if (basicContainer is ISheetName sheetName)
                    {
                        return sheetName.GetState_IsHidden() ? 1 : 0;
                    }
                    // None of the five kinds matched, so the result reads as not hidden, the same
                    // as a visible object.
                    return 0;
                }
                // The order of these tests decides which orientation is reported when an object
                // implements several of these interfaces. For example, an object that is both
                // ILabel and ISymbol reports the label's orientation.
                case TObjectAttribute.eObjectAttribute_Orientation:
                {
                    if (basicContainer is ILabel label)
                    {
                        // The label's orientation enum is cast to its integer. Every orientation
                        // branch below does the same for its own enum, so equal numbers from
                        // different kinds need not mean the same member.
                        return ( System.Int32 ) label.GetState_Orientation();
                    }

                    // INoERC uses GetOrientation without the GetState_ prefix that the other kinds
                    // use.
                    if (basicContainer is INoERC noERC)
                    {
                        // A no-ERC object that is not a label reaches this second branch.
                        return ( System.Int32 ) noERC.GetOrientation();
                    }

                    if (basicContainer is IParameterSet parameterSet)
                    {
                        // Parameter sets come third and answer only if neither label nor no-ERC
                        // matched.
                        return ( System.Int32 ) parameterSet.GetState_Orientation();
                    }

                    if (basicContainer is ISchPin schPin)
                    {
                        return ( System.Int32 ) schPin.GetState_Orientation();
                    }

                    if (basicContainer is ISchComponent schComponent)
                    {
                        // Components come before symbols. A component that is also a symbol
                        // reports the component's orientation.
                        return ( System.Int32 ) schComponent.GetState_Orientation();
                    }

                    if (basicContainer is ISymbol symbol)
                    {
                        return ( System.Int32 ) symbol.GetState_Orientation();
                    }

                    if (basicContainer is ISchHarnessShield schHarnessShield)
                    {
                        return ( System.Int32 ) schHarnessShield.GetState_Orientation();
                    }

                    if (basicContainer is ISchHarnessTwist schHarnessTwist)
                    {
                        return ( System.Int32 ) schHarnessTwist.GetState_Orientation();
                    }

                    if (basicContainer is ISchImage schImage)
                    {
                        return ( System.Int32 ) schImage.GetState_Orientation();
                    }

                    if (basicContainer is ISchLineView schLineView)
                    {
                        return ( System.Int32 ) schLineView.GetState_Orientation();
                    }

                    if (basicContainer is ISchSchematicBlock schSchematicBlock)
                    {
                        // Schematic blocks are tested last of the eleven kinds.
                        return ( System.Int32 ) schSchematicBlock.GetState_Orientation();
                    }
                    // None of the eleven orientation sources matched, so 0 is returned, the same
                    // as an orientation whose integer is 0.
                    return 0;
                }
                // A label keeps one justification value holding both axes. This case and the
                // vertical case below each take one axis from it through a helper, so they must
                // read the same stored value.
                case TObjectAttribute.TObjectAttribute_Justification:
                {
                    if (basicContainer is ILabel label)
                    {
                        // The helper reduces the combined justification to its horizontal part
                        // only.
                        return GetValueFromHorizontalJustification( label.GetState_Justification() );
                    }
                    // Objects that are not labels give 0 for the horizontal part of the
                    // justification.
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_VerticalJustification:
                {
                    if (basicContainer is ILabel label)
                    {
                        // The helper reduces the combined justification to its vertical part only.
                        return GetValueFromVerticalJustification( label.GetState_Justification() );
                    }
                    // Objects that are not labels give 0 for the vertical part as well, so both
                    // justification attributes read 0 together for every other kind.
                    return 0;
                }
                // Only these four text-bearing kinds expose a horizontal anchor.
                case TObjectAttribute.eObjectAttribute_TextHorizontalAnchor:
                {
                    if (basicContainer is IHarnessConnectorType harnessConnectorType)
                    {
                        // The horizontal anchor enum is cast to its integer. Harness connector
                        // types are tested first among the four kinds.
                        return ( System.Int32 ) harnessConnectorType.GetState_TextHorzAnchor();
                    }

                    if (basicContainer is ISchParameter schParameter)
                    {
                        return ( System.Int32 ) schParameter.GetState_TextHorzAnchor();
                    }

                    if (basicContainer is ISheetFileName sheetFileName)
                    {
                        return ( System.Int32 ) sheetFileName.GetState_TextHorzAnchor();
                    }

                    if (basicContainer is ISheetName sheetName)
                    {
                        return ( System.Int32 ) sheetName.GetState_TextHorzAnchor();
                    }
                    // None of the four anchor sources matched.
                    return 0;
                }
                // Despite the attribute name, this case reports the vertical text anchor. It
                // mirrors the TextHorzAnchor case above and covers the same four kinds in the same
                // order.
                case TObjectAttribute.TObjectAttribute_ShapeAlignments:
                {
                    if (basicContainer is IHarnessConnectorType harnessConnectorType)
                    {
                        // The order here matches the horizontal anchor case, so an object answers
                        // both anchors from the same interface.
                        return ( System.Int32 ) harnessConnectorType.GetState_TextVertAnchor();
                    }

                    if (basicContainer is ISchParameter schParameter)
                    {
                        return ( System.Int32 ) schParameter.GetState_TextVertAnchor();
                    }

                    if (basicContainer is ISheetFileName sheetFileName)
                    {
                        return ( System.Int32 ) sheetFileName.GetState_TextVertAnchor();
                    }

                    if (basicContainer is ISheetName sheetName)
                    {
                        return ( System.Int32 ) sheetName.GetState_TextVertAnchor();
                    }
                    // The same four kinds are absent here as in the horizontal case, so both
                    // anchors read 0 together for any other object.
                    return 0;
                }
                // Text frame, port and harness layout label each keep their own alignment. The
                // first match supplies it.
                case TObjectAttribute.eObjectAttribute_Alignment:
                {
                    if (basicContainer is ITextFrame textFrame)
                    {
                        // Text frames are tested before ports. A text frame that is also a port
                        // reports the text frame's alignment.
                        return ( System.Int32 ) textFrame.GetState_Alignment();
                    }

                    if (basicContainer is ISchPort schPort)
                    {
                        return ( System.Int32 ) schPort.GetState_Alignment();
                    }

                    if (basicContainer is ISchHarnessLayoutLabel schHarnessLayoutLabel)
                    {
                        // Harness layout labels come last of the three alignment kinds.
                        return ( System.Int32 ) schHarnessLayoutLabel.GetState_Alignment();
                    }
                    // None of the three kinds matched, so the alignment reads 0.
                    return 0;
                }
                // Width_1 collects border and line widths from several kinds. The port reports its
                // border width and the harness covering reports its border size here, so the
                // number's meaning depends on the object kind.
                case TObjectAttribute.TObjectAttribute_Width_1:
                {
                    // IRectangle is tested before IRectangularEntryContainer. An object that
                    // implements both reports the rectangle's line width.
                    if (basicContainer is IRectangle rectangle)
                    {
                        return ( System.Int32 ) rectangle.GetState_LineWidth();
                    }

                    if (basicContainer is IRectangularEntryContainer rectangularEntryContainer)
                    {
                        return ( System.Int32 ) rectangularEntryContainer.GetState_LineWidth();
                    }

                    if (basicContainer is IPie pie)
                    {
                        // Pies are tested after both rectangle kinds.
                        return ( System.Int32 ) pie.GetState_LineWidth();
                    }

                    if (basicContainer is ISchPort schPort)
                    {
                        // The port's value comes from GetState_BorderWidth, the only width getter
                        // this case calls on a port.
                        return ( System.Int32 ) schPort.GetState_BorderWidth();
                    }

                    if (basicContainer is ISchBlanket schBlanket)
                    {
                        // Blankets are reached only after rectangles, entry containers, pies and
                        // ports have failed.
                        return ( System.Int32 ) schBlanket.GetState_LineWidth();
                    }

                    if (basicContainer is ISchHarnessLayoutCovering schHarnessLayoutCovering)
                    {
                        // The harness covering's border size is cast the same way as the line
                        // widths above.
                        return ( System.Int32 ) schHarnessLayoutCovering.GetState_BorderSize();
                    }

                    if (basicContainer is ISchSchematicBlock schSchematicBlock)
                    {
                        return ( System.Int32 ) schSchematicBlock.GetState_LineWidth();
                    }
                    // None of the seven Width_1 sources matched.
                    return 0;
                }
                // Width_2 covers a separate set of kinds from Width_1. A given object is expected
                // to answer through only one of these two attributes.
                case TObjectAttribute.TObjectAttribute_Width_2:
                {
                    if (basicContainer is IArc arc)
                    {
                        // Arcs are tested first among the Width_2 kinds. An arc that is also a
                        // polygon or an ellipse reports the arc's line width.
                        return ( System.Int32 ) arc.GetState_LineWidth();
                    }

                    if (basicContainer is IPolygon polygon)
                    {
                        return ( System.Int32 ) polygon.GetState_LineWidth();
                    }

                    if (basicContainer is ISchLine schLine)
                    {
                        return ( System.Int32 ) schLine.GetState_LineWidth();
                    }

                    if (basicContainer is IEllipse ellipse)
                    {
                        return ( System.Int32 ) ellipse.GetState_LineWidth();
                    }

                    if (basicContainer is ISymbol symbol)
                    {
                        // Symbols are tested last of the five Width_2 kinds.
                        return ( System.Int32 ) symbol.GetState_LineWidth();
                    }
                    // None of the Width_2 sources matched, so the line width reads 0.
                    return 0;
                }
                // Only junctions have a size under this attribute.
                case TObjectAttribute.TObjectAttribute_Size:
                {
                    if (basicContainer is IJunction junction)
                    {
                        // The junction's size is cast to Int32, and any other kind gives 0.
                        return ( System.Int32 ) junction.GetState_Size();
                    }
                    return 0;
                }
                // Every graphical object carries the lock flag. Non-graphical containers report 0.
                case TObjectAttribute.eObjectAttribute_Locked:
                {
                    if (basicContainer is IGraphicalObject graphicalObject)
                    {
                        // A graphically locked object gives 1 and an unlocked one gives 0.
                        return graphicalObject.GetState_GraphicallyLocked() ? 1 : 0;
                    }
                    return 0;
                }
                // Every container answers this attribute, so no type test is needed. The value
                // comes from the accessibility state.
                case TObjectAttribute.TObjectAttribute_IsActive:
                {
                    // An accessible container gives 1 and an inaccessible one gives 0. Because
                    // this case does no type test, it never takes the 0 fallback the other cases
                    // share.
                    return basicContainer.GetState_IsAccessible() ? 1 : 0;
                }
                // The show-name flag is read from the first of the four kinds that matches.
                case TObjectAttribute.eObjectAttribute_ShowName:
                {
                    if (basicContainer is ISchParameter schParameter)
                    {
                        // Parameters are tested first, then pins and the two harness kinds.
                        return schParameter.GetState_ShowName() ? 1 : 0;
                    }

                    if (basicContainer is ISchPin schPin)
                    {
                        return schPin.GetState_ShowName() ? 1 : 0;
                    }

                    if (basicContainer is ISchHarnessLayoutConnectionPoint schHarnessLayoutConnectionPoint)
                    {
                        // Layout connection points are checked before harness no-connects.
                        return schHarnessLayoutConnectionPoint.GetState_ShowName() ? 1 : 0;
                    }

                    if (basicContainer is ISchHarnessNoConnect schHarnessNoConnect)
                    {
                        return schHarnessNoConnect.GetState_ShowName() ? 1 : 0;
                    }
                    // None of the four kinds matched, so the result reads as name hidden.
                    return 0;
                }
                // Mirroring is checked on labels, then components, then symbols, in that order.
                case TObjectAttribute.eObjectAttribute_IsMirrored:
                {
                    if (basicContainer is ILabel label)
                    {
                        // For a mirrored label this returns 1, and the component and symbol tests
                        // are skipped.
                        return label.GetState_IsMirrored() ? 1 : 0;
                    }

                    if (basicContainer is ISchComponent schComponent)
                    {
                        return schComponent.GetState_IsMirrored() ? 1 : 0;
                    }

                    if (basicContainer is ISymbol symbol)
                    {
                        return symbol.GetState_IsMirrored() ? 1 : 0;
                    }
                    // Labels, components and symbols all failed, so the result reads as not
                    // mirrored.
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_DesignatorLocked:
                {
                    if (basicContainer is IDesignatorOwner designatorOwner)
                    {
                        // The designator lock comes from the designator owner interface. A
                        // container that does not implement it gives 0, the same as an unlocked
                        // designator.
                        return designatorOwner.GetState_DesignatorLocked() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PartIdLocked:
                {
                    if (basicContainer is ISchComponent schComponent)
                    {
                        // The part id lock is read from components and no other kind.
                        return schComponent.GetState_PartIdLocked() ? 1 : 0;
                    }
                    return 0;
                }
                // The stored PinsMoveable flag is negated, so this reports 1 when the getter
                // returns false.
                case TObjectAttribute.eObjectAttribute_PinsMoveable:
                {
                    if (basicContainer is ISchComponent schComponent)
                    {
                        // A component whose GetState_PinsMoveable returns true gives 0, and one
                        // whose getter returns false gives 1. A non-component also gives 0, so a 0
                        // here does not show whether the object was a component.
                        return !schComponent.GetState_PinsMoveable() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_ImageKeepAspect:
                {
                    if (basicContainer is ISchImage schImage)
                    {
                        // An image that keeps its aspect gives 1.
                        return schImage.GetState_KeepAspect() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_ImageEmbed:
                {
                    if (basicContainer is ISchImage schImage)
                    {
                        // An embedded image gives 1, and a non-image gives 0.
                        return schImage.GetState_EmbedImage() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.TObjectAttribute_TextParameterType:
                {
                    if (basicContainer is ISchParameter schParameter)
                    {
                        // The parameter type enum is cast to its integer.
                        return ( System.Int32 ) schParameter.GetState_ParamType();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_ParameterAllowLibrarySynchronize:
                {
                    if (basicContainer is ISchParameter schParameter)
                    {
                        // The library synchronize flag comes from parameters and no other kind.
                        return schParameter.GetState_AllowLibrarySynchronize() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_ParameterAllowDatabaseSynchronize:
                {
                    if (basicContainer is ISchParameter schParameter)
                    {
                        // The database synchronize flag is read from parameters like the library
                        // flag above, through its own getter.
                        return schParameter.GetState_AllowDatabaseSynchronize() ? 1 : 0;
                    }
                    return 0;
                }
                // Six kinds carry auto-position. The designator is tested first.
                case TObjectAttribute.eObjectAttribute_TextAutoposition:
                {
                    if (basicContainer is IDesignator designator)
                    {
                        // A designator answers first, so one that also implements a later
                        // interface reports the designator's auto-position flag.
                        return designator.GetState_Autoposition() ? 1 : 0;
                    }

                    if (basicContainer is IHarnessConnectorType harnessConnectorType)
                    {
                        return harnessConnectorType.GetState_Autoposition() ? 1 : 0;
                    }

                    if (basicContainer is ISchParameter schParameter)
                    {
                        return schParameter.GetState_Autoposition() ? 1 : 0;
                    }

                    if (basicContainer is ISchPinText schPinText)
                    {
                        // Pin text is tested after parameters and before the two sheet text kinds.
                        return schPinText.GetState_Autoposition() ? 1 : 0;
                    }

                    if (basicContainer is ISheetFileName sheetFileName)
                    {
                        return sheetFileName.GetState_Autoposition() ? 1 : 0;
                    }

                    if (basicContainer is ISheetName sheetName)
                    {
                        return sheetName.GetState_Autoposition() ? 1 : 0;
                    }
                    // None of the six kinds matched, so the result reads as auto-position off.
                    return 0;
                }
                // Width_5 is the pin's own width, kept separate from the port width under Width.
                case TObjectAttribute.TObjectAttribute_Width_5:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The pin width getter converts to Int32 implicitly, so no cast is
                        // written.
                        return schPin.GetState_Width();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinFormalType:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The formal type enum is cast to its integer.
                        return ( System.Int32 ) schPin.GetState_FormalType();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_ShowDesignator:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // A pin that shows its designator gives 1.
                        return schPin.GetState_ShowDesignator() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinElectrical:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The electrical type enum is cast to its integer. A non-pin gives 0,
                        // which may collide with a real electrical type numbered 0.
                        return ( System.Int32 ) schPin.GetState_Electrical();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinLength:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The pin length is returned as its getter gives it, so a getter result of
                        // 30 is reported as 30.
                        return schPin.GetState_PinLength();
                    }
                    return 0;
                }
                // Each pin symbol slot has its own lookup table, and the helper maps the stored
                // symbol through that table. Passing the wrong table for a slot would give an
                // integer from another symbol set.
                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolInner:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The inner slot must pair with IeeeSymbolsInner. The Outer and edge cases
                        // below each pass their own matching table.
                        return GetValueFromIeeeSymbol(schPin.GetState_Symbol_Inner(), RtSchematicExt.IeeeSymbolsInner);
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolOuter:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The outer slot is paired with IeeeSymbolsOuter.
                        return GetValueFromIeeeSymbol(schPin.GetState_Symbol_Outer(), RtSchematicExt.IeeeSymbolsOuter);
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolInnerEdge:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The inner edge slot is paired with IeeeSymbolsInnerEdge.
                        return GetValueFromIeeeSymbol(schPin.GetState_Symbol_InnerEdge(), RtSchematicExt.IeeeSymbolsInnerEdge);
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolOuterEdge:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The outer edge slot is paired with IeeeSymbolsOuterEdge, which completes
                        // the four slot-to-table pairings.
                        return GetValueFromIeeeSymbol(schPin.GetState_Symbol_OuterEdge(), RtSchematicExt.IeeeSymbolsOuterEdge);
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinName_PositionMode:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The pin name's position mode enum is cast to its integer.
                        return ( System.Int32 ) schPin.GetState_Name_PositionMode();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinName_CustomPosition_Margin:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The Margin attribute is answered from the name's horizontal custom
                        // margin getter, returned without a cast.
                        return schPin.GetState_Name_CustomPosition_HorizontalMargin();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationRelative:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The rotation-relative setting for the pin name is cast from its enum.
                        return ( System.Int32 ) schPin.GetState_Name_CustomPosition_RotationRelative();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationAnchor:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The rotation anchor for the pin name is cast from its enum.
                        return ( System.Int32 ) schPin.GetState_Name_CustomPosition_RotationAnchor();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinName_FontMode:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The name font mode enum is cast to its integer.
                        return ( System.Int32 ) schPin.GetState_Name_FontMode();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinName_CustomColor:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The name's custom color is cast to Int32 like the other colors in this
                        // method.
                        return ( System.Int32 ) schPin.GetState_Name_CustomColor();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinDesignator_PositionMode:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The designator attributes from here to the custom color mirror the pin
                        // name group one for one. Each reads the designator-side getter of the
                        // same shape from ISchPin.
                        return ( System.Int32 ) schPin.GetState_Designator_PositionMode();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_Margin:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The designator's horizontal custom margin is returned without a cast,
                        // matching the name's margin case.
                        return schPin.GetState_Designator_CustomPosition_HorizontalMargin();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationRelative:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        return ( System.Int32 ) schPin.GetState_Designator_CustomPosition_RotationRelative();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationAnchor:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        return ( System.Int32 ) schPin.GetState_Designator_CustomPosition_RotationAnchor();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinDesignator_FontMode:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        return ( System.Int32 ) schPin.GetState_Designator_FontMode();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinDesignator_CustomColor:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The designator's custom color is cast like the name's custom color.
                        return ( System.Int32 ) schPin.GetState_Designator_CustomColor();
                    }
                    return 0;
                }
                // Ports and sheet entries share this attribute but carry their own style enums.
                // The integer only means something together with the object kind.
                case TObjectAttribute.TObjectAttribute_Style:
                {
                    if (basicContainer is ISchPort schPort)
                    {
                        // The port's style enum is cast first. A port that is also a sheet entry
                        // never reaches the sheet entry branch.
                        return ( System.Int32 ) schPort.GetState_Style();
                    }

                    if (basicContainer is ISchSheetEntry schSheetEntry)
                    {
                        // Sheet entries cast their own style enum, which is separate from the
                        // port's.
                        return ( System.Int32 ) schSheetEntry.GetState_Style();
                    }
                    return 0;
                }
                // I/O type follows the same port-then-sheet-entry order as Style.
                case TObjectAttribute.eObjectAttribute_PortIOType:
                {
                    if (basicContainer is ISchPort schPort)
                    {
                        // The port's I/O type enum is cast to its integer.
                        return ( System.Int32 ) schPort.GetState_IOType();
                    }

                    if (basicContainer is ISchSheetEntry schSheetEntry)
                    {
                        // The sheet entry's I/O type is reached only for non-ports.
                        return ( System.Int32 ) schSheetEntry.GetState_IOType();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PowerObjectStyle:
                {
                    if (basicContainer is ISchPowerObject schPowerObject)
                    {
                        // The power object style enum is cast to its integer.
                        return ( System.Int32 ) schPowerObject.GetState_Style();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PowerObjectShowNetName:
                {
                    if (basicContainer is ISchPowerObject schPowerObject)
                    {
                        // A power object that shows its net name gives 1.
                        return schPowerObject.GetState_ShowNetName() ? 1 : 0;
                    }
                    return 0;
                }
                // The connector style comes from a getter without the GetState_ prefix.
                case TObjectAttribute.eObjectAttribute_CrossSheetConnectorStyle:
                {
                    if (basicContainer is ICrossSheetConnector iCrossSheetConnector)
                    {
                        // The cross-sheet connector style enum is cast to its integer, and any
                        // other kind gives 0.
                        return (System.Int32) iCrossSheetConnector.GetCrossSheetConnectorStyle(); ;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusX:
                {
                    if (basicContainer is IRoundRectangle roundRectangle)
                    {
                        // The X corner radius is returned as its getter gives it. The Y radius is
                        // read by its own case, which makes a separate call.
                        return roundRectangle.GetState_CornerXRadius();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusY:
                {
                    if (basicContainer is IRoundRectangle roundRectangle)
                    {
                        return roundRectangle.GetState_CornerYRadius();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_SchComponentDisplayMode:
                {
                    if (basicContainer is ISchComponent schComponent)
                    {
                        // The display mode is returned without a cast, so its getter's type
                        // converts to Int32 implicitly.
                        return schComponent.GetState_DisplayMode();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_SchComponentPartId:
                {
                    if (basicContainer is ISchComponent schComponent)
                    {
                        // The value from GetState_CurrentPartID is returned directly, and
                        // non-components give 0.
                        return schComponent.GetState_CurrentPartID();
                    }
                    return 0;
                }
                // Several harness kinds report a component kind here alongside components.
                // Components are tested first.
                case TObjectAttribute.eObjectAttribute_SchComponentKind:
                {
                    if (basicContainer is ISchComponent schComponent)
                    {
                        // Components are tested before the five harness kinds. A harness object
                        // that also implements ISchComponent reports the component kind from that
                        // interface.
                        return ( System.Int32 ) schComponent.GetState_ComponentKind();
                    }

                    if (basicContainer is ISchHarnessWire schHarnessWire)
                    {
                        // Harness wires come first among the harness kinds.
                        return ( System.Int32 ) schHarnessWire.GetState_ComponentKind();
                    }

                    if (basicContainer is ISchHarnessLayoutLabel schHarnessLayoutLabel)
                    {
                        return ( System.Int32 ) schHarnessLayoutLabel.GetState_ComponentKind();
                    }

                    if (basicContainer is ISchHarnessCable schHarnessCable)
                    {
                        return ( System.Int32 ) schHarnessCable.GetState_ComponentKind();
                    }

                    if (basicContainer is ISchHarnessLayoutCovering schHarnessLayoutCovering)
                    {
                        return ( System.Int32 ) schHarnessLayoutCovering.GetState_ComponentKind();
                    }

                    if (basicContainer is ISchHarnessShield schHarnessShield)
                    {
                        return ( System.Int32 ) schHarnessShield.GetState_ComponentKind();
                    }
                    // None of the six kinds matched, so the component kind reads 0.
                    return 0;
                }
                // Components and sheet symbols each keep their own show-hidden-fields flag.
                case TObjectAttribute.TObjectAttribute_ShowHidden:
                {
                    if (basicContainer is ISchComponent schComponent)
                    {
                        // Components are tested before sheet symbols. An object implementing both
                        // reports the component's show-hidden-fields flag.
                        return schComponent.GetState_ShowHiddenFields() ? 1 : 0;
                    }

                    if (basicContainer is ISchSheetSymbol schSheetSymbol)
                    {
                        return schSheetSymbol.GetState_ShowHiddenFields() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.TObjectAttribute_AllPins:
                {
                    if (basicContainer is ISchComponent schComponent)
                    {
                        // The show-hidden-pins flag is read from components and no other kind.
                        return schComponent.GetState_ShowHiddenPins() ? 1 : 0;
                    }
                    return 0;
                }
                // This reads the designator object owned by the container and inverts its hidden
                // flag, so 1 means shown. A null designator from the owner would throw here
                // instead of giving 0.
                case TObjectAttribute.TObjectAttribute_IsDesignatorVisible:
                {
                    if (basicContainer is IDesignatorOwner designatorOwner)
                    {
                        // This is the inverse of the hidden flag: a hidden designator gives 0.
                        return !designatorOwner.GetState_Designator().GetState_IsHidden() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.TObjectAttribute_HarnessSide:
                {
                    if (basicContainer is IBasicEntry basicEntry)
                    {
                        // The side enum from a basic entry is cast to its integer.
                        return ( System.Int32 ) basicEntry.GetState_Side();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_SheetEntryDistanceFromTop:
                {
                    if (basicContainer is IBasicEntry basicEntry)
                    {
                        // The distance from the top is returned as its getter gives it, and it
                        // reads 0 for anything that is not a basic entry.
                        return basicEntry.GetState_DistanceFromTop();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_IeeeSymbol:
                {
                    if (basicContainer is ISymbol symbol)
                    {
                        // The symbol enum is cast to its integer.
                        return ( System.Int32 ) symbol.GetState_Symbol();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_SymbolScaleFactor:
                {
                    if (basicContainer is ISymbol symbol)
                    {
                        // The scale factor is returned as its getter gives it, so 0 here can mean
                        // a non-symbol or a zero scale.
                        return symbol.GetState_ScaleFactor();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_TextFrameWordWrap:
                {
                    if (basicContainer is ITextFrame textFrame)
                    {
                        // A text frame with word wrap on gives 1.
                        return textFrame.GetState_WordWrap() ? 1 : 0;
                    }
                    return 0;
                }
                // An image answers this through its IsSolid flag, and a text frame answers through
                // its own ShowBorder flag.
                case TObjectAttribute.eObjectAttribute_TextFrameShowBorder:
                {
                    if (basicContainer is ISchImage schImage)
                    {
                        // Images are tested before text frames. An object implementing both
                        // reports the image's IsSolid flag.
                        return schImage.GetState_IsSolid() ? 1 : 0;
                    }

                    if (basicContainer is ITextFrame textFrame)
                    {
                        return textFrame.GetState_ShowBorder() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_TextFrameClipToRect:
                {
                    if (basicContainer is ITextFrame textFrame)
                    {
                        // A text frame that clips to its rectangle gives 1.
                        return textFrame.GetState_ClipToRect() ? 1 : 0;
                    }
                    return 0;
                }
                // Collapsed is read from the polygon, rectangle or note interface, whichever
                // matches first.
                case TObjectAttribute.eObjectAttribute_Collapsed:
                {
                    if (basicContainer is ICollapsiblePolygon collapsiblePolygon)
                    {
                        // A collapsed polygon gives 1. Rectangle and note tests follow only when
                        // this one fails.
                        return collapsiblePolygon.GetState_Collapsed() ? 1 : 0;
                    }

                    if (basicContainer is ICollapsibleRectangle collapsibleRectangle)
                    {
                        return collapsibleRectangle.GetState_Collapsed() ? 1 : 0;
                    }

                    if (basicContainer is INote note)
                    {
                        return note.GetState_Collapsed() ? 1 : 0;
                    }
                    // None of the three collapsible kinds matched, so the result reads as not
                    // collapsed.
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_ShowOnlyFirstLine:
                {
                    if (basicContainer is ISchHarnessLayoutLabel schHarnessLayoutLabel)
                    {
                        // A layout label that shows only its first line gives 1.
                        return schHarnessLayoutLabel.GetState_ShowOnlyFirstLine() ? 1 : 0;
                    }
                    return 0;
                }
                // The error kind is an enum that is cast to its integer value.
                case TObjectAttribute.TObjectAttribute_OutputError:
                {
                    if (basicContainer is IGraphicalObject graphicalObject)
                    {
                        // Graphical objects with no error give whatever integer their error enum
                        // uses, which can equal the 0 returned for other kinds.
                        return ( System.Int32 ) graphicalObject.GetState_ErrorKind();
                    }
                    return 0;
                }
                // The vertex comes from a selection helper rather than from a stored property. The
                // result depends on the polygon's current selection state, not only on its
                // geometry.
                case TObjectAttribute.TObjectAttribute_JumpVertexX:
                {
                    if (basicContainer is IPolygon polygon)
                    {
                        // X is taken from the vertex GetSelectedVertex returns. The Y case calls
                        // the helper again, so both halves name one vertex only while the
                        // selection stays unchanged between the calls.
                        return GetSelectedVertex(polygon).X;
                    }
                    return 0;
                }
                case TObjectAttribute.TObjectAttribute_JumpVertexY:
                {
                    if (basicContainer is IPolygon polygon)
                    {
                        // The second GetSelectedVertex call supplies Y for the first jump vertex.
                        return GetSelectedVertex(polygon).Y;
                    }
                    return 0;
                }
                // This reads the second selected vertex through a separate helper, so the two
                // JumpVertex pairs can report different points of the same polygon.
                case TObjectAttribute.TObjectAttribute_JumpVertex2X:
                {
                    if (basicContainer is IPolygon polygon)
                    {
                        // GetSelectedVertex2 supplies the X of the second jump vertex.
                        return GetSelectedVertex2(polygon).X;
                    }
                    return 0;
                }
                case TObjectAttribute.TObjectAttribute_JumpVertex2Y:
                {
                    if (basicContainer is IPolygon polygon)
                    {
                        // The Y of the second jump vertex also comes from a fresh
                        // GetSelectedVertex2 call.
                        return GetSelectedVertex2(polygon).Y;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_UnionIndex:
                {
                    if (basicContainer is IGraphicalObject graphicalObject)
                    {
                        // The union index is returned as its getter gives it, for graphical
                        // objects only.
                        return graphicalObject.GetState_UnionIndex();
                    }
                    return 0;
                }
                case TObjectAttribute.TObjectAttribute_PartUseLocalColors:
                {
                    if (basicContainer is ISchComponent schComponent)
                    {
                        return schComponent.GetState_UseLibraryName() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_UseLibraryName:
                {
                    if (basicContainer is ISch_LibraryComponent schLibraryComponent)
                    {
                        // Library components report their use-library-name flag here.
                        return schLibraryComponent.GetState_UseLibraryName() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_SchComponentUseDBTableName:
                {
                    if (basicContainer is ISchComponent schComponent)
                    {
                        // A component that uses its database table name gives 1.
                        return schComponent.GetState_UseDBTableName() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eobjectAttribute_PrimaryConnectionPosition:
                {
                    if (basicContainer is ISchHarnessConnector schHarnessConnector)
                    {
                        // The primary connection position is returned without a cast.
                        return schHarnessConnector.GetState_PrimaryConnectionPosition();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_HarnessConnectorSide:
                {
                    if (basicContainer is ISchHarnessConnector schHarnessConnector)
                    {
                        // The harness connector's side enum is cast to its integer.
                        return ( System.Int32 ) schHarnessConnector.GetState_Side();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_HideHarnessConnectorType:
                {
                    if (basicContainer is ISchHarnessConnector schHarnessConnector)
                    {
                        // A harness connector that hides its type gives 1.
                        return schHarnessConnector.GetState_HideHarnessConnectorType() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_BusTextStyle:
                {
                    if (basicContainer is IBasicEntry basicEntry)
                    {
                        // The text style enum from a basic entry is cast to its integer.
                        return ( System.Int32 ) basicEntry.GetState_TextStyle();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_ArrowKind:
                {
                    if (basicContainer is ISchSheetEntry schSheetEntry)
                    {
                        // The sheet entry's arrow kind enum is cast to its integer.
                        return ( System.Int32 ) schSheetEntry.GetState_ArrowKind();
                    }
                    return 0;
                }
                case TObjectAttribute.TObjectAttribute_CamEntityStyle:
                {
                    if (basicContainer is IParameterSet parameterSet)
                    {
                        // The parameter set's style enum is cast to its integer.
                        return ( System.Int32 ) parameterSet.GetState_Style();
                    }
                    return 0;
                }
                // The value is the negated suppress-all flag, so 1 means suppress-all is off.
                case TObjectAttribute.TObjectAttribute_Active:
                {
                    if (basicContainer is INoERC noERC)
                    {
                        // A no-ERC object whose GetSuppressAll returns true gives 0, and one
                        // returning false gives 1. Non-no-ERC objects also give 0.
                        return !noERC.GetSuppressAll() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.TObjectAttribute_Upgraded:
                {
                    if (basicContainer is INoERC noERC)
                    {
                        return noERC.GetIsActive() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_NoERCSymbol:
                {
                    if (basicContainer is INoERC noERC)
                    {
                        // The no-ERC symbol enum is cast to its integer.
                        return ( System.Int32 ) noERC.GetSymbol();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinIeeeSymbolLineWidth:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The line width of the pin's IEEE symbol is cast to Int32.
                        return ( System.Int32 ) schPin.GetState_Symbol_LineWidth();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_PinPackageLength:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        // The package length is returned as its getter gives it.
                        return schPin.GetState_PinPackageLength();
                    }
                    return 0;
                }
                case TObjectAttribute.TObjectAttribute_InternalPinIndex:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        return schPin.GetState_Name_CustomPosition_VerticalMargin();
                    }
                    return 0;
                }
                case TObjectAttribute.TObjectAttribute_InternalDesignatorIndex:
                {
                    if (basicContainer is ISchPin schPin)
                    {
                        return schPin.GetState_Designator_CustomPosition_VerticalMargin();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_HarnessConnectionPointStyle:
                {
                    if (basicContainer is ISchHarnessLayoutConnectionPoint schHarnessLayoutConnectionPoint)
                    {
                        // The layout connection point's style enum is cast to its integer.
                        return ( System.Int32 ) schHarnessLayoutConnectionPoint.GetState_Style();
                    }
                    return 0;
                }
                case TObjectAttribute.TObjectAttribute_OutlineView:
                {
                    if (basicContainer is ISchHarnessLayoutConnectionPoint schHarnessLayoutConnectionPoint)
                    {
                        return ( System.Int32 ) schHarnessLayoutConnectionPoint.GetState_BorderColor();
                    }

                    if (basicContainer is ISchHarnessSplice schHarnessSplice)
                    {
                        return ( System.Int32 ) schHarnessSplice.GetState_BorderColor();
                    }

                    if (basicContainer is ISchHarnessWire schHarnessWire)
                    {
                        return ( System.Int32 ) schHarnessWire.GetState_BorderColor();
                    }

                    if (basicContainer is ISchHarnessWireBreak schHarnessWireBreak)
                    {
                        return ( System.Int32 ) schHarnessWireBreak.GetState_BorderColor();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_HarnessNoConnectStyle:
                {
                    if (basicContainer is ISchHarnessNoConnect schHarnessNoConnect)
                    {
                        // The harness no-connect's style enum is cast to its integer.
                        return ( System.Int32 ) schHarnessNoConnect.GetState_Style();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_HarnessShieldStyle:
                {
                    if (basicContainer is ISchHarnessShield schHarnessShield)
                    {
                        // The harness shield's style enum is cast to its integer.
                        return ( System.Int32 ) schHarnessShield.GetState_Style();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_HarnessSpliceStyle:
                {
                    if (basicContainer is ISchHarnessSplice schHarnessSplice)
                    {
                        // The harness splice's style enum is cast to its integer.
                        return ( System.Int32 ) schHarnessSplice.GetState_Style();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_HarnessBrush:
                {
                    if (basicContainer is ISchHarnessLayoutCovering schHarnessLayoutCovering)
                    {
                        // The covering's brush is cast to Int32.
                        return ( System.Int32 ) schHarnessLayoutCovering.GetState_Brush();
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_Thickness:
                {
                    if (basicContainer is ISchHarnessLayoutCovering schHarnessLayoutCovering)
                    {
                        // The covering's thickness is returned without a cast.
                        return schHarnessLayoutCovering.GetState_Thickness();
                    }
                    return 0;
                }
                // The secondary and tertiary colors come from the wire first and then from the
                // wire break interface.
                case TObjectAttribute.TObjectAttribute_InverseWireColor:
                {
                    if (basicContainer is ISchHarnessWire schHarnessWire)
                    {
                        // A harness wire answers first with its secondary color. The wire break
                        // branch is reached only for non-wires.
                        return ( System.Int32 ) schHarnessWire.GetState_SecondaryColor();
                    }

                    if (basicContainer is ISch_HarnessWireBreak schHarnessWireBreak)
                    {
                        return ( System.Int32 ) schHarnessWireBreak.GetState_SecondaryColor();
                    }
                    return 0;
                }
                case TObjectAttribute.TObjectAttribute_InversetWireLengthColor:
                {
                    if (basicContainer is ISchHarnessWire schHarnessWire)
                    {
                        // The tertiary color follows the same wire-first order as the secondary
                        // color, so both come from the same interface.
                        return ( System.Int32 ) schHarnessWire.GetState_TertiaryColor();
                    }

                    if (basicContainer is ISch_HarnessWireBreak schHarnessWireBreak)
                    {
                        return ( System.Int32 ) schHarnessWireBreak.GetState_TertiaryColor();
                    }
                    // Neither wire nor wire break matched, so the tertiary color reads 0.
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_IsLengthSetManually:
                {
                    if (basicContainer is ISch_HarnessBundle schHarnessBundle)
                    {
                        // A bundle whose length was set manually gives 1.
                        return schHarnessBundle.GetState_IsLengthSetManually() ? 1 : 0;
                    }
                    return 0;
                }
                case TObjectAttribute.eObjectAttribute_ShowBreakSymbol:
                {
                    if (basicContainer is ISch_HarnessBundle schHarnessBundle)
                    {
                        // A bundle that shows its break symbol gives 1, and any other kind gives
                        // 0.
                        return schHarnessBundle.GetState_ShowBreakSymbol() ? 1 : 0;
                    }
                    return 0;
                }
                // Any attribute without a case above reports 0, the same value as an absent
                // property.
                default:
                {
                    return 0;
                }
            }
        }
    }
}
