/*
 * Writes text values into schematic objects, choosing the setter by attribute and by the object's
 * interfaces, and supplies helpers that turn object state into text and back. SetStringAttribute
 * switches on the attribute, tests the container against a series of interfaces, and passes the
 * value to the first setter that matches. A container that matches none of them, or an attribute
 * with no case, is left alone without any error. Font attributes go through the shared
 * SchDataFontManager instance, which turns the text into a font id, and nothing is written if that
 * lookup fails. The other helpers read and write the selected polygon vertices, map justifications
 * and IEEE symbols to ordinal numbers, and build or parse the sorted strings joined by delimiters
 * that hold connector, bundle, parameter and footprint values.
 */
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.FontManager;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Melnotro.Sch.DataModel.Utils.ExploreObjects
{
    public static partial class ExploreObjectsImplementation
    {
        /// <summary>
        /// Each case tests interfaces in a fixed order and stops at the first match. An object that
        /// implements several of the tested interfaces therefore gets the value only through the
        /// earliest one in its case. The method has no default branch, so an attribute it does not
        /// handle makes the call do nothing.
        /// </summary>
        public static void SetStringAttribute(IBasicContainer basicContainer, TObjectAttribute attribute, string value)
        {
            switch (attribute)
            {
                // TextA sets a parameter's name, while TextB further down sets the same
                // parameter's text, so the two attributes split one parameter into its name and
                // its value.
                case TObjectAttribute.eObjAtt_TextA: // name
                    if (basicContainer is ISchParameter parameter)
                    {
                        parameter.SetState_Name(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_StringText: // text
                    // The order decides what happens when an object implements more than one of
                    // these interfaces: an error marker is handled before a harness layout label,
                    // and both are handled before a plain label.
                    if (basicContainer is IErrorMarker errorMarker)
                    {
                        errorMarker.SetState_Text(value);
                    }
                    else if (basicContainer is ISchHarnessLayoutLabel layoutLabel)
                    {
                        layoutLabel.SetState_Text(value);
                    }
                    else if (basicContainer is ILabel label)
                    {
                        label.SetState_Text(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_Name:
                    // Objects that own a designator get the value as their designator's text, not
                    // as their own name, because this test runs first. A sheet symbol's name is
                    // likewise the text of its sheet-name child object, not a property of the
                    // symbol itself.
                    if (basicContainer is IDesignatorOwner designatorOwner)
                    {
                        designatorOwner.GetState_Designator().SetState_Text(value);
                    }
                    else if (basicContainer is IParameterSet parameterSet)
                    {
                        parameterSet.SetState_Name(value);
                    }
                    else if (basicContainer is ISchPin pin)
                    {
                        pin.SetState_Name(value);
                    }
                    else if (basicContainer is ISchPort port)
                    {
                        port.SetState_Name(value);
                    }
                    else if (basicContainer is ISchSheetSymbol sheetSymbol)
                    {
                        sheetSymbol.GetState_SheetName().SetState_Text(value);
                    }
                    else if((basicContainer is IBasicEntry basicEntry))
                    {
                        basicEntry.SetState_Name(value);
                    }
                    else if (basicContainer is ISchHarnessLayoutConnectionPoint layoutConnectionPoint)
                    {
                        layoutConnectionPoint.SetState_Text(value);
                    }
                    else if (basicContainer is ISchHarnessLogicalSignal logicalSignal)
                    {
                        logicalSignal.SetState_Text(value);
                    }
                    else if (basicContainer is ISchHarnessNoConnect noConnect)
                    {
                        noConnect.SetState_Text(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_FontId:
                    // Each branch converts the font description in value to a font id through the
                    // font manager and writes only when that conversion succeeds. If the
                    // description cannot be resolved, the current font stays in place. Harness
                    // layout labels are tested before plain labels, in the same order as the text
                    // case above.
                    if (basicContainer is ISchHarnessLayoutLabel layoutFrameLabel)
                    {
                        if (SchDataFontManager.Instance.GetFontIdFromFontProperties(value, out int fontId))
                        {
                            layoutFrameLabel.SetState_FontId(fontId);
                        }
                    }
                    else if (basicContainer is ILabel frameLabel)
                    {
                        if (SchDataFontManager.Instance.GetFontIdFromFontProperties(value, out int fontId))
                        {
                            frameLabel.SetState_FontId(fontId);
                        }
                    }
                    else if (basicContainer is ISchPort port)
                    {
                        if (SchDataFontManager.Instance.GetFontIdFromFontProperties(value, out int fontId))
                        {
                            port.SetState_FontId(fontId);
                        }
                    }
                    else if (basicContainer is ITextFrame textFrame)
                    {
                        if (SchDataFontManager.Instance.GetFontIdFromFontProperties(value, out int fontId))
                        {
                            textFrame.SetState_FontId(fontId);
                        }
                    }
                    else if (basicContainer is IBasicEntry basicEntry)
                    {
                        // Entries store their font through a setter with a different name,
                        // SetState_TextFontID, but the lookup and the failure handling are the
                        // same as in the other branches.
                        if (SchDataFontManager.Instance.GetFontIdFromFontProperties(value, out int fontId))
                        {
                            basicEntry.SetState_TextFontID(fontId);
                        }
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_FileName:
                    // The same attribute means different things by type: an image takes it as its
                    // file name, a component as its sheet part file name, and an object that is
                    // itself a sheet file name takes it as its text.
                    if (basicContainer is ISchImage image)
                    {
                        image.SetState_FileName(value);
                    }
                    else if (basicContainer is ISchComponent component)
                    {
                        component.SetState_SheetPartFileName(value);
                    }
                    else if (basicContainer is ISheetFileName sheetFillename)
                    {
                        sheetFillename.SetState_Text(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_Author:
                    if (basicContainer is INote note)
                    {
                        note.SetState_Author(value);
                    }
                    break;
                case TObjectAttribute.eObjAtt_TextB:
                    if (basicContainer is ISchParameter param)
                    {
                        param.SetState_Text(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_ParametersList:
                    if (basicContainer is IParametrizedGroup parametrizedGroup)
                    {
                        GetParametersList(parametrizedGroup);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_Description:
                    // The description is routed by type: a pin keeps its own description, a
                    // component keeps a component description, and a reuse block implementation
                    // keeps a block description.
                    if (basicContainer is ISchPin pinDescription)
                    {
                        pinDescription.SetState_Description(value);
                    }
                    else if (basicContainer is ISchComponent component)
                    {
                        component.SetState_ComponentDescription(value);
                    }
                    else if (basicContainer is ISchReuseBlockImplementation reuseBlockImplementation)
                    {
                        reuseBlockImplementation.SetState_BlockDescription(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_PinDefaultValue:
                    // The following pin attributes each write a single string property of an
                    // ISchPin and ignore every other container type.
                    if (basicContainer is ISchPin pinDefaultValue)
                    {
                        pinDefaultValue.SetState_DefaultValue(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_PinDesignator:
                    if (basicContainer is ISchPin pinDesignator)
                    {
                        pinDesignator.SetState_Designator(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_PinHiddenNetName:
                    if (basicContainer is ISchPin pinHiddenNetName)
                    {
                        pinHiddenNetName.SetState_HiddenNetName(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_PinSwapId_Pin:
                    if (basicContainer is ISchPin pinSwapIdPin)
                    {
                        pinSwapIdPin.SetState_SwapIdPin(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_PinSwapId_Part:
                    if (basicContainer is ISchPin pinSwapIdPart)
                    {
                        pinSwapIdPart.SetState_SwapIdPart(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_PinSwapId_PartPin:
                    if (basicContainer is ISchPin pinSwapIdPartPin)
                    {
                        pinSwapIdPartPin.SetState_SwapIdPartPin(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_PinName_CustomFontID:
                    // The pattern test and the font lookup share one condition, and && evaluates
                    // left to right, so a container that is not a pin never triggers a lookup. For
                    // a pin, a font description that cannot be resolved leaves the custom font id
                    // unchanged.
                    if ((basicContainer is ISchPin pinNameCustomFontId) && SchDataFontManager.Instance.GetFontIdFromFontProperties(value, out int nameCustomFontId))
                    {
                        pinNameCustomFontId.SetState_Name_CustomFontID(nameCustomFontId);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_PinDesignator_CustomFontID:
                    if ((basicContainer is ISchPin pinDesignatorCustomFontId) && SchDataFontManager.Instance.GetFontIdFromFontProperties(value, out int designatorCustomFontId))
                    {
                        pinDesignatorCustomFontId.SetState_Designator_CustomFontID(designatorCustomFontId);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_SchComponentLibraryName:
                    // The source library name is set only on library components; a placed
                    // component that is not an ISchLibraryComponent ignores this attribute.
                    if (basicContainer is ISchLibraryComponent libraryComponentSourceLib)
                    {
                        libraryComponentSourceLib.SetState_SourceLibraryName(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_SchComponentLibReference:
                    if (basicContainer is ISchComponent componentLibReference)
                    {
                        componentLibReference.SetState_LibReference(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_SchComponentDesignator:
                    if (basicContainer is ISchComponent componentDesignator)
                    {
                        // The designator is a child text object of the component, so its text is
                        // changed and the component itself is not touched. The Name case above has
                        // the same effect on any designator owner.
                        componentDesignator.GetState_Designator().SetState_Text(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_DatabaseTableName:
                    if (basicContainer is ISchComponent componentDataBaseTableName)
                    {
                        componentDataBaseTableName.SetState_DatabaseTableName(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_DesignItemID:
                    // Library components are tested first, then schematic blocks; each keeps its
                    // own design item id.
                    if (basicContainer is ISchLibraryComponent libraryComponentDesignItemId)
                    {
                        libraryComponentDesignItemId.SetState_DesignItemId(value);
                    }
                    else if (basicContainer is ISchSchematicBlock schematicBlock)
                    {
                        schematicBlock.SetState_DesignItemId(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_TargetFileName:
                    if (basicContainer is ISchComponent componentTargetFileName)
                    {
                        componentTargetFileName.SetState_TargetFileName(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_SchComponentComment:
                    if (basicContainer is ISchComponent componentComment)
                    {
                        // As with the designator, the comment is a child text object whose text is
                        // replaced.
                        componentComment.GetState_Comment().SetState_Text(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_SchComponentFootprint:
                    if (basicContainer is ISchComponent componentFootprint)
                    {
                        // The footprint value is handed to SetComponentFootprint as it is. The
                        // reader for this attribute, GetComponentFootprint, takes the current
                        // PCBLIB implementation's model name.
                        SetComponentFootprint(componentFootprint, value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_SheetFileName:
                    if (basicContainer is ISchSheetSymbol sheetSymbolSheetFileName)
                    {
                        // Sheet symbols keep their file name and sheet name in child text objects,
                        // so both attributes write the text of the matching child.
                        sheetSymbolSheetFileName.GetState_SheetFileName().SetState_Text(value);
                    }
                    break;
                case TObjectAttribute.eObjAtt_CompPSheetName:
                    if (basicContainer is ISchSheetSymbol sheetSymbolSheetName)
                    {
                        sheetSymbolSheetName.GetState_SheetName().SetState_Text(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_HarnessType:
                    // Harness type is accepted by connectors, by objects that are the connector
                    // type text themselves, by ports and by entries, tested in that order.
                    if (basicContainer is ISchHarnessConnector harnessConnector)
                    {
                        harnessConnector.SetState_HarnessType(value);
                    }
                    else if (basicContainer is IHarnessConnectorType harnessConnectorType)
                    {
                        harnessConnectorType.SetState_Text(value);
                    }
                    else if (basicContainer is ISchPort port)
                    {
                        port.SetState_HarnessType(value);
                    }
                    else if (basicContainer is IBasicEntry basicEntry)
                    {
                        basicEntry.SetState_HarnessType(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_Url:
                    if (basicContainer is IHyperlink hyperlink)
                    {
                        hyperlink.SetState_Url(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_BundleToGoThroughAssignments:
                    if (basicContainer is ISchHarnessBundleSubLineData subLineData)
                    {
                        // Replaces all of the sub-line's bundle assignments with the
                        // comma-separated ids in value; see SetBundleToGoThroughAssignments for
                        // how the text is split.
                        SetBundleToGoThroughAssignments(subLineData, value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_ConnectionPointConnectorsAssignment:
                    if (basicContainer is ISchHarnessLayoutConnectionPoint connectionPoint)
                    {
                        // The text is passed to SetConnectorsAssignment; GetConnectorsAssignment
                        // builds the matching text form, with connector entries joined by '|' and
                        // pins by ','.
                        SetConnectorsAssignment(connectionPoint, value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_Comment:
                    // This Comment attribute applies only to harness designator-and-comment
                    // owners; a component's comment is set through SchComponentComment instead.
                    if (basicContainer is ISch_HarnessDesignatorAndCommentOwner designatorAndCommentOwner)
                    {
                        designatorAndCommentOwner.GetState_SchComment().SetState_Text(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_Designator:
                    // For designator owners this has the same effect as the Name attribute: the
                    // designator child's text is replaced.
                    if (basicContainer is IDesignatorOwner designatorOwnder)
                    {
                        designatorOwnder.GetState_Designator().SetState_Text(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_InstanceLabel:
                    if (basicContainer is ISchFunctionalConnectionLine functionalConnectionLine)
                    {
                        functionalConnectionLine.SetState_InstanceLabel(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_PrimaryColorName:
                    // Wire break colors are stored as strings, one setter for each of the four
                    // color slots, and the value is passed on without any parsing here.
                    if (basicContainer is ISch_HarnessWireBreak primaryWireBreak)
                    {
                        primaryWireBreak.SetState_PrimaryColorString(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_SecondaryColorName:
                    if (basicContainer is ISch_HarnessWireBreak secondaryWireBreak)
                    {
                        secondaryWireBreak.SetState_SecondaryColorString(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_TertiaryColorName:
                    if (basicContainer is ISch_HarnessWireBreak tertiaryWireBreak)
                    {
                        tertiaryWireBreak.SetState_TertiaryColorString(value);
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_BorderColorName:
                    if (basicContainer is ISch_HarnessWireBreak borderWireBreak)
                    {
                        borderWireBreak.SetState_BorderColorString(value);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the vertex at the polygon's selected index. An index of 0 is read as 1, so the
        /// vertex at index 1 is returned in that case.
        /// </summary>
        private static TLocation GetSelectedVertex(IPolygon polygon)
        {
            var index = polygon.GetState_SelectedVertexIndex();

            if (index == 0)
            {
                index = 1;
            }

            return polygon.GetState_Vertex(index);
        }

        /// <summary>
        /// Same as GetSelectedVertex, but for the second selected index; a second index of 0 is
        /// read as 1.
        /// </summary>
        private static TLocation GetSelectedVertex2(IPolygon polygon)
        {
            var index1 = polygon.GetState_SelectedVertexIndex();
            var index2 = polygon.GetState_SelectedVertexIndex2();

            if (index2 == 0)
            {
                index2 = 1;
            }

            return polygon.GetState_Vertex(index2);
        }

        /// <summary>
        /// Reads the vertex at the selected index, passes it to setVertex and stores the result at
        /// the same index, so the caller changes one coordinate by returning a modified location.
        /// When the selected index is 0, InsertVertex(1) is called first and index 1 is then read
        /// and written.
        /// </summary>
        private static void SetSelectedVertex(IPolygon polygon, Func<TLocation, TLocation> setVertex)
        {
            var index1 = polygon.GetState_SelectedVertexIndex();

            if (index1 == 0)
            {
                index1 = 1;
                polygon.InsertVertex(index1);
            }

            var currentPoint = polygon.GetState_Vertex(index1);
            polygon.SetState_Vertex(index1, setVertex(currentPoint));
        }

        /// <summary>
        /// Mirrors SetSelectedVertex for the second selected index: a second index of 0 leads to
        /// InsertVertex(1), and index 1 is then updated through setVertex.
        /// </summary>
        private static void SetSelectedVertex2(IPolygon polygon, Func<TLocation, TLocation> setVertex)
        {
            var index1 = polygon.GetState_SelectedVertexIndex();
            var index2 = polygon.GetState_SelectedVertexIndex2();

            if (index2 == 0)
            {
                index2 = 1;
                polygon.InsertVertex(index2);
            }

            var currentPoint = polygon.GetState_Vertex(index2);
            polygon.SetState_Vertex(index2, setVertex(currentPoint));
        }

        /// <summary>
        /// Maps the horizontal part of a justification to 0 for left, 1 for center and 2 for right,
        /// whatever the vertical part. For example, TopCenter and BottomCenter both give 1. A value
        /// outside the nine listed justifications throws ArgumentOutOfRangeException.
        /// </summary>
        private static int GetValueFromHorizontalJustification(TTextJustification justification)
        {
            switch (justification)
            {
                case TTextJustification.eJustify_BottomLeft:
                case TTextJustification.eJustify_CenterLeft:
                case TTextJustification.eJustify_TopLeft:
                    return 0;
                case TTextJustification.eJustify_BottomCenter:
                case TTextJustification.eJustify_Center:
                case TTextJustification.eJustify_TopCenter:
                    return 1;
                case TTextJustification.eJustify_BottomRight:
                case TTextJustification.eJustify_CenterRight:
                case TTextJustification.eJustify_TopRight:
                    return 2;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for text justification: {justification}");
            }
        }

        /// <summary>
        /// Maps the vertical part to 0 for bottom, 1 for center and 2 for top; for example,
        /// TopCenter gives 2 and CenterLeft gives 1. Combined with the horizontal mapping, each of
        /// the nine justifications becomes one unique pair of numbers.
        /// </summary>
        private static int GetValueFromVerticalJustification(TTextJustification justification)
        {
            switch (justification)
            {
                case TTextJustification.eJustify_BottomLeft:
                case TTextJustification.eJustify_BottomCenter:
                case TTextJustification.eJustify_BottomRight:
                    return 0;
                case TTextJustification.eJustify_CenterLeft:
                case TTextJustification.eJustify_Center:
                case TTextJustification.eJustify_CenterRight:
                    return 1;
                case TTextJustification.eJustify_TopLeft:
                case TTextJustification.eJustify_TopCenter:
                case TTextJustification.eJustify_TopRight:
                    return 2;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for text justification: {justification}");
            }
        }

        /// <summary>
        /// Gives the zero-based position of ieeeSymbol among the filtered symbols only, counting in
        /// the order Enum.GetValues returns them. For example, if the filter holds three symbols
        /// and ieeeSymbol is the second of those in that order, i reaches 1 and 1 is returned. A
        /// symbol that is not in the filter returns 0, the same result as the first filtered
        /// symbol.
        /// </summary>
        private static int GetValueFromIeeeSymbol(TIeeeSymbol ieeeSymbol, HashSet<TIeeeSymbol> symbolFilter)
        {
            var i = -1;

            foreach (var symbol in Enum.GetValues(typeof(TIeeeSymbol)).Cast<TIeeeSymbol>())
            {
                if (symbolFilter.Contains(symbol))
                {
                    i++;

                    if (symbol == ieeeSymbol)
                    {
                        return i;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Inverse of GetValueFromIeeeSymbol: walks the filtered symbols in the same enumeration
        /// order and returns the one whose zero-based position equals value. The captured counter i
        /// is incremented only for symbols that pass the filter, which works because Where runs
        /// lazily and one item at a time. A negative value, or one at or past the filtered count,
        /// yields default(TIeeeSymbol).
        /// </summary>
        public static TIeeeSymbol GetIeeeSymbolFromOrdinalValue(int value, HashSet<TIeeeSymbol> symbolFilter)
        {
            var i = -1;

            return (Enum.GetValues(typeof(TIeeeSymbol)).Cast<TIeeeSymbol>().Where(symbolFilter.Contains).Where(symbol => ++i == value)).FirstOrDefault();
        }

        /// <summary>
        /// Turns a connection point's connector assignments into text. Each connector becomes its
        /// unique id, a colon and its pin ids sorted and joined by commas; the connector entries
        /// are then sorted and joined with '|'. For example, connector B with pins 2 and 1 plus
        /// connector A with pin 3 give "A:3|B:1,2". Sorting at both levels makes the result
        /// independent of storage order, so equal assignments produce equal strings.
        /// </summary>
        private static string GetConnectorsAssignment(ISchHarnessLayoutConnectionPoint connectionPoint)
        {
            var cpItems = new List<string>();
            var connectorsCount = connectionPoint.GetState_ConnectorsCount();

            for (var connectorIndex = 0; connectorIndex < connectorsCount; connectorIndex++)
            {
                var connector = connectionPoint.GetState_Connector(connectorIndex);
                var itemsForConnector = new List<string>();
                var pinsCount = connector.GetState_PinsCount();

                for (var pinIndex = 0; pinIndex < pinsCount; pinIndex++)
                {
                    itemsForConnector.Add(connector.GetState_PinId(pinIndex));
                }

                // Sorted before joining, so the pin order inside each entry does not depend on the
                // order in which pins were stored.
                itemsForConnector.Sort();
                cpItems.Add($"{connector.GetState_UniqueId()}{':'}{string.Join(','.ToString(), itemsForConnector)}");
            }

            cpItems.Sort();

            return string.Join('|'.ToString(), cpItems);
        }

        /// <summary>
        /// Collects the sub-line's bundle assignments, sorts them and joins them with commas; for
        /// example, stored ids "b" and "a" give "a,b". With no assignments the result is an empty
        /// string.
        /// </summary>
        private static string GetBundleToGoThroughAssignments(ISchHarnessBundleSubLineData subLineData)
        {
            var assignmentsCount = subLineData.BundleToGoThroughAssignmentsCount();
            var assignments = new List<string>();

            for (var i = 0; i < assignmentsCount; i++)
            {
                assignments.Add(subLineData.BundleToGoThroughAssignment(i));
            }

            assignments.Sort();

            return string.Join(','.ToString(), assignments);
        }

        /// <summary>
        /// Clears the existing ids before adding the new ones, so the value replaces the old set
        /// rather than merging with it. Items are added exactly as Split returns them, without
        /// trimming: "a, b" adds "a" and " b", and an empty value adds one empty id.
        /// </summary>
        private static void SetBundleToGoThroughAssignments(ISchHarnessBundleSubLineData subLineData, string value)
        {
            subLineData.ClearBundlesToGoThroughUniqueIds();

            foreach (var item in value.Split(','))
            {
                subLineData.AddBundleToGoThroughUniqueId(item);
            }
        }

        /// <summary>
        /// Finds the name of the parameter's owner. When the parameter has a container, it returns
        /// the Name attribute of its graphical container through GetStringAttribute. Otherwise,
        /// inside a library document, it returns the current component's library reference. In any
        /// other case, including no current component, it returns an empty string.
        /// </summary>
        private static string GetOwnerName(ISchParameter parameter)
        {
            if (parameter.GetState_Container() != null)
            {
                return GetStringAttribute(parameter.GetState_GraphicalContainer(), TObjectAttribute.eObjectAttribute_Name);
            }

            if (parameter.GetOwnerDocumentExt() is ISchLib library)
            {
                return library.GetState_CurrentSchComponent()?.GetState_LibReference() ?? String.Empty;
            }

            return String.Empty;
        }

        /// <summary>
        /// Collects every parameter of the group into a SafeInterfaceList and joins name=text pairs
        /// with ParametersSeparator. For example, parameters Value with text 10k and Tol with text
        /// 5% give "Value=10k", the separator, then "Tol=5%". A group with no parameters gives an
        /// empty string.
        /// </summary>
        private static string GetParametersList(IParametrizedGroup parametrizedGroup)
        {
            var list = new SafeInterfaceList();

            parametrizedGroup.GetState_AllParameters(list);

            var listString = string.Join(ParametersSeparator, list.GetItems<ISchParameter>().Select(parameter => parameter.GetState_Name() + "=" + parameter.GetState_Text()));

            return listString;
        }

        /// <summary>
        /// Asks the component for its implementations of model type "PCBLIB" and keeps the last one
        /// marked as current. If no implementation is current, or there are none at all, the fixed
        /// text "No footprint defined" is returned instead of a model name.
        /// </summary>
        private static string GetComponentFootprint(ISchComponent component)
        {
            var list = new SafeInterfaceList();
            component.GetState_ImplementationsByModelType(list, "PCBLIB");

            var implementation = list.GetItems<IImplementation>().LastOrDefault(impl => impl.GetState_IsCurrent());

            return implementation?.GetState_ModelName() ?? "No footprint defined";
        }

        private static string GetStringFromDouble(double value)
        {
            // The custom NumberFormatInfo fixes the decimal separator as a dot whatever the
            // current culture. The format #0.00 always prints at least one integer digit and
            // exactly two decimals, rounding as needed, so 3.14159 becomes "3.14" and 0.5 becomes
            // "0.50".
            var format = new NumberFormatInfo
            {
                NumberGroupSeparator = " ",
                NumberDecimalSeparator = "."
            };
            var decimalString = String.Format(format, "{0:#0.00}", value);

            return decimalString;
        }

        private static string GetStringFromBool(bool value)
        {
            // Fixed literals, so the text does not depend on culture and matches the
            // "True"/"False" form used for other attributes.
            return value ? "True" : "False";
        }

        /// <summary>
        /// Each of the six predicates below tests one axis of a justification. Every one of the
        /// nine justifications satisfies exactly one vertical predicate and one horizontal
        /// predicate, using the same groupings as the GetValueFrom...Justification methods above.
        /// </summary>
        private static bool IsJustified_Bottom(TTextJustification justification) =>
            justification.OneOf(
                TTextJustification.eJustify_BottomLeft,
                TTextJustification.eJustify_BottomCenter,
                TTextJustification.eJustify_BottomRight);
        private static bool IsJustified_VCenter(TTextJustification justification) =>
            justification.OneOf(
                TTextJustification.eJustify_CenterLeft,
                TTextJustification.eJustify_Center,
                TTextJustification.eJustify_CenterRight);
        private static bool IsJustified_Top(TTextJustification justification) =>
            justification.OneOf(
                TTextJustification.eJustify_TopLeft,
                TTextJustification.eJustify_TopCenter,
                TTextJustification.eJustify_TopRight);
        private static bool IsJustified_Left(TTextJustification justification) =>
            justification.OneOf(
                TTextJustification.eJustify_BottomLeft,
                TTextJustification.eJustify_CenterLeft,
                TTextJustification.eJustify_TopLeft);
        private static bool IsJustified_HCenter(TTextJustification justification) =>
            justification.OneOf(
                TTextJustification.eJustify_BottomCenter,
                TTextJustification.eJustify_Center,
                TTextJustification.eJustify_TopCenter);
        private static bool IsJustified_Right(TTextJustification justification) =>
            justification.OneOf(
                TTextJustification.eJustify_BottomRight,
                TTextJustification.eJustify_CenterRight,
                TTextJustification.eJustify_TopRight);
    }
}
