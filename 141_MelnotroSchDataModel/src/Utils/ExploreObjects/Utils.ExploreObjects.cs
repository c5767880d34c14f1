/*
 * Applies one boolean attribute value from a grid editor to a schematic object. The attribute kind
 * picks a switch case, and each case tests the container against the interfaces that carry that
 * attribute, then calls the setter on the first match. An object that matches none of a case's
 * types, or an attribute with no case, is left unchanged. A few cases store the inverted value,
 * and components and labels are mirrored by a Mirror call about their own location rather than by
 * setting a flag.
 */
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Utils.ExploreObjects
{
    public static partial class ExploreObjectsImplementation
    {
        /// <summary>
        /// Writes straight through to the object with no undo step or return value. If
        /// basicContainer is null, only the Accessible case dereferences it directly and would
        /// throw; every other case fails all its type tests and does nothing.
        /// </summary>
        public static void ImportAttribute_FromGridEditor(IBasicContainer basicContainer, Rt_Schematic.TObjectAttribute attribute, bool useControlStrings, bool value)
        {
            {
                // Only the attribute decides the branch; value is passed through as is, or negated
                // where a case says so.
                switch (attribute)
                {
                    // Accessible is the one case with no type test, because the setter is on
                    // IBasicContainer itself.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_Accessible:
                        basicContainer.SetState_IsAccessible(value);
                        break;

                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_Collapsed:
                        // The type tests are an else-if chain, so an object implementing more than
                        // one of these interfaces is updated only through the first one that
                        // matches.
                        if (basicContainer is ICollapsibleRectangle collapsibleRectangle)
                            collapsibleRectangle.SetState_Collapsed(value);
                        else if (basicContainer is ICollapsiblePolygon collapsiblePolygon)
                            collapsiblePolygon.SetState_Collapsed(value);
                        else if (basicContainer is INote note)
                            note.SetState_Collapsed(value);
                        break;

                    // Autoposition is spread across the text-bearing object kinds; each has its
                    // own setter with the same name, reached through its own interface.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_TextAutoposition:
                        if (basicContainer is IDesignator designator)
                            designator.SetState_Autoposition(value);
                        else if (basicContainer is IHarnessConnectorType harnessConnectorType)
                            harnessConnectorType.SetState_Autoposition(value);
                        else if (basicContainer is ISchParameter parameter)
                            parameter.SetState_Autoposition(value);
                        else if (basicContainer is ISchPinText pinText)
                            pinText.SetState_Autoposition(value);
                        else if (basicContainer is ISheetFileName sheetFileName)
                            sheetFileName.SetState_Autoposition(value);
                        else if (basicContainer is ISheetName sheetName)
                            sheetName.SetState_Autoposition(value);
                        break;

                    // Images are not covered here; their solid flag is set under oaSolidImage
                    // instead.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_Solid:
                        if (basicContainer is IEllipse solidEllipse)
                            solidEllipse.SetState_IsSolid(value);
                        else if (basicContainer is IPie solidPie)
                            solidPie.SetState_IsSolid(value);
                        else if (basicContainer is IPolygon solidPolygon)
                            solidPolygon.SetState_IsSolid(value);
                        else if (basicContainer is IRectangle solidRectangle)
                            solidRectangle.SetState_IsSolid(value);
                        else if (basicContainer is ISchSheetSymbol solidSheetSymbol)
                            solidSheetSymbol.SetState_IsSolid(value);
                        break;

                    // Transparency goes to filled shapes and harness layout coverings; a pie is
                    // solid-capable above but is not tested here, so it is unaffected.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_Transparent:
                        if (basicContainer is IEllipse transparentEllipse)
                            transparentEllipse.SetState_Transparent(value);
                        else if (basicContainer is IPolygon transparentPolygon)
                            transparentPolygon.SetState_Transparent(value);
                        else if (basicContainer is IRectangle transparentRectangle)
                            transparentRectangle.SetState_Transparent(value);
                        else if (basicContainer is ISchHarnessLayoutCovering layoutCovering)
                            layoutCovering.SetState_Transparent(value);
                        break;

                    // Any IGraphicalObject qualifies, so this is the broadest type test in the
                    // switch.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_Locked:
                        if (basicContainer is IGraphicalObject graphicalObject)
                            graphicalObject.SetState_GraphicallyLocked(value);
                        break;

                    // The value is inverted because the attribute means "show" while the setter
                    // stores "hidden": value true gives SetState_IsHidden(false). The designator
                    // object returned by each owner is changed, not the owner itself.
                    case Rt_Schematic.TObjectAttribute.oaHideDesignator:
                        if (basicContainer is ISchHarnessCable harnessCable)
                            harnessCable.GetState_Designator().SetState_IsHidden(!value);
                        else if (basicContainer is ISchHarnessLayoutLabel designatorLayoutLabel)
                            designatorLayoutLabel.GetState_Designator().SetState_IsHidden(!value);
                        else if (basicContainer is ISchHarnessWire harnessWire)
                            harnessWire.GetState_Designator().SetState_IsHidden(!value);
                        else if (basicContainer is ISchComponent designatorComponent)
                            designatorComponent.GetState_Designator().SetState_IsHidden(!value);
                        break;

                    // Unlike oaHideDesignator, the value is stored as is: value true hides the
                    // object.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_IsHidden:
                        if (basicContainer is IHarnessConnectorType hiddenConnectorType)
                            hiddenConnectorType.SetState_IsHidden(value);
                        else if (basicContainer is ISchParameter hiddenParameter)
                            hiddenParameter.SetState_IsHidden(value);
                        else if (basicContainer is ISchPin hiddenPin)
                            hiddenPin.SetState_IsHidden(value);
                        else if (basicContainer is ISheetFileName hiddenSheetFileName)
                            hiddenSheetFileName.SetState_IsHidden(value);
                        else if (basicContainer is ISheetName hiddenSheetName)
                            hiddenSheetName.SetState_IsHidden(value);
                        break;

                    // Only images carry the keep-aspect flag; other objects fall through
                    // untouched.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_ImageKeepAspect:
                        if (basicContainer is ISchImage aspectImage)
                            aspectImage.SetState_KeepAspect(value);
                        break;

                    // Embedding applies only to images, like the aspect flag above.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_ImageEmbed:
                        if (basicContainer is ISchImage embeddedImage)
                            embeddedImage.SetState_EmbedImage(value);
                        break;

                    // One attribute serves two object kinds: an image gets its solid flag, while a
                    // text frame gets its border visibility from the same value.
                    case Rt_Schematic.TObjectAttribute.oaSolidImage:
                        if (basicContainer is ISchImage solidImage)
                            solidImage.SetState_IsSolid(value);
                        else if (basicContainer is ITextFrame borderTextFrame)
                            borderTextFrame.SetState_ShowBorder(value);
                        break;

                    // The pin and parameter setters share a name but live on separate interfaces,
                    // hence one branch per type.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_ShowName:
                        if (basicContainer is ISchParameter nameParameter)
                            nameParameter.SetState_ShowName(value);
                        else if (basicContainer is ISchPin namePin)
                            namePin.SetState_ShowName(value);
                        else if (basicContainer is ISchHarnessNoConnect harnessNoConnect)
                            harnessNoConnect.SetState_ShowName(value);
                        break;

                    // Library sync permission is per parameter and independent of the database
                    // flag below.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_ParameterAllowLibrarySynchronize:
                        if (basicContainer is ISchParameter libraryParameter)
                            libraryParameter.SetState_AllowLibrarySynchronize(value);
                        break;

                    // Database sync permission, set separately from the library flag above.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_ParameterAllowDatabaseSynchronize:
                        if (basicContainer is ISchParameter databaseParameter)
                            databaseParameter.SetState_AllowDatabaseSynchronize(value);
                        break;

                    // Only ports have auto-size; a port not matching leaves the attribute ignored.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_AutoSize:
                        if (basicContainer is ISchPort port)
                            port.SetState_AutoSize(value);
                        break;

                    // Designator visibility for pins is a positive flag, unlike oaHideDesignator,
                    // which inverts.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_ShowDesignator:
                        if (basicContainer is ISchPin designatorPin)
                            designatorPin.SetState_ShowDesignator(value);
                        break;

                    // Net name visibility applies only to power objects.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PowerObjectShowNetName:
                        if (basicContainer is ISchPowerObject powerObject)
                            powerObject.SetState_ShowNetName(value);
                        break;

                    // Locks the component's designator, distinct from the part-id lock in the next
                    // case.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_DesignatorLocked:
                        if (basicContainer is ISchComponent lockedComponent)
                            lockedComponent.SetState_DesignatorLocked(value);
                        break;

                    // This attribute maps to the part-id lock on the component.
                    case Rt_Schematic.TObjectAttribute.oaIndividualPartsLocked:
                        if (basicContainer is ISchComponent partComponent)
                            partComponent.SetState_PartIdLocked(value);
                        break;

                    // Inverted: showing pins from all parts is stored as pins not movable, so
                    // value true gives SetState_PinsMoveable(false) and value false gives true.
                    case Rt_Schematic.TObjectAttribute.oaShowPinsFromAllParts:
                        if (basicContainer is ISchComponent pinsComponent)
                            pinsComponent.SetState_PinsMoveable(!value);
                        break;

                    // Components and labels are mirrored by an operation, while symbols take the
                    // flag directly.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_IsMirrored:
                        if (basicContainer is ISchComponent mirroredComponent)
                        {
                            // Mirror is called only when the current state differs from the
                            // requested one, so applying the same value twice mirrors once. The
                            // component's own location is the mirror point.
                            if (mirroredComponent.GetState_IsMirrored() != value)
                            {
                                mirroredComponent.Mirror(mirroredComponent.GetState_Location());
                            }
                        }
                        else if (basicContainer is ISymbol symbol)
                            symbol.SetState_IsMirrored(value);
                        else if (basicContainer is ILabel label)
                        {
                            // XOR is true exactly when requested and current differ. For example,
                            // value true and current false gives true, so the label is mirrored
                            // about its location; value true and current true gives false, so it
                            // is left alone.
                            if ((value ^ label.GetState_IsMirrored())) label.Mirror(label.GetState_Location());
                        }
                        break;

                    // Hidden-field display exists on both components and sheet symbols.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_ShowHiddenFields:
                        if (basicContainer is ISchComponent fieldsComponent)
                            fieldsComponent.SetState_ShowHiddenFields(value);
                        else if (basicContainer is ISchSheetSymbol fieldsSheetSymbol)
                            fieldsSheetSymbol.SetState_ShowHiddenFields(value);
                        break;

                    // Hidden-pin display applies to components only.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_ShowHiddenPins:
                        if (basicContainer is ISchComponent hiddenPinsComponent)
                            hiddenPinsComponent.SetState_ShowHiddenPins(value);
                        break;

                    // Components alone have the library-name flag.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_UseLibraryName:
                        if (basicContainer is ISchComponent libraryNameComponent)
                            libraryNameComponent.SetState_UseLibraryName(value);
                        break;

                    // The database table-name flag is likewise component-only.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_SchComponentUseDBTableName:
                        if (basicContainer is ISchComponent tableNameComponent)
                            tableNameComponent.SetState_UseDBTableName(value);
                        break;

                    // Word wrap and clip-to-rect below are separate text frame flags and can be
                    // set independently.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_TextFrameWordWrap:
                        if (basicContainer is ITextFrame wrapTextFrame)
                            wrapTextFrame.SetState_WordWrap(value);
                        break;

                    // Clipping applies only to text frames.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_TextFrameClipToRect:
                        if (basicContainer is ITextFrame clipTextFrame)
                            clipTextFrame.SetState_ClipToRect(value);
                        break;

                    // Inverted: value true calls SetSuppressAll(false), and value false turns
                    // suppress-all on.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_NoERCSymbol:
                        if (basicContainer is INoERC suppressNoErc)
                            suppressNoErc.SetSuppressAll(!value);
                        break;

                    // Activation is stored as given, with no inversion, unlike the symbol case
                    // above.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_NoERCActive:
                        if (basicContainer is INoERC activeNoErc)
                            activeNoErc.SetIsActive(value);
                        break;

                    // Only harness layout labels have the first-line-only display flag.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_ShowOnlyFirstLine:
                        if (basicContainer is ISchHarnessLayoutLabel firstLineLayoutLabel)
                            firstLineLayoutLabel.SetState_ShowOnlyFirstLine(value);
                        break;

                    // The connector-type visibility is set on the harness connector, not on the
                    // connector type object itself.
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_HideHarnessConnectorType:
                        if (basicContainer is ISchHarnessConnector harnessConnector)
                            harnessConnector.SetState_HideHarnessConnectorType(value);
                        break;


                    // Attributes without a case are ignored silently, with no exception or log.
                    default:
                        break;
                }
            }
        }
    }
}
