/*
 * Converts current densities between the stored per-square-metre value and a chosen display unit,
 * supplies the matching unit label, and formats values with an engineering prefix. For each known
 * unit the two conversion methods undo each other, and unknown units pass through unchanged; the
 * label for an unknown unit is empty.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using System;
using System.Globalization;

namespace PDNAnalyzer.UI.Helpers;

public static class DensityValueHelper
{
    public static double ConvertDensityFromSystemToDisplay(double value, CurrentDensityUnit displayUnits)
    {
        switch (displayUnits)
        {
            case CurrentDensityUnit.APerM2:
                return value;
            case CurrentDensityUnit.APerMM2:
                // Example: 3,000,000 A/m^2 shows as 3 A/mm^2.
                return value * 1e-6;
            case CurrentDensityUnit.APerMil2:
                // Example: 1e9 A/m^2 becomes 0.64516 A/mil^2.
                return value * 6.4516e-10;
            default:
                return value;
        }
    }

    public static double ConvertDensityFromDisplayToSystem(double value, CurrentDensityUnit displayUnits)
    {
        switch (displayUnits)
        {
            case CurrentDensityUnit.APerM2:
                return value;
            case CurrentDensityUnit.APerMM2:
                // Dividing undoes the multiplication in the other direction: 3 A/mm^2 returns
                // about 3,000,000.
                return value / 1e-6;
            case CurrentDensityUnit.APerMil2:
                return value / 6.4516e-10;
            default:
                return value;
        }
    }
    public static string GetDisplayUnits(CurrentDensityUnit displayUnits)
    {
        switch (displayUnits)
        {
            case CurrentDensityUnit.APerM2:
                return "A/m^2";
            case CurrentDensityUnit.APerMM2:
                return "A/mm^2";
            case CurrentDensityUnit.APerMil2:
                return "A/mil^2";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Chooses a prefix from Y down to f by magnitude, scales the value into that range and appends
    /// the unit label; example: 2500 with A/m^2 gives "2.5KA/m^2".
    /// </summary>
    public static string ConvertDensityDoubleToEngineerString(double val, CurrentDensityUnit displayUnits, int maxSignificant=4)
    {
        var tmpFormattedVal = 0.0;
        var abs = Math.Abs(val);
        string unit;

        if (abs >= 1e24)
        {
            unit = "Y";
            tmpFormattedVal = val * 1e-24;
        }
        else if (abs >= 1e21)
        {
            unit = "Z";
            tmpFormattedVal = val * 1e-21;
        }
        else if (abs >= 1e18)
        {
            unit = "E";
            tmpFormattedVal = val * 1e-18;
        }
        else if (abs >= 1e15)
        {
            unit = "P";
            tmpFormattedVal = val * 1e-15;
        }
        else if (abs >= 1e12)
        {
            unit = "T";
            tmpFormattedVal = val * 1e-12;
        }
        else if (abs >= 1e9)
        {
            unit = "G";
            tmpFormattedVal = val * 1e-9;
        }
        else if (abs >= 1e6)
        {
            unit = "M";
            tmpFormattedVal = val * 1e-6;
        }
        else if (abs >= 1e3)
        {
            unit = "K";
            tmpFormattedVal = val * 1e-3;
        }
        else if (abs >= 1)
        {
            // Magnitudes from 1 up to below 1000 get no prefix.
            unit = "";
            tmpFormattedVal = val;
        }
        else if (abs >= 1e-3)
        {
            unit = "m";
            tmpFormattedVal = val * 1e3;
        }
        else if (abs >= 1e-6)
        {
            unit = "u";
            tmpFormattedVal = val * 1e6;
        }
        else if (abs >= 1e-9)
        {
            unit = "n";
            tmpFormattedVal = val * 1e9;
        }
        else if (abs >= 1e-12)
        {
            unit = "p";
            tmpFormattedVal = val * 1e12;
        }
        else if (abs >= 1e-15)
        {
            unit = "f";
            tmpFormattedVal = val * 1e15;
        }
        else
        {
            // Magnitudes below 1e-15, including zero, print as 0 with no prefix, so tiny densities
            // read as zero.
            unit = "";
            tmpFormattedVal = 0;
        }

        // With the default of 4 this is "G4", so a scaled value of 1.23456 prints as "1.235".
        string unitFull = "G" + maxSignificant;
        var formattedVal = tmpFormattedVal.ToString(unitFull, CultureInfo.CurrentCulture);

        return string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}", formattedVal, unit, GetDisplayUnits(displayUnits));
    }
}
