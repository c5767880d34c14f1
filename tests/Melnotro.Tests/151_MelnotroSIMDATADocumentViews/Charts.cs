using System;
using System.Collections.Generic;
using Melnotro.Tests.GalroZo;
using SDFInterfaces;

namespace Melnotro.Tests.SimDataDocumentViews
{
    /// <summary>
    /// Charts as the waveform viewer hands them to the tables: one main chart in its collection, one
    /// plot of the given waves (answered through the host object of the GalroZo tests).
    /// </summary>
    internal static class Charts
    {
        private static int waves;

        public static IMeasurement Measurement(string name, double result, bool enabled = true) =>
            HostObject.Of<IMeasurement>(new Dictionary<string, Func<object[], object>>
            {
                ["GetProperty_Name"] = a => name,
                ["GetProperty_Enabled"] = a => enabled,
                ["IsCalculated"] = a => true,
                ["GetResult"] = a => result,
            });

        /// <summary>A plotted wave of a run (its suffix, as the viewer gives it, e.g. "#2") with its measurements.</summary>
        public static IPlottedWave Wave(string name, string suffix, string hint, params IMeasurement[] measurements)
        {
            var id = ++waves;
            return HostObject.Of<IPlottedWave>(new Dictionary<string, Func<object[], object>>
            {
                ["GetHashCode"] = a => id,
                ["GetProperty_Name"] = a => name,
                ["GetProperty_Suffix"] = a => suffix,
                ["GetProperty_Hint"] = a => hint,
                ["GetProperty_XEquationString"] = a => "time",
                ["GetProperty_YUnits"] = a => "V",
                ["GetProperty_TotalMeasurements"] = a => measurements.Length,
                ["GetProperty_Measurement"] = a => measurements[(int)a[0]],
            });
        }

        /// <summary>A plotted wave that is also a record of the given kind (smoke, sensitivity).</summary>
        public static IPlottedWave Record<T>(Dictionary<string, Func<object[], object>> answers) =>
            HostObject.Of<IPlottedWave>(answers, typeof(T));

        public static IChart Chart(string plotTitle, params IPlottedWave[] waves)
        {
            var list = HostObject.Of<IPlottedWaveList>(new Dictionary<string, Func<object[], object>>
            {
                ["GetProperty_PlottedWave"] = a => waves[(int)a[0]],
            });
            var plot = HostObject.Of<IPlot>(new Dictionary<string, Func<object[], object>>
            {
                ["GetProperty_Title"] = a => plotTitle,
                ["GetProperty_WaveCount"] = a => waves.Length,
                ["GetFullWaveList"] = a => list,
            });
            var collection = HostObject.Of<IChartCollection>(new Dictionary<string, Func<object[], object>>
            {
                ["GetMainChart"] = a => a[0],
            });
            return HostObject.Of<IChart>(new Dictionary<string, Func<object[], object>>
            {
                ["GetProperty_Parent"] = a => collection,
                ["GetProperty_PlotCount"] = a => 1,
                ["GetProperty_Plot"] = a => plot,
                ["GetProperty_UniqueId"] = a => "1",
            });
        }
    }
}
