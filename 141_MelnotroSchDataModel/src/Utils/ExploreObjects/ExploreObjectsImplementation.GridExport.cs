/*
 * Reads one attribute of a schematic object and turns it into the values a grid editor cell needs:
 * plain text, or a newline-separated list of choices with a selected index, plus an enabled flag
 * and a per-item enabled mask. The single method switches on the requested attribute. It then
 * tests the container against the interfaces that carry that attribute, and the first match wins.
 * Lengths and positions go through CoordToString with the owning document's unit system, while
 * enum values become indexes into description lists. Many name-like fields return the literal "{}"
 * when control strings are requested, and any attribute or object type not handled keeps the
 * defaults set at the top.
 */
namespace Melnotro.Sch.DataModel.Utils.ExploreObjects;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Interfaces;


using Rt_Schematic;

using SCHInterfaces;

public static partial class ExploreObjectsImplementation
{
	/// <summary>
	/// Produces either a text value (text) or a choice list (items, one entry per line) with the
	/// current entry's position (index, -1 for none), depending on the attribute. enabled tells
	/// whether the cell may be edited. itemsEnabled, when set, holds one '1' or '0' character per
	/// entry of items, marking which entries are available. Only the outputs relevant to the
	/// matched attribute and object type are changed from their defaults.
	/// </summary>
	public static void ExportAttribute_ToGridEditor(
		IBasicContainer basicContainer,
		TObjectAttribute attribute,
		bool useControlStrings,
		out string items,
		out string text,
		out int index,
		out bool enabled,
		out string itemsEnabled)
	{
		// Every out parameter is assigned before the switch. This makes the early return in the
		// footprint case valid, and an unhandled attribute or a non-matching object yields empty
		// text, no items, index -1, enabled true and an empty mask.
		items = string.Empty;
		text = string.Empty;
		index = -1;
		enabled = true;
		itemsEnabled = string.Empty;
		switch (attribute)
		{
			// The interfaces are tested in a fixed order and each match breaks out at once, so an
			// object implementing more than one of them reports the value of the first. With
			// useControlStrings set, every branch returns "{}" instead of the object's own string.
			case TObjectAttribute.ParameterSetFullText:
				{
					if (basicContainer is IParameterSet parameterSet)
					{
						text = useControlStrings ? "{}" : parameterSet.GetState_Name();
						break;
					}

					if (basicContainer is ISchPin pin)
					{
						text = useControlStrings ? "{}" : pin.GetState_Name();
						break;
					}

					if (basicContainer is ISchPort port)
					{
						text = useControlStrings ? "{}" : port.GetState_Name();
						break;
					}

					if (basicContainer is IBasicEntry entry)
					{
						text = useControlStrings ? "{}" : entry.GetState_Name();
						break;
					}

					// Harness connection points and harness no-connects report their Text property
					// rather than a Name; the other types here read Name.
					if (basicContainer is ISchHarnessLayoutConnectionPoint connectionPoint)
					{
						text = useControlStrings ? "{}" : connectionPoint.GetState_Text();
						break;
					}

					if (basicContainer is ISchHarnessLogicalSignal signal)
					{
						text = useControlStrings ? "{}" : signal.GetState_Name();
						break;
					}

					if (basicContainer is ISchHarnessNoConnect noConnect)
					{
						text = useControlStrings ? "{}" : noConnect.GetState_Text();
						break;
					}

					break;
				}

			// The style enum is cast straight to an int index, so
			// CrossSheetConnectorStyleDescription must list its entries in the enum's numeric
			// order. The same rule holds for every items/index pair below that uses a cast.
			case TObjectAttribute.StyleOrType:
				{
					if (basicContainer is ICrossSheetConnector crossSheetConnector)
					{
						items = CrossSheetConnectorStyleDescription;
						index = (int)crossSheetConnector.GetCrossSheetConnectorStyle();
					}

					break;
				}

			case TObjectAttribute.Text_ParameterOrRecord:
				{
					if (basicContainer is ISchParameter parameter)
					{
						text = useControlStrings ? "{}" : parameter.GetState_Name();
						// The name cell is editable only when the parameter's read-only state is
						// one of the two values listed here; any other state disables it.
						enabled = parameter.GetState_ReadOnlyState().OneOf(TParameter_ReadOnlyState.Enabled, TParameter_ReadOnlyState.eReadOnly_Name);
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_StringText:
				{
					if (basicContainer is ISchParameter parameter)
					{
						text = useControlStrings ? "{}" : parameter.GetState_Text();
						// The value cell uses a different pair of read-only states than the name
						// cell, so a parameter's name and value can differ in whether they may be
						// edited.
						enabled = parameter.GetState_ReadOnlyState().OneOf(TParameter_ReadOnlyState.Enabled, TParameter_ReadOnlyState.eReadOnly_Value);
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_ParameterType:
				{
					if (basicContainer is ISchParameter parameter)
					{
						items = ParameterTypeDescription;
						index = (int)parameter.GetState_ParamType();
					}

					break;
				}

			// All four object kinds share the same horizontal anchor list. They are tested in the
			// order parameter, sheet file name, sheet name, harness connector type.
			case TObjectAttribute.eObjectAttribute_TextHorizontalAnchor:
				{
					if (basicContainer is ISchParameter parameter)
					{
						items = TextHorzAnchorDescription;
						index = (int)parameter.GetState_TextHorzAnchor();
					}
					else if (basicContainer is ISheetFileName sheetFileName)
					{
						items = TextHorzAnchorDescription;
						index = (int)sheetFileName.GetState_TextHorzAnchor();
					}
					else if (basicContainer is ISheetName sheetName)
					{
						items = TextHorzAnchorDescription;
						index = (int)sheetName.GetState_TextHorzAnchor();
					}
					else if (basicContainer is IHarnessConnectorType harnessConnectorType)
					{
						items = TextHorzAnchorDescription;
						index = (int)harnessConnectorType.GetState_TextHorzAnchor();
					}

					break;
				}

			// Mirrors the horizontal anchor case with the vertical list and the same four types in
			// the same order.
			case TObjectAttribute.eObjectAttribute_TextVerticalAnchor:
				{
					if (basicContainer is ISchParameter parameter)
					{
						items = TextVertAnchorDescription;
						index = (int)parameter.GetState_TextVertAnchor();
					}
					else if (basicContainer is ISheetFileName sheetFileName)
					{
						items = TextVertAnchorDescription;
						index = (int)sheetFileName.GetState_TextVertAnchor();
					}
					else if (basicContainer is ISheetName sheetName)
					{
						items = TextVertAnchorDescription;
						index = (int)sheetName.GetState_TextVertAnchor();
					}
					else if (basicContainer is IHarnessConnectorType harnessConnectorType)
					{
						items = TextVertAnchorDescription;
						index = (int)harnessConnectorType.GetState_TextVertAnchor();
					}

					break;
				}

			// Line width for ellipses, arcs, lines, polygons and symbols maps onto
			// SizeDescription, the same list used for junction size, border width and other
			// size-like cells.
			case TObjectAttribute.eObjectAttribute_LineWidth:
				{
					if (basicContainer is IEllipse ellipse)
					{
						items = SizeDescription;
						index = (int)ellipse.GetState_LineWidth();
					}
					else if (basicContainer is IArc arc)
					{
						items = SizeDescription;
						index = (int)arc.GetState_LineWidth();
					}
					else if (basicContainer is ISchLine line)
					{
						items = SizeDescription;
						index = (int)line.GetState_LineWidth();
					}
					else if (basicContainer is IPolygon poly)
					{
						items = SizeDescription;
						index = (int)poly.GetState_LineWidth();
					}
					else if (basicContainer is ISymbol symbol)
					{
						items = SizeDescription;
						index = (int)symbol.GetState_LineWidth();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_Radius:
				{
					if (basicContainer is IEllipse ellipse)
					{
						// The radius is converted with the ellipse's own document unit system, so
						// the same stored value reads differently in documents that use different
						// units.
						text = CoordToString(ellipse.GetState_Radius(), ellipse.GetOwnerDocumentUnitSystem());
					}
					else if (basicContainer is IArc arc)
					{
						text = CoordToString(arc.GetState_Radius(), arc.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			// Only ellipses and elliptical arcs report a secondary radius; a plain arc leaves text
			// empty here.
			case TObjectAttribute.eObjectAttribute_SecondaryRadius:
				{
					if (basicContainer is IEllipse ellipse)
					{
						text = CoordToString(ellipse.GetState_SecondaryRadius(), ellipse.GetOwnerDocumentUnitSystem());
					}
					else if (basicContainer is IEllipticalArc ellipticalArc)
					{
						text = CoordToString(ellipticalArc.GetState_SecondaryRadius(), ellipticalArc.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.ErrorDescription:
				{
					if (basicContainer is IErrorMarker errorMarker)
					{
						// Error marker text is returned as-is even in control-string mode, while a
						// label's text is replaced by "{}" in that mode.
						text = errorMarker.GetState_Text();
					}
					else if (basicContainer is ILabel label)
					{
						text = useControlStrings ? "{}" : label.GetState_Text();
					}

					break;
				}

			// Any graphical object qualifies; X and Y are converted separately with the owner
			// document's units.
			case TObjectAttribute.eObjectAttribute_LocationX:
				{
					if (basicContainer is IGraphicalObject o)
					{
						text = CoordToString(o.GetState_Location().X, o.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_LocationY:
				{
					if (basicContainer is IGraphicalObject o)
					{
						text = CoordToString(o.GetState_Location().Y, o.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_UnionIndex:
				{
					if (basicContainer is IGraphicalObject o)
					{
						// The union index is shown as its plain ToString form, with no unit
						// conversion.
						text = o.GetState_UnionIndex().ToString();
					}

					break;
				}

			case TObjectAttribute.Size:
				{
					if (basicContainer is IJunction junction)
					{
						items = SizeDescription;
						index = (int)junction.GetState_Size();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_StartAngle:
				{
					if (basicContainer is IArc arc)
					{
						// Angles pass through GetStringFromDouble rather than CoordToString, so no
						// document unit system is involved.
						text = GetStringFromDouble(arc.GetState_StartAngle());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_EndAngle:
				{
					if (basicContainer is IArc arc)
					{
						text = GetStringFromDouble(arc.GetState_EndAngle());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_Orientation:
				{
					// Nine object kinds share the 90-degree rotation list and are tested in this
					// order; the first interface that matches supplies the orientation. A no-ERC
					// marker reads GetOrientation instead of a GetState_ accessor.
					if (basicContainer is ILabel label)
					{
						items = RotationBy90Description;
						index = (int)label.GetState_Orientation();
					}
					else if (basicContainer is INoERC noERC)
					{
						items = RotationBy90Description;
						index = (int)noERC.GetOrientation();
					}
					else if (basicContainer is IParameterSet parameterSet)
					{
						items = RotationBy90Description;
						index = (int)(parameterSet.GetState_Orientation());
					}
					else if (basicContainer is ISchPin pin)
					{
						items = RotationBy90Description;
						index = (int)pin.GetState_Orientation();
					}
					else if (basicContainer is ISchComponent component)
					{
						items = RotationBy90Description;
						index = (int)component.GetState_Orientation();
					}
					else if (basicContainer is ISymbol symbol)
					{
						items = RotationBy90Description;
						index = (int)symbol.GetState_Orientation();
					}
					else if (basicContainer is ISchImage schImage)
					{
						items = RotationBy90Description;
						index = (int)schImage.GetState_Orientation();
					}
					else if (basicContainer is ISchLineView schLineView)
					{
						items = RotationBy90Description;
						index = (int)schLineView.GetState_Orientation();
					}
					else if (basicContainer is ISchSchematicBlock schSchematicBlock)
					{
						items = RotationBy90Description;
						index = (int)schSchematicBlock.GetState_Orientation();
					}

					break;
				}

			// Horizontal and vertical justification both read the label's single
			// GetState_Justification value; they differ only in which description list the index
			// is shown against.
			case TObjectAttribute.eObjectAttribute_HorizontalJustification:
				{
					if (basicContainer is ILabel label)
					{
						items = HorizontalJustificationDescription;
						index = (int)label.GetState_Justification();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_VerticalJustification:
				{
					if (basicContainer is ILabel label)
					{
						items = VerticalJustificationDescription;
						index = (int)label.GetState_Justification();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_Url:
				{
					if (basicContainer is IHyperlink hyperlink)
					{
						text = useControlStrings ? "{}" : hyperlink.GetState_Url();
					}

					break;
				}

			// Lines, rectangles and schematic blocks store their corner directly; a rectangular
			// entry container derives it from location and size.
			case TObjectAttribute.eObjectAttribute_CornerLocationX:
				{
					if (basicContainer is ISchLine line)
					{
						text = CoordToString(line.GetState_Corner().X, line.GetOwnerDocumentUnitSystem());
					}
					else if (basicContainer is IRectangle rectangle)
					{
						text = CoordToString(rectangle.GetState_Corner().X, rectangle.GetOwnerDocumentUnitSystem());
					}
					else if (basicContainer is IRectangularEntryContainer rectangularEntryContainer)
					{
						// The corner X is the location X plus the width. For example, location X
						// 100 with XSize 200 gives a corner X of 300.
						text = CoordToString(
							rectangularEntryContainer.GetState_Location().X + rectangularEntryContainer.GetState_XSize(),
							rectangularEntryContainer.GetOwnerDocumentUnitSystem());
					}
					else if (basicContainer is ISchSchematicBlock schSchematicBlock)
					{
						text = CoordToString(schSchematicBlock.GetState_Corner().X, schSchematicBlock.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_CornerLocationY:
				{
					if (basicContainer is ISchLine line)
					{
						text = CoordToString(line.GetState_Corner().Y, line.GetOwnerDocumentUnitSystem());
					}
					else if (basicContainer is IRectangle rectangle)
					{
						text = CoordToString(rectangle.GetState_Corner().Y, rectangle.GetOwnerDocumentUnitSystem());
					}
					else if (basicContainer is IRectangularEntryContainer rectangularEntryContainer)
					{
						// The corner Y is the location Y minus the height, so the corner lies
						// below the location. For example, location Y 500 with YSize 300 gives a
						// corner Y of 200.
						text = CoordToString(
							rectangularEntryContainer.GetState_Location().Y - rectangularEntryContainer.GetState_YSize(),
							rectangularEntryContainer.GetOwnerDocumentUnitSystem());
					}
					else if (basicContainer is ISchSchematicBlock schSchematicBlock)
					{
						text = CoordToString(schSchematicBlock.GetState_Corner().Y, schSchematicBlock.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusX:
				{
					if (basicContainer is IRoundRectangle roundRectangle)
					{
						text = CoordToString(roundRectangle.GetState_CornerXRadius(), roundRectangle.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusY:
				{
					if (basicContainer is IRoundRectangle roundRectangle)
					{
						text = CoordToString(roundRectangle.GetState_CornerYRadius(), roundRectangle.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			// ISchLine is tested before IBasicPolyline and IRectangle, so a type matching several
			// of these reports through the earliest branch.
			case TObjectAttribute.eObjectAttribute_LineStyle:
				{
					if (basicContainer is ISchLine line)
					{
						items = LineStyleDescription;
						index = (int)line.GetState_LineStyle();
					}
					else if (basicContainer is ISchBlanket blanket)
					{
						items = LineStyleDescription;
						index = (int)blanket.GetState_LineStyle();
					}
					else if (basicContainer is IBasicPolyline polyline)
					{
						items = LineStyleDescription;
						index = (int)polyline.GetState_LineStyle();
					}
					else if (basicContainer is IRectangle rectangle)
					{
						items = LineStyleDescription;
						index = (int)rectangle.GetState_LineStyle();
					}
					else if (basicContainer is ISchSchematicBlock schSchematicBlock)
					{
						items = LineStyleDescription;
						index = (int)schSchematicBlock.GetState_LineStyle();
					}

					break;
				}

			case TObjectAttribute.UseCustomSymbol:
				{
					if (basicContainer is INoERC noERC)
					{
						items = NoERCSymbolDescription;
						index = (int)noERC.GetSymbol();
					}

					break;
				}

			case TObjectAttribute.FontStyle:
				{
					if (basicContainer is IParameterSet parameterSet)
					{
						items = ParameterSetStyleDescription;
						index = (int)parameterSet.GetState_Style();
					}

					break;
				}

			// The border width comes from different accessors depending on the type: LineWidth for
			// pie, rectangle, entry container and schematic block, BorderWidth for port,
			// BorderSize for harness covering. All are shown against SizeDescription.
			case TObjectAttribute.eObjectAttribute_BorderWidth:
				{
					if (basicContainer is IPie pie)
					{
						items = SizeDescription;
						index = (int)pie.GetState_LineWidth();
					}
					else if (basicContainer is ISchPort port)
					{
						items = SizeDescription;
						index = (int)port.GetState_BorderWidth();
					}
					else if (basicContainer is IRectangle rectangle)
					{
						items = SizeDescription;
						index = (int)rectangle.GetState_LineWidth();
					}
					else if (basicContainer is IRectangularEntryContainer rectangularEntryContainer)
					{
						items = SizeDescription;
						index = (int)rectangularEntryContainer.GetState_LineWidth();
					}
					else if (basicContainer is ISchHarnessLayoutCovering schHarnessLayoutCovering)
					{
						items = SizeDescription;
						index = (int)schHarnessLayoutCovering.GetState_BorderSize();
					}
					else if (basicContainer is ISchSchematicBlock schSchematicBlock)
					{
						items = SizeDescription;
						index = (int)schSchematicBlock.GetState_LineWidth();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinWidth:
				{
					if (basicContainer is ISchPin pin)
					{
						// Pin width is shown with ToString, not CoordToString, so it is a raw
						// number and not a length in document units.
						text = pin.GetState_Width().ToString();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinFormalType:
				{
					if (basicContainer is ISchPin pin)
					{
						items = StdLogicStateDescription;
						index = (int)pin.GetState_FormalType();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinDefaultValue:
				{
					if (basicContainer is ISchPin pin)
					{
						text = pin.GetState_DefaultValue();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_Description:
				{
					if (basicContainer is ISchPin pin)
					{
						text = useControlStrings ? "{}" : pin.GetState_Description();
					}
					else if (basicContainer is ISchComponent component)
					{
						text = useControlStrings ? "{}" : component.GetState_ComponentDescription();
					}
					else if (basicContainer is ISchReuseBlockImplementation reuseBlockImplementation)
					{
						text = useControlStrings ? "{}" : reuseBlockImplementation.GetState_BlockDescription();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinDesignator:
				{
					if (basicContainer is ISchPin pin)
					{
						text = useControlStrings ? "{}" : pin.GetState_Designator();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinLength:
				{
					if (basicContainer is ISchPin pin)
					{
						text = CoordToString(pin.GetState_PinLength(), pin.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinElectrical:
				{
					if (basicContainer is ISchPin pin)
					{
						items = PinElectricalDescription;
						index = (int)pin.GetState_Electrical();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinPackageLength:
				{
					if (basicContainer is ISchPin pin)
					{
						text = CoordToString(pin.GetState_PinPackageLength(), pin.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinHiddenNetName:
				{
					if (basicContainer is ISchPin pin)
					{
						text = pin.GetState_HiddenNetName();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinIeeeSymbolInner:
				{
					if (basicContainer is ISchPin pin)
					{
						// The list and the index are both built from the same IeeeSymbolsInner
						// table, with GetValueFromIeeeSymbol finding the position of the pin's
						// symbol in it. Both calls must keep using the same table, or the index
						// points at the wrong row. The next three cases follow the same pattern
						// with their own tables.
						items = IeeeSymbolDescription(RtSchematicExt.IeeeSymbolsInner);
						index = GetValueFromIeeeSymbol(pin.GetState_Symbol_Inner(), RtSchematicExt.IeeeSymbolsInner);
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinIeeeSymbolOuter:
				{
					if (basicContainer is ISchPin pin)
					{
						items = IeeeSymbolDescription(RtSchematicExt.IeeeSymbolsOuter);
						index = GetValueFromIeeeSymbol(pin.GetState_Symbol_Outer(), RtSchematicExt.IeeeSymbolsOuter);
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinIeeeSymbolInnerEdge:
				{
					if (basicContainer is ISchPin pin)
					{
						items = IeeeSymbolDescription(RtSchematicExt.IeeeSymbolsInnerEdge);
						index = GetValueFromIeeeSymbol(pin.GetState_Symbol_InnerEdge(), RtSchematicExt.IeeeSymbolsInnerEdge);
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinIeeeSymbolOuterEdge:
				{
					if (basicContainer is ISchPin pin)
					{
						items = IeeeSymbolDescription(RtSchematicExt.IeeeSymbolsOuterEdge);
						index = GetValueFromIeeeSymbol(pin.GetState_Symbol_OuterEdge(), RtSchematicExt.IeeeSymbolsOuterEdge);
					}

					break;
				}

			// Offers every distinct pin swap ID used on the owner component's pins as a choice
			// list, while text carries the pin's own swap ID.
			case TObjectAttribute.eObjectAttribute_PinSwapId_Pin:
				{
					if (basicContainer is not ISchPin pin)
					{
						break;
					}

					// A pin without an owning component gets no list and keeps index -1, but text
					// is still filled below.
					var component = pin.OwnerComponent();
					if (component != null)
					{
						var pinCount = component.GetState_PinsForAllParts_ForCurrentMode_Count();
						// The HashSet removes duplicate IDs, since many pins can share a swap ID.
						var swapIDArray = new HashSet<string>();
						for (var ind = 0; ind < pinCount; ind++)
						{
							swapIDArray.Add(component.GetState_Pins_Pin(ind).GetState_SwapIdPin());
						}

						// Sorting gives a stable order for the list. For example, pins with IDs
						// "B", "A", "B" yield the list A, B; a pin whose ID is "B" then gets index
						// 1 and items "A\r\nB".
						var sortedPinSwapIdList = swapIDArray.OrderBy(pinId => pinId).ToList();
						// List.IndexOf returns -1 when the pin's own ID is not among the collected
						// IDs, which matches the no-selection default.
						index = sortedPinSwapIdList.IndexOf(pin.GetState_SwapIdPin());
						// Entries are joined with "\r\n" and have no trailing line break. The mode
						// and part lists further down use AppendLine, which ends every entry with
						// one.
						items = string.Join("\r\n", sortedPinSwapIdList);
					}

					text = useControlStrings ? "{}" : pin.GetState_SwapIdPin();
					break;
				}

			// Same procedure as the pin swap ID case, but it collects and selects part swap IDs.
			case TObjectAttribute.eObjectAttribute_PinSwapId_Part:
				{
					if (basicContainer is not ISchPin pin)
					{
						break;
					}

					var component = pin.OwnerComponent();
					if (component != null)
					{
						var pinCount = component.GetState_PinsForAllParts_ForCurrentMode_Count();
						var swapIDArray = new HashSet<string>();
						for (var ind = 0; ind < pinCount; ind++)
						{
							swapIDArray.Add(component.GetState_Pins_Pin(ind).GetState_SwapIdPart());
						}

						var sortedPartIdList = swapIDArray.OrderBy(pinId => pinId).ToList();
						index = sortedPartIdList.IndexOf(pin.GetState_SwapIdPart());
						items = string.Join("\r\n", sortedPartIdList);
					}

					text = useControlStrings ? "{}" : pin.GetState_SwapIdPart();
					break;
				}

			// Lists the designators of the owner component's pins that belong to a different part
			// than this pin. The index is the position of this pin's SwapIdPartPin in that sorted
			// list, or -1 if it is absent.
			case TObjectAttribute.Part_SwapId_Pin:
				{
					if (basicContainer is not ISchPin pin)
					{
						break;
					}

					var component = pin.OwnerComponent();
					if (component != null)
					{
						var pinCount = component.GetState_PinsForAllParts_ForCurrentMode_Count();
						var swapIDArray = new HashSet<string>();
						var currentPartId = pin.GetState_OwnerPartId();
						for (var ind = 0; ind < pinCount; ind++)
						{
							var queriedPin = component.GetState_Pins_Pin(ind);
							// Pins whose owner part ID equals this pin's are skipped, so
							// designators of the pin's own part never appear as choices.
							if (currentPartId != queriedPin.GetState_OwnerPartId())
							{
								swapIDArray.Add(queriedPin.GetState_Designator());
							}
						}

						var sortedPinSwapIdPartList = swapIDArray.OrderBy(pinId => pinId).ToList();
						index = sortedPinSwapIdPartList.IndexOf(pin.GetState_SwapIdPartPin());
						items = string.Join("\r\n", sortedPinSwapIdPartList);
					}

					// This cell never shows a value of its own: text is "{}" in control-string
					// mode and empty otherwise.
					text = useControlStrings ? "{}" : string.Empty;
					break;
				}

			case TObjectAttribute.eObjectAttribute_PinName_PositionMode:
				{
					if (basicContainer is ISchPin pin)
					{
						items = PinItemModeDescription;
						index = (int)pin.GetState_Name_PositionMode();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinName_CustomPosition_Margin:
				{
					if (basicContainer is ISchPin pin)
					{
						text = CoordToString(pin.GetState_Name_CustomPosition_HorizontalMargin(), pin.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationRelative:
				{
					if (basicContainer is ISchPin pin)
					{
						items = RotationRelativeDescription;
						// The rotation is reduced to two rows: 90 or 270 degrees give index 1, and
						// any other rotation, such as 0 or 180, gives index 0.
						index = pin.GetState_Name_CustomPosition_RotationRelative().OneOf(TRotationBy90.eRotate90, TRotationBy90.eRotate270) ? 1 : 0;
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationAnchor:
				{
					if (basicContainer is ISchPin pin)
					{
						items = RotationAnchorDescription;
						index = (int)pin.GetState_Name_CustomPosition_RotationAnchor();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinName_FontMode:
				{
					if (basicContainer is ISchPin pin)
					{
						items = PinItemModeDescription;
						index = (int)pin.GetState_Name_FontMode();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinDesignator_PositionMode:
				{
					if (basicContainer is ISchPin pin)
					{
						items = PinItemModeDescription;
						index = (int)pin.GetState_Designator_PositionMode();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_Margin:
				{
					if (basicContainer is ISchPin pin)
					{
						text = CoordToString(pin.GetState_Designator_CustomPosition_HorizontalMargin(), pin.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationRelative:
				{
					if (basicContainer is ISchPin pin)
					{
						items = RotationRelativeDescription;
						index = pin.GetState_Designator_CustomPosition_RotationRelative().OneOf(TRotationBy90.eRotate90, TRotationBy90.eRotate270) ? 1 : 0;
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationAnchor:
				{
					if (basicContainer is ISchPin pin)
					{
						items = RotationAnchorDescription;
						index = (int)pin.GetState_Designator_CustomPosition_RotationAnchor();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinDesignator_FontMode:
				{
					if (basicContainer is ISchPin pin)
					{
						items = PinItemModeDescription;
						index = (int)pin.GetState_Designator_FontMode();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinIeeeSymbolLineWidth:
				{
					if (basicContainer is ISchPin pin)
					{
						items = SizeDescription;
						index = (int)pin.GetState_Symbol_LineWidth();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinPropagationDelay:
				{
					if (basicContainer is ISchPin pin)
					{
						// Propagation delay has its own formatter, DelayToString, and is not
						// treated as a coordinate.
						text = DelayToString(pin.GetState_PropagationDelay());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinName_CustomPosition_VerticalMargin:
				{
					if (basicContainer is ISchPin pin)
					{
						text = CoordToString(pin.GetState_Name_CustomPosition_VerticalMargin(), pin.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_VerticalMargin:
				{
					if (basicContainer is ISchPin pin)
					{
						text = CoordToString(pin.GetState_Designator_CustomPosition_VerticalMargin(), pin.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_SelectedVertex_X:
				{
					if (basicContainer is IPolygon polygon)
					{
						var selectedIndex = polygon.GetState_SelectedVertexIndex();
						// A selected vertex index of 0 leaves text empty; otherwise the coordinate
						// of that vertex is shown in document units.
						text = selectedIndex == 0
							? string.Empty
							: CoordToString(polygon.GetState_Vertex(selectedIndex).X, polygon.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_SelectedVertex_Y:
				{
					if (basicContainer is IPolygon polygon)
					{
						var selectedIndex = polygon.GetState_SelectedVertexIndex();
						text = selectedIndex == 0
							? string.Empty
							: CoordToString(polygon.GetState_Vertex(selectedIndex).Y, polygon.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.VertexNextXDelta:
				{
					if (basicContainer is IPolygon polygon)
					{
						var selectedIndex1 = polygon.GetState_SelectedVertexIndex();
						var selectedIndex2 = polygon.GetState_SelectedVertexIndex2();
						// Both selected indexes must be non-zero, or the cell is blank. The value
						// shown is the coordinate of the vertex at the second selected index.
						text = selectedIndex1 == 0 || selectedIndex2 == 0
							? string.Empty
							: CoordToString(polygon.GetState_Vertex(selectedIndex2).X, polygon.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.VertexNextYDelta:
				{
					if (basicContainer is IPolygon polygon)
					{
						var selectedIndex1 = polygon.GetState_SelectedVertexIndex();
						var selectedIndex2 = polygon.GetState_SelectedVertexIndex2();
						text = selectedIndex1 == 0 || selectedIndex2 == 0
							? string.Empty
							: CoordToString(polygon.GetState_Vertex(selectedIndex2).Y, polygon.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_StartLineShape:
				{
					if (basicContainer is IPolyline polyline)
					{
						items = LineShapeDescription;
						index = (int)polyline.GetState_StartLineShape();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_EndLineShape:
				{
					if (basicContainer is IPolyline polyline)
					{
						items = LineShapeDescription;
						index = (int)polyline.GetState_EndLineShape();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_LineShapeSize:
				{
					if (basicContainer is IPolyline polyline)
					{
						items = SizeDescription;
						index = (int)polyline.GetState_LineShapeSize();
					}

					break;
				}

			// Ports and basic entries return their harness type even in control-string mode;
			// harness connectors and connector types return "{}" in that mode. A connector type
			// reads its Text property.
			case TObjectAttribute.eObjectAttribute_HarnessType:
				{
					if (basicContainer is ISchPort port)
					{
						text = port.GetState_HarnessType();
					}
					else if (basicContainer is IBasicEntry basicEntry)
					{
						text = basicEntry.GetState_HarnessType();
					}
					else if (basicContainer is ISchHarnessConnector connector)
					{
						text = useControlStrings ? "{}" : connector.GetState_HarnessType();
					}
					else if (basicContainer is IHarnessConnectorType type)
					{
						text = useControlStrings ? "{}" : type.GetState_Text();
					}

					break;
				}

			// Ports and sheet entries share the same arrow style list and, in the next case, the
			// same I/O type list.
			case TObjectAttribute.eObjectAttribute_PortArrowStyle:
				{
					if (basicContainer is ISchPort port)
					{
						items = PortArrowStyleDescription;
						index = (int)port.GetState_Style();
					}
					else if (basicContainer is ISchSheetEntry entry)
					{
						items = PortArrowStyleDescription;
						index = (int)entry.GetState_Style();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PortIOType:
				{
					if (basicContainer is ISchPort port)
					{
						items = PortIOTypeDescription;
						index = (int)port.GetState_IOType();
					}
					else if (basicContainer is ISchSheetEntry entry)
					{
						items = PortIOTypeDescription;
						index = (int)entry.GetState_IOType();
					}

					break;
				}

			case TObjectAttribute.TextJustification:
				{
					if (basicContainer is ISchPort port)
					{
						// A port's alignment list is built from its current style, so the choices
						// offered can change with the style while the index always comes from
						// GetState_Alignment.
						items = HorizontalAlignmentDescription(port.GetState_Style());
						index = (int)port.GetState_Alignment();
					}
					else if (basicContainer is ITextFrame textFrame)
					{
						items = AlignmentDescription;
						index = (int)textFrame.GetState_Alignment();
					}
					else if (basicContainer is ISchHarnessLayoutLabel layoutLabel)
					{
						items = AlignmentDescription;
						index = (int)layoutLabel.GetState_Alignment();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_Width:
				{
					if (basicContainer is ISchPort port)
					{
						text = CoordToString(port.GetState_Width(), port.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_Height:
				{
					if (basicContainer is ISchPort port)
					{
						text = CoordToString(port.GetState_Height(), port.GetOwnerDocumentUnitSystem());
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_PowerObjectStyle:
				{
					if (basicContainer is ISchPowerObject powerObject)
					{
						items = PowerObjectStyleDescription;
						index = (int)powerObject.GetState_Style();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_SchComponentLibraryName:
				{
					if (basicContainer is ISchComponent component)
					{
						text = useControlStrings ? "{}" : component.GetState_LibReference();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_SchComponentDesignator:
				{
					if (basicContainer is ISchComponent component)
					{
						text = useControlStrings ? "{}" : component.GetState_Designator().GetState_Text();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_SchComponentComment:
				{
					if (basicContainer is ISchComponent component)
					{
						text = component.GetState_Comment().GetState_Text();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_SchComponentFootprint:
				{
					if (basicContainer is ISchComponent component)
					{
						// Fills a list with the component's implementations of model type "PCBLIB"
						// and reports the model name of the first one marked current.
						var modelList = new SafeInterfaceList();
						component.GetState_ImplementationsByModelType(modelList, "PCBLIB");
						var itemCount = modelList.GetCount_ISafeInterfaceList();
						for (var i = 0; i < itemCount; i++)
						{
							if (modelList.Get_ISafeInterfaceList(i) is IImplementation implementation && implementation.GetState_IsCurrent())
							{
								text = implementation.GetState_ModelName();
								// Returning here leaves the method directly. This is valid because
								// every out parameter was assigned at the top.
								return;
							}
						}

						// Reached when the list is empty or none of its entries is an
						// implementation marked current.
						text = "No footprint defined";
					}

					break;
				}

			case TObjectAttribute.Source_Library_Name:
				{
					if (basicContainer is ISchComponent component)
					{
						text = component.GetState_SourceLibraryName();
					}

					break;
				}

			case TObjectAttribute.eObjectAttribute_DesignItemID:
				{
					// Library components are tested before schematic blocks; both return "{}" in
					// control-string mode.
					if (basicContainer is ISchLibraryComponent component)
					{
						text = useControlStrings ? "{}" : component.GetState_DesignItemId();
					}
					else if (basicContainer is ISchSchematicBlock blockComponent)
					{
						text = useControlStrings ? "{}" : blockComponent.GetState_DesignItemId();
					}

					break;
				}

			// From here on the case sections have no braces, so they share one declaration space,
			// and each pattern variable needs a distinct name (component1, component2 and so on)
			// to compile.
			case TObjectAttribute.eObjectAttribute_Vault:
				if (basicContainer is ISchComponent component1)
				{
					// Each null-conditional step gives an empty string when the vault manager, the
					// vault for the GUID, or its HRID is null.
					text = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component1.GetState_VaultGUID())?.GetHRID() ?? string.Empty;
				}

				// This is a separate if rather than an else-if, so it is always evaluated after
				// the component test. Whichever test matches last decides the text.
				if (basicContainer is ISchSheetSymbol component2)
				{
					text = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component2.GetState_VaultGUID())?.GetHRID() ?? string.Empty;
				}

				break;
			case TObjectAttribute.eObjectAttribute_Name:
				if (basicContainer is ISchComponent component3)
				{
					// For a component, the item is looked up by its ItemGUID inside the vault
					// found by its VaultGUID, and the item's HRID is shown. Any missing link in
					// the chain gives an empty string.
					text = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component3.GetState_VaultGUID())?.ItemByGUID(component3.GetState_ItemGUID())?.GetHRID()
						   ?? string.Empty;
				}

				if (basicContainer is ISchSheetSymbol component4)
				{
					// For a sheet symbol, ItemName reads the identifier of the item found by its id
					// within the sheet symbol's vault.
					text = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component4.GetState_VaultGUID())?.ItemByGUID(component4.GetState_ItemGUID())?.GetHRID()
						   ?? string.Empty;
				}

				break;
			case TObjectAttribute.eObjectAttribute_Revision:
				if (basicContainer is ISchComponent component5)
				{
					// A revision is resolved like the item name, but through ItemRevisionByGUID
					// with the object's RevisionGUID.
					text = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component5.GetState_VaultGUID())?.ItemRevisionByGUID(component5.GetState_RevisionGUID())
																		  ?.GetHRID() ?? string.Empty;
				}

				if (basicContainer is ISchSheetSymbol component6)
				{
					text = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component6.GetState_VaultGUID())?.ItemRevisionByGUID(component6.GetState_RevisionGUID())
																		  ?.GetHRID() ?? string.Empty;
				}

				break;
			case TObjectAttribute.eObjectAttribute_SymbolVault:
				if (basicContainer is ISchComponent component7)
				{
					// The symbol vault uses the component's SymbolVaultGUID, which is kept
					// separate from the component's own VaultGUID used above.
					text = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component7.GetState_SymbolVaultGUID())?.GetHRID() ?? string.Empty;
				}

				break;
			case TObjectAttribute.eObjectAttribute_SymbolItem:
				if (basicContainer is ISchComponent component8)
				{
					// The symbol item and symbol revision are looked up in the symbol vault with
					// the symbol-specific GUIDs, not the component's own item and revision GUIDs.
					text = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component8.GetState_SymbolVaultGUID())?.ItemByGUID(component8.GetState_SymbolItemGUID())?.GetHRID()
						   ?? string.Empty;
				}

				break;
			case TObjectAttribute.eObjectAttribute_SymbolRevision:
				if (basicContainer is ISchComponent component9)
				{
					text = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(component9.GetState_SymbolVaultGUID())
															?.ItemRevisionByGUID(component9.GetState_SymbolRevisionGUID())?.GetHRID() ?? string.Empty;
				}

				break;
			case TObjectAttribute.AlternativeMode:
				if (basicContainer is ISchComponent component10)
				{
					// Builds one description line and one mask character per display mode. For
					// example, with modeCount 2 and the current part implemented only in mode 0,
					// itemsEnabled is "10" and items holds two lines.
					var modeDescriptions = new StringBuilder();
					var modeCount = component10.GetState_DisplayModeCount();
					var optionalModeString = new char[modeCount];
					for (byte i = 0; i < modeCount; i++)
					{
						// A mode is marked '1' when the current part is implemented in it and '0'
						// when it is not; the mode number is the loop counter i.
						optionalModeString[i] = component10.GetState_IsSubPartImplementedForDisplayMode((int)component10.GetState_CurrentPartID(), i) ? '1' : '0';
						modeDescriptions.AppendLine(RtSchematicExt.GetStateString_DisplayMode(i, component10.GetState_CustomDisplayModeName(i)));
					}

					items = modeDescriptions.ToString();
					itemsEnabled = new string(optionalModeString);
					// The display mode value is used as the row index directly, which lines up
					// with the loop that listed modes from 0 upward.
					index = component10.GetState_DisplayMode();
					// The grid is enabled only when mode descriptions were produced. When no modes
					// exist, this field is disabled.
					enabled = !string.IsNullOrEmpty(items);
				}

				break;
			case TObjectAttribute.PartType:
				if (basicContainer is ISchComponent component11)
				{
					var partIdDescriptions = new StringBuilder();
					var partCount = component11.GetState_PartCount();
					// Math.Max keeps the mask length at zero when partCount is 0, because a
					// negative array length would throw.
					var optionalPartIdStrings = new char[Math.Max(0, partCount - 1)];
					// Parts are listed from ID 1 up to partCount - 1, and part i fills mask
					// position i - 1. For example, partCount 4 lists parts 1, 2 and 3 and gives a
					// three-character mask, each character checked against the current display
					// mode.
					for (var i = 1; i < partCount; i++)
					{
						optionalPartIdStrings[i - 1] = component11.GetState_IsSubPartImplementedForDisplayMode(i, component11.GetState_DisplayMode()) ? '1' : '0';
						partIdDescriptions.AppendLine(component11.PartIdString(i));
					}

					items = partIdDescriptions.ToString();
					itemsEnabled = new string(optionalPartIdStrings);
					// The index is shifted down by one to match the list, so part 1 is row 0. A
					// current part ID of 0 would give -1, the no-selection value.
					index = component11.GetState_CurrentPartID() - 1;
				}

				break;
			case TObjectAttribute.eObjectAttribute_SchComponentKind:
				if (basicContainer is ISchComponent component12)
				{
					items = ComponentKindDescription;
					index = (int)component12.GetState_ComponentKind();
				}

				break;
			case TObjectAttribute.eObjectAttribute_ArrowKind:
				if (basicContainer is ISchSheetEntry schSheetEntry)
				{
					items = ArrowKindDescription;
					index = (int)schSheetEntry.GetState_ArrowKind();
				}

				break;
			case TObjectAttribute.eObjectAttribute_SheetName:
				if (basicContainer is ISchSheetSymbol schGenericSheet)
				{
					// The sheet symbol's sheet name is read through its sheet-name object's Text,
					// and it is not replaced by "{}" in control-string mode.
					text = schGenericSheet.GetState_SheetName().GetState_Text();
				}

				break;
			case TObjectAttribute.eObjectAttribute_IeeeSymbol:
				if (basicContainer is ISymbol schSymbol)
				{
					items = IeeeSymbolFullDescription;
					index = (int)schSymbol.GetState_Symbol();
				}

				break;
			case TObjectAttribute.eObjectAttribute_SymbolScaleFactor:
				if (basicContainer is ISymbol schSymbol2)
				{
					// The scale factor is shown with plain ToString, with no unit conversion.
					text = schSymbol2.GetState_ScaleFactor().ToString();
				}

				break;
			case TObjectAttribute.eObjectAttribute_BusTextStyle:
				if (basicContainer is IBasicEntry busEntry)
				{
					items = BusTextStyleDescription;
					index = (int)busEntry.GetState_TextStyle();
				}

				break;
			// Basic entries here and harness connectors below share the same left/right side list.
			case TObjectAttribute.Side:
				if (basicContainer is IBasicEntry busEntry2)
				{
					items = LeftRightSideDescription;
					index = (int)busEntry2.GetState_Side();
				}

				break;
			case TObjectAttribute.eObjectAttribute_SheetEntryDistanceFromTop:
				if (basicContainer is IBasicEntry busEntry3)
				{
					text = CoordToString(busEntry3.GetState_DistanceFromTop(), busEntry3.GetOwnerDocumentUnitSystem());
				}

				break;
			case TObjectAttribute.Harness_ConnectionPoint_Position:
				if (basicContainer is ISchHarnessConnector schHarnessConnector)
				{
					// The primary connection position is converted as a coordinate in the
					// connector's document units.
					text = CoordToString(schHarnessConnector.GetState_PrimaryConnectionPosition(), schHarnessConnector.GetOwnerDocumentUnitSystem());
				}

				break;

			case TObjectAttribute.Harness_ConnectionPoint_Side:
				if (basicContainer is ISchHarnessConnector connector2)
				{
					items = LeftRightSideDescription;
					index = (int)connector2.GetState_Side();
				}

				break;
			case TObjectAttribute.eObjectAttribute_Author:
				if (basicContainer is INote note)
				{
					text = note.GetState_Author();
				}

				break;
			case TObjectAttribute.Designator_Name:
				// Layout labels, harness cables and harness wires all show their designator
				// object's Text, and each returns "{}" in control-string mode.
				if (basicContainer is ISchHarnessLayoutLabel label2)
				{
					text = useControlStrings ? "{}" : label2.GetState_Designator().GetState_Text();
				}
				else if (basicContainer is ISchHarnessCable schHarnessCable)
				{
					text = useControlStrings ? "{}" : schHarnessCable.GetState_Designator().GetState_Text();
				}
				else if (basicContainer is ISchHarnessWire schHarnessWire)
				{
					text = useControlStrings ? "{}" : schHarnessWire.GetState_Designator().GetState_Text();
				}

				break;
			case TObjectAttribute.Comment_Name:

				// Cable and wire comments are returned as-is, without the "{}" substitution.
				if (basicContainer is ISchHarnessCable schHarnessCable2)
				{
					text = schHarnessCable2.GetState_Comment().GetState_Text();
				}
				else if (basicContainer is ISchHarnessWire schHarnessWire2)
				{
					text = schHarnessWire2.GetState_Comment().GetState_Text();
				}

				break;
			case TObjectAttribute.HarnessNoERCSymbol:
				if (basicContainer is ISchHarnessNoConnect noConnect2)
				{
					// Harness no-connects reuse the no-ERC symbol list, with the index taken from
					// the no-connect's style value.
					items = NoERCSymbolDescription;
					index = (int)noConnect2.GetState_Style();
				}

				break;

			case TObjectAttribute.eObjectAttribute_HarnessBrush:
				if (basicContainer is ISchHarnessLayoutCovering layoutCovering)
				{
					items = HarnessBrushDescription;
					index = (int)layoutCovering.GetState_Brush();
				}

				break;
			case TObjectAttribute.eObjectAttribute_Thickness:
				if (basicContainer is ISchHarnessLayoutCovering layoutCovering2)
				{
					items = SizeDescription;
					// The thickness value is assigned to index directly, without the enum cast
					// used by the other list cases.
					index = layoutCovering2.GetState_Thickness();
				}

				break;

			// Attributes without a case leave all outputs at the defaults set before the switch.
			default:
				break;
		}
	}
}
