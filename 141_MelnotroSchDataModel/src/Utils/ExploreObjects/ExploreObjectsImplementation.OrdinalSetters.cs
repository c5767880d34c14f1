/*
 * Turns one numeric attribute code and one integer into a single setter call on a schematic
 * object, so a caller can hold every setting as a plain int. SetOrdinalAttribute switches on the
 * code, then probes the object with a chain of 'as' tests and writes through the first interface
 * that matches. On the way it turns the int into a flag, a cast type, a colour, a size or a
 * coordinate. No state is kept between calls: whatever a case needs first, such as the current
 * location, corner, orientation, mirrored state or justification, is read from the object itself
 * just before the write. Justification, pin IEEE symbol and polygon vertex edits are handed to
 * GetHorizontalJustificationFromOrdinalValue, GetVerticalJustificationFromOrdinalValue,
 * GetIeeeSymbolFromOrdinalValue, SetSelectedVertex and SetSelectedVertex2.
 */
namespace Melnotro.Sch.DataModel.Utils.ExploreObjects;

public static partial class ExploreObjectsImplementation
{
    /// <summary>
    /// Applies one integer setting to the selected object. The attribute code chooses the property,
    /// and the object's interfaces choose the setter. An unknown attribute, or an object with none
    /// of the listed interfaces, is ignored. Within a case the interfaces are tested in a fixed
    /// order, and only the first match is updated, so reordering the tests changes which setter
    /// wins when an object implements more than one.
    /// </summary>
    public static void SetOrdinalAttribute(SCHInterfaces.IBasicContainer basicContainer, Rt_Schematic.TObjectAttribute attribute, int value)
    {
        // Every flag setting below treats only exactly 1 as true. Any other value, including 2 or
        // -1, is false, except in the few cases that invert the test with != 1.
        switch (attribute)
        {
            // This case casts straight to the change-notification interface instead of testing
            // with 'as'. The container must implement it, or the cast throws InvalidCastException.
            case (Rt_Schematic.TObjectAttribute)39:
            {
                ((SCHInterfaces.ISchInternalChangeNotification)basicContainer).SetState_IsAccessible(value == 1);
                // Because this cast is unconditional, a null container also fails here. Casting
                // null to an interface gives null, and the call on it then throws
                // NullReferenceException. Every other case tests with 'as', which gives null for a
                // null container, so those cases fall through to their final break and change
                // nothing.
                break;
            }

            // For this attribute an arc is tested before an ellipse. An object that is both gets
            // only the arc radius.
            case (Rt_Schematic.TObjectAttribute)14:
            {
                // 'as' gives null both for an object that is not an arc and for a null container,
                // so in either situation control moves on to the ellipse test.
                SCHInterfaces.IArc? arc = basicContainer as SCHInterfaces.IArc;
                if (arc == null)
                {
                    // Reached only when the object is not an arc. The radius is passed on as the
                    // raw int with no cast and no range handling here, so zero or a negative value
                    // goes to the setter exactly as given.
                    SCHInterfaces.IEllipse? ellipse = basicContainer as SCHInterfaces.IEllipse;
                    if (ellipse == null)
                    {
                        // The object is neither an arc nor an ellipse, so the switch exits and the
                        // object is left as it was.
                        break;
                    }

                    ((SCHInterfaces.IEllipse)ellipse).SetState_Radius(value);
                    break;
                }

                ((SCHInterfaces.IArc)arc).SetState_Radius(value);
                break;
            }

            // Line width is tried on five kinds in this order: arc, polygon, line, ellipse, then
            // symbol. Rectangles, pies, blankets and schematic blocks are not tested here. They
            // take line width in the other line-width case, so sending this code to a rectangle
            // changes nothing.
            case (Rt_Schematic.TObjectAttribute)36:
            {
                SCHInterfaces.IArc? arc1 = basicContainer as SCHInterfaces.IArc;
                if (arc1 == null)
                {
                    // Reached only for non-arcs. An object that is both an arc and a polygon never
                    // gets here, so the polygon setter is skipped for it.
                    SCHInterfaces.IPolygon? polygon = basicContainer as SCHInterfaces.IPolygon;
                    if (polygon == null)
                    {
                        // A line is tried after polygon, so a polygon that also implements
                        // ISchLine gets its width through the polygon setter only.
                        SCHInterfaces.ISchLine? schLine = basicContainer as SCHInterfaces.ISchLine;
                        if (schLine == null)
                        {
                            SCHInterfaces.IEllipse? ellipse1 = basicContainer as SCHInterfaces.IEllipse;
                            if (ellipse1 == null)
                            {
                                // Symbol is the last fallback in the chain. An object that matches
                                // none of the five interfaces leaves the switch without any write.
                                SCHInterfaces.ISymbol? symbol = basicContainer as SCHInterfaces.ISymbol;
                                if (symbol == null)
                                {
                                    break;
                                }

                                ((SCHInterfaces.ISymbol)symbol).SetState_LineWidth((Rt_Schematic.TSize)value);
                                break;
                            }

                            ((SCHInterfaces.IEllipse)ellipse1).SetState_LineWidth((Rt_Schematic.TSize)value);
                            break;
                        }

                        ((SCHInterfaces.ISchLine)schLine).SetState_LineWidth((Rt_Schematic.TSize)value);
                        break;
                    }

                    ((SCHInterfaces.IPolygon)polygon).SetState_LineWidth((Rt_Schematic.TSize)value);
                    break;
                }

                ((SCHInterfaces.IArc)arc1).SetState_LineWidth((Rt_Schematic.TSize)value);
                break;
            }

            // Line style is tried on basic polylines first, then blankets, lines, rectangles and
            // schematic blocks. The int is cast to TLineStyle at the call, and each kind gets the
            // same cast value.
            case (Rt_Schematic.TObjectAttribute)22:
            {
                SCHInterfaces.IBasicPolyline? basicPolyline = basicContainer as SCHInterfaces.IBasicPolyline;
                if (basicPolyline == null)
                {
                    // Reached only when the object is not an IBasicPolyline, so a polyline that is
                    // also a blanket gets its style through the polyline setter alone.
                    SCHInterfaces.ISchBlanket? blanket = basicContainer as SCHInterfaces.ISchBlanket;
                    if (blanket == null)
                    {
                        SCHInterfaces.ISchLine? schLine1 = basicContainer as SCHInterfaces.ISchLine;
                        if (schLine1 == null)
                        {
                            // A rectangle is tested after the line. An object that is both keeps
                            // its rectangle style unchanged and gets the value through the line
                            // setter.
                            SCHInterfaces.IRectangle? rectangle = basicContainer as SCHInterfaces.IRectangle;
                            if (rectangle == null)
                            {
                                SCHInterfaces.ISchSchematicBlock? schSchematicBlock = basicContainer as SCHInterfaces.ISchSchematicBlock;
                                if (schSchematicBlock == null)
                                {
                                    // No listed interface matched, so this code is ignored for the
                                    // object.
                                    break;
                                }

                                ((SCHInterfaces.ISchSchematicBlock)schSchematicBlock).SetState_LineStyle((Rt_Schematic.TLineStyle)value);
                                break;
                            }

                            ((SCHInterfaces.IRectangle)rectangle).SetState_LineStyle((Rt_Schematic.TLineStyle)value);
                            break;
                        }

                        ((SCHInterfaces.ISchLine)schLine1).SetState_LineStyle((Rt_Schematic.TLineStyle)value);
                        break;
                    }

                    ((SCHInterfaces.ISchBlanket)blanket).SetState_LineStyle((Rt_Schematic.TLineStyle)value);
                    break;
                }

                ((SCHInterfaces.IBasicPolyline)basicPolyline).SetState_LineStyle((Rt_Schematic.TLineStyle)value);
                break;
            }

            // Only NoERC objects take these three settings. Any other kind is ignored.
            case (Rt_Schematic.TObjectAttribute)159:
            {
                // The 'as' result is both the test and the target of the write. For any other
                // kind, control skips the block and reaches the trailing break.
                SCHInterfaces.INoERC? nerc = basicContainer as SCHInterfaces.INoERC;
                if (nerc != null)
                {
                    ((SCHInterfaces.INoERC)nerc).SetIsActive(value == 1);
                    break;
                }

                // Both paths end the case here. The inner break only closes the matched path early
                // and adds no other behaviour.
                break;
            }

            // The symbol ordinal is cast straight to TNoERCSymbol. Unlike the pin-symbol cases, it
            // is not looked up in a table first, so the int must already be the symbol's own
            // numeric value.
            case (Rt_Schematic.TObjectAttribute)160:
            {
                // Only NoERC objects are tested. A harness no-connect takes the same TNoERCSymbol
                // cast, but through its own style case, not this one.
                SCHInterfaces.INoERC? nerc1 = basicContainer as SCHInterfaces.INoERC;
                if (nerc1 != null)
                {
                    ((SCHInterfaces.INoERC)nerc1).SetSymbol((Rt_Schematic.TNoERCSymbol)value);
                    break;
                }

                break;
            }

            // The flag is inverted here: value 1 turns suppress-all off, and any other value turns
            // it on.
            case (Rt_Schematic.TObjectAttribute)158:
            {
                SCHInterfaces.INoERC? nerc2 = basicContainer as SCHInterfaces.INoERC;
                // A worked example of the inverted flag: value 0 passes true to SetSuppressAll,
                // value 1 passes false, and value 5 passes true.
                if (nerc2 != null)
                {
                    ((SCHInterfaces.INoERC)nerc2).SetSuppressAll(value != 1);
                    break;
                }

                break;
            }

            // A bus entry is moved to an absolute X and keeps its Y. Other graphical objects are
            // moved by the difference from their current X, with no change to Y. For example, X
            // 100 and value 250 moves the object by 150.
            case (Rt_Schematic.TObjectAttribute)5:
            {
                SCHInterfaces.IBusEntry? entry = basicContainer as SCHInterfaces.IBusEntry;
                if (entry == null)
                {
                    // The location is read through a cast to ISchInternalCore. An object that is a
                    // graphical object but does not also implement that interface makes the cast
                    // throw InvalidCastException, and it is not moved.
                    SCHInterfaces.IGraphicalObject? graphicalObject = basicContainer as SCHInterfaces.IGraphicalObject;
                    if (graphicalObject == null)
                    {
                        // The object is neither a bus entry nor a graphical object, so no move is
                        // made.
                        break;
                    }

                    // The delta is value minus the current X, so the object ends at X = value and
                    // keeps its Y.
                    graphicalObject.MoveByXY(value - ((SCHInterfaces.ISchInternalCore)graphicalObject).GetState_Location().X, 0);
                    break;
                }

                // Because the entry test comes first, an object that is both a bus entry and a
                // graphical object takes this absolute MoveToXY path, not the delta path. Its
                // current Y is read just before the move and passed back unchanged.
                entry.MoveToXY(value, entry.GetState_Location().Y);
                break;
            }

            // This mirrors the X case on the Y axis. For example, Y 400 and value 100 moves the
            // object by -300.
            case (Rt_Schematic.TObjectAttribute)6:
            {
                SCHInterfaces.IBusEntry? entry1 = basicContainer as SCHInterfaces.IBusEntry;
                if (entry1 == null)
                {
                    // The same ISchInternalCore requirement as the X case applies here: without
                    // it, the cast that reads the location throws InvalidCastException.
                    SCHInterfaces.IGraphicalObject? graphicalObject1 = basicContainer as SCHInterfaces.IGraphicalObject;
                    if (graphicalObject1 == null)
                    {
                        break;
                    }

                    // A worked example with a negative target: Y 50 and value -20 give a delta of
                    // -70, leaving the object at Y -20 with X untouched.
                    graphicalObject1.MoveByXY(0, value - ((SCHInterfaces.ISchInternalCore)graphicalObject1).GetState_Location().Y);
                    break;
                }

                // The entry keeps the X it has now and is placed at Y equal to value.
                entry1.MoveToXY(entry1.GetState_Location().X, value);
                break;
            }

            // Only the settings that apply to a graphical object's grouping and lock are set here.
            // Other kinds are ignored.
            case (Rt_Schematic.TObjectAttribute)132:
            {
                // The union index is the raw int, passed unchanged to the setter. Only graphical
                // objects are tested, so other kinds ignore this code.
                SCHInterfaces.IGraphicalObject? graphicalObject2 = basicContainer as SCHInterfaces.IGraphicalObject;
                if (graphicalObject2 != null)
                {
                    ((SCHInterfaces.IGraphicalObject)graphicalObject2).SetState_UnionIndex(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)38:
            {
                // Only the exact value 1 locks the object. Any other value, including 2, is passed
                // as false and unlocks it.
                SCHInterfaces.IGraphicalObject? graphicalObject3 = basicContainer as SCHInterfaces.IGraphicalObject;
                if (graphicalObject3 != null)
                {
                    ((SCHInterfaces.IGraphicalObject)graphicalObject3).SetState_GraphicallyLocked(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)51:
            {
                // This flag and the embed flag apply only to images. A text frame or shape that
                // gets either code is left unchanged.
                SCHInterfaces.ISchImage? image = basicContainer as SCHInterfaces.ISchImage;
                if (image != null)
                {
                    ((SCHInterfaces.ISchImage)image).SetState_KeepAspect(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)98:
            {
                // The style is the int cast to TCrossSheetConnectorStyle, with no lookup. Objects
                // that are not cross-sheet connectors are skipped.
                SCHInterfaces.ICrossSheetConnector? connector = basicContainer as SCHInterfaces.ICrossSheetConnector;
                if (connector != null)
                {
                    ((SCHInterfaces.ICrossSheetConnector)connector).SetCrossSheetConnectorStyle((Rt_Schematic.TCrossSheetConnectorStyle)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)52:
            {
                // Embedding is a plain flag on the image. As with the other flags, only the exact
                // value 1 gives true.
                SCHInterfaces.ISchImage? image1 = basicContainer as SCHInterfaces.ISchImage;
                if (image1 != null)
                {
                    ((SCHInterfaces.ISchImage)image1).SetState_EmbedImage(value == 1);
                    break;
                }

                break;
            }

            // The same attribute means a solid fill for an image and a visible border for a text
            // frame.
            case (Rt_Schematic.TObjectAttribute)122:
            {
                // The image is tested before the text frame, so an object implementing both gets
                // IsSolid and never ShowBorder.
                SCHInterfaces.ISchImage? image2 = basicContainer as SCHInterfaces.ISchImage;
                if (image2 == null)
                {
                    SCHInterfaces.ITextFrame? textFrame = basicContainer as SCHInterfaces.ITextFrame;
                    if (textFrame == null)
                    {
                        break;
                    }

                    ((SCHInterfaces.ITextFrame)textFrame).SetState_ShowBorder(value == 1);
                    break;
                }

                ((SCHInterfaces.ISchImage)image2).SetState_IsSolid(value == 1);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)151:
            {
                // Parameter sets have their own style type, so the int is cast to
                // TParameterSetStyle here rather than to a port or power style.
                SCHInterfaces.IParameterSet? parameterSet = basicContainer as SCHInterfaces.IParameterSet;
                if (parameterSet != null)
                {
                    ((SCHInterfaces.IParameterSet)parameterSet).SetState_Style((Rt_Schematic.TParameterSetStyle)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)29:
            {
                // Orientation is tried across eleven kinds in this order: label, NoERC, parameter
                // set, pin, component, symbol, harness shield, harness twist, image, line view,
                // schematic block. Every path casts the int to TRotationBy90. NoERC is written
                // through SetOrientation rather than SetState_Orientation.
                SCHInterfaces.ILabel? label = basicContainer as SCHInterfaces.ILabel;
                if (label == null)
                {
                    // NoERC is tested second, so a label that is also NoERC is oriented only
                    // through the label setter.
                    SCHInterfaces.INoERC? nerc3 = basicContainer as SCHInterfaces.INoERC;
                    if (nerc3 == null)
                    {
                        SCHInterfaces.IParameterSet? parameterSet1 = basicContainer as SCHInterfaces.IParameterSet;
                        if (parameterSet1 == null)
                        {
                            SCHInterfaces.ISchPin? schPin = basicContainer as SCHInterfaces.ISchPin;
                            if (schPin == null)
                            {
                                // Reaching this test means the object was none of label, NoERC,
                                // parameter set or pin. A component is the only kind in the chain
                                // whose current orientation is compared before writing.
                                SCHInterfaces.ISchComponent? schComponent = basicContainer as SCHInterfaces.ISchComponent;
                                if (schComponent == null)
                                {
                                    SCHInterfaces.ISymbol? symbol1 = basicContainer as SCHInterfaces.ISymbol;
                                    if (symbol1 == null)
                                    {
                                        SCHInterfaces.ISchHarnessShield? schHarnessShield = basicContainer as SCHInterfaces.ISchHarnessShield;
                                        if (schHarnessShield == null)
                                        {
                                            SCHInterfaces.ISchHarnessTwist? schHarnessTwist = basicContainer as SCHInterfaces.ISchHarnessTwist;
                                            if (schHarnessTwist == null)
                                            {
                                                SCHInterfaces.ISchImage? image3 = basicContainer as SCHInterfaces.ISchImage;
                                                if (image3 == null)
                                                {
                                                    SCHInterfaces.ISchLineView? schLineView = basicContainer as SCHInterfaces.ISchLineView;
                                                    if (schLineView == null)
                                                    {
                                                        SCHInterfaces.ISchSchematicBlock? schSchematicBlock1 = basicContainer as SCHInterfaces.ISchSchematicBlock;
                                                        if (schSchematicBlock1 == null)
                                                        {
                                                            // None of the eleven kinds matched, so the
                                                            // orientation code is ignored for this object.
                                                            break;
                                                        }

                                                        ((SCHInterfaces.ISchSchematicBlock)schSchematicBlock1).SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                                                        break;
                                                    }

                                                    ((SCHInterfaces.ISchLineView)schLineView).SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                                                    break;
                                                }

                                                ((SCHInterfaces.ISchImage)image3).SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                                                break;
                                            }

                                            ((SCHInterfaces.ISchHarnessTwist)schHarnessTwist).SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                                            break;
                                        }

                                        ((SCHInterfaces.ISchHarnessShield)schHarnessShield).SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                                        break;
                                    }

                                    ((SCHInterfaces.ISymbol)symbol1).SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                                    break;
                                }

                                // A component is re-oriented only when the requested orientation
                                // differs from the current one, so setting the same value does
                                // nothing.
                                if ((int)schComponent.GetState_Orientation() == value)
                                {
                                    // A worked example: a component at orientation 1 given value 1
                                    // leaves here with no call, while value 3 goes on to
                                    // SetState_Orientation.
                                    break;
                                }

                                ((SCHInterfaces.ISchComponent)schComponent).SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                                break;
                            }

                            ((SCHInterfaces.ISchPin)schPin).SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                            break;
                        }

                        ((SCHInterfaces.IParameterSet)parameterSet1).SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                        break;
                    }

                    ((SCHInterfaces.INoERC)nerc3).SetOrientation((Rt_Schematic.TRotationBy90)value);
                    break;
                }

                ((SCHInterfaces.ILabel)label).SetState_Orientation((Rt_Schematic.TRotationBy90)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)43:
            {
                // Show-name is tried on parameters, pins, harness layout connection points and
                // harness no-connects, in that order. Each takes the same value == 1 flag.
                SCHInterfaces.ISchParameter? parameter = basicContainer as SCHInterfaces.ISchParameter;
                if (parameter == null)
                {
                    SCHInterfaces.ISchPin? schPin1 = basicContainer as SCHInterfaces.ISchPin;
                    if (schPin1 == null)
                    {
                        SCHInterfaces.ISchHarnessLayoutConnectionPoint? connectionPoint = basicContainer as SCHInterfaces.ISchHarnessLayoutConnectionPoint;
                        if (connectionPoint == null)
                        {
                            SCHInterfaces.ISchHarnessNoConnect? schHarnessNoConnect = basicContainer as SCHInterfaces.ISchHarnessNoConnect;
                            if (schHarnessNoConnect == null)
                            {
                                // None of the four kinds matched, so the show-name code has no
                                // effect.
                                break;
                            }

                            ((SCHInterfaces.ISchHarnessNoConnect)schHarnessNoConnect).SetState_ShowName(value == 1);
                            break;
                        }

                        ((SCHInterfaces.ISchHarnessLayoutConnectionPoint)connectionPoint).SetState_ShowName(value == 1);
                        break;
                    }

                    ((SCHInterfaces.ISchPin)schPin1).SetState_ShowName(value == 1);
                    break;
                }

                ((SCHInterfaces.ISchParameter)parameter).SetState_ShowName(value == 1);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)58:
            {
                // Library synchronisation is a parameter-only flag. Any non-parameter object,
                // including a pin, is ignored.
                SCHInterfaces.ISchParameter? parameter1 = basicContainer as SCHInterfaces.ISchParameter;
                if (parameter1 != null)
                {
                    ((SCHInterfaces.ISchParameter)parameter1).SetState_AllowLibrarySynchronize(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)59:
            {
                // The database synchronisation flag is separate from the library one, so each must
                // be sent with its own code to change both.
                SCHInterfaces.ISchParameter? parameter2 = basicContainer as SCHInterfaces.ISchParameter;
                if (parameter2 != null)
                {
                    ((SCHInterfaces.ISchParameter)parameter2).SetState_AllowDatabaseSynchronize(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)26:
            {
                // Hidden is tried on harness connector types, parameters, pins, sheet file names
                // and sheet names, in that order. Here value 1 hides the object. This is the
                // reverse of the designator-visibility case, where value 1 shows.
                SCHInterfaces.IHarnessConnectorType? connectorType = basicContainer as SCHInterfaces.IHarnessConnectorType;
                if (connectorType == null)
                {
                    SCHInterfaces.ISchParameter? parameter3 = basicContainer as SCHInterfaces.ISchParameter;
                    if (parameter3 == null)
                    {
                        SCHInterfaces.ISchPin? schPin2 = basicContainer as SCHInterfaces.ISchPin;
                        if (schPin2 == null)
                        {
                            SCHInterfaces.ISheetFileName? fileName = basicContainer as SCHInterfaces.ISheetFileName;
                            if (fileName == null)
                            {
                                SCHInterfaces.ISheetName? sheetName = basicContainer as SCHInterfaces.ISheetName;
                                if (sheetName == null)
                                {
                                    // No kind in the hidden chain matched, so nothing is hidden or
                                    // shown.
                                    break;
                                }

                                ((SCHInterfaces.ISheetName)sheetName).SetState_IsHidden(value == 1);
                                break;
                            }

                            ((SCHInterfaces.ISheetFileName)fileName).SetState_IsHidden(value == 1);
                            break;
                        }

                        ((SCHInterfaces.ISchPin)schPin2).SetState_IsHidden(value == 1);
                        break;
                    }

                    ((SCHInterfaces.ISchParameter)parameter3).SetState_IsHidden(value == 1);
                    break;
                }

                ((SCHInterfaces.IHarnessConnectorType)connectorType).SetState_IsHidden(value == 1);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)30:
            {
                // Only labels take justification here. The write replaces the whole justification
                // value that the helper returns, which is built from the current value and the
                // ordinal.
                SCHInterfaces.ILabel? label1 = basicContainer as SCHInterfaces.ILabel;
                if (label1 != null)
                {
                    // The stored justification holds both axes. The current value is passed in so
                    // that only the horizontal part is replaced and the vertical part is kept.
                    Rt_Schematic.TTextJustification state_Justification = ((SCHInterfaces.ILabel)label1).GetState_Justification();
                    ((SCHInterfaces.ILabel)label1).SetState_Justification(GetHorizontalJustificationFromOrdinalValue(state_Justification, value));
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)31:
            {
                // Vertical justification needs the current value just as the horizontal case does.
                // Without that read, the helper would have no horizontal part to keep.
                SCHInterfaces.ILabel? label2 = basicContainer as SCHInterfaces.ILabel;
                if (label2 != null)
                {
                    // Only the vertical part of the justification is replaced, and the horizontal
                    // part is kept from the current value.
                    Rt_Schematic.TTextJustification state_Justification1 = ((SCHInterfaces.ILabel)label2).GetState_Justification();
                    ((SCHInterfaces.ILabel)label2).SetState_Justification(GetVerticalJustificationFromOrdinalValue(state_Justification1, value));
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)44:
            {
                // Mirroring is tried on labels, then components, then symbols. Labels and symbols
                // take the target state directly through SetState_IsMirrored. Only components go
                // through the pivot-based Mirror call.
                SCHInterfaces.ILabel? label3 = basicContainer as SCHInterfaces.ILabel;
                if (label3 == null)
                {
                    SCHInterfaces.ISchComponent? schComponent1 = basicContainer as SCHInterfaces.ISchComponent;
                    if (schComponent1 == null)
                    {
                        // Symbols are reached only when the object is neither a label nor a
                        // component, and they take the flag directly.
                        SCHInterfaces.ISymbol? symbol2 = basicContainer as SCHInterfaces.ISymbol;
                        if (symbol2 == null)
                        {
                            break;
                        }

                        ((SCHInterfaces.ISymbol)symbol2).SetState_IsMirrored(value == 1);
                        break;
                    }

                    // Mirror takes a pivot rather than a target state, so it is called only when
                    // the mirrored state must change. The component's own location is the pivot,
                    // so the component flips in place.
                    if (((SCHInterfaces.ISchInternalCore)schComponent1).GetState_IsMirrored() == (value == 1))
                    {
                        // A worked example: a component already mirrored and given value 1 stops
                        // here, and one not mirrored given value 0 also stops. Only a mismatch,
                        // such as mirrored with value 0, reaches the single Mirror call. Both the
                        // state read and the pivot use casts to ISchInternalCore, which throw
                        // InvalidCastException if the component lacks that interface.
                        break;
                    }

                    ((SCHInterfaces.ISchComponent)schComponent1).Mirror(((SCHInterfaces.ISchInternalCore)schComponent1).GetState_Location());
                    break;
                }

                ((SCHInterfaces.ILabel)label3).SetState_IsMirrored(value == 1);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)7:
            {
                // The corner X is tried on lines, rectangles, rectangular entry containers and
                // schematic blocks, in that order. Only the entry container turns the value into a
                // size. The other three store it as a coordinate.
                SCHInterfaces.ISchLine? schLine2 = basicContainer as SCHInterfaces.ISchLine;
                if (schLine2 == null)
                {
                    SCHInterfaces.IRectangle? rectangle1 = basicContainer as SCHInterfaces.IRectangle;
                    if (rectangle1 == null)
                    {
                        // An entry container stores a width, not a corner. The width is value
                        // minus the container's X. For example, location X 100 and value 300 gives
                        // an XSize of 200.
                        SCHInterfaces.IRectangularEntryContainer? entryContainer = basicContainer as SCHInterfaces.IRectangularEntryContainer;
                        // The size is computed from the location read through a cast to
                        // ISchInternalCore, which throws InvalidCastException if the container
                        // lacks that interface. A value left of the location gives a negative
                        // size: location X 100 and value 40 give an XSize of -60.
                        if (entryContainer == null)
                        {
                            SCHInterfaces.ISchSchematicBlock? schSchematicBlock2 = basicContainer as SCHInterfaces.ISchSchematicBlock;
                            if (schSchematicBlock2 == null)
                            {
                                // None of the four kinds matched, so the corner code is ignored.
                                break;
                            }

                            // The corner is read, one axis is changed, and the whole corner is
                            // written back, so the other coordinate keeps its current value.
                            rt_basic.TLocation state_Corner = ((SCHInterfaces.ISchSchematicBlock)schSchematicBlock2).GetState_Corner();
                            state_Corner.X = value;
                            ((SCHInterfaces.ISchSchematicBlock)schSchematicBlock2).SetState_Corner(state_Corner);
                            break;
                        }

                        ((SCHInterfaces.IRectangularEntryContainer)entryContainer).SetState_XSize(value - ((SCHInterfaces.ISchInternalCore)entryContainer).GetState_Location().X);
                        break;
                    }

                    // A worked example: a rectangle with corner (300, 400) given value 350 ends
                    // with corner (350, 400). The Y read from the current corner is written back
                    // with the new X.
                    rt_basic.TLocation state_Corner1 = ((SCHInterfaces.IRectangle)rectangle1).GetState_Corner();
                    state_Corner1.X = value;
                    ((SCHInterfaces.IRectangle)rectangle1).SetState_Corner(state_Corner1);
                    break;
                }

                // Only the corner's X changes. The corner's Y and the start point are left as they
                // are.
                rt_basic.TLocation state_Corner2 = ((SCHInterfaces.ISchLine)schLine2).GetState_Corner();
                state_Corner2.X = value;
                ((SCHInterfaces.ISchLine)schLine2).SetState_Corner(state_Corner2);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)8:
            {
                // This is the Y counterpart of the corner X case, with the same interface order:
                // line, rectangle, entry container, schematic block.
                SCHInterfaces.ISchLine? schLine3 = basicContainer as SCHInterfaces.ISchLine;
                if (schLine3 == null)
                {
                    SCHInterfaces.IRectangle? rectangle2 = basicContainer as SCHInterfaces.IRectangle;
                    if (rectangle2 == null)
                    {
                        // The entry-container arithmetic here uses the opposite operand order from
                        // the X case. The size is location Y minus value, not value minus
                        // location. So a value above the location gives a negative size: location
                        // Y 500 and value 700 give -200.
                        SCHInterfaces.IRectangularEntryContainer? entryContainer1 = basicContainer as SCHInterfaces.IRectangularEntryContainer;
                        if (entryContainer1 == null)
                        {
                            SCHInterfaces.ISchSchematicBlock? schSchematicBlock3 = basicContainer as SCHInterfaces.ISchSchematicBlock;
                            if (schSchematicBlock3 == null)
                            {
                                break;
                            }

                            // For a schematic block, only Y is replaced and the corner's current X
                            // is written back with it.
                            rt_basic.TLocation state_Corner3 = ((SCHInterfaces.ISchSchematicBlock)schSchematicBlock3).GetState_Corner();
                            state_Corner3.Y = value;
                            ((SCHInterfaces.ISchSchematicBlock)schSchematicBlock3).SetState_Corner(state_Corner3);
                            break;
                        }

                        // The Y size is measured from the location's Y down to the value. For
                        // example, location Y 500 and value 200 gives a YSize of 300.
                        rt_basic.TLocation location = ((SCHInterfaces.ISchInternalCore)entryContainer1).GetState_Location();
                        entryContainer1.SetState_YSize(location.Y - value);
                        break;
                    }

                    // A worked example: a rectangle with corner (300, 400) given value 150 ends
                    // with corner (300, 150).
                    rt_basic.TLocation state_Corner4 = ((SCHInterfaces.IRectangle)rectangle2).GetState_Corner();
                    state_Corner4.Y = value;
                    ((SCHInterfaces.IRectangle)rectangle2).SetState_Corner(state_Corner4);
                    break;
                }

                // Only the corner's Y changes, and the corner's X is kept.
                rt_basic.TLocation state_Corner5 = ((SCHInterfaces.ISchLine)schLine3).GetState_Corner();
                state_Corner5.Y = value;
                ((SCHInterfaces.ISchLine)schLine3).SetState_Corner(state_Corner5);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)37:
            {
                // Junction size is the int cast to TSize, and only junctions are tested.
                SCHInterfaces.IJunction? junction = basicContainer as SCHInterfaces.IJunction;
                if (junction != null)
                {
                    ((SCHInterfaces.IJunction)junction).SetState_Size((Rt_Schematic.TSize)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)60:
            {
                // Autoposition is tried on designators, harness connector types, parameters, pin
                // texts, sheet file names and sheet names, in that order. The first match alone
                // gets the flag.
                SCHInterfaces.IDesignator? designator = basicContainer as SCHInterfaces.IDesignator;
                if (designator == null)
                {
                    SCHInterfaces.IHarnessConnectorType? connectorType1 = basicContainer as SCHInterfaces.IHarnessConnectorType;
                    if (connectorType1 == null)
                    {
                        SCHInterfaces.ISchParameter? parameter4 = basicContainer as SCHInterfaces.ISchParameter;
                        if (parameter4 == null)
                        {
                            SCHInterfaces.ISchPinText? schPinText = basicContainer as SCHInterfaces.ISchPinText;
                            if (schPinText == null)
                            {
                                SCHInterfaces.ISheetFileName? fileName1 = basicContainer as SCHInterfaces.ISheetFileName;
                                if (fileName1 == null)
                                {
                                    SCHInterfaces.ISheetName? sheetName1 = basicContainer as SCHInterfaces.ISheetName;
                                    if (sheetName1 == null)
                                    {
                                        // No kind in the autoposition chain matched, so the code
                                        // is ignored.
                                        break;
                                    }

                                    ((SCHInterfaces.ISheetName)sheetName1).SetState_Autoposition(value == 1);
                                    break;
                                }

                                ((SCHInterfaces.ISheetFileName)fileName1).SetState_Autoposition(value == 1);
                                break;
                            }

                            ((SCHInterfaces.ISchPinText)schPinText).SetState_Autoposition(value == 1);
                            break;
                        }

                        ((SCHInterfaces.ISchParameter)parameter4).SetState_Autoposition(value == 1);
                        break;
                    }

                    ((SCHInterfaces.IHarnessConnectorType)connectorType1).SetState_Autoposition(value == 1);
                    break;
                }

                ((SCHInterfaces.IDesignator)designator).SetState_Autoposition(value == 1);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)56:
            {
                // The parameter type is the int cast to TParameterType, written only for
                // parameters.
                SCHInterfaces.ISchParameter? parameter5 = basicContainer as SCHInterfaces.ISchParameter;
                if (parameter5 != null)
                {
                    ((SCHInterfaces.ISchParameter)parameter5).SetState_ParamType((Rt_Schematic.TParameterType)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)32:
            {
                // The horizontal text anchor is tried on harness connector types, parameters,
                // sheet file names and sheet names. The vertical anchor case uses the same four
                // kinds in the same order.
                SCHInterfaces.IHarnessConnectorType? connectorType2 = basicContainer as SCHInterfaces.IHarnessConnectorType;
                if (connectorType2 == null)
                {
                    SCHInterfaces.ISchParameter? parameter6 = basicContainer as SCHInterfaces.ISchParameter;
                    if (parameter6 == null)
                    {
                        SCHInterfaces.ISheetFileName? fileName2 = basicContainer as SCHInterfaces.ISheetFileName;
                        if (fileName2 == null)
                        {
                            SCHInterfaces.ISheetName? sheetName2 = basicContainer as SCHInterfaces.ISheetName;
                            if (sheetName2 == null)
                            {
                                break;
                            }

                            ((SCHInterfaces.ISheetName)sheetName2).SetState_TextHorzAnchor((Rt_Schematic.TTextHorzAnchor)value);
                            break;
                        }

                        ((SCHInterfaces.ISheetFileName)fileName2).SetState_TextHorzAnchor((Rt_Schematic.TTextHorzAnchor)value);
                        break;
                    }

                    ((SCHInterfaces.ISchParameter)parameter6).SetState_TextHorzAnchor((Rt_Schematic.TTextHorzAnchor)value);
                    break;
                }

                ((SCHInterfaces.IHarnessConnectorType)connectorType2).SetState_TextHorzAnchor((Rt_Schematic.TTextHorzAnchor)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)33:
            {
                // This matches the horizontal anchor chain kind for kind. Only the cast target
                // changes, to TTextVertAnchor, so a change to the order in one case should be kept
                // in step with the other.
                SCHInterfaces.IHarnessConnectorType? connectorType3 = basicContainer as SCHInterfaces.IHarnessConnectorType;
                if (connectorType3 == null)
                {
                    SCHInterfaces.ISchParameter? parameter7 = basicContainer as SCHInterfaces.ISchParameter;
                    if (parameter7 == null)
                    {
                        SCHInterfaces.ISheetFileName? fileName3 = basicContainer as SCHInterfaces.ISheetFileName;
                        if (fileName3 == null)
                        {
                            SCHInterfaces.ISheetName? sheetName3 = basicContainer as SCHInterfaces.ISheetName;
                            if (sheetName3 == null)
                            {
                                break;
                            }

                            ((SCHInterfaces.ISheetName)sheetName3).SetState_TextVertAnchor((Rt_Schematic.TTextVertAnchor)value);
                            break;
                        }

                        ((SCHInterfaces.ISheetFileName)fileName3).SetState_TextVertAnchor((Rt_Schematic.TTextVertAnchor)value);
                        break;
                    }

                    ((SCHInterfaces.ISchParameter)parameter7).SetState_TextVertAnchor((Rt_Schematic.TTextVertAnchor)value);
                    break;
                }

                ((SCHInterfaces.IHarnessConnectorType)connectorType3).SetState_TextVertAnchor((Rt_Schematic.TTextVertAnchor)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)15:
            {
                // The solid flag is tried on polygons, rectangles, ellipses, pies, sheet symbols
                // and schematic blocks. Images are not in this list. They take their solid flag
                // through the case shared with the text-frame border.
                SCHInterfaces.IPolygon? polygon1 = basicContainer as SCHInterfaces.IPolygon;
                if (polygon1 == null)
                {
                    SCHInterfaces.IRectangle? rectangle3 = basicContainer as SCHInterfaces.IRectangle;
                    if (rectangle3 == null)
                    {
                        SCHInterfaces.IEllipse? ellipse2 = basicContainer as SCHInterfaces.IEllipse;
                        if (ellipse2 == null)
                        {
                            SCHInterfaces.IPie? pie = basicContainer as SCHInterfaces.IPie;
                            if (pie == null)
                            {
                                SCHInterfaces.ISchSheetSymbol? schSheetSymbol = basicContainer as SCHInterfaces.ISchSheetSymbol;
                                if (schSheetSymbol == null)
                                {
                                    SCHInterfaces.ISchSchematicBlock? schSchematicBlock4 = basicContainer as SCHInterfaces.ISchSchematicBlock;
                                    if (schSchematicBlock4 == null)
                                    {
                                        // None of the six fill-capable kinds matched, so nothing
                                        // is changed.
                                        break;
                                    }

                                    ((SCHInterfaces.ISchSchematicBlock)schSchematicBlock4).SetState_IsSolid(value == 1);
                                    break;
                                }

                                ((SCHInterfaces.ISchSheetSymbol)schSheetSymbol).SetState_IsSolid(value == 1);
                                break;
                            }

                            ((SCHInterfaces.IPie)pie).SetState_IsSolid(value == 1);
                            break;
                        }

                        ((SCHInterfaces.IEllipse)ellipse2).SetState_IsSolid(value == 1);
                        break;
                    }

                    ((SCHInterfaces.IRectangle)rectangle3).SetState_IsSolid(value == 1);
                    break;
                }

                ((SCHInterfaces.IPolygon)polygon1).SetState_IsSolid(value == 1);
                break;
            }

            // The same setting maps to different properties by kind. Ports get a border width,
            // harness coverings get a border size, and the other kinds get a line width.
            case (Rt_Schematic.TObjectAttribute)35:
            {
                // Line width is tried on rectangles, entry containers, pies, ports, blankets,
                // harness coverings and schematic blocks. Arcs, polygons, lines, ellipses and
                // symbols are absent here and are handled by the other line-width case. Sending
                // this code to an arc therefore changes nothing.
                SCHInterfaces.IRectangle? rectangle4 = basicContainer as SCHInterfaces.IRectangle;
                if (rectangle4 == null)
                {
                    SCHInterfaces.IRectangularEntryContainer? entryContainer3 = basicContainer as SCHInterfaces.IRectangularEntryContainer;
                    if (entryContainer3 == null)
                    {
                        SCHInterfaces.IPie? pie1 = basicContainer as SCHInterfaces.IPie;
                        if (pie1 == null)
                        {
                            SCHInterfaces.ISchPort? schPort = basicContainer as SCHInterfaces.ISchPort;
                            if (schPort == null)
                            {
                                // A blanket is reached only after the port test, so a port never
                                // gets the blanket's line-width setter.
                                SCHInterfaces.ISchBlanket? blanket1 = basicContainer as SCHInterfaces.ISchBlanket;
                                if (blanket1 == null)
                                {
                                    SCHInterfaces.ISchHarnessLayoutCovering? layoutCovering = basicContainer as SCHInterfaces.ISchHarnessLayoutCovering;
                                    if (layoutCovering == null)
                                    {
                                        SCHInterfaces.ISchSchematicBlock? schSchematicBlock5 = basicContainer as SCHInterfaces.ISchSchematicBlock;
                                        if (schSchematicBlock5 == null)
                                        {
                                            break;
                                        }

                                        ((SCHInterfaces.ISchSchematicBlock)schSchematicBlock5).SetState_LineWidth((Rt_Schematic.TSize)value);
                                        break;
                                    }

                                    ((SCHInterfaces.ISchHarnessLayoutCovering)layoutCovering).SetState_BorderSize((Rt_Schematic.TSize)value);
                                    break;
                                }

                                ((SCHInterfaces.ISchBlanket)blanket1).SetState_LineWidth((Rt_Schematic.TSize)value);
                                break;
                            }

                            ((SCHInterfaces.ISchPort)schPort).SetState_BorderWidth((Rt_Schematic.TSize)value);
                            break;
                        }

                        ((SCHInterfaces.IPie)pie1).SetState_LineWidth((Rt_Schematic.TSize)value);
                        break;
                    }

                    ((SCHInterfaces.IRectangularEntryContainer)entryContainer3).SetState_LineWidth((Rt_Schematic.TSize)value);
                    break;
                }

                ((SCHInterfaces.IRectangle)rectangle4).SetState_LineWidth((Rt_Schematic.TSize)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)16:
            {
                // Transparency is tried on polygons, rectangles, ellipses, harness coverings and
                // schematic blocks. Pies and sheet symbols, which do take the solid flag, are not
                // tested here.
                SCHInterfaces.IPolygon? polygon2 = basicContainer as SCHInterfaces.IPolygon;
                if (polygon2 == null)
                {
                    SCHInterfaces.IRectangle? rectangle5 = basicContainer as SCHInterfaces.IRectangle;
                    if (rectangle5 == null)
                    {
                        SCHInterfaces.IEllipse? ellipse3 = basicContainer as SCHInterfaces.IEllipse;
                        if (ellipse3 == null)
                        {
                            SCHInterfaces.ISchHarnessLayoutCovering? layoutCovering1 = basicContainer as SCHInterfaces.ISchHarnessLayoutCovering;
                            if (layoutCovering1 == null)
                            {
                                SCHInterfaces.ISchSchematicBlock? schSchematicBlock6 = basicContainer as SCHInterfaces.ISchSchematicBlock;
                                if (schSchematicBlock6 == null)
                                {
                                    break;
                                }

                                ((SCHInterfaces.ISchSchematicBlock)schSchematicBlock6).SetState_Transparent(value == 1);
                                break;
                            }

                            ((SCHInterfaces.ISchHarnessLayoutCovering)layoutCovering1).SetState_Transparent(value == 1);
                            break;
                        }

                        ((SCHInterfaces.IEllipse)ellipse3).SetState_Transparent(value == 1);
                        break;
                    }

                    ((SCHInterfaces.IRectangle)rectangle5).SetState_Transparent(value == 1);
                    break;
                }

                ((SCHInterfaces.IPolygon)polygon2).SetState_Transparent(value == 1);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)19:
            {
                // The secondary radius is passed as the raw int. It is tried on ellipses before
                // elliptical arcs, so an object that is both is set only as an ellipse. Arcs take
                // their single radius through the other radius case instead.
                SCHInterfaces.IEllipse? ellipse4 = basicContainer as SCHInterfaces.IEllipse;
                if (ellipse4 == null)
                {
                    SCHInterfaces.IEllipticalArc? ellipticalArc = basicContainer as SCHInterfaces.IEllipticalArc;
                    if (ellipticalArc == null)
                    {
                        break;
                    }

                    ((SCHInterfaces.IEllipticalArc)ellipticalArc).SetState_SecondaryRadius(value);
                    break;
                }

                ((SCHInterfaces.IEllipse)ellipse4).SetState_SecondaryRadius(value);
                break;
            }

            // Colours are cast from int to uint, which reinterprets the bits. For example, -1
            // becomes 0xFFFFFFFF.
            case (Rt_Schematic.TObjectAttribute)2:
            {
                // Graphical objects are tested before harness wire data, so an object implementing
                // both gets its colour through the graphical-object setter. A non-negative value
                // such as 255 keeps the same number after the cast to uint.
                SCHInterfaces.IGraphicalObject? graphicalObject4 = basicContainer as SCHInterfaces.IGraphicalObject;
                if (graphicalObject4 == null)
                {
                    SCHInterfaces.ISchHarnessWireData? schHarnessWireData = basicContainer as SCHInterfaces.ISchHarnessWireData;
                    if (schHarnessWireData == null)
                    {
                        break;
                    }

                    ((SCHInterfaces.ISchHarnessWireData)schHarnessWireData).SetState_Color((uint)value);
                    break;
                }

                ((SCHInterfaces.IGraphicalObject)graphicalObject4).SetState_Color((uint)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)4:
            {
                // The area colour is written only to graphical objects, with the same int-to-uint
                // bit reinterpretation as the main colour.
                SCHInterfaces.IGraphicalObject? graphicalObject5 = basicContainer as SCHInterfaces.IGraphicalObject;
                if (graphicalObject5 != null)
                {
                    ((SCHInterfaces.IGraphicalObject)graphicalObject5).SetState_AreaColor((uint)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)61:
            {
                // Pin width is the raw int, with no conversion.
                SCHInterfaces.ISchPin? schPin3 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin3 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin3).SetState_Width(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)62:
            {
                // The formal type is cast to TStdLogicState from SCHInterfaces, not from
                // Rt_Schematic as most other cast targets here are.
                SCHInterfaces.ISchPin? schPin4 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin4 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin4).SetState_FormalType((SCHInterfaces.TStdLogicState)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)66:
            {
                // Only the exact value 1 shows the pin's designator. Any other value hides it.
                SCHInterfaces.ISchPin? schPin5 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin5 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin5).SetState_ShowDesignator(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)67:
            {
                // The electrical type is cast to TPinElectrical from RT_Workspace, the same
                // namespace that supplies the component kind.
                SCHInterfaces.ISchPin? schPin6 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin6 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin6).SetState_Electrical((RT_Workspace.TPinElectrical)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)68:
            {
                // Pin length is the raw int, stored as given. It is separate from the package
                // length, which has its own code.
                SCHInterfaces.ISchPin? schPin7 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin7 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin7).SetState_PinLength(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)69:
            {
                SCHInterfaces.ISchPin? schPin8 = basicContainer as SCHInterfaces.ISchPin;
                // Each pin symbol position has its own table, and the ordinal is looked up in that
                // position's table rather than being cast directly to TIeeeSymbol.
                if (schPin8 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin8).SetState_Symbol_Inner(GetIeeeSymbolFromOrdinalValue(value, RtSchematicExt.IeeeSymbolsInner));
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)70:
            {
                // The outer position is looked up in IeeeSymbolsOuter, so the ordinal is read
                // against that position's own table and not the inner one.
                SCHInterfaces.ISchPin? schPin9 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin9 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin9).SetState_Symbol_Outer(GetIeeeSymbolFromOrdinalValue(value, RtSchematicExt.IeeeSymbolsOuter));
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)71:
            {
                // The inner-edge position is looked up in IeeeSymbolsInnerEdge. As with the other
                // positions, the ordinal is an index into that table rather than a TIeeeSymbol
                // value.
                SCHInterfaces.ISchPin? schPin10 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin10 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin10).SetState_Symbol_InnerEdge(GetIeeeSymbolFromOrdinalValue(value, RtSchematicExt.IeeeSymbolsInnerEdge));
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)72:
            {
                // The outer-edge position is looked up in IeeeSymbolsOuterEdge, the fourth of the
                // per-position tables.
                SCHInterfaces.ISchPin? schPin11 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin11 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin11).SetState_Symbol_OuterEdge(GetIeeeSymbolFromOrdinalValue(value, RtSchematicExt.IeeeSymbolsOuterEdge));
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)76:
            {
                // The pin-name position mode is cast to TPinItemMode. The designator position mode
                // uses the same type through its own code.
                SCHInterfaces.ISchPin? schPin12 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin12 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin12).SetState_Name_PositionMode((Rt_Schematic.TPinItemMode)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)77:
            {
                // The pin-name horizontal margin is the raw int. Its vertical counterpart is set
                // through a separate code.
                SCHInterfaces.ISchPin? schPin13 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin13 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin13).SetState_Name_CustomPosition_HorizontalMargin(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)78:
            {
                // The relative rotation for the pin name is cast to TRotationBy90, the same type
                // used for object orientation.
                SCHInterfaces.ISchPin? schPin14 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin14 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin14).SetState_Name_CustomPosition_RotationRelative((Rt_Schematic.TRotationBy90)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)79:
            {
                // The rotation anchor is cast to TPinTextRotationAnchor. The designator has a
                // matching setting under its own code.
                SCHInterfaces.ISchPin? schPin15 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin15 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin15).SetState_Name_CustomPosition_RotationAnchor((Rt_Schematic.TPinTextRotationAnchor)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)80:
            {
                // The font mode for the pin name is cast to TPinItemMode, like the position mode.
                SCHInterfaces.ISchPin? schPin16 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin16 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin16).SetState_Name_FontMode((Rt_Schematic.TPinItemMode)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)83:
            {
                // The pin-name colour goes through the same int-to-uint reinterpretation as the
                // other colours, so -1 stores every bit set.
                SCHInterfaces.ISchPin? schPin17 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin17 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin17).SetState_Name_CustomColor((uint)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)84:
            {
                // The designator settings from here on mirror the pin-name ones: position mode,
                // horizontal margin, relative rotation, rotation anchor, font mode and colour,
                // each with the same conversion.
                SCHInterfaces.ISchPin? schPin18 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin18 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin18).SetState_Designator_PositionMode((Rt_Schematic.TPinItemMode)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)85:
            {
                SCHInterfaces.ISchPin? schPin19 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin19 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin19).SetState_Designator_CustomPosition_HorizontalMargin(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)86:
            {
                SCHInterfaces.ISchPin? schPin20 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin20 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin20).SetState_Designator_CustomPosition_RotationRelative((Rt_Schematic.TRotationBy90)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)87:
            {
                // The designator rotation anchor is cast to TPinTextRotationAnchor, the same type
                // the pin name uses.
                SCHInterfaces.ISchPin? schPin21 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin21 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin21).SetState_Designator_CustomPosition_RotationAnchor((Rt_Schematic.TPinTextRotationAnchor)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)88:
            {
                SCHInterfaces.ISchPin? schPin22 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin22 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin22).SetState_Designator_FontMode((Rt_Schematic.TPinItemMode)value);
                    break;
                }

                break;
            }
            case (Rt_Schematic.TObjectAttribute)91:
            {
                // The designator colour follows the same unsigned reinterpretation as the pin-name
                // colour.
                SCHInterfaces.ISchPin? schPin23 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin23 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin23).SetState_Designator_CustomColor((uint)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)162:
            {
                // The pin's symbol line width is cast to TSize and is separate from the object
                // line widths set for shapes.
                SCHInterfaces.ISchPin? schPin24 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin24 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin24).SetState_Symbol_LineWidth((Rt_Schematic.TSize)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)170:
            {
                // The package length is the raw int, stored apart from the drawn pin length.
                SCHInterfaces.ISchPin? schPin25 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin25 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin25).SetState_PinPackageLength(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)206:
            {
                // The vertical margins for the name and for the designator are set by their own
                // codes, each as the raw int.
                SCHInterfaces.ISchPin? schPin26 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin26 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin26).SetState_Name_CustomPosition_VerticalMargin(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)207:
            {
                SCHInterfaces.ISchPin? schPin27 = basicContainer as SCHInterfaces.ISchPin;
                if (schPin27 != null)
                {
                    ((SCHInterfaces.ISchPin)schPin27).SetState_Designator_CustomPosition_VerticalMargin(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)128:
            {
                // A worked example: a selected vertex at (10, 20) given value 45 becomes (45, 20).
                // Only polygons are tested, so other kinds ignore the vertex codes.
                SCHInterfaces.IPolygon? polygon3 = basicContainer as SCHInterfaces.IPolygon;
                if (polygon3 != null)
                {
                    // The lambda captures value and replaces only X of the selected vertex,
                    // keeping that vertex's Y.
                    SetSelectedVertex(polygon3, (location) => new rt_basic.TLocation(){X = value, Y = location.Y});
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)129:
            {
                // Only the Y of the selected vertex changes, and the lambda keeps its current X. A
                // vertex at (10, 20) given value 45 becomes (10, 45).
                SCHInterfaces.IPolygon? polygon4 = basicContainer as SCHInterfaces.IPolygon;
                if (polygon4 != null)
                {
                    SetSelectedVertex(polygon4, (location) => new rt_basic.TLocation(){X = location.X, Y = value});
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)130:
            {
                SCHInterfaces.IPolygon? polygon5 = basicContainer as SCHInterfaces.IPolygon;
                if (polygon5 != null)
                {
                    // The same as setting the selected vertex's X, but it goes through
                    // SetSelectedVertex2, so it acts on the second selected vertex.
                    SetSelectedVertex2(polygon5, (location) => new rt_basic.TLocation(){X = value, Y = location.Y});
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)131:
            {
                SCHInterfaces.IPolygon? polygon6 = basicContainer as SCHInterfaces.IPolygon;
                if (polygon6 != null)
                {
                    // This replaces only the Y of the vertex handled by SetSelectedVertex2.
                    SetSelectedVertex2(polygon6, (location) => new rt_basic.TLocation(){X = location.X, Y = value});
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)23:
            {
                // The start shape uses IPolyline, a different interface from the IBasicPolyline
                // tested for line style. Only objects implementing IPolyline take line-end shapes.
                SCHInterfaces.IPolyline? polyline = basicContainer as SCHInterfaces.IPolyline;
                if (polyline != null)
                {
                    ((SCHInterfaces.IPolyline)polyline).SetState_StartLineShape((Rt_Schematic.TLineShape)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)24:
            {
                // The end shape is cast to TLineShape, the same type as the start shape, so the
                // two ends can be set apart only by sending both codes.
                SCHInterfaces.IPolyline? polyline1 = basicContainer as SCHInterfaces.IPolyline;
                if (polyline1 != null)
                {
                    ((SCHInterfaces.IPolyline)polyline1).SetState_EndLineShape((Rt_Schematic.TLineShape)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)25:
            {
                // The shape size is cast to TSize and applies to both line ends through one
                // setter.
                SCHInterfaces.IPolyline? polyline2 = basicContainer as SCHInterfaces.IPolyline;
                if (polyline2 != null)
                {
                    ((SCHInterfaces.IPolyline)polyline2).SetState_LineShapeSize((Rt_Schematic.TSize)value);
                    break;
                }

                break;
            }

            // Harness no-connects set their main colour here, while every other kind sets its text
            // colour.
            case (Rt_Schematic.TObjectAttribute)3:
            {
                // Text colour is tried on basic entries, text frames, ports, harness layout
                // labels, harness no-connects and functional blocks, in that order. The first
                // match alone is written.
                SCHInterfaces.IBasicEntry? entry2 = basicContainer as SCHInterfaces.IBasicEntry;
                if (entry2 == null)
                {
                    SCHInterfaces.ITextFrame? textFrame1 = basicContainer as SCHInterfaces.ITextFrame;
                    if (textFrame1 == null)
                    {
                        SCHInterfaces.ISchPort? schPort1 = basicContainer as SCHInterfaces.ISchPort;
                        if (schPort1 == null)
                        {
                            SCHInterfaces.ISchHarnessLayoutLabel? schHarnessLayoutLabel = basicContainer as SCHInterfaces.ISchHarnessLayoutLabel;
                            if (schHarnessLayoutLabel == null)
                            {
                                SCHInterfaces.ISchHarnessNoConnect? schHarnessNoConnect1 = basicContainer as SCHInterfaces.ISchHarnessNoConnect;
                                if (schHarnessNoConnect1 == null)
                                {
                                    SCHInterfaces.ISchFunctionalBlock? schFunctionalBlock = basicContainer as SCHInterfaces.ISchFunctionalBlock;
                                    if (schFunctionalBlock == null)
                                    {
                                        // None of the six kinds matched, so the text colour code
                                        // is ignored.
                                        break;
                                    }

                                    ((SCHInterfaces.ISchFunctionalBlock)schFunctionalBlock).SetState_TextColor((uint)value);
                                    break;
                                }

                                ((SCHInterfaces.ISchHarnessNoConnect)schHarnessNoConnect1).SetState_Color((uint)value);
                                break;
                            }

                            ((SCHInterfaces.ISchHarnessLayoutLabel)schHarnessLayoutLabel).SetState_TextColor((uint)value);
                            break;
                        }

                        ((SCHInterfaces.ISchPort)schPort1).SetState_TextColor((uint)value);
                        break;
                    }

                    ((SCHInterfaces.ITextFrame)textFrame1).SetState_TextColor((uint)value);
                    break;
                }

                ((SCHInterfaces.IBasicEntry)entry2).SetState_TextColor((uint)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)94:
            {
                // Ports are tested before sheet entries, and both take the int cast to
                // TPortArrowStyle.
                SCHInterfaces.ISchPort? schPort2 = basicContainer as SCHInterfaces.ISchPort;
                if (schPort2 == null)
                {
                    SCHInterfaces.ISchSheetEntry? schSheetEntry = basicContainer as SCHInterfaces.ISchSheetEntry;
                    if (schSheetEntry == null)
                    {
                        break;
                    }

                    ((SCHInterfaces.ISchSheetEntry)schSheetEntry).SetState_Style((Rt_Schematic.TPortArrowStyle)value);
                    break;
                }

                ((SCHInterfaces.ISchPort)schPort2).SetState_Style((Rt_Schematic.TPortArrowStyle)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)95:
            {
                // The IO type is cast to TPortIO for ports and for sheet entries alike, with ports
                // tested first.
                SCHInterfaces.ISchPort? schPort3 = basicContainer as SCHInterfaces.ISchPort;
                if (schPort3 == null)
                {
                    SCHInterfaces.ISchSheetEntry? schSheetEntry1 = basicContainer as SCHInterfaces.ISchSheetEntry;
                    if (schSheetEntry1 == null)
                    {
                        break;
                    }

                    ((SCHInterfaces.ISchSheetEntry)schSheetEntry1).SetState_IOType((Rt_Schematic.TPortIO)value);
                    break;
                }

                ((SCHInterfaces.ISchPort)schPort3).SetState_IOType((Rt_Schematic.TPortIO)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)34:
            {
                // Alignment is tried on text frames, then ports, then harness layout labels, and
                // is cast to THorizontalAlign in each case.
                SCHInterfaces.ITextFrame? textFrame2 = basicContainer as SCHInterfaces.ITextFrame;
                if (textFrame2 == null)
                {
                    SCHInterfaces.ISchPort? schPort4 = basicContainer as SCHInterfaces.ISchPort;
                    if (schPort4 == null)
                    {
                        SCHInterfaces.ISchHarnessLayoutLabel? schHarnessLayoutLabel1 = basicContainer as SCHInterfaces.ISchHarnessLayoutLabel;
                        if (schHarnessLayoutLabel1 == null)
                        {
                            break;
                        }

                        ((SCHInterfaces.ISchHarnessLayoutLabel)schHarnessLayoutLabel1).SetState_Alignment((Rt_Schematic.THorizontalAlign)value);
                        break;
                    }

                    ((SCHInterfaces.ISchPort)schPort4).SetState_Alignment((Rt_Schematic.THorizontalAlign)value);
                    break;
                }

                ((SCHInterfaces.ITextFrame)textFrame2).SetState_Alignment((Rt_Schematic.THorizontalAlign)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)12:
            {
                // Port width and height are raw ints, each set by its own code. They are separate
                // from the auto-size flag.
                SCHInterfaces.ISchPort? schPort5 = basicContainer as SCHInterfaces.ISchPort;
                if (schPort5 != null)
                {
                    ((SCHInterfaces.ISchPort)schPort5).SetState_Width(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)13:
            {
                SCHInterfaces.ISchPort? schPort6 = basicContainer as SCHInterfaces.ISchPort;
                if (schPort6 != null)
                {
                    ((SCHInterfaces.ISchPort)schPort6).SetState_Height(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)11:
            {
                // Only the exact value 1 turns auto-size on for a port.
                SCHInterfaces.ISchPort? schPort7 = basicContainer as SCHInterfaces.ISchPort;
                if (schPort7 != null)
                {
                    ((SCHInterfaces.ISchPort)schPort7).SetState_AutoSize(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)96:
            {
                // The power object style is cast to TPowerObjectStyle. Port and sheet-entry styles
                // use TPortArrowStyle through another code.
                SCHInterfaces.ISchPowerObject? powerObject = basicContainer as SCHInterfaces.ISchPowerObject;
                if (powerObject != null)
                {
                    ((SCHInterfaces.ISchPowerObject)powerObject).SetState_Style((Rt_Schematic.TPowerObjectStyle)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)97:
            {
                // Showing the net name is a plain flag on power objects only.
                SCHInterfaces.ISchPowerObject? powerObject1 = basicContainer as SCHInterfaces.ISchPowerObject;
                if (powerObject1 != null)
                {
                    ((SCHInterfaces.ISchPowerObject)powerObject1).SetState_ShowNetName(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)99:
            {
                // The X and Y corner radii of a round rectangle are set separately, each as the
                // raw int. Plain rectangles do not match IRoundRectangle through this test.
                SCHInterfaces.IRoundRectangle? roundRectangle = basicContainer as SCHInterfaces.IRoundRectangle;
                if (roundRectangle != null)
                {
                    ((SCHInterfaces.IRoundRectangle)roundRectangle).SetState_CornerXRadius(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)100:
            {
                SCHInterfaces.IRoundRectangle? roundRectangle1 = basicContainer as SCHInterfaces.IRoundRectangle;
                if (roundRectangle1 != null)
                {
                    ((SCHInterfaces.IRoundRectangle)roundRectangle1).SetState_CornerYRadius(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)45:
            {
                // The designator lock is tested through IDesignatorOwner, so any owner of a
                // designator takes it, not only components.
                SCHInterfaces.IDesignatorOwner? designatorOwner = basicContainer as SCHInterfaces.IDesignatorOwner;
                if (designatorOwner != null)
                {
                    ((SCHInterfaces.IDesignatorOwner)designatorOwner).SetState_DesignatorLocked(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)46:
            {
                // The part-ID lock is written only for components.
                SCHInterfaces.ISchComponent? schComponent2 = basicContainer as SCHInterfaces.ISchComponent;
                if (schComponent2 != null)
                {
                    ((SCHInterfaces.ISchComponent)schComponent2).SetState_PartIdLocked(value == 1);
                    break;
                }

                break;
            }

            // The flag is inverted here: value 1 makes pins not moveable, and any other value
            // makes them moveable.
            case (Rt_Schematic.TObjectAttribute)47:
            {
                SCHInterfaces.ISchComponent? schComponent3 = basicContainer as SCHInterfaces.ISchComponent;
                if (schComponent3 != null)
                {
                    ((SCHInterfaces.ISchComponent)schComponent3).SetState_PinsMoveable(value != 1);
                    break;
                }

                break;
            }

            // The incoming value is zero-based, but the part ID is one-based. For example, value 0
            // selects part 1 and value 2 selects part 3.
            case (Rt_Schematic.TObjectAttribute)105:
            {
                SCHInterfaces.ISchComponent? schComponent4 = basicContainer as SCHInterfaces.ISchComponent;
                // The +1 is done in int arithmetic, so int.MaxValue wraps to int.MinValue in an
                // unchecked context instead of becoming a larger part ID.
                if (schComponent4 != null)
                {
                    ((SCHInterfaces.ISchComponent)schComponent4).SetState_CurrentPartID(value + 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)108:
            {
                // Component kind is tried on components, harness wires, harness layout labels,
                // harness cables, harness coverings and harness shields. Each gets the int cast to
                // TComponentKind from RT_Workspace.
                SCHInterfaces.ISchComponent? schComponent5 = basicContainer as SCHInterfaces.ISchComponent;
                if (schComponent5 == null)
                {
                    SCHInterfaces.ISchHarnessWire? schHarnessWire = basicContainer as SCHInterfaces.ISchHarnessWire;
                    if (schHarnessWire == null)
                    {
                        SCHInterfaces.ISchHarnessLayoutLabel? schHarnessLayoutLabel2 = basicContainer as SCHInterfaces.ISchHarnessLayoutLabel;
                        if (schHarnessLayoutLabel2 == null)
                        {
                            SCHInterfaces.ISchHarnessCable? schHarnessCable = basicContainer as SCHInterfaces.ISchHarnessCable;
                            if (schHarnessCable == null)
                            {
                                SCHInterfaces.ISchHarnessLayoutCovering? layoutCovering2 = basicContainer as SCHInterfaces.ISchHarnessLayoutCovering;
                                if (layoutCovering2 == null)
                                {
                                    SCHInterfaces.ISchHarnessShield? schHarnessShield1 = basicContainer as SCHInterfaces.ISchHarnessShield;
                                    if (schHarnessShield1 == null)
                                    {
                                        // None of the six kinds matched, so the component kind
                                        // code has no effect.
                                        break;
                                    }

                                    ((SCHInterfaces.ISchHarnessShield)schHarnessShield1).SetState_ComponentKind((RT_Workspace.TComponentKind)value);
                                    break;
                                }

                                ((SCHInterfaces.ISchHarnessLayoutCovering)layoutCovering2).SetState_ComponentKind((RT_Workspace.TComponentKind)value);
                                break;
                            }

                            ((SCHInterfaces.ISchHarnessCable)schHarnessCable).SetState_ComponentKind((RT_Workspace.TComponentKind)value);
                            break;
                        }

                        ((SCHInterfaces.ISchHarnessLayoutLabel)schHarnessLayoutLabel2).SetState_ComponentKind((RT_Workspace.TComponentKind)value);
                        break;
                    }

                    ((SCHInterfaces.ISchHarnessWire)schHarnessWire).SetState_ComponentKind((RT_Workspace.TComponentKind)value);
                    break;
                }

                ((SCHInterfaces.ISchComponent)schComponent5).SetState_ComponentKind((RT_Workspace.TComponentKind)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)109:
            {
                // Hidden fields are shown or hidden for components first, then sheet symbols, each
                // with the same value == 1 flag.
                SCHInterfaces.ISchComponent? schComponent6 = basicContainer as SCHInterfaces.ISchComponent;
                if (schComponent6 == null)
                {
                    SCHInterfaces.ISchSheetSymbol? schSheetSymbol1 = basicContainer as SCHInterfaces.ISchSheetSymbol;
                    if (schSheetSymbol1 == null)
                    {
                        break;
                    }

                    ((SCHInterfaces.ISchSheetSymbol)schSheetSymbol1).SetState_ShowHiddenFields(value == 1);
                    break;
                }

                ((SCHInterfaces.ISchComponent)schComponent6).SetState_ShowHiddenFields(value == 1);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)110:
            {
                // Hidden pins are a component-only flag.
                SCHInterfaces.ISchComponent? schComponent7 = basicContainer as SCHInterfaces.ISchComponent;
                if (schComponent7 != null)
                {
                    ((SCHInterfaces.ISchComponent)schComponent7).SetState_ShowHiddenPins(value == 1);
                    break;
                }

                break;
            }

            // The setting is inverted against the designator's hidden flag. Value 1 shows the
            // designator (IsHidden false), and any other value hides it.
            case (Rt_Schematic.TObjectAttribute)111:
            {
                // Here the designator object is fetched from its owner and its hidden flag is set
                // directly. Compared with the hidden case for parameters and pins, where value 1
                // hides, the sense is reversed.
                SCHInterfaces.IDesignatorOwner? designatorOwner1 = basicContainer as SCHInterfaces.IDesignatorOwner;
                if (designatorOwner1 != null)
                {
                    ((SCHInterfaces.IDesignatorOwner)designatorOwner1).GetState_Designator().SetState_IsHidden(value != 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)104:
            {
                // The display mode is narrowed to byte. In an unchecked context only the low eight
                // bits remain, so 256 gives 0 and 258 gives 2.
                SCHInterfaces.ISchComponent? schComponent8 = basicContainer as SCHInterfaces.ISchComponent;
                if (schComponent8 != null)
                {
                    ((SCHInterfaces.ISchComponent)schComponent8).SetState_DisplayMode((byte)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)134:
            {
                // UseLibraryName is written through ISchComponent here. The Rt_Schematic library
                // component interface has its own code that calls a setter of the same name.
                SCHInterfaces.ISchComponent? schComponent9 = basicContainer as SCHInterfaces.ISchComponent;
                if (schComponent9 != null)
                {
                    ((SCHInterfaces.ISchComponent)schComponent9).SetState_UseLibraryName(value == 1);
                    break;
                }

                break;
            }

            // This case tests a library component interface from Rt_Schematic, not from
            // SCHInterfaces.
            case (Rt_Schematic.TObjectAttribute)193:
            {
                Rt_Schematic.ISch_LibraryComponent? schLibraryComponent = basicContainer as Rt_Schematic.ISch_LibraryComponent;
                // Only objects implementing ISch_LibraryComponent are written. Any other kind,
                // including one that matches ISchComponent alone, is ignored by this code.
                if (schLibraryComponent != null)
                {
                    ((Rt_Schematic.ISch_LibraryComponent)schLibraryComponent).SetState_UseLibraryName(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)135:
            {
                // Using the database table name is a component-only flag.
                SCHInterfaces.ISchComponent? schComponent10 = basicContainer as SCHInterfaces.ISchComponent;
                if (schComponent10 != null)
                {
                    ((SCHInterfaces.ISchComponent)schComponent10).SetState_UseDBTableName(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)143:
            {
                // Only sheet entries take the arrow kind, cast to TArrowKind. Ports use the
                // separate style code instead.
                SCHInterfaces.ISchSheetEntry? schSheetEntry2 = basicContainer as SCHInterfaces.ISchSheetEntry;
                if (schSheetEntry2 != null)
                {
                    ((SCHInterfaces.ISchSheetEntry)schSheetEntry2).SetState_ArrowKind((Rt_Schematic.TArrowKind)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)116:
            {
                // Unlike the pin-symbol cases, this int is cast straight to TIeeeSymbol with no
                // table lookup, so the value must already be the symbol's own number.
                SCHInterfaces.ISymbol? symbol3 = basicContainer as SCHInterfaces.ISymbol;
                if (symbol3 != null)
                {
                    ((SCHInterfaces.ISymbol)symbol3).SetState_Symbol((Rt_Schematic.TIeeeSymbol)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)117:
            {
                // The scale factor is the raw int, passed on unchanged.
                SCHInterfaces.ISymbol? symbol4 = basicContainer as SCHInterfaces.ISymbol;
                if (symbol4 != null)
                {
                    ((SCHInterfaces.ISymbol)symbol4).SetState_ScaleFactor(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)121:
            {
                // Word wrap and clipping apply only to text frames, each as a plain flag.
                SCHInterfaces.ITextFrame? textFrame3 = basicContainer as SCHInterfaces.ITextFrame;
                if (textFrame3 != null)
                {
                    ((SCHInterfaces.ITextFrame)textFrame3).SetState_WordWrap(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)123:
            {
                SCHInterfaces.ITextFrame? textFrame4 = basicContainer as SCHInterfaces.ITextFrame;
                if (textFrame4 != null)
                {
                    ((SCHInterfaces.ITextFrame)textFrame4).SetState_ClipToRect(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)142:
            {
                // Bus text style is cast to TBusTextStyle and set only on basic entries.
                SCHInterfaces.IBasicEntry? entry3 = basicContainer as SCHInterfaces.IBasicEntry;
                if (entry3 != null)
                {
                    ((SCHInterfaces.IBasicEntry)entry3).SetState_TextStyle((Rt_Schematic.TBusTextStyle)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)114:
            {
                // The side is cast to TLeftRightSide. Harness connectors take the same type
                // through their own side code.
                SCHInterfaces.IBasicEntry? entry4 = basicContainer as SCHInterfaces.IBasicEntry;
                if (entry4 != null)
                {
                    ((SCHInterfaces.IBasicEntry)entry4).SetState_Side((Rt_Schematic.TLeftRightSide)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)115:
            {
                // The distance from top is the raw int, stored as given.
                SCHInterfaces.IBasicEntry? entry5 = basicContainer as SCHInterfaces.IBasicEntry;
                if (entry5 != null)
                {
                    ((SCHInterfaces.IBasicEntry)entry5).SetState_DistanceFromTop(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)138:
            {
                // The primary connection position is the raw int, written only to harness
                // connectors.
                SCHInterfaces.ISchHarnessConnector? connector = basicContainer as SCHInterfaces.ISchHarnessConnector;
                if (connector != null)
                {
                    ((SCHInterfaces.ISchHarnessConnector)connector).SetState_PrimaryConnectionPosition(value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)139:
            {
                // The harness connector side uses TLeftRightSide, the same type as the entry side.
                SCHInterfaces.ISchHarnessConnector? connector1 = basicContainer as SCHInterfaces.ISchHarnessConnector;
                if (connector1 != null)
                {
                    ((SCHInterfaces.ISchHarnessConnector)connector1).SetState_Side((Rt_Schematic.TLeftRightSide)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)141:
            {
                // Hiding the harness connector type is a flag on the connector itself. The
                // connector type's own hidden flag is set through the general hidden case.
                SCHInterfaces.ISchHarnessConnector? connector2 = basicContainer as SCHInterfaces.ISchHarnessConnector;
                if (connector2 != null)
                {
                    ((SCHInterfaces.ISchHarnessConnector)connector2).SetState_HideHarnessConnectorType(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)126:
            {
                // Collapsed is tried on collapsible polygons, collapsible rectangles and notes, in
                // that order, each taking the same flag.
                SCHInterfaces.ICollapsiblePolygon? collapsiblePolygon = basicContainer as SCHInterfaces.ICollapsiblePolygon;
                if (collapsiblePolygon == null)
                {
                    SCHInterfaces.ICollapsibleRectangle? collapsibleRectangle = basicContainer as SCHInterfaces.ICollapsibleRectangle;
                    if (collapsibleRectangle == null)
                    {
                        SCHInterfaces.INote? note = basicContainer as SCHInterfaces.INote;
                        if (note == null)
                        {
                            break;
                        }

                        ((SCHInterfaces.INote)note).SetState_Collapsed(value == 1);
                        break;
                    }

                    ((SCHInterfaces.ICollapsibleRectangle)collapsibleRectangle).SetState_Collapsed(value == 1);
                    break;
                }

                ((SCHInterfaces.ICollapsiblePolygon)collapsiblePolygon).SetState_Collapsed(value == 1);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)192:
            {
                // Showing only the first line is a flag on harness layout labels alone.
                SCHInterfaces.ISchHarnessLayoutLabel? label = basicContainer as SCHInterfaces.ISchHarnessLayoutLabel;
                if (label != null)
                {
                    ((SCHInterfaces.ISchHarnessLayoutLabel)label).SetState_ShowOnlyFirstLine(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)174:
            {
                // The splice style is cast to THarnessSpliceStyle, and only splices are tested.
                SCHInterfaces.ISchHarnessSplice? schHarnessSplice = basicContainer as SCHInterfaces.ISchHarnessSplice;
                if (schHarnessSplice != null)
                {
                    ((SCHInterfaces.ISchHarnessSplice)schHarnessSplice).SetState_Style((Rt_Schematic.THarnessSpliceStyle)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)175:
            {
                // Border colour is tried on layout connection points, splices, harness wires and
                // wire breaks, in that order. Each gets the int reinterpreted as uint.
                SCHInterfaces.ISchHarnessLayoutConnectionPoint? connectionPoint1 = basicContainer as SCHInterfaces.ISchHarnessLayoutConnectionPoint;
                if (connectionPoint1 == null)
                {
                    SCHInterfaces.ISchHarnessSplice? schHarnessSplice1 = basicContainer as SCHInterfaces.ISchHarnessSplice;
                    if (schHarnessSplice1 == null)
                    {
                        SCHInterfaces.ISchHarnessWire? schHarnessWire1 = basicContainer as SCHInterfaces.ISchHarnessWire;
                        if (schHarnessWire1 == null)
                        {
                            SCHInterfaces.ISchHarnessWireBreak? schHarnessWireBreak = basicContainer as SCHInterfaces.ISchHarnessWireBreak;
                            if (schHarnessWireBreak == null)
                            {
                                break;
                            }

                            ((SCHInterfaces.ISchHarnessWireBreak)schHarnessWireBreak).SetState_BorderColor((uint)value);
                            break;
                        }

                        ((SCHInterfaces.ISchHarnessWire)schHarnessWire1).SetState_BorderColor((uint)value);
                        break;
                    }

                    ((SCHInterfaces.ISchHarnessSplice)schHarnessSplice1).SetState_BorderColor((uint)value);
                    break;
                }

                ((SCHInterfaces.ISchHarnessLayoutConnectionPoint)connectionPoint1).SetState_BorderColor((uint)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)173:
            {
                // The connection point style is cast to THarnessLayoutConnectionPointStyle, and
                // only connection points are tested.
                SCHInterfaces.ISchHarnessLayoutConnectionPoint? connectionPoint2 = basicContainer as SCHInterfaces.ISchHarnessLayoutConnectionPoint;
                if (connectionPoint2 != null)
                {
                    ((SCHInterfaces.ISchHarnessLayoutConnectionPoint)connectionPoint2).SetState_Style((Rt_Schematic.THarnessLayoutConnectionPointStyle)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)172:
            {
                // The shield style is cast to THarnessShieldStyle and written only to shields.
                SCHInterfaces.ISchHarnessShield? schHarnessShield2 = basicContainer as SCHInterfaces.ISchHarnessShield;
                if (schHarnessShield2 != null)
                {
                    ((SCHInterfaces.ISchHarnessShield)schHarnessShield2).SetState_Style((Rt_Schematic.THarnessShieldStyle)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)178:
            {
                // The no-connect style reuses TNoERCSymbol, the type the NoERC symbol case casts
                // to.
                SCHInterfaces.ISchHarnessNoConnect? schHarnessNoConnect2 = basicContainer as SCHInterfaces.ISchHarnessNoConnect;
                if (schHarnessNoConnect2 != null)
                {
                    ((SCHInterfaces.ISchHarnessNoConnect)schHarnessNoConnect2).SetState_Style((Rt_Schematic.TNoERCSymbol)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)187:
            {
                // Thickness is narrowed to byte as well, so in an unchecked context 300 becomes
                // 44.
                SCHInterfaces.ISchHarnessLayoutCovering? layoutCovering3 = basicContainer as SCHInterfaces.ISchHarnessLayoutCovering;
                if (layoutCovering3 != null)
                {
                    ((SCHInterfaces.ISchHarnessLayoutCovering)layoutCovering3).SetState_Thickness((byte)value);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)194:
            {
                SCHInterfaces.ISchHarnessWire? schHarnessWire2 = basicContainer as SCHInterfaces.ISchHarnessWire;
                // A wire break is matched through the Rt_Schematic interface, so the test does not
                // rely on the SCHInterfaces wire-break type used elsewhere.
                if (schHarnessWire2 == null)
                {
                    Rt_Schematic.ISch_HarnessWireBreak? schHarnessWireBreak1 = basicContainer as Rt_Schematic.ISch_HarnessWireBreak;
                    if (schHarnessWireBreak1 == null)
                    {
                        break;
                    }

                    ((Rt_Schematic.ISch_HarnessWireBreak)schHarnessWireBreak1).SetState_SecondaryColor((uint)value);
                    break;
                }

                ((SCHInterfaces.ISchHarnessWire)schHarnessWire2).SetState_SecondaryColor((uint)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)195:
            {
                // This is the tertiary counterpart of the secondary colour case, with the same
                // order of harness wire first and then the Rt_Schematic wire-break interface.
                SCHInterfaces.ISchHarnessWire? schHarnessWire3 = basicContainer as SCHInterfaces.ISchHarnessWire;
                if (schHarnessWire3 == null)
                {
                    Rt_Schematic.ISch_HarnessWireBreak? schHarnessWireBreak2 = basicContainer as Rt_Schematic.ISch_HarnessWireBreak;
                    if (schHarnessWireBreak2 == null)
                    {
                        break;
                    }

                    ((Rt_Schematic.ISch_HarnessWireBreak)schHarnessWireBreak2).SetState_TertiaryColor((uint)value);
                    break;
                }

                ((SCHInterfaces.ISchHarnessWire)schHarnessWire3).SetState_TertiaryColor((uint)value);
                break;
            }

            case (Rt_Schematic.TObjectAttribute)204:
            {
                // The manual-length flag is set through the Rt_Schematic bundle interface, and
                // only bundles are tested.
                Rt_Schematic.ISch_HarnessBundle? schHarnessBundle = basicContainer as Rt_Schematic.ISch_HarnessBundle;
                if (schHarnessBundle != null)
                {
                    ((Rt_Schematic.ISch_HarnessBundle)schHarnessBundle).SetState_IsLengthSetManually(value == 1);
                    break;
                }

                break;
            }

            case (Rt_Schematic.TObjectAttribute)205:
            {
                // Showing the break symbol is the second bundle flag. Like the others, only the
                // exact value 1 gives true.
                Rt_Schematic.ISch_HarnessBundle? schHarnessBundle1 = basicContainer as Rt_Schematic.ISch_HarnessBundle;
                if (schHarnessBundle1 != null)
                {
                    ((Rt_Schematic.ISch_HarnessBundle)schHarnessBundle1).SetState_ShowBreakSymbol(value == 1);
                    break;
                }

                break;
            }
        }
    }
}
