using System;
using System.Globalization;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.Properties;

namespace SIAnalyzer.Contracts.Helpers;

/// <summary>
/// New ids, and the texts of a probe's description: its kind, its heat map's kind and its value in that heat
/// map's unit (impedance in ohms, delay in picoseconds from seconds, resistance in ohms).
/// </summary>
public static class StringHelper
{
    /// <summary>
    /// A new unique id as the base-64 text of a new GUID's bytes (24 characters).
    /// </summary>
    public static string GetNewGuidStringBase64() => Convert.ToBase64String(Guid.NewGuid().ToByteArray());

    public static string ProbeTypeToString(ProbeType probeType) =>
        probeType == ProbeType.SingleProbe ? Resources.EpScanPanelForm_Single : Resources.EpScanPanelForm_Diff;

    public static string HeatMapTypeToString(HeatMapType heatMapType) => heatMapType switch
    {
        HeatMapType.Impedance => Resources.SIAnalyzer_Impedance,
        HeatMapType.Delay => Resources.SIAnalyzer_Delay,
        _ => heatMapType.ToString()
    };

    public static string HeatMapValueToString(double value, HeatMapType heatMapType) => heatMapType switch
    {
        HeatMapType.Delay => (value * 1e12).ToString("0", CultureInfo.InvariantCulture) + "ps",
        _ => value.ToString("0.00", CultureInfo.InvariantCulture) + "Ohm"
    };
}
