/*
 * Normalises resistor, capacitor and inductor values from PCB component parameters or comment text
 * into a compact number-plus-unit string such as "4.7KOhm". GetRLC reads the Resistance,
 * Inductance and Capacitance parameters, then uses the designator prefix to choose which single
 * quantity may fall back to the "Value" parameter or the comment. ParseComponentValue tries full
 * unit spellings first, then short notations that ConvertShortToFullComponentValue rewrites, then
 * a bare number with a base unit appended.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using TeldeZa.Helpers;

namespace Melnotro.Importer.PcbObjectModel.Helpers;

/// <summary>
/// Unknown is produced for any designator whose letter prefix is not R, RA, L or C, and has no unit
/// set in GetComponentNominals.
/// </summary>
internal enum ComponentType { Unknown, Resistor, Capacitor, Inductor };

internal static class ComponentHelper
{
    /// <summary>
    /// A missing or empty parameter is returned unchanged; otherwise the raw text is reduced to the
    /// matched value, or to an empty string if nothing parses.
    /// </summary>
    public static string GetComponentValueFromParameter(ComponentType componentType, RT_PCB.IPCB_Parameter[] parameters, string paramName)
    {
        var value = EdpHelper.FindByName(parameters, paramName);
        if (!string.IsNullOrEmpty(value))
        {
            value = ParseComponentValue(componentType, value);
        }
        return value;
    }

    private static string ConvertShortToFullComponentValue(ComponentType componentType, string input)
    {
        string[] nominalFullArr = NominalsToArray(GetComponentNominals(componentType, true)); // (MOhm|KOhm|MOhm|KOhm|Ohm)

        string[] nominalShortArr = NominalsToArray(GetComponentNominals(componentType, false)); // (MR|KR|M|K|R)

        string value = input.Trim().ToLower();

        // The two lists pair by index, so duplicates in the full list let two short forms share
        // one unit, e.g. "M" and "MR" both become "MOhm", and "µ" becomes "uF".
        for (int i = 0; i < Math.Min(nominalFullArr.Length, nominalShortArr.Length); i++)
        {
            string nominalShortItem = nominalShortArr[i].ToLower();
            string nominalFullItem = nominalFullArr[i];

            // The first short form found wins, which is why "mr" and "kr" are listed before "m"
            // and "k".
            if (value.Contains(nominalShortItem))
            {
                // The position of the marker decides the decimal point: "4k7" gives "4.7 KOhm",
                // "k5" gives "0.5 KOhm" and "10k" gives "10 KOhm".
                string separator;
                if (value.StartsWith(nominalShortItem))
                {
                    separator = "0.";
                }
                else if (value.EndsWith(nominalShortItem))
                {
                    separator = "";
                }
                else
                {
                    separator = ".";
                }
                value = value.Replace(nominalShortItem, separator) + " " + nominalFullItem;
                break;
            }
        }
        return value;
    }

    /// <summary>
    /// Turns a pattern like "(p|n|u|m)" into its parts by stripping the outer parentheses and
    /// splitting on the bars.
    /// </summary>
    private static string[] NominalsToArray(string nominal)
    {
        nominal = nominal.TrimEnd(')');
        nominal = nominal.TrimStart('(');
        return nominal.Split('|');
    }

    /// <summary>
    /// The same strings serve as regex alternation groups and, after NominalsToArray, as
    /// index-paired unit tables; Unknown yields an empty group.
    /// </summary>
    private static string GetComponentNominals(ComponentType componentType, bool fullNominal)
    {
        string result = string.Empty;
        switch (componentType)
        {
            case ComponentType.Resistor: result = fullNominal ? @"(MOhm|KOhm|MOhm|KOhm|Ohm)" : @"(MR|KR|M|K|R)"; break;
            case ComponentType.Capacitor: result = fullNominal ? @"(pF|nF|uF|uF|mF)" : @"(p|n|u|µ|m)"; break;
            case ComponentType.Inductor: result = fullNominal ? @"(pH|nH|uH|mH)" : @"(p|n|u|m)"; break;
        }
        return result;
    }

    private static string ParseComponentValue(ComponentType componentType, string input)
    {
        string result = string.Empty;
        if (input == null)
        {
            return result;
        }

        const string FLOAT_NUMBER = @"\d+\.\d+";
        const string INTEGER_NUMBER = @"\d+";
        string nominals = GetComponentNominals(componentType, true);

        // The float alternative comes first so "4.7 uF" is matched whole rather than just "7 uF";
        // IgnoreCase lets "10uf" match "uF".
        string regExpr = $@"({FLOAT_NUMBER} ?{nominals}|{INTEGER_NUMBER} ?{nominals})";

        var match = Regex.Match(input, regExpr, RegexOptions.IgnoreCase);
        if (match.Success)
        {
            result = match.Value;
        }
        else
        {
            nominals = GetComponentNominals(componentType, false);
            // The leading alternative catches embedded-marker forms like "4k7" before the plain
            // number-then-suffix forms.
            regExpr = $@"({INTEGER_NUMBER}{nominals}{INTEGER_NUMBER}|{FLOAT_NUMBER} ?{nominals}|{INTEGER_NUMBER} ?{nominals})";

            match = Regex.Match(input, regExpr, RegexOptions.IgnoreCase);
            if (match.Success)
            {
                result = ConvertShortToFullComponentValue(componentType, match.Value);
            }
        }
        // Spaces are dropped so "10 uF" and "10uF" give the same "10uF".
        result = result.Replace(" ", "");

        // A bare number with no recognised unit gets the base unit, e.g. "100" for a resistor
        // becomes "100Ohm"; for Unknown the result stays empty.
        if (string.IsNullOrEmpty(result) && MathHelper.TryConvertToDouble(input, out double capacitance))
        {
            switch (componentType)
            {
                case ComponentType.Resistor: result = $"{capacitance}Ohm"; break;
                case ComponentType.Inductor: result = $"{capacitance}H"; break;
                case ComponentType.Capacitor: result = $"{capacitance}F"; break;
            }
        }
        return result;
    }

    /// <summary>
    /// Letters are collected only before the first digit, and everything after it goes to the
    /// suffix: "RA12" gives "RA" and "12", "R1A" gives "R" and "1A". Returns false unless both
    /// parts are non-empty.
    /// </summary>
    private static bool SplitDesignator(string designator, out string prefix, out string suffix)
    {
        prefix = null;
        suffix = null;

        if (string.IsNullOrWhiteSpace(designator))
            return false;

        var letters = new System.Text.StringBuilder();
        var digits = new System.Text.StringBuilder();
        foreach (var ch in designator)
        {
            if (char.IsLetter(ch) && digits.Length == 0)
                letters.Append(ch);
            else if (char.IsDigit(ch) || digits.Length > 0)
                digits.Append(ch);
        }

        prefix = letters.ToString().ToUpperInvariant();
        suffix = digits.ToString();
        return !string.IsNullOrEmpty(prefix) && !string.IsNullOrEmpty(suffix);
    }

    public static ComponentType GetComponentType(this RT_PCB.IPCB_Component pcbComp)
    {
        // A missing name or one without both a letter prefix and a digit part yields Unknown.
        if (!SplitDesignator(pcbComp.GetState_Name()?.GetState_Text(), out string prefix, out _))
            return ComponentType.Unknown;

        return prefix switch
        {
            "R" or "RA" => ComponentType.Resistor,
            "L" => ComponentType.Inductor,
            "C" => ComponentType.Capacitor,
            _ => ComponentType.Unknown,
        };
    }

    /// <summary>
    /// The "Value" parameter takes precedence over the comment text.
    /// </summary>
    private static string GetComponentValueFromSomewhere(ComponentType componentType, RT_PCB.IPCB_Parameter[] parameters, string comment)
    {
        var componentValue = GetComponentValueFromParameter(componentType, parameters, "Value");
        if (string.IsNullOrEmpty(componentValue))
        {
            componentValue = ParseComponentValue(componentType, comment);
        }
        return componentValue;
    }

    /// <summary>
    /// All three quantities are read from their dedicated parameters for every component, but only
    /// the one matching the designator type may fall back to "Value" or the comment; the other two
    /// stay as found, possibly null.
    /// </summary>
    public static RLC GetRLC(this RT_PCB.IPCB_Component pcbComponent)
    {
        var parameters = EdpHelper.GetParameters(pcbComponent).ToArray();

        string resistance = GetComponentValueFromParameter(ComponentType.Resistor, parameters, "Resistance");
        string inductance = GetComponentValueFromParameter(ComponentType.Inductor, parameters, "Inductance");
        string capacitance = GetComponentValueFromParameter(ComponentType.Capacitor, parameters, "Capacitance");

        string comment = pcbComponent.GetState_Comment().GetState_Text();
        var componentType = pcbComponent.GetComponentType();

        switch (componentType)
        {
            case ComponentType.Resistor:
                if (string.IsNullOrEmpty(resistance))
                {
                    resistance = GetComponentValueFromSomewhere(ComponentType.Resistor, parameters, comment);
                }
                break;
            case ComponentType.Inductor:
                if (string.IsNullOrEmpty(inductance))
                {
                    inductance = GetComponentValueFromSomewhere(ComponentType.Inductor, parameters, comment);
                }
                break;
            case ComponentType.Capacitor:
                if (string.IsNullOrEmpty(capacitance))
                {
                    capacitance = GetComponentValueFromSomewhere(ComponentType.Capacitor, parameters, comment);
                }
                break;
        }

        // RemoveSpaces passes null and empty strings through, so absent quantities reach RLC
        // unchanged.
        return new RLC(resistance.RemoveSpaces(), inductance.RemoveSpaces(), capacitance.RemoveSpaces());
    }
}
