using System.Globalization;
using System.Xml;

namespace PDNAnalyzer.Engine.Keysight;

/// <summary>
/// Writes the SIPI design file's number elements: integers as they are, reals in the invariant
/// culture with round-trip precision, so the engine reads the same value on any machine.
/// </summary>
internal static class GeneralHelper
{
    public static void WriteElementInt(XmlWriter writer, string name, long value)
    {
        writer.WriteElementString(name, value.ToString(CultureInfo.InvariantCulture));
    }

    public static void WriteElementFloat(XmlWriter writer, string name, double value)
    {
        writer.WriteElementString(name, value.ToString("R", CultureInfo.InvariantCulture));
    }
}
