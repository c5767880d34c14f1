using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SDFInterfaces;

namespace Melnotro.SimData.DocumentViews.Common;

/// <summary>
/// The simulation data engine's exports the sim data views call (System\SimDataEngine.dll, beside
/// the host, as 152 and 311 import it): the statistics of a measurement's values and the cursor
/// positions of a measurement. Entry points are named after the calls; strings and lists are
/// marshalled here. Without the native engine (under Mono) each call throws DllNotFoundException.
/// </summary>
public static class SimDataEngineImports
{
    private const string DllName = @"System\SimDataEngine.dll";

    [DllImport(DllName, EntryPoint = "GetStatisticsValueNames")]
    private static extern void GetStatisticsValueNamesImport(out IntPtr names, out int count);

    [DllImport(DllName, EntryPoint = "GetStatisticsValues")]
    private static extern void GetStatisticsValuesImport(double[] values, int valuesCount, out IntPtr results, out int count);

    [DllImport(DllName, EntryPoint = "GetMeasurementCursorPositions")]
    private static extern void GetMeasurementCursorPositionsImport(IntPtr measurement, out IntPtr positions, out int count);

    /// <summary>The names of the statistics rows (one per value the statistics call returns).</summary>
    public static List<string> GetStatisticsValueNames()
    {
        GetStatisticsValueNamesImport(out var names, out var count);
        return ReadStrings(names, count);
    }

    /// <summary>The statistics of the values as texts, in the order of the names.</summary>
    public static List<string> GetStatisticsValues(List<double> values)
    {
        GetStatisticsValuesImport(values.ToArray(), values.Count, out var results, out var count);
        return ReadStrings(results, count);
    }

    /// <summary>The X positions the measurement places its cursors at (none, one or two).</summary>
    public static List<double> GetMeasurementCursorPositions(IMeasurement measurement)
    {
        if (measurement == null)
            return new List<double>();
        GetMeasurementCursorPositionsImport(measurement.GetEngineMeasurementPtr(), out var positions, out var count);
        var result = new double[count];
        if (count > 0)
            Marshal.Copy(positions, result, 0, count);
        return result.ToList();
    }

    private static List<string> ReadStrings(IntPtr array, int count)
    {
        var result = new List<string>(count);
        for (int i = 0; i < count; i++)
            result.Add(Marshal.PtrToStringBSTR(Marshal.ReadIntPtr(array, i * IntPtr.Size)));
        return result;
    }
}
