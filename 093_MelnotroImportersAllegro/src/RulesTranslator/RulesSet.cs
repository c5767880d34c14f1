/*
 * Converts Allegro number strings with optional unit suffixes into integer database units, clamped
 * to the Int32 range. It also defines the differential-pair and net-class rule set types that
 * carry members, flags and references.
 */
using System;
using System.Collections.Generic;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;
using RT_Importer_Allegro;

namespace Melnotro.Importers.Allegro.RulesTranslator;

/// <summary>
/// This class has a certain set of internal AllegroNative classes
/// </summary>
internal static class TAllegroDesignInternal
{
    /// <summary>
    /// Removes underscores, then searches for each unit key anywhere in the text, ignoring case. On
    /// a match, that unit is used and the number is the text before the key; if several keys match,
    /// the last one checked wins. Example: "12.5 mil" parses 12.5 as mils, giving 125000.
    /// </summary>
    public static int ConvertFloatStrToDbUnits(string floatStr, TAllegroUnits defaultUserUnit)
    {
        // If no measurement unit is attached to a string number, the default user unit is applied.
        if (String.IsNullOrWhiteSpace(floatStr))
            return 0;

        var valueText = floatStr.Replace("_", String.Empty);

        // note that MICRON and UM only differ in the dictionary positions
        var units = new Dictionary<string, TAllegroUnits>();
        units["MIL"] = TAllegroUnits.eUserUnitsMils;
        units["MM"] = TAllegroUnits.eUserUnitsMM;
        units["INCH"] = TAllegroUnits.eUserUnitsInch;
        units["MICRON"] = TAllegroUnits.eUserUnitsMicrons;
        units["UM"] = TAllegroUnits.eUserUnitsMicrons;
        units["CM"] = TAllegroUnits.eUserUnitsCM;
        units["NS"] = TAllegroUnits.eUserUnitsNS;
        units["OHM"] = TAllegroUnits.eUserUnitsOhm;

        var unit = defaultUserUnit;
        var numberText = valueText;
        foreach (var item in units)
        {
            var unitIndex = AllegroUtils.IndexOfIgnoreCase(valueText, item.Key);
            if (unitIndex > -1)
            {
                unit = item.Value;
                numberText = valueText[..unitIndex];
            }
        }

        // Parsing follows the current culture. Text that does not parse, including an empty number
        // before the unit, gives 0.
        if (!Double.TryParse(numberText, out var number))
            return 0;

        return ConvertFloatToDbUnits64(number, unit);
    }
    
    private static int ConvertFloatToDbUnits64(double parsedNumber, TAllegroUnits convertedUnit)
    {
        return ClampDoubleToInteger64(ApplyUnit(parsedNumber, convertedUnit));
    }

    private static int ClampDoubleToInteger64(double number)
    {
        // Clamps to the Int32 range before rounding, so very large values saturate rather than
        // overflow the cast.
        return (int)Math.Round(Math.Max(Math.Min((double)Int32.MaxValue, number), (double)Int32.MinValue));
    }

    private static double ApplyUnit(double parsedNumber, TAllegroUnits convertedUnit)
    {
        // One mil is 10000 units and one inch is 10,000,000; metric units convert at 25.4 mm per
        // inch. So 1 mm gives about 393700.8, rounded to 393701. NS, OHM and any other unit give
        // 0.
        switch (convertedUnit)
        {
            case TAllegroUnits.eUserUnitsMils:
                return parsedNumber * 10000.0;
            case TAllegroUnits.eUserUnitsInch:
                return parsedNumber * 10000000.0;
            case TAllegroUnits.eUserUnitsCM:
                return parsedNumber * 10000000.0 / 2.54;
            case TAllegroUnits.eUserUnitsMM:
                return parsedNumber * 10000000.0 / 25.4;
            case TAllegroUnits.eUserUnitsMicrons:
                return parsedNumber * 10000000.0 / 25400.0;
            default:
                return 0.0;
        }
    }
}

internal class TAllegroDiffPairRuleSet : TAllegroPhysicalRuleSet
{
    public List<TAllegroRuleSetMember> Members;
    public Dictionary<string, string> References;

    public TAllegroDiffPairRuleSet()
    {
        Name = String.Empty;
        Members = new List<TAllegroRuleSetMember>();
        // References here are matched ignoring case, unlike TAllegroNetClassRuleSet, whose
        // References uses the default comparer.
        References = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }
}

internal class TAllegroNetClassRuleSet : TAllegroSpacingRuleSet
{
    public List<string> Members;
    public List<(string, object)> Flags;
    public Dictionary<string, string> References;

    public TAllegroNetClassRuleSet(string aName) :
        base(aName)
    {
        Members = new List<string>();
        Flags = new List<(string, object)>();
        References = new Dictionary<string, string>();
    }
}
