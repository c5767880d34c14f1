using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Services;

namespace SIAnalyzer.Engine.Keysight
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// The TDR of each input (no file held it; written from its callers): the item writes its
    /// reflection over frequency (one "frequency MHz,real,imaginary" line each) into the working
    /// directory; the reflection of a unit step is its inverse Fourier integral (a Hann window
    /// against ringing), read as impedance against the item's reference, Z = Zref (1 + r) / (1 - r),
    /// at 201 times from the start to the end of the item's window, shifted by its delay. Items run in
    /// parallel; one whose file cannot be written is told to the log and gets no result.
    /// </summary>
    public class TdrCalculator : ITdrCalculator
    {
        private const int Points = 201;

        public Task CalculateParallel(IEnumerable<TdrInputDataItem> inputData, ISIADocument document, string workingDirectory, string logFilesDir, CancellationToken cancellationToken, ISimulationLogger logger)
        {
            return Task.WhenAll(inputData.Select(item => Task.Run(() =>
            {
                var file = Path.Combine(workingDirectory, "tdr_" + Guid.NewGuid().ToString("N") + ".csv");
                if (!item.TryGenerateTdrInputSParamFileCallback(file))
                {
                    logger?.ReportSimulationLog(document, SimulationLogItemSeverity.Warning, "TDR input not written: " + file);
                    return;
                }
                var samples = File.ReadAllLines(file).Where(l => l.Trim().Length > 0).Select(l => l.Split(','))
                    .Select(p => (F: double.Parse(p[0], CultureInfo.InvariantCulture) * 1e6,
                        S: new Complex(double.Parse(p[1], CultureInfo.InvariantCulture), double.Parse(p[2], CultureInfo.InvariantCulture))))
                    .Where(s => s.F > 0).OrderBy(s => s.F).ToList();
                var result = new List<(double, double)>();
                for (var i = 0; i < Points; i++)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    var time = item.StartTimeSec + (item.EndTimeSec - item.StartTimeSec) * i / (Points - 1);
                    var r = StepReflection(samples, time - item.DelaySec);
                    result.Add((time, item.ZedRef * (1 + r) / (1 - r)));
                }
                item.ReturnResultCallback(result);
            }, cancellationToken)));
        }

        private static double StepReflection(List<(double F, Complex S)> samples, double t)
        {
            if (t <= 0 || samples.Count == 0)
            {
                return 0;
            }
            var fMax = samples[samples.Count - 1].F;
            var r = 0.0;
            for (var k = 0; k < samples.Count; k++)
            {
                var df = samples[k].F - (k == 0 ? 0 : samples[k - 1].F);
                var window = 0.5 * (1 + Math.Cos(Math.PI * samples[k].F / fMax));
                var w = 2 * Math.PI * samples[k].F;
                // The step's response at f: S(f) (e^{jwt} - 1) / (jw), both sides of the spectrum.
                r += 2 * df * window * (samples[k].S * (Complex.Exp(new Complex(0, w * t)) - 1) / new Complex(0, w)).Real;
            }
            return r;
        }
    }
}
