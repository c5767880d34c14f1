/*
 * Reads one string-valued attribute from a schematic object, picking the getter first by the
 * requested attribute and then by the object's runtime interface. The method is one switch over
 * the attribute enum. Inside each case a chain of type tests returns the getter of the first
 * interface that matches, so the order of the tests decides which reading wins when an object
 * implements several of them. A case whose tests all fail breaks out to the final null, as does
 * any attribute the switch does not list. Some cases call the method again with the owner-name
 * attribute on the object's graphical container. Others resolve vault identifiers through an
 * optional IoC service, and three build newline-and-comma lists of unique ids.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.FontManager;
using SCHInterfaces;
using Svg;
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Melnotro.Sch.DataModel.Utils.ExploreObjects
{
    public static partial class ExploreObjectsImplementation
    {
        /// <summary>
        /// Returns the attribute's text, or null when the attribute is not handled or the object
        /// matches none of the case's types. A null container never matches an `is` test, so it
        /// also ends in null for every case except the id-name lookup, which calls the container
        /// directly. Callers can treat null as "not applicable", but a non-null result may still be
        /// empty when the getter itself returns an empty string.
        /// </summary>
        public static string GetStringAttribute(IBasicContainer basicContainer, Rt_Schematic.TObjectAttribute attribute)
        {
            // Used only by the file-name case, which must test the value before shortening it.
            string s;
            switch (attribute)
            {
                case Rt_Schematic.TObjectAttribute.cSCHID_NAME:
                    // The name comes from a table indexed by the object's id rather than from a
                    // per-type getter, so this case answers for any container type.
                    return Rt_Schematic.Consts.cStringForObjectId[basicContainer.GetState_ObjectId()];
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_FileName:
                    // The null-conditional call makes a container with no owner document yield
                    // null here. The emptiness test below then sends both null and "" to break, so
                    // the method returns null.
                    s = basicContainer.GetOwnerDocumentExt()?.GetState_DocumentName();
                    if (!string.IsNullOrEmpty(s))
                        return Path.GetFileName(s);
                    break;
                // Only parameters carry this name; every other type falls through to null.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_NAME:
                    if (basicContainer is ISchParameter parameter)
                    {
                        return parameter.GetState_Name();
                    }
                    break;
                // Net name for text-like child objects is not stored on the child. It is the owner
                // name of the graphical container, found by calling this method again with the
                // owner-name attribute. For example, a designator on a component recurses to the
                // component, which matches the designator-owner test there and returns the
                // designator's text.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_NETNAME:
                    if (basicContainer is IDesignator designator)
                    {
                        return GetStringAttribute(designator.GetState_GraphicalContainer(), Rt_Schematic.TObjectAttribute.eObjectAttribute_OwnerName);
                    }
                    // Parameters take a separate helper instead of the recursion used by the other
                    // branches; the test sits after the designator test, so that test has
                    // priority.
                    if (basicContainer is ISchParameter ownerName)
                    {
                        return GetOwnerName(ownerName);
                    }
                    // If a child's graphical container is null, the recursive call matches no type
                    // and returns null, so the net name is null too.
                    if (basicContainer is ISchPin pin)
                        return GetStringAttribute(pin.GetState_GraphicalContainer(), Rt_Schematic.TObjectAttribute.eObjectAttribute_OwnerName);
                    if (basicContainer is ISchPinText pinText)
                        return GetStringAttribute(pinText.GetState_GraphicalContainer(), Rt_Schematic.TObjectAttribute.eObjectAttribute_OwnerName);
                    if (basicContainer is ISheetFileName sheetFileName)
                        return GetStringAttribute(sheetFileName.GetState_GraphicalContainer(), Rt_Schematic.TObjectAttribute.eObjectAttribute_OwnerName);
                    if (basicContainer is ISheetName sheetName)
                        return GetStringAttribute(sheetName.GetState_GraphicalContainer(), Rt_Schematic.TObjectAttribute.eObjectAttribute_OwnerName);
                    // Entries are tested last. In the owner-name case an entry reports its own
                    // name, but here the name is taken from the entry's container.
                    if (basicContainer is IBasicEntry entry)
                        return GetStringAttribute(entry.GetState_GraphicalContainer(), Rt_Schematic.TObjectAttribute.eObjectAttribute_OwnerName);
                    break;
                // Message text is read from error markers and from labels. The harness layout
                // label test runs before ILabel, so an object implementing both returns the
                // harness label's text.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_ERC_MESSAGETEXT:
                    if (basicContainer is IErrorMarker errorMarker)
                    {
                        return errorMarker.GetState_Text();
                    }
                    if (basicContainer is ISchHarnessLayoutLabel layoutLabel)
                    {
                        return layoutLabel.GetState_Text();
                    }
                    if (basicContainer is ILabel label)
                    {
                        return label.GetState_Text();
                    }
                    break;
                // Target of the recursive net-name calls above. The first matching interface
                // supplies the name, so designator owners report designator text even if they also
                // match a later test.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_OwnerName:
                    if (basicContainer is IDesignatorOwner designatorOwner)
                    {
                        return designatorOwner.GetState_Designator().GetState_Text();
                    }
                    // Parameter sets report their own name, not the name of a parameter inside
                    // them.
                    if (basicContainer is IParameterSet parameterSet)
                    {
                        return parameterSet.GetState_Name();
                    }
                    if (basicContainer is ISchPin pin2)
                        return pin2.GetState_Name();
                    if (basicContainer is ISchPort port)
                        return port.GetState_Name();
                    if (basicContainer is ISchSheetSymbol sheetSymbol)
                        return sheetSymbol.GetState_SheetName().GetState_Text();
                    if (basicContainer is IBasicEntry entry2)
                        return entry2.GetState_Name();
                    // Connection points and no-connect markers expose text rather than a name, and
                    // that text is used as the owner name.
                    if (basicContainer is ISchHarnessLayoutConnectionPoint connectionPoint)
                        return connectionPoint.GetState_Text();
                    if (basicContainer is ISchHarnessLogicalSignal signal)
                        return signal.GetState_Name();
                    if (basicContainer is ISchHarnessWireData wireData)
                        return wireData.GetState_Name();
                    if (basicContainer is ISchHarnessNoConnect noConnect)
                        return noConnect.GetState_Text();

                    break;
                // Designator owners hold the designator as a child text object, while the harness
                // no-connect and cable data types expose it as a plain string.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_OWNERDESIGNATOR:
                    if (basicContainer is IDesignatorOwner designatorOwner2)
                    {
                        return designatorOwner2.GetState_Designator().GetState_Text();
                    }
                    if (basicContainer is ISchHarnessNoConnectData noConnectData)
                        return noConnectData.GetState_Designator();
                    if (basicContainer is ISchHarnessCableData cableData)
                        return cableData.GetState_Designator();
                    break;
                // Harness designator-and-comment owners keep the comment as a child object whose
                // text is read; wire and cable data expose it as a string.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_COMMENTTEXT:
                    if (basicContainer is Rt_Schematic.ISch_HarnessDesignatorAndCommentOwner defAndCommentOwner)
                    {
                        return defAndCommentOwner.GetState_SchComment().GetState_Text();
                    }
                    if (basicContainer is ISchHarnessWireData wireData2)
                        return wireData2.GetState_Comment();
                    if (basicContainer is ISchHarnessCableData cableData2)
                        return cableData2.GetState_Comment();
                    break;
                // The assignment text is built by a helper shared with other parts of this class.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_CONNECTORASSIGNMENT:
                    if (basicContainer is ISchHarnessLayoutConnectionPoint harnessLayoutConnectionPoint)
                    {
                        return GetConnectorsAssignment(harnessLayoutConnectionPoint);
                    }
                    break;
                // Harness type is read from connectors, connector-type text, ports and entries, in
                // that order of tests.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_HarnessType:
                    if (basicContainer is ISchHarnessConnector harnessConnector)
                    {
                        return harnessConnector.GetState_HarnessType();
                    }
                    if (basicContainer is IHarnessConnectorType harnessConnectorType)
                        return harnessConnectorType.GetState_Text();
                    if (basicContainer is ISchPort port2)
                        return port2.GetState_HarnessType();
                    if (basicContainer is IBasicEntry entry3)
                        return entry3.GetState_HarnessType();
                    break;
                // Fonts are stored as ids; the shared font manager singleton turns the id into its
                // property string. Entries use a differently named id getter than the other types.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_Font:
                    if (basicContainer is ISchHarnessLayoutLabel layoutLabel2)
                    {
                        return SchDataFontManager.Instance.GetFontProperties(layoutLabel2.GetState_FontId());
                    }
                    if (basicContainer is ILabel label2)
                        return SchDataFontManager.Instance.GetFontProperties(label2.GetState_FontId());
                    if (basicContainer is ISchPort port3)
                        return SchDataFontManager.Instance.GetFontProperties(port3.GetState_FontId());
                    if (basicContainer is ITextFrame textFrame)
                        return SchDataFontManager.Instance.GetFontProperties(textFrame.GetState_FontId());
                    if (basicContainer is IBasicEntry basicEntry)
                        return SchDataFontManager.Instance.GetFontProperties(basicEntry.GetState_TextFontID());
                    break;
                // Only bundle sub-line data has assignments; the string comes from a helper.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_ASSIGNMENTS:
                    if (basicContainer is ISchHarnessBundleSubLineData subLineData)
                    {
                        return GetBundleToGoThroughAssignments(subLineData);
                    }
                    break;
                // Returns the image file, the component's sheet-part file name or the sheet file
                // name text, whichever interface matches first.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_FILENAME_WITH_SEMICOLON:
                    if (basicContainer is ISchImage schImage)
                        return schImage.GetState_FileName();
                    if (basicContainer is ISchComponent schComponent)
                        return schComponent.GetState_SheetPartFileName();
                    if (basicContainer is ISheetFileName sheetFileName2)
                        return sheetFileName2.GetState_Text();
                    break;
                // Hyperlinks are the only type that answers for this attribute.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_Url:
                    if (basicContainer is IHyperlink hyperlink)
                    {
                        return hyperlink.GetState_Url();
                    }
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_Author:
                    if (basicContainer is INote note)
                        return note.GetState_Author();
                    break;
                // Value here means the parameter's text; the name attribute above returns its name
                // instead.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_ParameterValue:
                    if (basicContainer is ISchParameter sparameter)
                        return sparameter.GetState_Text();
                    break;
                // The list text is assembled by a helper over any parametrized group.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_ParametersList:
                    if (basicContainer is IParametrizedGroup group)
                    {
                        return GetParametersList(group);
                    }
                    break;
                // Description is read from pins, components or reuse block implementations,
                // whichever matches first.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_PIN_OR_ALTERNATE_DESCRIPTION:
                    if (basicContainer is ISchPin pin3)
                        return pin3.GetState_Description();
                    if (basicContainer is ISchComponent component)
                        return component.GetState_ComponentDescription();
                    if (basicContainer is ISchReuseBlockImplementation reuseBlockImplementation)
                        return reuseBlockImplementation.GetState_BlockDescription();
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator:
                    if (basicContainer is ISchPin pin4)
                        return pin4.GetState_Designator();
                    break;
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_PINNET:
                    if (basicContainer is ISchPin pin5)
                        return pin5.GetState_HiddenNetName();
                    break;
                // The pin swap-id attributes in this and the next two cases each read one of the
                // pin's swap-id strings with no conversion.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_PINSWAPGROUPID:
                    if (basicContainer is ISchPin pin6)
                        return pin6.GetState_SwapIdPin();
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinSwapId_Pin:
                    if (basicContainer is ISchPin pin7)
                        return pin7.GetState_SwapIdPart();
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinSwapId_PartPin:
                    if (basicContainer is ISchPin pin8)
                        return pin8.GetState_SwapIdPartPin();
                    break;
                // Pin name and pin designator can each have their own custom font id, and both are
                // turned into property strings by the font manager.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomFont:
                    if (basicContainer is ISchPin pin9)
                        return SchDataFontManager.Instance.GetFontProperties(pin9.GetState_Name_CustomFontID());
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomFont:
                    if (basicContainer is ISchPin pin10)
                        return SchDataFontManager.Instance.GetFontProperties(pin10.GetState_Designator_CustomFontID());
                    break;
                // The pin formats its selected and defined function lists itself; this method only
                // forwards the result.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinFunctions_Selected:
                    if (basicContainer is ISchPin pin11)
                        return pin11.GetSelectedFunctionsAsString();
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinFunctions_Defined:
                    if (basicContainer is ISchPin pin12)
                        return pin12.GetDefinedFunctionsAsString();
                    break;
                // Library name is available only on library components, not on every component.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_SchComponentLibraryName:
                    if (basicContainer is ISchLibraryComponent lComponent)
                        return lComponent.GetState_SourceLibraryName();
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_TargetFileName:
                    if (basicContainer is ISchComponent component1)
                        return component1.GetState_LibReference();
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_DatabaseTableName:
                    if (basicContainer is ISchComponent component2)
                        return component2.GetState_DatabaseTableName();
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_SheetFileName:
                    if (basicContainer is ISchComponent component3)
                        return component3.GetState_TargetFileName();
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_Comment:
                    if (basicContainer is ISchComponent component4)
                        return component4.GetState_Comment().GetState_Text();
                    break;
                // The footprint string comes from a helper that takes the whole component.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_FOOTPRINTISFOUND:
                    if (basicContainer is ISchComponent component5)
                        return GetComponentFootprint(component5);
                    break;
                // Design item id is read from library components or schematic blocks.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_USERNOTE_DESIGNITEMID:
                    if (basicContainer is ISchLibraryComponent lComponent2)
                        return lComponent2.GetState_DesignItemId();
                    if (basicContainer is ISchSchematicBlock block)
                        return block.GetState_DesignItemId();
                    break;
                // Each step of the chain is null-conditional, so a missing vault manager, an
                // unknown vault GUID or a null HRID gives String.Empty. This differs from the null
                // returned when no type matches, so an empty result means the object type applies
                // but nothing was resolved.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_Vault:
                    if (basicContainer is ISchComponent component6)
                        return IoCProvider.ResolveOptional<Rt_EDMS.IEDMS_VaultManager>()?.GetInstalledVaultByGUID(component6.GetState_VaultGUID())?.GetHRID() ?? String.Empty;
                    if (basicContainer is ISchSheetSymbol sheetSymbol1)
                        return IoCProvider.ResolveOptional<Rt_EDMS.IEDMS_VaultManager>()?.GetInstalledVaultByGUID(sheetSymbol1.GetState_VaultGUID())?.GetHRID() ?? String.Empty;
                    if (basicContainer is ISchReuseBlockImplementation reuseBlockImplementation1)
                        return IoCProvider.ResolveOptional<Rt_EDMS.IEDMS_VaultManager>()?.GetInstalledVaultByGUID(reuseBlockImplementation1.GetState_BlockVaultGUID())?.GetHRID() ?? String.Empty;
                    break;
                // Same chain as the vault case, one level deeper: the vault found by GUID is asked
                // for the item by the object's item GUID, and that item's HRID is returned.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_ObjectId:
                    if (basicContainer is ISchComponent component7)
                        return IoCProvider.ResolveOptional<Rt_EDMS.IEDMS_VaultManager>()?.GetInstalledVaultByGUID(component7.GetState_VaultGUID())?.ItemByGUID(component7.GetState_ItemGUID())?.GetHRID() ?? String.Empty;
                    if (basicContainer is ISchSheetSymbol sheetSymbol2)
                        return IoCProvider.ResolveOptional<Rt_EDMS.IEDMS_VaultManager>()?.GetInstalledVaultByGUID(sheetSymbol2.GetState_VaultGUID())?.ItemByGUID(sheetSymbol2.GetState_ItemGUID())?.GetHRID() ?? String.Empty;
                    if (basicContainer is ISchReuseBlockImplementation reuseBlockImplementation2)
                        return IoCProvider.ResolveOptional<Rt_EDMS.IEDMS_VaultManager>()?.GetInstalledVaultByGUID(reuseBlockImplementation2.GetState_BlockVaultGUID())?.ItemByGUID(reuseBlockImplementation2.GetState_BlockItemGUID())?.GetHRID() ?? String.Empty;
                    break;
                // As above, but the vault is asked for an item revision by revision GUID. Reuse
                // blocks use their block-prefixed GUID getters.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_Revision:
                    if (basicContainer is ISchComponent component8)
                        return IoCProvider.ResolveOptional<Rt_EDMS.IEDMS_VaultManager>()?.GetInstalledVaultByGUID(component8.GetState_VaultGUID())?.ItemRevisionByGUID(component8.GetState_RevisionGUID())?.GetHRID() ?? String.Empty;
                    if (basicContainer is ISchSheetSymbol sheetSymbol3)
                        return IoCProvider.ResolveOptional<Rt_EDMS.IEDMS_VaultManager>()?.GetInstalledVaultByGUID(sheetSymbol3.GetState_VaultGUID())?.ItemRevisionByGUID(sheetSymbol3.GetState_RevisionGUID())?.GetHRID() ?? String.Empty;
                    if (basicContainer is ISchReuseBlockImplementation reuseBlockImplementation3)
                        return IoCProvider.ResolveOptional<Rt_EDMS.IEDMS_VaultManager>()?.GetInstalledVaultByGUID(reuseBlockImplementation3.GetState_BlockVaultGUID())?.ItemRevisionByGUID(reuseBlockImplementation3.GetState_BlockItemRevisionGUID())?.GetHRID() ?? String.Empty;
                    break;
                // The symbol cases below resolve through the component's separate symbol vault,
                // item and revision GUIDs, and fall back to String.Empty in the same way.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_SymbolVault:
                    if (basicContainer is ISchComponent component9)
                        return IoCProvider.ResolveOptional<Rt_EDMS.IEDMS_VaultManager>()?.GetInstalledVaultByGUID(component9.GetState_SymbolVaultGUID())?.GetHRID() ?? String.Empty;
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_SymbolItem:
                    if (basicContainer is ISchComponent component10)
                        return IoCProvider.ResolveOptional<Rt_EDMS.IEDMS_VaultManager>()?.GetInstalledVaultByGUID(component10.GetState_SymbolVaultGUID())?.ItemByGUID(component10.GetState_SymbolItemGUID())?.GetHRID() ?? String.Empty;
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_SymbolRevision:
                    if (basicContainer is ISchComponent component11)
                        return IoCProvider.ResolveOptional<Rt_EDMS.IEDMS_VaultManager>()?.GetInstalledVaultByGUID(component11.GetState_SymbolVaultGUID())?.ItemRevisionByGUID(component11.GetState_SymbolRevisionGUID())?.GetHRID() ?? String.Empty;
                    break;
                // Child sheet to open is the text of the sheet symbol's file-name child object.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_CHILD_SHEET_TO_OPEN:
                    if (basicContainer is ISchSheetSymbol sheetSymbol4)
                        return sheetSymbol4.GetState_SheetFileName().GetState_Text();
                    break;
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_SHEETSYMBOLTITLE:
                    if (basicContainer is ISchSheetSymbol sheetSymbol5)
                        return sheetSymbol5.GetState_SheetName().GetState_Text();
                    break;
                // Reads the component's designator child text; other designator owners are handled
                // under the owner-designator attribute.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_SchComponentDesignator:
                    if (basicContainer is ISchComponent component12)
                        return component12.GetState_Designator().GetState_Text();
                    break;
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_BUNDLE_COMPONENT_INSTANCES:
                    // Collects, for each pin across all parts in the current mode, the first
                    // associated part of pins that are associated-parts owners. The `as` cast
                    // skips other pins.
                    if (basicContainer is ISchHarnessComponent harnessComponent)
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        var count = harnessComponent.GetState_PinsForAllParts_ForCurrentMode_Count();
                        for (int i = 0; i < count; i++)
                        {
                            var associatedComponent = (harnessComponent.GetState_Pins_Pin(i) as Rt_Schematic.ISch_HarnessAssociatedPartsOwner)?.GetFirstAssociatedPart();
                            if (associatedComponent != null)
                            {
                                // Each id is followed by a line break, a comma line and another
                                // line break. With ids A and B the result is "A", ",", "B", "," on
                                // four lines, ending in a line break.
                                stringBuilder.AppendLine(associatedComponent.GetState_UniqueId());
                                stringBuilder.AppendLine(",");
                            }
                        }
                        // With zero pins or no associated parts this returns an empty string, not
                        // null.
                        return stringBuilder.ToString();
                    }
                    break;
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_HARNESS_COMPONENT_INSTANCES:
                    // Lists every associated part, not only the first, in the same id and comma
                    // line format; null parts are skipped.
                    if (basicContainer is Rt_Schematic.ISch_HarnessAssociatedPartsOwner harnessAssociatedPartsOwner)
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        var associatedPartsCount = harnessAssociatedPartsOwner.GetAssociatedPartsCount();
                        for (int i = 0; i < associatedPartsCount; i++)
                        {
                            var associatedComponent = harnessAssociatedPartsOwner.GetAssociatedPart(i);
                            if (associatedComponent != null)
                            {
                                stringBuilder.AppendLine(associatedComponent.GetState_UniqueId());
                                stringBuilder.AppendLine(",");
                            }
                        }
                        return stringBuilder.ToString();
                    }
                    break;
                // Lists the unique ids of the connection point's connectors in the same format;
                // null connectors are skipped and zero connectors give an empty string.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_HARNESS_CONNECTORS:
                    if (basicContainer is ISchHarnessLayoutConnectionPoint harnessLayoutConnectionPoint1)
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        var count = harnessLayoutConnectionPoint1.GetState_ConnectorsCount();
                        for (int i = 0; i < count; i++)
                        {
                            var connector = harnessLayoutConnectionPoint1.GetState_Connector(i);
                            if (connector != null)
                            {
                                stringBuilder.AppendLine(connector.GetState_UniqueId());
                                stringBuilder.AppendLine(",");
                            }
                        }
                        return stringBuilder.ToString();
                    }
                    break;
                // The four connection cases read one end of a logical signal each: the component
                // or pin of connection 1 or 2.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_Connection1Comp:
                    if (basicContainer is ISchHarnessLogicalSignal signal1)
                    {
                        return signal1.GetState_Connection1Comp();
                    }
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_Connection2Comp:
                    if (basicContainer is ISchHarnessLogicalSignal signal2)
                    {
                        return signal2.GetState_Connection2Comp();
                    }
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_Connection1Pin:
                    if (basicContainer is ISchHarnessLogicalSignal signal3)
                    {
                        return signal3.GetState_Connection1Pin();
                    }
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_Connection2Pin:
                    if (basicContainer is ISchHarnessLogicalSignal signal4)
                    {
                        return signal4.GetState_Connection2Pin();
                    }
                    break;
                // Functional connection lines report their instance label.
                case Rt_Schematic.TObjectAttribute.cSCHOBJECTATTRIBUTE_LINE_LABEL:
                    if (basicContainer is ISchFunctionalConnectionLine schFunctionalConnectionLine)
                    {
                        return schFunctionalConnectionLine.GetState_InstanceLabel();
                    }
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_AssignedKeyComponent:
                    if (basicContainer is ISchComponent schComponent1)
                    {
                        return schComponent1.GetState_AssignedKeyComponent();
                    }
                    break;
                // Only IWire answers for the assigned interface.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_AssignedInterface:
                    if (basicContainer is IWire wire2)
                    {
                        return wire2.GetState_AssignedInterface();
                    }
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_AssignedInterfaceSignal:
                    // Harness wires are tested before IWire, so an object implementing both
                    // returns the harness wire's signal.
                    if (basicContainer is ISchHarnessWire harnessWire)
                    {
                        return harnessWire.GetState_AssignedInterfaceSignal();
                    }
                    if (basicContainer is IWire wire3)
                        return wire3.GetState_AssignedInterfaceSignal();
                    break;
                // The four colour cases read string forms of a harness wire break's primary,
                // secondary, tertiary and border colours.
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_Color:
                    if (basicContainer is Rt_Schematic.ISch_HarnessWireBreak wireBreak)
                    {
                        return wireBreak.GetState_PrimaryColorString();
                    }
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_SecondaryColor:
                    if (basicContainer is Rt_Schematic.ISch_HarnessWireBreak wireBreak2)
                    {
                        return wireBreak2.GetState_SecondaryColorString();
                    }
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_TertiaryColor:
                    if (basicContainer is Rt_Schematic.ISch_HarnessWireBreak wireBreak3)
                    {
                        return wireBreak3.GetState_TertiaryColorString();
                    }
                    break;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_BorderColor:
                    if (basicContainer is Rt_Schematic.ISch_HarnessWireBreak wireBreak4)
                    {
                        return wireBreak4.GetState_BorderColorString();
                    }
                    break;
            }
            // Reached by every case that breaks and by any attribute the switch does not list.
            return null;
        }
    }
}
