using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Rt_Schematic
{
    /// <summary>
    /// The display strings of schematic units, no-ERC symbols, sheet symbol types, object kinds, arrow
    /// kinds, bus text styles, parameter types, pin item modes, pin text anchors, text anchors, sizes,
    /// line styles and shapes, harness brushes, pin electrical types and standard logic states.
    /// The units are their usual abbreviations; the other tables are the declared names without
    /// their prefix, with a space before each inner capital (eSheetSymbol gives "Sheet Symbol",
    /// eNoERCSymbolCrossThin gives "Cross Thin").
    /// </summary>
    public partial class Consts
    {
        public static readonly IReadOnlyDictionary<TUnit, string> cUnits = new Dictionary<TUnit, string>
        {
            { TUnit.eImperial, "mil" },
            { TUnit.eMetric, "mm" },
            { TUnit.eInch, "in" },
            { TUnit.eCentimetres, "cm" },
            { TUnit.eDXPs, "dxp" },
            { TUnit.eM, "m" },
            { TUnit.eAutomatic, "" },
            { TUnit.eAutomaticMetric, "" },
        };

        public static readonly IReadOnlyDictionary<TNoERCSymbol, string> cNoERCSymbolStrings = NamesOf<TNoERCSymbol>("eNoERCSymbol");

        public static readonly IReadOnlyDictionary<TSheetSymbolType, string> cSheetSymbolTypeStrings = NamesOf<TSheetSymbolType>("eSheetSymbolType_");

        public static readonly IReadOnlyDictionary<TObjectId, string> cStringForObjectId = NamesOf<TObjectId>("e");

        public static readonly IReadOnlyDictionary<TArrowKind, string> cArrowKindStrings = NamesOf<TArrowKind>("eArrowKind_");

        public static readonly IReadOnlyDictionary<TBusTextStyle, string> cBusTextStyleStrings = NamesOf<TBusTextStyle>("eBusTextStyle_");

        public static readonly IReadOnlyDictionary<TParameterType, string> cParameterTypeStrings = NamesOf<TParameterType>("eParameterType_");

        public static readonly IReadOnlyDictionary<TPinItemMode, string> PinItemModeStrings = NamesOf<TPinItemMode>("ePinItemMode_");

        public static readonly IReadOnlyDictionary<TPinTextRotationAnchor, string> cPinTextRotationAnchorStrings = NamesOf<TPinTextRotationAnchor>("ra");

        public static readonly IReadOnlyDictionary<TTextHorzAnchor, string> cTextHorzAnchorStrings = NamesOf<TTextHorzAnchor>("eHorzAnchor");

        public static readonly IReadOnlyDictionary<TTextVertAnchor, string> cTextVertAnchorStrings = NamesOf<TTextVertAnchor>("eVertAnchor");

        public static readonly IReadOnlyDictionary<TSize, string> cSizeStrings = NamesOf<TSize>("e");

        public static readonly IReadOnlyDictionary<TLineStyle, string> cLineStyleStrings = NamesOf<TLineStyle>("eLineStyle");

        public static readonly IReadOnlyDictionary<TLineShape, string> cLineShapeStrings = NamesOf<TLineShape>("eLineShape");

        public static readonly IReadOnlyDictionary<THarnessBrush, string> cHarnessBrushStrings = NamesOf<THarnessBrush>("eHarnessBrush");

        public static readonly IReadOnlyDictionary<RT_Workspace.TPinElectrical, string> ElectricalStrings = NamesOf<RT_Workspace.TPinElectrical>("eElectric");

        public static readonly IReadOnlyDictionary<SCHInterfaces.TStdLogicState, string> StdLogicStateStrings = NamesOf<SCHInterfaces.TStdLogicState>("eStdLogicState");

        public static readonly IReadOnlyDictionary<TObjectAttribute, string> cObjectAttributeStrings_Filter = NamesOf<TObjectAttribute>("eObjectAttribute_");

        /// <summary>The help topics of the object kinds, named as the kinds are shown.</summary>
        public static readonly IReadOnlyDictionary<TObjectId, string> cContextHelpStringsByObjectId = NamesOf<TObjectId>("e");

        private static IReadOnlyDictionary<T, string> NamesOf<T>(string prefix) where T : struct, Enum
        {
            var result = new Dictionary<T, string>();
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                var name = Enum.GetName(typeof(T), value);
                if (name.StartsWith(prefix, StringComparison.Ordinal))
                    name = name.Substring(prefix.Length);
                if (!result.ContainsKey(value))
                    result.Add(value, Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])", " "));
            }
            return result;
        }
    }
}
