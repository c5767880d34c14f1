using System.Windows.Media;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.UI.ViewModels;

/// <summary>
/// Colours the rows of voltage regulators by their designator, so a regulator shows the same colour
/// where it loads one network and where it sources another. The colour is taken from the theme's
/// palette by a hash of the name, so it is the same in every network and every session.
/// </summary>
public class ComponentColorGenerator : IComponentColorGenerator
{
    /// <summary>The device types whose rows are coloured: the voltage regulators.</summary>
    public static readonly DeviceType[] ColoredDeviceTypes =
    {
        DeviceType.LinearVoltageRegulator,
        DeviceType.SMPSVoltageRegulator,
        DeviceType.SMPSSenseVoltageRegulator,
    };

    private static readonly Color[] LightPalette =
    {
        Color.FromRgb(0x1F, 0x77, 0xB4), Color.FromRgb(0xFF, 0x7F, 0x0E), Color.FromRgb(0x2C, 0xA0, 0x2C),
        Color.FromRgb(0xD6, 0x27, 0x28), Color.FromRgb(0x94, 0x67, 0xBD), Color.FromRgb(0x8C, 0x56, 0x4B),
        Color.FromRgb(0xE3, 0x77, 0xC2), Color.FromRgb(0x7F, 0x7F, 0x7F), Color.FromRgb(0xBC, 0xBD, 0x22),
        Color.FromRgb(0x17, 0xBE, 0xCF),
    };

    private static readonly Color[] DarkPalette =
    {
        Color.FromRgb(0x6B, 0xAE, 0xD6), Color.FromRgb(0xFD, 0xAE, 0x6B), Color.FromRgb(0x74, 0xC4, 0x76),
        Color.FromRgb(0xFB, 0x6A, 0x4A), Color.FromRgb(0xBC, 0xBD, 0xDC), Color.FromRgb(0xC4, 0x9C, 0x94),
        Color.FromRgb(0xF7, 0xB6, 0xD2), Color.FromRgb(0xC7, 0xC7, 0xC7), Color.FromRgb(0xDB, 0xDB, 0x8D),
        Color.FromRgb(0x9E, 0xDA, 0xE5),
    };

    private readonly Color[] palette;

    public ComponentColorGenerator(string themeName)
    {
        palette = themeName != null && themeName.IndexOf("Dark", StringComparison.OrdinalIgnoreCase) >= 0 ? DarkPalette : LightPalette;
    }

    public Brush GetColor(string component)
    {
        // FNV-1a over the name: the same name gives the same index on every run.
        uint hash = 2166136261;
        foreach (var c in component ?? string.Empty)
        {
            hash = (hash ^ c) * 16777619;
        }

        var brush = new SolidColorBrush(palette[hash % (uint)palette.Length]);
        brush.Freeze();
        return brush;
    }
}
