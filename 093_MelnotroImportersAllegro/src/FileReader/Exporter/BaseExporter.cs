/*
 * Base for exporters that turn a parsed Board into a '!'-delimited text report. Run writes a
 * header line built from the subclass's ExporterParameters and a fixed J line, then calls the
 * subclass's RunSpecific for the body. The protected helpers shape values for those records. They
 * format the board's integer coordinates with the precision set by Board.Accuracy, and they treat
 * angles as thousandths of a degree. They map packed class and subclass tag data to names, using
 * the board's own class table before fixed tables. They also place pins by rotating, mirroring and
 * offsetting them with their component. The instance owns EmptyWriter, which Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Exporter;

/// <summary>
/// Subclasses supply ExporterParameters and RunSpecific. All scale and format fields are derived
/// once in the constructor from board.Accuracy, so a board's accuracy cannot change the output
/// after construction.
/// </summary>
public abstract class BaseExporter : IDisposable
{
    /// <summary>
    /// Used only by GetUnitSymbol for AddUnitSuffix. A unit missing from this table falls back to
    /// its enum name in upper case, not to an exception.
    /// </summary>
    private static readonly Dictionary<Unit, string> UnitsSymbols = new()
    {
        { Unit.Mils, "MIL" },
        { Unit.Inch, "INCH" },
        { Unit.Mm, "MM" },
        { Unit.Cm, "CM" },
        { Unit.Microns, "UM" },
    };

    /// <summary>
    /// Object type strings for subclass records. ObjTypeShape is also what GetGeometryName returns
    /// for SymbolType.Symbol.
    /// </summary>
    protected const string ObjTypePolygon = "POLYGON";
    protected const string ObjTypeShape = "SHAPE";
    protected const string ObjTypeVoid = "VOID";

    protected const string ShapeNameRectangle = "FIG_RECTANGLE";
    protected const string ShapeNameShape = "FIG_SHAPE";

    /// <summary>
    /// Read after construction too: GetUnit, GetUnitSymbol and TryGetSubClassName consult its Unit
    /// and Classes.
    /// </summary>
    protected readonly Board Board;
    protected readonly string BoardFileName;
    /// <summary>
    /// Divisor that turns raw integer coordinates into decimal units in FormatCoord and
    /// FormatDouble. For example, Accuracy 2 gives Scale 100, so a raw 12345 becomes 123.45.
    /// </summary>
    protected readonly double Scale;
    /// <summary>
    /// Rounding factor for FormatDouble. Rounding value times 10^(6 - Accuracy) and then dividing
    /// by Scale (10^Accuracy) leaves a result rounded to six decimals, matching the six-digit
    /// output format.
    /// </summary>
    protected readonly double DoubleRoundScale;
    /// <summary>
    /// Numeric format string with exactly Accuracy decimal places, so FormatCoord prints every
    /// coordinate at the board's own precision.
    /// </summary>
    protected readonly string Format;
    /// <summary>
    /// Writer over Stream.Null, so anything written to it is discarded. This class owns it and
    /// disposes it in Dispose(bool).
    /// </summary>
    protected readonly StreamWriter EmptyWriter;

    /// <summary>
    /// Makes Dispose(bool) idempotent, so EmptyWriter is disposed at most once.
    /// </summary>
    private bool disposed;

    /// <summary>
    /// Fields joined with '!' into the header line that Run writes first.
    /// </summary>
    protected abstract string[] ExporterParameters { get; }

    protected BaseExporter(Board board, string keyword, string boardFileName)
    {
        Board = board;
        Keyword = keyword;
        BoardFileName = boardFileName;
        // Example with Accuracy 2: DoubleRoundScale is 10^4 and Scale is 10^2. Their product is
        // always 10^6, which fixes FormatDouble at six rounded decimals.
        DoubleRoundScale = Math.Pow(10, 6 - board.Accuracy);
        Scale = Math.Pow(10, board.Accuracy);

        // With zero accuracy, "0." followed by no zeros is not used; the plain "0" prints whole
        // numbers.
        if (board.Accuracy == 0)
        {
            Format = "0";
        }
        else
        {
            Format = "0." + new string('0', board.Accuracy);
        }

        // Stream.Null accepts writes and keeps nothing.
        EmptyWriter = new StreamWriter(Stream.Null);
    }

    /// <summary>
    /// Standard dispose pattern: the public call releases managed resources and suppresses
    /// finalization.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public string Keyword { get; }

    /// <summary>
    /// File.CreateText creates or truncates the file. The using declaration disposes the outer
    /// writer when Run returns, which flushes everything RunSpecific wrote.
    /// </summary>
    public void Run(string outputFileName)
    {
        using var writer = new StreamWriter(File.CreateText(outputFileName).BaseStream);
        Run(writer);
    }

    /// <summary>
    /// The order is fixed: the A header, then the J line, then the subclass body. For example,
    /// parameters {"X","Y"} give the header "A!X!Y!", with a trailing '!'.
    /// </summary>
    internal void Run(StreamWriter writer)
    {
        writer.WriteLine("A!" + string.Join("!", ExporterParameters) + "!");
        WriterJLine(writer);

        RunSpecific(writer);
    }

    /// <summary>
    /// Unknown footprint types log a warning and yield an empty string, so export continues with an
    /// empty field. GetUnit and GetGeometryName throw instead.
    /// </summary>
    protected static string? GetFootprintTypeName(FootprintType type)
    {
        switch (type)
        {
            case FootprintType.Electrical:
                return "PACKAGE";
            case FootprintType.Mechanical:
                return "MECHANICAL";
            case FootprintType.Format:
                return "FORMAT";
            case FootprintType.Drafting:
                return "DRAFTING";
            default:
                BinaryFileReaderLogger.LogWarn($"Unknown footprint type {type}");
                return string.Empty;
        }
    }
    /// <summary>
    /// Zero is printed as a bare "0". Any other value gets six decimals in invariant culture, so
    /// 1.5 becomes "1.500000" regardless of the machine's locale. Negative zero also compares equal
    /// to 0 and prints "0".
    /// </summary>
    protected static string FormatMils(double value)
    {
        return value == 0
            ? "0"
            : value.ToString("0.000000", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// For example, 2.5 becomes "2.500000 mil" and 0 becomes "0 mil".
    /// </summary>
    protected static string? FormatMilsSuffix(double value)
    {
        return FormatMils(value) + " mil";
    }

    /// <summary>
    /// Unknown alignments log a warning and return an empty string rather than throwing.
    /// </summary>
    protected static string? GetAlign(TextAlign align)
    {
        switch (align)
        {
            case TextAlign.Left:
                return "LEFT";
            case TextAlign.Right:
                return "RIGHT";
            case TextAlign.Center:
                return "CENTER";
            default:
                BinaryFileReaderLogger.LogWarn($"Unknown align {align}");
                return string.Empty;
        }
    }

    /// <summary>
    /// Prefers the logical pin number and falls back to the placed pin's name. The result is null
    /// only when both are missing.
    /// </summary>
    protected static string? GetPinNumber(NetPin netPin)
    {
        return netPin.PinNumber?.Number ?? netPin.PlacedPin?.Name;
    }

    /// <summary>
    /// Shortens a name of the form prefix-number to just the number, but only when the text after
    /// the first dash equals the pin's Number. "A-12" with Number "12" gives "12". "A-13" with
    /// Number "12" stays "A-13". Names without a dash, or with a dash at either end, are returned
    /// unchanged.
    /// </summary>
    protected static string? GetPinName(NetPin? netPin)
    {
        var pinNumber = netPin?.PinNumber;

        var result = pinNumber?.Name?.Name;
        if (result is null)
        {
            return result;
        }

        // IndexOf finds the first dash, so "A-B-12" compares "B-12" against the number and is kept
        // whole unless they match.
        var dashIndex = result.IndexOf('-');
        if (dashIndex < 0)
        {
            return result;
        }

        if (dashIndex == result.Length - 1 || dashIndex == 0)
        {
            return result;
        }

        var otherPart = result[(dashIndex + 1)..];
        if (otherPart != pinNumber?.Number)
        {
            return result;
        }

        return otherPart;

    }

    /// <summary>
    /// Only the class id extracted by ClassIds.GetClassId is matched. The warning prints the whole
    /// tag data in hex so the subclass bits stay visible.
    /// </summary>
    protected static string? GetClassName(uint tagData)
    {
        var id = ClassIds.GetClassId(tagData);
        switch (id)
        {
            case 1:
                return "BOARD GEOMETRY";
            case 2:
                return "COMPONENT VALUE";
            case 3:
                return "DEVICE TYPE";
            case 4:
                return "DRAWING FORMAT";
            case 6:
                return "ETCH";
            case 7:
                return "MANUFACTURING";
            case 9:
                return "PACKAGE GEOMETRY";
            case 10:
                return "PACKAGE KEEPIN";
            case 11:
                return "PACKAGE KEEPOUT";
            case 12:
                return "PIN";
            case 13:
                return "REF DES";
            case 14:
                return "ROUTE KEEPIN";
            case 15:
                return "ROUTE KEEPOUT";
            case 16:
                return "TOLERANCE";
            case 17:
                return "USER PART NUMBER";
            case 18:
                return "VIA CLASS";
            case 19:
                return "VIA KEEPOUT";
            case 21:
                return "BOUNDARY";
            case 22:
                return "CONSTRAINT REGION";
            case 26:
                return "RIGID FLEX";
            default:
                BinaryFileReaderLogger.LogWarn($"Unknown Class 0x{tagData:X}");
                return string.Empty;
        }
    }

    /// <summary>
    /// Brings an angle in thousandths of a degree into the range 0 to 359999. For example, -90000
    /// becomes 270000 and 450000 becomes 90000. Each loop step moves one full turn, so very large
    /// magnitudes take many iterations.
    /// </summary>
    protected static void FixAngle(ref int angle)
    {
        while (angle < 0)
        {
            angle += 360000;
        }

        while (angle >= 360000)
        {
            angle -= 360000;
        }
    }

    protected static int FixAngle(int angle)
    {
        FixAngle(ref angle);
        return angle;
    }

    /// <summary>
    /// Mirroring reflects only the object angle before the sub-object angle is added. For example,
    /// object 90000, mirrored, with sub 10000 gives 270000 + 10000 = 280000.
    /// </summary>
    protected static int GetFixedAngle(int objectAngle, int subObjectAngle, bool mirrored)
    {
        if (mirrored)
        {
            objectAngle = 360000 - objectAngle;
        }

        return FixAngle(objectAngle + subObjectAngle);
    }

    /// <summary>
    /// Thickness is formatted as mils regardless of Board.Unit.
    /// </summary>
    protected static string? GetMilSuffixedThickness(Layer layer)
    {
        return FormatMilsSuffix(layer.Thickness);
    }

    /// <summary>
    /// Pads the internal layer id to six digits, so text sorting follows numeric order: 7 becomes
    /// "000007", which sorts before 12 as "000012".
    /// </summary>
    protected static string GetLayerSortName(Layer layer)
    {
        return layer.InternalLayerId.ToString("D6");
    }

    /// <summary>
    /// Any conductivity above zero counts as conductive; zero or negative gives "NO".
    /// </summary>
    protected static string GetConductiveAsYesNo(Layer layer)
    {
        return layer.ElectricalConductivity > 0 ? "YES" : "NO";
    }

    /// <summary>
    /// Unlike GetUnitSymbol, an unmapped unit here throws and stops the export.
    /// </summary>
    protected string GetUnit()
    {
        switch (Board.Unit)
        {
            case Unit.Mils:
                return "mils";
            case Unit.Inch:
                return "inches";
            case Unit.Mm:
                return "millimeters";
            case Unit.Cm:
                return "centimeters";
            case Unit.Microns:
                return "microns";
            default:
                throw new NotImplementedException($"Unknown unit type {Board.Unit}");
        }
    }

    /// <summary>
    /// For example, "12.5" on a millimetre board becomes "12.5 MM".
    /// </summary>
    protected string AddUnitSuffix(string number)
    {
        return number + " " + GetUnitSymbol();
    }

    /// <summary>
    /// For each listed class, TryGetSubClassName is tried first, so names defined in the board's
    /// own class table win. Otherwise the subclass id is looked up in a fixed table for that class.
    /// An unmatched id logs a warning and returns an empty string. Class ids with no case here,
    /// including 12 and 18, which GetClassName does name, take the outer default branch.
    /// </summary>
    protected string? GetSubClassName(uint tagData)
    {
        var id = ClassIds.GetClassId(tagData);
        switch (id)
        {
            case 1:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                switch (subId)
                {
                    case 233:
                        return "CUTOUT";
                    case 234:
                        return "DESIGN_OUTLINE";
                    case 235:
                        return "WB_GUIDE_LINE";
                    case 237:
                        return "SOLDERMASK_BOTTOM";
                    case 238:
                        return "SOLDERMASK_TOP";
                    case 239:
                        return "ASSEMBLY_DETAIL";
                    case 240:
                        return "SILKSCREEN_BOTTOM";
                    case 241:
                        return "SILKSCREEN_TOP";
                    case 244:
                        return "BOTH_ROOMS";
                    case 245:
                        return "BOTTOM_ROOM";
                    case 246:
                        return "TOP_ROOM";
                    case 247:
                        return "PLACE_GRID_BOTTOM";
                    case 248:
                        return "PLACE_GRID_TOP";
                    case 249:
                        return "DIMENSION";
                    case 250:
                        return "TOOLING_CORNERS";
                    case 251:
                        return "ASSEMBLY_NOTES";
                    case 252:
                        return "PLATING_BAR";
                    case 253:
                        return "OUTLINE";
                    default:
                        BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                        return string.Empty;
                }
            }
            case 2:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                switch (subId)
                {
                    case 250:
                        return "SILKSCREEN_BOTTOM";
                    case 251:
                        return "SILKSCREEN_TOP";
                    case 252:
                        return "ASSEMBLY_BOTTOM";
                    case 253:
                        return "ASSEMBLY_TOP";
                    default:
                        BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                        return string.Empty;
                }
            }
            case 3:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = tagData >> 8;
                switch (subId)
                {
                    case 250:
                        return "SILKSCREEN_BOTTOM";
                    case 251:
                        return "SILKSCREEN_TOP";
                    case 252:
                        return "ASSEMBLY_BOTTOM";
                    case 253:
                        return "ASSEMBLY_TOP";
                    default:
                        BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                        return string.Empty;
                }
            }
            case 4:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                switch (subId)
                {
                    case 248:
                        return "DRAWING_ORIGIN";
                    case 249:
                        return "REVISION_DATA";
                    case 250:
                        return "REVISION_BLOCK";
                    case 251:
                        return "TITLE_DATA";
                    case 253:
                        return "OUTLINE";
                    case 252:
                        return "TITLE_BLOCK";
                    default:
                        BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                        return string.Empty;
                }
            }
            // This class has no fixed table, so only names from the board's class table are
            // returned; every other subclass logs a warning.
            case 6:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                return string.Empty;
            }
            case 7:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                switch (subId)
                {
                    case 240:
                        return "XSECTION_CHART";
                    case 241:
                        return "NO_PROBE_BOTTOM";
                    case 242:
                        return "NO_PROBE_TOP";
                    case 243:
                        return "AUTOSILK_BOTTOM";
                    case 244:
                        return "AUTOSILK_TOP";
                    case 245:
                        return "PROBE_BOTTOM";
                    case 250:
                        return "NO_GLOSS_BOTTOM";
                    case 251:
                        return "NO_GLOSS_TOP";
                    case 253:
                        return "PHOTOPLOT_OUTLINE";
                    default:
                        BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                        return string.Empty;
                }
            }
            case 9:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                switch (subId)
                {
                    case 236:
                        return "PASTEMASK_BOTTOM";
                    case 237:
                        return "PASTEMASK_TOP";
                    case 238:
                        return "DFA_BOUND_BOTTOM";
                    case 239:
                        return "DFA_BOUND_TOP";
                    case 240: //custom translation
                        return "XXX___UNKNOWN___F0";
                    case 241:
                        return "DISPLAY_BOTTOM";
                    case 242:
                        return "DISPLAY_TOP";
                    case 243:
                        return "SOLDERMASK_BOTTOM";
                    case 244:
                        return "SOLDERMASK_TOP";
                    case 245:
                        return "BODY_CENTER";
                    case 246:
                        return "SILKSCREEN_BOTTOM";
                    case 247:
                        return "SILKSCREEN_TOP";
                    case 249:
                        return "PIN_NUMBER";
                    case 250:
                        return "PLACE_BOUND_BOTTOM";
                    case 251:
                        return "PLACE_BOUND_TOP";
                    case 252:
                        return "ASSEMBLY_BOTTOM";
                    case 253:
                        return "ASSEMBLY_TOP";
                    default:
                        BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                        return string.Empty;
                }
            }
            // This class only knows subclass 253, which maps to "ALL"; classes 14, 15, 19 and 22
            // follow the same shape.
            case 10:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                if (subId == 253)
                {
                    return "ALL";
                }

                BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                return string.Empty;
            }
            case 11:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                switch (subId)
                {
                    case 251:
                        return "BOTTOM";
                    case 252:
                        return "TOP";
                    case 253:
                        return "ALL";
                    default:
                        BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                        return string.Empty;
                }
            }
            case 13:
                {
                    if (TryGetSubClassName(tagData, out var result))
                    {
                        return result;
                    }

                    var subId = ClassIds.GetSubClassId(tagData);
                    switch (subId)
                    {
                        case 248:
                            return "DISPLAY_BOTTOM";
                        case 249:
                            return "DISPLAY_TOP";
                        case 250:
                            return "SILKSCREEN_BOTTOM";
                        case 251:
                            return "SILKSCREEN_TOP";
                        case 252:
                            return "ASSEMBLY_BOTTOM";
                        case 253:
                            return "ASSEMBLY_TOP";
                        default:
                            BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                            return string.Empty;
                    }
                }
            case 14:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                if (subId == 253)
                {
                    return "ALL";
                }

                BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                return string.Empty;
            }
            case 15:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                if (subId == 253)
                {
                    return "ALL";
                }

                BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                return string.Empty;
            }
            case 16:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                switch (subId)
                {
                    case 250:
                        return "SILKSCREEN_BOTTOM";
                    case 251:
                        return "SILKSCREEN_TOP";
                    case 252:
                        return "ASSEMBLY_BOTTOM";
                    case 253:
                        return "ASSEMBLY_TOP";
                    default:
                        BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                        return string.Empty;
                }
            }
            case 17:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                switch (subId)
                {
                    case 248:
                        return "DISPLAY_BOTTOM";
                    case 249:
                        return "DISPLAY_TOP";
                    case 250:
                        return "SILKSCREEN_BOTTOM";
                    case 251:
                        return "SILKSCREEN_TOP";
                    case 252:
                        return "ASSEMBLY_BOTTOM";
                    case 253:
                        return "ASSEMBLY_TOP";
                    default:
                        BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                        return string.Empty;
                }
            }
            case 19:
                {
                    if (TryGetSubClassName(tagData, out var result))
                    {
                        return result;
                    }

                    var subId = ClassIds.GetSubClassId(tagData);
                    if (subId == 253)
                    {
                        return "ALL";
                    }

                    BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                    return string.Empty;
                }
            // Like class 6, this class resolves only through the board's class table.
            case 21:
            {
                if (TryGetSubClassName(tagData, out var result))
                {
                    return result;
                }

                var subId = ClassIds.GetSubClassId(tagData);
                BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                return string.Empty;
            }
            case 22:
                {
                    if (TryGetSubClassName(tagData, out var result))
                    {
                        return result;
                    }

                    var subId = ClassIds.GetSubClassId(tagData);
                    if (subId == 253)
                    {
                        return "ALL";
                    }

                    BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                    return string.Empty;
                }
            // Subclass 253 maps to "ZONE_OUTLINE" here, not to "ALL" as in the keep-in and
            // keep-out classes.
            case 26:
                {
                    if (TryGetSubClassName(tagData, out var result))
                    {
                        return result;
                    }

                    var subId = ClassIds.GetSubClassId(tagData);
                    if (subId == 253)
                    {
                        return "ZONE_OUTLINE";
                    }

                    BinaryFileReaderLogger.LogWarn($"Unknown SubClass 0x{tagData:X}");
                    return string.Empty;
                }
            // Unlisted class ids log the same warning as GetClassName and return an empty string.
            default:
                BinaryFileReaderLogger.LogWarn($"Unknown Class 0x{tagData:X}");
                return string.Empty;
        }
    }

    /// <summary>
    /// Divides by Scale and prints exactly Accuracy decimals. With Accuracy 2, 12345 becomes
    /// "123.45" and -5 becomes "-0.05".
    /// </summary>
    protected string FormatCoord(int value)
    {
        return (value / Scale).ToString(Format, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Missing values stay null, so callers can write an empty field instead of a zero.
    /// </summary>
    protected string? FormatCoord(int? value)
    {
        if (value is null)
        {
            return null;
        }

        return FormatCoord(value.Value);
    }

    /// <summary>
    /// Converts thousandths of a degree to degrees with three decimals, so 90000 becomes "90.000".
    /// It does not normalize; callers use FixAngle for that.
    /// </summary>
    protected string FormatAngle(int value)
    {
        return (value / 1000d).ToString("0.000", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Trace with Accuracy 2 and value 12.345678: 12.345678 × 10^4 = 123456.78, which rounds to
    /// 123457. Dividing by 10^4 gives 12.3457, and dividing by 100 gives "0.123457".
    /// </summary>
    protected string FormatDouble(double value)
    {
        value = Math.Round(value * DoubleRoundScale) / DoubleRoundScale;
        return (value / Scale).ToString("0.000000", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writes "major minor", then " third" only when third is zero or greater, then '!'. No newline
    /// is added. For example, (3, 1, -1) gives "3 1!" and (3, 1, 0) gives "3 1 0!".
    /// </summary>
    protected void WriteRecordTag(StreamWriter writer, int recordTagMajor, int recordTagMinor, int recordTagThrid)
    {
        writer.Write(recordTagMajor);
        writer.Write(' ');
        writer.Write(recordTagMinor);
        if(0 <= recordTagThrid)
        {
            writer.Write(' ');
            writer.Write(recordTagThrid);
        }
        writer.Write('!');
    }

    /// <summary>
    /// Writes a sort key that splits off trailing digits and pads them to eight places, so "NET2"
    /// sorts before "NET10". For example, "NET12" becomes "NET 00000012". A null or empty name
    /// writes nothing.
    /// </summary>
    protected void WriteSortNetName(StreamWriter writer, string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }

        // After the loop, partTwoStart is the index of the last non-digit, or -1 when the whole
        // name is digits. An all-digit name "123" therefore becomes " 00000123", with an empty
        // first part.
        var partTwoStart = name.Length - 1;
        for (; partTwoStart >= 0; partTwoStart--)
        {
            if (!char.IsDigit(name[partTwoStart]))
            {
                break;
            }
        }

        var partOne = name[..(partTwoStart + 1)];
        var partTwoStr = name[(partTwoStart + 1)..];
        // When there are no trailing digits the suffix is empty and parsing fails, so the name is
        // written unchanged. The same happens when the digit run is too large for an int.
        if (!int.TryParse(partTwoStr, out var partTwo))
        {
            writer.Write(name);
            return;
        }

        writer.Write(partOne);
        writer.Write(' ');
        writer.Write(partTwo.ToString("D8"));
    }

    /// <summary>
    /// A pin without a placed pin lands at the origin. With a placed component, the pin's own
    /// location is rotated by the component angle, mirrored if needed and offset by the component
    /// location. Without one, the pin location is used as is.
    /// </summary>
    protected Point CalcPinLocation(NetPin? netPin)
    {
        //https://www.cadence.com/content/dam/cadence-www/global/en_US/documents/support/allegro-sigxp/pcb-editor-pad-file-format.pdf
        //Pad_Vialocal=(PadstackOrigin + PinOffset); local pad location referenced relative to padstack origin

        var placedComponent = netPin?.PlacedComponent;
        var placedPin = netPin?.PlacedPin;
        if (placedPin is null)
        {
            return new Point(0, 0);
        }

        double pointX = placedPin.Location.X;
        double pointY = placedPin.Location.Y;
        if (placedComponent is not null)
        {
            // Zero is passed as the sub-object angle, so only the component's angle and mirror
            // apply.
            RotateAndOffsetPoint(ref pointX, ref pointY, placedComponent.Angle, 0, placedComponent.Mirrored, placedComponent.Location.X, placedComponent.Location.Y);
        }

        return new Point(Utils.ToInteger(pointX), Utils.ToInteger(pointY));
    }

    /// <summary>
    /// Integer wrapper: the work is done in doubles, and Utils.ToInteger converts the results back
    /// into the same ref parameters.
    /// </summary>
    protected void RotateAndOffsetPoint(ref int pointX, ref int pointY, int objectAngle, int subObjectAngle, bool mirrored, int offsetX, int offsetY)
    {
        double pointXF = pointX;
        double pointYF = pointY;
        RotateAndOffsetPoint(ref pointXF, ref pointYF, objectAngle, subObjectAngle, mirrored, offsetX, offsetY);
        pointX = Utils.ToInteger(pointXF);
        pointY = Utils.ToInteger(pointYF);
    }

    /// <summary>
    /// The combined, normalized angle comes from GetFixedAngle. Utils.Rotate is called with the
    /// origin as pivot, the mirror flag and the offset, and writes its outputs over the caller's
    /// coordinates.
    /// </summary>
    protected void RotateAndOffsetPoint(ref double pointX, ref double pointY, int objectAngle, int subObjectAngle, bool mirrored, int offsetX, int offsetY)
    {
        var angle = GetFixedAngle(objectAngle, subObjectAngle, mirrored);
        Utils.Rotate(0, 0, pointX, pointY, angle, mirrored, offsetX, offsetY, out pointX, out pointY);
    }

    /// <summary>
    /// None maps to an empty string without a warning. Any unlisted geometry throws, unlike the
    /// class and align lookups, which only log.
    /// </summary>
    protected string? GetGeometryName(SymbolType geometry)
    {
        switch (geometry)
        {
            case SymbolType.None:
                return string.Empty;
            case SymbolType.Circle:
                return "CIRCLE";
            case SymbolType.Octagon:
                return "OCTAGON";
            case SymbolType.Cross:
                return "CROSS";
            case SymbolType.Square:
                return "SQUARE";
            case SymbolType.Rectangle:
                return "RECTANGLE";
            case SymbolType.Diamond:
                return "DIAMOND";
            case SymbolType.OblongX:
                return "OBLONG_X";
            case SymbolType.OblongY:
                return "OBLONG_Y";
            case SymbolType.HexagonX:
                return "HEXAGON_X";
            case SymbolType.HexagonY:
                return "HEXAGON_Y";
            case SymbolType.Triangle:
                return "TRIANGLE_1";
            case SymbolType.Symbol:
                return ObjTypeShape;
            case SymbolType.Flash:
                return "FLASH";
            case SymbolType.RoundedRect:
                return "ROUNDED_RECT";
            case SymbolType.ChamferedRect:
                return "CHAMFERED_RECT";
            case SymbolType.Nsided:
                return "NPOLY";
            case SymbolType.Donut:
                return "DONUT";
            default:
                throw new NotImplementedException($"Unknown geometry {geometry}");
        }
    }

    /// <summary>
    /// Fixed J line written by Run right after the A header.
    /// </summary>
    protected void WriterJLine(StreamWriter writer)
    {
        writer.WriteLine("J!!!!!!!!!!!!!");
    }

    /// <summary>
    /// Called by Run after the header lines, with the same writer. The output-file overload
    /// disposes that writer afterwards, so implementations should not keep it.
    /// </summary>
    public abstract void RunSpecific(StreamWriter writer);

    /// <summary>
    /// When disposing is false, EmptyWriter is not touched. Either way, the object is then marked
    /// disposed.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposed)
        {
            return;
        }

        if (disposing)
        {
            EmptyWriter.Dispose();
        }

        disposed = true;
    }

    /// <summary>
    /// Looks up the board's entry for the tag's class. If there is one, and the raw subclass id
    /// falls below 255 − StandardCount − 1, that id indexes SubClasses directly. For example,
    /// StandardCount 10 gives a limit of 244, so ids 0–243 come from the board and higher ids fall
    /// through to the fixed tables. A null class table also returns false.
    /// </summary>
    private bool TryGetSubClassName(uint tagData, out string? result)
    {
        var classesData = Board.Classes?[ClassIds.GetClassId(tagData)];
        if (classesData != null)
        {
            var rawSubId = ClassIds.GetSubClassId(tagData);
            if (rawSubId < 255 - classesData.StandardCount - 1)
            {
                var subId = rawSubId;
                result = classesData.SubClasses[subId].Name;
                return true;
            }
        }

        result = null;
        return false;
    }

    /// <summary>
    /// Falls back to the upper-cased enum name, so an unmapped unit still gets a suffix rather than
    /// an error.
    /// </summary>
    private string GetUnitSymbol()
    {
        if (UnitsSymbols.TryGetValue(Board.Unit, out var symbol))
        {
            return symbol;
        }

        return Board.Unit.ToString().ToUpper();
    }
}
