/*
 * Helpers for the explore-objects code: converting text justifications between a 3×3 grid and
 * ordinal positions, applying string values to a component's footprint and a harness connection
 * point's connectors, and formatting delays and coordinates as text. Most members are lazily
 * built, newline-separated lists of the display strings of schematic enums. Each list is built on
 * first read, stored in a static field of the class and reused afterwards. The two lists that
 * depend on an argument, the filtered IEEE symbols and the port alignments, are rebuilt on every
 * call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Melnotro.Sch.Base.Extensions;
using Rt_Schematic;
using Rt_Schematic.Extensions;
using RT_Workspace;
using SCHInterfaces;


namespace Melnotro.Sch.DataModel.Utils.ExploreObjects
{
    public static partial class ExploreObjectsImplementation
    {
        /// <summary>
        /// Возвращает выравнивание текста с горизонтальной позицией, заданной порядковым значением (0..2),
        /// и вертикальной позицией переданного выравнивания
        /// </summary>
        public static TTextJustification GetHorizontalJustificationFromOrdinalValue(TTextJustification justification, int value)
        {
            // The ordinal value picks the column (0 Left, 1 HCenter, 2 Right), and the row is kept
            // from the given justification by testing Bottom, VCenter and Top in that order, so
            // the first matching predicate decides. For example, value 1 with a top justification
            // gives eJustify_TopCenter.
            switch (value)
            {
                case 0: // Left
                    if (IsJustified_Bottom(justification)) return TTextJustification.eJustify_BottomLeft;
                    if (IsJustified_VCenter(justification)) return TTextJustification.eJustify_CenterLeft;
                    if (IsJustified_Top(justification)) return TTextJustification.eJustify_TopLeft;
                    break;

                case 1: // HCenter
                    if (IsJustified_Bottom(justification)) return TTextJustification.eJustify_BottomCenter;
                    if (IsJustified_VCenter(justification)) return TTextJustification.eJustify_Center;
                    if (IsJustified_Top(justification)) return TTextJustification.eJustify_TopCenter;
                    break;

                case 2: // Right
                    if (IsJustified_Bottom(justification)) return TTextJustification.eJustify_BottomRight;
                    if (IsJustified_VCenter(justification)) return TTextJustification.eJustify_BottomRight;
                    if (IsJustified_Top(justification)) return TTextJustification.eJustify_TopRight;
                    break;
            }

            // Reached when value is outside 0..2 or none of the three vertical tests matched, so
            // any unexpected input ends up as bottom-left.
            return TTextJustification.eJustify_BottomLeft;
        }

        /// <summary>
        /// Возвращает выравнивание текста с вертикальной позицией, заданной порядковым значением (0..2),
        /// и горизонтальной позицией переданного выравнивания
        /// </summary>
        public static TTextJustification GetVerticalJustificationFromOrdinalValue(TTextJustification justification, int value)
        {
            // Mirror of the horizontal method: the ordinal value picks the row (0 Bottom, 1
            // VCenter, 2 Top), and the column is kept from the given justification by testing
            // Left, HCenter and Right in that order.
            switch (value)
            {
                case 0: // Bottom
                    if (IsJustified_Left(justification)) return TTextJustification.eJustify_BottomLeft;
                    if (IsJustified_HCenter(justification)) return TTextJustification.eJustify_BottomCenter;
                    if (IsJustified_Right(justification)) return TTextJustification.eJustify_BottomRight;
                    break;

                case 1: // VCenter
                    if (IsJustified_Left(justification)) return TTextJustification.eJustify_CenterLeft;
                    if (IsJustified_HCenter(justification)) return TTextJustification.eJustify_Center;
                    if (IsJustified_Right(justification)) return TTextJustification.eJustify_BottomRight;
                    break;

                case 2: // Top
                    if (IsJustified_Left(justification)) return TTextJustification.eJustify_TopLeft;
                    if (IsJustified_HCenter(justification)) return TTextJustification.eJustify_TopCenter;
                    if (IsJustified_Right(justification)) return TTextJustification.eJustify_TopRight;
                    break;
            }

            // Same fallback as the horizontal method: an out-of-range value or an unmatched column
            // yields bottom-left.
            return TTextJustification.eJustify_BottomLeft;
        }

        /// <summary>
        /// Makes the PCBLIB implementation named by value the current footprint. The old current
        /// implementation is unmarked first, and the validation runs last so it sees both flag
        /// changes.
        /// </summary>
        private static void SetComponentFootprint(ISchComponent component, string value)
        {
            var currentImpl = component.GetState_ImplementationCurrentByModelType("PCBLIB");
            currentImpl?.SetState_IsCurrent(false);
            // An existing PCBLIB implementation with this model name is reused; only when none is
            // found is a new one added, with an empty third argument. Setting the same footprint
            // twice therefore does not add a duplicate.
            var impl = component.GetState_ImplementationByModelNameAndType(value, "PCBLIB") ?? component.AddImplementation(value, "PCBLIB", string.Empty);
            impl?.SetState_IsCurrent(true);
            component.ValidateImplementationsCurrentState();
        }

        /// <summary>
        /// Parses value in the form "name:pin,pin|name:pin". For example, "J1:1,2|J2:A" yields
        /// connector J1 with pins 1 and 2 and connector J2 with pin A.
        /// </summary>
        private static void SetConnectorsAssignment(ISchHarnessLayoutConnectionPoint connectionPoint, string value)
        {
            // Existing connectors are removed first, so value replaces the whole assignment rather
            // than merging with it. An empty value leaves the connection point with no connectors.
            connectionPoint.RemoveAllConnectors();
            var connectorPins = value.Split('|');
            foreach (var recordStr in connectorPins)
            {
                var pair = recordStr.Split(':');
                // A record that does not split into exactly two parts, such as "J3" or "a:b:c", is
                // skipped silently rather than rejected.
                if (pair.Length != 2) continue;

                var name = pair[0];
                var pins = pair[1];
                var connector = connectionPoint.AddConnector(name);
                var pinNames = pins.Split(',');
                foreach (var pinName in pinNames)
                {
                    connector.AddPin(pinName);
                }
            }
        }

        /// <summary>
        /// Lazy cache: the list is built on first read with one line per enum value, in the order
        /// Enum.GetValues returns them. Because the test is IsNullOrEmpty, a list that came out
        /// empty would be rebuilt on every read.
        /// </summary>
        private static string CrossSheetConnectorStyleDescription
        {
            get
            {
                if (string.IsNullOrEmpty(crossSheetConnectorStyleDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var styles = Enum.GetValues(typeof(TCrossSheetConnectorStyle)).Cast<TCrossSheetConnectorStyle>();
                    foreach (var a in styles)
                    {
                        // The text comes from an extension method rather than a Consts lookup
                        // table, unlike most of the lists below.
                        stringBuilder.AppendLine(RtSchematicExt.GetStateString_CrossSheetConnectorStyle(a));
                    }

                    crossSheetConnectorStyleDescription = stringBuilder.ToString();
                }

                return crossSheetConnectorStyleDescription;
            }
        }

        /// <summary>
        /// Same lazy pattern, with each TSize value looked up in Consts.cSizeStrings. The lookup
        /// needs a table entry for every enum value.
        /// </summary>
        private static string SizeDescription
        {
            get
            {
                if (string.IsNullOrEmpty(sizeDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var sizes = Enum.GetValues(typeof(TSize)).Cast<TSize>();
                    foreach (var a in sizes)
                    {
                        stringBuilder.AppendLine(Rt_Schematic.Consts.cSizeStrings[a]);
                    }

                    // AppendLine ends every entry with a newline, so the cached text also ends
                    // with one.
                    sizeDescription = stringBuilder.ToString();
                }

                return sizeDescription;
            }
        }

        /// <summary>
        /// Same lazy pattern, with line style names taken from Consts.cLineStyleStrings.
        /// </summary>
        private static string LineStyleDescription
        {
            get
            {
                if (string.IsNullOrEmpty(lineStyleDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var lineStyles = Enum.GetValues(typeof(TLineStyle)).Cast<TLineStyle>();
                    foreach (var a in lineStyles)
                    {
                        stringBuilder.AppendLine(Rt_Schematic.Consts.cLineStyleStrings[a]);
                    }

                    lineStyleDescription = stringBuilder.ToString();
                }

                return lineStyleDescription;
            }
        }

        /// <summary>
        /// Same lazy pattern, with No-ERC symbol names taken from Consts.cNoERCSymbolStrings.
        /// </summary>
        private static string NoERCSymbolDescription
        {
            get
            {
                if (string.IsNullOrEmpty(noERCSymbolDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var symbolNotations = Enum.GetValues(typeof(TNoERCSymbol)).Cast<TNoERCSymbol>();
                    foreach (var a in symbolNotations)
                    {
                        stringBuilder.AppendLine(Rt_Schematic.Consts.cNoERCSymbolStrings[a]);
                    }

                    noERCSymbolDescription = stringBuilder.ToString();
                }

                return noERCSymbolDescription;
            }
        }

        /// <summary>
        /// Same lazy pattern, with parameter type names taken from Consts.cParameterTypeStrings.
        /// </summary>
        private static string ParameterTypeDescription
        {
            get
            {
                if (string.IsNullOrEmpty(parameterTypeDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var parameterTypes = Enum.GetValues(typeof(TParameterType)).Cast<TParameterType>();
                    foreach (var a in parameterTypes)
                    {
                        stringBuilder.AppendLine(Rt_Schematic.Consts.cParameterTypeStrings[a]);
                    }

                    parameterTypeDescription = stringBuilder.ToString();
                }

                return parameterTypeDescription;
            }
        }

        /// <summary>
        /// Horizontal and vertical text anchors are cached as two separate lists, each backed by
        /// its own Consts table.
        /// </summary>
        private static string TextHorzAnchorDescription
        {
            get
            {
                if (string.IsNullOrEmpty(textHorzAnchorDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var horAnchors = Enum.GetValues(typeof(TTextHorzAnchor)).Cast<TTextHorzAnchor>();
                    foreach (var horAnchor in horAnchors)
                    {
                        stringBuilder.AppendLine(Rt_Schematic.Consts.cTextHorzAnchorStrings[horAnchor]);
                    }

                    textHorzAnchorDescription = stringBuilder.ToString();
                }

                return textHorzAnchorDescription;
            }
        }

        private static string TextVertAnchorDescription
        {
            get
            {
                if (string.IsNullOrEmpty(textVertAnchorDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var vertAnchors = Enum.GetValues(typeof(TTextVertAnchor)).Cast<TTextVertAnchor>();
                    foreach (var vertAnchor in vertAnchors)
                    {
                        stringBuilder.AppendLine(Rt_Schematic.Consts.cTextVertAnchorStrings[vertAnchor]);
                    }

                    textVertAnchorDescription = stringBuilder.ToString();
                }

                return textVertAnchorDescription;
            }
        }

        /// <summary>
        /// Same lazy pattern; this table name has no "c" prefix, unlike most of the others.
        /// </summary>
        private static string StdLogicStateDescription
        {
            get
            {
                if (string.IsNullOrEmpty(stdLogicStateDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var symbols = Enum.GetValues(typeof(TStdLogicState)).Cast<TStdLogicState>();
                    foreach (var val in symbols)
                    {
                        stringBuilder.AppendLine(Rt_Schematic.Consts.StdLogicStateStrings[val]);
                    }

                    stdLogicStateDescription = stringBuilder.ToString();
                }

                return stdLogicStateDescription;
            }
        }

        /// <summary>
        /// Same lazy pattern, with harness brush names taken from Consts.cHarnessBrushStrings.
        /// </summary>
        private static string HarnessBrushDescription
        {
            get
            {
                if (string.IsNullOrEmpty(harnessBrushDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var symbols = Enum.GetValues(typeof(THarnessBrush)).Cast<THarnessBrush>();
                    foreach (var val in symbols)
                    {
                        stringBuilder.AppendLine(Rt_Schematic.Consts.cHarnessBrushStrings[val]);
                    }

                    harnessBrushDescription = stringBuilder.ToString();
                }

                return harnessBrushDescription;
            }
        }

        /// <summary>
        /// Same lazy pattern, with pin electrical types taken from Consts.ElectricalStrings.
        /// </summary>
        private static string PinElectricalDescription
        {
            get
            {
                if (string.IsNullOrEmpty(pinElectricalDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var electrical = Enum.GetValues(typeof(TPinElectrical)).Cast<TPinElectrical>();
                    foreach (var el in electrical)
                    {
                        stringBuilder.AppendLine(Rt_Schematic.Consts.ElectricalStrings[el]);
                    }

                    pinElectricalDescription = stringBuilder.ToString();
                }

                return pinElectricalDescription;
            }
        }

        /// <summary>
        /// Not cached, because the result depends on the filter. Lines follow the enum's order, not
        /// the filter's order, and an empty filter gives an empty string.
        /// </summary>
        private static string IeeeSymbolDescription(ICollection<TIeeeSymbol> symbolFilter)
        {
            var stringBuilder = new StringBuilder();
            var symbolTypes = Enum.GetValues(typeof(TIeeeSymbol)).Cast<TIeeeSymbol>();
            foreach (var symbolType in symbolTypes)
            {
                if (symbolFilter.Contains(symbolType))
                    stringBuilder.AppendLine(symbolType.GetStateString_IeeeSymbol());
            }

            return stringBuilder.ToString();
        }

        private static string DelayToString(double delay)
        {
            // The delay is taken in seconds and printed in picoseconds with up to three decimals.
            // For example, 1.5e-9 gives "1500ps" and 2.5e-12 gives "2.5ps". No culture is passed,
            // so the decimal separator follows the current culture.
            return $"{delay / 1e-12:0.###}ps";
        }

        /// <summary>
        /// Same lazy pattern, with line shape names taken from Consts.cLineShapeStrings.
        /// </summary>
        private static string LineShapeDescription
        {
            get
            {
                if (string.IsNullOrEmpty(lineShapeDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var lineShapes = Enum.GetValues(typeof(TLineShape)).Cast<TLineShape>();
                    foreach (var a in lineShapes)
                    {
                        stringBuilder.AppendLine(Rt_Schematic.Consts.cLineShapeStrings[a]);
                    }

                    lineShapeDescription = stringBuilder.ToString();
                }

                return lineShapeDescription;
            }
        }

        /// <summary>
        /// Power object style names come from an extension method on the enum value.
        /// </summary>
        private static string PowerObjectStyleDescription
        {
            get
            {
                if (string.IsNullOrEmpty(powerObjectStyleDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var netSymbols = Enum.GetValues(typeof(TPowerObjectStyle)).Cast<TPowerObjectStyle>();
                    foreach (var a in netSymbols)
                    {
                        stringBuilder.AppendLine(a.GetStateString_PowerObjectStyle());
                    }

                    powerObjectStyleDescription = stringBuilder.ToString();
                }

                return powerObjectStyleDescription;
            }
        }

        /// <summary>
        /// Not cached, because the list depends on the arrow style. "Center" is always first; the
        /// four listed styles are followed by Top and Bottom, and every other style by Left and
        /// Right.
        /// </summary>
        private static string HorizontalAlignmentDescription(TPortArrowStyle portArrowStyle)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("Center");
            if (portArrowStyle.OneOf(TPortArrowStyle.arrStd, TPortArrowStyle.arrArrowAndTailTop, TPortArrowStyle.arrDblArrow, TPortArrowStyle.arrTailTop))
            {
                stringBuilder.AppendLine("Top");
                stringBuilder.AppendLine("Bottom");
            }
            else
            {
                stringBuilder.AppendLine("Left");
                stringBuilder.AppendLine("Right");
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Component kinds come from the RT_Workspace constants table, not from
        /// Rt_Schematic.Consts.
        /// </summary>
        private static string ComponentKindDescription
        {
            get
            {
                if (string.IsNullOrEmpty(componentKindDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var componentKinds = Enum.GetValues(typeof(TComponentKind)).Cast<TComponentKind>();
                    foreach (var a in componentKinds)
                    {
                        stringBuilder.AppendLine(RT_Workspace.Consts.cComponentKinds[a]);
                    }

                    componentKindDescription = stringBuilder.ToString();
                }

                return componentKindDescription;
            }
        }

        /// <summary>
        /// Same lazy pattern, with arrow kind names taken from Consts.cArrowKindStrings.
        /// </summary>
        private static string ArrowKindDescription
        {
            get
            {
                if (string.IsNullOrEmpty(arrowKindDescription))
                {
                    var stringBuilder = new StringBuilder();
                    var componentKinds = Enum.GetValues(typeof(TArrowKind)).Cast<TArrowKind>();
                    foreach (var a in componentKinds)
                    {
                        stringBuilder.AppendLine(Rt_Schematic.Consts.cArrowKindStrings[a]);
                    }

                    arrowKindDescription = stringBuilder.ToString();
                }

                return arrowKindDescription;
            }
        }

        /// <summary>
        /// Unfiltered counterpart of IeeeSymbolDescription, cached once because it covers every
        /// enum value.
        /// </summary>
        private static string IeeeSymbolFullDescription
        {
            get
            {
                if (string.IsNullOrEmpty(ieeeSymbolFullDescription))
                {
                    var symbols = Enum.GetValues(typeof(TIeeeSymbol)).Cast<TIeeeSymbol>();
                    var stringBuilder = new StringBuilder();
                    foreach (var symbol in symbols)
                    {
                        stringBuilder.AppendLine(symbol.GetStateString_IeeeSymbol());
                    }

                    ieeeSymbolFullDescription = stringBuilder.ToString();
                }

                return ieeeSymbolFullDescription;
            }
        }

        /// <summary>
        /// Same lazy pattern, with side names taken from an extension method.
        /// </summary>
        private static string LeftRightSideDescription
        {
            get
            {
                if (string.IsNullOrEmpty(leftRightSideDescription))
                {
                    var symbols = Enum.GetValues(typeof(TLeftRightSide)).Cast<TLeftRightSide>();
                    var stringBuilder = new StringBuilder();
                    foreach (var symbol in symbols)
                    {
                        stringBuilder.AppendLine(symbol.GetStateString_LeftRightSide());
                    }

                    leftRightSideDescription = stringBuilder.ToString();
                }

                return leftRightSideDescription;
            }
        }

        /// <summary>
        /// Converts an internal coordinate to a string with units
        /// </summary>
        /// <param name="coord">Coordinate in internal units</param>
        /// <param name="unit">Unit system for export</param>
        /// <returns>String representation</returns>
        private static string CoordToString(int coord, TUnitSystem unit)
        {
            // Internal units are 10000 per mil, so imperial output is coord / 10000 in mils. For
            // example, 100000 gives "10" followed by the mil unit string.
            if (unit == TUnitSystem.eImperial)
            {
                const double milsConversion = 10000d;
                // The value is converted to decimal before it is rounded to three places.
                // Midpoints round to the even neighbour, and the "0.###" format drops trailing
                // zeros. Invariant culture keeps '.' as the separator whatever the locale.
                var value = Math.Round((decimal)(coord / milsConversion), 3, MidpointRounding.ToEven);
                return value.ToString("0.###", CultureInfo.InvariantCulture) + Rt_Schematic.Consts.cUnits[TUnit.eMil];
            }
            else
            {
                const double milsConversion = 10000d;
                const double mmPerMil = 0.0254;
                // Converts to mils first and then to millimetres at 0.0254 mm per mil, rounding to
                // two places. For example, 100000 becomes 10 mil, which is 0.254 mm and prints as
                // "0.25" followed by the mm unit string.
                var millimeters = Math.Round((decimal)(coord * mmPerMil / milsConversion), 2, MidpointRounding.ToEven);
                return millimeters.ToString("0.##", CultureInfo.InvariantCulture) + Rt_Schematic.Consts.cUnits[TUnit.eMM];
            }

        }
    }
}
