/*
 * Holds a number read as text together with the unit text that followed it, as produced by Parse
 * or TryParse.
 */
using System.Globalization;
using System.Runtime.CompilerServices;
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal readonly struct DoubleValue
{
    public static DoubleValue Zero => new(0, string.Empty);

    public double Value { get; }

    public string Unit { get; }

    /// <summary>
    /// Empty, whitespace or unparseable input logs a warning tagged with the caller's file and line
    /// and returns Zero, which has value 0 and an empty unit.
    /// </summary>
    public static DoubleValue Parse(string raw,
        [CallerFilePath] string path = null,
        [CallerLineNumber] int lineNumber = 0)
    {
        if (string.IsNullOrWhiteSpace(raw))
        {
            BinaryFileReaderLogger.LogWarn($"Double is empty", path, lineNumber);
            return Zero;
        }

        if (!TryParse(raw, out var value, out var unit))
        {
            BinaryFileReaderLogger.LogWarn($"Can not parse double \"{raw}\"", path, lineNumber);
            return Zero;
        }

        return new DoubleValue(value, unit);
    }

    public DoubleValue(double value, string unit)
    {
        Value = value;
        Unit = unit;
    }

    public static bool TryParse(string raw, out double value, out string unit)
    {
        value = 0;
        unit = string.Empty;

        // Splits at the first space: "12.5 mil" gives 12.5 and unit "mil"; "1,250.5" has no space,
        // so the unit stays empty and the invariant-culture thousands separator gives 1250.5.
        int spaceIndex = raw.IndexOf(' ');
        if (spaceIndex != -1)
        {
            unit = raw.Substring(spaceIndex + 1).Trim();
            raw = raw.Substring(0, spaceIndex);
        }

        return double.TryParse(raw, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
    }
}
